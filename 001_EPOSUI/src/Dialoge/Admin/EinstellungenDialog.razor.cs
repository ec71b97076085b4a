/*
 * Runs the administrator's settings dialog as a Blazor component. It edits a private working copy
 * of a settings set, chart colours keyed by role, and separate report details (company, template
 * folder, logo, default Word and Excel templates) before handing them back to the caller. The
 * first parameter pass copies the caller's values into that working state and records the report
 * values as already reported. User edits and the registered assistant's view both change only this
 * state. Saving, from the OK button or the assistant hook, writes the colours into the set as text
 * and passes the set and the assistant switch to Speichern. On success it sends each report value
 * that differs from its last reported snapshot through its own Changed callback. OK then closes
 * with true, while the assistant path leaves the dialog open and returns a result.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Admin
{
    /// <summary>Fenster „Einstellungen“ des Administrators.</summary>
    public partial class EinstellungenDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Root element that receives focus once, after the first render.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Stays true until the first render completes. While it is true, OnParametersSet loads the
        /// caller's values; afterwards, later parameter passes leave the working state untouched.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// Working copy that the dialog edits and that is passed to Speichern. Uebernehmen always
        /// builds a new instance, so edits never write into the caller's Satz object.
        /// </summary>
        private Einstellungensatz _satz = new Einstellungensatz();
        /// <summary>
        /// Selected tab, starting on "VDI".
        /// </summary>
        private string _reiter = "VDI";
        private string _meldung = "";
        /// <summary>
        /// Level of the current message. The assistant hook's Pruefen passes the text on only when
        /// this is Warnung or Fehler, so success and hint messages never count as problems.
        /// </summary>
        private WarnStufe _meldungStufe;
        /// <summary>
        /// True while the reset-to-defaults question is shown. BeiTaste ignores Escape during that
        /// time.
        /// </summary>
        private bool _frageOffen;

        /// <summary>
        /// The caller's stored switch state. It seeds _kiAus, and while MaschinenRiegel is set it
        /// is the value saved in place of _kiAus.
        /// </summary>
        [Parameter]
        public bool KiAbgeschaltet { get; set; }

        /// <summary>Die Hauptmaschine führt den KI-Schalter fest — er ist gesperrt.</summary>
        [Parameter]
        public bool MaschinenRiegel { get; set; }

        /// <summary>Wählt die Ordner der Pfadfelder. <c>null</c>, wenn die Pfade festliegen
        /// (siehe <see cref="PfadeFest"/>).</summary>
        [Parameter]
        public Func<string, Task<string>> OrdnerWaehler { get; set; }

        /// <summary>Ob die Pfadfelder festliegen — aus <c>OrdnerWaehler == null</c>.</summary>
        public bool PfadeFest => OrdnerWaehler == null;

        /// <summary>Nimmt den geprüften Satz entgegen.</summary>
        [Parameter]
        public Func<Einstellungensatz, bool, Task<SpeicherBefund>> Speichern { get; set; }

        /// <summary>Setzt alle Felder auf die von der Anwendung hinterlegten Werte zurück.</summary>
        [Parameter]
        public Func<Task<Einstellungensatz>> Zuruecksetzen { get; set; }

        /// <summary>Der Dialog ist zu schließen. <c>true</c>, wenn ein Wert gespeichert
        /// wurde.</summary>
        [Parameter]
        public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Übergibt die geänderte Firma der Berichtsangaben.</summary>
        [Parameter]
        public EventCallback<string> FirmaChanged { get; set; }

        /// <summary>Wie <see cref="FirmaChanged"/>, für den Vorlagenordner.</summary>
        [Parameter]
        public EventCallback<string> VorlagenordnerChanged { get; set; }

        /// <summary>Wie <see cref="FirmaChanged"/>, für den Logoort.</summary>
        [Parameter]
        public EventCallback<string> LogoChanged { get; set; }

        /// <summary>Wählt die Logodatei.</summary>
        [Parameter]
        public Func<string, Task<string>> LogoWaehler { get; set; }

        /// <summary>Ob ein Pfad auf eine vorhandene Datei weist.</summary>
        [Parameter]
        public Func<string, bool> LogoVorhanden { get; set; }

        /// <summary>
        /// Start selection of the default Word template, copied into the working value only on the
        /// first parameter pass.
        /// </summary>
        [Parameter]
        public int? VorgabeWord { get; set; }
        [Parameter]
        public EventCallback<int?> VorgabeWordChanged { get; set; }
        /// <summary>
        /// Loaded by a confirmed reset, provided the Word selector is visible and this has a value.
        /// </summary>
        [Parameter]
        public int? VorgabeWordStandard { get; set; }
        /// <summary>
        /// Excel counterpart of VorgabeWord, with the same copy, reset and reporting rules.
        /// </summary>
        [Parameter]
        public int? VorgabeExcel { get; set; }
        [Parameter]
        public EventCallback<int?> VorgabeExcelChanged { get; set; }
        [Parameter]
        public int? VorgabeExcelStandard { get; set; }

        /// <summary>
        /// Read on the first parameter pass. While PfadeFest holds, it is read again on reset as
        /// the source of the fixed path fields.
        /// </summary>
        [Parameter]
        public Einstellungensatz Satz { get; set; } = new Einstellungensatz();
        /// <summary>
        /// When false, the first parameter pass shows KiFehlerText as a warning.
        /// </summary>
        [Parameter]
        public bool KiLesbar { get; set; } = true;
        /// <summary>
        /// Defines every colour role key and its built-in value. FarbenUebernehmen keeps colours
        /// only for keys listed here.
        /// </summary>
        [Parameter]
        public IReadOnlyList<Farbrollengabe> Farbrollen { get; set; } = new List<Farbrollengabe>();
        [Parameter]
        public string Firma { get; set; } = "";
        /// <summary>
        /// Loaded into the working company on a confirmed reset, unless it is blank.
        /// </summary>
        [Parameter]
        public string FirmaVorgabe { get; set; } = "";
        [Parameter]
        public string Vorlagenordner { get; set; } = "";
        /// <summary>
        /// Loaded on a confirmed reset unless it is blank or the folder is locked.
        /// </summary>
        [Parameter]
        public string VorlagenordnerVorgabe { get; set; } = "";

        /// <summary>Der Grund, warum der Vorlagenordner von einer Quelle mit Vorrang geführt wird.
        /// Leer: der Ordner ist frei wählbar.</summary>
        [Parameter]
        public string VorlagenordnerGesperrtGrund { get; set; } = "";
        [Parameter]
        public string Logo { get; set; } = "";

        /// <summary>Die wählbaren Word-Vorlagen.</summary>
        [Parameter]
        public IReadOnlyList<Vorlagenzeile> VorgabeWordVorlagen { get; set; } = Array.Empty<Vorlagenzeile>();

        /// <summary>Excel-Vorlage — Pendant zu <see cref="VorgabeWordVorlagen"/>.</summary>
        [Parameter]
        public IReadOnlyList<Vorlagenzeile> VorgabeExcelVorlagen { get; set; } = Array.Empty<Vorlagenzeile>();

        /// <summary>
        /// A null value falls back to a default instance through Bt.
        /// </summary>
        [Parameter]
        public EinstellungenBerichtTexte BerichtTexte { get; set; } = new EinstellungenBerichtTexte();
        [Parameter]
        public string HilfeSchluesselBericht { get; set; } = "Form_AdminSettings.btn_Help_Bericht";
        /// <summary>
        /// The text parameters from here on default to resource strings, so a caller sets only the
        /// ones it wants to replace.
        /// </summary>
        [Parameter]
        public string TitelText { get; set; } = MyResource.Resource.ADM_SET_TITEL;
        [Parameter]
        public string RubrikVdiText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_VDI;
        [Parameter]
        public string RubrikDatenbankText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_DATENBANK;
        [Parameter]
        public string RubrikWebText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_WEB;
        [Parameter]
        public string RubrikKlimaText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_KLIMA;
        [Parameter]
        public string RubrikDiagrammeText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_DIAGRAMME;
        [Parameter]
        public string RubrikAnwendungText { get; set; } = MyResource.Resource.ADM_SET_RUBRIK_ANWENDUNG;
        [Parameter]
        public string LabelVdiPfad { get; set; } = MyResource.Resource.ADM_SET_LBL_VDI_PFAD;
        [Parameter]
        public string LabelDbExport { get; set; } = MyResource.Resource.ADM_SET_LBL_DB_EXPORT;
        [Parameter]
        public string LabelDbImport { get; set; } = MyResource.Resource.ADM_SET_LBL_DB_IMPORT;
        [Parameter]
        public string LabelDbPfad { get; set; } = MyResource.Resource.ADM_SET_LBL_DB_PFAD;
        [Parameter]
        public string LabelDbName { get; set; } = MyResource.Resource.ADM_SET_LBL_DB_NAME;
        [Parameter]
        public string LabelWiki { get; set; } = MyResource.Resource.ADM_SET_LBL_WORDPRESS;
        [Parameter]
        public string LabelPvgis { get; set; } = MyResource.Resource.ADM_SET_LBL_PVGIS;
        [Parameter]
        public string LabelGeokodierung { get; set; } = MyResource.Resource.ADM_SET_LBL_GEOKODIERUNG;
        [Parameter]
        public string LabelTryPortal { get; set; } = MyResource.Resource.ADM_SET_LBL_TRY_PORTAL;
        [Parameter]
        public string LabelTryRegional { get; set; } = MyResource.Resource.ADM_SET_LBL_TRY_REGIONAL;
        [Parameter]
        public string LabelAllgemein { get; set; } = MyResource.Resource.ADM_SET_LBL_ALLGEMEIN;
        [Parameter]
        public string DurchsuchenText { get; set; } = MyResource.Resource.ADM_SET_BTN_DURCHSUCHEN;
        [Parameter]
        public string OkText { get; set; } = MyResource.Resource.ALLG_BTN_OK;
        [Parameter]
        public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;
        [Parameter]
        public string StandardwerteText { get; set; } = MyResource.Resource.ADM_SET_BTN_STANDARDWERTE;
        [Parameter]
        public string GespeichertText { get; set; } = MyResource.Resource.ADM_SET_MSG_GESPEICHERT;
        [Parameter]
        public string NeustartText { get; set; } = MyResource.Resource.ADM_SET_MSG_NEUSTART;
        [Parameter]
        public string PfadeFestText { get; set; } = MyResource.Resource.ADM_SET_HINT_PFADE_FEST;
        [Parameter]
        public string StandardwerteGeladenText { get; set; } = MyResource.Resource.ADM_SET_MSG_STANDARDWERTE;
        [Parameter]
        public string HausfarbenText { get; set; } = MyResource.Resource.ADM_SET_BTN_HAUSFARBEN;
        [Parameter]
        public string HausfarbenGeladenText { get; set; } = MyResource.Resource.ADM_SET_MSG_HAUSFARBEN;
        [Parameter]
        public string DiagrammeHinweisText { get; set; } = MyResource.Resource.ADM_SET_HINT_DIAGRAMMFARBEN;
        [Parameter]
        public string FrageStandardwerteText { get; set; } = MyResource.Resource.ADM_SET_FRAGE_STANDARDWERTE;
        [Parameter]
        public string TitelStandardwerteText { get; set; } = MyResource.Resource.ADM_SET_FRAGE_STANDARDWERTE_TITEL;
        [Parameter]
        public string KiTitelText { get; set; } = MyResource.Resource.KI_ABSCHALTER_ADMIN;
        [Parameter]
        public string KiSchalterText { get; set; } = MyResource.Resource.KI_ABSCHALTER_ADMIN;
        [Parameter]
        public string KiHinweisText { get; set; } = MyResource.Resource.KI_ABSCHALTER_ADMIN_HINWEIS;
        [Parameter]
        public string KiMaschineText { get; set; } = MyResource.Resource.KI_ABSCHALTER_MASCHINE;

        /// <summary>Die Meldung, wenn die KI-Einstellung nicht gelesen werden konnte.</summary>
        [Parameter]
        public string KiFehlerText { get; set; } = MyResource.Resource.ADM_SET_MSG_KI_FEHLER;
        [Parameter]
        public string NeueProjekteTitelText { get; set; } = MyResource.Resource.ADM_SET_GRUPPE_NEUE_PROJEKTE;
        [Parameter]
        public string KuehlungSchalterText { get; set; } = MyResource.Resource.ADM_SET_LBL_NEUE_PROJEKTE_KUEHLUNG;
        [Parameter]
        public string KuehlungHinweisText { get; set; } = MyResource.Resource.ADM_SET_HINT_NEUE_PROJEKTE_KUEHLUNG;
        [Parameter]
        public string GebaeudeimportTitelText { get; set; } = MyResource.Resource.ADM_SET_GRUPPE_GEBAEUDEIMPORT;
        [Parameter]
        public string AufbauwahlSchalterText { get; set; } = MyResource.Resource.ADM_SET_LBL_AUFBAUWAHL_IMMER;
        [Parameter]
        public string AufbauwahlHinweisText { get; set; } = MyResource.Resource.ADM_SET_HINT_AUFBAUWAHL_IMMER;
        [Parameter]
        public string VorheizArtText { get; set; } = MyResource.Resource.ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_ART;
        [Parameter]
        public string VorheizWertText { get; set; } = MyResource.Resource.ADM_SET_LBL_NEUE_PROJEKTE_VORHEIZ_WERT;
        [Parameter]
        public string VorheizHinweisText { get; set; } = MyResource.Resource.ADM_SET_HINT_NEUE_PROJEKTE_VORHEIZ;
        [Parameter]
        public string JaText { get; set; } = MyResource.Resource.ALLG_BTN_JA;
        [Parameter]
        public string NeinText { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;
        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_AdminSettings.btn_Help";

        /// <summary>
        /// Pairs ids 0 and 1 with the labels of the two tolerance kinds. A new array is built on
        /// each read.
        /// </summary>
        private static IReadOnlyList<(int, string)> VorheizArteintraege =>
            new (int, string)[]
            {
                (0, MyResource.Resource.SIMKONF_AUFH_TOLERANZ_PROZENT),
                (1, MyResource.Resource.SIMKONF_AUFH_TOLERANZ_KW)
            };

        /// <summary>
        /// Formats 20 with the pattern "0.##" in the current culture, which prints "20" without
        /// decimals, and inserts it into the resource template.
        /// </summary>
        private static string VorheizVorgabeText =>
            string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SIMKONF_AUFH_TOLERANZ_VORGABE,
                20d.ToString("0.##", CultureInfo.CurrentCulture));

        // ---- der geladene Zustand -------------------------------------------------

        private string _firma = "";
        private string _vorlagenordner = "";
        private string _logo = "";
        /// <summary>
        /// Last values passed to or received from the caller, stored trimmed. BerichtUebergeben
        /// compares trimmed working values against them: a company loaded as " AB " and saved
        /// unchanged gives "AB" on both sides and raises no event.
        /// </summary>
        private string _firmaGemeldet = "";
        private string _vorlagenordnerGemeldet = "";
        private string _logoGemeldet = "";

        /// <summary>
        /// Working template selections; null means no template.
        /// </summary>
        private int? _vorgabeWord;
        private int? _vorgabeExcel;
        /// <summary>
        /// Last reported selections. A null and a value count as different, so clearing a selection
        /// is reported too.
        /// </summary>
        private int? _vorgabeWordGemeldet;
        private int? _vorgabeExcelGemeldet;
        private readonly EinstellungenBerichtTexte _berichtTexteVorgabe = new EinstellungenBerichtTexte();
        /// <summary>
        /// Used wherever a report text is needed, so a null BerichtTexte parameter still yields
        /// texts.
        /// </summary>
        private EinstellungenBerichtTexte Bt => BerichtTexte ?? _berichtTexteVorgabe;

        /// <summary>Ob der Reiter „Bericht“ erscheint — sobald der Aufrufer eine der
        /// Berichtsangaben entgegennimmt.</summary>
        public bool BerichtSichtbar =>
            FirmaChanged.HasDelegate
            || VorlagenordnerChanged.HasDelegate
            || LogoChanged.HasDelegate
            || VorgabeWordSichtbar
            || VorgabeExcelSichtbar;

        /// <summary>
        /// Rebuilds a copy without null rows on every read. A null parameter counts as an empty
        /// list.
        /// </summary>
        private IReadOnlyList<Vorlagenzeile> VorgabeWordListe =>
            (VorgabeWordVorlagen ?? Array.Empty<Vorlagenzeile>()).Where(z => z != null).ToList();
        private IReadOnlyList<Vorlagenzeile> VorgabeExcelListe =>
            (VorgabeExcelVorlagen ?? Array.Empty<Vorlagenzeile>()).Where(z => z != null).ToList();

        /// <summary>
        /// The Word selector needs both a listener and at least one entry. The same test gates its
        /// assistant setter, the reset and the reporting.
        /// </summary>
        public bool VorgabeWordSichtbar => VorgabeWordChanged.HasDelegate && VorgabeWordListe.Count > 0;
        public bool VorgabeExcelSichtbar => VorgabeExcelChanged.HasDelegate && VorgabeExcelListe.Count > 0;

        /// <summary>
        /// Exposes the working selection, which reaches the caller only through a successful save.
        /// </summary>
        public int? VorgabeWordArbeitsstand => _vorgabeWord;
        public int? VorgabeExcelArbeitsstand => _vorgabeExcel;

        /// <summary>
        /// Id and text pairs for the selector, in list order.
        /// </summary>
        private IReadOnlyList<(int, string)> VorgabeWordEintraege =>
            VorgabeWordListe.Select(z => (z.Id, z.Text)).ToList();
        private IReadOnlyList<(int, string)> VorgabeExcelEintraege =>
            VorgabeExcelListe.Select(z => (z.Id, z.Text)).ToList();

        /// <summary>
        /// Ids of locked entries, which are listed but cannot be chosen.
        /// </summary>
        private IReadOnlyCollection<int> GesperrteVorgabeWord =>
            VorgabeWordListe.Where(z => z.Gesperrt).Select(z => z.Id).ToList();
        private IReadOnlyCollection<int> GesperrteVorgabeExcel =>
            VorgabeExcelListe.Where(z => z.Gesperrt).Select(z => z.Id).ToList();

        /// <summary>Die Begründung je gesperrtem Eintrag — leer, wo der Eintrag keine trägt; die
        /// Bausteinseite fällt dann auf den Standardhinweis zurück.</summary>
        private IReadOnlyDictionary<int, string> VorgabeWordGruende => Sperrgruende(VorgabeWordListe);
        private IReadOnlyDictionary<int, string> VorgabeExcelGruende => Sperrgruende(VorgabeExcelListe);
        /// <summary>
        /// Collects only locked entries that carry a non-blank hint. If two entries share an id,
        /// the later one wins.
        /// </summary>
        private static IReadOnlyDictionary<int, string> Sperrgruende(IReadOnlyList<Vorlagenzeile> zeilen)
        {
            var erg = new Dictionary<int, string>();
            foreach (var z in zeilen)
                if (z.Gesperrt && !string.IsNullOrWhiteSpace(z.GesperrtHinweis)) erg[z.Id] = z.GesperrtHinweis;
            return erg;
        }

        /// <summary>Die Meldung, wenn die gewählte Vorlage gesperrt ist.</summary>
        private string VorgabeWordFehlgrund => Fehlgrund(VorgabeWordListe, _vorgabeWord);
        private string VorgabeExcelFehlgrund => Fehlgrund(VorgabeExcelListe, _vorgabeExcel);
        /// <summary>
        /// Returns "" when nothing is chosen or the chosen id is missing or unlocked. For a chosen
        /// locked entry, say id 3 with a blank hint, it returns Bt.NichtWaehlbar; otherwise it
        /// returns that entry's hint.
        /// </summary>
        private string Fehlgrund(IReadOnlyList<Vorlagenzeile> zeilen, int? gewaehlt)
        {
            if (!gewaehlt.HasValue) return "";
            var z = zeilen.FirstOrDefault(x => x.Id == gewaehlt.Value);
            if (z == null || !z.Gesperrt) return "";
            return string.IsNullOrWhiteSpace(z.GesperrtHinweis) ? Bt.NichtWaehlbar : z.GesperrtHinweis;
        }

        /// <summary>Ob die Logofeld-Zeile sichtbar ist.</summary>
        public bool LogoSichtbar => LogoChanged.HasDelegate;

        /// <summary>Der geführte Logoort.</summary>
        public string LogoArbeitsstand => _logo;

        /// <summary>Der Pfad ist gesetzt, die Datei aber nicht zu finden. Ein Fehler bei der
        /// Prüfung gilt als Fehlen.</summary>
        public bool LogoFehltHinweis
        {
            // Returns false for an empty or whitespace path or when no checker is given. It
            // returns true when the checker reports no file or throws.
            get
            {
                var p = (_logo ?? "").Trim();
                if (p.Length == 0 || LogoVorhanden == null) return false;
                try { return !LogoVorhanden(p); }
                catch (Exception) { return true; }
            }
        }

        /// <summary>
        /// Clears only the working value. The caller learns of it on the next successful save, as
        /// an empty string.
        /// </summary>
        private void LogoEntfernen() => _logo = "";

        /// <summary>Gesperrt, sobald die Pfade festliegen oder eine Quelle mit Vorrang
        /// den Vorlagenordner führt.</summary>
        public bool VorlagenordnerGesperrt =>
            PfadeFest || !string.IsNullOrWhiteSpace(VorlagenordnerGesperrtGrund);

        /// <summary>Die Herleitungszeile des gesperrten Vorlagenordners.</summary>
        private string VorlagenordnerGrund =>
            !string.IsNullOrWhiteSpace(VorlagenordnerGesperrtGrund) ? VorlagenordnerGesperrtGrund.Trim()
            : "";

        /// <summary>Der Ordnerwähler für den Vorlagenordner — <c>null</c>, solange er gesperrt ist.</summary>
        private Func<string, Task<string>> VorlagenordnerWaehler =>
            VorlagenordnerGesperrt ? null : OrdnerWaehler;

        /// <summary>
        /// Working values that BerichtUebergeben reports after saving.
        /// </summary>
        public string FirmaArbeitsstand => _firma;
        public string VorlagenordnerArbeitsstand => _vorlagenordner;

        // ---- KI-Assistenten-Sicht -------------------------------------------------

        public EinstellungenKiSicht Assistentensicht => KiSicht();

        // ---- Diagrammfarben -------------------------------------------------------

        private readonly Dictionary<string, string> _farben =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Increased whenever colours are replaced by code (load, reset, house colours, assistant)
        /// rather than typed into a field. FarbeGesetzt alone leaves it unchanged.
        /// </summary>
        private int _farbstand;

        /// <summary>Der geführte Wert jeder Rolle — der geführte, nicht der gespeicherte.</summary>
        private string Farbe(Farbrollengabe rolle) =>
            _farben.TryGetValue(rolle.Schluessel, out var h) && h != null ? h : rolle.Vorgabe;

        /// <summary>
        /// Stores the value from a colour field and clears any shown message.
        /// </summary>
        private void FarbeGesetzt(string schluessel, string hex)
        {
            _farben[schluessel] = hex;
            _meldung = "";
        }

        /// <summary>Stellt jedes Feld auf seine fest eingebaute Farbe zurück — ohne das
        /// Speichern vorwegzunehmen.</summary>
        private void BeiHausfarben()
        {
            // Changes only the working colours. The set's DiagrammFarben text is rebuilt from them
            // on save.
            foreach (var r in Farbrollen) _farben[r.Schluessel] = r.Vorgabe;
            _farbstand++;
            Melden(HausfarbenGeladenText, WarnStufe.Hinweis);
        }

        private void FarbenUebernehmen(string text)
        {
            // Clearing first drops every earlier entry. Each role then gets its built-in value, so
            // a role missing from the text keeps that default.
            _farben.Clear();
            foreach (var r in Farbrollen) _farben[r.Schluessel] = r.Vorgabe;
            // Parsed pairs for keys that are not roles are dropped. The key check ignores case
            // through the dictionary's comparer, so "linie" in the text fills role "LINIE".
            foreach (var k in Diagrammfarben.Werte(text ?? ""))
                if (_farben.ContainsKey(k.Key)) _farben[k.Key] = k.Value;
            _farbstand++;
        }

        /// <summary>Die eigene Meldung — Hausfarben, Standardwerte, Prüfung.</summary>
        public string Meldung => _meldung;

        /// <summary>Der geführte Einstellungssatz.</summary>
        public Einstellungensatz Werte => _satz;

        // ---- KI-Schalter ----------------------------------------------------------

        private bool _kiAus;

        /// <summary>Der geführte Zustand — kein Rücklauf an den Aufrufer.</summary>
        public bool KiAus => _kiAus;

        /// <summary>
        /// Registration with the assistant, made in OnInitialized and released in Dispose.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        /// <summary>
        /// Cached view, built on first use by KiSicht.
        /// </summary>
        private EinstellungenKiSicht _kiSicht;

        /// <summary>
        /// Blazor calls this after OnInitialized and again on every parameter pass. Only passes
        /// before the first completed render load state.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (!_ersterAufbau) return;
            // Here s equals Satz, so PfadeFest makes no difference to which paths are taken.
            Uebernehmen(Satz);
            _kiAus = KiAbgeschaltet;
            if (!KiLesbar)
            {
                Melden(KiFehlerText, WarnStufe.Warnung);
            }
            // Null parameters become empty strings, so later Trim calls never meet null.
            _firma = Firma ?? "";
            _vorlagenordner = Vorlagenordner ?? "";
            _logo = Logo ?? "";
            // Gemeldet ist, was der Aufrufer hält.
            _firmaGemeldet = _firma.Trim();
            _vorlagenordnerGemeldet = _vorlagenordner.Trim();
            _logoGemeldet = _logo.Trim();
            // Selections are taken as given, and their snapshots start equal to them, so nothing
            // is reported until a value differs.
            _vorgabeWord = VorgabeWord;
            _vorgabeExcel = VorgabeExcel;
            _vorgabeWordGemeldet = _vorgabeWord;
            _vorgabeExcelGemeldet = _vorgabeExcel;
        }

        protected override void OnInitialized()
        {
            // Registers under the form key with a factory for the view, a hook for refresh, check
            // and save, and no choice lists. The view's delegates read the fields when called, so
            // values loaded later by OnParametersSet are seen.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_AdminSettings", () => KiSicht(), KiHaken(),
                Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        }

        /// <summary>
        /// Built once and cached. Every delegate reads or writes the dialog's working fields at
        /// call time, so the assistant and the form share one state.
        /// </summary>
        private EinstellungenKiSicht KiSicht() =>
            _kiSicht ?? (_kiSicht = new EinstellungenKiSicht
            {
                Satz = () => _satz,
                FarbeLesen = schluessel =>
                {
                    // Looks the key up among the roles, ignoring case. An unknown key returns null
                    // instead of a colour.
                    var rolle = Farbrollen.FirstOrDefault(r =>
                        string.Equals(r.Schluessel, schluessel, StringComparison.OrdinalIgnoreCase));
                    return rolle == null ? null : Farbe(rolle);
                },
                FarbeSetzen = (schluessel, hex) =>
                {
                    FarbeGesetzt(schluessel, hex);
                    // Unlike a user edit, an assistant change also increases _farbstand.
                    _farbstand++;
                },
                Gesetzt = () => _meldung = "",
                BerichtFirmaLesen = () => _firma,
                BerichtFirmaSetzen = text =>
                {
                    // The company setter checks BerichtSichtbar rather than FirmaChanged itself.
                    // It throws with Bt.NichtVerfuegbar while the report tab is hidden.
                    if (!BerichtSichtbar) throw new InvalidOperationException(Bt.NichtVerfuegbar);
                    _firma = text ?? "";
                },
                BerichtVorlagenordnerLesen = () => _vorlagenordner,
                BerichtVorlagenordnerSetzen = pfad =>
                {
                    if (!BerichtSichtbar) throw new InvalidOperationException(Bt.NichtVerfuegbar);
                    // A locked folder rejects the change with the lock reason or, when there is
                    // none, with PfadeFestText.
                    if (VorlagenordnerGesperrt)
                        throw new InvalidOperationException(VorlagenordnerGrund.Length > 0 ? VorlagenordnerGrund : PfadeFestText);
                    _vorlagenordner = pfad ?? "";
                },
                BerichtLogoLesen = () => _logo,
                BerichtLogoSetzen = pfad =>
                {
                    // The logo setter requires a listener on LogoChanged.
                    if (!LogoSichtbar) throw new InvalidOperationException(Bt.NichtVerfuegbar);
                    _logo = pfad ?? "";
                },
                BerichtVorgabeWordLesen = () => _vorgabeWord,
                BerichtVorgabeWordSetzen = id =>
                {
                    if (!VorgabeWordSichtbar) throw new InvalidOperationException(Bt.NichtVerfuegbar);
                    // Goes through VorgabeGeprueft, so a null id clears the selection. An unknown
                    // or locked id throws and leaves the selection unchanged.
                    _vorgabeWord = VorgabeGeprueft(VorgabeWordListe, id);
                },
                BerichtVorgabeWordEintraege = () => KiMaskenanmeldung.Eintraege(VorgabeWordListe, z => z.Id, z => z.Text),
                BerichtVorgabeExcelLesen = () => _vorgabeExcel,
                BerichtVorgabeExcelSetzen = id =>
                {
                    if (!VorgabeExcelSichtbar) throw new InvalidOperationException(Bt.NichtVerfuegbar);
                    // Same checks as the Word setter, against the Excel list.
                    _vorgabeExcel = VorgabeGeprueft(VorgabeExcelListe, id);
                },
                BerichtVorgabeExcelEintraege = () => KiMaskenanmeldung.Eintraege(VorgabeExcelListe, z => z.Id, z => z.Text)
            });

        /// <summary>Prüft die Wahl — eine leere hebt jede Wahl auf.</summary>
        private int? VorgabeGeprueft(IReadOnlyList<Vorlagenzeile> zeilen, int? id)
        {
            // Null means no template and is always accepted.
            if (!id.HasValue) return null;
            var z = zeilen.FirstOrDefault(x => x.Id == id.Value);
            // An id missing from the list, say 5 when only 1 and 2 exist, throws Bt.NichtWaehlbar.
            if (z == null) throw new InvalidOperationException(Bt.NichtWaehlbar);
            if (z.Gesperrt)
                throw new InvalidOperationException(string.IsNullOrWhiteSpace(z.GesperrtHinweis) ? Bt.NichtWaehlbar : z.GesperrtHinweis);
            return id;
        }

        /// <summary>Die Anmeldung am Maskenassistenten.</summary>
        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Pruefen = () => _meldungStufe is WarnStufe.Warnung or WarnStufe.Fehler ? _meldung : "",
            Speichern = KiSpeichern
        };

        /// <summary>
        /// Runs the same save sequence as OK. The difference is that the dialog stays open and the
        /// outcome is returned to the assistant.
        /// </summary>
        private async Task<KiKern.KiErgebnis> KiSpeichern()
        {
            // Without a save callback the action is refused, and TitelText replaces {0} in the
            // resource text.
            if (Speichern == null)
                return KiKern.KiErgebnis.Abgelehnt(MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
            // Colours are written into the set first because the set holds them only as text.
            _satz.DiagrammFarben = Diagrammfarben.AlsText(Farbrollen, _farben);
            // With MaschinenRiegel set, the caller's KiAbgeschaltet is saved and any working
            // change to _kiAus is not.
            var b = await Speichern(_satz, MaschinenRiegel ? KiAbgeschaltet : _kiAus);
            if (!b.Ok)
            {
                // Shows the returned message as an error; no report value is sent.
                Melden(b.Meldung, WarnStufe.Fehler);
                // Requests a re-render through InvokeAsync so the message becomes visible.
                InvokeAsync(StateHasChanged);
                return KiKern.KiErgebnis.Fehlgeschlagen(b.Meldung);
            }
            // Report changes are sent only after the set has been saved successfully.
            await BerichtUebergeben();
            Melden(GespeichertText, WarnStufe.Erfolg);
            InvokeAsync(StateHasChanged);
            // Returns success with the saved text and a count of 1.
            return KiKern.KiErgebnis.Ok(GespeichertText, null, 1);
        }

        /// <summary>
        /// Ends the assistant registration. The null check covers a dispose before OnInitialized
        /// has set it.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once; later renders leave focus alone.
            if (!firstRender || !_ersterAufbau) return;
            // From here on, OnParametersSet returns early.
            _ersterAufbau = false;
            // preventScroll keeps the page from moving when focus lands on the root.
            await _wurzel.FocusAsync(preventScroll: true);
        }

        /// <summary>
        /// Copies field by field into a new set. Null strings become "" and null flags become their
        /// defaults (false, Prozent), and the colours are then reloaded from the copied text.
        /// </summary>
        private void Uebernehmen(Einstellungensatz s)
        {
            // Wo der Aufrufer die Ordner nicht wählen lässt (PfadeFest), gelten seine festen Pfade.
            var vorgabe = PfadeFest ? (Satz ?? new Einstellungensatz()) : s;
            // With PfadeFest, the five path fields come from the Satz parameter and the rest from
            // s, so a reset keeps the caller's fixed paths. A null s yields empty fields and
            // defaults.
            _satz = new Einstellungensatz
            {
                VdiPfad = vorgabe?.VdiPfad ?? "",
                DbExportPfad = vorgabe?.DbExportPfad ?? "",
                DbImportPfad = vorgabe?.DbImportPfad ?? "",
                DbPfad = vorgabe?.DbPfad ?? "",
                DbName = s?.DbName ?? "",
                WikiUrl = s?.WikiUrl ?? "",
                PvgisUrl = s?.PvgisUrl ?? "",
                GeokodierungUrl = s?.GeokodierungUrl ?? "",
                TryPortalUrl = s?.TryPortalUrl ?? "",
                TryRegionalUrl = s?.TryRegionalUrl ?? "",
                AllgemeinPfad = vorgabe?.AllgemeinPfad ?? "",
                DiagrammFarben = s?.DiagrammFarben ?? "",
                NeueProjekteMitKuehlung = s?.NeueProjekteMitKuehlung ?? false,
                NeueProjekteVorheizToleranz = s?.NeueProjekteVorheizToleranz,
                NeueProjekteVorheizToleranzArt = s?.NeueProjekteVorheizToleranzArt ?? Vorheiztoleranzart.Prozent,
                AufbauwahlImmerNaechster = s?.AufbauwahlImmerNaechster ?? false,
                ZapfAnzeigetemperatur = s?.ZapfAnzeigetemperatur ?? "",
                ZapfStundenschwelle = s?.ZapfStundenschwelle ?? "",
                ZapfNenninhalte = s?.ZapfNenninhalte ?? "",
                ZapfKatalogordner = s?.ZapfKatalogordner ?? "",
                ZapfImportordner = s?.ZapfImportordner ?? ""
            };
            // Replaces all working colours, which drops unsaved colour edits.
            FarbenUebernehmen(_satz.DiagrammFarben);
        }

        /// <summary>
        /// Only opens the question; no value changes until StandardwerteBeantwortet runs.
        /// </summary>
        private void BeiStandardwerte()
        {
            _meldung = "";
            _frageOffen = true;
        }

        /// <summary>Die Antwort der Rückfrage zu den Standardwerten.</summary>
        private async Task StandardwerteBeantwortet(bool? antwort)
        {
            // Closes the question first, whatever the answer.
            _frageOffen = false;
            // Only an explicit yes proceeds. Null, false or a missing reset callback leave every
            // value as it was.
            if (antwort != true || Zuruecksetzen == null) return;

            // Working values change here, but nothing is saved or reported until OK.
            Uebernehmen(await Zuruecksetzen());
            // A blank default keeps the current working company.
            if (!string.IsNullOrWhiteSpace(FirmaVorgabe)) _firma = FirmaVorgabe;
            // A locked folder is never overwritten, and a blank default keeps the current one.
            if (!VorlagenordnerGesperrt && !string.IsNullOrWhiteSpace(VorlagenordnerVorgabe))
                _vorlagenordner = VorlagenordnerVorgabe;
            // A visible logo is cleared, because there is no default logo path.
            if (LogoSichtbar) _logo = "";
            // A hidden selector or a missing default keeps its current selection.
            if (VorgabeWordSichtbar && VorgabeWordStandard.HasValue) _vorgabeWord = VorgabeWordStandard;
            if (VorgabeExcelSichtbar && VorgabeExcelStandard.HasValue) _vorgabeExcel = VorgabeExcelStandard;
            Melden(StandardwerteGeladenText, WarnStufe.Hinweis);
        }

        /// <summary>
        /// Handles both footer buttons: false cancels and true saves.
        /// </summary>
        private async Task BeiLeiste(bool ok)
        {
            if (!ok) { await Geschlossen.InvokeAsync(false); return; }
            // Without a save callback, OK acts like cancel and closes with false.
            if (Speichern == null) { await Geschlossen.InvokeAsync(false); return; }
            _satz.DiagrammFarben = Diagrammfarben.AlsText(Farbrollen, _farben);

            // The switch value follows the same MaschinenRiegel rule as the assistant save.
            var b = await Speichern(_satz, MaschinenRiegel ? KiAbgeschaltet : _kiAus);
            if (!b.Ok)
            {
                // On failure the dialog stays open with the error, and no report value is sent.
                Melden(b.Meldung, WarnStufe.Fehler);
                return;
            }
            await BerichtUebergeben();
            // Closes with true after any successful save, even when no value changed.
            await Geschlossen.InvokeAsync(true);
        }

        /// <summary>Die Berichtsangaben sind nicht Teil des Einstellungssatzes: gemeldet wird
        /// jede Angabe, die sich seit der letzten Meldung geändert hat.</summary>
        private async Task BerichtUebergeben()
        {
            // Nothing is reported while the report tab is hidden.
            if (!BerichtSichtbar) return;
            var firma = (_firma ?? "").Trim();
            // Compares ordinally after trimming. The snapshot is updated before the callback runs,
            // so a second save sends only newer changes.
            if (FirmaChanged.HasDelegate && !string.Equals(firma, _firmaGemeldet, StringComparison.Ordinal))
            {
                _firmaGemeldet = firma;
                await FirmaChanged.InvokeAsync(firma);
            }
            var vorlagenordner = (_vorlagenordner ?? "").Trim();
            // The folder is skipped while locked, so a value the caller holds fixed is not
            // reported back.
            if (!VorlagenordnerGesperrt
                && VorlagenordnerChanged.HasDelegate
                && !string.Equals(vorlagenordner, _vorlagenordnerGemeldet, StringComparison.Ordinal))
            {
                _vorlagenordnerGemeldet = vorlagenordner;
                await VorlagenordnerChanged.InvokeAsync(vorlagenordner);
            }
            var logo = (_logo ?? "").Trim();
            // An emptied logo is reported as "" when the snapshot was not empty.
            if (LogoChanged.HasDelegate && !string.Equals(logo, _logoGemeldet, StringComparison.Ordinal))
            {
                _logoGemeldet = logo;
                await LogoChanged.InvokeAsync(logo);
            }
            // Compares nullable values, so a change from 4 to null reports null.
            if (VorgabeWordSichtbar && _vorgabeWord != _vorgabeWordGemeldet)
            {
                _vorgabeWordGemeldet = _vorgabeWord;
                await VorgabeWordChanged.InvokeAsync(_vorgabeWord);
            }
            // Same rule as the Word selection, for Excel.
            if (VorgabeExcelSichtbar && _vorgabeExcel != _vorgabeExcelGemeldet)
            {
                _vorgabeExcelGemeldet = _vorgabeExcel;
                await VorgabeExcelChanged.InvokeAsync(_vorgabeExcel);
            }
        }

        private void Melden(string text, WarnStufe stufe)
        {
            // Null text is stored as "", so Meldung never returns null.
            _meldung = text ?? "";
            _meldungStufe = stufe;
        }

        private Task BeiTaste(KeyboardEventArgs e)
        {
            // Any key other than Escape, or Escape while the reset question is open, does nothing.
            if (e.Key != "Escape" || _frageOffen) return Task.CompletedTask;
            return Abbrechen();
        }

        /// <summary>
        /// Closes with false without saving or reporting anything.
        /// </summary>
        private Task Abbrechen() => Geschlossen.InvokeAsync(false);
    }
}
