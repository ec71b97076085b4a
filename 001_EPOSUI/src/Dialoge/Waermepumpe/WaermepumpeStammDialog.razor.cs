/*
 * Runs a heat-pump catalogue as one Blazor component: a filterable list with checkboxes, a master
 * sheet with characteristic-curve diagrams, device limits and cost block, and the actions save,
 * new, discard, duplicate, lock, delete, import and compare. Every read and write goes through
 * delegate parameters such as Liste, Satz, Speichern, Loeschen and Kennlinien, while the component
 * keeps only view state: the cached list, the working record Daten, the focused row and the flags
 * _neu and _geaendert. ZeileWaehlen loads everything shown for a row, and each successful
 * catalogue write is followed by ListeNeuLaden and a reselect. While _geaendert is set, changing
 * row, new, delete, duplicate, import and closing are refused with a warning banner.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die Wärmepumpe, das Stammblatt auf der Filterkarte: die Liste mit eingebautem
/// Filter, das Stammblatt mit Kennlinienbildern und Gerätegrenzen, Speichern,
/// Duplizieren, Schloss, Löschen, Import und Vergleich über mehrere Kästchen.
/// </summary>
public class WaermepumpeStammDialog : Farbwahlwirt, IDisposable
{
    /// <summary>
    /// Delegate that supplies the catalogue rows; it is called only from ListeNeuLaden, through
    /// Katalogladung.Lesen, and the result is cached in _liste so rendering never calls it.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>> Liste { get; set; } = default!;
    [Parameter] public Katalogfilterprofil? Filterprofil { get; set; }
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    /// <summary>
    /// The first read stores the heat-pump profile into the Filterprofil parameter itself through
    /// ??=, so every later read, including the one in Unterzeile and Kennzahlen, reuses the same
    /// profile object.
    /// </summary>
    private Katalogfilterprofil Spaltenprofil =>
        Filterprofil ??= Katalogfilterprofil.Finde(Anlagenart.Waermepumpe);

    /// <summary>
    /// Snapshot of the list as last loaded; BeiZeile, Geschuetzt, NameVergeben and the delete and
    /// duplicate paths all look names up here, so it only reflects writes after ListeNeuLaden has
    /// run.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _liste = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Loads the full record for a row id; the Daten parameter below is replaced by ZeileWaehlen
    /// and BeiNeu and is then edited in place by the field components, so it serves as the working
    /// copy of the current record.
    /// </summary>
    [Parameter] public Func<int, WaermepumpeStammDaten> Satz { get; set; } = default!;
    [Parameter] public WaermepumpeStammDaten Daten { get; set; } = new();
    /// <summary>
    /// Builds the two diagrams for a row id, with the flag selecting cooling; BilderNeuZeichnen
    /// caches the result in _bilder, which starts empty.
    /// </summary>
    [Parameter] public Func<int, bool, KennlinienBilder> Bilder { get; set; } = default!;
    private KennlinienBilder _bilder = KennlinienBilder.Leer;

    /// <summary>
    /// Die Übersicht aller Felder des Satzes, nach Bezeichner.
    /// </summary>
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>> Uebersicht { get; set; } = default!;
    /// <summary>
    /// Cached overview of the focused record, refreshed only by ZeileWaehlen; it stays empty when
    /// the Uebersicht delegate is null or returns null.
    /// </summary>
    private IReadOnlyList<Parameterwert> _uebersicht = Array.Empty<Parameterwert>();

    /// <summary>
    /// Replaced in OnInitialized by Filterstandvorgabe or the stored state for heat pumps; the
    /// list, the cooling switch and NurMitKuehlung all read the same object.
    /// </summary>
    private Katalogfilterstand _filterstand = new();

    /// <summary>
    /// Bezeichner of the focused row, empty while a new record is being entered; BeiZeile, the
    /// duplicate and delete targets and Blattname depend on it.
    /// </summary>
    private string _gewaehlt = "";
    /// <summary>
    /// Id of the focused row; it is 0 in new mode, and the guards "&gt; 0" in BilderNeuZeichnen,
    /// BeiKenndaten and DuplizierenErlaubt rely on that.
    /// </summary>
    private int _gewaehlteId;
    /// <summary>
    /// True between BeiNeu and a successful save; it makes NurLesbar false and hides the key
    /// figures and the unlock state.
    /// </summary>
    private bool _neu;
    /// <summary>
    /// Set by BeiFeldAenderung and cleared only by ZeileWaehlen, BeiNeu and BeiVerwerfen; while
    /// true, most navigation and catalogue actions stop with MeldungUngespeichert.
    /// </summary>
    private bool _geaendert;
    /// <summary>
    /// Whether the focused row has a cooling curve, as reported by HatKuehlung; only then is the
    /// heating/cooling choice rendered.
    /// </summary>
    private bool _hatKuehlung;
    private Katalogfilterzeile? _fokuszeile;
    /// <summary>
    /// Project name that blocks deleting the focused row, or null; it is looked up only for
    /// unprotected rows and feeds LoeschSperrgrund.
    /// </summary>
    private string? _gesperrtDurch;
    private ElementReference _wurzel;
    /// <summary>
    /// Active curve tab; its values must match the Reiterblatt keys "COP" and "LEISTUNG" set in
    /// BuildRenderTree.
    /// </summary>
    private string _blatt = "COP";
    /// <summary>
    /// Banner text and its level; KiSpeichern reads _meldungStufe after a save to tell success from
    /// failure, so every refusal must go through Warnen or set the level to Warnung.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    /// <summary>
    /// Backing text of the status line; write it through _status, whose setter also clears
    /// _statusFehler.
    /// </summary>
    private string _statusText = "";
    private bool _statusFehler;
    /// <summary>
    /// Free name proposed for a copy, computed in BeiDuplizieren and handed to the NamensDialog as
    /// its preset.
    /// </summary>
    private string _kopievorschlag = "";
    /// <summary>
    /// Holds the checked names, the compare mode and whether the sheet is open; ListeNeuLaden
    /// reconciles it with the current row keys.
    /// </summary>
    private readonly Zeilenauswahl _auswahl = new();
    /// <summary>
    /// Column heads and rows of the comparison, filled only by VergleichBauen and set to null
    /// whenever compare mode ends or the checked set no longer asks for it.
    /// </summary>
    private IReadOnlyList<string>? _vergleichskoepfe;
    private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;
    /// <summary>
    /// State of the delete question: the names that may be deleted and how many protected names
    /// stay, both computed in BeiLoeschen and used in LoeschfrageBeantwortet.
    /// </summary>
    private bool _loeschfrage;
    private string _loeschtext = "";
    private List<string> _loeschziele = new();
    private int _loeschBleiben;
    /// <summary>
    /// The duplicate name dialog is open while this is true; _duplizierQuelle is the name of the
    /// row to copy.
    /// </summary>
    private bool _duplizierfrage;
    private string _duplizierQuelle = "";
    private readonly Schlossumschaltung _schloss = new();
    private WaermepumpeStammFelderTexte _felderTexte = new();
    private readonly WaermepumpeR744Texte _r744Texte = new();
    /// <summary>
    /// Callbacks created once in OnInitialized, so Handlungen() and the sheet receive the same
    /// instances on every render instead of new ones.
    /// </summary>
    private EventCallback _vergleichen;
    private EventCallback _duplizieren;
    private EventCallback _schlossHandlung;
    private EventCallback _loeschen;
    private EventCallback _blattOeffnen;
    private EventCallback _blattSchliessen;
    /// <summary>
    /// Field key of the comparison row that states whether a record is delivered or the user's own;
    /// it is used only in Vergleichsfelder.
    /// </summary>
    private const string HERKUNFT = "__HERKUNFT";
    /// <summary>
    /// Registration with the KI mask, created in OnInitialized and released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Non-null while the import overlay is open, which is exactly what ImportOffen reports.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _importGaben;
    /// <summary>
    /// Names present before an import, so ImportFertig can pick out the rows the import added.
    /// </summary>
    private HashSet<string> _vorImport = new(StringComparer.Ordinal);

    /// <summary>
    /// Deletes a row by name and returns success; when null, no delete action is offered and a
    /// confirmed question does nothing.
    /// </summary>
    [Parameter] public Func<string, bool> Loeschen { get; set; } = default!;
    /// <summary>
    /// Copies the row with the given id under the new name; when null, the duplicate action is
    /// missing and OnParametersSet picks the plain lock label.
    /// </summary>
    [Parameter] public Func<int, string, KatalogSpeicherErgebnis> Duplizieren { get; set; } = default!;
    [Parameter] public Schlossweg Schloss { get; set; } = default!;
    /// <summary>
    /// Invoked with true only by Beenden, after the unsaved-changes check has passed.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    /// <summary>
    /// Bezeichner to focus on start; if it is empty or not in the list, the first row is taken.
    /// </summary>
    [Parameter] public string? Vorwahl { get; set; }
    /// <summary>
    /// Switches to new mode after the start selection, so BeiNeu can still take the refrigerant
    /// list of the record loaded first.
    /// </summary>
    [Parameter] public bool NeuBeimStart { get; set; }

    /// <summary>
    /// Die wählbaren Kältemittel eines neuen Satzes (Neu), wie beim Katalog der Kältemaschinen;
    /// ohne sie nimmt er die des zuletzt geladenen Satzes.
    /// </summary>
    [Parameter] public IReadOnlyList<KaeltemittelEintrag>? Kaeltemittelliste { get; set; }
    /// <summary>
    /// OnParametersSet writes SpalteWahl and the lock label into this object, so the list and the
    /// sheet read those texts from it.
    /// </summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>
    /// Choice lists handed both to the key-data fields and to the KI mask entries registered in
    /// OnInitialized.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Typen { get; set; } =
        new[] { "Sole-Wasser", "Wasser-Wasser", "Luft-Wasser", "Luft-Luft-Klimagerät" };
    [Parameter] public IReadOnlyList<string> Leistungsstufen { get; set; } =
        new[] { "einstufig", "zweistufig", "stetig" };
    [Parameter] public IReadOnlyList<string> Aufstellungen { get; set; } =
        new[] { "Außenaufstellung", "Innen- oder Außenaufstellung", "Innenaufstellung", "ohne Typenbeschreibung" };
    /// <summary>
    /// Year choices; the KI mask receives them as boxed int values through Baujahreintraege.
    /// </summary>
    [Parameter] public IReadOnlyList<int> Baujahre { get; set; } =
        new[] { 2025, 2024, 2023, 2022, 2021, 2020, 2019, 2018, 2017, 2016 };

    /// <summary>
    /// Also used as the name in list and import load errors and inserted into the KI refusal when
    /// no save delegate exists.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "Datenbank Wärmepumpen";
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string KopfbandText { get; set; } = "Verwaltung Daten zu Wärmepumpen und deren Kennlinien";
    [Parameter] public string LabelListe { get; set; } = "Wärmepumpen Auswahl:";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string SpalteName { get; set; } = "Name";
    [Parameter] public string GruppeStammdaten { get; set; } = "Wärmepumpe";
    [Parameter] public string LabelName { get; set; } = "Name";
    [Parameter] public string LabelHersteller { get; set; } = "Hersteller";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung";
    [Parameter] public string LabelTyp { get; set; } = "Wärmepumpentyp";
    [Parameter] public string LabelRegelung { get; set; } = "Leistungsstufen";
    [Parameter] public string LabelAufstellung { get; set; } = "Aufstellung";
    [Parameter] public string LabelBaujahr { get; set; } = "Baujahr";
    [Parameter] public string LabelNennleistung { get; set; } = "Nennleistung";
    [Parameter] public string LabelHeizstab { get; set; } = "Heizstab";
    [Parameter] public string LabelKuehlleistung { get; set; } = "Kühlleistung";
    [Parameter] public string LabelKostensatz { get; set; } = "Kostensatz";
    [Parameter] public string LabelKennlinien { get; set; } = "Kenndaten Kennlinien:";
    [Parameter] public string OptionWaerme { get; set; } = "Wärme";
    [Parameter] public string OptionKuehlung { get; set; } = "Kühlung";
    [Parameter] public string ReiterCop { get; set; } = "COP";
    [Parameter] public string ReiterLeistung { get; set; } = "Leistung";
    [Parameter] public string PlatzhalterBild { get; set; } = "Keine Kennlinien vorhanden";
    [Parameter] public string EinheitKw { get; set; } = "kW";
    [Parameter] public string HerleitungKostensatz { get; set; } = "aus der Satzvorlage; Gerätekosten werden in der Kostenverwaltung gepflegt";
    [Parameter] public string HinweisKostensatzLeer { get; set; } = "kein Kostensatz in der Kostenverwaltung";
    [Parameter] public string BtnKenndatenText { get; set; } = "Kennliniendaten...";
    [Parameter] public string TitelKenndatenText { get; set; } = "Kennliniendaten Ansicht/Bearbeiten...";
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";
    [Parameter] public string BtnNeuText { get; set; } = "Neu";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string BtnBeendenText { get; set; } = "Beenden";
    [Parameter] public string BtnDuplizierenText { get; set; } = MyResource.Resource.ADM_BTN_DUPLIZIEREN;
    [Parameter] public string BtnVerwerfenText { get; set; } = MyResource.Resource.ADM_BTN_VERWERFEN;
    [Parameter] public string MeldungUngespeichert { get; set; } = MyResource.Resource.ADM_MSG_UNGESPEICHERT;
    [Parameter] public string MeldungSpeichernGesperrt { get; set; } = MyResource.Resource.ADM_SPEICHERN_GESPERRT;
    [Parameter] public string MeldungDupliziert { get; set; } = MyResource.Resource.ADM_MSG_DUPLIZIERT;
    [Parameter] public string MeldungNameBelegt { get; set; } = MyResource.Resource.PSP_MELDUNG_NAME_EXISTIERT;
    [Parameter] public string MeldungNameFehlt { get; set; } = MyResource.Resource.PSP_MELDUNG_BEZEICHNER_UNGUELTIG;
    /// <summary>Die Ablehnung eines Zahlenfelds, dessen Text keine Zahl ist; {0} ist der Feldname.</summary>
    [Parameter] public string MeldungZahlFehlt { get; set; } = "Bitte {0} als Zahl eingeben.";
    [Parameter] public string OkText { get; set; } = MyResource.Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string FrageLoeschen { get; set; } = "Wollen Sie wirklich die Wärmepumpe löschen?";
    [Parameter] public string MeldungReadOnlySpeichern { get; set; } = "Diese Wärmepumpe ist schreibgeschützt (ReadOnly) und kann nicht gespeichert werden.";
    [Parameter] public string MeldungReadOnlyLoeschen { get; set; } = "Diese Wärmepumpe ist schreibgeschützt (ReadOnly) und kann nicht gelöscht werden.";
    [Parameter] public string MeldungReadOnlyKenndaten { get; set; } = "Diese Wärmepumpe ist schreibgeschützt (ReadOnly). Die Kennliniendaten können nur angesehen, nicht geändert werden.";
    /// <summary>
    /// {0} receives the project name from GesperrtDurch; used both for the delete lock reason and
    /// for refusals while deleting.
    /// </summary>
    [Parameter] public string MeldungProjektFormat { get; set; } = "Löschen nicht möglich! Diese Wärmepumpe ist dem Projekt {0} zugeordnet!";
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_WP.btn_Help";
    [Parameter] public string SchalterNurKuehlung { get; set; } = MyResource.Resource.WPK_CHK_NUR_KUEHLUNG;

    // -----------------------------------------------------------------
    // Aufbau
    // -----------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The markup is built by hand; each sequence number is a fixed constant so the renderer
        // can match frames between renders, and conditional blocks keep their own numbers.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog");
        // tabindex -1 lets the root take focus in OnAfterRenderAsync, so Escape reaches BeiTaste
        // without a click first.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Captures the root element for the focus call after the first render.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddAttribute(9, "title", KopfbandText);
            builder.AddContent(10, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(11);
        builder.AddComponentParameter(12, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross calls Beenden, so it goes through the same unsaved-changes check as the
        // Beenden button.
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Beenden));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Up to three banners can show at once: the action message, the list load error and the
        // record load error.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(15);
            builder.AddComponentParameter(16, "Stufe", _meldungStufe);
            builder.AddComponentParameter(17, "Text", _meldung);
            builder.CloseComponent();
        }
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

        // The frame receives the list, the selection bar and the sheet as separate fragments
        // together with the open state of the sheet from _auswahl.
        builder.OpenComponent<Katalograhmen>(24);
        builder.AddComponentParameter(25, "Dialogname", "WaermepumpeStammDialog");
        builder.AddComponentParameter(26, "BlattOffen", _auswahl.BlattOffen);
        builder.AddAttribute(27, "Liste", (RenderFragment)(liste =>
        {
            liste.OpenComponent<Katalogliste>(28);
            liste.AddComponentParameter(29, "Profil", Spaltenprofil);
            liste.AddComponentParameter(30, "Zeilen", _liste);
            liste.AddComponentParameter(31, "Filterstand", _filterstand);
            liste.AddComponentParameter(32, "Texte", Filtertexte);
            liste.AddComponentParameter(33, "Gewaehlt", _gewaehlt);
            // Row clicks go through BeiZeile, which can refuse the change and leave _gewaehlt as
            // it was.
            liste.AddComponentParameter(34, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
            // Passes the Uebersicht delegate itself rather than the cached _uebersicht.
            liste.AddComponentParameter(35, "Vergleichsparameter", Uebersicht);
            liste.AddComponentParameter(36, "ZeileIstWahl", true);
            liste.AddComponentParameter(37, "Kaestchen", true);
            liste.AddComponentParameter(38, "Gewaehlte", _auswahl.Gewaehlte);
            liste.AddComponentParameter(39, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
            // Marks the rows taken over by the last import, as set in ImportFertig through
            // Uebernommen.
            liste.AddComponentParameter(40, "Zeigeanlass", _auswahl.Uebernahmen);
            liste.AddAttribute(41, "Werkzeug", (RenderFragment)(werkzeug =>
            {
                werkzeug.OpenComponent<Schalter>(42);
                werkzeug.AddComponentParameter(43, "Bezeichnung", SchalterNurKuehlung);
                // The switch shows NurMitKuehlung, which reads the filter expression, and writes
                // back through NurMitKuehlungGesetzt.
                werkzeug.AddComponentParameter(44, "Wert", NurMitKuehlung);
                werkzeug.AddComponentParameter(45, "WertChanged", EventCallback.Factory.Create<bool>(this, NurMitKuehlungGesetzt));
                werkzeug.CloseComponent();
            }));
            liste.CloseComponent();
        }));
        builder.AddAttribute(46, "Auswahl", (RenderFragment)(auswahl =>
        {
            auswahl.OpenComponent<Auswahlleiste>(47);
            auswahl.AddComponentParameter(48, "Fokus", _gewaehlt);
            auswahl.AddComponentParameter(49, "Anzahl", _auswahl.Anzahl);
            auswahl.AddComponentParameter(50, "Handlungen", Handlungen());
            auswahl.AddComponentParameter(51, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
            auswahl.AddComponentParameter(52, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
            // BlattOeffnenWeg gives a default callback while the sheet is already open.
            auswahl.AddComponentParameter(53, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
            auswahl.CloseComponent();
        }));
        builder.AddAttribute(54, "Blatt", (RenderFragment)(blatt =>
        {
            blatt.OpenComponent<Stammblatt>(55);
            blatt.AddComponentParameter(56, "Name", Blattname);
            blatt.AddComponentParameter(57, "Unterzeile", Unterzeile);
            blatt.AddComponentParameter(58, "Auslieferung", NurLesbar);
            blatt.AddComponentParameter(59, "SchlossText", Filtertexte.Schloss);
            // Unlock state is shown only for an existing row; in new mode it is false regardless
            // of _schloss.
            blatt.AddComponentParameter(60, "Entsperrt", !_neu && _schloss.Entsperrt(_fokuszeile));
            blatt.AddComponentParameter(61, "Kennzahlen", Kennzahlen);
            blatt.AddComponentParameter(62, "Hinweis", Aenderungshinweis);
            blatt.AddComponentParameter(63, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
            // Compare heads and rows go to the sheet only in compare mode, so stale values kept in
            // the fields are never shown.
            blatt.AddComponentParameter(64, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
            blatt.AddComponentParameter(65, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
            blatt.AddComponentParameter(66, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
            blatt.AddComponentParameter(67, "Lesemodus", NurLesbar);
            // In read mode the key data are passed as a computed value list; in edit mode null is
            // passed and the Kenndaten fragment below supplies the editable fields.
            blatt.AddComponentParameter(68, "KenndatenWerte", NurLesbar ? WaermepumpeStammFelder.Kenndatenwerte(Daten, _felderTexte) : null);
            blatt.AddComponentParameter(69, "Kosten", KostenInhalt);
            blatt.AddAttribute(70, "Gruppen", (RenderFragment)(gruppen =>
            {
                gruppen.OpenComponent<Stammblattgruppe>(71);
                gruppen.AddComponentParameter(72, "Titel", TextKennlinie);
                gruppen.AddAttribute(73, "Kopf", (RenderFragment)(kopf =>
                {
                    kopf.OpenElement(74, "button");
                    kopf.AddAttribute(75, "type", "button");
                    kopf.AddAttribute(76, "class", "epos-textknopf");
                    kopf.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKenndaten));
                    kopf.AddContent(78, BtnKenndatenText);
                    kopf.CloseElement();
                }));
                gruppen.AddAttribute(79, "KindInhalt", (RenderFragment)(kennlinie =>
                {
                    // The heating/cooling choice appears only for rows with a cooling curve;
                    // option 1 stands for cooling and is mapped back by BetriebsartWaehlen.
                    if (_hatKuehlung)
                    {
                        kennlinie.OpenComponent<Optionsgruppe>(80);
                        kennlinie.AddComponentParameter(81, "Eintraege",
                            (IReadOnlyList<(int, string)>)new (int, string)[] { (0, OptionWaerme), (1, OptionKuehlung) });
                        kennlinie.AddComponentParameter(82, "Auswahl", (int?)(_kuehlung ? 1 : 0));
                        kennlinie.AddComponentParameter(83, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BetriebsartWaehlen));
                        kennlinie.CloseComponent();
                    }
                    kennlinie.OpenComponent<Reiter>(84);
                    kennlinie.AddComponentParameter(85, "Bezeichnung", LabelKennlinien);
                    kennlinie.AddComponentParameter(86, "Aktiv", _blatt);
                    // A tab change writes _blatt directly, with no further handling.
                    kennlinie.AddComponentParameter(87, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => _blatt = wert));
                    kennlinie.AddAttribute(88, "KindInhalt", (RenderFragment)(reiter =>
                    {
                        reiter.OpenComponent<Reiterblatt>(89);
                        reiter.AddComponentParameter(90, "Schluessel", "COP");
                        reiter.AddComponentParameter(91, "Titel", ReiterCop);
                        reiter.AddAttribute(92, "KindInhalt", (RenderFragment)(bild =>
                        {
                            bild.OpenComponent<DiagrammSvg>(93);
                            bild.AddComponentParameter(94, "Modell", _bilder.Cop);
                            bild.AddComponentParameter(95, "Kennung", "wp-kennlinie-cop");
                            bild.AddComponentParameter(96, "Bezeichnung", ReiterCop);
                            bild.AddComponentParameter(97, "PlatzhalterText", PlatzhalterBild);
                            // Farbwahl, FarbeUebernehmen and FarbeVerwerfen come from the base
                            // class Farbwahlwirt; both diagrams share the same handlers.
                            bild.AddComponentParameter(98, "FarbwahlErlaubt", Farbwahl);
                            bild.AddComponentParameter(99, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                            bild.AddComponentParameter(100, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                            bild.CloseComponent();
                        }));
                        reiter.CloseComponent();
                        reiter.AddMarkupContent(101, "\r\n                                    ");
                        reiter.OpenComponent<Reiterblatt>(102);
                        reiter.AddComponentParameter(103, "Schluessel", "LEISTUNG");
                        reiter.AddComponentParameter(104, "Titel", ReiterLeistung);
                        reiter.AddAttribute(105, "KindInhalt", (RenderFragment)(bild =>
                        {
                            bild.OpenComponent<DiagrammSvg>(106);
                            bild.AddComponentParameter(107, "Modell", _bilder.Leistung);
                            bild.AddComponentParameter(108, "Kennung", "wp-kennlinie-leistung");
                            bild.AddComponentParameter(109, "Bezeichnung", ReiterLeistung);
                            bild.AddComponentParameter(110, "PlatzhalterText", PlatzhalterBild);
                            bild.AddComponentParameter(111, "FarbwahlErlaubt", Farbwahl);
                            bild.AddComponentParameter(112, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                            bild.AddComponentParameter(113, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                            bild.CloseComponent();
                        }));
                        reiter.CloseComponent();
                    }));
                    kennlinie.CloseComponent();
                }));
                gruppen.CloseComponent();
                gruppen.AddMarkupContent(114, "\r\n                    ");
                gruppen.OpenComponent<Stammblattgruppe>(115);
                gruppen.AddComponentParameter(116, "Titel", _felderTexte.GruppeGeraetegrenzen);
                gruppen.AddComponentParameter(117, "Lesemodus", NurLesbar);
                // In read mode the device limits are given as a value list; in edit mode null, and
                // the fields component below edits Daten.
                gruppen.AddComponentParameter(118, "Werte", NurLesbar
                    ? WaermepumpeGeraetegrenzenFelder.Grenzwerte(Daten, _felderTexte, KreisprozessWirksam, _r744Texte)
                    : null);
                gruppen.AddAttribute(119, "KindInhalt", (RenderFragment)(grenzen =>
                {
                    grenzen.OpenComponent<WaermepumpeGeraetegrenzenFelder>(120);
                    grenzen.AddComponentParameter(121, "Daten", Daten);
                    grenzen.AddComponentParameter(122, "Texte", _felderTexte);
                    grenzen.AddComponentParameter(123, "KreisprozessWirksam", KreisprozessWirksam);
                    grenzen.AddComponentParameter(124, "R744Texte", _r744Texte);
                    grenzen.AddComponentParameter(125, "Aktiv", !NurLesbar);
                    grenzen.AddComponentParameter(126, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
                    grenzen.CloseComponent();
                }));
                gruppen.CloseComponent();
                // The R744 group is rendered only when WaermepumpeR744Gruppe.Sichtbar accepts
                // Daten and R744Gaben.
                if (WaermepumpeR744Gruppe.Sichtbar(Daten, R744Gaben))
                {
                    gruppen.OpenComponent<Stammblattgruppe>(127);
                    gruppen.AddComponentParameter(128, "Titel", _r744Texte.Gruppe);
                    gruppen.AddComponentParameter(129, "Lesemodus", NurLesbar);
                    gruppen.AddComponentParameter(130, "Werte", NurLesbar ? WaermepumpeR744Gruppe.Werte(Daten.R744, _r744Texte) : null);
                    gruppen.AddAttribute(131, "KindInhalt", (RenderFragment)(r744 =>
                    {
                        r744.OpenComponent<WaermepumpeR744Gruppe>(132);
                        r744.AddComponentParameter(133, "Wirt", Daten);
                        r744.AddComponentParameter(134, "Gaben", R744Gaben);
                        r744.AddComponentParameter(135, "Texte", _r744Texte);
                        r744.AddComponentParameter(136, "Bearbeitbar", !NurLesbar);
                        r744.AddComponentParameter(137, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
                        // A change to the R744 catalogue reloads the list through BeiR744Katalog.
                        r744.AddComponentParameter(138, "KatalogGeaendert", EventCallback.Factory.Create(this, BeiR744Katalog));
                        r744.CloseComponent();
                    }));
                    gruppen.CloseComponent();
                }
            }));
            blatt.AddAttribute(139, "Kenndaten", (RenderFragment)(kenndaten =>
            {
                kenndaten.OpenComponent<WaermepumpeStammFelder>(140);
                kenndaten.AddComponentParameter(141, "Daten", Daten);
                kenndaten.AddComponentParameter(142, "Texte", _felderTexte);
                // The cost rate is left out of the key-data fields because KostenInhalt shows it
                // as its own block.
                kenndaten.AddComponentParameter(143, "MitKostensatz", false);
                kenndaten.AddComponentParameter(144, "Typen", Typen);
                kenndaten.AddComponentParameter(145, "Leistungsstufen", Leistungsstufen);
                kenndaten.AddComponentParameter(146, "Aufstellungen", Aufstellungen);
                kenndaten.AddComponentParameter(147, "Baujahre", Baujahre);
                kenndaten.AddComponentParameter(148, "Aktiv", !NurLesbar);
                kenndaten.AddComponentParameter(149, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
                // The fields component reports for each number field whether its text fails to
                // parse; _fehlfelder collects the failing names and BeiSpeichern refuses while any
                // remain.
                kenndaten.AddComponentParameter(150, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool Fehlerhaft)>(this, z =>
                {
                    if (z.Fehlerhaft) _fehlfelder.Add(z.Feld); else _fehlfelder.Remove(z.Feld);
                }));
                kenndaten.CloseComponent();
            }));
            blatt.AddAttribute(150, "AlleDaten", (RenderFragment)(alle =>
            {
                // The full-data overview is rendered only when an Uebersicht delegate is given.
                if (Uebersicht != null)
                {
                    alle.OpenComponent<Parameteruebersicht>(151);
                    alle.AddComponentParameter(152, "Zeilen", _uebersicht);
                    alle.AddComponentParameter(153, "Beschriftung", MyResource.Resource.ADM_SB_ALLE_DATEN);
                    alle.CloseComponent();
                }
            }));
            blatt.AddAttribute(154, "Nachsatz", (RenderFragment)(nachsatz =>
            {
                nachsatz.OpenElement(155, "div");
                nachsatz.AddAttribute(156, "class", "epos-berechnungshilfe");
                nachsatz.OpenComponent<InfoKnopf>(157);
                nachsatz.AddComponentParameter(158, "Schluessel", "Form_WP_Stamm.Grundlagen");
                nachsatz.AddComponentParameter(159, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
                nachsatz.AddComponentParameter(160, "MitAssistent", false);
                nachsatz.CloseComponent();
                nachsatz.AddMarkupContent(161, "\r\n                        ");
                nachsatz.OpenComponent<InfoKnopf>(162);
                nachsatz.AddComponentParameter(163, "Schluessel", "Form_WP_Stamm.Berechnung");
                nachsatz.AddComponentParameter(164, "StandardKurztext", "Berechnung: Wärmepumpe");
                nachsatz.AddComponentParameter(165, "MitAssistent", false);
                nachsatz.CloseComponent();
                nachsatz.CloseElement();
            }));
            blatt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(166, "\r\n\r\n    ");

        builder.OpenElement(167, "div");
        builder.AddAttribute(168, "class", "epos-leiste");
        // The read-only save button keeps its click handler and uses aria-disabled rather than
        // disabled, so a click still reaches BeiSpeichern, which shows MeldungSpeichernGesperrt as
        // a warning and in the status line.
        if (NurLesbar)
        {
            builder.OpenElement(169, "button");
            builder.AddAttribute(170, "type", "button");
            builder.AddAttribute(171, "class", "epos-knopf");
            builder.AddAttribute(172, "aria-disabled", "true");
            builder.AddAttribute(173, "title", MeldungSpeichernGesperrt);
            builder.AddAttribute(174, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
            builder.AddContent(175, BtnSpeichernText);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(176, "button");
            builder.AddAttribute(177, "type", "button");
            builder.AddAttribute(178, "class", "epos-knopf");
            builder.AddAttribute(179, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
            builder.AddContent(180, BtnSpeichernText);
            builder.CloseElement();
        }
        builder.OpenElement(181, "button");
        builder.AddAttribute(182, "type", "button");
        builder.AddAttribute(183, "class", "epos-knopf");
        // Discard stays disabled until a field change has set _geaendert.
        builder.AddAttribute(184, "disabled", !_geaendert);
        builder.AddAttribute(185, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
        builder.AddContent(186, BtnVerwerfenText);
        builder.CloseElement();
        builder.AddMarkupContent(187, "\r\n        ");
        builder.OpenElement(188, "span");
        // The error modifier follows _statusFehler, which only SpeichernAbgelehnt sets.
        builder.AddAttribute(189, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
        builder.AddAttribute(190, "role", "status");
        builder.AddContent(191, _status);
        builder.CloseElement();
        builder.AddMarkupContent(192, "\r\n        ");
        builder.OpenElement(193, "button");
        builder.AddAttribute(194, "type", "button");
        builder.AddAttribute(195, "class", "epos-knopf");
        builder.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
        builder.AddContent(197, BtnNeuText);
        builder.CloseElement();
        // The import button exists only when an ImportGaben delegate is supplied.
        if (ImportGaben != null)
        {
            builder.OpenElement(198, "button");
            builder.AddAttribute(199, "type", "button");
            builder.AddAttribute(200, "class", "epos-knopf epos-importknopf");
            builder.AddAttribute(201, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
            builder.AddContent(202, BtnImportText);
            builder.CloseElement();
        }
        builder.OpenElement(203, "button");
        builder.AddAttribute(204, "type", "button");
        builder.AddAttribute(205, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(206, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Beenden));
        builder.AddContent(207, BtnBeendenText);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(208, "\r\n\r\n    ");

        // The import overlay is always rendered; _importGaben being null keeps it closed.
        builder.OpenComponent<ImportUeberlagerung>(209);
        builder.AddComponentParameter(210, "KatalogGaben", _importGaben);
        builder.AddComponentParameter(211, "Geschlossen", EventCallback.Factory.Create<bool>(this, ImportFertig));
        builder.CloseComponent();
        builder.AddMarkupContent(212, "\r\n\r\n    ");

        builder.OpenComponent<Ueberlagerung>(213);
        // The curve editor is open while _kennlinien holds a working list; closing the overlay
        // drops that list without writing anything.
        builder.AddComponentParameter(214, "Offen", _kennlinien != null);
        builder.AddComponentParameter(215, "Titel", TitelKenndatenText);
        builder.AddComponentParameter(216, "Geschlossen", EventCallback.Factory.Create(this, () => _kennlinien = null));
        builder.AddAttribute(217, "KindInhalt", (RenderFragment)(editor =>
        {
            if (_kennlinien != null)
            {
                editor.OpenComponent<KennlinienEditorDialog>(218);
                editor.AddComponentParameter(219, "Zeilen", _kennlinien);
                editor.AddComponentParameter(220, "IdWp", Daten.Id);
                editor.AddComponentParameter(221, "NurLesen", Daten.NurLesen);
                editor.AddComponentParameter(222, "TitelText", "");
                // Confirming or cancelling the editor goes through KenndatenFertig, which does the
                // write-back.
                editor.AddComponentParameter(223, "Geschlossen", EventCallback.Factory.Create<IReadOnlyList<KennlinienZeile>>(this, KenndatenFertig));
                // Die Kühlkennlinie führt EER und Kälteleistung in den Spalten von COP und Wärmeleistung.
                if (_kuehlung)
                    foreach (var (folge, name, text) in KuehlSpalten) editor.AddComponentParameter(224 + folge, name, text);
                editor.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(224, "\r\n\r\n    ");

        builder.OpenComponent<Rueckfrage>(225);
        // Text and open state of the delete question come from BeiLoeschen; the answer goes to
        // LoeschfrageBeantwortet.
        builder.AddComponentParameter(226, "Offen", _loeschfrage);
        builder.AddComponentParameter(227, "Frage", _loeschtext);
        builder.AddComponentParameter(228, "TitelText", BtnLoeschenText);
        builder.AddComponentParameter(229, "JaText", JaText);
        builder.AddComponentParameter(230, "NeinText", NeinText);
        builder.AddComponentParameter(231, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
        builder.CloseComponent();
        builder.AddMarkupContent(232, "\r\n\r\n    ");

        builder.OpenComponent<Rueckfrage>(233);
        builder.AddComponentParameter(234, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(235, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(236, "Frage", _schloss.Frage);
        // The lock question starts on No; its text and answer handling live in _schloss.
        builder.AddComponentParameter(237, "VorgabeNein", true);
        builder.AddComponentParameter(238, "JaText", JaText);
        builder.AddComponentParameter(239, "NeinText", NeinText);
        builder.AddComponentParameter(240, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
        builder.CloseComponent();
        builder.AddMarkupContent(241, "\r\n\r\n    ");

        builder.OpenComponent<Ueberlagerung>(242);
        builder.AddComponentParameter(243, "Offen", _duplizierfrage);
        builder.AddComponentParameter(244, "Titel", BtnDuplizierenText);
        builder.AddComponentParameter(245, "Geschlossen", EventCallback.Factory.Create(this, () => _duplizierfrage = false));
        builder.AddAttribute(246, "KindInhalt", (RenderFragment)(namen =>
        {
            if (_duplizierfrage)
            {
                namen.OpenComponent<NamensDialog>(247);
                namen.AddComponentParameter(248, "TitelText", "");
                namen.AddComponentParameter(249, "FrageText", LabelName);
                namen.AddComponentParameter(250, "Vorbelegung", _kopievorschlag);
                namen.AddComponentParameter(251, "MeldungLeer", MeldungNameFehlt);
                // NameBelegt is the dialog's check: it returns MeldungNameBelegt for a name
                // already in _liste and null otherwise.
                namen.AddComponentParameter(252, "Pruefung", new Func<string, string?>(NameBelegt));
                namen.AddComponentParameter(253, "OkText", OkText);
                namen.AddComponentParameter(254, "AbbrechenText", AbbrechenText);
                namen.AddComponentParameter(255, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
                namen.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    // -----------------------------------------------------------------
    // Zustand nach außen
    // -----------------------------------------------------------------

    public bool NurMitKuehlung => _filterstand.Ausdruck("KUEHLLEISTUNG") == ">0";

    /// <summary>
    /// Writes the expression "&gt;0" for the KUEHLLEISTUNG column or clears it; NurMitKuehlung
    /// reads it back by exact text, so the switch shows on only for that exact expression.
    /// </summary>
    private void NurMitKuehlungGesetzt(bool wert)
    {
        _filterstand.Setzen("KUEHLLEISTUNG", wert ? ">0" : "");
    }

    /// <summary>
    /// Every assignment resets the error flag, so a caller that wants the error style must set
    /// _statusFehler after setting the text, as SpeichernAbgelehnt does.
    /// </summary>
    private string _status
    {
        get => _statusText;
        set
        {
            _statusText = value;
            _statusFehler = false;
        }
    }

    /// <summary>
    /// Read-only views of internal state for code outside the component.
    /// </summary>
    public int GewaehlteId => _gewaehlteId;
    public string Status => _status;
    public bool Duplizierfrage => _duplizierfrage;
    public bool Schlossfrage => _schloss.FrageOffen;
    /// <summary>
    /// A new record is never treated as read-only, even when Daten still carries NurLesen.
    /// </summary>
    private bool NurLesbar => !_neu && Daten.NurLesen;
    /// <summary>
    /// Duplicating needs an existing row with a positive id and a Duplizieren delegate.
    /// </summary>
    private bool DuplizierenErlaubt => !_neu && _gewaehlteId > 0 && Duplizieren != null;
    public bool KennlinieneditorOffen => _kennlinien != null;
    public IReadOnlyList<string> Kaestchen => _auswahl.Gewaehlte;
    public bool Geaendert => _geaendert;
    /// <summary>
    /// True only when compare mode is on and rows have been built.
    /// </summary>
    public bool Vergleicht => _auswahl.Vergleich && _vergleichszeilen != null;
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();
    public string Meldung => _meldung;

    private static string TextKennlinie => MyResource.Resource.ADM_SB_KENNLINIE;

    /// <summary>
    /// Example: an existing row shows its Bezeichner; in new mode it shows the typed name, or
    /// BtnNeuText while the name is still empty.
    /// </summary>
    private string Blattname =>
        !_neu ? _gewaehlt : Daten.Name.Length > 0 ? Daten.Name : BtnNeuText;

    /// <summary>
    /// In new mode no row is passed, so only the origin text remains; the origin is the delivered
    /// text for read-only records and the own-record text otherwise.
    /// </summary>
    private string Unterzeile =>
        Stammblattkopf.Unterzeile(Spaltenprofil, _neu ? null : _fokuszeile,
            NurLesbar ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ);

    /// <summary>
    /// No key figures in new mode because there is no focused row to take them from.
    /// </summary>
    private IReadOnlyList<Stammblattkennzahl> Kennzahlen =>
        _neu ? Array.Empty<Stammblattkennzahl>() : Stammblattkopf.Kennzahlen(Spaltenprofil, _fokuszeile, 3);

    private string Aenderungshinweis => _geaendert ? MyResource.Resource.ADM_SB_GEAENDERT_OFFEN : "";

    /// <summary>
    /// While the sheet is open a default callback is passed, so the selection bar has nothing to
    /// open.
    /// </summary>
    private EventCallback BlattOeffnenWeg => _auswahl.BlattOffen ? default : _blattOeffnen;

    /// <summary>
    /// Builds the actions anew on each render: compare needs at least 2 checked rows, duplicate at
    /// most 1 and only with a delegate, lock only when _schloss offers an action, and delete only
    /// with a delegate, carrying LoeschSperrgrund.
    /// </summary>
    private IReadOnlyList<Auswahlhandlung> Handlungen()
    {
        var handlungen = new List<Auswahlhandlung>(3)
        {
            new(Filtertexte.Vergleichen, _vergleichen)
            {
                Mindestens = 2,
                ZahlGrund = MyResource.Resource.ADM_AW_VERGLEICHEN_GRUND,
                Gedrueckt = _auswahl.Vergleich,
            },
        };
        if (Duplizieren != null)
            handlungen.Add(new Auswahlhandlung(BtnDuplizierenText, _duplizieren)
            {
                Hoechstens = 1,
                ZahlGrund = MyResource.Resource.ADM_AW_DUPLIZIEREN_GRUND,
            });
        if (_schloss.Handlung(Schloss, _schlossHandlung, SchlossZiele, false) is { } schloss)
            handlungen.Add(schloss);
        if (Loeschen != null)
            handlungen.Add(new Auswahlhandlung(BtnLoeschenText, _loeschen) { Sperrgrund = LoeschSperrgrund });
        return handlungen;
    }

    private string LoeschSperrgrund
    {
        get
        {
            // The targets are the checked names, or the focused one as computed by _auswahl.Ziele.
            var ziele = _auswahl.Ziele(_gewaehlt);
            // Example: two checked names that are both protected give the lock message; with
            // nothing checked, an unprotected focused row used by a project gives the project
            // message; any other case gives "" and projects are checked per name when the delete
            // runs.
            if (ziele.Count == 0) return "";
            if (ziele.All(Geschuetzt)) return MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT;
            if (_auswahl.Anzahl == 0 && _gesperrtDurch != null)
                return string.Format(MeldungProjektFormat, _gesperrtDurch);
            return "";
        }
    }

    // -----------------------------------------------------------------
    // Zeilenwahl
    // -----------------------------------------------------------------

    /// <summary>
    /// Wahl einer Zeile in der Liste; ungespeicherte Änderungen halten sie auf.
    /// </summary>
    private void BeiZeile(string bezeichner)
    {
        // Clicking the focused row again does nothing, except in new mode, where it leaves new
        // mode by loading the row.
        if (bezeichner == _gewaehlt && !_neu) return;
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }
        // A name not found in _liste leaves the selection unchanged.
        var z = _liste.FirstOrDefault(z => z.Bezeichner == bezeichner);
        if (z != null) ZeileWaehlen(z);
    }

    /// <summary>
    /// Eine Zeile wird angezeigt: Satz, Übersicht, Kühlung und Bilder dazu.
    /// </summary>
    private void ZeileWaehlen(Katalogfilterzeile zeile)
    {
        // Resets the state in a fixed order before loading, so banners, status and change flags
        // from the previous row never carry over.
        _gewaehlteId = zeile.Id;
        _gewaehlt = zeile.Bezeichner;
        _fokuszeile = zeile;
        _neu = false;
        _geaendert = false;
        _meldung = "";
        _status = "";
        // Protected rows skip the project lookup; their delete lock comes from the protected state
        // instead.
        _gesperrtDurch = zeile.Geschuetzt ? null : GesperrtDurch?.Invoke(zeile.Bezeichner);
        // If loading fails, Daten keeps its previous record and _satzFehler receives the error
        // text that a banner shows.
        var daten = Katalogladung.Satz(() => Satz?.Invoke(zeile.Id), zeile.Bezeichner, out _satzFehler);
        if (daten != null) Daten = daten;
        // The overview loader may add to _satzFehler through ref; a null result becomes an empty
        // list.
        _uebersicht = Katalogladung.SatzDazu(() => Uebersicht?.Invoke(zeile.Bezeichner), zeile.Bezeichner, ref _satzFehler)
            ?? Array.Empty<Parameterwert>();
        // A missing HatKuehlung delegate counts as no cooling, and every newly chosen row starts
        // in heating mode.
        _hatKuehlung = HatKuehlung?.Invoke(zeile.Id) ?? false;
        _kuehlung = false;
        BilderNeuZeichnen();
    }

    // -----------------------------------------------------------------
    // Kennlinienbilder und Betriebsartwahl (über dem Kennlinienblatt)
    // -----------------------------------------------------------------

    [Parameter] public Func<int, bool> HatKuehlung { get; set; } = default!;

    /// <summary>
    /// Die Zeilen des Kennlinienblatts der Wärmepumpe mit der angegebenen Id, Heizen oder Kühlen
    /// (<c>true</c>) nach der Betriebsartwahl.
    /// </summary>
    [Parameter] public Func<int, bool, IReadOnlyList<KennlinienZeile>> Kennlinien { get; set; } = default!;

    /// <summary>
    /// Schreibt die Datenzeilen des Kennlinienblatts zurück, Heizen oder Kühlen (<c>true</c>) —
    /// gibt <c>true</c> auf Erfolg.
    /// </summary>
    [Parameter] public Func<int, bool, IReadOnlyList<KennlinienZeile>, bool> KennlinienAbgleichen { get; set; } = default!;

    /// <summary>
    /// Gewählt ist die Kühlung; die Bilder hängen daran.
    /// </summary>
    private bool _kuehlung;

    /// <summary>
    /// Only option 1 selects cooling; 0 and null both select heating, and the diagrams are rebuilt
    /// for that mode.
    /// </summary>
    private void BetriebsartWaehlen(int? auswahl)
    {
        _kuehlung = auswahl == 1;
        BilderNeuZeichnen();
    }

    private void BilderNeuZeichnen()
    {
        // Without a Bilder delegate or a positive id, both diagrams fall back to
        // KennlinienBilder.Leer.
        _bilder = Bilder != null && _gewaehlteId > 0 ? Bilder(_gewaehlteId, _kuehlung) : KennlinienBilder.Leer;
    }

    // -----------------------------------------------------------------
    // Speichern und Wechsel
    // -----------------------------------------------------------------

    [Parameter] public Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis> Speichern { get; set; } = default!;
    [Parameter] public Func<string, string?> GesperrtDurch { get; set; } = default!;

    /// <summary>Die Zahlenfelder der Kenndaten, deren Text keine gültige Zahl ist.</summary>
    private readonly HashSet<string> _fehlfelder = new(StringComparer.Ordinal);

    /// <summary>
    /// Shows the reason both as a warning banner and as the status line; _statusFehler is set after
    /// _status because the setter clears it.
    /// </summary>
    private void SpeichernAbgelehnt(string grund)
    {
        Warnen(grund);
        _status = grund ?? "";
        _statusFehler = true;
    }

    /// <summary>
    /// Clearing the status keeps an earlier save message from standing next to new, unsaved edits.
    /// </summary>
    private void BeiFeldAenderung()
    {
        _geaendert = true;
        _status = "";
    }

    /// <summary>
    /// _geaendert is cleared first because BeiNeu refuses while it is set. A new record falls back
    /// to the first row, and an empty list starts a fresh new record.
    /// </summary>
    private void BeiVerwerfen()
    {
        if (!_geaendert) return;
        _geaendert = false;
        _meldung = "";
        var z = _neu ? null : _liste.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        if (z == null && _liste.Count > 0) z = _liste[0];
        if (z != null) ZeileWaehlen(z);
        else BeiNeu();
    }

    /// <summary>
    /// Checks run in order: no delegate means nothing happens, then read-only, then unparsable
    /// number fields, and only then the write.
    /// </summary>
    private void BeiSpeichern()
    {
        if (Speichern == null) return;
        if (NurLesbar)
        {
            SpeichernAbgelehnt(MeldungSpeichernGesperrt);
            return;
        }
        // A number field holding text that is no number keeps its last value; saving would write that value.
        if (_fehlfelder.Count > 0)
        {
            // Only the first failing field is named; the rest stay in _fehlfelder until their text
            // parses.
            SpeichernAbgelehnt(string.Format(System.Globalization.CultureInfo.CurrentCulture, MeldungZahlFehlt, _fehlfelder.First()));
            return;
        }
        // If writing fails, the fallback builds a failed result with the reason and the current
        // name, so later steps always receive a result.
        var ergebnis = Katalogladung.Schreiben(() => Speichern(Daten, _neu), _gewaehlt,
            grund => new KatalogSpeicherErgebnis(false, grund, _gewaehlt));
        if (!ergebnis.Ok)
        {
            SpeichernAbgelehnt(ergebnis.Meldung);
            return;
        }
        // _neu is cleared before the reload, and the saved row is reselected by the name the save
        // returned, which for a new record is the typed name rather than _gewaehlt.
        _neu = false;
        ListeNeuLaden();
        if (_liste.FirstOrDefault(z => z.Bezeichner == ergebnis.Name) is { } gespeichert) ZeileWaehlen(gespeichert);
        // ZeileWaehlen clears banner and status, so both are set again afterwards; level Hinweis
        // is what tells KiSpeichern the save succeeded.
        _meldung = "";
        _meldungStufe = WarnStufe.Hinweis;
        _status = ergebnis.Meldung;
    }

    /// <summary>
    /// Closing with unsaved changes only warns; otherwise Geschlossen gets true.
    /// </summary>
    private Task Beenden()
    {
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return Task.CompletedTask;
        }
        return Geschlossen.InvokeAsync(true);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while the editor, a question, the duplicate dialog or the import is
        // open; otherwise it first closes the sheet and only a second press ends the dialog.
        if (e.Key != "Escape" || _kennlinien != null || _loeschfrage || _duplizierfrage
            || _schloss.FrageOffen || ImportOffen)
            return Task.CompletedTask;
        if (_auswahl.BlattOffen)
        {
            _auswahl.BlattOffen = false;
            return Task.CompletedTask;
        }
        return Beenden();
    }

    // -----------------------------------------------------------------
    // Auswahl und Vergleich
    // -----------------------------------------------------------------

    /// <summary>
    /// Vergleich der <b>gewählten</b> Zeilen: je Kästchen wird der Satz am
    /// Bezeichner geladen und zu Vergleichsfeldern gemacht.
    /// </summary>
    private void VergleichBauen()
    {
        // The comparison columns follow the checked names in their order; each column is the
        // record loaded by Satz for that name.
        var namen = _auswahl.Gewaehlte;
        _vergleichskoepfe = namen;
        var koepfe = new List<IReadOnlyList<Vergleichsfeld>>(namen.Count);
        foreach (var name in namen)
        {
            var z = _liste.FirstOrDefault(z => z.Bezeichner == name);
            // An unknown name or a failed load gives a null record, which Vergleichsfelder turns
            // into an empty one so all columns keep the same rows.
            var satz = z == null ? null : Katalogladung.SatzDazu(
                () => Satz?.Invoke(z.Id), z.Bezeichner, ref _satzFehler);
            koepfe.Add(Vergleichsfelder(satz, z?.Geschuetzt == true));
        }
        // Vergleichsbau.AusFeldern turns the per-record field lists into the comparison rows.
        _vergleichszeilen = Vergleichsbau.AusFeldern(koepfe);
    }

    /// <summary>
    /// Numbers use the current culture, and null values become empty cells, while Kuehlleistung is
    /// not nullable and shows 0 when unset. Example: with EinheitKw "kW" the label reads
    /// "Nennleistung [kW]"; the cost unit is appended only when KostensatzEinheit is set.
    /// </summary>
    private IReadOnlyList<Vergleichsfeld> Vergleichsfelder(WaermepumpeStammDaten? d, bool geschuetzt)
    {
        d ??= new WaermepumpeStammDaten();
        var e = $" [{EinheitKw}]";
        return
        [
            new("FIRMA", LabelHersteller, d.Firma),
            new("BESCHREIBUNG", LabelBeschreibung, d.Beschreibung),
            new("TYP", LabelTyp, d.Typ),
            new("REGELUNG", LabelRegelung, d.Regelung),
            new("AUFSTELLUNG", LabelAufstellung, d.Aufstellung),
            new("BAUJAHR", LabelBaujahr, d.Baujahr?.ToString(CultureInfo.CurrentCulture) ?? ""),
            new("NENNLEISTUNG", LabelNennleistung + e, d.Nennleistung?.ToString(CultureInfo.CurrentCulture) ?? ""),
            new("HEIZSTAB", LabelHeizstab + e, d.Heizstab?.ToString(CultureInfo.CurrentCulture) ?? ""),
            new("KUEHLLEISTUNG", LabelKuehlleistung + e, d.Kuehlleistung.ToString(CultureInfo.CurrentCulture)),
            new("KOSTENSATZ",
                LabelKostensatz + (string.IsNullOrEmpty(d.KostensatzEinheit) ? "" : $" [{d.KostensatzEinheit}]"),
                d.Kostensatz ?? ""),
            // Die Herkunft als eigene, ganz gewöhnliche Zeile.
            new(HERKUNFT, MyResource.Resource.ADM_VG_HERKUNFT,
                geschuetzt ? MyResource.Resource.ADM_SB_AUSLIEFERUNG : MyResource.Resource.ADM_SB_EIGENER_SATZ),
        ];
    }

    /// <summary>
    /// Die Kostenwerte als Block auf dem Stammblatt, mit Herleitung und dem
    /// Hinweis, wenn kein Kostensatz gepflegt ist.
    /// </summary>
    private RenderFragment KostenInhalt => kosten =>
    {
        // The cost block uses its own sequence numbers inside this fragment; the empty-rate hint
        // line appears only when Kostensatz is null or empty.
        kosten.OpenElement(256, "div");
        kosten.AddAttribute(257, "class", "epos-wp-kosten");
        kosten.OpenComponent<Stammblattwerte>(258);
        kosten.AddComponentParameter(259, "Werte", WaermepumpeStammFelder.Kostenwerte(Daten, _felderTexte));
        kosten.CloseComponent();
        kosten.AddMarkupContent(260, "\r\n        ");
        kosten.OpenComponent<Herleitungszeile>(261);
        kosten.AddComponentParameter(262, "Text", _felderTexte.HerleitungKostensatz);
        kosten.CloseComponent();
        if (string.IsNullOrEmpty(Daten.Kostensatz))
        {
            kosten.OpenComponent<Herleitungszeile>(263);
            kosten.AddComponentParameter(264, "Text", _felderTexte.HinweisKostensatzLeer);
            kosten.CloseComponent();
        }
        kosten.CloseElement();
    };

    /// <summary>
    /// Copies the label parameters into the shared text objects each time parameters are set, so
    /// the fields, read-mode lists and comparison use the current texts; the lock label depends on
    /// whether duplicating is offered.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Die Texte in die Felder tragen.
        Filtertexte.SpalteWahl = SpalteWahl;
        Filtertexte.Schloss = Duplizieren != null ? MyResource.Resource.ADM_SCHLOSS_DUPLIZIEREN : MyResource.Resource.ADM_SCHLOSS;
        _felderTexte.LabelName = LabelName;
        _felderTexte.LabelHersteller = LabelHersteller;
        _felderTexte.LabelBeschreibung = LabelBeschreibung;
        _felderTexte.LabelTyp = LabelTyp;
        _felderTexte.LabelRegelung = LabelRegelung;
        _felderTexte.LabelAufstellung = LabelAufstellung;
        _felderTexte.LabelBaujahr = LabelBaujahr;
        _felderTexte.LabelNennleistung = LabelNennleistung;
        _felderTexte.LabelHeizstab = LabelHeizstab;
        _felderTexte.LabelKuehlleistung = LabelKuehlleistung;
        _felderTexte.LabelKostensatz = LabelKostensatz;
        _felderTexte.HerleitungKostensatz = HerleitungKostensatz;
        _felderTexte.HinweisKostensatzLeer = HinweisKostensatzLeer;
        _felderTexte.EinheitKw = EinheitKw;
    }

    /// <summary>
    /// Order matters: callbacks first, then the filter state, then the list, then the start row,
    /// then new mode, and last the KI mask, which reads Daten through a lambda and so always sees
    /// the current record.
    /// </summary>
    protected override void OnInitialized()
    {
        _vergleichen = EventCallback.Factory.Create(this, BeiVergleichen);
        _duplizieren = EventCallback.Factory.Create(this, BeiDuplizieren);
        _schlossHandlung = EventCallback.Factory.Create(this, BeiSchloss);
        _loeschen = EventCallback.Factory.Create(this, BeiLoeschen);
        _blattOeffnen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = true);
        _blattSchliessen = EventCallback.Factory.Create(this, () => _auswahl.BlattOffen = false);
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Anlagenart.Waermepumpe);

        ListeNeuLaden();

        // An empty Vorwahl or one not in the list falls back to the first row; an empty list
        // leaves nothing selected.
        var vorwahl = string.IsNullOrEmpty(Vorwahl) ? null : _liste.FirstOrDefault(z => z.Bezeichner == Vorwahl);
        if (vorwahl != null) ZeileWaehlen(vorwahl);
        else if (_liste.Count > 0) ZeileWaehlen(_liste[0]);
        // At start _geaendert is still false, so BeiNeu never refuses here.
        if (NeuBeimStart) BeiNeu();

        // Die KI-Maske — einen Schlüssel je Combo-Eintrag.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_WP", () => Daten, KiHaken(), new (string, Func<IReadOnlyList<KiWahleintrag>>)[]
        {
            ("typ", () => KiMaskenanmeldung.Eintraege(Typen, s => s, s => s)),
            ("leistungsstufen", () => KiMaskenanmeldung.Eintraege(Leistungsstufen, s => s, s => s)),
            ("aufstellung", () => KiMaskenanmeldung.Eintraege(Aufstellungen, s => s, s => s)),
            ("baujahr", Baujahreintraege),
            ("kaeltemittel", () => KiMaskenanmeldung.Eintraege(Daten.Kaeltemittelliste, e => e.Code, e => _felderTexte.KaeltemittelText(e.Code))),
            ("r744_systemvariante", () => KiMaskenanmeldung.Eintraege(_r744Texte.Systemvarianten)),
        });
    }

    /// <summary>
    /// Year entries are boxed as object values for the KI mask.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Baujahreintraege() =>
        KiMaskenanmeldung.Eintraege(Baujahre, j => (object)j);

    // ------------------------------------------------------------------
    // Die KI-Maske
    // ------------------------------------------------------------------

    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => !_neu && Daten.NurLesen,
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    /// <summary>
    /// Die KI-Speichern-Aktion: derselbe Weg wie der Speichern-Knopf;
    /// <see cref="BeiSpeichern"/> legt jeden Ausgang in <see cref="_meldung"/>.
    /// </summary>
    private KiErgebnis KiSpeichern()
    {
        // The KI path repeats the two early refusals itself so it can return a refused result
        // instead of only a banner.
        if (Speichern == null)
            return KiErgebnis.Abgelehnt(
                MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        if (!_neu && Daten.NurLesen)
            return KiErgebnis.Abgelehnt(MeldungReadOnlySpeichern);
        // After the shared save path, a Warnung level means failure; success leaves level Hinweis
        // and reports the result as OK.
        BeiSpeichern();
        return _meldungStufe == WarnStufe.Warnung
            ? KiErgebnis.Fehlgeschlagen(_meldung)
            : KiErgebnis.Ok(_meldung, null, 1);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Releases the KI mask registration; null when OnInitialized has not run.
        _kiMaske?.Dispose();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focuses the root once after the first render; _ersterAufbau keeps this from repeating.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    private bool _ersterAufbau = true;

    /// <summary>
    /// Reloads the list, drops checked names whose keys are gone, and rebuilds or clears the
    /// comparison to match the new rows.
    /// </summary>
    private void ListeNeuLaden()
    {
        _liste = Katalogladung.Lesen(Liste, TitelText, out _listeFehler);
        _auswahl.Abgleichen(_liste.Select(z => z.Schluessel));
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
    }

    private string _listeFehler = "";
    private string _satzFehler = "";

    /// <summary>
    /// A new checked set rebuilds the comparison only while compare mode is on.
    /// </summary>
    private void BeiKaestchen(IReadOnlyList<string> gewaehlte)
    {
        _auswahl.Setzen(gewaehlte);
        if (_auswahl.Vergleich) VergleichBauen(); else _vergleichszeilen = null;
    }

    /// <summary>
    /// Clears the checked names and the built comparison together.
    /// </summary>
    private void BeiAufheben()
    {
        _auswahl.Aufheben();
        _vergleichszeilen = null;
    }

    private void BeiVergleichen()
    {
        // VergleichUmschalten returning true means compare mode is now on, so the rows are built;
        // otherwise they are dropped.
        if (_auswahl.VergleichUmschalten()) VergleichBauen(); else _vergleichszeilen = null;
    }

    private void BeiVergleichZurueck()
    {
        _auswahl.VergleichBeenden();
        _vergleichszeilen = null;
    }

    /// <summary>
    /// Names not in the list count as not protected.
    /// </summary>
    private bool Geschuetzt(string name) => _liste.Any(z => z.Bezeichner == name && z.Geschuetzt);

    /// <summary>
    /// Every warning goes through here; a null text becomes empty, which hides the banner.
    /// </summary>
    private void Warnen(string text)
    {
        _meldung = text ?? "";
        _meldungStufe = WarnStufe.Warnung;
    }

    // Neu / Loeschen / Aendern

    private void BeiNeu()
    {
        // Refuses with unsaved changes; otherwise resets all row state, including the id to 0 and
        // the diagrams to empty.
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }
        _neu = true;
        _geaendert = false;
        _fokuszeile = null;
        _gesperrtDurch = null;
        _gewaehlteId = 0;
        _gewaehlt = "";
        _meldung = "";
        _status = "";
        _hatKuehlung = false;
        _kuehlung = false;
        _bilder = KennlinienBilder.Leer;
        // Der neue Satz bekommt die wählbaren Kältemittel (ohne sie die des geladenen Satzes), auch
        // bei leerem Katalog; KI-Maske und Felder lesen sie aus Daten.
        Daten = new WaermepumpeStammDaten { Kaeltemittelliste = Kaeltemittelliste ?? Daten.Kaeltemittelliste };
    }

    private void BeiLoeschen()
    {
        // Sammelweg: den Auswahlsatz löschen, geschützte bleiben mit genannt.
        // Ungespeicherte Änderungen halten das Löschen auf; das Neuladen danach verwürfe sie.
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }
        // Example: targets A, B, C with B protected give free A, C and one protected name that
        // stays; the question then uses the plural format with 2 and "A, C" plus the sentence
        // naming B.
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count == 0) return;
        var frei = ziele.Where(z => !Geschuetzt(z)).ToList();
        var geschuetzt = ziele.Where(Geschuetzt).ToList();
        // If every target is protected, no question is asked.
        if (frei.Count == 0)
        {
            Warnen(MyResource.Resource.ADM_AW_LOESCHEN_GESPERRT);
            return;
        }
        _loeschziele = frei;
        _loeschBleiben = geschuetzt.Count;
        var frage = frei.Count == 1
            ? FrageLoeschen
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_FRAGE_MEHR, frei.Count, string.Join(", ", frei));
        if (geschuetzt.Count > 0)
            frage += " " + string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_LOESCHEN_BLEIBEN, string.Join(", ", geschuetzt));
        _loeschtext = frage;
        _loeschfrage = true;
    }

    private void LoeschfrageBeantwortet(bool? antwort)
    {
        // The question closes first; any answer other than Yes, or a missing delegate, ends here
        // without deleting.
        _loeschfrage = false;
        if (antwort != true || Loeschen == null) return;
        var geloescht = 0;
        var gruende = new List<string>();
        var gewaehltGeloescht = false;
        foreach (var name in _loeschziele)
        {
            // A name still used by a project is skipped before deleting; equal reasons are
            // collected only once.
            var projekt = GesperrtDurch?.Invoke(name);
            if (projekt != null)
            {
                var meldung = string.Format(MeldungProjektFormat, projekt);
                if (!gruende.Contains(meldung)) gruende.Add(meldung);
                continue;
            }
            // A failed delete with an empty reason is counted as not deleted but adds no text.
            if (!Katalogladung.Loeschen(() => Loeschen(name), name, out var grund))
            {
                if (grund.Length > 0 && !gruende.Contains(grund)) gruende.Add(grund);
                continue;
            }
            geloescht++;
            if (name == _gewaehlt) gewaehltGeloescht = true;
        }

        // Example: three targets, one protected and one blocked by a project give anzahl 3,
        // geloescht 1 and bleiben 2, so the status names one deleted and two remaining; a single
        // target gives no status line.
        var anzahl = _loeschziele.Count + _loeschBleiben;
        var bleiben = anzahl - geloescht;
        _loeschziele = [];
        if (gruende.Count > 0) Warnen(string.Join(" ", gruende));
        else _meldung = "";
        // When nothing was deleted, the list is not reloaded and the warning stays.
        if (geloescht == 0) return;

        ListeNeuLaden();
        // Den gewählten Satz noch in der Liste → der bleibt gewählt; sonst die erste Zeile.
        var nachher = gewaehltGeloescht ? null : _liste.FirstOrDefault(z => z.Bezeichner == _gewaehlt);
        if (nachher == null && _liste.Count > 0) nachher = _liste[0];
        // The banner is saved and restored around the reselect so the collected reasons stay
        // visible.
        var behalten = _meldung; // ZeileWaehlen/BeiNeu löschen die Meldung
        if (nachher != null) ZeileWaehlen(nachher);
        else BeiNeu();
        _meldung = behalten;
        _status = anzahl <= 1
            ? ""
            : bleiben > 0
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT_BLEIBEN, geloescht, bleiben)
                : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_GELOESCHT, geloescht);
    }

    /// <summary>
    /// Duplizieren: der Name kommt aus dem <see cref="NamensDialog"/>, vorbelegt
    /// mit einem freien Vorschlag.
    /// </summary>
    private void BeiDuplizieren()
    {
        // Checks run in order: allowed, no unsaved changes, then exactly one target; otherwise
        // nothing happens.
        if (!DuplizierenErlaubt) return;
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }
        var ziele = _auswahl.Ziele(_gewaehlt);
        if (ziele.Count != 1) return;
        _duplizierQuelle = ziele[0];
        _meldung = "";
        // The proposal is checked against the current names through NameVergeben.
        _kopievorschlag = Katalogkopie.Namensvorschlag(_duplizierQuelle, NameVergeben);
        _duplizierfrage = true;
    }

    /// <summary>
    /// Exact ordinal comparison against the loaded list, so names that differ only in case count as
    /// free.
    /// </summary>
    private bool NameVergeben(string name) => _liste.Any(z => z.Bezeichner == name);

    private string? NameBelegt(string name) => NameVergeben(name) ? MeldungNameBelegt : null;

    /// <summary>
    /// Name ist bestätigt, <c>null</c> heißt abgebrochen. Geschrieben wird die
    /// Kopie der Quellzeile aus der Liste.
    /// </summary>
    private void BeiDuplizierName(string? name)
    {
        // The dialog closes first; null means cancelled.
        _duplizierfrage = false;
        if (name == null || Duplizieren == null) return;
        // The source row is looked up again at confirm time; if it is no longer in the list,
        // nothing is written.
        var quelle = _liste.FirstOrDefault(z => z.Bezeichner == _duplizierQuelle);
        if (quelle == null) return;
        var von = _duplizierQuelle;
        var ergebnis = Katalogladung.Schreiben(() => Duplizieren(quelle.Id, name), name,
            grund => new KatalogSpeicherErgebnis(false, grund, name));
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        // Der Vergleich meint die vorige Liste — die neue steht in keiner Auswahl.
        _auswahl.Aufheben();

        // The reload sees the copy, which is then selected by the returned name; the status names
        // source and copy.
        ListeNeuLaden();
        if (_liste.FirstOrDefault(z => z.Bezeichner == ergebnis.Name) is { } neu) ZeileWaehlen(neu);
        _status = string.Format(CultureInfo.CurrentCulture, MeldungDupliziert, von, ergebnis.Name);
    }

    /// <summary>
    /// Turns the current targets into their list rows for the lock handling.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> SchlossZiele =>
        Schlossumschaltung.Zeilen(_auswahl.Ziele(_gewaehlt), _liste);

    private void BeiSchloss()
    {
        // The lock handler is told about unsaved changes or new mode; a returned warning is shown,
        // otherwise the banner is cleared.
        var warnung = _schloss.Fragen(Schloss, SchlossZiele, _geaendert || _neu);
        if (warnung != null) Warnen(warnung);
        else _meldung = "";
    }

    /// <summary>
    /// Nothing is reloaded unless the lock state was written; a failure with empty text stays
    /// silent.
    /// </summary>
    private void BeiSchlossAntwort(bool? antwort)
    {
        var ausgang = _schloss.Beantwortet(antwort, Schloss);
        if (!ausgang.Geschrieben)
        {
            if (ausgang.Fehler.Length > 0) Warnen(ausgang.Fehler);
            return;
        }
        ListeNeuLaden();
        // The focused row is found again by id, not by name, after the reload.
        if (_liste.FirstOrDefault(z => z.Id == _gewaehlteId) is { } neu) ZeileWaehlen(neu);
        _meldung = "";
        _status = ausgang.Status;
    }

    // -----------------------------------------------------------------
    // Kennlinien
    // -----------------------------------------------------------------

    /// <summary>
    /// Arbeitskopie der Kennlinienzeilen, solange der Editor offen ist.
    /// </summary>
    private List<KennlinienZeile>? _kennlinien;

    private void BeiKenndaten()
    {
        // Without a delegate or a saved row the editor does not open; a read-only record still
        // opens it, with a hint, and the editor gets NurLesen.
        if (Kennlinien == null || _gewaehlteId <= 0) return;
        if (Daten.NurLesen)
        {
            _meldung = MeldungReadOnlyKenndaten;
            _meldungStufe = WarnStufe.Hinweis;
        }
        // The editor works on a list of Kopie() results, loaded for the mode currently shown,
        // heating or cooling.
        _kennlinien = Kennlinien(_gewaehlteId, _kuehlung).Select(z => z.Kopie()).ToList();
    }

    /// <summary>Die Beschriftungen des Kennlinien-Editors für die Kühlkennlinie.</summary>
    internal static readonly (int Folge, string Name, string Text)[] KuehlSpalten =
    {
        (0, nameof(KennlinienEditorDialog.LabelCop), "EER"), (1, nameof(KennlinienEditorDialog.SpalteCop), "EER"),
        (2, nameof(KennlinienEditorDialog.LabelPtherm), MyResource.Resource.WPS_ACHSE_PKUEHL),
        (3, nameof(KennlinienEditorDialog.SpaltePtherm), MyResource.Resource.WPS_ACHSE_PKUEHL),
    };

    private void KenndatenFertig(IReadOnlyList<KennlinienZeile>? stand)
    {
        // The working list is dropped first; null means cancelled, and read-only records are never
        // written back.
        _kennlinien = null;
        if (stand == null || Daten.NurLesen) return;
        // Only an explicit false from the delegate counts as failure; a missing delegate writes
        // nothing and the diagrams are simply redrawn.
        if (KennlinienAbgleichen?.Invoke(_gewaehlteId, _kuehlung, stand) == false) { Warnen(Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN); return; }
        BilderNeuZeichnen();
    }

    // -----------------------------------------------------------------
    // R744 und Import
    // -----------------------------------------------------------------

    [Parameter] public WaermepumpeR744Gaben? R744Gaben { get; set; }

    /// <summary>
    /// Decided by WaermepumpeR744Gruppe from the current record and the R744 data; passed to the
    /// device-limit fields and their read-mode values.
    /// </summary>
    private bool KreisprozessWirksam =>
        WaermepumpeR744Gruppe.KreisprozessWirksam(Daten, R744Gaben);

    /// <summary>
    /// Reloads the list after a change to the R744 catalogue, which also refreshes checked names
    /// and the comparison.
    /// </summary>
    private void BeiR744Katalog()
    {
        ListeNeuLaden();
    }

    [Parameter] public string BtnImportText { get; set; } = MyResource.Resource.ADM_BTN_IMPORT;
    [Parameter] public Func<IReadOnlyDictionary<string, object>?>? ImportGaben { get; set; }

    public bool ImportOffen => _importGaben != null;

    /// <summary>
    /// The names are captured before the import opens; a null result from ImportGaben leaves
    /// _importGaben null, so the overlay stays closed, and a load error is shown as a warning.
    /// </summary>
    private void ImportOeffnen()
    {
        if (_geaendert)
        {
            Warnen(MeldungUngespeichert);
            return;
        }
        _vorImport = new HashSet<string>(_liste.Select(z => z.Bezeichner), StringComparer.Ordinal);
        if (ImportGaben == null) return;
        _importGaben = Katalogladung.Satz(() => ImportGaben(), TitelText, out var fehler);
        if (fehler.Length > 0) Warnen(fehler);
    }

    private void ImportFertig(bool geschrieben)
    {
        // Closing always clears the import data; without a write, nothing else changes.
        _importGaben = null;
        if (!geschrieben) return;
        ListeNeuLaden();
        // New rows are those whose names were missing before the import; if there are none, the
        // selection stays as it was.
        var neue = _liste.Where(z => !_vorImport.Contains(z.Bezeichner)).ToList();
        if (neue.Count == 0) return;
        // The new rows are marked as taken over, the comparison is dropped, and the first new row
        // is focused, with a singular or plural status text.
        _auswahl.Uebernommen(neue.Select(z => z.Schluessel));
        _vergleichszeilen = null;
        ZeileWaehlen(neue[0]);
        _status = neue.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_EINGELESEN, neue[0].Bezeichner)
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_IMPORTIERT, neue.Count);
    }
}
