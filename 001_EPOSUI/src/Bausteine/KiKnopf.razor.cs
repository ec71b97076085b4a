/*
 * Renders one button, or nothing when Sichtbar is false. The component keeps no state. Aktiv, set
 * by the parent, chooses the icon and the modifier class. A click only forwards to the Gewaehlt
 * callback, so the parent must change Aktiv itself if the button should switch.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Der KI-Knopf: aktiv mit Blitzzeichen, sonst mit der Marke. Er nimmt beim
    /// Anklicken den Fokus nicht an sich und liegt nicht in der Tab-Reihenfolge.
    /// </summary>
    public class KiKnopf : ComponentBase
    {
        [Parameter]
        public bool Aktiv { get; set; }

        /// <summary>
        /// Defaults to true, so the button shows unless the parent hides it explicitly.
        /// </summary>
        [Parameter]
        public bool Sichtbar { get; set; } = true;

        [Parameter]
        public string Kurztext { get; set; } = "";

        /// <summary>
        /// Wird beim Klick auf den Knopf ausgelöst.
        /// </summary>
        [Parameter]
        public EventCallback Gewaehlt { get; set; }

        /// <summary>
        /// Forwards the click to the parent's callback; with none assigned, the EventCallback call
        /// completes without effect.
        /// </summary>
        private Task Klick() => Gewaehlt.InvokeAsync();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Sichtbar) return;

            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            // An inactive button keeps a trailing space after the base class.
            builder.AddAttribute(2, "class", "epos-kiknopf " + (Aktiv ? "epos-kiknopf--aktiv" : ""));
            builder.AddAttribute(3, "tabindex", "-1");
            builder.AddAttribute(4, "title", Kurztext);
            builder.AddAttribute(5, "aria-label", Kurztext);
            // Cancelling mousedown stops the browser from moving focus onto the button, so the
            // element that had focus, such as an input, keeps it during the click.
            builder.AddEventPreventDefaultAttribute(6, "onmousedown", true);
            // Creating the callback with this as receiver lets Blazor re-render this component
            // after the handler finishes.
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Klick));

            // The two icons use separate sequence numbers, so the renderer can tell the branches
            // apart when Aktiv changes.
            if (Aktiv)
            {
                builder.AddMarkupContent(8,
                    "<svg viewBox=\"0 0 16 16\" aria-hidden=\"true\" focusable=\"false\">"
                    + "<path fill=\"currentColor\" d=\"M9.3 4.9 6.2 8.7h2.5L6.9 12.2 10.4 8H8z\"></path></svg>");
            }
            else
            {
                // Each segment has its own CSS class, so the stylesheet colours the mark's parts
                // separately.
                builder.AddMarkupContent(9,
                    "<svg viewBox=\"0 0 16 16\" aria-hidden=\"true\" focusable=\"false\">"
                    + "<path class=\"epos-ki-marke-pv\" d=\"M8 8V1.2A6.8 6.8 0 0 1 14.8 8z\"></path>\n"
                    + "<path class=\"epos-ki-marke-erzeuger\" d=\"M8 8h6.8A6.8 6.8 0 0 1 4.6 13.9z\"></path>\n"
                    + "<path class=\"epos-ki-marke-lueftung\" d=\"M8 8 4.6 13.9A6.8 6.8 0 0 1 8 1.2z\"></path>\n"
                    + "<circle class=\"epos-ki-marke-mitte\" cx=\"8\" cy=\"8\" r=\"2.1\"></circle>\n"
                    + "<path class=\"epos-ki-marke-blitz\" d=\"M8.6 6.6 7.2 8.3h1.1L7.5 9.9l1.6-1.9H8z\"></path></svg>");
            }

            builder.CloseElement();
        }
    }
}
