/*
 * Renders a small lock icon as inline SVG inside a span with role img. The span carries Kurztext
 * as both accessible name and tooltip, and Kurztext defaults to a resource string. The SVG draws
 * in currentColor, so it follows the surrounding text colour.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Schlosssymbol; der Kurztext dient als Beschriftung und Tooltip.
    /// </summary>
    public class Kennzeichen : ComponentBase
    {
        [Parameter]
        public string Kurztext { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-schloss");
            builder.AddAttribute(2, "role", "img");
            builder.AddAttribute(3, "aria-label", Kurztext);
            builder.AddAttribute(4, "title", Kurztext);
            // The SVG is aria-hidden and not focusable, so screen readers announce only the span's
            // label.
            builder.AddMarkupContent(5,
                "<svg class=\"epos-schloss-bild\" viewBox=\"0 0 12 12\" width=\"12\" height=\"12\" aria-hidden=\"true\" focusable=\"false\">"
                + "<rect x=\"2\" y=\"5.5\" width=\"8\" height=\"5.5\" rx=\"1\" fill=\"currentColor\"></rect>\n"
                + "<path d=\"M4 5.5 V4 a2 2 0 0 1 4 0 V5.5\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\"></path></svg>");
            builder.CloseElement();
        }
    }
}
