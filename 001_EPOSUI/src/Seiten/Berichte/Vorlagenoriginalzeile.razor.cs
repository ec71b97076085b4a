/*
 * Renders one row for a single Originalstand as a status div holding an optional symbol, the row
 * text through Herleitungszeile, and two buttons for the row's Uebernehmen and Behalten actions. A
 * click on either button passes the matching Handlung to the parent through Gewaehlt. Whether a
 * button is marked disabled, and which tooltip it gets, follows from Gesperrt and that action's
 * Aktiv flag.
 */
#pragma warning disable 1591

using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Berichte
{
    public class Vorlagenoriginalzeile : ComponentBase
    {
        [Parameter]
        public Originalstand Zeile { get; set; }

        [Parameter]
        public EventCallback<Handlung> Gewaehlt { get; set; }

        [Parameter]
        public bool Gesperrt { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With no Zeile nothing at all is rendered, not even the outer div.
            if (Zeile is null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-vorlage-pruefzeile epos-vorlage-pruefzeile--befund epos-vorlage-originalzeile");
            builder.AddAttribute(2, "role", "status");
            // A blank or whitespace title yields null, and Blazor then leaves the title attribute
            // out.
            builder.AddAttribute(3, "title", string.IsNullOrWhiteSpace(Zeile.Titel) ? null : Zeile.Titel);

            if (!string.IsNullOrEmpty(Zeile.Symbol))
            {
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", "epos-vorlage-pruefsymbol");
                builder.AddAttribute(6, "aria-hidden", "true");
                builder.AddContent(7, Zeile.Symbol);
                builder.CloseElement();
            }

            builder.OpenComponent<Herleitungszeile>(8);
            builder.AddComponentParameter(9, "Text", Zeile.Text);
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\r\n        ");

            builder.OpenElement(11, "button");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "class", "epos-knopf epos-vorlage-uebernehmen");
            builder.AddAttribute(14, "aria-disabled", Gesperrtattribut(Zeile.Uebernehmen));
            builder.AddAttribute(15, "title", Titel(Zeile.Uebernehmen));
            // The lambda reads Zeile.Uebernehmen when the button is clicked, not when it is
            // rendered. aria-disabled does not stop the click, so Gewaehlt is raised even for a
            // locked or inactive action.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Klick(Zeile.Uebernehmen)));
            builder.AddContent(17, Zeile.Uebernehmen.Text);
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n        ");

            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "class", "epos-knopf epos-vorlage-behalten");
            builder.AddAttribute(22, "aria-disabled", Gesperrtattribut(Zeile.Behalten));
            builder.AddAttribute(23, "title", Titel(Zeile.Behalten));
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Klick(Zeile.Behalten)));
            builder.AddContent(25, Zeile.Behalten.Text);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Returns null, which drops the attribute, only when the row is not locked and the action
        /// is active; any other combination gives "true". Example: Gesperrt false and Aktiv false
        /// give "true".
        /// </summary>
        private string Gesperrtattribut(Handlung h)
        {
            if (!Gesperrt && h.Aktiv)
            {
                return null;
            }
            return "true";
        }

        /// <summary>
        /// An active action shows its Kurztext and an inactive one its Grund as the tooltip; blank
        /// text becomes null, so no title attribute is written.
        /// </summary>
        private string Titel(Handlung h)
        {
            string a = h.Aktiv ? h.Kurztext : h.Grund;
            if (!string.IsNullOrWhiteSpace(a))
            {
                return a;
            }
            return null;
        }

        private Task Klick(Handlung h)
        {
            return Gewaehlt.InvokeAsync(h);
        }
    }
}
