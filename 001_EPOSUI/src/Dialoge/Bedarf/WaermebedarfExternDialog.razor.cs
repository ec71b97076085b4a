/*
 * Runs a two-column dialog for yearly heat or cooling load curves. The left column holds the
 * caller's project rows in Zeilen, which the dialog changes in place, and the right column holds
 * catalog rows read through Katalogzeilen. At most one record is open at a time: selecting a
 * project row clears the catalog row and the reverse, and each selection starts GrafikLaden, which
 * loads key figures and discards answers that arrive after the selection has changed. In cooling
 * mode, project rows are limited to the cooling channel, and the catalog can be filtered by each
 * row's usage tag. Adding, removing, importing, copying, deleting, locking, comparing and applying
 * or discarding the record overlay all work on this shared selection state. They report back
 * through Geaendert, EinheitGewaehlt and Geschlossen.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Wärmebedarfsdaten-Dialog — Jahresganglinien eines Wärme- oder Kühllastgangs. Geöffnet im
/// Projektzusammenhang, entweder auf den Kanal Kühlung festgelegt oder alle Kanäle anbietend.
/// Links stehen die Zeilen des Projekts, rechts der Katalog; dazu Import, Kopie unter neuem Namen,
/// Löschen, Schloss und Vergleich.
/// </summary>
public partial class WaermebedarfExternDialog
{
    /// <summary>
    /// Die Naht zur CSV-Ausgabe; kaskadiert, der Baustein holt sie sich selbst.
    /// </summary>
    private Ganglinienexport? _csvNaht;

    /// <summary>
    /// When true, cooling mode shows every catalog row instead of only the cold-capable ones. It
    /// has an effect only while VerwendungGefiltert holds, and it is switched by
    /// AlleLastgaengeGeschaltet.
    /// </summary>
    private bool _alleLastgaenge;
    /// <summary>
    /// Holds the usage tag picked in the record overlay but not yet written. Null means nothing has
    /// been picked. It is written to the catalog only in BeiSatzUebernommen and is cleared when the
    /// overlay opens, is discarded or is applied.
    /// </summary>
    private string? _verwendungArbeit;
    private ElementReference _wurzel;
    private Katalogfilterzeile? _katalogZeile;
    /// <summary>
    /// The open project row. It and _katalogZeile exclude each other: ProjektZeileWaehlen clears
    /// the catalog side and KatalogZeileWaehlen sets this to null, so SatzArt sees at most one of
    /// them.
    /// </summary>
    private WaermebedarfExternZeile? _gewaehlt;
    /// <summary>
    /// True while the delete confirmation is showing. BeiLoeschen sets it and LoeschenBeantwortet
    /// clears it. While it is set, BeiTaste does not close the dialog on Escape.
    /// </summary>
    private bool _loeschfrage;
    /// <summary>
    /// While true, copying, deleting and importing are refused (KopierenErlaubt, LoeschenErlaubt
    /// and the guard in BeiImportieren).
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// The import component. BeiImportieren does nothing until this reference exists, and its
    /// EtwasOffen state keeps Escape from closing the dialog.
    /// </summary>
    private GanglinienImportLauf? _import;
    private bool _kopieOffen;
    /// <summary>
    /// Key figures of the open curve. GrafikLaden and GrafikVerwerfen reset them to null, and they
    /// stay null until the matching answer arrives.
    /// </summary>
    private GanglinienKennzahlen? _kennzahlen;
    /// <summary>
    /// The current curve request. GrafikLaden compares this reference after its await to drop
    /// answers that belong to an older request.
    /// </summary>
    private GanglinienWahl? _wahl;
    private EPOS.UI.Bausteine.Katalogliste? _katalogliste;
    private Zweispaltenauswahl? _zweispalten;
    /// <summary>
    /// Snapshot of the project row taken when the overlay opens. BeiSatzVerworfen uses it to
    /// restore the row, and a successful apply clears it.
    /// </summary>
    private WaermebedarfExternStand? _stand;
    private Speichervermerk? _vermerkKopie;

    /// <summary>
    /// Created on first access and then cached by ??=, so every later access returns the same
    /// instance while CsvSpeichern is set. The result is null whenever no CSV callback is given.
    /// </summary>
    private Ganglinienexport? CsvNaht => CsvSpeichern == null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

    /// <summary>Schreibt die Ausgabe des offenen Bildes als CSV.</summary>
    [Parameter] public Func<WindowsFormsApplication1.Zeichnung.Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>Der Wärmebedarfsdaten-Katalog.</summary>
    [Parameter] public Func<Task<IReadOnlyList<Katalogfilterzeile>>>? Katalogzeilen { get; set; }

    /// <summary>Das Filterprofil.</summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Der merkbare Filterstand; ohne ihn ein frischer aus dem Profil.</summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Projektzeile aus einer Katalogzeile.</summary>
    [Parameter] public Func<string, WaermebedarfExternZeile?>? Aufnehmen { get; set; }

    /// <summary>Ob die Zeile in einem Projektgang gebunden wird.</summary>
    [Parameter] public Func<string, bool>? HatProjektzuordnung { get; set; }

    /// <summary>Löscht die Zeile aus dem Katalog.</summary>
    [Parameter] public Func<string, bool>? KatalogLoeschen { get; set; }

    /// <summary>Wählt eine Datei aus.</summary>
    [Parameter] public Func<string, Task<string?>>? DateiWaehlen { get; set; }

    /// <summary>Liest die Datei ein.</summary>
    [Parameter] public Func<string, SpeicherEngine.GanglinienRaster,
        GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>? Einlesen { get; set; }

    /// <summary>Liest nur zur Vorschau ein.</summary>
    [Parameter] public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>? Vorschau { get; set; }

    /// <summary>Legt die Katalogzeile unter neuem Namen an.</summary>
    [Parameter] public Func<string, string, Task<bool>>? Kopieren { get; set; }

    /// <summary>Die Kennzahlen eines Gangs.</summary>
    [Parameter] public Func<GanglinienWahl, Task<GanglinienKennzahlen?>>? Kennzahlen { get; set; }

    /// <summary>Das Bild des Gangs (Jahr oder sortiert).</summary>
    [Parameter] public Func<GanglinienWahl, bool, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? Bildauftrag { get; set; }

    /// <summary>
    /// Same as Bildauftrag, but it also receives the width and height that the chart box reports.
    /// GrafikbildMass passes them through.
    /// </summary>
    [Parameter] public Func<GanglinienWahl, bool, int, int, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? BildauftragMass { get; set; }

    /// <summary>Die in den Ganglinien benutzten Farben setzen und zurücksetzen.</summary>
    [Parameter] public Func<WindowsFormsApplication1.Zeichnung.Farbrolle, WindowsFormsApplication1.Zeichnung.Farbe, Task>? FarbeSetzen { get; set; }
    [Parameter] public Func<WindowsFormsApplication1.Zeichnung.Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

    /// <summary>Meldet die gewählte Anzeigeeinheit an den Aufrufer zurück.</summary>
    [Parameter] public Action<WindowsFormsApplication1.Energieeinheit>? EinheitGewaehlt { get; set; }

    /// <summary>Wird gemeldet, sobald an gehaltenen Werten gedreht wird.</summary>
    [Parameter] public Action? Geaendert { get; set; }

    /// <summary>Im Assistenten ohne eigene Schließ- und Speicherleiste.</summary>
    [Parameter] public bool Wizard { get; set; }

    /// <summary>
    /// Raised with true from BeiErgebnis, only after no cooling row has failing coverage. Raised
    /// with false from Abbrechen.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die Kühlungs-Ergänzungen, die an der Wärmebedarfszeile hängen.</summary>
    [Parameter] public KaelteVersorgungDaten? KaelteVersorgung { get; set; }

    /// <summary>Wie der Dialog geöffnet wurde — er zeigt nur das, was der Auftrag sagt.</summary>
    [Parameter] public WaermebedarfExternModus Modus { get; set; }

    /// <summary>Trägt die Verwendung am Lastgang ein; <c>false</c>, wo nicht geschrieben werden darf.</summary>
    [Parameter] public Func<string, string, bool>? VerwendungSetzen { get; set; }

    /// <summary>
    /// Reads the row's usage text and returns it only if the schema accepts it and it is not empty.
    /// Missing, empty or unknown values all come back as null, which the rest of the code treats as
    /// "untagged".
    /// </summary>
    private static string? VerwendungVon(Katalogfilterzeile? zeile) =>
        zeile?.Text("LASTGANG_VERWENDUNG_WERT") is { } wert && LastgangVerwendungSchema.Zulaessig(wert) && wert.Length > 0
            ? wert : null;

    /// <summary>
    /// Looks at all loaded catalog rows, not just the visible ones. If none is tagged, cooling mode
    /// does not filter at all, so an untagged catalog still shows every row.
    /// </summary>
    private bool KatalogGekennzeichnet => _katalogAlle.Any(z => VerwendungVon(z) != null);

    /// <summary>Ob der Kühlungsauftrag nach Kälte gefiltert zeigt — nur, wo Lastgänge gekennzeichnet sind.</summary>
    private bool VerwendungGefiltert =>
        Modus == WaermebedarfExternModus.NurKuehlung && KatalogGekennzeichnet;

    /// <summary>Die sichtbaren Katalogzeilen.</summary>
    private IReadOnlyList<Katalogfilterzeile> KatalogGezeigt() =>
        VerwendungGefiltert && !_alleLastgaenge
            ? _katalogAlle.Where(z => LastgangVerwendungSchema.FuerKaelte(VerwendungVon(z))).ToList()
            : _katalogAlle;

    /// <summary>Ob der Katalog gerade nur Kältelastgänge zeigt.</summary>
    public bool KatalogNurKaelte => VerwendungGefiltert && !_alleLastgaenge;

    /// <summary>
    /// Turning the "all load curves" switch rebuilds the visible catalog and its selection right
    /// away, without reloading from the source.
    /// </summary>
    private void AlleLastgaengeGeschaltet(bool alle)
    {
        _alleLastgaenge = alle;
        KatalogAuswahlAnwenden();
    }

    /// <summary>Rechnet die Anzeige aus der Sicht und der Auswahl neu.</summary>
    private void KatalogAuswahlAnwenden()
    {
        // Rebuilds the view from the full list in _katalogAlle. Bereinigen then drops checked keys
        // that are no longer visible, and _katalogKaestchen mirrors the remaining checks for the
        // list.
        _katalog = KatalogGezeigt();
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
        _katalogKaestchen = _katalogWahl.Gewaehlte.ToList();

        // If the open catalog row is filtered out of the new view, the catalog selection and its
        // chart are dropped, so no hidden row stays open.
        if (_katalogZeile is not null && !_katalog.Contains(_katalogZeile))
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            GrafikVerwerfen();
        }
    }

    /// <summary>Die Verwendungsarten des Feldes, nach ihrer Nummer.</summary>
    private IReadOnlyList<(int Index, string Wert)> Verwendungseintraege =>
        Verwendungen.Select((v, i) => (i, v.Text)).ToList();

    /// <summary>Die Kennzeichnung der Anzeige: die gewählte, sonst die der Katalogzeile.</summary>
    private int? Verwendungsindex
    {
        get
        {
            // The pending choice wins. Otherwise the catalog row's stored tag is mapped through
            // Bedeutung. The result is the index of the entry whose value matches, or null if no
            // entry in Verwendungen matches.
            string? aktuell = _verwendungArbeit ?? LastgangVerwendungSchema.Bedeutung(VerwendungVon(_katalogZeile));
            for (int i = 0; i < Verwendungen.Count; i++)
                if (Verwendungen[i].Wert == aktuell) return i;
            return null;
        }
    }

    /// <summary>Merkt sich die neue Kennzeichnung — angewandt erst mit dem Satz.</summary>
    private void VerwendungWaehlen(int? index)
    {
        // A null or out-of-range index keeps the previous pending choice. The overlay error is
        // cleared in every case.
        if (index is { } i && i >= 0 && i < Verwendungen.Count)
            _verwendungArbeit = Verwendungen[i].Wert;
        _ueberlagerungFehler = "";
    }

    /// <summary>Die im Satz angezeigte Kennzeichnung — für den Austausch mit dem Aufrufer.</summary>
    public string? VerwendungImSatz =>
        Verwendungsindex is { } i ? Verwendungen[i].Wert : null;

    /// <summary>
    /// Redet im Kühlungsauftrag von der Kühlung; wo der Aufrufer einen eigenen Text gibt, bleibt er.
    /// </summary>
    private void KuehltexteAnwenden()
    {
        // In the other modes, caller texts and heat defaults stay as they are.
        if (Modus != WaermebedarfExternModus.NurKuehlung) return;

        // Replaces a text only while it still equals the heat default, so a caller-supplied text
        // survives. Applying it twice changes nothing: a text already switched to the cooling
        // variant either differs from the heat default and stays, or equals it and maps to itself.
        static string K(string gegeben, string waerme, string kaelte) => gegeben == waerme ? kaelte : gegeben;

        LabelKatalog = K(LabelKatalog, MyResource.Resource.WBX_LBL_KATALOG, MyResource.Resource.WBX_LBL_KATALOG_KAELTE);
        KopieTitelText = K(KopieTitelText, MyResource.Resource.WBX_TITEL_KOPIE, MyResource.Resource.WBX_TITEL_KOPIE_KAELTE);
        VorlageGeloescht = K(VorlageGeloescht, MyResource.Resource.WBX_MSG_GELOESCHT, MyResource.Resource.WBX_MSG_GELOESCHT_KAELTE);
        VorlageKopiert = K(VorlageKopiert, MyResource.Resource.WBX_MSG_KOPIERT, MyResource.Resource.WBX_MSG_KOPIERT_KAELTE);
        TextNameVergeben = K(TextNameVergeben, MyResource.Resource.WBX_MSG_NAME_VERGEBEN, MyResource.Resource.WBX_MSG_NAME_VERGEBEN_KAELTE);
        TextSchreibgeschuetzt = K(TextSchreibgeschuetzt, MyResource.Resource.WBAD_MSG_SCHREIBGESCHUETZT, MyResource.Resource.WBAD_MSG_SCHREIBGESCHUETZT_KAELTE);
        FormatHinweisLangText = K(FormatHinweisLangText, MyResource.Resource.WBX_HINWEIS_FORMAT, MyResource.Resource.WBX_HINWEIS_FORMAT_KAELTE);
        // The heat default here is a literal, not a resource. It matches the initializer of
        // HilfeKurztextBerechnung, so only the unchanged default is switched.
        HilfeKurztextBerechnung = K(HilfeKurztextBerechnung, "Berechnungsweg: Wärmebedarf", MyResource.Resource.WBX_HILFE_BERECHNUNG_KAELTE);
        Bildtext = K(Bildtext, MyResource.Resource.CHART_TITEL_WAERMELAST_JAHRESGANGLINIE, MyResource.Resource.CHART_TITEL_KAELTELAST_JAHRESGANGLINIE);
        // Compared against the literal default of TitelText. A caller who passes the same literal
        // gets the cooling title as well.
        TitelText = K(TitelText, "Wärmebedarf Extern", MyResource.Resource.WBX_TITEL_KAELTE);
        // Compared against the literal default of KopfbandText, with the same rule as the other
        // texts.
        KopfbandText = K(KopfbandText, "Wärmebedarfsdaten (Ganglinien)", MyResource.Resource.WBX_KOPFBAND_KAELTE);
    }

    /// <summary>Der Stromträger eines neuen Gangs.</summary>
    [Parameter] public int ProjektStromtraeger { get; set; }

    /// <summary>Die gezeigten Zeilen. Kühlungsauftrag: nur der Kühlkanal.</summary>
    private IEnumerable<WaermebedarfExternZeile> SichtbareZeilen =>
        Modus == WaermebedarfExternModus.NurKuehlung ? Zeilen.Where(IstKuehlzeile) : Zeilen;

    /// <summary>
    /// The comparison ignores case, so the default channel key "KUEHLUNG" set by KanalWaehlen and
    /// the literal "Kuehlung" written by BeiHinzu both count as cooling.
    /// </summary>
    private static bool IstKuehlzeile(WaermebedarfExternZeile z) =>
        string.Equals(z.Kanal, "Kuehlung", StringComparison.OrdinalIgnoreCase);

    /// <summary>Ob die Deckung am Satz hängt — nur an einer Projektzeile im Kühlkanal.</summary>
    public bool DeckungSichtbar => SatzArt == Satzmarke.Projektsatz && IstKuehlkanal;

    /// <summary>Die erste Kühlungszeile, deren Deckung die Prüfung nicht besteht.</summary>
    public WaermebedarfExternZeile? UnzulaessigeDeckung() =>
        Zeilen.FirstOrDefault(z => IstKuehlzeile(z) && z.Deckung?.Pruefgrund() != null);

    /// <summary>Ob die gewählte Zeile im Kühlkanal liegt — der Kältespeicher und die Art der Kälte
    /// hängen an ihr.</summary>
    public bool IstKuehlkanal =>
        _gewaehlt is not null && string.Equals(_gewaehlt.Kanal, "Kuehlung", StringComparison.OrdinalIgnoreCase);

    /// <summary>Die Zeile, die der Satz hält.</summary>
    public WaermebedarfExternZeile? Gewaehlt => _gewaehlt;

    /// <summary>Der Name der Katalogzeile im Satz.</summary>
    public string? Katalogname => _katalogZeile?.Bezeichner;

    /// <summary>Die sichtbaren Katalogzeilen.</summary>
    public IReadOnlyList<Katalogfilterzeile> Katalogliste => _katalog;

    /// <summary>Der Stand der Filterzeile, im Aufrufer merkbar.</summary>
    public Katalogfilterstand Filterstand => _filterstand;

    /// <summary>Die Meldung, die der Dialog gerade anzeigt.</summary>
    public string Meldung => _meldung;

    /// <summary>Die Kennzahlen des offenen Gangs.</summary>
    public GanglinienKennzahlen? Grafikkennzahlen => _kennzahlen;

    /// <summary>Die Anfrage zum Bild des offenen Gangs.</summary>
    public GanglinienWahl? Grafikwahl => _wahl;

    /// <summary>Der Text der Löschfrage.</summary>
    private string Loeschfrage => string.Format(MeldungLoeschfrage, Katalogname ?? "");

    /// <summary>
    /// Import needs both the file picker and the reader. Without either one, BeiImportieren returns
    /// at its first check.
    /// </summary>
    private bool ImportMoeglich => DateiWaehlen is not null && Einlesen is not null;

    /// <summary>Ob der Kopierknopf auftritt — nur wo der Aufrufer ein Kopieren hat.</summary>
    private bool KopierenMoeglich => Kopieren is not null;

    /// <summary>
    /// Copying works on the open catalog row only; checked rows are not used here.
    /// </summary>
    private bool KopierenErlaubt => _katalogZeile is not null && !_laeuft;

    /// <summary>
    /// KatalogZiele takes the checked keys looked up in the visible list _katalog, or else the open
    /// catalog row. Checked keys whose rows are hidden are therefore not counted.
    /// </summary>
    private bool LoeschenErlaubt => KatalogZiele().Count > 0 && !_laeuft;

    /// <summary>Der Grund für ein gesperrtes „Löschen" — die gewählten Zeilen sind alle geschützt.</summary>
    private string? LoeschenGrund
    {
        get
        {
            var ziele = KatalogZiele();
            // A reason is shown only when every target is protected. A mix of protected and free
            // rows gives null, and BeiLoeschen then asks about the free ones.
            return ziele.Count > 0 && ziele.All(z => z.Geschuetzt) ? TextSchreibgeschuetzt : null;
        }
    }

    /// <summary>Die Auswahl auf der Projektseite.</summary>
    public Bereichswahl ProjektWahl => _projektWahl;

    /// <summary>Die Auswahl auf der Katalogseite.</summary>
    public Bereichswahl KatalogWahl => _katalogWahl;

    /// <summary>
    /// False until the two-column component has rendered and its reference is set.
    /// </summary>
    public bool SatzUeberlagerungOffen => _zweispalten?.SatzUeberlagerungOffen ?? false;

    /// <summary>Ein fester Schlüssel je Projektzeile, nach ihrer Identität vergeben.</summary>
    private string Projektschluessel(WaermebedarfExternZeile z)
    {
        // Keys are tied to object identity (see the reference comparer on _projektschluessel), so
        // they stay stable across renders even if two rows look alike. Entries are never removed
        // here. For example, rows get "p1" and "p2", and after p1 is removed, the next new row
        // gets "p3".
        if (!_projektschluessel.TryGetValue(z, out string? schluessel))
        {
            schluessel = "p" + (_projektschluessel.Count + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
            _projektschluessel[z] = schluessel;
        }
        return schluessel;
    }

    /// <summary>
    /// Covers the visible rows only, so in cooling mode the keys of non-cooling rows are not
    /// offered to the selection.
    /// </summary>
    private IReadOnlyList<string> ProjektSchluessel() => SichtbareZeilen.Select(Projektschluessel).ToList();

    /// <summary>
    /// Prefers the rows the list component actually displays after its own filtering, and falls
    /// back to _katalog before that component exists.
    /// </summary>
    private IReadOnlyList<string> KatalogSichtbar() =>
        (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>
    /// Die Projektzeilen des Auftrags — sind welche angekreuzt, alle angekreuzten; sonst die gezeigte.
    /// </summary>
    private List<WaermebedarfExternZeile> ProjektZiele() =>
        _projektWahl.Anzahl > 0
            ? SichtbareZeilen.Where(z => _projektWahl.IstGewaehlt(Projektschluessel(z))).ToList()
            : _gewaehlt is not null ? [_gewaehlt] : [];

    /// <summary>Die Katalogzeilen des Auftrags — sind welche angekreuzt, alle angekreuzten; sonst die gezeigte.</summary>
    private List<Katalogfilterzeile> KatalogZiele() =>
        _katalogWahl.Anzahl > 0
            ? _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s)).OfType<Katalogfilterzeile>().ToList()
            : _katalogZeile is not null ? [_katalogZeile] : [];

    /// <summary>
    /// Clicking the row that is already open does nothing, so the key figures are not fetched
    /// again.
    /// </summary>
    private Task ProjektZeileKlick(WaermebedarfExternZeile zeile) =>
        ReferenceEquals(_gewaehlt, zeile) ? Task.CompletedTask : ProjektZeileWaehlen(zeile);

    /// <summary>
    /// Keyboard navigation is handled by the two-column component, which reports the chosen key
    /// back through BeiProjektTastenwahl.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e) =>
        _zweispalten?.ProjektTasteAsync(e.Key) ?? Task.CompletedTask;

    /// <summary>Wählt die Projektzeile zum gemeldeten Schlüssel.</summary>
    private Task BeiProjektTastenwahl(string schluessel)
    {
        // Maps the reported key back to a visible row. A key with no such row is ignored.
        var zeile = SichtbareZeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        return zeile is null ? Task.CompletedTask : ProjektZeileKlick(zeile);
    }

    /// <summary>Am Projektsatz sind die Katalogaktionen gesperrt.</summary>
    private string? KatalogSperrgrund => SatzArt == Satzmarke.Projektsatz
        ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

    private Task BeiKatalogBearbeiten()
    {
        // The edit button acts on the open catalog row. Without one, it does nothing.
        return _katalogZeile is null ? Task.CompletedTask : BeiKatalogStift(_katalogZeile);
    }

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    /// <summary>Nimmt die angekreuzten Katalogzeilen auf.</summary>
    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        // The display list and the selection model are set together so that the checkboxes and
        // KatalogZiele agree.
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    /// <summary>Hebt alle Kreuze im Katalog auf.</summary>
    private void KatalogKaestchenLeeren()
    {
        // Called after adding and after a delete that removed at least one row, so stale checks
        // cannot target rows that were taken or deleted.
        _katalogWahl.Leeren();
        _katalogKaestchen = [];
    }

    private async Task BeiProjektStift(WaermebedarfExternZeile zeile)
    {
        // The row is opened first, so the overlay that opens next shows this row and its key
        // figures.
        if (!ReferenceEquals(_gewaehlt, zeile)) await ProjektZeileWaehlen(zeile);
        if (_zweispalten is not null) await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // The comparison uses the name, matching how _katalogGewaehlt is kept.
        if (_katalogGewaehlt != zeile.Bezeichner) await KatalogZeileWaehlen(zeile.Bezeichner);
        if (_zweispalten is not null) await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Index des Kanals der gewählten Zeile; sonst der erste.</summary>
    private int? Kanalindex
    {
        get
        {
            // Never returns null. With no row open, or with a channel not listed in Kanaele, it
            // returns 0, so the first channel is shown.
            if (_gewaehlt is null) return 0;
            for (int i = 0; i < Kanaele.Count; i++)
                if (string.Equals(Kanaele[i].Schluessel, _gewaehlt.Kanal, StringComparison.OrdinalIgnoreCase))
                    return i;
            return 0;
        }
    }

    private IReadOnlyList<(int Index, string Wert)> Kanaleintraege
    {
        get
        {
            // Pairs each channel's position with its text for the dropdown. KanalWaehlen later
            // maps the position back to the key.
            var eintraege = new List<(int Index, string Wert)>();
            for (int i = 0; i < Kanaele.Count; i++) eintraege.Add((i, Kanaele[i].Text));
            return eintraege;
        }
    }

    protected override void OnParametersSet()
    {
        // Copies the column heading into the filter texts on every parameter update, so a changed
        // SpalteWahl takes effect.
        Filtertexte.SpalteWahl = SpalteWahl;
        // Runs after parameters are set, so the comparisons in KuehltexteAnwenden see the caller's
        // texts.
        KuehltexteAnwenden();
    }

    protected override void OnInitialized()
    {
        // Uses a caller-supplied filter state if there is one. Otherwise it asks the registry for
        // the profile's key, or for "ZEITREIHE_" followed by the enum name Ganglinie when no
        // profile is given.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? $"ZEITREIHE_{Zeitreihenart.Ganglinie}");
        // Starts on the first visible row (the first cooling row in cooling mode). If there is
        // none, it stays null and no chart is loaded after the first render.
        _gewaehlt = SichtbareZeilen.FirstOrDefault();

        // The option sources are passed as method groups and are read only when the mask asks, so
        // they always reflect the current Kanaele, KaelteArten, Kaeltespeicher and Stromtraeger.
        // The current row is also read through a getter.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_Waermebedarf", () => _gewaehlt, KiHaken(),
            ("kanal", Kanalwahleintraege), ("kaelte_art", KaelteArtwahleintraege), ("kaeltespeicher", Kaeltespeicherwahleintraege),
            ("kuehltraeger", Traegerwahleintraege));
    }

    /// <summary>
    /// Channel options use the key as value and the display text as label.
    /// </summary>
    private System.Collections.Generic.IReadOnlyList<KiKern.KiWahleintrag> Kanalwahleintraege() =>
        KiMaskenanmeldung.Eintraege(Kanaele, k => k.Schluessel, k => k.Text);

    /// <summary>
    /// Carrier options use the numeric id as value.
    /// </summary>
    private System.Collections.Generic.IReadOnlyList<KiKern.KiWahleintrag> Traegerwahleintraege() =>
        KiMaskenanmeldung.Eintraege(Stromtraeger, t => t.Id, t => t.Bezeichner);

    /// <summary>
    /// Cold-kind options use the stored value such as "RAUM" or "PROZESS".
    /// </summary>
    private System.Collections.Generic.IReadOnlyList<KiKern.KiWahleintrag> KaelteArtwahleintraege() =>
        KiMaskenanmeldung.Eintraege(KaelteArten, k => k.Wert, k => k.Text);

    /// <summary>
    /// Storage options use the numeric id, matching what KaeltespeicherWaehlen stores.
    /// </summary>
    private System.Collections.Generic.IReadOnlyList<KiKern.KiWahleintrag> Kaeltespeicherwahleintraege() =>
        KiMaskenanmeldung.Eintraege(Kaeltespeicher, k => k.Id, k => k.Bezeichner);

    /// <summary>Zeichnet den Dialog neu, sobald die Maskenanmeldung es verlangt.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => { _ = InvokeAsync(StateHasChanged); }
    };

    /// <summary>
    /// Releases the mask registration made in OnInitialized, so it no longer calls back into this
    /// component.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag makes this block run once even if firstRender were reported more than once.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // The catalog is loaded only after the first render, so the dialog appears before the
        // catalog source answers.
        await KatalogLaden();
        // The initially open project row gets its key figures once the catalog has loaded.
        if (_gewaehlt is not null) await GrafikLaden(WahlZu(_gewaehlt));
        // Focus moves to the dialog's root element without scrolling, so key presses reach the
        // dialog.
        await _wurzel.FocusAsync(true);
        // State changed after rendering does not trigger a new render by itself, so one is
        // requested here.
        StateHasChanged();
    }

    /// <summary>Lädt den Katalog.</summary>
    public async Task KatalogLaden()
    {
        // Cached deviation information is dropped on every reload, even when no catalog source is
        // set.
        _abweichung.Vergessen();

        // Without a catalog source, the loaded lists keep their previous contents.
        if (Katalogzeilen is null) return;

        (_katalogAlle, _listeFehler) = await Katalogladung.LesenAsync(Katalogzeilen, TitelText);
        // The visible view is derived from the freshly read full list under the current usage
        // filter.
        _katalog = KatalogGezeigt();
        // Usage is stamped from all project rows, including those hidden in cooling mode.
        VerwendungStempeln();
        // Checks on keys that vanished with the reload or the filter are dropped.
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
        _katalogKaestchen = _katalogWahl.Gewaehlte.ToList();

        if (_katalogZeile is null) return;

        // The open row is looked up again by name in the new view. If it was deleted, renamed or
        // filtered out, the selection and chart are dropped.
        _katalogZeile = _katalog.FirstOrDefault(z => z.Bezeichner == _katalogGewaehlt);
        if (_katalogZeile is null)
        {
            _katalogGewaehlt = "";
            GrafikVerwerfen();
        }
    }

    /// <summary>
    /// Vermerkt am Katalog, welche Zeilen im Projekt benutzt werden.
    /// </summary>
    private void VerwendungStempeln()
    {
        Katalogverwendung.Stempeln(_katalogAlle, Zeilen.Select(z => z.Bezeichner));
    }

    /// <summary>
    /// Opening a project row closes the catalog side, so exactly one record is open afterwards.
    /// </summary>
    private Task ProjektZeileWaehlen(WaermebedarfExternZeile zeile)
    {
        _gewaehlt = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        // WahlZu passes IdGanglinie only when IdZ is positive, and 0 otherwise. For example, IdZ 0
        // with IdGanglinie 17 gives a request for curve 0 under the row's name.
        return GrafikLaden(WahlZu(zeile));
    }

    private Task KatalogZeileWaehlen(string bezeichner)
    {
        // Only visible catalog rows can be opened. An unknown name leaves the state unchanged.
        var zeile = _katalog.FirstOrDefault(z => z.Bezeichner == bezeichner);
        if (zeile is null) return Task.CompletedTask;

        _katalogZeile = zeile;
        _katalogGewaehlt = zeile.Bezeichner;
        _gewaehlt = null;
        _meldung = "";
        // A catalog request is marked as coming from the catalog and carries the catalog row's own
        // id.
        return GrafikLaden(new GanglinienWahl(true, zeile.Id, zeile.Bezeichner));
    }

    /// <summary>Die Anfrage eines Projektgangs.</summary>
    private GanglinienWahl WahlZu(WaermebedarfExternZeile zeile) =>
        new(false, zeile.IdZ > 0 ? zeile.IdGanglinie : 0, zeile.Bezeichner);

    private async Task GrafikLaden(GanglinienWahl wahl)
    {
        // The request is stored before awaiting, so a later call or GrafikVerwerfen replaces it
        // and the check below notices.
        _wahl = wahl;
        _kennzahlen = null;
        // Errors from the previous record are cleared, so they are not shown next to the new one.
        _satzFehler = "";

        // Without a key figure callback, the chart request stays set, but the figures remain null.
        if (Kennzahlen is null) return;

        var (kennzahlen, fehler) = await Katalogladung.SatzAsync(() => Kennzahlen(wahl), wahl.Bezeichner);
        // Drops an answer that arrives after the selection changed. For example, if row A is
        // clicked and then row B, and A's figures arrive late, they are discarded. Each request is
        // a new object, so even reopening the same row counts as a new request.
        if (!ReferenceEquals(_wahl, wahl)) return;
        (_kennzahlen, _satzFehler) = (kennzahlen, fehler);
    }

    /// <summary>
    /// Der offene Gang ist weg — das Bild wird freigegeben.
    /// </summary>
    private void GrafikVerwerfen()
    {
        // Clearing the request also makes any answer still in flight fail the reference check in
        // GrafikLaden.
        _wahl = null;
        _kennzahlen = null;
    }

    /// <summary>
    /// Der Satz an diesem Dialog: die gewählte Projektzeile, sonst die Katalogzeile.
    /// </summary>
    private Satzmarke SatzArt => _gewaehlt is not null ? Satzmarke.Projektsatz
                            : _katalogZeile is not null ? Satzmarke.Katalogsatz
                            : Satzmarke.Keiner;

    /// <summary>
    /// The name follows SatzArt, so the project row's name wins whenever one is open.
    /// </summary>
    private string? SatzName => SatzArt == Satzmarke.Projektsatz ? _gewaehlt?.Bezeichner : _katalogZeile?.Bezeichner;

    /// <summary>Der Name des offenen Gangs.</summary>
    private string GewaehlterName => _wahl?.Bezeichner ?? "";

    /// <summary>
    /// Der Schlüssel des Bildes — Herkunft, Ganglinie und Name.
    /// </summary>
    private string Grafikschluessel =>
        _wahl is null ? "" : $"{(_wahl.AusKatalog ? "K" : "P")}|{_wahl.GanglinieId}|{_wahl.Bezeichner}";

    /// <summary>Das Zeichenmodell zu Jahr oder Jahresdauer (<c>sortiert</c>) — wird erst im Lauf geholt.</summary>
    private Func<bool, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? Grafikbild =>
        Bildauftrag is not null && _wahl is not null ? sortiert => Bildauftrag(_wahl, sortiert) : null;

    /// <summary>Das Bild in der von der Box gemeldeten Größe.</summary>
    private Func<bool, int, int, WindowsFormsApplication1.Zeichnung.Zeichenmodell>? GrafikbildMass =>
        BildauftragMass is not null && _wahl is not null
            ? (sortiert, breite, hoehe) => BildauftragMass(_wahl, sortiert, breite, hoehe) : null;

    private int? KaelteArtindex
    {
        get
        {
            // Like Kanalindex, it returns 0 when no row is open or the stored kind is unknown, so
            // the first kind is shown.
            if (_gewaehlt is null) return 0;
            for (int i = 0; i < KaelteArten.Count; i++)
                if (string.Equals(KaelteArten[i].Wert, _gewaehlt.KaelteArt, StringComparison.OrdinalIgnoreCase))
                    return i;
            return 0;
        }
    }

    /// <summary>Die Arten der Kälte als Einträge.</summary>
    private IReadOnlyList<(int Index, string Wert)> KaelteArteintraege =>
        KaelteArten.Select((a, i) => (i, a.Text)).ToList();

    /// <summary>Setzt die Art der Kälte; außerhalb der Prozesskälte fällt die Speicherbindung weg.</summary>
    private void KaelteArtWaehlen(int? index)
    {
        // Ignores a missing row, a null choice or an index outside KaelteArten.
        if (_gewaehlt is null || index is null) return;
        if (index.Value < 0 || index.Value >= KaelteArten.Count) return;
        _gewaehlt.KaelteArt = KaelteArten[index.Value].Wert;
        // Any kind other than "PROZESS" (ignoring case) clears the storage binding, because
        // KaeltespeicherSichtbar then hides the selector.
        if (!string.Equals(_gewaehlt.KaelteArt, "PROZESS", StringComparison.OrdinalIgnoreCase))
            _gewaehlt.IdKaeltespeicher = null;
        Geaendert?.Invoke();
    }

    /// <summary>
    /// The storage selector shows only for a cooling-channel row whose cold kind is process cold.
    /// </summary>
    private bool KaeltespeicherSichtbar =>
        IstKuehlkanal && _gewaehlt is not null
        && string.Equals(_gewaehlt.KaelteArt, "PROZESS", StringComparison.OrdinalIgnoreCase);

    /// <summary>Die Bindung an einen Kältespeicher; 0 und weniger heißt „kein Speicher".</summary>
    private void KaeltespeicherWaehlen(int? id)
    {
        // The check repeats the visibility rule, so a binding cannot be set on a row that does not
        // show the selector.
        if (_gewaehlt is null || !KaeltespeicherSichtbar) return;
        // Positive ids are kept, and 0 or negative ids become null. For example, −1 becomes null,
        // meaning no storage.
        var neu = id is > 0 ? id : null;
        // Nothing is reported when the binding does not actually change.
        if (_gewaehlt.IdKaeltespeicher == neu) return;
        _gewaehlt.IdKaeltespeicher = neu;
        Geaendert?.Invoke();
    }

    private void KanalWaehlen(int? index)
    {
        if (_gewaehlt is null || index is null) return;
        if (index.Value < 0 || index.Value >= Kanaele.Count) return;
        // The key comes from Kanaele, so with the default list a cooling choice stores "KUEHLUNG",
        // which IstKuehlzeile still recognises.
        _gewaehlt.Kanal = Kanaele[index.Value].Schluessel;
        // Im Kühlkanal trägt die Zeile ihre Deckung (ohne eine die Vorgabe), in den übrigen keine.
        _gewaehlt.Deckung = IstKuehlzeile(_gewaehlt) ? _gewaehlt.Deckung ?? new DeckungsartDaten() : null;
        // Reported after the channel and coverage are both updated.
        Geaendert?.Invoke();
    }

    private async Task BeiHinzu()
    {
        // Without a way to turn catalog rows into project rows, adding does nothing.
        if (Aufnehmen is null) return;

        // Targets are the checked visible catalog rows, or the open catalog row when nothing is
        // checked.
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;

        WaermebedarfExternZeile? neu = null;
        foreach (var k in ziele)
        {
            // A null result skips that row silently, and the other targets are still added.
            var zeile = Aufnehmen(k.Bezeichner);
            if (zeile is null) continue;

            // Im Kühlungsauftrag landet jede übernommene Zeile im Kühlkanal.
            if (Modus == WaermebedarfExternModus.NurKuehlung) zeile.Kanal = "Kuehlung";

            // Rows are appended to the caller's list itself, so the caller sees them without a
            // copy.
            Zeilen.Add(zeile);
            // The last row actually added becomes the one opened below.
            neu = zeile;
        }
        // If every target returned null, no selection, message or change notice follows.
        if (neu is null) return;

        _meldung = "";
        // Collects names of targets tagged exactly "WAERME", counted over all targets including
        // any that Aufnehmen rejected. Each name is put in German quotes for the hint.
        List<string> waerme = Modus == WaermebedarfExternModus.NurKuehlung
            ? ziele.Where(k => VerwendungVon(k) == "WAERME")
                .Select(k => "„" + k.Bezeichner + "“").ToList()
            : [];
        // Checks are cleared only if there were any; otherwise the open catalog row was the only
        // target.
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
        // Opening the new row also closes the catalog record and starts its chart load.
        await ProjektZeileWaehlen(neu);
        // The hint is shown after the selection change, because _meldung was cleared just before.
        if (waerme.Count > 0)
            Melden(string.Format(MyResource.Resource.Culture, HinweisWaermeUebernommen, string.Join(", ", waerme)),
                   WarnStufe.Hinweis);
        // Reported once for the whole batch.
        Geaendert?.Invoke();
    }

    /// <summary>Aus der Liste nehmen, Katalog unverändert.</summary>
    private async Task BeiEntfernen()
    {
        // Targets are the checked visible project rows, or the open row when nothing is checked.
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;

        // Rows leave only the caller's list; the catalog is untouched.
        foreach (var z in ziele) Zeilen.Remove(z);
        // Checks are cleared because their rows are gone.
        _projektWahl.Leeren();
        // The selection moves to the first visible row left, or to null.
        _gewaehlt = SichtbareZeilen.FirstOrDefault();
        _meldung = "";

        // With nothing left, the chart is dropped instead of loaded.
        if (_gewaehlt is null) GrafikVerwerfen();
        else await GrafikLaden(WahlZu(_gewaehlt));

        // Reported once after all removals.
        Geaendert?.Invoke();
    }

    private async Task BeiImportieren()
    {
        // Refuses when a reader is missing, a run is in progress or the import component is not
        // yet there.
        if (!ImportMoeglich || _laeuft || _import is null) return;

        _meldung = "";
        // The null-forgiving call is covered by ImportMoeglich, which checked DateiWaehlen.
        var datei = await DateiWaehlen!(Dateifilter);
        // A cancelled picker returns null or empty, and the import ends quietly.
        if (string.IsNullOrEmpty(datei)) return;

        // Imports always use an hourly grid here.
        var erg = await _import.Starten(datei, SpeicherEngine.GanglinienRaster.Stuendlich);
        // A null result ends without a message.
        if (erg is null) return;

        // The run's message is shown whatever the outcome, with a level derived from the result.
        if (!string.IsNullOrEmpty(erg.Meldung))
            Melden(erg.Meldung, GanglinienImportLauf.StufeZu(erg));

        // Only a successful import reloads and tags.
        if (erg.Ausgang != ImportAusgang.Erfolg) return;

        // The reload makes the imported row visible and updates the stamps.
        await KatalogLaden();

        // Ein Import im Kühlungsauftrag wird als Kältelastgang gekennzeichnet.
        if (Modus == WaermebedarfExternModus.NurKuehlung && VerwendungSetzen is not null && erg.Bezeichner.Length > 0)
        {
            // The search covers all rows, because an untagged new row may be hidden by the cooling
            // filter.
            var neu = _katalogAlle.FirstOrDefault(z => z.Bezeichner == erg.Bezeichner);
            // Tags only rows that are not already cold-capable, and reloads again only if the
            // write returned true, so the new tag shows.
            if (neu is not null && !LastgangVerwendungSchema.FuerKaelte(VerwendungVon(neu))
                && VerwendungSetzen(erg.Bezeichner, LastgangVerwendungSchema.Vorgabe(true)))
                await KatalogLaden();
        }
    }

    private void BeiLoeschen()
    {
        // Repeats the button rule, so a call while blocked or without targets does nothing.
        if (!LoeschenErlaubt) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;

        // With one target, a project assignment is checked before protection, so an assigned
        // protected row reports the assignment.
        if (ziele.Count == 1)
        {
            var ziel = ziele[0];

            // Die Projektzuordnung wird vor dem Schreibschutz geprüft.
            if (HatProjektzuordnung is not null && HatProjektzuordnung(ziel.Bezeichner))
            {
                Melden(MeldungZuordnung, WarnStufe.Warnung);
                return;
            }
            if (ziel.Geschuetzt)
            {
                Melden(TextSchreibgeschuetzt, WarnStufe.Warnung);
                return;
            }
            // The single target goes to the confirmation with no skip notes.
            _loeschziele = ziele; _loeschGesperrt = []; _loeschZugeordnet = [];
        }
        else
        {
            // Protected rows are set aside first.
            _loeschGesperrt = ziele.Where(z => z.Geschuetzt).ToList();
            // Assigned rows are taken only from the unprotected ones, so each row lands in exactly
            // one group.
            _loeschZugeordnet = ziele.Where(z => !z.Geschuetzt && HatProjektzuordnung is not null && HatProjektzuordnung(z.Bezeichner)).ToList();
            // The rest are asked about. For example, with A protected, B assigned and C free, the
            // question names C, and the skip notes name A and B.
            _loeschziele = ziele.Except(_loeschGesperrt).Except(_loeschZugeordnet).ToList();
            if (_loeschziele.Count == 0)
            {
                // When nothing is left, the assignment message wins if any row was assigned.
                Melden(_loeschZugeordnet.Count > 0 ? MeldungZuordnung : TextSchreibgeschuetzt, WarnStufe.Warnung);
                return;
            }
        }

        _meldung = "";
        // Deleting waits for LoeschenBeantwortet.
        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // Several targets use the plural question with quoted names. One target uses
            // MeldungLoeschfrage, falling back to the open row's name and then to an empty name.
            string f = _loeschziele.Count > 1
                ? string.Format(MyResource.Resource.Culture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                                _loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")))
                : string.Format(MeldungLoeschfrage, _loeschziele.FirstOrDefault()?.Bezeichner ?? Katalogname ?? "");
            // Protected rows that were set aside are listed as skipped.
            if (_loeschGesperrt.Count > 0)
                f += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                                         string.Join(", ", _loeschGesperrt.Select(z => "„" + z.Bezeichner + "“")));
            // Assigned rows that were set aside are listed as skipped as well.
            if (_loeschZugeordnet.Count > 0)
                f += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.GANGL_UEBERSPRUNGEN_ZUGEORDNET,
                                         string.Join(", ", _loeschZugeordnet.Select(z => "„" + z.Bezeichner + "“")));
            return f;
        }
    }

    private async Task LoeschenBeantwortet(bool? antwort)
    {
        // The question and its targets are reset before anything else, so a second answer finds no
        // targets.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = [];
        // Anything but a clear yes, a missing delete callback or an empty list ends here.
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0) return;

        var geloescht = new List<string>();
        string fehler = "";
        foreach (var z in ziele)
        {
            // Each row is deleted separately. The first failure's reason is kept, or the
            // protection text if the reason is empty.
            if (Katalogladung.Loeschen(() => KatalogLoeschen!(z.Bezeichner), z.Bezeichner, out string grund)) geloescht.Add(z.Bezeichner);
            else if (fehler.Length == 0) fehler = grund.Length > 0 ? grund : TextSchreibgeschuetzt;
        }
        // If the open catalog row was deleted, it is closed together with its chart.
        if (geloescht.Contains(_katalogGewaehlt))
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            GrafikVerwerfen();
        }
        // Checks are cleared only when at least one row was deleted.
        if (geloescht.Count > 0) KatalogKaestchenLeeren();
        // The reload shows the catalog without the deleted rows.
        await KatalogLaden();

        // If any deletion failed, only the warning is shown, even when other rows were deleted.
        if (fehler.Length > 0) Melden(fehler, WarnStufe.Warnung);
        else Melden(string.Format(VorlageGeloescht, string.Join(", ", geloescht)), WarnStufe.Erfolg);
    }

    private void BeiSpeichernUnter()
    {
        // Copying needs an open catalog row and no run in progress.
        if (!KopierenErlaubt || _katalogZeile is null) return;
        _meldung = "";
        // The suggested name is the source name plus KopieZusatz.
        _kopieVorschlag = _katalogZeile.Bezeichner + KopieZusatz;
        _kopieOffen = true;
    }

    /// <summary>
    /// Prüft, ob der Name schon im Katalog vergeben ist; die Leere hält <c>OkNurMitText</c> draußen.
    /// </summary>
    private string? KopieNamePruefen(string name)
    {
        // The name check is exact and case-sensitive, and covers all catalog rows, hidden ones included.
        return _katalogAlle.Any(z => string.Equals(z.Bezeichner, name, StringComparison.Ordinal))
            ? string.Format(TextNameVergeben, name) : null;
    }

    /// <summary>Legt die Kopie unter dem gewählten Namen an und meldet das Ergebnis.</summary>
    private async Task KopieFertig(string? name)
    {
        // The dialog closes first. A cancel (null) or a blank name ends without a message.
        _kopieOffen = false;
        if (string.IsNullOrWhiteSpace(name) || Kopieren is null || _katalogZeile is null) return;

        // The source name is taken before any await, because the reload may change the open row.
        string quelle = _katalogZeile.Bezeichner;
        string grund = "";
        // On failure, the reason is captured through the callback and shown below.
        bool ok = await Katalogladung.SchreibenAsync(() => Kopieren(quelle, name), name,
            g => { grund = g; return false; });
        // The catalog is reloaded whether or not the copy succeeded.
        await KatalogLaden();
        // Success names the source and the new name. Failure shows the captured reason or
        // TextKopieFehler.
        Melden(ok ? string.Format(VorlageKopiert, quelle, name) : grund.Length > 0 ? grund : TextKopieFehler,
               ok ? WarnStufe.Erfolg : WarnStufe.Fehler);
        // The note on the "save as" button is updated only on success and cleared on failure.
        if (ok) _vermerkKopie?.Gespeichert(); else _vermerkKopie?.Leeren();
    }

    /// <summary>
    /// The unit picked in the chart box wins over the caller's Einheit.
    /// </summary>
    private Energieeinheit Anzeigeeinheit => _einheitGewaehlt ?? Einheit;

    /// <summary>
    /// Ein geschützter Katalogsatz ist nur zu lesen.
    /// </summary>
    public bool SatzNurLesen => SatzArt == Satzmarke.Katalogsatz && (_katalogZeile?.Geschuetzt ?? false);
    public string UeberlagerungFehler => _ueberlagerungFehler;

    /// <summary>
    /// Merkt sich beim Öffnen des Satzes den Stand der Zeile, damit ein Verwerfen ihn zurücksetzen kann.
    /// </summary>
    private void BeiSatzVergroessert()
    {
        // Opening the overlay starts without an error.
        _ueberlagerungFehler = "";
        // Only a project row gets a snapshot; catalog records have nothing to restore.
        _stand = _gewaehlt is not null ? WaermebedarfExternStand.Merken(_gewaehlt) : null;
        // Any pending tag from an earlier opening is dropped.
        _verwendungArbeit = null;
    }

    private async Task BeiSatzUebernommen()
    {
        // Eine Kühlungszeile mit unzulässiger Deckung hält den Satz offen.
        if (_gewaehlt is { } zeile)
        {
            // A cooling row with failing coverage cannot be applied.
            if (IstKuehlzeile(zeile) && (zeile.Deckung?.Pruefgrund() is not null))
            {
                _ueberlagerungFehler = MeldungDeckungOhneEer;
                // The overlay stays open and shows the error.
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }

        // Die Kennzeichnung wird erst mit dem Satz geschrieben.
        string? verwendung = _verwendungArbeit;
        // The pending tag is cleared before the write, so even a failed write does not keep it for
        // the next opening.
        _verwendungArbeit = null;
        // Writes only for a catalog record that is not read-only, when a tag was picked and it
        // differs from the current meaning of the row's stored tag.
        if (SatzArt == Satzmarke.Katalogsatz && _katalogZeile is not null && verwendung is not null && !SatzNurLesen
            && VerwendungSetzen is not null
            && verwendung != LastgangVerwendungSchema.Bedeutung(VerwendungVon(_katalogZeile)))
        {
            string name = _katalogZeile.Bezeichner;
            string grund = "";
            // The synchronous callback is wrapped in a task so it goes through the same error
            // handling as other writes.
            bool ok = await Katalogladung.SchreibenAsync(() => Task.FromResult(VerwendungSetzen(name, verwendung)),
                name, g => { grund = g; return false; });
            // The reload shows the new tag.
            await KatalogLaden();
            // On failure, the snapshot stays and Geaendert is not raised.
            if (!ok) { Melden(grund.Length > 0 ? grund : TextKopieFehler, WarnStufe.Fehler); return; }
        }

        _ueberlagerungFehler = "";
        _stand = null;
        // Clears the message only if it is an error, so hints and successes remain.
        if (_meldungStufe == WarnStufe.Fehler) _meldung = "";
        // Reported after each successful apply, even when nothing was written.
        Geaendert?.Invoke();
    }

    /// <summary>
    /// Setzt die Zeile auf den Stand beim Öffnen des Satzes zurück; gespeichert wird nichts.
    /// </summary>
    private void BeiSatzVerworfen()
    {
        _ueberlagerungFehler = "";
        _verwendungArbeit = null;
        // Restoring needs both a snapshot and a project row. A catalog record has nothing to
        // restore.
        if (_stand is not null && _gewaehlt is not null)
        {
            _stand.Zuruecksetzen(_gewaehlt);
            Geaendert?.Invoke();
        }
        // The snapshot is used once.
        _stand = null;
    }

    /// <summary>
    /// Any edit in the overlay hides the previous error.
    /// </summary>
    private void BeiFeldGeaendert() => _ueberlagerungFehler = "";

    /// <summary>
    /// Die Zusammenfassung des Satzes: Kanal, an einem Kühlzweig die Kälteart, die Kennzahlen und
    /// an einem Kühlzweig die Deckung.
    /// </summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        // Builds the record summary as label and value pairs in display order.
        var z = new List<Satzangabe>();

        if (_gewaehlt is { } zeile)
        {
            // The channel line appears only when all channels are offered.
            if (Modus == WaermebedarfExternModus.AlleKanaele)
                z.Add(new Satzangabe(Beschriftung(KanalBezeichnung),
                    Kanaele.ElementAtOrDefault(Kanalindex ?? 0).Text ?? ""));

            // The cold kind line appears only for cooling rows.
            if (IstKuehlzeile(zeile))
            {
                z.Add(new Satzangabe(Beschriftung(KaelteArtBezeichnung),
                    KaelteArten.ElementAtOrDefault(KaelteArtindex ?? 0).Text ?? ""));
            }
        }

        // Key figure lines appear only after the figures have loaded for the current request.
        if (_kennzahlen is { } k)
        {
            z.Add(new Satzangabe(Beschriftung(LabelJahresarbeit), Jahresarbeitstext(k)));
            // Full-load hours appear only when they were computed.
            if (k.VollbenutzungsstundenH is { } v)
                z.Add(new Satzangabe(Beschriftung(LabelVollbenutzung), Satzangaben.Zahl(v,EinheitStunden)));
        }

        // The coverage group appears only for cooling rows.
        if (_gewaehlt is { } zk && IstKuehlzeile(zk)) z.Add(new Satzangabe(MyResource.Resource.DECK_GRUPPE, _gewaehlt.Deckung.Zusammenfassung()));

        return z;
    }

    /// <summary>
    /// Trims spaces and trailing colons and treats null as empty. For example, "Kanal :" becomes
    /// "Kanal".
    /// </summary>
    private static string Beschriftung(string text) => (text ?? "").Trim().TrimEnd(':').TrimEnd();
    /// <summary>
    /// Annual energy is kept in MWh, converted to the display unit, formatted, and followed by the
    /// unit text.
    /// </summary>
    private string Jahresarbeitstext(GanglinienKennzahlen k) => Anzeigeeinheit.FormatiereJahreswert(Anzeigeeinheit.AusMWh(k.JahresarbeitMwh)) + " " + Anzeigeeinheit.Text;

    /// <summary>
    /// Übernimmt die in der Box gewählte Einheit und meldet sie dem Aufrufer.
    /// </summary>
    private void BeiEinheitGewaehlt(Energieeinheit einheit)
    {
        // The choice is kept for Anzeigeeinheit and Jahresarbeitstext.
        _einheitGewaehlt = einheit;

        // The caller is told so that it can remember the unit.
        EinheitGewaehlt?.Invoke(einheit);
    }

    /// <summary>Der Vermerk am Knopf „Speichern unter".</summary>
    public string KopieVermerk => _vermerkKopie?.Vermerk ?? "";

    /// <summary>Wie viele Zeilen der Vergleich hätte — auf der Seite des Satzes.</summary>
    private int VergleichsZahl => SatzArt == Satzmarke.Projektsatz ? ProjektZiele().Count : KatalogZiele().Count;

    private async Task BeiVergleichen()
    {
        // Comparing needs the list component, which shows the result.
        if (_katalogliste is null) return;

        // A catalog record, or no record at all, compares catalog targets through the list
        // component, which needs at least two keys.
        if (SatzArt != Satzmarke.Projektsatz)
        {
            var ziele = KatalogZiele();
            if (ziele.Count >= 2) _katalogliste.Vergleichen(ziele.Select(z => z.Schluessel).ToList());
            return;
        }

        // Each project target's figures are fetched one after another.
        var saetze = new List<(string, IReadOnlyList<(string, string)>)>();
        foreach (var z in ProjektZiele())
        {
            GanglinienKennzahlen? k = null;
            if (Kennzahlen is not null)
            {
                (k, string fehler) = await Katalogladung.SatzAsync(() => Kennzahlen(WahlZu(z)), z.Bezeichner);
                // The first failed fetch aborts the whole comparison with a warning.
                if (fehler.Length > 0)
                {
                    Melden(fehler, WarnStufe.Warnung);
                    return;
                }
            }
            saetze.Add((z.Bezeichner, Vergleichswerte(z, k)));
        }
        // Fewer than two project targets give no comparison.
        if (saetze.Count >= 2) _katalogliste.VergleichenWerte(saetze);
    }

    /// <summary>Die Werte einer Projektzeile für den Vergleich.</summary>
    private IReadOnlyList<(string, string)> Vergleichswerte(WaermebedarfExternZeile z, GanglinienKennzahlen? k)
    {
        var werte = new List<(string, string)>();
        // For a channel not in the list, FirstOrDefault yields a default tuple whose Text is null,
        // so the first channel's text is used, or an empty string if the list is empty.
        string kanal = Kanaele.FirstOrDefault(e => string.Equals(e.Schluessel, z.Kanal, StringComparison.OrdinalIgnoreCase)).Text
                       ?? Kanaele.FirstOrDefault().Text ?? "";
        werte.Add((Beschriftung(KanalBezeichnung), kanal));
        bool kuehl = IstKuehlzeile(z);
        if (kuehl)
            werte.Add((Beschriftung(KaelteArtBezeichnung),
                KaelteArten.FirstOrDefault(a => string.Equals(a.Wert, z.KaelteArt, StringComparison.OrdinalIgnoreCase)).Text
                ?? KaelteArten.FirstOrDefault().Text ?? ""));
        // A missing figure set gives empty values, so every row keeps the same list of labels.
        werte.Add((Beschriftung(LabelJahresarbeit), k is null ? "" : Jahresarbeitstext(k)));
        werte.Add((Beschriftung(LabelSpitze), k is null ? "" : Satzangaben.Zahl(k.SpitzeKw, EinheitKw)));
        werte.Add((Beschriftung(LabelVollbenutzung), k?.VollbenutzungsstundenH is { } v ? Satzangaben.Zahl(v, EinheitStunden) : ""));
        // Coverage appears only for cooling rows and is empty otherwise.
        werte.Add((MyResource.Resource.DECK_GRUPPE, kuehl ? z.Deckung.Zusammenfassung() : ""));
        return werte;
    }

    /// <summary>Die Wege, auf denen Abweichungen vom Katalog erkannt und erneuert werden.</summary>
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    private Katalogabweichungsmerker Abw
    {
        get
        {
            // Sets the current parameter on every access, so a changed parameter is picked up.
            _abweichung.Wege = KatalogabweichungWege;
            return _abweichung;
        }
    }

    /// <summary>
    /// The curve id follows the same IdZ rule as WahlZu.
    /// </summary>
    private string? SatzAbweichungstext =>
        _gewaehlt is null ? null : Abw.Hinweis(_gewaehlt.IdZ > 0 ? _gewaehlt.IdGanglinie : 0);

    private async Task BeiKatalogErneuern()
    {
        if (_gewaehlt is null) return;
        // Renews from the catalog, then reloads the figures whether or not that worked.
        bool ok = Abw.Erneuern(_gewaehlt.IdZ > 0 ? _gewaehlt.IdGanglinie : 0);
        await GrafikLaden(WahlZu(_gewaehlt));
        Melden(ok ? MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER,
               ok ? WarnStufe.Hinweis : WarnStufe.Warnung);
    }

    /// <summary>Zeigt eine Meldung; bei offenem Satz erscheinen Warnungen und Fehler auch dort.</summary>
    private void Melden(string text, WarnStufe stufe)
    {
        // Null text becomes empty.
        _meldung = text ?? "";
        _meldungStufe = stufe;
        // Warnings and errors are also shown inside an open overlay; hints and successes are not.
        if (SatzUeberlagerungOffen && stufe is WarnStufe.Warnung or WarnStufe.Fehler)
            _ueberlagerungFehler = _meldung;
    }

    private async Task BeiErgebnis(bool ok)
    {
        // On OK, the first cooling row with failing coverage blocks closing, whether or not it is
        // visible.
        if (ok && UnzulaessigeDeckung() is { } zeile)
        {
            // Opens that row only if it is not already open and is visible.
            if (!ReferenceEquals(_gewaehlt, zeile) && SichtbareZeilen.Contains(zeile)) await ProjektZeileWaehlen(zeile);
            Melden(MeldungDeckungOhneEer, WarnStufe.Fehler);
            return;
        }
        // Reached for a cancel, or for OK when all coverage passes.
        await Geschlossen.InvokeAsync(ok);
    }

    private Task Abbrechen() => Geschlossen.InvokeAsync(false);

    /// <summary>Escape schließt den Dialog, solange nichts darüber offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while the lock question is open.
        if (e.Key != "Escape" || (_katalogschloss?.FrageOffen ?? false)) return Task.CompletedTask;
        // Escape is also ignored while the delete question, copy dialog, overlay or import is
        // open.
        if (_loeschfrage || _kopieOffen || (_zweispalten?.SatzUeberlagerungOffen ?? false) || (_import?.EtwasOffen ?? false))
            return Task.CompletedTask;
        // In the wizard, Escape never closes.
        return Wizard ? Task.CompletedTask : Abbrechen();
    }

    /// <summary>
    /// Suggested name for the copy dialog; set by BeiSpeichernUnter.
    /// </summary>
    private string? _kopieVorschlag = "";
    private string _meldung = "";
    /// <summary>
    /// Level of the current message. BeiSatzUebernommen checks it to clear errors only.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Project checkbox selection, keyed by Projektschluessel.
    /// </summary>
    private readonly Bereichswahl _projektWahl = new();
    /// <summary>
    /// Catalog checkbox selection, keyed by Katalogfilterzeile.Schluessel.
    /// </summary>
    private readonly Bereichswahl _katalogWahl = new();
    private IReadOnlyList<string> _katalogKaestchen = [];
    private string _listeFehler = "";
    private string _satzFehler = "";
    /// <summary>
    /// Rows about to be deleted once the question is answered.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = [];
    /// <summary>
    /// Protected rows named as skipped in the delete question.
    /// </summary>
    private List<Katalogfilterzeile> _loeschGesperrt = [];
    /// <summary>
    /// Assigned rows named as skipped in the delete question.
    /// </summary>
    private List<Katalogfilterzeile> _loeschZugeordnet = [];

    /// <summary>
    /// Compares by reference, so each row object keeps its own key.
    /// </summary>
    private readonly Dictionary<WaermebedarfExternZeile, string> _projektschluessel = new(ReferenceEqualityComparer.Instance);
    private string _ueberlagerungFehler = "";
    /// <summary>
    /// Always read through Abw, which sets the current ways first.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();
    private EPOS.UI.Bausteine.Katalogschloss? _katalogschloss;

    /// <summary>Der Weg, über den das Schloss einer Katalogzeile geschaltet wird.</summary>
    [Parameter] public Schlossweg? Schloss { get; set; }
    /// <summary>
    /// Exposes the lock component's open question to the caller.
    /// </summary>
    public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;

    /// <summary>
    /// The reload shows the changed protection state before the status message.
    /// </summary>
    private async Task BeiSchlossGeschaltet(string status)
    {
        await KatalogLaden();
        Melden(status ?? "", WarnStufe.Hinweis);
    }

    /// <summary>
    /// A refusal is shown as a warning.
    /// </summary>
    private void BeiSchlossAbgelehnt(string grund) => Melden(grund ?? "", WarnStufe.Warnung);

    /// <summary>Die Werte des Steckbriefs.</summary>
    internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen
    {
        get
        {
            // Every value here comes from the open project row; with only a catalog record open,
            // the channel, cold kind and coverage are null.
            var z = _gewaehlt;
            (string Kanal, string Text)? kanal = z is not null && Modus == WaermebedarfExternModus.AlleKanaele
                ? (KanalBezeichnung, Kanaele.ElementAtOrDefault(Kanalindex ?? 0).Text ?? "")
                : null;
            (string Art, string Text)? kaelte = z is not null && IstKuehlzeile(z)
                ? (KaelteArtBezeichnung, KaelteArten.ElementAtOrDefault(KaelteArtindex ?? 0).Text ?? "")
                : null;

            // Die Deckung gehört nur zur Zeile im Kühlkanal.
            string? deckung = z is not null && IstKuehlzeile(z)
                ? z.Deckung.Zusammenfassung() : null;

            // Name, figures and labels are handed to WaermebedarfExternSteckbrief, which builds
            // the rows.
            return WaermebedarfExternSteckbrief.Zeilen(
                SatzName ?? "", z is not null, kanal, kaelte,
                (LabelJahresarbeit, _kennzahlen is not null ? Jahresarbeitstext(_kennzahlen) : null),
                _kennzahlen, (LabelVollbenutzung, EinheitStunden), deckung, SteckbriefTexte);
        }
    }

    /// <summary>
    /// The caller's list, which adding and removing change in place.
    /// </summary>
    [Parameter] public List<WaermebedarfExternZeile> Zeilen { get; set; } = new List<WaermebedarfExternZeile>();

    /// <summary>Die Texte der Filterzeile.</summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>Die Einheit, in der die Ganglinie gezeigt wird.</summary>
    [Parameter] public Energieeinheit Einheit { get; set; } = Energieeinheit.MWh;

    /// <summary>
    /// KuehltexteAnwenden compares against this literal.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "Wärmebedarf Extern";

    /// <summary>
    /// KuehltexteAnwenden compares against this literal.
    /// </summary>
    [Parameter] public string KopfbandText { get; set; } = "Wärmebedarfsdaten (Ganglinien)";

    [Parameter] public string LabelProjektliste { get; set; } = "Ausgewählt im Projekt";

    [Parameter] public string LabelKatalog { get; set; } = MyResource.Resource.WBX_LBL_KATALOG;

    [Parameter] public string KanalBezeichnung { get; set; } = "Kanal";

    [Parameter] public string SpalteWahl { get; set; } = "Wahl";

    [Parameter] public string SpalteName { get; set; } = "Name";

    [Parameter] public string BtnHinzuText { get; set; } = MyResource.Resource.AUSWAHL_BTN_UEBERNEHMEN;

    [Parameter] public string BtnEntfernenText { get; set; } = MyResource.Resource.AUSWAHL_BTN_ENTFERNEN;

    [Parameter] public string BtnBearbeitenText { get; set; } = MyResource.Resource.STROMGL_BTN_BEARBEITEN;

    [Parameter] public string BtnLoeschenText { get; set; } = MyResource.Resource.STROMGL_BTN_LOESCHEN;

    [Parameter] public string BtnImportierenText { get; set; } = MyResource.Resource.STROMGL_BTN_IMPORTIEREN;

    [Parameter] public string BtnSpeichernUnterText { get; set; } = MyResource.Resource.STROMGL_BTN_SPEICHERN_UNTER;

    [Parameter] public string OkText { get; set; } = "OK";

    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter] public string JaText { get; set; } = "Ja";

    [Parameter] public string NeinText { get; set; } = "Nein";

    [Parameter] public string Dateifilter { get; set; } = MyResource.Resource.WBAD_DATEIFILTER;

    /// <summary>Formathinweis am Importknopf.</summary>
    [Parameter] public string FormatHinweisText { get; set; } = MyResource.Resource.WBX_HINWEIS_FORMAT_KURZ;

    [Parameter] public string FormatHinweisLangText { get; set; } = MyResource.Resource.WBX_HINWEIS_FORMAT;

    [Parameter] public string LabelJahresarbeit { get; set; } = MyResource.Resource.STROMGL_LBL_JAHRESARBEIT;

    [Parameter] public string LabelSpitze { get; set; } = MyResource.Resource.STROMGL_LBL_SPITZE;

    [Parameter] public string LabelVollbenutzung { get; set; } = MyResource.Resource.GEBB_LBL_VOLLBENUTZUNG;

    [Parameter] public string LabelSortiert { get; set; } = MyResource.Resource.SIM_CHK_SORTIERT;

    [Parameter] public string LabelEinheit { get; set; } = MyResource.Resource.ALLG_LBL_EINHEIT;

    [Parameter] public string EinheitKw { get; set; } = "kW";

    [Parameter] public string EinheitStunden { get; set; } = MyResource.Resource.GEBB_EINHEIT_STUNDEN;

    /// <summary>Der Titel des Bildes.</summary>
    [Parameter] public string Bildtext { get; set; } = MyResource.Resource.CHART_TITEL_WAERMELAST_JAHRESGANGLINIE;

    /// <summary>Der Text, wenn kein Bild vorliegt.</summary>
    [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";

    [Parameter] public string MeldungZuordnung { get; set; } = "Es existiert eine Projektzuordnung, Löschen nicht möglich!";

    /// <summary>
    /// {0} is replaced by a row name in Loeschfrage and LoeschfrageText.
    /// </summary>
    [Parameter] public string MeldungLoeschfrage { get; set; } = "Soll {0} wirklich gelöscht werden ?";

    [Parameter] public string VorlageGeloescht { get; set; } = MyResource.Resource.WBX_MSG_GELOESCHT;

    [Parameter] public string TextSchreibgeschuetzt { get; set; } = MyResource.Resource.WBAD_MSG_SCHREIBGESCHUETZT;

    [Parameter] public string KopieTitelText { get; set; } = MyResource.Resource.WBX_TITEL_KOPIE;

    [Parameter] public string KopieFrageText { get; set; } = MyResource.Resource.STROMGL_FRAGE_KOPIE;

    [Parameter] public string KopieZusatz { get; set; } = MyResource.Resource.STROMGL_KOPIE_ZUSATZ;

    [Parameter] public string TextNameVergeben { get; set; } = MyResource.Resource.WBX_MSG_NAME_VERGEBEN;

    [Parameter] public string TextNameLeer { get; set; } = MyResource.Resource.STROMGL_MSG_NAME_LEER;

    [Parameter] public string VorlageKopiert { get; set; } = MyResource.Resource.WBX_MSG_KOPIERT;

    [Parameter] public string TextKopieFehler { get; set; } = MyResource.Resource.STROMGL_MSG_KOPIE_FEHLER;

    /// <summary>Die Kanäle einer Wärmebedarfszeile.</summary>
    [Parameter] public IReadOnlyList<(string Schluessel, string Text)> Kanaele { get; set; } =
    [
        ("HEIZUNG", "Heizung"), ("BRAUCHWASSER", "Brauchwasser"),
        ("PROZESS", "Prozesswärme"), ("KUEHLUNG", "Kühlung"),
    ];

    /// <summary>Der Hinweis am Kühlungskanal.</summary>
    [Parameter] public string HinweisKanalKuehlung { get; set; } = MyResource.Resource.WBX_HRL_KANAL_KUEHLUNG;

    /// <summary>Die Bezeichnung der Kälteart.</summary>
    [Parameter] public string KaelteArtBezeichnung { get; set; } = MyResource.Resource.KAELTE_ART_LABEL;

    /// <summary>Der Hinweis an der Kälteart.</summary>
    [Parameter] public string HinweisKaelteArt { get; set; } = MyResource.Resource.KAELTE_ART_HINWEIS;

    /// <summary>Die Kältespeicher des Projekts.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichner)> Kaeltespeicher { get; set; } = Array.Empty<(int, string)>();

    [Parameter] public string KaeltespeicherBezeichnung { get; set; } = MyResource.Resource.KAELTE_SPEICHERBINDUNG_LABEL;

    [Parameter] public string HinweisKaeltespeicher { get; set; } = MyResource.Resource.KAELTE_SPEICHERBINDUNG_HINWEIS;

    /// <summary>Der Platzhalter der Speicherbindung, wenn Speicher vorhanden sind.</summary>
    [Parameter] public string PlatzhalterKaeltespeicher { get; set; } = MyResource.Resource.KAELTE_SPEICHERBINDUNG_ALLGEMEIN;

    /// <summary>Der Platzhalter der Speicherbindung, wenn kein Speicher vorhanden ist.</summary>
    [Parameter] public string PlatzhalterKeinKaeltespeicher { get; set; } = MyResource.Resource.KAELTE_SPEICHERBINDUNG_KEINER;

    /// <summary>Die Arten der Kälte.</summary>
    [Parameter] public IReadOnlyList<(string Wert, string Text)> KaelteArten { get; set; } =
    [
        ("RAUM", MyResource.Resource.KAELTE_ART_RAUM),
        ("PROZESS", MyResource.Resource.KAELTE_ART_PROZESS),
    ];

    /// <summary>Die Verwendungen eines Lastgangs: Wärme, Kälte oder beides.</summary>
    [Parameter] public IReadOnlyList<(string Wert, string Text)> Verwendungen { get; set; } =
    [
        ("WAERME", MyResource.Resource.LGV_WAERME),
        ("KAELTE", MyResource.Resource.LGV_KAELTE),
        ("BEIDE", MyResource.Resource.LGV_BEIDE),
    ];

    /// <summary>
    /// Label of the switch that sets _alleLastgaenge.
    /// </summary>
    [Parameter] public string TextAlleLastgaenge { get; set; } = MyResource.Resource.WBX_CHK_ALLE_LASTGAENGE;

    [Parameter] public string HinweisAlleLastgaenge { get; set; } = MyResource.Resource.WBX_CHK_ALLE_LASTGAENGE_HINWEIS;

    /// <summary>
    /// {0} is replaced by quoted heat-tagged names in BeiHinzu.
    /// </summary>
    [Parameter] public string HinweisWaermeUebernommen { get; set; } = MyResource.Resource.WBX_HINWEIS_WAERME_UEBERNOMMEN;

    [Parameter] public string LabelVerwendung { get; set; } = MyResource.Resource.LGV_LBL_VERWENDUNG;

    [Parameter] public string HinweisVerwendung { get; set; } = MyResource.Resource.LGV_HRL_VERWENDUNG;

    /// <summary>
    /// Full catalog as last read. Filters and name checks start from here.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalogAlle = Array.Empty<Katalogfilterzeile>();

    [Parameter] public IReadOnlyList<(int Id, string Bezeichner)> Stromtraeger { get; set; } = Array.Empty<(int, string)>();

    [Parameter] public string HinweisKaelteExtern { get; set; } = MyResource.Resource.WBX_HRL_KAELTE_EXTERN;

    [Parameter] public string MeldungDeckungOhneEer { get; set; } = MyResource.Resource.DECK_MSG_OHNE_EER;

    /// <summary>Der Hilfeschlüssel des Dialogs.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Waermebedarf.btn_Help";

    /// <summary>Der Hilfeschlüssel zum Berechnungsweg.</summary>
    [Parameter] public string HilfeSchluesselBerechnung { get; set; } = "Form_Waermebedarf.Berechnung";
    [Parameter] public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg: Wärmebedarf";

    /// <summary>Der Hilfeschlüssel am Formathinweis des Imports.</summary>
    [Parameter] public string HilfeSchluesselImport { get; set; } = "Form_Waermebedarf.btn_Help_Import";

    /// <summary>
    /// Guards the one-time load in OnAfterRenderAsync.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// Visible catalog rows. Selection and delete targets look up rows here.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Replaced in OnInitialized; exposed through Filterstand.
    /// </summary>
    private Katalogfilterstand _filterstand = new();

    /// <summary>Der Name der gewählten Katalogzeile.</summary>
    private string _katalogGewaehlt = "";
    /// <summary>
    /// Null until a unit is picked in the chart box.
    /// </summary>
    private Energieeinheit? _einheitGewaehlt;

    [Parameter] public WaermebedarfExternSteckbriefTexte SteckbriefTexte { get; set; } = new();

    /// <summary>
    /// Set in OnInitialized, released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
}
