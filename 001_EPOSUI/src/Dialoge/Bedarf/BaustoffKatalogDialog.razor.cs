/*
 * Administers a catalog of building materials as a Blazor component whose markup is built by hand
 * in BuildRenderTree: a filtered name list, a record sheet for the selected row, a bottom bar, and
 * overlays for New, Duplicate, Delete and Lock. All data comes and goes through delegate
 * parameters. After every successful write, ListeLaden reloads the list and reselects a row
 * through SatzWaehlen, which rereads the stored record (_daten) and copies it into the working
 * record (_arbeit). Field edits go through Feld into _arbeit, and Nachziehen compares the two to
 * set _geaendert. While that flag is set, a row change, New, Delete, Duplicate and closing are
 * refused. OnInitialized creates the action callbacks, loads the list and registers the KI mask,
 * which Dispose releases.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Baustoffkatalog der Administration: links die Namensliste, je Satz ein Stammblatt mit Name, Unterzeile
/// und Kenndatenfeldern, unten die Leiste mit Speichern, Verwerfen, Neu und Beenden. Die Auswahlleiste bietet
/// Vergleichen, Duplizieren, Schloss und Löschen für die markierten Zeilen an.
/// </summary>
public class BaustoffKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>Der Katalog — Speichern und Löschen arbeiten mit der Nummer je Zeile.</summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }

    /// <summary>Anzeigeprofil des Katalogs; ohne Vorgabe das Baustoffprofil.</summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Ermittelt den Datensatz zur Nummer — ohne ihn bleibt die Kenndatenfläche leer.</summary>
    [Parameter] public Func<int, BaustoffDaten>? Lies { get; set; }

    /// <summary>Die Pflichtfeldprüfung; ein leeres Ergebnis heißt fehlerfrei.</summary>
    [Parameter] public Func<BaustoffDaten, string>? Pruefen { get; set; }

    /// <summary>Schreibt den Satz und meldet die vergebene Nummer zurück — ohne ihn fehlen Speichern, Verwerfen und Neu.</summary>
    [Parameter] public Func<BaustoffDaten, BaustoffSpeicherErgebnis>? Speichern { get; set; }

    /// <summary>Löscht einen Satz.</summary>
    [Parameter] public Func<int, BaustoffSpeicherErgebnis>? Loeschen { get; set; }

    /// <summary>
    /// Legt eine Kopie unter neuem Namen an und meldet deren Nummer zurück. Ohne ihn bietet die
    /// Auswahlleiste kein Duplizieren an.
    /// </summary>
    [Parameter] public Func<int, string, BaustoffSpeicherErgebnis>? Duplizieren { get; set; }

    /// <summary>Der Weg des Schloss-Umschaltens für die markierten Zeilen.</summary>
    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>Je Satz (Nummer) die Zahl seiner Verwendungen.</summary>
    [Parameter] public Func<IReadOnlyDictionary<int, int>>? Verwendung { get; set; }
    /// <summary>
    /// Raised with true by Schliessen, and only when no unsaved edits remain; nothing else in this
    /// component invokes it.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Die Beschriftungen des Dialogs.</summary>
    [Parameter] public BaustoffKatalogTexte Texte { get; set; } = new();

    /// <summary>Die Texte der Namensliste.</summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>
    /// Besides being the heading, an empty title hides both the h1 and the close cross, and the
    /// title is handed to Katalogladung as the label for list load errors.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = Resource.BST_TITEL;

    /// <summary>Der Begriff der Hilfe zu diesem Dialog.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "BaustoffKatalog.btn_Help";

    /// <summary>
    /// Entry id of the extra group entry for a group value that is not one of the fixed groups;
    /// fixed groups use 1-based ids, so the negative value cannot collide with them.
    /// </summary>
    private const int FREIE_GRUPPE = -1;

    /// <summary>
    /// Captured reference to the root div; it is focused once after the first render so that the
    /// onkeydown handler receives Escape without a click first.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Created at the end of OnInitialized and released in Dispose; it stays null if initialization
    /// never reaches that point.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>
    /// Guards the one-time focus in OnAfterRenderAsync in addition to the firstRender flag.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Rows from the last ListeLaden, replaced as a whole each time; every key lookup goes through
    /// ZeileZu over this list.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();

    /// <summary>
    /// Replaced in OnInitialized by the caller's preset or the remembered state; the list component
    /// and the manufacturer-neutral switch work on this same object.
    /// </summary>
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Schluessel of the selected row, or "" when none; it is compared with row keys, not with the
    /// numeric record Id.
    /// </summary>
    private string _gewaehlt = "";
    /// <summary>
    /// Usage count per record Id; an Id missing here counts as 0 in Schichten, and only records
    /// with 0 uses can be deleted.
    /// </summary>
    private IReadOnlyDictionary<int, int> _verwendung = new Dictionary<int, int>();

    /// <summary>Der Filterstand des Aufrufers; ohne Vorgabe der gemerkte Stand des Profils.</summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Gespeicherter Satz des gewählten Eintrags und bearbeitete Fassung.</summary>
    private BaustoffDaten _daten = new();
    /// <summary>
    /// The editable copy, made by Zuruecksetzen from _daten; Feld writes into it and BeiSpeichern
    /// sends it to the Speichern delegate.
    /// </summary>
    private BaustoffDaten _arbeit = new();

    /// <summary>
    /// A separate record for the New overlay. Edits to it clear _neuMeldung and never touch
    /// _geaendert, so the selected record's state is unaffected.
    /// </summary>
    private BaustoffDaten _neu = new();
    /// <summary>
    /// Error text shown inside the New overlay; it is cleared by any field edit there and when the
    /// overlay closes.
    /// </summary>
    private string _neuMeldung = "";
    /// <summary>
    /// The suggested copy name, used to prefill the name question opened by BeiDuplizieren.
    /// </summary>
    private string _kopievorschlag = "";
    /// <summary>
    /// Key of the row being duplicated; it is kept until the name question answers and is looked up
    /// again then, because the list may have changed in between.
    /// </summary>
    private string _duplizierQuelle = "";
    /// <summary>
    /// Question text built by BeiLoeschen from the deletable names plus sentences about the rows
    /// that stay.
    /// </summary>
    private string _loeschfrageText = "";
    /// <summary>
    /// Keys judged deletable when the question was asked; BeiLoeschfrage deletes exactly these and
    /// then empties the list.
    /// </summary>
    private List<string> _loeschziele = new();
    /// <summary>
    /// Number of targets that were protected or still in use when the question was asked;
    /// BeiLoeschfrage adds it to the target count for the status text.
    /// </summary>
    private int _loeschBleiben;

    /// <summary>Markierung, Vergleich und Stammblatt-Ansicht der Liste.</summary>
    private readonly Zeilenauswahl _auswahl = new();

    /// <summary>
    /// Column headings of the comparison, one per marked row in marking order, using the row name
    /// or the key if the row is gone.
    /// </summary>
    private IReadOnlyList<string> _vergleichskoepfe = Array.Empty<string>();
    /// <summary>
    /// Built by VergleichBauen while a comparison is active and reset whenever the comparison ends;
    /// the sheet receives it only while _auswahl.Vergleich is true.
    /// </summary>
    private IReadOnlyList<Vergleichszeile> _vergleichszeilen = null!;
    /// <summary>
    /// Text of the general warning banner; empty means no banner.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Load error of the list, or else of the usage counts; it feeds the KI lock checks and its own
    /// banner.
    /// </summary>
    private string _listeFehler = "";
    /// <summary>
    /// Load error of the selected record (or of a compared record); while it is non-empty,
    /// BeiSpeichern refuses to save.
    /// </summary>
    private string _satzFehler = "";
    private string _statusText = "";
    /// <summary>
    /// Makes the status line render with the error class; only SpeichernAbgelehnt sets it.
    /// </summary>
    private bool _statusFehler;

    /// <summary>
    /// Every assignment through this setter clears the error flag, so code that reports an error
    /// must set _statusFehler after assigning the text.
    /// </summary>
    private string _status
    {
        get => _statusText;
        set { _statusText = value; _statusFehler = false; }
    }
    /// <summary>
    /// Holds the lock question state between BeiSchloss, which opens it, and BeiSchlossAntwort,
    /// which reads the answer.
    /// </summary>
    private readonly Schlossumschaltung _schloss = new();

    // Die Handlungen der Auswahlleiste, einmal beim Start erzeugt.
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    /// <summary>
    /// Passed to the selection bar only while the sheet is closed (see BlattOeffnenWeg); the close
    /// callback below goes to the sheet's back-to-list link.
    /// </summary>
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;

    /// <summary>Die Namen des Katalogs.</summary>
    public IReadOnlyList<string> Namensliste => _katalog.Select(z => z.Bezeichner).ToList();

    /// <summary>Der Schlüssel des gewählten Baustoffs.</summary>
    public string Gewaehlt => _gewaehlt;

    /// <summary>Der bearbeitete Baustoff — die Kenndatenfläche liest ihn aus.</summary>
    public BaustoffDaten Arbeitsstand => _arbeit;

    /// <summary>
    /// The current warning banner text, empty when none is shown.
    /// </summary>
    public string Meldung => _meldung;

    /// <summary>Die Statuszeile der Leiste — sie sagt, was zuletzt geschah.</summary>
    public string Status => _status;

    /// <summary>True, wenn die Kenndatenfläche geändert ist.</summary>
    public bool Geaendert => _geaendert;
    /// <summary>
    /// Set only by Nachziehen and cleared by Zuruecksetzen; it drives the enabled state of Save and
    /// Discard and blocks every action that would leave the record.
    /// </summary>
    private bool _geaendert;

    /// <summary>True, wenn der Satz als Auslieferung gesperrt ist.</summary>
    public bool Auslieferung => _auslieferung;
    /// <summary>
    /// True when the row is flagged protected or the loaded record itself is marked as delivery;
    /// Feld then ignores edits to _arbeit and saving is refused.
    /// </summary>
    private bool _auslieferung;

    /// <summary>True, wenn die Neu-Überlagerung offen ist.</summary>
    public bool NeuOffen => _neuOffen;
    /// <summary>
    /// Opened by BeiNeu and closed by NeuSchliessen, both on cancel and after a successful create.
    /// </summary>
    private bool _neuOffen;

    /// <summary>True, wenn die Löschrückfrage offen ist.</summary>
    public bool Loeschfrage => _loeschfrage;
    /// <summary>
    /// Set by BeiLoeschen once at least one target is deletable; cleared at the start of
    /// BeiLoeschfrage whatever the answer.
    /// </summary>
    private bool _loeschfrage;

    /// <summary>True, wenn die Namenseingabe zum Duplizieren offen ist.</summary>
    public bool Duplizierfrage => _duplizierfrage;
    /// <summary>
    /// Set by BeiDuplizieren for exactly one target; cleared by the overlay's close callback or by
    /// BeiDuplizierName.
    /// </summary>
    private bool _duplizierfrage;

    /// <summary>True, wenn die Schloss-Rückfrage offen ist.</summary>
    public bool Schlossfrage => _schloss.FrageOffen;

    /// <summary>Filter und Sortierung der Namensliste.</summary>
    public Katalogfilterstand Filterstand => _filterstand;

    /// <summary>
    /// Resolved on first access and cached: the caller's profile, or the building-material profile
    /// whose text lookup falls back to the key itself when a resource is missing. A later change of
    /// Katalogprofil does not replace the cached profile.
    /// </summary>
    private Katalogfilterprofil Profil => _profil ??= Katalogprofil ?? Katalogfilterprofil.FuerBaustoff(s => Resource.ResourceManager.GetString(s) ?? s);
    private Katalogfilterprofil? _profil;

    /// <summary>
    /// The sequence numbers are fixed literals per call site, and Blazor's diffing relies on them
    /// staying constant between renders; new elements need new, unique numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-baustoff-admin");
        builder.AddAttribute(2, "tabindex", "-1");
        // Key handling for the whole dialog is attached to the root div; BeiTaste acts on Escape
        // only.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // The modifier class is added only when the title is empty, leaving a trailing space in
        // the class list otherwise.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        // The close cross exists only with a title; without one, the dialog closes through the
        // Beenden button or Escape.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Up to three banners can show at once, in this order: general warning, list load error
        // and record load error.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(15);
            builder.AddComponentParameter(16, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(17, "Text", _meldung);
            builder.CloseComponent();
        }
        // A list load error stays visible until the next successful ListeLaden replaces it.
        if (!string.IsNullOrEmpty(_listeFehler))
        {
            builder.OpenComponent<Warnbanner>(18);
            builder.AddComponentParameter(19, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(20, "Text", _listeFehler);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_satzFehler))
        {
            builder.OpenComponent<Warnbanner>(21);
            builder.AddComponentParameter(22, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(23, "Text", _satzFehler);
            builder.CloseComponent();
        }
        // The empty-catalog hint is shown above the frame; the frame with the list and sheet is
        // still rendered.
        if (_katalog.Count == 0)
        {
            builder.OpenElement(24, "p");
            builder.AddAttribute(25, "class", "epos-leisezeile epos-baustoff-leer");
            builder.AddContent(26, Texte.LeerKatalog);
            builder.CloseElement();
        }

        // The frame receives three fragments (list, selection bar and sheet) together with the
        // sheet-open flag from _auswahl.
        builder.OpenComponent<Katalograhmen>(27);
        builder.AddComponentParameter(28, "Dialogname", "BaustoffKatalogDialog");
        builder.AddComponentParameter(29, "BlattOffen", _auswahl.BlattOffen);
        builder.AddAttribute(30, "Liste", (RenderFragment)(liste =>
        {
            liste.OpenComponent<Katalogliste>(31);
            liste.AddComponentParameter(32, "Profil", Profil);
            liste.AddComponentParameter(33, "Zeilen", _katalog);
            liste.AddComponentParameter(34, "Filterstand", _filterstand);
            liste.AddComponentParameter(35, "Texte", Filtertexte);
            liste.AddComponentParameter(36, "Gewaehlt", _gewaehlt);
            // Row clicks go through BeiZeile, so unsaved edits keep the current row instead of
            // switching.
            liste.AddComponentParameter(37, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
            liste.AddComponentParameter(38, "ZeileIstWahl", true);
            liste.AddComponentParameter(39, "Kaestchen", true);
            liste.AddComponentParameter(40, "Gewaehlte", _auswahl.Gewaehlte);
            // Checkbox markings go to BeiKaestchen, which also rebuilds a running comparison.
            liste.AddComponentParameter(41, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
            liste.AddAttribute(42, "Werkzeug", (RenderFragment)(werkzeug =>
            {
                werkzeug.OpenComponent<Schalter>(43);
                werkzeug.AddComponentParameter(44, "Bezeichnung", Texte.SchalterNeutral);
                // The switch state is read from the filter state's HERSTELLER expression; setting
                // it writes "=" there, and clearing it writes "".
                werkzeug.AddComponentParameter(45, "Wert", NurHerstellerneutral);
                werkzeug.AddComponentParameter(46, "WertChanged", EventCallback.Factory.Create<bool>(this, NurHerstellerneutralGesetzt));
                werkzeug.CloseComponent();
            }));
            liste.CloseComponent();
        }));
        builder.AddAttribute(47, "Auswahl", (RenderFragment)(auswahl =>
        {
            auswahl.OpenComponent<Auswahlleiste>(48);
            auswahl.AddComponentParameter(49, "Fokus", Fokusname);
            auswahl.AddComponentParameter(50, "Anzahl", _auswahl.Anzahl);
            // Rebuilt on every render, so the minimum and maximum counts and the delete lock
            // reason match the current marking.
            auswahl.AddComponentParameter(51, "Handlungen", Handlungen());
            auswahl.AddComponentParameter(52, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
            // A refusal text from the selection bar is shown through Warnen in the warning banner.
            auswahl.AddComponentParameter(53, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
            auswahl.AddComponentParameter(54, "Stammblatt", BlattOeffnenWeg);
            auswahl.CloseComponent();
        }));
        builder.AddAttribute(55, "Blatt", (RenderFragment)(blatt =>
        {
            blatt.OpenComponent<Stammblatt>(56);
            // Name, kennzahlen and subline come from the stored _daten, so the sheet header shows
            // the saved state until a save succeeds.
            blatt.AddComponentParameter(57, "Name", _daten.Bezeichner);
            blatt.AddComponentParameter(58, "Unterzeile", Unterzeile);
            blatt.AddComponentParameter(59, "Auslieferung", _auslieferung);
            blatt.AddComponentParameter(60, "SchlossText", Filtertexte.Schloss);
            // Shown as unlocked only for a non-delivery record whose row the lock switcher reports
            // as unlocked.
            blatt.AddComponentParameter(61, "Entsperrt", !_auslieferung && _schloss.Entsperrt(ZeileZu(_gewaehlt)));
            blatt.AddComponentParameter(62, "Kennzahlen", Kennzahlen);
            blatt.AddComponentParameter(63, "Hinweis", Aenderungshinweis);
            blatt.AddComponentParameter(64, "ZurListe", _blattSchliessen);
            // Both comparison values become null when no comparison is running.
            blatt.AddComponentParameter(65, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
            blatt.AddComponentParameter(66, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
            blatt.AddComponentParameter(67, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
            blatt.AddAttribute(68, "Gruppen", (RenderFragment)(gruppen =>
            {
                // A delivery record shows read-only values from the stored record; otherwise the
                // child content with the edit fields bound to _arbeit applies.
                gruppen.OpenComponent<Stammblattgruppe>(69);
                gruppen.AddComponentParameter(70, "Titel", Texte.GruppeKenndaten);
                gruppen.AddComponentParameter(71, "Lesemodus", _auslieferung);
                gruppen.AddComponentParameter(72, "Werte", _auslieferung ? Kenndatenwerte(_daten) : null);
                gruppen.AddAttribute(73, "KindInhalt", (RenderFragment)(inhalt => inhalt.AddContent(74, Kenndatenfelder(_arbeit))));
                gruppen.CloseComponent();

                // The origin group is always read-only and is built from _daten and the usage
                // counts.
                gruppen.OpenComponent<Stammblattgruppe>(76);
                gruppen.AddComponentParameter(77, "Titel", Texte.GruppeHerkunft);
                gruppen.AddComponentParameter(78, "Lesemodus", true);
                gruppen.AddComponentParameter(79, "Werte", Herkunftwerte);
                gruppen.CloseComponent();

                gruppen.OpenElement(81, "div");
                gruppen.AddAttribute(82, "class", "epos-bauteileditor-zugang");
                gruppen.OpenComponent<BauteileditorStart>(83);
                // Only a positive record Id is passed on; an unsaved or empty record gives null.
                gruppen.AddComponentParameter(84, "IdBaustoff", _daten.Id <= 0 ? (int?)null : _daten.Id);
                gruppen.AddComponentParameter(85, "Klasse", "epos-baustoff-editor");
                gruppen.CloseComponent();
                gruppen.CloseElement();
            }));
            blatt.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "class", "epos-leiste");
        // Save and Discard exist only when a Speichern delegate is given.
        if (Speichern != null)
        {
            // For a delivery record the button stays clickable, marked only with aria-disabled and
            // a tooltip, so a click still reaches BeiSpeichern, which reports the refusal in the
            // warning banner and the status line.
            if (_auslieferung)
            {
                builder.OpenElement(89, "button");
                builder.AddAttribute(90, "type", "button");
                builder.AddAttribute(91, "class", "epos-knopf");
                builder.AddAttribute(92, "aria-disabled", "true");
                builder.AddAttribute(93, "title", Texte.SpeichernGesperrt);
                builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(95, Texte.KnopfSpeichern);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(96, "button");
                builder.AddAttribute(97, "type", "button");
                builder.AddAttribute(98, "class", "epos-knopf");
                // A normal record's Save is truly disabled until an edit differs from the stored
                // record.
                builder.AddAttribute(99, "disabled", !_geaendert);
                builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(101, Texte.KnopfSpeichern);
                builder.CloseElement();
            }
            builder.OpenElement(102, "button");
            builder.AddAttribute(103, "type", "button");
            builder.AddAttribute(104, "class", "epos-knopf");
            builder.AddAttribute(105, "disabled", !_geaendert);
            builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
            builder.AddContent(107, Texte.KnopfVerwerfen);
            builder.CloseElement();
        }
        builder.OpenElement(108, "span");
        // The status span is also the filler between the left and right buttons; the error class
        // comes from _statusFehler.
        builder.AddAttribute(109, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
        builder.AddAttribute(110, "role", "status");
        builder.AddContent(111, _status);
        builder.CloseElement();
        // New needs the Speichern delegate as well, because NeuErgebnis writes through it.
        if (Speichern != null)
        {
            builder.OpenElement(112, "button");
            builder.AddAttribute(113, "type", "button");
            builder.AddAttribute(114, "class", "epos-knopf");
            builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
            builder.AddContent(116, Texte.KnopfNeu);
            builder.CloseElement();
        }
        builder.OpenElement(117, "button");
        builder.AddAttribute(118, "type", "button");
        builder.AddAttribute(119, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(121, Texte.KnopfBeenden);
        builder.CloseElement();
        builder.CloseElement();

        // Closing the overlay by its own means goes to NeuSchliessen, which also clears the
        // overlay message.
        builder.OpenComponent<Ueberlagerung>(123);
        builder.AddComponentParameter(124, "Offen", _neuOffen);
        builder.AddComponentParameter(125, "Titel", Texte.TitelNeu);
        builder.AddComponentParameter(126, "Geschlossen", EventCallback.Factory.Create(this, NeuSchliessen));
        builder.AddAttribute(127, "KindInhalt", (RenderFragment)(neu =>
        {
            // The fragment renders nothing while the overlay is closed, so the New fields are not
            // built in the background.
            if (!_neuOffen) return;
            neu.OpenElement(128, "div");
            neu.AddAttribute(129, "class", "epos-baustoff-neu");
            if (_neuMeldung.Length > 0)
            {
                neu.OpenComponent<Warnbanner>(130);
                neu.AddComponentParameter(131, "Stufe", WarnStufe.Warnung);
                neu.AddComponentParameter(132, "Text", _neuMeldung);
                neu.CloseComponent();
            }
            // The same field fragment as the sheet, bound to _neu; Feld sees that the target is
            // not _arbeit and only clears the overlay message.
            neu.AddContent(133, Kenndatenfelder(_neu));
            neu.OpenComponent<SpeichernLeiste>(135);
            neu.AddComponentParameter(136, "OkText", Texte.Ok);
            neu.AddComponentParameter(137, "AbbrechenText", Texte.Abbrechen);
            // OK and Cancel both end in NeuErgebnis, which tells them apart by the bool.
            neu.AddComponentParameter(138, "Ergebnis", EventCallback.Factory.Create<bool>(this, NeuErgebnis));
            neu.CloseComponent();
            neu.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(140);
        builder.AddComponentParameter(141, "Offen", _duplizierfrage);
        builder.AddComponentParameter(142, "Titel", Texte.KnopfDuplizieren);
        // Closing the name question this way only hides it; _duplizierQuelle keeps its value until
        // the next duplicate.
        builder.AddComponentParameter(143, "Geschlossen", EventCallback.Factory.Create(this, () => _duplizierfrage = false));
        builder.AddAttribute(144, "KindInhalt", (RenderFragment)(frage =>
        {
            if (!_duplizierfrage) return;
            frage.OpenComponent<NamensDialog>(145);
            frage.AddComponentParameter(146, "TitelText", "");
            frage.AddComponentParameter(147, "FrageText", Texte.LabelBezeichner);
            frage.AddComponentParameter(148, "Vorbelegung", _kopievorschlag);
            frage.AddComponentParameter(149, "MeldungLeer", Texte.NameLeer);
            // NameBelegt returns the taken-name text when a row with that name and the same
            // manufacturer already exists, and null otherwise.
            frage.AddComponentParameter(150, "Pruefung", new Func<string, string?>(NameBelegt));
            frage.AddComponentParameter(151, "OkText", Texte.Ok);
            frage.AddComponentParameter(152, "AbbrechenText", Texte.Abbrechen);
            // The name question reports the entered name, or null, which BeiDuplizierName treats
            // as cancel.
            frage.AddComponentParameter(153, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
            frage.CloseComponent();
        }));
        builder.CloseComponent();

        // The delete question; its text was built by BeiLoeschen and its answer goes to
        // BeiLoeschfrage.
        builder.OpenComponent<Rueckfrage>(155);
        builder.AddComponentParameter(156, "Offen", _loeschfrage);
        builder.AddComponentParameter(157, "TitelText", Texte.KnopfLoeschen);
        builder.AddComponentParameter(158, "Frage", _loeschfrageText);
        builder.AddComponentParameter(159, "JaText", Texte.Ja);
        builder.AddComponentParameter(160, "NeinText", Texte.Nein);
        builder.AddComponentParameter(161, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(163);
        builder.AddComponentParameter(164, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(165, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(166, "Frage", _schloss.Frage);
        // The lock question preselects No.
        builder.AddComponentParameter(167, "VorgabeNein", true);
        builder.AddComponentParameter(168, "JaText", Texte.Ja);
        builder.AddComponentParameter(169, "NeinText", Texte.Nein);
        builder.AddComponentParameter(170, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Order matters: the callbacks must exist before the first render uses them, and Profil must
    /// be resolved before its key selects the remembered filter state.
    /// </summary>
    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
        // A preset from the caller wins; otherwise the register supplies the state stored under
        // the profile's key.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Profil.Schluessel);
        // An exception from loading does not stop initialization; it is shown in the warning
        // banner with the dialog title and the exception message.
        try { ListeLaden(); }
        catch (Exception ex)
        {
            _meldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.WURZEL_LISTE_FEHLER, Texte.Titel, ex.Message);
        }
        _kiMaske = KiMaskenanmeldung.Fuer<BaustoffKatalogKiSicht>("BaustoffKatalog", KiSicht, KiHaken());
    }

    /// <summary>
    /// Focuses the root once, without scrolling, so that Escape works immediately.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// Die KI-Sicht des Baustoffkatalogs. <c>ArbeitLesen</c> ist null, solange kein Satz mit Nummer
    /// gewählt ist.
    /// </summary>
    private BaustoffKatalogKiSicht KiSicht() => _kiSicht ??= new BaustoffKatalogKiSicht
    {
        BaustoffLesen = () => _gewaehlt,
        BaustoffSetzen = BeiZeile,
        BaustoffEintraege = () => KiMaskenanmeldung.Eintraege(_katalog, z => z.Schluessel, z => z.Bezeichner),
        ArbeitLesen = () => _daten.Id <= 0 ? null : _arbeit,
        Geaendert = Nachziehen,
        LadestandLesen = () => KatalogKiSperre.Ladestand(_listeFehler, _satzFehler),
    };
    /// <summary>
    /// Created once by KiSicht; its delegates read the component fields at call time, so they
    /// always see the current selection and working record.
    /// </summary>
    private BaustoffKatalogKiSicht? _kiSicht;

    /// <summary>Die Haken der KI-Maske; die Prüfung läuft über die Arbeitsfassung <c>_arbeit</c>.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _auslieferung,
        Schreibschutzgrund = () => Texte.SpeichernGesperrt,
        Sperrgrund = f => KatalogKiSperre.Feldsperre(f, _listeFehler, _satzFehler, "baustoff"),
        Pruefen = () => Pruefbefund(_arbeit) ?? "",
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    /// <summary>
    /// Der KI-Speichervorgang des Baustoffkatalogs — dieselbe Prüfung und dasselbe Schreiben wie
    /// <see cref="BeiSpeichern"/>.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        // Checks run in this order: a non-null lock text from the load errors, then a missing
        // delegate or record number, then delivery, then no change.
        string a = KatalogKiSperre.Aktionssperre(_listeFehler, _satzFehler);
        if (a != null) return KiErgebnis.Abgelehnt(a);
        // The title is inserted with Replace on "{0}" rather than string.Format.
        if (Speichern == null || _daten.Id <= 0)
            return KiErgebnis.Abgelehnt(Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Texte.Titel));
        if (_auslieferung) return KiErgebnis.Abgelehnt(Texte.SpeichernGesperrt);
        // Nothing to save counts as success with a count of 0.
        if (!_geaendert) return KiErgebnis.Ok(_daten.Bezeichner, null, 0);
        // BeiSpeichern clears the warning first and reports every refusal or failure through
        // Warnen, so an empty _meldung afterwards means the save went through.
        BeiSpeichern();
        return _meldung.Length == 0 ? KiErgebnis.Ok(_daten.Bezeichner, null, 1) : KiErgebnis.Abgelehnt(_meldung);
    }

    /// <summary>
    /// Releases the KI mask registration; the null check covers an initialization that did not get
    /// that far.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    // ---------- Laden ---------------------------------------------------------------------------

    private void ListeLaden(string? wunsch = null)
    {
        // The loader reports its error through the out field, which resets the list error on every
        // load.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        // The usage delegate is wrapped as a one-element sequence so the same loader can catch its
        // failures. A missing delegate, an empty result or a null result all give an empty
        // dictionary.
        _verwendung = Katalogladung.Lesen<IReadOnlyDictionary<int, int>>(Verwendung == null ? null : () => new[] { Verwendung() },
            TitelText, out string verwendungFehler).FirstOrDefault() ?? new Dictionary<int, int>();
        // A list error takes precedence; the usage error is shown only when the list itself
        // loaded.
        if (_listeFehler.Length == 0) _listeFehler = verwendungFehler;
        // Markings are reconciled with the keys that still exist after the reload.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        // A running comparison is rebuilt from the fresh rows; otherwise any old comparison data
        // is dropped.
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null!;
        // Callers pass the returned record Id as an invariant string, for example 1234 as "1234"
        // with no group separator. If no row has that key, the first row is selected; an empty
        // catalog selects "".
        string ziel = wunsch ?? _gewaehlt;
        if (_katalog.Count == 0) SatzWaehlen("");
        else SatzWaehlen(_katalog.Any(z => z.Schluessel == ziel) ? ziel : _katalog[0].Schluessel);
    }

    /// <summary>Zeilenwahl; ungespeicherte Änderungen halten den Wechsel auf.</summary>
    private void BeiZeile(string schluessel)
    {
        // Reselecting the current row keeps the edits, because SatzWaehlen would reload the record
        // and discard them.
        if (_geaendert && schluessel == _gewaehlt) return;
        // Switching to another row with unsaved edits only shows the unsaved-changes warning, and
        // the current row stays selected.
        if (_geaendert && schluessel != _gewaehlt)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        // Only reached when no edits are pending.
        SatzWaehlen(schluessel);
    }

    /// <summary>
    /// Clears the warning, selects the key and rereads the stored record. With no row, no Lies
    /// delegate or a null result, it falls back to a record with just the row's Id and name, or an
    /// empty record.
    /// </summary>
    private void SatzWaehlen(string? schluessel)
    {
        _meldung = "";
        _gewaehlt = schluessel ?? "";
        var zeile = ZeileZu(_gewaehlt);
        // Reset before the read because the out assignment happens only when Lies is actually
        // called; otherwise an old error would survive a row change.
        _satzFehler = "";
        _daten = (zeile != null && Lies != null
            ? Katalogladung.Satz(() => Lies(zeile.Id), zeile.Bezeichner, out _satzFehler) : null)
            ?? (zeile != null ? new BaustoffDaten { Id = zeile.Id, Bezeichner = zeile.Bezeichner } : new BaustoffDaten());
        // Either the row's protected flag or the record's own delivery flag locks the record.
        _auslieferung = (zeile?.Geschuetzt ?? false) || _daten.Auslieferung;
        Zuruecksetzen();
    }

    /// <summary>Setzt den Arbeitsstand auf den gespeicherten Satz zurück.</summary>
    private void Zuruecksetzen()
    {
        // A separate copy, so edits leave _daten untouched and Abweichungen can count the
        // differences between the two.
        _arbeit = _daten.Kopie();
        _geaendert = false;
    }

    /// <summary>
    /// First row with an equal key, or null for "" or a removed key.
    /// </summary>
    private Katalogfilterzeile? ZeileZu(string schluessel) =>
        _katalog.FirstOrDefault(z => z.Schluessel == schluessel);

    /// <summary>
    /// Name of the selected row, given to the selection bar; "" when nothing is selected.
    /// </summary>
    private string Fokusname => ZeileZu(_gewaehlt)?.Bezeichner ?? "";

    // ---------- Felder --------------------------------------------------------------------------

    /// <summary>Der Schalter der Namensliste: nur herstellerneutrale Sätze zeigen.</summary>
    public bool NurHerstellerneutral => _filterstand.Ausdruck("HERSTELLER") == "=";
    private void NurHerstellerneutralGesetzt(bool wert) => _filterstand.Setzen("HERSTELLER", wert ? "=" : "");

    /// <summary>
    /// Shared by the sheet (_arbeit) and the New overlay (_neu). Every change handler goes through
    /// Feld, which chooses the side effect by comparing the target reference with _arbeit.
    /// </summary>
    private RenderFragment Kenndatenfelder(BaustoffDaten d) => builder =>
    {
        builder.OpenComponent<Formularraster>(171);
        builder.AddAttribute(172, "KindInhalt", (RenderFragment)(felder =>
        {
            felder.OpenComponent<Textfeld>(173);
            felder.AddComponentParameter(174, "Bezeichnung", Texte.LabelBezeichner);
            felder.AddComponentParameter(175, "Wert", d.Bezeichner);
            felder.AddComponentParameter(176, "WertChanged",
                EventCallback.Factory.Create<string>(this, w => Feld(d, () => d.Bezeichner = w ?? string.Empty)));
            felder.CloseComponent();

            felder.OpenComponent<Auswahlfeld>(178);
            felder.AddComponentParameter(179, "Bezeichnung", Texte.LabelGruppe);
            // Fixed groups use ids 1 to n, and a free group of the record adds the id -1.
            felder.AddComponentParameter(180, "Eintraege", Gruppeneintraege(d));
            felder.AddComponentParameter(181, "Platzhalter", Texte.GruppeKeine);
            felder.AddComponentParameter(182, "Auswahl", Gruppenwahl(d));
            felder.AddComponentParameter(183, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, id => Feld(d, () => GruppeSetzen(d, id))));
            felder.CloseComponent();

            felder.OpenComponent<Auswahlfeld>(185);
            felder.AddComponentParameter(186, "Bezeichnung", Texte.LabelKlasse);
            felder.AddComponentParameter(187, "Eintraege", Klasseneintraege(d));
            felder.AddComponentParameter(188, "Platzhalter", Texte.KlasseKeine);
            felder.AddComponentParameter(189, "Auswahl", Klassenwahl(d));
            // The class list is inactive while the chosen group offers no classes.
            felder.AddComponentParameter(190, "Aktiv", Klassen(d).Count > 0);
            felder.AddComponentParameter(191, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, id => Feld(d, () => d.KlasseCode = KlasseAus(d, id))));
            felder.CloseComponent();

            felder.OpenComponent<Textfeld>(193);
            felder.AddComponentParameter(194, "Bezeichnung", Texte.LabelHersteller);
            felder.AddComponentParameter(195, "Wert", d.Hersteller);
            felder.AddComponentParameter(196, "Platzhalter", Texte.Herstellerneutral);
            felder.AddComponentParameter(197, "WertChanged",
                EventCallback.Factory.Create<string>(this, w => Feld(d, () => d.Hersteller = w ?? string.Empty)));
            felder.CloseComponent();

            felder.OpenComponent<Zahlenfeld>(199);
            felder.AddComponentParameter(200, "Bezeichnung", Texte.LabelLambda);
            felder.AddComponentParameter(201, "Einheit", Texte.EinheitLambda);
            felder.AddComponentParameter(202, "Feldname", Texte.LabelLambda);
            felder.AddComponentParameter(203, "Wert", d.Lambda);
            felder.AddComponentParameter(204, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(d, () => d.Lambda = w)));
            felder.CloseComponent();

            felder.OpenComponent<Zahlenfeld>(206);
            felder.AddComponentParameter(207, "Bezeichnung", Texte.LabelRho);
            felder.AddComponentParameter(208, "Einheit", Texte.EinheitRho);
            felder.AddComponentParameter(209, "Feldname", Texte.LabelRho);
            felder.AddComponentParameter(210, "Wert", d.Rho);
            felder.AddComponentParameter(211, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(d, () => d.Rho = w)));
            felder.CloseComponent();

            felder.OpenComponent<Zahlenfeld>(213);
            felder.AddComponentParameter(214, "Bezeichnung", Texte.LabelCp);
            felder.AddComponentParameter(215, "Einheit", Texte.EinheitCp);
            felder.AddComponentParameter(216, "Feldname", Texte.LabelCp);
            felder.AddComponentParameter(217, "Wert", d.Cp);
            felder.AddComponentParameter(218, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(d, () => d.Cp = w)));
            felder.CloseComponent();

            // For imported records the source is shown read-only, so it can only be changed for
            // own records.
            if (d.Import)
            {
                felder.OpenComponent<Textfeld>(219);
                felder.AddComponentParameter(220, "Bezeichnung", Texte.LabelQuelle);
                felder.AddComponentParameter(221, "Wert", d.Quelle);
                felder.AddComponentParameter(222, "NurLesen", true);
                felder.CloseComponent();
            }
            else
            {
                felder.OpenComponent<Textfeld>(223);
                felder.AddComponentParameter(224, "Bezeichnung", Texte.LabelQuelle);
                felder.AddComponentParameter(225, "Wert", d.Quelle);
                felder.AddComponentParameter(226, "WertChanged",
                    EventCallback.Factory.Create<string>(this, w => Feld(d, () => d.Quelle = w ?? string.Empty)));
                felder.CloseComponent();
            }
        }));
        builder.CloseComponent();
        // Imported records get an extra line below the grid.
        if (d.Import)
        {
            builder.OpenComponent<Herleitungszeile>(227);
            builder.AddComponentParameter(228, "Text", Texte.ImportQuelle);
            builder.CloseComponent();
        }
        // The group check sees the group and all three values; any non-empty finding is shown as a
        // further line and does not block saving.
        if (Baustoffgruppen.Hinweis(d.Gruppe, d.Lambda, d.Rho, d.Cp) is { Length: > 0 } befund)
        {
            builder.OpenComponent<Herleitungszeile>(229);
            builder.AddComponentParameter(230, "Text", befund);
            builder.CloseComponent();
        }
    };

    /// <summary>Die Einträge des Gruppenfeldes — eine freie Gruppe des Satzes steht zusätzlich darin.</summary>
    private IReadOnlyList<(int Id, string Anzeige)> Gruppeneintraege(BaustoffDaten d)
    {
        // Example: with three fixed groups, the entries are ids 1, 2 and 3; a record whose group
        // is an unknown value adds (-1, the formatted free-group text).
        var liste = new List<(int, string)>(Baustoffgruppen.Alle.Count + 1);
        for (int i = 0; i < Baustoffgruppen.Alle.Count; i++)
            liste.Add((i + 1, Baustoffgruppen.Alle[i].Anzeigename));
        // Trimmed, so a group value of only spaces adds no free entry.
        string frei = d.Gruppe.Trim();
        if (frei.Length > 0 && !Baustoffgruppen.IstFest(frei))
            liste.Add((FREIE_GRUPPE, string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.GruppeFreiEintrag, frei)));
        return liste;
    }

    /// <summary>Der Katalogschlüssel der gewählten Gruppe; die Klassenwahl gilt nur unter ihm.</summary>
    private static string Gruppencode(BaustoffDaten d) => Bauteilkatalog.GruppeAusStoffgruppe(d.Gruppe);
    /// <summary>
    /// Classes come from the catalog key derived from the group, so the list changes as soon as the
    /// group changes.
    /// </summary>
    private static IReadOnlyList<string> Klassen(BaustoffDaten d) => Bauteilkatalog.Klassen(true, Gruppencode(d));
    private static IReadOnlyList<(int Id, string Anzeige)> Klasseneintraege(BaustoffDaten d) =>
        Klassen(d).Select((k, i) => (i + 1, Bauteilkatalog.KlasseText(true, k))).ToList();

    private static int? Klassenwahl(BaustoffDaten d)
    {
        // Example: classes ["A", "B"] with code "B" give 2; an empty or unknown code gives null,
        // which shows the placeholder.
        int i = Klassen(d).ToList().IndexOf(d.KlasseCode);
        return i < 0 ? null : i + 1;
    }

    private static string KlasseAus(BaustoffDaten d, int? id)
    {
        IReadOnlyList<string> klassen = Klassen(d);
        // Only ids from 1 up to the class count pick a class.
        return id is >= 1 and var n && n <= klassen.Count ? klassen[n - 1] : "";
    }

    /// <summary>Gruppenwahl — die Klasse gehört zur Gruppe, ein Wechsel nimmt sie mit.</summary>
    private static void GruppeSetzen(BaustoffDaten d, int? id)
    {
        // Sets the group first, because the class check below reads the classes of the new group.
        d.Gruppe = Gruppentext(d, id);
        // A class not offered under the new group is cleared instead of being kept silently.
        if (!Klassen(d).Contains(d.KlasseCode)) d.KlasseCode = "";
    }

    /// <summary>Die Wahl des Gruppenfeldes aus dem Stoffgruppenwert — eine unbekannte Gruppe wählt den freien Eintrag.</summary>
    private static int? Gruppenwahl(BaustoffDaten d)
    {
        // A blank group selects nothing, so the placeholder shows.
        if (d.Gruppe.Trim().Length == 0) return null;
        Baustoffgruppe? gruppe = Baustoffgruppen.Finden(d.Gruppe);
        // A value not found among the groups selects the free entry.
        if (gruppe == null) return FREIE_GRUPPE;
        // The position is found by reference among the fixed groups; a found group not in that
        // list also falls back to the free entry.
        for (int i = 0; i < Baustoffgruppen.Alle.Count; i++)
            if (ReferenceEquals(Baustoffgruppen.Alle[i], gruppe)) return i + 1;
        return FREIE_GRUPPE;
    }

    /// <summary>Die Stoffgruppe zur Wahl — der freie Eintrag behält den Wert, den der Datensatz führt.</summary>
    private static string Gruppentext(BaustoffDaten d, int? id)
    {
        // Ids 1 to n store that fixed group's value. Example: id 2 stores the value of the second
        // fixed group.
        if (id is >= 1 and var n && n <= Baustoffgruppen.Alle.Count) return Baustoffgruppen.Alle[n - 1].Wert;
        // The free entry keeps the record's current text; null from the placeholder clears the
        // group.
        return id == FREIE_GRUPPE ? d.Gruppe : string.Empty;
    }

    /// <summary>Setzt ein Feld; ein gesperrter Satz bleibt unverändert.</summary>
    private void Feld(BaustoffDaten d, Action schritt)
    {
        // Edits to the working record of a delivery record are dropped; the New record is always
        // editable.
        if (ReferenceEquals(d, _arbeit) && _auslieferung) return;
        schritt();
        // After an edit to _arbeit the change flag is recomputed; an edit in the New overlay only
        // clears its message.
        if (ReferenceEquals(d, _arbeit)) Nachziehen();
        else _neuMeldung = "";
    }

    /// <summary>Gleicht <see cref="_geaendert"/> mit dem gespeicherten Satz ab und leert Warnung und Status.</summary>
    private void Nachziehen()
    {
        // The flag follows the actual difference, so changing a field back to its stored value
        // clears it again.
        _geaendert = _arbeit.Abweichungen(_daten) > 0;
        _meldung = "";
        // Clearing the status through the property also resets its error flag.
        _status = "";
    }

    // ---------- Stammblatt ----------------------------------------------------------------------

    /// <summary>Unterzeile unter dem Namen — Gruppe, Klasse, Import, Hersteller und Herkunft.</summary>
    private string Unterzeile
    {
        get
        {
            // Without a stored name there is no subline. Otherwise the parts are joined with " ·
            // ", and the manufacturer (or the neutral text) and the delivery/own-record text are
            // always present.
            if (_daten.Bezeichner.Length == 0) return "";
            var teile = new List<string>(3);
            if (_daten.Gruppe.Length > 0) teile.Add(Baustoffgruppen.Anzeigename(_daten.Gruppe));
            if (_daten.KlasseCode.Length > 0) teile.Add(Bauteilkatalog.KlasseText(true, _daten.KlasseCode));
            if (_daten.Import) teile.Add(Texte.MarkeImport);
            teile.Add(_daten.Hersteller.Length > 0 ? _daten.Hersteller : Texte.Herstellerneutral);
            teile.Add(_auslieferung ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ);
            return string.Join(" · ", teile);
        }
    }

    /// <summary>Die drei Kennzahlen — Wärmeleitfähigkeit, Dichte, spezifische Wärmekapazität.</summary>
    private IReadOnlyList<Stammblattkennzahl> Kennzahlen
    {
        get
        {
            // Without a stored name there are no kennzahlen. The formats give, for example, λ
            // 0.035 as "0.035" and 2 as "2.0", and ρ 1800 as "1800", each with the current
            // culture's decimal separator.
            if (_daten.Bezeichner.Length == 0) return Array.Empty<Stammblattkennzahl>();
            return new[]
            {
                new Stammblattkennzahl(Zahl(_daten.Lambda, "0.0###", Texte.EinheitLambda), "λ"),
                new Stammblattkennzahl(Zahl(_daten.Rho, "0.#", Texte.EinheitRho), "ρ"),
                new Stammblattkennzahl(Zahl(_daten.Cp, "0.#", Texte.EinheitCp), "c_p"),
            };
        }
    }

    /// <summary>
    /// A missing value shows a dash without a unit; otherwise the number is formatted in the
    /// current culture and followed by a space and the unit.
    /// </summary>
    private static string Zahl(double? wert, string format, string einheit) =>
        wert == null ? "–" : wert.Value.ToString(format, System.Globalization.CultureInfo.CurrentCulture) + " " + einheit;

    /// <summary>Die Kenndaten als Lesewerte — dieselben Felder wie die Kenndatenfläche.</summary>
    private IReadOnlyList<Stammblattwert> Kenndatenwerte(BaustoffDaten d) => new[]
    {
        new Stammblattwert(Texte.LabelBezeichner, d.Bezeichner, ""),
        new Stammblattwert(Texte.LabelGruppe, Baustoffgruppen.Anzeigename(d.Gruppe), ""),
        new Stammblattwert(Texte.LabelKlasse, Bauteilkatalog.KlasseText(true, d.KlasseCode), ""),
        new Stammblattwert(Texte.LabelHersteller, d.Hersteller.Length > 0 ? d.Hersteller : Texte.Herstellerneutral, ""),
        new Stammblattwert(Texte.LabelLambda, Zahl(d.Lambda, "0.0###", "").Trim(), d.Lambda == null ? "" : Texte.EinheitLambda),
        new Stammblattwert(Texte.LabelRho, Zahl(d.Rho, "0.#", "").Trim(), d.Rho == null ? "" : Texte.EinheitRho),
        new Stammblattwert(Texte.LabelCp, Zahl(d.Cp, "0.#", "").Trim(), d.Cp == null ? "" : Texte.EinheitCp),
        new Stammblattwert(Texte.LabelQuelle, d.Quelle, ""),
    };

    /// <summary>Je Satz die Zahl seiner Verwendungen.</summary>
    private int Schichten(string schluessel)
    {
        // Key → row → record Id → usage dictionary; an unknown key or an Id without an entry gives
        // 0.
        var zeile = ZeileZu(schluessel);
        return zeile != null && _verwendung.TryGetValue(zeile.Id, out int zahl) ? zahl : 0;
    }

    /// <summary>Die Angaben des Stammblatts zur Herkunft des Baustoffs.</summary>
    private IReadOnlyList<Stammblattwert> Herkunftwerte
    {
        get
        {
            // The origin is always listed, the source only for imported records that have one, and
            // the source identifier when set. The usage line always closes the list, as a
            // formatted count or the no-use text.
            var liste = new List<Stammblattwert>
            {
                new(Texte.LabelHerkunft, _daten.Herkunft, ""),
            };
            if (_daten.Import && _daten.Quelle.Length > 0)
                liste.Add(new(Texte.LabelQuelle, _daten.Quelle, ""));
            if (_daten.Quellkennung.Length > 0)
                liste.Add(new(Texte.LabelQuellkennung, _daten.Quellkennung, ""));
            int schichten = Schichten(_gewaehlt);
            liste.Add(new(Texte.LabelVerwendung,
                schichten > 0 ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Verwendung, schichten) : Texte.VerwendungKeine, ""));
            return liste;
        }
    }

    private string Aenderungshinweis
    {
        get
        {
            // Recomputed on every render: one difference uses the singular text, and any larger
            // count is inserted into the plural text.
            if (!_geaendert) return "";
            int zahl = _arbeit.Abweichungen(_daten);
            return zahl == 1 ? Resource.ADM_SB_GEAENDERT_EINS : string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.ADM_SB_GEAENDERT, zahl);
        }
    }

    /// <summary>Prüft einen Satz; null, wenn nichts zu beanstanden ist.</summary>
    private string? Pruefbefund(BaustoffDaten d)
    {
        // Without a check delegate every record passes; an empty result also means no finding.
        string? befund = Pruefen?.Invoke(d);
        return string.IsNullOrEmpty(befund) ? null : befund;
    }

    // ---------- Auswahlleiste -------------------------------------------------------------------

    /// <summary>Speichern; ein gesperrter Satz wird abgelehnt.</summary>
    private void BeiSpeichern()
    {
        // The checks run in order: delivery lock, record load error, then a silent return when
        // nothing changed, the record has no number or no delegate exists, then validation and
        // finally the write.
        _meldung = "";
        if (_auslieferung)
        {
            SpeichernAbgelehnt(Texte.SpeichernGesperrt);
            return;
        }
        // A record that failed to load is only a stand-in and must not overwrite the stored one.
        if (_satzFehler.Length > 0)
        {
            SpeichernAbgelehnt(_satzFehler);
            return;
        }
        if (!_geaendert || _daten.Id <= 0 || Speichern == null) return;
        string? befund = Pruefbefund(_arbeit);
        if (befund != null)
        {
            SpeichernAbgelehnt(befund);
            return;
        }
        // The loader wraps the delegate call; the factory builds a failed result from a message
        // while keeping the current Id.
        var ergebnis = Katalogladung.Schreiben(() => Speichern(_arbeit), _arbeit.Bezeichner,
            g => new BaustoffSpeicherErgebnis(false, g, _arbeit.Id));
        if (!ergebnis.Ok)
        {
            // A failure without a message falls back to the general error text.
            SpeichernAbgelehnt(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
            return;
        }
        // Cleared before the reload; ListeLaden then reselects the saved record by its returned
        // Id, and SatzWaehlen replaces both _daten and _arbeit with a fresh read.
        _geaendert = false;
        ListeLaden(ergebnis.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The status shows the time of the save as hours and minutes in the current culture.
        _status = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Resource.ADM_STATUS_GESPEICHERT, DateTime.Now.ToString("HH:mm", System.Globalization.CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// Restores _arbeit from the stored record and clears the warning; the status line keeps its
    /// text.
    /// </summary>
    private void BeiVerwerfen()
    {
        Zuruecksetzen();
        _meldung = "";
    }

    /// <summary>Neu; ohne Speichern-Geber nicht möglich.</summary>
    private void BeiNeu()
    {
        // Refused with a warning while edits are pending, so a new record never silently discards
        // them.
        if (Speichern == null) return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        _meldung = "";
        // A fresh record each time, so values from a cancelled attempt do not come back.
        _neu = new BaustoffDaten();
        _neuMeldung = "";
        _neuOffen = true;
    }

    private void NeuSchliessen()
    {
        _neuOffen = false;
        _neuMeldung = "";
    }

    /// <summary>
    /// Cancel just closes. On OK the record is validated and written, and any refusal stays inside
    /// the open overlay as _neuMeldung.
    /// </summary>
    private void NeuErgebnis(bool ok)
    {
        if (!ok)
        {
            NeuSchliessen();
            return;
        }
        if (Speichern == null) return;
        // The number is reset to 0 before validation and writing, so the New record never carries
        // an existing number.
        _neu.Id = 0;
        string? befund = Pruefbefund(_neu);
        if (befund != null)
        {
            _neuMeldung = befund;
            return;
        }
        var ergebnis = Katalogladung.Schreiben(() => Speichern(_neu), _neu.Bezeichner, g => new BaustoffSpeicherErgebnis(false, g, 0));
        if (!ergebnis.Ok)
        {
            _neuMeldung = ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler;
            return;
        }
        // The trimmed name is taken before closing because it is needed for the status text.
        string neuName = _neu.Bezeichner.Trim();
        NeuSchliessen();
        _auswahl.Aufheben(); // neuer Name, neuer Satz — die alte Auswahl gehört nicht mehr zur Liste
        _vergleichszeilen = null!;
        // Reloads and selects the new record by the Id the delegate returned.
        ListeLaden(ergebnis.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
        _status = string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Angelegt, neuName);
    }

    /// <summary>
    /// Gives the selection bar no open callback while the sheet is already open.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    // ---------- Sitzung -------------------------------------------------------------------------

    /// <summary>
    /// Die Handlungen der Auswahlleiste — Vergleichen ab zwei Zeilen, Duplizieren bei genau einer,
    /// das Schloss und Löschen nach Sperrgrund.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        // Compare is always offered and needs at least two marked rows; its pressed state mirrors
        // the running comparison.
        var liste = new List<Auswahlhandlung>(4)
        {
            new(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2,
                ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich,
            },
        };
        // Duplicate is offered only with its delegate and for at most one target.
        if (Duplizieren != null)
            liste.Add(new(Texte.KnopfDuplizieren, _duplizieren) { Hoechstens = 1, ZahlGrund = Resource.ADM_AW_DUPLIZIEREN_GRUND });
        // The lock switcher decides whether a lock action exists at all; null adds nothing.
        Auswahlhandlung? schloss = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false);
        if (schloss != null) liste.Add(schloss);
        // Delete is offered only with its delegate; the lock reason is computed now from the
        // current targets.
        if (Loeschen != null) liste.Add(new(Texte.KnopfLoeschen, _loeschen) { Sperrgrund = LoeschSperrgrund });
        return liste;
    }

    /// <summary>
    /// An unknown key counts as not protected.
    /// </summary>
    private bool Geschuetzt(string schluessel) => ZeileZu(schluessel)?.Geschuetzt ?? false;

    /// <summary>Die Zeilen des Schloss-Umschaltens — die markierten, sonst die gewählte.</summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    /// <summary>Der Sperrgrund des Löschens, wenn keine Zielzeile löschbar ist.</summary>
    private string LoeschSperrgrund
    {
        get
        {
            // No targets, or at least one target that is unprotected and unused, means there is no
            // lock reason.
            var ziele = _auswahl.Ziele(_gewaehlt);
            if (ziele.Count == 0) return "";
            if (ziele.Any(z => !Geschuetzt(z) && Schichten(z) == 0)) return "";
            // Example: targets A protected, B used 3 times and C used 5 times give a maximum of 5
            // and the used text with 5. If every target is protected, the empty sequence gives 0
            // and the general lock text.
            int maximum = ziele.Where(z => !Geschuetzt(z)).Select(Schichten).DefaultIfEmpty(0).Max();
            return maximum <= 0
                ? Resource.ADM_AW_LOESCHEN_GESPERRT
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.LoeschenVerwendet, maximum);
        }
    }

    /// <summary>Zeigt den Text in der Warnzeile.</summary>
    private void Warnen(string? text)
    {
        // A null text clears the banner.
        _meldung = text ?? "";
    }

    /// <summary>Speichern abgelehnt — der Grund geht in die Warnzeile und als Fehler in die Statuszeile.</summary>
    private void SpeichernAbgelehnt(string? grund)
    {
        // The error flag is set after the status text because the _status setter clears it.
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    /// <summary>Die Markierung der Namensliste; ein laufender Vergleich wird neu aufgebaut.</summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        // Replaces the marking with the list's new set; a running comparison follows it, otherwise
        // the old comparison data is dropped.
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null!;
    }

    /// <summary>Hebt die Markierung auf und beendet den Vergleich.</summary>
    private void BeiAufheben()
    {
        // Clears the marking and the comparison data together.
        _auswahl.Aufheben();
        _vergleichszeilen = null!;
    }

    private void BeiVergleichen()
    {
        // Builds the comparison when the toggle reports it active, and drops it otherwise.
        if (_auswahl.VergleichUmschalten()) VergleichBauen(); else _vergleichszeilen = null!;
    }

    private void BeiVergleichZurueck()
    {
        // Ends the comparison from the sheet's back button.
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null!;
    }

    /// <summary>
    /// Der Vergleich liest je markierte Zeile den gespeicherten Satz. Spalte je Kenndatenfeld, die Herkunft zuletzt.
    /// </summary>
    private void VergleichBauen()
    {
        // Each marked row's stored record is read again, independent of the working record, so
        // unsaved edits never appear in the comparison.
        var koepfe = _auswahl.Gewaehlte;
        _vergleichskoepfe = koepfe.Select(s => ZeileZu(s)?.Bezeichner ?? s).ToList();
        var zeilen = new List<IReadOnlyList<Vergleichsfeld>>(koepfe.Count);
        foreach (string schluessel in koepfe)
        {
            var zeile = ZeileZu(schluessel);
            // The loader gets _satzFehler by reference, so a failed read here can show in the
            // record banner. A missing row or an unreadable record gives an empty record.
            BaustoffDaten daten = (zeile == null
                ? null
                : Katalogladung.SatzDazu(() => Lies?.Invoke(zeile.Id), zeile.Bezeichner, ref _satzFehler))
                ?? new BaustoffDaten();
            // The name entry is skipped, and the remaining seven entries become fields F0 to F6,
            // each with value and unit joined and trimmed.
            var felder = Kenndatenwerte(daten).Skip(1)
                .Select((w, i) => new Vergleichsfeld("F" + i, w.Name, (w.Wert + " " + w.Einheit).Trim())).ToList();
            // A last field states delivery or own record, taken from the row's protected flag.
            felder.Add(new("HERKUNFT", Resource.ADM_VG_HERKUNFT, Geschuetzt(schluessel) ? Resource.ADM_SB_AUSLIEFERUNG : Resource.ADM_SB_EIGENER_SATZ));
            zeilen.Add(felder);
        }
        // Vergleichsbau turns the per-row field lists into the rows of the comparison table.
        _vergleichszeilen = Vergleichsbau.AusFeldern(zeilen);
    }

    private void BeiLoeschen()
    {
        // Needs the delegate, no pending edits and at least one target, meaning the marked rows or
        // else the selected one.
        if (Loeschen == null) return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) return;
        // Targets are split into deletable (unprotected and unused), protected and used; the last
        // two are listed by name in the question.
        var loeschbar = ziele.Where(z => !Geschuetzt(z) && Schichten(z) == 0).ToList();
        var geschuetzt = ziele.Where(Geschuetzt).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        var verwendet = ziele.Where(z => !Geschuetzt(z) && Schichten(z) > 0).Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        // When nothing is deletable, the same reason as the action's lock text is shown instead of
        // a question.
        if (loeschbar.Count == 0)
        {
            Warnen(LoeschSperrgrund);
            return;
        }
        _loeschziele = loeschbar;
        // Example: four targets, two deletable, one protected and one used, give two keys to
        // delete and two that stay; the question names both deletable rows and adds one sentence
        // for each kind that stays.
        _loeschBleiben = geschuetzt.Count + verwendet.Count;
        var namen = loeschbar.Select(z => ZeileZu(z)?.Bezeichner ?? z).ToList();
        string frage = namen.Count == 1
            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.FrageLoeschen, namen[0])
            : string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_FRAGE_MEHR,
                namen.Count, string.Join(", ", namen));
        if (geschuetzt.Count > 0)
            frage += " " + string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", geschuetzt));
        if (verwendet.Count > 0)
            frage += " " + string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.LoeschenBleibenVerwendet, string.Join(", ", verwendet));
        _loeschfrageText = frage;
        _loeschfrage = true;
    }

    /// <summary>
    /// The question closes on any answer; only an explicit Yes deletes.
    /// </summary>
    private void BeiLoeschfrage(bool? ja)
    {
        _loeschfrage = false;
        if (ja != true || Loeschen == null) return;
        int geloescht = 0;
        string letzter = "";
        string fehler = "";
        foreach (string schluessel in _loeschziele)
        {
            var zeile = ZeileZu(schluessel);
            // Rows that disappeared since the question are skipped.
            if (zeile == null) continue;
            var e = Katalogladung.Loeschen(() => Loeschen(zeile.Id), zeile.Bezeichner,
                g => new BaustoffSpeicherErgebnis(false, g, zeile.Id));
            // Successes are counted and the last deleted name is kept; only the first failure
            // message is kept.
            if (e.Ok)
            {
                geloescht++;
                letzter = zeile.Bezeichner;
            }
            else if (fehler.Length == 0) fehler = e.Meldung.Length > 0 ? e.Meldung : Texte.Fehler;
        }
        // Everything asked about counts, including rows that were protected or used. Example: two
        // to delete plus two staying, with one delete failing, give 4 targets, 1 deleted and 3
        // remaining.
        int zahl = _loeschziele.Count + _loeschBleiben;
        int bleiben = zahl - geloescht;
        _loeschziele = new List<string>();
        // Reloads only when something was actually deleted.
        if (geloescht > 0) ListeLaden();
        if (fehler.Length > 0) Warnen(fehler);
        // When nothing was deleted, only the error warning remains and the status keeps its text.
        if (geloescht == 0) return;
        // A single target names the deleted record; otherwise the count is reported with or
        // without the number of rows that stay.
        _status = zahl == 1
            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Geloescht, letzter)
            : bleiben > 0
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, bleiben)
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.ADM_MSG_GELOESCHT, geloescht);
    }

    /// <summary>Duplizieren — die Namensrückfrage vergibt den Namen, der Geber legt den Satz an.</summary>
    private void BeiDuplizieren()
    {
        // Needs the delegate, no pending edits and exactly one target; other counts are ignored.
        if (Duplizieren == null) return;
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return;
        }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count != 1) return;
        _duplizierQuelle = ziele[0];
        _meldung = "";
        // The suggested name is derived from the source name, with NameVergeben as the test for
        // names already taken.
        _kopievorschlag = Katalogkopie.Namensvorschlag(ZeileZu(_duplizierQuelle)?.Bezeichner ?? "", NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>Der Name ist mit derselben Herstellerangabe schon vergeben.</summary>
    private bool NameVergeben(string name)
    {
        // A name counts as taken only with the same HERSTELLER text as the source; the comparison
        // is exact and case-sensitive.
        var quelle = ZeileZu(_duplizierQuelle);
        string hersteller = quelle?.Text("HERSTELLER") ?? "";
        return _katalog.Any(z => z.Bezeichner == name && z.Text("HERSTELLER") == hersteller);
    }

    private string? NameBelegt(string name) => NameVergeben(name) ? Texte.NameBelegt : null;

    /// <summary>
    /// Null means the question was cancelled; the source row is looked up again and nothing happens
    /// if it is gone.
    /// </summary>
    private void BeiDuplizierName(string? name)
    {
        _duplizierfrage = false;
        if (name == null || Duplizieren == null) return;
        var quelle = ZeileZu(_duplizierQuelle);
        if (quelle == null) return;
        // The delegate receives the name as entered, while the status text below uses the trimmed
        // name.
        var ergebnis = Katalogladung.Schreiben(() => Duplizieren(quelle.Id, name), name,
            g => new BaustoffSpeicherErgebnis(false, g, 0));
        if (!ergebnis.Ok)
        {
            Warnen(ergebnis.Meldung.Length > 0 ? ergebnis.Meldung : Texte.Fehler);
            return;
        }
        // Markings are cleared and the list reloads with the copy selected by its returned Id.
        _auswahl.Aufheben(); // neuer Name, neuer Satz — die alte Auswahl gehört nicht mehr zur Liste
        _vergleichszeilen = null!;
        ListeLaden(ergebnis.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
        _status = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Resource.ADM_MSG_DUPLIZIERT, quelle.Bezeichner, name.Trim());
    }

    /// <summary>
    /// The lock switcher gets the delegate, the targets and the pending-edit flag; a returned text
    /// is shown as a warning, and null clears the warning.
    /// </summary>
    private void BeiSchloss()
    {
        string? fehler = _schloss.Fragen(Schloss, SchlossZiele, _geaendert, null);
        if (fehler != null) Warnen(fehler);
        else _meldung = "";
    }

    /// <summary>Die Antwort der Schloss-Rückfrage; nach dem Schreiben wird die Liste neu geladen.</summary>
    private void BeiSchlossAntwort(bool? antwort)
    {
        // A refused or failed write only shows its error, if any, and leaves the list as it is.
        var a = _schloss.Beantwortet(antwort, Schloss);
        if (!a.Geschrieben)
        {
            if (a.Fehler.Length > 0) Warnen(a.Fehler);
            return;
        }
        // Reloads because the lock state is part of the rows; the result's status text then
        // replaces the status line.
        ListeLaden();
        _meldung = "";
        _status = a.Status;
    }

    /// <summary>
    /// Escape does nothing while an overlay or question is open. An open sheet closes first, and
    /// only a further Escape tries to close the dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape" || _neuOffen || _loeschfrage || _duplizierfrage || _schloss.FrageOffen) return Task.CompletedTask;
        if (_auswahl.BlattOffen) { _auswahl.BlattOffen = false; return Task.CompletedTask; }
        return Schliessen();
    }

    /// <summary>
    /// Pending edits keep the dialog open with the unsaved-changes warning.
    /// </summary>
    private Task Schliessen()
    {
        if (_geaendert)
        {
            Warnen(Resource.ADM_MSG_UNGESPEICHERT);
            return Task.CompletedTask;
        }
        return Geschlossen.InvokeAsync(true);
    }
}
