/*
 * Wraps child content in a grid container div, and Einspaltig adds a modifier class for a single
 * column.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    public class Formularraster : ComponentBase
    {
        [Parameter] public bool Einspaltig { get; set; }
        [Parameter] public RenderFragment? KindInhalt { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // For example, with Einspaltig set the class reads "epos-formularraster
            // epos-formularraster--einspaltig".
            builder.AddAttribute(1, "class", "epos-formularraster" + (Einspaltig ? " epos-formularraster--einspaltig" : ""));
            builder.AddContent(2, KindInhalt);
            builder.CloseElement();
        }
    }
}
