/*
 * Renders a two-part selection panel: a project list on top, a catalog list below, and a draggable
 * divider between them whose height is kept in _hoehe and written into CSS variables on the root
 * element. An optional record area sits under the lists. It can be collapsed inline or opened in a
 * large overlay, and when the button bar sits at the record it also offers a comparison overlay
 * for two or three records. The parent supplies list content, selection objects and callbacks as
 * parameters, and the component passes itself down as a fixed cascading value. After the first
 * render a script module is imported and given the root element and a .NET reference, so script
 * code can call TrennerGezogen, SatzSchliessen and ListenTaste. Every selection change goes
 * through GeaendertAsync, which notifies the WahlGeaendert callback, then the Wahlgewechselt
 * event, then re-renders.
 */
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Sections;
using Microsoft.JSInterop;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine der beiden Listen der Auswahl.
/// </summary>
public enum Auswahlbereich
{
    /// <summary>Die obere Liste (Projekt).</summary>
    Projekt = 0,

    /// <summary>Die untere Liste (Katalog).</summary>
    Katalog = 1,
}

/// <summary>
/// Zweigeteilte Auswahl: oben die Projektliste, unten der Katalog, dazwischen ein verschiebbarer
/// Trenner, dessen Höhe je <see cref="Dialogname"/> gemerkt wird. Darunter liegt optional ein
/// einklappbarer Satz, der sich in einer Überlagerung vergrößern lässt, sowie ein Vergleich der
/// gewählten Sätze.
/// </summary>
public class Zweispaltenauswahl : ComponentBase, IAsyncDisposable
{
    /// <summary>Name des kaskadierten Section-Orts in der Katalogkopfleiste (<see cref="Suchort"/>).</summary>
    public const string KOPFLEISTENORT = "Katalogkopfleiste";

    /// <summary>
    /// Pixel sizes for the layout: MINDESTHOEHE, VORGABEHOEHE and OBERGRENZE_OHNE_MASS become the
    /// divider's Min, Vorgabe and Max, ZEILE is its step, and KATALOG_LISTENKOPF and
    /// KATALOG_MINDESTHOEHE feed the catalog minimum in Wurzelstil.
    /// </summary>
    public const int LISTENKOPF = 30;
    public const int KATALOG_LISTENKOPF = 53;
    public const int ZEILE = 53;
    public const int MINDESTHOEHE = 85;
    public const int VORGABEHOEHE = 138;
    public const int KATALOG_MINDESTHOEHE = 161;
    public const int OBERGRENZE_OHNE_MASS = 2000;
    /// <summary>
    /// Prefixed to Dialogname to form the key under which the divider height is stored, so each
    /// dialog keeps its own height.
    /// </summary>
    public const string SCHLUESSEL_PRAEFIX = "Katalogauswahl.Trenner.";
    /// <summary>
    /// Path of the script module imported in OnAfterRenderAsync; it must export the functions
    /// anmelden, abmelden and masse that this class calls.
    /// </summary>
    public const string MODUL = "./_content/EPOS.UI/epos-zweispalten.js";

    /// <summary>
    /// Last single selection seen in each part, kept by VergleichswahlFolgen; a pair from these is
    /// what gets compared when nothing is ticked.
    /// </summary>
    private string? _vergleichProjektwahl;
    private string? _vergleichKatalogwahl;
    /// <summary>
    /// _vergleichOffen drives the comparison overlay, _satzGross the large record overlay, and
    /// _satzOffen the inline record area; SatzflaecheOffen is only true while the overlay is
    /// closed.
    /// </summary>
    private bool _vergleichOffen;
    private bool _satzGross;
    /// <summary>
    /// Set by SatzOffenHalten while the SatzUebernommen callback runs, so SatzUebernehmenAsync
    /// leaves the overlay open for that one run.
    /// </summary>
    private bool _offenHalten;
    private bool _satzOffen;
    private ElementReference _wurzel;
    private ElementReference _satzzeile;
    /// <summary>
    /// The imported script module; stays null if the import failed, and MasseAsync then returns
    /// null.
    /// </summary>
    private IJSObjectReference? _modul;
    private Trennlinie? _trennlinie;
    /// <summary>
    /// Reference through which the script calls the [JSInvokable] methods; it is created once and
    /// released in DisposeAsync.
    /// </summary>
    private DotNetObjectReference<Zweispaltenauswahl>? _selbst;
    /// <summary>
    /// Guards the module import so it runs only once, even across many renders.
    /// </summary>
    private bool _angemeldet;
    /// <summary>
    /// Copy of the visible project keys from the previous parameter set; ProjektWahl.ListeFolgen
    /// gets it together with the new list.
    /// </summary>
    private IReadOnlyList<string>? _projektVorher;
    private IReadOnlyList<Vergleichskopf> _vergleichKoepfe = Array.Empty<Vergleichskopf>();
    private IReadOnlyList<Katalogliste.Vergleichzeile> _vergleich = Array.Empty<Katalogliste.Vergleichzeile>();
    /// <summary>
    /// Current divider height in pixels. It starts at VORGABEHOEHE, may be replaced by the stored
    /// value in OnInitialized, and is updated through HoeheChanged from Trennlinie.
    /// </summary>
    private int _hoehe = VORGABEHOEHE;

    [Inject] private IJSRuntime Js { get; set; } = default!;

    [Parameter] public RenderFragment? Links { get; set; }

    [Parameter] public RenderFragment? Rechts { get; set; }

    [Parameter] public string LinksTitel { get; set; } = "";

    [Parameter] public string RechtsTitel { get; set; } = "";

    /// <summary>Kennung der Section in der Katalogkopfleiste.</summary>
    public object Suchort { get; } = new object();

    /// <summary>Name, unter dem die Trennerhöhe gemerkt wird.</summary>
    [Parameter, EditorRequired] public string Dialogname { get; set; } = "";

    /// <summary>
    /// Turns a project key into a comparable record or null; a null result is simply left out of
    /// the comparison. When unset, the project part takes no part in comparing.
    /// </summary>
    [Parameter] public Func<string, Vergleichssatz?>? VergleichProjekt { get; set; }

    /// <summary>Siehe <see cref="VergleichProjekt"/> – der Katalogteil.</summary>
    [Parameter] public Func<string, Vergleichssatz?>? VergleichKatalog { get; set; }

    /// <summary>
    /// Key of the currently selected catalog row; VergleichswahlFolgen remembers it as long as it
    /// stays visible.
    /// </summary>
    [Parameter] public string? KatalogGewaehlt { get; set; }

    /// <summary>Wird mit dem Sperrgrund gerufen, wenn der gesperrte Vergleichsknopf geklickt wird.</summary>
    [Parameter] public EventCallback<string> VergleichAbgelehnt { get; set; }

    /// <summary>Der Vergleichsknopf steht in der Knopfleiste am Satz.</summary>
    public bool VergleichAmSatz =>
        KnopfleisteAmSatzAktiv && (VergleichProjekt != null || VergleichKatalog != null);

    /// <summary>Offen oder nicht – Testzugang.</summary>
    public bool VergleichOffen => _vergleichOffen;

    /// <summary>Die Köpfe der geöffneten Überlagerung – Testzugang.</summary>
    public IReadOnlyList<Vergleichskopf> Vergleichskoepfe => _vergleichKoepfe;

    /// <summary>Die Zeilen der geöffneten Überlagerung – Testzugang.</summary>
    public IReadOnlyList<Katalogliste.Vergleichzeile> Vergleich => _vergleich;

    /// <summary>Die in beiden Teilen angekreuzten Schlüssel, soweit der Teil vergleichbar ist.</summary>
    private (IReadOnlyList<string> Projekt, IReadOnlyList<string> Katalog) Vergleichskreuze()
    {
        // A part whose lookup delegate is unset gives an empty list even if boxes are ticked
        // there. This is why BeiVergleichen may call both delegates with the null-forgiving
        // operator.
        IReadOnlyList<string> projekt = VergleichProjekt != null ? ProjektWahl?.Gewaehlte ?? [] : [];
        IReadOnlyList<string> katalog = VergleichKatalog != null ? KatalogWahl?.Gewaehlte ?? [] : [];
        return (projekt, katalog);
    }

    /// <summary>Was verglichen wird: die angekreuzten Sätze, ohne Kreuze die zuletzt gewählten
    /// Sätze beider Teile.</summary>
    private (IReadOnlyList<string> Projekt, IReadOnlyList<string> Katalog) Vergleichsziele()
    {
        var (projekt, katalog) = Vergleichskreuze();
        // Ticked boxes always win. For example, one ticked project row and none in the catalog
        // returns just that one row, and the remembered pair is ignored.
        if (projekt.Count + katalog.Count > 0) return (projekt, katalog);
        // The fallback pair needs both delegates and a remembered key in each part; it then yields
        // exactly one project and one catalog key, so the count is 2.
        if (VergleichProjekt != null && VergleichKatalog != null
            && _vergleichProjektwahl is { } p && _vergleichKatalogwahl is { } k)
            return ([p], [k]);
        return ([], []);
    }

    /// <summary>Die Zahl der Sätze, die ein Vergleich stellt.</summary>
    private int Vergleichszahl
    {
        // Counts keys before lookup, so duplicates or keys that resolve to null still count here;
        // BeiVergleichen checks again after resolving.
        get { var (projekt, katalog) = Vergleichsziele(); return projekt.Count + katalog.Count; }
    }

    /// <summary>Der Vergleich ist mit zwei oder drei Sätzen frei.</summary>
    private bool VergleichFrei => Vergleichszahl is >= 2 and <= 3;

    private string VergleichKnopftext => Resource.AUSWAHL_BTN_VERGLEICHEN;

    private string VergleichHinweis
    {
        get
        {
            var (projekt, katalog) = Vergleichskreuze();
            // With nothing ticked the button compares the remembered pair, so the tooltip explains
            // that instead of the ticked-rows hint.
            return projekt.Count + katalog.Count <= 0
                ? Resource.AUSWAHL_VERGLEICH_PAAR_HINWEIS
                : Resource.AUSWAHL_VERGLEICH_HINWEIS;
        }
    }

    /// <summary>Grund, aus dem der Vergleichsknopf gesperrt ist.</summary>
    public string VergleichSperrgrund
        => Vergleichszahl <= 3 ? Resource.AUSWAHL_VERGLEICH_SPERRE : Resource.AUSWAHL_VERGLEICH_GRENZE;

    /// <summary>
    /// Used as the click handler of the locked compare button. It passes the current reason to the
    /// parent, e.g. the over-limit text when four rows are ticked and the lock text when only one
    /// is.
    /// </summary>
    private Task BeiVergleichGesperrt()
        => VergleichAbgelehnt.InvokeAsync(VergleichSperrgrund);

    /// <summary>Öffnet die Vergleichsüberlagerung mit den Zielsätzen.</summary>
    private void BeiVergleichen()
    {
        // Repeats the 2-to-3 check, because the count can change between rendering the button and
        // clicking it.
        if (!VergleichFrei) return;
        var (projekt, katalog) = Vergleichsziele();
        var sätze = new List<Vergleichssatz>();
        // Records are de-duplicated by part prefix plus name, so two project keys whose records
        // share a name count once, while the same name in both parts counts twice.
        var gefunden = new HashSet<string>(StringComparer.Ordinal);
        // Projects come first, so in the overlay's column headings project records stand left of
        // catalog records.
        foreach (var schlüssel in projekt)
            if (VergleichProjekt!(schlüssel) is { } v && gefunden.Add("P|" + v.Name)) sätze.Add(v);
        foreach (var schlüssel in katalog)
            if (VergleichKatalog!(schlüssel) is { } k && gefunden.Add("K|" + k.Name)) sätze.Add(k);
        // Dedup or null lookups can leave fewer than two records; the overlay then stays closed
        // and nothing changes.
        if (sätze.Count < 2) return;
        // Headings and rows are built from the same ordered list, so column i of the rows matches
        // heading i.
        _vergleichKoepfe = sätze.Select(v => new Vergleichskopf(v.Herkunftstext, v.Name)).ToList();
        _vergleich = Satzvergleich.Zeilen(sätze);
        _vergleichOffen = true;
    }

    /// <summary>Merkt die zuletzt gewählten Sätze je Teil; nicht mehr sichtbare fallen weg.</summary>
    private void VergleichswahlFolgen()
    {
        // An empty or null selection does not clear what is remembered, so the last real pick
        // survives a deselect.
        if (!string.IsNullOrEmpty(ProjektGewaehlt)) _vergleichProjektwahl = ProjektGewaehlt;
        if (!string.IsNullOrEmpty(KatalogGewaehlt)) _vergleichKatalogwahl = KatalogGewaehlt;
        // A remembered key is dropped once a visible list is given and no longer contains it. A
        // null visible list keeps it.
        if (_vergleichProjektwahl is { } p && ProjektSichtbar != null && !ProjektSichtbar.Contains(p))
            _vergleichProjektwahl = null;
        if (_vergleichKatalogwahl is { } k && KatalogSichtbar != null && !KatalogSichtbar.Contains(k))
            _vergleichKatalogwahl = null;
    }

    /// <summary>Tastenführung in der Projektliste: ↓/↑ wechseln die gewählte Zeile, Home/End
    /// springen zur ersten bzw. letzten.</summary>
    public async Task ProjektTasteAsync(string taste)
    {
        // Key navigation only works in the layout with the button bar at the record.
        if (!KnopfleisteAmSatzAktiv) return;
        var sicht = ProjektSichtbar ?? [];
        var n = sicht.Count;
        if (n == 0) return;
        var aktuell = -1;
        // Finds the selected row by its key; aktuell stays -1 when nothing is selected or the
        // selection is hidden.
        for (var i = 0; i < n; i++)
            if (sicht[i] == ProjektGewaehlt) { aktuell = i; break; }
        // Example with five rows and the third selected (index 2): ArrowDown gives 3, ArrowUp
        // gives 1, Home gives 0, End gives 4. With no row selected, either arrow goes to index 0,
        // and any other key gives -1.
        var neu = taste switch
        {
            "ArrowDown" => aktuell >= 0 ? Math.Min(aktuell + 1, n - 1) : 0,
            "ArrowUp" => aktuell >= 0 ? Math.Max(aktuell - 1, 0) : 0,
            "Home" => 0,
            "End" => n - 1,
            _ => -1,
        };
        // Stops for unknown keys and at the ends, e.g. ArrowDown on the last row gives the same
        // index, so no change is reported.
        if (neu < 0 || neu == aktuell) return;
        // The new value is set locally before the callback, so the component already uses it while
        // the parent handles the change.
        ProjektGewaehlt = sicht[neu];
        await ProjektGewaehltChanged.InvokeAsync(sicht[neu]);
    }

    /// <summary>Nur der Katalogteil wird gezeigt.</summary>
    [Parameter] public bool NurRechts { get; set; }

    /// <summary>Zusatzklasse der Wurzel (neben <c>epos-zweispalten</c>).</summary>
    [Parameter] public string? Zusatzklasse { get; set; }

    [Parameter] public string UebernehmenText { get; set; } = Resource.AUSWAHL_BTN_UEBERNEHMEN;

    [Parameter] public string UebernehmenHinweis { get; set; } = Resource.AUSWAHL_BTN_UEBERNEHMEN_HINWEIS;

    [Parameter] public string EntfernenText { get; set; } = Resource.AUSWAHL_BTN_ENTFERNEN;

    [Parameter] public string EntfernenHinweis { get; set; } = Resource.AUSWAHL_BTN_ENTFERNEN_HINWEIS;

    /// <summary>
    /// The hint is appended only when it adds something: text "Take" with hint "Take" gives "Take",
    /// and with hint "into project" gives "Take – into project".
    /// </summary>
    private string UebernehmenTitel
        => string.IsNullOrWhiteSpace(UebernehmenHinweis) || UebernehmenHinweis == UebernehmenText
            ? UebernehmenText
            : UebernehmenText + " – " + UebernehmenHinweis;

    [Parameter] public bool UebernehmenGesperrt { get; set; }

    [Parameter] public EventCallback Uebernehmen { get; set; }

    [Parameter] public bool EntfernenGesperrt { get; set; }

    [Parameter] public EventCallback Entfernen { get; set; }

    [Parameter] public RenderFragment? Leistenzusatz { get; set; }

    [Parameter] public RenderFragment? Satz {  get; set; }

    [Parameter] public Satzmarke SatzArt { get; set; }

    [Parameter] public string? SatzName { get; set; }

    [Parameter] public string? SatzKenndaten { get; set; }

    [Parameter] public string? SatzAbweichung { get; set; }

    [Parameter] public IReadOnlyList<Satzangabe>? SatzZusammenfassung { get; set; }

    [Parameter] public RenderFragment? SatzZusatz { get; set; }

    [Parameter] public bool SatzAnfangsOffen { get; set; }

    [Parameter] public RenderFragment? SatzKopfKnoepfe { get; set; }

    [Parameter] public EventCallback<bool> SatzGeklappt { get; set; }

    [Parameter] public bool SatzNurLesen { get; set; }

    [Parameter] public bool SatzNurAnsicht { get; set; }

    /// <summary>
    /// Read-only wins over view mode. Otherwise the overlay is view-only when that is asked for
    /// explicitly or when no SatzUebernommen handler exists, since OK would then do nothing.
    /// </summary>
    private bool SatzAnsicht => !SatzNurLesen && (SatzNurAnsicht || !SatzUebernommen.HasDelegate);

    [Parameter] public bool SatzUebernehmenGesperrt { get; set; }

    [Parameter] public string? SatzFehler { get; set; }

    [Parameter] public EventCallback SatzVergroessert { get; set; }

    [Parameter] public EventCallback SatzUebernommen { get; set; }

    [Parameter] public EventCallback SatzVerworfen { get; set; }

    [Parameter] public EventCallback SatzBearbeiten { get; set; }

    /// <summary>
    /// A parent edit handler replaces the built-in overlay; without one, the edit button opens the
    /// large overlay.
    /// </summary>
    private Task BeiSatzBearbeiten()
        => SatzBearbeiten.HasDelegate ? SatzBearbeiten.InvokeAsync() : SatzUeberlagerungOeffnen();

    public bool SatzUeberlagerungOffen => _satzGross;

    /// <summary>
    /// The inline area counts as open only while the overlay is closed, so record content is never
    /// shown in both places.
    /// </summary>
    private bool SatzflaecheOffen => _satzOffen && !_satzGross;

    /// <summary>Öffnet den Satz in der großen Überlagerung.</summary>
    public async Task SatzUeberlagerungOeffnen()
    {
        // Does nothing without record content or when the overlay is already open, so
        // SatzVergroessert fires once for each opening.
        if (Satz == null || _satzGross) return;
        _satzGross = true;
        if (SatzVergroessert.HasDelegate) await SatzVergroessert.InvokeAsync();
        StateHasChanged();
    }

    /// <summary>Hält die Überlagerung nach dem laufenden Übernehmen offen.</summary>
    public void SatzOffenHalten() => _offenHalten = true;

    private async Task SatzUebernehmenAsync()
    {
        // OK does nothing in read-only or view mode or while locked, even if called directly.
        if (SatzNurLesen || SatzAnsicht || SatzUebernehmenGesperrt) return;
        // The flag is cleared before the callback, so only a SatzOffenHalten call made during this
        // callback keeps the overlay open.
        _offenHalten = false;
        if (SatzUebernommen.HasDelegate) await SatzUebernommen.InvokeAsync();
        // Resets the flag after use so the next OK starts clean.
        if (_offenHalten)
        {
            _offenHalten = false;
            return;
        }
        _satzGross = false;
    }

    private async Task SatzVerwerfenAsync()
    {
        // Cancel and close only act while the overlay is open, so SatzVerworfen is not raised for
        // a closed overlay.
        if (!_satzGross) return;
        if (SatzVerworfen.HasDelegate) await SatzVerworfen.InvokeAsync();
        _satzGross = false;
    }

    [Parameter] public RenderFragment? ProjektKopf {  get; set; }

    [Parameter] public RenderFragment? KatalogKopf {  get; set; }

    [Parameter] public RenderFragment? KatalogFuss {  get; set; }

    [Parameter] public RenderFragment? KatalogFussRechts {  get; set; }

    [Parameter] public string? KatalogFussName { get; set; }

    /// <summary>Zeilenhöhe des Katalogs in Pixeln; 0 = ohne Zeilenmaß.</summary>
    [Parameter] public int KatalogZeile {  get; set; }

    /// <summary>Beschriftung der Fußleiste: bei mehreren gewählten Katalogsätzen deren Zahl,
    /// sonst <see cref="KatalogFussName"/>.</summary>
    private string? Fussname
    {
        get
        {
            var wahl = KatalogWahl;
            // With three ticked catalog rows the footer shows the formatted count; with one or
            // none it shows the footer name plus a colon, or nothing.
            if (wahl != null && wahl.Anzahl > 1)
                return string.Format(Resource.Culture, Resource.AUSWAHL_FUSS_SAETZE, wahl.Anzahl);
            if (!string.IsNullOrEmpty(KatalogFussName)) return KatalogFussName + ":";
            return null;
        }
    }

    /// <summary>Die Knöpfe der Fußleiste stehen am Satz.</summary>
    [Parameter] public bool KnopfleisteAmSatz { get; set; }

    /// <summary>
    /// The record-bar layout needs record content and the project part; with NurRechts or no Satz
    /// it falls back to the catalog footer.
    /// </summary>
    public bool KnopfleisteAmSatzAktiv => KnopfleisteAmSatz && Satz != null && !NurRechts;

    [Parameter] public string? ProjektGewaehlt {  get; set; }

    [Parameter] public EventCallback<string?> ProjektGewaehltChanged {  get; set; }

    [Parameter] public Bereichswahl? ProjektWahl { get; set; }

    [Parameter] public IReadOnlyList<string>? ProjektSichtbar { get; set; }

    [Parameter] public Bereichswahl? KatalogWahl { get; set; }

    [Parameter] public IReadOnlyList<string>? KatalogSichtbar { get; set; }

    [Parameter] public EventCallback<Auswahlbereich> WahlGeaendert { get; set; }

    /// <summary>Die aktuelle Höhe des Projektteils über dem Trenner.</summary>
    public int Trennerhoehe => _hoehe;

    public bool SatzOffen => _satzOffen;

    /// <summary>
    /// Depends on Dialogname; an empty name gives just the prefix, which is why callers skip
    /// storing when the name is empty.
    /// </summary>
    private string Schluessel => SCHLUESSEL_PRAEFIX + Dialogname;

    private string Wurzelklasse
    {
        get
        {
            // The modifier classes mirror component state for the stylesheet, and the caller's
            // extra class is appended last.
            var klasse = "epos-zweispalten";
            if (NurRechts) klasse += " epos-zweispalten--nurkatalog";
            if (Satz != null) klasse += " epos-zweispalten--mitsatz";
            if (SatzflaecheOffen) klasse += " epos-zweispalten--satz-offen";
            if (SatzZusammenfassung != null) klasse += " epos-zweispalten--zusammenfassung";
            if (KatalogZeile > 0) klasse += " epos-zweispalten--zeilenmass";
            if (KnopfleisteAmSatzAktiv) klasse += " epos-zweispalten--knopfleiste-am-satz";
            if (!string.IsNullOrEmpty(Zusatzklasse)) klasse = klasse + " " + Zusatzklasse;
            return klasse;
        }
    }

    /// <summary>
    /// Emits the height and minimums as CSS custom properties using invariant culture so numbers
    /// always use digits without local separators. With a catalog row height of 30 the catalog
    /// minimum is 53 + 2·30 + 2 = 115px; without a row height it is KATALOG_MINDESTHOEHE.
    /// </summary>
    private string Wurzelstil
        => KatalogZeile <= 0
            ? FormattableString.Invariant(
                $"--epos-trenner-hoehe: {_hoehe}px; --epos-trenner-min: {MINDESTHOEHE}px; --epos-katalog-min: {KATALOG_MINDESTHOEHE}px")
            : FormattableString.Invariant(
                $"--epos-trenner-hoehe: {_hoehe}px; --epos-trenner-min: {MINDESTHOEHE}px; --epos-katalog-min: {KATALOG_LISTENKOPF + 2 * KatalogZeile + 2}px; --epos-katalog-zeile: {KatalogZeile}px");

    private string ProjektMarke => Resource.AUSWAHL_MARKE_PROJEKT;

    private string KatalogMarke => Resource.AUSWAHL_MARKE_KATALOG;

    /// <summary>
    /// Any other value of the record kind, including its default, gets the generic label.
    /// </summary>
    private string SatzMarke => SatzArt switch
    {
        Satzmarke.Projektsatz => Resource.AUSWAHL_MARKE_PROJEKTSATZ,
        Satzmarke.Katalogsatz => Resource.AUSWAHL_MARKE_KATALOGSATZ,
        _ => Resource.AUSWAHL_MARKE_SATZ,
    };

    protected override void OnInitialized()
    {
        // Set before the Dialogname check, so the initial open state applies even when no height
        // is stored.
        _satzOffen = SatzAnfangsOffen && Satz != null;
        if (string.IsNullOrEmpty(Dialogname)) return;
        // Calls Trennlinie.Gemerkt with the dialog key, the default height, the minimum and the
        // maximum, and uses the result as the starting height.
        _hoehe = Trennlinie.Gemerkt(Schluessel, VORGABEHOEHE, MINDESTHOEHE, OBERGRENZE_OHNE_MASS);
    }

    protected override void OnParametersSet()
    {
        // Runs on every parameter set, before the early return, so remembered comparison keys
        // follow even when ProjektWahl is absent.
        VergleichswahlFolgen();
        if (ProjektWahl == null || ProjektSichtbar == null) return;
        // Takes a copy so the snapshot kept in _projektVorher cannot change if the parent later
        // changes its list.
        var sichtbar = ProjektSichtbar.ToList();
        var gewechselt = ProjektWahl.ListeFolgen(_projektVorher, sichtbar);
        _projektVorher = sichtbar;
        // Raises the change event only when ListeFolgen reports a change, not on every parameter
        // set.
        if (gewechselt) Wahlgewechselt?.Invoke();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Ignores firstRender and uses its own flag. The flag is set before the first await, so a
        // render that interleaves does not import again.
        if (_angemeldet) return;
        _angemeldet = true;
        try
        {
            // Any exception from the import or the registration is caught below and the flag stays
            // set, so there is no retry; _modul may then be null or unregistered.
            _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            _selbst = DotNetObjectReference.Create(this);
            // Registration hands the root element and the .NET reference to the script, which then
            // calls the [JSInvokable] methods on this instance.
            if (_modul != null)
                await _modul.InvokeVoidAsync("anmelden", _wurzel, _selbst);
        }
        catch (Exception)
        {
        }
    }

    private async Task<Trennlinie.Trennermasse?> MasseAsync()
    {
        // Passed to Trennlinie as Masse; without a loaded module it reports no measurements.
        if (_modul == null) return null;
        return await _modul.InvokeAsync<Trennlinie.Trennermasse>("masse", _wurzel);
    }

    /// <summary>Vom Skript gerufen, wenn der Trenner gezogen wurde.</summary>
    [JSInvokable]
    public async Task TrennerGezogen(int hoehe)
    {
        // Forwards a drag reported by the script to the divider component captured during
        // rendering; before that capture the drag only triggers a re-render.
        if (_trennlinie != null) await _trennlinie.GezogenAsync(hoehe);
        StateHasChanged();
    }

    private async Task SatzUmschalten()
    {
        // Flips the inline record area and tells the parent the new state; it does not re-render
        // by itself, which an event handler's automatic render or the caller covers.
        _satzOffen = !_satzOffen;
        if (SatzGeklappt.HasDelegate) await SatzGeklappt.InvokeAsync(_satzOffen);
    }

    /// <summary>Vom Skript gerufen: klappt den offenen Satz zu und setzt den Fokus auf seine Zeile.</summary>
    [JSInvokable]
    public async Task SatzSchliessen()
    {
        // Does nothing when the area is already closed, so the script may call it freely.
        if (!_satzOffen) return;
        await SatzUmschalten();
        StateHasChanged();
        try
        {
            // Moves focus back to the record row button captured in SatzteilAufbauen; any failure,
            // e.g. when the element is gone, is caught and ignored.
            await _satzzeile.FocusAsync(true);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>Vom Skript gerufen für Tasten in den Listen: Enter übernimmt im Katalog bzw. klappt
    /// im Projekt den Satz auf, Entf entfernt im Projekt, „Alle“ wählt alle sichtbaren Zeilen.</summary>
    [JSInvokable]
    public async Task ListenTaste(string bereich, string taste)
    {
        // Every area name other than "Katalog" is treated as the project list.
        var katalog = bereich == "Katalog";
        switch (taste)
        {
            case "Enter":
                if (katalog)
                {
                    // Enter in the catalog acts like the take-over button, with the same checks
                    // for NurRechts, lock and handler.
                    if (!NurRechts && !UebernehmenGesperrt && Uebernehmen.HasDelegate)
                        await Uebernehmen.InvokeAsync();
                }
                else if (Satz != null && !_satzOffen)
                {
                    await SatzUmschalten();
                }
                break;
            case "Entf":
                // Delete only acts in the project list, with the same lock and handler checks as
                // the remove button.
                if (!katalog && !EntfernenGesperrt && Entfernen.HasDelegate)
                    await Entfernen.InvokeAsync();
                break;
            case "Alle":
                // "Alle" always selects, never deselects, all visible rows of the area the key
                // came from.
                await AlleWaehlenAsync(katalog ? Auswahlbereich.Katalog : Auswahlbereich.Projekt, true);
                break;
        }
        // Re-renders after every key, even unknown ones, because script calls do not trigger a
        // render on their own.
        StateHasChanged();
    }

    /// <summary>
    /// Both helpers map an area to its parameter; SichtbarVon gives an empty list instead of null.
    /// </summary>
    public Bereichswahl? WahlVon(Auswahlbereich bereich)
        => bereich == Auswahlbereich.Projekt ? ProjektWahl : KatalogWahl;

    public IReadOnlyList<string> SichtbarVon(Auswahlbereich bereich)
        => (bereich == Auswahlbereich.Projekt ? ProjektSichtbar : KatalogSichtbar) ?? Array.Empty<string>();

    /// <summary>Kästchenklick: mit Umschalt als Bereichsklick, sonst Umschalten der einen Zeile.</summary>
    public async Task KaestchenAsync(Auswahlbereich bereich, string schluessel, bool umschalt)
    {
        var wahl = WahlVon(bereich);
        // An area without a selection object ignores box clicks, and no change is reported.
        if (wahl == null) return;
        if (umschalt)
            wahl.Klick(schluessel, false, true, SichtbarVon(bereich));
        else
            wahl.Umschalten(schluessel);
        await GeaendertAsync(bereich);
    }

    public async Task AlleWaehlenAsync(Auswahlbereich bereich, bool waehlen)
    {
        var wahl = WahlVon(bereich);
        if (wahl == null) return;
        // Acts only on visible rows, which are passed along; hidden rows are left to Bereichswahl.
        wahl.Alle(waehlen, SichtbarVon(bereich));
        await GeaendertAsync(bereich);
    }

    /// <summary>Wird nach jeder Änderung einer Wahl ausgelöst.</summary>
    public event Action? Wahlgewechselt;

    private async Task GeaendertAsync(Auswahlbereich bereich)
    {
        // Order matters: the parent callback runs first, then the event, then the re-render, so
        // listeners see state the parent has already updated.
        if (WahlGeaendert.HasDelegate) await WahlGeaendert.InvokeAsync(bereich);
        Wahlgewechselt?.Invoke();
        StateHasChanged();
    }

    private static string? Wahltext(Bereichswahl? wahl, IReadOnlyList<string>? sichtbar)
    {
        // No selection object or zero selected rows shows no count at all.
        if (wahl == null || wahl.Anzahl == 0) return null;
        var verborgen = wahl.Verborgen(sichtbar ?? Array.Empty<string>());
        // Example: five selected and two of them hidden gives the hidden-count text with 5 and 2;
        // with none hidden it gives the plain count 5.
        return verborgen <= 0
            ? string.Format(Resource.Culture, Resource.AUSWAHL_WAHL_ZAHL, wahl.Anzahl)
            : string.Format(Resource.Culture, Resource.AUSWAHL_WAHL_ZAHL_VERBORGEN, wahl.Anzahl, verborgen);
    }

    public async ValueTask DisposeAsync()
    {
        // Unregistration and module disposal failures are caught and ignored, so disposal always
        // goes on to release the .NET reference.
        if (_modul != null)
        {
            try
            {
                await _modul.InvokeVoidAsync("abmelden", _wurzel);
                await _modul.DisposeAsync();
            }
            catch (Exception)
            {
            }
        }
        // Released even when the module never loaded; after this, calls from the script to this
        // instance no longer work.
        _selbst?.Dispose();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Passes the component itself down to all content. IsFixed tells Blazor the value never
        // changes, so descendants are not re-rendered for it.
        builder.OpenComponent<CascadingValue<Zweispaltenauswahl>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)InhaltAufbauen);
        builder.CloseComponent();
    }

    private void InhaltAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Wurzelklasse);
        b.AddAttribute(2, "style", Wurzelstil);
        // The root element reference is what anmelden, masse and abmelden receive; it is only
        // valid after the first render.
        b.AddElementReferenceCapture(3, wert => _wurzel = wert);
        if (!NurRechts)
        {
            // Each part builder numbers its own sequence from 0, and the regions keep those
            // numbers from clashing with this method's.
            b.OpenRegion(4);
            ProjektteilAufbauen(b);
            b.CloseRegion();
        }
        b.OpenRegion(5);
        KatalogteilAufbauen(b);
        b.CloseRegion();
        if (Satz != null)
        {
            b.OpenRegion(6);
            SatzteilAufbauen(b);
            b.CloseRegion();
        }
        b.CloseElement();

        // The record overlay is rendered outside the root element, but only when record content
        // exists.
        if (Satz != null)
        {
            b.OpenRegion(7);
            SatzueberlagerungAufbauen(b);
            b.CloseRegion();
        }
        // The comparison overlay exists only in the record-bar layout with a lookup delegate, and
        // its close callback just clears the open flag.
        if (VergleichAmSatz)
        {
            b.OpenComponent<Vergleichsueberlagerung>(8);
            b.AddComponentParameter(9, "Offen", _vergleichOffen);
            b.AddComponentParameter(10, "Koepfe", _vergleichKoepfe);
            b.AddComponentParameter(11, "Zeilen", _vergleich);
            b.AddComponentParameter(12, "Geschlossen", EventCallback.Factory.Create(this, () => { _vergleichOffen = false; }));
            b.CloseComponent();
        }
    }

    private void ProjektteilAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-zweispalten-bereich epos-zweispalten-bereich--projekt epos-zweispalten-spalte epos-zweispalten-spalte--oben");
        b.AddAttribute(2, "role", "group");
        b.AddAttribute(3, "aria-label", LinksTitel);
        // A null attribute value is omitted by Blazor, so data-mehrfach only appears when a
        // selection object is given.
        b.AddAttribute(4, "data-mehrfach", ProjektWahl == null ? null : "1");

        b.OpenElement(5, "div");
        b.AddAttribute(6, "class", "epos-zweispalten-kopfleiste");
        b.OpenElement(7, "span");
        b.AddAttribute(8, "class", "epos-zweispalten-marke epos-zweispalten-marke--projekt");
        b.AddContent(9, ProjektMarke);
        b.CloseElement();
        b.OpenElement(10, "h2");
        b.AddAttribute(11, "class", "epos-untergruppe epos-zweispalten-titel");
        b.AddAttribute(12, "title", LinksTitel);
        b.AddContent(13, LinksTitel);
        b.CloseElement();
        var wahltext = Wahltext(ProjektWahl, ProjektSichtbar);
        if (wahltext != null)
        {
            b.OpenElement(14, "span");
            b.AddAttribute(15, "class", "epos-zweispalten-wahlzahl");
            b.AddAttribute(16, "role", "status");
            b.AddContent(17, wahltext);
            b.CloseElement();
        }
        b.AddContent(18, ProjektKopf);
        b.AddMarkupContent(19, "<span class=\"epos-leiste-fueller\"></span>");
        b.AddContent(20, Leistenzusatz);
        b.OpenElement(21, "button");
        b.AddAttribute(22, "type", "button");
        b.AddAttribute(23, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-knopf--richtung epos-zweispalten-knopf--entfernen");
        b.AddAttribute(24, "title", EntfernenHinweis);
        // A false value leaves out the disabled attribute and true writes it.
        b.AddAttribute(25, "disabled", EntfernenGesperrt);
        b.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Entfernen));
        b.AddMarkupContent(27, "<span class=\"epos-zweispalten-pfeil\" aria-hidden=\"true\">▼</span>");
        b.OpenElement(28, "span");
        b.AddAttribute(29, "class", "epos-zweispalten-knopftext");
        b.AddContent(30, EntfernenText);
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();

        b.OpenElement(31, "div");
        b.AddAttribute(32, "class", KnopfleisteAmSatzAktiv ? "epos-zweispalten-inhalt epos-zweispalten-inhalt--zeilenwahl" : "epos-zweispalten-inhalt");
        b.AddContent(33, Links);
        b.CloseElement();
        b.CloseElement();

        // The divider is rendered after the project section and is left out together with it when
        // only the catalog is shown.
        b.OpenComponent<Trennlinie>(34);
        b.AddComponentParameter(35, "Klasse", "epos-zweispalten-trenner");
        b.AddComponentParameter(36, "Min", MINDESTHOEHE);
        b.AddComponentParameter(37, "Max", OBERGRENZE_OHNE_MASS);
        b.AddComponentParameter(38, "Vorgabe", VORGABEHOEHE);
        b.AddComponentParameter(39, "Schritt", ZEILE);
        // Without a dialog name no key is passed, which keeps the divider from storing under the
        // bare prefix.
        b.AddComponentParameter(40, "Schluessel", string.IsNullOrEmpty(Dialogname) ? null : Schluessel);
        b.AddComponentParameter(41, "Masse", new Func<Task<Trennlinie.Trennermasse?>>(MasseAsync));
        b.AddComponentParameter(42, "Bezeichnung", Resource.AUSWAHL_TRENNER);
        b.AddComponentParameter(43, "Hinweis", Resource.AUSWAHL_TRENNER_HINWEIS);
        b.AddComponentParameter(44, "Hoehe", _hoehe);
        // Writes the dragged height back into _hoehe, which Wurzelstil turns into the CSS variable
        // on the next render.
        b.AddComponentParameter(45, "HoeheChanged", EventCallback.Factory.Create<int>(this, (int wert) => { _hoehe = wert; }));
        // Keeps the divider instance so TrennerGezogen can forward script drags to it.
        b.AddComponentReferenceCapture(46, komponente => _trennlinie = (Trennlinie)komponente);
        b.CloseComponent();
    }

    private void KatalogteilAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-zweispalten-bereich epos-zweispalten-bereich--katalog epos-zweispalten-spalte epos-zweispalten-spalte--unten");
        b.AddAttribute(2, "role", "group");
        b.AddAttribute(3, "aria-label", RechtsTitel);
        b.AddAttribute(4, "data-mehrfach", KatalogWahl == null ? null : "1");

        b.OpenElement(5, "div");
        b.AddAttribute(6, "class", "epos-zweispalten-kopfleiste");
        b.OpenElement(7, "span");
        b.AddAttribute(8, "class", "epos-zweispalten-marke epos-zweispalten-marke--katalog");
        b.AddAttribute(9, "title", Resource.AUSWAHL_MARKE_KATALOG_HINWEIS);
        b.AddContent(10, KatalogMarke);
        b.CloseElement();
        b.OpenElement(11, "h2");
        b.AddAttribute(12, "class", "epos-untergruppe epos-zweispalten-titel");
        b.AddAttribute(13, "title", RechtsTitel);
        b.AddContent(14, RechtsTitel);
        b.CloseElement();
        var wahltext = Wahltext(KatalogWahl, KatalogSichtbar);
        if (wahltext != null)
        {
            b.OpenElement(15, "span");
            b.AddAttribute(16, "class", "epos-zweispalten-wahlzahl");
            b.AddAttribute(17, "role", "status");
            b.AddContent(18, wahltext);
            b.CloseElement();
        }
        // Outlet in the catalog header bar whose id is Suchort; content inside the catalog list
        // can fill it through a section with the same id.
        b.OpenComponent<SectionOutlet>(19);
        b.AddComponentParameter(20, "SectionId", Suchort);
        b.CloseComponent();
        b.AddContent(21, KatalogKopf);
        b.AddMarkupContent(22, "<span class=\"epos-leiste-fueller\"></span>");
        // The take-over button moves rows into the project list, so it is left out when that list
        // is not shown.
        if (!NurRechts)
        {
            b.OpenElement(23, "button");
            b.AddAttribute(24, "type", "button");
            b.AddAttribute(25, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-knopf--richtung epos-zweispalten-knopf--uebernehmen");
            b.AddAttribute(26, "title", UebernehmenTitel);
            b.AddAttribute(27, "disabled", UebernehmenGesperrt);
            b.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
            b.AddMarkupContent(29, "<span class=\"epos-zweispalten-pfeil\" aria-hidden=\"true\">▲</span>");
            b.OpenElement(30, "span");
            b.AddAttribute(31, "class", "epos-zweispalten-knopftext");
            b.AddContent(32, UebernehmenText);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();

        b.OpenElement(33, "div");
        b.AddAttribute(34, "class", "epos-zweispalten-inhalt");
        // Passes Suchort to the catalog content under the name KOPFLEISTENORT, so nested content
        // can find the header outlet without a direct reference.
        b.OpenComponent<CascadingValue<object>>(35);
        b.AddComponentParameter(36, "Name", KOPFLEISTENORT);
        b.AddComponentParameter(37, "Value", Suchort);
        b.AddComponentParameter(38, "IsFixed", true);
        b.AddComponentParameter(39, "ChildContent", (RenderFragment)(innen => innen.AddContent(0, Rechts)));
        b.CloseComponent();
        b.CloseElement();

        // In the record-bar layout the footer content is shown in the record header instead, so it
        // is never rendered twice.
        if (!KnopfleisteAmSatzAktiv && (KatalogFuss != null || KatalogFussRechts != null))
        {
            b.OpenElement(40, "div");
            b.AddAttribute(41, "class", "epos-zweispalten-fussleiste");
            b.AddAttribute(42, "role", "group");
            b.AddAttribute(43, "aria-label", RechtsTitel);
            var fussname = Fussname;
            if (fussname != null)
            {
                b.OpenElement(44, "span");
                b.AddAttribute(45, "class", "epos-zweispalten-fussname");
                b.AddAttribute(46, "title", fussname);
                b.AddContent(47, fussname);
                b.CloseElement();
            }
            b.AddContent(48, KatalogFuss);
            b.AddMarkupContent(49, "<span class=\"epos-leiste-fueller\"></span>");
            b.AddContent(50, KatalogFussRechts);
            b.CloseElement();
        }
        b.CloseElement();
    }

    private void SatzteilAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-zweispalten-bereich epos-zweispalten-bereich--satz");
        b.AddAttribute(2, "role", "group");
        b.AddAttribute(3, "aria-label", Resource.AUSWAHL_MARKE_SATZ);

        b.OpenElement(4, "div");
        b.AddAttribute(5, "class", "epos-zweispalten-satzkopf");

        b.OpenElement(6, "button");
        b.AddAttribute(7, "type", "button");
        b.AddAttribute(8, "class", "epos-zweispalten-satzzeile");
        // Reports the inline state, not _satzOffen, so it reads collapsed while the overlay holds
        // the content.
        b.AddAttribute(9, "aria-expanded", SatzflaecheOffen ? "true" : "false");
        b.AddAttribute(10, "title", Resource.AUSWAHL_SATZ_HINWEIS);
        b.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SatzUmschalten));
        // Captured for SatzSchliessen, which moves focus back here.
        b.AddElementReferenceCapture(12, wert => _satzzeile = wert);
        b.OpenElement(13, "span");
        b.AddAttribute(14, "class", "epos-zweispalten-satzpfeil");
        b.AddAttribute(15, "aria-hidden", "true");
        b.AddContent(16, SatzflaecheOffen ? "▾" : "▸");
        b.CloseElement();
        b.OpenElement(17, "span");
        b.AddAttribute(18, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        b.AddContent(19, SatzMarke);
        b.CloseElement();
        b.OpenElement(20, "span");
        b.AddAttribute(21, "class", "epos-zweispalten-satzname");
        b.AddAttribute(22, "title", string.IsNullOrEmpty(SatzName) ? null : SatzName);
        b.AddContent(23, string.IsNullOrEmpty(SatzName) ? Resource.AUSWAHL_SATZ_LEER : SatzName);
        b.CloseElement();
        // Warning marker shown only when a deviation text exists; the same text serves as tooltip
        // and accessible name.
        if (!string.IsNullOrEmpty(SatzAbweichung))
        {
            b.OpenElement(24, "span");
            b.AddAttribute(25, "class", "epos-katalogabweichung");
            b.AddAttribute(26, "role", "img");
            b.AddAttribute(27, "title", SatzAbweichung);
            b.AddAttribute(28, "aria-label", SatzAbweichung);
            b.AddMarkupContent(29, "⚠");
            b.CloseElement();
        }
        if (!string.IsNullOrEmpty(SatzKenndaten))
        {
            b.OpenElement(30, "span");
            b.AddAttribute(31, "class", "epos-zweispalten-satzkenndaten");
            b.AddContent(32, SatzKenndaten);
            b.CloseElement();
        }
        b.AddMarkupContent(33, "<span class=\"epos-leiste-fueller\"></span>");
        // The details hint only appears when there is no summary, since the summary itself shows
        // the details.
        if (SatzZusammenfassung == null)
        {
            b.OpenElement(34, "span");
            b.AddAttribute(35, "class", "epos-zweispalten-satzdetails");
            b.AddContent(36, Resource.AUSWAHL_SATZ_DETAILS);
            b.CloseElement();
        }
        b.CloseElement();

        // Extra header buttons are hidden while the overlay is open.
        if (SatzKopfKnoepfe != null && !_satzGross)
        {
            b.OpenElement(37, "span");
            b.AddAttribute(38, "class", "epos-zweispalten-satzkopfknoepfe");
            b.AddContent(39, SatzKopfKnoepfe);
            b.CloseElement();
        }

        // Exactly one of three tails follows: the record button bar, an edit button when a summary
        // is given, or an enlarge button.
        if (KnopfleisteAmSatzAktiv)
        {
            b.OpenElement(40, "span");
            b.AddAttribute(41, "class", "epos-zweispalten-satzknoepfe");
            b.AddAttribute(42, "role", "group");
            b.AddAttribute(43, "aria-label", Resource.AUSWAHL_SATZ_KNOEPFE);
            if (VergleichAmSatz)
            {
                // Two branches use separate sequence numbers, so switching between free and locked
                // replaces the button instead of patching it.
                if (VergleichFrei)
                {
                    b.OpenElement(44, "button");
                    b.AddAttribute(45, "type", "button");
                    b.AddAttribute(46, "class", "epos-knopf epos-knopf--vergleichen");
                    b.AddAttribute(47, "title", VergleichHinweis);
                    b.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichen));
                    b.AddContent(49, VergleichKnopftext);
                    b.CloseElement();
                }
                else
                {
                    // The locked button stays clickable with aria-disabled, so a click can report
                    // the reason through VergleichAbgelehnt.
                    b.OpenElement(50, "button");
                    b.AddAttribute(51, "type", "button");
                    b.AddAttribute(52, "class", "epos-knopf epos-knopf--vergleichen");
                    b.AddAttribute(53, "aria-disabled", "true");
                    b.AddAttribute(54, "title", VergleichSperrgrund);
                    b.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichGesperrt));
                    b.AddContent(56, VergleichKnopftext);
                    b.CloseElement();
                }
            }
            // The catalog footer content moves here in this layout, matching the skip in
            // KatalogteilAufbauen.
            b.AddContent(57, KatalogFuss);
            b.AddContent(58, KatalogFussRechts);
            b.CloseElement();
        }
        else if (SatzZusammenfassung != null)
        {
            // Edit button for summary mode; it either calls the parent's edit handler or opens the
            // overlay.
            b.OpenElement(59, "button");
            b.AddAttribute(60, "type", "button");
            b.AddAttribute(61, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-bearbeiten");
            b.AddAttribute(62, "title", SatzNurLesen ? Resource.AUSWAHL_SATZ_ANSEHEN_HINWEIS : Resource.AUSWAHL_SATZ_BEARBEITEN_HINWEIS);
            b.AddAttribute(63, "aria-label", Resource.AUSWAHL_SATZ_BEARBEITEN);
            // Disabled while the record kind has its default value or while the overlay is already
            // open.
            b.AddAttribute(64, "disabled", SatzArt == default || _satzGross);
            b.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSatzBearbeiten));
            b.AddMarkupContent(66, "<svg class=\"epos-zeilenstift-bild\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M11.3 1.6a1.5 1.5 0 0 1 2.1 0l1 1a1.5 1.5 0 0 1 0 2.1L5.6 13.5 1.8 14.2l.7-3.8z M10.2 2.7l3.1 3.1\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\" stroke-linejoin=\"round\"></path></svg>");
            b.OpenElement(67, "span");
            b.AddAttribute(68, "class", "epos-zweispalten-knopftext");
            b.AddContent(69, Resource.AUSWAHL_SATZ_BEARBEITEN);
            b.CloseElement();
            b.CloseElement();
        }
        else
        {
            b.OpenElement(70, "button");
            b.AddAttribute(71, "type", "button");
            b.AddAttribute(72, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-vergroessern");
            b.AddAttribute(73, "title", Resource.AUSWAHL_SATZ_VERGROESSERN_HINWEIS);
            b.AddAttribute(74, "aria-label", Resource.AUSWAHL_SATZ_VERGROESSERN);
            // Same lock rule as the edit button, for the enlarge button.
            b.AddAttribute(75, "disabled", SatzArt == default || _satzGross);
            b.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SatzUeberlagerungOeffnen));
            b.AddMarkupContent(77, "<span class=\"epos-zweispalten-pfeil\" aria-hidden=\"true\">⤢</span>");
            b.OpenElement(78, "span");
            b.AddAttribute(79, "class", "epos-zweispalten-knopftext");
            b.AddContent(80, Resource.AUSWAHL_SATZ_VERGROESSERN);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();

        if (SatzZusammenfassung != null)
        {
            b.OpenElement(81, "div");
            b.AddAttribute(82, "class", "epos-zweispalten-satz epos-zweispalten-satz--zusammenfassung");
            // The summary stays in the markup and is only hidden when the inline area is closed.
            b.AddAttribute(83, "hidden", !SatzflaecheOffen);
            if (SatzZusammenfassung.Count == 0)
            {
                b.OpenElement(84, "p");
                b.AddAttribute(85, "class", "epos-zweispalten-satzleer");
                b.AddContent(86, Resource.AUSWAHL_SATZ_LEER);
                b.CloseElement();
            }
            else
            {
                b.OpenElement(87, "dl");
                b.AddAttribute(88, "class", "epos-satzzusammenfassung");
                b.AddAttribute(89, "aria-label", Resource.AUSWAHL_SATZ_ZUSAMMENFASSUNG);
                foreach (var angabe in SatzZusammenfassung)
                {
                    b.OpenElement(90, "div");
                    b.AddAttribute(91, "class", "epos-satzzusammenfassung-angabe");
                    b.AddAttribute(92, "title", angabe.Beschriftung + ": " + angabe.Wert);
                    b.OpenElement(93, "dt");
                    b.AddContent(94, angabe.Beschriftung);
                    b.CloseElement();
                    b.OpenElement(95, "dd");
                    b.AddContent(96, angabe.Wert);
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.AddContent(97, SatzZusatz);
            b.CloseElement();
        }
        else
        {
            b.OpenElement(98, "div");
            b.AddAttribute(99, "class", "epos-zweispalten-satz");
            b.AddAttribute(100, "hidden", !SatzflaecheOffen);
            // Record content is left out inline while the overlay shows it, so it is never built
            // in two places at once.
            if (!_satzGross) b.AddContent(101, Satz);
            b.AddContent(102, SatzZusatz);
            b.CloseElement();
        }
        b.CloseElement();
    }

    private void SatzueberlagerungAufbauen(RenderTreeBuilder b)
    {
        // The overlay receives _satzGross as its open state, and its own close action runs the
        // same cancel path as the cancel button.
        b.OpenComponent<Ueberlagerung>(0);
        b.AddComponentParameter(1, "Offen", _satzGross);
        b.AddComponentParameter(2, "Titel", string.IsNullOrEmpty(SatzName) ? Resource.AUSWAHL_SATZ_LEER : SatzName);
        b.AddComponentParameter(3, "Zusatzklasse", "epos-ueberlagerung--satz");
        b.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create(this, SatzVerwerfenAsync));
        // In read-only or view mode closing only closes, so the label is "close" instead of
        // "cancel".
        b.AddComponentParameter(5, "SchliessenText", SatzNurLesen || SatzAnsicht ? Resource.SATZBEARB_SCHLIESSEN : Resource.ALLG_BTN_ABBRECHEN);
        // The fragments go in as attributes, in the same way as parameters, by name.
        b.AddAttribute(6, "Kopfzusatz", (RenderFragment)KopfzusatzAufbauen);
        b.AddAttribute(7, "Kopfnachsatz", (RenderFragment)KopfnachsatzAufbauen);
        b.AddAttribute(8, "KindInhalt", (RenderFragment)SatzkoerperAufbauen);
        b.CloseComponent();
    }

    private void KopfzusatzAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        b.AddContent(2, SatzMarke);
        b.CloseElement();
        if (!string.IsNullOrEmpty(SatzAbweichung))
        {
            b.OpenElement(3, "span");
            b.AddAttribute(4, "class", "epos-katalogabweichung");
            b.AddAttribute(5, "role", "img");
            b.AddAttribute(6, "title", SatzAbweichung);
            b.AddAttribute(7, "aria-label", SatzAbweichung);
            b.AddMarkupContent(8, "⚠");
            b.CloseElement();
        }
    }

    private void KopfnachsatzAufbauen(RenderTreeBuilder b)
    {
        // Nothing is rendered when there is no key data text.
        if (string.IsNullOrEmpty(SatzKenndaten)) return;
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-satzueberlagerung-kenndaten");
        b.AddAttribute(2, "title", SatzKenndaten);
        b.AddContent(3, SatzKenndaten);
        b.CloseElement();
    }

    private void SatzkoerperAufbauen(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-satzueberlagerung");
        b.OpenElement(2, "div");
        b.AddAttribute(3, "class", "epos-satzueberlagerung-koerper");
        // Record content is built only while the overlay is open, mirroring the inline check.
        if (_satzGross) b.AddContent(4, Satz);
        b.CloseElement();

        b.OpenElement(5, "div");
        b.AddAttribute(6, "class", "epos-leiste epos-satzueberlagerung-fuss");
        // The read-only note takes precedence, so an error text is not shown in read-only mode.
        if (SatzNurLesen)
        {
            b.OpenElement(7, "span");
            b.AddAttribute(8, "class", "epos-satzueberlagerung-hinweis");
            b.AddAttribute(9, "role", "note");
            b.AddContent(10, Resource.SATZBEARB_NUR_LESEN);
            b.AddContent(11, " ");
            b.AddContent(12, Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
            b.CloseElement();
        }
        else if (!string.IsNullOrEmpty(SatzFehler))
        {
            b.OpenElement(13, "span");
            b.AddAttribute(14, "class", "epos-satzueberlagerung-hinweis epos-status--fehler");
            b.AddAttribute(15, "role", "alert");
            b.AddContent(16, SatzFehler);
            b.CloseElement();
        }
        b.AddMarkupContent(17, "<span class=\"epos-leiste-fueller\"></span>");
        // Read-only and view mode get a single close button, and edit mode gets cancel plus OK;
        // all of them except OK run SatzVerwerfenAsync.
        if (SatzNurLesen || SatzAnsicht)
        {
            b.OpenElement(18, "button");
            b.AddAttribute(19, "type", "button");
            b.AddAttribute(20, "class", "epos-knopf epos-knopf--primaer epos-satzueberlagerung-schliessen");
            b.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SatzVerwerfenAsync));
            b.AddContent(22, Resource.SATZBEARB_SCHLIESSEN);
            b.CloseElement();
        }
        else
        {
            b.OpenElement(23, "button");
            b.AddAttribute(24, "type", "button");
            b.AddAttribute(25, "class", "epos-knopf epos-satzueberlagerung-abbrechen");
            b.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SatzVerwerfenAsync));
            b.AddContent(27, Resource.ALLG_BTN_ABBRECHEN);
            b.CloseElement();
            b.OpenElement(28, "button");
            b.AddAttribute(29, "type", "button");
            b.AddAttribute(30, "class", "epos-knopf epos-knopf--primaer epos-satzueberlagerung-ok");
            // OK is disabled while locked, and SatzUebernehmenAsync checks the same lock again.
            b.AddAttribute(31, "disabled", SatzUebernehmenGesperrt);
            b.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SatzUebernehmenAsync));
            b.AddContent(33, Resource.ALLG_BTN_OK);
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}
