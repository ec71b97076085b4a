/*
 * Renders a section with a header row and, only while open, a content area. The header holds an h3
 * or h4 with a toggle button and optional action content. Open state lives in _offen.
 * OnParametersSet applies the Offen parameter only when its value differs from the last one seen,
 * and Umschalten flips _offen and reports the new value through OffenChanged. The button points at
 * the content through aria-expanded and aria-controls, using an id made once per instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Aufklappbare Gruppe: eine Überschrift mit Zustandszeichen, darunter der Inhalt.
    /// Zugeklappt wird der Inhalt nicht gerendert, nicht nur versteckt.
    /// </summary>
    public class Klappgruppe : ComponentBase
    {
        // Der Anfangswert. Wechselt er im Laufe des Lebens, nimmt die Gruppe ihn an.
        private bool _offen;
        /// <summary>
        /// Null until the first parameter set, so the first Offen value always takes effect, even
        /// false.
        /// </summary>
        private bool? _letzterParameter;
        /// <summary>
        /// Eight hex characters from a new GUID, fixed for the component's lifetime, so
        /// aria-controls and the content id stay in step across renders.
        /// </summary>
        private readonly string _inhaltId =
            "epos-klappgruppe-" + Guid.NewGuid().ToString("N")[..8];

        [Parameter]
        public string Titel { get; set; } = "";

        [Parameter]
        public string Zusatz { get; set; } = "";

        [Parameter]
        public bool Offen { get; set; }

        /// <summary>
        /// Meldet den neuen Zustand, nachdem der Anwender umgeschaltet hat.
        /// </summary>
        [Parameter]
        public EventCallback<bool> OffenChanged { get; set; }

        /// <summary>
        /// Only exactly 3 yields an h3; every other value, including 2 or 5, yields an h4.
        /// </summary>
        [Parameter]
        public int Ebene { get; set; } = 4;

        /// <summary>
        /// Handlungen im Kopf der Gruppe, neben der Überschrift.
        /// </summary>
        [Parameter]
        public RenderFragment? Kopfhandlungen { get; set; }

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Offen oder zu. Zugeklappt wird der Bereich nicht gerendert.
        /// </summary>
        public bool IstOffen => _offen;

        [Parameter]
        public string TitelKlasse { get; set; } = "";

        [Parameter]
        public string Klasse { get; set; } = "";

        [Parameter]
        public string Anker { get; set; } = "";

        /// <summary>
        /// With Klasse "x" and the group open, this gives "epos-klappgruppe epos-klappgruppe--offen
        /// x"; with no Klasse, no trailing space is added.
        /// </summary>
        private string Klassen
            => "epos-klappgruppe" + (IstOffen ? " epos-klappgruppe--offen" : "")
                                  + (string.IsNullOrEmpty(Klasse) ? "" : " " + Klasse);

        private string TitelKlassen
            => "epos-klappgruppe-titel"
                + (string.IsNullOrEmpty(TitelKlasse) ? "" : " " + TitelKlasse);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", Klassen);
            builder.AddAttribute(2, "aria-label", Titel);
            // A null value omits the data attribute when no anchor is given.
            builder.AddAttribute(3, "data-pruefanker", string.IsNullOrEmpty(Anker) ? null : Anker);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-klappgruppe-kopf");
            if (Ebene == 3)
            {
                builder.OpenElement(6, "h3");
                builder.AddAttribute(7, "class", TitelKlassen);
                // The same Knopf fragment goes into whichever heading level is chosen.
                builder.AddContent(8, Knopf);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(9, "h4");
                builder.AddAttribute(10, "class", TitelKlassen);
                builder.AddContent(11, Knopf);
                builder.CloseElement();
            }
            if (Kopfhandlungen != null)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "epos-klappgruppe-handlungen");
                builder.AddContent(14, Kopfhandlungen);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Because closed content leaves the render tree, child components inside it are
            // disposed and lose their own state on collapse.
            if (IstOffen)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "epos-klappgruppe-inhalt");
                builder.AddAttribute(17, "id", _inhaltId);
                builder.AddContent(18, ChildContent);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Der Parameter wirkt nur, wenn er sich ändert. Ginge er bei jedem Setzen mit,
        /// setzte jedes Wiederrendern des Elternteils den vom Anwender gewählten Zustand
        /// zurück. Wechselt der Elternteil den Wert wirklich, wählt er aus.
        /// </summary>
        protected override void OnParametersSet()
        {
            // Example: the parent passes false, the user opens the group, and the parent
            // re-renders still passing false. That matches the last value, so the group stays
            // open. Only a switch to true, or back to false after a true, overrides the user.
            if (_letzterParameter == Offen) return;
            _letzterParameter = Offen;
            _offen = Offen;
        }

        /// <summary>
        /// The toggle button lives inside the heading, so the heading text itself is the clickable
        /// control.
        /// </summary>
        private RenderFragment Knopf => builder =>
        {
            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "class", "epos-klappgruppe-knopf");
            builder.AddAttribute(22, "aria-expanded", IstOffen ? "true" : "false");
            builder.AddAttribute(23, "aria-controls", _inhaltId);
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));

            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "epos-klappgruppe-zeichen");
            builder.AddAttribute(27, "aria-hidden", "true");
            // Shows ▾ when open and ▸ when closed; aria-hidden keeps the glyph out of what screen
            // readers announce.
            builder.AddContent(28, IstOffen ? "▾" : "▸");
            builder.CloseElement();
            builder.AddMarkupContent(29, "\n");

            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "epos-klappgruppe-text");
            builder.AddContent(32, Titel);
            builder.CloseElement();

            if (!string.IsNullOrEmpty(Zusatz))
            {
                builder.OpenElement(33, "span");
                builder.AddAttribute(34, "class", "epos-klappgruppe-zusatz");
                builder.AddContent(35, Zusatz);
                builder.CloseElement();
            }

            builder.CloseElement();
        };

        /// <summary>
        /// Flips the state before notifying, so the re-render shows the new state even when no
        /// OffenChanged handler is bound; the handler receives the already flipped value.
        /// </summary>
        private async Task Umschalten()
        {
            _offen = !_offen;
            await OffenChanged.InvokeAsync(_offen);
        }
    }
}
