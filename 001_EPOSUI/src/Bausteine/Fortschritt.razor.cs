/*
 * Shows a progress bar with a label and, if the parent supplies a cancel callback, a cancel
 * button. With Anteil set, the bar shows a rounded percentage and a percent text; without it, the
 * bar has no value and carries an indeterminate modifier class. After the first cancel click the
 * button stays disabled until the parent hides the component, which resets that state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    public class Fortschritt : ComponentBase
    {
        /// <summary>
        /// Set by the first cancel click; it keeps the button disabled and blocks further calls
        /// until Sichtbar turns false.
        /// </summary>
        private bool Abgebrochen;

        [Parameter] public string Text { get; set; } = "";
        [Parameter] public bool Sichtbar { get; set; } = true;

        /// <summary>Zwischen 0 und 1; fehlt er, laeuft der Balken als Schieber.</summary>
        [Parameter] public double? Anteil { get; set; }

        /// <summary>Gibt es einen, erscheint der Abbruch-Taster.</summary>
        [Parameter] public EventCallback? Abbrechen { get; set; }
        /// <summary>
        /// Blank or whitespace text falls back to the resource text, as Text does for the label.
        /// </summary>
        [Parameter] public string AbbrechenText { get; set; } = "";

        /// <summary>
        /// Clamps before scaling and rounds with the default to-even rule: 0.456 gives 46, 1.3
        /// gives 100, -0.2 gives 0, and 0.125 gives 12.5, which rounds to 12. A missing Anteil
        /// counts as 0 here but is then not rendered.
        /// </summary>
        private int Prozent => (int)Math.Round(Math.Clamp(Anteil ?? 0, 0, 1) * 100);

        private string ProzentText => string.Format(Resource.FORTSCHRITT_PROZENT, Prozent);

        private string Beschriftung =>
            !string.IsNullOrWhiteSpace(Text) ? Text : Resource.FORTSCHRITT_LAEUFT;

        private string AbbruchText =>
            !string.IsNullOrWhiteSpace(AbbrechenText) ? AbbrechenText : Resource.FORTSCHRITT_ABBRECHEN;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A hidden component renders nothing at all, not even the wrapper.
            if (!Sichtbar)
                return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-fortschritt");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", Text);
            if (Anteil.HasValue)
            {
                builder.OpenElement(4, "progress");
                builder.AddAttribute(5, "class", "epos-fortschritt-balken");
                builder.AddAttribute(6, "max", "100");
                builder.AddAttribute(7, "value", Prozent);
                builder.AddAttribute(8, "role", "progressbar");
                builder.AddAttribute(9, "aria-valuemin", "0");
                builder.AddAttribute(10, "aria-valuemax", "100");
                builder.AddAttribute(11, "aria-valuenow", Prozent);
                builder.AddAttribute(12, "aria-label", Beschriftung);
                builder.CloseElement();
            }
            else
            {
                // In HTML, leaving out value is what makes the progress element indeterminate;
                // aria-valuenow is also omitted.
                builder.OpenElement(13, "progress");
                builder.AddAttribute(14, "class", "epos-fortschritt-balken epos-fortschritt-balken--unbestimmt");
                builder.AddAttribute(15, "max", "100");
                builder.AddAttribute(16, "role", "progressbar");
                builder.AddAttribute(17, "aria-valuemin", "0");
                builder.AddAttribute(18, "aria-valuemax", "100");
                builder.AddAttribute(19, "aria-label", Beschriftung);
                builder.CloseElement();
            }
            if (Anteil.HasValue)
            {
                builder.OpenElement(20, "span");
                builder.AddAttribute(21, "class", "epos-fortschritt-prozent");
                builder.AddAttribute(22, "aria-hidden", "true");
                builder.AddContent(23, ProzentText);
                builder.CloseElement();
            }
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "epos-fortschritt-text");
            builder.AddContent(26, Beschriftung);
            builder.CloseElement();
            // Any supplied callback counts, even a default EventCallback without a delegate, since
            // only null hides the button.
            if (Abbrechen is not null)
            {
                builder.OpenElement(27, "button");
                builder.AddAttribute(28, "type", "button");
                builder.AddAttribute(29, "class", "epos-knopf epos-fortschritt-abbruch");
                builder.AddAttribute(30, "disabled", Abgebrochen);
                builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AbbruchGeklickt));
                builder.AddContent(32, AbbruchText);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private async Task AbbruchGeklickt()
        {
            if (Abgebrochen || Abbrechen is null)
                return;
            // The flag is set before awaiting, so a second click during the callback returns at
            // once.
            Abgebrochen = true;
            await Abbrechen.Value.InvokeAsync();
        }

        protected override void OnParametersSet()
        {
            // Only hiding resets the flag; a component that stays visible keeps its cancel button
            // disabled after the first click.
            if (!Sichtbar)
                Abgebrochen = false;
        }
    }
}
