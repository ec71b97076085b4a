/*
 * Catches exceptions thrown by the wrapped content and replaces that content with an error panel,
 * or with a caller-supplied ErrorContent. When a child fails, the base class calls OnErrorAsync,
 * which logs the exception text and then passes the exception to the Gefangen callback. The next
 * render sees CurrentException and draws the panel. Wortlaut builds the text for both the panel's
 * text box and the log, so the two read the same. Both panel buttons call Recover, which clears
 * the exception and lets the child content render again.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Klammert einen ganzen Dialog. Wirft der Dialog einen Fehler, zeigt die
    /// Schranke Titel, Satz und Wortlaut der Ausnahme an und bietet Weiter und
    /// Schließen an. Die Ausnahme wird protokolliert und an <see cref="Gefangen"/>
    /// weitergereicht.
    /// </summary>
    public class Fehlerschranke : ErrorBoundaryBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // With no caught exception the wrapper adds nothing of its own: only the child content
            // is rendered, and this is also what comes back after Recover clears CurrentException.
            if (CurrentException is null)
            {
                __builder.AddContent(0, ChildContent);
                return;
            }
            // A caller-supplied ErrorContent takes precedence over the built-in panel and receives
            // the exception itself.
            if (ErrorContent is not null)
            {
                __builder.AddContent(1, ErrorContent(CurrentException));
                return;
            }

            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "epos-fehlerschranke");
            __builder.AddAttribute(4, "role", "alert");

            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "epos-fehlerschranke-kopf");
            __builder.AddMarkupContent(7, "<span class=\"epos-fehlerschranke-symbol\" aria-hidden=\"true\">!</span>\r\n            ");
            __builder.OpenElement(8, "span");
            __builder.AddAttribute(9, "class", "epos-fehlerschranke-titel");
            __builder.AddContent(10, TitelText);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\r\n\r\n        ");

            __builder.OpenElement(12, "p");
            __builder.AddAttribute(13, "class", "epos-fehlerschranke-satz");
            __builder.AddContent(14, SatzText);
            __builder.CloseElement();
            __builder.AddMarkupContent(15, "\r\n\r\n        ");

            __builder.OpenElement(16, "textarea");
            __builder.AddAttribute(17, "class", "epos-fehlerschranke-wortlaut");
            __builder.AddAttribute(18, "readonly");
            __builder.AddAttribute(19, "rows", "6");
            // The text box has no visible label, so the title text doubles as its accessible name.
            __builder.AddAttribute(20, "aria-label", TitelText);
            // Shows the same text that OnErrorAsync wrote to the log.
            __builder.AddContent(21, Wortlaut(CurrentException));
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\r\n\r\n        ");

            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "epos-leiste");
            __builder.AddMarkupContent(25, "<span class=\"epos-leiste-fueller\"></span>\r\n            ");
            __builder.OpenElement(26, "button");
            __builder.AddAttribute(27, "type", "button");
            __builder.AddAttribute(28, "class", "epos-knopf epos-knopf--primaer");
            __builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Weiter));
            __builder.AddContent(30, WeiterText);
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n            ");
            __builder.OpenElement(32, "button");
            __builder.AddAttribute(33, "type", "button");
            __builder.AddAttribute(34, "class", "epos-knopf");
            __builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            __builder.AddContent(36, SchliessenText);
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.CloseElement();
        }

        /// <summary>
        /// Wird mit der gefangenen Ausnahme gerufen.
        /// </summary>
        [Parameter]
        public EventCallback<Exception> Gefangen { get; set; }

        /// <summary>
        /// Optional prefix for Wortlaut: "Wand" yields "Wand: System.…", and an empty value adds
        /// nothing.
        /// </summary>
        [Parameter]
        public string Bezeichnung { get; set; } = "";

        /// <summary>
        /// Überschreibt den Titel aus der Ressource; leer lässt die Ressource gelten.
        /// </summary>
        [Parameter]
        public string TitelVorgabe { get; set; } = "";

        /// <summary>
        /// Überschreibt den Satz aus der Ressource; leer lässt die Ressource gelten.
        /// </summary>
        [Parameter]
        public string SatzVorgabe { get; set; } = "";

        [Parameter]
        public string WeiterText { get; set; } = WindowsFormsApplication1.MyResource.Resource.FEHLERSCHRANKE_BTN_WEITER;

        [Parameter]
        public string SchliessenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.FEHLERSCHRANKE_BTN_SCHLIESSEN;

        /// <summary>
        /// A null or empty TitelVorgabe falls back to the resource text; SatzText below does the
        /// same for the sentence.
        /// </summary>
        private string TitelText =>
            !string.IsNullOrEmpty(TitelVorgabe)
                ? TitelVorgabe
                : WindowsFormsApplication1.MyResource.Resource.FEHLERSCHRANKE_TITEL;

        private string SatzText =>
            !string.IsNullOrEmpty(SatzVorgabe)
                ? SatzVorgabe
                : WindowsFormsApplication1.MyResource.Resource.FEHLERSCHRANKE_SATZ;

        // --- der Fänger und der Wirt -------------------------------------------

        /// <summary>
        /// Protokolliert die Ausnahme und reicht sie an <see cref="Gefangen"/> weiter.
        /// Fällt dabei selbst noch etwas, darf das nicht die Schranke mitreißen.
        /// </summary>
        protected override async Task OnErrorAsync(Exception ausnahme)
        {
            // Logging comes before the callback, so the exception is recorded even if the handler
            // throws.
            Protokoll(Wortlaut(ausnahme));

            // Only a bound handler is called. An exception from the handler is caught and logged
            // by its message, so it cannot escape the boundary's own error handling.
            if (Gefangen.HasDelegate)
            {
                try { await Gefangen.InvokeAsync(ausnahme); }
                catch (Exception weitere) { Protokoll($"Der Wirt konnte den Fehler nicht entgegennehmen: {weitere.Message}"); }
            }
        }

        /// <summary>
        /// Weiter and Schliessen both end in Recover, which clears CurrentException and re-renders
        /// the child content.
        /// </summary>
        private void Weiter() => Recover();

        private void Schliessen()
        {
            Recover();
        }

        // --- Hilfgaben ----------------------------------------------------------

        /// <summary>
        /// Die Ausnahme samt ihrer innersten Ursache, für den Wortlaut-Kasten und
        /// das Protokoll.
        /// </summary>
        private string Wortlaut(Exception? fehler)
        {
            // Returns empty text for null; during rendering CurrentException has already been
            // checked for null.
            if (fehler is null) return "";

            // Follows InnerException to the end of the chain; intermediate exceptions are not
            // shown.
            var tiefst = fehler;
            while (tiefst.InnerException is not null) tiefst = tiefst.InnerException;

            // Example: with Bezeichnung "Wand", an InvalidOperationException "a" wrapping a
            // FormatException "b" gives "Wand: System.InvalidOperationException: a", then a new
            // line "  → System.FormatException: b". Without an inner exception only the first line
            // is produced.
            var wortlaut = $"{(string.IsNullOrEmpty(Bezeichnung) ? "" : Bezeichnung + ": ")}{fehler.GetType().FullName}: {fehler.Message}";
            if (!ReferenceEquals(tiefst, fehler))
                wortlaut += $"{Environment.NewLine}  → {tiefst.GetType().FullName}: {tiefst.Message}";
            return wortlaut;
        }

        private static void Protokoll(string satz)
        {
            // The prefix marks these lines in the trace output. Any exception from writing is
            // swallowed, so logging cannot break the error handling.
            try { Trace.WriteLine($"[Fehlerschranke] {satz}"); }
            catch { /* Das Protokollieren darf keine Folge nach sich ziehen. */ }
        }
    }
}
