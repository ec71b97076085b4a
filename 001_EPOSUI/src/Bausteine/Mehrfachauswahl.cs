/*
 * Renders a titled group of checkboxes over (id, text) pairs and reports each change as a complete
 * new list of selected ids through GewaehltChanged, without modifying Gewaehlt itself. Entries for
 * which Sperrgrund returns a non-empty reason are drawn as inert checkboxes with that reason as a
 * tooltip, and clicks on them go to GesperrtVersucht instead of changing the selection. The "all"
 * and "none" buttons rebuild the selection from scratch but leave locked entries as they are. The
 * parent is expected to pass each reported list back in as Gewaehlt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    public class Mehrfachauswahl : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", Waagerecht ? "epos-mehrfachauswahl epos-mehrfachauswahl--zeile" : "epos-mehrfachauswahl");

            if (!string.IsNullOrEmpty(Bezeichnung))
            {
                builder.OpenElement(2, "p");
                builder.AddAttribute(3, "class", "epos-untergruppe");
                builder.AddContent(4, Bezeichnung);
                builder.CloseElement();
            }

            // With zero or one entry no bulk buttons are drawn, even when MitSammelknoepfen is
            // set.
            if (MitSammelknoepfen && Eintraege.Count > 1)
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "epos-leiste");
                builder.OpenElement(7, "button");
                builder.AddAttribute(8, "type", "button");
                builder.AddAttribute(9, "class", "epos-knopf");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleWaehlen));
                builder.AddContent(11, AlleText);
                builder.CloseElement();
                builder.AddMarkupContent(12, " ");
                builder.OpenElement(13, "button");
                builder.AddAttribute(14, "type", "button");
                builder.AddAttribute(15, "class", "epos-knopf");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KeineWaehlen));
                builder.AddContent(17, KeineText);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "epos-mehrfachauswahl-liste");
            builder.AddAttribute(20, "role", "group");
            // The group gets Bezeichnung as its accessible name even when the visible heading was
            // left out because the text is empty.
            builder.AddAttribute(21, "aria-label", Bezeichnung);
            for (int i = 0; i < Eintraege.Count; i++)
            {
                int eintragId = Eintraege[i].id;
                // Sperrgrund runs for every entry on each render and again inside both bulk
                // handlers.
                string sperre = Sperre(eintragId);
                if (sperre.Length > 0)
                {
                    //Gesperrt - sichtbar, nicht bedienbar, mit Begründung zum Nachschlagen
                    builder.OpenElement(22, "label");
                    builder.AddAttribute(23, "class", "epos-schalter");
                    builder.AddAttribute(24, "title", sperre);
                    builder.OpenElement(25, "input");
                    builder.AddAttribute(26, "class", "epos-schalter-kasten");
                    builder.AddAttribute(27, "type", "checkbox");
                    // A locked entry still shows whether it is currently selected.
                    builder.AddAttribute(28, "checked", Gewaehlt.Contains(eintragId));
                    builder.AddAttribute(29, "aria-disabled", "true");
                    // Preventing the default stops the browser from toggling the box on screen,
                    // while the click itself is still forwarded to Versucht.
                    builder.AddEventPreventDefaultAttribute(30, "onclick", true);
                    builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Versucht(eintragId)));
                    builder.CloseElement();
                    builder.AddMarkupContent(32, " ");
                    builder.OpenElement(33, "span");
                    builder.AddAttribute(34, "class", "epos-feld-text");
                    builder.AddContent(35, Eintraege[i].text);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    // Only unlocked entries go through Schalter, so Aktiv affects only them;
                    // locked entries stay inert regardless of Aktiv.
                    builder.OpenComponent<Standards.Schalter>(36);
                    builder.AddComponentParameter(37, "Bezeichnung", Eintraege[i].text);
                    builder.AddComponentParameter(38, "Wert", Gewaehlt.Contains(eintragId));
                    builder.AddComponentParameter(39, "Aktiv", Aktiv);
                    builder.AddComponentParameter(40, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Umschalten(eintragId, w)));
                    builder.CloseComponent();
                }

                // The per-entry fragment follows both locked and unlocked entries, inside the
                // group, and is called with the entry's id.
                if (Nachsatz != null)
                {
                    builder.AddContent(41, Nachsatz(eintragId));
                }
                // Exactly one separator is drawn, after entry number AbsatzNach, and only if more
                // entries follow. Example: AbsatzNach 2 with five entries puts it after the second
                // entry (i = 1), while with two entries i = 1 is the last index and nothing is
                // drawn.
                if (AbsatzNach > 0 && i == AbsatzNach - 1 && i < Eintraege.Count - 1)
                {
                    builder.AddMarkupContent(42, "<hr class=\"epos-mehrfachauswahl-absatz\">");
                }
            }
            builder.CloseElement();

            // The empty message is placed after the empty list element, inside the outer div.
            if (Eintraege.Count == 0)
            {
                builder.OpenComponent<Herleitungszeile>(43);
                builder.AddComponentParameter(44, "Text", LeerText);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        /// <summary>Meldet die neue Auswahl.</summary>
        [Parameter] public EventCallback<IReadOnlyList<int>> GewaehltChanged { get; set; }

        /// <summary>Nach wie vielen Einträgen ein Absatz steht, 0 keiner.</summary>
        [Parameter] public int AbsatzNach { get; set; } = 0;

        /// <summary>Eine Zeile je Eintrag, gerufen mit seiner Id, unter dem Haken.</summary>
        [Parameter] public RenderFragment<int>? Nachsatz { get; set; }

        /// <summary>Die Wahlen nebeneinander.</summary>
        [Parameter] public bool Waagerecht { get; set; }

        /// <summary>Die Begründung, aus der ein Eintrag gesperrt ist, leer ohne Sperre. Null ohne
        /// Sperren.</summary>
        [Parameter] public Func<int, string>? Sperrgrund { get; set; }

        /// <summary>
        /// A missing delegate, a null result or an exception thrown by Sperrgrund all yield "",
        /// which everywhere in this component means unlocked.
        /// </summary>
        private string Sperre(int id)
        {
            if (Sperrgrund == null) return "";
            try { return Sperrgrund(id) ?? ""; } catch { return ""; }
        }

        /// <summary>Ein Klick auf einen gesperrten Eintrag.</summary>
        [Parameter] public EventCallback<int> GesperrtVersucht { get; set; }

        /// <summary>
        /// Without a handler, clicks on locked entries are silently ignored.
        /// </summary>
        private Task Versucht(int id) =>
            GesperrtVersucht.HasDelegate ? GesperrtVersucht.InvokeAsync(id) : Task.CompletedTask;

        /// <summary>
        /// Works on a copy of Gewaehlt. Turning an entry on adds its id only if it is absent;
        /// turning it off removes the first occurrence. Example: Gewaehlt [4, 7] with id 9 on gives
        /// [4, 7, 9], and with id 4 off gives [7].
        /// </summary>
        private Task Umschalten(int id, bool an)
        {
            var liste = new List<int>(Gewaehlt);
            if (an)
            {
                if (!liste.Contains(id)) liste.Add(id);
            }
            else
                liste.Remove(id);
            return GewaehltChanged.InvokeAsync(liste);
        }

        /// <summary>
        /// The result follows the order of Eintraege, and selected ids that are not among Eintraege
        /// are dropped. A locked entry is included only if it was already selected.
        /// </summary>
        private Task AlleWaehlen()
        {
            var liste = new List<int>();
            foreach (var e in Eintraege)
                //Gesperrte bleiben außen vor, ein schon gesetzter gesperrter Eintrag bleibt gewählt
                if (Sperre(e.id).Length == 0 || Gewaehlt.Contains(e.id)) liste.Add(e.id);
            return GewaehltChanged.InvokeAsync(liste);
        }

        /// <summary>
        /// Everything is cleared except locked entries that were already selected, so a locked
        /// selection survives "none"; ids not among Eintraege are dropped here as well.
        /// </summary>
        private Task KeineWaehlen()
        {
            var liste = new List<int>();
            foreach (var e in Eintraege)
                if (Sperre(e.id).Length > 0 && Gewaehlt.Contains(e.id)) liste.Add(e.id);
            return GewaehltChanged.InvokeAsync(liste);
        }

        /// <summary>Die Frage als Überschrift, leer ohne.</summary>
        [Parameter] public string Bezeichnung { get; set; } = "";

        /// <summary>Die wählbaren Einträge.</summary>
        [Parameter] public IReadOnlyList<(int id, string text)> Eintraege { get; set; } = Array.Empty<(int, string)>();

        /// <summary>Die gewählten Ids.</summary>
        [Parameter] public IReadOnlyList<int> Gewaehlt { get; set; } = Array.Empty<int>();

        /// <summary>Ob die Schalter bedienbar sind.</summary>
        [Parameter] public bool Aktiv { get; set; } = true;

        /// <summary>Mit Alle / Keine darüber.</summary>
        [Parameter] public bool MitSammelknoepfen { get; set; } = true;

        /// <summary>Die Aufschrift des Allknopfes.</summary>
        [Parameter] public string AlleText { get; set; } = "Alle";

        /// <summary>Die Aufschrift des Keineknopfes.</summary>
        [Parameter] public string KeineText { get; set; } = "Keine";

        /// <summary>Gezeigt, wenn gar nichts zur Auswahl steht.</summary>
        [Parameter] public string LeerText { get; set; } = "Keine Einträge zur Auswahl.";
    }
}
