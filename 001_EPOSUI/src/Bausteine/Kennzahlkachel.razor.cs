/*
 * Renders one figure tile as a div of spans in a fixed order: title, optional marker, value,
 * optional warning, optional source. Every optional part is left out when its string is null or
 * empty. The title takes one of two structures depending on whether Vorlagenfeld is set. Stufe and
 * hint values only pass through to Vorlagenfeldknopf.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Eine Kennzahl als Kachel: Titel, Wert und wahlweise Kennzeichen, Warnung und
    /// Quelle. Ist ein Vorlagenfeld gesetzt, steht der Vorlagenfeldknopf neben dem Titel.
    /// </summary>
    public class Kennzahlkachel : ComponentBase
    {
        /// <summary>
        /// Read only when Vorlagenfeld is non-empty; it is handed to the button as Stufe.
        /// </summary>
        [Parameter]
        public Vorlagenfeldstufe VorlagenfeldStufe { get; set; }

        [Parameter]
        public string Titel { get; set; } = "";

        [Parameter]
        public string Wert { get; set; } = "";

        [Parameter]
        public string Quelle { get; set; } = "";

        /// <summary>
        /// Becomes the tooltip of the source span, and is therefore ignored when Quelle is empty.
        /// </summary>
        [Parameter]
        public string QuelleHinweis { get; set; } = "";

        [Parameter]
        public string Kennzeichen { get; set; } = "";

        [Parameter]
        public string Warnung { get; set; } = "";

        [Parameter]
        public string Vorlagenfeld { get; set; } = "";

        /// <summary>
        /// Passed on to the button as StufenHinweis, again only when Vorlagenfeld is set.
        /// </summary>
        [Parameter]
        public string VorlagenfeldHinweis { get; set; } = "";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-kennzahlkachel");

            // Without a field the title span sits directly in the tile. With one, title and button
            // are wrapped together in a title-row span so they line up side by side.
            if (string.IsNullOrEmpty(Vorlagenfeld))
            {
                builder.OpenElement(2, "span");
                builder.AddAttribute(3, "class", "epos-kennzahlkachel-titel");
                builder.AddContent(4, Titel);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(5, "span");
                builder.AddAttribute(6, "class", "epos-kennzahlkachel-titelzeile");
                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "class", "epos-kennzahlkachel-titel");
                builder.AddContent(9, Titel);
                builder.CloseElement();
                // Inserts a whitespace text node so the title and the button do not touch inline.
                builder.AddMarkupContent(10, "\n");
                builder.OpenComponent<Vorlagenfeldknopf>(11);
                builder.AddComponentParameter(12, "Vorlagenfeld", Vorlagenfeld);
                builder.AddComponentParameter(13, "Stufe", VorlagenfeldStufe);
                builder.AddComponentParameter(14, "StufenHinweis", VorlagenfeldHinweis);
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(Kennzeichen))
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-kennzahlkachel-kennzeichen");
                builder.AddContent(17, Kennzeichen);
                builder.CloseElement();
            }

            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-kennzahlkachel-wert");
            // A null or empty Wert shows an em dash, so the value slot is never blank.
            builder.AddContent(20, string.IsNullOrEmpty(Wert) ? "—" : Wert);
            builder.CloseElement();

            if (!string.IsNullOrEmpty(Warnung))
            {
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "epos-kennzahlkachel-warnung");
                builder.AddAttribute(23, "role", "note");
                // The warning sign is fixed markup. The Warnung text follows as content, so Blazor
                // encodes it.
                builder.AddMarkupContent(24, "⚠ ");
                builder.AddContent(25, Warnung);
                builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(Quelle))
            {
                builder.OpenElement(26, "span");
                builder.AddAttribute(27, "class", "epos-kennzahlkachel-quelle");
                // A null value makes Blazor omit the title attribute, so an empty hint produces no
                // empty tooltip.
                builder.AddAttribute(28, "title", string.IsNullOrEmpty(QuelleHinweis) ? null : QuelleHinweis);
                builder.AddContent(29, Quelle);
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
