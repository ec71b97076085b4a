/*
 * Renders a small help pill with a button that opens the help entry for Schluessel and,
 * optionally, a second button that hands the dialog to the help assistant. OnParametersSet
 * resolves the entry through the injected IHilfeDienst each time parameters arrive, and the
 * tooltip then reads from that cached entry or falls back to StandardKurztext. The assistant
 * button appears only when MitAssistent is set and KiAssistentWeg.Moeglich is true, and its
 * tooltip names the dialog when Dialogname is given. Texts come from the resource manager, with
 * German fallbacks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Dienste;

namespace EPOS.UI.Bausteine
{
    /// <summary>Kleiner Hilfeknopf neben einem Eingabefeld; mit MitAssistent kommt ein Knopf
    /// für den Hilfe-Assistenten dazu</summary>
    public class InfoKnopf : ComponentBase
    {
        /// <summary>Der Schlüssel des Hilfeeintrags</summary>
        [Parameter] public string Schluessel { get; set; } = "";

        /// <summary>Der Kurztext, wenn der Eintrag keinen liefert</summary>
        [Parameter] public string StandardKurztext { get; set; } = "Hilfe zu diesem Fenster";

        /// <summary>Mit dem Knopf des Hilfe-Assistenten</summary>
        [Parameter] public bool MitAssistent { get; set; } = true;

        /// <summary>Ob der Hilfe-Assistent gerade aktiv ist; dann wird sein Knopf hervorgehoben</summary>
        [Parameter] public bool Aktiv { get; set; }

        /// <summary>Der Name des Dialogs, den der Assistent erklären soll; als {0} im Text</summary>
        [Parameter] public string Dialogname { get; set; } = "";

        /// <summary>Der Kurztext des Assistenten-Knopfs, wenn kein Dialogname angegeben ist</summary>
        [Parameter] public string AssistentKurztext { get; set; } =
            Text("KI_KNOPF_DIALOG_TOOLTIP",
                "Diesen Dialog vom Hilfe-Assistenten erklären lassen");

        /// <summary>
        /// With Dialogname "Heizung", the resource format (or the fallback "{0} vom
        /// Hilfe-Assistenten erklären lassen") yields "Heizung vom Hilfe-Assistenten erklären
        /// lassen". A blank or whitespace-only name uses AssistentKurztext instead.
        /// </summary>
        private string AssistentKurztextAktuell =>
            string.IsNullOrWhiteSpace(Dialogname)
                ? AssistentKurztext
                : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Text("KI_KNOPF_DIALOG_TOOLTIP_MIT_NAME",
                        "{0} vom Hilfe-Assistenten erklären lassen"),
                    Dialogname);

        /// <summary>
        /// Set only in OnParametersSet, so Eintrag and Kurztext always reflect the Schluessel from
        /// the latest parameter set.
        /// </summary>
        private EPOS.UI.Dienste.HilfeEintrag? _eintrag;

        /// <summary>Der aufgelöste Eintrag; null ohne Schlüssel</summary>
        public EPOS.UI.Dienste.HilfeEintrag? Eintrag => _eintrag;

        /// <summary>Ob der Knopf des Hilfe-Assistenten zu sehen ist</summary>
        public bool AssistentSichtbar => MitAssistent && KiAssistentWeg.Moeglich;

        /// <summary>
        /// An entry whose Tooltip is null or empty counts as having no tooltip, so StandardKurztext
        /// is shown in that case.
        /// </summary>
        private string Kurztext =>
            !string.IsNullOrEmpty(_eintrag?.Tooltip) ? _eintrag!.Tooltip! : StandardKurztext;

        protected override void OnParametersSet()
        {
            // An empty key skips the service call entirely and also clears any entry resolved for
            // an earlier key.
            _eintrag = string.IsNullOrEmpty(Schluessel) ? null : Hilfe.Aufloesen(Schluessel);
        }

        private void BeimKlick()
        {
            // Without a key, a click on the info button does nothing.
            if (!string.IsNullOrEmpty(Schluessel))
                Hilfe.Oeffnen(Schluessel);
        }

        /// <summary>
        /// Forwards Schluessel and Dialogname as they stand, including empty values.
        /// </summary>
        private void AssistentGewaehlt() =>
            KiAssistentWeg.AusDialog(Schluessel, Dialogname);

        /// <summary>
        /// Returns the fallback both when the resource key is missing (null) and when the lookup
        /// throws, so a missing resource never breaks rendering. It also runs in the
        /// AssistentKurztext initializer, once per instance.
        /// </summary>
        private static string Text(string schluessel, string rueckfall)
        {
            try
            {
                return WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel)
                    ?? rueckfall;
            }
            catch (System.Exception)
            {
                return rueckfall;
            }
        }

        [Inject] private IHilfeDienst Hilfe { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-hilfepille");

            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "type", "button");
            builder.AddAttribute(4, "class", "epos-infoknopf epos-hilfepille__feld");
            builder.AddAttribute(5, "title", Kurztext);
            builder.AddAttribute(6, "aria-label", Kurztext);
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeimKlick));
            builder.AddMarkupContent(8,
                "<svg viewBox=\"0 0 16 16\" aria-hidden=\"true\" focusable=\"false\"><circle cx=\"8\" cy=\"4.2\" r=\"1.3\" fill=\"currentColor\"></circle>\r\n" +
                "            <rect x=\"6.9\" y=\"6.6\" width=\"2.2\" height=\"6\" rx=\"1\" fill=\"currentColor\"></rect></svg>");
            builder.CloseElement();

            if (AssistentSichtbar)
            {
                builder.OpenElement(9, "button");
                builder.AddAttribute(10, "type", "button");
                builder.AddAttribute(11, "class",
                    "epos-kiknopf epos-hilfepille__feld " + (Aktiv ? "epos-hilfepille__feld--aktiv" : ""));
                // A tabindex of -1 keeps the assistant button out of the keyboard tab order, while
                // it stays clickable with the mouse.
                builder.AddAttribute(12, "tabindex", "-1");
                builder.AddAttribute(13, "title", AssistentKurztextAktuell);
                builder.AddAttribute(14, "aria-label", AssistentKurztextAktuell);
                // Suppressing the default mousedown action stops the browser from moving focus to
                // this button, so focus stays where it was, for example in the neighbouring input
                // field.
                builder.AddEventPreventDefaultAttribute(15, "onmousedown", true);
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AssistentGewaehlt));
                // When active, a single bolt icon drawn in currentColor replaces the multicoloured
                // mark. Because the two icons use distinct sequence numbers, the renderer treats
                // them as separate frames.
                if (Aktiv)
                {
                    builder.AddMarkupContent(17,
                        "<svg viewBox=\"0 0 16 16\" aria-hidden=\"true\" focusable=\"false\"><path fill=\"currentColor\" d=\"M9.3 4.9 6.2 8.7h2.5L6.9 12.2 10.4 8H8z\"></path></svg>");
                }
                else
                {
                    builder.AddMarkupContent(18,
                        "<svg viewBox=\"0 0 16 16\" aria-hidden=\"true\" focusable=\"false\"><path class=\"epos-ki-marke-pv\" d=\"M8 8V1.2A6.8 6.8 0 0 1 14.8 8z\"></path>\r\n" +
                        "                    <path class=\"epos-ki-marke-erzeuger\" d=\"M8 8h6.8A6.8 6.8 0 0 1 4.6 13.9z\"></path>\r\n" +
                        "                    <path class=\"epos-ki-marke-lueftung\" d=\"M8 8 4.6 13.9A6.8 6.8 0 0 1 8 1.2z\"></path>\r\n" +
                        "                    <circle class=\"epos-ki-marke-mitte\" cx=\"8\" cy=\"8\" r=\"2.1\"></circle>\r\n" +
                        "                    <path class=\"epos-ki-marke-blitz\" d=\"M8.6 6.6 7.2 8.3h1.1L7.5 9.9l1.6-1.9H8z\"></path></svg>");
                }
                builder.CloseElement();
            }

            // Closes the outer pill span, which wraps both buttons.
            builder.CloseElement();
        }
    }
}
