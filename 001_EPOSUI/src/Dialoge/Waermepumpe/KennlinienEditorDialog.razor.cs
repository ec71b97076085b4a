/*
 * Edits a caller-supplied list of KennlinienZeile rows grouped by Vorlauf step, adding rows to and
 * removing them from the passed Zeilen list itself. Vorlaufstufen merges the steps found in rows
 * with steps created by hand that have no rows yet, and Sichtbar shows only the rows of the
 * selected step. Each edit action stops at the first missing input, sets _warnung, and keeps
 * _leereStufen consistent with Zeilen. OnInitialized registers a KiMaskenanmeldung whose view
 * reads and writes the same fields as the UI, and Dispose releases it. Closing reports the list
 * through Geschlossen on OK, or null on cancel or Escape.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Waermepumpe
{
    public partial class KennlinienEditorDialog : ComponentBase, IDisposable
    {
        [Parameter]
        public int IdWp { get; set; }

        /// <summary>
        /// The list is changed directly rather than copied, so the caller's list already holds the
        /// edits even before Geschlossen fires.
        /// </summary>
        [Parameter]
        public List<KennlinienZeile> Zeilen { get; set; } = new();

        [Parameter]
        public bool NurLesen { get; set; }

        /// <summary>
        /// Receives Zeilen when confirmed and null when cancelled, so handlers must treat null as
        /// "discard".
        /// </summary>
        [Parameter]
        public EventCallback<IReadOnlyList<KennlinienZeile>> Geschlossen { get; set; }

        // ---- Texte ----------------------------------------------------------------

        [Parameter]
        public string TitelText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_TITEL;

        [Parameter]
        public string LabelVorlaufliste { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_VORLAUFLISTE;

        [Parameter]
        public string LabelStuetzstellen { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_STUETZSTELLEN;

        [Parameter]
        public string GruppeNeu { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_GRP_NEU;

        [Parameter]
        public string LabelTemperatur { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_TEMPERATUR;

        [Parameter]
        public string LabelCop { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_COP;

        [Parameter]
        public string LabelPtherm { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_PTHERM;

        [Parameter]
        public string LabelNeuerVorlauf { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_NEUVORLAUF;

        [Parameter]
        public string SpalteWahl { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.KFAK_SP_WAHL;

        [Parameter]
        public string SpalteVorlauf { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_SP_VORLAUF;

        [Parameter]
        public string SpalteTemperatur { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_SP_TEMPERATUR;

        [Parameter]
        public string SpalteCop { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_COP;

        [Parameter]
        public string SpaltePtherm { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_SP_PTHERM;

        [Parameter]
        public string SpalteAktion { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_SP_AKTION;

        [Parameter]
        public string BtnItemNeuText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_BTN_ITEMNEU;

        [Parameter]
        public string BtnNeuVorlaufText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_LBL_NEUVORLAUF;

        [Parameter]
        public string BtnZeileLoeschenText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_BTN_ZEILE_LOESCHEN;

        [Parameter]
        public string EinheitGrad { get; set; } = "°C";

        [Parameter]
        public string EinheitKw { get; set; } = "kW";

        [Parameter]
        public string OkText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;

        [Parameter]
        public string AbbrechenText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_BTN_ABBRUCH;

        [Parameter]
        public string NurLesenText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPS_MSG_READONLY_KENNDATEN;

        [Parameter]
        public string WarnungKeinVorlauf { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_MSG_KEIN_VORLAUF;

        [Parameter]
        public string WarnungFeldFormat { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.WPKL_MSG_FELD;

        [Parameter]
        public string HilfeSchluessel { get; set; } = "Kenndaten.btn_Help";

        /// <summary>
        /// Ensures the root element is focused only once, even if OnAfterRenderAsync sees
        /// firstRender more than once.
        /// </summary>
        private bool _ersterAufbau = true;
        private ElementReference _wurzel;

        /// <summary>
        /// Currently selected step; null means no step is selected, and Sichtbar is then empty.
        /// </summary>
        private int? _vorlauf;
        /// <summary>
        /// The four input buffers below stay null until a value is entered, and are reset to null
        /// after a successful add.
        /// </summary>
        private int? _neuerVorlauf;
        private int? _neuTemperatur;
        private double? _neuCop;
        private double? _neuPtherm;

        /// <summary>Leere Stufen, die manuell angelegt wurden – bleiben als Zeile erhalten.</summary>
        private readonly List<int> _leereStufen = new();

        /// <summary>
        /// An empty string means no warning; every successful action clears it.
        /// </summary>
        private string _warnung = "";

        private KiMaskenanmeldung? _kiMaske;
        private KennlinienKiSicht? _kiSicht;

        // ---- View-Modell -----------------------------------------------------------

        public int? Vorlauf => _vorlauf;

        /// <summary>
        /// Recomputed on each access; the SortedSet removes duplicates and sorts, e.g. rows at 35,
        /// 55 and 35 plus empty step 45 give [35, 45, 55].
        /// </summary>
        private IReadOnlyList<int> Vorlaufstufen
        {
            get
            {
                var stufen = new SortedSet<int>();
                foreach (var z in Zeilen) stufen.Add(z.Vorlauf);
                foreach (var l in _leereStufen) stufen.Add(l);
                return stufen.ToList();
            }
        }

        /// <summary>
        /// Filters by exact step match and returns a new list each time.
        /// </summary>
        private IReadOnlyList<KennlinienZeile> Sichtbar => _vorlauf.HasValue
            ? Zeilen.Where(z => z.Vorlauf == _vorlauf.Value).ToList()
            : Array.Empty<KennlinienZeile>();

        // ---- Lifecycle -------------------------------------------------------- 

        protected override void OnInitialized()
        {
            // Preselects the step of the first row, which is not necessarily the lowest step; an
            // empty list leaves no selection.
            if (Zeilen.Count > 0) _vorlauf = Zeilen[0].Vorlauf;
            // KiSicht is passed as a method group and caches its view, so every call yields the
            // same instance bound to this component's fields.
            _kiMaske = KiMaskenanmeldung.Fuer<KennlinienKiSicht>("Kenndaten", KiSicht, KiHaken());
        }

        /// <summary>
        /// Lazy creation through ??= keeps one view object whose delegates read the live fields,
        /// not snapshots.
        /// </summary>
        private KennlinienKiSicht KiSicht() => _kiSicht ??= new KennlinienKiSicht
        {
            VorlaufLesen = () => _vorlauf,
            VorlaufSetzen = KiVorlaufWaehlen,
            Vorlaufstufen = () => Vorlaufstufen,
            NeuerVorlaufLesen = () => _neuerVorlauf,
            NeuerVorlaufSetzen = w => _neuerVorlauf = w,
            ZeilenLesen = () => Sichtbar,
            NeuTemperaturLesen = () => _neuTemperatur,
            NeuTemperaturSetzen = w => _neuTemperatur = w,
            NeuCopLesen = () => _neuCop,
            NeuCopSetzen = w => _neuCop = w,
            NeuPthermLesen = () => _neuPtherm,
            NeuPthermSetzen = w => _neuPtherm = w,
        };

        private void KiVorlaufWaehlen(int? stufe)
        {
            // A step that is neither in a row nor in _leereStufen is rejected with a formatted
            // message that names the button for creating a new step.
            if (stufe == null || !Vorlaufstufen.Contains(stufe.Value))
                throw new InvalidOperationException(string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.KI_DLG_WPKL_STUFE_FEHLT,
                    stufe?.ToString() ?? "", BtnNeuVorlaufText));
            VorlaufWaehlen(stufe.Value);
        }

        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Schreibgeschuetzt = () => NurLesen,
            Schreibschutzgrund = () => NurLesenText,
        };

        public void Dispose()
        {
            _kiMaske?.Dispose();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Skips every later render, so focusing does not steal focus back after user
            // interaction.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }

        // ---- Handlungen ------------------------------------------------------- 

        private void VorlaufWaehlen(int stufe)
        {
            _vorlauf = stufe;
            // Switching steps discards any pending warning from the previous step.
            _warnung = "";
        }

        private void VorlaufAnlegen()
        {
            // In read-only mode the action is ignored silently, without a warning.
            if (NurLesen) return;
            if (_neuerVorlauf == null)
            {
                _warnung = string.Format(WarnungFeldFormat, LabelNeuerVorlauf);
                return;
            }
            _warnung = "";
            // A step that already exists is only selected, not added again, so _leereStufen never
            // duplicates a step that has rows.
            if (!Vorlaufstufen.Contains(_neuerVorlauf.Value))
                _leereStufen.Add(_neuerVorlauf.Value);
            _vorlauf = _neuerVorlauf.Value;
            _neuerVorlauf = null;
        }

        private void ZeileUebernehmen()
        {
            if (NurLesen) return;
            // Checks run in a fixed order (step, temperature, COP, Ptherm), and only the first
            // missing field is reported.
            if (_vorlauf == null) { _warnung = WarnungKeinVorlauf; return; }
            if (_neuTemperatur == null)
            { _warnung = string.Format(WarnungFeldFormat, LabelTemperatur); return; }
            if (_neuCop == null)
            { _warnung = string.Format(WarnungFeldFormat, LabelCop); return; }
            if (_neuPtherm == null)
            { _warnung = string.Format(WarnungFeldFormat, LabelPtherm); return; }

            _warnung = "";
            Zeilen.Add(new KennlinienZeile
            {
                Id = 0,
                Vorlauf = _vorlauf.Value,
                Temperatur = _neuTemperatur,
                Cop = _neuCop,
                Ptherm = _neuPtherm,
            });
            // Once the step has a row, it is no longer tracked as empty; Vorlaufstufen still lists
            // it through Zeilen.
            _leereStufen.Remove(_vorlauf.Value);
            _neuTemperatur = null; _neuCop = null; _neuPtherm = null;
        }

        private void ZeileLoeschen(KennlinienZeile zeile)
        {
            if (NurLesen) return;
            // The step is read before removal because the row object is needed to find it
            // afterwards.
            int stufe = zeile.Vorlauf;
            Zeilen.Remove(zeile);
            _warnung = "";
            // Deleting the last row of a step keeps the step listed: removing the only row at 45
            // adds 45 to _leereStufen, so it remains selectable.
            if (!Zeilen.Any(z => z.Vorlauf == stufe) && !_leereStufen.Contains(stufe))
                _leereStufen.Add(stufe);
        }

        /// <summary>
        /// Passing null on a negative result lets both close paths share the same callback.
        /// </summary>
        private Task BeiErgebnis(bool ok) =>
            Geschlossen.InvokeAsync(ok ? Zeilen : null);

        private Task Abbrechen() => Geschlossen.InvokeAsync(null);

        /// <summary>
        /// Only Escape triggers cancel; all other keys finish immediately without effect.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) =>
            e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;
    }
}
