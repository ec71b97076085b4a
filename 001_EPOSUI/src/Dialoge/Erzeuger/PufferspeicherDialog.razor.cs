/*
 * Code-behind of the buffer storage dialog. It shows the project's rows (the Zeilen list, which it
 * changes in place) next to the catalog loaded through Katalogzeilen. Selecting on one side clears
 * the other, and the selection methods reload the detail, the fields and the costs. Field edits
 * are kept in _felder and saved through ProjektsatzWege or KatalogfelderSpeichern. Property sheet
 * edits are held per row key in _staende, marked in _beruehrt and committed into _vorgemerkt by
 * Vormerken. OK in BeiErgebnis commits the touched rows before it calls Speichern and Geschlossen,
 * and Katalogladung turns failing delegate calls into message texts.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Ressource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Der Pufferspeicher-Dialog: links die Pufferspeicher des Projekts, rechts der Katalog,
/// dazu die Satzfläche mit Steckbrief, Feldern und den Pufferspeicher-Eigenschaften.
/// </summary>
public partial class PufferspeicherDialog : IDisposable
{
    /// <summary>
    /// Root element; it gets focus after the first render and after a sheet closes.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Ensures that the initial focus happens only once.
    /// </summary>
    private bool _ersterAufbau = true;

    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Name of the selected catalog row, or "" for none. KatalogNeuLaden resolves it again after
    /// each reload.
    /// </summary>
    private string _katalogGewaehlt = "";
    private Katalogfilterstand _filterstand = new();
    private ErzeugerDetail _detail = new("", "", Array.Empty<(string, string)>(), null, null);
    /// <summary>
    /// Starts open, so selecting a row loads its fields at once.
    /// </summary>
    private bool _parameterOffen = true;
    private string _felderErfolg = "";
    private string _summeText = "0";
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Hinweis;
    private Katalogliste? _katalogliste;
    /// <summary>
    /// A non-null value means the bulk edit overlay is open for these records.
    /// </summary>
    private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
    private ErzeugerProjektKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;

    private ErzeugerZeile? _projektZeile;
    private Katalogfilterzeile? _katalogZeile;
    private IReadOnlyList<BrowserFeldwert>? _felder;
    /// <summary>
    /// Set by FeldGeaendert and by the AI field table. Cleared when fields are loaded and after a
    /// successful save; a failed save leaves it set.
    /// </summary>
    private bool _felderGeaendert;
    private bool _feldFehler;
    private IReadOnlyDictionary<string, object>? _editorGaben;
    private string? _dublettenfrage;
    private bool _loeschfrage;
    /// <summary>
    /// Catalog id that waits for the answer to the duplicate question.
    /// </summary>
    private int _aufnahmeId;
    /// <summary>
    /// Null after a successful or skipped save; it holds the message of the last failed one.
    /// </summary>
    private string? _letzterSpeicherfehler;
    private Zweispaltenauswahl? _zweispalten;
    private bool _satzGross;
    private string? _satzUeberlagerungFehler;
    private (double, double)? _kosten;
    private Pufferangaben? _angaben;
    private Katalogschloss? _katalogschloss;
    /// <summary>
    /// A sheet is open either for this existing row or for _neuStand. Each opening method sets one
    /// of them and clears the other.
    /// </summary>
    private ErzeugerZeile? _blattZeile;
    private PufferEigenschaftenStand? _neuStand;
    private PufferEigenschaften? _eigenschaftenBaustein;
    private string? _wechselfrage;
    /// <summary>
    /// Inputs kept back while the change question is open; BeiWechselfrage applies or drops them.
    /// </summary>
    private PspEingaben? _wartendeEingaben;
    private bool _fokusNachBlatt;

    private readonly Bereichswahl _projektWahl = new();
    private readonly Bereichswahl _katalogWahl = new();
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    private List<Katalogfilterzeile> _loeschziele = new();
    private List<Katalogfilterzeile> _loeschUebersprungen = new();
    private string _listeFehler = "";
    private string _satzFehler = "";
    /// <summary>
    /// Catalog ids still to be added in this round of BeiHinzu.
    /// </summary>
    private readonly Queue<int> _aufnahmen = new();
    private string _entfernenFrage = "";
    private readonly Katalogabweichungsmerker _abweichung = new();
    /// <summary>
    /// Unsaved device texts by GeraetId; they are written in GeraetetexteUebernehmen.
    /// </summary>
    private readonly Dictionary<int, string> _geraetetexte = new();
    /// <summary>
    /// Property states are keyed by Schluessel, not GeraetId, because a new row can have a GeraetId
    /// of zero or less.
    /// </summary>
    private readonly Dictionary<int, PufferEigenschaftenStand> _staende = new();
    /// <summary>
    /// Keys of rows whose property state was edited but not yet committed into _vorgemerkt.
    /// </summary>
    private readonly HashSet<int> _beruehrt = new();
    /// <summary>
    /// Committed inputs per row key; StandFuer rebuilds a state from them ahead of the stored
    /// buffer.
    /// </summary>
    private readonly Dictionary<int, PspEingaben> _vorgemerkt = new();
    private string _blattMeldung = "";
    private WarnStufe _blattMeldungStufe = WarnStufe.Warnung;

    /// <summary>
    /// GeraetId to preselect; with 0 or no match, Vorbelegen falls back to other rows.
    /// </summary>
    [Parameter] public int IdPuffer { get; set; }

    [Parameter] public string HilfeSchluessel { get; set; } = "Form_PufferSp.btn_Help";
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    /// <summary>
    /// The dialog adds and removes rows on this very list.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    [Parameter] public string TitelText { get; set; } = "Verwaltung Pufferspeicher";
    [Parameter] public string KopfbandText { get; set; } = "Geben Sie die Daten der Pufferspeicher ein";
    [Parameter] public string LabelProjektliste { get; set; } = "ausgewählt im Projekt";
    [Parameter] public string LabelKatalogliste { get; set; } = "Pufferspeicher aus Datenbank";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelSumme { get; set; } = "Summe Volumen [l]:";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string EditorTitel { get; set; } = "Pufferspeicher bearbeiten";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string TitelDublette { get; set; } = "Gerät bereits vorhanden";
    [Parameter] public string TitelLoeschen { get; set; } = "Katalog";
    /// <summary>"{0}" ist der Pufferspeichername.</summary>
    [Parameter] public string FrageLoeschen { get; set; }
        = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
    [Parameter] public string BtnAuslegenText { get; set; } = "Auslegen…";
    [Parameter] public string HinweisAuslegenText { get; set; }
        = "„Auslegen…“ verlässt diesen Dialog ohne zu speichern und öffnet die Pufferspeicher-Auslegung.";
    [Parameter] public string RueckwegBleibtText { get; set; } = "";
    [Parameter] public string LabelGeraetetext { get; set; } = Ressource.PSPK_LBL_BESCHREIBUNG;
    [Parameter] public string HinweisGeraetetextText { get; set; } = Ressource.PSPD_BESCHREIBUNG_HINWEIS;
    [Parameter] public PufferspeicherSteckbriefTexte SteckbriefTexte { get; set; } = new();
    [Parameter] public string Verwendung { get; set; } = "";

    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    [Parameter] public Zusatzspalte? Zusatzspalte { get; set; }
    [Parameter] public RenderFragment<ErzeugerZeile>? Satzzusatz { get; set; }
    [Parameter] public Func<ErzeugerZeile, string>? Entfernenhinweis { get; set; }
    [Parameter] public Func<ErzeugerZeile, string>? Entfernensperre { get; set; }
    [Parameter] public Func<PufferverwaltungErgebnis>? Speichern { get; set; }
    [Parameter] public Func<int, string>? ErneuernPruefen { get; set; }
    [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    [Parameter] public Func<int, ErzeugerDetail>? KatalogDetail { get; set; }
    [Parameter] public Func<int, ErzeugerDetail>? ProjektDetail { get; set; }
    [Parameter] public Func<int, string>? Dublettenfrage { get; set; }
    [Parameter] public Func<int, bool, AufnahmeErgebnis>? Aufnehmen { get; set; }
    [Parameter] public Action<ErzeugerZeile>? Entfernen { get; set; }
    [Parameter] public Func<int, string>? KatalogLoeschen { get; set; }
    [Parameter] public Func<string>? SummeVolumen { get; set; }
    [Parameter] public Func<string, IReadOnlyDictionary<string, object>>? EditorGaben { get; set; }
    [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }
    [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }
    [Parameter] public Action<ErzeugerZeile>? ZeileBeschriften { get; set; }
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>>? Katalogfelder { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }
    [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }
    [Parameter] public Func<int, Task>? AuslegenOeffnen { get; set; }
    [Parameter] public bool Wizard { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public Func<ErzeugerZeile, (double, double)>? Kostensumme { get; set; }
    [Parameter] public Func<ErzeugerZeile, Pufferangaben>? Projektangaben { get; set; }
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }
    [Parameter] public Func<int, string>? Geraetetext { get; set; }
    [Parameter] public Func<int, string, string>? GeraetetextSpeichern { get; set; }
    [Parameter] public Schlossweg? Schloss { get; set; }
    [Parameter] public PufferEigenschaftenGaben? Eigenschaften { get; set; }
    [Parameter] public PufferStartblatt Startblatt { get; set; }

    public bool ParameterOffen => _parameterOffen;
    public Bereichswahl ProjektWahl => _projektWahl;
    public Bereichswahl KatalogWahl => _katalogWahl;
    public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;
    public bool EditorOffen => _editorGaben is not null;
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;
    public ErzeugerZeile? Projektzeile => _projektZeile;
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public bool Dublettenwarnung => _dublettenfrage is not null;
    public string Summe => _summeText;
    public string Meldung => _meldung;
    public bool SatzUeberlagerungOffen => _satzGross;
    public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;

    /// <summary>
    /// Bereichswahl works with strings, so the key is formatted in invariant culture and stays the
    /// same under any locale.
    /// </summary>
    private static string Projektschluessel(ErzeugerZeile z) =>
        z.Schluessel.ToString(CultureInfo.InvariantCulture);

    private IReadOnlyList<string> ProjektSchluessel() => Zeilen.Select(Projektschluessel).ToList();

    private IReadOnlyList<string> KatalogSichtbar() =>
        (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>
    /// Checked rows take precedence over the highlighted row. Keys with no matching row are dropped
    /// by OfType.
    /// </summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        if (_projektWahl.Anzahl > 0)
        {
            return _projektWahl.Gewaehlte
                .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<ErzeugerZeile>()
                .ToList();
        }
        if (_projektZeile is not null)
        {
            return new List<ErzeugerZeile> { _projektZeile };
        }
        return new List<ErzeugerZeile>();
    }

    /// <summary>
    /// Only rows with a positive GeraetId can be read or saved through ProjektsatzWege.
    /// </summary>
    private bool Kopie(ErzeugerZeile z) => z.GeraetId > 0;

    private List<ErzeugerZeile> KopieZiele() => ProjektZiele().Where(Kopie).ToList();

    /// <summary>
    /// Same rule as ProjektZiele: checkboxes first, then the highlighted catalog row.
    /// </summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        if (_katalogWahl.Anzahl > 0)
        {
            return _katalogWahl.Gewaehlte
                .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>()
                .ToList();
        }
        if (_katalogZeile is not null)
        {
            return new List<Katalogfilterzeile> { _katalogZeile };
        }
        return new List<Katalogfilterzeile>();
    }

    /// <summary>
    /// A project row outranks a catalog row; ProjektZeileWaehlen and KatalogZeileWaehlen keep only
    /// one of them set.
    /// </summary>
    private Satzmarke SatzArt
    {
        get
        {
            if (_projektZeile is not null) return Satzmarke.Projektsatz;
            return _katalogZeile is null ? Satzmarke.Keiner : Satzmarke.Katalogsatz;
        }
    }

    private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

    /// <summary>
    /// Takes up to three detail fields with a non-blank value and strips the label's trailing colon
    /// or space. For example, ("Volumen:", "500") becomes "Volumen 500". The parts are joined with
    /// " · ", and a protected catalog row adds the read-only note.
    /// </summary>
    private string? SatzKenndaten
    {
        get
        {
            if (SatzArt == Satzmarke.Keiner) return null;
            var teile = _detail.Felder
                .Where(f => !string.IsNullOrWhiteSpace(f.Item2))
                .Take(3)
                .Select(f => f.Item1.TrimEnd(':', ' ') + " " + f.Item2)
                .ToList();
            if (KatalogsatzGesperrt)
            {
                teile.Add(Ressource.AUSWAHL_SATZ_NUR_LESEN);
            }
            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Tells whether a full field view can be loaded for the current selection.
    /// </summary>
    private bool AlleDatenDa
    {
        get
        {
            if (_projektZeile is null)
            {
                return _katalogZeile is not null && Katalogfelder is not null;
            }
            return ProjektsatzWege is not null && Kopie(_projektZeile);
        }
    }

    /// <summary>
    /// For catalog rows, a protected entry blocks saving even when a save delegate exists.
    /// </summary>
    private bool FelderSpeicherbar
    {
        get
        {
            if (_projektZeile is null)
            {
                return KatalogfelderSpeichern is not null && !KatalogsatzGesperrt;
            }
            return ProjektsatzWege?.Speichern is not null;
        }
    }

    private void SummeNachziehen()
    {
        if (SummeVolumen is not null)
        {
            _summeText = SummeVolumen();
        }
    }

    /// <summary>
    /// Reselects only on a real change, since reselecting reloads the fields and would discard
    /// unsaved edits.
    /// </summary>
    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        if (_projektZeile != zeile)
        {
            ProjektZeileWaehlen(zeile);
        }
    }

    private string? ProjektZeilenklasse(ErzeugerZeile zeile) =>
        zeile == _projektZeile ? "epos-zeile--gewaehlt" : null;

    /// <summary>
    /// Keys go to the two-column component; nothing happens before its reference is bound.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e) =>
        _zweispalten is not null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

    private void BeiProjektTastenwahl(string schluessel)
    {
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile is not null)
        {
            ProjektZeileKlick(zeile);
        }
    }

    /// <summary>
    /// While a project row is selected, the catalog side gives this reason for not selecting a
    /// catalog record.
    /// </summary>
    private string? KatalogSperrgrund =>
        SatzArt == Satzmarke.Projektsatz ? Ressource.AUSWAHL_SPERRE_KATALOGSATZ : null;

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    private void BeiGefiltert()
    {
    }

    private void KatalogKaestchenLeeren()
    {
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    private Func<bool, Task>? KostenLeiste => KostenOeffnen is not null ? BeiKosten : null;

    /// <summary>
    /// Errors from the cost dialog become warnings through KostenwegGefangen.
    /// </summary>
    private Task BeiKosten(bool betrieb) =>
        KostenwegGefangen(KostenOeffnen is null ? null : () => KostenOeffnen(_projektZeile!, betrieb));

    /// <summary>
    /// Writes the column label into the shared Filtertexte object each time the parameters are set.
    /// </summary>
    protected override void OnParametersSet()
    {
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    /// <summary>
    /// Order matters. The filter state and the catalog must exist before Vorbelegen selects a row
    /// and may open a sheet. The AI mask is registered last, with an extra choice list for the
    /// discharge priority field; Dispose releases it.
    /// </summary>
    protected override void OnInitialized()
    {
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Pufferspeicher);
        KatalogNeuLaden();
        SummeNachziehen();
        Vorbelegen();
        _kiMaske = KiMaskenanmeldung.Fuer<ErzeugerProjektKiSicht>("Form_PufferSp", () => KiSicht(), KiHaken(),
            ("eig_entladeprioritaet", KiPrioritaeten));
    }

    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Focus after a closed sheet comes first and ends the call. Otherwise focus is set only on the
    /// first render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_fokusNachBlatt)
        {
            _fokusNachBlatt = false;
            await _wurzel.FocusAsync(true);
            return;
        }
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Reloads the catalog and stamps which rows the project uses. It finds the selected row again
    /// by name, clears the selection if the row is gone, and drops checkbox keys that no longer
    /// exist.
    /// </summary>
    private void KatalogNeuLaden()
    {
        _katalog = Katalogladung.Lesen<Katalogfilterzeile>(Katalogzeilen, TitelText, out _listeFehler);
        VerwendungStempeln();
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile is null)
        {
            _katalogGewaehlt = "";
        }
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    private void VerwendungStempeln()
    {
        Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));
    }

    /// <summary>
    /// First row with the same name; an empty name gives null without searching.
    /// </summary>
    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var zeile in _katalog)
        {
            if (zeile.Bezeichner == bezeichner) return zeile;
        }
        return null;
    }

    /// <summary>
    /// Clears the catalog side. If the detail fails to load, the error goes to _satzFehler and an
    /// empty detail with the row's name is shown.
    /// </summary>
    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        _projektZeile = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        _detail = Katalogladung.Satz<ErzeugerDetail>(
            () => ProjektDetail is null ? null : ProjektDetail(zeile.GeraetId),
            zeile.Bezeichner, out _satzFehler) ?? Leer(zeile.Bezeichner);
        KostenNachziehen();
        FelderNachziehen();
    }

    /// <summary>
    /// A null name is treated as "", which selects nothing.
    /// </summary>
    private void KatalogZeileWaehlen(string bezeichner)
    {
        _katalogGewaehlt = bezeichner ?? "";
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _projektZeile = null;
        _detail = Katalogladung.Satz<ErzeugerDetail>(
            () => _katalogZeile is null || KatalogDetail is null ? null : KatalogDetail(_katalogZeile.Id),
            _katalogGewaehlt, out _satzFehler) ?? Leer(_katalogGewaehlt);
        FelderNachziehen();
    }

    private static ErzeugerDetail Leer(string name) =>
        new(name, "", Array.Empty<(string, string)>(), null, null);

    /// <summary>
    /// Queues every target id and then lets NaechsteAufnahme work through them, pausing at
    /// duplicate questions.
    /// </summary>
    private void BeiHinzu()
    {
        if (Aufnehmen is null) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        _aufnahmen.Clear();
        foreach (var zeile in ziele)
        {
            _aufnahmen.Enqueue(zeile.Id);
        }
        NaechsteAufnahme();
    }

    /// <summary>
    /// Example: with ids 3 and 7, id 3 has no question and is added. Id 7 has one, so its id and
    /// text are stored and the loop stops. BeiDublettenfrage resumes with the rest. Checkboxes are
    /// cleared only once the queue is empty.
    /// </summary>
    private void NaechsteAufnahme()
    {
        while (_aufnahmen.Count > 0)
        {
            var id = _aufnahmen.Dequeue();
            var frage = Dublettenfrage is not null ? Dublettenfrage(id) : "";
            if (!string.IsNullOrEmpty(frage))
            {
                _aufnahmeId = id;
                _dublettenfrage = frage;
                return;
            }
            Aufnahme(id, false);
        }
        if (_katalogWahl.Anzahl > 0)
        {
            KatalogKaestchenLeeren();
        }
    }

    /// <summary>
    /// Any answer other than yes skips that id, but the rest of the queue still goes on.
    /// </summary>
    private void BeiDublettenfrage(bool? antwort)
    {
        _dublettenfrage = null;
        if (antwort == true)
        {
            Aufnahme(_aufnahmeId, true);
        }
        NaechsteAufnahme();
    }

    /// <summary>
    /// A failing call is turned into an error result with no row. A result message is shown with
    /// its error flag, and a returned row is added, stamped and selected.
    /// </summary>
    private void Aufnahme(int stammId, bool erzwingen)
    {
        if (Aufnehmen is null) return;
        var name = _katalog.FirstOrDefault(k => k.Id == stammId)?.Bezeichner ?? TitelText;
        var ergebnis = Katalogladung.Schreiben<AufnahmeErgebnis>(
            () => Aufnehmen(stammId, erzwingen), name,
            g => new AufnahmeErgebnis(null, g, true));
        if (!string.IsNullOrEmpty(ergebnis.Meldung))
        {
            Melden(ergebnis.Meldung, ergebnis.Fehler);
        }
        if (ergebnis.Zeile is null) return;
        Zeilen.Add(ergebnis.Zeile);
        VerwendungStempeln();
        ProjektZeileWaehlen(ergebnis.Zeile);
        SummeNachziehen();
    }

    /// <summary>
    /// Blocking reasons are checked first, and any single one stops the whole removal. Hints only
    /// lead to a confirmation question, and without either the rows are removed at once.
    /// </summary>
    private void BeiEntfernen()
    {
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        if (Entfernensperre is not null)
        {
            var sperren = ziele.Select(z => Entfernensperre(z))
                .Where(t => !string.IsNullOrEmpty(t))
                .Select(t => t!)
                .ToList();
            if (sperren.Count > 0)
            {
                Melden(string.Join("\n\n", sperren), true);
                return;
            }
        }
        if (Entfernenhinweis is not null)
        {
            var hinweise = ziele.Select(z => Entfernenhinweis(z))
                .Where(t => !string.IsNullOrEmpty(t))
                .ToList();
            if (hinweise.Count > 0)
            {
                _entfernenFrage = string.Join("\n\n", hinweise);
                return;
            }
        }
        EntfernenAusfuehren(ziele);
    }

    /// <summary>
    /// The targets are taken again when the answer comes, from the selection as it is then.
    /// </summary>
    private void BeiEntfernenFrage(bool? ja)
    {
        _entfernenFrage = "";
        if (ja == true)
        {
            EntfernenAusfuehren(ProjektZiele());
        }
    }

    /// <summary>
    /// Also drops each row's cached state, touch mark and committed inputs, so nothing stale is
    /// left under its key. The first remaining row is selected afterwards, or else the first
    /// catalog row.
    /// </summary>
    private void EntfernenAusfuehren(List<ErzeugerZeile> ziele)
    {
        if (ziele.Count == 0) return;
        foreach (var zeile in ziele)
        {
            Zeilen.Remove(zeile);
            Entfernen?.Invoke(zeile);
            _staende.Remove(zeile.Schluessel);
            _beruehrt.Remove(zeile.Schluessel);
            _vorgemerkt.Remove(zeile.Schluessel);
        }
        VerwendungStempeln();
        _projektWahl.Leeren();
        _projektZeile = null;
        _detail = Leer("");
        SummeNachziehen();
        if (Zeilen.Count > 0)
        {
            ProjektZeileWaehlen(Zeilen[0]);
            return;
        }
        if (_katalog.Count > 0)
        {
            KatalogZeileWaehlen(_katalog[0].Bezeichner);
        }
    }

    /// <summary>
    /// Reopening reloads the fields; closing keeps the last loaded list.
    /// </summary>
    private void ParameterUmschalten()
    {
        _parameterOffen = !_parameterOffen;
        if (_parameterOffen)
        {
            FelderHolen();
        }
    }

    /// <summary>
    /// Project rows with a GeraetId of zero or less get no fields. Both flags are reset, so unsaved
    /// field edits are discarded.
    /// </summary>
    private void FelderHolen()
    {
        if (_projektZeile is not null)
        {
            _felder = Kopie(_projektZeile)
                ? Katalogladung.SatzDazu<IReadOnlyList<BrowserFeldwert>>(
                    () => ProjektsatzWege?.Lesen(_projektZeile.GeraetId),
                    _projektZeile.Bezeichner, ref _satzFehler)
                : null;
        }
        else
        {
            _felder = Katalogfelder is null || _katalogZeile is null
                ? null
                : Katalogladung.SatzDazu<IReadOnlyList<BrowserFeldwert>>(
                    () => Katalogfelder(_katalogZeile.Bezeichner),
                    _katalogZeile.Bezeichner, ref _satzFehler);
        }
        _felderGeaendert = false;
        _feldFehler = false;
    }

    /// <summary>
    /// With the view closed or nothing selected, the fields and flags are cleared instead of
    /// loaded.
    /// </summary>
    private void FelderNachziehen()
    {
        if (_parameterOffen && (_katalogZeile is not null || _projektZeile is not null))
        {
            FelderHolen();
            return;
        }
        _felder = null;
        _felderGeaendert = false;
        _feldFehler = false;
    }

    private void BeiFeldFehler((string, bool) meldung)
    {
        _feldFehler = meldung.Item2;
    }

    private void FeldGeaendert()
    {
        _felderGeaendert = true;
    }

    /// <summary>
    /// On failure, the message is shown, stored in _letzterSpeicherfehler, and _felderGeaendert
    /// stays set. On success, the flag, the message and the deviation cache are cleared, and the
    /// saved record is read again.
    /// </summary>
    private void FelderSpeichern()
    {
        _letzterSpeicherfehler = null;
        if (_felder is null) return;
        KatalogSpeicherErgebnis ergebnis;
        if (_projektZeile is not null)
        {
            if (ProjektsatzWege?.Speichern is null) return;
            ergebnis = Katalogladung.Schreiben<KatalogSpeicherErgebnis>(
                () => ProjektsatzWege.Speichern(new[] { (_projektZeile.GeraetId, _felder) }),
                _projektZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
        }
        else
        {
            if (KatalogfelderSpeichern is null || _katalogZeile is null) return;
            ergebnis = Katalogladung.Schreiben<KatalogSpeicherErgebnis>(
                () => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder),
                _katalogZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
        }
        if (!ergebnis.Ok)
        {
            Melden(ergebnis.Meldung, true);
            _letzterSpeicherfehler = ergebnis.Meldung;
            return;
        }
        _felderGeaendert = false;
        _meldung = "";
        _felderErfolg = ergebnis.Meldung;
        _abweichung.Vergessen();
        if (_projektZeile is not null)
        {
            ProjektNeuLesen();
            ZeilenBeschriften();
            return;
        }
        KatalogNeuLaden();
        if (_katalogZeile is not null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
    }

    /// <summary>
    /// Only rows with a positive GeraetId are labeled. An exception from one row is swallowed, so
    /// the other rows still get labeled.
    /// </summary>
    private void ZeilenBeschriften()
    {
        if (ZeileBeschriften is null) return;
        foreach (var zeile in Zeilen)
        {
            if (zeile.GeraetId > 0)
            {
                try
                {
                    ZeileBeschriften(zeile);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Enlarging loads the full fields if they are available but not shown yet.
    /// </summary>
    private void BeiSatzVergroessert()
    {
        _satzGross = true;
        _satzUeberlagerungFehler = null;
        if (AlleDatenDa && (!_parameterOffen || _felder is null))
        {
            _parameterOffen = true;
            FelderHolen();
        }
    }

    /// <summary>
    /// Changed fields are saved before the device texts. A failure at either step keeps the overlay
    /// open and shows the error.
    /// </summary>
    private void BeiSatzUebernommen()
    {
        if (FelderSpeicherbar && _felder is not null && _felderGeaendert)
        {
            FelderSpeichern();
            if (_letzterSpeicherfehler is not null)
            {
                _satzUeberlagerungFehler = _letzterSpeicherfehler;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        if (!GeraetetexteUebernehmen()) return;
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        KostenNachziehen();
    }

    /// <summary>
    /// Discarding drops the pending device texts and reloads the fields, which throws away field
    /// edits too.
    /// </summary>
    private void BeiSatzVerworfen()
    {
        _geraetetexte.Clear();
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        if (_felder is not null)
        {
            FelderHolen();
        }
        KostenNachziehen();
    }

    /// <summary>
    /// If the detail fails to load, the previous detail is kept.
    /// </summary>
    private void ProjektNeuLesen()
    {
        if (_projektZeile is null) return;
        _detail = Katalogladung.SatzDazu<ErzeugerDetail>(
            () => ProjektDetail is null ? null : ProjektDetail(_projektZeile.GeraetId),
            _projektZeile.Bezeichner, ref _satzFehler) ?? _detail;
        SummeNachziehen();
    }

    /// <summary>
    /// Decision order: a single unprotected entry opens the editor. A single protected entry opens
    /// the overlay when catalog fields are readable. Otherwise bulk editing is used if
    /// KatalogsatzWege exists, then the overlay for a single entry. If only protected entries are
    /// left, the lock message is shown.
    /// </summary>
    private async Task BeiKatalogBearbeiten()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben is not null)
        {
            _editorGaben = EditorGaben(ziele[0].Bezeichner);
            return;
        }
        if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder is not null && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
            {
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            }
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (KatalogsatzWege is not null)
        {
            _bearbeitung = (Satzmarke.Katalogsatz,
                ziele.Select(z => new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
            return;
        }
        if (ziele.Count == 1 && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
            {
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            }
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (ziele.All(z => z.Geschuetzt))
        {
            BeiSchlossAbgelehnt(Ressource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }
    }

    /// <summary>
    /// Targets are grouped by GeraetId, so rows sharing a record are edited once. One record opens
    /// the overlay, and several open bulk editing.
    /// </summary>
    private async Task BeiProjektBearbeiten()
    {
        if (ProjektsatzWege is null)
        {
            if (_projektZeile is not null && _zweispalten is not null)
            {
                await _zweispalten.SatzUeberlagerungOeffnen();
            }
            return;
        }
        var kopien = KopieZiele();
        var saetze = kopien
            .GroupBy(z => z.GeraetId)
            .Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false))
            .ToList();
        if (saetze.Count == 0) return;
        if (saetze.Count == 1 && _zweispalten is not null)
        {
            if (_projektZeile?.GeraetId != saetze[0].Id)
            {
                ProjektZeileWaehlen(kopien.First(z => z.GeraetId == saetze[0].Id));
            }
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        _bearbeitung = (Satzmarke.Projektsatz, saetze);
    }

    /// <summary>
    /// With Eigenschaften given, the pen opens the property sheet instead of the record overlay.
    /// </summary>
    private async Task BeiProjektStift(ErzeugerZeile zeile)
    {
        if (Eigenschaften is not null)
        {
            if (_projektZeile != zeile)
            {
                ProjektZeileWaehlen(zeile);
            }
            EigenschaftenOeffnen(zeile);
            return;
        }
        if (ProjektsatzWege is null || _zweispalten is null) return;
        if (_projektZeile != zeile)
        {
            ProjektZeileWaehlen(zeile);
        }
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner)
        {
            KatalogZeileWaehlen(zeile.Bezeichner);
        }
        if (!zeile.Geschuetzt && EditorGaben is not null)
        {
            _editorGaben = EditorGaben(zeile.Bezeichner);
            return;
        }
        if (Katalogfelder is not null && _zweispalten is not null)
        {
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (zeile.Geschuetzt)
        {
            BeiSchlossAbgelehnt(Ressource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }
    }

    /// <summary>
    /// Resets both values first. An exception from Projektangaben leaves the details empty, and no
    /// cost sum is read in wizard mode.
    /// </summary>
    private void KostenNachziehen()
    {
        _kosten = null;
        _angaben = null;
        if (_projektZeile is null) return;
        if (Projektangaben is not null)
        {
            try
            {
                _angaben = Projektangaben(_projektZeile);
            }
            catch
            {
                _angaben = null;
            }
        }
        if (Wizard || Kostensumme is null) return;
        var summe = Kostensumme;
        _kosten = Katalogladung.Wert<(double, double)?>(
            () => summe(_projektZeile),
            _projektZeile?.Bezeichner, null, out var fehler);
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
        }
    }

    /// <summary>
    /// Temperatures of zero or less count as absent. Thresholds are shown as on/off percent, for
    /// example Ein 40 and Aus missing give "40/– %".
    /// </summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        var liste = new List<Satzangabe>();
        var kultur = CultureInfo.CurrentCulture;
        if (_projektZeile is not null)
        {
            if (_detail.Kennwerte?.VolumenLiter is double volumen)
            {
                liste.Add(new Satzangabe(Ressource.AUSWAHL_ZF_VOLUMEN, Satzangaben.Zahl(volumen, "l")));
            }
            if (_angaben is { } angaben)
            {
                Satzangaben.Temperaturpaar(liste,
                    angaben.Vorlauf > 0 ? angaben.Vorlauf : null,
                    angaben.Ruecklauf > 0 ? angaben.Ruecklauf : null);
                if (angaben.SchwelleEin.HasValue || angaben.SchwelleAus.HasValue)
                {
                    liste.Add(new Satzangabe(Ressource.AUSWAHL_ZF_SCHWELLEN,
                        (angaben.SchwelleEin?.ToString("0.#", kultur) ?? "–") + "/"
                        + (angaben.SchwelleAus?.ToString("0.#", kultur) ?? "–") + " %"));
                }
                if (!string.IsNullOrWhiteSpace(angaben.Verwendung))
                {
                    liste.Add(new Satzangabe(Ressource.AUSWAHL_ZF_VERWENDUNG, angaben.Verwendung));
                }
            }
            Satzangaben.Kosten(liste, _kosten);
        }
        else if (_katalogZeile is { } katalogZeile && Katalogprofil is not null)
        {
            Satzangaben.Katalog(liste, katalogZeile, Katalogprofil, new[] { "HERSTELLER", "VOLUMEN", "VERLUSTE" });
        }
        return liste;
    }

    /// <summary>
    /// Cancelled edits only close the overlay. Saved ones reload the side that was edited and
    /// relabel rows after project edits.
    /// </summary>
    private void BearbeitungFertig(bool gespeichert)
    {
        var art = _bearbeitung?.Art;
        _bearbeitung = null;
        if (!gespeichert) return;
        _abweichung.Vergessen();
        if (art == Satzmarke.Katalogsatz)
        {
            KatalogNeuLaden();
            if (_katalogZeile is not null)
            {
                KatalogZeileWaehlen(_katalogZeile.Bezeichner);
            }
        }
        else if (_projektZeile is not null)
        {
            ProjektZeileWaehlen(_projektZeile);
        }
        if (art == Satzmarke.Projektsatz)
        {
            ZeilenBeschriften();
        }
        SummeNachziehen();
    }

    /// <summary>
    /// Offers a return path only for distinct stored records; with none, or no proposals, nothing
    /// opens.
    /// </summary>
    private void BeiRueckweg()
    {
        if (RueckwegWege is null) return;
        var ids = KopieZiele().Select(z => z.GeraetId).Distinct().ToList();
        if (ids.Count == 0) return;
        var vorschlaege = RueckwegWege.Vorschau(ids);
        if (vorschlaege.Count == 0) return;
        _rueckweg = vorschlaege;
    }

    /// <summary>
    /// Null means cancelled. A message means the catalog changed, so it is reloaded.
    /// </summary>
    private void RueckwegFertig(string? meldung)
    {
        _rueckweg = null;
        if (meldung is null) return;
        Melden(meldung, false);
        KatalogNeuLaden();
    }

    /// <summary>
    /// Parameter values are preferred over raw fields. Raw field names get their unit in brackets,
    /// for example "Volumen [l]".
    /// </summary>
    private Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        var z = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (z is null) return null;
        if (VergleichsparameterProjekt is not null)
        {
            var fehler = "";
            var parameter = Katalogladung.SatzDazu<IReadOnlyList<Parameterwert>>(
                () => VergleichsparameterProjekt(z.GeraetId), z.Bezeichner, ref fehler);
            if (fehler.Length > 0)
            {
                BeiSchlossAbgelehnt(fehler);
            }
            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, z.Bezeichner, parameter);
        }
        if (ProjektsatzWege is null) return null;
        var felder = Katalogladung.Satz<IReadOnlyList<BrowserFeldwert>>(
            () => ProjektsatzWege.Lesen(z.GeraetId), z.Bezeichner, out var lesefehler);
        if (lesefehler.Length > 0)
        {
            BeiSchlossAbgelehnt(lesefehler);
        }
        if (felder is null) return null;
        return new Vergleichssatz(Satzmarke.Projektsatz, z.Bezeichner,
            felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname, f.Wert)).ToList());
    }

    /// <summary>
    /// Without a parameter delegate, the comparison uses the catalog columns of the profile.
    /// </summary>
    private Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        if (zeile is null) return null;
        var vergleich = Vergleichsparameter;
        if (vergleich is null)
        {
            return Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, zeile);
        }
        return Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, zeile.Bezeichner, vergleich(zeile.Bezeichner));
    }

    /// <summary>
    /// A returned name means the entry was saved, so the catalog is reloaded and that entry
    /// selected.
    /// </summary>
    private void EditorFertig(string? name)
    {
        _editorGaben = null;
        if (name is null) return;
        KatalogNeuLaden();
        Melden(string.Format(CultureInfo.CurrentCulture, Ressource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name), false);
        foreach (var zeile in _katalog)
        {
            if (zeile.Bezeichner == name)
            {
                KatalogZeileWaehlen(zeile.Bezeichner);
                return;
            }
        }
    }

    /// <summary>
    /// Forgets deviations afterwards, since the design step may change the stored records.
    /// </summary>
    private async Task BeiAuslegen()
    {
        if (AuslegenOeffnen is null) return;
        await AuslegenOeffnen(_projektZeile?.GeraetId ?? 0);
        _abweichung.Vergessen();
    }

    /// <summary>
    /// A single target is kept even if protected. With several targets, protected ones are skipped
    /// and listed in the question.
    /// </summary>
    private void BeiLoeschenGefragt()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        if (ziele.Count == 1)
        {
            _loeschziele = ziele;
            _loeschUebersprungen = new List<Katalogfilterzeile>();
        }
        else
        {
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(Ressource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }
        _loeschfrage = true;
    }

    /// <summary>
    /// With one target the name goes into FrageLoeschen. With several, a count and a quoted list
    /// are used, followed by the skipped names.
    /// </summary>
    private string LoeschfrageText
    {
        get
        {
            var text = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(Ressource.Culture, Ressource.AUSWAHL_FRAGE_LOESCHEN_N, _loeschziele.Count,
                    string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
            if (_loeschUebersprungen.Count > 0)
            {
                text = text + " " + string.Format(Ressource.Culture, Ressource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
            }
            return text;
        }
    }

    /// <summary>
    /// Targets are deleted one by one; only the last error text is shown. If nothing was deleted,
    /// the checkboxes and selection stay as they are.
    /// </summary>
    private void BeiLoeschfrage(bool? antwort)
    {
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = new List<Katalogfilterzeile>();
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0) return;
        var fehler = "";
        var gewaehlteGeloescht = false;
        var geloescht = 0;
        foreach (var z in ziele)
        {
            var ergebnis = Katalogladung.Loeschen<string>(
                () => KatalogLoeschen(z.Id) ?? "", z.Bezeichner, g => g);
            if (ergebnis.Length > 0)
            {
                fehler = ergebnis;
            }
            else
            {
                geloescht++;
                if (z.Bezeichner == _katalogGewaehlt)
                {
                    gewaehlteGeloescht = true;
                }
            }
        }
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
        }
        if (geloescht == 0) return;
        KatalogKaestchenLeeren();
        if (gewaehlteGeloescht)
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _detail = Leer("");
        }
        KatalogNeuLaden();
    }

    /// <summary>
    /// The deviation paths are assigned on every access, so the current parameter value is always
    /// used.
    /// </summary>
    private Katalogabweichungsmerker Abw
    {
        get
        {
            _abweichung.Wege = KatalogabweichungWege;
            return _abweichung;
        }
    }

    private string? SatzAbweichungstext =>
        _projektZeile is not null ? Abw.Hinweis(_projektZeile.GeraetId) : null;

    /// <summary>
    /// Without a project row or deviation paths, no field is marked as deviating.
    /// </summary>
    private Func<string, bool>? FeldAbweichend =>
        _projektZeile is not null && KatalogabweichungWege is not null
            ? s => _projektZeile is not null && Abw.Betrifft(_projektZeile.GeraetId, s)
            : null;

    /// <summary>
    /// A blocking reason stops the renewal. Afterwards, the fields and detail are reloaded and
    /// success or failure is reported.
    /// </summary>
    private void BeiKatalogErneuern()
    {
        if (_projektZeile is null) return;
        var sperre = ErneuernPruefen?.Invoke(_projektZeile.GeraetId);
        if (!string.IsNullOrEmpty(sperre))
        {
            Melden(sperre, true);
            return;
        }
        var erneuert = Abw.Erneuern(_projektZeile.GeraetId);
        _abweichung.Vergessen();
        if (_felder is not null)
        {
            FelderHolen();
        }
        ProjektNeuLesen();
        Melden(erneuert ? Ressource.KATAB_MSG_ERNEUERT_GERAET : Ressource.KATAB_MSG_ERNEUERN_FEHLER, !erneuert);
    }

    /// <summary>
    /// Awaits the delegate and turns an exception into a warning. StateHasChanged is needed because
    /// this runs after the event's own render.
    /// </summary>
    private async Task KostenwegGefangen(Func<Task>? weg)
    {
        if (weg is null) return;
        var fehler = await Katalogladung.SchreibenAsync<string>(async () =>
        {
            await weg();
            return "";
        }, _projektZeile?.Bezeichner, g => g);
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
            StateHasChanged();
        }
    }

    /// <summary>
    /// Only one message is kept; each call replaces the previous one.
    /// </summary>
    private void Melden(string text, bool fehler)
    {
        _meldung = text;
        _meldungStufe = fehler ? WarnStufe.Warnung : WarnStufe.Hinweis;
    }

    /// <summary>
    /// On OK, touched property states are committed first with the sheet opening on trouble. A
    /// returned reason keeps the dialog open with the sheet shown. A failing Speichern also keeps
    /// it open, and cancel skips both steps.
    /// </summary>
    private Task BeiErgebnis(bool ok)
    {
        if (ok && Eigenschaften is not null && _beruehrt.Count > 0 && BeruehrteUebernehmen(true) is not null)
        {
            return Task.CompletedTask;
        }
        if (ok && Speichern is not null)
        {
            var ergebnis = Speichern();
            if (!ergebnis.Ok)
            {
                Melden(string.Join("\n", ergebnis.Meldungen), true);
                return Task.CompletedTask;
            }
        }
        return Geschlossen.InvokeAsync(ok);
    }

    /// <summary>
    /// Device text editing needs both delegates, no wizard, a project row with a stored record, and
    /// a way to save.
    /// </summary>
    private bool GeraetetextDa =>
        Geraetetext is not null && GeraetetextSpeichern is not null && !Wizard
        && _projektZeile is not null && Kopie(_projektZeile) && FelderSpeicherbar;

    /// <summary>
    /// A pending edit wins over the stored text.
    /// </summary>
    private string GeraetetextAnzeige
    {
        get
        {
            if (_projektZeile is null) return "";
            if (_geraetetexte.TryGetValue(_projektZeile.GeraetId, out var text)) return text;
            return Geraetetext?.Invoke(_projektZeile.GeraetId) ?? "";
        }
    }

    private string GeraetetextGrund => PufferSpStammCtrl.BeschreibungPruefung(GeraetetextAnzeige);

    private bool GeraetetextZuLang => GeraetetextGrund.Length > 0;

    public string GeraetetextStand => GeraetetextDa ? GeraetetextAnzeige : "";

    /// <summary>
    /// Texts are kept only for rows with a positive GeraetId.
    /// </summary>
    private void GeraetetextGeaendert(string wert)
    {
        if (_projektZeile is null || _projektZeile.GeraetId <= 0) return;
        _geraetetexte[_projektZeile.GeraetId] = wert ?? "";
    }

    /// <summary>
    /// Texts of rows no longer in Zeilen are dropped. Saving stops at the first error; texts
    /// already saved are removed, and the rest stay pending.
    /// </summary>
    private bool GeraetetexteUebernehmen()
    {
        if (GeraetetextSpeichern is null || _geraetetexte.Count == 0) return true;
        foreach (var id in _geraetetexte.Keys.ToList())
        {
            if (!Zeilen.Any(z => z.GeraetId == id))
            {
                _geraetetexte.Remove(id);
                continue;
            }
            var fehler = GeraetetextSpeichern(id, _geraetetexte[id]) ?? "";
            if (fehler.Length > 0)
            {
                _satzUeberlagerungFehler = fehler;
                _zweispalten?.SatzOffenHalten();
                return false;
            }
            _geraetetexte.Remove(id);
        }
        if (_felder is not null)
        {
            FelderHolen();
        }
        return true;
    }

    private Task Abbrechen() => BeiErgebnis(false);

    /// <summary>
    /// Escape closes the dialog only when no lock question, sheet, editor, overlay or other
    /// question is open.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return Task.CompletedTask;
        if (_katalogschloss?.FrageOffen ?? false) return Task.CompletedTask;
        if (BlattOffen) return Task.CompletedTask;
        if (_editorGaben is not null || _bearbeitung.HasValue || _rueckweg is not null
            || _dublettenfrage is not null || _loeschfrage || _satzGross
            || !string.IsNullOrEmpty(_entfernenFrage))
        {
            return Task.CompletedTask;
        }
        return Abbrechen();
    }

    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt ?? false;

    /// <summary>
    /// The lock change can alter protection, so the catalog and fields are reloaded.
    /// </summary>
    private void BeiSchlossGeschaltet(string status)
    {
        KatalogNeuLaden();
        FelderNachziehen();
        _meldung = status ?? "";
        _meldungStufe = WarnStufe.Hinweis;
    }

    private void BeiSchlossAbgelehnt(string grund)
    {
        _meldung = grund ?? "";
        _meldungStufe = WarnStufe.Warnung;
    }

    private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

    /// <summary>
    /// For project rows, the usage and temperatures are added ahead of the generic lines.
    /// Temperatures of zero or less are shown as empty.
    /// </summary>
    internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen
    {
        get
        {
            Steckbriefzeile[]? zusatz = null;
            if (_projektZeile is not null)
            {
                zusatz = new[]
                {
                    new Steckbriefzeile(Ressource.AUSWAHL_ZF_VERWENDUNG, _angaben?.Verwendung, "", "", "verwendung"),
                    new Steckbriefzeile(Satzsteckbrief.Beschriftung(SteckbriefTexte.LabelVorlauf),
                        _angaben?.Vorlauf is int vorlauf && vorlauf > 0 ? Zahlen.Anzeigetext(vorlauf) : null,
                        SteckbriefTexte.EinheitGrad, "", "vorlauf"),
                    new Steckbriefzeile(Satzsteckbrief.Beschriftung(SteckbriefTexte.LabelRuecklauf),
                        _angaben?.Ruecklauf is int ruecklauf && ruecklauf > 0 ? Zahlen.Anzeigetext(ruecklauf) : null,
                        SteckbriefTexte.EinheitGrad, "", "ruecklauf"),
                };
            }
            return PufferspeicherSteckbrief.Zeilen(_felder, _detail, SteckbriefTexte,
                _projektZeile is null ? null : _kosten, zusatz);
        }
    }

    /// <summary>
    /// A sheet is open for an existing row or for a new one.
    /// </summary>
    public bool BlattOffen => _blattZeile is not null || _neuStand is not null;

    public bool BlattNeu => _neuStand is not null;

    public PufferEigenschaftenStand? BlattStand
    {
        get
        {
            if (_neuStand is not null) return _neuStand;
            if (_blattZeile is null || !_staende.TryGetValue(_blattZeile.Schluessel, out var stand)) return null;
            return stand;
        }
    }

    public string BlattMeldung => _blattMeldung;
    public bool WechselfrageOffen => _wechselfrage is not null;
    public int GewaehlterPuffer => _projektZeile?.GeraetId ?? 0;
    public PufferEigenschaften? BlattBaustein => BlattOffen ? _eigenschaftenBaustein : null;
    public WarnStufe BlattMeldungStufe => _blattMeldungStufe;
    public string Wechselfrage => _wechselfrage ?? "";
    public WarnStufe MeldungStufe => _meldungStufe;
    public IReadOnlyCollection<int> BeruehrteZeilen => _beruehrt;

    /// <summary>
    /// Gives 0 for a new sheet and -1 when no sheet is open.
    /// </summary>
    private int BlattSchluessel => _neuStand is null ? _blattZeile?.Schluessel ?? -1 : 0;

    private string BlattTitel =>
        _neuStand is null ? _blattZeile?.Bezeichner ?? "" : Ressource.PSP_BTN_NEUER_PUFFERSPEICHER;

    /// <summary>
    /// Order of choice: the row of IdPuffer, then a row that fits Verwendung, then the first row.
    /// After that, the start sheet may open.
    /// </summary>
    private void Vorbelegen()
    {
        var zeile = IdPuffer > 0 ? Zeilen.FirstOrDefault(r => r.GeraetId == IdPuffer) : null;
        if (zeile is null && !string.IsNullOrEmpty(Verwendung) && Eigenschaften is not null)
        {
            zeile = Zeilen.FirstOrDefault(r => Eigenschaften.PasstZurVerwendung.Contains(r.GeraetId));
        }
        zeile ??= Zeilen.FirstOrDefault();
        if (zeile is not null)
        {
            ProjektZeileWaehlen(zeile);
        }
        if (Startblatt == PufferStartblatt.Neu)
        {
            NeuOeffnen();
            return;
        }
        if (Startblatt == PufferStartblatt.Eigenschaften && zeile is not null)
        {
            EigenschaftenOeffnen(zeile);
        }
    }

    /// <summary>
    /// Rows without a stored record qualify only once inputs are committed for them.
    /// </summary>
    private bool EigenschaftenMoeglich(ErzeugerZeile? z) =>
        z is not null && Eigenschaften is not null && (z.GeraetId > 0 || _vorgemerkt.ContainsKey(z.Schluessel));

    /// <summary>
    /// Committed inputs are rebuilt first, under -Schluessel when no record exists. For example,
    /// Schluessel 4 with GeraetId 0 gives id -4. Otherwise the stored buffer is read, and a row
    /// without one yields null, which is not cached.
    /// </summary>
    private PufferEigenschaftenStand? StandFuer(ErzeugerZeile z)
    {
        if (_staende.TryGetValue(z.Schluessel, out var stand)) return stand;
        if (Eigenschaften is null) return null;
        stand = new PufferEigenschaftenStand();
        if (_vorgemerkt.TryGetValue(z.Schluessel, out var eingaben))
        {
            var puffer = z.GeraetId > 0 ? Eigenschaften.Dienste.PufferLesen(z.GeraetId) : null;
            stand.AusEingaben(z.GeraetId > 0 ? z.GeraetId : -z.Schluessel, eingaben, puffer);
        }
        else
        {
            if (z.GeraetId <= 0) return null;
            var puffer = Eigenschaften.Dienste.PufferLesen(z.GeraetId);
            if (puffer is null) return null;
            stand.AusPufferstand(puffer);
        }
        _staende[z.Schluessel] = stand;
        return stand;
    }

    private void BeiEigenschaften()
    {
        if (_projektZeile is not null)
        {
            EigenschaftenOeffnen(_projektZeile);
        }
    }

    /// <summary>
    /// The sheet opens only if a state can be built; otherwise a warning is shown.
    /// </summary>
    private void EigenschaftenOeffnen(ErzeugerZeile z)
    {
        if (Eigenschaften is null) return;
        if (StandFuer(z) is null)
        {
            Melden(Ressource.KI_ERZ_KEINE_PROJEKTZEILE, true);
            return;
        }
        _blattZeile = z;
        _neuStand = null;
        _blattMeldung = "";
        _wechselfrage = null;
    }

    /// <summary>
    /// Needs an Anlegen delegate; the state starts from the configured usage, system defaults and
    /// thresholds.
    /// </summary>
    private void NeuOeffnen()
    {
        if (Eigenschaften?.Anlegen is null) return;
        var stand = new PufferEigenschaftenStand();
        stand.Neu(Eigenschaften.VorbelegteNutzung, Eigenschaften.Dienste.Systemvorgaben(),
            Eigenschaften.SchwelleEinVorgabe, Eigenschaften.SchwelleAusVorgabe, Eigenschaften.SchwelleReserveVorgabe);
        _neuStand = stand;
        _blattZeile = null;
        _blattMeldung = "";
        _wechselfrage = null;
    }

    /// <summary>
    /// Marks the edited row so commits and checks include it, and clears the sheet message.
    /// </summary>
    private void BlattBeruehrt()
    {
        if (_blattZeile is not null)
        {
            _beruehrt.Add(_blattZeile.Schluessel);
        }
        _blattMeldung = "";
    }

    /// <summary>
    /// Dropping the cached state and mark makes the next opening build the state anew.
    /// </summary>
    private void BlattAbbrechen()
    {
        if (_blattZeile is not null)
        {
            _staende.Remove(_blattZeile.Schluessel);
            _beruehrt.Remove(_blattZeile.Schluessel);
        }
        BlattSchliessen();
    }

    /// <summary>
    /// Clears every sheet field and asks OnAfterRenderAsync to refocus the root.
    /// </summary>
    private void BlattSchliessen()
    {
        _blattZeile = null;
        _neuStand = null;
        _blattMeldung = "";
        _wechselfrage = null;
        _wartendeEingaben = null;
        _fokusNachBlatt = true;
    }

    /// <summary>
    /// A failed check shows its reason, as an error when hard. For existing rows, a change question
    /// can defer applying the inputs until BeiWechselfrage.
    /// </summary>
    private void BeiBlattErgebnis(bool ok)
    {
        if (!ok)
        {
            BlattAbbrechen();
            return;
        }
        var stand = BlattStand;
        if (stand is null || Eigenschaften is null) return;
        var pruefung = _eigenschaftenBaustein?.Pruefen()
            ?? PufferEigenschaften.PruefenFuer(stand, Eigenschaften.Dienste, Eigenschaften.Texte);
        var eingaben = pruefung.Eingaben;
        if (eingaben is null)
        {
            _blattMeldung = pruefung.Grund;
            _blattMeldungStufe = pruefung.Hart ? WarnStufe.Fehler : WarnStufe.Warnung;
            return;
        }
        var frage = _neuStand is null
            ? PufferEigenschaften.WechselfrageFuer(stand, Eigenschaften.Dienste, Eigenschaften.Texte, eingaben)
            : null;
        if (frage is not null)
        {
            _wechselfrage = frage;
            _wartendeEingaben = eingaben;
            return;
        }
        BlattUebernehmen(eingaben);
    }

    /// <summary>
    /// The inputs are taken before clearing, so a yes still applies them.
    /// </summary>
    private void BeiWechselfrage(bool? ja)
    {
        var eingaben = _wartendeEingaben;
        _wechselfrage = null;
        _wartendeEingaben = null;
        if (ja == true && eingaben is not null)
        {
            BlattUebernehmen(eingaben);
        }
    }

    /// <summary>
    /// A new sheet creates a row, adds it to Zeilen, commits its inputs and selects it. An existing
    /// row is committed through Vormerken.
    /// </summary>
    private void BlattUebernehmen(PspEingaben eingaben)
    {
        if (Eigenschaften is null) return;
        if (_neuStand is not null)
        {
            if (Eigenschaften.Anlegen is null) return;
            var neu = Eigenschaften.Anlegen(eingaben);
            Zeilen.Add(neu);
            _vorgemerkt[neu.Schluessel] = eingaben;
            BlattSchliessen();
            ProjektZeileWaehlen(neu);
            SummeNachziehen();
            Melden(Ressource.PSP_STATUS_ANGELEGT, false);
            return;
        }
        if (_blattZeile is null) return;
        var zeile = _blattZeile;
        Vormerken(zeile, eingaben);
        BlattSchliessen();
        Melden(Klemmhinweis(zeile, eingaben) ?? Ressource.PSP_STATUS_AENDERUNGEN_UEBERNOMMEN, false);
    }

    /// <summary>
    /// Removing the cached state and mark makes StandFuer rebuild from the committed inputs. The
    /// row also takes the entered name.
    /// </summary>
    private void Vormerken(ErzeugerZeile z, PspEingaben eingaben)
    {
        Eigenschaften?.Vormerken?.Invoke(z, eingaben);
        _vorgemerkt[z.Schluessel] = eingaben;
        _staende.Remove(z.Schluessel);
        _beruehrt.Remove(z.Schluessel);
        z.Bezeichner = eingaben.Bezeichner;
    }

    /// <summary>
    /// An empty hint becomes null, so the caller falls back to its default status text.
    /// </summary>
    private string? Klemmhinweis(ErzeugerZeile z, PspEingaben eingaben)
    {
        var hinweis = Eigenschaften?.Dienste.Klemmhinweis(z.GeraetId > 0 ? z.GeraetId : 0, eingaben);
        return string.IsNullOrEmpty(hinweis) ? null : hinweis;
    }

    /// <summary>
    /// Iterates over a copy because Vormerken removes keys. Stale keys are dropped, and valid rows
    /// are committed in turn. It stops at the first failing row or change question and returns its
    /// text; with oeffnen, that row's sheet is opened to show it.
    /// </summary>
    private string? BeruehrteUebernehmen(bool oeffnen)
    {
        if (Eigenschaften is null) return null;
        foreach (var schluessel in _beruehrt.ToList())
        {
            var zeile = Zeilen.FirstOrDefault(r => r.Schluessel == schluessel);
            if (zeile is null || !_staende.TryGetValue(schluessel, out var stand))
            {
                _beruehrt.Remove(schluessel);
                continue;
            }
            var pruefung = PufferEigenschaften.PruefenFuer(stand, Eigenschaften.Dienste, Eigenschaften.Texte);
            var eingaben = pruefung.Eingaben;
            if (eingaben is null)
            {
                if (oeffnen)
                {
                    EigenschaftenOeffnen(zeile);
                    _blattMeldung = pruefung.Grund;
                    _blattMeldungStufe = pruefung.Hart ? WarnStufe.Fehler : WarnStufe.Warnung;
                }
                return pruefung.Grund;
            }
            var frage = PufferEigenschaften.WechselfrageFuer(stand, Eigenschaften.Dienste, Eigenschaften.Texte, eingaben);
            if (frage is not null)
            {
                if (oeffnen)
                {
                    EigenschaftenOeffnen(zeile);
                    _wechselfrage = frage;
                    _wartendeEingaben = eingaben;
                }
                return frage;
            }
            Vormerken(zeile, eingaben);
        }
        return null;
    }
}
