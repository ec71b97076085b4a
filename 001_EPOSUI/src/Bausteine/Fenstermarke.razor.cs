using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Setzt eine unsichtbare Marke <c>epos-fenstermarke</c> in das Fenster.
    /// </summary>
    public class Fenstermarke : ComponentBase
    {
        /// <summary>
        /// Static markup only; the hidden span has no visible effect and serves only as a marker in
        /// the page.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<span class=\"epos-fenstermarke\" hidden></span>");
        }
    }
}
