/*
 * Blazor component logic for a dialog that assigns solar collectors to a project. A project list
 * (Zeilen) sits beside a filterable catalog, and the dialog also edits per-collector inputs and
 * maintains catalog entries. The component never reads or writes storage itself: every load, write
 * and delete goes through delegate parameters from the host, wrapped in Katalogladung calls that
 * hand failures back as message text. Selecting a project row copies its values into the shared
 * buffer _eingaben, and BeiUebernehmen copies them back before calling Uebernehmen. Project and
 * catalog selection exclude each other, so choosing one side clears the other. OnInitialized
 * registers an assistant-facing view and hooks, and Dispose removes that registration.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.QuickGrid;
using System.Globalization;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Solarthermie;

public partial class SolarkollektorenDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Supplies the catalog kind that picks the default filter state. Zusammenfassung and
    /// VergleichKatalogsatz also read it; when it is null the catalog summary stays empty.
    /// </summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    /// <summary>
    /// Parameter values of a catalog entry by name for the comparison view; when null,
    /// VergleichKatalogsatz builds the comparison from the catalog columns instead.
    /// </summary>
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    /// <summary>
    /// Takes the device id of a project row; VergleichProjektsatz prefers it over reading the
    /// record through ProjektsatzWege.
    /// </summary>
    [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }
    /// <summary>
    /// Read only through Katalogladung.Lesen in KatalogNeuLaden; a failed read leaves its text in
    /// _listeFehler.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
    /// <summary>
    /// When set, it replaces the register's default filter state, and it is consulted only once, in
    /// OnInitialized.
    /// </summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    /// <summary>
    /// Detail lookup by collector name; it serves catalog entries and is also the fallback for
    /// project rows when ProjektDetail is null.
    /// </summary>
    [Parameter] public Func<string, ErzeugerDetail>? Detail { get; set; }
    [Parameter] public Func<ErzeugerZeile, ErzeugerDetail>? ProjektDetail { get; set; }
    /// <summary>
    /// Area of one module for a collector name; Gesamtflaeche multiplies it by the entered module
    /// count, and a null delegate yields 0.
    /// </summary>
    [Parameter] public Func<string, double>? Modulflaeche { get; set; }
    [Parameter] public Func<ErzeugerZeile, double>? ProjektModulflaeche { get; set; }
    /// <summary>
    /// Receives a catalog entry Id and returns the new project row, or a message; BeiHinzu calls it
    /// once per chosen catalog entry.
    /// </summary>
    [Parameter] public Func<int, AufnahmeErgebnis>? Aufnehmen { get; set; }
    /// <summary>
    /// Invoked after the row has already been removed from Zeilen, once per removed row.
    /// </summary>
    [Parameter] public Action<ErzeugerZeile>? Entfernen { get; set; }
    /// <summary>
    /// Invoked after BeiUebernehmen has written the edited inputs into the row; an exception from
    /// it becomes a message through Katalogladung.Schreiben.
    /// </summary>
    [Parameter] public Action<ErzeugerZeile>? Uebernehmen { get; set; }
    /// <summary>
    /// Called with a name and a new-entry flag; its non-null result is kept in _editorGaben, which
    /// by itself marks the catalog editor as open.
    /// </summary>
    [Parameter] public Func<string, bool, IReadOnlyDictionary<string, object?>>? EditorGaben { get; set; }
    /// <summary>
    /// Deletes a catalog entry by Id; a non-empty returned text counts as failure for that entry in
    /// BeiLoeschfrage.
    /// </summary>
    [Parameter] public Func<int, string>? KatalogLoeschen { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>>? Katalogfelder { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }
    /// <summary>
    /// Lesen reads the fields of a project device by GeraetId and Speichern writes them; whether
    /// Speichern exists decides if project fields can be saved.
    /// </summary>
    [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }
    /// <summary>
    /// When present, editing several catalog entries opens the bulk editing view instead of the
    /// single record card.
    /// </summary>
    [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }
    /// <summary>
    /// Opens the cost editor for the selected project row; the flag is true for operating costs and
    /// false for investment costs.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }
    /// <summary>
    /// Evaluated in KostenNachziehen; any exception it throws is swallowed and leaves the cost sum
    /// empty.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, (double Investition, double LaufendeLastenJahr)>? Kostensumme { get; set; }

    /// <summary>
    /// Zusätzliche Spalte der Projektliste: ihr Titel und die Anzeige jeder Zeile.
    /// </summary>
    [Parameter] public Zusatzspalte? Zusatzspalte { get; set; }

    /// <summary>
    /// Wird der Auswahldialog als Wizard-Schritt geöffnet? Dann entfallen
    /// Kostenleiste und Kostensumme.
    /// </summary>
    [Parameter] public bool Wizard { get; set; }

    /// <summary>
    /// Raised with true or false when the dialog ends; Escape and Abbrechen both raise it with
    /// false.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// The same list instance is changed in place by BeiHinzu and BeiEntfernen, so the parent sees
    /// additions and removals without a copy.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public string RueckwegBleibtText { get; set; } = "";
    [Parameter] public string TitelText { get; set; } = "Eingabe der Solarkollektoren";
    [Parameter] public string KopfbandText { get; set; } = "Eingabe der Solarkollektoren";
    [Parameter] public string LabelProjektliste { get; set; } = "Auswahl in Projekt:";
    [Parameter] public string LabelKatalogliste { get; set; } = "Auswahl in DB:";
    [Parameter] public string SpalteName { get; set; } = "Name";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelSumme { get; set; } = "Summe aller Module:";
    [Parameter] public string GruppeModul { get; set; } = "Modul";
    [Parameter] public string GruppeKollektor { get; set; } = "Kollektor";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string LabelAnzahl { get; set; } = "Modulanzahl:";
    [Parameter] public string LabelAperturflaeche { get; set; } = "Aperturfläche [m²]:";
    [Parameter] public string LabelNeigung { get; set; } = "Neigung [°]:";
    [Parameter] public string LabelAzimut { get; set; } = "Azimut [°]:";
    [Parameter] public string LabelAlbedo { get; set; } = "Albedo [-]:";
    [Parameter] public string HinweisAlbedo { get; set; } =
        "Richtwerte Albedo: Gras 0,2 · Beton 0,3 · helles Dach 0,5–0,6 · Schnee 0,7–0,8. Leer = 0,2.";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnNeuText { get; set; } = "Neu…";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string BtnKatalogAendernText { get; set; } = "Kollektor in DB ändern...";
    [Parameter] public string BtnKatalogNeuText { get; set; } = "Kollektor in DB neu...";
    [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string FrageLoeschen { get; set; } = "Wollen Sie wirklich den Solarkollektor „{0}“ löschen?";
    [Parameter] public string TitelLoeschen { get; set; } = "Löschen";
    [Parameter] public string MeldungUebernommen { get; set; } = "Die Angaben sind übernommen.";
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_SolarKollektoren.btn_Help";

    /// <summary>
    /// Root element of the dialog; it receives focus once after the first render.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// The selected project row; while it is non-null _katalogZeile is null, because each selection
    /// method clears the other side.
    /// </summary>
    private ErzeugerZeile? _projektZeile;
    private Katalogfilterzeile? _katalogZeile;
    /// <summary>
    /// Area of one module for the current record, set together with _detail whenever a row or entry
    /// is selected.
    /// </summary>
    private double _modulflaeche;
    /// <summary>
    /// Non-null exactly while the catalog editor is shown; EditorFertig resets it to null.
    /// </summary>
    private IReadOnlyDictionary<string, object?>? _editorGaben;
    /// <summary>
    /// True only when the editor was opened from NameFertig for a new entry, so EditorFertig can
    /// select the new entry afterwards.
    /// </summary>
    private bool _editorNeu;
    private bool _namensfrage;
    private bool _loeschfrage;
    private IReadOnlyList<BrowserFeldwert>? _felder;
    private bool _felderGeaendert;
    private Katalogliste? _katalogliste;
    /// <summary>
    /// Non-null while the bulk editing view is open; BearbeitungFertig uses Art to decide whether
    /// the catalog or the project record is reloaded.
    /// </summary>
    private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;
    /// <summary>
    /// Preview of write-back proposals; non-null keeps the write-back view open until
    /// RueckwegFertig clears it.
    /// </summary>
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
    private Zweispaltenauswahl? _zweispalten;
    private string? _satzUeberlagerungFehler;
    /// <summary>
    /// Copy of _eingaben taken when the record card grows; it is compared on accept and restored on
    /// discard.
    /// </summary>
    private SolarkollektorenEingaben? _eingabenMerker;
    /// <summary>
    /// Cost totals of the selected project row; they stay null in wizard mode, without Kostensumme,
    /// or when its call fails.
    /// </summary>
    private (double Investition, double LaufendeLastenJahr)? _kosten;
    private Katalogschloss? _katalogschloss;

    /// <summary>
    /// Makes sure focus is set only once, even if the first-render flag were seen again.
    /// </summary>
    private bool _ersterAufbau = true;
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Name of the chosen catalog entry, with "" meaning none; KatalogNeuLaden uses it to find the
    /// entry again after a reload.
    /// </summary>
    private string _katalogGewaehlt = "";
    private Katalogfilterstand _filterstand = new();
    private ErzeugerDetail _detail = new("", "", Array.Empty<(string, string)>());
    /// <summary>
    /// A single buffer reused for every project row; ProjektZeileWaehlen overwrites it and
    /// BeiUebernehmen copies it back into the row.
    /// </summary>
    private readonly SolarkollektorenEingaben _eingaben = new();
    private string _neuerName = "";
    private string _meldung = "";
    /// <summary>
    /// Starts as true, so the field list is fetched as soon as a row or entry is selected.
    /// </summary>
    private bool _parameterOffen = true;
    private string _felderErfolg = "";

    /// <summary>
    /// Checkbox selection by key; once it holds any key, ProjektZiele and KatalogZiele use it
    /// instead of the single current row.
    /// </summary>
    private readonly Bausteine.Bereichswahl _projektWahl = new();
    private readonly Bausteine.Bereichswahl _katalogWahl = new();
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    /// <summary>
    /// Filled by BeiLoeschenGefragt and consumed and emptied by BeiLoeschfrage; protected entries
    /// are named in _loeschUebersprungen instead.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    private List<Katalogfilterzeile> _loeschUebersprungen = new();

    /// <summary>Text, mit dem die Liste der Filterzeilen fehlgeschlagen ist; leer, wenn sie gelungen ist.</summary>
    private string _listeFehler = "";

    /// <summary>Text, mit dem das Lesen eines Satzes fehlgeschlagen ist; leer, wenn es gelungen ist.</summary>
    private string _satzFehler = "";

    /// <summary>
    /// Records catalog deviations of project devices; every successful write or reload calls
    /// Vergessen so stale hints disappear.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();

    [Parameter] public SolarkollektorenSteckbriefTexte SteckbriefTexte { get; set; } = new();

    /// <summary>
    /// Created once and cached in _kiSicht; its lambdas read the fields at call time, so the cached
    /// view always reflects the current selection.
    /// </summary>
    private SolarkollektorenKiSicht KiSicht() => _kiSicht ??= new SolarkollektorenKiSicht
    {
        Eingabenquelle = () => _projektZeile is not null ? _eingaben : null,
        Zeilenzahl = () => Zeilen.Count,
        Einzelwahl = () =>
        {
            // With nothing selected and exactly one project row, that row is selected first so the
            // inputs can be offered.
            if (_projektZeile is null && Zeilen.Count == 1) ProjektZeileWaehlen(Zeilen[0]);
            return _projektZeile is not null ? _eingaben : null;
        },
        AlleDaten = new AlleDatenTafel
        {
            Felder = () => _parameterOffen ? _felder : null,
            Sperrgrund = () => AlleDatenTafel.Grund(
                _parameterOffen ? _felder : null,
                _projektZeile is not null ? ProjektsatzWege?.Speichern is not null
                                          : KatalogfelderSpeichern is not null,
                _katalogZeile?.Geschuetzt == true),
            Gesetzt = () => _felderGeaendert = true,
        },
    };

    /// <summary>
    /// Auffrischen goes through InvokeAsync so a caller outside the renderer's context can still
    /// trigger a re-render.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _projektZeile?.NurLesen ?? false,
        Sperrgrund = f => KiSicht().Sperrgrund(f),
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    /// <summary>
    /// Speichert geänderte Felder; ohne geänderte Felder werden die Eingaben
    /// in das gewählte Projektgerät übernommen.
    /// </summary>
    private KiKern.KiErgebnis KiSpeichern()
    {
        // Without changed fields the request falls through to taking over the inputs into the
        // project row.
        if (!_felderGeaendert) return KiUebernehmen();
        FelderSpeichern();
        // FelderSpeichern clears _felderGeaendert only on success, so a flag still set here means
        // the write failed or no save route exists; no recorded save error then means no route was
        // present.
        return _felderGeaendert
            ? KiKern.KiErgebnis.Abgelehnt(_letzterSpeicherfehler is { Length: > 0 } fehler ? fehler
                : Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText))
            : KiKern.KiErgebnis.Ok(_felderErfolg, null, 1);
    }

    /// <summary>Übernimmt die Eingaben in das gewählte Projektgerät.</summary>
    private KiKern.KiErgebnis KiUebernehmen()
    {
        // Without a selected row or an Uebernehmen delegate there is no route, and the refusal
        // names the dialog title.
        if (_projektZeile is null || Uebernehmen is null)
            return KiKern.KiErgebnis.Abgelehnt(
                Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        // BeiUebernehmen returns "" on success, so a non-empty text means refusal and success
        // reports the row's name.
        var meldung = BeiUebernehmen();
        return meldung.Length > 0
            ? KiKern.KiErgebnis.Abgelehnt(meldung)
            : KiKern.KiErgebnis.Ok(_projektZeile.Bezeichner, null, 1);
    }

    /// <summary>
    /// Missing counts add 0; for rows with 4, null and 6 modules the result is "10".
    /// </summary>
    public string Summe =>
        Zeilen.Sum(z => z.AnzahlModule ?? 0).ToString("0", CultureInfo.CurrentCulture);

    /// <summary>
    /// Module area times entered count, with up to two decimals; 2.51 m² × 8 gives "20.08" in the
    /// current culture.
    /// </summary>
    private string Gesamtflaeche =>
        (_modulflaeche * (_eingaben.Anzahl ?? 0)).ToString("0.##", CultureInfo.CurrentCulture);

    /// <summary>
    /// Id 0 stands for false and 1 for true of ArbeitstemperaturAusSpeicher; the selection field in
    /// Projektblock maps back with w == 1.
    /// </summary>
    private static IReadOnlyList<(int Id, string Bezeichnung)> ArbeitstemperaturWege => new[]
    {
        (0, Resource.SKV_OPT_ARBEITSTEMPERATUR_FEST),
        (1, Resource.SKV_OPT_ARBEITSTEMPERATUR_SPEICHER),
    };

    /// <summary>
    /// Null hides the cost bar when no KostenOeffnen exists; the lambda's flag is passed on as the
    /// operating-cost switch.
    /// </summary>
    private Func<bool, Task>? KostenLeiste =>
        KostenOeffnen is null ? null : (neu => BeiKosten(neu));

    /// <summary>
    /// Relies on a selected project row, which the non-null-forgiving operator assumes rather than
    /// checks.
    /// </summary>
    private Task BeiKosten(bool betrieb) =>
        KostenOeffnen?.Invoke(_projektZeile!, betrieb) ?? Task.CompletedTask;

    public ErzeugerZeile? Projektzeile => _projektZeile;
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public bool EditorOffen => _editorGaben is not null;
    public bool ParameterOffen => _parameterOffen;
    public string Meldung => _meldung;
    public Bausteine.Bereichswahl ProjektWahl => _projektWahl;
    public Bausteine.Bereichswahl KatalogWahl => _katalogWahl;
    public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    /// <summary>
    /// Invariant culture keeps the key text identical whatever the user's culture, so checkbox keys
    /// match the row lookups.
    /// </summary>
    private static string Projektschluessel(ErzeugerZeile z)
        => z.Schluessel.ToString(System.Globalization.CultureInfo.InvariantCulture);

    private IReadOnlyList<string> ProjektSchluessel() =>
        Zeilen.Select(Projektschluessel).ToList();

    /// <summary>
    /// Uses the filtered display list once the catalog list component is attached, and the full
    /// catalog before that.
    /// </summary>
    private IReadOnlyList<string> KatalogSichtbar() =>
        (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>
    /// Checked keys win over the current row; keys with no matching row in Zeilen are dropped by
    /// OfType.
    /// </summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte
                .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<ErzeugerZeile>().ToList();
        return _projektZeile is not null ? new List<ErzeugerZeile> { _projektZeile } : new List<ErzeugerZeile>();
    }

    /// <summary>
    /// Same rule for the catalog: checked keys first, else the current entry, else an empty list.
    /// </summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        if (_katalogWahl.Anzahl > 0)
            return _katalogWahl.Gewaehlte
                .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>().ToList();
        return _katalogZeile is not null ? new List<Katalogfilterzeile> { _katalogZeile } : new List<Katalogfilterzeile>();
    }

    /// <summary>
    /// A project row takes precedence, although the selection methods never leave both set at once.
    /// </summary>
    private Satzmarke SatzArt =>
        _projektZeile is not null ? Satzmarke.Projektsatz
        : _katalogZeile is not null ? Satzmarke.Katalogsatz
        : Satzmarke.Keiner;

    private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

    /// <summary>Bis zu drei gefüllte Kennwerte des Satzes, dazu die Modulanzahl und der Sperrvermerk.</summary>
    private string? SatzKenndaten
    {
        // Takes up to three detail fields with non-blank values and joins label and value;
        // ("Hersteller:", "X") becomes "Hersteller X", and parts are joined with " · ".
        get
        {
            if (SatzArt == Satzmarke.Keiner) return null;
            var teile = _detail.Felder
                .Where(f => !string.IsNullOrWhiteSpace(f.Item2))
                .Take(3)
                .Select(f => f.Item1.TrimEnd(':', ' ') + " " + f.Item2)
                .ToList();
            // Project rows also show their stored module count, not the unsaved value in
            // _eingaben.
            if (_projektZeile is not null)
                teile.Add(LabelAnzahl.TrimEnd(':', ' ') + " " +
                    (_projektZeile.AnzahlModule ?? 0).ToString("0", CultureInfo.CurrentCulture));
            // A protected catalog entry adds the read-only note as the last part.
            if (KatalogsatzGesperrt)
                teile.Add(Resource.AUSWAHL_SATZ_NUR_LESEN);
            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Both marker fragments render the same span and differ only in their text.
    /// </summary>
    private RenderFragment MarkeProjektsatz => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        builder.AddContent(2, Resource.AUSWAHL_MARKE_PROJEKTSATZ);
        builder.CloseElement();
    };

    private RenderFragment MarkeKatalogsatz => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        builder.AddContent(2, Resource.AUSWAHL_MARKE_KATALOGSATZ);
        builder.CloseElement();
    };

    /// <summary>
    /// Project rows need ProjektsatzWege, and catalog entries need both a selection and
    /// Katalogfelder, before the full field list can be shown.
    /// </summary>
    private bool AlleDatenDa =>
        _projektZeile is not null
            ? ProjektsatzWege is not null
            : _katalogZeile is not null && Katalogfelder is not null;

    /// <summary>
    /// True only for a catalog entry that cannot be saved; project rows are never marked read-only
    /// by this property.
    /// </summary>
    private bool SatzNurLesen => !FelderSpeicherbar && _projektZeile is null;

    /// <summary>
    /// A protected catalog entry is never writable here, even when KatalogfelderSpeichern exists.
    /// </summary>
    private bool FelderSpeicherbar =>
        _projektZeile is not null
            ? ProjektsatzWege?.Speichern is not null
            : KatalogfelderSpeichern is not null && !KatalogsatzGesperrt;

    /// <summary>
    /// Clicking the already selected row does nothing, so its unsaved inputs in _eingaben are not
    /// overwritten.
    /// </summary>
    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        if (_projektZeile != zeile) ProjektZeileWaehlen(zeile);
    }

    private string? ProjektZeilenklasse(ErzeugerZeile zeile) =>
        zeile == _projektZeile ? "epos-zeile--gewaehlt" : null;

    /// <summary>
    /// Arrow and other keys go to the two-column selection component; before it is attached, keys
    /// are ignored.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e) =>
        _zweispalten is not null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

    /// <summary>
    /// Maps a key chosen by keyboard back to its row; an unknown key is ignored.
    /// </summary>
    private void BeiProjektTastenwahl(string schluessel)
    {
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile is not null) ProjektZeileKlick(zeile);
    }

    /// <summary>
    /// While a project record is selected the catalog side is blocked, with a reason text;
    /// otherwise no reason is given.
    /// </summary>
    private string? KatalogSperrgrund =>
        SatzArt != Satzmarke.Projektsatz ? null : Resource.AUSWAHL_SPERRE_KATALOGSATZ;

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    /// <summary>
    /// Keeps the checked catalog keys and the selection model in step.
    /// </summary>
    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    private void BeiGefiltert()
    {
    }

    /// <summary>
    /// Clears both the selection model and the checked list, as BeiHinzu and BeiLoeschfrage need
    /// after acting on checked entries.
    /// </summary>
    private void KatalogKaestchenLeeren()
    {
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    /// <summary>
    /// Writes into the shared Filtertexte object on every parameter pass, so a new texts object
    /// still gets the column title.
    /// </summary>
    protected override void OnParametersSet()
    {
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    protected override void OnInitialized()
    {
        // The filter state must exist before KatalogNeuLaden; the register falls back to the solar
        // collector kind when no profile is given.
        _filterstand = Filterstandvorgabe
            ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Solarkollektoren);
        KatalogNeuLaden();
        // With any project rows, the first one starts selected and fills the inputs.
        if (Zeilen.Count > 0)
            ProjektZeileWaehlen(Zeilen[0]);
        // Registers under the form key and passes KiSicht as a method, so the view is built only
        // when first requested.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_SolarKollektoren", KiSicht, KiHaken());
    }

    private SolarkollektorenKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;
    private string? _letzterSpeicherfehler;
    /// <summary>
    /// Ending the component removes the registration; without it the assistant would keep hooks
    /// into a closed dialog.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only on the very first render.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    private void KatalogNeuLaden()
    {
        // A failed read leaves its text in _listeFehler, which KatalogNeuLaden does not raise as a
        // message.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        // Usage marks must be refreshed after every reload, because the new rows do not carry the
        // old marks.
        VerwendungStempeln();
        // Looks the chosen entry up again by name; when it vanished, the chosen name is cleared as
        // well.
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile is null) _katalogGewaehlt = "";
        // Drops checked keys that no longer exist in the reloaded catalog.
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    /// <summary>
    /// Marks catalog rows by the names used in the project, so it must run again after rows are
    /// added or removed.
    /// </summary>
    private void VerwendungStempeln() =>
        WindowsFormsApplication1.Katalogverwendung.Stempeln(_katalog,
            Zeilen.Select(z => z.Bezeichner));

    /// <summary>
    /// Returns the first entry with that exact name, and null for an empty name or no match.
    /// </summary>
    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var zeile in _katalog)
            if (zeile.Bezeichner == bezeichner) return zeile;
        return null;
    }

    private void ProjektDetailSetzen(ErzeugerZeile zeile)
    {
        // ProjektDetail by row wins over Detail by name; a failed or null result becomes an empty
        // detail with the row's name, and the error text lands in _satzFehler.
        _detail = Katalogladung.Satz(
            () => ProjektDetail is not null ? ProjektDetail(zeile) : Detail?.Invoke(zeile.Bezeichner),
            zeile.Bezeichner, out _satzFehler) ?? Leer(zeile.Bezeichner);
        // Same precedence for the module area, with 0 when neither delegate exists.
        _modulflaeche = ProjektModulflaeche is not null
            ? ProjektModulflaeche(zeile) : Modulflaeche?.Invoke(zeile.Bezeichner) ?? 0;
    }

    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        // Selecting a project row clears the catalog choice, which keeps both selections
        // exclusive.
        _projektZeile = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        ProjektDetailSetzen(zeile);
        // Missing count, tilt and azimuth show as 0, while albedo and the solar-loop values stay
        // null so their placeholders apply.
        _eingaben.Anzahl = (int?)(zeile.AnzahlModule ?? 0);
        _eingaben.Neigung = (int?)(zeile.Neigung ?? 0);
        _eingaben.Azimut = (int?)(zeile.Azimut ?? 0);
        _eingaben.Albedo = zeile.Albedo;
        _eingaben.PumpenleistungW = zeile.SolarPumpenleistungW;
        _eingaben.VerlusteProzent = zeile.SolarkreisverlusteProzent;
        _eingaben.GraedigkeitK = zeile.SolarGraedigkeitK;
        _eingaben.SpreizungK = zeile.SolarSpreizungK;
        _eingaben.ArbeitstemperaturAusSpeicher = zeile.SolarArbeitstemperaturAusSpeicher;
        // Costs and fields follow the new row, and both read _projektZeile, so they run after it
        // is set.
        KostenNachziehen();
        FelderNachziehen();
    }

    private void KatalogZeileWaehlen(string bezeichner)
    {
        // A null name is stored as "", and the entry may stay null when no entry has that name,
        // while the detail is still requested by name.
        _katalogGewaehlt = bezeichner ?? "";
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _projektZeile = null;
        _detail = Katalogladung.Satz(() => Detail?.Invoke(_katalogGewaehlt),
            _katalogGewaehlt, out _satzFehler) ?? Leer(_katalogGewaehlt);
        // Catalog entries use only the name-based area lookup.
        _modulflaeche = Modulflaeche?.Invoke(_katalogGewaehlt) ?? 0;
        FelderNachziehen();
    }

    /// <summary>Ein Satz ohne Werte; an die Stelle eines gescheiterten Satzes.</summary>
    private static ErzeugerDetail Leer(string name) =>
        new(name, "", Array.Empty<(string, string)>());

    private void BeiHinzu()
    {
        // Without Aufnehmen nothing can be added.
        if (Aufnehmen is null) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        ErzeugerZeile? zuletzt = null;
        foreach (var katalog in ziele)
        {
            // Each entry is written separately; the lambda turns a failure text into a result with
            // no row and the error flag set, so one failure only skips that entry.
            var ergebnis = Katalogladung.Schreiben(() => Aufnehmen(katalog.Id), katalog.Bezeichner,
                g => new AufnahmeErgebnis(null, g, true));
            if (ergebnis.Meldung.Length > 0) Melden(ergebnis.Meldung, ergebnis.Fehler);
            if (ergebnis.Zeile is null) continue;
            Zeilen.Add(ergebnis.Zeile);
            zuletzt = ergebnis.Zeile;
        }
        // Checked entries are cleared after adding, even if every add failed.
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
        // The last added row becomes the selection, after the usage marks are refreshed.
        if (zuletzt is not null) { VerwendungStempeln(); ProjektZeileWaehlen(zuletzt); }
    }

    private void BeiEntfernen()
    {
        // Acts on checked rows or, without checks, on the current row.
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        foreach (var zeile in ziele)
        {
            Zeilen.Remove(zeile);
            Entfernen?.Invoke(zeile);
        }
        // After removal the usage marks, checks, selection, message and detail are reset before a
        // new selection is made.
        VerwendungStempeln();
        _projektWahl.Leeren();
        _projektZeile = null;
        _meldung = "";
        _detail = Leer("");
        // Selects the first remaining project row; with none left, the first catalog entry is
        // selected instead.
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
        else if (_katalog.Count > 0) KatalogZeileWaehlen(_katalog[0].Bezeichner);
    }

    private string BeiUebernehmen()
    {
        // Without a selected row there is nothing to take over, and "" is returned as success.
        if (_projektZeile is null) return "";
        // Empty count, tilt and azimuth are stored as 0.
        _projektZeile.AnzahlModule = _eingaben.Anzahl ?? 0;
        _projektZeile.Neigung = _eingaben.Neigung ?? 0;
        _projektZeile.Azimut = _eingaben.Azimut ?? 0;
        // Albedo outside 0 to 1 is stored as null; 1.2 becomes null while 0.35 is kept.
        _projektZeile.Albedo = _eingaben.Albedo is >= 0 and <= 1 ? _eingaben.Albedo : null;
        _projektZeile.SolarPumpenleistungW = _eingaben.PumpenleistungW;
        _projektZeile.SolarkreisverlusteProzent = _eingaben.VerlusteProzent;
        _projektZeile.SolarGraedigkeitK = _eingaben.GraedigkeitK;
        _projektZeile.SolarSpreizungK = _eingaben.SpreizungK;
        _projektZeile.SolarArbeitstemperaturAusSpeicher = _eingaben.ArbeitstemperaturAusSpeicher;
        // The row is changed first, and only then is Uebernehmen called; on failure the changed
        // values stay in the row.
        var meldung = ZeileUebernehmen(_projektZeile);
        if (meldung.Length == 0) Melden(MeldungUebernommen, false);
        return meldung;
    }

    private string ZeileUebernehmen(ErzeugerZeile zeile)
    {
        // Without Uebernehmen the write counts as successful and returns "".
        if (Uebernehmen is null) return "";
        // The delegate returns "" itself, so only a failure text from Katalogladung.Schreiben is
        // non-empty, and that text is shown as an error.
        var meldung = Katalogladung.Schreiben(() => { Uebernehmen(zeile); return ""; },
            zeile.Bezeichner, g => g);
        if (meldung.Length > 0) Melden(meldung, true);
        return meldung;
    }

    private void ParameterUmschalten()
    {
        // Opening the data panel fetches the fields again; closing it keeps the old list in
        // _felder.
        _parameterOffen = !_parameterOffen;
        if (_parameterOffen) FelderHolen();
    }

    /// <summary>
    /// Holt die Felder des gewählten Projektgeräts oder Katalogsatzes.
    /// </summary>
    private void FelderHolen()
    {
        // A project row reads through ProjektsatzWege by GeraetId, a catalog entry through
        // Katalogfelder by name, and without a route or entry the list is null; read errors are
        // added to _satzFehler.
        _felder = _projektZeile is not null
            ? Katalogladung.SatzDazu(() => ProjektsatzWege?.Lesen(_projektZeile.GeraetId),
                _projektZeile.Bezeichner, ref _satzFehler)
            : Katalogfelder is null || _katalogZeile is null ? null
            : Katalogladung.SatzDazu(() => Katalogfelder(_katalogZeile.Bezeichner),
                _katalogZeile.Bezeichner, ref _satzFehler);
        // Freshly read fields count as unchanged and carry no field error.
        _felderGeaendert = false;
        _feldFehler = false;
    }

    /// <summary>
    /// Hält den Datenbrowser-Stand zum gewählten Gerät oder Katalogsatz.
    /// </summary>
    private void FelderNachziehen()
    {
        // With the panel open and a record selected the fields are read; otherwise the list and
        // its change flags are dropped.
        if (_parameterOffen && (_katalogZeile is not null || _projektZeile is not null))
        {
            FelderHolen();
            return;
        }
        _felder = null;
        _felderGeaendert = false;
        _feldFehler = false;
    }

    private bool _feldFehler;

    /// <summary>
    /// Only the error flag of the reported result is kept.
    /// </summary>
    private void BeiFeldFehler((string Meldung, bool Fehler) ergebnis)
        => _feldFehler = ergebnis.Fehler;

    /// <summary>
    /// Set by the data browser; KiSpeichern and BeiSatzUebernommen only save when it is true.
    /// </summary>
    private void FeldGeaendert() => _felderGeaendert = true;

    /// <summary>
    /// Schreibt die im Datenbrowser geänderten Parameterwerte in den Satz,
    /// der gerade geöffnet ist, und zieht die Dialoginhalte nach.
    /// </summary>
    private void FelderSpeichern()
    {
        // Cleared first, so an early return without a route leaves it null, which KiSpeichern
        // reads as no save route rather than as a failure.
        _letzterSpeicherfehler = null;
        if (_felder is null) return;
        KatalogSpeicherErgebnis ergebnis;
        if (_projektZeile is not null)
        {
            // A project row without a Speichern route returns without a message.
            if (ProjektsatzWege?.Speichern is null) return;
            // Project fields are written as a one-element batch of device id and fields; a failure
            // text becomes a failed result carrying the row's name.
            ergebnis = Katalogladung.Schreiben(
                () => ProjektsatzWege.Speichern(new[] { (_projektZeile.GeraetId, _felder) }),
            _projektZeile.Bezeichner, g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
        }
        else
        {
            if (KatalogfelderSpeichern is null || _katalogZeile is null) return;
            ergebnis = Katalogladung.Schreiben(
                () => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder),
                _katalogZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
        }
        // On failure the changed flag stays set and the text is kept for the callers that keep the
        // card open.
        if (!ergebnis.Ok)
        {
            Melden(ergebnis.Meldung, true);
            _letzterSpeicherfehler = ergebnis.Meldung;
            return;
        }
        // Success resets the change state and keeps the result text for KiSpeichern to report.
        _felderGeaendert = false;
        _meldung = "";
        _felderErfolg = ergebnis.Meldung;
        // Stored values changed, so earlier deviation findings are dropped.
        _abweichung.Vergessen();
        if (_projektZeile is not null)
        {
            // For a project row only its detail and area are reloaded.
            ProjektDetailSetzen(_projektZeile);
            return;
        }
        // A catalog write reloads the whole list, then the detail; a failed detail read keeps the
        // previous detail and area.
        KatalogNeuLaden();
        _detail = Katalogladung.SatzDazu(() => Detail?.Invoke(_katalogGewaehlt),
            _katalogGewaehlt, ref _satzFehler) ?? _detail;
        _modulflaeche = Modulflaeche?.Invoke(_katalogGewaehlt) ?? _modulflaeche;
    }

    /// <summary>Der gefüllte Satz als Karte; wird er größer gezogen, rückt die zweite Spalte hinzu.</summary>
    private bool _satzGross;
    public bool SatzUeberlagerungOffen => _satzGross;

    /// <summary>
    /// Öffnet die vergrößerte Satzkarte, merkt die Eingaben für ein Verwerfen
    /// und blendet die Parameter ein.
    /// </summary>
    private void BeiSatzVergroessert()
    {
        // The card opens with no error, and for project rows a copy of the inputs is taken for a
        // later discard.
        _satzGross = true;
        _satzUeberlagerungFehler = null;
        _eingabenMerker = _projektZeile is not null ? _eingaben.Kopie() : null;
        if (AlleDatenDa)
        {
            // Opens the data panel and reads the fields only when they are not already shown.
            if (!_parameterOffen || _felder is null)
            {
                _parameterOffen = true;
                FelderHolen();
            }
        }
    }

    /// <summary>
    /// Übernehmen: speichert geänderte Felder und Eingaben; schlägt etwas
    /// fehl, bleibt die Karte offen.
    /// </summary>
    private void BeiSatzUebernommen()
    {
        // The field part is saved only when saving is possible, fields are loaded and something
        // was changed; the middle test reads as _felder not being null.
        if (FelderSpeicherbar && _felder is null is false && _felderGeaendert)
        {
            FelderSpeichern();
            // Schlägt das Speichern fehl, bleibt die Karte offen.
            if (_letzterSpeicherfehler is not null)
            {
                // The error is shown on the card, which the two-column component is told to keep
                // open.
                _satzUeberlagerungFehler = _letzterSpeicherfehler;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        // Inputs are written back only when they differ from the copy taken on opening, so an
        // unchanged card does not call Uebernehmen.
        if (_projektZeile is not null && _eingabenMerker is not null &&
            _eingaben.Abweichend(_eingabenMerker))
        {
            var meldung = BeiUebernehmen();
            if (meldung.Length > 0)
            {
                _satzUeberlagerungFehler = meldung;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        // Closing the card drops the copy and refreshes costs, which may have changed with the
        // inputs.
        _eingabenMerker = null;
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        KostenNachziehen();
    }

    /// <summary>
    /// Verwerfen: der Satz bleibt unverändert, die Anzeige geht auf den
    /// gewählten Satz zurück.
    /// </summary>
    private void BeiSatzVerworfen()
    {
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        // Restores the inputs from the copy taken when the card opened; catalog entries have no
        // copy.
        if (_eingabenMerker is not null) _eingaben.Uebernehmen(_eingabenMerker);
        _eingabenMerker = null;
        // Der Datenbrowser verwirft mit dem Sichtwechsel auch seinen Stand.
        if (_felder is not null) FelderHolen();
        KostenNachziehen();
    }

    private async Task BeiKatalogBearbeiten()
    {
        // Cases are tried in order: editor for one unprotected entry, card for one protected
        // entry, bulk editing, card for one entry, then a lock message.
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        // One unprotected entry with an editor route opens the catalog editor on it.
        if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben is not null)
        {
            _editorNeu = false;
            _neuerName = "";
            _editorGaben = EditorGaben(ziele[0].Bezeichner, false);
            return;
        }
        // Ein geschützter Einzelsatz öffnet die Satzkarte unmittelbar.
        if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder is not null && _zweispalten is not null)
        {
            // Selects the entry first when it is not the current one, so the card shows its data.
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Several entries, or one entry without an editor route, go to bulk editing when catalog
        // record routes exist.
        if (KatalogsatzWege is not null)
        {
            _bearbeitung = (Satzmarke.Katalogsatz,
                ziele.Select(z => new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
            return;
        }
        if (ziele.Count == 1 && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Nur geschützte Kollektoren: ihren Weg zur Satzkarte zeigt der Schlossknopf;
        // diese Meldung antwortet auf den Aufruf vor dem Öffnen des Schlosses.
        if (ziele.All(z => z.Geschuetzt))
            BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }

    private async Task BeiProjektBearbeiten()
    {
        // Without record routes only the card for the current row can be opened.
        if (ProjektsatzWege is null)
        {
            if (_projektZeile is not null && _zweispalten is not null)
                await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        var ziele = ProjektZiele();
        // Rows of the same device collapse to one set named after their first row; two rows with
        // GeraetId 7 give one set.
        var saetze = ziele.GroupBy(z => z.GeraetId)
            .Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false)).ToList();
        if (saetze.Count == 0) return;
        // A single device opens the card, selecting one of its rows first if needed; several
        // devices go to bulk editing.
        if (saetze.Count == 1 && _zweispalten is not null)
        {
            if (_projektZeile?.GeraetId != saetze[0].Id)
                ProjektZeileWaehlen(ziele.First(z => z.GeraetId == saetze[0].Id));
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        _bearbeitung = (Satzmarke.Projektsatz, saetze);
    }

    private async Task BeiProjektStift(ErzeugerZeile zeile)
    {
        // The pen on a project row does nothing without record routes or the two-column component.
        if (ProjektsatzWege is null || _zweispalten is null) return;
        if (_projektZeile != zeile) ProjektZeileWaehlen(zeile);
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // The entry is selected before the editor or card opens, so both work on it.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner) KatalogZeileWaehlen(zeile.Bezeichner);
        if (!zeile.Geschuetzt && EditorGaben is not null)
        {
            _editorNeu = false;
            _neuerName = "";
            _editorGaben = EditorGaben(zeile.Bezeichner, false);
            return;
        }
        if (Katalogfelder is not null && _zweispalten is not null)
        {
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        // Reached only when neither the editor nor the card could open.
        if (zeile.Geschuetzt) BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }

    private void KostenNachziehen()
    {
        // Reset first, so every return path leaves no stale costs from another row.
        _kosten = null;
        if (Wizard || Kostensumme is null || _projektZeile is null) return;
        // The catch ignores any exception from the host and shows no costs instead.
        try { _kosten = Kostensumme(_projektZeile); }
        catch { _kosten = null; }
    }

    /// <summary>
    /// Kurzangaben zum gewählten Satz: Anzahl, Fläche, Ausrichtung, Solarkreis,
    /// Kosten und Senken; für einen Katalogsatz die Kenndaten aus dem Katalog.
    /// </summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        // Project rows list count, area, orientation, solar loop, costs and sinks; catalog entries
        // list catalog key values; with neither, the list is empty.
        var angaben = new List<Satzangabe>();
        var kultur = CultureInfo.CurrentCulture;

        if (_projektZeile is { } zeile)
        {
            var anzahl = zeile.AnzahlModule ?? 0;
            angaben.Add(new(Resource.AUSWAHL_ZF_ANZAHL, anzahl.ToString("0", kultur)));
            // Area appears only when both area and count are positive; 2 m² × 10 gives a 20 m²
            // entry.
            if (_modulflaeche > 0 && anzahl > 0)
                angaben.Add(new(Resource.AUSWAHL_ZF_FLAECHE,
                    Satzangaben.Zahl(_modulflaeche * anzahl, "m²")));
            angaben.Add(new(Resource.AUSWAHL_ZF_AUSRICHTUNG,
                (zeile.Neigung ?? 0).ToString(kultur) + "° / " +
                (zeile.Azimut ?? 0).ToString(kultur) + "°"));
            // Taking the working temperature from the storage adds the spread when set, such as ",
            // Δ 10 K"; a fixed temperature shows only its option text.
            string kreis = zeile.SolarArbeitstemperaturAusSpeicher
                ? Resource.SKV_OPT_ARBEITSTEMPERATUR_SPEICHER +
                  (zeile.SolarSpreizungK is { } sp ? ", Δ " + Satzangaben.Zahl(sp, "K") : "")
                : Resource.SKV_OPT_ARBEITSTEMPERATUR_FEST;
            angaben.Add(new(Resource.AUSWAHL_ZF_SOLARKREIS, kreis));
            Satzangaben.Kosten(angaben, _kosten);
            Satzangaben.Senken(angaben, zeile.Senken);
        }
        else if (_katalogZeile is { } kat && Katalogprofil is not null)
        {
            // Passes the catalog column keys to show for a catalog entry.
            Satzangaben.Katalog(angaben, kat, Katalogprofil,
                "HERSTELLER", "APERTUR", "ETANULL", "K1");
        }
        return angaben;
    }

    /// <summary>
    /// Schließt die Satzbearbeitung ab und lädt nach dem Speichern den
    /// betroffenen Satz neu.
    /// </summary>
    private void BearbeitungFertig(bool gespeichert)
    {
        // The kind must be read before the field is cleared, because it decides what is reloaded.
        var ort = _bearbeitung?.Art;
        _bearbeitung = null;
        // A cancelled edit reloads nothing.
        if (!gespeichert) return;
        _abweichung.Vergessen();
        if (ort == Satzmarke.Katalogsatz)
        {
            KatalogNeuLaden();
            // The catalog entry is selected again by name so detail, area and fields come from the
            // reloaded catalog.
            if (_katalogZeile is not null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        }
        else if (_projektZeile is not null)
        {
            ProjektDetailSetzen(_projektZeile);
            FelderNachziehen();
        }
    }

    // -- Zurückschreiben ins Projekt --

    private void BeiRueckweg()
    {
        if (RueckwegWege is null) return;
        // Only device ids above 0 are proposed, each once; rows sharing a device give a single id.
        var geraeteIds = ProjektZiele().Select(z => z.GeraetId).Where(id => id > 0).Distinct().ToList();
        if (geraeteIds.Count == 0) return;
        var vorschau = RueckwegWege.Vorschau(geraeteIds);
        // An empty preview opens no view.
        if (vorschau.Count > 0) _rueckweg = vorschau;
    }

    private void RueckwegFertig(string? meldung)
    {
        // A null message means the write-back was cancelled, and nothing is reloaded.
        _rueckweg = null;
        if (meldung is null) return;
        Melden(meldung, false);
        // Die rückgeschriebenen Daten müssen neu geladen werden.
        KatalogNeuLaden();
        _abweichung.Vergessen();
        if (_projektZeile is not null)
        {
            ProjektDetailSetzen(_projektZeile);
            FelderNachziehen();
        }
    }

    /// <summary>Vergleichssatz zum gewählten Projektgerät.</summary>
    private EPOS.UI.Bausteine.Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        // An unknown key gives no comparison.
        var zeile = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (zeile is null) return null;
        IReadOnlyList<BrowserFeldwert>? felder;
        if (VergleichsparameterProjekt is not null)
        {
            var liste = "";
            // Read errors are collected in a local text and shown as an error message; a failed
            // read still yields a comparison from whatever parameters came back.
            var parameter = Katalogladung.SatzDazu(
                () => VergleichsparameterProjekt(zeile.GeraetId), zeile.Bezeichner, ref liste);
            if (liste.Length > 0) BeiSchlossAbgelehnt(liste);
            return EPOS.UI.Bausteine.Vergleichssatz.AusParametern(
                EPOS.UI.Bausteine.Satzmarke.Projektsatz, zeile.Bezeichner, parameter);
        }
        if (ProjektsatzWege is null) return null;
        felder = Katalogladung.Satz(() => ProjektsatzWege.Lesen(zeile.GeraetId),
            zeile.Bezeichner, out string lesefehler);
        // A read error is reported, and a null field list then yields no comparison.
        if (lesefehler.Length > 0) BeiSchlossAbgelehnt(lesefehler);
        if (felder is null) return null;
        // Units are appended in brackets, so field "Fläche" with unit "m²" becomes "Fläche [m²]".
        return new EPOS.UI.Bausteine.Vergleichssatz(EPOS.UI.Bausteine.Satzmarke.Projektsatz,
            zeile.Bezeichner,
            felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname,
                                f.Wert)).ToList());
    }

    /// <summary>Vergleichssatz zum gewählten Kollektor im Katalog.</summary>
    private EPOS.UI.Bausteine.Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        if (zeile is null) return null;
        var parameter = Vergleichsparameter;
        // Without parameter values the comparison is built from the catalog columns and the
        // profile.
        if (parameter is null)
            return EPOS.UI.Bausteine.Vergleichssatz.AusSpalten(
                EPOS.UI.Bausteine.Satzmarke.Katalogsatz, Katalogprofil, zeile);
        return EPOS.UI.Bausteine.Vergleichssatz.AusParametern(
            EPOS.UI.Bausteine.Satzmarke.Katalogsatz, zeile.Bezeichner,
            parameter(zeile.Bezeichner));
    }

    private void NameFertig(string? name)
    {
        // A blank name or a missing editor route ends the question without opening the editor.
        _namensfrage = false;
        if (string.IsNullOrWhiteSpace(name) || EditorGaben is null) return;
        _editorNeu = true;
        // The trimmed name is remembered, so EditorFertig can select the new entry.
        _neuerName = name.Trim();
        _editorGaben = EditorGaben(_neuerName, true);
    }

    private void EditorFertig(string? name)
    {
        _editorGaben = null;
        // For a new entry the returned name wins and the asked name is the fallback; for an edit
        // nothing is selected as new.
        var neu = _editorNeu ? name ?? _neuerName : "";
        _editorNeu = false;
        _neuerName = "";
        // The catalog is reloaded even after a cancel, and a non-null name counts as saved and is
        // reported.
        KatalogNeuLaden();
        if (name is not null) Melden(string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name), false);
        // The new entry is selected if it now exists, otherwise the current entry is selected
        // again, and with none the fields are reset.
        if (neu.Length > 0 && Katalogsatz(neu) is not null)
            KatalogZeileWaehlen(neu);
        else if (_katalogZeile is not null)
            KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        else
            FelderNachziehen();
    }

    private void BeiLoeschenGefragt()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        // A single target is asked about even if it is protected; protection is only filtered out
        // for several targets.
        if (ziele.Count == 1)
        {
            // Ein einzelner Satz wird unmittelbar erfragt.
            _loeschziele = ziele;
            _loeschUebersprungen = new();
        }
        else
        {
            // Gesammelte Anfrage: geschützte Kollektoren werden herausgenommen
            // und in der Frage genannt.
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            // When every checked entry is protected, no question opens and the lock message is
            // shown.
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }
        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // One target uses FrageLoeschen with its name; several use the count and a quoted
            // list, such as 2 and „A“, „B“.
            var text = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(Resource.Culture, Resource.AUSWAHL_FRAGE_LOESCHEN_N, _loeschziele.Count,
                    string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
            // Skipped protected entries are named after the question.
            if (_loeschUebersprungen.Count > 0)
                text += " " + string.Format(Resource.Culture, Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
            return text;
        }
    }

    /// <summary>
    /// Antwort der Löschfrage; bei <c>true</c> werden die Sätze aus dem Katalog gelöscht.
    /// </summary>
    private void BeiLoeschfrage(bool? antwort)
    {
        // The targets are taken and cleared first, so every answer, including cancel, leaves no
        // targets behind.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = new();
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0) return;

        // Fehlschlag bei einem Satz lässt die übrigen Kollektoren unberührt.
        string meldung = "";
        bool geraeteSachen = false;
        int geloescht = 0;
        foreach (var ziel in ziele)
        {
            var antwort2 = Katalogladung.Loeschen(() => KatalogLoeschen(ziel.Id) ?? "",
                ziel.Bezeichner, g => g);
            if (antwort2.Length > 0) meldung = antwort2;
            else
            {
                geloescht++;
                // Remembers whether the chosen entry itself was deleted.
                if (ziel.Bezeichner == _katalogGewaehlt) geraeteSachen = true;
            }
        }

        if (meldung.Length > 0) Melden(meldung, true);
        // With nothing deleted, checks and selection stay as they were.
        if (geloescht == 0) return;

        KatalogKaestchenLeeren();
        // A deleted chosen entry clears its selection, detail and fields before the reload.
        if (geraeteSachen)
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _detail = Leer("");
            _felder = null;
        }
        KatalogNeuLaden();
    }

    // -- Herkunft zur Prüfung eines Projektkollektors --

    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    /// <summary>Der Abweichungsmerker mit den aktuellen Wegen.</summary>
    private Katalogabweichungsmerker Abw
    {
        // The current routes are written on every access, so a changed parameter takes effect
        // immediately.
        get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; }
    }

    /// <summary>Hinweistext zur Katalogabweichung des gewählten Projektgeräts.</summary>
    private string? SatzAbweichungstext =>
        _projektZeile is { } z ? Abw.Hinweis(z.GeraetId) : null;

    /// <summary>Die Auszeichnung einer abweichenden Satzzeile.</summary>
    private Func<string, bool>? FeldAbweichend =>
        _projektZeile is not null && KatalogabweichungWege is not null
            ? s => _projektZeile is not null && Abw.Betrifft(_projektZeile.GeraetId, s)
            : null;

    private void BeiKatalogErneuern()
    {
        if (_projektZeile is null) return;
        // The renewal result decides the message, but deviations are forgotten and fields and
        // detail reloaded either way.
        var ergebnis = Abw.Erneuern(_projektZeile.GeraetId);
        _abweichung.Vergessen();
        if (_felder is not null) FelderHolen();
        ProjektDetailSetzen(_projektZeile);
        Melden(ergebnis ? Resource.KATAB_MSG_ERNEUERT_GERAET : Resource.KATAB_MSG_ERNEUERN_FEHLER,
            !ergebnis);
    }

    private void Melden(string text, bool fehler)
    {
        // A null text becomes "", and the level follows the error flag.
        _meldung = text ?? "";
        _meldungStufe = fehler ? WarnStufe.Fehler : WarnStufe.Info;
    }

    private WarnStufe _meldungStufe;
    private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(ok);
    private Task Abbrechen() => BeiErgebnis(false);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape cancels only when no editor, bulk edit, write-back, name or delete question,
        // enlarged card or lock question is open; otherwise the inner view handles it.
        if (e.Key == "Escape" && _editorGaben is null && _bearbeitung is null
            && _rueckweg is null && !_namensfrage && !_loeschfrage && !_satzGross
            && _katalogschloss?.FrageOffen != true)
            return Abbrechen();
        return Task.CompletedTask;
    }

    // -- Schlösserweg --

    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>
    /// Only an entry flagged protected counts as locked, and no entry counts as unlocked.
    /// </summary>
    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt == true;

    public bool Schlossfrage => _katalogschloss?.FrageOffen == true;

    private void BeiSchlossGeschaltet(string status)
    {
        // After a lock change the catalog and fields are reloaded, and the status is shown as
        // information.
        KatalogNeuLaden();
        FelderNachziehen();
        Melden(status ?? "", false);
    }

    /// <summary>
    /// Refusals, including read errors from the comparison, are shown as errors.
    /// </summary>
    private void BeiSchlossAbgelehnt(string grund) => Melden(grund ?? "", fehler: true);

    /// <summary>
    /// The enlarged card uses the two-column layout.
    /// </summary>
    private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

    internal IReadOnlyList<EPOS.UI.Bausteine.Steckbriefzeile> Steckbriefzeilen =>
        SolarkollektorenSteckbrief.Zeilen(_felder, _detail, SteckbriefTexte, _projektZeile is not null ? _kosten : null, null);

    private RenderFragment Projektblock => builder =>
    {
        // Without a project row the block renders nothing; the literal sequence numbers stay fixed
        // so the renderer can match elements between renders.
        if (_projektZeile is not null)
        {
            builder.OpenComponent<Gruppenkopf>(0);
            builder.AddComponentParameter(1, "Titel", GruppeKollektor);
            builder.AddAttribute(2, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Formularraster>(3);
                gruppe.AddAttribute(4, "KindInhalt", (RenderFragment)(felder =>
                {
                    felder.OpenComponent<Ganzzahlfeld>(5);
                    felder.AddComponentParameter(6, "Bezeichnung", LabelAnzahl);
                    felder.AddComponentParameter(7, "Feldname", LabelAnzahl);
                    // Each field writes straight back into _eingaben; the row changes only on
                    // take-over.
                    felder.AddComponentParameter(8, "Wert", _eingaben.Anzahl);
                    felder.AddComponentParameter(9, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => _eingaben.Anzahl = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Textfeld>(10);
                    felder.AddComponentParameter(11, "Bezeichnung", LabelAperturflaeche);
                    // Derived, read-only area that follows the entered count.
                    felder.AddComponentParameter(12, "Wert", Gesamtflaeche);
                    felder.AddComponentParameter(13, "NurLesen", true);
                    felder.AddComponentParameter(14, "Kurz", true);
                    felder.CloseComponent();

                    felder.OpenComponent<Ganzzahlfeld>(15);
                    felder.AddComponentParameter(16, "Bezeichnung", LabelNeigung);
                    felder.AddComponentParameter(17, "Feldname", LabelNeigung);
                    felder.AddComponentParameter(18, "Wert", _eingaben.Neigung);
                    felder.AddComponentParameter(19, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => _eingaben.Neigung = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Ganzzahlfeld>(20);
                    felder.AddComponentParameter(21, "Bezeichnung", LabelAzimut);
                    felder.AddComponentParameter(22, "Feldname", LabelAzimut);
                    felder.AddComponentParameter(23, "Wert", _eingaben.Azimut);
                    felder.AddComponentParameter(24, "WertChanged",
                        EventCallback.Factory.Create<int?>(this, w => _eingaben.Azimut = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(25);
                    felder.AddComponentParameter(26, "Bezeichnung", LabelAlbedo);
                    felder.AddComponentParameter(27, "Feldname", LabelAlbedo);
                    felder.AddComponentParameter(28, "Wert", _eingaben.Albedo);
                    // Albedo is limited to 0 to 1 with two decimals, matching the range that
                    // BeiUebernehmen accepts.
                    felder.AddComponentParameter(29, "Min", (double?)0);
                    felder.AddComponentParameter(30, "Max", (double?)1);
                    felder.AddComponentParameter(31, "Nachkommastellen", (int?)2);
                    felder.AddComponentParameter(32, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => _eingaben.Albedo = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(33);
                    felder.AddComponentParameter(34, "Text", HinweisAlbedo);
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(35);
                    felder.AddComponentParameter(36, "Bezeichnung", Resource.SKV_LBL_PUMPENLEISTUNG);
                    felder.AddComponentParameter(37, "Feldname", Resource.SKV_LBL_PUMPENLEISTUNG);
                    felder.AddComponentParameter(38, "Wert", _eingaben.PumpenleistungW);
                    felder.AddComponentParameter(39, "Min", (double?)0);
                    felder.AddComponentParameter(40, "Max", (double?)10000);
                    felder.AddComponentParameter(41, "Platzhalter", "0");
                    felder.AddComponentParameter(42, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => _eingaben.PumpenleistungW = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(43);
                    felder.AddComponentParameter(44, "Bezeichnung", Resource.SKV_LBL_VERLUSTE);
                    felder.AddComponentParameter(45, "Feldname", Resource.SKV_LBL_VERLUSTE);
                    felder.AddComponentParameter(46, "Wert", _eingaben.VerlusteProzent);
                    felder.AddComponentParameter(47, "Min", (double?)0);
                    felder.AddComponentParameter(48, "Max", (double?)50);
                    felder.AddComponentParameter(49, "Platzhalter", "8");
                    felder.AddComponentParameter(50, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => _eingaben.VerlusteProzent = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Auswahlfeld>(51);
                    felder.AddComponentParameter(52, "Bezeichnung", Resource.SKV_LBL_ARBEITSTEMPERATUR);
                    felder.AddComponentParameter(53, "Eintraege", ArbeitstemperaturWege);
                    // The storage flag is shown as option 1 and a fixed temperature as option 0.
                    felder.AddComponentParameter(54, "Auswahl", (int?)(_eingaben.ArbeitstemperaturAusSpeicher ? 1 : 0));
                    felder.AddComponentParameter(55, "AuswahlChanged",
                        EventCallback.Factory.Create<int?>(this, w => _eingaben.ArbeitstemperaturAusSpeicher = w == 1));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(56);
                    felder.AddComponentParameter(57, "Bezeichnung", Resource.SKV_LBL_GRAEDIGKEIT);
                    felder.AddComponentParameter(58, "Feldname", Resource.SKV_LBL_GRAEDIGKEIT);
                    felder.AddComponentParameter(59, "Wert", _eingaben.GraedigkeitK);
                    felder.AddComponentParameter(60, "Min", (double?)0);
                    felder.AddComponentParameter(61, "Max", (double?)30);
                    felder.AddComponentParameter(62, "Platzhalter", "5");
                    // Temperature difference and spread are editable only when the working
                    // temperature comes from the storage.
                    felder.AddComponentParameter(63, "Aktiv", _eingaben.ArbeitstemperaturAusSpeicher);
                    felder.AddComponentParameter(64, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => _eingaben.GraedigkeitK = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Zahlenfeld>(65);
                    felder.AddComponentParameter(66, "Bezeichnung", Resource.SKV_LBL_SPREIZUNG);
                    felder.AddComponentParameter(67, "Feldname", Resource.SKV_LBL_SPREIZUNG);
                    felder.AddComponentParameter(68, "Wert", _eingaben.SpreizungK);
                    felder.AddComponentParameter(69, "Min", (double?)0);
                    felder.AddComponentParameter(70, "Max", (double?)30);
                    felder.AddComponentParameter(71, "Platzhalter", "10");
                    felder.AddComponentParameter(72, "Aktiv", _eingaben.ArbeitstemperaturAusSpeicher);
                    felder.AddComponentParameter(73, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, w => _eingaben.SpreizungK = w));
                    felder.CloseComponent();

                    felder.OpenComponent<Herleitungszeile>(74);
                    felder.AddComponentParameter(75, "Text", _eingaben.ArbeitstemperaturAusSpeicher
                        ? Resource.SKV_HINT_ARBEITSTEMPERATUR_SPEICHER
                        : Resource.SKV_HINT_ARBEITSTEMPERATUR_FEST);
                    felder.CloseComponent();

                    // The hint on the temperature difference appears only in storage mode.
                    if (_eingaben.ArbeitstemperaturAusSpeicher)
                    {
                        felder.OpenComponent<Herleitungszeile>(76);
                        felder.AddComponentParameter(77, "Text", Resource.SKV_HINT_GRAEDIGKEIT);
                        felder.CloseComponent();
                    }

                    felder.OpenComponent<Herleitungszeile>(78);
                    felder.AddComponentParameter(79, "Text", Resource.SKV_HINT_PUMPE);
                    felder.CloseComponent();

                    // Sink text appears only when the row has one.
                    if (!string.IsNullOrEmpty(_projektZeile!.Senken))
                    {
                        felder.OpenComponent<Herleitungszeile>(80);
                        felder.AddComponentParameter(81, "Text", _projektZeile.Senken);
                        felder.CloseComponent();
                    }
                }));
                gruppe.CloseComponent();
            }));
            builder.CloseComponent();
        }
    };
}
