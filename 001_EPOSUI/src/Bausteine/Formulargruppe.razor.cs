/*
 * Wraps child content in a form group div and puts a title paragraph above it only when Titel is
 * neither null nor empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    public class Formulargruppe : ComponentBase
    {
        [Parameter] public string Titel { get; set; } = "";
        [Parameter] public RenderFragment? KindInhalt { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-formulargruppe");
            // An empty title leaves out the paragraph instead of rendering an empty one.
            if (!string.IsNullOrEmpty(Titel))
            {
                builder.OpenElement(2, "p");
                builder.AddAttribute(3, "class", "epos-formulargruppe-titel");
                builder.AddContent(4, Titel);
                builder.CloseElement();
            }
            builder.AddContent(5, KindInhalt);
            builder.CloseElement();
        }
    }
}
