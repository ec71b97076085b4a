using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Strom
{
    /// <summary>
    /// Sammelfeld der Flotten-Dialoge für Hinweise.
    ///
    /// Ein einzelner Hinweis steht als Zeile für sich. Mehrere Hinweise stehen
    /// in einem Kasten, der mit einem Kopf auf- und zuklappt und über sich die
    /// Zahl der Hinweise nennt.
    ///
    /// Eine Hinweismeldung mit Kennung bietet eine Schaltfläche an, die die
    /// Meldung vom Assistenten erklären lässt. Wo der Assistent nicht gestartet
    /// werden kann, steht die Schaltfläche nicht: der Hinweis bleibt.
    /// </summary>
    public class Hinweiszeilen : ComponentBase
    {
        /// <summary>
        /// Hilfeschlüssel und Dialogname gehen mit der Meldung an den
        /// Assistenten; der Text beschriftet die Schaltfläche zum Erklären.
        /// </summary>
        [Parameter] public string Hilfeschluessel { get; set; } = "";
        [Parameter] public string Dialogname { get; set; } = "";
        /// <summary>
        /// Defaults come from the resource table, so a page that sets nothing still gets the
        /// localised label.
        /// </summary>
        [Parameter] public string ErklaerenText { get; set; } = KI_BANNER_ERKLAEREN;

        /// <summary>Die Zeilen, die angezeigt werden.</summary>
        [Parameter] public IReadOnlyList<FlottenHinweis> Hinweise { get; set; } = Array.Empty<FlottenHinweis>();

        /// <summary>Ob der Kasten aufgeklappt ist; er beginnt aufgeklappt.</summary>
        public bool Offen => _offen;

        /// <summary>
        /// Only this instance holds the fold state, so it survives parameter changes but starts
        /// open again for a new component.
        /// </summary>
        private bool _offen = true;

        /// <summary>Die Zahl über dem Kasten, im Werksformat.</summary>
        [Parameter] public string AnzahlFormat { get; set; } = FLOTTE_BANNER_ANZAHL;

        public bool ErklaerenMoeglich => KiAssistentWeg.Moeglich;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A single notice is drawn without the folding head and is always shown, whatever
            // _offen holds.
            if (Hinweise.Count == 1)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "epos-flotte-hinweiszeilen");
                builder.AddAttribute(2, "role", "status");
                builder.AddContent(3, Zeile(Hinweise[0]));
                builder.CloseElement();
                return;
            }
            // An empty list draws nothing at all, not even an empty box.
            if (Hinweise.Count <= 1)
                return;

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-flotte-hinweiszeilen epos-flotte-hinweiszeilen--block");
            builder.AddAttribute(6, "role", "status");

            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", "epos-flotte-hinweiszeilen__kopf");
            // The state is written out as the string "true" or "false", which is what assistive
            // tools read as the box's state.
            builder.AddAttribute(10, "aria-expanded", _offen ? "true" : "false");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "aria-hidden", "true");
            builder.AddContent(14, _offen ? "▾" : "▸");
            builder.CloseElement();
            builder.AddMarkupContent(15, " ");
            builder.OpenElement(16, "span");
            // AnzahlFormat must take the count as placeholder {0}; a format with a higher index
            // throws FormatException while rendering.
            builder.AddContent(17, string.Format(CultureInfo.CurrentCulture, AnzahlFormat, Hinweise.Count));
            builder.CloseElement();
            builder.CloseElement();

            if (_offen)
            {
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "epos-flotte-hinweiszeilen__inhalt");
                // Every row reuses sequence 20; each fragment is its own frame region, so the rows
                // are diffed by position, and reordering the list rebuilds rows rather than moving
                // them.
                foreach (var hinweis in Hinweise)
                    builder.AddContent(20, Zeile(hinweis));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>Klappt den Kasten zu oder auf.</summary>
        private void Umschalten()
        {
            // No StateHasChanged is needed: an event callback created with this component as
            // receiver re-renders it afterwards.
            _offen = !_offen;
        }

        /// <summary>
        /// Eine Zeile: Zeichen der Stufe, Text und, wo möglich, die
        /// Schaltfläche zum Erklären.
        /// </summary>
        private RenderFragment Zeile(FlottenHinweis hinweis) => builder =>
        {
            builder.OpenElement(21, "p");
            builder.AddAttribute(22, "class", Zeilenklasse(hinweis));
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "epos-flotte-hinweiszeile__zeichen");
            builder.AddAttribute(25, "aria-hidden", "true");
            builder.AddContent(26, Zeichen(hinweis));
            builder.CloseElement();
            builder.AddMarkupContent(27, " ");
            builder.OpenElement(28, "span");
            builder.AddContent(29, hinweis.Text);
            builder.CloseElement();
            // The button needs both a reachable assistant and a non-empty id; otherwise the row
            // keeps only icon and text.
            if (ErklaerenMoeglich && Kennung(hinweis).Length > 0)
            {
                // The id is captured here so the click handler uses the value from render time,
                // not one recomputed later.
                var kennung = Kennung(hinweis);
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", "epos-warnbanner-erklaeren");
                builder.AddAttribute(33, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Erklaeren(kennung, hinweis.Text)));
                builder.AddContent(34, ErklaerenText);
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Die Stufe färbt die ganze Zeile über ihre CSS-Klasse
        /// (`.epos-flotte-hinweiszeile--…`).
        /// </summary>
        private static string Zeilenklasse(FlottenHinweis hinweis) => hinweis.Stufe switch
        {
            FlottenHinweisStufe.Warnung => "epos-flotte-hinweiszeile epos-flotte-hinweiszeile--warnung",
            FlottenHinweisStufe.Problem => "epos-flotte-hinweiszeile epos-flotte-hinweiszeile--problem",
            _ => "epos-flotte-hinweiszeile",
        };

        /// <summary>Je Stufe ein Zeichen.</summary>
        private static string Zeichen(FlottenHinweis hinweis) => hinweis.Stufe switch
        {
            FlottenHinweisStufe.Warnung => "⚠",
            FlottenHinweisStufe.Problem => "✖",
            _ => "ℹ",
        };

        /// <summary>Die Kennung der Meldung; leer ohne Hinweis.</summary>
        private static string Kennung(FlottenHinweis? hinweis)
            => hinweis is null ? "" : KiMeldungskennung.Fuer(hinweis.Kennung);

        /// <summary>
        /// Übergibt die Meldung mit der zugehörigen Frage an den Assistenten.
        /// </summary>
        private void Erklaeren(string kennung, string meldungstext)
        {
            // Repeats the render-time check so a blank id can never reach the assistant, whatever
            // calls this.
            if (string.IsNullOrWhiteSpace(kennung))
                return;
            KiAssistentWeg.AusMeldung(
                kennung, KiMeldungskennung.Frage(kennung, meldungstext),
                Hilfeschluessel, Dialogname);
        }
    }
}
