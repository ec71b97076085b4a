/*
 * Hosts the whole application surface as one Blazor component that shows exactly one mask at a
 * time, chosen by the string key in _ansicht, and falls back to the project list. Every navigation
 * goes through Zeige. It builds the mask's parameter dictionary from a host override or the
 * injected IProjektQuelle, stores it in that mask's field and switches the key. Arbeitsbereich
 * then renders the first branch whose key matches and whose field is non-null. Closing callbacks
 * either reset everything through ZurueckZurListe or walk back a short remembered path. The open
 * project is kept in step across this component, the global project context and the page state by
 * ProjektSetzen. Events from outside are marshalled onto the renderer with InvokeAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten
{
    /// <summary>
    /// Die Wurzel der Anwendung: sie zeigt die jeweils gewählte Maske oder die Projektliste.
    /// </summary>
    public class AppWurzel : ComponentBase, EPOS.UI.Dienste.INavigationsZiel, System.IDisposable
    {
        /// <summary>
        /// Key of the mask now shown. Zeige sets it only after that mask's Gaben were built. If a
        /// key's Gaben field is null, Arbeitsbereich skips that branch and ends at the project
        /// list.
        /// </summary>
        private string _ansicht = "";
        /// <summary>
        /// Rows of the project list, reloaded by Laden after most flows. ProjektSetzen also
        /// searches it by Id, and ProjektAnzahl reports its count.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<EPOS.UI.Dienste.ProjektZeile> _projekte = System.Array.Empty<EPOS.UI.Dienste.ProjektZeile>();
        /// <summary>
        /// Energy-carrier pairs for the variant dialog, fetched anew each time that mask opens. The
        /// empty default lets the dialog render without a null check.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>> _energietraeger = System.Array.Empty<System.ValueTuple<int, string>>();
        /// <summary>
        /// Data of the BHKW comparison dialog. Its TarifGaben function feeds _bhkwTarif, and both
        /// dialogs share the view key BHKW_WIRTSCHAFTLICHKEIT.
        /// </summary>
        private EPOS.UI.Dienste.BhkwDialogDaten? _bhkw;
        /// <summary>Die Gaben der Tarifstruktur, die der Tarifknopf des BHKW-Dialogs öffnet; <c>null</c>, solange sie zu ist.</summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _bhkwTarif;
        /// <summary>
        /// From here on, each nullable dictionary holds the Gaben of one mask while it is open.
        /// Zeige fills it, Arbeitsbereich renders the mask only while it is non-null, and
        /// ZurueckZurListe clears most of them.
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _simulation;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kiAssistent;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _assistent;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _auslegung;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _pufferAuslegung;
        /// <summary>
        /// Component references captured during rendering. Zeige, VerlassenFraglich and
        /// DarfVerlassen ask them for unsaved input, and StehendeMarke asks for the current step.
        /// They are only consulted together with a matching _ansicht.
        /// </summary>
        private EPOS.UI.Seiten.Strom.StromspeicherAuslegungSeite? _auslegungSeite;
        private EPOS.UI.Seiten.Simulation.SimulationSeite? _simulationSeite;
        private EPOS.UI.Seiten.Start.Startseite? _startseiteSeite;
        /// <summary>
        /// Entry mode handed to the assistant page. Zeige derives it from the operating mode b
        /// whenever the assistant opens.
        /// </summary>
        private EPOS.UI.Seiten.Assistent.AssistentEinstieg _assistentEinstieg;
        /// <summary>
        /// Set to true once the leave question was answered or the mask was closed, so Zeige and
        /// DarfVerlassen do not ask again. Each fresh open of the simulation resets it to false.
        /// </summary>
        private bool _simulationGeklaert;
        /// <summary>
        /// Same role as _simulationGeklaert for the storage sizing mask. Opening
        /// STROMSPEICHER_AUSLEGUNG resets it to false, and closing or a settled leave sets it to
        /// true.
        /// </summary>
        private bool _auslegungGeklaert;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _startseite;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _berichteKosten;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _klimadaten;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _projektVariante;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _projektKopie;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _projektLoeschen;
        /// <summary>
        /// Result text of a deletion, held from BeiLoeschauftrag until the selection dialog closes.
        /// BeiProjektLoeschenFertig shows it and resets both fields.
        /// </summary>
        private string _loeschmeldung = "";
        private bool _loeschFehler;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _peakShaving;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _stromganglinien;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _waermebedarfe;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kostenverwaltung;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _nutzungsdauern;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kaeltemittel;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _rueckkuehlwerk;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _gesetzeskatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _nutzungsartKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _baustoffKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _bauteilaufbauKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kaeltemaschineKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kaeltemaschineAnlage;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _betriebskalender;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _bauteilkatalogImport;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _sonnenschutzKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _sonneneintragsanteile;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _modulKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _gebaeudeAdmin;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _projektgebaeude;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _kaeltebedarf;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _strombedarf;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _erzeugerKatalog;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _waermepumpeStamm;
        private EPOS.UI.Dienste.ProjektTransferDaten? _projektTransfer;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _einstellungen;
        private System.Collections.Generic.IReadOnlyDictionary<string, object>? _menueansicht;
        /// <summary>
        /// Row of the open project, or null. ProjektSetzen may store a placeholder row with empty
        /// texts when the id is not in _projekte.
        /// </summary>
        private EPOS.UI.Dienste.ProjektZeile? _projekt;
        /// <summary>
        /// Global project context, subscribed in OnInitialized and unsubscribed in Dispose.
        /// </summary>
        private WindowsFormsApplication1.IProjektKontext? _kontext;
        private EPOS.UI.Seiten.Assistent.AssistentSeite? _assistentSeite;
        /// <summary>
        /// Same role as _simulationGeklaert for the assistant. Opening the assistant resets it, and
        /// ZurueckZurListe or a settled leave sets it.
        /// </summary>
        private bool _assistentGeklaert;
        /// <summary>
        /// Step mark handed to the simulation page, for example "schritt=3" for the result step. It
        /// is empty for the default step.
        /// </summary>
        private string _simulationMarke = "";
        /// <summary>
        /// Start-page step mark and requested tab, both handed to the page as parameters on each
        /// open.
        /// </summary>
        private string _startseiteMarke = "";
        private string _startseiteReiter = "";
        /// <summary>
        /// One-shot wishes recorded by OeffneMaske. The next open of the start page or of the
        /// reports tab copies the wish and clears it, so a later open starts without one.
        /// </summary>
        private string _reiterwunschOffen = "";
        private string _berichteKostenBlatt = "";
        private string _blattwunschOffen = "";
        /// <summary>
        /// Step mark of a navigation that waits for an asynchronous leave question. The question's
        /// continuation reads it back after the await.
        /// </summary>
        private string _verlassenMarke = "";

        /// <summary>Die Seite, die der offene Reiter „Berichte und Kosten“ einmal zeigen soll; leer ohne.</summary>
        private string _seitenwunsch = "";

        /// <summary>Der Seitenwunsch des Reiters, einmal gelesen.</summary>
        private string Seitenwunsch()
        {
            // Reading clears the wish, so the reports page gets it exactly once. With a wish "X",
            // the first call returns "X" and every later call returns "".
            var wunsch = _seitenwunsch;
            _seitenwunsch = "";
            return wunsch;
        }
        /// <summary>
        /// Message shown above the project list. AnsichtAbgelehnt also uses it as the reason when
        /// an open fails, so it is cleared before fresh opens from the catalogue row and the list.
        /// </summary>
        private string _statuszeile = "";
        /// <summary>
        /// Outcome message of a finished flow, shown on the start page. The flag switches the
        /// banner from success to warning.
        /// </summary>
        private string _startmeldung = "";
        private bool _startmeldungWarnung;
        /// <summary>
        /// Error text of the last failed open. Only the start-page branch renders it, and
        /// OeffneMaske clears it before each new attempt.
        /// </summary>
        private string _ansichtFehler = "";
        /// <summary>
        /// Licence state taken over at start. The banner text stays empty unless the state asks for
        /// a warning.
        /// </summary>
        private WindowsFormsApplication1.LizenzLage? _lizenz;
        private string _lizenzbanner = "";
        /// <summary>
        /// Maximum number of remembered back-path entries. When a fourth entry is pushed, the
        /// oldest one is dropped.
        /// </summary>
        private const int RUECKWEG_TIEFE = 3;
        /// <summary>
        /// Back path as pairs of view key and step mark, newest last. It is cleared whenever the
        /// start page or project list is opened, and by ZurueckZurListe.
        /// </summary>
        private readonly System.Collections.Generic.List<System.ValueTuple<string, string>> _rueckweg = new();
        /// <summary>
        /// Help context of the visible mask. HilfekontextGemeldet changes it only when the reported
        /// value differs.
        /// </summary>
        private EPOS.UI.Dienste.Hilfekontext _hilfekontext = EPOS.UI.Dienste.Hilfekontext.Keiner;
        private EPOS.UI.Dienste.Hilfekontextmelder? _melder;

        /// <summary>
        /// Die Datenquelle der Projekte und Masken.
        /// </summary>
        [Inject]
        private EPOS.UI.Dienste.IProjektQuelle Quelle { get; set; } = default!;

        /// <summary>
        /// Die Ansicht, die beim Start und nach jedem Vorgang gezeigt wird.
        /// </summary>
        [Parameter]
        public string Startansicht { get; set; } = "PROJEKTLISTE";

        /// <summary>
        /// Wie lange die Lizenzmeldung stehen bleibt.
        /// </summary>
        [Parameter]
        public TimeSpan HinweisDauer { get; set; } = TimeSpan.FromSeconds(20);

        /// <summary>
        /// The texts below are parameters so a host can replace them. Each {0} is filled by
        /// string.Format: the variant texts get the new variant's name, and the deletion texts get
        /// a count or an error text.
        /// </summary>
        [Parameter]
        public string MeldungAngelegt { get; set; } = "Variante „{0}“ wurde angelegt.";

        [Parameter]
        public string MeldungNichtAngelegt { get; set; } = "Es wurde keine Variante angelegt.";

        [Parameter]
        public string MeldungGespeichert { get; set; } = "Die Angaben wurden gespeichert.";

        [Parameter]
        public string KeinBhkwText { get; set; } = "Zu diesem Projekt gibt es keine BHKW-Vergleichsgruppe.";

        [Parameter]
        public string KeineSimulationText { get; set; } = "Zu diesem Projekt lässt sich die Simulation nicht öffnen.";

        [Parameter]
        public string KeinAssistentText { get; set; } = "Der Hilfe-Assistent steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeinProjektassistentText { get; set; } = "Der Projektassistent steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineStartseiteText { get; set; } = "Die Startseite steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineBerichteText { get; set; } = "Berichte und Kosten stehen auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineAuslegungText { get; set; } = "Die Stromspeicher-Auslegung steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineKlimadatenText { get; set; } = "Die Klimadaten stehen auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineProjektvarianteText { get; set; } = "„Als Variante speichern“ steht hier nicht zur Verfügung: Es ist kein Projekt mit einem Stammprojekt geöffnet.";

        [Parameter]
        public string KeineProjektkopieText { get; set; } = "„Speichern unter“ steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeinZuletztText { get; set; } = "Es wurde noch kein Projekt geöffnet, das noch besteht.";

        [Parameter]
        public string KeinProjektLoeschenText { get; set; } = "„Projekt löschen“ steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string LoeschenTitelText { get; set; } = "Projekte löschen";

        /// <summary>
        /// {0} receives the number of distinct positive project ids deleted. For example, a
        /// selection of ids 4, 4, 0 and 9 reports 2.
        /// </summary>
        [Parameter]
        public string MeldungGeloescht { get; set; } = "{0} Projekt(e) gelöscht.";

        /// <summary>
        /// {0} receives the error text returned by ProjekteLoeschen.
        /// </summary>
        [Parameter]
        public string MeldungNichtGeloescht { get; set; } = "Die Projekte wurden nicht gelöscht: {0}";

        [Parameter]
        public string KeinPeakShavingText { get; set; } = "Die Lastspitzenkappung steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineStromganglinienText { get; set; } = "Die Stromganglinien-Verwaltung steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineWaermebedarfeText { get; set; } = "Die Verwaltung der Wärmelastgänge steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineKostenverwaltungText { get; set; } = "Die Kostenverwaltung steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeineNutzungsdauernText { get; set; } = "Die Nutzungsdauern stehen auf diesem Gerät noch nicht zur Verfügung.";

        /// <summary>
        /// These defaults come from the resource class, so they follow its culture rather than a
        /// fixed German literal.
        /// </summary>
        [Parameter]
        public string KeinKaeltemittelText { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMT_NICHT_VERFUEGBAR;

        [Parameter]
        public string KeinRueckkuehlwerkText { get; set; } = WindowsFormsApplication1.MyResource.Resource.RKW_NICHT_VERFUEGBAR;

        [Parameter]
        public string KeinGesetzeskatalogText { get; set; } = "Der Gesetzeskatalog steht auf diesem Gerät noch nicht zur Verfügung.";

        [Parameter]
        public string KeinBaustoffKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_KEINE_ANSICHT;

        [Parameter]
        public string KeinBauteilaufbauKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_KEINE_ANSICHT;

        [Parameter]
        public string KeinKaeltemaschineKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_KEINE_ANSICHT;

        [Parameter]
        public string KeineKaeltemaschineAnlageText { get; set; } = WindowsFormsApplication1.MyResource.Resource.KMA_KEINE_ANSICHT;

        /// <summary>
        /// Format used by AnsichtFehlerFormat. Argument 0 is the mask's display name from
        /// Maskenname, and argument 1 is the reason text.
        /// </summary>
        [Parameter]
        public string AnsichtFehlerText { get; set; } = WindowsFormsApplication1.MyResource.Resource.WURZEL_ANSICHT_FEHLER;

        [Parameter]
        public string KeinBetriebskalenderText { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAL_KEINE_ANSICHT;

        [Parameter]
        public string KeinBauteilkatalogImportText { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_KEINE_ANSICHT;

        [Parameter]
        public string KeinSonnenschutzKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.SSV_KEINE_ANSICHT;

        [Parameter]
        public string KeinSonneneintragsanteileText { get; set; } = WindowsFormsApplication1.MyResource.Resource.SEA_KEINE_ANSICHT;

        [Parameter]
        public string KeinePufferAuslegungText { get; set; } = WindowsFormsApplication1.MyResource.Resource.PAUS_KEINE_ANSICHT;

        [Parameter]
        public string KeinNutzungsartKatalogText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ZPGK_KEINE_ANSICHT;

        /// <summary>
        /// Label of the catalogue button and of the catalogue choice in the project list. Both are
        /// passed through unchanged.
        /// </summary>
        [Parameter]
        public string KnopfKatalogeText { get; set; } = WindowsFormsApplication1.MyResource.Resource.KATEIN_KNOPF;

        [Parameter]
        public string KatalogwahlText { get; set; } = WindowsFormsApplication1.MyResource.Resource.KATEIN_LISTE;

        /// <summary>
        /// Die Kopfleiste, die Lizenzmeldung und darunter der Arbeitsbereich mit dem Hilfekontextmelder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder baum)
        {
            // The header fragment comes first. When Kopfleiste is null, AddContent adds nothing
            // for it, and the start page then draws its own band.
            baum.AddContent(0, Kopfleiste);
            // The licence banner is added only for a non-empty text. LizenzlageUebernehmen leaves
            // the text empty when no warning is due.
            if (_lizenzbanner.Length>0)
            {
                baum.OpenComponent<EPOS.UI.Bausteine.Lizenzbanner>(1);
                baum.AddComponentParameter(2, "Stufe", Bannerstufe);
                baum.AddComponentParameter(3, "Text", _lizenzbanner);
                baum.AddComponentParameter(4, "Verfaellt", Bannerfrist);
                baum.CloseComponent();
            }
            // The help-context reporter cascades to every mask with IsFixed set, so descendants
            // read it once and never subscribe to changes. This works because _melder is created
            // once in OnInitialized and never replaced.
            baum.OpenComponent<CascadingValue<EPOS.UI.Dienste.Hilfekontextmelder>>(5);
            baum.AddComponentParameter(6, "Value", _melder);
            baum.AddComponentParameter(7, "IsFixed", true);
            baum.AddComponentParameter(8, "ChildContent", (RenderFragment)Arbeitsbereich);
            baum.CloseComponent();
            // The consent question is always part of the tree. It is open only while
            // EinwilligungErfragen has a pending question, and its answer goes to
            // EinwilligungBeantwortet.
            baum.OpenComponent<EPOS.UI.Bausteine.Rueckfrage>(193);
            baum.AddComponentParameter(194, "Offen", _einwilligungsfrage!=null);
            baum.AddComponentParameter(195, "TitelText", Resource.KI_DIALOGDATEN_FRAGE_TITEL);
            baum.AddComponentParameter(196, "Frage", Resource.KI_DIALOGDATEN_FRAGE);
            baum.AddComponentParameter(197, "JaText", Resource.KI_DIALOGDATEN_JA);
            baum.AddComponentParameter(198, "NeinText", Resource.KI_DIALOGDATEN_NEIN);
            baum.AddComponentParameter(199, "Beantwortet", EventCallback.Factory.Create<bool?>(this, EinwilligungBeantwortet));
            baum.CloseComponent();
        }

        /// <summary>Die offene Frage nach der Einwilligung in die Übertragung der Feldwerte; null, solange keine gestellt ist.</summary>
        private TaskCompletionSource<bool>? _einwilligungsfrage;

        /// <summary>
        /// Die <see cref="WindowsFormsApplication1.KiEinwilligung.Rueckfrage"/> dieser Oberfläche: zeigt die Rückfrage und
        /// wartet auf ihre Antwort (nur Ja willigt ein).
        /// </summary>
        private async Task<bool> EinwilligungErfragen()
        {
            // RunContinuationsAsynchronously keeps the awaiting caller's continuation from running
            // inline inside the answer handler on the renderer's call stack.
            var frage = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The question may be raised from code outside the renderer, so the field change and
            // re-render go through InvokeAsync.
            await InvokeAsync(() =>
            {
                // A question still pending is answered with false before it is replaced. This way
                // at most one question is open, and no earlier caller waits forever.
                _einwilligungsfrage?.TrySetResult(false);
                _einwilligungsfrage = frage;
                StateHasChanged();
            });
            return await frage.Task;
        }

        private void EinwilligungBeantwortet(bool? antwort)
        {
            // The field is cleared before the result is set, so the next render shows the dialog
            // closed. Only an explicit true counts as consent; false and null (dismissed) both
            // refuse.
            var frage = _einwilligungsfrage;
            _einwilligungsfrage = null;
            frage?.TrySetResult(antwort==true);
        }

        /// <summary>
        /// Die gerade gezeigte Maske; ohne eine solche die Projektliste.
        /// </summary>
        private void Arbeitsbereich(RenderTreeBuilder baum)
        {
            // The branches are tested in a fixed order, and the first match renders and returns. A
            // branch needs its key and a non-null Gaben field, so a key whose field is null falls
            // through to the project list at the end.
            if (_ansicht=="STARTSEITE" && _startseite!=null)
            {
                if (!string.IsNullOrEmpty(_ansichtFehler))
                {
                    baum.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(9);
                    baum.AddComponentParameter(10, "Stufe", EPOS.UI.Bausteine.WarnStufe.Warnung);
                    baum.AddComponentParameter(11, "Text", _ansichtFehler);
                    baum.CloseComponent();
                }
                // Die Meldung des Vorgangs, der hier endet (Speichern, Kopie, Variante).
                if (!string.IsNullOrEmpty(_startmeldung))
                {
                    baum.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(180);
                    baum.AddComponentParameter(181, "Stufe", _startmeldungWarnung ? EPOS.UI.Bausteine.WarnStufe.Warnung : EPOS.UI.Bausteine.WarnStufe.Erfolg);
                    baum.AddComponentParameter(182, "Text", _startmeldung);
                    baum.CloseComponent();
                }
                // The simulation Gaben are passed as a function, so the start page gets fresh
                // values from SimulationGabenHolen whenever it needs them. The band is drawn by
                // the page only when no header was supplied.
                baum.OpenComponent<EPOS.UI.Seiten.Start.Startseite>(12);
                baum.AddMultipleAttributes(13, _startseite);
                baum.AddComponentParameter(14, "KopfbandZeigen", Kopfleiste==null);
                baum.AddComponentParameter(15, "SimulationGaben", new Func<IReadOnlyDictionary<string, object>>(SimulationGabenHolen));
                baum.AddComponentParameter(16, "Marke", _startseiteMarke);
                baum.AddComponentParameter(17, "Reiterwunsch", _startseiteReiter);
                // The captured instance lets StehendeMarke read the page's current step when the
                // back path is recorded.
                baum.AddComponentReferenceCapture(18, wert => _startseiteSeite = (EPOS.UI.Seiten.Start.Startseite)wert);
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="BERICHTE_KOSTEN" && _berichteKosten!=null)
            {
                // The page opens on the one-shot sheet wish. A later wish for an already open tab
                // arrives through the Seitenwunsch function instead of the Startseite parameter.
                baum.OpenComponent<EPOS.UI.Seiten.Berichte.BerichteKostenSeite>(19);
                baum.AddMultipleAttributes(20, _berichteKosten);
                baum.AddComponentParameter(21, "Startseite", _berichteKostenBlatt);
                baum.AddComponentParameter(22, "Geschlossen", EventCallback.Factory.Create(this, (Action)ZurueckZurListe));
                baum.AddComponentParameter(183, "Seitenwunsch", new Func<string>(Seitenwunsch));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="ENERGIETRAEGER_VARIANTE")
            {
                // This dialog has no Gaben dictionary. It receives only the energy-carrier list,
                // and its result goes to BeiEnergietraegerFertig.
                baum.OpenComponent<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteDialog>(23);
                baum.AddComponentParameter(24, "Energietraeger", _energietraeger);
                baum.AddComponentParameter(25, "Geschlossen", EventCallback.Factory.Create<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis>(this, BeiEnergietraegerFertig));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="KLIMADATEN" && _klimadaten!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Klimadaten.KlimadatenDialog>(baum, 26, _klimadaten, EventCallback.Factory.Create<bool>(this, BeiKlimadatenFertig));
                return;
            }
            if (_ansicht=="PROJEKT_ALS_VARIANTE" && _projektVariante!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Projekt.ProjektVarianteDialog>(baum, 29, _projektVariante, EventCallback.Factory.Create<EPOS.UI.Dialoge.Projekt.ProjektVarianteWahl?>(this, BeiProjektVarianteFertig));
                return;
            }
            if (_ansicht=="PROJEKT_LOESCHEN" && _projektLoeschen!=null)
            {
                // The deletion dialog allows several projects at once and offers a backup. Its
                // deletion order goes to BeiLoeschauftrag, and closing goes to
                // BeiProjektLoeschenFertig, which shows the buffered outcome.
                baum.OpenComponent<EPOS.UI.Dialoge.Projekt.ProjektWahlDialog>(185);
                baum.AddMultipleAttributes(186, _projektLoeschen);
                baum.AddComponentParameter(187, "Zweck", EPOS.UI.Dialoge.Projekt.ProjektWahlDialog.ProjektZweck.Loeschen);
                baum.AddComponentParameter(188, "Mehrfach", true);
                baum.AddComponentParameter(189, "SicherungAngeboten", true);
                baum.AddComponentParameter(190, "TitelText", LoeschenTitelText);
                baum.AddComponentParameter(191, "LoeschauftragErteilt", EventCallback.Factory.Create<EPOS.UI.Dialoge.Projekt.ProjektLoeschauftrag>(this, BeiLoeschauftrag));
                baum.AddComponentParameter(192, "Geschlossen", EventCallback.Factory.Create<WindowsFormsApplication1.ProjektKopfZeile?>(this, BeiProjektLoeschenFertig));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="Form_ProjektSpeichernUnter" && _projektKopie!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Projekt.ProjektKopieDialog>(baum, 32, _projektKopie, EventCallback.Factory.Create<bool>(this, BeiProjektKopieFertig));
                return;
            }
            if (_ansicht=="Form_PeakShaving" && _peakShaving!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Strom.PeakShavingDialog>(baum, 35, _peakShaving, EventCallback.Factory.Create<bool>(this, BeiPeakShavingFertig));
                return;
            }
            if (_ansicht=="Form_Stromganglinie_Admin" && _stromganglinien!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Strom.StromganglinieAdminDialog>(baum, 38, _stromganglinien, EventCallback.Factory.Create<bool>(this, BeiStromganglinienFertig));
                return;
            }
            if (_ansicht=="Form_AdminWaermeeinlesen" && _waermebedarfe!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.WaermebedarfAdminDialog>(baum, 38, _waermebedarfe, EventCallback.Factory.Create<bool>(this, BeiStromganglinienFertig));
                return;
            }
            if (_ansicht=="KOSTENVERWALTUNG" && _kostenverwaltung!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Kosten.KostenKomponenteDialog>(baum, 41, _kostenverwaltung, EventCallback.Factory.Create<bool>(this, BeiKostenverwaltungFertig));
                return;
            }
            if (_ansicht=="NUTZUNGSDAUER_VERWALTUNG" && _nutzungsdauern!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Kosten.NutzungsdauerDialog>(baum, 44, _nutzungsdauern, EventCallback.Factory.Create<EPOS.UI.Dialoge.Kosten.NutzungsdauerErgebnis?>(this, BeiNutzungsdauernFertig));
                return;
            }
            if (_ansicht=="KAELTEMITTEL" && _kaeltemittel!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Admin.KaeltemittelDialog>(baum, 47, _kaeltemittel, EventCallback.Factory.Create<bool>(this, BeiKaeltemittelFertig));
                return;
            }
            if (_ansicht=="RUECKKUEHLWERK" && _rueckkuehlwerk!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Erzeuger.RueckkuehlwerkDialog>(baum, 50, _rueckkuehlwerk, EventCallback.Factory.Create<bool>(this, BeiRueckkuehlwerkFertig));
                return;
            }
            if (_ansicht=="GESETZESKATALOG" && _gesetzeskatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Wirtschaftlichkeit.GesetzeskatalogDialog>(baum, 53, _gesetzeskatalog, EventCallback.Factory.Create<bool>(this, BeiGesetzeskatalogFertig));
                return;
            }
            if (_ansicht=="BAUSTOFF_KATALOG" && _baustoffKatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BaustoffKatalogDialog>(baum, 56, _baustoffKatalog, EventCallback.Factory.Create<bool>(this, BeiBaustoffKatalogFertig));
                return;
            }
            if (_ansicht=="BAUTEILAUFBAU_KATALOG" && _bauteilaufbauKatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BauteilaufbauDialog>(baum, 59, _bauteilaufbauKatalog, EventCallback.Factory.Create<bool>(this, BeiBauteilaufbauKatalogFertig));
                return;
            }
            if (_ansicht=="KAELTEMASCHINE_KATALOG" && _kaeltemaschineKatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Erzeuger.KaeltemaschineKatalogDialog>(baum, 62, _kaeltemaschineKatalog, EventCallback.Factory.Create<bool>(this, BeiKaeltemaschineKatalogFertig));
                return;
            }
            if (_ansicht=="KAELTEMASCHINE_ANLAGE" && _kaeltemaschineAnlage!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Erzeuger.KaeltemaschineAnlageDialog>(baum, 65, _kaeltemaschineAnlage, EventCallback.Factory.Create<bool>(this, BeiKaeltemaschineAnlageFertig));
                return;
            }
            if (_ansicht=="BAUTEILKATALOG_IMPORT" && _bauteilkatalogImport!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BauteilkatalogImportDialog>(baum, 68, _bauteilkatalogImport, EventCallback.Factory.Create<bool>(this, BeiBauteilkatalogImportFertig));
                return;
            }
            if (_ansicht=="SONNENSCHUTZ_KATALOG" && _sonnenschutzKatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.SonnenschutzKatalogDialog>(baum, 71, _sonnenschutzKatalog, EventCallback.Factory.Create<bool>(this, BeiSonnenschutzKatalogFertig));
                return;
            }
            if (_ansicht=="SONNENEINTRAGSANTEILE" && _sonneneintragsanteile!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.SonneneintragsanteileDialog>(baum, 74, _sonneneintragsanteile, EventCallback.Factory.Create<bool>(this, BeiSonneneintragsanteileFertig));
                return;
            }
            if (_ansicht=="BETRIEBSKALENDER" && _betriebskalender!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BetriebskalenderDialog>(baum, 77, _betriebskalender, EventCallback.Factory.Create<bool>(this, BeiBetriebskalenderFertig));
                return;
            }
            if (_ansicht=="Form_Brauchwasser_Nutzungsarten" && _nutzungsartKatalog!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.TwwNutzungsartAdminDialog>(baum, 80, _nutzungsartKatalog, EventCallback.Factory.Create<bool>(this, BeiNutzungsartKatalogFertig));
                return;
            }
            if (_ansicht=="Form_Gebaeude_Admin" && _gebaeudeAdmin!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.GebaeudeAdminDialog>(baum, 163, _gebaeudeAdmin, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (_ansicht=="Form_Kaeltebedarf" && _kaeltebedarf!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog>(baum, 193, _kaeltebedarf, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (_ansicht=="Form_Stromverbraucher" && _strombedarf!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog>(baum, 194, _strombedarf, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (_ansicht=="Form_Projektgebaeude" && _projektgebaeude!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Bedarf.GebaeudeDialog>(baum, 190, _projektgebaeude, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (IstModulKatalog(_ansicht) && _modulKatalog!=null)
            {
                // Each catalogue gets its own dialog through the key; the dialog reads its list only once.
                baum.OpenComponent<EPOS.UI.Dialoge.Erzeuger.ModulKatalogDialog>(160);
                baum.SetKey(_ansicht);
                baum.AddMultipleAttributes(161, _modulKatalog);
                baum.AddComponentParameter(162, "Geschlossen", EventCallback.Factory.Create<EPOS.UI.Dialoge.Erzeuger.ModulErgebnis>(this, _ => ZurueckZurListe()));
                baum.CloseComponent();
                return;
            }
            if (IstErzeugerKatalog(_ansicht) && _erzeugerKatalog!=null)
            {
                // The key gives each catalogue its own browser; the browser loads its list only once.
                baum.OpenComponent<EPOS.UI.Dialoge.Erzeuger.KatalogBrowserDialog>(128);
                baum.SetKey(_ansicht);
                baum.AddMultipleAttributes(129, _erzeugerKatalog);
                baum.AddComponentParameter(130, "Geschlossen", EventCallback.Factory.Create<EPOS.UI.Dialoge.Erzeuger.BrowserErgebnis>(this, _ => ZurueckZurListe()));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="Form_WP" && _waermepumpeStamm!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Waermepumpe.WaermepumpeStammDialog>(baum, 150, _waermepumpeStamm, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (_ansicht=="PROJEKT_TRANSFER" && _projektTransfer!=null)
            {
                baum.OpenComponent<EPOS.UI.Dialoge.Projekt.ProjektTransferDialog>(153);
                baum.AddComponentParameter(154, "Daten", _projektTransfer);
                // Column titles are looked up by key in the resource manager. A key missing from
                // the resources yields null from GetString.
                baum.AddComponentParameter(154, "Spaltentext", (Func<string, string>)(schluessel => WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel)));
                baum.AddComponentParameter(155, "Geschlossen", EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="EINSTELLUNGEN" && _einstellungen!=null)
            {
                MaskeZeigen<EPOS.UI.Dialoge.Admin.EinstellungenDialog>(baum, 156, _einstellungen, EventCallback.Factory.Create<bool>(this, _ => ZurueckZurListe()));
                return;
            }
            if (_ansicht=="BHKW_WIRTSCHAFTLICHKEIT" && _bhkwTarif!=null)
            {
                // This branch shares its key with the BHKW dialog below and is tested first. While
                // tariff Gaben exist the tariff dialog replaces the comparison, and closing it
                // clears them before returning to the list.
                MaskeZeigen<EPOS.UI.Dialoge.Wirtschaftlichkeit.TarifstrukturDialog>(baum, 200, _bhkwTarif, EventCallback.Factory.Create<bool>(this, _ => { _bhkwTarif = null; ZurueckZurListe(); }));
                return;
            }
            if (_ansicht=="BHKW_WIRTSCHAFTLICHKEIT" && _bhkw!=null)
            {
                // The comparison dialog is fed member by member from the BhkwDialogDaten,
                // including its load and save functions and their error handlers.
                baum.OpenComponent<EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwWirtschaftlichkeitDialog>(83);
                baum.AddComponentParameter(84, "IdStamm", _bhkw.IdStamm);
                baum.AddComponentParameter(85, "StammName", _bhkw.StammName);
                baum.AddComponentParameter(86, "Anlagen", _bhkw.Anlagen);
                baum.AddComponentParameter(87, "Parameter", _bhkw.Parameter);
                baum.AddComponentParameter(88, "HatHeizkessel", _bhkw.HatHeizkessel);
                baum.AddComponentParameter(89, "Doppelpflege", _bhkw.Doppelpflege);
                baum.AddComponentParameter(90, "Katalog", _bhkw.Katalog);
                baum.AddComponentParameter(91, "ErgebnisseLaden", _bhkw.ErgebnisseLaden);
                baum.AddComponentParameter(92, "SpeichereAnlage", _bhkw.SpeichereAnlage);
                baum.AddComponentParameter(93, "SpeichereVorgaben", _bhkw.SpeichereVorgaben);
                baum.AddComponentParameter(94, "Stromsteueranteil", _bhkw.Stromsteueranteil);
                baum.AddComponentParameter(96, "Speicherfehler", _bhkw.Speicherfehler);
                baum.AddComponentParameter(97, "Ladefehler", _bhkw.Ladefehler);
                baum.AddComponentParameter(95, "Geschlossen", EventCallback.Factory.Create<EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwWirtschaftlichkeitErgebnis>(this, BeiBhkwFertig));
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="SIMULATION" && _simulation!=null)
            {
                // Closing the simulation goes through ZurueckZumAufrufer, so it returns along the
                // back path rather than straight to the list.
                baum.OpenComponent<EPOS.UI.Seiten.Simulation.SimulationSeite>(96);
                baum.AddMultipleAttributes(97, _simulation);
                baum.AddComponentParameter(98, "Marke", _simulationMarke);
                baum.AddComponentParameter(99, "Geschlossen", EventCallback.Factory.Create(this, (Action)ZurueckZumAufrufer));
                baum.AddComponentReferenceCapture(100, wert => _simulationSeite = (EPOS.UI.Seiten.Simulation.SimulationSeite)wert);
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="ASSISTENT" && _assistent!=null)
            {
                // The assistant reports a newly created project through Angelegt and a plain close
                // through Geschlossen. Both end in BeiAssistentFertig.
                baum.OpenComponent<EPOS.UI.Seiten.Assistent.AssistentSeite>(101);
                baum.AddMultipleAttributes(102, _assistent);
                baum.AddComponentParameter(103, "Einstieg", _assistentEinstieg);
                baum.AddComponentParameter(104, "Angelegt", EventCallback.Factory.Create<string>(this, BeiProjektAngelegt));
                baum.AddComponentParameter(105, "Geschlossen", EventCallback.Factory.Create<bool>(this, BeiAssistentFertig));
                baum.AddComponentReferenceCapture(106, wert => _assistentSeite = (EPOS.UI.Seiten.Assistent.AssistentSeite)wert);
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="STROMSPEICHER_AUSLEGUNG" && _auslegung!=null)
            {
                // Like the simulation, the storage sizing returns to the caller on close, and its
                // captured instance answers the unsaved-input checks.
                baum.OpenComponent<EPOS.UI.Seiten.Strom.StromspeicherAuslegungSeite>(107);
                baum.AddMultipleAttributes(108, _auslegung);
                baum.AddComponentParameter(109, "Geschlossen", EventCallback.Factory.Create(this, (Action)ZurueckZumAufrufer));
                baum.AddComponentReferenceCapture(110, wert => _auslegungSeite = (EPOS.UI.Seiten.Strom.StromspeicherAuslegungSeite)wert);
                baum.CloseComponent();
                return;
            }
            if (_ansicht=="PUFFER_AUSLEGUNG" && _pufferAuslegung!=null)
            {
                // The buffer sizing closes through its own handler, which clears only its Gaben
                // before trying the back path.
                MaskeZeigen<EPOS.UI.Seiten.Pufferspeicher.PufferAuslegungAnsicht>(baum, 111, _pufferAuslegung, EventCallback.Factory.Create(this, (Action)ZurueckVonPufferAuslegung));
                return;
            }
            if (_ansicht=="KI_ASSISTENT" && _kiAssistent!=null)
            {
                // Closing the chat goes through ZurueckVomAssistenten, which also withdraws the
                // pending call context.
                MaskeZeigen<EPOS.UI.Dialoge.Hilfe.KiChatDialog>(baum, 114, _kiAssistent, EventCallback.Factory.Create(this, (Action)ZurueckVomAssistenten));
                return;
            }
            // Menueansichten.Maske maps a key to a component type, or null for keys that are not
            // menu views. The mask's type is chosen at run time, so OpenComponent takes the Type.
            if (_menueansicht!=null && Menueansichten.Maske(_ansicht) is System.Type menuemaske)
            {
                // Version, licence and developer views share one branch; the key keeps each target's own dialog.
                baum.OpenComponent(190, menuemaske);
                baum.SetKey(_ansicht);
                baum.AddMultipleAttributes(191, _menueansicht);
                baum.AddComponentParameter(192, "Geschlossen", Menueansichten.Geschlossen(menuemaske, this, ZurueckZurListe));
                baum.CloseComponent();
                return;
            }
            if (!string.IsNullOrEmpty(_statuszeile))
            {
                // The status line, when set, appears as a notice above the project list, which is
                // the fallback of every unmatched branch.
                baum.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(117);
                baum.AddComponentParameter(118, "Stufe", EPOS.UI.Bausteine.WarnStufe.Hinweis);
                baum.AddComponentParameter(119, "Text", _statuszeile);
                baum.CloseComponent();
            }
            baum.OpenComponent<Projektliste>(120);
            baum.AddComponentParameter(121, "Zeilen", _projekte);
            baum.AddComponentParameter(122, "Oeffnen", EventCallback.Factory.Create<(EPOS.UI.Dienste.ProjektZeile, string)>(this, BeiOeffnen));
            baum.AddComponentParameter(123, "NeuesProjekt", EventCallback.Factory.Create(this, (Action)BeiNeuemProjekt));
            // Katalogeintraege is empty when a header is present, so the list shows its catalogue
            // row only without a host header.
            baum.AddComponentParameter(124, "Kataloge", Katalogeintraege);
            baum.AddComponentParameter(125, "KatalogOeffnen", EventCallback.Factory.Create<string>(this, BeiKatalog));
            baum.AddComponentParameter(126, "KnopfKataloge", KnopfKatalogeText);
            baum.AddComponentParameter(127, "KatalogwahlText", KatalogwahlText);
            baum.CloseComponent();
        }

        /// <summary>
        /// Eine Maske mit ihren Gaben und dem Rückruf beim Schließen; belegt drei Folgenummern ab <paramref name="folge"/>.
        /// </summary>
        private static void MaskeZeigen<TMaske>(RenderTreeBuilder baum, int folge, IReadOnlyDictionary<string, object> gaben, object geschlossen)
            where TMaske : IComponent
        {
            // Uses three sequence numbers from folge: with folge 26 they are 26 for the component,
            // 27 for the Gaben and 28 for the close callback.
            baum.OpenComponent<TMaske>(folge);
            baum.AddMultipleAttributes(folge+1, gaben);
            baum.AddComponentParameter(folge+2, "Geschlossen", geschlossen);
            baum.CloseComponent();
        }

        /// <summary>
        /// Der Fehlertext der Ansicht, die nicht aufgebaut werden konnte; leer, solange alles gelang.
        /// </summary>
        public string AnsichtFehler => _ansichtFehler;

        /// <summary>
        /// Der Hilfekontext der angezeigten Maske, Seitenkopf wie Dialog.
        /// </summary>
        public EPOS.UI.Dienste.Hilfekontext AktiverHilfekontext => _hilfekontext;

        /// <summary>
        /// Der Hilfekontext hat sich geändert; der aktive Reiter der angezeigten Masken wird gemeldet.
        /// </summary>
        [Parameter]
        public EventCallback<EPOS.UI.Dienste.Hilfekontext> HilfekontextGeaendert { get; set; }

        private void HilfekontextGemeldet(EPOS.UI.Dienste.Hilfekontext kontext)
        {
            // A null context counts as Keiner. An unchanged context returns early, so repeated
            // reports of the same tab neither notify the host nor re-render.
            var neu = kontext ?? EPOS.UI.Dienste.Hilfekontext.Keiner;
            if (_hilfekontext.Equals(neu))
            {
                return;
            }
            _hilfekontext = neu;
            Kontextwechsel();
        }

        private void BeiAufrufwechsel()
        {
            // A change of the AI call context is treated like a help-context change: the host is
            // notified and the root re-renders.
            Kontextwechsel();
        }

        private void Kontextwechsel()
        {
            try
            {
                // The notification is fire-and-forget on the renderer's context. An
                // ObjectDisposedException while scheduling is swallowed, so a report after
                // teardown is dropped.
                _ = InvokeAsync(async () =>
                {
                    if (HilfekontextGeaendert.HasDelegate)
                    {
                        // The host callback is awaited before re-rendering, so the host's own
                        // state is updated when the tree is rebuilt.
                        await HilfekontextGeaendert.InvokeAsync(_hilfekontext);
                    }
                    StateHasChanged();
                });
            }
            catch (System.ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Die Kopfleiste der Anwendung, die für jede Ansicht sichtbar bleibt.
        /// </summary>
        [Parameter]
        public RenderFragment? Kopfleiste { get; set; }

        /// <summary>
        /// Der Sitzungszustand des Werkzeugs.
        /// </summary>
        [Parameter]
        public EPOS.UI.Dienste.SeitenZustand? Zustand { get; set; }

        /// <summary>
        /// Host overrides of the Gaben. When set they replace the data source, and the function
        /// forms are called on every open. The int argument is the operating mode for
        /// AssistentGaben and the open project id for the buffer and chiller-plant functions.
        /// </summary>
        [Parameter]
        public IReadOnlyDictionary<string, object>? StartseiteGaben { get; set; }

        [Parameter]
        public IReadOnlyDictionary<string, object>? BerichteKostenGaben { get; set; }

        [Parameter]
        public Func<int, IReadOnlyDictionary<string, object>>? AssistentGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? StromspeicherAuslegungGaben { get; set; }

        [Parameter]
        public Func<int, IReadOnlyDictionary<string, object>>? PufferAuslegungGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? SimulationGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? BaustoffKatalogGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? BauteilaufbauKatalogGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? KaeltemaschineKatalogGaben { get; set; }

        [Parameter]
        public Func<int, IReadOnlyDictionary<string, object>>? KaeltemaschineAnlageGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? BetriebskalenderGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? BauteilkatalogImportGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? SonnenschutzKatalogGaben { get; set; }

        [Parameter]
        public Func<IReadOnlyDictionary<string, object>>? SonneneintragsanteileGaben { get; set; }

        /// <summary>
        /// Die Lizenzlage des Rechners; sie entscheidet über die Lizenzmeldung.
        /// `null` bedeutet: die Datenquelle fragen.
        /// </summary>
        [Parameter]
        public WindowsFormsApplication1.LizenzLage? Lizenzlage { get; set; }

        /// <summary>
        /// Die Stufe der Lizenzmeldung.
        /// </summary>
        private EPOS.UI.Bausteine.WarnStufe Bannerstufe => _lizenz?.Dringlichkeit==WindowsFormsApplication1.LizenzDringlichkeit.Hohe
            ? EPOS.UI.Bausteine.WarnStufe.Warnung
            : EPOS.UI.Bausteine.WarnStufe.Hinweis;

        /// <summary>
        /// Die Wanduhr-Frist der Lizenzmeldung: im Lesemodus ohne Uhr.
        /// </summary>
        private TimeSpan? Bannerfrist => _lizenz==null || !_lizenz.Lesemodus
            ? HinweisDauer
            : null;

        protected override void OnInitialized()
        {
            // The registrations come first so that navigation, AI execution and consent questions
            // reach this instance before any mask is shown. Zeige runs before Laden, so a start
            // view's Gaben are built while _projekte is still empty.
            EPOS.UI.Dienste.Navigationsziel.Aktuell = this;
            KiAusfuehrungEinlegen();
            WindowsFormsApplication1.KiEinwilligung.Rueckfrage = EinwilligungErfragen;
            _melder = new EPOS.UI.Dienste.Hilfekontextmelder(HilfekontextGemeldet);
            WindowsFormsApplication1.KiChatKontext.AufrufGeaendert += BeiAufrufwechsel;
            if (Zustand!=null)
            {
                Zustand.Geaendert += BeiZustand;
            }
            // Der Projektkontext des Programms öffnet Projekte auch außerhalb der Wurzel (Startkachel, Assistent).
            _kontext = WindowsFormsApplication1.Dienste.Projekt;
            if (_kontext!=null)
            {
                _kontext.Gewechselt += BeiKontextwechsel;
            }
            LizenzlageUebernehmen();
            // A start view that cannot be shown falls back to the project list.
            if (!Zeige(Startansicht))
            {
                _ansicht = "PROJEKTLISTE";
            }
            Laden();
        }

        /// <summary>
        /// Der Ausführungsweg des Assistenten wird für die Anwendung eingelegt; die Schaltfläche „Ausführen“
        /// wirkt so hier und im Wissensverzeichnis gleichermaßen (C1-Beschluss, B9b).
        /// </summary>
        private static void KiAusfuehrungEinlegen()
        {
            // Only the placeholder KeineAusfuehrung is replaced. A route that is already installed
            // stays in place.
            if (WindowsFormsApplication1.KiAusfuehrungsweg.Aktuell is not WindowsFormsApplication1.KeineAusfuehrung)
            {
                return;
            }
            WindowsFormsApplication1.KiAusfuehrungsweg.Aktuell = new WindowsFormsApplication1.KiAusfuehrung();
        }

        private void LizenzlageUebernehmen()
        {
            // The Lizenzlage parameter wins over the data source. The banner text is empty when
            // there is no state or no warning is required.
            _lizenz = Lizenzlage ?? Quelle.Lizenzlage();
            _lizenzbanner = (_lizenz==null || !_lizenz.WarnungZeigen) ? "" : _lizenz.Text;
        }

        public void Dispose()
        {
            // Teardown undoes each registration of OnInitialized. The consent hook and the
            // navigation target are cleared only if they still point at this instance, so a newer
            // root keeps its own. A pending question is answered false so its caller does not
            // wait.
            if (Zustand!=null)
            {
                Zustand.Geaendert -= BeiZustand;
            }
            WindowsFormsApplication1.KiChatKontext.AufrufGeaendert -= BeiAufrufwechsel;
            if (WindowsFormsApplication1.KiEinwilligung.Rueckfrage?.Target==this)
            {
                WindowsFormsApplication1.KiEinwilligung.Rueckfrage = null;
            }
            _einwilligungsfrage?.TrySetResult(false);
            if (_kontext!=null)
            {
                _kontext.Gewechselt -= BeiKontextwechsel;
            }
            if (ReferenceEquals(EPOS.UI.Dienste.Navigationsziel.Aktuell, this))
            {
                EPOS.UI.Dienste.Navigationsziel.Aktuell = null;
            }
        }

        private void BeiZustand()
        {
            // State changes may come from outside the renderer, so the work is scheduled. The list
            // is reloaded, and a reported project becomes the open one only if it is positive and
            // different: a report of 7 while 5 is open switches to 7, and a report of 0 keeps 5.
            _ = InvokeAsync(() =>
            {
                Laden();
                // Ein Projekt, das eine Seite über den Zustand öffnet, wird das offene aller Masken.
                var gemeldet = Zustand?.ProjektId ?? 0;
                if (gemeldet>0 && gemeldet!=(_projekt?.Id ?? 0))
                {
                    ProjektSetzen(gemeldet);
                }
                StateHasChanged();
            });
        }

        /// <summary>
        /// Die Maske, zu deren Stehendem im Vorgang einer führt (H-166e-2-a).
        /// </summary>
        private static bool MitRueckkehr(string ziel) =>
            ziel=="SIMULATION" || ziel=="SIMULATION_KONFIGURATION" || ziel=="SIMULATION_ERGEBNIS"
            || ziel=="STROMSPEICHER_AUSLEGUNG" || ziel=="PUFFER_AUSLEGUNG" || ziel=="KI_ASSISTENT";

        /// <summary>
        /// Der Schritt der aktuell gezeigten Maske; leer für Masken ohne Schrittzustand.
        /// </summary>
        private string StehendeMarke()
        {
            // Only the simulation and the start page have a step state. Every other view yields
            // "", which the back path stores as no step.
            if (_ansicht=="SIMULATION" && _simulationSeite!=null)
            {
                return _simulationSeite.AktuelleMarke;
            }
            if (_ansicht=="STARTSEITE" && _startseiteSeite!=null)
            {
                return _startseiteSeite.AktuelleMarke;
            }
            return "";
        }

        /// <summary>
        /// Die Gaben des Simulations-Dialogs: an der Datenquelle, vom Werkzeug ersetzt (H-16a-1-a).
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, object> SimulationGabenHolen() =>
            SimulationGaben?.Invoke() ?? Quelle.SimulationGaben(OffenesProjekt());

        /// <summary>
        /// Merkt die gerade gezeigte Maske mitsamt ihrem Schritt auf dem Rückweg; nur einen
        /// Durchgang lang (H-166e-2-a).
        /// </summary>
        private void RueckwegMerken()
        {
            // An empty view is never recorded. Trace with a depth of 3: the list [A, B, C] plus D
            // exceeds the depth, A is removed, and the result is [B, C, D].
            if (string.IsNullOrEmpty(_ansicht))
            {
                return;
            }
            _rueckweg.Add((_ansicht, StehendeMarke()));
            while (_rueckweg.Count>RUECKWEG_TIEFE)
            {
                _rueckweg.RemoveAt(0);
            }
        }

        /// <summary>
        /// Führt auf die zuletzt gemerkte Maske zurück; `false`, wenn der Rückweg abgelaufen ist.
        /// </summary>
        private bool Zurueck()
        {
            // Entries are taken newest first and removed as they are read. Entries that are empty
            // or equal to the current view are skipped. Zeige runs with merken false so the return
            // does not record itself, and a refused target moves on to the next older entry. An
            // empty list yields false.
            while (_rueckweg.Count>0)
            {
                var letzte = _rueckweg[_rueckweg.Count-1];
                var maske = letzte.Item1;
                var schritt = letzte.Item2;
                _rueckweg.RemoveAt(_rueckweg.Count-1);
                // Example: the path [(SIMULATION, "schritt=1"), (KI_ASSISTENT, "")] while the chat
                // is shown skips the chat entry and reopens the simulation at step 1.
                if (!string.IsNullOrEmpty(maske) && maske!=_ansicht)
                {
                    var z = maske;
                    var m = schritt;
                    if (Zeige(z, merken: false, marke: m))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reiht den Aufrufkontext neben dem Vorgang und der Vorbelegung in die Gaben ein.
        /// Ohne Aufruf bleiben die Gaben unverändert.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyDictionary<string, object> MitAufruf(
            System.Collections.Generic.IReadOnlyDictionary<string, object> gaben)
        {
            // Without a call context the input dictionary is returned as is. Otherwise a copy with
            // ordinal keys gets the call's fields, and null fields become "".
            var aufruf = WindowsFormsApplication1.KiChatKontext.Aufruf;
            if (aufruf==null)
            {
                return gaben;
            }
            var neu = new System.Collections.Generic.Dictionary<string, object>(gaben, System.StringComparer.Ordinal);
            var bereich = WindowsFormsApplication1.KiChatKontext.Freigegeben(aufruf.Bereich);
            // The area is passed as Kontext only when the released name is not the literal
            // "Unbekannter Bereich". Otherwise the key is left out of the copy.
            if (!string.Equals(bereich, "Unbekannter Bereich", System.StringComparison.Ordinal))
            {
                neu["Kontext"] = bereich;
            }
            neu["Dialogname"] = aufruf.Dialogname ?? "";
            neu["Kennung"] = aufruf.Kennung ?? "";
            neu["Vorbelegung"] = aufruf.Frage ?? "";
            neu["Hilfeschluessel"] = aufruf.Hilfeschluessel ?? "";
            return neu;
        }

        /// <summary>
        /// Reicht die Feldwerte der zuletzt geöffneten Stamm-Maske in die Gaben ein; eine schon
        /// vorliegende `Feldwerte`-Vorgabe bleibt unangetastet.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyDictionary<string, object> MitFeldwerten(
            System.Collections.Generic.IReadOnlyDictionary<string, object> gaben)
        {
            // A Feldwerte entry already in the Gaben wins, and the dictionary is returned
            // untouched. Otherwise a copy gets the field-value function, the consent function and
            // a lock flag.
            if (gaben.ContainsKey("Feldwerte"))
            {
                return gaben;
            }
            var neu = new System.Collections.Generic.Dictionary<string, object>(gaben, System.StringComparer.Ordinal);
            // Der Assistent tritt an die Stelle der Maske, die sich dabei abmeldet: ihre Feldwerte werden beim Öffnen
            // gelesen; eine noch offene Maske liefert sie beim Aufruf der Funktion.
            var beimOeffnen = WindowsFormsApplication1.KiMaskenbruecke.Dialogdaten(null);
            // The snapshot is taken when the chat opens. The function prefers live values from a
            // mask that is still registered and falls back to that snapshot.
            neu["Feldwerte"] = new System.Func<WindowsFormsApplication1.KiDialogdaten?>(() => WindowsFormsApplication1.KiMaskenbruecke.Dialogdaten(null) ?? beimOeffnen);
            neu["FeldwerteEinwilligen"] = new System.Func<Task<bool>>(WindowsFormsApplication1.KiEinwilligung.SicherstellenDialogdatenAsync);
            // The lock flag is the negation of DialogdatenMoeglich as read at open time. It does
            // not follow later changes.
            neu["FeldwerteGesperrt"] = !WindowsFormsApplication1.KiEinwilligung.DialogdatenMoeglich;
            return neu;
        }

        /// <summary>
        /// Das Hilfe-Fenster schließt: den Aufruf neutralisieren und dorthin zurück, wo der Aufruf her
        /// kam (H-182a).
        /// </summary>
        private void ZurueckVomAssistenten()
        {
            // The call context is withdrawn first, so a later chat open does not reuse its
            // prefill. The chat Gaben are dropped before the back path is tried.
            WindowsFormsApplication1.KiChatKontext.AufrufMelden(null);
            _kiAssistent = null;
            if (Zurueck())
            {
                return;
            }
            ZurueckZurListe();
        }

        private System.Collections.Generic.IReadOnlyDictionary<string, object>? MitZustand(System.Collections.Generic.IReadOnlyDictionary<string, object>? gaben)
        {
            // Returns the input unchanged when either side is null or a Zustand key already
            // exists. Otherwise a copy with ordinal keys carries the page state.
            if (gaben==null || Zustand==null)
            {
                return gaben;
            }
            if (gaben.ContainsKey("Zustand"))
            {
                return gaben;
            }
            var neu = new System.Collections.Generic.Dictionary<string, object>(gaben, System.StringComparer.Ordinal);
            neu["Zustand"] = Zustand;
            return neu;
        }

        private void Laden()
        {
            // Replaces the list with a fresh read from the data source. Callers re-render
            // themselves when needed.
            _projekte = Quelle.Projekte();
        }

        /// <summary>
        /// Wie viele Projekte die Übersicht aufweist; das Werkzeug zeigt es in der Kopfleiste.
        /// </summary>
        public int ProjektAnzahl => _projekte.Count;

        /// <summary>
        /// Die Kataloge und Verwaltungen für die Titelleiste, am Projektvertrag erfragt: beim
        /// Werkzeug die Verwaltungs-Reihe, in der Kopfleiste leer – dort zeigt das Menüband.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<System.ValueTuple<string, string>> Katalogeintraege => Kopfleiste==null
            ? EPOS.UI.Bausteine.Menuetabelle.Kataloge(FuehrtZiel).Select(p => (p.Ziel, p.Text)).ToList()
            : System.Array.Empty<(string, string)>();

        /// <summary>
        /// Ein Eintrag der Titelleisten-Reihe; die Maske öffnet sich leer.
        /// </summary>
        private void BeiKatalog(string ziel)
        {
            // The status line is cleared first, so a failure of this open reports its own reason
            // rather than an old message.
            _statuszeile = "";
            OeffneMaske(ziel);
        }

        /// <summary>
        /// Ein Projekt wird über sein Startseiten-Gesicht geöffnet.
        /// </summary>
        private void BeiOeffnen((EPOS.UI.Dienste.ProjektZeile Zeile, string Ziel) wahl)
        {
            _statuszeile = "";
            // The project is set before Zeige, because every branch reads its Id from OffenesProjekt.
            ProjektSetzen(wahl.Zeile?.Id ?? 0);
            // A null row clears the open project through ProjektSetzen(0). Otherwise the row the
            // list passed replaces whatever ProjektSetzen found or created, so its texts are the
            // ones kept.
            if (wahl.Zeile!=null)
            {
                _projekt = wahl.Zeile;
            }
            Zeige(wahl.Ziel);
        }

        /// <summary>
        /// „Neues Projekt“: der Assistent mit dem Einstieg `Neuanlage`; den Anlagevertrag trägt die
        /// hintere Hälfte der Neuanlage (H-190a).
        /// </summary>
        private void BeiNeuemProjekt()
        {
            _statuszeile = "";
            // PROJEKT_NEU is handled by the assistant branch of Zeige, with operating mode 0 and
            // therefore the new-project entry.
            Zeige("PROJEKT_NEU");
        }

        /// <summary>
        /// Zeigt die Maske und hält den Rückweg (H-166e-3, H-181).
        /// </summary>
        private bool Zeige(
            string maske,
            int? betriebsart = null,
            string marke = "",
            bool merken = true)
        {
            // Offene Eingaben werden nicht verworfen (H-186b, H-308): hätte der Assistent Vorgaben
            // geändert, entscheidet eine Rückfrage; ohne Änderungen darf sofort gewechselt werden.
            if (_ansicht=="ASSISTENT" && !_assistentGeklaert && _assistentSeite!=null && _assistentSeite.Ungespeichert)
            {
                // The mark is kept in a field because the question is answered later. Returning
                // true signals a pending switch, not a refusal, and the question's continuation
                // calls Zeige again.
                _verlassenMarke = marke ?? "";
                _ = VerlassenUndZeigen(maske, betriebsart);
                return true;
            }
            // Die Auslegung verwirft beim Verlassen mit Datenbankspeicher (F-160c-6): bei offenen
            // Änderungen entscheidet die Rückfrage.
            if (_ansicht=="STROMSPEICHER_AUSLEGUNG" && !_auslegungGeklaert && _auslegungSeite!=null && _auslegungSeite.Ungespeichert)
            {
                _verlassenMarke = marke ?? "";
                _ = AuslegungVerlassenUndZeigen(maske, betriebsart);
                return true;
            }
            // Moving between the three simulation keys never asks, because all of them show the
            // same simulation view.
            if (_ansicht=="SIMULATION" && maske!="SIMULATION" &&
                maske!="SIMULATION_KONFIGURATION" && maske!="SIMULATION_ERGEBNIS" &&
                !_simulationGeklaert && _simulationSeite!=null && _simulationSeite.Ungespeichert)
            {
                _ = SimulationVerlassenUndZeigen(maske, betriebsart);
                return true;
            }
            // Die Startseite und die Projektliste sind Ziele, keine Durchgang-Mitte: dort führt
            // der Rückweg zu nichts (H-301e-2Z-1).
            if (maske=="STARTSEITE" || maske=="PROJEKTLISTE")
            {
                _rueckweg.Clear();
            }
            if (maske=="STARTSEITE")
            {
                // Host Gaben win over the data source. MitProjektwahl wraps the project choice
                // first, then MitZustand adds the page state. A null result leaves the view
                // unchanged and sets the status text.
                _startseite = MitZustand(MitProjektwahl(StartseiteGaben ?? Quelle.StartseiteGaben(OffenesProjekt())));
                if (_startseite==null)
                {
                    _statuszeile = KeineStartseiteText;
                    return false;
                }
                _startseiteMarke = marke ?? "";
                // The tab wish recorded by OeffneMaske is consumed here, so only this open of the
                // start page sees it.
                _startseiteReiter = _reiterwunschOffen;
                _reiterwunschOffen = "";
                _ansicht = maske;
                return true;
            }
            if (maske=="BERICHTE_KOSTEN")
            {
                // The reports tab gets the page state, and the one-shot sheet wish becomes its
                // start sheet.
                _berichteKosten = MitZustand(BerichteKostenGaben ?? Quelle.BerichteKostenGaben(OffenesProjekt()));
                if (_berichteKosten==null)
                {
                    _statuszeile = KeineBerichteText;
                    return false;
                }
                _berichteKostenBlatt = _blattwunschOffen;
                _blattwunschOffen = "";
                // Ein schon offener Reiter behält seine Seite; der Wunsch erreicht ihn über den Zustand.
                bool offen = _ansicht==maske;
                _seitenwunsch = offen ? _berichteKostenBlatt : "";
                _ansicht = maske;
                if (offen)
                {
                    Zustand?.Melden();
                }
                return true;
            }
            if (maske=="ENERGIETRAEGER_VARIANTE")
            {
                // The list is read on every open, and no null check is needed for this mask.
                _energietraeger = Quelle.Energietraeger();
                _ansicht = maske;
                return true;
            }
            if (maske=="KLIMADATEN")
            {
                _klimadaten = Quelle.KlimadatenGaben();
                if (_klimadaten==null)
                {
                    _statuszeile = KeineKlimadatenText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="PROJEKT_ALS_VARIANTE")
            {
                _projektVariante = Quelle.ProjektVarianteGaben(OffenesProjekt());
                if (_projektVariante==null)
                {
                    _statuszeile = KeineProjektvarianteText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_ProjektSpeichernUnter")
            {
                // A null result means the copy dialog is unavailable. Otherwise the open project
                // is added as the preselected source unless the Gaben already name one.
                _projektKopie = Quelle.ProjektKopieGaben();
                if (_projektKopie==null)
                {
                    _statuszeile = KeineProjektkopieText;
                    return false;
                }
                // Das offene Projekt ist die vorgewählte Quelle der Kopie.
                if (!_projektKopie.ContainsKey("AktivesProjekt"))
                {
                    _projektKopie = new Dictionary<string, object>(_projektKopie, StringComparer.Ordinal) { ["AktivesProjekt"] = OffenesProjekt() };
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="PROJEKT_ZULETZT")
            {
                // Wie die Startkachel: das zuletzt geöffnete Projekt wird das offene, die Startseite zeigt es.
                var (_, zuletzt) = WindowsFormsApplication1.ProjektKontextCtrl.ZuletztGeoeffnet();
                if (zuletzt<=0 || !WindowsFormsApplication1.ProjektDatenquelle.ProjektWechseln(zuletzt))
                {
                    _statuszeile = KeinZuletztText;
                    return false;
                }
                ProjektSetzen(zuletzt);
                return Zeige("STARTSEITE", merken: merken);
            }
            if (maske=="PROJEKT_LOESCHEN")
            {
                _projektLoeschen = Quelle.ProjektLoeschenGaben();
                if (_projektLoeschen==null)
                {
                    _statuszeile = KeinProjektLoeschenText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Stromverbraucher")
            {
                // Strombedarf und Ladeprofile des offenen Projekts; ohne gespeichertes Projekt bleibt die Ansicht.
                _strombedarf = Quelle.StrombedarfGaben(OffenesProjekt());
                // This branch and several below return false without setting a status text.
                // AnsichtAbgelehnt then uses the status line if set, otherwise the general
                // not-handled text.
                if (_strombedarf==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Kaeltebedarf")
            {
                // Die Kältebedarfe des offenen Projekts; ohne gespeichertes Projekt bleibt die Ansicht.
                _kaeltebedarf = Quelle.KaeltebedarfGaben(OffenesProjekt());
                if (_kaeltebedarf==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Projektgebaeude")
            {
                // Die Gebäude des offenen Projekts im Gebäudedialog; ohne gespeichertes Projekt bleibt
                // die Ansicht, und die Statuszeile nennt den Grund.
                _projektgebaeude = Quelle.GebaeudeSeiteGaben(OffenesProjekt());
                // A null result means no saved project is available, and the status line gives the
                // reason from the resources.
                if (_projektgebaeude==null)
                {
                    _statuszeile = WindowsFormsApplication1.MyResource.Resource.WURZEL_PROJEKTGEBAEUDE_NICHT;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_PeakShaving")
            {
                _peakShaving = Quelle.PeakShavingGaben(OffenesProjekt());
                if (_peakShaving==null)
                {
                    _statuszeile = KeinPeakShavingText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Stromganglinie_Admin")
            {
                _stromganglinien = Quelle.StromganglinieAdminGaben();
                if (_stromganglinien==null)
                {
                    _statuszeile = KeineStromganglinienText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_AdminWaermeeinlesen")
            {
                _waermebedarfe = Quelle.WaermebedarfAdminGaben();
                if (_waermebedarfe==null)
                {
                    _statuszeile = KeineWaermebedarfeText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="KOSTENVERWALTUNG")
            {
                _kostenverwaltung = Quelle.KostenverwaltungGaben();
                if (_kostenverwaltung==null)
                {
                    _statuszeile = KeineKostenverwaltungText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="NUTZUNGSDAUER_VERWALTUNG")
            {
                _nutzungsdauern = Quelle.NutzungsdauerGaben();
                if (_nutzungsdauern==null)
                {
                    _statuszeile = KeineNutzungsdauernText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="KAELTEMITTEL")
            {
                _kaeltemittel = Quelle.KaeltemittelGaben();
                if (_kaeltemittel==null)
                {
                    _statuszeile = KeinKaeltemittelText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="RUECKKUEHLWERK")
            {
                _rueckkuehlwerk = Quelle.RueckkuehlwerkGaben();
                if (_rueckkuehlwerk==null)
                {
                    _statuszeile = KeinRueckkuehlwerkText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="GESETZESKATALOG")
            {
                _gesetzeskatalog = Quelle.GesetzeskatalogGaben();
                if (_gesetzeskatalog==null)
                {
                    _statuszeile = KeinGesetzeskatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="BAUSTOFF_KATALOG")
            {
                // GabenSicher turns an exception from building the Gaben into a formatted message.
                // The message wins over the plain unavailable text, and the two catalogue branches
                // below work the same way.
                _baustoffKatalog = GabenSicher(maske, () => BaustoffKatalogGaben?.Invoke() ?? Quelle.BaustoffKatalogGaben(), out var katalogScheitern);
                if (_baustoffKatalog==null)
                {
                    _statuszeile = katalogScheitern ?? KeinBaustoffKatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="BAUTEILAUFBAU_KATALOG")
            {
                _bauteilaufbauKatalog = GabenSicher(maske, () => BauteilaufbauKatalogGaben?.Invoke() ?? Quelle.BauteilaufbauKatalogGaben(), out var katalogScheitern);
                if (_bauteilaufbauKatalog==null)
                {
                    _statuszeile = katalogScheitern ?? KeinBauteilaufbauKatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="KAELTEMASCHINE_KATALOG")
            {
                _kaeltemaschineKatalog = GabenSicher(maske, () => KaeltemaschineKatalogGaben?.Invoke() ?? Quelle.KaeltemaschineKatalogGaben(), out var katalogScheitern);
                if (_kaeltemaschineKatalog==null)
                {
                    _statuszeile = katalogScheitern ?? KeinKaeltemaschineKatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="KAELTEMASCHINE_ANLAGE")
            {
                var id = OffenesProjekt();
                string? anlageScheitern = null;
                // Without an open project the builder is not called. The failure text then stays
                // null, and the plain unavailable text is shown.
                _kaeltemaschineAnlage = id<=0
                    ? null
                    : GabenSicher(maske, () => KaeltemaschineAnlageGaben?.Invoke(id) ?? Quelle.KaeltemaschineAnlageGaben(id), out anlageScheitern);
                if (_kaeltemaschineAnlage==null)
                {
                    _statuszeile = anlageScheitern ?? KeineKaeltemaschineAnlageText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="BAUTEILKATALOG_IMPORT")
            {
                // These four catalogues call their builders directly. An exception here is caught
                // by OeffneMaske and reported as a failed open.
                _bauteilkatalogImport = BauteilkatalogImportGaben?.Invoke() ?? Quelle.BauteilkatalogImportGaben();
                if (_bauteilkatalogImport==null)
                {
                    _statuszeile = KeinBauteilkatalogImportText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="SONNENSCHUTZ_KATALOG")
            {
                _sonnenschutzKatalog = SonnenschutzKatalogGaben?.Invoke() ?? Quelle.SonnenschutzKatalogGaben();
                if (_sonnenschutzKatalog==null)
                {
                    _statuszeile = KeinSonnenschutzKatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="SONNENEINTRAGSANTEILE")
            {
                _sonneneintragsanteile = SonneneintragsanteileGaben?.Invoke() ?? Quelle.SonneneintragsanteileGaben();
                if (_sonneneintragsanteile==null)
                {
                    _statuszeile = KeinSonneneintragsanteileText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="BETRIEBSKALENDER")
            {
                _betriebskalender = BetriebskalenderGaben?.Invoke() ?? Quelle.BetriebskalenderGaben();
                if (_betriebskalender==null)
                {
                    _statuszeile = KeinBetriebskalenderText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Brauchwasser_Nutzungsarten")
            {
                _nutzungsartKatalog = Quelle.NutzungsartKatalogGaben();
                if (_nutzungsartKatalog==null)
                {
                    _statuszeile = KeinNutzungsartKatalogText;
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_Gebaeude_Admin")
            {
                _gebaeudeAdmin = Quelle.GebaeudeAdminGaben();
                if (_gebaeudeAdmin==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (IstModulKatalog(maske))
            {
                // All three module catalogue keys share one Gaben field. The key itself tells the
                // data source which list to build.
                _modulKatalog = Quelle.ModulKatalogGaben(maske);
                if (_modulKatalog==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (IstErzeugerKatalog(maske))
            {
                // Without gaben the rejection falls back to the general "not led here" text.
                _erzeugerKatalog = Quelle.ErzeugerKatalogGaben(maske);
                if (_erzeugerKatalog==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="Form_WP")
            {
                _waermepumpeStamm = Quelle.WaermepumpeStammGaben();
                if (_waermepumpeStamm==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="PROJEKT_TRANSFER")
            {
                _projektTransfer = Quelle.TransferDaten();
                if (_projektTransfer==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="EINSTELLUNGEN")
            {
                _einstellungen = Quelle.EinstellungenGaben();
                if (_einstellungen==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (Menueansichten.Maske(maske)!=null)
            {
                // Menu views share one Gaben field, filled by key. Menueansichten.Maske decides
                // which keys count as menu views.
                _menueansicht = Quelle.MenueansichtGaben(maske);
                if (_menueansicht==null)
                {
                    return false;
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="BHKW_WIRTSCHAFTLICHKEIT")
            {
                // The tariff Gaben are cleared on each open, so the comparison dialog always shows
                // before any tariff structure.
                _bhkw = Quelle.BhkwDaten(OffenesProjekt());
                if (_bhkw==null)
                {
                    _statuszeile = KeinBhkwText;
                    return false;
                }
                _bhkwTarif = null;
                _ansicht = maske;
                return true;
            }
            if (maske=="SIMULATION" || maske=="SIMULATION_KONFIGURATION" || maske=="SIMULATION_ERGEBNIS")
            {
                // An explicit mark wins. Otherwise SIMULATION_ERGEBNIS gives "schritt=3",
                // SIMULATION_KONFIGURATION gives "schritt=1" and SIMULATION gives "". All three
                // keys are stored as the view SIMULATION.
                var marke1 = !string.IsNullOrEmpty(marke) ? marke : (
                    maske=="SIMULATION_ERGEBNIS"
                    ? "schritt=3"
                    : maske=="SIMULATION_KONFIGURATION"
                        ? "schritt=1"
                        : "");
                var simulation = SimulationGabenHolen();
                if (simulation==null)
                {
                    _statuszeile = KeineSimulationText;
                    return false;
                }
                // A push happens only when arriving from another view, so switching steps inside
                // the simulation adds no entry. A return through Zurueck passes merken false.
                if (merken && _ansicht!="SIMULATION")
                {
                    RueckwegMerken();
                }
                _simulation = simulation;
                _simulationMarke = marke1;
                _simulationGeklaert = false;
                _ansicht = "SIMULATION";
                return true;
            }
            if (maske=="ASSISTENT" || maske=="PROJEKT_NEU" || maske=="PROJEKT_BEARBEITEN")
            {
                // An explicit operating mode wins. Otherwise PROJEKT_NEU gives 0,
                // PROJEKT_BEARBEITEN gives 1, and ASSISTENT gives 1 when a project is open and 0
                // when none is. For example, ASSISTENT with project 12 open gives 1 and the
                // existing-project entry.
                var b = betriebsart ?? (maske=="PROJEKT_NEU"
                    ? 0
                    : maske=="PROJEKT_BEARBEITEN" ? 1 : (OffenesProjekt() > 0 ? 1 : 0));
                _assistent = AssistentGaben?.Invoke(b) ?? Quelle.AssistentGaben(b, OffenesProjekt());
                if (_assistent==null)
                {
                    _statuszeile = KeinProjektassistentText;
                    return false;
                }
                // The entry is derived from b alone. Only 0 gives Neuanlage; every other value,
                // including one passed in, gives Bestand.
                _assistentEinstieg = b==0 ? EPOS.UI.Seiten.Assistent.AssistentEinstieg.Neuanlage : EPOS.UI.Seiten.Assistent.AssistentEinstieg.Bestand;
                _assistentGeklaert = false;
                _ansicht = "ASSISTENT";
                return true;
            }
            if (maske=="STROMSPEICHER_AUSLEGUNG")
            {
                // Unlike the simulation, every successful open with merken pushes the current
                // view. A repeated open from inside the sizing records the sizing itself.
                _auslegung = StromspeicherAuslegungGaben?.Invoke() ?? Quelle.StromspeicherAuslegungGaben(OffenesProjekt());
                if (_auslegung==null)
                {
                    _statuszeile = KeineAuslegungText;
                    return false;
                }
                if (merken)
                {
                    RueckwegMerken();
                }
                _auslegungGeklaert = false;
                _ansicht = maske;
                return true;
            }
            if (maske=="PUFFER_AUSLEGUNG")
            {
                // The open project id goes to both the host function and the data source. No
                // project gives id 0, and a null result reports the buffer sizing as unavailable.
                var puffer = OffenesProjekt();
                _pufferAuslegung = PufferAuslegungGaben?.Invoke(puffer) ?? Quelle.PufferAuslegungGaben(puffer);
                if (_pufferAuslegung==null)
                {
                    _statuszeile = KeinePufferAuslegungText;
                    return false;
                }
                if (merken)
                {
                    RueckwegMerken();
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="KI_ASSISTENT")
            {
                // The chat Gaben get the call context first and the field values second. The
                // current view is recorded unless the chat is already shown.
                var ki = Quelle.KiAssistentGaben(OffenesProjekt());
                if (ki==null)
                {
                    _statuszeile = KeinAssistentText;
                    return false;
                }
                _kiAssistent = MitFeldwerten(MitAufruf(ki));
                if (merken && _ansicht!="KI_ASSISTENT")
                {
                    RueckwegMerken();
                }
                _ansicht = maske;
                return true;
            }
            if (maske=="PROJEKTLISTE")
            {
                // The project list needs no data and always succeeds.
                _ansicht = maske;
                return true;
            }
            // An unknown key is refused without a message. The caller decides how to report it.
            return false;
        }

        /// <summary>
        /// Verwirft alle offenen Masken und zeigt die Startansicht.
        /// </summary>
        private void ZurueckZurListe()
        {
            // The settled flags are set before the start view is shown. Otherwise Zeige would see
            // the old view with unsaved input and ask again instead of switching.
            _assistentGeklaert = true;
            _simulationGeklaert = true;
            _bhkw = null;
            _simulation = null;
            _simulationMarke = "";
            _kiAssistent = null;
            _assistent = null;
            _berichteKosten = null;
            _auslegung = null;
            _klimadaten = null;
            _projektVariante = null;
            _projektKopie = null;
            _projektLoeschen = null;
            _peakShaving = null;
            _stromganglinien = null;
            _waermebedarfe = null;
            _kostenverwaltung = null;
            _nutzungsdauern = null;
            _kaeltemittel = null;
            _rueckkuehlwerk = null;
            _gesetzeskatalog = null;
            _baustoffKatalog = null;
            _bauteilaufbauKatalog = null;
            _kaeltemaschineKatalog = null;
            _betriebskalender = null;
            _bauteilkatalogImport = null;
            _sonnenschutzKatalog = null;
            _sonneneintragsanteile = null;
            _nutzungsartKatalog = null;
            _modulKatalog = null;
            _gebaeudeAdmin = null;
            _projektgebaeude = null;
            _kaeltebedarf = null;
            _strombedarf = null;
            _erzeugerKatalog = null;
            _waermepumpeStamm = null;
            _projektTransfer = null;
            _einstellungen = null;
            _menueansicht = null;
            _auslegungGeklaert = true;
            // The back path is emptied, so no later close returns into a discarded mask.
            _rueckweg.Clear();
            // The start view is rebuilt from scratch. If it cannot be shown, the project list
            // stands in, and the list is reloaded afterwards.
            if (!Zeige(Startansicht))
            {
                _ansicht = "PROJEKTLISTE";
            }
            Laden();
        }

        private void BeiEnergietraegerFertig(EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis? ergebnis)
        {
            // A null result means cancel. Otherwise an empty new name is reported as a warning
            // with MeldungNichtAngelegt, and a name fills MeldungAngelegt.
            if (ergebnis!=null)
            {
                var neu = Quelle.EnergietraegerUebernehmen(OffenesProjekt(), ergebnis);
                MitMeldungZurueck(string.IsNullOrEmpty(neu) ? MeldungNichtAngelegt : string.Format(MeldungAngelegt, neu), string.IsNullOrEmpty(neu));
                return;
            }
            ZurueckZurListe();
        }

        /// <summary>Die Klimadaten sind gespeichert oder verworfen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiKlimadatenFertig(bool geaendert)
        {
            // These close handlers ignore their result and return to the start view. Saving itself
            // happens inside the dialogs.
            ZurueckZurListe();
        }

        /// <summary>Das Projekt ist unter dem neuen Namen angelegt oder der Vorgang wurde beendet.</summary>
        private void BeiProjektKopieFertig(bool dupliziert)
        {
            // A successful copy reports MeldungGespeichert. A cancelled one passes an empty
            // message, which shows nothing.
            MitMeldungZurueck(dupliziert ? MeldungGespeichert : "");
        }

        /// <summary>
        /// Der Löschauftrag der Projektwahl: die Projekte samt allem, was an ihnen hängt, in einem
        /// Vorgang gelöscht; war das offene dabei, ist keines mehr offen.
        /// </summary>
        private void BeiLoeschauftrag(EPOS.UI.Dialoge.Projekt.ProjektLoeschauftrag auftrag)
        {
            // Non-positive ids are dropped and duplicates removed. For example, 4, 4, 0 and 9
            // become 4 and 9. An empty selection clears the message and calls nothing.
            var ids = auftrag.Projekte.Select(p => p.Id).Where(id => id>0).Distinct().ToList();
            if (ids.Count==0)
            {
                _loeschmeldung = "";
                return;
            }
            var fehler = Quelle.ProjekteLoeschen(ids, auftrag.Sicherung);
            _loeschFehler = !string.IsNullOrEmpty(fehler);
            // On error the message carries the returned text, and neither the open project nor the
            // list changes.
            if (_loeschFehler)
            {
                _loeschmeldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, MeldungNichtGeloescht, fehler);
                return;
            }
            _loeschmeldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, MeldungGeloescht, ids.Count);
            // If the open project was among those deleted, none stays open. The list is then
            // reloaded so deleted rows disappear.
            if (ids.Contains(OffenesProjekt()))
            {
                ProjektSetzen(0);
            }
            Laden();
        }

        /// <summary>Die Projektwahl zum Löschen schließt: Liste und Startseite neu geladen, die Meldung des Auftrags dort.</summary>
        private void BeiProjektLoeschenFertig(WindowsFormsApplication1.ProjektKopfZeile? zeile)
        {
            // The buffered outcome is read and reset in one step, so the next deletion starts
            // without a message. A failed deletion is shown as a warning.
            var (meldung, warnung) = (_loeschmeldung, _loeschFehler);
            (_loeschmeldung, _loeschFehler) = ("", false);
            MitMeldungZurueck(meldung, warnung);
        }

        /// <summary>Die Grenze ist gespeichert oder verworfen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiPeakShavingFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Tabelle ist übernommen oder der Vorgang wurde verlassen.</summary>
        private void BeiStromganglinienFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Kostenverwaltung ist geschlossen; ihre Dialoge aktualisieren die Fenster der Maske.</summary>
        private void BeiKostenverwaltungFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Nutzungsdauern sind übernommen oder der Vorgang wurde verlassen.</summary>
        private void BeiNutzungsdauernFertig(EPOS.UI.Dialoge.Kosten.NutzungsdauerErgebnis? ergebnis)
        {
            ZurueckZurListe();
        }

        /// <summary>Das Kältemittel ist gespeichert oder verworfen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiKaeltemittelFertig(bool geschrieben)
        {
            ZurueckZurListe();
        }

        /// <summary>Das Rückkühlwerk ist gespeichert oder verworfen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiRueckkuehlwerkFertig(bool geschrieben)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Gesetzeskatalog nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiGesetzeskatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Baustoff-Katalog nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiBaustoffKatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Kältemaschinen-Katalog nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiKaeltemaschineKatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Kältemaschinen-Anlage nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiKaeltemaschineAnlageFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Bauteilaufbau-Katalog nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiBauteilaufbauKatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Betriebskalender nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiBetriebskalenderFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Bauteil-Bilanzkernprofile quittieren ihren Vorgang; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiBauteilkatalogImportFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Der Sonnenschutzvarianten-Katalog nimmt Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiSonnenschutzKatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Sonneneintragsanteil-Tabelle quittiert ihren Vorgang; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiSonneneintragsanteileFertig(bool ok)
        {
            ZurueckZurListe();
        }

        /// <summary>Die Bauwerksnutzungsarten nehmen Speichern oder Schließen entgegen; der Aufrufer zeigt seinen Fortschritt.</summary>
        private void BeiNutzungsartKatalogFertig(bool ok)
        {
            ZurueckZurListe();
        }

        private void BeiProjektVarianteFertig(EPOS.UI.Dialoge.Projekt.ProjektVarianteWahl? wahl)
        {
            if (wahl!=null)
            {
                // The chosen variant is applied to the open project. An empty returned name is
                // reported as a warning, and a name fills MeldungAngelegt.
                var neu = Quelle.ProjektVarianteUebernehmen(OffenesProjekt(), wahl.Value);
                MitMeldungZurueck(string.IsNullOrEmpty(neu) ? MeldungNichtAngelegt : string.Format(MeldungAngelegt, neu), string.IsNullOrEmpty(neu));
                return;
            }
            ZurueckZurListe();
        }

        /// <summary>
        /// Der Assistent ist mit Speichern geschlossen.
        /// </summary>
        private void BeiAssistentFertig(bool gespeichert)
        {
            // Ein im Assistenten geöffnetes oder angelegtes Projekt ist danach das offene.
            KontextUebernehmen();
            // KontextUebernehmen runs first, so a project opened or created in the assistant is
            // already the open one when the start view is rebuilt.
            MitMeldungZurueck(gespeichert ? MeldungGespeichert : "");
        }

        /// <summary>
        /// Beendet einen Vorgang mit seiner Meldung: über der Projektliste und, wenn der Vorgang auf
        /// der Startseite endet, dort.
        /// </summary>
        private void MitMeldungZurueck(string meldung, bool warnung = false)
        {
            // The message goes to the status line for the project list. It is copied to the start
            // page only if the start view actually ended up there, and an empty message shows
            // nothing in either place.
            _statuszeile = meldung;
            ZurueckZurListe();
            _startmeldung = _ansicht=="STARTSEITE" ? meldung : "";
            _startmeldungWarnung = warnung;
        }

        private void BeiProjektAngelegt(string ziel)
        {
            // The requested tab is recorded before closing. The start page picks it up only if the
            // start view rebuilt by ZurueckZurListe is the start page.
            _reiterwunschOffen = ziel ?? "";
            BeiAssistentFertig(true);
        }

        /// <summary>
        /// Der Assistent hat offene Eingaben: eine Rückfrage zuerst, dann die gewünschte Maske.
        /// </summary>
        private async Task VerlassenUndZeigen(string maske, int? betriebsart)
        {
            // The page and mark are read before the await because the fields may change while the
            // question is open. Bleiben leaves everything as it is.
            var seite = _assistentSeite;
            var marke = _verlassenMarke;
            if (seite==null)
            {
                return;
            }
            var ergebnis = await seite.FrageVerlassen();
            if (ergebnis==EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben)
            {
                return;
            }
            if (ergebnis==EPOS.UI.Seiten.Assistent.AssistentVerlassen.Gespeichert)
            {
                _statuszeile = MeldungGespeichert;
            }
            _assistentGeklaert = true;
            // After a settled answer the assistant counts as closed. A refused target falls back
            // to the start view and then to the project list. The render is requested explicitly
            // because the switch happens after the awaited question.
            _assistent = null;
            if (!Zeige(maske, betriebsart, marke))
            {
                if (!Zeige(Startansicht))
                {
                    _ansicht = "PROJEKTLISTE";
                }
            }
            Laden();
            StateHasChanged();
        }

        /// <summary>
        /// Die Stromspeicher-Auslegung schließt: zurück zum Aufrufer, sonst zur Projektliste.
        /// </summary>
        private void ZurueckZumAufrufer()
        {
            // Shared by the simulation and the storage sizing, so both sets of Gaben are dropped
            // and both marked settled before the back path is tried. An empty path ends at the
            // start view.
            _auslegungGeklaert = true;
            _simulationGeklaert = true;
            _auslegung = null;
            _simulation = null;
            if (Zurueck())
            {
                return;
            }
            ZurueckZurListe();
        }

        /// <summary>
        /// Die Puffer-Auslegung schließt: zur angrenzenden Ansicht, sonst zur Projektliste.
        /// </summary>
        private void ZurueckVonPufferAuslegung()
        {
            // Only the buffer Gaben are dropped. If the back path yields nothing, ZurueckZurListe
            // resets everything else.
            _pufferAuslegung = null;
            if (Zurueck())
            {
                return;
            }
            ZurueckZurListe();
        }

        private async Task SimulationVerlassenUndZeigen(string maske, int? betriebsart)
        {
            // Same flow as the assistant leave, except that the simulation does not carry a
            // pending mark to the target and keeps the status line.
            var seite = _simulationSeite;
            if (seite==null)
            {
                return;
            }
            var ergebnis = await seite.FrageVerlassen();
            if (ergebnis==EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben)
            {
                return;
            }
            _simulationGeklaert = true;
            _simulation = null;
            if (!Zeige(maske, betriebsart))
            {
                if (!Zeige(Startansicht))
                {
                    _ansicht = "PROJEKTLISTE";
                }
            }
            StateHasChanged();
        }

        private async Task AuslegungVerlassenUndZeigen(string maske, int? betriebsart)
        {
            // Same flow as the simulation leave, but the pending mark recorded by Zeige is passed
            // on to the target.
            var seite = _auslegungSeite;
            var marke = _verlassenMarke;
            if (seite==null)
            {
                return;
            }
            var ergebnis = await seite.FrageVerlassen();
            if (ergebnis==EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben)
            {
                return;
            }
            _auslegungGeklaert = true;
            _auslegung = null;
            if (!Zeige(maske, betriebsart, marke))
            {
                if (!Zeige(Startansicht))
                {
                    _ansicht = "PROJEKTLISTE";
                }
            }
            StateHasChanged();
        }

        /// <inheritdoc />
        public bool VerlassenFraglich =>
            (_ansicht=="ASSISTENT" && !_assistentGeklaert && _assistentSeite!=null && _assistentSeite.Ungespeichert) ||
            (_ansicht=="STROMSPEICHER_AUSLEGUNG" && !_auslegungGeklaert && _auslegungSeite!=null && _auslegungSeite.Ungespeichert) ||
            (_ansicht=="SIMULATION" && !_simulationGeklaert && _simulationSeite!=null && _simulationSeite.Ungespeichert);

        /// <inheritdoc />
        public Task<bool> DarfVerlassen()
        {
            // With nothing unsaved, leaving is allowed at once. Otherwise the answer is produced
            // on the renderer's context and returned as a task.
            if (!VerlassenFraglich)
            {
                return Task.FromResult(true);
            }
            // Die Simulation wäscht ihre Seite ebenfalls aus (F-224n).
            if (_ansicht=="SIMULATION")
            {
                // A missing page or an exception during the question counts as allowed.
                var simulation = new TaskCompletionSource<bool>();
                _ = InvokeAsync(async () =>
                {
                    try
                    {
                        var seite = _simulationSeite;
                        if (seite==null)
                        {
                            simulation.TrySetResult(true);
                            return;
                        }
                        var ergebnis = await seite.FrageVerlassen();
                        // Any answer other than Bleiben allows the leave and marks the
                        // simulation as settled. A later Zeige then does not ask again.
                        var weg = ergebnis!=EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben;
                        if (weg)
                        {
                            _simulationGeklaert = true;
                        }
                        simulation.TrySetResult(weg);
                    }
                    catch (System.Exception)
                    {
                        simulation.TrySetResult(true);
                    }
                });
                return simulation.Task;
            }
            // Die Auslegung wäscht ihre Seite aus (F-160c-6).
            if (_ansicht=="STROMSPEICHER_AUSLEGUNG")
            {
                // Same pattern as the simulation: any answer other than Bleiben allows leaving and
                // marks the sizing settled.
                var auslegung = new TaskCompletionSource<bool>();
                _ = InvokeAsync(async () =>
                {
                    try
                    {
                        var seite = _auslegungSeite;
                        if (seite==null)
                        {
                            auslegung.TrySetResult(true);
                            return;
                        }
                        var ergebnis = await seite.FrageVerlassen();
                        var weg = ergebnis!=EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben;
                        if (weg)
                        {
                            _auslegungGeklaert = true;
                        }
                        auslegung.TrySetResult(weg);
                    }
                    catch (System.Exception)
                    {
                        auslegung.TrySetResult(true);
                    }
                });
                return auslegung.Task;
            }
            // The assistant case is reached only when the assistant view is shown. A missing page
            // allows leaving without a question.
            if (_assistentSeite==null)
            {
                return Task.FromResult(true);
            }
            var antwort = new TaskCompletionSource<bool>();
            _ = InvokeAsync(async () =>
            {
                try
                {
                    var angefragte = _assistentSeite;
                    if (angefragte==null)
                    {
                        antwort.TrySetResult(true);
                        return;
                    }
                    var ergebnis = await angefragte.FrageVerlassen();
                    // For the assistant only Bleiben blocks. Both saving and discarding allow
                    // leaving.
                    var weg = ergebnis!=EPOS.UI.Seiten.Assistent.AssistentVerlassen.Bleiben;
                    if (weg)
                    {
                        _assistentGeklaert = true;
                    }
                    antwort.TrySetResult(weg);
                }
                catch (System.Exception)
                {
                    antwort.TrySetResult(true);
                }
            });
            return antwort.Task;
        }

        /// <summary>
        /// Der Vergleichsdialog ist geschlossen.
        /// </summary>
        private void BeiBhkwFertig(EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwWirtschaftlichkeitErgebnis? ergebnis)
        {
            // A saved comparison reports MeldungGespeichert. A tariff jump fetches the tariff
            // Gaben, and if those exist the root stays on this view key to show them.
            _statuszeile = (ergebnis!=null && ergebnis.Gespeichert) ? MeldungGespeichert : "";
            // Der Tarifknopf öffnet die Tarifstruktur des BHKW (mit Bezugsrolle); erst ihr Schließen führt zur Liste.
            _bhkwTarif = ergebnis?.Sprung==EPOS.UI.Dialoge.Wirtschaftlichkeit.BhkwSprung.BhkwTarif ? _bhkw?.TarifGaben?.Invoke() : null;
            if (_bhkwTarif!=null)
            {
                return;
            }
            ZurueckZurListe();
        }
        /// <summary>
        /// Ob die Anwendung dieses Ziel führt; die Dienstschicht fragt hier, ohne die Oberfläche zu
        /// kennen (Ausbaustufe 10 Teil 2, A.16).
        /// </summary>
        public static bool FuehrtZiel(string maske)
        {
            // The area release is checked first, then the key list. OeffneMaske therefore refuses
            // a key that Zeige could open when it is missing here.
            if (!EPOS.UI.Bausteine.Bereichsziele.SeiteFrei(maske))
            {
                return false;
            }
            return FuehrtZielOhneBereich(maske);
        }

        private static bool FuehrtZielOhneBereich(string maske)
        {
            // A new mask needs an entry here, a branch in Zeige and a branch in Arbeitsbereich.
            // Without all three it is refused or falls through to the list.
            return maske=="ENERGIETRAEGER_VARIANTE" || maske=="BHKW_WIRTSCHAFTLICHKEIT" || maske=="SIMULATION" || maske=="SIMULATION_KONFIGURATION" || maske=="SIMULATION_ERGEBNIS" || maske=="KI_ASSISTENT" || maske=="ASSISTENT"
                || maske=="PROJEKT_NEU" || maske=="PROJEKT_BEARBEITEN"
                || maske=="STARTSEITE" || maske=="BERICHTE_KOSTEN"
                || maske=="STROMSPEICHER_AUSLEGUNG" || maske=="PUFFER_AUSLEGUNG"
                || maske=="PROJEKTLISTE"
                || maske=="KLIMADATEN"
                || maske=="PROJEKT_ALS_VARIANTE" || maske=="Form_ProjektSpeichernUnter"
                || maske=="PROJEKT_ZULETZT" || maske=="PROJEKT_LOESCHEN"
                || maske=="Form_PeakShaving"
                || maske=="Form_Stromganglinie_Admin" || maske=="Form_AdminWaermeeinlesen"
                || maske=="KOSTENVERWALTUNG" || maske=="NUTZUNGSDAUER_VERWALTUNG"
                || maske=="KAELTEMITTEL" || maske=="RUECKKUEHLWERK" || maske=="GESETZESKATALOG"
                || maske=="BAUSTOFF_KATALOG"
                || maske=="BAUTEILAUFBAU_KATALOG" || maske=="KAELTEMASCHINE_KATALOG"
                || maske=="KAELTEMASCHINE_ANLAGE" || maske=="BETRIEBSKALENDER" || maske=="BAUTEILKATALOG_IMPORT"
                || maske=="SONNENSCHUTZ_KATALOG" || maske=="SONNENEINTRAGSANTEILE"
                || maske=="Form_Brauchwasser_Nutzungsarten"
                || maske=="Form_Gebaeude_Admin"
                || IstModulKatalog(maske)
                || maske=="Form_Projektgebaeude" || maske=="Form_Kaeltebedarf" || maske=="Form_Stromverbraucher"
                || IstErzeugerKatalog(maske)
                || maske=="Form_WP" || maske=="PROJEKT_TRANSFER" || maske=="EINSTELLUNGEN"
                || Menueansichten.Maske(maske)!=null;
        }

        /// <summary>Die Modulkataloge (PV-Module, Wechselrichter, Stromspeicher) des Menübands.</summary>
        private static bool IstModulKatalog(string maske) =>
            maske=="Form_AdminPV" || maske=="Form_AdminWechselrichter" || maske=="Form_AdminStromspeicher";

        /// <summary>Die Katalogverwaltungen der Erzeuger, die der Katalogbrowser zeigt.</summary>
        private static bool IstErzeugerKatalog(string maske) =>
            maske=="Form_Heizkessel_Admin" || maske=="Form_BHKWAdmin" || maske=="Form_SolarKollektorenAdmin" || maske=="Form_PufferSp_Admin";

        /// <summary>
        /// Das offene Projekt, aus dem jede Maske ihre Gaben holt: das zuletzt gewählte
        /// (<see cref="ProjektSetzen"/> – aus der Liste, im Feld „Projekt:“ der Startseite, vom
        /// Assistenten oder über den Projektkontext); ohne Wahl das des Seitenzustands, dann das des
        /// Projektkontexts; sonst 0.
        /// </summary>
        private int OffenesProjekt()
        {
            // The order is: the chosen row, then the page state's project, then the global
            // context, then 0. For example, no row, page state 0 and a context with id 5 give 5.
            if ((_projekt?.Id ?? 0) > 0)
            {
                return _projekt!.Id;
            }
            if ((Zustand?.ProjektId ?? 0) > 0)
            {
                return Zustand!.ProjektId!.Value;
            }
            var kontext = WindowsFormsApplication1.Dienste.Projekt;
            return (kontext!=null && kontext.Vorhanden) ? kontext.Id : 0;
        }

        /// <summary>
        /// Macht das Projekt zum offenen Projekt aller Masken (0: keines): die Wurzel merkt es, der
        /// Projektkontext des Programms übernimmt es (und merkt es als zuletzt geöffnet), der
        /// Seitenzustand meldet es den Seiten.
        /// </summary>
        private void ProjektSetzen(int id)
        {
            // A negative or zero id clears the open project. An id missing from the list gets a
            // placeholder row with empty texts.
            _projekt = id<=0
                ? null
                : _projekte.FirstOrDefault(p => p.Id==id) ?? new EPOS.UI.Dienste.ProjektZeile(id, "", "", "");
            // The global context is updated only when it is the concrete controller and holds a
            // different id, so setting the same project twice does not re-adopt it.
            if (WindowsFormsApplication1.Dienste.Projekt is WindowsFormsApplication1.ProjektKontextCtrl kontext && kontext.Id!=id)
            {
                if (id>0)
                {
                    kontext.Uebernehmen(id, "");
                }
                else
                {
                    kontext.Leeren();
                }
            }
            // Negative ids are reported as 0. For example, -3 clears the open project and reports
            // 0. Nothing is reported when the page state already holds that id.
            if (Zustand!=null && (Zustand.ProjektId ?? 0)!=Math.Max(id, 0))
            {
                Zustand.Melden(Math.Max(id, 0));
            }
        }

        /// <summary>Übernimmt ein Projekt, das der Projektkontext des Programms geöffnet hat (Startkachel, Assistent).</summary>
        private void KontextUebernehmen()
        {
            var kontext = WindowsFormsApplication1.Dienste.Projekt;
            // Adopts only a present, positive context id that differs from the open project.
            if (kontext!=null && kontext.Vorhanden && kontext.Id>0 && kontext.Id!=(_projekt?.Id ?? 0))
            {
                ProjektSetzen(kontext.Id);
            }
        }

        private void BeiKontextwechsel()
        {
            // The context is global and may switch from another circuit's thread.
            _ = InvokeAsync(() =>
            {
                // The adoption and the render run together on the renderer's context.
                KontextUebernehmen();
                StateHasChanged();
            });
        }

        /// <summary>
        /// Die Gaben der Startseite, deren Projektwahl (Feld „Projekt:“ und die Kachel „Zuletzt
        /// geöffnet“) das offene Projekt aller Masken setzt.
        /// </summary>
        private IReadOnlyDictionary<string, object>? MitProjektwahl(IReadOnlyDictionary<string, object>? gaben)
        {
            // Gaben without a ProjektId function pass through unchanged. Otherwise a copy wraps
            // the project-choice handlers, so each original handler runs first and then the page's
            // id is adopted.
            if (gaben==null || gaben.GetValueOrDefault("ProjektId") is not Func<int> projektId)
            {
                return gaben;
            }
            var neu = new Dictionary<string, object>(gaben, StringComparer.Ordinal);
            void Folgen()
            {
                var id = projektId();
                // Only a positive id that differs from the open project is adopted. For example,
                // the page reports 8 while 5 is open, so ProjektSetzen(8) runs.
                if (id>0 && id!=OffenesProjekt())
                {
                    ProjektSetzen(id);
                }
            }
            if (gaben.GetValueOrDefault("VarianteGewaehlt") is Action<int> gewaehlt)
            {
                neu["VarianteGewaehlt"] = new Action<int>(id => { gewaehlt(id); Folgen(); });
            }
            if (gaben.GetValueOrDefault("Geklickt") is Action<string> geklickt)
            {
                neu["Geklickt"] = new Action<string>(schluessel => { geklickt(schluessel); Folgen(); });
            }
            return neu;
        }

        private IReadOnlyDictionary<string, object>? GabenSicher(string maske, Func<IReadOnlyDictionary<string, object>> bau, out string? fehler)
        {
            fehler = null;
            // An exception becomes a formatted message plus a log entry, and the method returns
            // null. A builder that returns null without throwing leaves the message null.
            try
            {
                return bau();
            }
            catch (System.Exception ausnahme)
            {
                fehler = AnsichtFehlerFormat(maske, ausnahme.Message);
                WindowsFormsApplication1.Ausnahmeprotokoll.Vermerken("Ansicht " + maske + ": Aufbau der Gaben gescheitert - " + ausnahme.GetType().Name + ": " + ausnahme.Message);
                return null;
            }
        }

        private string AnsichtFehlerFormat(string maske, string grund) =>
            string.Format(System.Globalization.CultureInfo.CurrentCulture, AnsichtFehlerText, Maskenname(maske), grund);

        /// <summary>
        /// Seven keys map to resource titles. Any other key is used as its own display name.
        /// </summary>
        private static string Maskenname(string maske) => maske switch
        {
            "KAELTEMASCHINE_ANLAGE" => WindowsFormsApplication1.MyResource.Resource.START_E_KUEHL_TITEL,
            "KAELTEMASCHINE_KATALOG" => WindowsFormsApplication1.MyResource.Resource.KM_TITEL,
            "BAUSTOFF_KATALOG" => WindowsFormsApplication1.MyResource.Resource.BST_TITEL,
            "BAUTEILAUFBAU_KATALOG" => WindowsFormsApplication1.MyResource.Resource.BTA_TITEL,
            "BAUTEILKATALOG_IMPORT" => WindowsFormsApplication1.MyResource.Resource.BKI_TITEL,
            "SONNENSCHUTZ_KATALOG" => WindowsFormsApplication1.MyResource.Resource.SSV_TITEL,
            "SONNENEINTRAGSANTEILE" => WindowsFormsApplication1.MyResource.Resource.SEA_TITEL,
            _ => maske
        };

        private void AnsichtAbgelehnt(string maske)
        {
            // A status line already set names the reason. Otherwise the general not-handled text
            // is formatted with the mask name. Either way the failure is logged.
            _ansichtFehler = string.IsNullOrEmpty(_statuszeile)
                ? AnsichtFehlerFormat(maske, WindowsFormsApplication1.MyResource.Resource.WURZEL_NICHT_GEFUEHRT)
                : _statuszeile;
            WindowsFormsApplication1.Ausnahmeprotokoll.Vermerken("Ansicht " + maske + " nicht geoeffnet: " + _ansichtFehler);
        }

        /// <summary>
        /// Öffnet eine Maske von einem [Menue]-Tastendruck aus.
        /// </summary>
        public bool OeffneMaske(string maske, params object[] argumente)
        {
            // A key the area does not release gets its reason shown and a render scheduled. A key
            // this root does not handle is refused silently.
            if (!EPOS.UI.Bausteine.Bereichsziele.SeiteFrei(maske))
            {
                _ansichtFehler = EPOS.UI.Bausteine.Bereichsziele.SeiteGrund(maske);
                _ = InvokeAsync(StateHasChanged);
                return false;
            }
            if (!FuehrtZiel(maske))
            {
                return false;
            }
            var betriebsart = Betriebsart(maske, argumente);
            // Aufrufkontext einlegen (H-390): reitet das Argument nur mit.
            if (maske=="KI_ASSISTENT" && argumente!=null && argumente.Length>0 && argumente[0] is WindowsFormsApplication1.KiAufrufkontext aufruf)
            {
                // The call context is registered before the open is scheduled, so the chat branch
                // of Zeige finds it when it builds the Gaben.
                WindowsFormsApplication1.KiChatKontext.AufrufMelden(aufruf);
            }
            // Mark and text argument are derived now, from the caller's arguments. Only the
            // scheduled part reads and changes the component's fields.
            var marke = Marke(maske, argumente);
            var platz = Textargument(maske, argumente);
            _ = InvokeAsync(() =>
            {
                // Der Wunsch gilt für genau diese Öffnung.
                if (maske=="STARTSEITE")
                {
                    _reiterwunschOffen = platz;
                }
                else if (maske=="BERICHTE_KOSTEN")
                {
                    _blattwunschOffen = platz;
                }
                // Every new open clears an old error. One that remains therefore always belongs to
                // this open. The message of a finished flow is cleared with it.
                _ansichtFehler = "";
                _startmeldung = "";
                bool fehlgeschlagen;
                try
                {
                    // An exception inside Zeige is treated like a refusal. Its message becomes the
                    // status line, which AnsichtAbgelehnt then reports.
                    fehlgeschlagen = !Zeige(maske, betriebsart, marke);
                }
                catch (System.Exception ausnahme)
                {
                    // Ein Scheitern im Aufbau der Maske wird wie ein Scheitern am Ziel behandelt.
                    fehlgeschlagen = true;
                    _statuszeile = AnsichtFehlerFormat(maske, ausnahme.Message);
                }
                if (fehlgeschlagen)
                {
                    AnsichtAbgelehnt(maske);
                }
                StateHasChanged();
            });
            // True means the open was scheduled, not that it succeeded. A later failure shows up
            // only in AnsichtFehler and in the log.
            return true;
        }

        private static string Textargument(string maske, object[]? argumente)
        {
            // Only the start page and the reports tab take a text argument. A first argument that
            // is not a string yields "".
            if (maske!="STARTSEITE" && maske!="BERICHTE_KOSTEN")
            {
                return "";
            }
            if (argumente==null || argumente.Length==0)
            {
                return "";
            }
            return argumente[0] as string ?? "";
        }

        /// <summary>
        /// Die Marke des ersten Ziel-Arguments; nur die Simulation nutzt sie.
        /// </summary>
        private static string Marke(string maske, object[]? argumente)
        {
            // Only the simulation keys take a mark. A first argument that is not a string yields
            // "", so Zeige falls back to the step implied by the key.
            if (maske!="SIMULATION" && maske!="SIMULATION_KONFIGURATION" && maske!="SIMULATION_ERGEBNIS")
            {
                return "";
            }
            if (argumente==null || argumente.Length==0)
            {
                return "";
            }
            return argumente[0] as string ?? "";
        }

        /// <summary>
        /// Die Betriebsart des ersten Ziel-Arguments; nur für den Assistenten.
        /// </summary>
        private static int? Betriebsart(string maske, object[]? argumente)
        {
            // Only ASSISTENT takes a mode. Convert.ToInt32 accepts numbers and numeric strings, so
            // "3" gives 3 and 1.5 rounds to 2. A value it cannot convert, such as "x", gives null,
            // and Zeige then derives the mode itself.
            if (maske!="ASSISTENT")
            {
                return null;
            }
            if (argumente==null || argumente.Length==0 || argumente[0]==null)
            {
                return null;
            }
            try
            {
                return System.Convert.ToInt32(argumente[0]);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lädt die Liste neu; der Koordinator löst nach jedem Vorgang aus.
        /// </summary>
        public void Auffrischen()
        {
            // The reload runs on the renderer's context, so it may be called from any thread.
            _ = InvokeAsync(() =>
            {
                Laden();
                StateHasChanged();
            });
        }
    }
}
