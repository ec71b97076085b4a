/*
 * Manages a catalog of heat-demand load profiles. It loads the catalog rows through injected
 * delegates, then tracks one focused row and a checkbox multi-selection, and renders either the
 * list with a selection bar or a master sheet for the focused row, with a comparison view, origin
 * values and a usage picker. Event handlers change the private fields, and because each callback
 * is created against this component, Blazor re-renders afterwards so BuildRenderTree reads the new
 * state. The first catalog load happens after the first render. The lock, usage, delete and import
 * actions reload the catalog through KatalogLaden once they have written. Importing is delegated
 * to a child GanglinienImportLauf captured by reference, and its running flag (_laeuft) blocks the
 * other actions while it is true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Ganglinien-Verwaltung der Wärmebedarfe: die Katalogliste mit Kästchen-Auswahl, die
/// Auswahlleiste (Vergleichen, Schloss, Löschen), das Stammblatt mit der Ganglinie, der Herkunft
/// und der Verwendung sowie das Einlesen einer Datei über den Baustein <c>GanglinienImportLauf</c>.
/// </summary>
public class WaermebedarfAdminDialog : ComponentBase
{
    // --- Darstellung -------------------------------------------------------

    /// <summary>Beschriftung des Verwaltungskatalogs.</summary>
    [Parameter] public string LabelKatalog { get; set; } = Resource.WBAD_LBL_KATALOG;

    /// <summary>Kopfbeschriftung der Spalte, die die Auswahlknöpfe trägt.</summary>
    [Parameter] public string SpalteWahlText { get; set; } = Resource.KFAK_SP_WAHL;

    /// <summary>Die Beschriftungen der Filterleisten (je Liste injiziert).</summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>
    /// Storage folder: shown read-only in the import overlay, and added as an extra origin row on
    /// the sheet only when it is not empty.
    /// </summary>
    [Parameter] public string Ordner { get; set; } = "";
    [Parameter] public string TitelText { get; set; } = Resource.WBAD_TITEL;
    [Parameter] public string GruppeEinlesenText { get; set; } = Resource.WBAD_GRP_EINLESEN;
    [Parameter] public string HinweisStundenwerte { get; set; } = Resource.WBAD_LBL_STUNDENWERTE;
    [Parameter] public string LabelOrdner { get; set; } = Resource.WBAD_LBL_ORDNER;
    [Parameter] public string DateiText { get; set; } = Resource.WBAD_BTN_DATEI;
    [Parameter] public string AnzeigenText { get; set; } = Resource.WBAD_BTN_ANZEIGEN;
    [Parameter] public string EinlesenText { get; set; } = Resource.WBAD_BTN_EINLESEN;
    [Parameter] public string LoeschenText { get; set; } = Resource.WBAD_BTN_LOESCHEN;
    [Parameter] public string BeendenText { get; set; } = Resource.WBAD_BTN_BEENDEN;
    [Parameter] public string Dateifilter { get; set; } = Resource.WBAD_DATEIFILTER;
    /// <summary>
    /// Template handed to Ganglinienblatt.Rueckfrage to word the delete confirmation.
    /// </summary>
    [Parameter] public string VorlageLoeschfrage { get; set; } = Resource.WBAD_FRAGE_LOESCHEN;
    /// <summary>
    /// Template handed to Ganglinienblatt.Geloescht to word the status line after deleting.
    /// </summary>
    [Parameter] public string VorlageGeloescht { get; set; } = Resource.WBAD_MSG_GELOESCHT;
    /// <summary>
    /// Warning used when no target can be deleted and a project assignment is the reason, including
    /// assignments found only through HatProjektzuordnung.
    /// </summary>
    [Parameter] public string TextZuordnung { get; set; } = Resource.WBAD_MSG_PROJEKTZUORDNUNG;
    /// <summary>
    /// Warning used when no target can be deleted for other reasons, and also when any single
    /// Loeschen call returns false.
    /// </summary>
    [Parameter] public string TextSchreibgeschuetzt { get; set; } = Resource.WBAD_MSG_SCHREIBGESCHUETZT;
    [Parameter] public string FormatHinweisLangText { get; set; } = Resource.WBX_HINWEIS_FORMAT;
    /// <summary>
    /// Help key for the info button inside the import overlay; HilfeSchluessel below belongs to the
    /// dialog header.
    /// </summary>
    [Parameter] public string HilfeSchluesselImport { get; set; } = "Form_Waermebedarf.btn_Help_Import";
    [Parameter] public string JaText { get; set; } = Resource.ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_AdminWaermeeinlesen.btn_Help";
    [Parameter] public string ImportOeffnenText { get; set; } = Resource.ADM_BTN_IMPORT;
    [Parameter] public string GruppeHerkunftText { get; set; } = Resource.ADM_SB_HERKUNFT;
    [Parameter] public string LabelVerwendung { get; set; } = Resource.LGV_LBL_VERWENDUNG;
    [Parameter] public string HinweisVerwendung { get; set; } = Resource.LGV_HRL_VERWENDUNG;
    /// <summary>
    /// Format template with the record name as argument 0; used only when setting the usage fails
    /// and no reason text came back.
    /// </summary>
    [Parameter] public string TextVerwendungFehler { get; set; } = Resource.WBAD_MSG_VERWENDUNG_FEHLER;
    /// <summary>
    /// Format template: argument 0 is the record name, argument 1 is the label of the chosen usage.
    /// </summary>
    [Parameter] public string TextVerwendungGesetzt { get; set; } = Resource.WBAD_STATUS_VERWENDUNG;

    // --- Dienstnähte -------------------------------------------------------

    /// <summary>Die Zeilen der Ganglinien-Liste.</summary>
    [Parameter] public Func<Task<IReadOnlyList<Katalogfilterzeile>>>? Katalogzeilen { get; set; }

    /// <summary>Das Profil der Filterleiste und der Spalten (je Liste injiziert).</summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Vorgabe der Filterleiste (die gemerkten Werte der Arbeitssitzung), sonst die Register-Vorgabe.</summary>
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Die Sicht des gewählten Satzes (das Blatt) zu seinem Bezeichner.</summary>
    [Parameter] public Func<string, Task<Ganglinienansicht?>>? Ansicht { get; set; }

    /// <summary>Die Projekte, die die Ganglinien verwenden, je Bezeichner.</summary>
    [Parameter] public Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>>? Verwendung { get; set; }

    /// <summary>Ob der Satz einem Projekt zugeordnet ist.</summary>
    [Parameter] public Func<string, Task<bool>>? HatProjektzuordnung { get; set; }

    /// <summary>Löschen eines Satzes.</summary>
    [Parameter] public Func<string, Task<bool>>? Loeschen { get; set; }

    /// <summary>Die Schreibschloss-Umschaltung.</summary>
    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>Die Dateiwahl des Einlesens.</summary>
    [Parameter] public Func<string, Task<string>>? DateiWaehlen { get; set; }

    /// <summary>Legt die gewählte Datei ab und liefert den abgelegten Pfad.</summary>
    [Parameter] public Func<string, Task<AblageErgebnis>>? Ablegen { get; set; }

    /// <summary>Öffnet die gewählte Datei mit dem System.</summary>
    [Parameter] public Func<string, Task<bool>>? MitSystemOeffnen { get; set; }

    /// <summary>Einlesen einer Datei; der Baustein <c>GanglinienImportLauf</c> meldet und räumt auf.</summary>
    [Parameter] public Func<string, SpeicherEngine.GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>? Einlesen { get; set; }

    /// <summary>Die Vorschau des Einlesens; <c>null</c> lässt sie aus.</summary>
    [Parameter] public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>? Vorschau { get; set; }

    /// <summary>Setzt die Verwendung eines Satzes.</summary>
    [Parameter] public Func<string, string, bool>? VerwendungSetzen { get; set; }

    // --- Ergebnisse (heraus in den Aufrufer) -------------------------------

    /// <summary>Schließen des Dialogs.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Der Katalog wurde verändert (Einlesen, Löschen).</summary>
    [Parameter] public Action? Geaendert { get; set; }

    // --- Ganglinienexport --------------------------------------------------

    /// <summary>
    /// Speichert eine Ganglinie als CSV; <c>null</c> hält die CSV-Naht unbeschaltet.
    /// </summary>
    [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>Die wählbaren Verwendungen (Wert, Beschriftung).</summary>
    [Parameter] public IReadOnlyList<(string Wert, string Beschriftung)> Verwendungen { get; set; } =
    [
        ("WAERME", Resource.LGV_WAERME),
        ("KAELTE", Resource.LGV_KAELTE),
        ("BEIDE", Resource.LGV_BEIDE),
    ];

    /// <summary>
    /// Cache for the CSV export object built by CsvNaht. Once it is created, it keeps the
    /// CsvSpeichern delegate it was built with.
    /// </summary>
    private Ganglinienexport? _csvNaht;
    /// <summary>
    /// Root div of the dialog, captured while rendering. It is focused after the first load so that
    /// the keydown handler receives Escape.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Mirrors the running state of the import child through LaeuftChanged. It disables lock,
    /// delete, display, import, cancel and closing while an import is running.
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// Reference to the import child, set by the render tree. BeiEinlesen does nothing while it is
    /// still null.
    /// </summary>
    private GanglinienImportLauf? _import;
    /// <summary>
    /// Guards OnAfterRenderAsync so the initial catalog load and focus happen only once.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Current catalog rows. KatalogLaden replaces a null result with an empty array, so this is
    /// never null.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Identifier (Bezeichner) of the focused row. An empty string means nothing is focused.
    /// </summary>
    private string _gewaehlt = "";
    /// <summary>
    /// Catalog row whose Bezeichner equals _gewaehlt, or null when no row matches.
    /// </summary>
    private Katalogfilterzeile? _fokuszeile;
    /// <summary>
    /// Copy of the focused row's Geschuetzt flag, refreshed on every call to Waehlen. It drives the
    /// origin text and the sheet's delivery marker.
    /// </summary>
    private bool _auslieferung;
    /// <summary>
    /// Sheet view loaded for _gewaehlt. Null means not loaded or not available, and Waehlen then
    /// fetches it again even for the same identifier.
    /// </summary>
    private Ganglinienansicht? _ansicht;
    /// <summary>
    /// Project names per record identifier, or null when no Verwendung delegate is set. Used for
    /// the origin row, the delete checks and the comparison.
    /// </summary>
    private IReadOnlyDictionary<string, IReadOnlyList<string>>? _verwendung;
    /// <summary>
    /// Column headers of the comparison, taken from the checked keys as they stand.
    /// </summary>
    private IReadOnlyList<string>? _vergleichskoepfe;
    /// <summary>
    /// Comparison rows; null whenever compare mode is off, so Vergleicht also reports false.
    /// </summary>
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    /// <summary>
    /// Path of the file to import. After Ablegen it holds the stored copy's path when one was
    /// returned.
    /// </summary>
    private string _pfad = "";
    /// <summary>
    /// Text of the warning banner above the catalog. An empty string hides the banner.
    /// </summary>
    private string _meldung = "";
    // Die Warnfarbe der Meldung.
    private WarnStufe _meldungStufe;
    /// <summary>
    /// Whether the delete confirmation is open. It is cleared first in LoeschfrageBeantwortet,
    /// whatever the answer.
    /// </summary>
    private bool _loeschfrageOffen;
    private string _loeschfrage = "";
    // Die Zeilenauswahl der Mehrfachauswahl mit ihrem Vergleichsmodus.
    private readonly Zeilenauswahl _auswahl = new();
    // Die Bezeichner der geschützten (ausgelieferten) Zeilen.
    private HashSet<string> _geschuetzt = new(StringComparer.Ordinal);
    // Die Sätze, die die offene Löschfrage betrifft.
    private List<string> _loeschziele = new();
    /// <summary>
    /// Number of targets left out of the deletion (protected or in use). LoeschfrageBeantwortet
    /// adds it back so the status counts every target that was selected.
    /// </summary>
    private int _loeschBleiben;
    // Die Ergebniszeile — die Meldung der Tat, je Anlauf neu gesetzt.
    private string _status = "";
    /// <summary>
    /// Whether the import overlay is shown. ImportSchliessen refuses to clear it while an import
    /// runs.
    /// </summary>
    private bool _importOffen;
    private string _importMeldung = "";
    private WarnStufe _importMeldungStufe;
    /// <summary>
    /// Reference to the load-profile group on the sheet. BeiTaste checks its Offen state so Escape
    /// does not close the dialog while that group has something open.
    /// </summary>
    private Ganglinienblattgruppe? _ganglinie;
    // Das Schreibschloss der gewählten Sätze.
    private readonly Schlossumschaltung _schloss = new();
    /// <summary>
    /// Sheet texts, with the read-only notice taken from the resources.
    /// </summary>
    private readonly Stammblatttexte _blatttexte = new() { NurLesen = Resource.ADM_SB_NUR_LESEN_OHNE_KOPIE };
    /// <summary>
    /// Handler callbacks are created once in OnInitialized, so every render passes the same
    /// EventCallback instances to the child components.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _loeschenWeg;
    private EventCallback _schlossHandlung;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;

    // --- Sichtbarer Zustand ------------------------------------------------

    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public string Gewaehlt => _gewaehlt;
    public string Meldung => _meldung;
    public string Importmeldung => _importMeldung;
    public string Status => _status;
    public bool ImportOffen => _importOffen;
    public string Pfad => _pfad;
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    /// <summary>
    /// True only when compare mode is on and the comparison rows have actually been built.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();
    public bool Schlossfrage => _schloss.FrageOffen;
    /// <summary>
    /// Protected rows keep their usage read-only. Without a focused row this is false, though the
    /// picker is then not rendered at all.
    /// </summary>
    public bool VerwendungNurLesen => _fokuszeile?.Geschuetzt ?? false;

    /// <summary>
    /// Returns the Wert of the entry matching the focused row's usage. For example, if
    /// VerwendungDerZeile yields "KAELTE", Verwendungsindex returns 1 with the default list and
    /// this returns "KAELTE"; without a match or a focus it returns null.
    /// </summary>
    public string? VerwendungImSatz =>
        _fokuszeile != null && Verwendungsindex is int index ? Verwendungen[index].Wert : null;

    /// <summary>
    /// Created lazily on first access and only when CsvSpeichern is set; otherwise null is cascaded
    /// to the children.
    /// </summary>
    private Ganglinienexport? CsvNaht =>
        CsvSpeichern == null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

    /// <summary>
    /// Display needs a path, no running import and an opener. For example, a chosen file during a
    /// running import leaves the button disabled.
    /// </summary>
    private bool AnzeigenErlaubt => _pfad.Length > 0 && !_laeuft && MitSystemOeffnen != null;

    /// <summary>
    /// Same gate as AnzeigenErlaubt, but it checks the Einlesen delegate instead of the opener.
    /// </summary>
    private bool EinlesenErlaubt => _pfad.Length > 0 && !_laeuft && Einlesen != null;

    /// <summary>
    /// Focused row's Id formatted with the invariant culture, or "0" when there is no focus.
    /// </summary>
    private string Schluessel => _fokuszeile?.Id.ToString(CultureInfo.InvariantCulture) ?? "0";

    /// <summary>
    /// Origin caption under the sheet title; empty without a focused row.
    /// </summary>
    private string Unterzeile => _fokuszeile != null ? Ganglinienblatt.Herkunft(_auslieferung) : "";

    private IReadOnlyList<Stammblattkennzahl> Kennzahlen => Ganglinienblatt.Kennzahlen(_fokuszeile, _ansicht);

    /// <summary>
    /// Uses the view's own message when it has one, otherwise the generic "no load profile" text.
    /// </summary>
    private string Platzhalter =>
        _ansicht != null && _ansicht.Meldung.Length > 0 ? _ansicht.Meldung : Resource.ADM_SB_KEINE_GANGLINIE;

    /// <summary>
    /// Builds the read-only origin rows for the sheet. With no focus it returns
    /// Stammblattwert.Keine.
    /// </summary>
    private IReadOnlyList<Stammblattwert> Herkunftswerte
    {
        get
        {
            if (_fokuszeile == null) { return Stammblattwert.Keine; }
            // Projects using the focused record; an empty list leaves the "used by" value empty.
            // For example, projects ["A", "B"] are shown as "A, B".
            var projekte = Ganglinienblatt.Projekte(_verwendung, _gewaehlt);
            var werte = new List<Stammblattwert>
            {
                new(Resource.ADM_SB_SATZ, Ganglinienblatt.Herkunft(_auslieferung), ""),
                new(Resource.ADM_SB_VERWENDET, projekte.Count == 0 ? "" : string.Join(", ", projekte), ""),
            };
            if (Ordner.Length > 0)
            {
                werte.Add(new(Resource.ADM_SB_ABLAGE, Ordner, ""));
            }
            return werte;
        }
    }

    /// <summary>
    /// While the sheet is open, the default (empty) callback is passed, so the selection bar's
    /// sheet button opens nothing further.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Catalog rows the lock action would apply to, derived from the selection targets for the
    /// focused identifier.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _katalog);

    /// <summary>
    /// Pairs each usage entry with its position. That index is what the picker reports back to
    /// VerwendungWaehlen.
    /// </summary>
    private IReadOnlyList<(int, string)> Verwendungseintraege =>
        Verwendungen.Select((v, i) => (i, v.Beschriftung)).ToList();

    /// <summary>
    /// Reads the row's LASTGANG_VERWENDUNG_WERT column and maps it through
    /// LastgangVerwendungSchema. An absent focus passes an empty string.
    /// </summary>
    private string VerwendungDerZeile =>
        LastgangVerwendungSchema.Bedeutung(_fokuszeile?.Text("LASTGANG_VERWENDUNG_WERT") ?? "");

    /// <summary>
    /// Linear search for the first entry whose Wert equals the row's usage. It returns null when
    /// none match, so the picker shows no selection.
    /// </summary>
    private int? Verwendungsindex
    {
        get
        {
            var wert = VerwendungDerZeile;
            for (var i = 0; i < Verwendungen.Count; i++)
            {
                if (Verwendungen[i].Wert == wert) { return i; }
            }
            return null;
        }
    }

    // --- Darstellung des Dialogs -------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Wraps the whole dialog in a cascading value so nested components can reach the CSV
        // export object, which is null when CsvSpeichern is not set.
        builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
        builder.AddComponentParameter(1, "Value", CsvNaht);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(3, "div");
            inhalt.AddAttribute(4, "class", "epos-dialog epos-katalog-dialog epos-waermebedarf-admin");
            // The tabindex of -1 makes the root div focusable, which OnAfterRenderAsync relies on
            // to route key presses to BeiTaste.
            inhalt.AddAttribute(5, "tabindex", "-1");
            inhalt.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            inhalt.AddElementReferenceCapture(7, wurzel => _wurzel = wurzel);

            inhalt.OpenElement(8, "div");
            inhalt.AddAttribute(9, "class", "epos-dialog-kopf");
            inhalt.OpenElement(10, "h1");
            inhalt.AddAttribute(11, "class", "epos-dialog-titel");
            inhalt.AddContent(12, TitelText);
            inhalt.CloseElement();
            inhalt.AddMarkupContent(13, "\r\n        ");
            inhalt.OpenComponent<InfoKnopf>(14);
            inhalt.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(16, "\r\n        ");
            inhalt.OpenComponent<Schliesskreuz>(17);
            inhalt.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
            inhalt.CloseComponent();
            inhalt.CloseElement();

            // The banner is rendered only while _meldung is not empty.
            if (_meldung.Length > 0)
            {
                inhalt.OpenComponent<Warnbanner>(19);
                inhalt.AddComponentParameter(20, "Stufe", _meldungStufe);
                inhalt.AddComponentParameter(21, "Text", _meldung);
                inhalt.CloseComponent();
            }

            // The frame receives three fragments (list, selection bar, sheet) together with the
            // sheet-open flag from the selection.
            inhalt.OpenComponent<Katalograhmen>(22);
            inhalt.AddComponentParameter(23, "Dialogname", "WaermebedarfAdminDialog");
            inhalt.AddComponentParameter(24, "BlattOffen", _auswahl.BlattOffen);
            inhalt.AddAttribute(25, "Liste", (RenderFragment)(liste =>
            {
                liste.OpenComponent<Katalogliste>(26);
                liste.AddComponentParameter(27, "Profil", Katalogprofil);
                liste.AddComponentParameter(28, "Zeilen", _katalog);
                liste.AddComponentParameter(29, "Filterstand", _filterstand);
                liste.AddComponentParameter(30, "Texte", Filtertexte);
                liste.AddComponentParameter(31, "Gewaehlt", _gewaehlt);
                // A row click focuses that row through BeiZeile; checkbox changes go separately to
                // BeiKaestchen.
                liste.AddComponentParameter(32, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
                liste.AddComponentParameter(33, "ZeileIstWahl", true);
                liste.AddComponentParameter(34, "Kaestchen", true);
                liste.AddComponentParameter(35, "Gewaehlte", _auswahl.Gewaehlte);
                liste.AddComponentParameter(36, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
                // Passes on the takeovers recorded by _auswahl.Uebernommen, which BeiEinlesen sets
                // after a successful import.
                liste.AddComponentParameter(37, "Zeigeanlass", _auswahl.Uebernahmen);
                liste.CloseComponent();
            }));
            inhalt.AddAttribute(38, "Auswahl", (RenderFragment)(auswahl =>
            {
                auswahl.OpenComponent<Auswahlleiste>(39);
                auswahl.AddComponentParameter(40, "Fokus", _gewaehlt);
                auswahl.AddComponentParameter(41, "Anzahl", _auswahl.Anzahl);
                // The actions are rebuilt on each render so that their counts, lock reasons and
                // disabled states follow the current selection and _laeuft.
                auswahl.AddComponentParameter(42, "Handlungen", Handlungen());
                auswahl.AddComponentParameter(43, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
                auswahl.AddComponentParameter(44, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
                // Refusals reported by the bar through Gesperrt become a warning banner through
                // Warnen.
                auswahl.AddComponentParameter(45, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
                auswahl.CloseComponent();
            }));
            inhalt.AddAttribute(46, "Blatt", (RenderFragment)(blatt =>
            {
                blatt.OpenComponent<Stammblatt>(47);
                blatt.AddComponentParameter(48, "Name", _gewaehlt);
                blatt.AddComponentParameter(49, "Unterzeile", Unterzeile);
                blatt.AddComponentParameter(50, "Auslieferung", _auslieferung);
                blatt.AddComponentParameter(51, "SchlossText", Filtertexte.Schloss);
                // Whether the focused row is unlocked is asked of the lock helper on each render.
                blatt.AddComponentParameter(52, "Entsperrt", _schloss.Entsperrt(_fokuszeile));
                blatt.AddComponentParameter(53, "Kennzahlen", Kennzahlen);
                blatt.AddComponentParameter(54, "Texte", _blatttexte);
                blatt.AddComponentParameter(55, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
                // Comparison data reaches the sheet only in compare mode; otherwise null is passed
                // even if old headers remain.
                blatt.AddComponentParameter(56, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
                blatt.AddComponentParameter(57, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
                blatt.AddComponentParameter(58, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
                blatt.AddAttribute(59, "Gruppen", (RenderFragment)(gruppen =>
                {
                    gruppen.OpenComponent<Ganglinienblattgruppe>(60);
                    gruppen.AddComponentParameter(61, "Modell", _ansicht?.Modell);
                    gruppen.AddComponentParameter(62, "Name", _gewaehlt);
                    gruppen.AddComponentParameter(63, "Schluessel", Schluessel);
                    gruppen.AddComponentParameter(64, "Kennung", "wbad-ganglinie");
                    gruppen.AddComponentParameter(65, "PlatzhalterText", Platzhalter);
                    // Keeps a reference to the group so that BeiTaste can ask whether it has
                    // something open.
                    gruppen.AddComponentReferenceCapture(66, gruppe => _ganglinie = (Ganglinienblattgruppe)gruppe);
                    gruppen.CloseComponent();
                    gruppen.AddMarkupContent(67, "\r\n                    ");
                    gruppen.OpenComponent<Stammblattgruppe>(68);
                    gruppen.AddComponentParameter(69, "Titel", GruppeHerkunftText);
                    gruppen.AddComponentParameter(70, "Lesemodus", true);
                    gruppen.AddComponentParameter(71, "Werte", Herkunftswerte);
                    gruppen.AddAttribute(72, "Nachsatz", (RenderFragment)(nachsatz =>
                    {
                        // The usage picker appears only when a setter is wired and a row is
                        // focused. For protected rows it is rendered but inactive.
                        if (VerwendungSetzen != null && _fokuszeile != null)
                        {
                            nachsatz.OpenElement(73, "div");
                            nachsatz.AddAttribute(74, "class", "epos-lastgang-verwendung");
                            nachsatz.AddAttribute(75, "title", HinweisVerwendung);
                            nachsatz.OpenComponent<Auswahlfeld>(76);
                            nachsatz.AddComponentParameter(77, "Pruefanker", "lastgang-verwendung");
                            nachsatz.AddComponentParameter(78, "Bezeichnung", LabelVerwendung);
                            nachsatz.AddComponentParameter(79, "Titel", HinweisVerwendung);
                            nachsatz.AddComponentParameter(80, "Eintraege", Verwendungseintraege);
                            nachsatz.AddComponentParameter(81, "Auswahl", Verwendungsindex);
                            nachsatz.AddComponentParameter(82, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VerwendungWaehlen));
                            nachsatz.AddComponentParameter(83, "Aktiv", !VerwendungNurLesen);
                            nachsatz.CloseComponent();
                            nachsatz.CloseElement();
                        }
                    }));
                    gruppen.CloseComponent();
                }));
                blatt.CloseComponent();
            }));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(84, "\r\n\r\n    ");

            inhalt.OpenElement(85, "div");
            inhalt.AddAttribute(86, "class", "epos-leiste");
            inhalt.OpenElement(87, "span");
            inhalt.AddAttribute(88, "class", "epos-leiste-fueller epos-status");
            inhalt.AddAttribute(89, "role", "status");
            inhalt.AddContent(90, _status);
            inhalt.CloseElement();
            // The import button is offered only when an Einlesen delegate is set.
            if (Einlesen != null)
            {
                inhalt.OpenElement(91, "button");
                inhalt.AddAttribute(92, "type", "button");
                inhalt.AddAttribute(93, "class", "epos-knopf epos-importknopf");
                inhalt.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
                inhalt.AddContent(95, ImportOeffnenText);
                inhalt.CloseElement();
            }
            inhalt.OpenElement(96, "button");
            inhalt.AddAttribute(97, "type", "button");
            inhalt.AddAttribute(98, "class", "epos-knopf epos-knopf--primaer");
            inhalt.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            inhalt.AddContent(100, BeendenText);
            inhalt.CloseElement();
            inhalt.CloseElement();
            inhalt.AddMarkupContent(101, "\r\n\r\n    ");

            // Delete confirmation; its answer goes to LoeschfrageBeantwortet.
            inhalt.OpenComponent<Rueckfrage>(102);
            inhalt.AddComponentParameter(103, "Offen", _loeschfrageOffen);
            inhalt.AddComponentParameter(104, "Frage", _loeschfrage);
            inhalt.AddComponentParameter(105, "TitelText", TitelText);
            inhalt.AddComponentParameter(106, "JaText", JaText);
            inhalt.AddComponentParameter(107, "NeinText", NeinText);
            inhalt.AddComponentParameter(108, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(109, "\r\n\r\n    ");

            // Lock confirmation with "no" as the default answer; its title and question come from
            // the lock helper.
            inhalt.OpenComponent<Rueckfrage>(110);
            inhalt.AddComponentParameter(111, "Offen", _schloss.FrageOffen);
            inhalt.AddComponentParameter(112, "TitelText", _schloss.Titel);
            inhalt.AddComponentParameter(113, "Frage", _schloss.Frage);
            inhalt.AddComponentParameter(114, "VorgabeNein", true);
            inhalt.AddComponentParameter(115, "JaText", JaText);
            inhalt.AddComponentParameter(116, "NeinText", NeinText);
            inhalt.AddComponentParameter(117, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(118, "\r\n\r\n    ");

            // Import overlay. Closing it through its own close control goes through
            // ImportSchliessen, which is refused while an import runs.
            inhalt.OpenComponent<Ueberlagerung>(119);
            inhalt.AddComponentParameter(120, "Offen", _importOffen);
            inhalt.AddComponentParameter(121, "Titel", GruppeEinlesenText);
            inhalt.AddComponentParameter(122, "Geschlossen", EventCallback.Factory.Create(this, ImportSchliessen));
            inhalt.AddAttribute(123, "KindInhalt", (RenderFragment)(import =>
            {
                // The overlay content is built only while it is open, so its fields and buttons do
                // not exist otherwise.
                if (!_importOffen) { return; }

                import.OpenElement(124, "div");
                import.AddAttribute(125, "class", "epos-einlesen");
                // Import-specific warnings (from Ablegen or a failed run) are shown inside the
                // overlay, separate from the dialog banner.
                if (_importMeldung.Length > 0)
                {
                    import.OpenComponent<Warnbanner>(126);
                    import.AddComponentParameter(127, "Stufe", _importMeldungStufe);
                    import.AddComponentParameter(128, "Text", _importMeldung);
                    import.CloseComponent();
                }
                import.OpenElement(129, "div");
                import.AddAttribute(130, "class", "epos-formathinweis");
                import.OpenComponent<Herleitungszeile>(131);
                import.AddComponentParameter(132, "Text", HinweisStundenwerte);
                import.CloseComponent();
                import.AddMarkupContent(133, "\r\n                        ");
                import.OpenComponent<InfoKnopf>(134);
                import.AddComponentParameter(135, "Schluessel", HilfeSchluesselImport);
                import.AddComponentParameter(136, "StandardKurztext", FormatHinweisLangText);
                import.CloseComponent();
                import.CloseElement();
                import.AddMarkupContent(137, "\r\n\r\n                    ");

                import.OpenComponent<Formularraster>(138);
                import.AddComponentParameter(139, "Einspaltig", true);
                import.AddAttribute(140, "KindInhalt", (RenderFragment)(raster =>
                {
                    // The target folder is displayed read-only; the user picks only the file.
                    raster.OpenComponent<Textfeld>(141);
                    raster.AddComponentParameter(142, "Bezeichnung", LabelOrdner);
                    raster.AddComponentParameter(143, "Wert", Ordner);
                    raster.AddComponentParameter(144, "NurLesen", true);
                    raster.CloseComponent();
                    raster.AddMarkupContent(145, "\r\n\r\n                            ");
                    // The file chooser calls DateiWaehlen itself and reports the chosen path to
                    // BeiDatei. It is inactive while an import runs.
                    raster.OpenComponent<Dateiwahl>(146);
                    raster.AddComponentParameter(147, "Bezeichnung", "");
                    raster.AddComponentParameter(148, "KnopfText", DateiText);
                    raster.AddComponentParameter(149, "Filter", Dateifilter);
                    raster.AddComponentParameter(150, "Pfad", _pfad);
                    raster.AddComponentParameter(151, "Waehlen", DateiWaehlen);
                    raster.AddComponentParameter(152, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
                    raster.AddComponentParameter(153, "Aktiv", !_laeuft);
                    raster.CloseComponent();
                }));
                import.CloseComponent();
                import.AddMarkupContent(154, "\r\n\r\n                    ");

                import.OpenComponent<Fortschritt>(155);
                import.AddComponentParameter(156, "Sichtbar", _laeuft);
                import.AddComponentParameter(157, "Anteil", (double?)null);
                import.AddComponentParameter(158, "Text", "");
                import.CloseComponent();
                import.AddMarkupContent(159, "\r\n\r\n                    ");

                import.OpenElement(160, "div");
                import.AddAttribute(161, "class", "epos-leiste");
                import.OpenElement(162, "button");
                import.AddAttribute(163, "type", "button");
                import.AddAttribute(164, "class", "epos-knopf");
                import.AddAttribute(165, "disabled", !AnzeigenErlaubt);
                import.AddAttribute(166, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAnzeigen));
                import.AddContent(167, AnzeigenText);
                import.CloseElement();
                import.AddMarkupContent(168, "\r\n                        <span class=\"epos-leiste-fueller\"></span>\r\n                        ");
                import.OpenElement(169, "button");
                import.AddAttribute(170, "type", "button");
                import.AddAttribute(171, "class", "epos-knopf");
                import.AddAttribute(172, "disabled", _laeuft);
                import.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
                import.AddContent(174, AbbrechenText);
                import.CloseElement();
                import.AddMarkupContent(175, "\r\n                        ");
                import.OpenElement(176, "button");
                import.AddAttribute(177, "type", "button");
                import.AddAttribute(178, "class", "epos-knopf epos-knopf--primaer");
                import.AddAttribute(179, "disabled", !EinlesenErlaubt);
                import.AddAttribute(180, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEinlesen));
                import.AddContent(181, EinlesenText);
                import.CloseElement();
                import.CloseElement();
                import.CloseElement();
            }));
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(182, "\r\n\r\n    ");

            // The import child is rendered outside the overlay on every render, so its reference
            // stays available and its own prompts can outlive the overlay.
            inhalt.OpenComponent<GanglinienImportLauf>(183);
            inhalt.AddComponentParameter(184, "Einlesen", Einlesen);
            inhalt.AddComponentParameter(185, "Vorschau", Vorschau);
            // The only place _laeuft is written: it follows the child's running state.
            inhalt.AddComponentParameter(186, "LaeuftChanged", EventCallback.Factory.Create<bool>(this, laeuft => { _laeuft = laeuft; }));
            inhalt.AddComponentReferenceCapture(187, lauf => _import = (GanglinienImportLauf)lauf);
            inhalt.CloseComponent();
            inhalt.CloseElement();
        }));
        builder.CloseComponent();
    }

    // --- Auswahlleiste -----------------------------------------------------

    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        // The compare action needs at least two checked rows and appears pressed while compare
        // mode is on.
        var handlungen = new List<Auswahlhandlung>(2)
        {
            new(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2,
                ZahlGrund = Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich,
            },
        };
        // The lock action is appended only when the lock helper returns one for the current
        // targets.
        var schloss = _schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, _laeuft);
        if (schloss != null)
        {
            handlungen.Add(schloss);
        }
        // Delete is offered only with a Loeschen delegate. Its lock reason is computed from the
        // targets, the protected set and the usage map, and it is switched off while an import
        // runs.
        if (Loeschen != null)
        {
            handlungen.Add(new(LoeschenText, _loeschenWeg)
            {
                Sperrgrund = Ganglinienblatt.LoeschSperrgrund(_auswahl.Ziele(_gewaehlt), _geschuetzt, _verwendung),
                Aus = _laeuft,
            });
        }
        return handlungen;
    }

    /// <summary>
    /// Shows the text as a warning-level banner above the catalog.
    /// </summary>
    private void Warnen(string text) => Melden(text, WarnStufe.Warnung);

    /// <summary>
    /// Opens the lock question through the lock helper; the answer arrives later in
    /// BeiSchlossAntwort. An error text from the helper is shown as a warning, otherwise the banner
    /// is cleared.
    /// </summary>
    private void BeiSchloss()
    {
        if (_laeuft) { return; }
        var fehler = _schloss.Fragen(Schloss, SchlossZiele, false, null);
        if (fehler != null)
        {
            Warnen(fehler);
            return;
        }
        _meldung = "";
    }

    /// <summary>
    /// If nothing was written, a warning appears only when the helper returned error text. After a
    /// write, the catalog is reloaded first so the new lock state is visible, then the outcome's
    /// status is shown.
    /// </summary>
    private async Task BeiSchlossAntwort(bool? antwort)
    {
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0) { Warnen(ausgang.Fehler); }
            return;
        }
        await KatalogLaden();
        _meldung = "";
        _status = ausgang.Status;
    }

    private async Task VerwendungWaehlen(int? index)
    {
        // Ignores a missing or out-of-range index. For example, index 3 with the three default
        // entries returns at once.
        if (index is not int i || i < 0 || i >= Verwendungen.Count) { return; }
        if (_fokuszeile == null || VerwendungNurLesen || VerwendungSetzen == null) { return; }

        var wert = Verwendungen[i].Wert;
        // Picking the usage the row already has performs no write and no reload.
        if (wert == VerwendungDerZeile) { return; }

        var name = _fokuszeile.Bezeichner;
        var grund = "";
        // The setter runs through Katalogladung.SchreibenAsync. The third argument stores the
        // reason text in grund and yields false.
        var ok = await Katalogladung.SchreibenAsync<bool>(
            () => Task.FromResult(VerwendungSetzen(name, wert)),
            name,
            g => { grund = g; return false; });
        // The catalog is reloaded whether or not the write succeeded, so the picker shows the
        // stored value again.
        await KatalogLaden();
        if (!ok)
        {
            // Prefers the reason text reported during the write, otherwise formats the generic
            // failure template with the record name.
            Melden(grund.Length > 0 ? grund : string.Format(TextVerwendungFehler, name), WarnStufe.Fehler);
            return;
        }
        _meldung = "";
        _status = string.Format(TextVerwendungGesetzt, name, Verwendungen[i].Beschriftung);
    }

    /// <summary>
    /// Stores the checked keys. In compare mode the comparison is rebuilt at once so it follows the
    /// checkboxes.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) { VergleichBauen(); }
        else { _vergleichszeilen = null; }
    }

    /// <summary>
    /// Clears all checks and drops the comparison rows.
    /// </summary>
    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Toggles compare mode. Turning it on builds the comparison; turning it off drops the rows.
    /// </summary>
    private void BeiVergleichen()
    {
        if (_auswahl.VergleichUmschalten()) { VergleichBauen(); }
        else { _vergleichszeilen = null; }
    }

    /// <summary>
    /// Leaves compare mode from the sheet and drops the rows.
    /// </summary>
    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Looks up each checked key in the catalog by Schluessel and drops keys without a row (OfType
    /// removes the nulls). For example, checks ["a", "b", "x"] with no row for "x" give three
    /// headers but two rows.
    /// </summary>
    private void VergleichBauen()
    {
        var gewaehlte = _auswahl.Gewaehlte;
        _vergleichskoepfe = gewaehlte;
        var zeilen = gewaehlte
            .Select(n => _katalog.FirstOrDefault(x => x.Schluessel == n))
            .OfType<Katalogfilterzeile>()
            .ToList();
        _vergleichszeilen = Ganglinienblatt.Vergleich(Katalogprofil, zeilen, _verwendung);
    }

    // --- Lebenslauf --------------------------------------------------------

    protected override void OnParametersSet()
    {
        // Writes the column caption into the injected Filtertexte object on every parameter
        // update, so the catalog list sees the current caption.
        Filtertexte.SpalteWahl = SpalteWahlText;
    }

    protected override void OnInitialized()
    {
        // Creates the stable callbacks used by the actions and the sheet. Opening and closing the
        // sheet only toggle BlattOffen on the selection.
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _loeschenWeg = EventCallback.Factory.Create(this, BeiLoeschen);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _blattOeffnen = EventCallback.Factory.Create(this, () => { _auswahl.BlattOffen = true; });
        _blattSchliessen = EventCallback.Factory.Create(this, () => { _auswahl.BlattOffen = false; });
        // The session's remembered filter state wins. Otherwise the register is asked for the
        // state stored under the profile key, or under a key built from the load-profile series
        // kind when there is no profile.
        _filterstand = Filterstandvorgabe
            ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "ZEITREIHE_" + Zeitreihenart.Lastgang);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render, once, guarded by _ersterAufbau.
        if (!firstRender || !_ersterAufbau) { return; }
        _ersterAufbau = false;
        await KatalogLaden();
        // Focuses the root without scrolling so that Escape reaches BeiTaste. StateHasChanged is
        // then needed because finishing OnAfterRenderAsync does not re-render by itself.
        await _wurzel.FocusAsync(true);
        StateHasChanged();
    }

    /// <summary>Lädt den Auswahlkatalog neu und wählt die bisherige oder die erste Zeile.</summary>
    public async Task KatalogLaden()
    {
        // Without a row source the whole reload is skipped and the current state stays as it is.
        if (Katalogzeilen == null) { return; }

        // A null result is treated as an empty catalog.
        _katalog = (await Katalogzeilen()) ?? Array.Empty<Katalogfilterzeile>();
        _verwendung = Verwendung == null ? null : await Verwendung();
        // The protected set holds identifiers (Bezeichner) compared ordinally, while the checkbox
        // selection below is matched by Schluessel.
        _geschuetzt = new HashSet<string>(_katalog.Where(z => z.Geschuetzt).Select(z => z.Bezeichner), StringComparer.Ordinal);

        // Die Auswahl überlebt den Nachlauf, soweit ihre Sätze noch angeboten werden.
        _auswahl.Abgleichen(_katalog.Select(z => z.Schluessel));
        // When compare mode survives the reconciliation, the comparison is rebuilt against the new
        // rows.
        if (_auswahl.Vergleich) { VergleichBauen(); }
        else { _vergleichszeilen = null; }

        // An empty catalog clears the focus, the delivery flag and the sheet view.
        if (_katalog.Count == 0)
        {
            _gewaehlt = "";
            _fokuszeile = null;
            _auslieferung = false;
            _ansicht = null;
            return;
        }

        // Keeps the current focus if that row still exists, otherwise falls back to the first row.
        // For example, after deleting the focused "B" from [A, B, C], the list [A, C] focuses A.
        var neu = _katalog.Any(z => z.Bezeichner == _gewaehlt) ? _gewaehlt : _katalog[0].Bezeichner;
        await Waehlen(neu);
    }

    private Task BeiZeile(string bezeichner)
    {
        // A user row click clears the banner; a reload calls Waehlen directly and keeps the
        // banner.
        _meldung = "";
        return Waehlen(bezeichner ?? "");
    }

    private async Task Waehlen(string bezeichner)
    {
        // The view is fetched again only for a different identifier, or when none is loaded. The
        // focused row and its protected flag are refreshed every time, so a reload picks up lock
        // changes.
        var neu = bezeichner != _gewaehlt || _ansicht == null;
        _gewaehlt = bezeichner ?? "";
        _fokuszeile = _katalog.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        _auslieferung = _fokuszeile?.Geschuetzt ?? false;
        if (!neu) { return; }

        _ansicht = null;
        // With no focus or no Ansicht delegate, the view stays null and the sheet shows its
        // placeholder.
        if (_gewaehlt.Length == 0 || Ansicht == null) { return; }
        _ansicht = await Ansicht(_gewaehlt);
    }

    // --- Löschen -----------------------------------------------------------

    private async Task BeiLoeschen()
    {
        // Deleting is refused while an import runs or when there is no delete delegate.
        if (_laeuft || Loeschen == null) { return; }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) { return; }

        var ausgeliefert = new List<string>();
        var verwendet = new List<string>();
        var loeschbar = new List<string>();
        // Sorts the targets: protected rows first, then rows the usage map shows as used, then
        // rows HatProjektzuordnung reports as assigned. The extra call is made only when the map
        // shows no projects for that target.
        foreach (var ziel in ziele)
        {
            if (_geschuetzt.Contains(ziel))
            {
                ausgeliefert.Add(ziel);
                continue;
            }
            var inVerwendung = Ganglinienblatt.Projekte(_verwendung, ziel).Count > 0;
            if (!inVerwendung && HatProjektzuordnung != null)
            {
                inVerwendung = await HatProjektzuordnung(ziel);
            }
            if (inVerwendung) { verwendet.Add(ziel); }
            else { loeschbar.Add(ziel); }
        }

        // When nothing is deletable, the dialog warns instead of asking.
        if (loeschbar.Count == 0)
        {
            var grund = Ganglinienblatt.LoeschSperrgrund(ziele, _geschuetzt, _verwendung);
            // The reason from LoeschSperrgrund is replaced when it is empty, or when every used
            // target was found only through HatProjektzuordnung and not in the map. The
            // replacement is the assignment text if anything is in use, otherwise the
            // write-protection text.
            if (grund.Length == 0
                || (verwendet.Count > 0 && verwendet.All(z => Ganglinienblatt.Projekte(_verwendung, z).Count == 0)))
            {
                grund = verwendet.Count > 0 ? TextZuordnung : TextSchreibgeschuetzt;
            }
            Warnen(grund);
            return;
        }

        // Remembers the deletable targets and how many were left out; the confirmation text
        // mentions all three groups.
        _loeschziele = loeschbar;
        _loeschBleiben = ausgeliefert.Count + verwendet.Count;
        _loeschfrage = Ganglinienblatt.Rueckfrage(loeschbar, ausgeliefert, verwendet, VorlageLoeschfrage);
        _loeschfrageOffen = true;
    }

    private async Task LoeschfrageBeantwortet(bool? antwort)
    {
        _loeschfrageOffen = false;
        // Only an explicit "yes" continues; "no" and a dismissed dialog (null) just close the
        // question.
        if (antwort != true || Loeschen == null) { return; }

        var geloescht = 0;
        var fehler = false;
        // Deletes one target after another, counting successes and noting any failure without
        // stopping.
        foreach (var ziel in _loeschziele)
        {
            if (await Loeschen(ziel)) { geloescht++; }
            else { fehler = true; }
        }

        // The total counts every selected target, including those left out. For example, 3 targets
        // with 1 protected and 2 deletable, of which one fails, give anzahl 3 and geloescht 1: a
        // warning plus a status line.
        var anzahl = _loeschziele.Count + _loeschBleiben;
        // The single name is passed only when exactly one target was deletable; otherwise it stays
        // empty.
        var einzeln = _loeschziele.Count == 1 ? _loeschziele[0] : "";
        _loeschziele = new List<string>();
        await KatalogLaden();
        // The caller is told about changes only when at least one record was really deleted.
        if (geloescht > 0) { Geaendert?.Invoke(); }
        if (fehler) { Warnen(TextSchreibgeschuetzt); }
        if (geloescht > 0)
        {
            _status = Ganglinienblatt.Geloescht(anzahl, geloescht, einzeln, VorlageGeloescht);
        }
    }

    // --- Einlesen ----------------------------------------------------------

    private void ImportOeffnen()
    {
        // Opening clears both the dialog banner and the previous overlay message.
        if (Einlesen == null) { return; }
        _meldung = "";
        _importMeldung = "";
        _importOffen = true;
    }

    private void ImportSchliessen()
    {
        // The overlay cannot be closed while an import runs.
        if (_laeuft) { return; }
        _importOffen = false;
        _importMeldung = "";
    }

    private async Task BeiDatei(string pfad)
    {
        _importMeldung = "";
        // An empty or null path clears the chosen file, which disables the display and import
        // buttons.
        if (string.IsNullOrEmpty(pfad))
        {
            _pfad = "";
            return;
        }
        // Without Ablegen, the chosen path is used directly.
        if (Ablegen == null)
        {
            _pfad = pfad;
            return;
        }
        var ablage = await Ablegen(pfad);
        // Uses the stored copy's path when one came back, otherwise the original path. A message
        // from storing is shown as a warning inside the overlay.
        _pfad = ablage.Pfad.Length > 0 ? ablage.Pfad : pfad;
        if (ablage.Meldung.Length > 0)
        {
            _importMeldung = ablage.Meldung;
            _importMeldungStufe = WarnStufe.Warnung;
        }
    }

    private async Task BeiAnzeigen()
    {
        if (!AnzeigenErlaubt) { return; }
        // AnzeigenErlaubt has just checked that MitSystemOeffnen is set, which is why the
        // null-forgiving operator holds here.
        await MitSystemOeffnen!(_pfad);
    }

    private async Task BeiEinlesen()
    {
        // Requires a path, no running import, an Einlesen delegate and the captured child.
        if (!EinlesenErlaubt || _import == null) { return; }
        _importMeldung = "";
        _status = "";

        // Imports with an hourly grid through the child, which does the reporting and clean-up. A
        // null result leaves the dialog unchanged.
        var ergebnis = await _import.Starten(_pfad, SpeicherEngine.GanglinienRaster.Stunde);
        if (ergebnis == null) { return; }

        // On success the overlay closes and the new record becomes the focus and a takeover in the
        // selection. The view is cleared so Waehlen reloads it, then the catalog is reloaded and
        // the caller notified.
        if (ergebnis.Ausgang == ImportAusgang.Erfolg)
        {
            _pfad = "";
            _importOffen = false;
            _gewaehlt = ergebnis.Bezeichner ?? "";
            _auswahl.Uebernommen(new[] { _gewaehlt });
            _vergleichszeilen = null;
            _ansicht = null;
            await KatalogLaden();
            Geaendert?.Invoke();
            // Shows the import's own message, or else the generic "imported" text formatted with
            // the new identifier.
            _status = ergebnis.Meldung.Length > 0
                ? ergebnis.Meldung
                : string.Format(CultureInfo.CurrentCulture, Resource.ADM_MSG_EINGELESEN, ergebnis.Bezeichner);
            return;
        }

        // Other outcomes show their message inside the overlay, at the level
        // GanglinienImportLauf.StufeZu assigns to the result.
        if (ergebnis.Meldung.Length > 0)
        {
            _importMeldung = ergebnis.Meldung;
            _importMeldungStufe = GanglinienImportLauf.StufeZu(ergebnis);
        }
    }

    // --- Meldungen und Schließen -------------------------------------------

    private void Melden(string text, WarnStufe stufe)
    {
        // A null text becomes an empty string, which hides the banner.
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    /// <summary>
    /// Closing is ignored while an import runs; otherwise Geschlossen is raised with true.
    /// </summary>
    private Task BeiSchliessen() => _laeuft ? Task.CompletedTask : Geschlossen.InvokeAsync(true);

    /// <summary>
    /// Escape acts in layers. It does nothing while a confirmation, the import overlay, an open
    /// prompt of the import child or the load-profile group is open. Otherwise it first closes the
    /// sheet, and only with the sheet closed does it close the dialog.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape") { return Task.CompletedTask; }
        if (_loeschfrageOffen || _schloss.FrageOffen || _importOffen
            || (_import?.EtwasOffen ?? false) || (_ganglinie?.Offen ?? false))
        {
            return Task.CompletedTask;
        }
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }
        return BeiSchliessen();
    }
}
