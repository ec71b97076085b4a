/*
 * Hand-built Blazor component for a catalogue of hot-water usage types. It shows a filterable
 * list, a selection bar, a detail sheet, a bottom button bar, a delete confirmation and seven
 * overlays: editor, daily profile, categories, chart, draw-off rules, type days and package
 * import. All data arrives through delegate parameters, and a button is rendered only when its
 * delegate is supplied. Each overlay opens when its field becomes non-null or true and closes when
 * that field is reset. After a successful save, delete, profile or category edit, or import,
 * KatalogLaden reloads the rows and reselects a row, which also reloads the detail sheet.
 * OnInitialized must run before the first render, because it creates the reused callbacks, the
 * filter state and the first selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using KiKern;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Katalogdialog der Trinkwarmwasser-Nutzungsarten: Liste, Stammblatt,
/// Editor, Tagesgang-, Kategorien-, Zapfregel- und Typtag-Dialoge sowie
/// der Paketimport.
/// </summary>
public class TwwNutzungsartAdminDialog : ComponentBase, IDisposable
{
    // Einmalig nach dem ersten Aufbau die Wurzel fokussieren (Tastatur).
    private bool _ersterAufbau = true;
    /// <summary>
    /// Reference to the root div, filled by the capture in DialogAufbauen and used once in
    /// OnAfterRenderAsync to move keyboard focus into the dialog.
    /// </summary>
    private ElementReference _wurzel;

    // ===== Laufzeitdaten ======================================================
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Replaced in OnInitialized by the given default or by the state registered for the profile
    /// key; the list component receives it on every render.
    /// </summary>
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Key of the selected list row, or empty for no selection. GewaehltId parses it as an integer,
    /// so any key that is not a number counts as no record.
    /// </summary>
    private string _gewaehlt = "";
    /// <summary>
    /// Detail sheet data of the selected record. Waehlen reloads it and leaves it null when nothing
    /// is selected or the load failed.
    /// </summary>
    private TwwNutzungsartDetailDaten? _detail;
    /// <summary>
    /// Warning banner text shown above the list. Warnen sets it, and most handlers clear it before
    /// starting a new action, so only the latest problem stays visible.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Error text from reading the catalogue, filled through the out parameter of
    /// Katalogladung.Lesen on every KatalogLaden call.
    /// </summary>
    private string _listeFehler = "";
    /// <summary>
    /// Error text from loading the selected record's detail. Waehlen resets it before each load.
    /// </summary>
    private string _satzFehler = "";
    /// <summary>
    /// Identifier shown with the warning banner. Only a failed delete sets it to something other
    /// than empty.
    /// </summary>
    private string _kennung = "";
    /// <summary>
    /// Success text shown in the status span of the bottom bar. It is set after save, delete,
    /// import and profile edits and cleared when an editor is opened.
    /// </summary>
    private string _status = "";
    /// <summary>
    /// True while the detail sheet is shown. The cached callbacks and the Escape key change it.
    /// </summary>
    private bool _blattOffen;
    /// <summary>
    /// Opens the delete confirmation. It is set only by BeiLoeschen after all checks pass, and
    /// reset on any answer.
    /// </summary>
    private bool _loeschfrageOffen;
    /// <summary>
    /// Id of the record the open delete question refers to. It is captured when the question opens
    /// and set back to 0 after the answer, and 0 blocks deletion.
    /// </summary>
    private int _loeschziel;
    /// <summary>
    /// Cache behind CsvNaht, created on first use so every render cascades the same export object.
    /// </summary>
    private Ganglinienexport? _csvNaht;
    /// <summary>
    /// These four callbacks are created once in OnInitialized and then passed unchanged on every
    /// render, instead of a new instance being built per render.
    /// </summary>
    private EventCallback _speichernUnterWeg;
    private EventCallback _loeschenWeg;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    /// <summary>
    /// Registration of this dialog with the KI mask, made in OnInitialized and released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Single view object handed to the KI registration, created lazily by KiSicht.
    /// </summary>
    private TwwNutzungsartAdminKiSicht? _kiSicht;

    /// <summary>
    /// Passed as Zahl to the correction hint component in HinweiseAufbauen.
    /// </summary>
    [Parameter]
    public int BerichtigungZahl { get; set; }

    /// <summary>
    /// Passed as Gaben to the correction hint component. A change reported there reloads the
    /// catalogue.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>>? BerichtigungGaben { get; set; }

    /// <summary>
    /// Texts for the correction hint component.
    /// </summary>
    [Parameter]
    public TwwBerichtigungTexte? BerichtigungTexte { get; set; }

    /// <summary>
    /// Passed as Offen to the standards-part hint component, which shares the reload handler with
    /// the correction hint.
    /// </summary>
    [Parameter]
    public bool NormteilOffen { get; set; }

    /// <summary>
    /// Gaben of the standards-part hint component.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>>? NormteilGaben { get; set; }

    /// <summary>
    /// Texts of the standards-part hint component.
    /// </summary>
    [Parameter]
    public TwwNormteilTexte? NormteilTexte { get; set; }

    /// <summary>Schlüssel der Hilfe-Säule des Dialogs.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Brauchwasser_Nutzungsarten.btn_Help";

    /// <summary>Schlüssel der Hilfe-Säule des Editors.</summary>
    [Parameter]
    public string HilfeSchluesselEditor { get; set; } = "Form_Brauchwasser_Nutzungsarten.grp_Editor";

    /// <summary>Schlüssel der Hilfe-Säule des Paketimports.</summary>
    [Parameter]
    public string HilfeSchluesselImport { get; set; } = "Form_Brauchwasser_Nutzungsarten.grp_Import";

    /// <summary>Texte des Dialogs.</summary>
    [Parameter]
    public TwwNutzungsartAdminTexte Texte { get; set; } = new();

    /// <summary>Texte der FILTER-Leiste.</summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>
    /// Yes button text of the delete confirmation.
    /// </summary>
    [Parameter]
    public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;

    /// <summary>
    /// No button text of the delete confirmation, which is also the preselected answer there.
    /// </summary>
    [Parameter]
    public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;

    /// <summary>
    /// Text of the cancel button in the import overlay, which closes the overlay and drops the
    /// report.
    /// </summary>
    [Parameter]
    public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>Meldet das Schließen des Dialogs.</summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Speichert eine Ganglinie als CSV; ohne sie kein CSV-Export.</summary>
    [Parameter]
    public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    /// <summary>Liest den Katalog.</summary>
    [Parameter]
    public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }

    /// <summary>Katalog-Filterprofil dieses Dialogs.</summary>
    [Parameter]
    public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>Vorgegebener Filterstand; sonst der registrierte des Profils.</summary>
    [Parameter]
    public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>Stammblatt je Satz-Id.</summary>
    [Parameter]
    public Func<int, TwwNutzungsartDetailDaten?>? Detail { get; set; }

    /// <summary>Lädt den Editorsatz je Satz-Id und Modus (Neu/Aendern/SpeichernUnter).</summary>
    [Parameter]
    public Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>? EditorLaden { get; set; }

    /// <summary>Schreibt den Entwurf je Modus.</summary>
    [Parameter]
    public Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>? Speichern { get; set; }

    /// <summary>Löscht den Satz zur Id.</summary>
    [Parameter]
    public Func<int, TwwNutzungsartSpeicherErgebnis>? Loeschen { get; set; }

    /// <summary>Gaben des Tagesgang-Editors je Satz-Id; ohne sie kein Knopf.</summary>
    [Parameter]
    public Func<int, IReadOnlyDictionary<string, object>>? TagesgangGaben { get; set; }

    /// <summary>
    /// Inputs of the open daily-profile editor. Non-null means that overlay is shown; BeiTagesgang
    /// fills it and closing sets it back to null.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _tagesgangGaben;

    /// <summary>Gaben des Zapfkategorien-Editors je Satz-Id; ohne sie kein Knopf.</summary>
    [Parameter]
    public Func<int, IReadOnlyDictionary<string, object>>? KategorienGaben { get; set; }

    /// <summary>
    /// Inputs of the open category editor. It opens and closes the same way as the daily-profile
    /// overlay.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _kategorienGaben;

    /// <summary>Wählt das Importpaket zum Dateifilter.</summary>
    [Parameter]
    public Func<string, Task<string?>>? PaketWaehlen { get; set; }

    /// <summary>Importiert oder prüft das Paket; ohne sie kein Importknopf.</summary>
    [Parameter]
    public Func<string, bool, TwwImportberichtDaten>? Importieren { get; set; }

    /// <summary>Aufschrift des Wahlknopfes je Ordnerwahl.</summary>
    private string Paketknopf =>
        (OrdnerwahlVerfuegbar ? Texte.ImportDatei : Texte.ImportDateiZip);

    /// <summary>Filter des Wahlknopfes je Ordnerwahl.</summary>
    private string Paketfilter =>
        (OrdnerwahlVerfuegbar ? Texte.ImportDateifilter : Texte.ImportDateifilterZip);

    /// <summary>Ob der Wahlknopf Ordner zulässt.</summary>
    [Parameter] public bool OrdnerwahlVerfuegbar { get; set; } = true;

    /// <summary>Gaben des Typtag-Imports. null ⇒ Schaltfläche ausgeblendet.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>>? TyptagGaben { get; set; }

    /// <summary>Sperrgrund des Typtag-Knopfes; leer = frei.</summary>
    [Parameter] public string TyptagSperrgrund { get; set; } = "";

    /// <summary>Gaben des Zapfregelblatts; null ⇒ Knopf ausgeblendet.</summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>>? ZapfregelGaben { get; set; }

    /// <summary>
    /// Inputs of the open draw-off rule sheet. Non-null means the overlay is shown.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _zapfregelGaben;
    /// <summary>
    /// Shows the chart overlay. BeiGrafik sets it only when the selected record has a daily model.
    /// </summary>
    private bool _grafikOffen;
    /// <summary>
    /// Shows the import overlay. ImportOeffnen sets it after resetting path, mode and report.
    /// </summary>
    private bool _importOffen;

    /// <summary>
    /// Null when no CSV delegate is set, so descendants get no exporter. Otherwise the first access
    /// builds the exporter without a time grid and later accesses reuse the cached one.
    /// </summary>
    private Ganglinienexport? CsvNaht =>
        CsvSpeichern is null ? null : _csvNaht ??= new Ganglinienexport(CsvSpeichern, (Zeitraster?)null);

    /// <summary>
    /// While the sheet is already open, the selection bar receives an empty callback in place of
    /// the opener.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _blattOffen ? default : _blattOeffnen;

    // ===== Aufbau =============================================================

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Cascades the CSV exporter, possibly null, to every component inside the dialog,
        // including the charts in the sheet and overlays.
        builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
        builder.AddComponentParameter(1, "Value", CsvNaht);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)DialogAufbauen);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders all parts in a fixed order: head, hints, list frame, bottom bar, delete question and
    /// then the overlays. Each block uses its own range of sequence numbers so the render diff can
    /// match them between renders.
    /// </summary>
    private void DialogAufbauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "pellabex-dialog pellabex-katalog-dialog pellabex-tww-katalog");
        // A tabindex of -1 lets the div take focus from code without entering the tab order, so
        // the keydown handler receives Escape.
        builder.AddAttribute(5, "tabindex", "-1");
        builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(7, wert => _wurzel = wert);

        KopfAufbauen(builder);
        HinweiseAufbauen(builder);

        // The frame receives the list, the selection bar and the sheet as fragments and decides
        // with BlattOffen which of them to show; Gestapelt is always true.
        builder.OpenComponent<Katalograhmen>(41);
        builder.AddComponentParameter(42, "Dialogname", "TwwNutzungsartAdminDialog");
        builder.AddComponentParameter(43, "BlattOffen", _blattOffen);
        builder.AddComponentParameter(44, "Gestapelt", true);
        builder.AddComponentParameter(45, "Liste", (RenderFragment)ListeAufbauen);
        builder.AddComponentParameter(57, "Auswahl", (RenderFragment)AuswahlAufbauen);
        builder.AddComponentParameter(64, "Blatt", (RenderFragment)BlattAufbauen);
        builder.CloseComponent();

        LeisteAufbauen(builder);

        // Delete confirmation with No preselected. Its answer goes to LoeschfrageBeantwortet,
        // which deletes only on an explicit yes.
        builder.OpenComponent<Rueckfrage>(164);
        builder.AddComponentParameter(165, "Offen", _loeschfrageOffen);
        builder.AddComponentParameter(166, "Frage", _loeschfrage);
        builder.AddComponentParameter(167, "TitelText", Texte.Titel);
        builder.AddComponentParameter(168, "VorgabeNein", true);
        builder.AddComponentParameter(169, "JaText", JaText);
        builder.AddComponentParameter(170, "NeinText", NeinText);
        builder.AddComponentParameter(171, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
        builder.CloseComponent();

        // Each overlay's close callback only resets its own state field. For example, closing the
        // editor frame sets _editor to null without saving or reloading anything.
        UeberlagerungZeigen(builder, 173, _editor is not null, EditorTitel, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _editor = null), EditorInhalt);
        UeberlagerungZeigen(builder, 187, _tagesgangGaben is not null, MyResource.Resource.ZPG_TGE_TITEL, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _tagesgangGaben = null), TagesgangInhalt);
        UeberlagerungZeigen(builder, 198, _kategorienGaben is not null, MyResource.Resource.ZPG_KATEG_TITEL, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _kategorienGaben = null), KategorienInhalt);
        UeberlagerungZeigen(builder, 209, _grafikOffen, Texte.GrafikTitel, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _grafikOffen = false), GrafikInhalt);
        UeberlagerungZeigen(builder, 232, _zapfregelGaben is not null, MyResource.Resource.ZPG_ZR_TITEL, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _zapfregelGaben = null), ZapfregelInhalt);
        UeberlagerungZeigen(builder, 243, _typtagGaben is not null, MyResource.Resource.ZPGT_TITEL, "pellabex-ueberlagerung--breit",
            EventCallback.Factory.Create(this, () => _typtagGaben = null), TyptagInhalt);
        // The import overlay gets no extra CSS class, so the helper leaves out that parameter.
        // Closing it also drops the report through ImportSchliessen.
        UeberlagerungZeigen(builder, 254, _importOffen, Texte.ImportTitel, null,
            EventCallback.Factory.Create(this, ImportSchliessen), ImportInhalt);

        builder.CloseElement();
    }

    /// <summary>
    /// Uses offsets 0 to 5 from the given sequence, so callers space their bases at least six
    /// apart; for example, 173 occupies 173 to 178 and the editor content starts at 179. The
    /// offsets stay fixed whether or not the optional class is added.
    /// </summary>
    private static void UeberlagerungZeigen(RenderTreeBuilder builder, int sequenz, bool offen, string titel,
        string? zusatzklasse, EventCallback geschlossen, RenderFragment inhalt)
    {
        builder.OpenComponent<Ueberlagerung>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Offen", offen);
        builder.AddComponentParameter(sequenz + 2, "Titel", titel);
        // A null class leaves the parameter out entirely, and offset 3 then stays unused.
        if (zusatzklasse is not null)
        {
            builder.AddComponentParameter(sequenz + 3, "Zusatzklasse", zusatzklasse);
        }
        builder.AddComponentParameter(sequenz + 4, "Geschlossen", geschlossen);
        builder.AddComponentParameter(sequenz + 5, "KindInhalt", inhalt);
        builder.CloseComponent();
    }

    /// <summary>
    /// Title bar with heading, help button and close cross; the cross closes the whole dialog
    /// through Beenden.
    /// </summary>
    private void KopfAufbauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "pellabex-dialog-kopf");
        builder.OpenElement(10, "h1");
        builder.AddAttribute(11, "class", "pellabex-dialog-titel");
        builder.AddContent(12, Texte.Titel);
        builder.CloseElement();
        builder.AddMarkupContent(13, " ");
        builder.OpenComponent<InfoKnopf>(14);
        builder.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(16, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        builder.AddMarkupContent(17, " ");
        builder.OpenComponent<Schliesskreuz>(18);
        builder.AddComponentParameter(19, "Geschlossen", EventCallback.Factory.Create(this, Beenden));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// The action warning appears only when its text is set. The list and record errors get their
    /// own banners, so all three can appear at once.
    /// </summary>
    private void HinweiseAufbauen(RenderTreeBuilder builder)
    {
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(20);
            builder.AddComponentParameter(21, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(22, "Text", _meldung);
            builder.AddComponentParameter(23, "Kennung", _kennung);
            builder.CloseComponent();
        }

        builder.OpenComponent<TwwBerichtigungHinweis>(24);
        builder.AddComponentParameter(25, "Zahl", BerichtigungZahl);
        builder.AddComponentParameter(26, "Gaben", BerichtigungGaben);
        builder.AddComponentParameter(27, "Texte", BerichtigungTexte);
        // Both hint components report changes to BerichtigungGeaendert, which reloads the
        // catalogue and keeps the current selection if it still exists.
        builder.AddComponentParameter(28, "Geaendert", EventCallback.Factory.Create(this, BerichtigungGeaendert));
        builder.CloseComponent();
        builder.AddMarkupContent(29, " ");
        builder.OpenComponent<TwwNormteilHinweis>(30);
        builder.AddComponentParameter(31, "Offen", NormteilOffen);
        builder.AddComponentParameter(32, "Gaben", NormteilGaben);
        builder.AddComponentParameter(33, "Texte", NormteilTexte);
        builder.AddComponentParameter(34, "Geaendert", EventCallback.Factory.Create(this, BerichtigungGeaendert));
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_listeFehler))
        {
            builder.OpenComponent<Warnbanner>(35);
            builder.AddComponentParameter(36, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(37, "Text", _listeFehler);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_satzFehler))
        {
            builder.OpenComponent<Warnbanner>(38);
            builder.AddComponentParameter(39, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(40, "Text", _satzFehler);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// The list reports a new selection through BeiZeile. A short notice follows the list when the
    /// catalogue has no rows.
    /// </summary>
    private void ListeAufbauen(RenderTreeBuilder liste)
    {
        liste.OpenComponent<Katalogliste>(46);
        liste.AddComponentParameter(47, "Profil", Katalogprofil);
        liste.AddComponentParameter(48, "Zeilen", _katalog);
        liste.AddComponentParameter(49, "Filterstand", _filterstand);
        liste.AddComponentParameter(50, "Texte", Filtertexte);
        liste.AddComponentParameter(51, "Gewaehlt", _gewaehlt);
        liste.AddComponentParameter(52, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
        // Selecting a row is itself the choice; there is no separate checkbox selection.
        liste.AddComponentParameter(53, "ZeileIstWahl", true);
        liste.CloseComponent();
        if (_katalog.Count == 0)
        {
            liste.OpenElement(54, "p");
            liste.AddAttribute(55, "class", "pellabex-leisezeile pellabex-tww-katalog-leer");
            liste.AddContent(56, Texte.LeerKatalog);
            liste.CloseElement();
        }
    }

    /// <summary>
    /// The actions are rebuilt on each render, so the delete lock reason always follows the
    /// currently loaded detail.
    /// </summary>
    private void AuswahlAufbauen(RenderTreeBuilder auswahl)
    {
        auswahl.OpenComponent<Auswahlleiste>(58);
        auswahl.AddComponentParameter(59, "Fokus", FokusText);
        // The count passed is always 0; the actions work on the single focused record named by
        // FokusText.
        auswahl.AddComponentParameter(60, "Anzahl", 0);
        auswahl.AddComponentParameter(61, "Handlungen", Handlungen());
        // A click on a locked action reports its reason here, and Warnen shows it as the warning
        // banner.
        auswahl.AddComponentParameter(62, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
        auswahl.AddComponentParameter(63, "Stammblatt", BlattOeffnenWeg);
        auswahl.CloseComponent();
    }

    /// <summary>
    /// Every value falls back to an empty or false default, so the sheet can render while no record
    /// is selected.
    /// </summary>
    private void BlattAufbauen(RenderTreeBuilder blatt)
    {
        blatt.OpenComponent<Stammblatt>(65);
        blatt.AddComponentParameter(66, "Name", _detail?.Name ?? "");
        blatt.AddComponentParameter(67, "Unterzeile", _detail?.Unterzeile ?? "");
        blatt.AddComponentParameter(68, "Auslieferung", _detail?.Auslieferung ?? false);
        blatt.AddComponentParameter(69, "SchlossText", Filtertexte.Schloss);
        blatt.AddComponentParameter(70, "Kennzahlen", _detail?.Kennzahlen ?? Array.Empty<Stammblattkennzahl>());
        blatt.AddComponentParameter(71, "Texte", _blatttexte);
        blatt.AddComponentParameter(72, "ZurListe", _blattSchliessen);
        blatt.AddComponentParameter(73, "Gruppen", (RenderFragment)GruppenAufbauen);
        blatt.CloseComponent();
    }

    /// <summary>
    /// Builds five read-only groups: key values, daily profile, draw-offs, categories and origin.
    /// The detail is copied to a local first, so the header lambdas keep using that record.
    /// </summary>
    private void GruppenAufbauen(RenderTreeBuilder gruppen)
    {
        var detail = _detail;
        if (detail is null)
        {
            return;
        }

        gruppen.OpenComponent<Stammblattgruppe>(74);
        gruppen.AddComponentParameter(75, "Titel", Texte.GruppeKennwerte);
        gruppen.AddComponentParameter(76, "Lesemodus", true);
        gruppen.AddComponentParameter(77, "Werte", detail.Kennwerte);
        gruppen.AddComponentParameter(78, "Kopf", (RenderFragment)(kopf =>
        {
            // The change button needs both the loader and the saver, which is the same condition
            // as for the New and Save-as actions.
            if (EditorLaden is not null && Speichern is not null)
            {
                kopf.OpenElement(79, "button");
                kopf.AddAttribute(80, "type", "button");
                kopf.AddAttribute(81, "class", "pellabex-textknopf pellabex-tww-aendern");
                // A null title leaves the attribute out, so a tooltip appears only when the record
                // gives a change reason.
                kopf.AddAttribute(82, "title", detail.AendernGrund.Length > 0 ? detail.AendernGrund : null);
                kopf.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAendern));
                kopf.AddContent(84, Texte.KnopfAendern);
                kopf.CloseElement();
            }
        }));
        gruppen.CloseComponent();

        gruppen.OpenComponent<Stammblattgruppe>(85);
        gruppen.AddComponentParameter(86, "Titel", Texte.GruppeTagesgang);
        gruppen.AddComponentParameter(87, "Lesemodus", true);
        gruppen.AddComponentParameter(88, "Werte", detail.Tagesgang);
        gruppen.AddComponentParameter(89, "Kopf", (RenderFragment)(kopf =>
        {
            kopf.OpenElement(90, "button");
            kopf.AddAttribute(91, "type", "button");
            kopf.AddAttribute(92, "class", "pellabex-textknopf pellabex-tww-grafik");
            // Without a daily model the chart button is only marked as disabled and still handles
            // clicks; BeiGrafik then shows the preview reason as a warning.
            kopf.AddAttribute(93, "aria-disabled", detail.TagesgangModell is null ? "true" : null);
            kopf.AddAttribute(94, "title", detail.TagesgangModell is null ? detail.VorschauGrund : null);
            kopf.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiGrafik));
            kopf.AddContent(96, Texte.KnopfGrafik);
            kopf.CloseElement();
            if (TagesgangGaben is not null)
            {
                kopf.OpenElement(97, "button");
                kopf.AddAttribute(98, "type", "button");
                kopf.AddAttribute(99, "class", "pellabex-textknopf pellabex-tww-tagesgang");
                kopf.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiTagesgang));
                kopf.AddContent(101, Texte.KnopfTagesgang);
                kopf.CloseElement();
            }
        }));
        // Shows the small daily chart when a model exists; otherwise it shows the preview reason
        // if there is one, or nothing.
        gruppen.AddComponentParameter(102, "Nachsatz", (RenderFragment)(nachsatz =>
        {
            if (detail.TagesgangModell is not null)
            {
                nachsatz.OpenComponent<DiagrammSvg>(103);
                nachsatz.AddComponentParameter(104, "Modell", detail.TagesgangModell);
                // The record id makes the element id unique per record; record 12 gives
                // tww-tagesgang-12.
                nachsatz.AddComponentParameter(105, "Kennung", "tww-tagesgang-" + detail.Id);
                nachsatz.AddComponentParameter(106, "Bezeichnung", Texte.BildTagesgang);
                nachsatz.AddComponentParameter(107, "OhneZoom", true);
                nachsatz.CloseComponent();
                return;
            }
            if (detail.VorschauGrund.Length > 0)
            {
                nachsatz.OpenElement(108, "p");
                nachsatz.AddAttribute(109, "class", "pellabex-leisezeile");
                nachsatz.AddContent(110, detail.VorschauGrund);
                nachsatz.CloseElement();
            }
        }));
        gruppen.CloseComponent();

        gruppen.OpenComponent<Stammblattgruppe>(111);
        gruppen.AddComponentParameter(112, "Titel", Texte.GruppeGaenge);
        gruppen.AddComponentParameter(113, "Lesemodus", true);
        gruppen.AddComponentParameter(114, "Werte", detail.Gaenge);
        gruppen.CloseComponent();

        gruppen.OpenComponent<Stammblattgruppe>(115);
        gruppen.AddComponentParameter(116, "Titel", Texte.GruppeKategorien);
        gruppen.AddComponentParameter(117, "Lesemodus", true);
        gruppen.AddComponentParameter(118, "Werte", detail.Kategorien);
        gruppen.AddComponentParameter(119, "Kopf", (RenderFragment)(kopf =>
        {
            if (KategorienGaben is not null)
            {
                kopf.OpenElement(120, "button");
                kopf.AddAttribute(121, "type", "button");
                kopf.AddAttribute(122, "class", "pellabex-textknopf pellabex-tww-kategorien");
                kopf.AddAttribute(123, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKategorien));
                kopf.AddContent(124, Texte.KnopfKategorien);
                kopf.CloseElement();
            }
        }));
        gruppen.CloseComponent();

        gruppen.OpenComponent<Stammblattgruppe>(125);
        gruppen.AddComponentParameter(126, "Titel", Texte.GruppeHerkunft);
        gruppen.AddComponentParameter(127, "Lesemodus", true);
        gruppen.AddComponentParameter(128, "Werte", detail.Herkunft);
        gruppen.CloseComponent();
    }

    /// <summary>
    /// Bottom bar with a status area and buttons. Import, type days, draw-off rules and New appear
    /// only when their delegates are supplied, while the close button is always present.
    /// </summary>
    private void LeisteAufbauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(130, "div");
        builder.AddAttribute(131, "class", "pellabex-leiste");
        builder.OpenElement(132, "span");
        builder.AddAttribute(133, "class", "pellabex-leiste-fueller pellabex-status");
        builder.AddAttribute(134, "role", "status");
        builder.AddContent(135, _status);
        builder.CloseElement();
        if (Importieren is not null)
        {
            builder.OpenElement(136, "button");
            builder.AddAttribute(137, "type", "button");
            builder.AddAttribute(138, "class", "pellabex-knopf pellabex-importknopf");
            builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
            builder.AddContent(140, Texte.KnopfImport);
            builder.CloseElement();
        }
        if (TyptagGaben is not null)
        {
            builder.OpenElement(141, "button");
            builder.AddAttribute(142, "type", "button");
            builder.AddAttribute(143, "class", "pellabex-knopf pellabex-tww-typtagknopf");
            // A lock reason marks the type-day button as disabled and gives it a tooltip, but a
            // click still reaches TyptageOeffnen, which turns the reason into a warning.
            builder.AddAttribute(144, "aria-disabled", TyptagSperrgrund.Length > 0 ? "true" : null);
            builder.AddAttribute(145, "title", TyptagSperrgrund.Length > 0 ? TyptagSperrgrund : null);
            builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TyptageOeffnen));
            builder.AddContent(147, Texte.KnopfTyptage);
            builder.CloseElement();
        }
        if (ZapfregelGaben is not null)
        {
            builder.OpenElement(148, "button");
            builder.AddAttribute(149, "type", "button");
            builder.AddAttribute(150, "class", "pellabex-knopf pellabex-tww-zapfregelknopf");
            builder.AddAttribute(151, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZapfregelnOeffnen));
            builder.AddContent(152, MyResource.Resource.ZPG_ZR_KNOPF);
            builder.CloseElement();
        }
        // New appears under the same two delegates as the change button, and BeiNeu works without
        // a selection.
        if (EditorLaden is not null && Speichern is not null)
        {
            builder.OpenElement(153, "button");
            builder.AddAttribute(154, "type", "button");
            builder.AddAttribute(155, "class", "pellabex-knopf pellabex-tww-neu");
            builder.AddAttribute(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
            builder.AddContent(157, Texte.KnopfNeu);
            builder.CloseElement();
        }
        builder.OpenElement(158, "button");
        builder.AddAttribute(159, "type", "button");
        builder.AddAttribute(160, "class", "pellabex-knopf pellabex-knopf--primaer");
        builder.AddAttribute(161, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Beenden));
        builder.AddContent(162, Texte.KnopfBeenden);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The editor saves through the handed-over Speichern delegate itself and reports the result
    /// through Geschlossen, where EditorGeschlossen decides whether to reload.
    /// </summary>
    private void EditorInhalt(RenderTreeBuilder inhalt)
    {
        if (_editor is null)
        {
            return;
        }
        inhalt.OpenComponent<TwwNutzungsartEditor>(179);
        inhalt.AddComponentParameter(180, "Daten", _editor);
        inhalt.AddComponentParameter(181, "Texte", Texte);
        inhalt.AddComponentParameter(182, "Speichern", Speichern);
        inhalt.AddComponentParameter(183, "TitelAnzeigen", false);
        inhalt.AddComponentParameter(184, "HilfeSchluessel", HilfeSchluesselEditor);
        inhalt.AddComponentParameter(185, "Geschlossen", EventCallback.Factory.Create<TwwNutzungsartSpeicherErgebnis>(this, EditorGeschlossen));
        inhalt.CloseComponent();
    }

    /// <summary>
    /// The dictionary from TagesgangGaben is spread onto the editor as its parameters; only the
    /// title flag and the close callback are added here.
    /// </summary>
    private void TagesgangInhalt(RenderTreeBuilder inhalt)
    {
        if (_tagesgangGaben is null)
        {
            return;
        }
        inhalt.OpenComponent<TagesgangEditor>(193);
        inhalt.AddMultipleAttributes(194, _tagesgangGaben);
        inhalt.AddComponentParameter(195, "TitelAnzeigen", false);
        inhalt.AddComponentParameter(196, "Geschlossen", EventCallback.Factory.Create<ZapfprofilTagesgangErgebnis>(this, TagesgangGeschlossen));
        inhalt.CloseComponent();
    }

    /// <summary>
    /// The category editor gets the stored dictionary as its parameters; its result on close drives
    /// the reload in KategorienGeschlossen.
    /// </summary>
    private void KategorienInhalt(RenderTreeBuilder inhalt)
    {
        if (_kategorienGaben is null)
        {
            return;
        }
        inhalt.OpenComponent<ZapfkategorienEditor>(204);
        inhalt.AddMultipleAttributes(205, _kategorienGaben);
        inhalt.AddComponentParameter(206, "TitelAnzeigen", false);
        inhalt.AddComponentParameter(207, "Geschlossen", EventCallback.Factory.Create<ZapfprofilKategorienErgebnis>(this, KategorienGeschlossen));
        inhalt.CloseComponent();
    }

    /// <summary>
    /// Shows the daily and the yearly chart side by side. Either chart shows the placeholder text
    /// when its model is missing, which can happen for the yearly model even when the daily one
    /// exists.
    /// </summary>
    private void GrafikInhalt(RenderTreeBuilder inhalt)
    {
        var detail = _detail;
        if (!_grafikOffen || detail is null)
        {
            return;
        }
        inhalt.OpenElement(215, "div");
        inhalt.AddAttribute(216, "class", "pellabex-tww-grafik-inhalt");
        inhalt.OpenComponent<DiagrammSvg>(217);
        inhalt.AddComponentParameter(218, "Modell", detail.TagesgangModell);
        inhalt.AddComponentParameter(219, "Kennung", "tww-grafik-tagesgang-" + detail.Id);
        inhalt.AddComponentParameter(220, "Bezeichnung", Texte.BildTagesgang);
        inhalt.AddComponentParameter(221, "PlatzhalterText", Texte.KeinBild);
        inhalt.CloseComponent();
        inhalt.AddMarkupContent(222, " ");
        inhalt.OpenComponent<DiagrammSvg>(223);
        inhalt.AddComponentParameter(224, "Modell", detail.JahresgangModell);
        inhalt.AddComponentParameter(225, "Kennung", "tww-grafik-jahresgang-" + detail.Id);
        inhalt.AddComponentParameter(226, "Bezeichnung", Texte.BildJahresgang);
        inhalt.AddComponentParameter(227, "PlatzhalterText", Texte.KeinBild);
        inhalt.CloseComponent();
        inhalt.AddMarkupContent(228, " ");
        inhalt.OpenComponent<Herleitungszeile>(229);
        inhalt.AddComponentParameter(230, "Text", Texte.GrafikHinweis);
        inhalt.CloseComponent();
        inhalt.CloseElement();
    }

    /// <summary>
    /// Closing the draw-off rule sheet only clears its inputs; the catalogue is not reloaded
    /// whatever the sheet reports.
    /// </summary>
    private void ZapfregelInhalt(RenderTreeBuilder inhalt)
    {
        if (_zapfregelGaben is null)
        {
            return;
        }
        inhalt.OpenComponent<ZapfregelBlatt>(238);
        inhalt.AddMultipleAttributes(239, _zapfregelGaben);
        inhalt.AddComponentParameter(240, "TitelAnzeigen", false);
        inhalt.AddComponentParameter(241, "Geschlossen", EventCallback.Factory.Create<bool>(this, _ => _zapfregelGaben = null));
        inhalt.CloseComponent();
    }

    /// <summary>
    /// The type-day import reports whether anything changed; TyptageGeschlossen turns that into a
    /// status message.
    /// </summary>
    private void TyptagInhalt(RenderTreeBuilder inhalt)
    {
        if (_typtagGaben is null)
        {
            return;
        }
        inhalt.OpenComponent<TwwTyptagImportDialog>(249);
        inhalt.AddMultipleAttributes(250, _typtagGaben);
        inhalt.AddComponentParameter(251, "TitelAnzeigen", false);
        inhalt.AddComponentParameter(252, "Geschlossen", EventCallback.Factory.Create<bool>(this, TyptageGeschlossen));
        inhalt.CloseComponent();
    }

    /// <summary>
    /// Import overlay: help, hints, package selection, check-only switch, the report of the last
    /// run and the cancel and start buttons.
    /// </summary>
    private void ImportInhalt(RenderTreeBuilder inhalt)
    {
        if (!_importOffen)
        {
            return;
        }
        inhalt.OpenElement(259, "div");
        inhalt.AddAttribute(260, "class", "pellabex-einlesen pellabex-tww-import");
        inhalt.OpenComponent<InfoKnopf>(261);
        inhalt.AddComponentParameter(262, "Schluessel", HilfeSchluesselImport);
        inhalt.AddComponentParameter(263, "Dialogname", Texte.ImportTitel);
        inhalt.CloseComponent();
        inhalt.AddMarkupContent(264, " ");
        inhalt.OpenComponent<Herleitungszeile>(265);
        inhalt.AddComponentParameter(266, "Text", Texte.ImportHinweis);
        inhalt.CloseComponent();
        inhalt.AddMarkupContent(267, " ");
        inhalt.OpenComponent<Herleitungszeile>(268);
        inhalt.AddComponentParameter(269, "Text", Texte.ImportHerkunft);
        inhalt.CloseComponent();
        // Without folder selection only archives can be chosen, so an extra hint says so, matching
        // Paketknopf and Paketfilter.
        if (!OrdnerwahlVerfuegbar)
        {
            inhalt.OpenComponent<Herleitungszeile>(270);
            inhalt.AddComponentParameter(271, "Text", Texte.ImportNurZip);
            inhalt.CloseComponent();
        }

        inhalt.OpenComponent<Formularraster>(272);
        inhalt.AddComponentParameter(273, "Einspaltig", true);
        inhalt.AddComponentParameter(274, "KindInhalt", (RenderFragment)(raster =>
        {
            raster.OpenComponent<Dateiwahl>(275);
            raster.AddComponentParameter(276, "Bezeichnung", "");
            raster.AddComponentParameter(277, "KnopfText", Paketknopf);
            raster.AddComponentParameter(278, "Filter", Paketfilter);
            raster.AddComponentParameter(279, "Pfad", _pfad);
            // The selection component calls PaketWahl, which yields null when no chooser delegate
            // is set; the chosen path arrives through BeiPaket.
            raster.AddComponentParameter(280, "Waehlen", (Func<string, Task<string?>>)PaketWahl);
            raster.AddComponentParameter(281, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiPaket));
            raster.CloseComponent();
            raster.AddMarkupContent(282, " ");
            raster.OpenComponent<Schalter>(283);
            raster.AddComponentParameter(284, "Bezeichnung", Texte.ImportPruefen);
            raster.AddComponentParameter(285, "Wert", _nurPruefen);
            raster.AddComponentParameter(286, "WertChanged", EventCallback.Factory.Create<bool>(this, PruefmodusUmschalten));
            raster.CloseComponent();
        }));
        inhalt.CloseComponent();

        // Check-only mode shows a note that nothing will be written.
        if (_nurPruefen)
        {
            inhalt.OpenComponent<Herleitungszeile>(287);
            inhalt.AddComponentParameter(288, "Text", Texte.ImportPruefhinweis);
            inhalt.CloseComponent();
        }

        // Copied to a local so the fragments below render the same report they checked.
        var bericht = _bericht;
        if (bericht is not null)
        {
            // An aborted run shows only the abort reason as an error. Otherwise the summary comes
            // first, followed by one table for each area that has rows.
            if (bericht.Abgebrochen)
            {
                inhalt.OpenComponent<Warnbanner>(289);
                inhalt.AddComponentParameter(290, "Stufe", WarnStufe.Fehler);
                inhalt.AddComponentParameter(291, "Text", bericht.Abbruch);
                inhalt.CloseComponent();
            }
            else
            {
                inhalt.OpenElement(292, "p");
                inhalt.AddAttribute(293, "class", "pellabex-leisezeile pellabex-tww-import-summe");
                inhalt.AddAttribute(294, "role", "status");
                inhalt.AddContent(295, bericht.Zusammenfassung);
                inhalt.CloseElement();
                // Areas appear in the order set by Berichtsgruppen, and areas with no rows are
                // skipped.
                foreach (var (bereich, titel, spalte) in Berichtsgruppen())
                {
                    var gruppe = bericht.ZeilenVon(bereich);
                    if (gruppe.Count > 0)
                    {
                        inhalt.OpenComponent<Gruppenkopf>(296);
                        inhalt.AddComponentParameter(297, "Titel", titel);
                        // The group is declared inside the loop, so each table fragment captures
                        // its own area's rows.
                        inhalt.AddComponentParameter(298, "KindInhalt", (RenderFragment)(tabelle =>
                            BerichtstabelleAufbauen(tabelle, spalte, gruppe)));
                        inhalt.CloseComponent();
                    }
                }
            }
            // Notes are listed whether or not the run was aborted.
            if (bericht.Hinweise.Count > 0)
            {
                inhalt.OpenComponent<Gruppenkopf>(325);
                inhalt.AddComponentParameter(326, "Titel", Texte.ImportHinweise);
                inhalt.AddComponentParameter(327, "KindInhalt", (RenderFragment)(hinweise =>
                {
                    foreach (var hinweis in bericht.Hinweise)
                    {
                        hinweise.OpenElement(328, "p");
                        hinweise.AddAttribute(329, "class", "pellabex-leisezeile pellabex-tww-import-hinweis");
                        hinweise.AddContent(330, hinweis);
                        hinweise.CloseElement();
                    }
                }));
                inhalt.CloseComponent();
            }
        }

        inhalt.OpenElement(331, "div");
        inhalt.AddAttribute(332, "class", "pellabex-leiste");
        inhalt.AddMarkupContent(333, "<span class=\"pellabex-leiste-fueller\"></span> ");
        inhalt.OpenElement(334, "button");
        inhalt.AddAttribute(335, "type", "button");
        inhalt.AddAttribute(336, "class", "pellabex-knopf");
        inhalt.AddAttribute(337, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
        inhalt.AddContent(338, AbbrechenText);
        inhalt.CloseElement();
        inhalt.AddMarkupContent(339, " ");
        inhalt.OpenElement(340, "button");
        inhalt.AddAttribute(341, "type", "button");
        inhalt.AddAttribute(342, "class", "pellabex-knopf pellabex-knopf--primaer");
        // With no package chosen, the start button is only marked disabled; a click still reaches
        // BeiImportieren, which produces an aborted report with the same text.
        inhalt.AddAttribute(343, "aria-disabled", _pfad.Length == 0 ? "true" : null);
        inhalt.AddAttribute(344, "title", _pfad.Length == 0 ? Texte.ImportKeinPaket : null);
        inhalt.AddAttribute(345, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiImportieren));
        inhalt.AddContent(346, Texte.ImportStarten);
        inhalt.CloseElement();
        inhalt.CloseElement();
        inhalt.CloseElement();
    }

    /// <summary>
    /// Three columns: the area's own first heading, the outcome and the reason. The row sequence
    /// numbers repeat on every loop pass, as is usual for content repeated in a loop.
    /// </summary>
    private void BerichtstabelleAufbauen(RenderTreeBuilder tabelle, string spalte, IReadOnlyList<TwwImportzeileDaten> gruppe)
    {
        tabelle.OpenElement(299, "div");
        tabelle.AddAttribute(300, "class", "pellabex-raster-huelle");
        tabelle.OpenElement(301, "table");
        tabelle.AddAttribute(302, "class", "pellabex-raster pellabex-tww-importbericht");
        tabelle.OpenElement(303, "thead");
        tabelle.OpenElement(304, "tr");
        tabelle.OpenElement(305, "th");
        tabelle.AddContent(306, spalte);
        tabelle.CloseElement();
        tabelle.OpenElement(308, "th");
        tabelle.AddContent(309, Texte.ImportSpalteErgebnis);
        tabelle.CloseElement();
        tabelle.OpenElement(311, "th");
        tabelle.AddContent(312, Texte.ImportSpalteGrund);
        tabelle.CloseElement();
        tabelle.CloseElement();
        tabelle.CloseElement();
        tabelle.OpenElement(314, "tbody");
        foreach (var zeile in gruppe)
        {
            tabelle.OpenElement(315, "tr");
            // The row class is built from the outcome value, for example
            // pellabex-tww-import-<outcome in lower case>, and is used for styling each outcome.
            tabelle.AddAttribute(316, "class", "pellabex-tww-import-" + zeile.Ausgang.ToString().ToLowerInvariant());
            tabelle.OpenElement(317, "td");
            tabelle.AddContent(318, zeile.Nutzungsart);
            tabelle.CloseElement();
            tabelle.OpenElement(320, "td");
            tabelle.AddContent(321, zeile.Ausgangstext);
            tabelle.CloseElement();
            tabelle.OpenElement(323, "td");
            tabelle.AddContent(324, zeile.Grund);
            tabelle.CloseElement();
            tabelle.CloseElement();
        }
        tabelle.CloseElement();
        tabelle.CloseElement();
        tabelle.CloseElement();
    }

    // ===== Lebenslauf =========================================================

    protected override void OnInitialized()
    {
        // The callbacks must exist before the first render, since the selection bar and sheet
        // receive them.
        _speichernUnterWeg = EventCallback.Factory.Create(this, BeiSpeichernUnter);
        _loeschenWeg = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _blattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _blattOffen = false);
        // The profile key falls back to TWW_NUTZUNGSART when no profile is set, so the filter
        // register still has a key.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "TWW_NUTZUNGSART");
        // Read-only sheets show the delivery reason text.
        _blatttexte = new Stammblatttexte { NurLesen = Texte.GrundAuslieferung };
        // With the selection still empty, this selects the first catalogue row, or nothing for an
        // empty catalogue.
        KatalogLaden(0);
        // Registers the view and the refresh hook under the form name, with no choice lists.
        _kiMaske = KiMaskenanmeldung.Fuer<TwwNutzungsartAdminKiSicht>(
            "Form_Brauchwasser_Nutzungsarten",
            KiSicht,
            KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    /// <summary>
    /// Runs the focus only after the very first render; the extra flag makes sure the focus is
    /// moved at most once.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // Focuses the root so Escape works at once; the argument asks the browser not to scroll to
        // it.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Ends the KI registration; nothing else is held.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
    }

    // ===== Katalog ============================================================

    private void BerichtigungGeaendert()
    {
        // Target 0 keeps the current selection if its row still exists after the reload.
        KatalogLaden(0);
    }

    /// <summary>
    /// Reads all rows, then picks the target. A positive id is turned into an invariant string and
    /// matched against row keys; otherwise the current key is kept. If no row has that key, the
    /// first row is taken, or nothing for an empty list. For example, after saving id 42 the row
    /// keyed "42" is chosen; after row "7" vanishes, the first row is chosen.
    /// </summary>
    private void KatalogLaden(int ziel)
    {
        _katalog = Katalogladung.Lesen<Katalogfilterzeile>(Katalogzeilen, Texte.Titel, out _listeFehler);
        var schluessel = ziel > 0 ? ziel.ToString(CultureInfo.InvariantCulture) : _gewaehlt;
        if (_katalog.All(z => z.Schluessel != schluessel))
        {
            schluessel = _katalog.Count > 0 ? _katalog[0].Schluessel : "";
        }
        Waehlen(schluessel);
    }

    /// <summary>
    /// A new row choice clears the old warning and its identifier before loading the record.
    /// </summary>
    private void BeiZeile(string schluessel)
    {
        _meldung = "";
        _kennung = "";
        Waehlen(schluessel ?? "");
    }

    private void Waehlen(string schluessel)
    {
        // The record error is reset before the new load. A null or non-numeric key leaves the
        // detail null without calling the delegate.
        _gewaehlt = schluessel ?? "";
        _satzFehler = "";
        // The name used in a load error is the row's label, or the raw key if no row matches.
        _detail = GewaehltId > 0
            ? Katalogladung.Satz<TwwNutzungsartDetailDaten>(
                () => Detail?.Invoke(GewaehltId),
                _katalog.FirstOrDefault(z => z.Schluessel == _gewaehlt)?.Bezeichner ?? _gewaehlt,
                out _satzFehler)
            : null;
    }

    /// <summary>
    /// At most two actions, each limited to one record; the delete action carries the record's lock
    /// reason, or empty when nothing is loaded.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var handlungen = new List<Auswahlhandlung>(2);
        if (EditorLaden is not null && Speichern is not null)
        {
            handlungen.Add(new Auswahlhandlung(Texte.KnopfSpeichernUnter, _speichernUnterWeg) { Hoechstens = 1 });
        }
        if (Loeschen is not null)
        {
            handlungen.Add(new Auswahlhandlung(Texte.KnopfLoeschen, _loeschenWeg) { Hoechstens = 1, Sperrgrund = _detail?.LoeschGrund ?? "" });
        }
        return handlungen;
    }

    /// <summary>
    /// Also clears the identifier, so a plain warning never shows a leftover identifier from a
    /// failed delete.
    /// </summary>
    private void Warnen(string text)
    {
        _meldung = text ?? "";
        _kennung = "";
    }

    // ===== Editor =============================================================

    private void BeiSpeichernUnter()
    {
        EditorOeffnen(TwwEditorModus.SpeichernUnter);
    }

    private void BeiAendern()
    {
        EditorOeffnen(TwwEditorModus.Aendern);
    }

    /// <summary>
    /// Unlike the other editor modes this needs no selection: the id falls back to 0 and the error
    /// name to the dialog title. A load error becomes a warning and leaves the editor closed if
    /// nothing was returned.
    /// </summary>
    private void BeiNeu()
    {
        if (EditorLaden is null)
        {
            return;
        }
        _meldung = "";
        _status = "";
        var id = _detail?.Id ?? 0;
        _editor = Katalogladung.Satz<TwwNutzungsartEditorDaten>(
            () => EditorLaden(id, TwwEditorModus.Neu),
            _detail?.Name ?? Texte.Titel,
            out var fehler);
        if (fehler.Length > 0)
        {
            Warnen(fehler);
        }
    }

    /// <summary>
    /// Change and Save-as require a loaded record and warn otherwise. Warning and status are
    /// cleared before loading, and any load error is shown as a warning.
    /// </summary>
    private void EditorOeffnen(TwwEditorModus modus)
    {
        if (EditorLaden is null)
        {
            return;
        }
        if (_detail is null)
        {
            Warnen(Texte.GrundKeineWahl);
            return;
        }
        _meldung = "";
        _status = "";
        // Copied to a local so the loader lambda captures a non-null record.
        var detail = _detail;
        _editor = Katalogladung.Satz<TwwNutzungsartEditorDaten>(
            () => EditorLaden(detail.Id, modus),
            detail.Name,
            out var fehler);
        if (fehler.Length > 0)
        {
            Warnen(fehler);
        }
    }

    /// <summary>
    /// Always closes the editor. Only a successful result reloads the catalogue with the saved id
    /// selected and shows its message; a null or failed result changes nothing else.
    /// </summary>
    private void EditorGeschlossen(TwwNutzungsartSpeicherErgebnis ergebnis)
    {
        _editor = null;
        if (ergebnis is null || !ergebnis.Ok)
        {
            return;
        }
        KatalogLaden(ergebnis.Id);
        _status = ergebnis.Meldung;
    }

    // ===== Löschen ============================================================

    private void BeiLoeschen()
    {
        if (Loeschen is null)
        {
            return;
        }
        if (_detail is null)
        {
            Warnen(Texte.GrundKeineWahl);
            return;
        }
        if (_detail.LoeschGrund.Length > 0)
        {
            Warnen(_detail.LoeschGrund);
            return;
        }
        _loeschziel = _detail.Id;
        // The question names the record as name and catalogue version, for example "Office · 2"
        // inserted into the text pattern.
        _loeschfrage = Format(Texte.FrageLoeschen, _detail.Name + " · " + _detail.Katalogversion);
        _loeschfrageOffen = true;
    }

    /// <summary>
    /// Any answer closes the question, and a dismissed or null answer counts as no. The stored id
    /// must still be positive, so a second answer cannot delete again.
    /// </summary>
    private void LoeschfrageBeantwortet(bool? antwort)
    {
        _loeschfrageOffen = false;
        if (antwort != true || Loeschen is null || _loeschziel <= 0)
        {
            return;
        }
        var ziel = _loeschziel;
        // The helper runs the delete and uses the given factory to turn a failure reason into an
        // unsuccessful result for this id. The row label, or the id as text, names the record in
        // messages.
        var ergebnis = Katalogladung.Loeschen<TwwNutzungsartSpeicherErgebnis>(
            () => Loeschen(ziel),
            _katalog.FirstOrDefault(z => z.Id == ziel)?.Bezeichner ?? ziel.ToString(CultureInfo.InvariantCulture),
            grund => new TwwNutzungsartSpeicherErgebnis(false, ziel, grund, ""));
        // The target is cleared before the outcome is checked, so a failure also ends this delete
        // attempt.
        _loeschziel = 0;
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _kennung = ergebnis.Kennung;
            return;
        }
        // The selection is cleared first, so the reload falls back to the first remaining row
        // instead of the deleted one.
        _gewaehlt = "";
        KatalogLoeschenNachlesen();
        _status = ergebnis.Meldung;
    }

    /// <summary>
    /// Reload after a delete; with target 0 and an empty selection it selects the first row.
    /// </summary>
    private void KatalogLoeschenNachlesen()
    {
        KatalogLaden(0);
    }

    // ===== Tagesgang, Kategorien, Grafik ======================================

    private void BeiTagesgang()
    {
        if (TagesgangGaben is null)
        {
            return;
        }
        if (_detail is null)
        {
            Warnen(Texte.GrundKeineWahl);
            return;
        }
        _meldung = "";
        _status = "";
        var detail = _detail;
        _tagesgangGaben = Katalogladung.Satz<IReadOnlyDictionary<string, object>>(
            () => TagesgangGaben(detail.Id),
            detail.Name,
            out var fehler);
        if (fehler.Length > 0)
        {
            Warnen(fehler);
        }
    }

    /// <summary>
    /// Same steps as for the daily profile, but for the category editor of the selected record.
    /// </summary>
    private void BeiKategorien()
    {
        if (KategorienGaben is null)
        {
            return;
        }
        if (_detail is null)
        {
            Warnen(Texte.GrundKeineWahl);
            return;
        }
        _meldung = "";
        _status = "";
        var detail = _detail;
        _kategorienGaben = Katalogladung.Satz<IReadOnlyDictionary<string, object>>(
            () => KategorienGaben(detail.Id),
            detail.Name,
            out var fehler);
        if (fehler.Length > 0)
        {
            Warnen(fehler);
        }
    }

    /// <summary>
    /// Always closes the overlay. On success it reloads with the edited usage type selected and
    /// builds the status text after the reload, so FokusText names that record.
    /// </summary>
    private void TagesgangGeschlossen(ZapfprofilTagesgangErgebnis ergebnis)
    {
        _tagesgangGaben = null;
        if (ergebnis is null || !ergebnis.Ok)
        {
            return;
        }
        KatalogLaden(ergebnis.IdNutzungsart);
        _status = Format(Texte.MeldungTagesgang, FokusText);
    }

    /// <summary>
    /// Same handling as for the daily profile: close, then on success reload, reselect and report.
    /// </summary>
    private void KategorienGeschlossen(ZapfprofilKategorienErgebnis ergebnis)
    {
        _kategorienGaben = null;
        if (ergebnis is null || !ergebnis.Ok)
        {
            return;
        }
        KatalogLaden(ergebnis.IdNutzungsart);
        _status = Format(Texte.MeldungKategorien, FokusText);
    }

    /// <summary>
    /// Opens the chart only for a selected record with a daily model; otherwise it warns with the
    /// missing-selection text or the record's preview reason.
    /// </summary>
    private void BeiGrafik()
    {
        if (_detail is null)
        {
            Warnen(Texte.GrundKeineWahl);
            return;
        }
        if (_detail.TagesgangModell is null)
        {
            Warnen(_detail.VorschauGrund);
            return;
        }
        _grafikOffen = true;
    }

    // ===== Zapfregeln, Typtage ================================================

    private void ZapfregelnOeffnen()
    {
        _zapfregelGaben = ZapfregelGaben?.Invoke();
    }

    /// <summary>
    /// A lock reason is shown as a warning and nothing opens; otherwise the warning is cleared and
    /// the overlay opens with fresh inputs.
    /// </summary>
    private void TyptageOeffnen()
    {
        if (TyptagGaben is null)
        {
            return;
        }
        if (TyptagSperrgrund.Length > 0)
        {
            _meldung = TyptagSperrgrund;
            _kennung = "";
            return;
        }
        _meldung = "";
        _typtagGaben = TyptagGaben();
    }

    /// <summary>
    /// Closes the overlay. A reported change sets a status message but does not reload the
    /// catalogue.
    /// </summary>
    private void TyptageGeschlossen(bool geaendert)
    {
        _typtagGaben = null;
        if (geaendert)
        {
            _status = MyResource.Resource.ZPGT_MSG_STAND_NEU;
        }
    }
    /// <summary>
    /// Inputs of the open type-day import; non-null means that overlay is shown.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _typtagGaben;

    // ===== Import =============================================================

    private void ImportOeffnen()
    {
        if (Importieren is null)
        {
            return;
        }
        _meldung = "";
        _bericht = null;
        _pfad = "";
        _nurPruefen = false;
        _importOffen = true;
    }

    /// <summary>
    /// A report belongs to the mode it was made in, so switching the mode drops it.
    /// </summary>
    private void PruefmodusUmschalten(bool wert)
    {
        _nurPruefen = wert;
        _bericht = null;
    }

    /// <summary>
    /// Dropping the report means a later reopening never shows an old result.
    /// </summary>
    private void ImportSchliessen()
    {
        _importOffen = false;
        _bericht = null;
    }

    /// <summary>
    /// Without a chooser delegate the selection returns null without awaiting anything.
    /// </summary>
    private async Task<string?> PaketWahl(string filter) =>
        PaketWaehlen is null ? null : await PaketWaehlen(filter);

    /// <summary>
    /// A new path invalidates the previous report; a null path becomes empty.
    /// </summary>
    private void BeiPaket(string pfad)
    {
        _pfad = pfad ?? "";
        _bericht = null;
    }

    /// <summary>
    /// An empty path yields an aborted report. An aborted run or a check-only run leaves the
    /// catalogue as it is. A real import reloads with the first new id selected, or keeps the
    /// current selection when nothing new came in, and then reports the summary.
    /// </summary>
    private void BeiImportieren()
    {
        if (Importieren is null)
        {
            return;
        }
        if (_pfad.Length == 0)
        {
            _bericht = new TwwImportberichtDaten { Abgebrochen = true, Abbruch = Texte.ImportKeinPaket };
            return;
        }
        _bericht = Importieren(_pfad, _nurPruefen);
        if (_bericht.Abgebrochen || _nurPruefen)
        {
            return;
        }
        var neu = _bericht.NeueIds;
        KatalogLaden(neu.Count > 0 ? neu[0] : 0);
        _status = Format(Texte.MeldungImportiert, _bericht.Zusammenfassung);
    }

    /// <summary>
    /// Fixed order and texts of the report tables; each entry gives the area, the group heading and
    /// the first column heading.
    /// </summary>
    private (TwwImportbereichDaten Bereich, string Titel, string Spalte)[] Berichtsgruppen() => new[]
    {
        (TwwImportbereichDaten.Bedarfstag, Texte.ImportGruppeBedarfstage, Texte.ImportSpalteBedarfstag),
        (TwwImportbereichDaten.Parameter, Texte.ImportGruppeParameter, Texte.ImportSpalteParameter),
        (TwwImportbereichDaten.Din4708, Texte.ImportGruppeDin4708, Texte.ImportSpalteDin4708),
        (TwwImportbereichDaten.Nutzungsart, Texte.ImportGruppeNutzungsarten, Texte.ImportSpalteNutzungsart),
    };

    // ===== Allgemeines ========================================================

    private static string Format(string muster, params object[] werte)
    {
        try
        {
            return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte);
        }
        catch (FormatException)
        {
            return muster ?? "";
        }
    }

    /// <summary>
    /// Always reports true to the owner of the dialog.
    /// </summary>
    private Task Beenden() => Geschlossen.InvokeAsync(true);

    /// <summary>
    /// Escape does nothing while the question or any overlay is open. Otherwise it first closes the
    /// detail sheet, and only a second Escape with the sheet closed ends the dialog. Other keys are
    /// ignored.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key != "Escape")
        {
            return Task.CompletedTask;
        }
        if (_loeschfrageOffen || _editor is not null || _tagesgangGaben is not null || _kategorienGaben is not null
            || _grafikOffen || _importOffen || _zapfregelGaben is not null || _typtagGaben is not null)
        {
            return Task.CompletedTask;
        }
        if (_blattOffen)
        {
            _blattOffen = false;
            return Task.CompletedTask;
        }
        return Beenden();
    }

    // ===== KI-Sicht ===========================================================

    private TwwNutzungsartAdminKiSicht KiSicht() => _kiSicht ??= new TwwNutzungsartAdminKiSicht
    {
        SatzLesen = () => GewaehltId > 0 ? (int?)GewaehltId : null,
        SatzSetzen = id =>
        {
            // The id as invariant text must match a loaded row's key; otherwise the rule code for
            // a missing row is returned and the selection stays unchanged.
            var schluessel = id?.ToString(CultureInfo.InvariantCulture) ?? "";
            if (_katalog.All(z => z.Schluessel != schluessel))
            {
                return ZapfprofilKiRegeln.ZeileFehlt;
            }
            Waehlen(schluessel);
            // The re-render goes through InvokeAsync, since the call may come from outside the
            // component's render context; its task is not awaited.
            _ = InvokeAsync(StateHasChanged);
            return null;
        },
        SatzEintraege = () => KiMaskenanmeldung.Eintraege<Katalogfilterzeile>(
            _katalog,
            z => z.Id,
            z => z.Bezeichner + " · " + z.Text("KATALOGVERSION")),
        KatalogversionLesen = () => _detail?.Katalogversion ?? "",
        StandLesen = () => _detail?.Unterzeile ?? "",
        SperrgrundLesen = () => _detail?.AendernGrund ?? "",
    };

    private KiMaskenhaken KiHaken() => new KiMaskenhaken
    {
        Auffrischen = () =>
        {
            // Lets the KI side request a re-render through the component's dispatcher.
            _ = InvokeAsync(StateHasChanged);
        },
    };

    /// <summary>
    /// Read-only views of the current state for outside callers; Stamm, Editor and Bericht give
    /// their fields as they are.
    /// </summary>
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    /// <summary>
    /// Parses the selected key with invariant culture; "42" gives 42, while empty or non-numeric
    /// text gives 0.
    /// </summary>
    public int GewaehltId => int.TryParse(_gewaehlt, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id) ? id : 0;
    public TwwNutzungsartDetailDaten Stamm => _detail!;
    public string Meldung => _meldung;
    public string Status => _status;
    public TwwNutzungsartEditorDaten Editor => _editor!;
    public bool ImportOffen => _importOffen;
    public TwwImportberichtDaten Bericht => _bericht!;

    /// <summary>
    /// Name and catalogue version of the loaded record, used in the selection bar and in status
    /// texts; empty when nothing is loaded.
    /// </summary>
    private string FokusText => (_detail is null) ? "" : _detail.Name + " · " + _detail.Katalogversion;

    /// <summary>Überschrift des Editordialogs je Modus (Neu/Ändern/Speichern unter).</summary>
    private string EditorTitel =>
        _editor?.Modus switch
        {
            TwwEditorModus.Neu => Texte.EditorTitelNeu,
            TwwEditorModus.Aendern => Texte.EditorTitelAendern,
            _ => Texte.EditorTitelSpeichernUnter,
        };
    /// <summary>
    /// Text of the delete question, built in BeiLoeschen before the question opens.
    /// </summary>
    private string _loeschfrage = "";

    /// <summary>
    /// Chosen package path; empty means none chosen and marks the start button as disabled.
    /// </summary>
    private string _pfad = "";
    /// <summary>
    /// Report of the last import or check, shown in the import overlay until the path, mode or
    /// overlay changes.
    /// </summary>
    private TwwImportberichtDaten? _bericht;
    /// <summary>
    /// True runs the import as a check only, with no catalogue reload afterwards.
    /// </summary>
    private bool _nurPruefen;

    /// <summary>
    /// Sheet texts, replaced in OnInitialized by texts that carry the delivery reason.
    /// </summary>
    private Stammblatttexte _blatttexte = new();
    /// <summary>
    /// Editor data; non-null means the editor overlay is open, and its mode picks the overlay
    /// title.
    /// </summary>
    private TwwNutzungsartEditorDaten? _editor;
}
