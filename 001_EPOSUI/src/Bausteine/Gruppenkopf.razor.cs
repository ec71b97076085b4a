/*
 * Renders a section whose header band holds an optional symbol, the title as an h2 heading and an
 * optional summary on the right, followed by the caller's inner block in a body container. Every
 * parameter is read in a single BuildRenderTree pass; empty strings and a null fragment leave
 * their elements out entirely.
 */
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Der Gruppenkopf: ein Abschnitt mit einem Kopfband aus Symbol,
    /// Überschrift und knapper Angabe rechts (Summe), darunter der
    /// Innenblock der Gruppe.
    /// </summary>
    public class Gruppenkopf : ComponentBase
    {
        [Parameter]
        public string Titel { get; set; } = "";

        // Der Innenblock: die Felder der Gruppe. Der Kopf unterteilt ihn
        // nicht; er rahmt ihn.
        [Parameter]
        public RenderFragment KindInhalt { get; set; }

        /// <summary>
        /// An empty string leaves out the symbol span; when present it is hidden from assistive
        /// technology, so only the title is announced.
        /// </summary>
        [Parameter]
        public string Symbol { get; set; } = "";

        /// <summary>
        /// An empty string leaves out the summary span.
        /// </summary>
        [Parameter]
        public string Summe { get; set; } = "";

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "section");
            __builder.AddAttribute(1, "class", "pellabex-gruppenkopf");
            __builder.OpenElement(2, "header");
            __builder.AddAttribute(3, "class", "pellabex-gruppenkopf-balken");
            if (!string.IsNullOrEmpty(Symbol))
            {
                __builder.OpenElement(4, "span");
                __builder.AddAttribute(5, "class", "pellabex-gruppenkopf-symbol");
                __builder.AddAttribute(6, "aria-hidden", "true");
                __builder.AddContent(7, Symbol);
                __builder.CloseElement();
            }
            // The heading is written unconditionally, even for an empty title, so each section
            // keeps its h2.
            __builder.OpenElement(8, "h2");
            __builder.AddAttribute(9, "class", "pellabex-gruppenkopf-titel");
            __builder.AddContent(10, Titel);
            __builder.CloseElement();
            if (!string.IsNullOrEmpty(Summe))
            {
                __builder.OpenElement(11, "span");
                __builder.AddAttribute(12, "class", "pellabex-gruppenkopf-summe");
                __builder.AddContent(13, Summe);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            // Without inner content the body div is omitted, leaving only the header band.
            if (KindInhalt != null)
            {
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "pellabex-gruppenkopf-koerper");
                __builder.AddContent(16, KindInhalt);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
