/*
 * Code-behind of a Blazor dialog for choosing PV generation curves. It shows the project's rows
 * (Zeilen) beside a catalog list provided by the page component _seite. Selecting a row in either
 * list fills the name, description and key-figure fields through Kennwerte and starts a graph load
 * in _grafik; each selection method sets one of _projektZeile or _katalogZeile and clears the
 * other, which SatzArt reads. BeiHinzu and BeiEntfernen change Zeilen through the Aufnehmen and
 * Entfernen delegates, and BeiErgebnis runs Speichern before raising Geschlossen. OnInitialized
 * registers the dialog with KiMaskenanmeldung through lazily built read and write delegates, and
 * Dispose releases that registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Erzeuger
{
  public partial class PvGanglinieDialog
  {
    /// <summary>
    /// Backing field for CsvNaht; it stays null until CsvNaht is first read with a CsvSpeichern
    /// delegate present.
    /// </summary>
    private EPOS.UI.Bausteine.Ganglinienexport _csvNaht;
    /// <summary>
    /// Root element; it receives focus once, after the first render.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Catalog page component; null until rendered, so Katalog, KatalogZiele and Importzustand each
    /// fall back when it is missing.
    /// </summary>
    private EPOS.UI.Bausteine.GanglinieKatalogseite _seite;
    /// <summary>
    /// Two-column selection component; it handles project-list keys and the record overlay, and its
    /// null case is checked everywhere it is used.
    /// </summary>
    private EPOS.UI.Bausteine.Zweispaltenauswahl _zweispalten;
    /// <summary>
    /// Registration with the assistant mask service, created in OnInitialized and released in
    /// Dispose.
    /// </summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung _kiMaske;

    /// <summary>
    /// Passed to Geschlossen when the dialog is closed by the cross or Escape, and reported to the
    /// assistant view.
    /// </summary>
    [Parameter] public bool Katalogbetrieb { get; set; }
    /// <summary>
    /// Caller's list, changed in place: BeiHinzu appends to it and BeiEntfernen removes from it.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();

    [Parameter]
    public Func<WindowsFormsApplication1.Zeichnung.Zeichenmodell, string,
        WindowsFormsApplication1.Zeitraster, System.Threading.Tasks.Task> CsvSpeichern { get; set; }

    /// <summary>
    /// Null while CsvSpeichern is null; otherwise one exporter is built on the first read and
    /// reused, and it keeps the delegate it was built with.
    /// </summary>
    private EPOS.UI.Bausteine.Ganglinienexport CsvNaht =>
        CsvSpeichern == null ? null
        : _csvNaht ?? (_csvNaht = new EPOS.UI.Bausteine.Ganglinienexport(CsvSpeichern, null));

    [Parameter] public EPOS.UI.Bausteine.GanglinienKatalogwege Katalogwege { get; set; } = new();
    [Parameter] public WindowsFormsApplication1.Katalogfilterprofil Katalogprofil { get; set; }
    /// <summary>
    /// When set, OnInitialized uses this filter state instead of looking one up in the filter
    /// registry.
    /// </summary>
    [Parameter] public WindowsFormsApplication1.Katalogfilterstand Filterstandvorgabe { get; set; }
    [Parameter] public EPOS.UI.Bausteine.GanglinienKatalogtexte Katalogtexte { get; set; } = new();
    [Parameter] public EPOS.UI.Bausteine.Katalogfiltertexte Filtertexte { get; set; } = new();
    /// <summary>
    /// Fallback message when Speichern fails without giving a reason.
    /// </summary>
    [Parameter] public string SchreibfehlerText { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_MSG_SCHREIBFEHLER;
    [Parameter] public string TitelText { get; set; } = "Photovoltaik Ganglinie";
    [Parameter] public string LabelProjektliste { get; set; } = "Ausgewählt im Projekt";
    [Parameter] public string LabelKatalogliste { get; set; } = "PV-Ganglinie aus DB";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string SpalteName { get; set; } = "Name";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
    [Parameter] public string LabelRaster { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_LBL_RASTER;
    [Parameter] public string LabelJahresarbeit { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_LBL_JAHRESARBEIT;
    [Parameter] public string LabelNennleistung { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_LBL_NENNLEISTUNG;
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string BeendenText { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.ADM_BTN_BEENDEN;
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PvGanglinie.btn_Help";
    [Parameter] public string HilfeSchluesselImport { get; set; } = "Form_PvGanglinie.btn_Help_Import";
    [Parameter] public string HinweisText { get; set; } = "";
    /// <summary>
    /// Shown by ProjektKatalogzustand in place of the deviation for a row that has no saved record
    /// yet.
    /// </summary>
    [Parameter] public string UngespeichertText { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_ABW_UNGESPEICHERT;
    [Parameter] public string ErneuernKnopf { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_BTN_ERNEUERN;
    [Parameter] public string ErneuernTitel { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_TITEL_ERNEUERN;
    [Parameter] public string ErneuernFrage { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_ERNEUERN_FRAGE;
    [Parameter] public string ErneuernSimulation { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.PVG_ERNEUERN_SIMULATION;
    /// <summary>
    /// Computes the deviation text for one row name; AbweichungZu calls it at most once per name
    /// until the cache is cleared.
    /// </summary>
    [Parameter] public Func<string, string> KatalogAbweichung { get; set; }
    /// <summary>
    /// When set, it decides which rows count as unsaved; otherwise the dialog's own _neuAufgenommen
    /// set decides.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, bool> Ungespeichert { get; set; }
    /// <summary>
    /// While null, ErneuernOeffnen does nothing and BeiErneuernErgebnis only closes the prompt.
    /// </summary>
    [Parameter] public Func<string, System.Threading.Tasks.Task<PvGanglinieErneuerung>> AusKatalogErneuern { get; set; }

    /// <summary>
    /// Loads the figures for one selection; GrafikLaden and ProjektVergleichswerte both go through
    /// it, and a null value gives the graph a null loader.
    /// </summary>
    [Parameter] public Func<EPOS.UI.Bausteine.GanglinienWahl,
        System.Threading.Tasks.Task<EPOS.UI.Bausteine.GanglinienKennzahlen>> Kennzahlen { get; set; }
    [Parameter] public Func<EPOS.UI.Bausteine.GanglinienWahl, bool, WindowsFormsApplication1.Zeichnung.Zeichenmodell> Bildauftrag { get; set; }
    [Parameter] public Func<EPOS.UI.Bausteine.GanglinienWahl, bool, int, int, WindowsFormsApplication1.Zeichnung.Zeichenmodell> BildauftragMass { get; set; }
    [Parameter] public Func<WindowsFormsApplication1.Zeichnung.Farbrolle, WindowsFormsApplication1.Zeichnung.Farbe, System.Threading.Tasks.Task> FarbeSetzen { get; set; }
    [Parameter] public Func<WindowsFormsApplication1.Zeichnung.Farbrolle, System.Threading.Tasks.Task> FarbeZuruecksetzen { get; set; }
    /// <summary>
    /// Unit used for the comparison figures; Kennwerte always formats in MWh, whatever this is set
    /// to.
    /// </summary>
    [Parameter] public WindowsFormsApplication1.Energieeinheit Einheit { get; set; } =
        WindowsFormsApplication1.Energieeinheit.MWh;
    [Parameter] public Action<WindowsFormsApplication1.Energieeinheit> EinheitGewaehlt { get; set; }
    [Parameter] public string LabelGrafikJahresarbeit { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.STROMGL_LBL_JAHRESARBEIT;
    [Parameter] public string LabelSpitze { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.STROMGL_LBL_SPITZE;
    [Parameter] public string LabelVollbenutzung { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.GEBB_LBL_VOLLBENUTZUNG;
    [Parameter] public string LabelSortiert { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.SIM_CHK_SORTIERT;
    [Parameter] public string LabelEinheit { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.ALLG_LBL_EINHEIT;
    [Parameter] public string EinheitStunden { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.GEBB_EINHEIT_STUNDEN;
    [Parameter] public string Bildtext { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.CHART_TITEL_PVERTRAG_JAHRESGANGLINIE;
    [Parameter] public string PlatzhalterBild { get; set; } =
        WindowsFormsApplication1.MyResource.Resource.GANGLINIE_KEIN_DIAGRAMM;
    /// <summary>
    /// Read-through accessors to the current graph state.
    /// </summary>
    public EPOS.UI.Bausteine.GanglinienKennzahlen Grafikkennzahlen => _grafik.Kennzahlen;
    public EPOS.UI.Bausteine.GanglinienWahl Grafikwahl => _grafik.Wahl;

    private readonly EPOS.UI.Bausteine.GanglinienGrafikstand _grafik = new();
    private string _schreibFehler = "";
    /// <summary>
    /// The project row is checked first. The selection methods never leave both rows set, so the
    /// order only matters for reading.
    /// </summary>
    private EPOS.UI.Bausteine.Satzmarke SatzArt =>
        _projektZeile != null ? EPOS.UI.Bausteine.Satzmarke.Projektsatz
        : _katalogZeile != null ? EPOS.UI.Bausteine.Satzmarke.Katalogsatz
        : EPOS.UI.Bausteine.Satzmarke.Keiner;
    /// <summary>
    /// Null when nothing is selected, so a name left in _name is not reported.
    /// </summary>
    private string SatzName => SatzArt == EPOS.UI.Bausteine.Satzmarke.Keiner ? null : _name;

    /// <summary>
    /// Starts GrafikLaden without awaiting it so the selection handlers stay synchronous; the
    /// re-render happens at the end of GrafikLaden.
    /// </summary>
    private void GrafikAnstossen(EPOS.UI.Bausteine.GanglinienWahl wahl)
    {
        GrafikLaden(wahl);
    }

    /// <summary>
    /// Runs the load through _grafik, wrapping the Kennzahlen delegate in Katalogladung.SatzAsync,
    /// which returns the figures together with an error text captured in grund.
    /// </summary>
    private async System.Threading.Tasks.Task GrafikLaden(EPOS.UI.Bausteine.GanglinienWahl wahl)
    {
        var laden = Kennzahlen;
        string grund = "";
        await _grafik.LadenAsync(wahl, laden == null ? null : async w =>
        {
            var (k, fehler) = await EPOS.UI.Bausteine.Katalogladung.SatzAsync(
                () => laden(w), w.Bezeichner);
            grund = fehler;
            return k;
        });
        // Only the load that still matches the current selection sets the error, so an older load
        // that finishes after a newer click leaves _satzFehler alone.
        if (ReferenceEquals(_grafik.Wahl, wahl))
            _satzFehler = grund;
        // InvokeAsync dispatches the re-render to the component's context, because this
        // continuation runs after awaited work.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Last load or read error for a record; GrafikLaden, AbweichungZu and ProjektVergleichswerte
    /// each overwrite it.
    /// </summary>
    private string _satzFehler = "";
    public string SatzFehler => _satzFehler;
    public string SchreibFehler => _schreibFehler;
    public string ErneuernFehler => _erneuernFehler;

    /// <summary>Die vom Nutzer angehakten Projektzeilen.</summary>
    private readonly EPOS.UI.Bausteine.Bereichswahl _projektWahl = new();
    public EPOS.UI.Bausteine.Bereichswahl ProjektWahl => _projektWahl;

    /// <summary>
    /// Row keys are formatted with the invariant culture, so the same row always yields the same
    /// key string for _projektWahl and the key handlers.
    /// </summary>
    private static string Projektschluessel(ErzeugerZeile z) => z.Schluessel.ToString(
        System.Globalization.CultureInfo.InvariantCulture);

    private List<string> ProjektSchluessel() => Zeilen.Select(Projektschluessel).ToList();

    /// <summary>
    /// Checked rows take precedence. Each checked key is mapped back to a row, and a key with no
    /// row left yields null, which OfType drops. Example: checked keys "3" and "7" where row 7 was
    /// removed gives only row 3. With nothing checked, the result is the highlighted row or an
    /// empty list.
    /// </summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte.Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s)!)
                .OfType<ErzeugerZeile>().ToList();
        return _projektZeile != null ? new List<ErzeugerZeile> { _projektZeile }
            : new List<ErzeugerZeile>();
    }

    /// <summary>
    /// The page's own targets win whenever the page exists and returns a list; otherwise the result
    /// is the single selected catalog row or an empty array.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> KatalogZiele()
    {
        var z = _seite?.Ziele();
        if (z != null) return z;
        return _katalogZeile != null ? new[] { _katalogZeile }
            : Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
    }

    /// <summary>
    /// Clicking the row that is already highlighted does nothing, so the graph is not reloaded and
    /// the renewal status is kept.
    /// </summary>
    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        if (!ReferenceEquals(_projektZeile, zeile))
            ProjektZeileWaehlen(zeile);
    }

    private string ProjektZeilenklasse(ErzeugerZeile zeile) =>
        ReferenceEquals(zeile, _projektZeile) ? "epos-zeile--gewaehlt" : null;

    /// <summary>
    /// Key presses in the project list go to the two-column component, which resolves them and then
    /// calls BeiProjektTastenwahl.
    /// </summary>
    private System.Threading.Tasks.Task BeiProjektTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e) =>
        _zweispalten != null ? _zweispalten.ProjektTasteAsync(e.Key)
        : System.Threading.Tasks.Task.CompletedTask;

    /// <summary>
    /// Maps a key string back to a row; an unknown key is ignored.
    /// </summary>
    private void BeiProjektTastenwahl(string schluessel)
    {
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile != null) ProjektZeileKlick(zeile);
    }

    /// <summary>
    /// Non-null only while a project row is selected; it carries the reason the catalog side is
    /// locked.
    /// </summary>
    private string KatalogSperrgrund =>
        SatzArt == EPOS.UI.Bausteine.Satzmarke.Projektsatz
            ? WindowsFormsApplication1.MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ
            : null;

    /// <summary>
    /// Opens the edit path for whichever row is selected, with the project row first; with no
    /// selection it completes at once.
    /// </summary>
    private System.Threading.Tasks.Task BeiSatzBearbeiten()
    {
        if (_projektZeile != null) return BeiProjektStift(_projektZeile);
        return _katalogZeile == null ? System.Threading.Tasks.Task.CompletedTask
            : BeiKatalogStift(_katalogZeile);
    }

    private void BeiWahlGeaendert(EPOS.UI.Bausteine.Auswahlbereich bereich)
    {
    }

    private void Nachgezogen()
    {
    }

    /// <summary>Stift der Projektzeile: Zeile wählen und die Satz-Überlagerung öffnen.</summary>
    private async System.Threading.Tasks.Task BeiProjektStift(ErzeugerZeile zeile)
    {
        // Select first, so the overlay opens on this row's data.
        if (!ReferenceEquals(_projektZeile, zeile))
            ProjektZeileKlick(zeile);
        if (_zweispalten != null)
            await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Stift der Katalogzeile: Zeile wählen und die Satz-Überlagerung öffnen.</summary>
    private async System.Threading.Tasks.Task BeiKatalogStift(WindowsFormsApplication1.Katalogfilterzeile zeile)
    {
        // Compared by name rather than by reference, so a fresh row object with the same name does
        // not reselect and reload.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner)
            Katalogzeile_(zeile);
        if (_zweispalten != null)
            await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Gewählte Zeile der Projektliste.</summary>
    private ErzeugerZeile _projektZeile;
    public ErzeugerZeile Projektzeile => _projektZeile;

    /// <summary>Gewählte Zeile des Katalogs.</summary>
    private WindowsFormsApplication1.Katalogfilterzeile _katalogZeile;
    public WindowsFormsApplication1.Katalogfilterzeile Katalogzeile => _katalogZeile;

    /// <summary>
    /// Replaced in OnInitialized by the preset or by the registry state.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterstand _filterstand = new();

    /// <summary>
    /// Empty until the catalog page has rendered.
    /// </summary>
    public IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> Katalog =>
        _seite?.Katalog ?? (IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>)Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
    public WindowsFormsApplication1.Katalogfilterstand Filterstand => _filterstand;
    public EPOS.UI.Bausteine.GanglinieKatalogseite Katalogseite => _seite;

    /// <summary>Projektseite: alle Zeilennamen des Projekts, für den Leisten-Vergleich.</summary>
    private IEnumerable<string> ProjektBezeichner() => Zeilen.Select(z => z.Bezeichner);

    /// <summary>Bezeichner der gewählten Katalogzeile; leer ohne Katalogwahl.</summary>
    private string _katalogGewaehlt = "";

    /// <summary>Satzdaten des gewählten Satzes: Name, Beschreibung und Kennwerte.</summary>
    private string _name = "", _beschreibung = "", _raster = "", _jahresarbeit = "", _jahresarbeitGenau = "",
        _nennleistung = "";

    // Abweichung jeder Projektzeile zum Katalog, zwischengespeichert nach Bezeichner.
    private readonly Dictionary<string, string> _abweichung =
        new(StringComparer.Ordinal);

    /// <summary>
    /// State of the renewal prompt: open flag, target row name, deviation text captured at opening,
    /// and error text. An error keeps the prompt open.
    /// </summary>
    private bool _erneuernOffen;
    private string _erneuernZiel = "";
    private string _erneuernAbweichung = "";
    private string _erneuernFehler = "";
    public bool ErneuernOffen => _erneuernOffen;
    /// <summary>
    /// Empty for unsaved rows, which have no stored record to compare with the catalog.
    /// </summary>
    public string ProjektAbweichung => _projektZeile != null && !IstUngespeichert(_projektZeile)
        ? AbweichungZu(_projektZeile.Bezeichner) : "";

    /// <summary>
    /// Success message of the last renewal; it is cleared when a project row is selected or the
    /// prompt is reopened.
    /// </summary>
    private string _erneuernStatus = "";
    /// <summary>
    /// Rows are tracked by identity rather than Equals, so two rows with equal values stay
    /// distinct.
    /// </summary>
    private readonly HashSet<ErzeugerZeile> _neuAufgenommen =
        new(ReferenceEqualityComparer.Instance);

    /// <summary>Zustand der gewählten Zeile zum Katalog: die Abweichung, ungesichert der
    /// Hinweis "noch nicht gespeichert".</summary>
    public string ProjektKatalogzustand =>
        _projektZeile == null || !IstUngespeichert(_projektZeile)
            ? ProjektAbweichung : UngespeichertText;

    /// <summary>Projektzeile ohne gespeicherten Satz.</summary>
    private bool IstUngespeichert(ErzeugerZeile zeile) =>
        Ungespeichert != null ? Ungespeichert(zeile) : _neuAufgenommen.Contains(zeile);

    /// <summary>
    /// Results are cached by name, and failures are cached as an empty string, so a failing lookup
    /// is not repeated until BeiKatalogGeaendert or a renewal clears the entry.
    /// </summary>
    private string AbweichungZu(string bezeichner)
    {
        if (KatalogAbweichung == null || string.IsNullOrEmpty(bezeichner)) return "";
        if (!_abweichung.TryGetValue(bezeichner, out var a))
        {
            var abweichung = KatalogAbweichung;
            a = EPOS.UI.Bausteine.Katalogladung.Satz(() => abweichung(bezeichner),
                bezeichner, out var fehler) ?? "";
            _abweichung[bezeichner] = a;
            // On failure the error is shown and a re-render is queued without awaiting it, since
            // this method is synchronous.
            if (fehler.Length > 0)
            {
                _satzFehler = fehler;
                InvokeAsync(StateHasChanged);
            }
        }

        return a;
    }

    /// <summary>Katalogfilter hat nachgezogen: die Projektzeilen sind gegen den frischen
    /// Satz neu zu werten.</summary>
    private void BeiKatalogGeaendert() => _abweichung.Clear();

    /// <summary>Öffnet die Rückfrage zum Erneuern der gewählten Projektzeile aus dem Katalog.</summary>
    private void ErneuernOeffnen()
    {
        if (_projektZeile == null || AusKatalogErneuern == null) return;
        _erneuernZiel = _projektZeile.Bezeichner;
        // The deviation is captured when the prompt opens, so its text stays fixed while the
        // prompt is shown.
        _erneuernAbweichung = ProjektAbweichung;
        _erneuernFehler = "";
        _erneuernStatus = "";
        _erneuernOffen = true;
    }

    private void ErneuernSchliessen()
    {
        _erneuernOffen = false;
        _erneuernFehler = "";
    }

    /// <summary>
    /// Cancel or a missing delegate closes the prompt. Otherwise the renewal runs through
    /// Katalogladung.SchreibenAsync, and an error keeps the prompt open with its message.
    /// </summary>
    private async System.Threading.Tasks.Task BeiErneuernErgebnis(bool ok)
    {
        if (!ok || AusKatalogErneuern == null) { ErneuernSchliessen(); return; }
        var erneuern = AusKatalogErneuern;
        var ziel = _erneuernZiel;
        // The delegate and target are copied before the await. The third argument turns an error
        // text g into a failed PvGanglinieErneuerung.
        var erg = await EPOS.UI.Bausteine.Katalogladung.SchreibenAsync(() => erneuern(ziel), ziel,
            g => new PvGanglinieErneuerung(false, g));
        if (!erg.Erfolgreich) { _erneuernFehler = erg.Meldung; return; }
        // Drops the cached deviation for the renewed row, so the next read computes it again.
        _abweichung.Remove(_erneuernZiel);
        ErneuernSchliessen();
        _erneuernStatus = erg.Meldung;
    }

    /// <summary>
    /// Copies the column label into the shared Filtertexte object after each parameter update.
    /// </summary>
    protected override void OnParametersSet()
    {
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    protected override void OnInitialized()
    {
        // A given preset wins; otherwise the registry is asked for the profile's key, or for a key
        // built from the PV curve series type when no profile is set.
        _filterstand = Filterstandvorgabe ?? WindowsFormsApplication1.Katalogfilterregister.Stand(
            Katalogprofil?.Schluessel ?? "ZEITREIHE_" + WindowsFormsApplication1.Zeitreihenart.PvGanglinie);

        // Der KI-Geselle nimmt die Maske entgegen.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer(
            "Form_PvGanglinie", () => KiSicht(), KiHaken());
    }

    private PvGanglinieKiSicht _kiSicht;
    /// <summary>
    /// Built once; each delegate reads the fields when it is called, so the assistant always sees
    /// the current selection. ImProjektLesen is true only when _name is non-empty and a project row
    /// has exactly that name.
    /// </summary>
    private PvGanglinieKiSicht KiSicht() => _kiSicht ??= new PvGanglinieKiSicht
    {
        KatalogLesen = () => _katalogGewaehlt,
        KatalogSetzen = KatalogZeileWaehlen,
        KatalogEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Katalog,
            z => z.Bezeichner, z => z.Bezeichner),
        ProjektganglinieLesen = () => _projektZeile?.Bezeichner ?? "",
        QuelleLesen = () => _beschreibung,
        AufloesungLesen = () => _raster,
        JahressummeLesen = () => _jahresarbeitGenau,
        NennleistungLesen = () => _nennleistung,
        ImProjektLesen = () => _name.Length > 0 && Zeilen.Any(z =>
            string.Equals(z.Bezeichner, _name, StringComparison.Ordinal)),
        KatalogAbweichungLesen = () => ProjektKatalogzustand,
        ImportzustandLesen = Importzustand,
        KatalogbetriebLesen = () => Katalogbetrieb,
    };

    /// <summary>Importzustand: offenes Importfenster, Status mit Protokoll oder kein Import.</summary>
    private string Importzustand()
    {
        // Returns empty without a page. Otherwise, in order: the open import window with its
        // message, the status with its log, or the no-import text.
        if (_seite == null) return "";
        if (_seite.ImportOffen)
            return WindowsFormsApplication1.MyResource.Resource.KI_DLG_PVG_IMPORT_OFFEN
                + (_seite.Importmeldung.Length > 0 ? ": " + _seite.Importmeldung : "");
        if (_seite.Status.Length > 0)
            return _seite.Status + (_seite.Protokoll.Length > 0 ? " " + _seite.Protokoll : "");
        return WindowsFormsApplication1.MyResource.Resource.KI_DLG_PVG_IMPORT_KEIN;
    }

    /// <summary>
    /// Lets the assistant request a re-render through InvokeAsync.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged)
    };

    public void Dispose() => _kiMaske?.Dispose();

    protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set once; the extra flag keeps a later render from setting it again.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private bool _ersterAufbau = true;

    /// <summary>Wählt eine Projektzeile in den Feldern an.</summary>
    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        _projektZeile = zeile;
        _erneuernStatus = "";
        _katalogZeile = null;
        _katalogGewaehlt = "";
        _name = zeile.Bezeichner;
        _beschreibung = BeschreibungZu(zeile.Bezeichner);
        Kennwerte(KatalogzeileZu(zeile.Bezeichner));
        GrafikAnstossen(WahlZu(zeile));
    }

    /// <summary>Grafikwahl zur Projektzeile — ungesicherte Zeile: Id 0, Name gesetzt.</summary>
    private EPOS.UI.Bausteine.GanglinienWahl WahlZu(ErzeugerZeile zeile) =>
        new(false, IstUngespeichert(zeile) ? 0 : zeile.GeraetId, zeile.Bezeichner);

    /// <summary>Anzahl der Projektzeilen im Vergleichsdiagramm; nur beim Projektsatz.</summary>
    private int? ProjektVergleichszahl() =>
        SatzArt == EPOS.UI.Bausteine.Satzmarke.Projektsatz ? ProjektZiele().Count : (int?)null;

    /// <summary>
    /// Builds one titled field list per target row: the raster and nominal-power texts from the
    /// catalog row with the same name (empty when there is none), followed by the figure fields
    /// that Ganglinienvergleich.Kennzahlen appends in Einheit. The returned error replaces
    /// _satzFehler.
    /// </summary>
    private async System.Threading.Tasks.Task<IReadOnlyList<(string Titel,
        IReadOnlyList<(string Feld, string Wert)> Felder)>> ProjektVergleichswerte()
    {
        var (saetze, fehler) = await EPOS.UI.Bausteine.Ganglinienvergleich.SaetzeAsync(
            ProjektZiele(), z => z.Bezeichner, WahlZu, Kennzahlen,
            (z, k) =>
            {
                var kz = KatalogzeileZu(z.Bezeichner);
                var felder = new List<(string Feld, string Wert)>
                {
                    (EPOS.UI.Bausteine.Ganglinienvergleich.Beschriftung(LabelRaster),
                        kz == null ? "" : Rastertext(kz)),
                    (EPOS.UI.Bausteine.Ganglinienvergleich.Beschriftung(LabelNennleistung),
                        kz == null ? "" : Nennleistungstext(kz)),
                };
                EPOS.UI.Bausteine.Ganglinienvergleich.Kennzahlen(felder, k, Einheit,
                    LabelGrafikJahresarbeit, LabelSpitze, LabelVollbenutzung, "kW", EinheitStunden);
                return felder;
            });
        _satzFehler = fehler;
        return saetze;
    }

    /// <summary>Wählt eine Katalogzeile in den Feldern an.</summary>
    private void KatalogZeileWaehlen(string bezeichner)
    {
        var zeile = Katalog.FirstOrDefault(z => z.Bezeichner == bezeichner);
        if (zeile == null) return;
        Katalogzeile_(zeile);
    }

    /// <summary>Katalogzeile gewählt: Satz in den Kennwertfeldern und in der Grafik.
    /// Ohne Zeile wird eine bestehende Katalogwahl geleert.</summary>
    private void BeiKatalogzeile(WindowsFormsApplication1.Katalogfilterzeile zeile)
    {
        // Null clears an existing catalog selection along with its fields and graph; with no
        // catalog selection there is nothing to clear.
        if (zeile == null)
        {
            if (_katalogZeile == null) return;
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _name = "";
            _beschreibung = "";
            Kennwerte(null);
            _grafik.Verwerfen();
            return;
        }
        Katalogzeile_(zeile);
    }

    /// <summary>
    /// Common path for every catalog selection; it clears the project selection and loads the graph
    /// with the catalog flag and the catalog Id.
    /// </summary>
    private void Katalogzeile_(WindowsFormsApplication1.Katalogfilterzeile zeile)
    {
        _katalogZeile = zeile;
        _katalogGewaehlt = zeile.Bezeichner;
        _projektZeile = null;
        _name = zeile.Bezeichner;
        _beschreibung = zeile.Text("BESCHREIBUNG");
        Kennwerte(zeile);
        GrafikAnstossen(new EPOS.UI.Bausteine.GanglinienWahl(true, zeile.Id, zeile.Bezeichner));
    }

    private string BeschreibungZu(string bezeichner) =>
        KatalogzeileZu(bezeichner)?.Text("BESCHREIBUNG") ?? "";

    /// <summary>
    /// Linear search with ordinal comparison; the first match wins, and the result is null for an
    /// empty catalog or an unknown name.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterzeile KatalogzeileZu(string bezeichner)
    {
        foreach (var k in Katalog)
            if (string.Equals(k.Bezeichner, bezeichner, StringComparison.Ordinal))
                return k;
        return null;
    }

    /// <summary>Kennwertfelder: Auflösung, Jahresarbeit in MWh und Nennleistung in kWp;
    /// ohne Katalogzeile leer.</summary>
    private void Kennwerte(WindowsFormsApplication1.Katalogfilterzeile k)
    {
        // Two annual energy texts: a display form from FormatiereJahreswert, and an exact form for
        // the assistant with one decimal. Example: 1234.56 in en-US gives "1,234.6" followed by
        // the MWh text.
        var kultur = System.Globalization.CultureInfo.CurrentCulture;
        if (k == null)
        {
            _raster = ""; _jahresarbeit = ""; _jahresarbeitGenau = ""; _nennleistung = "";
            return;
        }
        _raster = Rastertext(k);
        var jahresarbeit = k.Zahl("JAHRESARBEIT");
        _jahresarbeit = jahresarbeit == null ? ""
            : WindowsFormsApplication1.Energieeinheit.MWh.FormatiereJahreswert(jahresarbeit.Value) + " "
              + WindowsFormsApplication1.Energieeinheit.MWh.Text;
        _jahresarbeitGenau = jahresarbeit == null ? ""
            : jahresarbeit.Value.ToString("N1", kultur) + " "
              + WindowsFormsApplication1.Energieeinheit.MWh.Text;
        _nennleistung = Nennleistungstext(k);
    }

    /// <summary>ZEITINTERVALL: 15 → Viertelstunde, sonst Stunde; leer ohne Wert.</summary>
    private static string Rastertext(WindowsFormsApplication1.Katalogfilterzeile k) =>
        k.Zahl("ZEITINTERVALL") is double r
            ? r == 15d
                ? WindowsFormsApplication1.MyResource.Resource.PVG_RASTER_VIERTEL
                : WindowsFormsApplication1.MyResource.Resource.PVG_RASTER_STUNDE
            : "";

    /// <summary>"{0} kWp" aus NENNLEISTUNG_KWP, sonst der Hinweis "nicht gepflegt".</summary>
    private static string Nennleistungstext(WindowsFormsApplication1.Katalogfilterzeile k) =>
        k.Zahl("NENNLEISTUNG_KWP") is double nl
            ? nl.ToString("N2", System.Globalization.CultureInfo.CurrentCulture) + " kWp"
            : WindowsFormsApplication1.MyResource.Resource.PVG_NENN_NICHT_GEPFLEGT;

    /// <summary>
    /// Creates a project row from a catalog Id; a blocked row produces null through
    /// Katalogladung.Schreiben and is skipped.
    /// </summary>
    [Parameter] public Func<int, ErzeugerZeile> Aufnehmen { get; set; }
    [Parameter] public Action<ErzeugerZeile> Entfernen { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>
    /// Result false means the save failed; BeiErgebnis then keeps the dialog open.
    /// </summary>
    [Parameter] public Func<bool> Speichern { get; set; }

    /// <summary>"Übernehmen": jede angehakte Katalogzeile in die Projektliste.</summary>
    private void BeiHinzu()
    {
        // Only the last failure reason survives, and _schreibFehler is overwritten even when that
        // reason is empty. Example: three targets with one blocked adds two rows, checks both,
        // highlights the last one and shows the reason.
        if (Aufnehmen == null) return;
        ErzeugerZeile letzte = null;
        var schluesse = new List<string>();
        // Eine gesperrte Zeile liefert null — der Grund erscheint als
        // Meldung, die übrigen Zeilen werden trotzdem übernommen.
        var aufnehmen = Aufnehmen;
        string grund = "";
        foreach (var zeile in KatalogZiele())
        {
            // The Id is copied into a local before being captured by the lambda.
            var id = zeile.Id;
            var ergebnis = EPOS.UI.Bausteine.Katalogladung.Schreiben<ErzeugerZeile>(
                () => aufnehmen(id), zeile.Bezeichner, g => { grund = g; return null; });
            if (ergebnis == null) continue;
            Zeilen.Add(ergebnis);
            _neuAufgenommen.Add(ergebnis);   // noch nicht gespeichert
            schluesse.Add(Projektschluessel(ergebnis));
            letzte = ergebnis;
        }
        _schreibFehler = grund;
        if (letzte == null) return;
        // Several new rows stay checked together; a single row clears the checks, so the
        // highlighted row alone is the target.
        if (schluesse.Count > 1)
            _projektWahl.Setzen(schluesse);   // alle übernommenen Zeilen in der Projektliste angehakt
        else
            _projektWahl.Leeren();
        // Die übernommene Projektzeile betrachten.
        ProjektZeileWaehlen(letzte);
    }

    /// <summary>"Entfernen": die gewählten Projektzeilen über die Entfernen-Naht.</summary>
    private void BeiEntfernen()
    {
        // Each target is removed from the list and the unsaved set and then passed to Entfernen.
        // If the highlighted row is among them, its fields and graph are cleared.
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        foreach (var zeile in ziele)
        {
            Zeilen.Remove(zeile);
            _neuAufgenommen.Remove(zeile);
            Entfernen?.Invoke(zeile);
        }
        _projektWahl.Leeren();
        if (_projektZeile != null && ziele.Contains(_projektZeile))
        {
            _projektZeile = null;
            _name = "";
            _beschreibung = "";
            Kennwerte(null);
            _grafik.Verwerfen();
        }
    }

    /// <summary>
    /// OK with a Speichern delegate saves first; a failed save keeps the dialog open with the
    /// reason or the fallback text. Cancel closes without saving.
    /// </summary>
    private System.Threading.Tasks.Task BeiErgebnis(bool ok)
    {
        if (ok && Speichern != null)
        {
            var speichern = Speichern;
            var grund = "";
            if (!EPOS.UI.Bausteine.Katalogladung.Schreiben<bool>(speichern, TitelText,
                    g => { grund = g; return false; }))
            {
                _schreibFehler = grund.Length > 0 ? grund : SchreibfehlerText;
                return System.Threading.Tasks.Task.CompletedTask;
            }
            _schreibFehler = "";
        }
        return Geschlossen.InvokeAsync(ok);
    }

    /// <summary>
    /// The cross reports Katalogbetrieb as the close result.
    /// </summary>
    private System.Threading.Tasks.Task BeiKreuz() => Geschlossen.InvokeAsync(Katalogbetrieb);

    /// <summary>
    /// Escape closes the dialog only when the page is not holding Escape, the renewal prompt is
    /// closed and no overlay is open, so the innermost layer handles it first; a missing component
    /// counts as not holding.
    /// </summary>
    private System.Threading.Tasks.Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e) =>
        e.Key == "Escape"
        && _seite?.HaeltEsc != true && !_erneuernOffen
        && _zweispalten?.SatzUeberlagerungOffen != true
            ? BeiKreuz() : System.Threading.Tasks.Task.CompletedTask;
  }
}
