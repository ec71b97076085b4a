/*
 * Renders a row of up to six figure tiles as an accessible list, built from Kennzahlkachelwert
 * records. Nothing is rendered at all for an empty list. Each tile has a header with Rubrik and an
 * optional Vorlagenfeldknopf, then value and optional unit, the label text, and an optional
 * sub-line. The Auslegung flag only switches a modifier class. Tiles beyond the limit are dropped
 * without notice.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    public class Kennzahlkachelzeile : ComponentBase
    {
        // Einzeilig hält sie sechs Kacheln auf einer Reihe.
        public const int HOECHSTZAHL = 6;

        [Parameter]
        public IReadOnlyList<Kennzahlkachelwert> Kacheln { get; set; } = [];

        [Parameter]
        public string Bezeichnung { get; set; } = "";

        /// <summary>
        /// Auslegung true adds the modifier class on top of the base class; false leaves only the
        /// base class.
        /// </summary>
        private static string Klasse(Kennzahlkachelwert k)
            => k.Auslegung
                ? "epos-kachelzeile-kachel epos-kachelzeile-kachel--auslegung"
                : "epos-kachelzeile-kachel";

        /// <summary>
        /// With eight records, the first six render in order and the seventh and eighth are
        /// silently skipped.
        /// </summary>
        private IEnumerable<Kennzahlkachelwert> Sichtbar
            => Kacheln.Take(HOECHSTZAHL);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Checks Kacheln rather than Sichtbar, and an empty list emits not even the wrapper
            // div.
            if (Kacheln.Count == 0) return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-kachelzeile");
            builder.AddAttribute(2, "role", "list");
            builder.AddAttribute(3, "aria-label", Bezeichnung);

            foreach (var kachel in Sichtbar)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", Klasse(kachel));
                builder.AddAttribute(6, "role", "listitem");
                // A null value omits the title attribute when the tile has no hint.
                builder.AddAttribute(7, "title", string.IsNullOrEmpty(kachel.Hinweis) ? null : kachel.Hinweis);

                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "epos-kachelzeile-kopf");
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "epos-kachelzeile-rubrik");
                builder.AddContent(12, kachel.Rubrik);
                builder.CloseElement();
                // The button appears only for a non-empty Vorlagenfeld and then receives the
                // record's Stufe and StufenHinweis.
                if (!string.IsNullOrEmpty(kachel.Vorlagenfeld))
                {
                    builder.OpenComponent<Vorlagenfeldknopf>(13);
                    builder.AddComponentParameter(14, "Vorlagenfeld", kachel.Vorlagenfeld);
                    builder.AddComponentParameter(15, "Stufe", kachel.Stufe);
                    builder.AddComponentParameter(16, "StufenHinweis", kachel.StufenHinweis);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.AddMarkupContent(17, "\n");

                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "class", "epos-kachelzeile-zahl");
                builder.OpenElement(20, "span");
                builder.AddAttribute(21, "class", "epos-kachelzeile-wert");
                // A missing value shows an em dash instead of an empty number slot.
                builder.AddContent(22, string.IsNullOrEmpty(kachel.Wert) ? "—" : kachel.Wert);
                builder.CloseElement();
                // The unit span is left out entirely when Einheit is empty, so no stray gap
                // follows the value.
                if (!string.IsNullOrEmpty(kachel.Einheit))
                {
                    builder.OpenElement(23, "span");
                    builder.AddAttribute(24, "class", "epos-kachelzeile-einheit");
                    builder.AddContent(25, kachel.Einheit);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(26, "\n");

                builder.OpenElement(27, "span");
                builder.AddAttribute(28, "class", "epos-kachelzeile-text");
                builder.AddContent(29, kachel.Beschriftung);
                builder.CloseElement();

                if (!string.IsNullOrEmpty(kachel.Unterzeile))
                {
                    builder.OpenElement(30, "span");
                    builder.AddAttribute(31, "class", "epos-kachelzeile-unterzeile");
                    builder.AddContent(32, kachel.Unterzeile);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
