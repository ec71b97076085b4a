using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Die Hilfeleiste: ein Ablauf mit Titel, nummerierten Schritten, einem
    /// Weiter-Knopf und einem Knopf zum Zuklappen.
    ///
    /// <para>Mit einem Merkschlüssel merkt sich die Leiste in der
    /// <see cref="Ablage"/>, dass sie gezeigt wurde: beim ersten Öffnen ist
    /// sie offen, danach eingeklappt. Gelingt das Merken nicht, bleibt sie
    /// offen.</para>
    /// </summary>
    public class Hilfeleiste : ComponentBase
    {
        /// <summary>Der logische Merkschlüssel
        /// (<c>Hilfeleiste.Gezeigt.&lt;Merkschlüssel&gt;</c>); beim Erstaufruf
        /// wird er gesetzt und die Hilfeleiste offen gezeigt.
        /// Leer: unbemerkt, die Leiste ist bei jedem Öffnen offen.</summary>
        [Parameter]
        public string Merkschluessel { get; set; }

        /// <summary>Die Ablage für den Merkschlüssel; ohne Angabe die
        /// Einstellungen der Dienste.</summary>
        [Parameter]
        public IEinstellungen Ablage { get; set; }

        /// <summary>Zusätzliche Klasse vom Aufrufer.</summary>
        [Parameter]
        public string Klasse { get; set; }

        /// <summary>Meldet nach dem Weiterschalten den neuen Schritt (1..n).</summary>
        [Parameter]
        public EventCallback<int> Weiter { get; set; }

        /// <summary>Die Leiste ist eingeklappt.</summary>
        public bool Zu { get; private set; }

        /// <summary>Die Leiste wird für den Merkschlüssel zum ersten Mal
        /// gezeigt.</summary>
        public bool ErstesOeffnen { get; private set; }

        /// <summary>Der Schlüssel in der Ablage zum Merkschlüssel. Öffentlich,
        /// damit ein Blatt denselben Schlüssel prüfen kann.</summary>
        public static string Schluessel(string merkschluessel) =>
            "Hilfeleiste.Gezeigt." + merkschluessel;

        /// <summary>
        /// Parameters are read once here; later changes to Start or Merkschluessel do not move the
        /// step or the remembered state.
        /// </summary>
        protected override void OnInitialized()
        {
            // der Startschritt, begrenzt auf die vorhandenen Schritte
            Aktiv = Math.Clamp(Start, 1, Math.Max(1, Schritte.Count));
            if (string.IsNullOrEmpty(Merkschluessel))
            {
                return;
            }
            try
            {
                // An explicit store wins; otherwise the service settings are used, and a null
                // store leaves the bar open without remembering.
                IEinstellungen ablage = Ablage ?? WindowsFormsApplication1.Dienste.Einstellungen;
                // Any stored value other than "1", and the default "0" when missing, counts as not
                // yet shown.
                bool schonGezeigt = ablage?.Lies(Schluessel(Merkschluessel), "0") == "1";
                Zu = schonGezeigt;
                ErstesOeffnen = !schonGezeigt;
                if (!schonGezeigt)
                {
                    // The mark is written on the first showing itself, so the next instance opens
                    // collapsed even if this one is never seen through.
                    ablage?.Schreib(Schluessel(Merkschluessel), "1");
                }
            }
            catch
            {
                // ohne Ablage bleibt die Leiste offen
                Zu = false;
            }
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // A null Klasse adds nothing but leaves a trailing space in the class list.
            __builder.AddAttribute(1, "class", "pellabex-gebg-ablauf pellabex-ablaufleiste " + Klasse);
            __builder.AddAttribute(2, "role", "note");
            __builder.AddAttribute(3, "data-zu", Zu ? "ja" : "nein");
            __builder.AddAttribute(4, "data-schritt", Aktiv);
            if (Zu)
            {
                __builder.OpenElement(5, "button");
                __builder.AddAttribute(6, "type", "button");
                __builder.AddAttribute(7, "class", "pellabex-knopf pellabex-gebg-ablauf-zu");
                __builder.AddAttribute(8, "title", ZuText);
                __builder.AddAttribute(9, "aria-expanded", "false");
                __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Aufklappen));
                __builder.AddContent(11, AufText);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(12, "span");
                __builder.AddAttribute(13, "class", "pellabex-gebg-ablauf-titel");
                __builder.AddAttribute(14, "title", Titel);
                __builder.AddContent(15, Titel);
                __builder.CloseElement();
                __builder.AddMarkupContent(16, "\r\n        ");
                __builder.OpenElement(17, "ol");
                __builder.AddAttribute(18, "class", "pellabex-gebg-ablauf-schritte");
                for (int i = 0; i < Schritte.Count; i++)
                {
                    int nummer = i + 1;
                    string schritt = Schritte[i];
                    string stand = nummer < Aktiv ? "ok" : (nummer == Aktiv ? "aktiv" : "offen");
                    __builder.OpenElement(19, "li");
                    __builder.AddAttribute(20, "data-stand", stand);
                    __builder.AddAttribute(21, "title", schritt);
                    // A null value makes Blazor leave the attribute out, so only the active step
                    // carries aria-current.
                    __builder.AddAttribute(22, "aria-current", nummer == Aktiv ? "step" : null);
                    __builder.OpenElement(23, "span");
                    __builder.AddAttribute(24, "class", "pellabex-gebg-ablauf-nr");
                    __builder.AddContent(25, nummer);
                    __builder.CloseElement();
                    __builder.OpenElement(26, "span");
                    __builder.AddAttribute(27, "class", "pellabex-gebg-ablauf-text");
                    __builder.AddContent(28, schritt);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.AddMarkupContent(29, "\r\n        ");
                __builder.OpenElement(30, "button");
                __builder.AddAttribute(31, "type", "button");
                __builder.AddAttribute(32, "class", "pellabex-knopf pellabex-knopf--primaer pellabex-gebg-ablauf-weiter");
                // The next button is disabled on the last step; with no steps at all it is also
                // disabled, since Aktiv 1 >= 0.
                __builder.AddAttribute(33, "disabled", Aktiv >= Schritte.Count);
                __builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WeiterAsync));
                __builder.AddContent(35, WeiterText);
                __builder.CloseElement();
                __builder.AddMarkupContent(36, "\r\n        ");
                __builder.OpenElement(37, "button");
                __builder.AddAttribute(38, "type", "button");
                __builder.AddAttribute(39, "class", "pellabex-knopf pellabex-gebg-ablauf-zu");
                __builder.AddAttribute(40, "title", ZuText);
                __builder.AddAttribute(41, "aria-label", ZuText);
                __builder.AddAttribute(42, "aria-expanded", "true");
                // Collapsing only changes local state and is not stored; the remembered mark stays
                // as it was.
                __builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Zu = true; }));
                __builder.AddMarkupContent(44, "×");
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        private void Aufklappen()
        {
            Zu = false;
        }

        private async Task WeiterAsync()
        {
            // Repeats the disabled check, because a click can arrive after Aktiv already reached
            // the last step.
            if (Aktiv >= Schritte.Count)
            {
                return;
            }
            Aktiv = Aktiv + 1;
            // Reports the new one-based step after the increment.
            await Weiter.InvokeAsync(Aktiv);
        }

        // Titel des Ablaufs
        [Parameter]
        public string Titel { get; set; } = "";

        // die nummerierten Schritte in der Sprache des Aufrufers
        [Parameter]
        public IReadOnlyList<string> Schritte { get; set; } = Array.Empty<string>();

        // der Startschritt
        [Parameter]
        public int Start { get; set; } = 1;

        // die Bezeichnung des Aufklappens
        [Parameter]
        public string AufText { get; set; } = "▸";

        // die Bezeichnung des Zuklappens
        [Parameter]
        public string ZuText { get; set; } = "";

        // die Bezeichnung des Weiter-Knopfs
        [Parameter]
        public string WeiterText { get; set; } = "▸";

        /// <summary>Der aktuelle Schritt (1..n).</summary>
        public int Aktiv { get; private set; } = 1;
    }
}
