/*
 * Renders a numbered step bar as a nav containing an ordered list. The list holds the Vorne steps,
 * then optionally one calculate button, then the Hinten steps, all counted by one running number.
 * Each step is a button whose click goes through Waehlen, which raises Gewaehlt or Verweigert
 * depending on whether the entry is usable. The calculate button goes through RechnenGeklickt to
 * Rechnen. Checkmarks, the active marker and the state classes are derived on every render from
 * Aktiv and the entry flags, so the component keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Strom
{
    // =====================================================================
    // Ablaufleiste
    //
    // Die Schritte vorne, dazwischen wahlweise die Rechnen-Aktion, dann die
    // Schritte hinten — fortlaufend nummeriert. Schritte vor dem aktiven
    // gelten als erledigt und tragen einen Haken; ein gesperrter Schritt
    // meldet sich bei Wahl über Verweigert statt über Gewaehlt.
    // =====================================================================
    public class Ablaufleiste : ComponentBase
    {
        /// <summary>
        /// Shown in place of the step number on completed steps; see Stufenzeichen.
        /// </summary>
        private const string HAKEN = "✓";

        /// <summary>
        /// Entries before the calculate action; together with Hinten, their order fixes the
        /// numbering, and both lists default to empty.
        /// </summary>
        [Parameter] public IReadOnlyList<EPOS.UI.Seiten.Strom.Ablaufeintrag> Vorne { get; set; } = Array.Empty<EPOS.UI.Seiten.Strom.Ablaufeintrag>();
        [Parameter] public IReadOnlyList<EPOS.UI.Seiten.Strom.Ablaufeintrag> Hinten { get; set; } = Array.Empty<EPOS.UI.Seiten.Strom.Ablaufeintrag>();
        /// <summary>
        /// Key of the current step, compared ordinally and case-sensitively with each entry's
        /// Schluessel. A key that matches no entry leaves every step numbered and none marked
        /// active.
        /// </summary>
        [Parameter] public string Aktiv { get; set; } = "";
        [Parameter] public string RechnenText { get; set; } = "Berechnen";
        /// <summary>
        /// False disables the calculate button and also makes RechnenGeklickt ignore clicks;
        /// RechnenGrund then becomes the button's tooltip.
        /// </summary>
        [Parameter] public bool RechnenFrei { get; set; } = true;
        [Parameter] public string RechnenGrund { get; set; } = "";
        /// <summary>
        /// When false, the calculate item is left out and takes no number, so the Hinten steps move
        /// up by one.
        /// </summary>
        [Parameter] public bool MitAktion { get; set; } = true;
        [Parameter] public string Bezeichnung { get; set; } = "Ablauf";
        [Parameter] public string VeraltetText { get; set; } = "veraltet";
        [Parameter] public EventCallback<string> Gewaehlt { get; set; }
        [Parameter] public EventCallback<string> Verweigert { get; set; }
        [Parameter] public EventCallback Rechnen { get; set; }

        [Parameter] public bool Kompakt { get; set; }

        [Parameter] public bool Buendig { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "nav");
            __builder.AddAttribute(1, "class", Leistenklasse);
            __builder.AddAttribute(2, "aria-label", Bezeichnung);
            __builder.OpenElement(3, "ol");
            __builder.AddAttribute(4, "class", "epos-ablaufleiste-schritte");

            // One counter is shared by Vorne, the action and Hinten, and AktivStelle must count in
            // the same order or the checkmarks land on the wrong steps. Example: two Vorne steps,
            // the action and one Hinten step are numbered 1, 2, 3, 4.
            var nummer = 0;
            foreach (var eintrag in Vorne)
            {
                nummer++;
                __builder.AddContent(5, Schritt(eintrag, nummer));
            }

            if (MitAktion)
            {
                nummer++;
                __builder.OpenElement(6, "li");
                __builder.AddAttribute(7, "class", "epos-ablaufleiste-aktion");
                __builder.OpenElement(8, "button");
                __builder.AddAttribute(9, "type", "button");
                __builder.AddAttribute(10, "class", "epos-knopf epos-knopf--primaer epos-ablaufleiste-rechnen");
                // Blazor omits a boolean attribute whose value is false, so the button carries
                // disabled only while RechnenFrei is false.
                __builder.AddAttribute(11, "disabled", !RechnenFrei);
                // Leer turns a blank reason into null, which leaves the title attribute out
                // instead of showing an empty tooltip.
                __builder.AddAttribute(12, "title", Leer(RechnenGrund));
                __builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RechnenGeklickt));
                __builder.OpenElement(14, "span");
                __builder.AddAttribute(15, "class", "epos-ablaufleiste-stufe");
                __builder.AddAttribute(16, "aria-hidden", "true");
                __builder.AddContent(17, nummer);
                __builder.CloseElement();
                __builder.AddMarkupContent(18, "\r\n                    ");
                __builder.OpenElement(19, "span");
                __builder.AddAttribute(20, "class", "epos-ablaufleiste-titel");
                __builder.AddContent(21, RechnenText);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            foreach (var eintrag in Hinten)
            {
                nummer++;
                __builder.AddContent(22, Schritt(eintrag, nummer));
            }

            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Base class plus optional modifiers. With both Kompakt and Buendig set, the result is
        /// "epos-ablaufleiste epos-ablaufleiste--kompakt epos-ablaufleiste--buendig".
        /// </summary>
        private string Leistenklasse
        {
            get
            {
                string erg = "epos-ablaufleiste";
                if (Kompakt) erg += " epos-ablaufleiste--kompakt";
                if (Buendig) erg += " epos-ablaufleiste--buendig";
                return erg;
            }
        }

        private Task RechnenGeklickt()
        {
            // Second check besides the disabled attribute: a click handled while RechnenFrei is
            // false never reaches Rechnen.
            if (!RechnenFrei) return Task.CompletedTask;
            return Rechnen.InvokeAsync();
        }

        private Task Waehlen(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag)
        {
            // Locked steps stay clickable (see aria-disabled in Schritt), so their click is
            // reported through Verweigert with the entry's key rather than dropped.
            if (!eintrag.Bedienbar) return Verweigert.InvokeAsync(eintrag.Schluessel);
            return Gewaehlt.InvokeAsync(eintrag.Schluessel);
        }

        /// <summary>
        /// Builds one step as a render fragment. The lambda captures this iteration's entry and
        /// number, so each button's click handler selects its own entry.
        /// </summary>
        private RenderFragment Schritt(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag, int nummer) => __builder2 =>
        {
            __builder2.OpenElement(23, "li");
            __builder2.AddAttribute(24, "class", "epos-ablaufleiste-schritt");
            __builder2.OpenElement(25, "button");
            __builder2.AddAttribute(26, "type", "button");
            __builder2.AddAttribute(27, "class", Klasse(eintrag));
            // A null value drops the attribute, so only steps whose key equals Aktiv carry
            // aria-current="step".
            __builder2.AddAttribute(28, "aria-current", IstAktiv(eintrag) ? "step" : null);
            // aria-disabled marks the step as unavailable for assistive technology while the
            // button still receives clicks, which Waehlen needs in order to raise Verweigert.
            __builder2.AddAttribute(29, "aria-disabled", eintrag.Bedienbar ? null : "true");
            // The lock reason appears as a tooltip only on locked steps; on usable steps the title
            // is omitted.
            __builder2.AddAttribute(30, "title", eintrag.Bedienbar ? null : Leer(eintrag.Sperrgrund));
            __builder2.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(eintrag)));
            __builder2.OpenElement(32, "span");
            __builder2.AddAttribute(33, "class", Stufenklasse(eintrag, nummer));
            __builder2.AddAttribute(34, "aria-hidden", "true");
            __builder2.AddContent(35, Stufenzeichen(eintrag, nummer));
            __builder2.CloseElement();
            __builder2.AddMarkupContent(36, "\r\n            ");
            __builder2.OpenElement(37, "span");
            __builder2.AddAttribute(38, "class", "epos-ablaufleiste-titel");
            __builder2.AddContent(39, eintrag.Titel);
            __builder2.CloseElement();
            // A stale entry gets an extra label with VeraltetText next to its title, in addition
            // to the --veraltet class set by Klasse.
            if (eintrag.Veraltet)
            {
                __builder2.OpenElement(40, "span");
                __builder2.AddAttribute(41, "class", "epos-ablaufleiste-veraltet");
                __builder2.AddContent(42, VeraltetText);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        private bool IstAktiv(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag) => string.Equals(eintrag.Schluessel, Aktiv, StringComparison.Ordinal);

        /// <summary>
        /// One-based position of the first entry whose key equals Aktiv, counted exactly like
        /// BuildRenderTree, including the calculate slot when MitAktion is set; -1 if nothing
        /// matches. Example: with Vorne A, B, the action and Hinten C, Aktiv "C" yields 4.
        /// </summary>
        private int AktivStelle
        {
            get
            {
                var stelle = 0;
                foreach (var eintrag in Vorne)
                {
                    stelle++;
                    if (IstAktiv(eintrag)) return stelle;
                }
                if (MitAktion) stelle++;
                foreach (var eintrag in Hinten)
                {
                    stelle++;
                    if (IstAktiv(eintrag)) return stelle;
                }
                return -1;
            }
        }

        /// Eine bedienbare Stufe gilt als erledigt, wenn sie vor der Stufe
        /// steht, an der die Sicht gerade ist.
        private bool Erledigt(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag, int nummer)
        {
            // A locked step never shows a checkmark, even when it lies before the active one.
            if (!eintrag.Bedienbar) return false;
            var aktiv = AktivStelle;
            // Requires a found active position and a lower number. Example: with the active step
            // at 4, usable steps numbered 1 and 2 are ticked; when Aktiv matches nothing, the -1
            // ticks none.
            return aktiv > 0 && nummer < aktiv && !IstAktiv(eintrag);
        }

        /// <summary>
        /// Numbers are formatted with the invariant culture, so the digits do not depend on the
        /// user's locale.
        /// </summary>
        private string Stufenzeichen(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag, int nummer)
            => Erledigt(eintrag, nummer) ? HAKEN : nummer.ToString(CultureInfo.InvariantCulture);

        private string Stufenklasse(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag, int nummer)
        {
            var erg = "epos-ablaufleiste-stufe";
            if (Erledigt(eintrag, nummer)) erg += " epos-ablaufleiste-stufe--erledigt";
            // Lock and completion are separate classes, but a step never gets both, because
            // Erledigt returns false for locked entries.
            if (!eintrag.Bedienbar) erg += " epos-ablaufleiste-stufe--gesperrt";
            return erg;
        }

        private string Klasse(EPOS.UI.Seiten.Strom.Ablaufeintrag eintrag)
        {
            string erg = "epos-ablaufleiste-knopf";
            if (IstAktiv(eintrag)) erg += " epos-ablaufleiste-knopf--aktiv";
            if (eintrag.Veraltet) erg += " epos-ablaufleiste-knopf--veraltet";
            return erg;
        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to null, so any attribute that receives it is
        /// left out.
        /// </summary>
        private static string Leer(string text) => string.IsNullOrWhiteSpace(text) ? null : text;
    }
}
