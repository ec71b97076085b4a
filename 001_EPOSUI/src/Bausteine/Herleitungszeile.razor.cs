using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Die Herleitung als Zeile: der Text der Zahlen-Herkunft in
    /// Alltagssprache, dahinter auf Wunsch die Formel.
    /// </summary>
    public class Herleitungszeile : ComponentBase
    {
        [Parameter]
        public string Text { get; set; } = "";

        /// <summary>Die Formel hinter dem Text; leer: keine Formel.</summary>
        [Parameter]
        public string Formel { get; set; } = "";

        /// <summary>
        /// The text span is always written, even when empty; the formula span only when Formel is
        /// not empty.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "p");
            __builder.AddAttribute(1, "class", "pellabex-herleitung");
            __builder.OpenElement(2, "span");
            __builder.AddAttribute(3, "class", "pellabex-herleitung-text");
            __builder.AddContent(4, Text);
            __builder.CloseElement();
            // A null or empty formula writes nothing after the text.
            if (!string.IsNullOrEmpty(Formel))
            {
                __builder.OpenElement(5, "span");
                __builder.AddAttribute(6, "class", "pellabex-herleitung-formel");
                __builder.AddContent(7, Formel);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
