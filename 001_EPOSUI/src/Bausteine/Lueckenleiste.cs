/*
 * Renders a status bar that sums up the remaining gaps, with one line per entry and optional
 * buttons that hand clicks back to the parent through event callbacks. The component keeps no
 * state of its own: each render derives Lueckenzahl from Eintraege, and that sum decides between
 * the completion text and the "what is missing" header, and whether the navigation controls
 * appear. Entries with a count of zero are skipped in both the open and the completed list.
 * AktionGewaehlt receives the clicked entry, AlleFehlenden and NaechsteLuecke receive nothing, and
 * the checkbox reports its new value through NurFehlendeChanged, so the parent has to feed
 * NurFehlende back in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    public class Lueckenleiste : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-lueckenleiste");
            // The attribute is written with the invariant culture so it stays a plain digit string
            // under any locale, while the visible counts further down use the current culture.
            builder.AddAttribute(2, "data-luecken", Lueckenzahl.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(3, "role", "status");

            // Lueckenzahl only sums entries whose IstLuecke is set, so the completion text can
            // appear while non-gap entries with a positive count are still listed below it, e.g.
            // one non-gap entry with Anzahl 3 gives Lueckenzahl 0 and still renders a "3" line.
            if (Lueckenzahl == 0)
            {
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", "epos-lueckenleiste-vollstaendig");
                builder.AddAttribute(6, "data-art", "vollstaendig");
                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "class", "epos-lueckenleiste-marke");
                builder.AddAttribute(9, "data-art", "vollstaendig");
                builder.AddAttribute(10, "aria-hidden", "true");
                builder.CloseElement();
                builder.AddContent(11, Vollstaendigtext);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "epos-lueckenleiste-kopf");
                builder.AddContent(14, Resource.LUECKE_WAS_FEHLT);
                builder.CloseElement();
            }

            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "epos-lueckenleiste-eintraege");
            // Zero-count entries are dropped before rendering; because they add nothing to
            // Lueckenzahl, the header choice and the listed lines stay consistent.
            foreach (Luecke eintrag in Eintraege.Where(e => e.Anzahl > 0))
            {
                builder.OpenElement(17, "span");
                builder.AddAttribute(18, "class", "epos-lueckenleiste-eintrag");
                builder.AddAttribute(19, "data-art", eintrag.Art);
                builder.AddAttribute(20, "data-anker", eintrag.Anker);
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "epos-lueckenleiste-marke");
                builder.AddAttribute(23, "data-art", eintrag.Art);
                builder.AddAttribute(24, "aria-hidden", "true");
                builder.CloseElement();

                //Bei einem fehlenden „ohne Bauteil"-Eintrag tritt, falls gesetzt, die eigene
                //Lückenzahl an die Stelle der Anzahl
                bool mitOhneBauteil = Gruppen > 0 && eintrag.Sorte == "ohne_bauteil" && eintrag.Art == "fehlt";
                // Example: Gruppen 2, OhneBauteilZahl 5 and Anzahl 3 show "5" followed by the
                // group text; with OhneBauteilZahl null the entry shows "3". The override cannot
                // bring back an entry whose Anzahl is 0, because the filter above has already
                // removed it.
                int zahl = mitOhneBauteil
                    ? (OhneBauteilZahl ?? eintrag.Anzahl)
                    : eintrag.Anzahl;
                builder.OpenElement(25, "span");
                builder.AddAttribute(26, "class", "epos-lueckenleiste-zahl");
                builder.AddContent(27, zahl.ToString(CultureInfo.CurrentCulture));
                builder.CloseElement();
                builder.AddMarkupContent(28, " ");
                builder.OpenElement(29, "span");
                builder.AddAttribute(30, "class", "epos-lueckenleiste-text");
                builder.AddContent(31, eintrag.Text);
                builder.CloseElement();

                if (mitOhneBauteil)
                {
                    builder.OpenElement(32, "span");
                    builder.AddAttribute(33, "class", "epos-lueckenleiste-text");
                    builder.AddAttribute(34, "data-test", "lueckenleiste-gruppen");
                    builder.AddMarkupContent(35, "&middot; ");
                    // The resource string is used as a composite format with Gruppen as its only
                    // argument, formatted for the user's current culture.
                    builder.AddContent(36, string.Format(CultureInfo.CurrentCulture, Resource.LUECKE_GRUPPEN_ZAHL, Gruppen));
                    builder.CloseElement();
                }

                // For the "ohne Bauteil" entry the "all" button takes precedence over the entry's
                // own action; without an AlleFehlenden handler, that entry falls through to the
                // ordinary action handling below.
                if (mitOhneBauteil && AlleFehlenden.HasDelegate)
                {
                    //„Summe" des Gehäuses: alle leeren Verbindungen der Phase nachzeichnen
                    builder.AddMarkupContent(37, "<span class=\"epos-lueckenleiste-strich\" aria-hidden=\"true\">–</span> ");
                    builder.OpenElement(38, "button");
                    builder.AddAttribute(39, "type", "button");
                    builder.AddAttribute(40, "class", "epos-lueckenleiste-aktion");
                    builder.AddAttribute(41, "data-sorte", eintrag.Sorte);
                    builder.AddAttribute(42, "data-test", "lueckenleiste-alle");
                    builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlleFehlenden.InvokeAsync()));
                    builder.AddContent(44, Resource.GEBG_LUECKEN_ALLE);
                    builder.CloseElement();
                }
                else if (eintrag.Aktion.Length > 0 && AktionGewaehlt.HasDelegate)
                {
                    builder.AddMarkupContent(45, "<span class=\"epos-lueckenleiste-strich\" aria-hidden=\"true\">–</span> ");
                    builder.OpenElement(46, "button");
                    builder.AddAttribute(47, "type", "button");
                    builder.AddAttribute(48, "class", "epos-lueckenleiste-aktion");
                    builder.AddAttribute(49, "data-sorte", eintrag.Sorte);
                    builder.AddAttribute(50, "title", Resource.LUECKE_WEITER_HINWEIS);
                    builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AktionGewaehlt.InvokeAsync(eintrag)));
                    builder.AddContent(52, eintrag.Aktion);
                    builder.CloseElement();
                }
                else if (eintrag.Aktion.Length > 0)
                {
                    builder.OpenElement(53, "span");
                    builder.AddAttribute(54, "class", "epos-lueckenleiste-aktion");
                    builder.AddContent(55, eintrag.Aktion);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            // Completed kinds are placed inside the same entries span, after the open ones. They
            // always carry the "vollstaendig" marker and a check mark, have no buttons, and do not
            // count towards Lueckenzahl.
            foreach (Luecke erledigt in Erledigte.Where(e => e.Anzahl > 0))
            {
                builder.OpenElement(56, "span");
                builder.AddAttribute(57, "class", "epos-lueckenleiste-eintrag epos-lueckenleiste-erledigt");
                builder.AddAttribute(58, "data-art", "erledigt");
                builder.AddAttribute(59, "data-sorte", erledigt.Sorte);
                builder.OpenElement(60, "span");
                builder.AddAttribute(61, "class", "epos-lueckenleiste-marke");
                builder.AddAttribute(62, "data-art", "vollstaendig");
                builder.AddAttribute(63, "aria-hidden", "true");
                builder.CloseElement();
                builder.AddMarkupContent(64, " ");
                builder.OpenElement(65, "span");
                builder.AddAttribute(66, "class", "epos-lueckenleiste-text");
                builder.AddMarkupContent(67, "&check; ");
                builder.AddContent(68, erledigt.Anzahl.ToString(CultureInfo.CurrentCulture));
                builder.AddContent(69, " ");
                builder.AddContent(70, erledigt.Text);
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the entries span opened before the two loops.
            builder.CloseElement();

            // The controls exist only while gaps remain; the "next" button additionally requires
            // OhneNaechste to be false.
            if (Lueckenzahl > 0)
            {
                builder.OpenElement(71, "span");
                builder.AddAttribute(72, "class", "epos-lueckenleiste-steuerung");
                if (!OhneNaechste)
                {
                    builder.OpenElement(73, "button");
                    builder.AddAttribute(74, "type", "button");
                    builder.AddAttribute(75, "class", "epos-knopf epos-lueckenleiste-naechste");
                    builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NaechsteLuecke.InvokeAsync()));
                    builder.AddContent(77, Resource.LUECKE_NAECHSTE);
                    builder.CloseElement();
                }
                builder.OpenElement(78, "label");
                builder.AddAttribute(79, "class", "epos-lueckenleiste-nurfehlende");
                builder.OpenElement(80, "input");
                builder.AddAttribute(81, "type", "checkbox");
                // The checkbox is controlled: its checked state comes only from NurFehlende, and a
                // change is merely reported, so it stays in step only if the parent passes the new
                // value back.
                builder.AddAttribute(82, "checked", NurFehlende);
                builder.AddAttribute(83, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiNurFehlende));
                builder.CloseElement();
                builder.AddMarkupContent(84, " ");
                builder.AddContent(85, Resource.LUECKE_NUR_FEHLENDE);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>Der Fortschritt: eine Zeile je Sorte.</summary>
        [Parameter] public IReadOnlyList<Luecke> Eintraege { get; set; } = Array.Empty<Luecke>();

        /// <summary>Der Satz bei vollständigem Haus.</summary>
        [Parameter] public string Vollstaendigtext { get; set; } = "";

        /// <summary>Die erledigten Sorten: ihre Zahlzeilen stehen unter den offenen.</summary>
        [Parameter] public IReadOnlyList<Luecke> Erledigte { get; set; } = Array.Empty<Luecke>();

        /// <summary>„Weiter zur nächsten Lücke".</summary>
        [Parameter] public EventCallback NaechsteLuecke { get; set; }

        /// <summary>Ob die Liste auf die Fehlenden schrumpft.</summary>
        [Parameter] public bool NurFehlende { get; set; }

        /// <summary>Ohne den Knopf „weiter zur nächsten Lücke".</summary>
        [Parameter] public bool OhneNaechste { get; set; }

        /// <summary>Ein Klick auf den Aktionsknopf eines Eintrags, also „weiter zur Phase".</summary>
        [Parameter] public EventCallback<Luecke> AktionGewaehlt { get; set; }

        /// <summary>Die Gruppenzahl der Phase: hinter einem fehlenden „ohne Bauteil"-Eintrag steht
        /// sie neben dessen Anzahl.</summary>
        [Parameter] public int Gruppen { get; set; }

        /// <summary>Die Lückenzahl des „ohne Bauteil"-Eintrags. Fehlt sie, steht die
        /// Eintragszahl.</summary>
        [Parameter] public int? OhneBauteilZahl { get; set; }

        /// <summary>Die „Summe" eines offenen Gehäuses: alle seine leeren Verbindungen auf einmal
        /// nachzeichnen. Ohne sie fehlt der Knopf.</summary>
        [Parameter] public EventCallback AlleFehlenden { get; set; }

        /// <summary>Meldet den Wechsel von „Nur fehlende".</summary>
        [Parameter] public EventCallback<bool> NurFehlendeChanged { get; set; }

        /// <summary>Die Lückenzahl: die Summe der Anzahlen aller Einträge, die Lücken sind.</summary>
        public int Lueckenzahl =>
            Eintraege.Where(e => e.IstLuecke).Sum(e => e.Anzahl);

        /// <summary>
        /// Checkbox change events normally carry a bool; as a fallback, the text "true" in any
        /// letter case counts as on, and any other value, including null, counts as off.
        /// </summary>
        private Task BeiNurFehlende(ChangeEventArgs e)
        {
            bool an = e.Value is bool b ? b : string.Equals(e.Value?.ToString(), "true", StringComparison.OrdinalIgnoreCase);
            return NurFehlendeChanged.InvokeAsync(an);
        }
    }
}
