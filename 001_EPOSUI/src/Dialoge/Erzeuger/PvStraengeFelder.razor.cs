/*
 * Renders and edits the string layout of one PV producer row, held in `Zeile`. The row can use the
 * simplified calculation or an inverter catalogue, and the catalogue route adds design
 * temperatures, a manufacturer filter, device selection, a string table with traffic-light lines
 * and two proposal buttons. `OnParametersSet` rebuilds the option lists, preselects the filter
 * from the module manufacturer, reloads the device lists and rechecks. Every user edit changes
 * `Zeile` in place, calls `Nachpruefen` to refresh `_befund` through `Pruefen`, and then raises
 * `Geaendert`. Two overlays, plant values and inverter proposal, are opened by their flags and
 * keep their edits local until OK. The `IStrangwahl` members let an outside caller choose devices
 * and modules, with validation, through `InvokeAsync`.
 */
using System.Globalization;

using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;

using KiKern;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;
using Ampelfarbe = WindowsFormsApplication1.Pruefampel;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Strang-Seite des PV-Erzeugers: Wahl zwischen vereinfachter Rechnung und Wechselrichter-Katalog,
/// Auslegungstemperaturen, Herstellerfilter und Geraetewahl, das Strangblatt mit Pruefampeln, der
/// Stranglauf- und der Wechselrichtervorschlag sowie der Dialog der Wechselrichter-Anlagenwerte.
/// </summary>
public class PvStraengeFelder : ComponentBase, IStrangwahl, IDisposable
{
    /// <summary>
    /// Ids of the route option group. `OnParametersSet` builds the options with the literals 0 and
    /// 1, and `BeiWeg` tests `id == 1`, so these two constants must keep those values.
    /// </summary>
    private const int WEG_VEREINFACHT = 0;
    private const int WEG_KATALOG = 1;
    /// <summary>
    /// Shortest overlap length for a prefix match in `Herstellertreffer`. With module manufacturer
    /// "ABC" and filter entry "ABC Solar", the shorter name has 3 characters and they match. With
    /// "AB", the shorter name has 2 and the prefix pass does not match.
    /// </summary>
    private const int PRAEFIX_MINDESTLAENGE = 3;

    /// <summary>
    /// The two route entries, rebuilt on every parameter set.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _optionen = [];
    /// <summary>
    /// The per-string inverter list: a "no device" entry with id 0 and then `_gefiltert`, which is
    /// unrated. It is rebuilt by `GeraeteNeuLaden`.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _geraetewahl = [];
    /// <summary>
    /// The per-string module list: a "module of the plant" entry with id 0, then the project
    /// modules in parameter order.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _modulwahl = [];
    /// <summary>
    /// Filter entries keyed by their index in `Hersteller`, so a selected id is directly an index
    /// into that list.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _herstellerwahl = [];
    /// <summary>
    /// The result of `GeraeteFiltern` for the current manufacturer, or the whole `Geraete` list
    /// when no filter delegate is bound.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _gefiltert = [];
    /// <summary>
    /// Index into `Hersteller`. Entry 0 is the fallback: both name matchers start at index 1 and
    /// return 0 when nothing fits.
    /// </summary>
    private int? _hersteller = 0;
    /// <summary>
    /// The rated device list, or `_gefiltert` when no rating delegate is bound or it returns null.
    /// `ImKatalog` searches only this list.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _bewertet = [];
    /// <summary>
    /// The new-device dropdown: a "no device" entry with id 0 followed by `_bewertet` in its rated
    /// order.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> _katalogliste = [];
    /// <summary>
    /// The banner text under the string table. The banner is rendered only while this text is
    /// non-empty.
    /// </summary>
    private string _vorschlagsatz = "";
    private WarnStufe _vorschlagstufe;
    /// <summary>
    /// Rows of the open inverter proposal, in the order the delegate returned them.
    /// </summary>
    private IReadOnlyList<WechselrichterVorschlagZeile> _wrvListe = [];
    /// <summary>
    /// The manufacturer name the proposal was opened with, or empty when the filter index was null
    /// or out of range.
    /// </summary>
    private string _wrvFilter = "";
    private string _wrvMeldung = "";
    /// <summary>
    /// The lock reason shown under the device field after the proposal button was clicked while
    /// locked. It is cleared on the next parameter set without a lock.
    /// </summary>
    private string _wrSperrmeldung = "";
    private bool _wrvOffen;
    private int? _wrvWahl;
    /// <summary>
    /// The catalogue id picked in the new-device field, where 0 means none. It is reset to 0 when a
    /// reload drops it from `_bewertet`.
    /// </summary>
    private int? _neuesGeraet = 0;
    /// <summary>
    /// The trimmed module manufacturer the filter was last preselected for. It is null until the
    /// first `Vorstellen`, so the first parameter set always preselects.
    /// </summary>
    private string? _vorgestelltFuer;
    /// <summary>
    /// Whether the last preselection found a manufacturer. It chooses between the two explanation
    /// sentences in `Filterherleitung`.
    /// </summary>
    private bool _vorauswahlTrifft;
    /// <summary>
    /// The marked string, compared by reference. Rank and fields can change while the object stays
    /// the same.
    /// </summary>
    private StrangZeile? _gewaehlt;
    private StrangBefund _befund = StrangBefund.Leer;
    private double? _tKalt;
    private double? _tHeiss;
    /// <summary>
    /// Set after the first parameter set, so the temperature parameters are copied only once. Later
    /// parameter updates then cannot overwrite values the user has typed.
    /// </summary>
    private bool _temperaturenGeholt;
    /// <summary>
    /// The sentence of the last temperature proposal. `TemperaturUebernehmen` clears it so
    /// `Temperaturzeile` falls back to the formatted state.
    /// </summary>
    private string _temperatursatz = "";
    /// <summary>
    /// Open flag of the plant-values overlay. The KI provider also reads it to decide whether to
    /// expose `_anlagenwerte`.
    /// </summary>
    private bool _offen;
    /// <summary>
    /// The edit buffer of the plant-values dialog. It is loaded from `Zeile` on opening and written
    /// back only on OK.
    /// </summary>
    private readonly PvAnlagenwerteKiSicht _anlagenwerte = new();
    /// <summary>
    /// The active registration of that buffer while the dialog is open, otherwise null.
    /// </summary>
    private KiMaskenanmeldung? _kiAnlagenwerte;

    /// <summary>
    /// The producer row being edited. The component changes its strings and flags in place, and
    /// parents learn of changes through `Geaendert`.
    /// </summary>
    [Parameter, EditorRequired] public ErzeugerZeile Zeile { get; set; } = new();
    /// <summary>
    /// The full, unfiltered device catalogue. Name lookups for string rows and the `IStrangwahl`
    /// checks use it.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Geraete { get; set; } = [];
    /// <summary>
    /// Names for the manufacturer filter. Index 0 acts as the fallback entry, and an empty list
    /// hides the filter field.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Hersteller { get; set; } = [];
    [Parameter] public string Modulhersteller { get; set; } = "";
    [Parameter] public int? NeigungAnlage { get; set; }
    [Parameter] public int? AzimutAnlage { get; set; }
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Module { get; set; } = [];
    [Parameter] public PvStrangTexte Texte { get; set; } = new();
    [Parameter] public PvModellTexte AnlagenTexte { get; set; } = new();
    [Parameter] public double KwpAnlage { get; set; }
    /// <summary>
    /// Resolves a catalogue id to the id and name stored in a string row.
    /// </summary>
    [Parameter] public Func<int, GeraetWahl>? GeraetUebernehmen { get; set; }

    /// <summary>Die Tracker-Zahl eines Geraetes; <c>null</c> heisst unbestimmt. Sie geht nur in die
    /// Vorbelegung eines neuen Stranges ein.</summary>
    [Parameter] public Func<int, int?>? TrackerZahl { get; set; }

    /// <summary>
    /// Receives the selected manufacturer name, or an empty string, and returns the devices to
    /// offer. A null result becomes an empty list.
    /// </summary>
    [Parameter] public Func<string, IReadOnlyList<(int Id, string Bezeichnung)>>? GeraeteFiltern { get; set; }
    [Parameter] public Func<int, GeraetWahl>? ModulUebernehmen { get; set; }
    /// <summary>
    /// Produces the traffic-light findings for a row and a given string list. `ModulWaehlen` also
    /// calls it with a trial list.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, IReadOnlyList<StrangZeile>, StrangBefund>? Pruefen { get; set; }
    /// <summary>
    /// Rates devices for the row and the manufacturer name. It is called again whenever the
    /// temperatures change, because the rating may depend on them.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, string, IReadOnlyList<(int Id, string Bezeichnung)>>? GeraeteBewerten { get; set; }
    /// <summary>
    /// Builds a string layout for the row and a device id. A null result is treated as an empty
    /// proposal.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, int, StrangVorschlag>? AuslegungVorschlagen { get; set; }

    /// <summary>Der Wechselrichtervorschlag: die bewertete Geraeteliste zum Filter-Hersteller des
    /// Aufrufs, nur lesend. <c>null</c> blendet den Knopf aus.</summary>
    [Parameter] public Func<ErzeugerZeile, string, IReadOnlyList<WechselrichterVorschlagZeile>>? WechselrichterVorschlagen { get; set; }

    /// <summary>
    /// Defaults that appear only in the temperature explanation while the matching field is still
    /// null. They are never written into the fields.
    /// </summary>
    [Parameter] public double TKaltVorgabe { get; set; } = -10d;
    [Parameter] public double THeissVorgabe { get; set; } = 70d;
    /// <summary>
    /// Initial field values. They are read only on the first parameter set.
    /// </summary>
    [Parameter] public double? TKalt { get; set; }
    [Parameter] public double? THeiss { get; set; }
    /// <summary>
    /// Pushes both current temperatures, which may be null, up to the parent after each change.
    /// </summary>
    [Parameter] public Action<double?, double?>? TemperaturenSetzen { get; set; }

    /// <summary>Der Temperaturvorschlag zur Auslegung; ohne die Bindung blendet sich der Knopf aus.</summary>
    [Parameter] public Func<ErzeugerZeile, Temperaturvorschlag>? TemperaturenVorschlagen { get; set; }
    /// <summary>
    /// Raised after every change to `Zeile`. Filter changes and selections in the proposal dialog
    /// do not raise it.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Die Wechselrichter-Anlagenwerte in KI-Sicht.</summary>
    public PvAnlagenwerteKiSicht Anlagenwerte => _anlagenwerte;

    /// <summary>Der Dialog der Wechselrichter-Anlagenwerte ist offen.</summary>
    public bool WechselrichterOffen => _offen;

    /// <summary>Der letzte Pruefbefund.</summary>
    public StrangBefund Befund => _befund;

    /// <summary>Der markierte Strang.</summary>
    public StrangZeile? Gewaehlt => _gewaehlt;

    /// <summary>Der Herstellerfilter des Geraeteauswahlfelds (Index in der Herstellerliste).</summary>
    public int? Herstellerfilter => _hersteller;

    /// <summary>Die ausgewaehlte, noch nicht in einen Strang gelegte Geraetezeile; 0 = keine.</summary>
    public int? Katalogwahl => _neuesGeraet;

    /// <summary>Die Eintraege des Geraeteauswahlfelds, Reihenfolge wie angezeigt.</summary>
    public IReadOnlyList<(int Id, string Bezeichnung)> Katalogliste => _katalogliste;

    /// <summary>Der letzte Vorschlags- oder Sperrsatz.</summary>
    public string Vorschlagsatz => _vorschlagsatz;

    /// <summary>Die eingetragene Kaltauslegungstemperatur; <c>null</c> = noch nicht gesetzt.</summary>
    public double? AuslegungKalt => _tKalt;

    /// <summary>Die eingetragene Heissauslegungstemperatur; <c>null</c> = noch nicht gesetzt.</summary>
    public double? AuslegungHeiss => _tHeiss;

    /// <summary>Die Herleitung unter den beiden Temperaturfeldern: der Satz des letzten
    /// Temperaturvorschlags, sonst der gesetzte Stand samt den Vorgaben.</summary>
    public string Temperaturzeile => _temperatursatz is { Length: > 0 }
        ? _temperatursatz
        : string.Format(CultureInfo.CurrentCulture,
            Texte.HerleitungTemperaturen,
            Grad(_tKalt ?? TKaltVorgabe), Grad(_tHeiss ?? THeissVorgabe), Grad(TKaltVorgabe),
            Grad(THeissVorgabe));

    /// <summary>
    /// One decimal in the current culture: -10 becomes "-10.0" with an English culture and "-10,0"
    /// with a German one.
    /// </summary>
    private static string Grad(double wert) => wert.ToString("N1", CultureInfo.CurrentCulture);

    /// <summary>Vorschlag erlaubt? Nur mit Vorschlagsdienst und ohne Sperre.</summary>
    public bool VorschlagFrei => AuslegungVorschlagen != null && VorschlagSperre == null;

    /// <summary>Die Sperre des Stranglauf-Vorschlags; <c>null</c> = erlaubt.</summary>
    public string? VorschlagSperre => _neuesGeraet is > 0
        ? WrVorschlagSperre
        : Texte.SperreGeraet;

    /// <summary>Die Sperre des Wechselrichtervorschlags; <c>null</c> = erlaubt: ohne Bezeichner die
    /// Modulsperre, ohne Modulanzahl die Anzahlsperre.</summary>
    public string? WrVorschlagSperre => Zeile.Bezeichner.Length == 0
        ? Texte.SperreModul
        : (Modulzahl > 0 ? null : Texte.SperreAnzahl);

    /// <summary>Der Wechselrichtervorschlag ist offen.</summary>
    public bool WechselrichterVorschlagOffen => _wrvOffen;

    /// <summary>Die offene Wechselrichtervorschlagsliste.</summary>
    public IReadOnlyList<WechselrichterVorschlagZeile> Wechselrichtervorschlaege => _wrvListe;

    /// <summary>Die Wahl im offenen Wechselrichtervorschlag; <c>null</c> = nichts gewaehlt.</summary>
    public int? WechselrichterVorschlagWahl => _wrvWahl;

    /// <summary>Die Hinweiszeile ueber dem Wechselrichtervorschlag: Trefferzahl, Zahl der geeigneten
    /// Zeilen und der Hersteller-Filter.</summary>
    public string WrvHinweiszeile
    {
        // Counts the rows rated suitable, then formats the total, that count and the filter name
        // into the hint. For example, 12 rows with 4 suitable and filter "ABC" give 12, 4 and
        // "ABC".
        get
        {
            int geeignet = 0;
            foreach (WechselrichterVorschlagZeile z in _wrvListe)
            {
                if (z.Eignung == Wechselrichtereignung.Geeignet)
                {
                    geeignet++;
                }
            }

            // An empty filter shows the first manufacturer entry instead, or a dash when the
            // manufacturer list is empty.
            string filter = _wrvFilter.Length > 0
                ? _wrvFilter
                : Hersteller.Count > 0 ? Hersteller[0] : "—";
            return string.Format(CultureInfo.CurrentCulture, Texte.WrvHinweis,
                _wrvListe.Count.ToString(CultureInfo.CurrentCulture),
                geeignet.ToString(CultureInfo.CurrentCulture), filter);
        }
    }

    /// <summary>Die Modulanzahl der Auslegung: ohne Straenge die der Zeile, sonst die Summe der
    /// Strang-Modulzahlen.</summary>
    private int Modulzahl => Zeile.Straenge.Count == 0
        ? (int)Math.Round(Zeile.AnzahlModule ?? 0, MidpointRounding.AwayFromZero)
        : Zeile.Straenge.Sum(z => z.Modulzahl);

    /// <summary>
    /// The catalogue sections appear only when `Zeile.MitWechselrichter` is set. The fallback line
    /// and both overlays are always built and are shown or hidden by their `Offen` parameter. Each
    /// builder method uses its own range of sequence numbers, and loops reuse the same numbers on
    /// every pass.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-straenge");
        builder.OpenComponent<Optionsgruppe>(2);
        builder.AddComponentParameter(3, "Bezeichnung", Texte.Wahl);
        builder.AddComponentParameter(4, "Eintraege", _optionen);
        // The route selection is not stored. It is derived from the row flag on each render, so a
        // change elsewhere in `Zeile` shows up immediately.
        builder.AddComponentParameter(5, "Auswahl", (int?)(Zeile.MitWechselrichter ? WEG_KATALOG : WEG_VEREINFACHT));
        builder.AddComponentParameter(6, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiWeg));
        builder.CloseComponent();

        if (Zeile.MitWechselrichter)
        {
            BaueStrangkopf(builder);
            BaueTemperaturen(builder);
            BaueGeraeteauswahl(builder);
            BaueStrangblatt(builder);
            BaueLeiste(builder);
        }

        BaueRueckfall(builder);
        BaueAnlagendialog(builder);
        BaueWrVorschlagsdialog(builder);
        builder.CloseElement();
    }

    /// <summary>
    /// The header shows the section title and one chip per device finding. Every chip carries the
    /// finding's shared tooltip.
    /// </summary>
    private void BaueStrangkopf(RenderTreeBuilder builder)
    {
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-strangkopf");
        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "class", "epos-strangkopf-titel");
        builder.AddContent(14, Texte.Abschnitt);
        builder.CloseElement();
        foreach (Ampelzeile chip in _befund.Geraete)
        {
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "epos-chip " + Chipklasse(chip.Farbe));
            builder.AddAttribute(17, "title", _befund.Werkzeugtipp);
            builder.AddContent(18, chip.Satz);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Two number fields with ranges -60..40 and 0..120 at one decimal. The proposal button appears
    /// only when `TemperaturenVorschlagen` is bound, and the explanation line below reads
    /// `Temperaturzeile`.
    /// </summary>
    private void BaueTemperaturen(RenderTreeBuilder builder)
    {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "epos-strangtemperaturen");
        builder.AddAttribute(22, "title", Texte.TipTemperaturen);
        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "epos-strangkopf-titel");
        builder.AddContent(25, Texte.LabelTemperaturen);
        builder.CloseElement();
        BaueZahlenfeld(builder, Texte.LabelTKalt, _tKalt,
            EventCallback.Factory.Create<double?>(this, BeiTKalt), -60d, 40d, 1, null, "AuslegTKalt");
        BaueZahlenfeld(builder, Texte.LabelTHeiss, _tHeiss,
            EventCallback.Factory.Create<double?>(this, BeiTHeiss), 0d, 120d, 1, null, "AuslegTHeiss");
        if (TemperaturenVorschlagen != null)
        {
            builder.OpenElement(26, "button");
            builder.AddAttribute(27, "type", "button");
            builder.AddAttribute(28, "class", "epos-knopf epos-straenge-tvorschlag");
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TemperaturVorschlagen));
            builder.AddContent(30, Texte.BtnTemperaturvorschlag);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(31, "p");
        builder.AddAttribute(32, "class", "epos-herleitung");
        builder.AddContent(33, Temperaturzeile);
        builder.CloseElement();
    }

    /// <summary>
    /// Shared number-field builder. When `aktiv` is null the `Aktiv` parameter is left out, so
    /// `Zahlenfeld` keeps its own default. The temperature fields rely on that.
    /// </summary>
    private static void BaueZahlenfeld(RenderTreeBuilder builder, string bezeichnung, double? wert,
        EventCallback<double?> geaendert, double min, double max, int nachkommastellen, bool? aktiv,
        string feldname)
    {
        builder.OpenComponent<Zahlenfeld>(40);
        builder.AddComponentParameter(41, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(42, "Wert", wert);
        builder.AddComponentParameter(43, "WertChanged", geaendert);
        builder.AddComponentParameter(44, "Min", (double?)min);
        builder.AddComponentParameter(45, "Max", (double?)max);
        builder.AddComponentParameter(46, "Nachkommastellen", (int?)nachkommastellen);
        if (aktiv is not null)
        {
            builder.AddComponentParameter(47, "Aktiv", aktiv.Value);
        }
        builder.AddComponentParameter(48, "Feldname", feldname);
        builder.CloseComponent();
    }

    /// <summary>
    /// The filter field appears only when manufacturers exist. With an empty catalogue the method
    /// stops after the empty hint, which skips the device field, the proposal button, the lock
    /// message and the explanation.
    /// </summary>
    private void BaueGeraeteauswahl(RenderTreeBuilder builder)
    {
        if (Hersteller.Count > 0)
        {
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "epos-strangfilter");
            builder.OpenComponent<Auswahlfeld>(52);
            builder.AddComponentParameter(53, "Bezeichnung", Texte.FilterHersteller);
            builder.AddComponentParameter(54, "Eintraege", _herstellerwahl);
            builder.AddComponentParameter(55, "Auswahl", _hersteller);
            builder.AddComponentParameter(56, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiHersteller));
            builder.AddComponentParameter(57, "Kurzname", Texte.FilterHersteller);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(58, "p");
            builder.AddAttribute(59, "class", "epos-herleitung");
            builder.AddContent(60, Filterherleitung);
            builder.CloseElement();
        }

        if (Geraete.Count == 0)
        {
            builder.OpenElement(61, "p");
            builder.AddAttribute(62, "class", "epos-katalogleer");
            builder.AddContent(63, Texte.HinweisKatalogLeer);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "epos-geraetewahl");
        builder.OpenComponent<Auswahlfeld>(66);
        builder.AddComponentParameter(67, "Bezeichnung", Texte.LabelGeraetewahl);
        builder.AddComponentParameter(68, "Eintraege", _katalogliste);
        builder.AddComponentParameter(69, "Auswahl", _neuesGeraet);
        builder.AddComponentParameter(70, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiNeuemGeraet));
        builder.AddComponentParameter(71, "Kurzname", Texte.LabelGeraetewahl);
        builder.CloseComponent();
        // The button stays clickable while locked. `aria-disabled` and the title carry the lock
        // reason, and a click lets `WrVorschlagOeffnen` show that reason as a status line.
        if (WechselrichterVorschlagen != null)
        {
            builder.OpenElement(72, "button");
            builder.AddAttribute(73, "type", "button");
            builder.AddAttribute(74, "class", "epos-knopf epos-straenge-wrvorschlag");
            builder.AddAttribute(75, "aria-disabled", WrVorschlagSperre == null ? null : "true");
            builder.AddAttribute(76, "title", WrVorschlagSperre);
            builder.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WrVorschlagOeffnen));
            builder.AddContent(78, Texte.BtnWrVorschlag);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (_wrSperrmeldung.Length > 0)
        {
            builder.OpenElement(79, "p");
            builder.AddAttribute(80, "class", "epos-leisezeile epos-straenge-wrsperre");
            builder.AddAttribute(81, "role", "status");
            builder.AddContent(82, _wrSperrmeldung);
            builder.CloseElement();
        }

        builder.OpenElement(83, "p");
        builder.AddAttribute(84, "class", "epos-herleitung");
        builder.AddContent(85, Texte.HerleitungGeraetewahl);
        builder.CloseElement();
    }

    /// <summary>
    /// Without strings, a hint appears only if the catalogue has devices. With strings, the table,
    /// the module explanation and the string findings follow, and the proposal banner is added
    /// whenever it has text.
    /// </summary>
    private void BaueStrangblatt(RenderTreeBuilder builder)
    {
        if (Zeile.Straenge.Count == 0)
        {
            if (Geraete.Count > 0)
            {
                builder.OpenElement(90, "p");
                builder.AddAttribute(91, "class", "epos-herleitung");
                builder.AddContent(92, Texte.HinweisOhneStrang);
                builder.CloseElement();
            }
        }
        else
        {
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "epos-raster-huelle");
            builder.OpenElement(95, "table");
            builder.AddAttribute(96, "class", "epos-raster epos-strangtabelle");
            builder.OpenElement(97, "thead");
            builder.OpenElement(98, "tr");
            (string? Klasse, string Text)[] spalten =
            [
                (null, Texte.SpalteWahl),
                (null, Texte.SpalteRang),
                ("epos-strangtabelle-text", Texte.SpalteBezeichner),
                ("epos-strangtabelle-zahl", Texte.SpalteGeraet),
                ("epos-strangtabelle-zahl", Texte.SpalteMppt),
                ("epos-strangtabelle-zahl", Texte.SpalteReihe),
                ("epos-strangtabelle-zahl", Texte.SpalteParallel),
                ("epos-strangtabelle-zahl", Texte.SpalteNeigung),
                ("epos-strangtabelle-zahl", Texte.SpalteAzimut),
                ("epos-strangtabelle-liste", Texte.SpalteModul),
                ("epos-strangtabelle-liste", Texte.SpalteWechselrichter),
            ];
            foreach ((string? klasse, string text) in spalten)
            {
                builder.OpenElement(99, "th");
                builder.AddAttribute(100, "class", klasse);
                builder.AddContent(101, text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(102, "tbody");
            for (int i = 0; i < Zeile.Straenge.Count; ++i)
            {
                BaueStrangzeile(builder, Zeile.Straenge[i]);
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(103, "p");
            builder.AddAttribute(104, "class", "epos-herleitung");
            builder.AddContent(105, Texte.HerleitungModul);
            builder.CloseElement();

            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "epos-ampelzeilen");
            foreach (Ampelzeile zeile in _befund.Straenge)
            {
                builder.OpenElement(108, "p");
                builder.AddAttribute(109, "class", "epos-ampel " + Ampelklasse(zeile.Farbe));
                builder.AddAttribute(110, "title", _befund.Werkzeugtipp);
                // A static dot marker hidden from assistive technology. The colour comes from the
                // class on the enclosing paragraph.
                builder.AddMarkupContent(111, "<span class=\"epos-ampel-punkt\" aria-hidden=\"true\">●</span>");
                builder.OpenElement(112, "span");
                builder.AddContent(113, zeile.Satz);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        if (_vorschlagsatz.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(114);
            builder.AddComponentParameter(115, "Stufe", _vorschlagstufe);
            builder.AddComponentParameter(116, "Text", _vorschlagsatz);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Marking goes by object identity. Choosing a row only sets `_gewaehlt` and triggers no
    /// recheck or `Geaendert`, because `Zeile` is untouched.
    /// </summary>
    private void BaueStrangzeile(RenderTreeBuilder builder, StrangZeile s)
    {
        bool markiert = ReferenceEquals(s, _gewaehlt);
        builder.OpenElement(120, "tr");
        builder.AddAttribute(121, "class", markiert ? "epos-zeile--markiert" : null);

        builder.OpenElement(122, "td");
        builder.OpenComponent<Zeilenwahl>(123);
        builder.AddComponentParameter(124, "Gewaehlt", markiert);
        builder.AddComponentParameter(125, "Kurztext", Texte.SpalteWahl);
        builder.AddComponentParameter(126, "Gewaehltwerden", EventCallback.Factory.Create(this, () => { _gewaehlt = s; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(127, "td");
        builder.AddContent(128, s.Rang);
        builder.CloseElement();

        builder.OpenElement(129, "td");
        builder.AddAttribute(130, "class", "epos-strangtabelle-text");
        builder.OpenComponent<Textfeld>(131);
        builder.AddComponentParameter(132, "Wert", s.Bezeichner);
        builder.AddComponentParameter(133, "WertChanged",
            EventCallback.Factory.Create<string>(this, (string w) => Setzen(s, () => s.Bezeichner = w ?? "")));
        builder.CloseComponent();
        builder.CloseElement();

        // Device number and MPPT have minimum 1 and placeholder "1", which match the `?? 1`
        // defaults in `Vorbelegen`. Series and parallel counts have minimum 1 and no placeholder.
        Ganzzahlzelle(builder, s, s.Geraetenummer, 1, "1", w => s.Geraetenummer = w);
        Ganzzahlzelle(builder, s, s.Mppt, 1, "1", w => s.Mppt = w);
        Ganzzahlzelle(builder, s, s.ModuleReihe, 1, null, w => s.ModuleReihe = w);
        Ganzzahlzelle(builder, s, s.StraengeParallel, 1, null, w => s.StraengeParallel = w);
        // Tilt and azimuth have no minimum. Their placeholder shows the inherited plant value, for
        // example "(30)", or nothing when the plant value is null.
        Ganzzahlzelle(builder, s, s.Neigung, null, Geerbt(NeigungAnlage), w => s.Neigung = w);
        Ganzzahlzelle(builder, s, s.Azimut, null, Geerbt(AzimutAnlage), w => s.Azimut = w);

        builder.OpenElement(134, "td");
        builder.AddAttribute(135, "class", "epos-strangtabelle-liste");
        builder.AddAttribute(136, "title", Modultipp(s));
        builder.OpenComponent<Auswahlfeld>(137);
        // The entry list may include an extra -1 entry for a module outside the project, so
        // `ModulAuswahl` can select it.
        builder.AddComponentParameter(138, "Eintraege", Modulwahl(s));
        builder.AddComponentParameter(139, "Auswahl", ModulAuswahl(s));
        builder.AddComponentParameter(140, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, (int? id) => BeiModul(s, id)));
        builder.AddComponentParameter(141, "Kurzname", Texte.SpalteModul);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(142, "td");
        builder.AddAttribute(143, "class", "epos-strangtabelle-liste");
        builder.AddAttribute(144, "title", s.WechselrichterName.Length > 0 ? s.WechselrichterName : Texte.KeinGeraet);
        builder.OpenComponent<Auswahlfeld>(145);
        // The list may have the string's own device appended when the filter hides it.
        builder.AddComponentParameter(146, "Eintraege", Geraetewahl(s));
        builder.AddComponentParameter(147, "Auswahl", GeraetAuswahl(s));
        builder.AddComponentParameter(148, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, (int? id) => BeiGeraet(s, id)));
        builder.AddComponentParameter(149, "Kurzname", Texte.SpalteWechselrichter);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Integer cell for one string field. Each change goes through `Setzen`, so the check and
    /// `Geaendert` follow every edit.
    /// </summary>
    private void Ganzzahlzelle(RenderTreeBuilder builder, StrangZeile s, int? wert, int? min,
        string? platzhalter, Action<int?> setzen)
    {
        builder.OpenElement(150, "td");
        builder.AddAttribute(151, "class", "epos-strangtabelle-zahl");
        builder.OpenComponent<Ganzzahlfeld>(152);
        builder.AddComponentParameter(153, "Wert", wert);
        if (min is not null)
        {
            builder.AddComponentParameter(154, "Min", min);
        }
        if (platzhalter is not null)
        {
            builder.AddComponentParameter(155, "Platzhalter", platzhalter);
        }
        builder.AddComponentParameter(156, "WertChanged",
            EventCallback.Factory.Create<int?>(this, (int? w) => Setzen(s, () => setzen(w))));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// "Create" is always active. The layout proposal is only marked `aria-disabled`, so `Auslegen`
    /// can still show the lock reason in the banner. "Remove" is truly disabled while no string is
    /// marked.
    /// </summary>
    private void BaueLeiste(RenderTreeBuilder builder)
    {
        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "epos-leiste");

        builder.OpenElement(162, "button");
        builder.AddAttribute(163, "type", "button");
        builder.AddAttribute(164, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(165, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StrangAnlegen));
        builder.AddContent(166, Texte.BtnAnlegen);
        builder.CloseElement();

        if (AuslegungVorschlagen != null)
        {
            builder.OpenElement(167, "button");
            builder.AddAttribute(168, "type", "button");
            builder.AddAttribute(169, "class", "epos-knopf epos-straenge-vorschlag");
            builder.AddAttribute(170, "aria-disabled", VorschlagFrei ? null : "true");
            builder.AddAttribute(171, "title", VorschlagSperre);
            builder.AddAttribute(172, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Auslegen));
            builder.AddContent(173, Texte.BtnVorschlag);
            builder.CloseElement();
        }

        builder.OpenElement(174, "button");
        builder.AddAttribute(175, "type", "button");
        builder.AddAttribute(176, "class", "epos-knopf");
        builder.AddAttribute(177, "disabled", _gewaehlt == null);
        builder.AddAttribute(178, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StrangEntfernen));
        builder.AddContent(179, Texte.BtnEntfernen);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Always rendered. In catalogue mode it shows the fallback explanation, otherwise the
    /// simplified-calculation sentence. The button opens the plant-values dialog in both modes.
    /// </summary>
    private void BaueRueckfall(RenderTreeBuilder builder)
    {
        builder.OpenElement(180, "div");
        builder.AddAttribute(181, "class", "epos-strangrueckfall");
        builder.OpenElement(182, "p");
        builder.AddAttribute(183, "class", "epos-herleitung");
        builder.AddContent(184, Zeile.MitWechselrichter ? Texte.HerleitungRueckfall : VereinfachtText);
        builder.CloseElement();
        builder.OpenElement(185, "button");
        builder.AddAttribute(186, "type", "button");
        builder.AddAttribute(187, "class", "epos-knopf epos-straenge-anlagenknopf");
        builder.AddAttribute(188, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Oeffnen));
        builder.AddContent(189, Texte.BtnAnlage);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Closing through the overlay sets the flag and unregisters without applying anything, the
    /// same as Cancel in `BeiErgebnis`.
    /// </summary>
    private void BaueAnlagendialog(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(190);
        builder.AddComponentParameter(191, "Offen", _offen);
        builder.AddComponentParameter(192, "Titel", Titel);
        builder.AddComponentParameter(193, "Geschlossen", EventCallback.Factory.Create(this, () => { _offen = false; AnlagenwerteAbmelden(); }));
        builder.AddComponentParameter(194, "KindInhalt", (RenderFragment)BaueAnlageninhalt);
        builder.CloseComponent();
    }

    /// <summary>
    /// Context line for the simple or extended model, the field grid, the DC/AC line and the
    /// OK/Cancel bar.
    /// </summary>
    private void BaueAnlageninhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(200, "p");
        builder.AddAttribute(201, "class", "epos-kontextzeile");
        builder.AddContent(202, Zeile.ModellErweitert ? AnlagenTexte.KopfErweitert : AnlagenTexte.KopfEinfach);
        builder.CloseElement();

        builder.OpenComponent<Formularraster>(203);
        builder.AddComponentParameter(204, "Einspaltig", true);
        builder.AddComponentParameter(205, "KindInhalt", (RenderFragment)BaueAnlagenfelder);
        builder.CloseComponent();

        builder.OpenElement(206, "p");
        builder.AddAttribute(207, "class", "epos-pvmodell-dcac");
        builder.OpenElement(208, "b");
        builder.AddContent(209, DcAcText);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<SpeichernLeiste>(210);
        builder.AddComponentParameter(211, "OkText", AnlagenTexte.Ok);
        builder.AddComponentParameter(212, "AbbrechenText", AnlagenTexte.Abbrechen);
        builder.AddComponentParameter(213, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();
    }

    /// <summary>
    /// Rated power allows 0..100000 with two decimals, and the three efficiencies allow 0..1 with
    /// three decimals. Fields are active only for the extended model, and edits change only
    /// `_anlagenwerte` until OK.
    /// </summary>
    private void BaueAnlagenfelder(RenderTreeBuilder builder)
    {
        builder.OpenElement(220, "div");
        builder.AddAttribute(221, "title", AnlagenTexte.TipNennleistung);
        BaueZahlenfeld(builder, AnlagenTexte.LabelNennleistung, _anlagenwerte.Nennleistung,
            EventCallback.Factory.Create<double?>(this, (double? w) => { _anlagenwerte.Nennleistung = w; }),
            0d, 100000d, 2, Zeile.ModellErweitert, "WrNennleistung");
        builder.CloseElement();

        builder.OpenElement(222, "div");
        builder.AddAttribute(223, "title", AnlagenTexte.TipEta);
        BaueZahlenfeld(builder, AnlagenTexte.LabelEta10, _anlagenwerte.Eta10,
            EventCallback.Factory.Create<double?>(this, (double? w) => { _anlagenwerte.Eta10 = w; }),
            0d, 1d, 3, Zeile.ModellErweitert, "WrEta10");
        BaueZahlenfeld(builder, AnlagenTexte.LabelEta50, _anlagenwerte.Eta50,
            EventCallback.Factory.Create<double?>(this, (double? w) => { _anlagenwerte.Eta50 = w; }),
            0d, 1d, 3, Zeile.ModellErweitert, "WrEta50");
        BaueZahlenfeld(builder, AnlagenTexte.LabelEta100, _anlagenwerte.Eta100,
            EventCallback.Factory.Create<double?>(this, (double? w) => { _anlagenwerte.Eta100 = w; }),
            0d, 1d, 3, Zeile.ModellErweitert, "WrEta100");
        builder.CloseElement();
    }

    /// <summary>
    /// The overlay flag `_wrvOffen` controls the dialog, and closing it goes to `WrvAbbrechen`.
    /// </summary>
    private void BaueWrVorschlagsdialog(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(230);
        builder.AddComponentParameter(231, "Offen", _wrvOffen);
        builder.AddComponentParameter(232, "Titel", Texte.WrvTitel);
        builder.AddComponentParameter(233, "Geschlossen", EventCallback.Factory.Create(this, WrvAbbrechen));
        builder.AddComponentParameter(234, "Zusatzklasse", "epos-wrvorschlag");
        builder.AddComponentParameter(235, "KindInhalt", (RenderFragment)BaueWrVorschlagsinhalt);
        builder.CloseComponent();
    }

    /// <summary>
    /// The hint line comes first, then either the empty message or the table, then any status
    /// message and the OK/Cancel bar.
    /// </summary>
    private void BaueWrVorschlagsinhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(240, "p");
        builder.AddAttribute(241, "class", "epos-herleitung epos-wrvorschlag-hinweis");
        builder.AddContent(242, WrvHinweiszeile);
        builder.CloseElement();

        if (_wrvListe.Count == 0)
        {
            builder.OpenElement(243, "p");
            builder.AddAttribute(244, "class", "epos-katalogleer");
            builder.AddContent(245, Texte.WrvLeer);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(246, "div");
            builder.AddAttribute(247, "class", "epos-raster-huelle");
            builder.OpenElement(248, "table");
            builder.AddAttribute(249, "class", "epos-raster epos-wrvorschlag-tabelle");
            builder.OpenElement(250, "thead");
            builder.OpenElement(251, "tr");
            (string? Klasse, string Text)[] spalten =
            [
                (null, Texte.WrvSpalteBewertung),
                (null, Texte.WrvSpalteGeraet),
                (null, Texte.WrvSpalteHersteller),
                ("epos-wrvorschlag-zahl", Texte.WrvSpalteDcAc),
                (null, Texte.WrvSpalteAufteilung),
                (null, Texte.WrvSpalteUoc),
                (null, Texte.WrvSpalteMpp),
                (null, Texte.WrvSpalteGrund),
            ];
            foreach ((string? klasse, string text) in spalten)
            {
                builder.OpenElement(252, "th");
                builder.AddAttribute(253, "class", klasse);
                builder.AddContent(254, text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(255, "tbody");
            foreach (WechselrichterVorschlagZeile z in _wrvListe)
            {
                // Rows match the selection by id. `tabindex` makes each row focusable so
                // `WrvTaste` can receive keys.
                bool markiert = z.Id == _wrvWahl;
                builder.OpenElement(256, "tr");
                // When not marked, adding null leaves only the base class followed by a space.
                builder.AddAttribute(257, "class", "epos-wrvorschlag-zeile " + (markiert ? "epos-zeile--markiert" : null));
                builder.AddAttribute(258, "aria-selected", markiert ? "true" : "false");
                builder.AddAttribute(259, "tabindex", "0");
                builder.AddAttribute(260, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WrvWaehlen(z.Id)));
                builder.AddAttribute(261, "onkeydown",
                    EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => WrvTaste(e, z.Id)));

                builder.OpenElement(262, "td");
                builder.OpenElement(263, "span");
                builder.AddAttribute(264, "class", "epos-chip epos-wrv-stufe " + Stufenklasse(z.Eignung));
                builder.AddContent(265, z.Stufentext);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(266, "td");
                builder.AddContent(267, z.Name);
                builder.CloseElement();

                builder.OpenElement(268, "td");
                builder.AddContent(269, z.Hersteller);
                builder.CloseElement();

                builder.OpenElement(270, "td");
                builder.AddAttribute(271, "class", "epos-wrvorschlag-zahl");
                builder.AddContent(272, z.DcAc);
                builder.CloseElement();

                builder.OpenElement(273, "td");
                builder.AddContent(274, z.Aufteilung);
                builder.CloseElement();

                builder.OpenElement(275, "td");
                builder.AddContent(276, z.UocKalt);
                builder.CloseElement();

                builder.OpenElement(277, "td");
                builder.AddContent(278, z.MppLage);
                builder.CloseElement();

                builder.OpenElement(279, "td");
                builder.AddAttribute(280, "class", "epos-wrvorschlag-grund");
                builder.AddContent(281, z.Grund);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        if (_wrvMeldung.Length > 0)
        {
            builder.OpenElement(282, "p");
            builder.AddAttribute(283, "class", "epos-leisezeile");
            builder.AddAttribute(284, "role", "status");
            builder.AddContent(285, _wrvMeldung);
            builder.CloseElement();
        }

        builder.OpenComponent<SpeichernLeiste>(286);
        builder.AddComponentParameter(287, "OkText", Texte.WrvUebernehmen);
        builder.AddComponentParameter(288, "AbbrechenText", Texte.WrvAbbrechen);
        // OK is blocked with a reason while nothing is selected. `BeiWrvErgebnis` repeats the
        // check.
        builder.AddComponentParameter(289, "OkSperrgrund", _wrvWahl is null ? Texte.WrvOkSperre : null);
        builder.AddComponentParameter(290, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiWrvErgebnis));
        builder.CloseComponent();
    }

    /// <summary>
    /// Order matters. `Vorstellen` sets `_hersteller` before `GeraeteNeuLaden` filters with it.
    /// Temperatures are copied only on the first call, and the recheck runs on every parameter
    /// update.
    /// </summary>
    protected override void OnParametersSet()
    {
        _optionen =
        [
            (0, Texte.OptionVereinfacht),
            (1, Texte.OptionKatalog),
        ];

        List<(int Id, string Bezeichnung)> filterOptionen = [];
        for (int i = 0; i < Hersteller.Count; ++i)
        {
            filterOptionen.Add((i, Hersteller[i]));
        }
        _herstellerwahl = filterOptionen;
        Vorstellen();
        GeraeteNeuLaden();

        List<(int Id, string Bezeichnung)> wahl = [(0, Texte.ModulDerAnlage)];
        foreach ((int Id, string Bezeichnung) modul in Module)
        {
            wahl.Add(modul);
        }
        _modulwahl = wahl;

        if (!_temperaturenGeholt)
        {
            _tKalt = TKalt;
            _tHeiss = THeiss;
            _temperaturenGeholt = true;
        }

        // `WrVorschlagSperre` is null only when the row has an identifier and a positive module
        // count. The count is the rounded `AnzahlModule` without strings, or the sum of string
        // module counts. Only then is an old lock message dropped.
        if (WrVorschlagSperre is null)
        {
            _wrSperrmeldung = "";
        }

        Nachpruefen();
    }

    /// <summary>
    /// Id 1 selects the catalogue route, while null, 0 or any other value selects the simplified
    /// one. Existing strings are kept when switching.
    /// </summary>
    private Task BeiWeg(int? id)
    {
        Zeile.MitWechselrichter = id == 1;
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// A cleared selection becomes 0, "no device".
    /// </summary>
    private void BeiNeuemGeraet(int? id) => _neuesGeraet = id ?? 0;

    /// <summary>Liegt das Geraet in der bewerteten Liste?</summary>
    private bool ImKatalog(int stammId)
    {
        // Linear scan of `_bewertet`, not `_katalogliste`, so the "no device" entry with id 0
        // never counts as a hit.
        foreach ((int Id, string _) in _bewertet)
        {
            if (Id == stammId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The rank is the current count plus one, for example 3 when two strings exist. A device is
    /// attached only if one is picked and `GeraetUebernehmen` is bound. The new string is marked
    /// and the catalogue route switched on.
    /// </summary>
    private Task StrangAnlegen()
    {
        StrangZeile neu = new() { Rang = Zeile.Straenge.Count + 1 };
        int? trackerzahl = null;
        if (_neuesGeraet is > 0 && GeraetUebernehmen != null)
        {
            GeraetWahl geraet = GeraetUebernehmen(_neuesGeraet.Value);
            neu.WechselrichterId = geraet.Id;
            neu.WechselrichterName = geraet.Name;
            trackerzahl = TrackerZahl?.Invoke(_neuesGeraet.Value);
        }

        // Pre-filling runs before `Add`, so the existing-string sums and the string count used by
        // `Vorbelegen` do not include the new string.
        Vorbelegen(neu, trackerzahl);
        Zeile.Straenge.Add(neu);
        _gewaehlt = neu;
        Zeile.MitWechselrichter = true;
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Die Vorbelegung des neuen Stranges: die Modulzahl der bestehenden Straenge und die
    /// hoechste MPPT-Nummer am selben Geraet gehen in <see cref="Strangvorbelegung"/> ein.</summary>
    private void Vorbelegen(StrangZeile neu, int? trackerzahl)
    {
        // Adds up the module counts of existing strings and finds the highest MPPT among strings
        // with the same inverter id and device number 1, where null counts as 1. For example, two
        // such strings on MPPT 1 and 2 give 2.
        int strings = 0;
        int mpptGreif = 0;
        foreach (StrangZeile bestehend in Zeile.Straenge)
        {
            strings += bestehend.Modulzahl;
            if (bestehend.WechselrichterId == neu.WechselrichterId
                && (bestehend.Geraetenummer ?? 1) == 1
                && (bestehend.Mppt ?? 1) > mpptGreif)
            {
                mpptGreif = bestehend.Mppt ?? 1;
            }
        }

        // The row's module count is rounded with `Math.Round`'s default to-even rule, so 24.5
        // becomes 24. The count, sums, MPPT and tracker count are passed on, and four of the
        // result's fields are copied into the new string.
        Strangvorbelegung.Vorschlag vorbelegung = Strangvorbelegung.FuerNeuenStrang(
            (int)Math.Round(Zeile.AnzahlModule ?? 0), Zeile.Straenge.Count, strings, mpptGreif, trackerzahl);
        neu.ModuleReihe = vorbelegung.ModuleReihe;
        neu.StraengeParallel = vorbelegung.StraengeParallel;
        neu.Mppt = vorbelegung.Mppt;
        neu.Geraetenummer = vorbelegung.Geraetenummer;
    }

    /// <summary>
    /// The checks run in order: a missing delegate does nothing, a lock puts its reason in the
    /// banner as a hint, and without a picked device nothing happens.
    /// </summary>
    private async Task Auslegen()
    {
        if (AuslegungVorschlagen is null)
        {
            return;
        }

        if (VorschlagSperre is { } sperre)
        {
            _vorschlagsatz = sperre;
            _vorschlagstufe = WarnStufe.Hinweis;
            return;
        }

        if (_neuesGeraet is not > 0)
        {
            return;                                // kein Geraet → kein Vorschlag
        }

        // A null proposal is replaced by the empty one. Its sentence goes into the banner, shown
        // as a warning when the layout is not possible.
        StrangVorschlag vorschlag = AuslegungVorschlagen(Zeile, _neuesGeraet.Value) ?? StrangVorschlag.Leer;
        _vorschlagsatz = vorschlag.Satz ?? "";
        _vorschlagstufe = vorschlag.Moeglich ? WarnStufe.Hinweis : WarnStufe.Warnung;
        // When the layout is impossible or has no rows, the existing strings stay unchanged.
        if (!vorschlag.Moeglich || vorschlag.Zeilen.Count == 0)
        {
            return;                                // kein Treffer → alles beim alten
        }

        // Die Geraete-Referenz jeder Zeile ist die des ausgewaehlten Geraets.
        int geraetId = 0;
        string geraetName = "";
        if (GeraetUebernehmen != null)
        {
            GeraetWahl geraet = GeraetUebernehmen(_neuesGeraet.Value);
            geraetId = geraet.Id;
            geraetName = geraet.Name;
        }

        // All strings are replaced and ranked 1..n. The new rows carry only the device reference
        // and the four layout numbers; identifier, module, tilt and azimut keep their defaults.
        Zeile.Straenge.Clear();
        foreach (StrangVorgabe v in vorschlag.Zeilen)
        {
            Zeile.Straenge.Add(new StrangZeile
            {
                Rang = Zeile.Straenge.Count + 1,
                WechselrichterId = geraetId,
                WechselrichterName = geraetName,
                Geraetenummer = v.Geraetenummer,
                Mppt = v.Mppt,
                ModuleReihe = v.ModuleReihe,
                StraengeParallel = v.StraengeParallel,
            });
        }

        // The marked object was removed with the old list, so the marking is cleared.
        _gewaehlt = null;
        Nachpruefen();
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// While locked, only the status line under the device field is set and the dialog stays
    /// closed.
    /// </summary>
    private void WrVorschlagOeffnen()
    {
        if (WechselrichterVorschlagen is null)
        {
            return;
        }

        if (WrVorschlagSperre is { } sperre)
        {
            _wrSperrmeldung = sperre;
            return;
        }

        _wrSperrmeldung = "";
        // The proposal uses the name at the current filter index, or an empty string when the
        // index is null or out of range.
        _wrvFilter = _hersteller.HasValue && _hersteller.Value < Hersteller.Count ? Hersteller[_hersteller.Value] : "";
        _wrvListe = WechselrichterVorschlagen(Zeile, _wrvFilter)
                    ?? Array.Empty<WechselrichterVorschlagZeile>();
        _wrvWahl = null;
        // Preselects the first row not rated unsuitable, which relies on the delegate's order. If
        // every row is unsuitable, nothing is selected and OK stays blocked.
        foreach (WechselrichterVorschlagZeile z in _wrvListe)
        {
            if (z.Eignung != Wechselrichtereignung.Ungeeignet)
            {
                _wrvWahl = z.Id;                   // der beste brauchbare Rang vorwahlen
                break;
            }
        }

        _wrvMeldung = "";
        _wrvOffen = true;
    }

    /// <summary>
    /// Clicking a row selects it and clears any earlier "nothing selected" message.
    /// </summary>
    private void WrvWaehlen(int id)
    {
        _wrvWahl = id;
        _wrvMeldung = "";
    }

    /// <summary>
    /// Only the Space key selects; "Spacebar" is the older key value some browsers report. Other
    /// keys are ignored.
    /// </summary>
    private void WrvTaste(KeyboardEventArgs e, int id)
    {
        if (e.Key is " " or "Spacebar")
        {
            WrvWaehlen(id);
        }
    }

    /// <summary>
    /// Closes the proposal dialog and clears its message. The list and selection stay until the
    /// next opening.
    /// </summary>
    private void WrvAbbrechen()
    {
        _wrvOffen = false;
        _wrvMeldung = "";
    }

    /// <summary>Die Uebernahme aus dem Wechselrichtervorschlag: Hersteller des gewaehlten Geraets in
    /// den Filter, Liste neu geladen, dann das Geraet in die Geraetewahl.</summary>
    private Task BeiWrvErgebnis(bool ok)
    {
        // Cancel simply closes. OK first finds the selected row again by id and keeps the dialog
        // open with a message if it is missing.
        if (!ok)
        {
            WrvAbbrechen();
            return Task.CompletedTask;
        }

        WechselrichterVorschlagZeile? gewaehlt = null;
        foreach (WechselrichterVorschlagZeile z in _wrvListe)
        {
            if (z.Id == _wrvWahl)
            {
                gewaehlt = z;
                break;
            }
        }

        if (gewaehlt is null)
        {
            _wrvMeldung = Texte.WrvOkSperre;
            return Task.CompletedTask;
        }

        // The filter moves to the device's manufacturer and the lists reload. If the rated list
        // then lacks the device, the filter goes back to index 0 and reloads again.
        _hersteller = Herstellerindex(gewaehlt.Hersteller);
        GeraeteNeuLaden();

        // Filtert der Hersteller das Geraet weg, geht der Filter auf „(alle)".
        if (!ImKatalog(gewaehlt.Id))
        {
            _hersteller = 0;
            GeraeteNeuLaden();
        }

        // This is set after the reloads, because `GeraeteNeuLaden` resets `_neuesGeraet` when it
        // is absent from `_bewertet`. The banner then names the adopted device.
        _neuesGeraet = gewaehlt.Id;
        _vorschlagsatz = string.Format(CultureInfo.CurrentCulture, Texte.WrvUebernommen, gewaehlt.Name);
        _vorschlagstufe = WarnStufe.Hinweis;
        WrvAbbrechen();
        return Task.CompletedTask;
    }

    /// <summary>Der Index des Herstellers in der Filterliste, ueber den Namen aufgeloest; sonst 0.</summary>
    private int Herstellerindex(string? hersteller)
    {
        // Trimmed, case-insensitive comparison from index 1, so entry 0 is never matched by name.
        // For example, " abc " finds "ABC" at index 2 and returns 2, while an empty name returns
        // 0.
        string name = (hersteller ?? "").Trim();
        if (name.Length == 0)
        {
            return 0;
        }

        for (int i = 1; i < Hersteller.Count; ++i)
        {
            if (string.Equals((Hersteller[i] ?? "").Trim(), name, StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Any rating other than suitable or conditional is styled as unsuitable.
    /// </summary>
    private static string Stufenklasse(Wechselrichtereignung eignung) => eignung switch
    {
        Wechselrichtereignung.Geeignet => "epos-wrv-stufe--geeignet",
        Wechselrichtereignung.Bedingt => "epos-wrv-stufe--bedingt",
        _ => "epos-wrv-stufe--ungeeignet",
    };

    /// <summary>
    /// Removes the marked object by reference, clears the marking, renumbers, rechecks and
    /// notifies. Without a marked string it does nothing.
    /// </summary>
    private Task StrangEntfernen()
    {
        if (_gewaehlt is null)
        {
            return Task.CompletedTask;
        }
        Zeile.Straenge.Remove(_gewaehlt);
        _gewaehlt = null;
        Raengeneu();
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Nach dem Streichen ruecken die uebrigen Straenge auf.</summary>
    private void Raengeneu()
    {
        // Ranks follow list position, so ranks 1, 2, 3 become 1, 2 after removing rank 2.
        for (int i = 0; i < Zeile.Straenge.Count; ++i)
        {
            Zeile.Straenge[i].Rang = i + 1;
        }
    }

    /// <summary>Eine Feldaenderung: Pruefung nach, dann herauf.</summary>
    private Task Setzen(StrangZeile s, Action aenderung)
    {
        // The change is applied before the check, so `Pruefen` sees the new value before
        // `Geaendert` fires.
        aenderung();
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Gefilterte und bewertete Geraeteliste zum Herstellerfilter, daraus die Auswahllisten.</summary>
    private void GeraeteNeuLaden()
    {
        // The same name selection is used as in `WrVorschlagOeffnen`: an index outside the list
        // gives an empty filter.
        string gefilterter = _hersteller.HasValue && _hersteller.Value < Hersteller.Count ? Hersteller[_hersteller.Value] : "";
        // A null filter result becomes an empty list. Without a filter delegate the whole
        // catalogue is used.
        _gefiltert = GeraeteFiltern != null ? GeraeteFiltern(gefilterter) ?? [] : Geraete;
        // A null rating result falls back to the filtered list, as does a missing rating delegate.
        _bewertet = GeraeteBewerten != null ? GeraeteBewerten(Zeile, gefilterter) ?? _gefiltert : _gefiltert;

        // String rows pick from the filtered, unrated list, while the new-device field below uses
        // the rated list.
        List<(int Id, string Bezeichnung)> wahl = [(0, Texte.KeinGeraet)];
        foreach ((int id, string bezeichnung) in _gefiltert)
        {
            wahl.Add((id, bezeichnung));
        }
        _geraetewahl = wahl;

        List<(int Id, string Bezeichnung)> katalog = [(0, Texte.KeinGeraet)];
        foreach ((int id, string bezeichnung) in _bewertet)
        {
            katalog.Add((id, bezeichnung));
        }
        _katalogliste = katalog;

        // Liegt das gewaehlte Geraet nicht mehr in der bewerteten Liste, faellt die Wahl auf keines.
        if (_neuesGeraet is > 0 && !ImKatalog(_neuesGeraet.Value))
        {
            _neuesGeraet = 0;
        }
    }

    /// <summary>
    /// A null selection means index 0. Only the lists are reloaded, with no recheck or `Geaendert`,
    /// because `Zeile` is untouched.
    /// </summary>
    private void BeiHersteller(int? id)
    {
        _hersteller = id ?? 0;
        GeraeteNeuLaden();
    }

    /// <summary>Die Vorauswahl des Herstellerfilters zum aktuellen Modulhersteller; nur wenn sich
    /// dieser geaendert hat.</summary>
    private void Vorstellen()
    {
        // Preselection runs only when the trimmed module manufacturer differs ordinally from the
        // last one. A manual filter choice therefore survives parameter updates until that name
        // changes.
        string soll = (Modulhersteller ?? "").Trim();
        if (_vorgestelltFuer is not null
            && string.Equals(_vorgestelltFuer, soll, StringComparison.Ordinal))
        {
            return;
        }

        _vorgestelltFuer = soll;
        int treffer = Herstellertreffer(soll);
        _vorauswahlTrifft = treffer > 0;
        _hersteller = treffer;
    }

    /// <summary>Der Modulherstellername gegen die Filterliste: zuerst der erste exakte Treffer, sonst
    /// der erste Anfangstreffer bei mindestens drei Zeichen Ueberlappung, sonst „(alle)".</summary>
    private int Herstellertreffer(string modulhersteller)
    {
        // An empty name returns 0 without matching. The exact pass runs over all entries before
        // the prefix pass, so with entries "ABC Solar" at index 1 and "ABC" at index 2, module
        // "ABC" gets 2.
        if (modulhersteller.Length == 0)
        {
            return 0;                              // kein Modulhersteller → kein Rueckgriff
        }

        for (int i = 1; i < Hersteller.Count; ++i)
        {
            if (string.Equals((Hersteller[i] ?? "").Trim(), modulhersteller, StringComparison.OrdinalIgnoreCase))
            {
                return i;
            }
        }

        for (int i = 1; i < Hersteller.Count; ++i)
        {
            string zeile = (Hersteller[i] ?? "").Trim();
            // A prefix match counts in either direction, but only if both trimmed names have at
            // least three characters.
            if (Math.Min(zeile.Length, modulhersteller.Length) >= PRAEFIX_MINDESTLAENGE
                && (zeile.StartsWith(modulhersteller, StringComparison.OrdinalIgnoreCase)
                    || modulhersteller.StartsWith(zeile, StringComparison.OrdinalIgnoreCase)))
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>Der Beleg unter dem Filterfeld: mit oder ohne Treffer zum Modulhersteller, ohne
    /// Herstellertext der freie Satz.</summary>
    private string Filterherleitung
    {
        // The text depends on the remembered module manufacturer. Empty gives the free sentence,
        // otherwise the hit or no-hit sentence is formatted with the name.
        get
        {
            string gemerkt = _vorgestelltFuer ?? "";
            if (gemerkt.Length == 0)
            {
                return Texte.HerleitungFilterFrei;
            }

            return string.Format(CultureInfo.CurrentCulture,
                _vorauswahlTrifft ? Texte.HerleitungFilter : Texte.HerleitungFilterOhne, gemerkt);
        }
    }

    /// <summary>Die Geraetewahl einer Strangzeile; ein weggefiltertes Geraet des Stranges steht am Ende.</summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Geraetewahl(StrangZeile s)
    {
        // Strings without a device id or name use the shared list. If the name is in the filtered
        // list, no extension is needed.
        if (s.WechselrichterId <= 0 || s.WechselrichterName.Length == 0)
        {
            return _geraetewahl;
        }
        foreach ((int _, string name) in _gefiltert)
        {
            if (string.Equals(name, s.WechselrichterName, StringComparison.Ordinal))
            {
                return _geraetewahl;
            }
        }
        // A device hidden by the filter is looked up by exact name in the full catalogue and
        // appended to a copy, so the shared list stays unchanged. An unknown name leaves the list
        // as is.
        foreach ((int Id, string Bezeichnung) geraet in Geraete)
        {
            if (string.Equals(geraet.Bezeichnung, s.WechselrichterName, StringComparison.Ordinal))
            {
                return new List<(int Id, string Bezeichnung)>(_geraetewahl) { geraet };
            }
        }
        return _geraetewahl;
    }

    private int? GeraetAuswahl(StrangZeile s)
    {
        // The id returned comes from the catalogue entry whose name equals the string's device
        // name, not from the string's stored id. When no name matches, null leaves the field
        // empty.
        if (s.WechselrichterId <= 0)
        {
            return 0;                              // „(keines)" — kein Geraet im Strang
        }
        foreach ((int id, string name) in Geraete)
        {
            if (string.Equals(name, s.WechselrichterName, StringComparison.Ordinal))
            {
                return id;
            }
        }
        return null;
    }

    /// <summary>Die Modulwahl einer Strangzeile; ein projektfremdes Modul steht mit der Id -1 am Ende.</summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Modulwahl(StrangZeile s)
    {
        // A module named in the string but missing from the project gets an entry with id -1 and a
        // formatted label on a copy of the list.
        if (s.ModulId <= 0 || s.ModulName.Length == 0)
        {
            return _modulwahl;
        }
        foreach ((int _, string name) in Module)
        {
            if (string.Equals(name, s.ModulName, StringComparison.Ordinal))
            {
                return _modulwahl;
            }
        }
        string fremd = string.Format(CultureInfo.CurrentCulture, Texte.ModulNichtImProjekt, s.ModulName);
        return new List<(int Id, string Bezeichnung)>(_modulwahl) { (-1, fremd) };
    }

    /// <summary>Der Werkzeugtipp zum Strangmodul-Feld: der Modulname, sonst die Herleitung.</summary>
    private string Modultipp(StrangZeile s) => s.ModulName.Length > 0
        ? s.ModulName
        : Texte.HerleitungModul;

    /// <summary>
    /// Ids match by exact module name. An unmatched name returns -1, which selects the appended
    /// foreign entry from `Modulwahl`.
    /// </summary>
    private int? ModulAuswahl(StrangZeile s)
    {
        if (s.ModulId <= 0)
        {
            return 0;                              // „(keines)" — kein Modul im Strang
        }
        foreach ((int id, string name) in Module)
        {
            if (string.Equals(name, s.ModulName, StringComparison.Ordinal))
            {
                return id;
            }
        }
        return -1;                                 // projektfremd
    }

    /// <summary>Die Uebernahme der Modulwahl einer Strangzeile, dann der Prueflauf.</summary>
    private Task BeiModul(StrangZeile s, int? stammId)
    {
        // Null or 0 clears the module. Re-selecting the -1 entry matches neither branch, so the
        // module stays, but the check and `Geaendert` still run.
        if (stammId is null or 0)
        {
            s.ModulId = 0;
            s.ModulName = "";
        }
        else if (stammId > 0 && ModulUebernehmen is not null)
        {
            GeraetWahl modul = ModulUebernehmen(stammId.Value);
            s.ModulId = modul.Id;
            s.ModulName = modul.Name;
        }

        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Die Uebernahme der Wechselrichterwahl einer Strangzeile, dann der Prueflauf.</summary>
    private Task BeiGeraet(StrangZeile s, int? stammId)
    {
        // Null or 0 clears the device. Any other id goes to `GeraetUebernehmen`, and without it
        // the string stays unchanged.
        if (stammId is null or 0)
        {
            s.WechselrichterId = 0;
            s.WechselrichterName = "";
        }
        else if (GeraetUebernehmen is not null)
        {
            GeraetWahl geraet = GeraetUebernehmen(stammId.Value);
            s.WechselrichterId = geraet.Id;
            s.WechselrichterName = geraet.Name;
        }

        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    private Task BeiTKalt(double? wert)
    {
        _tKalt = wert;
        return TemperaturUebernehmen();
    }

    private Task BeiTHeiss(double? wert)
    {
        _tHeiss = wert;
        return TemperaturUebernehmen();
    }

    /// <summary>Die aktuelle Kaltauslegungstemperatur in der lebenden Maske, <c>null</c> noch ungesetzt.</summary>
    public double? TKaltLebend => _tKalt;

    /// <summary>Die aktuelle Heissauslegungstemperatur in der lebenden Maske.</summary>
    public double? THeissLebend => _tHeiss;

    /// <summary>Setzt die Kaltauslegungstemperatur von aussen, im Renderkontext der Maske.</summary>
    public Task TKaltSetzen(double? wert) => InvokeAsync(() => BeiTKalt(wert));

    /// <inheritdoc cref="TKaltSetzen"/>
    public Task THeissSetzen(double? wert) => InvokeAsync(() => BeiTHeiss(wert));

    private Task TemperaturUebernehmen()
    {
        // Clearing the proposal sentence makes `Temperaturzeile` show the new state. The parent is
        // informed before the reload because the rating depends on the temperatures.
        _temperatursatz = "";       // die Herleitung schreibt sich neu
        TemperaturenSetzen?.Invoke(_tKalt, _tHeiss);
        GeraeteNeuLaden();          // das Bewerten haengt an den Temperaturen
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    private Task TemperaturVorschlagen()
    {
        if (TemperaturenVorschlagen is null)
        {
            return Task.CompletedTask;
        }

        // The proposal's sentence is shown even when no values are possible, and in that case the
        // fields stay as they are.
        Temperaturvorschlag vorschlag = TemperaturenVorschlagen(Zeile);
        _temperatursatz = vorschlag.Satz;
        if (!vorschlag.Moeglich)
        {
            return Task.CompletedTask;
        }

        // Rounded to one decimal with halves away from zero, so -12.75 becomes -12.8 and 68.25
        // becomes 68.3. The same reload and recheck then follow as for a typed value.
        _tKalt = Math.Round(vorschlag.Kalt, 1, MidpointRounding.AwayFromZero);
        _tHeiss = Math.Round(vorschlag.Heiss, 1, MidpointRounding.AwayFromZero);
        TemperaturenSetzen?.Invoke(_tKalt, _tHeiss);
        GeraeteNeuLaden();
        Nachpruefen();
        return Geaendert.InvokeAsync();
    }

    /// <summary>Der Pruefdienst auf die aktuelle Auslegung (<see cref="PvStraengeFelder.Pruefen"/>).</summary>
    private void Nachpruefen() => _befund = Pruefen is null
        ? StrangBefund.Leer
        : Pruefen(Zeile, Zeile.Straenge);

    /// <summary>
    /// Any colour other than yellow or red is shown as green.
    /// </summary>
    private static string Ampelklasse(Ampelfarbe farbe) => farbe switch
    {
        Ampelfarbe.Gelb => "epos-ampel--gelb",
        Ampelfarbe.Rot => "epos-ampel--rot",
        _ => "epos-ampel--gruen",
    };

    /// <summary>
    /// The chip classes follow the same mapping as `Ampelklasse`, with their own class names.
    /// </summary>
    private static string Chipklasse(Ampelfarbe farbe) => farbe switch
    {
        Ampelfarbe.Gelb => "epos-chip--warnung",
        Ampelfarbe.Rot => "epos-chip--rot",
        _ => "epos-chip--gruen",
    };

    /// <summary>Der Platzhalter „(Wert)" der Anlage am Neigungs- und Azimutfeld; ohne Wert leer.</summary>
    private static string Geerbt(int? anlagenwert) => anlagenwert is null
        ? ""
        : "(" + anlagenwert.Value.ToString(CultureInfo.CurrentCulture) + ")";

    /// <summary>Die Satzzeile der vereinfachten Rechnung: im einfachen Modell mit dem Wirkungsgrad
    /// (ersatzweise 0,95), im erweiterten mit der AC-Nennleistung oder dem Hinweis ohne sie.</summary>
    public string VereinfachtText
    {
        // For the simple model, the efficiency is shown with three decimals, and 0.95 is used when
        // it is null, giving "0.950". For the extended model, a null, zero or negative AC rating
        // gives the hint without AC; otherwise the rating is shown with two decimals.
        get
        {
            if (!Zeile.ModellErweitert)
            {
                return string.Format(CultureInfo.CurrentCulture, Texte.HinweisVereinfacht,
                    (Zeile.WrWirkungsgrad ?? 0.95d).ToString("N3", CultureInfo.CurrentCulture));
            }

            if (Zeile.WrNennleistungKw is not > 0d)
            {
                return Texte.HinweisErweitertOhneAc;
            }

            return string.Format(CultureInfo.CurrentCulture, Texte.HinweisErweitertClipping,
                Zeile.WrNennleistungKw.Value.ToString("N2", CultureInfo.CurrentCulture));
        }
    }

    /// <summary>Der DC/AC-Hinweis im Anlagenwerte-Dialog: kWp der Anlage, Nennleistung und ihr
    /// Verhaeltnis, sonst der Satz ohne Werte.</summary>
    public string DcAcText
    {
        get
        {
            // It reads the dialog buffer rather than `Zeile`, so the line follows the input while
            // typing. A missing rating or non-positive kWp gives the sentence without values.
            if (_anlagenwerte.Nennleistung is not > 0d || KwpAnlage <= 0d)
            {
                return AnlagenTexte.DcAcOhne;
            }

            // The ratio is kWp divided by the rated power. For example, 10 kWp at 8 kW gives 1.25,
            // and the resource text decides the number format.
            return string.Format(
                CultureInfo.CurrentCulture,
                AnlagenTexte.DcAc,
                KwpAnlage,
                _anlagenwerte.Nennleistung.Value,
                KwpAnlage / _anlagenwerte.Nennleistung.Value);
        }
    }

    /// <summary>Oeffnet den Anlagenwerte-Dialog mit den Werten der Zeile.</summary>
    private void Oeffnen()
    {
        // The buffer is loaded before opening. Registration comes after `_offen` is set, because
        // the registered provider returns the buffer only while the dialog is open.
        _anlagenwerte.Laden(Zeile);
        _offen = true;
        AnlagenwerteAnmelden();
    }

    private async Task BeiErgebnis(bool ok)
    {
        // The dialog closes and unregisters first. Cancel returns without touching `Zeile`, and OK
        // writes the buffer back before notifying.
        _offen = false;
        AnlagenwerteAbmelden();

        if (!ok)
        {
            return;
        }

        _anlagenwerte.Uebernehmen(Zeile);

        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// The dialog title is formatted with the row's identifier.
    /// </summary>
    private string Titel => string.Format(CultureInfo.CurrentCulture, AnlagenTexte.DialogTitel, Zeile.Bezeichner);

    private void AnlagenwerteAnmelden()
    {
        // Any earlier registration is disposed first, so at most one stays active. The hooks
        // refresh the view through the dispatcher and report read-only from `Zeile.NurLesen`.
        _kiAnlagenwerte?.Dispose();
        _kiAnlagenwerte = KiMaskenanmeldung.Fuer<PvAnlagenwerteKiSicht>(
            "Form_PV_Anlagenwerte",
            () => _offen ? _anlagenwerte : null,   // geschlossener Dialog: keine Sicht
            new KiMaskenhaken
            {
                Auffrischen = () => InvokeAsync(StateHasChanged),
                Schreibgeschuetzt = () => Zeile.NurLesen,
            });
    }

    private void AnlagenwerteAbmelden()
    {
        // Shared by close, Cancel/OK and `Dispose`. Calling it when nothing is registered just
        // leaves the field null.
        _kiAnlagenwerte?.Dispose();
        _kiAnlagenwerte = null;
    }

    /// <summary>
    /// Offers the full catalogue, not the filtered list, matching the lookup in `GeraetWaehlen`.
    /// </summary>
    IReadOnlyList<KiWahleintrag> IStrangwahl.GeraeteEintraege()
        => KiMaskenanmeldung.Eintraege(
            Geraete,
            static g => g.Id,
            static g => g.Bezeichnung);

    /// <summary>
    /// Includes the "module of the plant" entry with id 0, which `ModulWaehlen` treats as clearing.
    /// </summary>
    IReadOnlyList<KiWahleintrag> IStrangwahl.ModulEintraege()
        => KiMaskenanmeldung.Eintraege(
            _modulwahl,
            static m => m.Id,
            static m => m.Bezeichnung);

    int? IStrangwahl.GeraetAuswahl(StrangZeile strang) => GeraetAuswahl(strang);

    /// <summary>
    /// Maps the foreign-module marker -1 to null, so outside callers never see that internal id.
    /// </summary>
    int? IStrangwahl.ModulAuswahl(StrangZeile strang)
    {
        int? auswahl = ModulAuswahl(strang);
        return auswahl is >= 0 ? auswahl : null;             // projektfremder Modulname: keine Wahl
    }

    /// <summary>
    /// An id of 0 or less clears the device through the dispatcher. An id not in the catalogue
    /// throws.
    /// </summary>
    void IStrangwahl.GeraetWaehlen(StrangZeile strang, int stammId)
    {
        if (stammId <= 0)
        {
            InvokeAsync(() => BeiGeraet(strang, 0));
            return;
        }

        string? bezeichnung = null;
        foreach ((int id, string name) in Geraete)
        {
            if (id == stammId)
            {
                bezeichnung = name;
                break;
            }
        }
        if (bezeichnung is null)
        {
            throw new InvalidOperationException(string.Format(
                CultureInfo.CurrentCulture, MyResource.Resource.KI_PVS_WR_UNBEKANNT, stammId));
        }

        // The device must appear in an unfiltered proposal with an empty manufacturer. A missing
        // proposal delegate, a missing row or an unsuitable rating throws, and the unsuitable case
        // includes the row's reason.
        WechselrichterVorschlagZeile? kandidat = null;
        if (WechselrichterVorschlagen is not null)
        {
            foreach (WechselrichterVorschlagZeile z in WechselrichterVorschlagen(Zeile, "") ?? [])
            {
                if (z.Id == stammId)
                {
                    kandidat = z;
                    break;
                }
            }
        }

        if (kandidat is null)
        {
            throw new InvalidOperationException(
                MyResource.Resource.KI_PVS_WR_OHNE_BEWERTUNG);
        }
        if (kandidat.Eignung == Wechselrichtereignung.Ungeeignet)
        {
            throw new InvalidOperationException(string.Format(
                CultureInfo.CurrentCulture, MyResource.Resource.KI_PVS_WR_UNGEEIGNET,
                bezeichnung, kandidat.Grund));
        }

        // The change runs through `InvokeAsync` like a user selection, and this method does not
        // wait for it.
        InvokeAsync(() => BeiGeraet(strang, stammId));
    }

    /// <summary>
    /// An id of 0 or less clears the module. An id outside `Module`, a missing adopt delegate or a
    /// non-positive adopted id throws.
    /// </summary>
    void IStrangwahl.ModulWaehlen(StrangZeile strang, int stammId)
    {
        if (stammId <= 0)
        {
            InvokeAsync(() => BeiModul(strang, 0));
            return;
        }

        string? bezeichnung = null;
        foreach ((int id, string name) in Module)
        {
            if (id == stammId)
            {
                bezeichnung = name;
                break;
            }
        }
        if (bezeichnung is null || ModulUebernehmen is null)
        {
            throw new InvalidOperationException(string.Format(
                CultureInfo.CurrentCulture, MyResource.Resource.KI_PVS_MODUL_UNBEKANNT, stammId));
        }

        GeraetWahl wahl = ModulUebernehmen(stammId);
        if (wahl.Id <= 0)
        {
            throw new InvalidOperationException(string.Format(
                CultureInfo.CurrentCulture, MyResource.Resource.KI_PVS_MODUL_UNBEKANNT, stammId));
        }

        // Probelauf: bringt die Modulwahl neue rote Befunde, wird sie abgewiesen.
        if (Pruefen is not null)
        {
            // Dry run: the red sentences of the current layout are collected first, so problems
            // that already exist do not block the choice.
            HashSet<string> vorhanden = [];
            foreach (Ampelzeile zeile in Pruefen(Zeile, Zeile.Straenge).Straenge)
            {
                if (zeile.Farbe == Ampelfarbe.Rot)
                {
                    vorhanden.Add(zeile.Satz);
                }
            }

            // The trial list keeps the other string objects and replaces only the target with a
            // copy carrying the new module, so `Zeile.Straenge` and the string itself stay
            // unchanged.
            List<StrangZeile> probe = new(Zeile.Straenge.Count);
            foreach (StrangZeile aktuell in Zeile.Straenge)
            {
                probe.Add(ReferenceEquals(aktuell, strang) ? Probe(aktuell, wahl) : aktuell);
            }

            // Only red sentences whose text was not red before count as new. If any exist, the
            // exception lists them with the resource separator.
            List<string> neu = [];
            foreach (Ampelzeile zeile in Pruefen(Zeile, probe).Straenge)
            {
                if (zeile.Farbe == Ampelfarbe.Rot && !vorhanden.Contains(zeile.Satz))
                {
                    neu.Add(zeile.Satz);
                }
            }

            if (neu.Count > 0)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.KI_PVS_MODUL_UNVERTRAEGLICH,
                    bezeichnung, string.Join(MyResource.Resource.PVS_TRENNER, neu)));
            }
        }

        // The dry run passed, so the module is applied through the dispatcher, with the same
        // recheck and notification as a user selection.
        InvokeAsync(() => BeiModul(strang, stammId));
    }

    /// <summary>Die Probe-Ansicht des Probelaufs — eine flache Kopie der Zeile mit dem gewaehlten
    /// Modul.</summary>
    private static StrangZeile Probe(StrangZeile s, GeraetWahl modul) => new()
    {
        Rang = s.Rang,
        Bezeichner = s.Bezeichner,
        WechselrichterId = s.WechselrichterId,
        WechselrichterName = s.WechselrichterName,
        ModulId = modul.Id,
        ModulName = modul.Name,
        Geraetenummer = s.Geraetenummer,
        Mppt = s.Mppt,
        ModuleReihe = s.ModuleReihe,
        StraengeParallel = s.StraengeParallel,
        Neigung = s.Neigung,
        Azimut = s.Azimut,
    };

    /// <summary>Die Maske laesst die Anmeldung los.</summary>
    public void Dispose() => AnlagenwerteAbmelden();
}
