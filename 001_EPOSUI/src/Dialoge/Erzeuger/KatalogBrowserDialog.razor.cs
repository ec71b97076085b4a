/*
 * A Blazor dialog that lists the rows of a parameter catalogue, loads the chosen row's fields for
 * viewing or editing, and writes, duplicates, deletes, locks or imports rows through the delegates
 * in Wege. OnInitialized reads the rows with ListeAufbauen. That calls DetailLaden, which fills
 * _felder, splits it into _kenndaten and _kosten, and records a snapshot in _geladen so edits can
 * be counted later. Field edits set _geaendert. While it is set, switching rows, creating,
 * duplicating, importing and closing are refused with a warning until the user saves or discards.
 * A multi-row selection held in Zeilenauswahl feeds the compare, duplicate, lock and delete
 * actions. A KiMaskenanmeldung registered at start exposes field lookup, row choice, validation
 * and saving to outside callers, and Dispose releases it.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Browser für Parameterkataloge.
/// </summary>
public class KatalogBrowserDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Chooses the profile when ProfilVorgabe is null; OnParametersSet looks the profile up again
    /// whenever Art differs from the Art of the cached _profil.
    /// </summary>
    [Parameter]
    public KatalogBrowserArt Art { get; set; }

    /// <summary>
    /// When set, this profile wins outright and _profil is never read through Profil.
    /// </summary>
    [Parameter]
    public KatalogBrowserProfil ProfilVorgabe { get; set; }

    /// <summary>
    /// Falls back to the profile found by Art in OnInitialized or OnParametersSet; it is null until
    /// one of them has run.
    /// </summary>
    private KatalogBrowserProfil Profil => ProfilVorgabe ?? _profil;

    private KatalogBrowserProfil _profil;

    /// <summary>
    /// Delegates for reading rows and details, saving, duplicating, deleting, locking, checking
    /// names and importing; a null Duplizieren removes the duplicate action, and a null ImportGaben
    /// hides the import button.
    /// </summary>
    [Parameter]
    public KatalogBrowserWege Wege { get; set; } = new();

    /// <summary>
    /// OnParametersSet writes SpalteWahl and Schloss into this object, so an instance the caller
    /// passes in is changed in place.
    /// </summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new();

    // ─────────────────────────────────────────────── Bedienung

    [Parameter]
    public bool NurLesen { get; set; }

    /// <summary>
    /// Called with the selected name in DetailLaden to fill the all-data pane; when null, that pane
    /// stays empty. It is also handed to the list as its compare parameters.
    /// </summary>
    [Parameter]
    public Func<string, IReadOnlyList<Parameterwert>> Uebersicht { get; set; }

    /// <summary>
    /// Read only once, in OnInitialized; when null, the filter state stored in
    /// Katalogfilterregister for the profile's filter type is used.
    /// </summary>
    [Parameter]
    public Katalogfilterstand Filterstandvorgabe { get; set; }

    /// <summary>
    /// Rendered inside the editor overlay with the dictionary that EditorGaben returned;
    /// EditorOeffnen does nothing unless this and EditorGaben are both set.
    /// </summary>
    [Parameter]
    public RenderFragment<IReadOnlyDictionary<string, object>> EditorInhalt { get; set; }

    /// <summary>
    /// Receives the name, whether the row is new, and EditorFertig, which the editor must call to
    /// close the overlay and reload the list.
    /// </summary>
    [Parameter]
    public Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>> EditorGaben { get; set; }

    /// <summary>
    /// Invoked by BeiBeenden with the current row name, and only when there are no unsaved changes.
    /// </summary>
    [Parameter]
    public EventCallback<BrowserErgebnis> Geschlossen { get; set; }

    [Parameter]
    public string BtnBeendenText { get; set; } = Resource.ADM_BTN_BEENDEN;

    [Parameter]
    public string BtnDuplizierenText { get; set; } = Resource.ADM_BTN_DUPLIZIEREN;

    /// <summary>
    /// Used as the tooltip of the soft-locked save button, as the rejection text when saving a
    /// delivered row, and as the assistant's write-protection reason when the dialog itself is
    /// writable.
    /// </summary>
    [Parameter]
    public string MeldungSpeichernGesperrt { get; set; } = Resource.ADM_SPEICHERN_GESPERRT;

    [Parameter]
    public string MeldungUngespeichert { get; set; } = Resource.ADM_MSG_UNGESPEICHERT;

    [Parameter]
    public string MeldungDupliziert { get; set; } = Resource.ADM_MSG_DUPLIZIERT;

    [Parameter]
    public string BtnNeuText { get; set; } = "Neu...";

    [Parameter]
    public string BtnVerwerfenText { get; set; } = Resource.ADM_BTN_VERWERFEN;

    [Parameter]
    public string BtnLoeschenText { get; set; } = "Löschen";

    [Parameter]
    public string BtnSpeichernText { get; set; } = "Speichern";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter]
    public string JaText { get; set; } = "Ja";

    [Parameter]
    public string NeinText { get; set; } = "Nein";

    [Parameter]
    public string SpalteWahlText { get; set; } = "Wahl";

    /// <summary>
    /// {0} receives the single row name in BeiLoeschen; a question about several rows uses the
    /// resource text with a count instead.
    /// </summary>
    [Parameter]
    public string FrageLoeschen { get; set; } = "Soll {0} wirklich gelöscht werden ?";

    [Parameter]
    public string TitelLoeschen { get; set; } = "Löschen";

    [Parameter]
    public string MeldungNameBelegt { get; set; } = "Name existiert bereits!";

    [Parameter]
    public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Bezeichner eingeben!";

    /// <summary>
    /// EingabenPruefen fills {0} with the first name in _fehlerhaft, so only one invalid field is
    /// named at a time.
    /// </summary>
    [Parameter]
    public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";

    [Parameter]
    public string BtnImportText { get; set; } = Resource.ADM_BTN_IMPORT;

    /// <summary>
    /// The setter always clears _statusFehler, so code that wants the error style must set the flag
    /// after assigning the text, as SpeichernAbgelehnt does.
    /// </summary>
    private string _status
    {
        get => _statusText;
        set { _statusText = value; _statusFehler = false; }
    }

    // ─────────────────────────────────────────────── Eingabewerte

    public IReadOnlyList<Katalogfilterzeile> Zeilen => _zeilen;

    public Katalogfilterstand Filterstand => _filterstand;

    /// <summary>Bezeichner der geladenen Zeile oder leer bei leerem Fach.</summary>
    public string Gewaehlt => _gewaehlt;

    /// <summary>
    /// Text of the top warning banner; an empty string hides the banner.
    /// </summary>
    public string Meldung => _meldung;

    public bool Loeschfrage => _loeschfrage;

    public bool EditorOffen => _editorOffen;

    public bool Namensfrage => _namensfrage;

    public bool Duplizierfrage => _duplizierfrage;

    /// <summary>
    /// True while the lock question held by _schloss waits for an answer.
    /// </summary>
    public bool Schlossfrage => _schloss.FrageOffen;

    public string Status => _status;

    public bool Auslieferungssatz => _auslieferung;

    /// <summary>
    /// Names ticked in the list; these can differ from the single loaded row in Gewaehlt.
    /// </summary>
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;

    /// <summary>
    /// Requires both conditions because ImportFertig clears the compare rows without leaving
    /// compare mode.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;

    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();

    public bool BlattOffen => _auswahl.BlattOffen;

    /// <summary>
    /// The import overlay counts as open exactly while _importGaben is non-null; ImportFertig sets
    /// it back to null.
    /// </summary>
    public bool ImportOffen => _importGaben != null;

    /// <summary>
    /// All four must hold: writable dialog, a row that is not a delivered one, unsaved edits, and a
    /// loaded row.
    /// </summary>
    private bool SpeichernErlaubt => !NurLesen && !_auslieferung && _geaendert && _gewaehlt.Length > 0;

    /// <summary>
    /// A delivered row in a writable dialog; this does not depend on edits, and the save button
    /// stays clickable so that BeiSpeichern can state the reason.
    /// </summary>
    private bool SpeichernWeichGesperrt => !NurLesen && _auslieferung && _gewaehlt.Length > 0;

    /// <summary>
    /// Needs only edits on a loaded row, so discarding also works on delivered rows and in
    /// read-only mode.
    /// </summary>
    private bool VerwerfenErlaubt => _geaendert && _gewaehlt.Length > 0;

    /// <summary>
    /// Duplication needs exactly one target name from the selection around the loaded row, plus a
    /// Duplizieren delegate.
    /// </summary>
    private bool DuplizierenErlaubt => !NurLesen && _auswahl.Ziele(_gewaehlt).Count == 1 && Wege.Duplizieren != null;

    // ─────────────────────────────────────────────── Zustand

    private bool _ersterAufbau = true;
    /// <summary>
    /// Rows from the last ListeAufbauen; this is replaced, never modified in place.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _zeilen = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// All fields of the loaded row. _kenndaten and _kosten hold the same objects, so edits made
    /// through either list reach the list that Schreiben sends.
    /// </summary>
    private List<BrowserFeldwert> _felder = [];
    /// <summary>
    /// Values for the all-data pane, loaded through Uebersicht in DetailLaden.
    /// </summary>
    private IReadOnlyList<Parameterwert> _uebersicht = Array.Empty<Parameterwert>();
    /// <summary>
    /// Name of the loaded row; an empty string means no row is loaded, and the save, discard and AI
    /// checks test its length.
    /// </summary>
    private string _gewaehlt = "";
    private Katalogfilterstand _filterstand = new();

    private string _meldung = "";
    /// <summary>
    /// Level of the top banner; every path shown here sets Warnung.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    private string _statusText = "";
    private bool _statusFehler;
    private bool _loeschfrage;
    /// <summary>
    /// Question text built in BeiLoeschen, kept until the delete question closes.
    /// </summary>
    private string _loeschtext = "";
    private bool _namensfrage;
    private bool _duplizierfrage;
    /// <summary>
    /// Name proposed to the duplicate dialog, produced by Katalogkopie.Namensvorschlag.
    /// </summary>
    private string _kopievorschlag = "";
    /// <summary>
    /// Mirrors Geschuetzt of the focused row, set in DetailLaden; it makes fields read-only and
    /// turns the save button into the soft-locked variant.
    /// </summary>
    private bool _auslieferung;
    /// <summary>
    /// Names of fields that reported invalid input, each listed once; a non-empty list blocks
    /// saving in EingabenPruefen.
    /// </summary>
    private readonly List<string> _fehlerhaft = [];
    private bool _editorOffen;
    private IReadOnlyDictionary<string, object> _editorGaben;
    /// <summary>
    /// Set by field edits and error reports, and cleared by DetailLaden and by a successful
    /// Schreiben; it guards row switches and closing.
    /// </summary>
    private bool _geaendert;
    /// <summary>
    /// Checkbox selection, compare mode and the sheet-open flag, shared by the list, the action bar
    /// and the sheet.
    /// </summary>
    private readonly Zeilenauswahl _auswahl = new();
    /// <summary>
    /// Row object for _gewaehlt, used by the sheet header, the key figures and the lock state.
    /// </summary>
    private Katalogfilterzeile _fokuszeile;
    /// <summary>
    /// Column heads for the compare view, taken from the selected names in VergleichBauen.
    /// </summary>
    private IReadOnlyList<string> _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile> _vergleichszeilen;
    /// <summary>
    /// Names of protected rows, rebuilt in ListeAufbauen; delete and compare use it to tell
    /// delivered rows from own rows.
    /// </summary>
    private HashSet<string> _geschuetzt = new(StringComparer.Ordinal);
    private List<BrowserFeldwert> _kenndaten = [];
    private List<BrowserFeldwert> _kosten = [];
    /// <summary>
    /// Field values as loaded, keyed by Schluessel; Aenderungshinweis compares the current values
    /// against it.
    /// </summary>
    private Dictionary<string, string> _geladen = new(StringComparer.Ordinal);
    /// <summary>
    /// Rows that may be deleted, stored between the delete question and its answer;
    /// BeiLoeschAntwort empties it again.
    /// </summary>
    private List<string> _loeschziele = [];
    /// <summary>
    /// Number of selected protected rows that will stay; it goes into the status text after
    /// deleting.
    /// </summary>
    private int _loeschBleiben;
    /// <summary>
    /// Name of the row being duplicated, kept from BeiDuplizieren until the name dialog answers.
    /// </summary>
    private string _duplizierQuelle = "";
    /// <summary>
    /// Holds the lock question state and runs the lock toggle through Wege.Schloss.
    /// </summary>
    private readonly Schlossumschaltung _schloss = new();
    /// <summary>
    /// Root element, focused once after the first render so that Escape reaches BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Created once in OnInitialized, so Handlungen passes the same callback instances on every
    /// render.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    /// <summary>
    /// Load error of the row list, shown in its own banner.
    /// </summary>
    private string _listeFehler = "";
    /// <summary>
    /// Load error of the current record or of compare records, written through SatzDazu and reset
    /// in DetailLaden.
    /// </summary>
    private string _satzFehler = "";
    /// <summary>
    /// Parameters for the import overlay; non-null while the import is open.
    /// </summary>
    private IReadOnlyDictionary<string, object> _importGaben;

    /// <summary>
    /// Row names present before the import, used by ImportFertig to find the rows that were added.
    /// </summary>
    private HashSet<string> _vorImport = new(StringComparer.Ordinal);

    /// <summary>
    /// Key of the extra compare row that shows, for each record, whether it is delivered or the
    /// user's own.
    /// </summary>
    private const string HERKUNFT = "__HERKUNFT";

    private KiMaskenanmeldung _kiMaske;
    /// <summary>
    /// Built on first use by KiSicht and reused afterwards.
    /// </summary>
    private KatalogBrowserKiSicht _kiSicht;

    /// <summary>
    /// Renders the header, up to three banners, the frame with list, action bar and sheet, the
    /// button bar, and the overlays for delete, lock, duplicate, new name, editor and import.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-katalogbrowser");
        __builder.AddAttribute(2, "tabindex", "-1");
        // Key presses anywhere inside the dialog go to BeiTaste, which only acts on Escape.
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, new Func<KeyboardEventArgs, Task>(BeiTaste)));
        // Stores the root reference that OnAfterRenderAsync focuses.
        __builder.AddElementReferenceCapture(4, __value => _wurzel = __value);
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "epos-dialog-kopf");
        __builder.OpenElement(7, "h1");
        __builder.AddAttribute(8, "class", "epos-dialog-titel");
        __builder.AddContent(9, Profil.Titel);
        __builder.CloseElement();
        __builder.AddMarkupContent(10, "\r\n        ");
        __builder.OpenComponent<InfoKnopf>(11);
        __builder.AddComponentParameter(12, "Schluessel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.HilfeSchluessel));
        __builder.AddComponentParameter(13, "Dialogname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.Titel));
        __builder.CloseComponent();
        __builder.AddMarkupContent(14, "\r\n        ");
        __builder.OpenComponent<Schliesskreuz>(15);
        __builder.AddComponentParameter(16, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Func<Task>(BeiBeenden))));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Message, list error and record error each get their own banner, so several can show at
        // once.
        if (!string.IsNullOrEmpty(_meldung))
        {
            __builder.OpenComponent<Warnbanner>(17);
            __builder.AddComponentParameter(18, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WarnStufe>(_meldungStufe));
            __builder.AddComponentParameter(19, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_meldung));
            __builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_listeFehler))
        {
            __builder.OpenComponent<Warnbanner>(20);
            __builder.AddComponentParameter(21, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WarnStufe>(WarnStufe.Warnung));
            __builder.AddComponentParameter(22, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_listeFehler));
            __builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_satzFehler))
        {
            __builder.OpenComponent<Warnbanner>(23);
            __builder.AddComponentParameter(24, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WarnStufe>(WarnStufe.Warnung));
            __builder.AddComponentParameter(25, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_satzFehler));
            __builder.CloseComponent();
        }
        // The frame receives the list, the action bar and the sheet as fragments, together with
        // the sheet-open flag.
        __builder.OpenComponent<Katalograhmen>(26);
        __builder.AddComponentParameter(27, "Dialogname", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(nameof(KatalogBrowserDialog)));
        __builder.AddComponentParameter(28, "BlattOffen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_auswahl.BlattOffen));
        __builder.AddAttribute(29, "Liste", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Katalogliste>(30);
            __builder2.AddComponentParameter(31, "Profil", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Katalogfilterprofil>(Profil.Filterprofil));
            __builder2.AddComponentParameter(32, "Zeilen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Katalogfilterzeile>>(_zeilen));
            __builder2.AddComponentParameter(33, "Filterstand", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Katalogfilterstand>(_filterstand));
            __builder2.AddComponentParameter(34, "Texte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Katalogfiltertexte>(Filtertexte));
            __builder2.AddComponentParameter(35, "Gewaehlt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_gewaehlt));
            // Row clicks go through BeiZeile, so unsaved edits can block the switch; _gewaehlt
            // then keeps its old value and the list is rendered with it again.
            __builder2.AddComponentParameter(36, "GewaehltChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, new Action<string>(BeiZeile))));
            __builder2.AddComponentParameter(37, "Vergleichsparameter", Uebersicht);
            __builder2.AddComponentParameter(38, "ZeileIstWahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder2.AddComponentParameter(39, "Kaestchen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder2.AddComponentParameter(40, "Gewaehlte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>(_auswahl.Gewaehlte));
            __builder2.AddComponentParameter(41, "GewaehlteChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<IReadOnlyList<string>>>(EventCallback.Factory.Create<IReadOnlyList<string>>(this, new Action<IReadOnlyList<string>>(BeiKaestchen))));
            __builder2.AddComponentParameter(42, "Zeigeanlass", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(_auswahl.Uebernahmen));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(43, "Auswahl", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Auswahlleiste>(44);
            __builder2.AddComponentParameter(45, "Fokus", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_gewaehlt));
            __builder2.AddComponentParameter(46, "Anzahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(_auswahl.Anzahl));
            // The action list is rebuilt on each render, so its enabled and pressed states follow
            // the current state.
            __builder2.AddComponentParameter(47, "Handlungen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Auswahlhandlung>>(Handlungen()));
            __builder2.AddComponentParameter(48, "Aufheben", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(BeiAufheben))));
            __builder2.AddComponentParameter(49, "Gesperrt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, new Action<string>(Warnen))));
            // The sheet-open action is passed only while the sheet is closed; once it is open, a
            // default callback is given.
            __builder2.AddComponentParameter(50, "Stammblatt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, BlattOeffnenWeg)));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(51, "Blatt", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Stammblatt>(52);
            __builder2.AddComponentParameter(53, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_gewaehlt));
            __builder2.AddComponentParameter(54, "Unterzeile", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Unterzeile));
            __builder2.AddComponentParameter(55, "Auslieferung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_auslieferung));
            __builder2.AddComponentParameter(56, "SchlossText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Filtertexte.Schloss));
            __builder2.AddComponentParameter(57, "Entsperrt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_schloss.Entsperrt(_fokuszeile)));
            __builder2.AddComponentParameter(58, "Kennzahlen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Stammblattkennzahl>>(Kennzahlen));
            __builder2.AddComponentParameter(59, "Hinweis", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Aenderungshinweis));
            __builder2.AddComponentParameter(60, "ZurListe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, _blattSchliessen)));
            // Compare data reaches the sheet only in compare mode; otherwise both parameters are
            // null.
            __builder2.AddComponentParameter(61, "Vergleichskoepfe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<string>>(_auswahl.Vergleich ? _vergleichskoepfe : null));
            __builder2.AddComponentParameter(62, "Vergleichszeilen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Vergleichszeile>>(_auswahl.Vergleich ? _vergleichszeilen : null));
            __builder2.AddComponentParameter(63, "VergleichZurueck", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(BeiVergleichZurueck))));
            __builder2.AddComponentParameter(64, "Kosten", KostenInhalt);
            // Read-only whenever the dialog is read-only or a delivered row is loaded; in that
            // case the sheet also gets plain display lists for key data and costs, otherwise null.
            __builder2.AddComponentParameter(65, "Lesemodus", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(NurLesen || Auslieferungssatz));
            __builder2.AddComponentParameter(66, "KenndatenWerte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Stammblattwert>>(NurLesen || Auslieferungssatz ? Lesewerte(_kenndaten) : null));
            __builder2.AddComponentParameter(67, "KostenWerte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Stammblattwert>>(NurLesen || Auslieferungssatz ? Lesewerte(_kosten) : null));
            __builder2.AddAttribute(68, "Kenndaten", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<Katalogfelder>(69);
                __builder3.AddComponentParameter(70, "Felder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<BrowserFeldwert>>(_kenndaten));
                __builder3.AddComponentParameter(71, "NurLesen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(NurLesen || Auslieferungssatz));
                __builder3.AddComponentParameter(72, "Geaendert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(BeiFeldAenderung))));
                __builder3.AddComponentParameter(73, "FehlerZustand", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<(string Feldname, bool Fehlerhaft)>>(EventCallback.Factory.Create<(string Feldname, bool Fehlerhaft)>(this, new Action<(string Feldname, bool Fehlerhaft)>(BeiFehlerZustand))));
                __builder3.CloseComponent();
            }));
            __builder2.AddAttribute(74, "AlleDaten", (RenderFragment)((__builder3) => {
                // The all-data pane has content only when an Uebersicht delegate was given.
                if (Uebersicht != null)
                {
                    __builder3.OpenComponent<Parameteruebersicht>(75);
                    __builder3.AddComponentParameter(76, "Zeilen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<Parameterwert>>(_uebersicht));
                    __builder3.AddComponentParameter(77, "Beschriftung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TextAlleDaten));
                    __builder3.CloseComponent();
                }
            }));
            __builder2.AddAttribute(78, "Nachsatz", (RenderFragment)((__builder3) => {
                __builder3.OpenElement(79, "div");
                __builder3.AddAttribute(80, "class", "epos-berechnungshilfe");
                if (!string.IsNullOrEmpty(Profil.GrundlagenSchluessel))
                {
                    __builder3.OpenComponent<InfoKnopf>(81);
                    __builder3.AddComponentParameter(82, "Schluessel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.GrundlagenSchluessel));
                    __builder3.AddComponentParameter(83, "StandardKurztext", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.HILFE_GRUNDLAGEN_KNOPF));
                    __builder3.AddComponentParameter(84, "MitAssistent", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                    __builder3.CloseComponent();
                }
                __builder3.OpenComponent<InfoKnopf>(85);
                __builder3.AddComponentParameter(86, "Schluessel", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.BerechnungsSchluessel));
                __builder3.AddComponentParameter(87, "StandardKurztext", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.BerechnungsKurztext));
                __builder3.AddComponentParameter(88, "MitAssistent", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(89, "\r\n\r\n    ");
        __builder.OpenElement(90, "div");
        __builder.AddAttribute(91, "class", "epos-leiste");
        // Save and discard appear only when the profile has a save path.
        if (Profil.HatSpeicherweg)
        {
            // aria-disabled is used instead of disabled, so the click still reaches BeiSpeichern,
            // which reports MeldungSpeichernGesperrt.
            if (SpeichernWeichGesperrt)
            {
                __builder.OpenElement(92, "button");
                __builder.AddAttribute(93, "type", "button");
                __builder.AddAttribute(94, "class", "epos-knopf");
                __builder.AddAttribute(95, "aria-disabled", "true");
                __builder.AddAttribute(96, "title", MeldungSpeichernGesperrt);
                __builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BeiSpeichern)));
                __builder.AddContent(98, BtnSpeichernText);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(99, "button");
                __builder.AddAttribute(100, "type", "button");
                __builder.AddAttribute(101, "class", "epos-knopf");
                __builder.AddAttribute(102, "disabled", !SpeichernErlaubt);
                __builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BeiSpeichern)));
                __builder.AddContent(104, BtnSpeichernText);
                __builder.CloseElement();
            }
            __builder.OpenElement(105, "button");
            __builder.AddAttribute(106, "type", "button");
            __builder.AddAttribute(107, "class", "epos-knopf");
            __builder.AddAttribute(108, "disabled", !VerwerfenErlaubt);
            __builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BeiVerwerfen)));
            __builder.AddContent(110, BtnVerwerfenText);
            __builder.CloseElement();
        }
        __builder.OpenElement(111, "span");
        // Adds the error modifier only while _statusFehler is set, which happens only after a
        // rejected save.
        __builder.AddAttribute(112, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
        __builder.AddAttribute(113, "role", "status");
        __builder.AddContent(114, _status);
        __builder.CloseElement();
        __builder.AddMarkupContent(115, "\r\n        ");
        __builder.OpenElement(116, "button");
        __builder.AddAttribute(117, "type", "button");
        __builder.AddAttribute(118, "class", "epos-knopf");
        __builder.AddAttribute(119, "disabled", NurLesen);
        __builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(BeiNeu)));
        __builder.AddContent(121, BtnNeuText);
        __builder.CloseElement();
        // The import button exists only when an ImportGaben delegate was given.
        if (Wege.ImportGaben != null)
        {
            __builder.OpenElement(122, "button");
            __builder.AddAttribute(123, "type", "button");
            __builder.AddAttribute(124, "class", "epos-knopf epos-importknopf");
            __builder.AddAttribute(125, "disabled", NurLesen);
            __builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(ImportOeffnen)));
            __builder.AddContent(127, BtnImportText);
            __builder.CloseElement();
        }
        __builder.OpenElement(128, "button");
        __builder.AddAttribute(129, "type", "button");
        __builder.AddAttribute(130, "class", "epos-knopf epos-knopf--primaer");
        __builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(BeiBeenden)));
        __builder.AddContent(132, BtnBeendenText);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(133, "\r\n\r\n    ");
        __builder.OpenComponent<Rueckfrage>(134);
        __builder.AddComponentParameter(135, "Offen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_loeschfrage));
        __builder.AddComponentParameter(136, "TitelText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TitelLoeschen));
        __builder.AddComponentParameter(137, "Frage", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_loeschtext));
        __builder.AddComponentParameter(138, "JaText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
        __builder.AddComponentParameter(139, "NeinText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
        __builder.AddComponentParameter(140, "Beantwortet", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool?>>(EventCallback.Factory.Create<bool?>(this, new Action<bool?>(BeiLoeschAntwort))));
        __builder.CloseComponent();
        __builder.AddMarkupContent(141, "\r\n    ");
        // The lock question starts with No preselected.
        __builder.OpenComponent<Rueckfrage>(142);
        __builder.AddComponentParameter(143, "Offen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_schloss.FrageOffen));
        __builder.AddComponentParameter(144, "TitelText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_schloss.Titel));
        __builder.AddComponentParameter(145, "Frage", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_schloss.Frage));
        __builder.AddComponentParameter(146, "VorgabeNein", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddComponentParameter(147, "JaText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
        __builder.AddComponentParameter(148, "NeinText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
        __builder.AddComponentParameter(149, "Beantwortet", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool?>>(EventCallback.Factory.Create<bool?>(this, new Action<bool?>(BeiSchlossAntwort))));
        __builder.CloseComponent();
        __builder.AddMarkupContent(150, "\r\n\r\n    ");
        // Closing this overlay only clears the flag; no duplicate is made.
        __builder.OpenComponent<Ueberlagerung>(151);
        __builder.AddComponentParameter(152, "Offen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_duplizierfrage));
        __builder.AddComponentParameter(153, "Titel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnDuplizierenText));
        __builder.AddComponentParameter(154, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(() =>
        {
            _duplizierfrage = false;
        }))));
        // The name dialog is built only while the question is open, so it is created anew for each
        // duplicate question.
        __builder.AddAttribute(155, "KindInhalt", (RenderFragment)((__builder2) => {
            if (_duplizierfrage)
            {
                __builder2.OpenComponent<NamensDialog>(156);
                __builder2.AddComponentParameter(157, "TitelText", "");
                __builder2.AddComponentParameter(158, "FrageText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.SpalteName));
                __builder2.AddComponentParameter(159, "Vorbelegung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_kopievorschlag));
                __builder2.AddComponentParameter(160, "MeldungLeer", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(MeldungNameFehlt));
                // NameBelegt returns null for a free name and a message otherwise.
                __builder2.AddComponentParameter(161, "Pruefung", new Func<string, string>(NameBelegt));
                __builder2.AddComponentParameter(162, "OkText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(OkText));
                __builder2.AddComponentParameter(163, "AbbrechenText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AbbrechenText));
                __builder2.AddComponentParameter(164, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, new Action<string>(BeiDuplizierName))));
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(165, "\r\n\r\n    ");
        // The new-name dialog has no check of its own; BeiNamensfrage checks the name after the
        // dialog closes.
        __builder.OpenComponent<Ueberlagerung>(166);
        __builder.AddComponentParameter(167, "Offen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_namensfrage));
        __builder.AddComponentParameter(168, "Titel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnNeuText));
        __builder.AddComponentParameter(169, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(()=>{_namensfrage = false;
        }))));
        __builder.AddAttribute(170, "KindInhalt", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<NamensDialog>(171);
            __builder2.AddComponentParameter(172, "TitelText", "");
            __builder2.AddComponentParameter(173, "FrageText", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Profil.SpalteName));
            __builder2.AddComponentParameter(174, "MeldungLeer", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(MeldungNameFehlt));
            __builder2.AddComponentParameter(175, "OkText", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(OkText));
            __builder2.AddComponentParameter(176, "AbbrechenText", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AbbrechenText));
            __builder2.AddComponentParameter(177, "Geschlossen", 
Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, new Action<string>(BeiNamensfrage))));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(178, "\r\n\r\n    ");
        __builder.OpenComponent<Ueberlagerung>(179);
        __builder.AddComponentParameter(180, "Offen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_editorOffen));
        __builder.AddComponentParameter(181, "Titel", "");
        // The editor overlay cannot be closed by the user; it closes only when the editor calls
        // EditorFertig.
        __builder.AddComponentParameter(182, "Schliessbar", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
        __builder.AddAttribute(183, "KindInhalt", (RenderFragment)((__builder2) => {
            if (_editorOffen && EditorInhalt != null)
            {
                __builder2.AddContent(184, EditorInhalt(_editorGaben));
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(185, "\r\n\r\n    ");
        __builder.OpenComponent<ImportUeberlagerung>(186);
        __builder.AddComponentParameter(187, "KatalogGaben", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<string, object>>(_importGaben));
        // ImportFertig receives whether the import wrote anything.
        __builder.AddComponentParameter(188, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(EventCallback.Factory.Create<bool>(this, new Action<bool>(ImportFertig))));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>
    /// Compare always comes first and needs at least two rows. Duplicate is added only with a
    /// Duplizieren delegate and allows at most one row. Lock is added when _schloss offers an
    /// action. Delete comes last, with LoeschSperrgrund as its lock reason.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var handlungen = new List<Auswahlhandlung>(3)
        {
            new Auswahlhandlung(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2,
                ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich
            }
        };
        if (Wege.Duplizieren != null)
        {
            handlungen.Add(new Auswahlhandlung(BtnDuplizierenText, _duplizieren)
            {
                Hoechstens = 1,
                ZahlGrund = Resource.ADM_AW_DUPLIZIEREN_GRUND,
                Aus = NurLesen
            });
        }
        var schloss = _schloss.Handlung(Wege.Schloss, _schlossHandlung, SchlossZiele, NurLesen);
        if (schloss != null) handlungen.Add(schloss);
        handlungen.Add(new Auswahlhandlung(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund, Aus = NurLesen });
        return handlungen;
    }

    /// <summary>
    /// A reason appears only when every target is protected. With targets A (protected) and B it
    /// stays empty, because B can be deleted; BeiLoeschen then deletes B and names A as staying.
    /// </summary>
    private string LoeschSperrgrund
    {
        get
        {
            var ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0) return "";
            foreach (var ziel in ziele)
            {
                if (!_geschuetzt.Contains(ziel)) return "";
            }
            return Resource.ADM_AW_LOESCHEN_GESPERRT;
        }
    }

    /// <summary>
    /// Returns a default callback while the sheet is open, so the action bar cannot open it a
    /// second time.
    /// </summary>
    private EventCallback BlattOeffnenWeg => !_auswahl.BlattOffen ? _blattOeffnen : default;

    /// <summary>
    /// Subtitle from the filter profile and focused row, plus a delivered or own-record label.
    /// </summary>
    private string Unterzeile =>
        Stammblattkopf.Unterzeile(Profil.Filterprofil, _fokuszeile,
            _auslieferung ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ);

    /// <summary>
    /// Up to three key figures from the focused row.
    /// </summary>
    private IReadOnlyList<Stammblattkennzahl> Kennzahlen => Stammblattkopf.Kennzahlen(Profil.Filterprofil, _fokuszeile, 3);

    private static string TextAlleDaten => Resource.ADM_SB_ALLE_DATEN;

    /// <summary>
    /// Counts fields whose value is missing from the snapshot or differs from it, then takes the
    /// larger of that count and the number of invalid fields. Two changed fields and three invalid
    /// ones give 3 and the plural text; a count of 1 uses the singular text; 0 gives an empty hint
    /// even when _geaendert is set.
    /// </summary>
    private string Aenderungshinweis
    {
        get
        {
            if (!_geaendert) return "";
            var anzahl = 0;
            foreach (var feld in _felder)
            {
                if (!_geladen.TryGetValue(feld.Schluessel, out var geladen) || geladen != feld.Wert) anzahl++;
            }
            anzahl = Math.Max(anzahl, _fehlerhaft.Count);
            if (anzahl == 0) return "";
            return anzahl != 1
                ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_SB_GEAENDERT, anzahl)
                : Resource.ADM_SB_GEAENDERT_EINS;
        }
    }

    /// <summary>
    /// Stores the ticked names and rebuilds or drops the compare rows to match compare mode.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
    }

    /// <summary>
    /// Clears the selection and drops the compare rows.
    /// </summary>
    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// VergleichUmschalten returns whether compare mode is now on; only then are the rows built.
    /// </summary>
    private void BeiVergleichen()
    {
        if (_auswahl.VergleichUmschalten()) VergleichBauen(); else _vergleichszeilen = null;
    }

    /// <summary>
    /// Leaves compare mode and drops the compare rows.
    /// </summary>
    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Without a Detail delegate, the compare is built from the list rows' columns, and names not
    /// found in _zeilen are skipped. With Detail, each record is loaded; a failed load is written
    /// to _satzFehler and counts as an empty record. Each record gets an extra origin row.
    /// </summary>
    private void VergleichBauen()
    {
        var namen = _auswahl.Gewaehlte;
        _vergleichskoepfe = namen;
        if (Wege.Detail == null)
        {
            var spalten = new List<Katalogfilterzeile>();
            foreach (var name in namen)
            {
                var zeile = _zeilen.FirstOrDefault(x => x.Schluessel == name);
                if (zeile != null) spalten.Add(zeile);
            }
            _vergleichszeilen = Vergleichsbau.AusSpalten(Profil.Filterprofil, spalten);
            return;
        }

        var saetze = new List<IReadOnlyList<Vergleichsfeld>>(namen.Count);
        foreach (var name in namen)
        {
            var satz = new List<Vergleichsfeld>();
            var felder = Katalogladung.SatzDazu<IReadOnlyList<BrowserFeldwert>>(() => Wege.Detail(name), name, ref _satzFehler)
                ?? Array.Empty<BrowserFeldwert>();
            foreach (var feld in felder)
            {
                // BEZEICHNER is left out because the names already serve as column heads.
                if (feld.Schluessel != "BEZEICHNER")
                    satz.Add(new Vergleichsfeld(feld.Schluessel, Feldbeschriftung(feld), Feldanzeige(feld)));
            }
            // Origin comes from _geschuetzt, not from the loaded fields.
            satz.Add(new Vergleichsfeld(HERKUNFT, Resource.ADM_VG_HERKUNFT,
                _geschuetzt.Contains(name) ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ));
            saetze.Add(satz);
        }
        _vergleichszeilen = Vergleichsbau.AusFeldern(saetze);
    }

    /// <summary>
    /// The read-only view shows switches as the resource Yes/No texts, whereas Feldanzeige uses the
    /// JaText and NeinText parameters.
    /// </summary>
    private static IReadOnlyList<Stammblattwert> Lesewerte(IEnumerable<BrowserFeldwert> felder) =>
        felder.Select(f => new Stammblattwert(
            f.Bezeichnung,
            f.Art == BrowserFeldArt.Schalter
                ? (f.Schalterwert ? Resource.ALLG_BTN_JA : Resource.ALLG_BTN_NEIN)
                : f.Anzeigetext,
            f.Einheit)).ToList();

    /// <summary>
    /// Returns null when the row has no cost fields, so the sheet shows no cost section.
    /// </summary>
    private RenderFragment KostenInhalt
    {
        get
        {
            if (_kosten.Count == 0) return null;
            return (__builder2) => {
                __builder2.OpenComponent<Katalogfelder>(189);
                __builder2.AddComponentParameter(190, "Felder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<BrowserFeldwert>>(_kosten));
                __builder2.AddComponentParameter(191, "NurLesen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(NurLesen || Auslieferungssatz));
                __builder2.AddComponentParameter(192, "Geaendert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, new Action(BeiFeldAenderung))));
                __builder2.AddComponentParameter(193, "FehlerZustand", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<(string Feldname, bool Fehlerhaft)>>(EventCallback.Factory.Create<(string Feldname, bool Fehlerhaft)>(this, new Action<(string Feldname, bool Fehlerhaft)>(BeiFehlerZustand))));
                __builder2.CloseComponent();
            };
        }
    }

    /// <summary>
    /// A field named Leistung with unit kW is labelled "Leistung [kW]"; without a unit, only the
    /// name is shown.
    /// </summary>
    private static string Feldbeschriftung(BrowserFeldwert f) =>
        f.Einheit.Length <= 0 ? f.Feldname : f.Feldname + " [" + f.Einheit + "]";

    private string Feldanzeige(BrowserFeldwert f)
    {
        // Switch fields show JaText or NeinText; all others show their display text.
        if (f.Art != BrowserFeldArt.Schalter) return f.Anzeigetext;
        return f.Schalterwert ? JaText : NeinText;
    }

    /// <summary>
    /// Looks the profile up again only when none is supplied and the Art has changed. The lock text
    /// depends on whether duplicating is possible in this dialog.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ProfilVorgabe == null && (_profil == null || _profil.Art != Art))
        {
            _profil = KatalogBrowserProfil.Finde(Art, null);
        }
        Filtertexte.SpalteWahl = SpalteWahlText;
        Filtertexte.Schloss = Wege.Duplizieren != null && !NurLesen ? Resource.ADM_SCHLOSS_DUPLIZIEREN : Resource.ADM_SCHLOSS;
    }

    /// <summary>
    /// The callbacks are created first because Handlungen and the sheet use them on the first
    /// render. The profile must be set before the filter state and ListeAufbauen read
    /// Profil.Filterprofil. The AI registration comes last so that it sees the loaded rows.
    /// </summary>
    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
        if (ProfilVorgabe == null)
        {
            _profil = KatalogBrowserProfil.Finde(Art, null);
        }
        // A supplied filter state wins; otherwise the registry's state for this filter type is
        // used.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Filterprofil.Art);
        // Loads the rows; because _gewaehlt is still empty, this also selects the first row and
        // loads its fields.
        ListeAufbauen();
        _kiMaske = KiMaskenanmeldung.Fuer(KiMaskennamen.KatalogBrowser(Profil.Art), () => KiSicht(), KiHaken());
    }

    /// <summary>
    /// The delegates capture this component, so they read the current _gewaehlt, _zeilen and fields
    /// at the moment of each call.
    /// </summary>
    private KatalogBrowserKiSicht KiSicht() => _kiSicht ??= new KatalogBrowserKiSicht
    {
        Feldsuche = Feld,
        Gesetzt = BeiFeldAenderung,
        SatzLesen = () => _gewaehlt,
        SatzSetzen = KiSatzWaehlen,
        SatzEintraege = () => KiMaskenanmeldung.Eintraege(_zeilen, z => z.Bezeichner, z => z.Bezeichner)
    };

    /// <summary>
    /// Returns null when the row was switched or was already selected, and returns the
    /// unsaved-changes message when edits block the switch.
    /// </summary>
    private string KiSatzWaehlen(string bezeichner)
    {
        var neu = bezeichner ?? "";
        if (neu == _gewaehlt) return null;
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return MeldungUngespeichert;
        }

        BeiZeile(neu);
        return null;
    }

    /// <summary>
    /// Auffrischen goes through InvokeAsync so that StateHasChanged runs on the renderer's
    /// dispatcher. Pruefen returns an empty string when the inputs are valid and the banner text
    /// otherwise.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => NurLesen || Auslieferungssatz,
        Schreibschutzgrund = () => NurLesen ? Resource.KI_DLG_KBROW_NURLESEN : MeldungSpeichernGesperrt,
        Pruefen = () => EingabenPruefen() ? "" : _meldung,
        Speichern = () => Task.FromResult(KiSpeichern())
    };

    /// <summary>
    /// The checks run in a fixed order: missing save path, read-only, no row, delivered row, no
    /// edits, then invalid input, each rejected with its own text. Only then is Schreiben called;
    /// on success the status text is returned as the result.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        if (!Profil.HatSpeicherweg || Wege.Speichern == null)
            return KiErgebnis.Abgelehnt(
                Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Profil.Titel));
        if (NurLesen) return KiErgebnis.Abgelehnt(Resource.KI_DLG_KBROW_NURLESEN);
        if (_gewaehlt.Length == 0) return KiErgebnis.Abgelehnt(
                Resource.KI_DLG_ADMIN_OHNE_SATZ.Replace("{0}", Profil.Titel));
        if (_auslieferung) return KiErgebnis.Abgelehnt(MeldungSpeichernGesperrt);
        if (!_geaendert) return KiErgebnis.Abgelehnt(
                Resource.KI_DLG_ADMIN_OHNE_AENDERUNG.Replace("{0}", Profil.Titel));
        if (!EingabenPruefen()) return KiErgebnis.Abgelehnt(_meldung);
        return Schreiben()
                ? KiErgebnis.Ok(_status, null, 1)
                : KiErgebnis.Fehlgeschlagen(_meldung);
    }

    /// <summary>
    /// Releases the AI registration; the ?. covers disposal before OnInitialized has run.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focuses only on the first render, and only once for the component's lifetime.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // true is the preventScroll argument, so focusing does not scroll the page.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Reads the rows, rebuilds the protected set and reconciles the selection with the existing
    /// keys. When the loaded row still exists, only _fokuszeile is refreshed and the fields are not
    /// reloaded. Callers that need fresh fields call DetailLaden afterwards, as BeiSchlossAntwort
    /// and BeiDuplizierName do.
    /// </summary>
    private void ListeAufbauen()
    {
        _zeilen = Katalogladung.Lesen<Katalogfilterzeile>(Wege.Katalogzeilen, Profil.Titel, out _listeFehler);
        _geschuetzt = _zeilen.Where(z => z.Geschuetzt).Select(z => z.Bezeichner).ToHashSet(StringComparer.Ordinal);
        // Drops selected keys that no longer exist before the compare is rebuilt.
        _auswahl.Abgleichen(_zeilen.Select(z => z.Schluessel));
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
        if (_gewaehlt.Length > 0 && _zeilen.Any(z => z.Bezeichner == _gewaehlt))
        {
            _fokuszeile = _zeilen.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        }
        else
        {
            // Falls back to the first row, or to no row when the list is empty, and loads its
            // fields.
            _gewaehlt = _zeilen.Count > 0 ? _zeilen[0].Bezeichner : "";
            DetailLaden();
        }
    }

    /// <summary>
    /// Resets the edit state, finds the focused row, and sets the delivered flag from it. It clears
    /// the record error before both loads, so either load can report a failure. Uebersicht is
    /// called even for an empty name, while the fields stay empty in that case.
    /// </summary>
    private void DetailLaden()
    {
        _fehlerhaft.Clear();
        _geaendert = false;
        _fokuszeile = _gewaehlt.Length > 0
            ? _zeilen.FirstOrDefault(z => z.Bezeichner == _gewaehlt)
            : null;
        _auslieferung = _fokuszeile?.Geschuetzt ?? false;
        _satzFehler = "";
        _uebersicht = Katalogladung.SatzDazu<IReadOnlyList<Parameterwert>>(() => Uebersicht?.Invoke(_gewaehlt), _gewaehlt, ref _satzFehler)
            ?? Array.Empty<Parameterwert>();
        _felder = _gewaehlt.Length == 0
            ? new List<BrowserFeldwert>()
            : (Katalogladung.SatzDazu<IReadOnlyList<BrowserFeldwert>>(() => Wege.Detail?.Invoke(_gewaehlt), _gewaehlt, ref _satzFehler)
                ?? Array.Empty<BrowserFeldwert>()).ToList();
        _kenndaten = _felder.Where(f => !KatalogBrowserProfil.IstKostenfeld(f.Schluessel)).ToList();
        _kosten = _felder.Where(f => KatalogBrowserProfil.IstKostenfeld(f.Schluessel)).ToList();
        // A new snapshot dictionary is built each time, so no keys from the previous row remain.
        _geladen = new(StringComparer.Ordinal);
        foreach (var feld in _felder) _geladen[feld.Schluessel] = feld.Wert;
    }

    // ─────────────────────────────────────────────── Bedienung

    private void BeiZeile(string bezeichner)
    {
        var neu = bezeichner ?? "";
        // Choosing the row that is already loaded does nothing.
        if (neu == _gewaehlt) return;
        // Unsaved edits block the switch; the row stays as it is and the list shows it again.
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }

        // Clears banner and status before loading, so messages about the old row do not carry
        // over.
        _gewaehlt = neu;
        _meldung = "";
        _status = "";
        DetailLaden();
    }

    private void Warnen(string text)
    {
        // A null text becomes empty, which hides the banner.
        _meldung = text ?? "";
        _meldungStufe = WarnStufe.Warnung;
    }

    /// <summary>
    /// Sets the text before the flag, because assigning _status clears _statusFehler.
    /// </summary>
    private void SpeichernAbgelehnt(string grund)
    {
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    /// <summary>
    /// Any field change marks the row as edited, clears messages, and recomputes the combined
    /// efficiency where the profile carries one.
    /// </summary>
    private void BeiFeldAenderung()
    {
        _geaendert = true;
        _meldung = "";
        _status = "";
        SummeNachziehen();
    }

    /// <summary>
    /// Function catalogues and the CHP sheet carry the combined efficiency. It is derived from the
    /// electrical and thermal parts and overwrites whatever the total field held.
    /// </summary>
    private void SummeNachziehen()
    {
        // Other catalogue types return at once.
        if (Profil.Art != KatalogBrowserArt.Funktionskatalog && Profil.Art != KatalogBrowserArt.Bhkw) return;
        var elektrisch = Feld("WIRKUNGSGRAD_EL");
        var thermisch = Feld("WIRKUNGSGRAD_TH");
        var gesamt = Feld("WIRKUNGSGRAD");
        // All three fields must exist; otherwise the total stays unchanged.
        if (elektrisch == null || thermisch == null || gesamt == null) return;
        // Each part is parsed separately, and a part that does not parse counts as missing; with
        // "30" and an empty text, GesamtAnzeige gets 30 and null.
        var el = Zahlen.ZahlParsen(elektrisch.Wert, out var elWert) ? (double?)elWert : null;
        var th = Zahlen.ZahlParsen(thermisch.Wert, out var thWert) ? (double?)thWert : null;
        // When neither part parses, the total keeps its old value.
        if (el == null && th == null) return;
        gesamt.Wert = BhkwWirkungsgrad.GesamtAnzeige(el, th);
    }

    /// <summary>
    /// Returns the first field with the key, or null; the AI view also uses this for its field
    /// search.
    /// </summary>
    private BrowserFeldwert Feld(string schluessel) =>
        _felder.FirstOrDefault(f => f.Schluessel == schluessel);

    private void BeiFehlerZustand((string Feldname, bool Fehlerhaft) meldung)
    {
        // An error report marks the row as edited, which blocks switching rows, while a cleared
        // error leaves _geaendert unchanged.
        if (meldung.Fehlerhaft)
        {
            if (!_fehlerhaft.Contains(meldung.Feldname)) _fehlerhaft.Add(meldung.Feldname);
            _geaendert = true;
        }
        else
        {
            _fehlerhaft.Remove(meldung.Feldname);
        }
    }

    private bool EingabenPruefen()
    {
        // Returns true with no side effect when no field is invalid.
        if (_fehlerhaft.Count == 0) return true;
        _meldung = string.Format(MeldungZahlUngueltig, _fehlerhaft[0]);
        _meldungStufe = WarnStufe.Warnung;
        return false;
    }

    /// <summary>
    /// The soft lock is checked first, so a delivered row always gets a reason. After that, a save
    /// that is not allowed or has no delegate returns silently, and invalid input is rejected with
    /// the field message.
    /// </summary>
    private void BeiSpeichern()
    {
        if (SpeichernWeichGesperrt) { SpeichernAbgelehnt(MeldungSpeichernGesperrt); return; }
        if (!SpeichernErlaubt || Wege.Speichern == null) return;
        if (!EingabenPruefen()) { SpeichernAbgelehnt(_meldung); return; }
        Schreiben();
    }

    /// <summary>
    /// Katalogladung.Schreiben runs the save delegate, and the lambda turns an error text into a
    /// failed result for this name. On failure, the reason goes to banner and status with error
    /// styling. On success, the result message becomes the status, the edit flag is cleared, and
    /// the list is reloaded.
    /// </summary>
    private bool Schreiben()
    {
        var ergebnis = Katalogladung.Schreiben(
            () => Wege.Speichern(_gewaehlt, _felder),
            _gewaehlt,
            g => new KatalogSpeicherErgebnis(false, g, _gewaehlt));
        if (!ergebnis.Ok)
        {
            SpeichernAbgelehnt(ergebnis.Meldung);
            return false;
        }

        _meldung = "";
        _status = ergebnis.Meldung;
        _geaendert = false;
        ListeAufbauen();
        return true;
    }

    /// <summary>
    /// Unsaved edits block a new row; otherwise the name question opens.
    /// </summary>
    private void BeiNeu()
    {
        if (NurLesen) return;
        if (_geaendert) { Warnen(MeldungUngespeichert); return; }
        _meldung = "";
        _namensfrage = true;
    }

    /// <summary>
    /// The single target from the selection becomes the source; NameVergeben keeps the proposal
    /// away from names that are already taken.
    /// </summary>
    private void BeiDuplizieren()
    {
        if (!DuplizierenErlaubt) return;
        if (_geaendert) { Warnen(MeldungUngespeichert); return; }
        _duplizierQuelle = _auswahl.Ziele(_gewaehlt)[0];
        _meldung = "";
        _kopievorschlag = Katalogkopie.Namensvorschlag(_duplizierQuelle, NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>
    /// A name is taken if it is listed, or if the existence check says so without an error. When
    /// the check yields no result, ExistiertGefangen answers true with an error text, which counts
    /// as free here.
    /// </summary>
    private bool NameVergeben(string name) =>
        _zeilen.Any(z => z.Bezeichner == name) || ExistiertGefangen(name, out var fehler) && fehler.Length == 0;

    /// <summary>
    /// Returns null for a free name. A failed existence check returns its error text to the name
    /// dialog, so the dialog reports the failure instead of a taken name.
    /// </summary>
    private string NameBelegt(string name)
    {
        if (_zeilen.Any(z => z.Bezeichner == name)) return MeldungNameBelegt;
        if (!ExistiertGefangen(name, out var fehler)) return null;
        return fehler.Length > 0 ? fehler : MeldungNameBelegt;
    }

    /// <summary>
    /// Without an Existiert delegate, no name counts as existing. The bool is wrapped in a Tuple so
    /// that a missing result can show up as null, which then counts as existing.
    /// </summary>
    private bool ExistiertGefangen(string name, out string fehler)
    {
        fehler = "";
        if (Wege.Existiert == null) return false;
        return Katalogladung.Satz(() => Tuple.Create(Wege.Existiert(name)), name, out fehler)?.Item1 ?? true;
    }

    /// <summary>
    /// A null name means the dialog was cancelled. The source row is looked up by name so that its
    /// Id can be passed to Duplizieren.
    /// </summary>
    private void BeiDuplizierName(string name)
    {
        _duplizierfrage = false;
        if (name == null || Wege.Duplizieren == null) return;
        var zeile = _zeilen.FirstOrDefault(z => z.Bezeichner == _duplizierQuelle);
        if (zeile == null) return;
        // The source name is copied to a local before it is used in the status text.
        var quelle = _duplizierQuelle;
        var ergebnis = Katalogladung.Schreiben(
            () => Wege.Duplizieren(zeile.Id, name),
            name,
            g => new KatalogSpeicherErgebnis(false, g, name));
        if (!ergebnis.Ok) { Warnen(ergebnis.Meldung); return; }
        // After a successful copy, the selection and compare are dropped, the new row is selected,
        // and both list and fields are reloaded.
        _auswahl.Aufheben();
        _vergleichszeilen = null;
        _gewaehlt = ergebnis.Name;
        ListeAufbauen();
        DetailLaden();
        _status = string.Format(MeldungDupliziert, quelle, ergebnis.Name);
    }

    /// <summary>
    /// The lock targets are the selected names resolved to their row objects.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _zeilen);

    private void BeiSchloss()
    {
        if (NurLesen) return;
        // Fragen returns a message when the question cannot be asked, for example because of
        // unsaved edits; otherwise it opens the question, which the Rueckfrage shows through
        // FrageOffen.
        var meldung = _schloss.Fragen(Wege.Schloss, SchlossZiele, _geaendert, null);
        if (meldung != null) { Warnen(meldung); return; }
        _meldung = "";
    }

    private void BeiSchlossAntwort(bool? antwort)
    {
        // Nothing is reloaded unless the toggle was written; an empty error means the user
        // declined.
        var ausgang = _schloss.Beantwortet(antwort, Wege.Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0) Warnen(ausgang.Fehler);
            return;
        }

        ListeAufbauen();
        // Fields are reloaded because the lock state can change the delivered flag of the loaded
        // row.
        if (_gewaehlt.Length > 0) DetailLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    private void BeiNamensfrage(string name)
    {
        // The overlay closes first; a null name means cancel.
        _namensfrage = false;
        if (name == null) return;
        // A taken name or a failed check stops here with a banner, and the editor does not open.
        var belegt = NameBelegt(name);
        if (belegt != null)
        {
            _meldung = belegt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }

        // Opens the external editor for a new row with this name.
        EditorOeffnen(name, true);
    }

    private void BeiVerwerfen()
    {
        // Reloads the loaded row from its source, which throws away edits and error marks.
        if (!VerwerfenErlaubt) return;
        _meldung = "";
        DetailLaden();
    }

    private void EditorOeffnen(string name, bool neu)
    {
        // Does nothing unless both the editor parameters and the editor content were supplied.
        if (EditorGaben == null || EditorInhalt == null) return;
        _editorGaben = EditorGaben(name, neu, EditorFertig);
        _editorOffen = true;
    }

    /// <summary>
    /// A null name keeps the current row and skips reloading its fields, but the list is always
    /// read again. StateHasChanged is called explicitly because the editor invokes this through a
    /// plain delegate, not through an event callback.
    /// </summary>
    private void EditorFertig(string name)
    {
        _editorOffen = false;
        _editorGaben = null;
        if (name != null)
            _gewaehlt = name;
        ListeAufbauen();
        if (name != null) DetailLaden();
        StateHasChanged();
    }

    private void BeiLoeschen()
    {
        if (NurLesen) return;
        var ziele = _auswahl.Ziele(_gewaehlt);
        // With no targets, Ausgewaehlt shows the profile's no-selection message when it has one.
        if (ziele.Count == 0)
        {
            Ausgewaehlt();
            return;
        }
        // Protected rows are split off. With targets A, B and C where B is protected, the question
        // names A and C for deletion and adds that B stays.
        var loeschbar = ziele.Where(z => !_geschuetzt.Contains(z)).ToList();
        var geschuetzt = ziele.Where(z => _geschuetzt.Contains(z)).ToList();
        // If every target is protected, only the lock message appears and no question opens.
        if (loeschbar.Count == 0)
        {
            Warnen(Resource.ADM_AW_LOESCHEN_GESPERRT);
            return;
        }
        _loeschziele = loeschbar;
        _loeschBleiben = geschuetzt.Count;
        var text = loeschbar.Count == 1
            ? string.Format(FrageLoeschen, loeschbar[0])
            : string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_FRAGE_MEHR, loeschbar.Count, string.Join(", ", loeschbar));
        if (geschuetzt.Count > 0)
            text = text + " " + string.Format(CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", geschuetzt));
        _loeschtext = text;
        _loeschfrage = true;
    }

    /// <summary>
    /// Each row is deleted on its own, and a failure does not stop the rest. Identical failure
    /// texts are collected once. Deleting the loaded row clears _gewaehlt, so ListeAufbauen selects
    /// the first remaining row.
    /// </summary>
    private void BeiLoeschAntwort(bool? antwort)
    {
        _loeschfrage = false;
        if (antwort != true || Wege.Loeschen == null) return;
        var geloescht = 0;
        List<string> problemgrund = [];
        foreach (var name in _loeschziele)
        {
            var ergebnis = Katalogladung.Loeschen(
                () => Wege.Loeschen(name),
                name,
                g => new KatalogSpeicherErgebnis(false, g, name));
            if (ergebnis.Ok)
            {
                geloescht++;
                if (name == _gewaehlt) _gewaehlt = "";
            }
            else if (!problemgrund.Contains(ergebnis.Meldung))
            {
                problemgrund.Add(ergebnis.Meldung);
            }
        }

        // Counts protected rows as well. Two deletable rows plus one protected row give 3; when
        // both are deleted, 1 row stays.
        var gesamt = _loeschziele.Count + _loeschBleiben;
        var bleiben = gesamt - geloescht;

        _loeschziele = [];
        if (problemgrund.Count > 0) Warnen(string.Join(" ", problemgrund));
        else _meldung = "";
        // The list is reloaded only when something was actually deleted.
        if (geloescht > 0)
        {
            ListeAufbauen();
        }

        // No status when at most one row was targeted or nothing was deleted. Otherwise the text
        // gives the count deleted, plus the count remaining if any; the example of 2 deleted and 1
        // remaining uses the remaining text.
        _status = gesamt <= 1 || geloescht == 0 ? ""
            : bleiben > 0
                ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, bleiben)
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT, geloescht);
    }

    private Task BeiBeenden()
    {
        // Unsaved edits block closing, and the dialog stays open with a warning.
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return Task.CompletedTask;
        }
        // Reports the loaded row, which may be empty, to the caller.
        return Geschlossen.InvokeAsync(new BrowserErgebnis(true, _gewaehlt));
    }

    private bool Ausgewaehlt()
    {
        // Returns true when a row is loaded; otherwise it shows the profile's message if that is
        // non-empty, and returns false.
        if (_gewaehlt.Length > 0) return true;
        if (Profil.MeldungOhneAuswahl.Length > 0)
        {
            _meldung = Profil.MeldungOhneAuswahl;
            _meldungStufe = WarnStufe.Warnung;
        }
        return false;
    }

    private void ImportOeffnen()
    {
        // No import without an ImportGaben delegate, in read-only mode, or with unsaved edits.
        if (Wege.ImportGaben == null || NurLesen) return;
        if (_geaendert) { Warnen(MeldungUngespeichert); return; }
        _meldung = "";
        // Records the current names so that ImportFertig can find the rows the import added.
        _vorImport = _zeilen
            .Select(z => z.Bezeichner)
            .ToHashSet(StringComparer.Ordinal);

        // A non-null result opens the overlay; a load failure is shown as a banner.
        _importGaben = Katalogladung.Satz(() => Wege.ImportGaben(), Profil.Titel, out var grund);
        if (grund.Length > 0) Warnen(grund);
    }

    private void ImportFertig(bool geschrieben)
    {
        // The overlay closes whether or not the import wrote anything.
        _importGaben = null;
        if (!geschrieben) return;
        ListeAufbauen();
        // New rows are those whose names were absent before the import. When none were added, the
        // current row stays.
        var hinzu = _zeilen.Where(z => !_vorImport.Contains(z.Bezeichner)).ToList();
        if (hinzu.Count == 0) return;
        // The added rows are handed to the selection and the compare rows are dropped. The first
        // added row is then loaded, and the status gives its name or the number of rows added.
        _auswahl.Uebernommen(hinzu.Select(z => z.Schluessel));
        _vergleichszeilen = null;

        _gewaehlt = hinzu[0].Bezeichner;
        DetailLaden();
        _status = hinzu.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_EINGELESEN, hinzu[0].Bezeichner)
            : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_IMPORTIERT, hinzu.Count);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") return Task.CompletedTask;
        // Escape is ignored while any overlay or question is open, leaving those to handle the key
        // themselves.
        if (_editorOffen || _namensfrage || _duplizierfrage || _loeschfrage || _schloss.FrageOffen || _importGaben != null)
            return Task.CompletedTask;
        // With the sheet open, Escape returns to the list; otherwise it tries to close the dialog,
        // which BeiBeenden refuses while edits are unsaved.
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }
        return BeiBeenden();
    }
}
