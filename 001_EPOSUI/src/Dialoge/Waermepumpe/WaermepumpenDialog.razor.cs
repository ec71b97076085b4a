/*
 * Runs a two-column heat pump selection dialog whose whole markup is built by hand through a
 * RenderTreeBuilder. The left column shows the project rows passed in Zeilen, the right column
 * shows the catalog read through the Katalog delegate, and below them an overlay shows the record
 * of the single marked row. All reads and writes go through parameter delegates wrapped by
 * Katalogladung helpers, so a failure ends up as text in one message banner through Melden rather
 * than escaping. Marking a project row clears the catalog mark and the reverse, and each change of
 * mark calls DetailNachziehen to reload costs, master record and curve images. The overlay keeps a
 * snapshot of the row, or an edited copy of the catalog record, so discarding can restore it, and
 * OK is refused while a newly added row has not passed its field check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Wärmepumpen-Verwaltung: links die Projektliste, rechts der Katalog aus der
/// Datenbank, darunter der Satz der markierten Zeile mit den Kennlinien.
/// Zwischen den Spalten ersetzt <see cref="Umstellen"/> die links markierte
/// Wärmepumpe durch die rechts markierte.
/// </summary>
public partial class WaermepumpenDialog : ComponentBase
{
    /// <summary>
    /// Root div reference captured during rendering; OnAfterRenderAsync focuses it once so that key
    /// presses, Escape in particular, reach BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Marked project row, compared by reference. It excludes _katalogZeile: ProjektZeileWaehlen
    /// sets it and clears the catalog mark, and KatalogZeileWaehlen does the opposite.
    /// </summary>
    private WaermepumpeAnlageDaten? _gewaehlt;
    /// <summary>
    /// Marked catalog row, resolved by Katalogsatz from the name held in _katalogGewaehlt against
    /// the current _katalog list.
    /// </summary>
    private Katalogfilterzeile? _katalogZeile;
    /// <summary>
    /// Rendered catalog list component. KatalogSichtbar uses its filtered rows; it is null before
    /// the first render, and the full _katalog is used then.
    /// </summary>
    private Katalogliste? _katalogliste;
    /// <summary>
    /// Rendered lock component; BeiTaste checks its FrageOffen so Escape does not close the dialog
    /// while the lock question is showing.
    /// </summary>
    private Katalogschloss? _katalogschloss;
    /// <summary>
    /// Master record of the marked row, read by DetailNachziehen from ProjektSatz or KatalogSatz.
    /// It feeds SatzName and SatzKenndaten and is the source of the editable copy.
    /// </summary>
    private WaermepumpeStammDaten? _satz;
    /// <summary>
    /// Curve images of the marked row; while null, the curve tabs are left out of the overlay.
    /// </summary>
    private KennlinienBilder? _bilder;
    /// <summary>
    /// Parameters handed to WaermepumpeAnlageFelder. They are only set while the overlay is open
    /// for a project row, which is what DetailOffen tests.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _anlageGaben;
    /// <summary>
    /// Rendered field editor of the project row, used on accept to validate and keep curves and on
    /// discard to reset them; SatzUeberlagerungZu clears it.
    /// </summary>
    private WaermepumpeAnlageFelder? _anlage;
    /// <summary>
    /// Proposals of the return path; a non-null list is what keeps its overlay open.
    /// </summary>
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
    private bool _loeschfrage;
    /// <summary>
    /// Remembers which Vergleichsparameter instance _vergleichsgabe was built from, so
    /// OnParametersSet rebuilds the wrapper only when a different delegate arrives.
    /// </summary>
    private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabeQuelle;
    /// <summary>
    /// Vergleichsparameter wrapped by Katalogladung.Vergleichsgabe so that read failures are routed
    /// to VergleichsfehlerMelden.
    /// </summary>
    private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabe;
    /// <summary>
    /// Two-column component reference, used to open the overlay, hold it open after a failed
    /// accept, and receive forwarded key presses.
    /// </summary>
    private Zweispaltenauswahl? _zweispalten;
    /// <summary>
    /// True while the record overlay is open, for a project row or a catalog row.
    /// </summary>
    private bool _satzGross;
    /// <summary>
    /// Error text shown inside the overlay after a failed accept; cleared when the overlay opens or
    /// closes.
    /// </summary>
    private string? _satzUeberlagerungFehler;
    /// <summary>
    /// Snapshot of the project row taken when the overlay opens and again after a renew;
    /// BeiSatzVerworfen restores from it and ErneuernSperrgrund compares the row against it.
    /// </summary>
    private WaermepumpeAnlageDaten? _anlagenmerker;
    /// <summary>
    /// Working copy of the master record edited in the overlay. It exists for a catalog row, and
    /// for a project row when no field parameters are available; edits do not touch _satz.
    /// </summary>
    private WaermepumpeStammDaten? _satzBearbeitung;
    /// <summary>
    /// Set by the Geaendert callback of the master fields; on accept a catalog record is saved only
    /// when this flag is true.
    /// </summary>
    private bool _satzGeaendert;
    /// <summary>
    /// Copy of the catalog curves loaded into the curve editor; a non-null list is what keeps that
    /// editor's overlay open.
    /// </summary>
    private List<KennlinienZeile>? _katalogKennlinien;
    /// <summary>
    /// Catalog id with the curves as they were before the first write in the current overlay
    /// session. It is taken once so that discarding can write them back, and is cleared on opening,
    /// accepting and discarding.
    /// </summary>
    private (int Id, List<KennlinienZeile> Zeilen)? _katalogKennlinienMerker;
    /// <summary>
    /// Bumped after each successful renew. It is part of the component key of the field editor, so
    /// the editor is rebuilt with the fresh values instead of keeping its old inner state.
    /// </summary>
    private int _erneuert;
    /// <summary>
    /// Parameters of the new-record dialog; a non-null value keeps that overlay open and is what
    /// NeuOffen reports.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _neuGaben;
    /// <summary>
    /// Investment and operating cost of the marked row. It stays null in wizard mode, without
    /// Kostensumme, without a marked row, or when reading fails.
    /// </summary>
    private (double, double)? _kosten;

    /// <summary>
    /// Guard so the focus is set only after the very first render.
    /// </summary>
    private bool _ersterAufbau = true;
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Filter state handed to the catalog list, replaced in OnInitialized by Filterstandvorgabe or
    /// by the register default for the profile's kind.
    /// </summary>
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Name of the marked catalog row, bound to the catalog list; an empty string means nothing is
    /// marked.
    /// </summary>
    private string _katalogGewaehlt = "";
    /// <summary>
    /// Checked catalog keys as reported by the list, mirrored into _katalogWahl so both stay in
    /// step.
    /// </summary>
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    /// <summary>
    /// Checked project rows. While any box is checked, the checked rows, and not the marked row,
    /// are the targets of removing, switching and the return path.
    /// </summary>
    private readonly Bereichswahl _projektWahl = new();
    /// <summary>
    /// Checked catalog rows. While any box is checked, they are the targets of adding, deleting and
    /// switching instead of the marked catalog row.
    /// </summary>
    private readonly Bereichswahl _katalogWahl = new();
    /// <summary>
    /// Stable key per project row object, compared by reference so that two rows with equal values
    /// still get distinct keys. Entries are not removed in this class, so a removed row's number is
    /// not handed out again.
    /// </summary>
    private readonly Dictionary<WaermepumpeAnlageDaten, int> _schluessel = new(ReferenceEqualityComparer.Instance);
    /// <summary>
    /// Next key number; the first row asked for gets 1.
    /// </summary>
    private int _naechsterSchluessel = 1;
    /// <summary>
    /// Rows added in this session that have not yet passed their field check, compared by
    /// reference; BeiErgebnis refuses OK while one of them is still in Zeilen.
    /// </summary>
    private readonly HashSet<WaermepumpeAnlageDaten> _ungeprueft = new(ReferenceEqualityComparer.Instance);
    /// <summary>
    /// Active curve tab, matching the Reiterblatt keys "COP" and "LEISTUNG".
    /// </summary>
    private string _blatt = "COP";
    private readonly WaermepumpeStammFelderTexte _felderTexte = new();
    /// <summary>
    /// Delete targets fixed when the question is asked; BeiLoeschfrage takes them and resets the
    /// list.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    /// <summary>
    /// Protected rows left out of a multi-row delete, listed in the question text only.
    /// </summary>
    private List<Katalogfilterzeile> _loeschUebersprungen = new();
    /// <summary>
    /// Banner text; an empty string hides the banner.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Deviation tracker, reached through Abw, which first hands it the current
    /// KatalogabweichungWege.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();

    /// <summary>Projektliste (die ausgewählten Wärmepumpen).</summary>
    [Parameter] public List<WaermepumpeAnlageDaten> Zeilen { get; set; } = new();
    /// <summary>Eine zusätzliche Spalte der Projektliste.</summary>
    [Parameter] public Zusatzspalte? Zusatzspalte { get; set; }
    /// <summary>Der Wärmepumpen-Katalog.</summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalog { get; set; }
    /// <summary>
    /// Column profile of the catalog. Its Art chooses the default filter state, and Zusammenfassung
    /// and VergleichKatalogsatz only use catalog columns when it is set.
    /// </summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    /// <summary>Die Parameterwerte eines Katalogsatzes zum Vergleich.</summary>
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    /// <summary>Die Parameterwerte des Projektsatzes zur Kennnummer der Zeile.</summary>
    [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }
    /// <summary>
    /// Preset filter state; when null, the register's state for the profile's kind is used, with
    /// heat pumps as the fallback kind.
    /// </summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    /// <summary>Die Parameter der Anlage-Felder einer Zeile.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>? AnlageGaben { get; set; }
    /// <summary>Eine Zeile für den gewählten Katalog-Eintrag anlegen.</summary>
    [Parameter] public Func<string, WaermepumpeAnlageDaten?>? Anlegen { get; set; }
    /// <summary>Die frisch angelegte Zeile ins Projekt legen.</summary>
    [Parameter] public Action<WaermepumpeAnlageDaten>? Uebernehmen { get; set; }
    /// <summary>Eine Zeile aus dem Projekt streichen.</summary>
    [Parameter] public Action<WaermepumpeAnlageDaten>? Entfernen { get; set; }
    /// <summary>Die links markierte Wärmepumpe durch den rechts gewählten
    /// Katalog-Satz ersetzen; Argumente: Zeile und Katalog-Kennnummer.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, int, bool>? Umstellen { get; set; }
    /// <summary>Wärmepumpen-Satz der Zeile lesen.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, WaermepumpeStammDaten?>? ProjektSatz { get; set; }
    /// <summary>Wie <see cref="ProjektSatz"/>, zur Katalog-Kennnummer.</summary>
    [Parameter] public Func<int, WaermepumpeStammDaten?>? KatalogSatz { get; set; }
    /// <summary>Kennlinien der Zeile zum Einzeichnen.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, KennlinienBilder?>? ProjektBilder { get; set; }
    /// <summary>Wie <see cref="ProjektBilder"/>, zur Katalog-Kennnummer.</summary>
    [Parameter] public Func<int, KennlinienBilder?>? KatalogBilder { get; set; }
    /// <summary>Einen Katalog-Eintrag streichen — je Katalog-Kennnummer, als
    /// Zeichenkette die Meldung. <c>null</c>: Löschen gesperrt.</summary>
    [Parameter] public Func<int, string>? KatalogLoeschen { get; set; }
    /// <summary>
    /// Return-path operations. Without them the return-path button is not rendered and BeiRueckweg
    /// does nothing.
    /// </summary>
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }
    /// <summary>
    /// Lock operation passed on to the Katalogschloss beneath the catalog list.
    /// </summary>
    [Parameter] public Schlossweg? Schloss { get; set; }
    /// <summary>Öffnet die Kosten der Zeile; Argument: <c>true</c> Betriebskosten.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, bool, Task>? KostenOeffnen { get; set; }
    /// <summary>Die Kosten der Zeile — Investitionen und Betrieb.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, (double, double)>? Kostensumme { get; set; }
    /// <summary>Öffnet die Energiekosten der Zeile.</summary>
    [Parameter] public Func<WaermepumpeAnlageDaten, Task>? EnergiekostenOeffnen { get; set; }
    /// <summary>
    /// Wizard mode drops the OK and Cancel bar and the cost buttons, and KostenNachziehen reads no
    /// costs.
    /// </summary>
    [Parameter] public bool Wizard { get; set; }
    /// <summary>
    /// Raised with true for OK and with false for Cancel, the close cross or Escape.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>
    /// Saves an edited catalog record; this class always passes false as the second argument. Its
    /// presence is one condition of KatalogSatzSpeicherbar.
    /// </summary>
    [Parameter] public Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>? KatalogSpeichern { get; set; }
    /// <summary>Die Kennlinien eines Katalogsatzes zur Katalog-Kennnummer.</summary>
    [Parameter] public Func<int, IReadOnlyList<KennlinienZeile>?>? KatalogKennlinien { get; set; }
    /// <summary>Die Kennlinien auf den Katalogsatz schreiben.</summary>
    [Parameter] public Func<int, IReadOnlyList<KennlinienZeile>, bool>? KatalogKennlinienAbgleichen { get; set; }
    /// <summary>Die Parameter des Dialogs für einen neuen Katalogsatz.</summary>
    [Parameter] public Func<IReadOnlyDictionary<string, object>>? NeuGaben { get; set; }
    /// <summary>
    /// Operations of the deviation tracker; while null, FeldAbweichend yields null and no field is
    /// flagged.
    /// </summary>
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    /// <summary>
    /// Filter texts shared with the catalog list; OnParametersSet writes SpalteWahl into this
    /// object on every parameter pass.
    /// </summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public string RueckwegBleibtText { get; set; } = "";
    [Parameter] public string TitelText { get; set; } = "Wärmepumpen Verwaltung";
    [Parameter] public string KopfbandText { get; set; } = "Geben Sie die Daten der Wärmepumpe ein";
    [Parameter] public string LabelProjektliste { get; set; } = "ausgewählte Wärmepumpen:";
    [Parameter] public string LabelKatalogliste { get; set; } = "Wärmepumpen aus Datenbank:";
    [Parameter] public string LabelUmstellen { get; set; } = "Markierte auf diese Wärmepumpe umstellen";
    [Parameter] public string TipUmstellen { get; set; } = "Die links markierte Wärmepumpe durch die rechts markierte ersetzen — Betriebsdaten und Kosten der Zeile bleiben.";
    [Parameter] public string TipUmstellenEiner { get; set; } = MyResource.Resource.WPV_TIP_UMSTELLEN_EINER;
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string SpalteHersteller { get; set; } = "Hersteller";
    [Parameter] public string SpalteTyp { get; set; } = "Typ";
    [Parameter] public string SpalteLeistung { get; set; } = MyResource.Resource.WPV_SP_LEISTUNG;
    [Parameter] public string SpalteVorlauf { get; set; } = MyResource.Resource.WPV_SP_VORLAUF;
    [Parameter] public string SpalteRuecklauf { get; set; } = MyResource.Resource.WPV_SP_RUECKLAUF;
    [Parameter] public string SpalteBetriebsart { get; set; } = "Betriebsart";
    [Parameter] public string TextAnlagePruefen { get; set; } = MyResource.Resource.WPV_MSG_ANLAGE_PRUEFEN;
    [Parameter] public string LabelKennlinien { get; set; } = "Kenndaten Kennlinien:";
    [Parameter] public string ReiterCop { get; set; } = "COP";
    [Parameter] public string ReiterLeistung { get; set; } = "Leistung";
    [Parameter] public string PlatzhalterBild { get; set; } = "Keine Kennlinien vorhanden";
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    /// <summary>
    /// Used when exactly one catalog row is to be deleted; {0} receives its name.
    /// </summary>
    [Parameter] public string FrageLoeschen { get; set; } = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
    [Parameter] public string TitelLoeschen { get; set; } = "Löschen";
    [Parameter] public string LeerText { get; set; } = "Links eine Wärmepumpe markieren oder rechts eine aus der Datenbank übernehmen.";
    /// <summary>
    /// Placeholder {0} receives the row name and {1} the reason, used when OK finds an unchecked
    /// new row.
    /// </summary>
    [Parameter] public string MangelFormat { get; set; } = "„{0}“: {1}";
    [Parameter] public string OkText { get; set; } = MyResource.Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_WPAuswahl.btn_Help";
    [Parameter] public string BtnKenndatenText { get; set; } = MyResource.Resource.WPS_BTN_KENNDATEN;
    [Parameter] public string TextNurImProjekt { get; set; } = MyResource.Resource.WPV_NUR_IM_PROJEKT;

    /// <summary>Die gewählte Projektzeile — <c>null</c>, solange ein Katalogsatz gewählt ist.</summary>
    public WaermepumpeAnlageDaten? Gewaehlt => _gewaehlt;

    /// <summary>Der gewählte Katalog-Eintrag.</summary>
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;

    /// <summary>Die Satz-Überlagerung einer Projektzeile ist offen.</summary>
    public bool DetailOffen => _satzGross && _anlageGaben != null;

    /// <summary>
    /// Field editor of the project row while its overlay is open, otherwise null.
    /// </summary>
    public WaermepumpeAnlageFelder? Anlagenfelder => _anlage;

    /// <summary>Der Vorschlag des Rückwegs — <c>null</c>, solange keiner offen ist.</summary>
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    /// <summary>
    /// Check selection of the project column.
    /// </summary>
    public Bereichswahl ProjektWahl => _projektWahl;

    /// <summary>
    /// Check selection of the catalog column.
    /// </summary>
    public Bereichswahl KatalogWahl => _katalogWahl;

    /// <summary>
    /// Current banner text, empty when no banner is shown.
    /// </summary>
    public string Meldung => _meldung;

    /// <summary>
    /// True while the record overlay is open, whichever kind of row it shows.
    /// </summary>
    public bool SatzUeberlagerungOffen => _satzGross;

    /// <summary>
    /// Working copy of the master record, null unless the overlay edits a record.
    /// </summary>
    public WaermepumpeStammDaten? SatzBearbeitung => _satzBearbeitung;

    /// <summary>Der Dialog für einen neuen Katalogsatz ist offen.</summary>
    public bool NeuOffen => _neuGaben != null;

    /// <summary>
    /// Sequence numbers here and in the fragment builders are assigned by hand and each builder
    /// keeps its own range, so the renderer can match elements between renders; renumbering one
    /// builder must not collide with another.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a title the header gets a modifier class and drops both the heading and the
        // close cross, leaving Cancel and Escape as ways to close.
        var mitTitel = !string.IsNullOrEmpty(TitelText);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Captured so OnAfterRenderAsync can focus the root element.
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-dialog-kontext");
        builder.AddAttribute(12, "title", KopfbandText);
        builder.AddContent(13, KopfbandText);
        builder.CloseElement();
        builder.AddMarkupContent(14, "\n");
        builder.OpenComponent<InfoKnopf>(15);
        builder.AddComponentParameter(16, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(17);
            builder.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner is only present while there is text to show.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(19);
            builder.AddComponentParameter(20, "Stufe", _meldungStufe);
            builder.AddComponentParameter(21, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<Zweispaltenauswahl>(22);
        builder.AddComponentParameter(23, "Dialogname", "Waermepumpe");
        builder.AddComponentParameter(24, "LinksTitel", LabelProjektliste);
        builder.AddComponentParameter(25, "RechtsTitel", LabelKatalogliste);
        builder.AddComponentParameter(26, "KatalogZeile", 46);
        builder.AddComponentParameter(27, "UebernehmenText", LabelHinzu);
        // Adding is disabled when KatalogZiele is empty, that is when no catalog box is checked
        // and no catalog row is marked.
        builder.AddComponentParameter(28, "UebernehmenGesperrt", KatalogZiele().Count == 0);
        builder.AddComponentParameter(29, "Uebernehmen", EventCallback.Factory.Create(this, BeiHinzu));
        builder.AddComponentParameter(30, "EntfernenText", LabelEntfernen);
        // Removing is disabled when neither a checked nor a marked project row exists.
        builder.AddComponentParameter(31, "EntfernenGesperrt", ProjektZiele().Count == 0);
        builder.AddComponentParameter(32, "Entfernen", EventCallback.Factory.Create(this, BeiLoeschen));
        builder.AddComponentParameter(33, "ProjektWahl", _projektWahl);
        // Keys of the visible rows in display order, so the column component works on exactly the
        // rows shown.
        builder.AddComponentParameter(34, "ProjektSichtbar", ProjektSchluessel());
        builder.AddComponentParameter(35, "KatalogWahl", _katalogWahl);
        // Only the rows left after the catalog filter, once the list has rendered.
        builder.AddComponentParameter(36, "KatalogSichtbar", KatalogSichtbar());
        builder.AddComponentParameter(37, "WahlGeaendert", EventCallback.Factory.Create<Auswahlbereich>(this, BeiWahlGeaendert));
        builder.AddComponentParameter(38, "KatalogFussName", _katalogZeile?.Bezeichner);
        builder.AddComponentParameter(39, "SatzArt", SatzArt);
        builder.AddComponentParameter(40, "SatzName", SatzName);
        builder.AddComponentParameter(41, "SatzKenndaten", SatzKenndaten);
        builder.AddComponentParameter(42, "SatzAbweichung", SatzAbweichungstext);
        builder.AddComponentParameter(43, "SatzNurLesen", SatzNurLesen);
        builder.AddComponentParameter(44, "SatzFehler", _satzUeberlagerungFehler);
        builder.AddComponentParameter(45, "SatzVergroessert", EventCallback.Factory.Create(this, BeiSatzVergroessert));
        builder.AddComponentParameter(46, "SatzUebernommen", EventCallback.Factory.Create(this, BeiSatzUebernommen));
        builder.AddComponentParameter(47, "SatzVerworfen", EventCallback.Factory.Create(this, BeiSatzVerworfen));
        builder.AddComponentParameter(48, "SatzZusammenfassung", Zusammenfassung());
        builder.AddComponentParameter(49, "KnopfleisteAmSatz", true);
        // Comparison callbacks receive a row key and build the comparison record from project or
        // catalog data.
        builder.AddComponentParameter(50, "VergleichProjekt", new Func<string, Vergleichssatz?>(VergleichProjektsatz));
        builder.AddComponentParameter(51, "VergleichKatalog", new Func<string, Vergleichssatz?>(VergleichKatalogsatz));
        builder.AddComponentParameter(52, "KatalogGewaehlt", _katalogZeile?.Schluessel);
        builder.AddComponentParameter(53, "VergleichAbgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
        // Key of the marked project row for keyboard navigation; BeiProjektTastenwahl maps a
        // changed key back to the row.
        builder.AddComponentParameter(54, "ProjektGewaehlt", _gewaehlt == null ? null : Projektschluessel(_gewaehlt));
        builder.AddComponentParameter(55, "ProjektGewaehltChanged", EventCallback.Factory.Create<string>(this, BeiProjektTastenwahl));
        // The slots are filled by the builder methods below, each using the sequence range that
        // starts at the number given here.
        builder.AddAttribute(56, "Leistenzusatz", new RenderFragment(LeistenzusatzBauen));
        builder.AddAttribute(71, "Links", new RenderFragment(ProjektlisteBauen));
        builder.AddAttribute(141, "Rechts", new RenderFragment(KataloglisteBauen));
        builder.AddAttribute(157, "KatalogFuss", new RenderFragment(KatalogFussBauen));
        builder.AddAttribute(194, "KatalogFussRechts", new RenderFragment(KatalogFussRechtsBauen));
        builder.AddAttribute(200, "Satz", new RenderFragment(SatzBauen));
        // Captured so selection handlers can open or hold the overlay and forward keys.
        builder.AddComponentReferenceCapture(324, r => _zweispalten = r as Zweispaltenauswahl);
        builder.CloseComponent();

        // In wizard mode the host provides its own navigation, so the OK and Cancel bar is left
        // out.
        if (!Wizard)
        {
            builder.OpenComponent<SpeichernLeiste>(325);
            builder.AddComponentParameter(326, "OkText", OkText);
            builder.AddComponentParameter(327, "AbbrechenText", AbbrechenText);
            builder.AddComponentParameter(328, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            builder.CloseComponent();
        }

        // The new-record overlay offers no close control of its own; it closes when the inner
        // dialog reports back to NeuFertig.
        builder.OpenComponent<Ueberlagerung>(329);
        builder.AddComponentParameter(330, "Offen", _neuGaben != null);
        builder.AddComponentParameter(331, "Schliessbar", false);
        builder.AddComponentParameter(332, "Titel", "");
        builder.AddComponentParameter(333, "Geschlossen", EventCallback.Factory.Create(this, () => NeuFertig(false)));
        builder.AddAttribute(334, "KindInhalt", new RenderFragment(NeuDialogBauen));
        builder.CloseComponent();
        builder.AddMarkupContent(338, "\n");

        // Closing the curve editor's overlay from outside passes null to KatalogKennlinienFertig,
        // which closes it without writing.
        builder.OpenComponent<Ueberlagerung>(339);
        builder.AddComponentParameter(340, "Offen", _katalogKennlinien != null);
        builder.AddComponentParameter(341, "Titel", BtnKenndatenText);
        builder.AddComponentParameter(342, "Geschlossen", EventCallback.Factory.Create(this, () => KatalogKennlinienFertig(null)));
        builder.AddAttribute(343, "KindInhalt", new RenderFragment(KennlinienEditorBauen));
        builder.CloseComponent();
        builder.AddMarkupContent(350, "\n");

        // The return-path title is only computed while proposals exist; its header carries the
        // catalog-record mark.
        builder.OpenComponent<Ueberlagerung>(351);
        builder.AddComponentParameter(352, "Offen", _rueckweg != null);
        builder.AddComponentParameter(353, "Titel", _rueckweg == null ? "" : Rueckwegregel.Titel(_rueckweg));
        builder.AddComponentParameter(354, "Kopfzusatz", MarkeKatalogsatz);
        builder.AddComponentParameter(355, "Geschlossen", EventCallback.Factory.Create(this, () => RueckwegFertig(null)));
        builder.AddAttribute(356, "KindInhalt", new RenderFragment(RueckwegfrageBauen));
        builder.CloseComponent();
        builder.AddMarkupContent(362, "\n");

        // Delete question; its answer, or null when dismissed, goes to BeiLoeschfrage.
        builder.OpenComponent<Rueckfrage>(363);
        builder.AddComponentParameter(364, "Offen", _loeschfrage);
        builder.AddComponentParameter(365, "TitelText", TitelLoeschen);
        builder.AddComponentParameter(366, "JaText", JaText);
        builder.AddComponentParameter(367, "NeinText", NeinText);
        builder.AddComponentParameter(368, "Frage", LoeschfrageText);
        builder.AddComponentParameter(369, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>Umstellen- und Rückweg-Knopf zwischen den beiden Spalten.</summary>
    private void LeistenzusatzBauen(RenderTreeBuilder b)
    {
        // Switching needs the delegate, exactly one project target and exactly one catalog target;
        // otherwise the button is disabled and its tooltip switches to TipUmstellenEiner.
        var moeglich = UmstellenMoeglich;
        b.OpenElement(57, "button");
        b.AddAttribute(58, "type", "button");
        b.AddAttribute(59, "class", "epos-knopf epos-zweispalten-knopf epos-wp-umstellen");
        b.AddAttribute(60, "title", moeglich ? TipUmstellen : TipUmstellenEiner);
        b.AddAttribute(61, "disabled", !moeglich);
        b.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUmstellen));
        b.AddContent(63, LabelUmstellen);
        b.CloseElement();
        // The return-path button only exists with RueckwegWege and is disabled while no project
        // row is targeted.
        if (RueckwegWege == null) return;
        b.OpenElement(64, "button");
        b.AddAttribute(65, "type", "button");
        b.AddAttribute(66, "class", "epos-knopf epos-zweispalten-knopf epos-knopf--rueckweg");
        b.AddAttribute(67, "title", MyResource.Resource.KATRUECK_BTN_HINWEIS);
        b.AddAttribute(68, "disabled", ProjektZiele().Count == 0);
        b.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiRueckweg));
        b.AddContent(70, MyResource.Resource.KATRUECK_BTN);
        b.CloseElement();
    }

    /// <summary>Die Projektliste als Tabelle.</summary>
    private void ProjektlisteBauen(RenderTreeBuilder b)
    {
        // The wrapper is focusable so arrow and other keys can be forwarded through
        // BeiProjektTaste to the two-column component.
        b.OpenElement(72, "div");
        b.AddAttribute(73, "class", "epos-raster-huelle");
        b.AddAttribute(74, "tabindex", "0");
        b.AddAttribute(75, "aria-label", LabelProjektliste);
        b.AddAttribute(76, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
        b.OpenElement(77, "table");
        b.AddAttribute(78, "class", "epos-raster");

        b.OpenElement(79, "thead");
        b.OpenElement(80, "tr");
        b.OpenElement(81, "th");
        b.AddAttribute(82, "class", "epos-spalte-kaestchen");
        b.OpenComponent<Wahlkaestchen>(83);
        b.AddComponentParameter(84, "Bereich", Auswahlbereich.Projekt);
        b.CloseComponent();
        b.CloseElement();
        // Six header cells share one sequence number inside the loop; their order must match the
        // cell array built per row below.
        foreach (var titel in new[] { SpalteHersteller, SpalteTyp, SpalteLeistung, SpalteVorlauf, SpalteRuecklauf, SpalteBetriebsart })
        {
            b.OpenElement(86, "th");
            b.AddContent(87, titel);
            b.CloseElement();
        }
        if (Zusatzspalte != null)
        {
            b.OpenElement(103, "th");
            b.AddAttribute(104, "class", "epos-spalte-zusatz");
            b.AddContent(105, Zusatzspalte.Titel);
            b.CloseElement();
        }
        if (AnlageGaben != null)
        {
            b.OpenElement(106, "th");
            b.AddAttribute(107, "class", "epos-spalte-stift");
            b.OpenComponent<Zeilenstift>(108);
            b.AddComponentParameter(109, "Kopf", true);
            b.CloseComponent();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();

        b.OpenElement(111, "tbody");
        // One table row per project row, in the order of Zeilen.
        foreach (var z in Zeilen)
        {
            // The mark is decided by reference, so only the exact object in _gewaehlt is
            // highlighted.
            var gewaehlt = ReferenceEquals(z, _gewaehlt);
            b.OpenElement(112, "tr");
            b.AddAttribute(113, "class", gewaehlt ? "epos-zeile--gewaehlt" : null);
            b.OpenElement(114, "td");
            b.AddAttribute(115, "class", "epos-spalte-kaestchen");
            b.OpenComponent<Wahlkaestchen>(116);
            b.AddComponentParameter(117, "Bereich", Auswahlbereich.Projekt);
            b.AddComponentParameter(118, "Schluessel", Projektschluessel(z));
            b.AddComponentParameter(119, "Kurztext", z.Bezeichner);
            b.CloseComponent();
            b.CloseElement();
            // Cell values in the same order as the header titles: firm, name, nominal output,
            // flow, return, operating mode.
            var zellen = new object?[] { z.Firma, z.Bezeichner, z.Nennleistung, z.Vorlauf, z.Ruecklauf, z.Betriebsart };
            for (var spalte = 0; spalte < zellen.Length; spalte++)
            {
                var wert = zellen[spalte];
                b.OpenElement(120, "td");
                b.AddAttribute(121, "class", "epos-zelle-wahl");
                b.OpenElement(122, "span");
                b.AddAttribute(123, "class", "epos-zeilenzelle epos-projektzeile");
                b.AddAttribute(124, "title", wert);
                b.AddAttribute(125, "aria-current", gewaehlt ? "true" : null);
                // A click on any cell marks the row; ProjektZeileKlick ignores clicks on the row
                // that is already marked.
                b.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(z)));
                b.AddContent(127, wert);
                b.CloseElement();
                // The deviation marker sits in the name cell, looked up by the row's IdWp.
                if (spalte == 1)
                {
                    b.OpenComponent<Katalogabweichungszeichen>(128);
                    b.AddComponentParameter(129, "Abweichung", Abw.Von(z.IdWp));
                    b.CloseComponent();
                }
                b.CloseElement();
            }
            if (Zusatzspalte != null)
            {
                b.OpenElement(130, "td");
                b.AddAttribute(131, "class", "epos-spalte-zusatz");
                b.OpenComponent<ZusatzspalteZelle>(132);
                b.AddComponentParameter(133, "Spalte", Zusatzspalte);
                b.AddComponentParameter(134, "Zeile", z);
                b.AddComponentParameter(135, "Kurztext", z.Bezeichner);
                b.CloseComponent();
                b.CloseElement();
            }
            // The pen column only exists with AnlageGaben, matching the header cell; the pen marks
            // the row and opens its overlay.
            if (AnlageGaben != null)
            {
                b.OpenElement(136, "td");
                b.AddAttribute(137, "class", "epos-spalte-stift");
                b.OpenComponent<Zeilenstift>(138);
                b.AddComponentParameter(139, "Hinweis", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS);
                b.AddComponentParameter(140, "Geklickt", EventCallback.Factory.Create(this, () => BeiProjektStift(z)));
                b.CloseComponent();
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Die Katalogliste mit Filterleiste.</summary>
    private void KataloglisteBauen(RenderTreeBuilder b)
    {
        // The list gets the full catalog and the filter state, and reports the marked name,
        // checked keys and pen clicks back to this component.
        b.OpenComponent<Katalogliste>(142);
        b.AddComponentParameter(143, "Profil", Katalogprofil);
        b.AddComponentParameter(144, "Zeilen", _katalog);
        b.AddComponentParameter(145, "Filterstand", _filterstand);
        b.AddComponentParameter(146, "Texte", Filtertexte);
        b.AddComponentParameter(147, "Gewaehlt", _katalogGewaehlt);
        // Choosing a catalog row in the list clears the project mark through KatalogZeileWaehlen.
        b.AddComponentParameter(148, "GewaehltChanged", EventCallback.Factory.Create<string>(this, KatalogZeileWaehlen));
        b.AddComponentParameter(149, "Vergleichsparameter", _vergleichsgabe);
        b.AddComponentParameter(150, "ZeileIstWahl", true);
        b.AddComponentParameter(151, "Kaestchen", true);
        b.AddComponentParameter(152, "Gewaehlte", _katalogKaestchen);
        b.AddComponentParameter(153, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKatalogKaestchen));
        // A pen click on a catalog row marks it first, then opens its overlay.
        b.AddComponentParameter(154, "Bearbeiten", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogStift));
        b.AddComponentParameter(155, "BearbeitenHinweis", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
        b.AddComponentReferenceCapture(156, r => _katalogliste = r as Katalogliste);
        b.CloseComponent();
    }

    /// <summary>Schloss, Löschen und Bearbeiten unter der Katalogliste.</summary>
    private void KatalogFussBauen(RenderTreeBuilder b)
    {
        // The lock control receives KatalogSperrgrund, which is set while a project row is marked,
        // and reports switches and refusals back.
        b.OpenComponent<Katalogschloss>(158);
        b.AddComponentParameter(159, "Weg", Schloss);
        b.AddComponentParameter(160, "Zeile", _katalogZeile);
        b.AddComponentParameter(161, "Sperrgrund", KatalogSperrgrund);
        b.AddComponentParameter(162, "JaText", JaText);
        b.AddComponentParameter(163, "NeinText", NeinText);
        b.AddComponentParameter(164, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
        b.AddComponentParameter(165, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
        b.AddComponentReferenceCapture(166, r => _katalogschloss = r as Katalogschloss);
        b.CloseComponent();

        // Delete only exists with KatalogLoeschen. While blocked it gets aria-disabled instead of
        // disabled, so a click still arrives and BeiSchlossAbgelehnt shows the reason in the
        // banner.
        if (KatalogLoeschen != null)
        {
            var grund = KatalogSperrgrund;
            if (grund != null)
            {
                b.OpenElement(167, "button");
                b.AddAttribute(168, "type", "button");
                b.AddAttribute(169, "class", "epos-knopf epos-knopf--loeschen");
                b.AddAttribute(170, "aria-disabled", "true");
                b.AddAttribute(171, "title", grund);
                b.AddAttribute(172, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchlossAbgelehnt(grund)));
                b.AddContent(173, BtnLoeschenText);
                b.CloseElement();
            }
            else
            {
                b.OpenElement(174, "button");
                b.AddAttribute(175, "type", "button");
                b.AddAttribute(176, "class", "epos-knopf epos-knopf--loeschen");
                // Enabled once a catalog row is checked or marked.
                b.AddAttribute(177, "disabled", KatalogZiele().Count == 0);
                b.AddAttribute(178, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschenGefragt));
                b.AddContent(179, BtnLoeschenText);
                b.CloseElement();
            }
        }

        // With a project row marked, the edit button opens that row's overlay and the catalog edit
        // button is not rendered.
        if (SatzArt == Satzmarke.Projektsatz)
        {
            b.OpenElement(180, "button");
            b.AddAttribute(181, "type", "button");
            b.AddAttribute(182, "class", "epos-knopf epos-knopf--bearbeiten-projekt");
            b.AddAttribute(183, "title", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS);
            b.AddAttribute(184, "disabled", _gewaehlt == null);
            b.AddAttribute(185, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiProjektBearbeiten));
            b.AddContent(186, BtnBearbeitenText);
            b.CloseElement();
            return;
        }
        b.OpenElement(187, "button");
        b.AddAttribute(188, "type", "button");
        b.AddAttribute(189, "class", "epos-knopf epos-knopf--bearbeiten-katalog");
        // For a protected catalog row the tooltip tells to lift the lock first; the button itself
        // stays enabled as long as a catalog row is marked.
        b.AddAttribute(190, "title", _katalogZeile?.Geschuetzt == true
            ? MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN
            : MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
        b.AddAttribute(191, "disabled", _katalogZeile == null);
        b.AddAttribute(192, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten));
        b.AddContent(193, BtnBearbeitenText);
        b.CloseElement();
    }

    private void KatalogFussRechtsBauen(RenderTreeBuilder b)
    {
        // The new-record button exists only when NeuGaben can supply dialog parameters.
        if (NeuGaben == null) return;
        b.OpenElement(195, "button");
        b.AddAttribute(196, "type", "button");
        b.AddAttribute(197, "class", "epos-knopf epos-knopf--neu");
        b.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
        b.AddContent(199, MyResource.Resource.AUSWAHL_BTN_NEU);
        b.CloseElement();
    }

    /// <summary>Der Satz der markierten Zeile: Kostenleiste, Anlage-Felder im Projekt,
    /// Stammdaten und Kennlinien im Katalog.</summary>
    private void SatzBauen(RenderTreeBuilder b)
    {
        // With nothing marked, only the hint line is shown.
        if (_gewaehlt == null && _katalogZeile == null)
        {
            b.OpenComponent<Herleitungszeile>(201);
            b.AddComponentParameter(202, "Text", LeerText);
            b.CloseComponent();
            return;
        }
        b.OpenElement(203, "div");
        // The modifier class tells a catalog record from a project record.
        b.AddAttribute(204, "class", "epos-wp-satzueberlagerung " + (_gewaehlt == null ? "epos-wp-satzueberlagerung--katalog" : "epos-wp-satzueberlagerung--projekt"));

        b.OpenElement(205, "div");
        b.AddAttribute(206, "class", "epos-leiste epos-wp-satz-kostenzeile");
        // Real cost buttons need a project row, wizard mode off and KostenOeffnen; for a catalog
        // row outside wizard mode, placeholder buttons only report TextNurImProjekt when clicked.
        if (!Wizard && _gewaehlt != null && KostenOeffnen != null)
        {
            b.OpenComponent<KostenKnoepfeLeiste>(207);
            b.AddComponentParameter(208, "KostenOeffnen", KostenLeiste);
            b.AddComponentParameter(209, "EnergiekostenOeffnen", EnergieLeiste);
            b.AddComponentParameter(210, "InvestText", KostenInvestText);
            b.AddComponentParameter(211, "BetriebText", KostenBetriebText);
            b.AddComponentParameter(212, "EnergieText", KostenEnergieText);
            b.CloseComponent();
        }
        else if (!Wizard && _gewaehlt == null)
        {
            foreach (var text in new[] { KostenInvestText, KostenBetriebText, KostenEnergieText })
            {
                b.OpenElement(213, "button");
                b.AddAttribute(214, "type", "button");
                b.AddAttribute(215, "class", "epos-knopf epos-knopf--nurprojekt");
                b.AddAttribute(216, "aria-disabled", "true");
                b.AddAttribute(217, "title", TextNurImProjekt);
                b.AddAttribute(218, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NurImProjektMelden));
                b.AddContent(219, text);
                b.CloseElement();
            }
        }
        b.CloseElement();

        // A project row with field parameters gets the deviation bar and the field editor;
        // otherwise an existing working copy, for a catalog row or for a project row without field
        // parameters, gets the catalog-style sections.
        if (_gewaehlt != null && _anlageGaben != null)
        {
            b.OpenComponent<Katalogabweichungsleiste>(220);
            b.AddComponentParameter(221, "Abweichung", Abw.Von(_gewaehlt.IdWp));
            b.AddComponentParameter(222, "SatzName", _gewaehlt.Bezeichner);
            b.AddComponentParameter(223, "Erneuern", EventCallback.Factory.Create(this, BeiKatalogErneuern));
            // Renewing is disabled when the tracker reports that it cannot renew;
            // ErneuernSperrgrund supplies the reason on demand.
            b.AddComponentParameter(224, "Gesperrt", !Abw.KannErneuern);
            b.AddComponentParameter(225, "Sperrgrund", new Func<string?>(ErneuernSperrgrund));
            b.AddComponentParameter(226, "JaText", JaText);
            b.AddComponentParameter(227, "NeinText", NeinText);
            b.CloseComponent();
            b.AddMarkupContent(228, "\n");
            b.OpenComponent<WaermepumpeAnlageFelder>(229);
            b.AddMultipleAttributes(230, _anlageGaben);
            b.AddComponentParameter(231, "Wizard", Wizard);
            b.AddComponentParameter(232, "KostenleisteAnzeigen", false);
            b.AddComponentParameter(233, "Abweichend", FeldAbweichend);
            // Keying by row and renew counter makes the renderer create a new field editor when
            // the row changes or after a successful renew.
            b.SetKey((_gewaehlt, _erneuert));
            b.AddComponentReferenceCapture(234, r => _anlage = r as WaermepumpeAnlageFelder);
            b.CloseComponent();
        }
        else if (_satzBearbeitung != null)
        {
            b.OpenElement(235, "div");
            b.AddAttribute(236, "class", "epos-wp-anlagefelder epos-wp-anlagefelder--katalog");
            b.OpenElement(237, "div");
            b.AddAttribute(238, "class", "epos-wp-abschnitte");

            b.OpenElement(239, "section");
            b.AddAttribute(240, "class", "epos-wp-abschnitt epos-wp-abschnitt--auslegung");
            b.OpenComponent<Gruppenkopf>(241);
            b.AddComponentParameter(242, "Titel", MyResource.Resource.WPA_GRP_AUSLEGUNG);
            b.AddAttribute(243, "KindInhalt", new RenderFragment(KatalogAuslegungBauen));
            b.CloseComponent();
            b.CloseElement();
            b.AddMarkupContent(248, "\n");

            b.OpenElement(249, "section");
            b.AddAttribute(250, "class", "epos-wp-abschnitt epos-wp-abschnitt--kenndaten");
            b.OpenComponent<Gruppenkopf>(251);
            b.AddComponentParameter(252, "Titel", MyResource.Resource.WPA_GRP_KENNDATEN);
            b.AddAttribute(253, "KindInhalt", new RenderFragment(KatalogKenndatenBauen));
            b.CloseComponent();
            b.CloseElement();
            b.AddMarkupContent(294, "\n");

            b.OpenElement(295, "section");
            b.AddAttribute(296, "class", "epos-wp-abschnitt epos-wp-abschnitt--kennlinien");
            b.OpenElement(297, "h2");
            b.AddAttribute(298, "class", "epos-untergruppe");
            b.AddContent(299, LabelKennlinien);
            b.CloseElement();
            // Tabs are only rendered with images, because KennlinienReiterBauen reads _bilder
            // without a null check.
            if (_bilder != null)
            {
                b.OpenComponent<Reiter>(300);
                b.AddComponentParameter(301, "Bezeichnung", LabelKennlinien);
                b.AddComponentParameter(302, "Aktiv", _blatt);
                // The chosen tab is kept in _blatt so it survives re-renders and row changes.
                b.AddComponentParameter(303, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => { _blatt = wert; }));
                b.AddAttribute(304, "KindInhalt", new RenderFragment(KennlinienReiterBauen));
                b.CloseComponent();
            }
            b.CloseElement();

            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
    }

    /// <summary>
    /// The design section of a catalog record only shows a note that these values exist in the
    /// project.
    /// </summary>
    private void KatalogAuslegungBauen(RenderTreeBuilder b)
    {
        b.OpenElement(244, "p");
        b.AddAttribute(245, "class", "epos-nurprojekt-hinweis");
        b.AddAttribute(246, "role", "note");
        b.AddContent(247, TextNurImProjekt);
        b.CloseElement();
    }

    /// <summary>
    /// Configuration is a placeholder that reports TextNurImProjekt; the curve button exists only
    /// with KatalogKennlinien.
    /// </summary>
    private void KatalogKenndatenBauen(RenderTreeBuilder b)
    {
        b.OpenElement(254, "div");
        b.AddAttribute(255, "class", "epos-leiste");
        b.OpenElement(256, "button");
        b.AddAttribute(257, "type", "button");
        b.AddAttribute(258, "class", "epos-knopf epos-knopf--nurprojekt");
        b.AddAttribute(259, "aria-disabled", "true");
        b.AddAttribute(260, "title", TextNurImProjekt);
        b.AddAttribute(261, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NurImProjektMelden));
        b.AddContent(262, MyResource.Resource.WPA_BTN_KONFIGURATION);
        b.CloseElement();
        b.AddMarkupContent(263, "\n<span class=\"epos-leiste-fueller\"></span>");
        if (KatalogKennlinien != null)
        {
            b.OpenElement(264, "button");
            b.AddAttribute(265, "type", "button");
            b.AddAttribute(266, "class", "epos-knopf epos-wp-katalogkennlinien");
            b.AddAttribute(267, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogKennlinienOeffnen));
            b.AddContent(268, BtnKenndatenText);
            b.CloseElement();
        }
        b.CloseElement();
        b.AddMarkupContent(269, "\n");

        b.OpenElement(270, "div");
        b.AddAttribute(271, "class", "epos-berechnungshilfe");
        b.OpenComponent<InfoKnopf>(272);
        b.AddComponentParameter(273, "Schluessel", "Wizard_WPItem.btn_Help");
        b.AddComponentParameter(274, "MitAssistent", false);
        b.CloseComponent();
        b.AddMarkupContent(275, "\n");
        b.OpenComponent<InfoKnopf>(276);
        b.AddComponentParameter(277, "Schluessel", "Form_WP.Grundlagen");
        b.AddComponentParameter(278, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        b.AddComponentParameter(279, "MitAssistent", false);
        b.CloseComponent();
        b.AddMarkupContent(280, "\n");
        b.OpenComponent<InfoKnopf>(281);
        b.AddComponentParameter(282, "Schluessel", "Form_WP.Berechnung");
        b.AddComponentParameter(283, "StandardKurztext", "Berechnungsweg Wärmepumpe");
        b.AddComponentParameter(284, "MitAssistent", false);
        b.CloseComponent();
        b.CloseElement();
        b.AddMarkupContent(285, "\n");

        // Fields are active only while KatalogSatzSpeicherbar holds; name and cooling output stay
        // fixed, part load may change, and any edit sets _satzGeaendert.
        b.OpenComponent<WaermepumpeStammFelder>(286);
        b.AddComponentParameter(287, "Daten", _satzBearbeitung);
        b.AddComponentParameter(288, "Texte", _felderTexte);
        b.AddComponentParameter(289, "Aktiv", KatalogSatzSpeicherbar);
        b.AddComponentParameter(290, "BezeichnerAenderbar", false);
        b.AddComponentParameter(291, "KuehlleistungAenderbar", false);
        b.AddComponentParameter(292, "TeillastAenderbar", true);
        b.AddComponentParameter(293, "Geaendert", EventCallback.Factory.Create(this, () => { _satzGeaendert = true; }));
        b.CloseComponent();
    }

    /// <summary>
    /// The null-forgiving reads of _bilder rely on this fragment being rendered only when _bilder
    /// is set.
    /// </summary>
    private void KennlinienReiterBauen(RenderTreeBuilder b)
    {
        b.OpenComponent<Reiterblatt>(305);
        b.AddComponentParameter(306, "Schluessel", "COP");
        b.AddComponentParameter(307, "Titel", ReiterCop);
        b.AddAttribute(308, "KindInhalt", new RenderFragment(bb =>
        {
            bb.OpenComponent<DiagrammSvg>(309);
            bb.AddComponentParameter(310, "Modell", _bilder!.Cop);
            bb.AddComponentParameter(311, "Kennung", "wpv-satz-cop");
            bb.AddComponentParameter(312, "Bezeichnung", ReiterCop);
            bb.AddComponentParameter(313, "PlatzhalterText", PlatzhalterBild);
            bb.CloseComponent();
        }));
        b.CloseComponent();
        b.AddMarkupContent(314, "\n");
        b.OpenComponent<Reiterblatt>(315);
        b.AddComponentParameter(316, "Schluessel", "LEISTUNG");
        b.AddComponentParameter(317, "Titel", ReiterLeistung);
        b.AddAttribute(318, "KindInhalt", new RenderFragment(bb =>
        {
            bb.OpenComponent<DiagrammSvg>(319);
            bb.AddComponentParameter(320, "Modell", _bilder!.Leistung);
            bb.AddComponentParameter(321, "Kennung", "wpv-satz-leistung");
            bb.AddComponentParameter(322, "Bezeichnung", ReiterLeistung);
            bb.AddComponentParameter(323, "PlatzhalterText", PlatzhalterBild);
            bb.CloseComponent();
        }));
        b.CloseComponent();
    }

    /// <summary>
    /// The dialog is only built while parameters are present; its result goes to NeuFertig.
    /// </summary>
    private void NeuDialogBauen(RenderTreeBuilder b)
    {
        if (_neuGaben == null) return;
        b.OpenComponent<WaermepumpeStammDialog>(335);
        b.AddMultipleAttributes(336, _neuGaben);
        b.AddComponentParameter(337, "Geschlossen", EventCallback.Factory.Create<bool>(this, NeuFertig));
        b.CloseComponent();
    }

    /// <summary>
    /// The editor is read-only unless the record is editable and KatalogKennlinienAbgleichen can
    /// write curves.
    /// </summary>
    private void KennlinienEditorBauen(RenderTreeBuilder b)
    {
        if (_katalogKennlinien == null || _katalogZeile == null) return;
        b.OpenComponent<KennlinienEditorDialog>(344);
        b.AddComponentParameter(345, "Zeilen", _katalogKennlinien);
        b.AddComponentParameter(346, "IdWp", _katalogZeile.Id);
        b.AddComponentParameter(347, "NurLesen", !KatalogSatzSpeicherbar || KatalogKennlinienAbgleichen == null);
        b.AddComponentParameter(348, "TitelText", "");
        b.AddComponentParameter(349, "Geschlossen", EventCallback.Factory.Create<IReadOnlyList<KennlinienZeile>>(this, KatalogKennlinienFertig));
        b.CloseComponent();
    }

    /// <summary>
    /// Built only with proposals and operations; the inner question returns a message after
    /// running, or null when closed.
    /// </summary>
    private void RueckwegfrageBauen(RenderTreeBuilder b)
    {
        if (_rueckweg == null || RueckwegWege == null) return;
        b.OpenComponent<Rueckwegfrage>(357);
        b.AddComponentParameter(358, "Zeilen", _rueckweg);
        b.AddComponentParameter(359, "Wege", RueckwegWege);
        b.AddComponentParameter(360, "BleibtText", RueckwegBleibtText);
        b.AddComponentParameter(361, "Geschlossen", EventCallback.Factory.Create<string>(this, RueckwegFertig));
        b.CloseComponent();
    }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        // Rebuilding only on a new delegate instance keeps the same wrapper across renders that
        // pass the same delegate.
        if (!ReferenceEquals(_vergleichsgabeQuelle, Vergleichsparameter))
        {
            _vergleichsgabeQuelle = Vergleichsparameter;
            _vergleichsgabe = Katalogladung.Vergleichsgabe(Vergleichsparameter, VergleichsfehlerMelden);
        }
        // Written on every pass so the shared texts show the current column title.
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    /// <summary>Ein Fehler beim Lesen der Vergleichswerte: melden und neu zeichnen.</summary>
    private void VergleichsfehlerMelden(string grund)
    {
        // A comparison read failure becomes a warning in the banner.
        Melden(grund, fehler: true);
        // The task is discarded, so the re-render is queued without waiting for it.
        _ = InvokeAsync(StateHasChanged);
    }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // A preset state wins; otherwise the register supplies the state for the profile's kind.
        _filterstand = Filterstandvorgabe
            ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Waermepumpe);
        // The catalog is loaded before a row is marked, so the first marking already has the
        // catalog; the first project row, if any, is marked, which leaves the catalog unmarked.
        KatalogNeuLaden();
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
    }

    /// <summary>Beim ersten Aufbau den Fokus auf den Dialog legen, damit Escape greift.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once, even if the component reports a first render again.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // preventScroll keeps the page from jumping while the dialog receives focus.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>Ein fester Schlüssel je Projektzeile.</summary>
    private string Projektschluessel(WaermepumpeAnlageDaten z)
    {
        // A row not yet seen gets the next number: the first row asked for gets "1", the second
        // "2", and asking again for the first still returns "1".
        if (!_schluessel.TryGetValue(z, out var n)) _schluessel[z] = n = _naechsterSchluessel++;
        return n.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Die Projektschlüssel in Reihenfolge der Zeilen.</summary>
    private IReadOnlyList<string> ProjektSchluessel()
        => Zeilen.Select(Projektschluessel).ToList();

    /// <summary>Die Schlüssel der nach dem Filter angezeigten Katalogzeilen.</summary>
    private IReadOnlyList<string> KatalogSichtbar()
        => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>
    /// With checked boxes, each checked key is mapped back to its row in selection order and keys
    /// without a row drop out through OfType; without checks, the marked row alone or an empty
    /// list.
    /// </summary>
    private List<WaermepumpeAnlageDaten> ProjektZiele()
    {
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte.Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<WaermepumpeAnlageDaten>().ToList();
        return _gewaehlt != null ? new List<WaermepumpeAnlageDaten> { _gewaehlt } : new();
    }

    /// <summary>Die angekreuzten Katalogzeilen — ohne Kreuz die gewählte.</summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        // Checked keys are matched against the full _katalog, not only the filtered rows; without
        // checks, the marked catalog row alone or an empty list.
        if (_katalogWahl.Anzahl > 0)
            return _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>().ToList();
        return _katalogZeile != null ? new List<Katalogfilterzeile> { _katalogZeile } : new();
    }

    /// <summary>Das Umstellen nimmt genau eine Projektzeile und genau eine Katalogzeile.</summary>
    private bool UmstellenMoeglich => Umstellen != null && ProjektZielEiner() != null && KatalogZiele().Count == 1;

    /// <summary>
    /// With two or more boxes checked this yields null and switching is off; with one box it yields
    /// that row, or null if its key no longer matches; with none, the marked row.
    /// </summary>
    private WaermepumpeAnlageDaten? ProjektZielEiner()
    {
        if (_projektWahl.Anzahl > 1) return null;
        return _projektWahl.Anzahl == 1
            ? ProjektZiele().FirstOrDefault()
            : _gewaehlt;
    }

    /// <summary>
    /// Tells which kind of record the overlay and the footer refer to; a project mark takes
    /// precedence.
    /// </summary>
    private Satzmarke SatzArt
        => _gewaehlt != null ? Satzmarke.Projektsatz
            : _katalogZeile != null ? Satzmarke.Katalogsatz
                : Satzmarke.Keiner;

    /// <summary>
    /// For a project row the first non-blank of name, type, record name and firm is used; for
    /// example, a blank name and a type "X" give "X".
    /// </summary>
    private string? SatzName
        => _gewaehlt != null ? Erster(_gewaehlt.Bezeichner, _gewaehlt.Typ, _satz?.Name, _gewaehlt.Firma)
            : _katalogZeile?.Bezeichner;

    /// <summary>
    /// Returns null when every value is null, empty or whitespace.
    /// </summary>
    private static string? Erster(params string?[] werte)
        => werte.FirstOrDefault(w => !string.IsNullOrWhiteSpace(w));

    /// <summary>Die Kenndaten-Zeile unter dem Satznamen: Hersteller, Nennleistung,
    /// Heizstab, Vorlauf und der Schreibschutz des Katalogsatzes.</summary>
    private string? SatzKenndaten
    {
        get
        {
            // Null without a mark; otherwise the known parts joined with " · ", which can be an
            // empty string when nothing is known.
            if (SatzArt == Satzmarke.Keiner) return null;
            var teile = new List<string>();
            if (_satz != null)
            {
                if (!string.IsNullOrWhiteSpace(_satz.Firma)) teile.Add(_satz.Firma!);
                if (_satz.Nennleistung is { } k)
                    teile.Add($"{_felderTexte.LabelNennleistung} {k.ToString(CultureInfo.CurrentCulture)} {_felderTexte.EinheitKw}");
                // The heating rod only appears when its power is above zero.
                if (_satz.Heizstab is { } h && h > 0)
                    teile.Add($"{_felderTexte.LabelHeizstab} {h.ToString(CultureInfo.CurrentCulture)} {_felderTexte.EinheitKw}");
            }
            // The flow temperature is only taken from a project row; the read-only note only
            // appears for a protected catalog row while no project row is marked.
            if (_gewaehlt?.Vorlauf is { } v) teile.Add($"{SpalteVorlauf} {v.ToString(CultureInfo.CurrentCulture)}");
            if (_katalogZeile?.Geschuetzt == true && _gewaehlt == null) teile.Add(MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
            return string.Join(" · ", teile);
        }
    }

    private RenderFragment MarkeProjektsatz
        => b =>
        {
            b.OpenElement(370, "span");
            b.AddAttribute(371, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
            b.AddContent(372, MyResource.Resource.AUSWAHL_MARKE_PROJEKTSATZ);
            b.CloseElement();
        };

    /// <summary>
    /// Header mark of the return-path overlay.
    /// </summary>
    private RenderFragment MarkeKatalogsatz
        => b =>
        {
            b.OpenElement(373, "span");
            b.AddAttribute(374, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
            b.AddContent(375, MyResource.Resource.AUSWAHL_MARKE_KATALOGSATZ);
            b.CloseElement();
        };

    /// <summary>Ein ungeschützter Katalogsatz ist bearbeitbar statt nur lesbar.</summary>
    private bool KatalogSatzSpeicherbar
        => _gewaehlt == null && _katalogZeile is { Geschuetzt: false } && KatalogSpeichern != null && _satzBearbeitung != null;

    /// <summary>
    /// A project row is not read-only here; a catalog row is, unless KatalogSatzSpeicherbar holds.
    /// </summary>
    private bool SatzNurLesen => _gewaehlt == null && !KatalogSatzSpeicherbar;

    /// <summary>Die Satz-Überlagerung geht auf: Projektzeile sichern, Anlage-Felder
    /// bzw. eine Kopie des Satzes zum Bearbeiten bereitlegen.</summary>
    private void BeiSatzVergroessert()
    {
        // Each opening starts without error, change flag or remembered curves, so nothing from an
        // earlier session can be written back.
        _satzGross = true;
        _satzUeberlagerungFehler = null;
        _satzGeaendert = false;
        _katalogKennlinienMerker = null;
        if (_gewaehlt is { } z)
        {
            // The snapshot is taken before any edit so that discarding can restore the row.
            _anlagenmerker = z.Schnappschuss();
            _anlageGaben = AnlageGaben?.Invoke(z);
            // When AnlageGaben is missing or yields null, the project row falls back to an
            // editable copy of its record.
            _satzBearbeitung = _anlageGaben == null ? _satz?.Kopie() : null;
        }
        else
        {
            _anlagenmerker = null;
            _anlageGaben = null;
            // For a catalog row only the copy of the record is prepared; it stays null when no
            // record could be read.
            _satzBearbeitung = _satz?.Kopie();
        }
    }

    /// <summary>Die Satz-Überlagerung wird übernommen: eine Projektzeile muss die Prüfung ihrer
    /// Felder bestehen und gilt dann als geprüft; ein geänderter Katalogsatz wird gespeichert.
    /// Ein Mangel oder ein Speicherfehler hält die Überlagerung offen.</summary>
    private void BeiSatzUebernommen()
    {
        // Null or empty means the accept goes through.
        string? fehler = null;
        if (_gewaehlt is { } z)
        {
            // Pruefen returns a message for a defect; without a field editor fehler stays null and
            // the row counts as checked.
            fehler = _anlage?.Pruefen();
            if (string.IsNullOrEmpty(fehler))
            {
                _ungeprueft.Remove(z);
                // After a passed check the row leaves the unchecked set and the editor keeps its
                // curve changes.
                _anlage?.KennlinienBehalten();
            }
        }
        else if (KatalogSatzSpeicherbar && _satzGeaendert)
        {
            // Saving happens only for an editable catalog record that was changed; an unchanged
            // one just closes.
            var satz = _satzBearbeitung!;
            // A thrown failure becomes a failed result carrying the reason and the record name, so
            // both outcomes share one path.
            var ergebnis = Katalogladung.Schreiben(() => KatalogSpeichern!(satz, false), satz.Name,
                grund => new KatalogSpeicherErgebnis(false, grund, satz.Name));
            if (!ergebnis.Ok) fehler = ergebnis.Meldung;
            else KatalogNeuLaden();
        }
        if (!string.IsNullOrEmpty(fehler))
        {
            // On a defect the error is shown in the overlay and the two-column component is told
            // to keep it open.
            _satzUeberlagerungFehler = fehler;
            _zweispalten?.SatzOffenHalten();
            return;
        }
        // Accepted: the remembered catalog curves are kept, so nothing can roll them back later.
        _katalogKennlinienMerker = null;
        // Closing resets the overlay state, then DetailNachziehen reloads record and images of the
        // still marked row.
        SatzUeberlagerungZu();
        DetailNachziehen();
    }

    /// <summary>Die Satz-Überlagerung wird verworfen: die Projektzeile bekommt ihre
    /// gesicherten Werte zurück, im Katalog die gemerkten Kennlinien.</summary>
    private void BeiSatzVerworfen()
    {
        if (_gewaehlt is { } z)
        {
            // Curves are reset first and a failure there is reported; the field values are then
            // restored from the snapshot.
            var kennlinienFehler = _anlage?.KennlinienZuruecksetzen();
            if (!string.IsNullOrEmpty(kennlinienFehler)) Melden(kennlinienFehler, true);
            if (_anlagenmerker is { } m) z.WerteVon(m);
        }
        else if (_katalogKennlinienMerker is { } merk && merk.Zeilen != null && KatalogKennlinienAbgleichen != null)
        {
            // Writes the remembered curves back to their catalog id; a false result becomes
            // KENNLINIEN_NICHT_GESCHRIEBEN, and an empty string means the write went through.
            var (merkId, merkAlt) = merk;
            var ausfahrt = Katalogladung.Schreiben(() => KatalogKennlinienAbgleichen!(merkId, merkAlt) ? "" : Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN,
                _katalogZeile?.Bezeichner, g => g);
            if (ausfahrt.Length > 0) Melden(ausfahrt, fehler: true);
        }
        // The memory is cleared whatever the outcome, so a later discard cannot write the same
        // curves again.
        _katalogKennlinienMerker = null;
        SatzUeberlagerungZu();
        DetailNachziehen();
    }

    private Katalogabweichungsmerker Abw
    {
        // The current KatalogabweichungWege is assigned on every access, so the tracker always
        // uses the latest parameter.
        get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; }
    }

    /// <summary>Der Abweichungshinweis der gewählten Projektzeile.</summary>
    private string? SatzAbweichungstext => _gewaehlt != null ? Abw.Hinweis(_gewaehlt.IdWp) : null;

    /// <summary>Welche Felder der Projektzeile vom Katalog abweichen.</summary>
    private Func<string, bool>? FeldAbweichend
        => _gewaehlt != null && KatalogabweichungWege != null
            ? s => _gewaehlt != null && Abw.Betrifft(_gewaehlt.IdWp, s)
            : null;

    /// <summary>Erneuern ist gesperrt, solange die Projektzeile ungespeicherte Änderungen hat.</summary>
    private string? ErneuernSperrgrund()
    {
        // Blocked only while the overlay is open and the row differs from its snapshot; outside
        // the overlay this returns null.
        if (_satzGross && _anlagenmerker is { } merk && _gewaehlt is { } z && !z.WerteGleich(merk))
            return MyResource.Resource.KATAB_HINW_ERST_SPEICHERN;
        return null;
    }

    /// <summary>„Abweichung aktualisieren“: die Projektzeile vom Katalog neu übernehmen.</summary>
    private void BeiKatalogErneuern()
    {
        var z = _gewaehlt;
        if (z == null) return;
        // A blocked renew reports the reason as a warning and changes nothing.
        if (ErneuernSperrgrund() is { } grund) { Melden(grund, fehler: true); return; }
        // The tracker renews the row from the catalog by its IdWp and reports success.
        var geglueckt = Abw.Erneuern(z.IdWp);
        if (geglueckt)
        {
            // The counter bump rebuilds the field editor through its key.
            _erneuert++;
            if (_satzGross)
            {
                // A fresh snapshot makes a later discard return to the renewed values, not to the
                // values from before the renew.
                _anlagenmerker = z.Schnappschuss();
                _anlageGaben = AnlageGaben?.Invoke(z);
            }
            DetailNachziehen();
        }
        // Success is reported as a note and failure as a warning.
        Melden(geglueckt ? MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER, !geglueckt);
    }

    /// <summary>Satz-Überlagerung zu.</summary>
    private void SatzUeberlagerungZu()
    {
        // The tracker forgets its collected deviations, so the next opening starts fresh.
        _abweichung.Vergessen();
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        _anlagenmerker = null;
        _anlageGaben = null;
        _anlage = null;
        _satzBearbeitung = null;
        _satzGeaendert = false;
        // Closing the overlay also closes an open curve editor.
        _katalogKennlinien = null;
    }

    /// <summary>Der Vergleichssatz einer Projektzeile.</summary>
    private Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        // Unknown keys yield no comparison record.
        var z = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (z == null) return null;
        var meldung = "";
        // With the project parameter delegate and a positive IdWp, the parameter list is used; a
        // read error is reported but the list that came back is still shown.
        if (VergleichsparameterProjekt != null && z.IdWp > 0)
        {
            var werte = Katalogladung.SatzDazu(() => VergleichsparameterProjekt!(z.IdWp),
                z.Bezeichner, ref meldung);
            if (meldung.Length > 0) VergleichsfehlerMelden(meldung);
            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, z.Bezeichner, werte);
        }
        // Otherwise the row's master record is read; with no record, the error is reported and
        // nothing is compared.
        if (ProjektSatz == null) return null;
        var hs = Katalogladung.SatzDazu(() => ProjektSatz!(z), z.Bezeichner, ref meldung);
        if (hs == null)
        {
            if (meldung.Length > 0) Melden(meldung, fehler: true);
            return null;
        }
        // Each value label gets its unit in brackets, for example name "A" with unit "kW" becomes
        // "A [kW]"; an empty unit leaves the name alone.
        return new Vergleichssatz(Satzmarke.Projektsatz, z.Bezeichner,
            WaermepumpeStammFelder.Kenndatenwerte(hs, _felderTexte)
                .Select(w => (w.Einheit.Length > 0 ? $"{w.Name} [{w.Einheit}]" : w.Name, w.Wert)).ToList());
    }

    /// <summary>Der Vergleichssatz einer Katalogzeile.</summary>
    private Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        // The wrapped parameter source is used when present; otherwise the row's own catalog
        // columns, as described by the profile.
        var z = _katalog.FirstOrDefault(k => k.Schluessel == schluessel);
        if (z == null) return null;
        return _vergleichsgabe != null
            ? Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, z.Bezeichner, _vergleichsgabe(z.Bezeichner))
            : Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, z);
    }

    /// <summary>Öffnet den Dialog für einen neuen Katalogsatz.</summary>
    private void BeiNeu()
    {
        // The parameters are fetched fresh for each opening.
        if (NeuGaben != null) _neuGaben = NeuGaben();
    }

    /// <summary>Der Dialog für einen neuen Katalogsatz ist zu: Katalog neu lesen.</summary>
    private void NeuFertig(bool gespeichert)
    {
        // Closing the dialog reloads the catalog whatever the result, since a new record may have
        // been stored.
        _neuGaben = null;
        KatalogNeuLaden();
        // A still marked catalog row is chosen again by name so its record and images are read
        // again; otherwise only the details are reloaded.
        if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        else DetailNachziehen();
    }

    private void NurImProjektMelden()
    {
        // Reported as a note, not a warning.
        Melden(TextNurImProjekt, fehler: false);
    }

    /// <summary>Öffnet die Kennlinien des gewählten Katalogsatzes.</summary>
    private void KatalogKennlinienOeffnen()
    {
        // Without a source or a marked catalog row nothing opens.
        if (KatalogKennlinien == null || _katalogZeile == null) return;
        var eintrag = _katalogZeile;
        // A failed read reports its message and leaves the editor closed.
        var gelesen = Katalogladung.Satz(() => KatalogKennlinien!(eintrag.Id), eintrag.Bezeichner, out var meldung);
        if (gelesen == null)
        {
            if (meldung.Length > 0) Melden(meldung, fehler: true);
            return;
        }
        // The editor receives copies, so its edits do not change the list that came back.
        _katalogKennlinien = gelesen.Select(z => z.Kopie()).ToList();
    }

    /// <summary>Der Kennlinien-Editor ist zu: den bisherigen Stand einmal merken,
    /// den neuen auf den Katalogsatz schreiben und die Bilder neu lesen.</summary>
    private void KatalogKennlinienFertig(IReadOnlyList<KennlinienZeile>? stand)
    {
        // Any close ends the editor; null means cancelled, and nothing is written unless the
        // record is editable and a write delegate exists.
        _katalogKennlinien = null;
        if (stand == null || _katalogZeile == null || !KatalogSatzSpeicherbar || KatalogKennlinienAbgleichen == null) return;
        var id = _katalogZeile.Id;
        var z = _katalogZeile;
        // The previous curves are remembered only before the first write of the overlay session,
        // so discard returns to the state before the first edit and not to an intermediate one;
        // without a read delegate an empty list is remembered.
        if (_katalogKennlinienMerker == null)
        {
            var meldung = "";
            IReadOnlyList<KennlinienZeile>? bisher = KatalogKennlinien != null
                ? Katalogladung.Satz(() => KatalogKennlinien!(id), z.Bezeichner, out meldung)
                : Array.Empty<KennlinienZeile>();
            if (bisher == null)
            {
                if (meldung.Length > 0) Melden(meldung, fehler: true);
                return;
            }
            _katalogKennlinienMerker = (id, bisher.Select(k => k.Kopie()).ToList());
        }
        // A false result becomes KENNLINIEN_NICHT_GESCHRIEBEN; a failed write is reported and the
        // images are left as they were.
        var ausfahrt = Katalogladung.Schreiben(() => KatalogKennlinienAbgleichen!(id, stand) ? "" : Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN,
            z.Bezeichner, g => g);
        if (ausfahrt.Length > 0) { Melden(ausfahrt, fehler: true); return; }
        var bildMeldung = "";
        // After a successful write the images are read again so the tabs show the new curves.
        _bilder = Katalogladung.SatzDazu(() => KatalogBilder?.Invoke(z.Id), z.Bezeichner, ref bildMeldung);
        if (bildMeldung.Length > 0) Melden(bildMeldung, fehler: true);
    }

    private void ProjektZeileKlick(WaermepumpeAnlageDaten zeile)
    {
        // Marking the row that is already marked would reload its details for nothing, so it is
        // skipped.
        if (!ReferenceEquals(_gewaehlt, zeile)) ProjektZeileWaehlen(zeile);
    }

    /// <summary>
    /// Keys on the project table are handed to the two-column component for navigation, once it has
    /// rendered.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e)
        => _zweispalten != null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

    private void BeiProjektTastenwahl(string schluessel)
    {
        // Maps a key reported by keyboard navigation back to its row; unknown keys are ignored.
        var z = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (z != null) ProjektZeileKlick(z);
    }

    /// <summary>Katalog-Eingriffe sind gesperrt, solange eine Projektzeile gewählt ist.</summary>
    private string? KatalogSperrgrund
        => SatzArt != Satzmarke.Projektsatz ? null : MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ;

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        // The list's checked keys are stored and mirrored into the selection that drives the
        // targets.
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    private void KatalogKaestchenLeeren()
    {
        // Clears both the selection and the list binding, so the boxes shown agree with the
        // targets.
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    private void ProjektZeileWaehlen(WaermepumpeAnlageDaten zeile)
    {
        // Marking a project row clears the catalog mark and its bound name, then reloads the
        // details.
        _gewaehlt = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        DetailNachziehen();
    }

    private void KatalogZeileWaehlen(string? bezeichner)
    {
        _katalogGewaehlt = bezeichner ?? "";
        // A null or unknown name leaves no catalog row marked; the project mark is cleared either
        // way.
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _gewaehlt = null;
        DetailNachziehen();
    }

    private async Task BeiProjektStift(WaermepumpeAnlageDaten zeile)
    {
        // The row is marked first, so the overlay opens for the clicked row.
        if (_zweispalten == null) return;
        if (!ReferenceEquals(_gewaehlt, zeile)) ProjektZeileWaehlen(zeile);
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // Catalog rows are compared by name; a different row is marked before the overlay opens.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner) KatalogZeileWaehlen(zeile.Bezeichner);
        if (_zweispalten != null) await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Die Kosten der gewählten Zeile neu lesen.</summary>
    private void KostenNachziehen()
    {
        // Cleared first, so an old cost is not shown for another row or after a failure.
        _kosten = null;
        if (Wizard || Kostensumme == null || _gewaehlt == null) return;
        var summe = Kostensumme;
        // On failure Katalogladung.Wert yields the given null default and a message, which is
        // reported.
        _kosten = Katalogladung.Wert<(double, double)?>(() => summe(_gewaehlt!), _gewaehlt?.Bezeichner, null, out var meldung);
        if (meldung.Length > 0) Melden(meldung, fehler: true);
    }

    /// <summary>Die Zusammenfassung des Satzes für die Satzleiste.</summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        // Summary items for the record bar: project values for a project row, chosen catalog
        // columns for a catalog row, otherwise empty.
        var angaben = new List<Satzangabe>();
        if (_gewaehlt is { } z)
        {
            // A null nominal output compares as false, so it is left out like zero or negative
            // values.
            if (z.Nennleistung > 0)
                angaben.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_LEISTUNG, Satzangaben.Zahl(z.Nennleistung.Value, "kW")));
            if (!string.IsNullOrWhiteSpace(z.Typ))
                angaben.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_QUELLE, z.Typ!.Trim()));
            Satzangaben.Temperaturpaar(angaben, z.Vorlauf, z.Ruecklauf);
            if (!string.IsNullOrWhiteSpace(z.Betriebsart))
                angaben.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_BETRIEBSART, z.Betriebsart));
            // Cooling is always listed, as yes or no.
            angaben.Add(new Satzangabe(MyResource.Resource.AUSWAHL_ZF_KUEHLBETRIEB,
                z.Kuehlbetrieb ? MyResource.Resource.ALLG_BTN_JA : MyResource.Resource.ALLG_BTN_NEIN));
            Satzangaben.Kosten(angaben, _kosten);
        }
        else if (_katalogZeile is { } k && Katalogprofil != null)
        {
            // A catalog row is summarised from four profile columns, and only when a profile
            // exists.
            Satzangaben.Katalog(angaben, k, Katalogprofil, new[] { "HERSTELLER", "QUELLE", "NENNLEISTUNG", "VLMAX" });
        }
        return angaben;
    }

    /// <summary>Satz und Kennlinienbilder der gewählten Zeile neu lesen.</summary>
    private void DetailNachziehen()
    {
        // Costs are read first; both record reads then share one message variable, which is
        // reported once at the end.
        KostenNachziehen();
        var meldung = "";
        if (_gewaehlt != null)
        {
            var z = _gewaehlt;
            _satz = Katalogladung.SatzDazu(() => ProjektSatz?.Invoke(z), z.Bezeichner, ref meldung);
            _bilder = Katalogladung.SatzDazu(() => ProjektBilder?.Invoke(z), z.Bezeichner, ref meldung);
        }
        else if (_katalogZeile != null)
        {
            var k = _katalogZeile;
            _satz = Katalogladung.SatzDazu(() => KatalogSatz?.Invoke(k.Id), k.Bezeichner, ref meldung);
            _bilder = Katalogladung.SatzDazu(() => KatalogBilder?.Invoke(k.Id), k.Bezeichner, ref meldung);
        }
        else
        {
            // With nothing marked, record and images are dropped.
            _satz = null;
            _bilder = null;
        }
        if (meldung.Length > 0) Melden(meldung, fehler: true);
    }

    /// <summary>Den Katalog neu lesen und die Wahl darauf abgleichen.</summary>
    private void KatalogNeuLaden()
    {
        // Reads the catalog with the dialog title as context for a failure message.
        _katalog = Katalogladung.Lesen<Katalogfilterzeile>(Katalog, TitelText, out var meldung);
        if (meldung.Length > 0) Melden(meldung, fehler: true);
        // Marks catalog rows by the names of the rows in the project.
        VerwendungStempeln();
        // The mark is resolved again by name against the fresh list; a vanished entry clears the
        // name, and Bereinigen drops checked keys that no longer exist.
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile == null) _katalogGewaehlt = "";
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    private void VerwendungStempeln()
    {
        // Called after every change to Zeilen and after each catalog load, so the usage marks
        // follow the project.
        Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));
    }

    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        // An empty name never matches; the first row with an equal name wins.
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var z in _katalog)
            if (z.Bezeichner == bezeichner) return z;
        return null;
    }

    /// <summary>Die gewählten Katalogzeilen ins Projekt übernehmen; bei genau einer
    /// neuen Zeile geht ihre Satz-Überlagerung auf.</summary>
    private async Task BeiHinzu()
    {
        // Without Anlegen or without a catalog target nothing happens.
        if (Anlegen == null) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        WaermepumpeAnlageDaten? letzte = null;
        var angelegt = 0;
        var grund = "";
        foreach (var z in ziele)
        {
            // A failure in Anlegen keeps its reason and yields null, so that row is skipped.
            var zeile = Katalogladung.Schreiben<WaermepumpeAnlageDaten?>(() => Anlegen!(z.Bezeichner), z.Bezeichner,
                g => { grund = g; return null; });
            if (zeile == null) continue;
            // A row the host refuses is not added to Zeilen; its reason becomes the message.
            var fehler = ZeileUebernehmen(zeile);
            if (fehler.Length > 0)
            {
                grund = fehler;
            }
            else
            {
                // An added row starts unchecked, so OK later requires its field check.
                Zeilen.Add(zeile);
                _ungeprueft.Add(zeile);
                letzte = zeile;
                angelegt++;
            }
        }
        VerwendungStempeln();
        // Checks are cleared after adding, so they do not carry over to the next action.
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
        // Only the last failure reason is shown.
        if (grund.Length > 0) Melden(grund, fehler: true);
        // When nothing was added, the dialog stops here with the message.
        if (letzte == null) return;
        // The banner is cleared only when no row failed.
        if (grund.Length == 0) _meldung = "";
        ProjektZeileWaehlen(letzte);
        // Only a single new row opens its overlay; for example, three checked rows with one
        // failure give two new rows, the last one is marked and no overlay opens.
        if (angelegt == 1 && AnlageGaben != null && _zweispalten != null)
            await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Die gewählten Projektzeilen aus dem Projekt nehmen.</summary>
    private void BeiLoeschen()
    {
        // Removes the checked rows, or the marked one, from Zeilen and from the unchecked set,
        // then tells the host.
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        foreach (var z in ziele)
        {
            Zeilen.Remove(z);
            _ungeprueft.Remove(z);
            Entfernen?.Invoke(z);
        }
        VerwendungStempeln();
        // Checks, message and mark are cleared, and the details are reloaded before a new mark is
        // set.
        _projektWahl.Leeren();
        _meldung = "";
        _gewaehlt = null;
        DetailNachziehen();
        // The first remaining row is marked; an empty project leaves nothing marked.
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
    }

    /// <summary>Die links markierte Wärmepumpe durch die rechts markierte ersetzen.</summary>
    private void BeiUmstellen()
    {
        // Checked again here because the button state may have been computed before the targets
        // changed.
        var zeile = ProjektZielEiner();
        var ziele = KatalogZiele();
        if (Umstellen == null || zeile == null || ziele.Count != 1) return;
        // A false result from the host leaves selection and message unchanged.
        if (!Umstellen(zeile, ziele[0].Id)) return;
        _meldung = "";
        VerwendungStempeln();
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
        // Marking the same row again reloads its record and images after the switch.
        ProjektZeileWaehlen(zeile);
    }

    /// <summary>
    /// Null when KostenOeffnen is missing, so the cost bar gets no handler.
    /// </summary>
    private Func<bool, Task>? KostenLeiste => KostenOeffnen != null ? BeiKosten : null;

    private Func<Task>? EnergieLeiste => EnergiekostenOeffnen != null ? BeiEnergiekosten : null;

    /// <summary>
    /// The marked row is taken at call time, and failures are caught by KostenwegGefangen.
    /// </summary>
    private Task BeiKosten(bool betrieb)
    {
        var z = _gewaehlt;
        return KostenwegGefangen(z != null && KostenOeffnen != null ? () => KostenOeffnen(z, betrieb) : null);
    }

    private Task BeiEnergiekosten()
    {
        var z = _gewaehlt;
        return KostenwegGefangen(z != null && EnergiekostenOeffnen != null ? () => EnergiekostenOeffnen(z) : null);
    }

    private async Task BeiKatalogBearbeiten()
    {
        // Does nothing before the two-column component exists or without a marked catalog row.
        if (_katalogZeile == null || _zweispalten == null) return;
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiProjektBearbeiten()
    {
        // Does nothing before the two-column component exists or without a marked project row.
        if (_gewaehlt == null || _zweispalten == null) return;
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    /// <summary>Den Rückweg für die gewählten Projektzeilen vorschlagen.</summary>
    private void BeiRueckweg()
    {
        if (RueckwegWege == null) return;
        // Only positive ids are sent, each once; with none, or with an empty proposal, the overlay
        // stays closed.
        var hpIds = ProjektZiele().Select(z => z.IdWp).Where(id => id > 0).Distinct().ToList();
        if (hpIds.Count == 0) return;
        var rueckweg = RueckwegWege.Vorschau(hpIds);
        if (rueckweg.Count == 0) return;
        _rueckweg = rueckweg;
    }

    /// <summary>Der Rückweg ist zu; mit Meldung wurde er ausgeführt.</summary>
    private void RueckwegFertig(string? meldung)
    {
        // Closing always clears the proposals; a message means the return path ran, so it is shown
        // and the catalog is reloaded.
        _rueckweg = null;
        if (meldung == null) return;
        Melden(meldung, fehler: false);
        KatalogNeuLaden();
    }

    /// <summary>Löschen der Katalogzeilen erfragen; bei mehreren bleiben geschützte außen vor.</summary>
    private void BeiLoeschenGefragt()
    {
        // A single target is asked about as it is; with several, protected rows are set aside and
        // listed in the question.
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        if (ziele.Count == 1) { _loeschziele = ziele; _loeschUebersprungen = new(); }
        else
        {
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            // When every target is protected, the lock reason is reported instead of asking.
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }
        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // One row uses FrageLoeschen with its name; several use the counted resource text with
            // the names in quotes.
            var t = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(MyResource.Resource.Culture,
                    MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N, _loeschziele.Count,
                    string.Join(", ", _loeschziele.Select(z => $"„{z.Bezeichner}“")));
            // Skipped protected rows are appended as an extra sentence.
            if (_loeschUebersprungen.Count > 0)
                t += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => $"„{z.Bezeichner}“")));
            return t;
        }
    }

    /// <summary>Die Löschfrage ist beantwortet: bei <b>ja</b> die Katalogzeilen löschen.</summary>
    private void BeiLoeschfrage(bool? antwort)
    {
        // The targets are taken and reset before the answer is checked, so a dismissed question
        // leaves no stale list.
        _loeschfrage = false;
        var ziele = _loeschziele; _loeschziele = new();
        // Only a clear yes deletes anything.
        if (antwort != true || KatalogLoeschen == null || ziele.Count == 0) return;
        var grund = "";
        var gewaehlteWeg = false;
        var geloescht = 0;
        foreach (var z in ziele)
        {
            // A null result from the delegate is treated as success; a non-empty text is a failure
            // reason.
            var meldung = Katalogladung.Loeschen(() => KatalogLoeschen!(z.Id) ?? "", z.Bezeichner, g => g);
            if (meldung.Length > 0) grund = meldung;
            else
            {
                geloescht++;
                // Notes whether the marked catalog row itself was deleted.
                if (z.Bezeichner == _katalogGewaehlt) gewaehlteWeg = true;
            }
        }
        // The last failure is shown; with nothing deleted, nothing else changes.
        if (grund.Length > 0) Melden(grund, fehler: true);
        if (geloescht == 0) return;
        KatalogKaestchenLeeren();
        // A deleted marked row clears the mark before the reload, so it is not resolved again.
        if (gewaehlteWeg) { _katalogZeile = null; _katalogGewaehlt = ""; }
        KatalogNeuLaden();
        DetailNachziehen();
    }

    /// <summary>Das Schloss einer Katalogzeile wurde umgeschaltet.</summary>
    private void BeiSchlossGeschaltet(string status)
    {
        // A lock switch reloads the catalog and details, so protection and editability are up to
        // date, then shows the status as a note.
        KatalogNeuLaden();
        DetailNachziehen();
        Melden(status ?? "", fehler: false);
    }

    private void BeiSchlossAbgelehnt(string grund)
    {
        // Refusals, such as a blocked delete or lock, are shown as warnings.
        Melden(grund ?? "", fehler: true);
    }

    /// <summary>Einen Kostendialog öffnen; ein Fehler wird gemeldet statt zu fallen.</summary>
    private async Task KostenwegGefangen(Func<Task>? weg)
    {
        // Without a handler there is nothing to open.
        if (weg == null) return;
        // The opening is wrapped so an exception becomes a message text; an empty text means the
        // dialog opened.
        var ausfall = await Katalogladung.SchreibenAsync(async () => { await weg(); return ""; },
            _gewaehlt?.Bezeichner, g => g);
        if (ausfall.Length > 0)
        {
            Melden(ausfall, fehler: true);
            // A re-render is requested explicitly, so the banner appears after the awaited
            // failure.
            StateHasChanged();
        }
    }

    private void Melden(string text, bool fehler)
    {
        _meldung = text;
        // Errors are shown as warnings, everything else as notes.
        _meldungStufe = fehler ? WarnStufe.Warnung : WarnStufe.Hinweis;
    }

    /// <summary>Die neue Zeile ans Projekt geben; zurück kommt die Fehlermeldung oder "".</summary>
    private string ZeileUebernehmen(WaermepumpeAnlageDaten zeile)
    {
        // Without Uebernehmen the row counts as taken over.
        if (Uebernehmen == null) return "";
        // A thrown failure becomes a message, which is reported and returned to the caller.
        var fehler = Katalogladung.Schreiben(() => { Uebernehmen!(zeile); return ""; }, zeile.Bezeichner, g => g);
        if (fehler.Length > 0) Melden(fehler, fehler: true);
        return fehler;
    }

    /// <summary>OK oder Abbrechen: bei OK muss jede neu übernommene Zeile einmal
    /// geprüft sein, sonst geht ihre Satz-Überlagerung auf.</summary>
    private Task BeiErgebnis(bool ok)
    {
        // Cancel closes at once; OK is checked first.
        if (ok)
        {
            // The first unchecked new row in project order is taken.
            var ungeprueft = Zeilen.FirstOrDefault(z => _ungeprueft.Contains(z));
            // Only enforced with AnlageGaben; the row is marked, the reason shown and its overlay
            // opened instead of closing.
            if (ungeprueft != null && AnlageGaben != null)
            {
                Melden(string.Format(MangelFormat, ungeprueft.Bezeichner, TextAnlagePruefen), fehler: true);
                ProjektZeileWaehlen(ungeprueft);
                return _zweispalten?.SatzUeberlagerungOeffnen() ?? Task.CompletedTask;
            }
        }
        return Geschlossen.InvokeAsync(ok);
    }

    /// <summary>
    /// Cancelling, the close cross and Escape all report false.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(false);

    /// <summary>Escape schließt den Dialog, solange keine Überlagerung oder Frage offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Any other key is ignored.
        if (e.Key != "Escape") return Task.CompletedTask;
        // Escape does nothing while the lock question, the curve editor, the new-record dialog,
        // the return path, the delete question or the record overlay is open.
        if (_katalogschloss?.FrageOffen == true) return Task.CompletedTask;
        if (_katalogKennlinien != null || _neuGaben != null || _rueckweg != null || _loeschfrage || _satzGross)
            return Task.CompletedTask;
        return Abbrechen();
    }
}
