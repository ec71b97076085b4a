/*
 * Renders one paragraph with a status mark and a text. KohaerenzZustand.Stimmig gives a check mark
 * and the ok modifier class. Every other value of the enum gives ≠ and the abweichend modifier.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    public class Kohaerenzzeile : ComponentBase
    {
        [Parameter]
        public KohaerenzZustand Zustand { get; set; }

        [Parameter]
        public string Text { get; set; } = "";

        /// <summary>
        /// Only Stimmig counts as consistent; any other state, including ones added later to the
        /// enum, shows the mismatch sign.
        /// </summary>
        private string Zeichen => Zustand == KohaerenzZustand.Stimmig ? "✓" : "≠";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "class", "epos-kohaerenz epos-kohaerenz--"
                + (Zustand == KohaerenzZustand.Stimmig ? "ok" : "abweichend"));

            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-kohaerenz-zeichen");
            // The mark is hidden from screen readers, so the Text alone must convey the state.
            builder.AddAttribute(4, "aria-hidden", "true");
            builder.AddContent(5, Zeichen);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\n");

            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-kohaerenz-text");
            builder.AddContent(9, Text);
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
