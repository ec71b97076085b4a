/*
 * Parameters of a start-page tab for electricity demand: tiles, heading, intro text and help key,
 * with German defaults for any the parent leaves unset.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
namespace EPOS.UI.Seiten.Start
{
    public partial class StrombedarfReiter : ComponentBase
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
        public string KopfText { get; set; } = "Strombedarf definieren";

        [Parameter]
        public string Text { get; set; } = "Erfassen Sie den elektrischen Energiebedarf";

        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Strombedarf";
    }
}
