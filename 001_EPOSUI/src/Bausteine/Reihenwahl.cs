using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Reihen-Umschalter - die klickbaren Chip-Zeilen, in denen eine Ansicht waehlt, WELCHE Messreihen
    /// sie zeichnet.
    /// </summary>
    /// <remarks>
    /// Der Chip traegt die FARBE der Reihe, die er umschaltet (<see cref="Reihenchip.Farbe"/>). Ein gesperrter
    /// Chip (<see cref="Reihenchip.Sperrgrund"/>) schaltet nicht um, sondern meldet beim Klick seinen Sperrgrund.
    /// </remarks>
    public class Reihenwahl : ComponentBase
    {
        /// <summary>Eine umschaltbare Reihe.</summary>
        public sealed record Reihenchip(string Schluessel, string Name, string Einheit, string Gruppe)
        {
            /// <summary>Die Reihe ist gerade angezeigt.</summary>
            public bool Gewaehlt { get; init; }
            /// <summary>Optional: warum die Reihe sich nicht umschalten laesst - der Chip ist dann gesperrt.</summary>
            public string Sperrgrund { get; init; } = "";
            /// <summary>Optional: der Titel des Chips.</summary>
            public string Titel { get; init; } = "";
            /// <summary>Optional: der Chip ist eine Rohdaten-Reihe - er traegt die Roh-Marke (<see cref="RohwertText"/>).</summary>
            public bool Rohwert { get; init; }
            /// <summary>Optional: ein Zusatz, der an den Titel des Chips angehaengt wird.</summary>
            public string Zusatz { get; init; } = "";
            /// <summary>Optional: die Reihenfarbe (CSS) des Chips.</summary>
            public string Farbe { get; init; } = "";
        }

        /// <summary>Die Reihen, Gruppen in der hier gegebenen Reihenfolge.</summary>
        [Parameter] public IReadOnlyList<Reihenchip> Chips { get; set; } = Array.Empty<Reihenchip>();
        /// <summary>Zeilen-Kopf links - die Bedeutung der Zeile.</summary>
        [Parameter] public string Kopf { get; set; } = "";
        /// <summary>Hinweis hinter dem Zeilen-Kopf; leer: nichts.</summary>
        [Parameter] public string Kopfhinweis { get; set; } = "";
        /// <summary>Aria-Beschriftung der Gruppe.</summary>
        [Parameter] public string Bezeichnung { get; set; } = "";
        /// <summary>Kennung fuer das Attribut <c>data-kennung</c>.</summary>
        [Parameter] public string Kennung { get; set; } = "";
        /// <summary>Text des Vorgabe-Knopfs - ohne Vorgabe-Ereignis: kein Knopf.</summary>
        [Parameter] public string VorgabeText { get; set; } = MyResource.Resource.KLIMA_RW_VORGABE;
        /// <summary>Der Titel des <c>R</c>-Zeichens an Rohdaten-Chips.</summary>
        [Parameter] public string RohwertText { get; set; } = "";
        /// <summary>Meldung unter den Chips, solange kein Hinweis ansteht.</summary>
        [Parameter] public string Leise { get; set; }
        /// <summary>Ein Chip wurde umgeschaltet - der Schluessel der Reihe.</summary>
        [Parameter] public EventCallback<string> Umschalten { get; set; }
        /// <summary>Der Vorgabe-Knopf wurde gedrueckt.</summary>
        [Parameter] public EventCallback Vorgabe { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-reihenwahl");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", Bezeichnung);
            builder.AddAttribute(4, "data-kennung", Kennung);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-reihenwahl-kopf");
            builder.OpenElement(7, "b");
            builder.AddContent(8, Kopf);
            builder.CloseElement();
            if (!string.IsNullOrEmpty(Kopfhinweis))
            {
                builder.OpenElement(9, "span");
                builder.AddMarkupContent(10, "· ");
                builder.AddContent(11, Kopfhinweis);
                builder.CloseElement();
            }
            builder.AddMarkupContent(12, "<span class=\"epos-reihenwahl-fueller\"></span>");
            // The reset button appears only when a Vorgabe handler is bound. Setting VorgabeText
            // alone shows nothing.
            if (Vorgabe.HasDelegate)
            {
                builder.OpenElement(13, "button");
                builder.AddAttribute(14, "type", "button");
                builder.AddAttribute(15, "class", "epos-textknopf epos-reihenwahl-vorgabe");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVorgabe));
                builder.AddContent(17, VorgabeText);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Groups keep the order in which they first appear among the chips, and each group
            // name is rendered only once.
            foreach (var gruppe in Gruppen)
            {
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "epos-reihenwahl-gruppe");
                // Chips without a group name get a group container with no name label.
                if (gruppe.Length > 0)
                {
                    builder.OpenElement(20, "span");
                    builder.AddAttribute(21, "class", "epos-reihenwahl-gruppenname");
                    builder.AddContent(22, gruppe);
                    builder.CloseElement();
                }
                // A null group is matched as "", the same way Gruppen maps it, so chips with a
                // null group and an empty group share one container.
                foreach (var chip in Chips.Where(x => (x.Gruppe ?? "") == gruppe))
                {
                    // A chip is marked locked only while it is not selected. A selected chip with
                    // a lock reason looks active, but a click on it still only shows the reason.
                    bool gesperrt = chip.Sperrgrund.Length > 0 && !chip.Gewaehlt;
                    builder.OpenElement(23, "button");
                    builder.AddAttribute(24, "type", "button");
                    builder.AddAttribute(25, "class", "epos-reihenwahl-chip");
                    builder.AddAttribute(26, "data-schluessel", chip.Schluessel);
                    builder.AddAttribute(27, "aria-pressed", chip.Gewaehlt ? "true" : "false");
                    // A null value omits aria-disabled, so unlocked chips carry no attribute at
                    // all.
                    builder.AddAttribute(28, "aria-disabled", gesperrt ? "true" : null);
                    builder.AddAttribute(29, "title", ChipTitel(chip));
                    // Without a colour the style attribute is left out. Otherwise it sets the
                    // custom property, for example "--epos-reihenwahl-farbe:#c00".
                    builder.AddAttribute(30, "style", string.IsNullOrEmpty(chip.Farbe) ? null : "--epos-reihenwahl-farbe:" + chip.Farbe);
                    // Each foreach pass has its own chip variable, so every handler receives the
                    // chip of its own button.
                    builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiChip(chip)));
                    builder.AddMarkupContent(32, "<span class=\"epos-reihenwahl-punkt\" aria-hidden=\"true\"></span>\n");
                    builder.AddContent(33, chip.Name);
                    if (chip.Einheit.Length > 0)
                    {
                        builder.OpenElement(34, "span");
                        builder.AddAttribute(35, "class", "epos-reihenwahl-einheit");
                        builder.AddContent(36, chip.Einheit);
                        builder.CloseElement();
                    }
                    if (chip.Rohwert)
                    {
                        builder.OpenElement(37, "span");
                        builder.AddAttribute(38, "class", "epos-reihenwahl-marke");
                        builder.AddAttribute(39, "title", RohwertText);
                        builder.AddContent(40, "R");
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            // A pending hint takes precedence over Leise. A null Leise gives an empty message, and
            // the paragraph is rendered even when it is empty.
            var meldung = _hinweis.Length > 0 ? _hinweis : Leise ?? "";
            builder.OpenElement(41, "p");
            // The warning modifier is added only while a hint from a locked chip is showing.
            builder.AddAttribute(42, "class", "epos-reihenwahl-leise" + (_hinweis.Length > 0 ? " epos-reihenwahl-leise--warn" : ""));
            // role "status" lets assistive technology announce changes to this message.
            builder.AddAttribute(43, "role", "status");
            builder.AddContent(44, meldung);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>Titel eines Chips: der Sperrgrund steht vor dem Titel - er erklaert, WARUM der Chip gesperrt ist.</summary>
        private static string ChipTitel(Reihenchip c)
        {
            // A lock reason replaces the title, so it is what the tooltip shows first.
            var kopf = c.Sperrgrund.Length > 0 ? c.Sperrgrund : c.Titel;
            if (c.Zusatz.Length == 0) return kopf;
            // With title "A" and Zusatz "B" the result is "A · B". With an empty head only "B"
            // remains, and with an empty Zusatz the head alone is returned.
            return kopf.Length == 0 ? c.Zusatz : kopf + " · " + c.Zusatz;
        }

        /// <summary>Gruppennamen in der Reihenfolge ihres ersten Auftretens - die Gruppen kommen mit den Reihen.</summary>
        private IEnumerable<string> Gruppen => Chips.Select(c => c.Gruppe ?? "").Distinct();
        /// <summary>
        /// The hint lives in component state and survives re-renders and parameter updates until
        /// the next unlocked click or a reset.
        /// </summary>
        private string _hinweis = "";

        private async Task BeiChip(Reihenchip c)
        {
            // Any chip with a lock reason, selected or not, is never passed to Umschalten. The
            // hint appears through the re-render that follows the click event.
            if (c.Sperrgrund.Length > 0) { _hinweis = c.Sperrgrund; return; } // die meldung nennt den Grund; der Chip bleibt, wie er ist
            // The old hint is cleared before the callback, so the next render shows Leise again.
            _hinweis = "";
            await Umschalten.InvokeAsync(c.Schluessel);
        }

        private async Task BeiVorgabe()
        {
            // The reset clears a pending lock hint as well.
            _hinweis = "";
            await Vorgabe.InvokeAsync();
        }
    }
}
