/*
 * Lets an administrator scan one catalog or all of them for duplicate entries, view the result as
 * a tree, and resolve entries by cleaning up, deleting, renaming or merging. The component builds
 * its markup by hand in BuildRenderTree and leaves all data work to the delegate parameters, so it
 * holds only view state. Every changing action first goes through one or more yes/no prompts or an
 * overlay, then calls its delegate and hands the result to Nachbereiten. Nachbereiten appends the
 * returned log lines, sets the banner and runs Scan again, so the tree always reflects the state
 * after the action. The _laeuft flag is set only while Scan runs; it disables the buttons, hides
 * the close cross, blocks Escape and makes the KI mask read-only.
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
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
/// Katalogdubletten: je Katalog (oder alle) den Mehrfachbestand prüfen und
/// per Bereinigen, Löschen, Umbenennen oder Zusammenführen auflösen.
/// Jede Aktion wird protokolliert und danach neu geprüft.
/// </summary>
public class KatalogDublettenDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Captured on every render through AddElementReferenceCapture; OnAfterRenderAsync focuses it
    /// so the root div receives the keydown events that BeiTaste handles.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Together with firstRender, this makes the initial focus happen once per component instance.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// True only between the start and the finally block of Scan. BereinigenErlaubt, SatzErlaubt,
    /// ZusammenfuehrenErlaubt, the button states and the KI read-only hook all read it.
    /// </summary>
    private bool _laeuft;
    // Der Katalog mit Laufindex (Index 0 = alle Kataloge).
    private int? _katalogIndex = 0;
    /// <summary>
    /// Share reported by the scan's progress messages. It is reset to null both before and after
    /// every scan.
    /// </summary>
    private double? _anteil;
    private string _fortschrittText = "";
    private string _status = "";
    /// <summary>
    /// The model tree from the last scan. Finden, Auswahlknoten and Wirkungsziel search it, and it
    /// is replaced as a whole on each scan.
    /// </summary>
    private IReadOnlyList<DublettenKnoten> _baum = Array.Empty<DublettenKnoten>();
    /// <summary>
    /// A copy of _baum mapped to the tree view's node type by Abbilden. It is rebuilt whenever
    /// _baum is replaced, so both trees always hold the same keys.
    /// </summary>
    private IReadOnlyList<Baumknoten> _baumAnsicht = Array.Empty<Baumknoten>();
    /// <summary>
    /// Key of the selected tree node, or null. Scan clears it when the new tree no longer contains
    /// that key, so actions never target a vanished node.
    /// </summary>
    private string? _gewaehlt;
    /// <summary>
    /// Text from the Detailtext delegate for the selected node. It is cleared together with
    /// _gewaehlt.
    /// </summary>
    private string _details = "";
    /// <summary>
    /// Session log that only grows. Lines from each scan and each action result are appended in
    /// order and shown joined by newlines.
    /// </summary>
    private readonly List<string> _protokoll = new();
    private string _meldung = "";
    /// <summary>
    /// Severity for the banner. It is set together with _meldung in Melden.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Hinweis;

    // Rückfragen vor den ändernden Aktionen.
    private bool _bereinigenFrageOffen;
    /// <summary>
    /// Formatted text of the clean-up prompt, holding the row count returned by Bereinigungsumfang.
    /// </summary>
    private string _bereinigenFrage = "";
    /// <summary>
    /// Opens the first of the two delete prompts, which appears only when LoeschPruefen reports
    /// that the record is in use.
    /// </summary>
    private bool _verwendungFrageOffen;
    private string _verwendungFrage = "";
    /// <summary>
    /// Opens the final delete confirmation built by Endbestaetigung.
    /// </summary>
    private bool _loeschFrageOffen;
    private string _loeschFrage = "";
    /// <summary>
    /// Opens the rename overlay. _alterName holds the name it is prefilled with.
    /// </summary>
    private bool _umbenennenOffen;
    private string _alterName = "";
    private bool _zfOffen;
    /// <summary>
    /// Key of the node the merge overlay was opened for. It is kept apart from _gewaehlt so that
    /// BehaltenWaehlen and the final merge stay on that node even if the tree selection changes
    /// meanwhile.
    /// </summary>
    private string? _zfZiel;
    /// <summary>
    /// Current merge preview. ZusammenfuehrenInhalt renders nothing while it is null, and
    /// BehaltenWaehlen replaces it with a fresh preview.
    /// </summary>
    private Zusammenfuehrungsvorschau? _zfVorschau;
    private bool _zfFrageOffen;
    /// <summary>
    /// Formatted merge confirmation. It is also exposed through Zusammenfuehrungsfrage.
    /// </summary>
    private string _zfFrage = "";

    /// <summary>
    /// Display texts for the merge overlay. Each defaults to a resource string and can be
    /// overridden by the parent.
    /// </summary>
    [Parameter] public string ZusammenfuehrenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_ZUSAMMENFUEHREN;
    [Parameter] public string ZfTitelText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_TITEL;
    [Parameter] public string ZfHinweisText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_HINWEIS;
    [Parameter] public string ZfBehaltenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_BEHALTEN;
    [Parameter] public string ZfIdText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_ID;
    [Parameter] public string ZfNameText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_NAME;
    [Parameter] public string ZfVerweiseText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_VERWEISE;
    [Parameter] public string ZfVorschauText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_VORSCHAU;
    [Parameter] public string ZfWirdBehaltenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_WIRD_BEHALTEN;
    /// <summary>
    /// Format template with one placeholder, filled by ZeilenVorschau with the reference counts
    /// still to be moved.
    /// </summary>
    [Parameter] public string ZfWirdEntferntVorlage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_WIRD_ENTFERNT;
    /// <summary>
    /// Format template with one placeholder, filled with the comma-joined list of what removing the
    /// row would lose.
    /// </summary>
    [Parameter] public string ZfVerlustVorlage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_VERLUST;
    /// <summary>
    /// Format template with one placeholder, filled with the reason a row cannot be removed.
    /// </summary>
    [Parameter] public string ZfBleibtVorlage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_BLEIBT;
    [Parameter] public string ZfKeineVerweiseText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_KEINE_VERWEISE;
    [Parameter] public string ZfAusfuehrenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_AUSFUEHREN;
    /// <summary>
    /// Format template; ZusammenfuehrenFragen passes the preview's Umhaengen as {0} and Loeschen as
    /// {1}.
    /// </summary>
    [Parameter] public string VorlageZusammenfuehrenfrage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ZF_FRAGE;
    [Parameter] public string AuslieferungText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_AUSLIEFERUNG;

    // ---- Parameter: Texte und Vorgänge ------------------------------------
    [Parameter] public IReadOnlyList<(string Schluessel, string Bezeichnung)> Kataloge { get; set; } = Array.Empty<(string, string)>();
    /// <summary>
    /// General texts of the dialog. Each defaults to a resource string and can be overridden by the
    /// parent.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_TITEL;
    [Parameter] public string LabelKatalog { get; set; } = MyResource.Resource.ADM_KATALOG_WP;
    [Parameter] public string AlleText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_ALLE;
    [Parameter] public string PruefenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_PRUEFEN;
    [Parameter] public string BereinigenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_BEREINIGEN;
    [Parameter] public string LoeschenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_LOESCHEN;
    [Parameter] public string UmbenennenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_UMBENENNEN;
    [Parameter] public string ProtokollText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_PROTOKOLL;
    [Parameter] public string SchliessenText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_SCHLIESSEN;
    [Parameter] public string BaumBezeichnung { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BAUM;
    [Parameter] public string LeerText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_KEINE;
    [Parameter] public string LabelDetails { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BAUM;
    [Parameter] public string LabelProtokoll { get; set; } = MyResource.Resource.ADM_DUBLETTEN_BTN_PROTOKOLL;
    [Parameter] public string LabelNameNeu { get; set; } = MyResource.Resource.ADM_DUBLETTEN_NAME_NEU;
    [Parameter] public string MeldungNameLeer { get; set; } = MyResource.Resource.IMP_KONFLIKT_NAME_UNGUELTIG;
    [Parameter] public string KeineText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_KEINE;
    [Parameter] public string ScanText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_SCAN_LAEUFT;
    [Parameter] public string ProtokollLeerText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_MSG_PROTOKOLL_LEER;
    [Parameter] public string ReadOnlyGesperrtText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_READONLY_GESPERRT;
    [Parameter] public string KeineVerwendungspruefungText { get; set; } = MyResource.Resource.ADM_DUBLETTEN_KEINE_VERWENDUNGSPRUEFUNG;
    /// <summary>
    /// Format template; BeiLoeschen fills {0} with the usage text from LoeschPruefen.
    /// </summary>
    [Parameter] public string VorlageVerwendet { get; set; } = MyResource.Resource.ADM_DUBLETTEN_VERWENDET;
    /// <summary>
    /// Format template; Endbestaetigung fills {0} with the record name and {1} with its id.
    /// </summary>
    [Parameter] public string VorlageLoeschfrage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_FRAGE_LOESCHEN;
    /// <summary>
    /// Format template; BeiBereinigen fills {0} with the number of rows that would be affected.
    /// </summary>
    [Parameter] public string VorlageBereinigenfrage { get; set; } = MyResource.Resource.ADM_DUBLETTEN_FRAGE_BEREINIGEN;
    [Parameter] public string VorlageVerwendungFehler { get; set; } = MyResource.Resource.ADM_DUBLETTEN_MSG_VERWENDUNG_FEHLER;
    [Parameter] public string OkText { get; set; } = MyResource.Resource.IMP_KONFLIKT_OK;
    [Parameter] public string AbbrechenText { get; set; } = MyResource.Resource.IMP_KONFLIKT_ABBRECHEN;
    [Parameter] public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;
    /// <summary>
    /// Passed to InfoKnopf as its key.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_KatalogDubletten.btn_Help";

    /// <summary>Der Scan: Katalogschlüssel (leer = alle) und Fortschritt → Scanergebnis.</summary>
    [Parameter] public Func<string, IProgress<Scanmeldung>, Task<Scanergebnis>>? Scannen { get; set; }
    /// <summary>Der Detailtext zu einem Knotenschlüssel.</summary>
    [Parameter] public Func<string, Task<string>>? Detailtext { get; set; }
    /// <summary>Wie viele Reihen das Bereinigen bewegen würde (leer = Katalog „Alle“).</summary>
    [Parameter] public Func<string, Task<int>>? Bereinigungsumfang { get; set; }
    /// <summary>
    /// Performs the clean-up for a node key, or for an empty key when the sole result is the "all"
    /// node. The result goes to Nachbereiten.
    /// </summary>
    [Parameter] public Func<string, Task<Aktionsergebnis>>? Bereinigen { get; set; }
    /// <summary>
    /// Checks a record before deletion. BeiLoeschen reads Gesperrt, Fehler,
    /// KeineVerwendungspruefung and Verwendet in that order, and Endbestaetigung reads Name and Id.
    /// </summary>
    [Parameter] public Func<string, Task<Loeschpruefung>>? LoeschPruefen { get; set; }
    /// <summary>
    /// Deletes the record with the given node key once both prompts have been answered yes.
    /// </summary>
    [Parameter] public Func<string, Task<Aktionsergebnis>>? Loeschen { get; set; }
    /// <summary>
    /// Returns whether the record is locked and its current name, which prefills the rename dialog.
    /// </summary>
    [Parameter] public Func<string, Task<Umbenennung>>? UmbenennenVorbereiten { get; set; }
    /// <summary>
    /// Called with the node key and the proposed name. A non-null return is shown by the name
    /// dialog as its error text.
    /// </summary>
    [Parameter] public Func<string, string, string?>? NamePruefen { get; set; }
    /// <summary>
    /// Renames the record with the given node key to the confirmed name.
    /// </summary>
    [Parameter] public Func<string, string, Task<Aktionsergebnis>>? Umbenennen { get; set; }
    /// <summary>
    /// Builds the merge preview for a node key. The second argument is the id to keep; null is
    /// passed when the overlay is first opened.
    /// </summary>
    [Parameter] public Func<string, int?, Task<Zusammenfuehrungsvorschau>>? ZusammenfuehrenVorschau { get; set; }
    /// <summary>
    /// Performs the merge with the node key, the id to keep and the ids to remove, all taken from
    /// the last preview shown.
    /// </summary>
    [Parameter] public Func<string, int, IReadOnlyList<int>, Task<Aktionsergebnis>>? Zusammenfuehren { get; set; }
    /// <summary>
    /// Receives the live log list. A non-empty return is shown as a success banner; null or empty
    /// shows nothing.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<string>, Task<string?>>? ProtokollSpeichern { get; set; }
    /// <summary>
    /// Raised with true from the Schließen button and with false from the close cross or Escape.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    // ---- Prüf-Eingänge ---------------------------------------------------
    public string? Gewaehlt => _gewaehlt;
    /// <summary>
    /// Together with the properties next to it, these read-only accessors expose internal state
    /// without changing it.
    /// </summary>
    public string Meldung => _meldung;
    public string Status => _status;
    public IReadOnlyList<string> Protokollzeilen => _protokoll;
    public string Detailinhalt => _details;
    public Zusammenfuehrungsvorschau? Zusammenfuehrungsvorschau => _zfVorschau;
    public string Zusammenfuehrungsfrage => _zfFrage;

    /// <summary>
    /// Dropdown entries: index 0 is the "all" entry and catalog i of Kataloge gets index i + 1. For
    /// example, two catalogs Alpha and Beta give (0, Alle), (1, Alpha), (2, Beta).
    /// </summary>
    private IReadOnlyList<(int Index, string Bezeichnung)> KatalogEintraege =>
        new[] { (0, AlleText) }.Concat(Kataloge.Select((k, i) => (i + 1, k.Bezeichnung))).ToList();
    /// <summary>
    /// Maps the dropdown index back to a catalog key. With the example above, index 2 gives
    /// Kataloge[1].Schluessel; index 0, null or an index past the list gives "", which Scannen
    /// reads as "all catalogs".
    /// </summary>
    public string GewaehlterSchluessel =>
        _katalogIndex is > 0 and var i && i <= Kataloge.Count ? Kataloge[(int)i - 1].Schluessel : "";

    /// <summary>
    /// Text of the read-only log box, one entry per line.
    /// </summary>
    private string ProtokollText_Inhalt =>
        string.Join("\n", _protokoll);
    /// <summary>
    /// Recomputed on every read by a full tree search. It is null when nothing is selected or the
    /// key is not in the current tree.
    /// </summary>
    private DublettenKnoten? Auswahlknoten =>
        Finden(_baum, _gewaehlt);
    /// <summary>
    /// Clean-up needs either a selected node or a result with exactly one root, which then serves
    /// as the target through Wirkungsziel.
    /// </summary>
    private bool BereinigenErlaubt =>
        !_laeuft && Bereinigen != null && (Auswahlknoten != null || _baum.Count == 1);
    /// <summary>
    /// Delete and rename apply only to nodes of kind Satz. Group or catalog nodes keep these
    /// buttons disabled.
    /// </summary>
    private bool SatzErlaubt =>
        !_laeuft && Auswahlknoten?.Art == DublettenKnotenArt.Satz;
    /// <summary>
    /// Merge accepts Satz and SatzMehrfach nodes and needs both merge delegates.
    /// </summary>
    private bool ZusammenfuehrenErlaubt =>
        !_laeuft && ZusammenfuehrenVorschau != null && Zusammenfuehren != null &&
        Auswahlknoten?.Art is DublettenKnotenArt.Satz or DublettenKnotenArt.SatzMehrfach;

    // ---- Aufbau ----------------------------------------------------------
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so the renderer can diff the tree between renders.
        // Conditional blocks keep their own numbers whether they are emitted or not.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-katalogdubletten");
        // A tabindex of -1 lets the div take programmatic focus for the Escape handling without
        // adding it to the tab order.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf");
        builder.OpenElement(7, "h1");
        builder.AddAttribute(8, "class", "epos-dialog-titel");
        builder.AddContent(9, TitelText);
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross is left out during a scan, so the dialog cannot be cancelled while Scan
        // still writes to its fields.
        if (!_laeuft)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner is rendered only while there is a message. Selecting a catalog or a node, or
        // starting a scan, clears it.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", _meldungStufe);
            builder.AddComponentParameter(16, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-kontextleiste");
        builder.OpenComponent<Auswahlfeld>(19);
        builder.AddComponentParameter(20, "Bezeichnung", LabelKatalog);
        builder.AddComponentParameter(21, "Eintraege", KatalogEintraege);
        builder.AddComponentParameter(22, "Auswahl", _katalogIndex);
        builder.AddComponentParameter(23, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKatalog));
        // The catalog dropdown is inactive while scanning, so GewaehlterSchluessel cannot change
        // during a scan.
        builder.AddComponentParameter(24, "Aktiv", !_laeuft);
        builder.CloseComponent();
        Knopf(builder, 25, "epos-knopf", _laeuft, EventCallback.Factory.Create<MouseEventArgs>(this, BeiPruefen), PruefenText);
        builder.OpenElement(26, "span");
        builder.AddAttribute(27, "class", "epos-status");
        builder.AddContent(28, _status);
        builder.CloseElement();
        builder.CloseElement();

        // Shown only while _laeuft is set. The progress callback in Scan feeds its share and text.
        builder.OpenComponent<Fortschritt>(29);
        builder.AddComponentParameter(30, "Sichtbar", _laeuft);
        builder.AddComponentParameter(31, "Anteil", _anteil);
        builder.AddComponentParameter(32, "Text", _fortschrittText);
        builder.CloseComponent();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "epos-dubletten-mitte");
        builder.OpenComponent<Baumansicht>(35);
        builder.AddComponentParameter(36, "Wurzeln", _baumAnsicht);
        builder.AddComponentParameter(37, "Gewaehlt", _gewaehlt);
        builder.AddComponentParameter(38, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiAuswahl));
        builder.AddComponentParameter(39, "Bezeichnung", BaumBezeichnung);
        builder.AddComponentParameter(40, "LeerText", LeerText);
        builder.CloseComponent();
        // Read-only monospace box of 16 lines for the selected node's details.
        Textblock(builder, 41, LabelDetails, _details, 16);
        builder.CloseElement();

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "epos-leiste");
        // Each button passes its negated permission as the disabled flag. The handlers repeat
        // these checks because they can run after the state has changed.
        Knopf(builder, 44, "epos-knopf", !BereinigenErlaubt, EventCallback.Factory.Create<MouseEventArgs>(this, BeiBereinigen), BereinigenText);
        Knopf(builder, 45, "epos-knopf", !SatzErlaubt, EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen), LoeschenText);
        Knopf(builder, 46, "epos-knopf", !SatzErlaubt, EventCallback.Factory.Create<MouseEventArgs>(this, BeiUmbenennen), UmbenennenText);
        Knopf(builder, 47, "epos-knopf", !ZusammenfuehrenErlaubt, EventCallback.Factory.Create<MouseEventArgs>(this, BeiZusammenfuehren), ZusammenfuehrenText);
        Knopf(builder, 48, "epos-knopf", _laeuft, EventCallback.Factory.Create<MouseEventArgs>(this, BeiProtokollSpeichern), ProtokollText);
        builder.AddMarkupContent(49, "<span class=\"epos-leiste-fueller\"></span>");
        Knopf(builder, 50, "epos-knopf epos-knopf--primaer", _laeuft, EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen), SchliessenText);
        builder.CloseElement();

        // The log box is 8 lines high and is rebuilt from the full log on every render.
        Textblock(builder, 51, LabelProtokoll, ProtokollText_Inhalt, 8);

        // The three prompts are always in the tree; only their Offen flag changes, so each one
        // keeps its place in the diff.
        Frage(builder, 52, _bereinigenFrageOffen, _bereinigenFrage, TitelText,
            EventCallback.Factory.Create<bool?>(this, BereinigenBeantwortet));
        Frage(builder, 53, _verwendungFrageOffen, _verwendungFrage, TitelText,
            EventCallback.Factory.Create<bool?>(this, VerwendungBeantwortet));
        Frage(builder, 54, _loeschFrageOffen, _loeschFrage, TitelText,
            EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet));

        builder.OpenComponent<Ueberlagerung>(55);
        builder.AddComponentParameter(56, "Offen", _umbenennenOffen);
        builder.AddComponentParameter(57, "Titel", UmbenennenText);
        // Closing the overlay itself is handled as a cancel by passing null, the same value that
        // stops UmbenennenGeschlossen.
        builder.AddComponentParameter(58, "Geschlossen", EventCallback.Factory.Create(this, () => UmbenennenGeschlossen(null)));
        // The child content is a method group cast to RenderFragment, so the overlay rebuilds it
        // from current fields on each render.
        builder.AddAttribute(59, "KindInhalt", (RenderFragment)UmbenennenInhalt);
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(60);
        builder.AddComponentParameter(61, "Offen", _zfOffen);
        builder.AddComponentParameter(62, "Titel", ZfTitelText);
        builder.AddComponentParameter(63, "Zusatzklasse", "epos-zusammenfuehren");
        builder.AddComponentParameter(64, "Geschlossen", EventCallback.Factory.Create(this, ZusammenfuehrenAbbrechen));
        builder.AddAttribute(65, "KindInhalt", (RenderFragment)ZusammenfuehrenInhalt);
        builder.CloseComponent();

        // The merge confirmation follows the merge overlay in the markup.
        Frage(builder, 66, _zfFrageOffen, _zfFrage, ZfTitelText,
            EventCallback.Factory.Create<bool?>(this, ZusammenfuehrenBeantwortet));
        builder.CloseElement();
    }

    /// <summary>
    /// OpenRegion gives every call its own sequence space, so the inner numbers 0 to 5 can repeat
    /// across buttons. The disabled attribute is emitted only when locked, because its presence
    /// alone disables a button.
    /// </summary>
    private static void Knopf(RenderTreeBuilder builder, int bereich, string klasse, bool gesperrt,
        EventCallback<MouseEventArgs> klick, string text)
    {
        builder.OpenRegion(bereich);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", klasse);
        if (gesperrt)
        {
            builder.AddAttribute(3, "disabled", true);
        }
        builder.AddAttribute(4, "onclick", klick);
        builder.AddContent(5, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Read-only, multi-line, fixed-width text field inside its own region, used for both the
    /// details and the log.
    /// </summary>
    private static void Textblock(RenderTreeBuilder builder, int bereich, string bezeichnung, string wert, int zeilen)
    {
        builder.OpenRegion(bereich);
        builder.OpenComponent<Textfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Wert", wert);
        builder.AddComponentParameter(3, "Mehrzeilig", true);
        builder.AddComponentParameter(4, "Zeilen", zeilen);
        builder.AddComponentParameter(5, "NurLesen", true);
        builder.AddComponentParameter(6, "Festbreite", true);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Yes/no prompt inside its own region with VorgabeNein set. Its answer arrives as bool?, and
    /// every handler proceeds only on true.
    /// </summary>
    private void Frage(RenderTreeBuilder builder, int bereich, bool offen, string frage, string titel,
        EventCallback<bool?> beantwortet)
    {
        builder.OpenRegion(bereich);
        builder.OpenComponent<Rueckfrage>(0);
        builder.AddComponentParameter(1, "Offen", offen);
        builder.AddComponentParameter(2, "Frage", frage);
        builder.AddComponentParameter(3, "TitelText", titel);
        builder.AddComponentParameter(4, "VorgabeNein", true);
        builder.AddComponentParameter(5, "JaText", JaText);
        builder.AddComponentParameter(6, "NeinText", NeinText);
        builder.AddComponentParameter(7, "Beantwortet", beantwortet);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The name dialog starts with the current name, validates through NamePruefenIntern, and
    /// reports the confirmed name through Geschlossen to UmbenennenGeschlossen.
    /// </summary>
    private void UmbenennenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NamensDialog>(0);
        builder.AddComponentParameter(1, "TitelText", "");
        builder.AddComponentParameter(2, "FrageText", LabelNameNeu);
        builder.AddComponentParameter(3, "Vorbelegung", _alterName);
        builder.AddComponentParameter(4, "MeldungLeer", MeldungNameLeer);
        builder.AddComponentParameter(5, "Pruefung", new Func<string, string?>(NamePruefenIntern));
        builder.AddComponentParameter(6, "OkText", OkText);
        builder.AddComponentParameter(7, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(8, "Geschlossen", EventCallback.Factory.Create<string>(this, UmbenennenGeschlossen));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the merge table from the current preview. Without a preview the overlay body stays
    /// empty.
    /// </summary>
    private void ZusammenfuehrenInhalt(RenderTreeBuilder builder)
    {
        Zusammenfuehrungsvorschau? vorschau = _zfVorschau;
        if (vorschau == null)
        {
            return;
        }
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-hinweis");
        builder.AddContent(2, ZfHinweisText);
        builder.CloseElement();

        builder.OpenElement(3, "table");
        builder.AddAttribute(4, "class", "epos-tabelle epos-zusammenfuehren-tabelle");
        builder.OpenElement(5, "thead");
        builder.OpenElement(6, "tr");
        builder.OpenElement(7, "th");
        builder.AddContent(8, ZfBehaltenText);
        builder.CloseElement();
        builder.OpenElement(9, "th");
        builder.AddContent(10, ZfIdText);
        builder.CloseElement();
        builder.OpenElement(11, "th");
        builder.AddContent(12, ZfNameText);
        builder.CloseElement();
        builder.OpenElement(13, "th");
        builder.AddContent(14, ZfVerweiseText);
        builder.CloseElement();
        builder.OpenElement(15, "th");
        builder.AddContent(16, ZfVorschauText);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(17, "tbody");
        // One row per record in the preview. Rows share sequence numbers because they are emitted
        // by the same loop.
        foreach (Zusammenfuehrungssatz satz in vorschau.Saetze)
        {
            // The row's id is taken into a local so that the onchange lambda and the aria label
            // use this row's value.
            int id = satz.Id;
            builder.OpenElement(18, "tr");
            builder.AddAttribute(19, "class", satz.Behalten ? "epos-zusammenfuehren-behalten" : "");
            builder.AddAttribute(20, "data-id", id);
            builder.OpenElement(21, "td");
            builder.OpenElement(22, "input");
            builder.AddAttribute(23, "type", "radio");
            // All radios share one name, so the browser treats them as one group and only one
            // record can be the keeper.
            builder.AddAttribute(24, "name", "epos-zusammenfuehren-wahl");
            builder.AddAttribute(25, "checked", satz.Behalten);
            builder.AddAttribute(26, "aria-label", ZfBehaltenText + " " + id.ToString());
            // Choosing a keeper does not change the row locally; BehaltenWaehlen fetches a new
            // preview for that id, and the re-render shows the new Behalten flags.
            builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => BehaltenWaehlen(id)));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(28, "td");
            builder.AddContent(29, id);
            builder.CloseElement();
            builder.OpenElement(30, "td");
            builder.AddContent(31, satz.Name);
            if (satz.Auslieferung)
            {
                builder.OpenElement(32, "span");
                builder.AddAttribute(33, "class", "epos-abzeichen");
                builder.AddContent(34, AuslieferungText);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(35, "td");
            // Column with all reference counts of this record (nurUmzuhaengen false), leaving out
            // tables with zero.
            builder.AddContent(36, VerweisText(satz.Verweise, false));
            builder.CloseElement();
            builder.OpenElement(37, "td");
            builder.AddContent(38, ZeilenVorschau(satz));
            // The loss warning is shown only for rows that will be removed and that list at least
            // one loss.
            if (satz.Entfernbar && satz.Verluste.Count > 0)
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "epos-zusammenfuehren-verlust");
                builder.AddAttribute(41, "role", "alert");
                builder.OpenElement(42, "strong");
                // The losses are joined with ", ", so a list of X and Y fills the template with
                // "X, Y".
                builder.AddContent(43, string.Format(ZfVerlustVorlage, string.Join(", ", satz.Verluste)));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // A non-empty Sperrgrund shows a warning here and disables the execute button below.
        // ZusammenfuehrenFragen checks it again.
        if (vorschau.Sperrgrund.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(44);
            builder.AddComponentParameter(45, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(46, "Text", vorschau.Sperrgrund);
            builder.CloseComponent();
        }

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "epos-leiste");
        builder.AddMarkupContent(49, "<span class=\"epos-leiste-fueller\"></span>");
        Knopf(builder, 50, "epos-knopf epos-knopf--primaer epos-zusammenfuehren-ausfuehren", vorschau.Sperrgrund.Length > 0,
            EventCallback.Factory.Create<MouseEventArgs>(this, ZusammenfuehrenFragen), ZfAusfuehrenText);
        // Cancel is never disabled and clears the whole merge state through
        // ZusammenfuehrenAbbrechen.
        Knopf(builder, 51, "epos-knopf", false,
            EventCallback.Factory.Create<MouseEventArgs>(this, ZusammenfuehrenAbbrechen), AbbrechenText);
        builder.CloseElement();
    }

    /// <summary>
    /// Depth-first, pre-order search with ordinal key comparison. It returns the first matching
    /// node, or null for a null key or when nothing matches.
    /// </summary>
    private static DublettenKnoten? Finden(IReadOnlyList<DublettenKnoten> knoten, string? schluessel)
    {
        if (schluessel == null)
        {
            return null;
        }
        foreach (DublettenKnoten k in knoten)
        {
            if (string.Equals(k.Schluessel, schluessel, StringComparison.Ordinal))
            {
                return k;
            }
            // Children are searched before the next sibling, so a match deep in an earlier branch
            // wins over a later root.
            DublettenKnoten? treffer = Finden(k.Kinder, schluessel);
            if (treffer != null)
            {
                return treffer;
            }
        }
        return null;
    }

    /// <summary>Das gewählte Ziel; bei nur einem Ergebnis dieses, ohne Auswahl.</summary>
    private string? Wirkungsziel =>
        _gewaehlt ?? (_baum.Count == 1 ? _baum[0].Schluessel : null);

    /// <summary>
    /// After the first render the root div receives focus, so Escape works without a click first.
    /// The argument to FocusAsync is preventScroll.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// Only stores the choice and clears the banner; the new catalog is scanned when Prüfen is
    /// pressed.
    /// </summary>
    private void BeiKatalog(int? index)
    {
        _katalogIndex = index;
        _meldung = "";
    }

    // ---- KI-Maskenlauf ------------------------------------------------
    private KatalogDublettenKiSicht _kiSicht = null!;
    /// <summary>
    /// Registration of this dialog for the KI mask run. It is created in OnInitialized and released
    /// in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// The view gives the KI side read and write access to the catalog index and the list of
    /// dropdown entries. Setting goes through BeiKatalog and then schedules a re-render through
    /// InvokeAsync, because the setter is not tied to a UI event of this component.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiSicht = new KatalogDublettenKiSicht
        {
            KatalogLesen = () => _katalogIndex,
            KatalogSetzen = i => { BeiKatalog(i); _ = InvokeAsync(StateHasChanged); },
            KatalogEintraege = () => KiMaskenanmeldung.Eintraege(
                KatalogEintraege, z => z.Index, z => z.Bezeichnung)
        };
        // The view is handed over as a factory, so the registration always reads the _kiSicht
        // field as it is at that moment.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_KatalogDubletten", () => _kiSicht, KiHaken());
    }
    /// <summary>
    /// The hooks let the KI side request a re-render. They report the mask as read-only exactly
    /// while a scan runs, with the resource text as the reason.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => _ = InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _laeuft,
        Schreibschutzgrund = () => MyResource.Resource.KI_DUBL_LAEUFT
    };
    /// <summary>
    /// Ends the KI registration when the component is removed. The null check covers disposal
    /// before OnInitialized.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// Recursively maps model nodes to view nodes, keeping key, text, children, marker and whether
    /// the node starts expanded.
    /// </summary>
    private static IReadOnlyList<Baumknoten> Abbilden(IReadOnlyList<DublettenKnoten> knoten) =>
        knoten.Select(k => new Baumknoten(k.Schluessel, k.Text, Abbilden(k.Kinder), k.Kennzeichen, k.VonVornOffen)).ToList();

    /// <summary>
    /// Ignored when no scan delegate is set or a scan is already running. It scans the dropdown's
    /// key, where "" means all catalogs.
    /// </summary>
    private async Task BeiPruefen()
    {
        if (Scannen == null || _laeuft)
        {
            return;
        }
        await Scan(GewaehlterSchluessel);
    }

    /// <summary>Erst die Oberfläche auffrischen, dann der Scan – der Anteil läuft mit.</summary>
    private async Task Scan(string schluessel)
    {
        // _laeuft is set before the first await, so a second click or an action arriving during
        // the scan is turned away by the guards.
        _laeuft = true;
        _anteil = null;
        _fortschrittText = ScanText;
        _meldung = "";
        // Renders once before the scan starts, so the progress bar and the disabled buttons are
        // visible for the scan's whole duration.
        await InvokeAsync(StateHasChanged);
        try
        {
            // Each progress report copies share and text into the fields and schedules a re-render
            // through InvokeAsync. The re-render is not awaited, so reporting never blocks the
            // scan.
            Progress<Scanmeldung> fortschritt = new(m =>
            {
                _anteil = m.Anteil;
                _fortschrittText = m.Text;
                _ = InvokeAsync(StateHasChanged);
            });
            Scanergebnis erg = await Scannen!(schluessel, fortschritt);
            // A null tree, status or log from the scan delegate is treated as empty.
            _baum = erg.Baum ?? Array.Empty<DublettenKnoten>();
            _baumAnsicht = Abbilden(_baum);
            _status = erg.Status ?? "";
            // Scan log lines are appended to the session log, not replacing it, so repeated scans
            // accumulate in the log.
            foreach (string zeile in erg.Protokoll ?? Array.Empty<string>())
            {
                _protokoll.Add(zeile);
            }
            // A selection that is not in the new tree is dropped together with its details. A
            // selection that survives keeps its old details text.
            if (Finden(_baum, _gewaehlt) == null)
            {
                _gewaehlt = null;
                _details = "";
            }
        }
        finally
        {
            _laeuft = false;
            _anteil = null;
            _fortschrittText = "";
        }
    }

    /// <summary>
    /// Stores the new selection first, then awaits the details; a null key, a missing delegate or a
    /// null text all give "".
    /// </summary>
    private async Task BeiAuswahl(string? schluessel)
    {
        _gewaehlt = schluessel;
        _meldung = "";
        _details = schluessel == null || Detailtext == null
            ? ""
            : await Detailtext(schluessel) ?? "";
    }

    // ---- Bereinigen ---------------------------------------------------
    private async Task BeiBereinigen()
    {
        // Repeats the button's check because the state may have changed since the last render.
        if (!BereinigenErlaubt)
        {
            return;
        }
        string? ziel = Wirkungsziel;
        if (ziel == null)
        {
            return;
        }
        // Without a scope delegate the scope counts as 0, so only the "none" hint appears. For
        // example, a scope of 12 puts 12 into the prompt template.
        int umfang = Bereinigungsumfang == null ? 0 : await Bereinigungsumfang(ziel);
        if (umfang == 0)
        {
            Melden(KeineText, WarnStufe.Hinweis);
            return;
        }
        _bereinigenFrage = string.Format(VorlageBereinigenfrage, umfang);
        _bereinigenFrageOffen = true;
    }

    /// <summary>
    /// The prompt is closed in every case. Only an explicit yes proceeds, and the target is read
    /// again from Wirkungsziel at the moment of the answer.
    /// </summary>
    private async Task BereinigenBeantwortet(bool? antwort)
    {
        _bereinigenFrageOffen = false;
        if (antwort != true || Bereinigen == null || Wirkungsziel is not { } ziel)
        {
            return;
        }
        Aktionsergebnis erg = await Bereinigen(ziel);
        await Nachbereiten(erg);
    }

    // ---- Löschen ------------------------------------------------------
    private Loeschpruefung? _loeschbefund;

    /// <summary>
    /// Checks run in a fixed order: a locked record stops with a warning, a check error stops with
    /// an error, a missing usage check only shows a hint and continues, and a record in use leads
    /// to the usage prompt first. Otherwise the final confirmation opens directly.
    /// </summary>
    private async Task BeiLoeschen()
    {
        if (!SatzErlaubt || LoeschPruefen == null || _gewaehlt == null)
        {
            return;
        }
        Loeschpruefung p = await LoeschPruefen(_gewaehlt);
        _loeschbefund = p;
        if (p.Gesperrt)
        {
            Melden(ReadOnlyGesperrtText, WarnStufe.Warnung);
            return;
        }
        if (p.Fehler.Length > 0)
        {
            // The error text from the check fills the template's {0}.
            Melden(string.Format(VorlageVerwendungFehler, p.Fehler), WarnStufe.Fehler);
            return;
        }
        if (p.KeineVerwendungspruefung)
        {
            Melden(KeineVerwendungspruefungText, WarnStufe.Hinweis);
        }
        if (p.Verwendet.Length > 0)
        {
            _verwendungFrage = string.Format(VorlageVerwendet, p.Verwendet);
            _verwendungFrageOffen = true;
            return;
        }
        Endbestaetigung(p);
    }

    /// <summary>
    /// A yes here opens the final confirmation, so deleting a record that is in use takes two yes
    /// answers.
    /// </summary>
    private void VerwendungBeantwortet(bool? antwort)
    {
        _verwendungFrageOffen = false;
        if (antwort != true || _loeschbefund == null)
        {
            return;
        }
        Endbestaetigung(_loeschbefund);
    }

    /// <summary>
    /// Both delete paths end here; the prompt shows the checked name as {0} and the id as {1}.
    /// </summary>
    private void Endbestaetigung(Loeschpruefung p)
    {
        _loeschFrage = string.Format(VorlageLoeschfrage, p.Name, p.Id);
        _loeschFrageOffen = true;
    }

    /// <summary>
    /// Deletes whatever node is selected when the answer arrives, then logs and rescans through
    /// Nachbereiten.
    /// </summary>
    private async Task LoeschenBeantwortet(bool? antwort)
    {
        _loeschFrageOffen = false;
        if (antwort != true || Loeschen == null || _gewaehlt == null)
        {
            return;
        }
        Aktionsergebnis erg = await Loeschen(_gewaehlt);
        await Nachbereiten(erg);
    }

    // ---- Umbenennen ---------------------------------------------------
    private async Task BeiUmbenennen()
    {
        // Rename works only on a selected Satz node and needs the preparing delegate.
        if (!SatzErlaubt || UmbenennenVorbereiten == null || _gewaehlt == null)
        {
            return;
        }
        Umbenennung u = await UmbenennenVorbereiten(_gewaehlt);
        if (u.Gesperrt)
        {
            Melden(ReadOnlyGesperrtText, WarnStufe.Warnung);
            return;
        }
        // The current name is stored before opening, because UmbenennenInhalt uses it as the
        // dialog's starting text.
        _alterName = u.Name;
        _umbenennenOffen = true;
    }

    /// <summary>Prüft den neuen Namen für den gewählten Satz; null heißt gültig.</summary>
    private string? NamePruefenIntern(string name) =>
        NamePruefen != null && _gewaehlt != null ? NamePruefen(_gewaehlt, name) : null;

    /// <summary>
    /// Reached with null from the overlay's close and with a name from the name dialog. The overlay
    /// closes either way, and only a name leads to the rename call.
    /// </summary>
    private async Task UmbenennenGeschlossen(string? name)
    {
        _umbenennenOffen = false;
        if (name == null || Umbenennen == null || _gewaehlt == null)
        {
            return;
        }
        Aktionsergebnis erg = await Umbenennen(_gewaehlt, name);
        await Nachbereiten(erg);
    }

    // ---- Zusammenführen -------------------------------------------------

    private async Task BeiZusammenfuehren()
    {
        // Requires a Satz or SatzMehrfach selection and both merge delegates; the null-forgiving
        // call below relies on this check.
        if (!ZusammenfuehrenErlaubt || _gewaehlt == null)
        {
            return;
        }
        // The first preview is requested without a keeper id, and a null preview leaves the
        // overlay closed.
        Zusammenfuehrungsvorschau? vorschau = await ZusammenfuehrenVorschau!(_gewaehlt, null);
        if (vorschau == null)
        {
            return;
        }
        // Target and preview are stored together before the overlay opens, so the overlay always
        // renders a preview for that target.
        _zfZiel = _gewaehlt;
        _zfVorschau = vorschau;
        _zfOffen = true;
    }

    /// <summary>
    /// Fetches a fresh preview for the same target with the chosen keeper. A null answer keeps the
    /// previous preview on screen.
    /// </summary>
    private async Task BehaltenWaehlen(int id)
    {
        if (_zfZiel == null || ZusammenfuehrenVorschau == null)
        {
            return;
        }
        Zusammenfuehrungsvorschau? neu = await ZusammenfuehrenVorschau(_zfZiel, id);
        if (neu != null)
        {
            _zfVorschau = neu;
        }
    }

    /// <summary>
    /// Refuses while the preview reports a Sperrgrund, even if the button state is stale. The
    /// prompt template takes the counts to move and to delete.
    /// </summary>
    private void ZusammenfuehrenFragen()
    {
        if (_zfVorschau == null || _zfVorschau.Sperrgrund.Length > 0)
        {
            return;
        }
        _zfFrage = string.Format(VorlageZusammenfuehrenfrage,
            _zfVorschau.Umhaengen, _zfVorschau.Loeschen);
        _zfFrageOffen = true;
    }

    /// <summary>
    /// Preview and target are copied to locals because ZusammenfuehrenAbbrechen clears both fields.
    /// The overlay is then closed before the merge call runs.
    /// </summary>
    private async Task ZusammenfuehrenBeantwortet(bool? antwort)
    {
        _zfFrageOffen = false;
        if (antwort != true || _zfVorschau == null || _zfZiel == null || Zusammenfuehren == null)
        {
            return;
        }
        Zusammenfuehrungsvorschau vorschau = _zfVorschau;
        string ziel = _zfZiel;
        ZusammenfuehrenAbbrechen();
        // The keeper and removal list come from the last preview confirmed, not from a new
        // request.
        Aktionsergebnis erg = await Zusammenfuehren(
            ziel, vorschau.BehaltenId, vorschau.ZuEntfernen);
        await Nachbereiten(erg);
    }

    /// <summary>
    /// Closes the merge overlay and forgets target and preview. Cancel, the overlay close and a
    /// confirmed merge all use it.
    /// </summary>
    private void ZusammenfuehrenAbbrechen()
    {
        _zfOffen = false;
        _zfVorschau = null;
        _zfZiel = null;
    }

    /// <summary>
    /// Builds "Table count" parts joined by ", ", skipping tables whose count is zero. For example,
    /// Auftrag with 3 and Lager with 0 give "Auftrag 3"; when every count is zero, the "no
    /// references" text is returned.
    /// </summary>
    private string VerweisText(IReadOnlyList<Verweiszahl> verweise, bool nurUmzuhaengen)
    {
        List<string> teile = new();
        foreach (Verweiszahl v in verweise)
        {
            // With nurUmzuhaengen set, only the references that would be moved are counted, not
            // all of them.
            int anzahl = nurUmzuhaengen ? v.Umzuhaengen : v.Anzahl;
            if (anzahl == 0)
            {
                continue;
            }
            teile.Add(v.Tabelle + " " + anzahl.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }
        return teile.Count == 0 ? ZfKeineVerweiseText : string.Join(", ", teile);
    }

    /// <summary>
    /// Row status in fixed precedence: the kept record, then a removable record with the references
    /// to be moved, and otherwise the reason it stays.
    /// </summary>
    private string ZeilenVorschau(Zusammenfuehrungssatz s)
    {
        if (s.Behalten)
        {
            return ZfWirdBehaltenText;
        }
        if (s.Entfernbar)
        {
            return string.Format(ZfWirdEntferntVorlage, VerweisText(s.Verweise, true));
        }
        return string.Format(ZfBleibtVorlage, s.Grund);
    }
    // ---- Protokoll und Schließen ----------------------------------------
    private async Task BeiProtokollSpeichern()
    {
        // Not available during a scan or without a save delegate.
        if (_laeuft || ProtokollSpeichern == null)
        {
            return;
        }
        // An empty log is not passed to the delegate; the user gets a hint instead.
        if (_protokoll.Count == 0)
        {
            Melden(ProtokollLeerText, WarnStufe.Hinweis);
            return;
        }
        string? ok = await ProtokollSpeichern(_protokoll);
        // Only a non-empty return counts as a success message; null or empty is shown as nothing.
        if (!string.IsNullOrEmpty(ok))
        {
            Melden(ok, WarnStufe.Erfolg);
        }
    }

    /// <summary>Protokoll fortschreiben, Meldung setzen, dann neu prüfen.</summary>
    private async Task Nachbereiten(Aktionsergebnis erg)
    {
        // A null log from the action adds nothing; otherwise its lines are appended in order.
        foreach (string zeile in erg.Protokoll ?? Array.Empty<string>())
        {
            _protokoll.Add(zeile);
        }
        // An empty message sets no banner. A non-empty one is shown as success or error according
        // to Erfolgreich.
        if (erg.Meldung.Length > 0)
        {
            Melden(erg.Meldung, erg.Erfolgreich ? WarnStufe.Erfolg : WarnStufe.Fehler);
        }
        // The rescan targets the selected node's catalog, then the sole root's catalog, then the
        // dropdown's key. For example, with no selection and two roots it rescans
        // GewaehlterSchluessel.
        string schluessel = Auswahlknoten?.Katalog
            ?? (_baum.Count == 1 ? _baum[0].Katalog : GewaehlterSchluessel);
        await Scan(schluessel);
    }

    /// <summary>
    /// A null text is stored as "", so the banner check on _meldung.Length stays valid.
    /// </summary>
    private void Melden(string text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    /// <summary>
    /// Only the Schließen button reports true.
    /// </summary>
    private Task BeiSchliessen() => Geschlossen.InvokeAsync(true);
    /// <summary>
    /// The close cross and Escape both report false.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(false);

    /// <summary>
    /// Only Escape is handled; any other key completes at once.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }
        // Ein offener Rückfrage‑ oder Namensdialog schließt sich selbst;
        // während eines Scans bleibt der Dialog offen.
        if (_bereinigenFrageOffen || _verwendungFrageOffen || _loeschFrageOffen || _umbenennenOffen ||
            _zfOffen || _zfFrageOffen || _laeuft)
        {
            return Task.CompletedTask;
        }
        return Abbrechen();
    }
}
