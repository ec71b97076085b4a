/*
 * Hand-built Blazor dialog for power load profiles: the project's profiles are listed on the left
 * and the catalog on the right, and the selected entry's key figures and chart are shown beneath.
 * Catalog rows, key figures, import, copy, delete and lock all come from delegate parameters
 * supplied by the caller. The component itself holds only selection and dialog state in private
 * fields and rebuilds the render tree from them. The catalog is first loaded after the first
 * render. Every action that changes catalog files ends in KatalogLaden, which reconciles the rows,
 * checkboxes and selected row. Selecting a project row clears the catalog selection and the other
 * way round, and GrafikLaden drops key figures that arrive after the selection has moved on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;

using EPOS.UI.Bausteine;

using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Strom
    {

    /// <summary>Der Dialog „Stromganglinie“: links die Ganglinien des Projekts
    /// (<see cref="Zeilen"/>, Schlüssel ab <see cref="StartIndex"/>), rechts der
    /// Katalog. Zur gewählten Ganglinie zeigt er Kennzahlen und Grafik; dazu
    /// Vergleichen, Importieren, Speichern unter, Löschen, Schloss und die
    /// Katalogverwaltung (<see cref="StromganglinieAdminDialog"/>).
    /// Ziele der Aktionsknöpfe: die angekreuzten Zeilen, sonst die gewählte Zeile.</summary>
    public class StromganglinieDialog : Microsoft.AspNetCore.Components.ComponentBase
        {

        /// <summary>
        /// Captured from the root div. It is focused after the first render so the root's onkeydown
        /// handler receives keys such as Escape without a click first.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Guards OnAfterRenderAsync so the catalog is loaded and the root focused only once for
        /// this instance.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// Starts empty so the first render, which happens before KatalogLaden has run, shows an
        /// empty list rather than failing on null.
        /// </summary>
        private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
        private Katalogfilterstand _filterstand = new Katalogfilterstand();
        /// <summary>
        /// The Bezeichner of the selected catalog row, or "" when none is selected. Reloading
        /// produces new row objects, so KatalogLaden uses this name to find the selection again.
        /// </summary>
        private string _katalogGewaehlt = "";
        /// <summary>
        /// The selected catalog row. It is only non-null while _projektZeile is null, because each
        /// selection method clears the other.
        /// </summary>
        private Katalogfilterzeile _katalogZeile;
        private GanglinienProjektZeile _projektZeile;
        /// <summary>
        /// Shown as a Warnbanner whenever it is non-empty. Setting it to "" hides the banner.
        /// </summary>
        private string _meldung = "";
        private WarnStufe _meldungStufe;
        /// <summary>
        /// The load error from the last KatalogLaden, shown in its own warning banner next to
        /// _meldung.
        /// </summary>
        private string _listeFehler = "";
        /// <summary>
        /// The error from loading key figures or from a comparison. It is reset at the start of
        /// each GrafikLaden.
        /// </summary>
        private string _satzFehler = "";
        private bool _verwaltungOffen;
        /// <summary>
        /// Mirrors the import component's running state through LaeuftChanged. While true, the
        /// import, copy and delete buttons are disabled.
        /// </summary>
        private bool _laeuft;
        private bool _loeschfrageOffen;
        private bool _kopieOffen;
        /// <summary>
        /// Null while key figures are loading, after a failure, or when nothing is selected.
        /// SatzAufbauen renders no chart while it is null.
        /// </summary>
        private GanglinienKennzahlen _kennzahlen;
        /// <summary>
        /// The request currently shown. GrafikLaden compares it by reference to discard results
        /// that arrive for an older selection.
        /// </summary>
        private GanglinienWahl _wahl;
        /// <summary>
        /// Checkbox state of the project list. It is passed by reference to Zweispaltenauswahl,
        /// which changes it in place.
        /// </summary>
        private readonly Bereichswahl _projektWahl = new Bereichswahl();
        private readonly Bereichswahl _katalogWahl = new Bereichswahl();
        /// <summary>
        /// Copy of the checked catalog keys passed to Katalogliste. BeiKatalogKaestchen and
        /// KatalogKaestchenLeeren keep it in step with _katalogWahl.
        /// </summary>
        private IReadOnlyList<string> _katalogKaestchen = new List<string>();
        /// <summary>
        /// Filled by BeiLoeschen and read by LoeschfrageText and LoeschfrageBeantwortet. These are
        /// the rows that will actually be deleted, after protected and project-assigned rows have
        /// been taken out.
        /// </summary>
        private List<Katalogfilterzeile> _loeschziele = new List<Katalogfilterzeile>();
        private List<Katalogfilterzeile> _loeschGesperrt = new List<Katalogfilterzeile>();
        private List<Katalogfilterzeile> _loeschZugeordnet = new List<Katalogfilterzeile>();
        /// <summary>
        /// Child component references captured during rendering. Each stays null until that child
        /// has been rendered, so every use is guarded with a null check.
        /// </summary>
        private GanglinienImportLauf _import;
        private EPOS.UI.Bausteine.Katalogliste _katalogliste;
        private Zweispaltenauswahl _zweispalten;
        private Katalogschloss _katalogschloss;
        private Speichervermerk _vermerkKopie;

        /// <summary>Der Weg zum Schloss der Katalogdateien.</summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public Schlossweg Schloss { get; set; }

        /// <summary>Die Rückfrage des Schlosses ist offen.</summary>
        public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;

        /// <summary>Die angekreuzten Zeilen der Projektliste.</summary>
        public Bereichswahl ProjektWahl => _projektWahl;

        /// <summary>Die angekreuzten Zeilen des Katalogs.</summary>
        public Bereichswahl KatalogWahl => _katalogWahl;

        /// <summary>Ist die vergrößerte Satzansicht offen.</summary>
        public bool SatzUeberlagerungOffen => _zweispalten?.SatzUeberlagerungOffen ?? false;

        /// <summary>Die Projektganglinienliste des Aufrufers.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public List<GanglinienProjektZeile> Zeilen { get; set; } = new();

        /// <summary>Liefert die Zeilen des Katalogs.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Func<Task<IReadOnlyList<Katalogfilterzeile>>> Katalogzeilen { get; set; }

        /// <summary>Das Filterprofil der Katalogliste.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Katalogfilterprofil Katalogprofil { get; set; }

        /// <summary>Der vorgegebene Filterstand des Katalogs.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Katalogfilterstand Filterstandvorgabe { get; set; }

        /// <summary>Die Texte des Katalogfilters.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new Katalogfiltertexte();

        /// <summary>Die geladene Katalogliste und der Filterstand.</summary>
        public IReadOnlyList<Katalogfilterzeile> Katalogliste => _katalog;
        public Katalogfilterstand Filterstand => _filterstand;

        /// <summary>Die Überschriften der beiden Listen.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string LabelProjektliste { get; set; } = MyResource.Resource.STROMGL_LBL_AUSWAHL;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelKatalogliste { get; set; } = MyResource.Resource.STROMGL_LBL_KATALOG;

        /// <summary>Die Spaltenköpfe.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string SpalteWahl { get; set; } = MyResource.Resource.KFAK_SP_WAHL;
        [Microsoft.AspNetCore.Components.Parameter] public string SpalteName { get; set; } = MyResource.Resource.STROMGL_SPALTE_BEZEICHNER;

        /// <summary>Die gewählte Zeile und die aktuelle Meldung.</summary>
        public GanglinienProjektZeile Projektzeile => _projektZeile;
        public Katalogfilterzeile Katalogzeile => _katalogZeile;
        public string Meldung => _meldung;

        /// <summary>Kennzahlen und Auswahl der angezeigten Grafik.</summary>
        public GanglinienKennzahlen Grafikkennzahlen => _kennzahlen;
        public GanglinienWahl Grafikwahl => _wahl;

        /// <summary>Der Hilfeschlüssel des Dialogs.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string HilfeSchluessel { get; set; } = "Form_Stromganglinie.btn_Help";

        /// <summary>Der Hilfeschlüssel und Kurztext zum Berechnungsweg.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string HilfeSchluesselBerechnung { get; set; } = "Form_Stromganglinie.Berechnung";
        [Microsoft.AspNetCore.Components.Parameter] public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg: Strombedarf";

        /// <summary>Der Hilfeschlüssel des Formathinweises beim Import.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string HilfeSchluesselImport { get; set; } = "Form_Stromganglinie.btn_Help_Import";

        /// <summary>Die Wege zum Abgleich der Projektganglinien mit dem Katalog.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public EPOS.UI.Dialoge.Erzeuger.Katalogabweichungswege KatalogabweichungWege {
            get; set;
            }

        /// <summary>Merkt sich die Abweichungen der Projektganglinien vom Katalog.</summary>
        private readonly EPOS.UI.Dialoge.Erzeuger.Katalogabweichungsmerker _abweichung = new();

        /// <summary>
        /// Assigns the current KatalogabweichungWege on every access, so the merker always works
        /// with the latest parameter value even if the caller replaces it.
        /// </summary>
        private EPOS.UI.Dialoge.Erzeuger.Katalogabweichungsmerker Abw {
            get {
                _abweichung.Wege = KatalogabweichungWege;
                return _abweichung;
                }
            }

        /// <summary>Der Abweichungshinweis der gewählten Projektganglinie.</summary>
        private string SatzAbweichungstext => _projektZeile == null ? null : Abw.Hinweis(_projektZeile.GanglinieId);

        /// <summary>Erneuert die gewählte Projektganglinie aus dem Katalog.</summary>
        private async Task BeiKatalogErneuern()
            {
            // Renewal only applies to a project profile, so without a selected project row there
            // is nothing to do.
            if (_projektZeile == null) return;
            // Key figures are reloaded after the attempt whether or not it succeeded. The outcome
            // only decides the message text and the warning level.
            bool ok = Abw.Erneuern(_projektZeile.GanglinieId);
            await GrafikLaden(WahlZu(_projektZeile));
            Melden(ok ? MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER,
                ok ? WarnStufe.Hinweis : WarnStufe.Warnung);
            }

        /// <summary>
        /// Only stores the text and level. DialogAufbauen shows them as a banner on the next
        /// render, and an empty text shows nothing.
        /// </summary>
        private void Melden(string text, WarnStufe stufe)
            {
            _meldung = text;
            _meldungStufe = stufe;
            }

        /// <summary>Der Dateifilter der Importauswahl.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string Dateifilter { get; set; } = MyResource.Resource.IMPORT_DATEIFILTER;

        /// <summary>Die Texte des Dialogs.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string TitelText { get; set; } = MyResource.Resource.STROMGL_TITEL;
        [Microsoft.AspNetCore.Components.Parameter] public string BearbeitenText { get; set; } = MyResource.Resource.STROMGL_BTN_BEARBEITEN;
        [Microsoft.AspNetCore.Components.Parameter] public string OkText { get; set; } = MyResource.Resource.SIM_BTN_OK;
        [Microsoft.AspNetCore.Components.Parameter] public string AbbrechenText { get; set; } = MyResource.Resource.IMPORT_BTN_ABBRECHEN;
        [Microsoft.AspNetCore.Components.Parameter] public string ImportierenText { get; set; } = MyResource.Resource.STROMGL_BTN_IMPORTIEREN;
        [Microsoft.AspNetCore.Components.Parameter] public string SpeichernUnterText { get; set; } = MyResource.Resource.STROMGL_BTN_SPEICHERN_UNTER;
        [Microsoft.AspNetCore.Components.Parameter] public string LoeschenText { get; set; } = MyResource.Resource.STROMGL_BTN_LOESCHEN;
        [Microsoft.AspNetCore.Components.Parameter] public string FormatHinweisText { get; set; } = MyResource.Resource.STROMGL_HINWEIS_FORMAT_KURZ;
        [Microsoft.AspNetCore.Components.Parameter] public string FormatHinweisLangText { get; set; } = MyResource.Resource.STROMGL_HINWEIS_FORMAT;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelHinzu { get; set; } = MyResource.Resource.HZK_TIP_HINZU;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelEntfernen { get; set; } = MyResource.Resource.HZK_TIP_ENTFERNEN;

        /// <summary>Die Energieeinheit der Kennzahlen.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Energieeinheit Einheit { get; set; } = Energieeinheit.MWh;

        /// <summary>Meldet dem Aufrufer den Wechsel der Energieeinheit.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Action<Energieeinheit> EinheitGewaehlt { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public string LabelJahresarbeit { get; set; } = MyResource.Resource.STROMGL_LBL_JAHRESARBEIT;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelSpitze { get; set; } = MyResource.Resource.STROMGL_LBL_SPITZE;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelVollbenutzung { get; set; } = MyResource.Resource.GEBB_LBL_VOLLBENUTZUNG;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelSortiert { get; set; } = MyResource.Resource.SIM_CHK_SORTIERT;
        [Microsoft.AspNetCore.Components.Parameter] public string LabelEinheit { get; set; } = MyResource.Resource.ALLG_LBL_EINHEIT;
        [Microsoft.AspNetCore.Components.Parameter] public string EinheitKw { get; set; } = "kW";
        [Microsoft.AspNetCore.Components.Parameter] public string EinheitStunden { get; set; } = MyResource.Resource.GEBB_EINHEIT_STUNDEN;

        [Microsoft.AspNetCore.Components.Parameter] public string Bildtext { get; set; } = MyResource.Resource.CHART_TITEL_STROMBEDARF_JAHRESGANGLINIE;
        [Microsoft.AspNetCore.Components.Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";
        [Microsoft.AspNetCore.Components.Parameter] public string VorlageLoeschfrage { get; set; } = MyResource.Resource.IMPORT_FRAGE_LOESCHEN;
        [Microsoft.AspNetCore.Components.Parameter] public string VorlageGeloescht { get; set; } = MyResource.Resource.IMPORT_MSG_GELOESCHT;
        [Microsoft.AspNetCore.Components.Parameter] public string TextSchreibgeschuetzt { get; set; } = MyResource.Resource.IMPORT_MSG_SCHREIBGESCHUETZT;
        [Microsoft.AspNetCore.Components.Parameter] public string TextZuordnung { get; set; } = MyResource.Resource.WBAD_MSG_PROJEKTZUORDNUNG;
        [Microsoft.AspNetCore.Components.Parameter] public string KopieTitelText { get; set; } = MyResource.Resource.STROMGL_TITEL_KOPIE;
        [Microsoft.AspNetCore.Components.Parameter] public string KopieFrageText { get; set; } = MyResource.Resource.STROMGL_FRAGE_KOPIE;
        [Microsoft.AspNetCore.Components.Parameter] public string KopieZusatz { get; set; } = MyResource.Resource.STROMGL_KOPIE_ZUSATZ;
        [Microsoft.AspNetCore.Components.Parameter] public string TextNameVergeben { get; set; } = MyResource.Resource.STROMGL_MSG_NAME_VERGEBEN;
        [Microsoft.AspNetCore.Components.Parameter] public string TextNameLeer { get; set; } = MyResource.Resource.STROMGL_MSG_NAME_LEER;
        [Microsoft.AspNetCore.Components.Parameter] public string VorlageKopiert { get; set; } = MyResource.Resource.STROMGL_MSG_KOPIERT;
        [Microsoft.AspNetCore.Components.Parameter] public string TextKopieFehler { get; set; } = MyResource.Resource.STROMGL_MSG_KOPIE_FEHLER;
        private string _kopieVorschlag = "";

        /// <summary>Der Aufrufer legt die Csv-Datei ab.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Func<WindowsFormsApplication1.Zeichnung.Zeichenmodell, string, Zeitraster, Task> CsvSpeichern { get; set; }

        /// <summary>Der Csv-Export, der an die Bausteine weitergereicht wird.</summary>
        private Ganglinienexport _csvNaht;
        /// <summary>
        /// Built once on first access and cached. It stays null while CsvSpeichern is null, and
        /// then the cascading value passed down is null.
        /// </summary>
        private Ganglinienexport CsvNaht => CsvSpeichern == null ? null
            : _csvNaht ??= new Ganglinienexport(CsvSpeichern, null);

        /// <summary>Die Beschriftungen der Ja-/Nein-Knöpfe.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;
        [Microsoft.AspNetCore.Components.Parameter] public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;

        /// <summary>Die Parameter des Verwaltungsdialogs; ohne sie gibt es keine Verwaltung.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public System.Collections.Generic.IReadOnlyDictionary<string, object> Verwaltung { get; set; }

        [Microsoft.AspNetCore.Components.Parameter] public Func<string, Task<string>> DateiWaehlen { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<string, SpeicherEngine.GanglinienRaster, WindowsFormsApplication1.GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>> Einlesen { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>> Vorschau { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<string, Task<bool>> Loeschen { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<string, Task<bool>> HatProjektzuordnung { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<string, string, Task<bool>> Kopieren { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<GanglinienWahl, Task<GanglinienKennzahlen>> Kennzahlen { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<GanglinienWahl, bool, Zeichenmodell> Bildauftrag { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<GanglinienWahl, bool, int, int, Zeichenmodell> BildauftragMass { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<Farbrolle, Farbe, Task> FarbeSetzen { get; set; }
        [Microsoft.AspNetCore.Components.Parameter] public Func<Farbrolle, Task> FarbeZuruecksetzen { get; set; }

        /// <summary>Im Assistenten entfallen Schließkreuz und Speicherleiste.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public bool Wizard { get; set; }

        /// <summary>Meldet dem Aufrufer eine Änderung der Projektliste.</summary>
        [Microsoft.AspNetCore.Components.Parameter] public Action Geaendert { get; set; }

        [Microsoft.AspNetCore.Components.Parameter] public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>
        /// Import needs both the file picker and the reader delegate. Without either, the hint and
        /// the import button are not rendered at all.
        /// </summary>
        private bool ImportMoeglich => DateiWaehlen != null && Einlesen != null;
        private bool KopierenMoeglich => Kopieren != null;
        private bool LoeschenMoeglich => Loeschen != null;
        private bool KopierenErlaubt => _katalogZeile != null && !_laeuft;
        /// <summary>
        /// At least one catalog target is required, whether checked rows or the selected row, and
        /// no import may be running.
        /// </summary>
        private bool LoeschenErlaubt => KatalogZiele().Count > 0 && !_laeuft;

        /// <summary>Der Hinweis am Löschknopf, wenn alle Ziele schreibgeschützt sind.</summary>
        private string LoeschenGrund
            {
            // Returns a hint only when every target is protected. For example, with two targets of
            // which one is protected the result is null, because BeiLoeschen deletes the
            // unprotected one and skips the other.
            get
                {
                var ziele = KatalogZiele();
                return ziele.Count > 0 && ziele.All(z => z.Geschuetzt) ? TextSchreibgeschuetzt : null;
                }
            }

        /// <summary>Nach dem Schalten des Schlosses den Katalog neu laden und den Status melden.</summary>
        private async Task BeiSchlossGeschaltet(string status)
            {
            // The catalog is reloaded before the status is reported so the list already shows the
            // new protection flags when the message appears.
            await KatalogLaden();
            Melden(status ?? "", EPOS.UI.Bausteine.WarnStufe.Hinweis);
            }

        /// <summary>Die Ablehnung des Schlosses melden.</summary>
        private void BeiSchlossAbgelehnt(string grund)
            { Melden(grund ?? "", EPOS.UI.Bausteine.WarnStufe.Warnung); }

        /// <summary>
        /// Runs on every parameter update and writes SpalteWahl into the Filtertexte object, so the
        /// catalog list heading follows this dialog's column label. It modifies the object the
        /// caller passed in.
        /// </summary>
        protected override void OnParametersSet()
            {
            Filtertexte.SpalteWahl = SpalteWahl;
            }

        /// <summary>
        /// Runs once. An explicit Filterstandvorgabe wins; otherwise the registry is asked using
        /// the profile key, or "ZEITREIHE_" plus Zeitreihenart.Lastgang when no profile is set.
        /// Later changes to these parameters do not reset the filter.
        /// </summary>
        protected override void OnInitialized()
            {
            _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "ZEITREIHE_" + Zeitreihenart.Lastgang);
            }

        /// <summary>
        /// Catalog data is fetched after the first render, so the dialog frame appears before the
        /// load finishes.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
            {
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await KatalogLaden();
            // Focuses the root div without scrolling so its key handler works immediately.
            await _wurzel.FocusAsync(true);
            // Needed because Blazor does not re-render by itself after OnAfterRenderAsync. Without
            // this call the loaded catalog would stay invisible until the next event.
            StateHasChanged();
            }

        /// <summary>
        /// Wraps the whole dialog in a CascadingValue so nested components can receive the CSV
        /// export object.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
            {
            builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
            builder.AddComponentParameter(1, "Value", CsvNaht);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)DialogAufbauen);
            builder.CloseComponent();
            }

        /// <summary>
        /// Sequence numbers are fixed literals across this method and the fragment builders. Each
        /// fragment uses its own number range, for example 57 to 106 for the project list and 108
        /// to 121 for the catalog. New elements need unused numbers in the right range.
        /// </summary>
        private void DialogAufbauen(RenderTreeBuilder builder)
            {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "epos-dialog");
            builder.AddAttribute(5, "tabindex", "-1");
            // Escape handling is attached to the root, so key presses from any focused child
            // bubble up to BeiTaste.
            builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(7, wert => _wurzel = wert);

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "epos-dialog-kopf");
            builder.OpenElement(10, "h1");
            builder.AddAttribute(11, "class", "epos-dialog-titel");
            builder.AddContent(12, TitelText);
            builder.CloseElement();
            builder.AddMarkupContent(13, " ");
            builder.OpenComponent<InfoKnopf>(14);
            builder.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            builder.AddMarkupContent(16, " ");
            builder.OpenComponent<InfoKnopf>(17);
            builder.AddComponentParameter(18, "Schluessel", HilfeSchluesselBerechnung);
            builder.AddComponentParameter(19, "StandardKurztext", HilfeKurztextBerechnung);
            builder.AddComponentParameter(20, "MitAssistent", false);
            builder.CloseComponent();
            // In wizard mode the close cross and, further down, the save bar are left out, and
            // BeiTaste ignores Escape.
            if (!Wizard)
                {
                builder.OpenComponent<Schliesskreuz>(21);
                builder.AddComponentParameter(22, "Geschlossen", EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(false)));
                builder.CloseComponent();
                }
            builder.CloseElement();

            // The three banners are independent, so a general message, a list load error and a
            // key-figure error can be shown at the same time.
            if (!string.IsNullOrEmpty(_meldung))
                {
                builder.OpenComponent<Warnbanner>(23);
                builder.AddComponentParameter(24, "Stufe", _meldungStufe);
                builder.AddComponentParameter(25, "Text", _meldung);
                builder.CloseComponent();
                }
            if (!string.IsNullOrEmpty(_listeFehler))
                {
                builder.OpenComponent<Warnbanner>(26);
                builder.AddComponentParameter(27, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(28, "Text", _listeFehler);
                builder.CloseComponent();
                }
            if (!string.IsNullOrEmpty(_satzFehler))
                {
                builder.OpenComponent<Warnbanner>(29);
                builder.AddComponentParameter(30, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(31, "Text", _satzFehler);
                builder.CloseComponent();
                }

            builder.OpenComponent<Zweispaltenauswahl>(32);
            builder.AddComponentParameter(33, "Dialogname", "Stromganglinie");
            builder.AddComponentParameter(34, "LinksTitel", LabelProjektliste);
            builder.AddComponentParameter(35, "RechtsTitel", LabelKatalogliste);
            builder.AddComponentParameter(36, "KatalogZeile", 46);
            builder.AddComponentParameter(37, "UebernehmenText", LabelHinzu);
            // Adding is disabled while there is no catalog target, and removing is disabled while
            // there is no project target. Both are recalculated on every render.
            builder.AddComponentParameter(38, "UebernehmenGesperrt", KatalogZiele().Count == 0);
            builder.AddComponentParameter(39, "Uebernehmen", EventCallback.Factory.Create(this, BeiHinzu));
            builder.AddComponentParameter(40, "EntfernenText", LabelEntfernen);
            builder.AddComponentParameter(41, "EntfernenGesperrt", ProjektZiele().Count == 0);
            builder.AddComponentParameter(42, "Entfernen", EventCallback.Factory.Create(this, BeiEntfernen));
            // The selection objects are shared by reference. Zweispaltenauswahl changes them
            // directly, and KatalogZiele and ProjektZiele read the result.
            builder.AddComponentParameter(43, "ProjektWahl", _projektWahl);
            builder.AddComponentParameter(44, "ProjektSichtbar", ProjektSchluessel());
            builder.AddComponentParameter(45, "KatalogWahl", _katalogWahl);
            builder.AddComponentParameter(46, "KatalogSichtbar", KatalogSichtbar());
            // BeiWahlGeaendert is empty. Its only effect as an EventCallback on this component is
            // that the dialog re-renders and the button states follow the new checks.
            builder.AddComponentParameter(47, "WahlGeaendert", EventCallback.Factory.Create<Auswahlbereich>(this, BeiWahlGeaendert));
            builder.AddComponentParameter(48, "KatalogFussName", _katalogZeile?.Bezeichner);
            builder.AddComponentParameter(49, "SatzArt", SatzArt);
            builder.AddComponentParameter(50, "SatzName", SatzName);
            builder.AddComponentParameter(51, "SatzNurAnsicht", true);
            builder.AddComponentParameter(52, "SatzAbweichung", SatzAbweichungstext);
            builder.AddComponentParameter(53, "KnopfleisteAmSatz", true);
            // The selected project row is identified by its invariant-culture key string. Key
            // navigation in the child reports back a key, which BeiProjektTastenwahl resolves to a
            // row.
            builder.AddComponentParameter(54, "ProjektGewaehlt", _projektZeile == null ? null : Projektschluessel(_projektZeile));
            builder.AddComponentParameter(55, "ProjektGewaehltChanged", EventCallback.Factory.Create<string>(this, BeiProjektTastenwahl));
            // Each fragment is a method reference, so the content is built fresh from the current
            // fields every time the child renders it.
            builder.AddComponentParameter(56, "Links", (RenderFragment)ProjektlisteAufbauen);
            builder.AddComponentParameter(107, "Rechts", (RenderFragment)KataloglisteAufbauen);
            builder.AddComponentParameter(122, "KatalogKopf", (RenderFragment)KatalogKopfAufbauen);
            builder.AddComponentParameter(130, "KatalogFuss", (RenderFragment)KatalogFussAufbauen);
            builder.AddComponentParameter(193, "KatalogFussRechts", (RenderFragment)KatalogFussRechtsAufbauen);
            builder.AddComponentParameter(200, "Satz", (RenderFragment)SatzAufbauen);
            builder.AddComponentReferenceCapture(227, wert => _zweispalten = (Zweispaltenauswahl)wert);
            builder.CloseComponent();

            if (!Wizard)
                {
                builder.OpenComponent<SpeichernLeiste>(228);
                builder.AddComponentParameter(229, "OkText", OkText);
                builder.AddComponentParameter(230, "AbbrechenText", AbbrechenText);
                builder.AddComponentParameter(231, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
                builder.CloseComponent();
                }

            // The delete confirmation is always present in the tree and only opens when
            // BeiLoeschen sets _loeschfrageOffen.
            builder.OpenComponent<Rueckfrage>(232);
            builder.AddComponentParameter(233, "Offen", _loeschfrageOffen);
            builder.AddComponentParameter(234, "Frage", LoeschfrageText);
            builder.AddComponentParameter(235, "TitelText", TitelText);
            builder.AddComponentParameter(236, "JaText", JaText);
            builder.AddComponentParameter(237, "NeinText", NeinText);
            builder.AddComponentParameter(238, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
            builder.CloseComponent();

            // The overlay for the copy name is not closable by itself. It closes only through
            // KopieFertig, which the name dialog calls.
            builder.OpenComponent<Ueberlagerung>(240);
            builder.AddComponentParameter(241, "Offen", _kopieOffen);
            builder.AddComponentParameter(242, "Titel", "");
            builder.AddComponentParameter(243, "Schliessbar", false);
            builder.AddComponentParameter(244, "KindInhalt", (RenderFragment)KopieAufbauen);
            builder.CloseComponent();

            // The import component gets the reader and preview delegates. BeiImportieren starts it
            // through the captured reference, and its running state comes back through
            // LaeuftChanged.
            builder.OpenComponent<GanglinienImportLauf>(256);
            builder.AddComponentParameter(257, "Einlesen", Einlesen);
            builder.AddComponentParameter(258, "Vorschau", Vorschau);
            builder.AddComponentParameter(259, "LaeuftChanged", EventCallback.Factory.Create<bool>(this, laeuft => _laeuft = laeuft));
            builder.AddComponentReferenceCapture(260, wert => _import = (GanglinienImportLauf)wert);
            builder.CloseComponent();

            // The admin overlay stays empty unless _verwaltungOffen is set and Verwaltung
            // parameters exist, as checked in VerwaltungAufbauen.
            builder.OpenComponent<Ueberlagerung>(262);
            builder.AddComponentParameter(263, "Offen", _verwaltungOffen);
            builder.AddComponentParameter(264, "Titel", "");
            builder.AddComponentParameter(265, "Schliessbar", false);
            builder.AddComponentParameter(266, "KindInhalt", (RenderFragment)VerwaltungAufbauen);
            builder.CloseComponent();

            builder.CloseElement();
            }

        /// <summary>Die Tabelle der Projektganglinien.</summary>
        private void ProjektlisteAufbauen(RenderTreeBuilder builder)
            {
            // A focusable wrapper whose keydown events are passed to Zweispaltenauswahl for
            // arrow-key navigation in the project list.
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "epos-raster-huelle");
            builder.AddAttribute(59, "tabindex", "0");
            builder.AddAttribute(60, "aria-label", LabelProjektliste);
            builder.AddAttribute(61, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
            builder.OpenElement(62, "table");
            builder.AddAttribute(63, "class", "epos-raster epos-raster--zuordnung");

            builder.OpenElement(64, "thead");
            builder.OpenElement(65, "tr");
            builder.OpenElement(66, "th");
            builder.AddAttribute(67, "class", "epos-spalte-kaestchen");
            builder.OpenComponent<Wahlkaestchen>(68);
            builder.AddComponentParameter(69, "Bereich", Auswahlbereich.Projekt);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(71, "th");
            builder.AddAttribute(72, "class", "epos-spalte-zeilenzelle");
            builder.AddContent(73, SpalteName);
            builder.CloseElement();
            builder.OpenElement(75, "th");
            builder.AddAttribute(76, "class", "epos-spalte-stift");
            builder.OpenComponent<Zeilenstift>(77);
            builder.AddComponentParameter(78, "Kopf", true);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(80, "tbody");
            // One row per project profile, in list order. Each row has a checkbox keyed by
            // Projektschluessel, the name with a deviation marker, and a pencil that opens the
            // enlarged view.
            foreach (var zeile in Zeilen)
                {
                builder.OpenElement(81, "tr");
                // A null class makes Blazor leave out the attribute, so only the selected row gets
                // the highlight class.
                builder.AddAttribute(82, "class", zeile == _projektZeile ? "epos-zeile--gewaehlt" : null);

                builder.OpenElement(83, "td");
                builder.AddAttribute(84, "class", "epos-spalte-kaestchen");
                builder.OpenComponent<Wahlkaestchen>(85);
                builder.AddComponentParameter(86, "Bereich", Auswahlbereich.Projekt);
                builder.AddComponentParameter(87, "Schluessel", Projektschluessel(zeile));
                builder.AddComponentParameter(88, "Kurztext", zeile.Bezeichner);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(90, "td");
                builder.AddAttribute(91, "class", "epos-spalte-zeilenzelle");
                builder.OpenElement(92, "span");
                builder.AddAttribute(93, "class", "epos-zeilenzelle epos-projektzeile");
                builder.AddAttribute(94, "title", zeile.Bezeichner);
                builder.AddAttribute(95, "aria-current", zeile == _projektZeile ? "true" : null);
                // The lambda captures the loop variable. Since C# 5 each foreach iteration has its
                // own variable, so each row's handler refers to its own row.
                builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(zeile)));
                builder.AddContent(97, zeile.Bezeichner);
                builder.CloseElement();
                builder.AddMarkupContent(98, " ");
                builder.OpenComponent<Katalogabweichungszeichen>(99);
                // Asks the deviation merker about this profile by its GanglinieId. Rows added from
                // the catalog in this dialog carry id 0.
                builder.AddComponentParameter(100, "Abweichung", Abw.Von(zeile.GanglinieId));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(102, "td");
                builder.AddAttribute(103, "class", "epos-spalte-stift");
                builder.OpenComponent<Zeilenstift>(104);
                builder.AddComponentParameter(105, "Hinweis", MyResource.Resource.AUSWAHL_SATZ_ANSEHEN_HINWEIS);
                builder.AddComponentParameter(106, "Geklickt", EventCallback.Factory.Create(this, () => BeiProjektStift(zeile)));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
                }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            }

        /// <summary>Die Katalogliste.</summary>
        private void KataloglisteAufbauen(RenderTreeBuilder builder)
            {
            builder.OpenComponent<EPOS.UI.Bausteine.Katalogliste>(108);
            builder.AddComponentParameter(109, "Profil", Katalogprofil);
            builder.AddComponentParameter(110, "Zeilen", _katalog);
            builder.AddComponentParameter(111, "Filterstand", _filterstand);
            builder.AddComponentParameter(112, "Texte", Filtertexte);
            builder.AddComponentParameter(113, "Gewaehlt", _katalogGewaehlt);
            // The list reports the Bezeichner of the clicked row. KatalogZeileWaehlen looks it up
            // and ignores names that are not in _katalog.
            builder.AddComponentParameter(114, "GewaehltChanged", EventCallback.Factory.Create<string>(this, KatalogZeileWaehlen));
            builder.AddComponentParameter(115, "ZeileIstWahl", true);
            builder.AddComponentParameter(116, "Kaestchen", true);
            builder.AddComponentParameter(117, "Gewaehlte", _katalogKaestchen);
            builder.AddComponentParameter(118, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKatalogKaestchen));
            // The pencil on a catalog row goes to BeiKatalogStift. Depending on protection and
            // admin parameters, it opens either the admin dialog or the enlarged view.
            builder.AddComponentParameter(119, "Bearbeiten", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogStift));
            builder.AddComponentParameter(120, "BearbeitenHinweis", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
            builder.AddComponentReferenceCapture(121, wert => _katalogliste = (EPOS.UI.Bausteine.Katalogliste)wert);
            builder.CloseComponent();
            }

        /// <summary>Der Formathinweis zum Import im Katalogkopf.</summary>
        private void KatalogKopfAufbauen(RenderTreeBuilder builder)
            {
            // Without import delegates the header shows no format hint.
            if (!ImportMoeglich) return;
            builder.OpenElement(123, "span");
            builder.AddAttribute(124, "class", "epos-formathinweis-knopf");
            builder.AddAttribute(125, "title", FormatHinweisText);
            builder.OpenComponent<InfoKnopf>(126);
            builder.AddComponentParameter(127, "Schluessel", HilfeSchluesselImport);
            builder.AddComponentParameter(128, "StandardKurztext", FormatHinweisLangText);
            builder.AddComponentParameter(129, "MitAssistent", false);
            builder.CloseComponent();
            builder.CloseElement();
            }

        /// <summary>Die Knöpfe unter dem Katalog.</summary>
        private void KatalogFussAufbauen(RenderTreeBuilder builder)
            {
            builder.OpenElement(131, "button");
            builder.AddAttribute(132, "type", "button");
            builder.AddAttribute(133, "class", "epos-knopf epos-knopf--vergleichen");
            builder.AddAttribute(134, "title", MyResource.Resource.AUSWAHL_BTN_VERGLEICHEN_HINWEIS);
            // Comparing needs at least two targets. VergleichsZahl counts project targets while a
            // project row is selected and catalog targets otherwise.
            builder.AddAttribute(135, "disabled", VergleichsZahl < 2);
            builder.AddAttribute(136, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichen));
            builder.AddContent(137, MyResource.Resource.AUSWAHL_BTN_VERGLEICHEN);
            builder.CloseElement();
            builder.AddMarkupContent(138, " ");

            builder.OpenElement(139, "button");
            builder.AddAttribute(140, "type", "button");
            builder.AddAttribute(141, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-vergroessern");
            builder.AddAttribute(142, "title", MyResource.Resource.AUSWAHL_SATZ_VERGROESSERN_HINWEIS);
            builder.AddAttribute(143, "aria-label", MyResource.Resource.AUSWAHL_SATZ_VERGROESSERN);
            // Enlarging needs a selected record and is blocked while the enlarged view is already
            // open.
            builder.AddAttribute(144, "disabled", SatzArt == Satzmarke.Keiner || SatzUeberlagerungOffen);
            builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergroessern));
            builder.AddMarkupContent(146, "<span class=\"epos-zweispalten-pfeil\" aria-hidden=\"true\">⤢</span>\r\n                ");
            builder.OpenElement(147, "span");
            builder.AddAttribute(148, "class", "epos-zweispalten-knopftext");
            builder.AddContent(149, MyResource.Resource.AUSWAHL_SATZ_VERGROESSERN);
            builder.CloseElement();
            builder.CloseElement();

            // Save-as is shown only when a copy delegate exists. It is blocked without a selected
            // catalog row or while an import runs.
            if (KopierenMoeglich)
                {
                builder.OpenComponent<Speichervermerk>(150);
                builder.AddComponentParameter(151, "Text", SpeichernUnterText);
                builder.AddComponentParameter(152, "KnopfKlasse", "epos-knopf epos-knopf--speichern-unter");
                builder.AddComponentParameter(153, "Gesperrt", !KopierenErlaubt);
                builder.AddComponentParameter(154, "Satz", _katalogGewaehlt);
                builder.AddComponentParameter(155, "Speichern", EventCallback.Factory.Create(this, BeiSpeichernUnter));
                builder.AddComponentReferenceCapture(156, wert => _vermerkKopie = (Speichervermerk)wert);
                builder.CloseComponent();
                }

            // The lock component is always rendered. It receives a lock reason while a project row
            // is selected and reports results through BeiSchlossGeschaltet and
            // BeiSchlossAbgelehnt.
            builder.OpenComponent<Katalogschloss>(157);
            builder.AddComponentParameter(158, "Weg", Schloss);
            builder.AddComponentParameter(159, "Zeile", _katalogZeile);
            builder.AddComponentParameter(160, "Sperrgrund", KatalogSperrgrund);
            builder.AddComponentParameter(161, "JaText", JaText);
            builder.AddComponentParameter(162, "NeinText", NeinText);
            builder.AddComponentParameter(163, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
            builder.AddComponentParameter(164, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
            builder.AddComponentReferenceCapture(165, wert => _katalogschloss = (Katalogschloss)wert);
            builder.CloseComponent();

            if (LoeschenMoeglich)
                {
                // While a project row is selected, the delete button only looks disabled through
                // aria-disabled. It still takes clicks, because a real disabled button would fire
                // no click, and the click shows the lock reason as a warning.
                string grund = KatalogSperrgrund;
                if (grund != null)
                    {
                    builder.OpenElement(166, "button");
                    builder.AddAttribute(167, "type", "button");
                    builder.AddAttribute(168, "class", "epos-knopf epos-knopf--loeschen");
                    builder.AddAttribute(169, "aria-disabled", "true");
                    builder.AddAttribute(170, "title", grund);
                    builder.AddAttribute(171, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchlossAbgelehnt(grund)));
                    builder.AddContent(172, LoeschenText);
                    builder.CloseElement();
                    }
                else
                    {
                    builder.OpenElement(173, "button");
                    builder.AddAttribute(174, "type", "button");
                    builder.AddAttribute(175, "class", "epos-knopf epos-knopf--loeschen");
                    // Without a lock reason the button is really disabled when LoeschenErlaubt is
                    // false. The tooltip names write protection only when every target is
                    // protected.
                    builder.AddAttribute(176, "disabled", !LoeschenErlaubt);
                    builder.AddAttribute(177, "title", LoeschenGrund);
                    builder.AddAttribute(178, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
                    builder.AddContent(179, LoeschenText);
                    builder.CloseElement();
                    }
                }

            // With a project row selected, the edit button opens the enlarged view of that row.
            // Otherwise it edits the catalog.
            if (SatzArt == Satzmarke.Projektsatz)
                {
                builder.OpenElement(180, "button");
                builder.AddAttribute(181, "type", "button");
                builder.AddAttribute(182, "class", "epos-knopf epos-knopf--bearbeiten-projekt");
                builder.AddAttribute(183, "title", MyResource.Resource.AUSWAHL_SATZ_ANSEHEN_HINWEIS);
                builder.AddAttribute(184, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiProjektStift(_projektZeile)));
                builder.AddContent(185, BearbeitenText);
                builder.CloseElement();
                }
            else
                {
                builder.OpenElement(186, "button");
                builder.AddAttribute(187, "type", "button");
                builder.AddAttribute(188, "class", "epos-knopf epos-knopf--bearbeiten-katalog");
                builder.AddAttribute(189, "title", (_katalogZeile?.Geschuetzt ?? false)
                    ? MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN
                    : MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
                // Disabled only when there is neither a selected catalog row nor any admin
                // parameters. With no row selected but admin parameters present, the button opens
                // the admin dialog directly.
                builder.AddAttribute(190, "disabled", _katalogZeile == null && Verwaltung == null);
                builder.AddAttribute(191, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten));
                builder.AddContent(192, BearbeitenText);
                builder.CloseElement();
                }
            }

        /// <summary>Der Importknopf rechts unter dem Katalog.</summary>
        private void KatalogFussRechtsAufbauen(RenderTreeBuilder builder)
            {
            if (!ImportMoeglich) return;
            builder.OpenElement(194, "button");
            builder.AddAttribute(195, "type", "button");
            builder.AddAttribute(196, "class", "epos-knopf epos-knopf--import");
            // Blocked while an import is running, so a second run cannot start on top of it.
            builder.AddAttribute(197, "disabled", _laeuft);
            builder.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiImportieren));
            builder.AddContent(199, ImportierenText);
            builder.CloseElement();
            }

        /// <summary>Die Satzansicht: Abweichungsleiste und Grafik.</summary>
        private void SatzAufbauen(RenderTreeBuilder builder)
            {
            // The deviation bar only applies to project profiles. Renewal is blocked when the
            // merker reports KannErneuern false.
            if (_projektZeile != null)
                {
                builder.OpenComponent<Katalogabweichungsleiste>(201);
                builder.AddComponentParameter(202, "Abweichung", Abw.Von(_projektZeile.GanglinieId));
                builder.AddComponentParameter(203, "SatzName", _projektZeile.Bezeichner);
                builder.AddComponentParameter(204, "Erneuern", EventCallback.Factory.Create(this, BeiKatalogErneuern));
                builder.AddComponentParameter(205, "Gesperrt", !Abw.KannErneuern);
                builder.AddComponentParameter(206, "JaText", JaText);
                builder.AddComponentParameter(207, "NeinText", NeinText);
                builder.CloseComponent();
                }
            // The chart appears only after key figures have arrived. While loading, or after an
            // error, the record area shows at most the deviation bar.
            if (_kennzahlen != null)
                {
                builder.OpenComponent<GanglinienGrafik>(208);
                builder.AddComponentParameter(209, "Schluessel", Grafikschluessel);
                builder.AddComponentParameter(210, "Bezeichner", GewaehlterName);
                builder.AddComponentParameter(211, "Kennzahlen", _kennzahlen);
                builder.AddComponentParameter(212, "Bildauftrag", Grafikbild);
                builder.AddComponentParameter(213, "BildauftragMass", GrafikbildMass);
                builder.AddComponentParameter(214, "Einheit", Einheit);
                builder.AddComponentParameter(215, "EinheitGewaehlt", EinheitGewaehlt);
                builder.AddComponentParameter(216, "LabelJahresarbeit", LabelJahresarbeit);
                builder.AddComponentParameter(217, "LabelSpitze", LabelSpitze);
                builder.AddComponentParameter(218, "LabelVollbenutzung", LabelVollbenutzung);
                builder.AddComponentParameter(219, "LabelSortiert", LabelSortiert);
                builder.AddComponentParameter(220, "LabelEinheit", LabelEinheit);
                builder.AddComponentParameter(221, "EinheitKw", EinheitKw);
                builder.AddComponentParameter(222, "EinheitStunden", EinheitStunden);
                builder.AddComponentParameter(223, "Bildtext", Bildtext);
                builder.AddComponentParameter(224, "PlatzhalterBild", PlatzhalterBild);
                builder.CloseComponent();
                }
            }

        /// <summary>Die Namenseingabe für „Speichern unter“.</summary>
        private void KopieAufbauen(RenderTreeBuilder builder)
            {
            // The overlay keeps rendering this fragment, so the early return keeps the name dialog
            // out of the tree while it is closed and gives a fresh dialog on each opening.
            if (!_kopieOffen) return;
            builder.OpenComponent<EPOS.UI.Dialoge.Allgemein.NamensDialog>(245);
            builder.AddComponentParameter(246, "TitelText", KopieTitelText);
            builder.AddComponentParameter(247, "FrageText", KopieFrageText);
            builder.AddComponentParameter(248, "Vorbelegung", _kopieVorschlag);
            builder.AddComponentParameter(249, "MeldungLeer", TextNameLeer);
            builder.AddComponentParameter(250, "OkNurMitText", true);
            // The check runs on the typed name and returns an error text for a name already taken,
            // or null to accept it.
            builder.AddComponentParameter(251, "Pruefung", (Func<string, string>)KopieNamePruefen);
            builder.AddComponentParameter(252, "OkText", OkText);
            builder.AddComponentParameter(253, "AbbrechenText", AbbrechenText);
            builder.AddComponentParameter(254, "Geschlossen", EventCallback.Factory.Create<string>(this, KopieFertig));
            builder.CloseComponent();
            }

        /// <summary>Der Verwaltungsdialog des Katalogs.</summary>
        private void VerwaltungAufbauen(RenderTreeBuilder builder)
            {
            // The admin dialog gets all caller-supplied parameters unchanged, plus its own close
            // callback.
            if (!_verwaltungOffen || Verwaltung == null) return;
            builder.OpenComponent<StromganglinieAdminDialog>(267);
            builder.AddMultipleAttributes(268, Verwaltung);
            builder.AddComponentParameter(269, "Geschlossen", EventCallback.Factory.Create<bool>(this, VerwaltungFertig));
            builder.CloseComponent();
            }

        /// <summary>Die Katalogliste vom Aufrufer ziehen.</summary>
        public async Task KatalogLaden()
            {
            // Deviation results are cleared before anything else, even when no catalog source is
            // set, so the markers are worked out again against the new catalog.
            _abweichung.Vergessen();
            if (Katalogzeilen == null) return;
            // LesenAsync returns both the rows and an error text. The error replaces _listeFehler,
            // so a successful reload clears an earlier error if Fehler comes back empty.
            var ladung = await Katalogladung.LesenAsync(Katalogzeilen, TitelText);
            _katalog = ladung.Zeilen;
            _listeFehler = ladung.Fehler;
            // Marks catalog rows by whether a project profile of the same Bezeichner uses them.
            // This must follow the assignment to _katalog so the new row objects are stamped.
            VerwendungStempeln();
            // Passes the new keys to the selection object and then copies its checked keys, so the
            // list's checkbox state matches _katalogWahl after the reload.
            _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
            _katalogKaestchen = _katalogWahl.Gewaehlte.ToList();
            // Without a previous catalog selection nothing more is needed, and a selected project
            // row stays as it is.
            if (_katalogZeile == null) return;
            // Row objects are new after a reload, so the selection is found again by name. For
            // example, a row renamed or deleted elsewhere is no longer found.
            _katalogZeile = _katalog.FirstOrDefault(z => z.Bezeichner == _katalogGewaehlt);
            // The selected row disappeared, so the name and chart are cleared. Otherwise the chart
            // would still show a profile that is no longer listed.
            if (_katalogZeile == null) { _katalogGewaehlt = ""; GrafikVerwerfen(); }
            }

        private void VerwendungStempeln()
            => Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));

        /// <summary>
        /// Numeric keys are formatted with the invariant culture so key strings match between the
        /// list, the checkboxes and keyboard selection regardless of UI culture.
        /// </summary>
        private static string Projektschluessel(GanglinienProjektZeile z)
            => z.Schluessel.ToString(CultureInfo.InvariantCulture);

        private IReadOnlyList<string> ProjektSchluessel()
            => Zeilen.Select(Projektschluessel).ToList();

        /// <summary>
        /// Uses the rows the list component currently shows after filtering. Before that component
        /// exists, all loaded rows are used.
        /// </summary>
        private IReadOnlyList<string> KatalogSichtbar()
            => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

        /// <summary>Die Ziele in der Projektliste: die angekreuzten Zeilen, sonst die gewählte.</summary>
        private List<GanglinienProjektZeile> ProjektZiele()
            {
            // Checked rows win over the selected row. Results keep the order of Zeilen, and
            // checked keys that match no row are simply not found.
            if (_projektWahl.Anzahl > 0)
                return Zeilen.Where(z => _projektWahl.IstGewaehlt(Projektschluessel(z))).ToList();
            if (_projektZeile != null) return new List<GanglinienProjektZeile> { _projektZeile };
            return new List<GanglinienProjektZeile>();
            }

        /// <summary>Die Ziele im Katalog: die angekreuzten Zeilen, sonst die gewählte.</summary>
        private List<Katalogfilterzeile> KatalogZiele()
            {
            // Results follow the order of the checked keys. A key without a row gives null from
            // FirstOrDefault, and OfType drops it; for example three checked keys with one stale
            // key give two targets.
            if (_katalogWahl.Anzahl > 0)
                return _katalogWahl.Gewaehlte
                    .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                    .OfType<Katalogfilterzeile>()
                    .ToList();
            if (_katalogZeile != null) return new List<Katalogfilterzeile> { _katalogZeile };
            return new List<Katalogfilterzeile>();
            }

        /// <summary>
        /// Clicking the row that is already selected does nothing, so its key figures are not
        /// loaded again.
        /// </summary>
        private Task ProjektZeileKlick(GanglinienProjektZeile zeile)
            => _projektZeile == zeile ? Task.CompletedTask : ProjektZeileWaehlen(zeile);

        private Task BeiProjektTaste(KeyboardEventArgs e)
            => _zweispalten != null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

        /// <summary>
        /// An unknown key from keyboard navigation is ignored. A known key goes through
        /// ProjektZeileKlick, so selecting the current row again is also a no-op.
        /// </summary>
        private Task BeiProjektTastenwahl(string schluessel)
            {
            var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
            return zeile != null ? ProjektZeileKlick(zeile) : Task.CompletedTask;
            }

        private Task BeiVergroessern()
            => _zweispalten != null ? _zweispalten.SatzUeberlagerungOeffnen() : Task.CompletedTask;

        /// <summary>Bei gewählter Projektganglinie ist der Katalogsatz gesperrt.</summary>
        private string KatalogSperrgrund
            => SatzArt == Satzmarke.Projektsatz ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

        private void BeiWahlGeaendert(Auswahlbereich bereich)
            {
            }

        /// <summary>Eine Projektganglinie wählen und ihre Kennzahlen laden.</summary>
        private Task ProjektZeileWaehlen(GanglinienProjektZeile zeile)
            {
            // Selecting a project row clears the catalog selection, so SatzArt becomes Projektsatz
            // and the catalog-only buttons switch to their locked form.
            _projektZeile = zeile;
            _katalogZeile = null;
            _katalogGewaehlt = "";
            return GrafikLaden(WahlZu(zeile));
            }

        /// <summary>
        /// Project profiles are requested by their GanglinieId with the catalog flag false. The
        /// Bezeichner is carried along for messages and the chart title.
        /// </summary>
        private static GanglinienWahl WahlZu(GanglinienProjektZeile zeile)
            => new(false, zeile.GanglinieId, zeile.Bezeichner);

        /// <summary>Die Zahl der zu vergleichenden Ganglinien: bei gewählter
        /// Projektganglinie die Projektziele, sonst die Katalogziele.</summary>
        private int VergleichsZahl => SatzArt == Satzmarke.Projektsatz ? ProjektZiele().Count : KatalogZiele().Count;

        /// <summary>Vergleicht die Ziele: Projektganglinien über ihre Kennzahlen,
        /// Katalogganglinien in der Katalogliste.</summary>
        private async Task BeiVergleichen()
            {
            // Results are shown by the catalog list component, so nothing happens before it has
            // been rendered.
            if (_katalogliste == null) return;
            if (SatzArt == Satzmarke.Projektsatz)
                {
                // For project profiles, key figures are loaded for every target through the
                // Kennzahlen delegate and turned into label and value pairs in the current unit.
                // Any error text goes to _satzFehler.
                var (saetze, fehler) = await Ganglinienvergleich.SaetzeAsync(ProjektZiele(), z => z.Bezeichner,
                    WahlZu, Kennzahlen, (_, k) =>
                        {
                        var kv = new List<(string, string)>();
                        Ganglinienvergleich.Kennzahlen(kv, k, Einheit, LabelJahresarbeit, LabelSpitze,
                            LabelVollbenutzung, EinheitKw, EinheitStunden);
                        return kv;
                        });
                _satzFehler = fehler;
                // Only two or more successfully loaded records are compared. With fewer, only the
                // error text shows what went wrong.
                if (saetze.Count >= 2) _katalogliste.VergleichenWerte(saetze);
                return;
                }
            // Catalog targets are compared by key inside the list component, which needs at least
            // two.
            var ziele = KatalogZiele();
            if (ziele.Count >= 2)
                _katalogliste.Vergleichen(ziele.Select(z => z.Schluessel).ToList());
            }

        /// <summary>Eine Katalogzeile wählen und ihre Kennzahlen laden.</summary>
        private Task KatalogZeileWaehlen(string bezeichner)
            {
            // The Bezeichner is the catalog's identity here. An unknown name returns without
            // changing the selection.
            var zeile = _katalog.FirstOrDefault(z => z.Bezeichner == bezeichner);
            if (zeile == null) return Task.CompletedTask;
            _katalogZeile = zeile;
            _katalogGewaehlt = zeile.Bezeichner;
            _projektZeile = null;
            _meldung = "";
            // Catalog profiles are requested by name with the catalog flag true and id 0.
            return GrafikLaden(new GanglinienWahl(true, 0, zeile.Bezeichner));
            }

        /// <summary>Lädt die Kennzahlen der gewählten Ganglinie.</summary>
        private async Task GrafikLaden(GanglinienWahl wahl)
            {
            // The new request is stored before awaiting, and the old figures and error are
            // cleared, so the view empties at once instead of showing the previous profile.
            _wahl = wahl;
            _kennzahlen = null;
            _satzFehler = "";
            if (Kennzahlen == null) return;
            var (kennzahlen, fehler) = await Katalogladung.SatzAsync(() => Kennzahlen(wahl), wahl.Bezeichner);
            // A newer selection replaced _wahl while this load was running, so the result is
            // dropped. For example, clicking A and then quickly B keeps only B's figures, even if
            // A's answer arrives last.
            if (!ReferenceEquals(_wahl, wahl)) return;
            _kennzahlen = kennzahlen;
            _satzFehler = fehler;
            }

        private string GewaehlterName => _wahl?.Bezeichner ?? "";

        /// <summary>
        /// A key such as "P|7|Name" for project id 7 or "K|0|Name" for a catalog row. It changes
        /// with every selection, which lets the chart component tell profiles apart.
        /// </summary>
        private string Grafikschluessel => _wahl == null ? ""
            : (_wahl.AusKatalog ? "K|" : "P|") + _wahl.GanglinieId.ToString() + "|" + _wahl.Bezeichner;

        /// <summary>
        /// A selected project row takes precedence over a catalog row. With neither selected the
        /// record view is empty and several buttons are blocked.
        /// </summary>
        private Satzmarke SatzArt
            => _projektZeile != null ? Satzmarke.Projektsatz
                : _katalogZeile != null ? Satzmarke.Katalogsatz
                : Satzmarke.Keiner;

        private string SatzName
            => SatzArt == Satzmarke.Keiner ? null : _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

        /// <summary>
        /// The closure reads _wahl when the chart calls it, not when it is created. It is null when
        /// there is no drawing delegate or no selection.
        /// </summary>
        private Func<bool, Zeichenmodell> Grafikbild
            => Bildauftrag != null && _wahl != null
                ? sortiert => Bildauftrag(_wahl, sortiert)
                : null;

        private Func<bool, int, int, Zeichenmodell> GrafikbildMass
            => BildauftragMass != null && _wahl != null
                ? (sortiert, breite, hoehe) => BildauftragMass(_wahl, sortiert, breite, hoehe)
                : null;

        /// <summary>Der Bearbeiten-Knopf unter dem Katalog.</summary>
        private async Task BeiKatalogBearbeiten()
            {
            // With a catalog row selected, the same path as that row's pencil is taken. Otherwise
            // the admin dialog opens directly.
            if (_katalogZeile != null) await BeiKatalogStift(_katalogZeile);
            else BeiBearbeiten();
            }

        /// <summary>Der Stift einer Projektzeile öffnet die vergrößerte Satzansicht.</summary>
        private async Task BeiProjektStift(GanglinienProjektZeile zeile)
            {
            // Selects the row first if needed and waits for its key figures before opening the
            // enlarged view.
            if (_projektZeile != zeile) await ProjektZeileWaehlen(zeile);
            if (_zweispalten != null) await _zweispalten.SatzUeberlagerungOeffnen();
            }

        /// <summary>Der Stift einer Katalogzeile: ungeschützte Zeilen in der
        /// Verwaltung bearbeiten, sonst die Satzansicht öffnen.</summary>
        private async Task BeiKatalogStift(Katalogfilterzeile zeile)
            {
            // The row is selected before deciding. Unprotected rows go to the admin dialog when
            // one is configured; protected rows, or any row without admin parameters, open in the
            // enlarged view.
            if (_katalogGewaehlt != zeile.Bezeichner)
                await KatalogZeileWaehlen(zeile.Bezeichner);
            if (!zeile.Geschuetzt && Verwaltung != null) { BeiBearbeiten(); return; }
            if (_zweispalten != null) await _zweispalten.SatzUeberlagerungOeffnen();
            }

        /// <summary>Die Kästchen der Katalogliste übernehmen.</summary>
        private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
            {
            // Both copies of the checked keys must change together, because the list renders from
            // _katalogKaestchen and the targets are read from _katalogWahl.
            _katalogKaestchen = gewaehlt;
            _katalogWahl.Setzen(gewaehlt);
            }

        /// <summary>Die Kästchen der Katalogliste leeren.</summary>
        private void KatalogKaestchenLeeren()
            {
            _katalogWahl.Leeren();
            _katalogKaestchen = new List<string>();
            }

        /// <summary>Öffnet den Verwaltungsdialog des Katalogs.</summary>
        private void BeiBearbeiten()
            {
            // Opening the admin dialog drops a project selection. The chart is kept only when a
            // catalog row is selected.
            _projektZeile = null;
            if (_katalogZeile == null) GrafikVerwerfen();
            _verwaltungOffen = true;
            }

        private async Task VerwaltungFertig(bool ok)
            {
            // The admin dialog may have changed catalog files, so the catalog is reloaded whatever
            // the result.
            _verwaltungOffen = false;
            await KatalogLaden();
            }

        /// <summary>Der erste Schlüssel neuer Projektzeilen.</summary>
        public const int StartIndex = 100000;
        /// <summary>
        /// The counter is only ever raised in BeiHinzu. New rows therefore get keys of at least
        /// StartIndex, above every existing key.
        /// </summary>
        private int _naechsterSchluessel = StartIndex;

        /// <summary>Übernimmt die Katalogziele als neue Projektganglinien und
        /// wählt die zuletzt angelegte.</summary>
        private async Task BeiHinzu()
            {
            // Each catalog target becomes a new project profile with GanglinieId 0 and the catalog
            // Bezeichner. The same name may be added more than once.
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return;
            GanglinienProjektZeile neu = null;
            // Raises the counter past existing keys. For example, with keys 100000 and 100004
            // present the next new row gets 100005, and keys below the counter leave it unchanged.
            foreach (var z in Zeilen) if (z.Schluessel >= _naechsterSchluessel) _naechsterSchluessel = (int)z.Schluessel + 1;
            foreach (var ziel in ziele)
                {
                neu = new GanglinienProjektZeile(_naechsterSchluessel++, 0, ziel.Bezeichner);
                Zeilen.Add(neu);
                }
            // Checkboxes are cleared after use. A single added selected row leaves the catalog
            // selection untouched until ProjektZeileWaehlen clears it.
            if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
            // The last added row is selected and its key figures loaded. neu is never null here
            // because at least one target exists.
            await ProjektZeileWaehlen(neu);
            Geaendert?.Invoke();
            }

        /// <summary>Entfernt die Projektziele aus der Projektliste.</summary>
        private void BeiEntfernen()
            {
            // Removes the checked rows, or else the selected one, from the caller's list. It then
            // clears checks, selection and chart, and notifies the caller.
            var ziele = ProjektZiele();
            if (ziele.Count == 0) return;
            foreach (var ziel in ziele) Zeilen.Remove(ziel);
            _projektWahl.Leeren();
            _projektZeile = null;
            GrafikVerwerfen();
            Geaendert?.Invoke();
            }

        /// <summary>Grafikzustand verwerfen.</summary>
        private void GrafikVerwerfen()
            {
            // Clearing both makes the record area empty and turns Grafikbild and GrafikbildMass
            // into null.
            _wahl = null;
            _kennzahlen = null;
            }

        /// <summary>Import: Datei wählen, einlesen lassen (das Raster ermittelt die Datei: Stunden oder
        /// Viertelstunden), Ergebnis melden und bei Erfolg den Katalog neu laden.</summary>
        private async Task BeiImportieren()
            {
            // Returns quietly without delegates, while an import runs, or before the import
            // component exists.
            if (!ImportMoeglich || _laeuft || _import == null) return;
            _meldung = "";
            var datei = await DateiWaehlen!(Dateifilter);
            // An empty or null path means the file picker was cancelled.
            if (string.IsNullOrEmpty(datei)) return;
            // Passes the default grid and leaves it to the import run to work out the real grid
            // from the file. A null result means nothing is reported.
            var ergebnis = await _import.Starten(datei, SpeicherEngine.GanglinienRaster.Default);
            if (ergebnis == null) return;
            if (!string.IsNullOrEmpty(ergebnis.Meldung))
                Melden(ergebnis.Meldung, GanglinienImportLauf.StufeZu(ergebnis));
            // Only a successful import reloads the catalog. Other outcomes just show their
            // message.
            if (ergebnis.Ausgang == ImportAusgang.Erfolg) await KatalogLaden();
            }

        /// <summary>Löschknopf: schreibgeschützte und einem Projekt zugeordnete
        /// Ziele werden übersprungen, für die übrigen wird nachgefragt.</summary>
        private async Task BeiLoeschen()
            {
            // LoeschenErlaubt is checked again because the click may come from a state older than
            // the last render.
            if (!LoeschenErlaubt || Loeschen == null) return;
            var ziele = KatalogZiele();
            if (ziele.Count == 0) return;

            var zugeordnet = new List<Katalogfilterzeile>();
            // Only unprotected targets are checked for project assignment. Without a
            // HatProjektzuordnung delegate none counts as assigned.
            foreach (var z in ziele.Where(z => !z.Geschuetzt))
                {
                bool hat = HatProjektzuordnung != null && await HatProjektzuordnung(z.Bezeichner);
                if (hat) zugeordnet.Add(z);
                }
            // For a single target the reason is reported at once without a confirmation.
            // Assignment is checked before protection, and the two exclude each other because
            // protected rows are never checked for assignment.
            if (ziele.Count == 1)
                {
                if (zugeordnet.Count > 0)
                    { Melden(TextZuordnung, EPOS.UI.Bausteine.WarnStufe.Warnung); return; }
                if (ziele[0].Geschuetzt)
                    { Melden(TextSchreibgeschuetzt, EPOS.UI.Bausteine.WarnStufe.Warnung); return; }
                }
            _loeschGesperrt = ziele.Where(z => z.Geschuetzt).ToList();
            _loeschZugeordnet = zugeordnet;
            // The rows left to delete. Example: targets A (protected), B (assigned) and C give
            // _loeschziele = [C], and the question then mentions A and B as skipped.
            _loeschziele = ziele.Except(_loeschGesperrt).Except(_loeschZugeordnet).ToList();
            // When every target is skipped, the warning names assignment if any row was assigned
            // and write protection otherwise.
            if (_loeschziele.Count == 0)
                {
                Melden(_loeschZugeordnet.Count > 0 ? TextZuordnung : TextSchreibgeschuetzt,
                    EPOS.UI.Bausteine.WarnStufe.Warnung);
                return;
                }
            _loeschfrageOffen = true;
            }

        /// <summary>Die Löschfrage benennt alle Ziele und, falls etwas
        /// übersprungen wurde, was unangetastet bleibt.</summary>
        private string LoeschfrageText
            {
            get
                {
                // One target uses the single-name template; several use the counted template with
                // quoted names joined by commas. Skipped protected and assigned rows are added as
                // extra sentences.
                var text = _loeschziele.Count <= 1
                    ? string.Format(VorlageLoeschfrage, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                    : string.Format(MyResource.Resource.Culture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                        _loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
                if (_loeschGesperrt.Count > 0)
                    text += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                        string.Join(", ", _loeschGesperrt.Select(z => "„" + z.Bezeichner + "“")));
                if (_loeschZugeordnet.Count > 0)
                    text += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.GANGL_UEBERSPRUNGEN_ZUGEORDNET,
                        string.Join(", ", _loeschZugeordnet.Select(z => "„" + z.Bezeichner + "“")));
                return text;
                }
            }

        private async Task LoeschfrageBeantwortet(bool? antwort)
            {
            // The target list is taken and reset before anything else, so a later question cannot
            // reuse it whatever the answer.
            _loeschfrageOffen = false;
            var ziele = _loeschziele;
            _loeschziele = new();
            // Only an explicit yes deletes anything. No and a dismissed dialog both arrive as
            // something other than true.
            if (antwort != true || Loeschen == null || ziele.Count == 0) return;
            var geloescht = new List<string>();
            string fehler = "";
            foreach (var z in ziele)
                {
                var grund = "";
                // Each row is deleted separately. The failure callback stores its reason and
                // returns false, so only the first failure's reason, or the protection text, is
                // reported.
                if (await Katalogladung.LoeschenAsync(() => Loeschen(z.Bezeichner), z.Bezeichner, g => { grund = g; return false; }))
                    geloescht.Add(z.Bezeichner);
                else if (fehler.Length == 0) fehler = grund.Length > 0 ? grund : TextSchreibgeschuetzt;
                }
            // If the selected catalog row was deleted, its selection and chart are cleared before
            // the reload.
            if (geloescht.Contains(_katalogGewaehlt)) { _katalogZeile = null; _katalogGewaehlt = ""; GrafikVerwerfen(); }
            if (geloescht.Count > 0) KatalogKaestchenLeeren();
            // The catalog is reloaded before the message is set so that both appear together. A
            // failure message replaces the success text even when some rows were deleted.
            await KatalogLaden();
            if (fehler.Length > 0) Melden(fehler, EPOS.UI.Bausteine.WarnStufe.Warnung);
            else Melden(string.Format(VorlageGeloescht, string.Join(", ", geloescht)), EPOS.UI.Bausteine.WarnStufe.Erfolg);
            }

        /// <summary>„Speichern unter“: öffnet die Namenseingabe mit Vorschlag.</summary>
        private void BeiSpeichernUnter()
            {
            // A copy always starts from the selected catalog row. Checked rows are not used.
            if (!KopierenErlaubt || _katalogZeile == null) return;
            _meldung = "";
            // Suggests the source name plus the resource suffix, for example "Base" plus the
            // suffix.
            _kopieVorschlag = _katalogZeile.Bezeichner + KopieZusatz;
            _kopieOffen = true;
            }

        /// <summary>Ein schon vergebener Name ergibt eine Fehlermeldung.</summary>
        private string KopieNamePruefen(string name)
            => _katalog.Any(z => string.Equals(z.Bezeichner, name, StringComparison.Ordinal))
                ? string.Format(TextNameVergeben, name) : null;

        /// <summary>
        /// A blank name, which also comes back when the name dialog is cancelled, ends the copy
        /// without a message.
        /// </summary>
        private async Task KopieFertig(string name)
            {
            _kopieOffen = false;
            if (string.IsNullOrWhiteSpace(name) || Kopieren == null || _katalogZeile == null) return;
            var quelle = _katalogZeile.Bezeichner;
            var grund = "";
            // The source name is read before awaiting, so a selection change during the copy does
            // not change which row is copied.
            var ok = await Katalogladung.SchreibenAsync(() => Kopieren(quelle, name), name, g => { grund = g; return false; });
            // The catalog is reloaded in both cases so the list matches the files. The save marker
            // records success or is cleared on failure.
            await KatalogLaden();
            Melden(ok ? string.Format(VorlageKopiert, quelle, name) : grund.Length > 0 ? grund : TextKopieFehler,
                ok ? EPOS.UI.Bausteine.WarnStufe.Erfolg : EPOS.UI.Bausteine.WarnStufe.Fehler);
            if (ok) _vermerkKopie?.Gespeichert();
            else _vermerkKopie?.Leeren();
            }

        /// <summary>Der Vermerk der letzten Kopie.</summary>
        public string KopieVermerk => _vermerkKopie?.Vermerk ?? "";

        /// <summary>
        /// The save bar's result is passed to the caller: true for OK and false for cancel.
        /// </summary>
        private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(ok);

        private Task BeiTaste(KeyboardEventArgs e)
            {
            // Escape schließt den Dialog wie Abbrechen, solange nichts darüber offen ist.
            if (e.Key != "Escape") return Task.CompletedTask;
            // An open lock question takes precedence, so Escape is left to it rather than closing
            // the dialog.
            if (_katalogschloss?.FrageOffen ?? false) return Task.CompletedTask;
            // Any open overlay, question, enlarged view or import step blocks closing by Escape.
            if (_verwaltungOffen || _loeschfrageOffen || _kopieOffen || (_zweispalten?.SatzUeberlagerungOffen ?? false) || (_import?.EtwasOffen ?? false)) return Task.CompletedTask;
            // In wizard mode Escape never closes the dialog. Otherwise it reports false just like
            // cancel.
            return Wizard ? Task.CompletedTask : Geschlossen.InvokeAsync(false);
            }
        }
    }
