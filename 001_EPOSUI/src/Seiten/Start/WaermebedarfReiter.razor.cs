/*
 * Parameters of a start-page tab for heat demand, matching the electricity tab but with an extra
 * hint title and hint text; each has a German default for when the parent leaves it unset.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
namespace EPOS.UI.Seiten.Start
{
    public partial class WaermebedarfReiter : ComponentBase
    { 
        /// <summary>
        /// Wird beim Klick auf eine Kachel mit deren Schlüssel aufgerufen.
        /// </summary>
        [Parameter]
        public EventCallback<string> Geklickt { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null when the parent passes no tiles.
        /// </summary>
        [Parameter]
        public IReadOnlyList<StartKachel> Kacheln { get; set; } = [];

        [Parameter]
        public string KopfText { get; set; } = "Wärmebedarf definieren";

        [Parameter]
        public string Text { get; set; } = "Erfassen Sie den Wärmebedarf Ihres Projekts.";

        [Parameter]
        public string HinweisTitelText { get; set; } = "Hinweis";

        [Parameter]
        public string HinweisText { get; set; } = "Sie können Gebäudedaten manuell eingeben oder aus einer Datei importieren.";

        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Waermebedarf";
    }
}
