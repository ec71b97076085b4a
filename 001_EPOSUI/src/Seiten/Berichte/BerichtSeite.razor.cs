/*
 * Drives the report page: it loads the variant, block and output choices from a caller-supplied
 * state, keeps the user's selections, turns them into a BerichtAuftrag and hands that to the
 * Erstellen callback, showing progress and the result. Next to that runs a template area for Word
 * and Excel: parameters are copied into private fields only when one of them changes, and
 * VorlagenNachziehen refreshes those fields from the caller after every template action. The
 * shared lock GruppeGesperrt (a running report or a template action) gates every button, menu and
 * assistant setter. A question state (_frage with its text and title) is opened by ErstellenFragen
 * or HandlungKlick and resolved by Beantwortet. An assistant view registered in OnInitialized
 * reads and sets the same fields through lambdas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Berichte;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Berichtsausgabe: Auswahl der Varianten, Bausteine, Vorlagen und Ausgabe. Das Erstellen und das
    /// Öffnen des Ergebnisses reicht der Aufrufer durch (<see cref="Erstellen"/>), damit diese Seite
    /// keine Abhängigkeit zur Datenbank- oder Berichtsschicht hat.
    /// </summary>
    public partial class BerichtSeite : ComponentBase, IDisposable
    {
        /// <summary>
        /// Output numbers as used by _stand.AusgabeId and Ausgabeformen; anything other than Word
        /// or Excel is treated as both in the switches below.
        /// </summary>
        private const int AUSGABE_WORD = 0;
        private const int AUSGABE_EXCEL = 1;
        private const int AUSGABE_BEIDE = 2;

        /// <summary>Szenario mit eigener Vorbelegungszeile.</summary>
        private const int SzenarioMitEigenerVorbelegung = 3;

        /// <summary>
        /// Start ways passed to StartGewaehlt and into the job; Startantwort maps the buttons of
        /// the extended question onto them, and the abort way stops the run.
        /// </summary>
        private const string Startwegeigene = "eigene";
        private const string Startwegstandard = "standard";
        private const string Startwegabbruch = "abbruch";

        /// <summary>
        /// Root element that OnAfterRenderAsync focuses once.
        /// </summary>
        private ElementReference _wurzel;
        private bool _ersterAufbau = true;
        /// <summary>
        /// Current loaded state; Auffrischen replaces it after every finished run, and the setters
        /// write output, target folder and scenario straight into it.
        /// </summary>
        private BerichtStand _stand = new BerichtStand();
        /// <summary>
        /// Project ids of the chosen variants; the master variant is kept in this list by
        /// Auffrischen, KeineWaehlen and VorbelegungUebernehmen, and VarianteUmschalten refuses to
        /// remove it.
        /// </summary>
        private readonly List<int> _gewaehlt = new List<int>();
        /// <summary>
        /// Keys of the active report blocks, held by key rather than by index so that they survive
        /// a reload of the block list.
        /// </summary>
        private readonly List<string> _bausteine = new List<string>();
        /// <summary>
        /// True from LaufBeginnen to LaufBeenden; it is the run half of the group lock and keeps
        /// ErstellenFragen from starting a second run.
        /// </summary>
        private bool _laeuft;
        /// <summary>
        /// Progress counters fed by Melden; _aktuell is clamped to _gesamt there.
        /// </summary>
        private int _aktuell;
        private int _gesamt = 1;
        private string _status = "";
        private string _meldung = "";
        private string _fehler = "";
        private string _vorbelegt = "";
        private string _fragetext = "";
        private string _fragetitel = "";
        /// <summary>
        /// Which question is open; Keine means none, and Beantwortet resets it before acting on the
        /// answer.
        /// </summary>
        private Frageart _frage;
        /// <summary>
        /// Action waiting for confirmation while _frage is Handlung.
        /// </summary>
        private Handlung? _frageHandlung;
        /// <summary>
        /// Set only for a successful run with at least one file; Erfolgszeile, HinweisAnzahl and
        /// ErgebnisOeffnen read it.
        /// </summary>
        private LaufErgebnis? _ergebnis;
        /// <summary>
        /// Marks that the success notice has run out its display time; reset on each new run and
        /// each new result.
        /// </summary>
        private bool _erfolgVerfallen;

        /// <summary>
        /// Fallback texts used by Vt when the Vorlagentexte parameter is null.
        /// </summary>
        private readonly BerichtSeiteVorlagentexte _vorlagentexteVorgabe = new BerichtSeiteVorlagentexte();
        /// <summary>
        /// Page-local copies of the template state; OnParametersSet fills them from the parameters
        /// and VorlagenNachziehen from the caller's fresh state, so a choice made on the page holds
        /// until one of those two overwrites it.
        /// </summary>
        private IReadOnlyList<Vorlagenzeile> _vorlagen = Array.Empty<Vorlagenzeile>();
        private int? _vorlageId;
        private IReadOnlyList<Handlung> _handlungen = Array.Empty<Handlung>();
        private Pruefstand? _pruefzeile;
        private Originalstand? _originalzeile;
        private Startrueckfrage? _startrueckfrage;
        private string _sprachhinweis = "";
        private Kapitelstand? _kapitel;
        private Kapitelstand? _blattstand;
        private IReadOnlyList<Vorlagenzeile> _excelVorlagen = Array.Empty<Vorlagenzeile>();
        private int? _excelVorlageId;
        private Pruefstand? _excelPruefzeile;
        private Originalstand? _excelOriginalzeile;
        private IReadOnlyList<Handlung> _excelHandlungen = Array.Empty<Handlung>();
        private bool _excelMenueOffen;
        private bool _neuExcel;

        /// <summary>
        /// Snapshot of the last parameters taken over; OnParametersSet compares against it so that
        /// an unchanged re-render by the caller does not undo local choices.
        /// </summary>
        private bool _gesehen;
        private IReadOnlyList<Vorlagenzeile>? _gesehenVorlagen;
        private int? _gesehenVorlageId;
        private IReadOnlyList<Handlung>? _gesehenHandlungen;
        private Pruefstand? _gesehenPruefzeile;
        private Originalstand? _gesehenOriginalzeile;
        private Startrueckfrage? _gesehenStartrueckfrage;
        private Kapitelstand? _gesehenKapitelstand;
        private Kapitelstand? _gesehenExcelBlattstand;
        private IReadOnlyList<Vorlagenzeile>? _gesehenExcelVorlagen;
        private int? _gesehenExcelVorlageId;
        private Pruefstand? _gesehenExcelPruefzeile;
        private Originalstand? _gesehenExcelOriginalzeile;
        private IReadOnlyList<Handlung>? _gesehenExcelHandlungen;

        /// <summary>
        /// True while Gruppenhandlung runs; the template-action half of the group lock.
        /// </summary>
        private bool _vorlageBeschaeftigt;
        private bool _menueOffen;
        private bool _namensdialogOffen;
        private int? _neuMuster;
        private Handlung? _namensHandlung;
        /// <summary>
        /// Input for the checklist and the placeholder catalogue; null means the respective dialog
        /// is closed.
        /// </summary>
        private IReadOnlyDictionary<string, object?>? _prueflisteGaben;
        private IReadOnlyDictionary<string, object?>? _katalogGaben;
        /// <summary>
        /// Transient notices, cleared by their expiry handlers or by VorlagenNachziehen and
        /// Gruppenhandlung.
        /// </summary>
        private string _bausteinmeldung = "";
        private string _katalogsuche = "";
        private string _sperrmeldung = "";
        private string _gruppenfehler = "";

        /// <summary>
        /// Registration of the assistant view, disposed in Dispose; _kiSicht is built once and
        /// cached by KiSicht.
        /// </summary>
        private KiMaskenanmeldung? _kiMaske;
        private BerichtSeiteKiSicht? _kiSicht;

        /// <summary>Hilfe-Schlüssel der Seite.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "UcBericht.btn_Help";

        /// <summary>
        /// Display texts with defaults; the caller may override them.
        /// </summary>
        [Parameter] public string TitelText { get; set; } = "Bericht";
        [Parameter] public string LabelVarianten { get; set; } = "Varianten (Referenz: Stamm, fest gewählt):";
        [Parameter] public string LabelBausteine { get; set; } = "Berichtsbausteine:";
        [Parameter] public string LabelRechnen { get; set; } = "Jeder Bericht rechnet neu: alle gewählten Varianten werden simuliert und wirtschaftlich bewertet.";
        [Parameter] public string LabelAusgabe { get; set; } = "Ausgabe:";
        [Parameter] public string LabelSzenario { get; set; } = "Szenario der Wirtschaftlichkeit:";
        [Parameter] public string LabelZiel { get; set; } = "Zielordner:";
        [Parameter] public string LabelFortschritt { get; set; } = "Fortschritt";
        [Parameter] public string SpalteArt { get; set; } = "Art";
        [Parameter] public string SpalteBezeichner { get; set; } = "Bezeichner";
        [Parameter] public string SpalteProjektname { get; set; } = "Projektname";
        [Parameter] public string SpalteSpeicher { get; set; } = "Stromspeicher";
        [Parameter] public string SpalteSimulation { get; set; } = "Simulation";
        [Parameter] public string AlleText { get; set; } = "Alle";
        [Parameter] public string KeineText { get; set; } = "Keine";
        [Parameter] public string WordText { get; set; } = "Word";
        [Parameter] public string ExcelText { get; set; } = "Excel";
        [Parameter] public string BeideText { get; set; } = "Beide";
        [Parameter] public string DurchsuchenText { get; set; } = "Durchsuchen…";
        [Parameter] public string ErstellenText { get; set; } = "Erstellen";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string JaText { get; set; } = "Ja";
        [Parameter] public string NeinText { get; set; } = "Nein";
        [Parameter] public string MeldungStammReferenz { get; set; } = "Das Stammprojekt ist die Referenz und immer enthalten.";
        /// <summary>Meldung, wenn der Wirtschaftlichkeitsbaustein hinzugenommen wird; leer, wenn keine hinterlegt ist.</summary>
        [Parameter] public string MeldungWirtschaftHinweis { get; set; } = "";
        /// <summary>
        /// Key of the economics block; when empty, the scenario choice stays hidden and neither the
        /// preset nor BausteineGesetzt treats any block as economics.
        /// </summary>
        [Parameter] public string BausteinWirtschaft { get; set; } = "";
        /// <summary>
        /// Format text with one placeholder, filled with the number of selected variants including
        /// the master.
        /// </summary>
        [Parameter] public string FrageStart { get; set; } = "{0} Version(en) werden neu simuliert und bewertet. Fortfahren?";
        [Parameter] public string TitelErstellen { get; set; } = "Bericht erstellen";
        [Parameter] public string StatusAbgebrochen { get; set; } = "Vorgang abgebrochen.";

        /// <summary>Liefert Varianten, Bausteine und Ausgabewahl aus dem Bestand.</summary>
        [Parameter] public Func<BerichtStand>? Laden { get; set; }

        /// <summary>Erstellt den Bericht zum Auftrag und meldet die Schritte.</summary>
        [Parameter] public Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>? Erstellen { get; set; }

        /// <summary>Bricht einen laufenden Bericht ab.</summary>
        [Parameter] public Action? Abbrechen { get; set; }

        /// <summary>
        /// Folder picker, called with a path and returning the chosen one.
        /// </summary>
        [Parameter] public Func<string, Task<string>>? OrdnerWaehler { get; set; }

        /// <summary>
        /// Opens a file; ErgebnisOeffnen passes it the first produced file.
        /// </summary>
        [Parameter] public Func<string, Task>? DateiOeffnen { get; set; }

        /// <summary>Vorlagen der Gruppe Word.</summary>
        [Parameter] public IReadOnlyList<Vorlagenzeile> Vorlagen { get; set; } = Array.Empty<Vorlagenzeile>();

        /// <summary>
        /// Selected Word template; taken over only when some watched parameter changes, and the
        /// page reports its own changes through VorlageIdChanged.
        /// </summary>
        [Parameter] public int? VorlageId { get; set; }

        /// <summary>
        /// Receiving this callback is what triggers the template state to be reloaded through
        /// Gruppenhandlung after a choice.
        /// </summary>
        [Parameter] public EventCallback<int?> VorlageIdChanged { get; set; }

        [Parameter] public IReadOnlyList<Handlung> Vorlagenhandlungen { get; set; } = Array.Empty<Handlung>();

        /// <summary>
        /// Menu actions of the Excel area; they are sent through the same HandlungGewaehlt callback
        /// as the Word actions.
        /// </summary>
        [Parameter] public IReadOnlyList<Handlung> ExcelVorlagenhandlungen { get; set; } = Array.Empty<Handlung>();

        /// <summary>
        /// Receives the id of a chosen menu action, run inside Gruppenhandlung.
        /// </summary>
        [Parameter] public EventCallback<string> HandlungGewaehlt { get; set; }

        /// <summary>
        /// Receives an action together with a name entered in the name dialog.
        /// </summary>
        [Parameter] public EventCallback<Benannthandlung> HandlungMitNameGewaehlt { get; set; }

        [Parameter] public EventCallback<string> NeueVorlage { get; set; }

        /// <summary>
        /// Patterns for a new Word template as (id, title); the first one is preselected in the
        /// name dialog.
        /// </summary>
        [Parameter] public IReadOnlyList<(int, string)>? Vorlagenmuster { get; set; }

        [Parameter] public EventCallback<Neuvorlage> NeueVorlageAus { get; set; }

        /// <summary>
        /// Validator for a new Word template name; Namenspruefung chooses between it and the Excel
        /// one.
        /// </summary>
        [Parameter] public Func<string, string>? VorlagennamePruefen { get; set; }

        [Parameter] public EventCallback Hinzufuegen { get; set; }

        [Parameter] public EventCallback Pruefen { get; set; }

        [Parameter] public Func<IReadOnlyDictionary<string, object?>>? PlatzhalterkatalogGaben { get; set; }

        [Parameter] public IReadOnlyList<(int, string)>? ExcelVorlagenmuster { get; set; }

        [Parameter] public EventCallback<Neuvorlage> NeueExcelVorlageAus { get; set; }

        [Parameter] public Func<string, string>? ExcelVorlagennamePruefen { get; set; }

        [Parameter] public BerichtSeiteVorlagentexte Vorlagentexte { get; set; } = new BerichtSeiteVorlagentexte();

        /// <summary>Prüfzeile unter der Word-Vorlage.</summary>
        [Parameter] public Pruefstand? Pruefzeile { get; set; }

        [Parameter] public Originalstand? Originalzeile { get; set; }

        /// <summary>Kapitelbeschränkung für Word, vom Aufrufer aus der Vorlage abgeleitet.</summary>
        [Parameter] public Kapitelstand? Kapitelstand { get; set; }

        /// <summary>Blattbeschränkung für Excel, vom Aufrufer aus der Vorlage abgeleitet.</summary>
        [Parameter] public Kapitelstand? ExcelBlattstand { get; set; }

        /// <summary>Im Excel-Bereich gewählte Vorlage.</summary>
        [Parameter] public int? ExcelVorlageId { get; set; }

        [Parameter] public EventCallback<int?> ExcelVorlageIdChanged { get; set; }

        /// <summary>Vorlagen des Bereichs Excel.</summary>
        [Parameter] public IReadOnlyList<Vorlagenzeile> ExcelVorlagen { get; set; } = Array.Empty<Vorlagenzeile>();

        /// <summary>Prüfzeile des Bereichs Excel.</summary>
        [Parameter] public Pruefstand? ExcelPruefzeile { get; set; }

        [Parameter] public Originalstand? ExcelOriginalzeile { get; set; }

        [Parameter] public Func<IReadOnlyDictionary<string, object?>>? ExcelPrueflisteGaben { get; set; }

        /// <summary>Vorbelegung einer Sprungseite: Varianten, Szenario und Wirtschaftlichkeit.</summary>
        [Parameter] public BerichtVorbelegung? Vorbelegung { get; set; }
        /// <summary>Liefert die Gaben zur Prüfliste; ohne Liefergabe kein Knopf.</summary>
        [Parameter] public Func<IReadOnlyDictionary<string, object?>>? PrueflisteGaben { get; set; }

        /// <summary>
        /// Rückfrage, die vor dem Erstellen mit Vorlagenbezug gestellt wird; ohne sie bleibt es beim einfachen Bestätigen.
        /// </summary>
        [Parameter] public Startrueckfrage? Startrueckfrage { get; set; }

        /// <summary>Der gewählte Startweg der erweiterten Rückfrage.</summary>
        [Parameter] public EventCallback<string> StartGewaehlt { get; set; }

        /// <summary>Liefert den Vorlagenstand erneut; diese Seite kennt seine Quelle nicht.</summary>
        [Parameter] public Func<Vorlagenstand>? VorlagenNeuLaden { get; set; }

        /// <summary>Sichtdauer der Sperr- und Bausteinhinweise.</summary>
        [Parameter] public TimeSpan Sperrmeldungsdauer { get; set; } = TimeSpan.FromSeconds(4);

        /// <summary>Sind die Schaltflächen der Gruppe Berichtserstellung gesperrt?</summary>
        public bool Beschaeftigt => _laeuft;

        /// <summary>Gewählte Vorlage des Word-Bereichs.</summary>
        public int? GewaehlteVorlageId => _vorlageId;

        /// <summary>Gewählte Vorlage des Excel-Bereichs.</summary>
        public int? GewaehlteExcelVorlageId => _excelVorlageId;
        /// <summary>Ausgabewahl, Bausteine, Ziel, Szenario, Vorlagen und Status, damit der Assistent die Seite sehen und bedienen kann.</summary>
        public BerichtSeiteKiSicht Assistentensicht => KiSicht();
        /// <summary>Aktuelle Statuszeile.</summary>
        public string Status => _status;
        /// <summary>Die aktuell gewählten Varianten.</summary>
        public IReadOnlyList<int> Gewaehlte => _gewaehlt;
        /// <summary>
        /// Output choices for the selector and the assistant, built anew on each read so the
        /// current texts are used.
        /// </summary>
        private IReadOnlyList<(int Nummer, string Titel)> Ausgabeformen => new[]
        {
            (AUSGABE_WORD, WordText),
            (AUSGABE_EXCEL, ExcelText),
            (AUSGABE_BEIDE, BeideText),
        };

        /// <summary>
        /// Blocks numbered by their position in _stand.Bausteine; the selector works on these
        /// positions, not on keys.
        /// </summary>
        private IReadOnlyList<(int Nummer, string Titel)> Bausteineintraege
        {
            get
            {
                // Example: blocks [A, B, C] give (0, A), (1, B), (2, C).
                var eintraege = new List<(int, string)>(_stand.Bausteine.Count);
                for (var n = 0; n < _stand.Bausteine.Count; n++)
                    eintraege.Add((n, _stand.Bausteine[n].Titel));
                return eintraege;
            }
        }

        /// <summary>
        /// Maps the active keys back to positions; with active keys {C, A} and blocks [A, B, C] the
        /// result is [0, 2], in list order.
        /// </summary>
        private IReadOnlyList<int> GewaehlteBausteine
        {
            get
            {
                var nummern = new List<int>();
                for (var n = 0; n < _stand.Bausteine.Count; n++)
                    if (_bausteine.Contains(_stand.Bausteine[n].Schluessel))
                        nummern.Add(n);
                return nummern;
            }
        }

        /// <summary>
        /// Loads the state first so that the preset can match its ids against the loaded variants
        /// and blocks.
        /// </summary>
        protected override void OnInitialized()
        {
            Auffrischen();
            VorbelegungUebernehmen(Vorbelegung);
            // The view factory and the refresh hook are lambdas, so the assistant always sees the
            // current fields.
            _kiMaske = KiMaskenanmeldung.Fuer("Berichtsseite", () => KiSicht(), KiHaken());
        }

        /// <summary>
        /// Übernimmt die Parameter nur, wenn sich einer davon geändert hat; so bleibt eine Wahl der Seite
        /// bei einem erneuten Aufbau durch den Aufrufer erhalten.
        /// </summary>
        protected override void OnParametersSet()
        {
            // Lists are compared by reference and the other values with Equals; only when every
            // one matches the last snapshot is the call ignored, keeping the page's own choices.
            if (_gesehen
                && ReferenceEquals(Vorlagen, _gesehenVorlagen)
                && VorlageId == _gesehenVorlageId
                && ReferenceEquals(Vorlagenhandlungen, _gesehenHandlungen)
                && Equals(Pruefzeile, _gesehenPruefzeile)
                && Equals(Originalzeile, _gesehenOriginalzeile)
                && Equals(Startrueckfrage, _gesehenStartrueckfrage)
                && Equals(Kapitelstand, _gesehenKapitelstand)
                && Equals(ExcelBlattstand, _gesehenExcelBlattstand)
                && ReferenceEquals(ExcelVorlagen, _gesehenExcelVorlagen)
                && ExcelVorlageId == _gesehenExcelVorlageId
                && Equals(ExcelPruefzeile, _gesehenExcelPruefzeile)
                && Equals(ExcelOriginalzeile, _gesehenExcelOriginalzeile)
                && ReferenceEquals(ExcelVorlagenhandlungen, _gesehenExcelHandlungen))
                return;
            // Any change takes over all watched parameters at once, replacing every local template
            // field, including a locally chosen template id.
            _gesehen = true;
            _gesehenVorlagen = Vorlagen;
            _gesehenVorlageId = VorlageId;
            _gesehenHandlungen = Vorlagenhandlungen;
            _gesehenPruefzeile = Pruefzeile;
            _gesehenOriginalzeile = Originalzeile;
            _gesehenStartrueckfrage = Startrueckfrage;
            _gesehenKapitelstand = Kapitelstand;
            _gesehenExcelBlattstand = ExcelBlattstand;
            _gesehenExcelVorlagen = ExcelVorlagen;
            _gesehenExcelVorlageId = ExcelVorlageId;
            _gesehenExcelPruefzeile = ExcelPruefzeile;
            _gesehenExcelOriginalzeile = ExcelOriginalzeile;
            _gesehenExcelHandlungen = ExcelVorlagenhandlungen;

            // Null lists become empty arrays so the rest of the page can count and search without
            // null checks.
            _vorlagen = Vorlagen ?? Array.Empty<Vorlagenzeile>();
            _vorlageId = VorlageId;
            _handlungen = Vorlagenhandlungen ?? Array.Empty<Handlung>();
            _pruefzeile = Pruefzeile;
            _originalzeile = Originalzeile;
            _startrueckfrage = Startrueckfrage;
            _kapitel = Kapitelstand;
            _blattstand = ExcelBlattstand;
            _excelVorlagen = ExcelVorlagen ?? Array.Empty<Vorlagenzeile>();
            _excelVorlageId = ExcelVorlageId;
            _excelPruefzeile = ExcelPruefzeile;
            _excelOriginalzeile = ExcelOriginalzeile;
            _excelHandlungen = ExcelVorlagenhandlungen ?? Array.Empty<Handlung>();
        }

        /// <summary>
        /// Built on first use and reused; every getter is a lambda over the fields, so the cached
        /// view reflects later changes without being rebuilt.
        /// </summary>
        private BerichtSeiteKiSicht KiSicht() => _kiSicht ??= new BerichtSeiteKiSicht
        {
            AusgabeLesen = () => _stand.AusgabeId,
            AusgabeSetzen = BeiAusgabe,
            AusgabeEintraege = () => KiMaskenanmeldung.Eintraege(Ausgabeformen, z => z.Nummer, z => z.Titel),
            ZielordnerLesen = () => _stand.Zielordner,
            ZielordnerSetzen = BeiZielordner,
            SzenarioLesen = () => _stand.SzenarioId,
            SzenarioSetzen = BeiSzenario,
            SzenarioEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Szenarien, z => z.Item1, z => z.Item2),
            VariantenLesen = KiVariantenzeile,
            BausteineLesen = KiBausteinzeile,
            StatusLesen = () => _status,
            VorlageLesen = () => _vorlageId,
            VorlageSetzen = KiVorlageSetzen,
            VorlageEintraege = () => KiMaskenanmeldung.Eintraege(_vorlagen, v => v.Id, v => v.Text),
            PruefzeileLesen = () => _pruefzeile?.Text ?? "",
            ExcelVorlageLesen = () => _excelVorlageId,
            ExcelVorlageSetzen = KiExcelVorlageSetzen,
            ExcelVorlageEintraege = () => KiMaskenanmeldung.Eintraege(
                _excelVorlagen, v => v.Id, v => v.Text),
            ExcelPruefzeileLesen = () => _excelPruefzeile?.Text ?? "",
            KatalogsucheLesen = () => _katalogsuche,
            KatalogsucheSetzen = text => { _katalogsuche = text ?? ""; InvokeAsync(StateHasChanged); },
        };

        /// <summary>Wählt eine Vorlage so, als hätte der Nutzer sie im Auswahlfeld gewählt.</summary>
        private void KiVorlageSetzen(int? id)
        {
            // Checks run synchronously and throw, so the assistant gets the reason for a refusal
            // at once.
            if (GruppeGesperrt)
                throw new InvalidOperationException(Sperrgrund);
            // A null id or an id not in the list counts as not selectable.
            var zeile = id is { } vid ? _vorlagen.FirstOrDefault(v => v.Id == vid) : null;
            if (zeile is null)
                throw new InvalidOperationException(Vt.NichtWaehlbar);
            if (zeile.Gesperrt)
                throw new InvalidOperationException(Sperrhinweis(zeile));
            // The choice itself runs on the dispatcher and is not awaited, so errors from the
            // callback do not reach the assistant.
            _ = InvokeAsync(() => BeiVorlage(id));
        }

        /// <summary>
        /// Same checks as the Word variant, plus the Excel row must be visible, i.e. Excel output,
        /// templates present and a receiver of the choice.
        /// </summary>
        private void KiExcelVorlageSetzen(int? id)
        {
            if (GruppeGesperrt)
                throw new InvalidOperationException(Sperrgrund);
            if (!ExcelzeileSichtbar)
                throw new InvalidOperationException(Vt.NichtWaehlbar);
            var zeile = id is { } vid ? _excelVorlagen.FirstOrDefault(v => v.Id == vid) : null;
            if (zeile is null)
                throw new InvalidOperationException(Vt.NichtWaehlbar);
            if (zeile.Gesperrt)
                throw new InvalidOperationException(Sperrhinweis(zeile));
            _ = InvokeAsync(() => BeiExcelVorlage(id));
        }
        /// <summary>Die gewählten Varianten im Klartext.</summary>
        private string KiVariantenzeile()
        {
            // Chosen variants in the order of the loaded list; each is named by its project name,
            // or by its identifier when the name is empty.
            var projekte = new List<string>();
            foreach (var variante in _stand.Varianten)
                if (_gewaehlt.Contains(variante.IdProjekt))
                    projekte.Add(string.IsNullOrEmpty(variante.Projektname) ? variante.Bezeichner : variante.Projektname);
            return string.Join("; ", projekte);
        }
        /// <summary>Die gesetzten Bausteine im Klartext; ausgegraute Bausteine tragen ihren Grund.</summary>
        private string KiBausteinzeile()
        {
            // When the template decides the content, the block list is irrelevant and a single
            // explanatory text is returned instead.
            if (InhaltAusVorlage)
                return Vt.InhaltAusVorlage;
            var titel = new List<string>();
            // Example: active A greyed out for "not contained" and B free gives "A (reason); B".
            foreach (var baustein in _stand.Bausteine)
                if (_bausteine.Contains(baustein.Schluessel))
                    titel.Add(Ausgegraut(baustein) ? $"{baustein.Titel} ({Grund(baustein)})" : baustein.Titel);
            return string.Join("; ", titel);
        }

        /// <summary>
        /// Hook through which the assistant can request a re-render on the dispatcher.
        /// </summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

        /// <summary>
        /// Only the assistant registration needs releasing.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Focuses the root only on the very first render of this instance.
            if (!firstRender || !_ersterAufbau)
                return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }

        /// <summary>Liest Varianten, Bausteine und Ausgabewahl neu aus dem Bestand.</summary>
        public void Auffrischen()
        {
            // Without a Laden callback an empty state is used, giving empty lists.
            _stand = Laden?.Invoke() ?? new BerichtStand();
            _gewaehlt.Clear();
            foreach (var id in _stand.GewaehlteVarianten)
                _gewaehlt.Add(id);
            // The master variant is always added, even when the stored selection omits it.
            foreach (var variante in _stand.Varianten)
                if (variante.IstStamm && !_gewaehlt.Contains(variante.IdProjekt))
                    _gewaehlt.Add(variante.IdProjekt);
            // Active blocks and status are reset to the loaded state, so a reload after a run
            // drops local block changes.
            _bausteine.Clear();
            foreach (var schluessel in _stand.AktiveBausteine)
                _bausteine.Add(schluessel);
            _status = "";
            StateHasChanged();
        }

        /// <summary>
        /// Übernimmt eine Sprungvorbelegung und belegt sie sichtbar: Varianten, Szenario, Bausteine.
        /// </summary>
        private void VorbelegungUebernehmen(BerichtVorbelegung? v)
        {
            // Cleared first so that without a preset no old preset line remains.
            _vorbelegt = "";
            if (v is null)
                return;

            // Set of all loaded variant ids used for counting the preset.
            var referenz = new HashSet<int>(_stand.Varianten.Select(z => z.IdProjekt));
            _gewaehlt.Clear();
            foreach (var varianten in _stand.Varianten)
            {
                // The master is always kept; other variants only if the preset lists their id; ids
                // in the preset that are not loaded are ignored.
                if (!varianten.IstStamm && v.Varianten?.Contains(varianten.IdProjekt) != true)
                    continue;
                _gewaehlt.Add(varianten.IdProjekt);
            }

            // The economics block is added only when the preset asks for it, a key is configured,
            // it is not already active and the loaded blocks contain it.
            if (v.MitWirtschaftlichkeit
                && BausteinWirtschaft.Length > 0
                && !_bausteine.Contains(BausteinWirtschaft)
                && _stand.Bausteine.Any(b => b.Schluessel == BausteinWirtschaft))
                _bausteine.Add(BausteinWirtschaft);

            // A scenario unknown to the loaded list leaves the current scenario untouched.
            if (_stand.Szenarien.Any(z => z.Item1 == v.SzenarioId))
                _stand.SzenarioId = v.SzenarioId;

            // Counts the master too: master plus two listed variants gives 3.
            var anzahl = _gewaehlt.Count(id => referenz.Contains(id));
            // The special scenario gets its own line with only the count; others get count and
            // scenario text, using the expected-scenario text when the preset has none.
            _vorbelegt = v.SzenarioId == SzenarioMitEigenerVorbelegung
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.BK_BER_VORBELEGT_VALERI, anzahl)
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.BK_BER_VORBELEGT,
                    anzahl, string.IsNullOrEmpty(v.SzenarioText) ? Resource.WIRT_SZEN_ERWARTET : v.SzenarioText);
        }

        /// <summary>Die angezeigte Vorbelegung.</summary>
        public string Vorbelegungszeile => _vorbelegt;

        /// <summary>Das gewählte Szenario der Wirtschaftlichkeit.</summary>
        public int Szenariowahl => _stand.SzenarioId;

        /// <summary>Aktive Berichtsbausteine.</summary>
        public IReadOnlyList<string> AktiveBausteine => _bausteine;

        /// <summary>
        /// Die Szenarioauswahl ist nur sichtbar, wenn der Wirtschaftlichkeitsbaustein gewählt ist.
        /// </summary>
        private bool SzenarioSichtbar =>
            _stand.Szenarien.Count > 0 && BausteinWirtschaft.Length > 0 && _bausteine.Contains(BausteinWirtschaft);

        private bool Gewaehlt(int id) => _gewaehlt.Contains(id);

        /// <summary>
        /// The master cannot be switched off; an attempt only shows the reference notice.
        /// </summary>
        private void VarianteUmschalten(VarianteZeile zeile, bool an)
        {
            if (zeile.IstStamm)
            {
                _status = MeldungStammReferenz;
                return;
            }

            // Adding checks for presence so the list holds no duplicates.
            if (an)
            { if (!_gewaehlt.Contains(zeile.IdProjekt)) _gewaehlt.Add(zeile.IdProjekt); }
            else
                _gewaehlt.Remove(zeile.IdProjekt);
        }

        /// <summary>
        /// Selects every loaded variant, master included.
        /// </summary>
        private void AlleWaehlen()
        {
            _gewaehlt.Clear();
            foreach (var variante in _stand.Varianten)
                _gewaehlt.Add(variante.IdProjekt);
        }

        /// <summary>
        /// Leaves only the master selected.
        /// </summary>
        private void KeineWaehlen()
        {
            _gewaehlt.Clear();
            foreach (var variante in _stand.Varianten)
                if (variante.IstStamm)
                    _gewaehlt.Add(variante.IdProjekt);
        }

        /// <summary>
        /// Receives the full set of checked positions and replaces the active list with their keys.
        /// </summary>
        private void BausteineGesetzt(IReadOnlyList<int> nummern)
        {
            var wirtschaftHinzu = false;
            var gesetzt = new List<string>();
            foreach (var n in nummern)
            {
                // Positions outside the loaded list are skipped.
                if (n < 0 || n >= _stand.Bausteine.Count)
                    continue;
                var schluessel = _stand.Bausteine[n].Schluessel;
                gesetzt.Add(schluessel);
                // Detects whether the economics block is newly checked; one that was active before
                // does not count.
                if (!string.IsNullOrEmpty(BausteinWirtschaft)
                    && string.Equals(schluessel, BausteinWirtschaft, StringComparison.Ordinal)
                    && !_bausteine.Contains(schluessel))
                    wirtschaftHinzu = true;
            }
            // Replace after the loop, because the newness check above reads the old list.
            _bausteine.Clear();
            _bausteine.AddRange(gesetzt);
            // Example: before [A], positions of A and the economics block checked: the hint
            // appears; unchecking and rechecking in one call would not.
            if (wirtschaftHinzu && !string.IsNullOrEmpty(MeldungWirtschaftHinweis))
                _status = MeldungWirtschaftHinweis;
        }

        /// <summary>
        /// A null choice falls back to Word.
        /// </summary>
        private void BeiAusgabe(int? id) => _stand.AusgabeId = id ?? AUSGABE_WORD;

        /// <summary>Übernimmt das gewählte Szenario in den Stand, aus dem der Auftrag gebaut wird.</summary>
        private void BeiSzenario(int? id) => _stand.SzenarioId = id ?? 0;

        /// <summary>Übernimmt den Zielordner aus der Dateiwahl in den Stand.</summary>
        private void BeiZielordner(string? pfad) => _stand.Zielordner = pfad ?? "";

        /// <summary>
        /// Builds the job from the current selection; only variants present in the loaded list are
        /// counted.
        /// </summary>
        private BerichtAuftrag Auftrag(string vorlagenweg = "")
        {
            var ids = new List<int>();
            var anzahl = 0;
            // Example: master 1 with variants 2 and 3, chosen {1, 3}: VariantenIds [3],
            // AnzahlMitStamm 2; the master is counted but not sent as an id.
            foreach (var variante in _stand.Varianten)
                if (_gewaehlt.Contains(variante.IdProjekt))
                {
                    anzahl++;
                    if (!variante.IstStamm)
                        ids.Add(variante.IdProjekt);
                }
            return new BerichtAuftrag
            {
                VariantenIds = ids,
                Bausteine = new List<string>(_bausteine),
                AusgabeId = _stand.AusgabeId,
                Zielordner = _stand.Zielordner,
                SzenarioId = _stand.SzenarioId,
                AnzahlMitStamm = anzahl,
                VorlageId = _vorlageId,
                Vorlagenweg = vorlagenweg ?? "",
            };
        }

        /// <summary>
        /// Opens the start question; does nothing while running or when no Erstellen callback
        /// exists.
        /// </summary>
        private void ErstellenFragen()
        {
            if (_laeuft || Erstellen is null)
                return;

            _menueOffen = false;
            // Reloads the template state first so the question uses the current start question and
            // language hint.
            VorlagenNachziehen(false);
            var anzahl = Auftrag().AnzahlMitStamm;
            // With a start question from the template state the extended three-way question opens,
            // otherwise the plain yes/no confirmation.
            if (_startrueckfrage is not null)
            {
                _frage = Frageart.Vorlage;
                _fragetitel = string.IsNullOrWhiteSpace(_startrueckfrage.Titel)
                    ? TitelErstellen : _startrueckfrage.Titel;
                _fragetext = MitSprachhinweis(Startfragetext(_startrueckfrage, anzahl));
            }
            else
            {
                _frage = Frageart.Erstellen;
                _fragetitel = TitelErstellen;
                _fragetext = MitSprachhinweis(string.Format(FrageStart, anzahl));
            }
        }

        /// <summary>Ergänzt die Frage um den Sprachhinweis des Vorlagenstands, falls einer vorliegt.</summary>
        private string MitSprachhinweis(string frage) => string.IsNullOrWhiteSpace(_sprachhinweis)
            ? frage
            : frage + "\n\n" + _sprachhinweis;

        /// <summary>
        /// Resolves whichever question is open; the state is captured and reset before any await so
        /// a second answer cannot act on it again.
        /// </summary>
        private async Task Beantwortet(bool? antwort)
        {
            var vorher = _frage;
            var rueckfrage = _startrueckfrage;
            _frage = Frageart.Keine;
            if (vorher == Frageart.Vorlage)
            {
                // Without a start question, the own-template branch counts as possible.
                var weg = Startantwort(antwort, rueckfrage?.EigeneMoeglich ?? true);
                // The chosen way is reported even on abort, before any run starts.
                await StartGewaehlt.InvokeAsync(weg);
                if (weg != Startwegabbruch)
                    await ErstellenLaufen(weg);
                return;
            }
            if (vorher == Frageart.Handlung)
            {
                // Dasselbe Gatter wie der Klick.
                var h = _frageHandlung;
                _frageHandlung = null;
                // Runs only on yes, and only when the lock is not set in the meantime.
                if (antwort == true && h is not null && !GesperrtMelden())
                    await Gruppenhandlung(() => HandlungGewaehlt.InvokeAsync(h.Id));
                return;
            }
            // For the plain confirmation, no and closing both do nothing.
            if (antwort != true)
                return;
            if (vorher == Frageart.Erstellen)
                await ErstellenLaufen("");
        }

        /// <summary>
        /// Runs the job, then reloads the page state and the template state before showing the
        /// result.
        /// </summary>
        private async Task ErstellenLaufen(string vorlagenweg)
        {
            if (Erstellen is null)
                return;
            // Sets the run lock and clears the previous result before calling out.
            LaufBeginnen();
            try
            {
                // Melden is passed as progress sink; the job is built after the lock is set, from
                // the selection at that moment.
                var erg = await Erstellen(Auftrag(vorlagenweg), Melden);
                // Auffrischen resets the status, so ErgebnisZeigen must come after it to keep the
                // result's status line.
                Auffrischen();
                VorlagenNachziehen(false);
                ErgebnisZeigen(erg);
            }
            finally
            {
                // The lock is released even when the job throws; the exception then propagates.
                LaufBeenden();
            }
        }

        /// <summary>
        /// Übersetzt die Antwort der erweiterten Rückfrage: mit eigenem Weg führt Ja zur eigenen Vorlage,
        /// Nein zum Standardweg und keine Antwort zum Abbruch; ohne eigenen Weg führt Ja zum Standardweg.
        /// </summary>
        private static string Startantwort(bool? antwort, bool eigeneMoeglich) => eigeneMoeglich
            ? (antwort == true ? Startwegeigene
                : antwort == false ? Startwegstandard : Startwegabbruch)
            : (antwort == true ? Startwegstandard : Startwegabbruch);

        /// <summary>Baut den Fragetext aus dem Kopf der Rückfrage und den Befundzeilen.</summary>
        private static string Startfragetext(Startrueckfrage frage, int anzahl)
        {
            // "{0}" is replaced literally rather than formatted, so other braces in the text
            // cannot break it.
            var text = new System.Text.StringBuilder((frage.Text ?? "")
                .Replace("{0}", anzahl.ToString(System.Globalization.CultureInfo.CurrentCulture), StringComparison.Ordinal));
            // One empty line separates the head from the first finding; blank findings are skipped
            // and the rest are trimmed.
            var beginn = true;
            // Example: text "{0} Versionen", findings ["A", " ", " B "], count 2 gives "2
            // Versionen", a blank line, then "• A" and "• B".
            foreach (var zeile in frage.Befunde ?? Array.Empty<string>())
            {
                if (string.IsNullOrWhiteSpace(zeile))
                    continue;
                if (beginn)
                {
                    text.Append('\n');
                    beginn = false;
                }
                text.Append("\n• ").Append(zeile.Trim());
            }
            return text.ToString();
        }

        /// <summary>Ist die erweiterte Rückfrage offen?</summary>
        private bool ErweiterteFrage => _frage == Frageart.Vorlage && _startrueckfrage is not null;

        /// <summary>Hat die erweiterte Rückfrage einen Zweig für eine eigene Vorlage?</summary>
        private bool EigeneMoeglich => _startrueckfrage?.EigeneMoeglich ?? true;

        /// <summary>
        /// Button labels follow Startantwort: with an own branch yes is own and no is standard;
        /// without it yes is standard and no is abort.
        /// </summary>
        private string FrageJaText
        {
            get
            {
                if (!ErweiterteFrage) return JaText;
                if (!EigeneMoeglich) return Beschriftung(_startrueckfrage!.WegStandard, Vt.WegStandard);
                return Beschriftung(_startrueckfrage!.WegEigene, Vt.WegEigene);
            }
        }

        private string FrageNeinText
        {
            get
            {
                if (!ErweiterteFrage) return NeinText;
                if (!EigeneMoeglich) return Beschriftung(_startrueckfrage!.WegAbbrechen, Vt.WegAbbrechen);
                return Beschriftung(_startrueckfrage!.WegStandard, Vt.WegStandard);
            }
        }

        /// <summary>
        /// Only the three-way form needs a third button, which maps to a null answer and thus to
        /// abort.
        /// </summary>
        private bool FrageMitAbbrechen => ErweiterteFrage && EigeneMoeglich;

        private string FrageAbbrechenText =>
            !ErweiterteFrage ? AbbrechenText : Beschriftung(_startrueckfrage!.WegAbbrechen, Vt.WegAbbrechen);

        /// <summary>
        /// Blank labels from the start question fall back to the page texts.
        /// </summary>
        private static string Beschriftung(string? text, string rueckfall) =>
            string.IsNullOrWhiteSpace(text) ? rueckfall : text;

        /// <summary>
        /// Progress starts at 0 of 1; message, result and error from the last run are cleared.
        /// </summary>
        private void LaufBeginnen()
        {
            _laeuft = true;
            _aktuell = 0;
            _gesamt = 1;
            _meldung = "";
            _ergebnis = null;
            _erfolgVerfallen = false;
            _fehler = "";
            StateHasChanged();
        }

        /// <summary>
        /// Releases the run lock and re-renders.
        /// </summary>
        private void LaufBeenden()
        {
            _laeuft = false;
            StateHasChanged();
        }

        /// <summary>
        /// An aborted run only sets the abort status; error and message stay cleared from
        /// LaufBeginnen.
        /// </summary>
        private void ErgebnisZeigen(LaufErgebnis erg)
        {
            if (erg.Abgebrochen)
            {
                _status = StatusAbgebrochen;
                return;
            }
            _status = erg.Statuszeile ?? "";
            _fehler = erg.Fehler ?? "";
            // Success counts only with at least one file; a success without files is shown like a
            // failure, through its message.
            if (erg.Erfolg && erg.Dateien is { Count: > 0 })
            {
                _ergebnis = erg;
                _erfolgVerfallen = false;
                _meldung = "";
            }
            else
            {
                _ergebnis = null;
                _meldung = erg.Meldung ?? "";
            }
        }

        /// <summary>
        /// Sum of points across all hint groups, 0 without a result.
        /// </summary>
        private int HinweisAnzahl => _ergebnis?.Hinweise.Sum(g => g.Punkte.Count) ?? 0;

        /// <summary>
        /// Joined file names, with the template name and its origin when the result names a
        /// template.
        /// </summary>
        private string Erfolgszeile
        {
            get
            {
                if (_ergebnis is null)
                    return "";
                var namen = string.Join(", ", _ergebnis.Dateien.Select(Dateiname));
                var herkunft = string.IsNullOrWhiteSpace(_ergebnis.Vorlage)
                    ? "" : Grundtext(_ergebnis.VorlageGrund);
                // Picks one of three format texts; each receives names {0}, template {1} and
                // origin {2}, and may use only some of them.
                var vorlage = string.IsNullOrWhiteSpace(_ergebnis.Vorlage) ? Vt.ErstelltZeile
                    : herkunft.Length == 0 ? Vt.ErstelltZeileVorlage : Vt.ErstelltZeileVorlageGrund;
                // A malformed format text falls back to the bare file names.
                try
                {
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage,
                        namen, _ergebnis.Vorlage, herkunft);
                }
                catch (FormatException)
                {
                    return namen;
                }
            }
        }

        /// <summary>
        /// Unknown or null origins give an empty text, which selects the format without origin.
        /// </summary>
        private string Grundtext(Vorlagengrund? grund) => grund switch
        {
            Vorlagengrund.Standardvorlage => Vt.GrundStandardvorlage,
            Vorlagengrund.Projektvorlage => Vt.GrundProjektvorlage,
            Vorlagengrund.Vorgabe => Vt.GrundVorgabe,
            Vorlagengrund.Ersatz => Vt.GrundErsatz,
            Vorlagengrund.Ersetzt => Vt.GrundErsetzt,
            Vorlagengrund.Rueckfall => Vt.GrundRueckfall,
            _ => "",
        };

        /// <summary>Dateiname ohne Ordner; der Ablauf gibt vollständige Pfade zurück.</summary>
        private static string Dateiname(string pfad)
        {
            // Cuts at the last backslash or slash, whichever comes later: "C:\a/b\c.docx" gives
            // "c.docx"; a name without separator is returned as is.
            if (string.IsNullOrEmpty(pfad))
                return "";
            var grenze = Math.Max(pfad.LastIndexOf('\\'), pfad.LastIndexOf('/'));
            return grenze < 0 ? pfad : pfad[(grenze + 1)..];
        }

        /// <summary>
        /// Shape "Title: text — sub1; sub2"; the title part is dropped when blank and the tail when
        /// there are no subpoints.
        /// </summary>
        private static string Warnzeile(Laufhinweisgruppe gruppe, Laufhinweispunkt punkt)
        {
            var zeile = string.IsNullOrWhiteSpace(gruppe.Titel) ? punkt.Text : gruppe.Titel + ": " + punkt.Text;
            return punkt.Unterpunkte.Count == 0 ? zeile : zeile + " — " + string.Join("; ", punkt.Unterpunkte);
        }

        /// <summary>
        /// Called when the success notice's display time has passed.
        /// </summary>
        private void ErfolgVerfallen() => _erfolgVerfallen = true;

        /// <summary>
        /// Opens only the first produced file.
        /// </summary>
        private async Task ErgebnisOeffnen()
        {
            if (DateiOeffnen is null || _ergebnis is null || _ergebnis.Dateien.Count == 0)
                return;
            await DateiOeffnen(_ergebnis.Dateien[0]);
        }

        /// <summary>Fortschrittsmeldung des Ablaufs; kommt von einem Hintergrund-Thread, daher InvokeAsync.</summary>
        private void Melden(Laufschritt s)
        {
            // Progress is written only on the dispatcher, so the counters are never touched from
            // the job's thread.
            _ = InvokeAsync(() =>
            {
                // A total of zero or less leaves the counters as they were; only the text is
                // shown.
                if (s.Gesamt > 0)
                {
                    _gesamt = s.Gesamt;
                    // Clamped so the shown step never exceeds the total: 12 of 10 shows as 10 of
                    // 10.
                    _aktuell = Math.Min(s.Aktuell, s.Gesamt);
                }
                // The status line keeps the reported, unclamped step: "(3/10) text".
                _status = s.Gesamt > 0 ? $"({s.Aktuell}/{s.Gesamt}) {s.Text}" : s.Text;
                StateHasChanged();
            });
        }

        /// <summary>
        /// Only forwards the request; the run ends when the Erstellen task completes.
        /// </summary>
        private void LaufAbbrechen() => Abbrechen?.Invoke();

        // --- Vorlagenbereich ---

        private BerichtSeiteVorlagentexte Vt
            => Vorlagentexte ?? _vorlagentexteVorgabe;

        /// <summary>Der Vorlagenbereich erscheint nur, wenn Vorlagen, eine Prüfzeile oder Aktionen vorliegen.</summary>
        private bool VorlagengruppeSichtbar =>
            _vorlagen.Count > 0 || _pruefzeile is not null || ExcelzeileSichtbar
            || NeueVorlage.HasDelegate || Hinzufuegen.HasDelegate || Pruefen.HasDelegate
            || PlatzhalterkatalogGaben is not null;

        /// <summary>
        /// The Word menu needs both actions and a receiver for them.
        /// </summary>
        private bool MenueMoeglich => _handlungen.Count > 0 && HandlungGewaehlt.HasDelegate;

        /// <summary>
        /// Buttons appear if any template action has a receiver or the menu is possible.
        /// </summary>
        private bool KnoepfeSichtbar => NeueVorlage.HasDelegate || Hinzufuegen.HasDelegate
            || Pruefen.HasDelegate || PlatzhalterkatalogGaben is not null || MenueMoeglich;

        /// <summary>Eindeutige Kennung für <c>aria-controls</c> des Menüknopfes.</summary>
        private readonly string _menueId = "epos-vorlage-menue-" + Guid.NewGuid().ToString("N");

        private string MenueId => _menueId;

        /// <summary>Getrennte Kennung des Excel-Menüs.</summary>
        private string ExcelMenueId => _menueId + "-excel";

        /// <summary>
        /// Uses the same receiver as the Word menu.
        /// </summary>
        private bool ExcelMenueMoeglich => _excelHandlungen.Count > 0 && HandlungGewaehlt.HasDelegate;

        /// <summary>
        /// Excel buttons need either patterns with a receiver for a new Excel template or the Excel
        /// menu.
        /// </summary>
        private bool ExcelKnoepfeSichtbar => (NeueExcelVorlageAus.HasDelegate
            && ExcelVorlagenmuster is { Count: > 0 })
            || ExcelMenueMoeglich;

        /// <summary>
        /// Null when no Excel template is chosen or the id is not in the list.
        /// </summary>
        private Vorlagenzeile? GewaehlteExcelVorlage =>
            _excelVorlagen.FirstOrDefault(z => z.Id == _excelVorlageId);

        /// <summary>Sichtdauer des Erfolgshinweises.</summary>
        [Parameter] public TimeSpan? Erfolgsdauer { get; set; } = TimeSpan.FromSeconds(20);

        /// <summary>Gesperrt während eines Laufs oder einer Vorlagenaktion.</summary>
        private bool GruppeGesperrt => _laeuft || _vorlageBeschaeftigt;

        /// <summary>Grund der Sperre: der Lauf vor der Beschäftigung durch eine Vorlagenaktion.</summary>
        private string Sperrgrund => _laeuft ? Vt.GesperrtLauf : Vt.GesperrtBeschaeftigt;

        /// <summary>
        /// Null leaves the attribute out when the group is free.
        /// </summary>
        private string? Sperrattribut => GruppeGesperrt ? "true" : null;

        /// <summary>
        /// While locked, the tooltip states the lock reason instead of the short text; a blank
        /// short text gives no tooltip.
        /// </summary>
        private string? Knopftitel(string? kurztext) => GruppeGesperrt ? Sperrgrund
            : string.IsNullOrWhiteSpace(kurztext) ? null : kurztext;

        /// <summary>Meldet die Sperre als Hinweis; wahr, wenn die Gruppe gesperrt ist.</summary>
        private bool GesperrtMelden()
        {
            // The standard gate of every group button: on lock it sets the notice and tells the
            // caller to stop.
            if (!GruppeGesperrt)
                return false;
            _sperrmeldung = Sperrgrund;
            return true;
        }

        /// <summary>
        /// Called when the lock notice's display time has passed.
        /// </summary>
        private void SperrmeldungVerfallen() => _sperrmeldung = "";

        /// <summary>
        /// Entries for the selector; null rows are skipped.
        /// </summary>
        private IReadOnlyList<(int Nummer, string Titel)> Vorlageneintraege =>
            _vorlagen.Where(v => v is not null).Select(v => (v.Id, v.Text)).ToList();

        /// <summary>
        /// Ids of locked templates for the selector to disable.
        /// </summary>
        private IReadOnlyCollection<int> GesperrteVorlagen =>
            _vorlagen.Where(v => v is not null && v.Gesperrt).Select(v => v.Id).ToList();

        private IReadOnlyDictionary<int, string> Vorlagensperrgruende
        {
            get
            {
                var gruende = new Dictionary<int, string>();
                // With duplicate ids the first locked row supplies the reason.
                foreach (var zeile in _vorlagen)
                    if (zeile is { Gesperrt: true } && !gruende.ContainsKey(zeile.Id))
                        gruende[zeile.Id] = Sperrhinweis(zeile);
                return gruende;
            }
        }

        /// <summary>
        /// Null when nothing is chosen or the chosen id is not in the list.
        /// </summary>
        private Vorlagenzeile? GewaehlteVorlage => _vorlageId is null
            ? null
            : _vorlagen.FirstOrDefault(v => v is not null && v.Id == _vorlageId.Value);

        /// <summary>
        /// A blank reason in the row falls back to the generic not-selectable text.
        /// </summary>
        private string Sperrhinweis(Vorlagenzeile zeile) =>
            string.IsNullOrWhiteSpace(zeile.GesperrtHinweis) ? Vt.NichtWaehlbar : zeile.GesperrtHinweis;

        /// <summary>
        /// Button text from the check line, else the default show text.
        /// </summary>
        private string Anzeigentext =>
            !string.IsNullOrWhiteSpace(_pruefzeile?.Knopftext) ? _pruefzeile!.Knopftext : Vt.Anzeigen;

        /// <summary>Holt den Vorlagenstand neu vom Aufrufer und übernimmt ihn in die Seite.</summary>
        private void VorlagenNachziehen(bool mitMeldung)
        {
            // Without the callback, or when it returns null, the page keeps its current template
            // state.
            var stand = VorlagenNeuLaden?.Invoke();
            if (stand is null)
                return;
            // Takes over the whole state, including the chosen ids, so the caller's view wins
            // after each action.
            _vorlagen = stand.Vorlagen ?? Array.Empty<Vorlagenzeile>();
            _vorlageId = stand.VorlageId;
            _handlungen = stand.Handlungen ?? Array.Empty<Handlung>();
            _pruefzeile = stand.Pruefzeile;
            _originalzeile = stand.Originalzeile;
            _startrueckfrage = stand.Startrueckfrage;
            // The language hint comes only from here, never from parameters; MitSprachhinweis
            // appends it to the start question.
            _sprachhinweis = stand.Sprachhinweis ?? "";
            _kapitel = stand.Kapitelstand;
            _blattstand = stand.ExcelBlattstand;
            _excelVorlagen = stand.ExcelVorlagen ?? Array.Empty<Vorlagenzeile>();
            _excelVorlageId = stand.ExcelVorlageId;
            _excelPruefzeile = stand.ExcelPruefzeile;
            _excelOriginalzeile = stand.ExcelOriginalzeile;
            _excelHandlungen = stand.ExcelHandlungen ?? Array.Empty<Handlung>();
            // A block notice is dropped, because the block restrictions may have changed with the
            // state.
            _bausteinmeldung = "";
            _gruppenfehler = stand.Fehler ?? "";
            // The caller's message replaces the status only after actions, not when preparing the
            // start question.
            if (mitMeldung && !string.IsNullOrWhiteSpace(stand.Meldung))
                _status = stand.Meldung;
        }

        /// <summary>
        /// Führt eine Gruppenaktion aus und hält die Gruppensperre bis zu ihrem Ende; danach wird der
        /// Vorlagenstand nachgezogen.
        /// </summary>
        private async Task Gruppenhandlung(Func<Task> handlung)
        {
            // Locks the group, closes both menus and clears lock notice and group error before the
            // action runs.
            _vorlageBeschaeftigt = true;
            _menueOffen = false;
            _excelMenueOffen = false;
            _sperrmeldung = "";
            _gruppenfehler = "";
            try
            {
                // While this awaits, every gated button refuses with the busy reason.
                await handlung();
            }
            finally
            {
                // Unlocks and reloads in finally, so a failing action still releases the lock
                // before its exception propagates.
                _vorlageBeschaeftigt = false;
                VorlagenNachziehen(mitMeldung: true);
            }
        }

        /// <summary>Folgt dem Auswahlfeld der Word-Vorlage und meldet die Wahl dem Aufrufer.</summary>
        private async Task BeiVorlage(int? id)
        {
            // Repeating the current choice triggers no callback and no reload.
            if (id == _vorlageId)
                return;
            // Set before the callback so the selector shows the choice at once; the reload
            // afterwards may replace it with the caller's id.
            _vorlageId = id;
            await Gruppenhandlung(() => VorlageIdChanged.InvokeAsync(id));
        }

        /// <summary>Die Excel-Vorlagenzeile erscheint nur bei Excel-Ausgabe, vorhandenen Vorlagen und einem Empfänger der Wahl.</summary>
        private bool ExcelzeileSichtbar =>
            _excelVorlagen.Count > 0 && ExcelVorlageIdChanged.HasDelegate && _stand.AusgabeId != AUSGABE_WORD;

        /// <summary>Ist die Excel-Zeile sichtbar? Für Aufrufer und Assistenten lesbar.</summary>
        public bool ExcelVorlagenzeileSichtbar => ExcelzeileSichtbar;

        /// <summary>
        /// Same construction as the Word entries, over the Excel list.
        /// </summary>
        private IReadOnlyList<(int Nummer, string Titel)> ExcelVorlageneintraege =>
            _excelVorlagen.Where(v => v is not null).Select(v => (v.Id, v.Text)).ToList();

        private IReadOnlyCollection<int> GesperrteExcelVorlagen =>
            _excelVorlagen.Where(v => v is not null && v.Gesperrt).Select(v => v.Id).ToList();

        private IReadOnlyDictionary<int, string> ExcelVorlagensperrgruende
        {
            get
            {
                var gruende = new Dictionary<int, string>();
                foreach (var zeile in _excelVorlagen)
                    if (zeile is { Gesperrt: true } && !gruende.ContainsKey(zeile.Id))
                        gruende[zeile.Id] = Sperrhinweis(zeile);
                return gruende;
            }
        }

        /// <summary>
        /// Mirrors BeiVorlage for the Excel area.
        /// </summary>
        private async Task BeiExcelVorlage(int? id)
        {
            if (id == _excelVorlageId)
                return;
            _excelVorlageId = id;
            await Gruppenhandlung(() => ExcelVorlageIdChanged.InvokeAsync(id));
        }

        /// <summary>
        /// Opens the checklist dialog with the Excel input; it shares the dialog slot with the Word
        /// checklist.
        /// </summary>
        private void ExcelPrueflisteOeffnen()
        {
            if (GesperrtMelden() || ExcelPrueflisteGaben is null)
                return;
            _menueOffen = false;
            var gaben = ExcelPrueflisteGaben();
            // A null result from the supplier leaves the dialog closed.
            if (gaben is not null)
                _prueflisteGaben = gaben;
        }

        /// <summary>
        /// Opens the name dialog for a new Word template with the first pattern preselected, or
        /// none when there are no patterns.
        /// </summary>
        private void NeuFragen()
        {
            if (GesperrtMelden())
                return;
            _menueOffen = false;
            _excelMenueOffen = false;
            _neuExcel = false;
            _neuMuster = Vorlagenmuster is { Count: > 0 } ? Vorlagenmuster[0].Item1 : null;
            _namensHandlung = null;
            _namensdialogOffen = true;
        }

        /// <summary>
        /// Same for Excel; _neuExcel routes the dialog's result and name check to the Excel side.
        /// </summary>
        private void NeuExcelFragen()
        {
            if (GesperrtMelden())
                return;
            _menueOffen = false;
            _excelMenueOffen = false;
            _neuExcel = true;
            _neuMuster = ExcelVorlagenmuster is { Count: > 0 } ? ExcelVorlagenmuster[0].Item1 : null;
            _namensHandlung = null;
            _namensdialogOffen = true;
        }

        /// <summary>
        /// Clears the dialog's routing so the next dialog starts fresh.
        /// </summary>
        private void NamensdialogAbbrechen()
        {
            _namensdialogOffen = false;
            _namensHandlung = null;
            _neuExcel = false;
        }

        /// <summary>
        /// An action's text loses trailing ellipsis, dots and spaces: "Umbenennen…" gives
        /// "Umbenennen".
        /// </summary>
        private string Namensdialogtitel =>
            _namensHandlung is not null ? _namensHandlung.Text.TrimEnd('…', '.', ' ')
            : _neuExcel ? Vt.NeuExcelTitel : Vt.NeuTitel;

        /// <summary>
        /// The Excel check applies to a new Excel template or an action whose id starts with
        /// "excel:", but only if one is given; otherwise the Word check is used.
        /// </summary>
        private Func<string, string>? Namenspruefung =>
            (_neuExcel || IstExcelhandlung(_namensHandlung)) && ExcelVorlagennamePruefen is not null
                ? ExcelVorlagennamePruefen : VorlagennamePruefen;

        private static bool IstExcelhandlung(Handlung? h) => h is not null && h.Id.StartsWith("excel:", StringComparison.Ordinal);

        /// <summary>
        /// Routing state is captured and cleared before any await, so the dialog closes cleanly
        /// whichever branch follows.
        /// </summary>
        private async Task NamensdialogGeschlossen(string name)
        {
            _namensdialogOffen = false;
            var handlung = _namensHandlung;
            var excel = _neuExcel;
            _namensHandlung = null;
            _neuExcel = false;
            // An empty or blank name counts as cancel; a lock set meanwhile blocks as on the click.
            if (string.IsNullOrWhiteSpace(name) || GesperrtMelden())
                return;
            // The name is sent trimmed.
            var neu = name.Trim();
            // A pending action wins over creating a template.
            if (handlung is not null)
            {
                var gewaehlt = new Benannthandlung(handlung.Id, neu);
                await Gruppenhandlung(() => HandlungMitNameGewaehlt.InvokeAsync(gewaehlt));
                return;
            }
            if (excel)
            {
                // Without a receiver or a pattern nothing is created for Excel; there is no
                // name-only fallback on this side.
                if (!NeueExcelVorlageAus.HasDelegate || _neuMuster is null)
                    return;
                var wahl = new Neuvorlage(neu, _neuMuster.Value);
                await Gruppenhandlung(() => NeueExcelVorlageAus.InvokeAsync(wahl));
                return;
            }
            // Ohne Muster wird die Vorlage nur mit ihrem Namen angelegt.
            if (NeueVorlageAus.HasDelegate && _neuMuster is not null)
            {
                var wahl = new Neuvorlage(neu, _neuMuster.Value);
                await Gruppenhandlung(() => NeueVorlageAus.InvokeAsync(wahl));
                return;
            }
            // Name-only creation for Word when there is no pattern or no pattern receiver.
            await Gruppenhandlung(() => NeueVorlage.InvokeAsync(neu));
        }

        /// <summary>
        /// Gated by the lock, then run as a group action so the state is reloaded after it.
        /// </summary>
        private async Task HinzufuegenKlick()
        {
            if (GesperrtMelden())
                return;
            await Gruppenhandlung(() => Hinzufuegen.InvokeAsync());
        }

        private async Task PruefenKlick()
        {
            if (GesperrtMelden())
                return;
            await Gruppenhandlung(() => Pruefen.InvokeAsync());
        }

        /// <summary>
        /// Opening one menu always closes the other; on lock both end up closed.
        /// </summary>
        private void MenueUmschalten()
        {
            _excelMenueOffen = false;
            if (GesperrtMelden())
            {
                _menueOffen = false;
                return;
            }
            _menueOffen = !_menueOffen;
        }

        private void MenueSchliessen()
        {
            _menueOffen = false;
            _excelMenueOffen = false;
        }

        /// <summary>
        /// Mirror of MenueUmschalten for the Excel menu.
        /// </summary>
        private void ExcelMenueUmschalten()
        {
            _menueOffen = false;
            if (GesperrtMelden())
            {
                _excelMenueOffen = false;
                return;
            }
            _excelMenueOffen = !_excelMenueOffen;
        }

        /// <summary>
        /// Escape closes both menus.
        /// </summary>
        private void BeiMenuetaste(KeyboardEventArgs e)
        {
            if (e.Key == "Escape")
                MenueSchliessen();
        }

        /// <summary>
        /// Menus close before the lock check, so a refused click still closes them.
        /// </summary>
        private async Task HandlungKlick(Handlung h)
        {
            _menueOffen = false;
            _excelMenueOffen = false;
            if (GesperrtMelden())
                return;
            // Inactive actions only show their reason.
            if (!h.Aktiv)
            {
                // Die Zeile trägt ihren Grund mit.
                _sperrmeldung = string.IsNullOrWhiteSpace(h.Grund) ? Vt.NichtWaehlbar : h.Grund;
                return;
            }
            // Mit Namensvorschlag fragt zuerst der Namensdialog.
            if (!string.IsNullOrWhiteSpace(h.Namensvorschlag) && HandlungMitNameGewaehlt.HasDelegate)
            {
                _namensHandlung = h;
                _namensdialogOffen = true;
                return;
            }
            // A confirmation text opens the question; Beantwortet then runs the action on yes.
            if (!string.IsNullOrWhiteSpace(h.Rueckfrage))
            {
                _frageHandlung = h;
                _frage = Frageart.Handlung;
                _fragetitel = h.Text;
                _fragetext = h.Rueckfrage;
                return;
            }
            // Otherwise the action runs at once as a group action.
            await Gruppenhandlung(() => HandlungGewaehlt.InvokeAsync(h.Id));
        }

        /// <summary>
        /// Tooltip of a menu entry: short text when active, reason when inactive, none when blank.
        /// </summary>
        private static string? Eintragstitel(Handlung h)
        {
            var text = h.Aktiv ? h.Kurztext : h.Grund;
            return string.IsNullOrWhiteSpace(text) ? null : text;
        }

        /// <summary>
        /// Gated like the other buttons; a null supplier result leaves the dialog closed.
        /// </summary>
        private void PrueflisteOeffnen()
        {
            if (GesperrtMelden() || PrueflisteGaben is null)
                return;
            _menueOffen = false;
            var gaben = PrueflisteGaben();
            if (gaben is not null)
                _prueflisteGaben = gaben;
        }

        /// <summary>
        /// Clearing the input closes the dialog.
        /// </summary>
        private void PrueflisteSchliessen() => _prueflisteGaben = null;

        /// <summary>
        /// Same pattern as the checklist, for the placeholder catalogue.
        /// </summary>
        private void KatalogOeffnen()
        {
            if (GesperrtMelden() || PlatzhalterkatalogGaben is null)
                return;
            _menueOffen = false;
            var gaben = PlatzhalterkatalogGaben();
            if (gaben is not null)
                _katalogGaben = gaben;
        }

        private void KatalogSchliessen() => _katalogGaben = null;

        /// <summary>
        /// Null search text is stored as empty.
        /// </summary>
        private void BeiKatalogsuche(string text) => _katalogsuche = text ?? "";

        /// <summary>
        /// Bestimmt die Vorlage den Inhalt der gewählten Ausgabeform: Word das Dokument, Excel das Blatt,
        /// Beide beides.
        /// </summary>
        private bool InhaltAusVorlage => _stand.AusgabeId switch
        {
            AUSGABE_WORD => _kapitel is not null && _kapitel.InhaltAusVorlage,
            AUSGABE_EXCEL => _blattstand is not null && _blattstand.InhaltAusVorlage,
            _ => _kapitel is not null && _kapitel.InhaltAusVorlage
                 && _blattstand is not null && _blattstand.InhaltAusVorlage,
        };

        /// <summary>Führt das Word-Dokument den Baustein als Kapitel?</summary>
        private bool FuehrtWord(BausteinZeile b) => _kapitel is null
            || (!((_kapitel.NichtEnthalten ?? Array.Empty<string>()).Contains(b.Schluessel))
                && !AusVorlage(b));

        /// <summary>Führt die Excel-Ausgabe den Baustein als Blatt?</summary>
        private bool FuehrtExcel(BausteinZeile b) => _blattstand is null
            ? b.InExcel
            : !((_blattstand.NichtEnthalten ?? Array.Empty<string>()).Contains(b.Schluessel));

        /// <summary>Ist der Baustein für die gewählte Ausgabeform nicht verfügbar?</summary>
        private bool Ausgegraut(BausteinZeile? b)
        {
            // A null block, e.g. from an unknown key, is never greyed out.
            if (b is null)
                return false;
            // For one output a block is greyed only if that output has a restriction; for both, at
            // least one restriction must exist and neither output may carry it.
            return _stand.AusgabeId switch
            {
                AUSGABE_WORD => _kapitel is { } && !FuehrtWord(b),
                AUSGABE_EXCEL => _blattstand is { } && !FuehrtExcel(b),
                _ => (_kapitel is { } || _blattstand is { }) && !FuehrtWord(b) && !FuehrtExcel(b),
            };
        }

        /// <summary>Ist der Baustein das Deckblatt, das die Word-Vorlage selbst liefert?</summary>
        private bool AusVorlage(BausteinZeile b) =>
            b is not null && _kapitel?.DeckblattAusVorlage is { } schluessel &&
            string.Equals(b.Schluessel, schluessel, StringComparison.Ordinal);

        /// <summary>Grund der Kennzeichnung, je nach Herkunft.</summary>
        private string Grund(BausteinZeile b) => AusVorlage(b)
            ? Vt.DeckblattAusVorlage : Vt.NichtEnthalten;

        /// <summary>Grund zu einer Bausteinnummer: leer, wenn der Baustein frei wählbar ist.</summary>
        private string BausteinSperrgrund(int nummer) => nummer >= 0 && nummer < _stand.Bausteine.Count
            && Ausgegraut(_stand.Bausteine[nummer]) ? Grund(_stand.Bausteine[nummer]) : "";

        /// <summary>Meldet beim Versuch, einen gesperrten Baustein zu wählen, den Grund der Sperre.</summary>
        private void BausteinGesperrtVersucht(int nummer)
        {
            // Out-of-range numbers are ignored without a notice.
            if (nummer < 0 || nummer >= _stand.Bausteine.Count)
                return;
            var zeile = _stand.Bausteine[nummer];
            var vorlage = AusVorlage(zeile);
            // The notice text receives the block title as {0}; a null text becomes empty.
            var vorlage1 = (vorlage ? Vt.MeldungDeckblattAusVorlage : Vt.MeldungNichtEnthalten) ?? "";
            var titel = zeile.Titel ?? "";
            // A malformed notice text is shown unformatted instead of failing.
            try
            {
                _bausteinmeldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage1, titel);
            }
            catch (FormatException)
            {
                _bausteinmeldung = vorlage1;
            }
        }
        /// <summary>Blendet die Hinweiszeile aus, wenn ihre Sichtdauer vergangen ist.</summary>
        private void BausteinmeldungVerfallen() => _bausteinmeldung = "";

        /// <summary>Ausgegraut anhand des Bausteinschlüssels.</summary>
        public bool BausteinGesperrt(string schluessel) =>
            Ausgegraut(_stand.Bausteine.FirstOrDefault(b => b is not null && string.Equals(b.Schluessel, schluessel, StringComparison.Ordinal)));

        /// <summary>Bestimmt die Vorlage den Inhalt? Für Aufrufer und Assistenten lesbar.</summary>
        public bool InhaltBestimmtDieVorlage => InhaltAusVorlage;

        /// <summary>
        /// Kind of the open question, deciding how Beantwortet treats the answer.
        /// </summary>
        private enum Frageart
        {
            /// <summary>
            /// No question open.
            /// </summary>
            Keine,
            /// <summary>
            /// Plain confirmation; only yes starts the run.
            /// </summary>
            Erstellen,
            /// <summary>
            /// Extended start question; yes, no and close map onto start ways.
            /// </summary>
            Vorlage,
            /// <summary>
            /// Confirmation of a menu action held in _frageHandlung.
            /// </summary>
            Handlung,
        }
    }
}
