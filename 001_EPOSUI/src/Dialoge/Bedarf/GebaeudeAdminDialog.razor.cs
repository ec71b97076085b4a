/*
 * Lets the user browse a list of building sets, open one in a sheet, edit its key data, and then
 * save, compare, duplicate, lock, delete or create sets. The host passes in delegates for reading,
 * writing, deleting and duplicating. KatalogLaden reads the rows and reconciles the selection,
 * then Waehlen loads the chosen set into _satz and keeps a snapshot in _geladen. Zuruecksetzen
 * copies that snapshot into _arbeit, and the edit handlers change only _arbeit. Geaendert compares
 * _arbeit with _geladen and blocks switching rows, deleting others, duplicating, creating and
 * closing while edits are pending. An AI mask registration reads a lazily built view of the same
 * state and saves through the same Schreiben path; Dispose releases it.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der <b>Gebäudesatz-Verwalter</b>: angelegte Gebäudesätze in der <b>Liste</b> sehen, im <b>Blatt</b>
/// Kenndaten, Temperaturkonditionierung, Zonen und Hüllenfelder lesen und ändern, Sätze vergleichen,
/// duplizieren, sperren, löschen und neu anlegen. Sätze der Auslieferung sind nur lesbar.
/// </summary>
public partial class GebaeudeAdminDialog : ComponentBase, IDisposable
{
    #region Veröffentlichung (Parameter)

    /// <summary>Liest den Satz zu einem Schlüssel.</summary>
    [Parameter]
    public Func<string, GebaeudeStammblattDaten?>? Satz { get; set; }

    /// <summary>Die Standardgebäudetypen.</summary>
    [Parameter]
    public Func<IReadOnlyList<string>>? Gebaeudetypen { get; set; }

    /// <summary>Die Gebäudearten wie der Katalog sie anbietet.</summary>
    [Parameter]
    public Func<IReadOnlyList<string>>? Gebaeudearten { get; set; }

    /// <summary>Sperrungsgrund je Name (leer = frei).</summary>
    [Parameter]
    public Func<string, string?>? Loeschsperre { get; set; }

    /// <summary>Zusatzhinweis zur Löschfrage für die gewählten Sätze.</summary>
    [Parameter]
    public Func<IReadOnlyList<string>, string?>? Loeschhinweis { get; set; }

    /// <summary>Baualtersklassen.</summary>
    [Parameter]
    public IReadOnlyList<string> Baualtersklassen { get; set; } = [];

    /// <summary>Die Verwendungsschlüssel — im Satz gespeichert.</summary>
    [Parameter]
    public IReadOnlyList<string> Verwendungswerte { get; set; } = ["Wohngebaeude", "Nicht Wohngebaeude"];

    /// <summary>Die sichtbaren Verwendungsbegriffe.</summary>
    [Parameter]
    public IReadOnlyList<string> Verwendungen { get; set; } =
    [
        MyResource.Resource.GEBK_VERWENDUNG_WOHN, MyResource.Resource.GEB_TEXT_SONSTIGE
    ];

    /// <summary>Das Herleitungszeilenwort und die Hüllenfeldnamen.</summary>
    [Parameter]
    public GebaeudeHuelleTexte HuellTexte { get; set; } = new();

    /// <summary>Prüfwortlaut und Fehlerfeldnamen.</summary>
    [Parameter]
    public GebaeudePrueftexte Prueftexte { get; set; } = new();

    /// <summary>Beschriftungen der Vorschaufelder.</summary>
    [Parameter]
    public GebaeudeStammblattTexte Beschriftungen { get; set; } = new();

    /// <summary>Wortlaut der Temperaturkonditionierung.</summary>
    [Parameter]
    public KonditionierungTexte KonditionierungTexte { get; set; } = new();

    /// <summary>Fragetexte der Temperaturkonditionierung.</summary>
    [Parameter]
    public KonditionierungFragetexte KonditionierungFragen { get; set; } = new();

    /// <summary>Wortlaut des Reiters Raumnutzung.</summary>
    [Parameter]
    public RaumnutzungTexte RaumnutzungTexte { get; set; } = new();

    /// <summary>Titel der Zonengruppe im Blatt.</summary>
    [Parameter]
    public string TitelZonenText { get; set; } = MyResource.Resource.GEBZ_REITER;

    /// <summary>Beschriftung des Zonenknopfes.</summary>
    [Parameter]
    public string BtnZonenText { get; set; } = MyResource.Resource.GEBA_BTN_ZONEN;

    /// <summary>Entprellungszeit der Eingaben.</summary>
    [Parameter]
    public int EntprellungMs { get; set; } = 400;

    /// <summary>Titel der Überschrift.</summary>
    [Parameter]
    public string TitelText { get; set; } = MyResource.Resource.GEBA_TITEL;

    /// <summary>Hilfeschlüssel des Dialogs.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Gebaeude.btn_Help";

    [Parameter]
    public string LabelName { get; set; } = MyResource.Resource.GEBA_LBL_NAME;

    [Parameter]
    public string LabelGebaeudetyp { get; set; } = MyResource.Resource.GEBA_LBL_GEBAEUDETYP;

    [Parameter]
    public string LabelGebaeudeart { get; set; } = MyResource.Resource.GEBA_LBL_GEBAEUDEART;

    [Parameter]
    public string LabelBaualtersklasse { get; set; } = MyResource.Resource.GEBA_LBL_BAUALTERSKLASSE;

    [Parameter]
    public string LabelBaujahr { get; set; } = MyResource.Resource.GEBA_LBL_BAUJAHR;

    [Parameter]
    public string LabelEnergiestandard { get; set; } = MyResource.Resource.GEBA_LBL_ENERGIESTANDARD;

    [Parameter]
    public string LabelVerwendung { get; set; } = MyResource.Resource.GEBA_LBL_VERWENDUNG;

    [Parameter]
    public string LabelWohnflaeche { get; set; } = MyResource.Resource.GEBA_LBL_WOHNFLAECHE;

    [Parameter]
    public string LabelBeschreibung { get; set; } = MyResource.Resource.GEBA_LBL_BESCHREIBUNG;

    [Parameter]
    public string BtnGebaeudetypenText { get; set; } = MyResource.Resource.GEBA_BTN_GEBAEUDETYPEN;

    [Parameter]
    public string TitelGebaeudetypenText { get; set; } = MyResource.Resource.GTYP_TITEL;

    [Parameter]
    public string BtnSpeichernText { get; set; } = MyResource.Resource.ADM_BTN_SPEICHERN;

    [Parameter]
    public string BtnVerwerfenText { get; set; } = MyResource.Resource.ADM_BTN_VERWERFEN;

    [Parameter]
    public string BtnNeuText { get; set; } = MyResource.Resource.ADM_BTN_NEU;

    [Parameter]
    public string BtnBeendenText { get; set; } = MyResource.Resource.ADM_BTN_BEENDEN;

    [Parameter]
    public string BtnDuplizierenText { get; set; } = MyResource.Resource.ADM_BTN_DUPLIZIEREN;

    /// <summary>
    /// Defaults to the same resource text as TitelLoeschen, so the delete button and the delete
    /// question title read alike unless the caller sets them apart.
    /// </summary>
    [Parameter]
    public string BtnLoeschenText { get; set; } = MyResource.Resource.PSP_TITEL_LOESCHEN;

    [Parameter]
    public string OkText { get; set; } = MyResource.Resource.ALLG_BTN_OK;

    [Parameter]
    public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;

    [Parameter]
    public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;

    [Parameter]
    public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;

    [Parameter]
    public string TitelLoeschen { get; set; } = MyResource.Resource.PSP_TITEL_LOESCHEN;

    /// <summary>
    /// Formatted in BeiLoeschen with the single deletable name as the first argument, and only when
    /// exactly one set can be deleted.
    /// </summary>
    [Parameter]
    public string VorlageLoeschfrage { get; set; } = MyResource.Resource.PSP_MELDUNG_WIRKLICH_LOESCHEN;

    /// <summary>
    /// Returned by NameBelegt whenever NameVergeben finds the name among the list's display names
    /// or through Exists.
    /// </summary>
    [Parameter]
    public string MeldungNameBelegt { get; set; } = MyResource.Resource.BTYP_MSG_NAME_BELEGT;

    [Parameter]
    public string MeldungNameFehlt { get; set; } = MyResource.Resource.BTYP_MSG_NAME_LEER;

    /// <summary>
    /// Shown when a shipped set is saved. It is also the read-only reason when no Schloss route is
    /// given; with a Schloss, ADM_SB_NUR_LESEN is used instead.
    /// </summary>
    [Parameter]
    public string MeldungSpeichernGesperrt { get; set; } = MyResource.Resource.ADM_SPEICHERN_GESPERRT;

    /// <summary>
    /// Fallback warning in Schreiben when the write result reports failure with an empty message.
    /// </summary>
    [Parameter]
    public string MeldungFehler { get; set; } = MyResource.Resource.GEBA_MSG_FEHLER;

    /// <summary>Texte der Katalogliste.</summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>Der Schreibweg eines geänderten Satzes. Fehlt er, gibt es keine Speicherknöpfe.</summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>? Speichern { get; set; }

    /// <summary>Die Variante der Temperaturkonditionierung.</summary>
    [Parameter]
    public KonditionierungWeg Konditionierung { get; set; }

    /// <summary>Löschen eines Satzes.</summary>
    [Parameter]
    public Func<string, bool>? Loeschen { get; set; }

    /// <summary>Duplizieren eines Satzes.</summary>
    [Parameter]
    public Func<int, string, KatalogSpeicherErgebnis>? Duplizieren { get; set; }

    /// <summary>Schlossumschaltung.</summary>
    [Parameter]
    public Schlossweg? Schloss { get; set; }

    /// <summary>Ob unter einem Namen bereits ein Katalogeintrag besteht.</summary>
    [Parameter]
    public Func<string, bool>? Exists { get; set; }

    /// <summary>Die Gaben des Katalogeditors zum Neuanlegen.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object?>>? KatalogGaben { get; set; }

    /// <summary>Die Gaben des Katalogeditors für die Zonen eines Satzes.</summary>
    [Parameter]
    public Func<string, IReadOnlyDictionary<string, object?>>? ZonenGaben { get; set; }

    /// <summary>Die Gaben des Standardgebäudetypenkatalogs.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object?>>? GebaeudetypGaben { get; set; }

    /// <summary>Herleitung der Übergabe je Satz.</summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, UebergabeHerleitungDaten>? UebergabeHerleitung { get; set; }

    /// <summary>Erdreich-Auskunft je Satz.</summary>
    [Parameter]
    public Func<GebaeudeKatalogDaten, ErdreichAuskunftDaten>? ErdreichAuskunft { get; set; }

    /// <summary>Wochen-Vorschau.</summary>
    [Parameter]
    public Func<double[], Zeichenmodell>? WochenVorschau { get; set; }

    /// <summary>Speichern einer Ganglinie als CSV.</summary>
    [Parameter]
    public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>
    /// Created on the first read of CsvNaht while CsvSpeichern is set, then reused on later reads.
    /// </summary>
    private Ganglinienexport? _csvNaht;

    /// <summary>
    /// Yields null whenever CsvSpeichern is null, even if an instance was cached earlier.
    /// </summary>
    private Ganglinienexport? CsvNaht =>
        CsvSpeichern is null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

    /// <summary>Die Zeilen der Satzdatei; ohne sie steht die Liste leer.</summary>
    [Parameter]
    public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }

    /// <summary>Das Filterprofil der Liste.</summary>
    [Parameter]
    public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Der Filterstand der Aufrufstelle. Fehlt er, gilt der gespeicherte Stand des Profils.</summary>
    [Parameter]
    public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Die schließende Naht.</summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }
    #endregion

    #region Zustand

    /// <summary>
    /// Root element of the dialog; OnAfterRenderAsync focuses it on first render and again after
    /// the conditioning sheet closes.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Keeps the initial focus to a single call even if the firstRender flag were seen again.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// The editable copy of the open set. It is shared with the conditioning editor (_kond), the
    /// field draft checker and the AI view, so all of them see the same values.
    /// </summary>
    private readonly GebaeudeArbeitsstand _arbeit = new();
    /// <summary>
    /// Holds the checked rows, the compare mode and whether the sheet is open; Ziele(_gewaehlt)
    /// supplies the targets for delete, duplicate and lock.
    /// </summary>
    private readonly Zeilenauswahl _auswahl = new();
    /// <summary>
    /// Keeps the state of the lock question between BeiSchloss and BeiSchlossAntwort.
    /// </summary>
    private readonly Schlossumschaltung _schloss = new();

    /// <summary>Die Standardgebäudetypen.</summary>
    private IReadOnlyList<string> _typen = [];

    /// <summary>Die Gebäudearten.</summary>
    private IReadOnlyList<string> _arten = [];

    /// <summary>Die Zeilen aus der Satzdatei.</summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = [];

    /// <summary>Der laufende Filterstand.</summary>
    private Katalogfilterstand _filterstand = new();

    /// <summary>Der markierte Satzname.</summary>
    private string _gewaehlt = "";

    /// <summary>Die Zeile zum markierten Satznamen.</summary>
    private Katalogfilterzeile? _fokuszeile;

    /// <summary>Der geöffnete Satz oder <c>null</c>.</summary>
    private GebaeudeStammblattDaten? _satz;

    /// <summary>Ob der geöffnete Satz zur Auslieferung gehört (nur lesend).</summary>
    private bool _auslieferung;

    /// <summary>
    /// Built on first use. The predicate reads _arbeit.Fehlerfelder at call time, so it always
    /// reflects the current error fields rather than a copy.
    /// </summary>
    private Feldentwuerfe? _entwuerfe;
    private Feldentwuerfe Entwuerfe => _entwuerfe ??=
        new Feldentwuerfe(f => _arbeit.Fehlerfelder.Contains(f));

    /// <summary>Der Satz, wie er geladen wurde — für den Vergleich.</summary>
    private GebaeudeKatalogDaten? _geladen;

    /// <summary>Leisten-Meldung mit Stufe.</summary>
    private string _meldung = "";
    /// <summary>
    /// Set together with _meldung in Melden, so the bar always shows a text with the level it was
    /// raised at.
    /// </summary>
    private WarnStufe _meldungStufe;

    /// <summary>
    /// Error text from the last row read; the AI lock checks use it together with _satzFehler.
    /// </summary>
    private string _listeFehler = "";
    /// <summary>
    /// Error text from reading the open set. VergleichBauen can add to it through its ref argument.
    /// </summary>
    private string _satzFehler = "";

    /// <summary>Wortlaut des letzten Ergebnisses und ob er eine Absage war.</summary>
    private string _statusText = "";
    /// <summary>
    /// Every assignment clears _statusFehler. SpeichernAbgelehnt therefore sets the flag after
    /// assigning the text, or the flag would be lost.
    /// </summary>
    private string _status { get => _statusText; set { _statusText = value; _statusFehler = false; } }
    private bool _statusFehler;

    /// <summary>
    /// The compare headers are simply the checked keys, in the order _auswahl reports them.
    /// </summary>
    private IReadOnlyList<string>? _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;

    private bool _loeschfrage;
    private string _loeschfrageText = "";
    /// <summary>Die löschbaren Sätze und wie viele gesperrt bleiben — ermittelt vor der Frage.</summary>
    private List<string> _loeschziele = [];
    /// <summary>
    /// Number of targets left out of the question because they are locked; LoeschenBeantwortet adds
    /// it back to get the total for the status text.
    /// </summary>
    private int _loeschBleiben;
    /// <summary>
    /// Lock reason per name, compared ordinally. An empty string means free. KatalogLaden clears
    /// it, so reasons are asked for again after every reload.
    /// </summary>
    private readonly Dictionary<string, string> _sperren = new(StringComparer.Ordinal);

    private bool _duplizierfrage;
    /// <summary>
    /// Name suggested for the copy, chosen so that it avoids every name NameVergeben reports as
    /// taken.
    /// </summary>
    private string _kopievorschlag = "";
    /// <summary>
    /// Key of the row being copied. It stays set after the copy so the success status can name the
    /// source.
    /// </summary>
    private string _duplizierQuelle = "";

    /// <summary>Der Katalogeditor-Unterdialog.</summary>
    private IReadOnlyDictionary<string, object?>? _katalogGaben;
    /// <summary>
    /// Title of the catalog editor subdialog: the New text or the Zones text, depending on which
    /// button opened it.
    /// </summary>
    private string _katalogTitel = "";
    /// <summary>
    /// Read and cleared in KatalogeditorFertig. It only reports a save when no new row appeared.
    /// </summary>
    private string? _gespeicherterSatz;
    /// <summary>
    /// Keys present before the catalog editor opened; KatalogeditorFertig treats the first key
    /// missing from this set as the newly created one.
    /// </summary>
    private HashSet<string> _vorNeu = new(StringComparer.Ordinal);

    /// <summary>Der Standardgebäudetypenkatalog.</summary>
    private bool _gebaeudetypOffen;
    /// <summary>
    /// Opened by Schreiben when a check finding points to a nonzero area other than temperatures.
    /// </summary>
    private bool _alleDatenOffen;
    /// <summary>Die Temperaturkonditionierung.</summary>
    private KonditionierungBearbeitung _kond = null!;
    private bool _kondOffen;
    /// <summary>Nach dem Schließen des Konditionierungsblatts den Fokus zurück auf die Wurzel.</summary>
    private bool _fokusNachBlatt;
    /// <summary>
    /// True while the single-zone defaults preview is shown; VorgabenUebernehmen closes it after a
    /// successful apply.
    /// </summary>
    private bool _vorgabenOffen;

    /// <summary>
    /// These callbacks are created once in OnInitialized, so every render passes the same instances
    /// to the child components.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;

    /// <summary>
    /// Registered at the end of OnInitialized and released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Built once by KiSicht and reused afterwards; its delegates read the live fields, so the
    /// cached object stays current.
    /// </summary>
    private GebaeudeKatalogKiSicht? _kiSicht;

    /// <summary>
    /// Single placeholder row with an empty label and the no-zone text, shared by every instance.
    /// </summary>
    private static readonly IReadOnlyList<Stammblattwert> KeineZoneWerte =
        [new Stammblattwert("", MyResource.Resource.GEBZ_LEER, "")];
    #endregion

    #region Ablesen von außen

    /// <summary>
    /// Read-only accessors that expose the internal state to holders of the component reference;
    /// none of them changes anything.
    /// </summary>
    public string Gewaehlt => _gewaehlt;
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public string Meldung => _meldung;
    public string Status => _status;
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    /// <summary>
    /// True only when compare mode is on and VergleichBauen has produced rows; turning compare mode
    /// on without rows reads as false.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen is not null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? [];
    public bool KatalogeditorOffen => _katalogGaben is not null;
    public bool GebaeudetypOffen => _gebaeudetypOffen;
    public bool Duplizierfrage => _duplizierfrage;
    public string ArbeitTyp => _arbeit.Stand.Typ;
    public GebaeudeKatalogDaten Arbeitsstand => _arbeit.Stand;
    public bool AlleDatenOffen => _alleDatenOffen;
    public bool KonditionierungOffen => _kondOffen;
    public KonditionierungBearbeitung Konditionierungsbearbeitung => _kond;
    public GebaeudeArbeitsstand Arbeit => _arbeit;
    #endregion

    #region Laden

    /// <summary>
    /// The order matters here. KatalogLaden runs Waehlen and then Zuruecksetzen, which calls
    /// _kond.Neubeginn, so _kond and the _arbeit hooks must exist before the list is loaded.
    /// </summary>
    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
        // An explicit filter state from the caller wins. Otherwise the state stored for the
        // profile key is used, or for "GEBAEUDE" when no profile is given.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "GEBAEUDE");
        _typen = Gebaeudetypen?.Invoke() ?? [];
        _arten = Gebaeudearten?.Invoke() ?? [];
        // The lambdas read the parameters on each call, so later parameter updates reach the
        // conditioning editor without rebuilding it.
        _kond = new KonditionierungBearbeitung(_arbeit, () => Konditionierung,
            () => KonditionierungTexte, () => KonditionierungFragen)
        {
            Melden = Melden
        };
        // A field counts as a conditioning field if it is one of the editor's matrix fields or the
        // field derived from the maximum-temperature label.
        _arbeit.IstKonditionierungsfeld = f => _kond.IstMatrixfeld(f)
            || f == GebaeudeArbeitsstand.Feld(Beschriftungen.LabelMaxTemperatur);
        _arbeit.Feldmeldung = f => _kond.Feldmeldung(f);
        KatalogLaden();
        // The view is passed as a factory, so KiSicht builds it only when the registration first
        // asks for it.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_Gebaeude_Admin", () => KiSicht(), KiHaken(),
            KonditionierungKiTafel.Vorlagenlisten(() => _kond));
    }

    /// <summary>Fokus in den Dialog — beim ersten Aufbau und nach dem Konditionierungsblatt.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // KonditionierungZurueck sets _fokusNachBlatt. The focus moves back only once the sheet
        // has really closed, and the flag is cleared so this happens once.
        if (_fokusNachBlatt && !_kondOffen)
        {
            _fokusNachBlatt = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }
        // Runs only on the very first render; every later render returns here after the optional
        // refocus above.
        if (!(firstRender && _ersterAufbau))
        {
            return;
        }

        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    /// <summary>Liest die Zeilen der Satzdatei neu und wählt den markierten oder den ersten Satz.</summary>
    public void KatalogLaden()
    {
        // Rereads the rows and passes out an error text. The following steps depend on this fresh
        // list.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        // Lock reasons may have changed with the new rows, so the cache is dropped.
        _sperren.Clear();
        // Drops checked keys that no longer exist, so later targets and comparisons use only
        // current rows.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        if (_auswahl.Vergleich)
        {
            // Rebuilds the comparison from the reconciled keys, so deleted or renamed sets leave
            // the table.
            VergleichBauen();
        }
        else
        {
            _vergleichszeilen = null;
        }
        // With no rows, the selection, the set and the working state are all cleared.
        if (_katalog.Count == 0)
        {
            Leeren();
            return;
        }
        // The previous selection is gone, for example deleted. The first row is chosen instead:
        // deleting B from A, B, C selects A.
        if (_katalog.All(z => z.Schluessel != _gewaehlt))
        {
            Waehlen(_katalog[0].Schluessel);
            return;
        }
        // The same key is loaded again, so _satz and the baseline reflect what was just saved or
        // changed.
        Waehlen(_gewaehlt);
    }

    /// <summary>
    /// Switching to a different row with pending edits is refused with a warning. Selecting the row
    /// already open goes through Waehlen, which reloads it and resets the working state.
    /// </summary>
    private void BeiZeile(string schluessel)
    {
        if (Geaendert && schluessel != _gewaehlt)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        Waehlen(schluessel);
    }

    private void Waehlen(string? schluessel)
    {
        // A null key becomes empty, and an empty key loads no set.
        _gewaehlt = schluessel ?? "";
        _meldung = "";
        _fokuszeile = _katalog.FirstOrDefault(z => z.Schluessel == _gewaehlt);
        _satzFehler = "";
        // The set is read through Katalogladung with the row's display name (or the key) for
        // messages; any read error lands in _satzFehler.
        _satz = _gewaehlt.Length > 0
            ? Katalogladung.Satz(() => Satz?.Invoke(_gewaehlt), _fokuszeile?.Bezeichner ?? _gewaehlt, out _satzFehler)
            : null;
        // A set counts as shipped, and read-only, if either its list row is flagged or the loaded
        // set itself says so.
        _auslieferung = (_fokuszeile?.Geschuetzt ?? false) || (_satz?.Auslieferung ?? false);
        // Snapshot used by Geaendert and GeaenderteFelder to count differences from the working
        // state.
        _geladen = _satz?.FeldsatzOderKenndaten();
        Zuruecksetzen();
    }

    /// <summary>
    /// Clears everything tied to a selection while keeping the list, then resets the working state
    /// to nothing.
    /// </summary>
    private void Leeren()
    {
        _gewaehlt = "";
        _fokuszeile = null;
        _satz = null;
        _auslieferung = false;
        _geladen = null;
        Zuruecksetzen();
    }

    private void Zuruecksetzen()
    {
        // Copies the baseline into the working state, which discards any pending edits.
        _arbeit.Laden(_geladen, false);
        // Die Zonen des Satzes zählen wie im Editor (ein Gebäude mit Zonen braucht keine eigene Fläche).
        _arbeit.ZonenLaden(_satz?.Zonensaetze, _satz is not null, null);
        // Restarts the conditioning editor so it no longer holds questions or state from the
        // previous set.
        _kond.Neubeginn();
    }

    /// <summary>Die Unterzeile: Gebäudeart · Verwendung · Baualtersklasse · Herkunft.</summary>
    private string Unterzeile
    {
        get
        {
            // Joins the building type, usage and age class from the row, skipping empty values and
            // "–", then adds the origin. For example "Büro", "–" and "1990" give "Büro · 1990 · "
            // followed by the origin text.
            if (_fokuszeile is null) { return ""; }
            List<string> teile = [];
            foreach (string schluessel in new[] { "GEBAEUDEART", "VERWENDUNG", "BAUALTERSKLASSE" })
            {
                string wert = _fokuszeile.Text(schluessel);
                if (wert.Length > 0 && wert != "–") { teile.Add(wert); }
            }
            teile.Add(_auslieferung ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ);
            return string.Join(" · ", teile);
        }
    }

    /// <summary>Die Kennzahlen des Blatts.</summary>
    private IReadOnlyList<Stammblattkennzahl> Kennzahlen
    {
        get
        {
            // Without an open set the sheet shows no figures. HgesWK is formatted with one decimal
            // in the current culture, so 123.45 becomes "123.5 W/K" in English or "123,5 W/K" in
            // German.
            if (_satz is null) { return []; }
            CultureInfo kultur = CultureInfo.CurrentCulture;
            return
            [
                new Stammblattkennzahl(Flaechentext, WindowsFormsApplication1.MyResource.Resource.GEBA_KZ_FLAECHE),
                new Stammblattkennzahl(_satz.HgesWK is not null
                    ? _satz.HgesWK.Value.ToString("N1", kultur) + " W/K" : "–",
                    WindowsFormsApplication1.MyResource.Resource.GEBA_KZ_HGES),
                new Stammblattkennzahl(_satz.Rechenweg.Length > 0 ? _satz.Rechenweg : "–",
                    WindowsFormsApplication1.MyResource.Resource.GEBA_KZ_RECHENWEG)
            ];
        }
    }

    /// <summary>«49 m²» — sonst «–».</summary>
    private string Flaechentext => _satz?.Wohnflaeche is not { } m
        ? "–" : m.ToString("N0", CultureInfo.CurrentCulture) + " m²";
    #endregion

    #region Auswahllisten

    /// <summary>
    /// Pairs each entry with its position. The handlers receive that position and map it back
    /// through the same list.
    /// </summary>
    private static IReadOnlyList<(int, string)> Liste(IReadOnlyList<string> quelle)
    {
        List<(int, string)> eintraege = new(quelle.Count);
        for (int i = 0; i < quelle.Count; i++)
        {
            eintraege.Add((i, quelle[i]));
        }
        return eintraege;
    }

    /// <summary>Die Liste mit einem nicht enthaltenen Bestandswert vorneweg (Index -1).</summary>
    private static IReadOnlyList<(int, string)> MitBestand(IReadOnlyList<string> quelle, string? bestand)
    {
        List<(int, string)> eintraege = [];
        if (!string.IsNullOrEmpty(bestand) && !quelle.Contains(bestand))
        {
            eintraege.Add((-1, bestand));
        }
        for (int i = 0; i < quelle.Count; i++)
        {
            eintraege.Add((i, quelle[i]));
        }
        return eintraege;
    }

    /// <summary>
    /// Returns null for an empty value, the position for an exact ordinal match, and -1 for a value
    /// not in the list.
    /// </summary>
    private static int? Index(IReadOnlyList<string> quelle, string? wert)
    {
        if (string.IsNullOrEmpty(wert))
        {
            return null;
        }
        for (int i = 0; i < quelle.Count; i++)
        {
            if (string.Equals(quelle[i], wert, StringComparison.Ordinal))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The type and building-type lists keep the current working value visible even when the
    /// catalog no longer offers it.
    /// </summary>
    private IReadOnlyList<(int, string)> Typeintraege => MitBestand(_typen, _arbeit.Stand.Typ);
    private IReadOnlyList<(int, string)> Arteintraege => MitBestand(_arten, _arbeit.Stand.Gebaeudeart);
    private IReadOnlyList<(int, string)> Klasseneintraege => Liste(Baualtersklassen);
    private IReadOnlyList<(int, string)> Verwendungseintraege => Liste(Verwendungen);
    private IReadOnlyList<(int, string)> Bauarteintraege => Liste(Beschriftungen.Bauarten);

    /// <summary>
    /// Looks up the stored usage key by ordinal match in Verwendungswerte and returns its position,
    /// or null when it is unknown.
    /// </summary>
    private int? Verwendungsindex(string steuerwert)
    {
        for (int i = 0; i < Verwendungswerte.Count; i++)
        {
            if (string.Equals(Verwendungswerte[i], steuerwert, StringComparison.Ordinal))
            {
                return i;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a stored key to the visible term at the same position. For example, "Nicht
    /// Wohngebaeude" at position 1 maps to Verwendungen[1]. An unknown key, or a position beyond
    /// the visible list, shows the key itself.
    /// </summary>
    private string Verwendungstext(string steuerwert)
        => Verwendungsindex(steuerwert) is { } i && i < Verwendungen.Count ? Verwendungen[i] : steuerwert;

    /// <summary>
    /// A null, negative or out-of-range class index gives an empty text instead of throwing.
    /// </summary>
    private string Klassentext(int? index)
        => index is { } i && i >= 0 && i < Baualtersklassen.Count ? Baualtersklassen[i] : "";

    private string Bauarttext(int index)
        => index < 0 || index >= Beschriftungen.Bauarten.Count ? "" : Beschriftungen.Bauarten[index];

    /// <summary>
    /// An empty code shows the "no standard" text; otherwise the code is translated by
    /// Energiestandard.Text.
    /// </summary>
    private static string Standardtext(string? code)
        => !string.IsNullOrEmpty(code) ? Energiestandard.Text(code) : Energiestandard.KeinerText();

    /// <summary>
    /// A set hour is shown as is. A missing hour shows the default template with {0} replaced, so
    /// null with a default of 22 yields that template containing "22".
    /// </summary>
    private static string Stundentext(int? stunde, int vorgabe)
        => stunde is { } s
            ? s.ToString(CultureInfo.InvariantCulture)
            : MyResource.Resource.GEBK_VORGABE.Replace("{0}", vorgabe.ToString(CultureInfo.InvariantCulture));

    private static string Jahrtext(int? jahr)
        => jahr is { } j ? j.ToString(CultureInfo.InvariantCulture) : "";
    #endregion

    #region Bearbeiten

    /// <summary>
    /// Each of the field handlers below returns early for shipped sets, so their values never
    /// change. Every handler ends with Nachziehen.
    /// </summary>
    private void BeiTyp(int? index)
    {
        if (_auslieferung) { return; }
        // Waehlen receives the current type as well, so a selection that does not fall inside the
        // list (such as the stored-value entry) can fall back on it.
        _arbeit.Stand.Typ = GebaeudeArbeitsstand.Waehlen(_typen, index, _arbeit.Stand.Typ);
        Nachziehen();
    }

    private void BeiArt(int? index)
    {
        if (_auslieferung) { return; }
        _arbeit.Stand.Gebaeudeart = GebaeudeArbeitsstand.Waehlen(_arten, index, _arbeit.Stand.Gebaeudeart);
        Nachziehen();
    }

    private void BeiKlasse(int? index)
    {
        if (_auslieferung) { return; }
        _arbeit.KlasseWaehlen(index);
        Nachziehen();
    }

    private void BeiBaujahr(int? wert)
    {
        if (_auslieferung) { return; }
        _arbeit.BaujahrSetzen(wert);
        Nachziehen();
    }

    private void BeiEnergiestandard(int? index)
    {
        if (_auslieferung) { return; }
        _arbeit.EnergiestandardWaehlen(index);
        Nachziehen();
    }

    private void BeiVerwendung(int? index)
    {
        if (_auslieferung) { return; }
        _arbeit.VerwendungWaehlen(Verwendungswerte, index);
        Nachziehen();
    }

    private void BeiWohnflaeche(double? wert)
    {
        if (_auslieferung) { return; }
        _arbeit.NutzflaecheSetzen(wert);
        Nachziehen();
    }

    private void BeiBauart(int? index)
    {
        if (_auslieferung) { return; }
        _arbeit.BauartWaehlen(index);
        Nachziehen();
    }

    private void BeiBeschreibung(string? wert)
    {
        if (_auslieferung) { return; }
        _arbeit.Stand.Beschreibung = wert ?? "";
        Nachziehen();
    }

    /// <summary>
    /// Unlike the field handlers, this runs for shipped sets too; it only records whether an input
    /// field holds an invalid entry.
    /// </summary>
    private void BeiFehlerzustand((string, bool) e)
    {
        _arbeit.FehlerMelden(e);
        Nachziehen();
    }

    /// <summary>
    /// Clears the message bar and the status (which also clears the status error flag) after any
    /// edit, so old results do not stay next to new values.
    /// </summary>
    private void Nachziehen()
    {
        _meldung = "";
        _status = "";
    }

    /// <summary>
    /// No open set means no changes. Otherwise it is the number of fields in which the working
    /// state differs from the loaded baseline.
    /// </summary>
    private int GeaenderteFelder => _satz is not null ? _arbeit.Abweichungen(_geladen) : 0;

    public bool Geaendert => GeaenderteFelder > 0;

    /// <summary>
    /// Zero changes give an empty hint, one change gives the singular text, and for example 3
    /// changes give the plural template formatted with 3.
    /// </summary>
    private string Aenderungshinweis
    {
        get
        {
            int anzahl = GeaenderteFelder;
            if (anzahl == 0) { return ""; }
            return anzahl == 1
                ? MyResource.Resource.ADM_SB_GEAENDERT_EINS
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_SB_GEAENDERT, anzahl);
        }
    }

    /// <summary>Die Kenndaten als Lesewerte (Auslieferung).</summary>
    private IReadOnlyList<Stammblattwert> Kenndatenwerte =>
    [
        new Stammblattwert(LabelName, _gewaehlt, ""),
        new Stammblattwert(LabelGebaeudetyp, _satz?.Typ ?? "", ""),
        new Stammblattwert(LabelGebaeudeart, _satz?.Gebaeudeart ?? "", ""),
        new Stammblattwert(LabelBaualtersklasse, Klassentext(_satz?.Baualtersklasse), ""),
        new Stammblattwert(LabelBaujahr, Jahrtext(_arbeit.Stand.Baujahr), ""),
        new Stammblattwert(LabelVerwendung, Verwendungstext(_satz?.Verwendung ?? ""), ""),
        new Stammblattwert(LabelEnergiestandard, Standardtext(_arbeit.Stand.Energiestandard), ""),
        new Stammblattwert(LabelWohnflaeche, Flaechentext, ""),
        new Stammblattwert(Beschriftungen.LabelBauart, Bauarttext(_arbeit.Stand.Bauart), ""),
        new Stammblattwert(LabelBeschreibung, _satz?.Beschreibung ?? "", "")
    ];
    #endregion

    #region Einzonenvorgaben

    public bool VorgabenOffen => _vorgabenOffen;

    /// <summary>
    /// Returns the reason the single-zone defaults cannot be used, or null. It is judged from the
    /// number of zones, whether an age class is set and the current default.
    /// </summary>
    public string? VorgabenGrund => EinzonenvorgabenVorschau.Grund(
        Einzonenvorgaben.Sperre(_satz?.Zonen.Count ?? 0, _arbeit.Stand.KlasseGesetzt, _arbeit.Einzonenvorgabe));

    /// <summary>
    /// With a blocking reason, only a hint is shown and the preview stays closed.
    /// </summary>
    private void VorgabenOeffnen()
    {
        if (VorgabenGrund is { } grund)
        {
            Melden(grund, WarnStufe.Hinweis);
            return;
        }
        _vorgabenOffen = true;
    }

    private void VorgabenUebernehmen()
    {
        if (VorgabenGrund is not null) { return; }
        // The count of changing values and the default's identifier are taken before applying, so
        // the success message describes what the preview showed.
        int geaendert = _arbeit.Einzonenvorschau().Count(p => p.Aendert);
        string kennung = _arbeit.Einzonenvorgabe?.Kennung ?? "";
        // If applying reports failure, the preview stays open and no message is shown.
        if (!_arbeit.EinzonenvorgabenUebernehmen()) { return; }
        _vorgabenOffen = false;
        Nachziehen();
        Melden(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBV_MELDUNG_UEBERNOMMEN, kennung, geaendert),
            WarnStufe.Erfolg);
    }

    /// <summary>
    /// Undoes the applied defaults when the working state allows it; otherwise nothing happens.
    /// </summary>
    private void VorgabenZuruecknehmen()
    {
        if (!_arbeit.EinzonenvorgabenZuruecknehmen()) { return; }
        Nachziehen();
        Melden(MyResource.Resource.GEBV_MELDUNG_ZURUECK, WarnStufe.Hinweis);
    }
    #endregion

    #region Speichern und Verwerfen

    /// <summary>
    /// Shipped sets get a refusal that also appears in the status. Without changes, without a save
    /// route or without a selection, nothing is written.
    /// </summary>
    private void BeiSpeichern()
    {
        if (_auslieferung)
        {
            SpeichernAbgelehnt(MeldungSpeichernGesperrt);
            return;
        }
        if (!Geaendert || Speichern is null || _gewaehlt.Length == 0) { return; }
        Schreiben();
    }

    /// <summary>Prüft und schreibt den Arbeitsstand; bei einem Befund öffnet es die betroffene Fläche.</summary>
    private bool Schreiben()
    {
        // Checks the working state first, and on a finding opens the area that holds the fault
        // before refusing.
        if (Speichern is null) { return false; }
        GebaeudePruefbefund? befund = _arbeit.Pruefen(false, Pruefwortlaut, HuellTexte);
        if (befund is not null)
        {
            // Temperature findings open the conditioning sheet; other findings with a nonzero area
            // open the all-data view.
            if (befund.Temperaturen)
            {
                _kondOffen = true;
            }
            else if (befund.Bereich != 0)
            {
                _alleDatenOffen = true;
            }
            SpeichernAbgelehnt(befund.Meldung);
            return false;
        }
        // Derived values are updated before writing, so the stored set contains them.
        _arbeit.Ableiten();
        // The write runs through Katalogladung. The last argument turns a failure text into a
        // failed result, so a failed call still yields a result with a message.
        GebaeudeKatalogErgebnis ergebnis = Katalogladung.Schreiben(
            () => Speichern.Invoke(_arbeit.Stand, false, _gewaehlt),
            _fokuszeile?.Bezeichner ?? _gewaehlt,
            g => new GebaeudeKatalogErgebnis(false, g));
        if (!ergebnis.Erfolg)
        {
            SpeichernAbgelehnt(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : MeldungFehler);
            return false;
        }
        // The working state is marked as written, then the list and the set are reloaded, so the
        // new baseline matches what was stored and Geaendert falls to false.
        _arbeit.Geschrieben();
        KatalogLaden();
        // The success status carries the current clock time as hours and minutes.
        _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_STATUS_GESPEICHERT,
            DateTime.Now.ToString("HH:mm", CultureInfo.CurrentCulture));
        return true;
    }

    /// <summary>
    /// Restores the working state from the snapshot taken at load time and clears the message bar.
    /// </summary>
    private void BeiVerwerfen()
    {
        Zuruecksetzen();
        _meldung = "";
    }

    /// <summary>
    /// Works on a copy so the caller's Prueftexte parameter is not modified. The heat-gain field
    /// name is replaced with the conditioning editor's name for the device nominal value.
    /// </summary>
    private GebaeudePrueftexte Pruefwortlaut
    {
        get
        {
            GebaeudePrueftexte texte = Prueftexte.Kopie();
            texte.FeldWaermegewinne = KonditionierungBearbeitung.Feldname(KonditionierungTexte,
                KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert);
            return texte;
        }
    }
    #endregion

    #region Konditionierung

    /// <summary>Werteliste der Gruppe «Temperaturkonditionierung».</summary>
    private IReadOnlyList<Stammblattwert> Konditionierungswerte =>
        KonditionierungDaten.Alle.Select(g => new Stammblattwert(
            _kond.Groessenname(g), _kond.Zustand(g), "")).ToList();

    /// <summary>
    /// Shipped sets show the read-only text when a lock route exists, and the save-blocked text
    /// when none does. Own sets show the save hint.
    /// </summary>
    private string Blatthinweis => _auslieferung
        ? (Schloss is null ? MeldungSpeichernGesperrt : MyResource.Resource.ADM_SB_NUR_LESEN)
        : KonditionierungTexte.HinweisVerwaltungSpeichern;

    /// <summary>Sperrgrund der Kühlung für einen Satz ohne Kühlung.</summary>
    private string? Kuehlsperre =>
        _arbeit.Stand.KuehlungAktiv ? null : KonditionierungTexte.GrundKuehlenGesperrt;

    /// <summary>
    /// The sheet opens only when a set is loaded.
    /// </summary>
    private void KonditionierungOeffnen()
    {
        if (_satz is null) { return; }
        _kondOffen = true;
    }

    /// <summary>
    /// Asks OnAfterRenderAsync to move the focus back to the root once the sheet is gone.
    /// </summary>
    private void KonditionierungZurueck()
    {
        _kondOffen = false;
        _fokusNachBlatt = true;
    }
    #endregion

    #region Liste, Auswahl und Blatt

    /// <summary>
    /// While the sheet is open, an empty callback is returned, so the open action does nothing.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>Was mit der Auswahl getan werden kann.</summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        List<Auswahlhandlung> gaben =
        [
            new(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2, ZahlGrund = WindowsFormsApplication1.MyResource.Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich
            }
        ];
        if (Duplizieren is not null)
        {
            gaben.Add(new Auswahlhandlung(BtnDuplizierenText, _duplizieren)
            {
                Hoechstens = 1, ZahlGrund = WindowsFormsApplication1.MyResource.Resource.ADM_AW_DUPLIZIEREN_GRUND
            });
        }

        if (_schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false) is { } schloss)
        {
            gaben.Add(schloss);
        }

        if (Loeschen is not null)
        {
            gaben.Add(new Auswahlhandlung(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund });
        }

        return gaben;
    }

    /// <summary>Ob ein Satz des Katalogs in der Auslieferung liegt.</summary>
    private bool Geschuetzt(string? schluessel)
        => _katalog.FirstOrDefault(z => z.Schluessel == schluessel)?.Geschuetzt ?? false;

    /// <summary>
    /// Stores the checked rows, and rebuilds or drops the comparison so that it always matches
    /// them.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich)
        {
            VergleichBauen();
            return;
        }
        _vergleichszeilen = null;
    }

    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Toggles compare mode; turning it on builds the table, turning it off drops it.
    /// </summary>
    private void BeiVergleichen()
    {
        if (_auswahl.VergleichUmschalten())
        {
            VergleichBauen();
            return;
        }
        _vergleichszeilen = null;
    }

    /// <summary>Zurück zur Liste.</summary>
    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>Die Gegenüberstellung der gewählten Sätze: Kenndaten, Kennzahlen, Nachtzeiten, Hüllenfelder und Herkunft.</summary>
    private void VergleichBauen()
    {
        IReadOnlyList<string> schluessel = _auswahl.Gewaehlte;
        _vergleichskoepfe = schluessel;
        List<IReadOnlyList<Vergleichsfeld>> felderJeSatz = new(schluessel.Count);
        CultureInfo kultur = CultureInfo.CurrentCulture;
        foreach (string name in schluessel)
        {
            GebaeudeStammblattDaten? daten = Katalogladung.SatzDazu(() => Satz?.Invoke(name), name, ref _satzFehler);
            List<Vergleichsfeld> zeile =
            [
                new("TYP", LabelGebaeudetyp, daten?.Typ ?? ""),
                new("ART", LabelGebaeudeart, daten?.Gebaeudeart ?? "")
            ];
            zeile.Add(new Vergleichsfeld("BAUALTERSKLASSE", LabelBaualtersklasse, Klassentext(daten?.Baualtersklasse)));
            zeile.Add(new Vergleichsfeld("BAUJAHR", LabelBaujahr, Jahrtext(daten?.Feldsatz?.Baujahr)));
            zeile.Add(new Vergleichsfeld("VERWENDUNG", LabelVerwendung, Verwendungstext(daten?.Verwendung ?? "")));
            zeile.Add(new Vergleichsfeld("ENERGIESTANDARD", LabelEnergiestandard,
                Standardtext(daten?.Feldsatz?.Energiestandard)));
            zeile.Add(new Vergleichsfeld("FLAECHE", LabelWohnflaeche, daten?.Wohnflaeche is { } fl
                ? fl.ToString("N0", kultur) + " m²" : ""));
            zeile.Add(new Vergleichsfeld("HGES", WindowsFormsApplication1.MyResource.Resource.GEBA_KZ_HGES,
                daten?.HgesWK is { } h ? h.ToString("N1", kultur) + " W/K" : ""));
            zeile.Add(new Vergleichsfeld("RECHENWEG", WindowsFormsApplication1.MyResource.Resource.GEBA_KZ_RECHENWEG, daten?.Rechenweg ?? ""));
            // Missing night hours show the default template, with 22 for the start and 6 for the
            // end.
            zeile.Add(new Vergleichsfeld("NACHT_BEGINN", Beschriftungen.LabelNachtBeginn, Stundentext(daten?.Feldsatz?.NachtBeginn, 22)));
            zeile.Add(new Vergleichsfeld("NACHT_ENDE", Beschriftungen.LabelNachtEnde, Stundentext(daten?.Feldsatz?.NachtEnde, 6)));
            // Hull values are added with an "H_" prefix so their keys cannot collide with the
            // fixed keys above. Section headings are skipped.
            foreach (Stammblattwert wert in daten?.Huelle ?? Stammblattwert.Keine)
            {
                if (!wert.IstAbschnitt)
                {
                    zeile.Add(new Vergleichsfeld("H_" + wert.Name, wert.Name, wert.Anzeige));
                }
            }
            zeile.Add(new Vergleichsfeld(HERKUNFT, WindowsFormsApplication1.MyResource.Resource.ADM_VG_HERKUNFT,
                Geschuetzt(name) ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ));
            felderJeSatz.Add(zeile);
        }
        // Vergleichsbau lines up the fields of all sets by key to form the comparison rows.
        _vergleichszeilen = Vergleichsbau.AusFeldern(felderJeSatz);
    }

    /// <summary>Kennzeichen der Herkunftszeile.</summary>
    private const string HERKUNFT = "__HERKUNFT";
    #endregion

    #region Löschen

    /// <summary>Ob ein Satz gesperrt ist — der Grund wird je Name zwischengespeichert.</summary>
    private bool Gesperrt(string name)
    {
        // Without a lock route, no set counts as locked.
        if (Loeschsperre is null)
        {
            return false;
        }
        // The host is asked once per name until the next reload. A null reason is stored as an
        // empty string, which means free.
        if (!_sperren.TryGetValue(name, out string? grund))
        {
            grund = _sperren[name] = Loeschsperre(name) ?? "";
        }
        return grund.Length > 0;
    }

    /// <summary>
    /// Gives the blocked reason only when there are targets and all of them are locked. A mix of
    /// locked and free sets can still be deleted.
    /// </summary>
    private string LoeschSperrgrund
    {
        get
        {
            IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0)
            {
                return "";
            }
            return ziele.All(Gesperrt) ? MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT : "";
        }
    }

    private void BeiLoeschen()
    {
        if (Loeschen is null) { return; }
        IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) { return; }
        // Deleting other records reloads the open one, which would discard its pending edits.
        if (Geaendert && ziele.Any(z => z != _gewaehlt))
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        // For example, with targets A, B and C where B is locked: A and C are asked about, one set
        // remains, and the question names B as staying.
        List<string> frei = ziele.Where(z => !Gesperrt(z)).ToList();
        List<string> gesperrt = ziele.Where(Gesperrt).ToList();
        if (frei.Count == 0)
        {
            Warnen(LoeschSperrgrund);
            return;
        }
        _loeschziele = frei;
        _loeschBleiben = gesperrt.Count;
        // A single free set uses the caller's template without a culture; several sets use the
        // plural resource with the count and a comma-separated list.
        string frage = frei.Count == 1
            ? string.Format(VorlageLoeschfrage, frei[0])
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_FRAGE_MEHR,
                frei.Count, string.Join(", ", frei));
        if (gesperrt.Count > 0)
        {
            frage += " " + string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_BLEIBEN,
                string.Join(", ", gesperrt));
        }
        // The host may add a note about the free sets, which is appended after the question.
        string hinweis = Loeschhinweis?.Invoke(frei) ?? "";
        if (hinweis.Length > 0)
        {
            frage += " " + hinweis;
        }
        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    /// <summary>
    /// The question closes on any answer. Only an explicit yes with a delete route goes on.
    /// </summary>
    private void LoeschenBeantwortet(bool? antwort)
    {
        _loeschfrage = false;
        if (antwort != true || Loeschen is null) { return; }
        int geloescht = 0;
        string fehler = "";
        // Each name is deleted on its own. The warning shows the last non-empty failure reason.
        foreach (string name in _loeschziele)
        {
            if (Katalogladung.Loeschen(() => Loeschen.Invoke(name), name, out string grund))
            {
                geloescht++;
            }
            else if (grund.Length > 0)
            {
                fehler = grund;
            }
        }
        // For example, with two free sets, one locked set and one success: the total is 3, 1 is
        // deleted and 2 remain, so a warning appears and the status names 1 deleted and 2
        // remaining.
        int gesamt = _loeschziele.Count + _loeschBleiben;
        int bleiben = gesamt - geloescht;
        string einzeln = _loeschziele.Count == 1 ? _loeschziele[0] : "";
        bool unvollstaendig = geloescht < _loeschziele.Count;
        // Targets are cleared before the reload, so a later question starts empty.
        _loeschziele = [];
        if (geloescht > 0)
        {
            KatalogLaden();
        }
        if (unvollstaendig)
        {
            Warnen(fehler.Length > 0 ? fehler : MyResource.Resource.BADM_MSG_LOESCHEN_FEHLER);
        }
        if (geloescht == 0) { return; }
        // The single-set text applies only when the total was exactly one, that is one free set
        // and none locked.
        _status = gesamt == 1
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BADM_MSG_GELOESCHT, einzeln)
            : bleiben > 0
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, bleiben)
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT, geloescht);
    }
    #endregion

    #region Duplizieren

    /// <summary>
    /// Refused while edits are pending; otherwise exactly one target is needed.
    /// </summary>
    private void BeiDuplizieren()
    {
        if (Duplizieren is null) { return; }
        if (Geaendert)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        IReadOnlyList<string> ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count != 1) { return; }
        _duplizierQuelle = ziele[0];
        _meldung = "";
        _kopievorschlag = Katalogkopie.Namensvorschlag(_duplizierQuelle, NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>
    /// Compares display names from the list, then asks the host through Exists for names not shown
    /// there.
    /// </summary>
    private bool NameVergeben(string name)
        => _katalog.Any(z => z.Bezeichner == name) || (Exists?.Invoke(name) ?? false);

    private string? NameBelegt(string name) => NameVergeben(name) ? MeldungNameBelegt : null;

    /// <summary>
    /// A null name means the question was cancelled. The source row is looked up again by key to
    /// get its id.
    /// </summary>
    private void BeiDuplizierName(string? name)
    {
        _duplizierfrage = false;
        if (name is null || Duplizieren is null) { return; }
        Katalogfilterzeile? zeile = _katalog.FirstOrDefault(z => z.Schluessel == _duplizierQuelle);
        if (zeile is null) { return; }
        KatalogSpeicherErgebnis ergebnis = Katalogladung.Schreiben(
            () => Duplizieren.Invoke(zeile.Id, name),
            name,
            g => new KatalogSpeicherErgebnis(false, g, name));
        // On failure only a warning is shown, and the selection and list stay as they were.
        if (!ergebnis.Ok)
        {
            Warnen(ergebnis.Meldung);
            return;
        }
        // Clears the checked rows and the comparison, then selects the copy's name before
        // reloading. If that name is not a key in the new list, KatalogLaden falls back to the
        // first row.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        _gewaehlt = ergebnis.Name;
        KatalogLaden();
        _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_DUPLIZIERT,
            _duplizierQuelle, ergebnis.Name);
    }
    #endregion

    #region Schloss

    /// <summary>
    /// The rows that match the current lock targets, as the lock helper expects them.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    private void BeiSchloss()
    {
        // The lock helper returns a reason when the lock cannot be toggled now, for example with
        // pending edits; otherwise null.
        if (_schloss.Fragen(Schloss, SchlossZiele, Geaendert, null) is { } grund)
        {
            Warnen(grund);
            return;
        }
        _meldung = "";
    }

    /// <summary>
    /// Only a completed write reloads the list and shows the status. A failure shows its error text
    /// if there is one.
    /// </summary>
    private void BeiSchlossAntwort(bool? antwort)
    {
        Schlossausgang ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0)
            {
                Warnen(ausgang.Fehler);
            }
            return;
        }
        KatalogLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    public bool Schlossfrage => _schloss.FrageOffen;
    #endregion

    #region Neu anlegen, Zonen und Gebäudetypen

    /// <summary>
    /// Refused while edits are pending. The current keys are remembered so the new set can be found
    /// after the editor closes.
    /// </summary>
    private void BeiNeu()
    {
        if (KatalogGaben is null) { return; }
        if (Geaendert)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        _meldung = "";
        _vorNeu = new HashSet<string>(_katalog.Select(z => z.Schluessel), StringComparer.Ordinal);
        _katalogTitel = BtnNeuText;
        _katalogGaben = KatalogGaben();
    }

    /// <summary>
    /// Needs a zone route and a selected set, and is refused while edits are pending. It reuses the
    /// same catalog editor with the zone data of the selected set.
    /// </summary>
    private void BeiZonen()
    {
        if (ZonenGaben is null || string.IsNullOrEmpty(_gewaehlt)) { return; }
        if (Geaendert)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        _meldung = "";
        _vorNeu = new HashSet<string>(_katalog.Select(z => z.Schluessel), StringComparer.Ordinal);
        _katalogTitel = BtnZonenText;
        _katalogGaben = ZonenGaben(_gewaehlt);
    }

    /// <summary>Nach dem Katalogeditor: einen neu hinzugekommenen Satz wählen und melden.</summary>
    private void KatalogeditorFertig()
    {
        _katalogGaben = null;
        string? gespeichert = _gespeicherterSatz;
        _gespeicherterSatz = null;
        Katalogfilterzeile? neu = Katalogladung.Lesen(Katalogzeilen, TitelText, out string _)
            .FirstOrDefault(z => !_vorNeu.Contains(z.Schluessel));
        if (neu is not null)
        {
            _gewaehlt = neu.Schluessel;
        }
        KatalogLaden();
        if (neu is not null)
        {
            _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GEBA_MSG_NEU, neu.Bezeichner);
            return;
        }
        // When no new row appeared, a set name passed back from the editor is reported as saved
        // instead.
        if (!string.IsNullOrEmpty(gespeichert))
        {
            _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, gespeichert);
        }
    }

    private void BeiGebaeudetypen()
    {
        if (GebaeudetypGaben is null) { return; }
        _meldung = "";
        _gebaeudetypOffen = true;
    }

    /// <summary>
    /// Rereads the type list after the type catalog closes, so new or renamed types become
    /// selectable.
    /// </summary>
    private void GebaeudetypenFertig()
    {
        _gebaeudetypOffen = false;
        _typen = Gebaeudetypen?.Invoke() ?? [];
    }
    #endregion

    #region Meldungen und Schließen

    private void Warnen(string text)
    {
        Melden(text, WarnStufe.Warnung);
    }

    /// <summary>
    /// Puts the reason in both the message bar and the status. The flag is set after the status,
    /// because setting _status clears it.
    /// </summary>
    private void SpeichernAbgelehnt(string? grund)
    {
        Warnen(grund ?? "");
        _status = grund ?? "";
        _statusFehler = true;
    }

    private void Melden(string? text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    /// <summary>
    /// Pending edits block closing with a warning. Otherwise the host is notified with true.
    /// </summary>
    private Task Beenden()
    {
        if (Geaendert)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return Task.CompletedTask;
        }
        return Geschlossen.InvokeAsync(true);
    }

    /// <summary>Escape schließt das Blatt oder den Dialog, solange keine Frage und kein Unterdialog offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }
        if (_loeschfrage || _duplizierfrage || _schloss.FrageOffen || _gebaeudetypOffen || _katalogGaben is not null
            || _kondOffen || _kond.OffeneFrage is not null)
        {
            return Task.CompletedTask;
        }
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }
        return Beenden();
    }
    #endregion

    #region KI-Anbindung

    /// <summary>
    /// Both the name and the set are read from the selected key. Holiday names out of range give an
    /// empty text. The load state is judged from the list and set error texts.
    /// </summary>
    private GebaeudeKatalogKiSicht KiSicht() => _kiSicht ??= _arbeit.KiSicht(new GebaeudeKiWege
    {
        NameLesen = () => _gewaehlt,
        SatzLesen = () => _gewaehlt,
        SatzSetzen = KiSatzWaehlen,
        SatzEintraege = () => KiMaskenanmeldung.Eintraege(_katalog, z => z.Schluessel, z => z.Bezeichner),
        TypEintraege = () => KiMaskenanmeldung.Eintraege(Typeintraege, e => e.Item2, e => e.Item2),
        GebaeudeartEintraege = () => KiMaskenanmeldung.Eintraege(Arteintraege, e => e.Item2, e => e.Item2),
        BaualtersklasseEintraege = () => KiMaskenanmeldung.Eintraege(Klasseneintraege, e => (object)e.Item1, e => e.Item2),
        BauartEintraege = () => KiMaskenanmeldung.Eintraege(Bauarteintraege, e => (object)e.Item1, e => e.Item2),
        VerwendungEintraege = KiVerwendungseintraege,
        RandbedingungEintraege = () => KiMaskenanmeldung.Eintraege(
            new[] { HuellTexte.RandErdreich, HuellTexte.RandKeller, HuellTexte.RandAussenluft }),
        Ferienname = n => n < Beschriftungen.Ferienzeitraeume.Count ? Beschriftungen.Ferienzeitraeume[n] : "",
        Texte = HuellTexte,
        Konditionierung = _kond
    }.MitLadestand(() => KatalogKiSperre.Ladestand(new[] { _listeFehler, _satzFehler })));

    /// <summary>
    /// Pairs stored keys with visible terms up to the shorter list, so two keys and three terms
    /// give two entries.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> KiVerwendungseintraege()
    {
        List<KiWahleintrag> eintraege = [];
        for (int i = 0; i < Verwendungswerte.Count && i < Verwendungen.Count; i++)
        {
            eintraege.Add(new KiWahleintrag(Verwendungswerte[i], Verwendungen[i]));
        }
        return eintraege;
    }

    /// <summary>Wählt einen Satz auf KI-Anforderung; liefert den Ablehnungsgrund oder <c>null</c>.</summary>
    private string? KiSatzWaehlen(string? schluessel)
    {
        string neu = schluessel ?? "";
        if (neu == _gewaehlt)
        {
            return null;
        }
        if (_katalog.All(z => z.Schluessel != neu))
        {
            return null;
        }
        if (Geaendert)
        {
            Warnen(MyResource.Resource.ADM_MSG_UNGESPEICHERT);
            return MyResource.Resource.ADM_MSG_UNGESPEICHERT;
        }
        BeiZeile(neu);
        return null;
    }

    /// <summary>
    /// Refreshing goes through InvokeAsync, so it runs on the component's dispatcher even when
    /// called from outside a render event. The returned task is discarded.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => _ = InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _auslieferung,
        Schreibschutzgrund = () => Schloss is not null ? MyResource.Resource.ADM_SB_NUR_LESEN : MeldungSpeichernGesperrt,
        Sperrgrund = f => KatalogKiSperre.Feldsperre(f, _listeFehler, _satzFehler, "satz"),
        Pruefen = () => _arbeit.Pruefen(false, Pruefwortlaut, HuellTexte)?.Meldung ?? "",
        Speichern = () => Task.FromResult(KiSpeichern())
    };

    /// <summary>
    /// The checks run in this order: load errors, missing save route, no open set, shipped set, no
    /// changes. A failed write returns the message bar text that SpeichernAbgelehnt filled, and a
    /// success returns the timed status.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        if (KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler) is { } sperre)
        {
            return KiErgebnis.Abgelehnt(sperre);
        }
        if (Speichern is null)
        {
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        }
        if (_gewaehlt.Length == 0 || _satz is null)
        {
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_DLG_ADMIN_OHNE_SATZ.Replace("{0}", TitelText));
        }
        if (_auslieferung)
        {
            return KiErgebnis.Abgelehnt(Schloss is not null ? MyResource.Resource.ADM_SB_NUR_LESEN : MeldungSpeichernGesperrt);
        }
        if (!Geaendert)
        {
            return KiErgebnis.Abgelehnt(MyResource.Resource.KI_DLG_ADMIN_OHNE_AENDERUNG.Replace("{0}", TitelText));
        }
        if (!Schreiben())
        {
            return KiErgebnis.Abgelehnt(_meldung);
        }
        return KiErgebnis.Ok(_status, null, 1);
    }
    #endregion
}
