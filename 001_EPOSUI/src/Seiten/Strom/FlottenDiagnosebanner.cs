/*
 * Shows a result banner about the storage fleet only when the diagnosis reports an idle fleet or
 * when the run produced hints; otherwise it renders nothing. The idle case turns the section into
 * a warning with role alert, heading ArbeitslosText and a paragraph of reasons. Hints alone give a
 * status section headed HinweiseText. The idle heading and each hint line can offer an explain
 * button that passes the message to the AI assistant through Erklaeren. Below these sit remedy
 * buttons, each shown only when the parent bound its callback, and all disabled together by
 * Gesperrt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Strom
{
    // =====================================================================
    // Flottendiagnose im Ergebnis
    //
    // Warnt, wenn die Flotte im ganzen Zeitraum weder geladen noch entladen
    // hat, und listet die Hinweise des Laufs. Daneben stehen Abhilfeknöpfe:
    // Peak-Ziel bestimmen, Netzladung erlauben (nur solange sie noch nicht
    // erlaubt ist), zur Betriebsführung springen und — wenn die Prognose
    // fehlt — den Informationsstand auf Idealwissen setzen.
    // =====================================================================
    public class FlottenDiagnosebanner : ComponentBase
    {
        /// <summary>
        /// May be null; Arbeitslos is then false and Gruende empty.
        /// </summary>
        [Parameter] public SpeicherEngine.FlottenDiagnose Diagnose { get; set; }
        /// <summary>
        /// Null entries in this list are skipped when rendering and when checking for a missing
        /// forecast.
        /// </summary>
        [Parameter] public IReadOnlyList<FlottenHinweis> Hinweise { get; set; } = Array.Empty<FlottenHinweis>();
        /// <summary>
        /// Hides the button for allowing grid charging once it is already allowed.
        /// </summary>
        [Parameter] public bool NetzladungSchonErlaubt { get; set; }
        /// <summary>
        /// Disables every remedy button at once while keeping them visible.
        /// </summary>
        [Parameter] public bool Gesperrt { get; set; }

        [Parameter] public EventCallback PeakZielBestimmen { get; set; }
        [Parameter] public EventCallback NetzladungErlauben { get; set; }
        [Parameter] public EventCallback ZurBetriebsfuehrung { get; set; }
        [Parameter] public EventCallback IdealwissenSetzen { get; set; }

        [Parameter] public string PeakZielText { get; set; } = "Peak-Ziel bestimmen…";
        [Parameter] public string NetzladungText { get; set; } = "Netzladung erlauben";
        [Parameter] public string BetriebsfuehrungText { get; set; } = "Zu Schritt 3 Betriebsführung";
        /// <summary>
        /// Resource lookup with the German text as fallback. It must be static, because a property
        /// initializer cannot call instance members.
        /// </summary>
        [Parameter] public string IdealwissenText { get; set; } = Ressource("FLOTTE_ABHILFE_IDEALWISSEN", "Informationsstand auf Idealwissen setzen");
        [Parameter] public string ArbeitslosText { get; set; } = "Die Flotte hat im gesamten Zeitraum weder geladen noch entladen.";
        [Parameter] public string HinweiseText { get; set; } = "Hinweise zu diesem Lauf";
        [Parameter] public string ErklaerenText { get; set; } = Ressource("KI_BANNER_ERKLAEREN", "erklären lassen");
        [Parameter] public string Hilfeschluessel { get; set; } = "";
        [Parameter] public string Dialogname { get; set; } = "";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // With neither an idle fleet nor a hint, nothing is rendered, so no empty section
            // appears on the page.
            if (!Sichtbar) return;

            __builder.OpenElement(0, "section");
            __builder.AddAttribute(1, "class", "epos-flotte-diagnose " + (Arbeitslos ? "epos-flotte-diagnose--warnung" : "epos-flotte-diagnose--hinweis"));
            // Role alert makes screen readers announce the idle warning at once; hints alone use
            // the less intrusive status role.
            __builder.AddAttribute(2, "role", Arbeitslos ? "alert" : "status");
            // Points to the heading below through its fixed id, so the heading text names the
            // section.
            __builder.AddAttribute(3, "aria-labelledby", "flotte-diagnose-titel");

            __builder.OpenElement(4, "h3");
            __builder.AddAttribute(5, "id", "flotte-diagnose-titel");
            __builder.AddAttribute(6, "class", "epos-flotte-diagnose-titel");
            __builder.AddContent(7, Kopfzeile);
            if (Arbeitslos && ErklaerenMoeglich)
            {
                __builder.OpenElement(8, "button");
                __builder.AddAttribute(9, "type", "button");
                __builder.AddAttribute(10, "class", "epos-warnbanner-erklaeren");
                // The idle message uses a fixed key rather than one mapped through
                // KiMeldungskennung.Fuer, and it sends ArbeitslosText as the message text.
                __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Erklaeren("FLOTTE_ARBEITSLOS", ArbeitslosText)));
                __builder.AddContent(12, ErklaerenText);
                __builder.CloseElement();
            }
            __builder.CloseElement();

            // Reasons accompany only the idle warning; an empty reasons string leaves the
            // paragraph out.
            if (Arbeitslos && Gruende.Length > 0)
            {
                __builder.OpenElement(13, "p");
                __builder.AddAttribute(14, "class", "epos-flotte-diagnose-gruende");
                __builder.AddContent(15, Gruende);
                __builder.CloseElement();
            }

            if (Hinweise.Count > 0)
            {
                __builder.OpenElement(16, "ul");
                __builder.AddAttribute(17, "class", "epos-flotte-diagnose-liste");
                foreach (var hinweis in Hinweise)
                {
                    if (hinweis is null) continue;
                    __builder.OpenElement(18, "li");
                    // Only warning-level hints get a class; for all others the null value drops
                    // the attribute.
                    __builder.AddAttribute(19, "class", hinweis.Stufe == FlottenHinweisStufe.Warnung ? "epos-flotte-diagnose-zeile--warnung" : null);
                    __builder.AddContent(20, hinweis.Text);
                    // The explain button appears only for hints whose key maps to a non-empty
                    // message key.
                    if (ErklaerenMoeglich && Kennung(hinweis).Length > 0)
                    {
                        __builder.OpenElement(21, "button");
                        __builder.AddAttribute(22, "type", "button");
                        __builder.AddAttribute(23, "class", "epos-warnbanner-erklaeren");
                        __builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Erklaeren(Kennung(hinweis), hinweis.Text)));
                        __builder.AddContent(25, ErklaerenText);
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }

            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "epos-flotte-diagnose-aktionen");
            // HasDelegate is false when the parent bound no handler, so an unused remedy shows no
            // button at all.
            if (PeakZielBestimmen.HasDelegate)
            {
                __builder.OpenElement(28, "button");
                __builder.AddAttribute(29, "type", "button");
                __builder.AddAttribute(30, "class", "epos-knopf");
                __builder.AddAttribute(31, "disabled", Gesperrt);
                // Wraps the parent's callback, so the click is forwarded to it.
                __builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PeakZielBestimmen));
                __builder.AddContent(33, PeakZielText);
                __builder.CloseElement();
            }
            // Allowing grid charging is offered only while it is not yet allowed.
            if (NetzladungErlauben.HasDelegate && !NetzladungSchonErlaubt)
            {
                __builder.OpenElement(34, "button");
                __builder.AddAttribute(35, "type", "button");
                __builder.AddAttribute(36, "class", "epos-knopf");
                __builder.AddAttribute(37, "disabled", Gesperrt);
                __builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NetzladungErlauben));
                __builder.AddContent(39, NetzladungText);
                __builder.CloseElement();
            }
            if (ZurBetriebsfuehrung.HasDelegate)
            {
                __builder.OpenElement(40, "button");
                __builder.AddAttribute(41, "type", "button");
                __builder.AddAttribute(42, "class", "epos-knopf");
                __builder.AddAttribute(43, "disabled", Gesperrt);
                __builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZurBetriebsfuehrung));
                __builder.AddContent(45, BetriebsfuehrungText);
                __builder.CloseElement();
            }
            // Setting ideal knowledge is offered only when some hint carries the PrognoseFehlt
            // key; see PrognoseFehlt.
            if (IdealwissenSetzen.HasDelegate && PrognoseFehlt)
            {
                __builder.OpenElement(46, "button");
                __builder.AddAttribute(47, "type", "button");
                __builder.AddAttribute(48, "class", "epos-knopf");
                __builder.AddAttribute(49, "disabled", Gesperrt);
                __builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, IdealwissenSetzen));
                __builder.AddContent(51, IdealwissenText);
                __builder.CloseElement();
            }
            __builder.CloseElement();

            __builder.CloseElement();
        }

        /// <summary>
        /// Availability of the AI assistant is read on every access, so explain buttons appear or
        /// vanish on the next render.
        /// </summary>
        public bool ErklaerenMoeglich => EPOS.UI.Dienste.KiAssistentWeg.Moeglich;

        /// <summary>
        /// A null hint gives an empty key; otherwise the hint's key is mapped by
        /// KiMeldungskennung.Fuer. An empty result suppresses the explain button.
        /// </summary>
        private static string Kennung(FlottenHinweis hinweis)
            => hinweis is null ? "" : KiMeldungskennung.Fuer(hinweis.Kennung);

        private void Erklaeren(string kennung, string meldungstext)
        {
            // A blank key ends the call, so no request without a message key reaches the
            // assistant.
            if (string.IsNullOrWhiteSpace(kennung)) return;
            // Sends the key, a question built from the key and the message text, plus this
            // banner's help key and dialog name, both of which default to empty.
            EPOS.UI.Dienste.KiAssistentWeg.AusMeldung(
                kennung,
                KiMeldungskennung.Frage(kennung, meldungstext),
                Hilfeschluessel,
                Dialogname);
        }

        private static string Ressource(string schluessel, string rueckfall)
        {
            try
            {
                // A missing entry yields null and so the fallback. Any exception from the lookup
                // also returns the fallback, so creating the banner does not fail on it.
                return MyResource.Resource.ResourceManager.GetString(schluessel) ?? rueckfall;
            }
            catch (Exception)
            {
                return rueckfall;
            }
        }

        public bool Arbeitslos => Diagnose?.Arbeitslos ?? false;
        /// <summary>
        /// Drives the early return in BuildRenderTree. The banner shows for an idle fleet or a
        /// non-empty hint list, even when every entry in that list is null.
        /// </summary>
        public bool Sichtbar => Arbeitslos || Hinweise.Count > 0;

        /// <summary>
        /// True if at least one non-null hint has the PrognoseFehlt key; this enables the
        /// ideal-knowledge button.
        /// </summary>
        public bool PrognoseFehlt => Hinweise.Any(x => x != null && x.Kennung == FlottenHinweisKennung.PrognoseFehlt);

        private string Kopfzeile => Arbeitslos ? ArbeitslosText : HinweiseText;
        /// <summary>
        /// The reasons text is built from the diagnosis for the current UI culture, and is empty
        /// without a diagnosis.
        /// </summary>
        private string Gruende => Diagnose is null ? ""
            : FlottenPlausibilitaet.Gruende(Diagnose, CultureInfo.CurrentCulture);
    }
}
