using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;

namespace EPOS.UI.Dialoge.Strom
{
    /// <summary>Ablaufprotokoll eines Ganglinien-Imports.</summary>
    public partial class GanglinieProtokollDialog : ComponentBase
    {

        /// <summary>Die Prüfmeldungen des Imports, in der Anzeigereihenfolge.</summary>
        [Parameter]
        public IReadOnlyList<PruefMeldung> Meldungen { get; set; }

        /// <summary>True: der Import ist ohne Fehler möglich.</summary>
        [Parameter]
        public bool ImportMoeglich { get; set; }

        /// <summary>True: im Protokoll steht ein Warnpunkt, den Anwender bestätigen müssen.</summary>
        [Parameter]
        public bool BestaetigungNoetig { get; set; }

        /// <summary>
        /// Rückgabe an den Aufrufer: true = Import fortsetzen (ImportMoeglich ist dann
        /// natürlich auch wahr), false = Abbrechen ohne Datenänderung.
        /// </summary>
        [Parameter]
        public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Meldungen für das Raster: die Stufe mit ihrer CSS-Klasse.</summary>
        private IQueryable<ProtokollZeile> Zeilen =>
            (Meldungen ?? Array.Empty<PruefMeldung>())
                .Select(m => new ProtokollZeile(WindowsFormsApplication1.GanglinienProtokollText.StufeText(m.Stufe),
                                                WindowsFormsApplication1.GanglinienProtokollText.Text(m),
                                                WindowsFormsApplication1.GanglinienProtokollText.StufeKlasse(m.Stufe)))
                .AsQueryable();

        /// <summary>Der Kopfsatz spiegelt das Ergebnis wider.</summary>
        private string Kopftext =>
            !ImportMoeglich ? KopfFehler : (BestaetigungNoetig ? KopfEingriff : KopfOk);

        /// <summary>Der zweite Knopf heißt Abbrechen, wenn der Import möglich ist, sonst Schließen.</summary>
        private string ZweiterKnopfText => ImportMoeglich ? AbbrechenText : SchliessenText;

        /// <summary>Ob der Dialog überhaupt zu zeigen ist — sonst geht der Import wie ohne Protokoll.</summary>
        public static bool Noetig(bool importMoeglich, bool bestaetigungNoetig) =>
            !importMoeglich || bestaetigungNoetig;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // _ersterAufbau keeps the focus call to one time for each component instance, even if
            // firstRender were to report true again, so later renders never take focus back from a
            // button the user has moved to.
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                // The root div is only focusable because of tabindex="-1". Focusing it after the
                // first render lets its onkeydown handler catch Escape before the user has clicked
                // anything. The true argument keeps the browser from scrolling the element into
                // view.
                await _wurzel.FocusAsync(true);
            }
        }

        /// <summary>
        /// The OK button is disabled when the import is not possible. This guard also ignores the
        /// click if it still arrives, so true is never reported for an import that cannot go ahead.
        /// </summary>
        private Task BeiOk() => ImportMoeglich ? Geschlossen.InvokeAsync(true) : Task.CompletedTask;

        private Task BeiAbbrechen() => Geschlossen.InvokeAsync(false);

        /// <summary>
        /// Only Escape is handled. It behaves like the cancel button and the close cross, reporting
        /// false. Every other key is ignored.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) =>
            e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;

        [Parameter]
        public string TitelText { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_TITEL_PROTOKOLL;

        [Parameter]
        public string KopfFehler { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_KOPF_FEHLER;

        [Parameter]
        public string KopfEingriff { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_KOPF_EINGRIFF;

        [Parameter]
        public string KopfOk { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_KOPF_OK;

        [Parameter]
        public string SpalteStufe { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_SPALTE_STUFE;

        [Parameter]
        public string SpalteMeldung { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_SPALTE_MELDUNG;

        [Parameter]
        public string OkText { get; set; } = WindowsFormsApplication1.MyResource.Resource.SIM_BTN_OK;

        [Parameter]
        public string AbbrechenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_BTN_ABBRECHEN;

        [Parameter]
        public string SchliessenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.IMPORT_BTN_SCHLIESSEN;

        /// <summary>
        /// This is the help key that InfoKnopf receives. Change it only together with the entry it
        /// is meant to point to.
        /// </summary>
        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_GanglinieImportOptionen.btn_Help";

        /// <summary>Ein Rasterwert je Meldungszeile.</summary>
        public sealed record ProtokollZeile(string Stufe, string Meldung, string Klasse);

        private ElementReference _wurzel;
        private bool _ersterAufbau = true;

    }
}
