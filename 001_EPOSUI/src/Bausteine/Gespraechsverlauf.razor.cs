using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Die Gesprächsspur des Assistenten: die rollen­getönte Zeilenspur, die
    /// selbst­nachführende Gesprächsfläche, die Verweiszeilen (Adresse als
    /// tastbarer Knopf), die Laufzeile während der Suche und ein Fußbereich.
    ///
    /// Die Spur hat die Rolle <c>role="log"</c>; <c>aria-live="polite"</c> macht
    /// neue Zeilen ansagbar. Jeder Zeilentext steht im DOM, die Verweiszeilen
    /// sind echte Knöpfe, und der gesamte Verlauf lässt sich als Text
    /// übernehmen (<see cref="AllesKopieren"/>).
    /// </summary>
    public class Gespraechsverlauf : ComponentBase, IAsyncDisposable
    {
        [Parameter]
        public IReadOnlyList<Gespraechszeile> Zeilen { get; set; } = Array.Empty<Gespraechszeile>();

        [Parameter]
        public string Bezeichnung { get; set; } = "";

        /// <summary>Platzhalter im leeren Verlauf. Leer: kein Platzhalter.</summary>
        [Parameter]
        public string LeerText { get; set; } = "";

        /// <summary>Die knappe Laufzeile, solange die Suche läuft.</summary>
        [Parameter]
        public string BeschaeftigtText { get; set; } = "";

        /// <summary>Die Beschriftung des Knopfs unter dem Verlauf, der den
        /// gesamten Verlauf als Text übernimmt. Leer: kein Knopf.</summary>
        [Parameter]
        public string KopierenText { get; set; } = "";

        /// <summary>Der Inhalt am Fuß der Spur; ohne Angabe kein Fuß.</summary>
        [Parameter]
        public RenderFragment Fussbereich { get; set; }

        /// <summary>Die Suche läuft: statt des Platzhalters erscheint die
        /// Laufzeile am Ende der Spur.</summary>
        [Parameter]
        public bool Beschaeftigt { get; set; }

        /// <summary>Der Knopf einer Verweiszeile meldet deren Adresse.</summary>
        [Parameter]
        public EventCallback<string> AdresseGewaehlt { get; set; }

        /// <summary>Übernimmt den gesamten Verlauf als Text.</summary>
        [Parameter]
        public EventCallback<string> Kopieren { get; set; }

        /// <summary>Nachführen ausschalten (Tests ohne JS-Modul).</summary>
        [Parameter]
        public bool Nachfuehren { get; set; } = true;

        /// <summary>Zuletzt gezeichnete Zeilenzahl; nur Wachstum löst das
        /// Nachführen aus (ein Neu-Rendern ohne neue Zeilen bewegt nicht,
        /// wer sich hoch­gelesen hat).</summary>
        private int _gezeichnet = -1;

        /// <summary>Das Liste-Element (Maß und Verankerung für das Modul).</summary>
        private ElementReference _liste;

        [Inject]
        private IJSRuntime Js { get; set; }

        private IJSObjectReference _modul;

        /// <summary>
        /// Sequence numbers are fixed per call site, not per output; the renderer diffs by them, so
        /// a reordered or reused number would mismatch frames across renders.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "pellabex-verlauf");
            __builder.AddAttribute(2, "role", "log");
            __builder.AddAttribute(3, "aria-live", "polite");
            __builder.AddAttribute(4, "aria-relevant", "additions");
            __builder.AddAttribute(5, "aria-label", Bezeichnung);
            __builder.AddAttribute(6, "tabindex", "0");
            // The captured reference is what the JS module measures and scrolls; it is only valid
            // after the first render, which is why scrolling waits for OnAfterRenderAsync.
            __builder.AddElementReferenceCapture(7, __value => { _liste = __value; });
            // The placeholder appears only when the list is empty, no search runs and a text is
            // given; while busy the running line takes its place.
            if (Zeilen.Count == 0 && !Beschaeftigt && !string.IsNullOrEmpty(LeerText))
            {
                __builder.OpenElement(8, "p");
                __builder.AddAttribute(9, "class", "pellabex-verlauf-zeile pellabex-verlauf-zeile--leise pellabex-verlauf-leer");
                __builder.AddContent(10, LeerText);
                __builder.CloseElement();
            }
            foreach (Gespraechszeile z in Zeilen){
                __builder.OpenElement(11, "p");
                __builder.AddAttribute(12, "class", "pellabex-verlauf-zeile pellabex-verlauf-zeile--" + Klasse(z.Rolle));
                // Keying by Kennung lets the diff keep existing paragraphs when lines are
                // inserted; two lines with the same Kennung in one render make the renderer throw.
                __builder.SetKey(z.Kennung);
                if (!string.IsNullOrEmpty(z.Adresse))
                {
                    __builder.OpenElement(13, "button");
                    __builder.AddAttribute(14, "type", "button");
                    __builder.AddAttribute(15, "class", "pellabex-verlauf-verweis");
                    // The lambda closes over the loop variable z of this iteration, so each button
                    // reports its own line's address.
                    __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AdresseGewaehlt.InvokeAsync(z.Adresse)));
                    __builder.AddContent(17, z.Text);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddContent(18, z.Text);
                }
                __builder.CloseElement();
            }
            if (Beschaeftigt)
            {
                __builder.OpenElement(19, "p");
                __builder.AddAttribute(20, "class", "pellabex-verlauf-zeile pellabex-verlauf-zeile--leise pellabex-verlauf-laeuft");
                __builder.AddAttribute(21, "role", "status");
                __builder.AddMarkupContent(22, "<span class=\"pellabex-verlauf-punkte\" aria-hidden=\"true\"></span>");
                __builder.AddContent(23, BeschaeftigtText);
                __builder.CloseElement();
            }
            if (Fussbereich != null)
            {
                __builder.OpenElement(24, "div");
                __builder.AddAttribute(25, "class", "pellabex-verlauf-fuss");
                __builder.AddContent(26, Fussbereich);
                __builder.CloseElement();
            }
            // The copy button sits outside the log element, so it is not part of the announced
            // live region.
            __builder.CloseElement();
            if (!string.IsNullOrEmpty(KopierenText))
            {
                __builder.OpenElement(27, "button");
                __builder.AddAttribute(28, "type", "button");
                __builder.AddAttribute(29, "class", "pellabex-knopf pellabex-verlauf-kopieren");
                __builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AllesKopieren));
                __builder.AddContent(31, KopierenText);
                __builder.CloseElement();
            }
        }

        /// <summary>Die Rollen­tönung der Zeile: eine Klasse je Rolle.</summary>
        private static string Klasse(Gespraechsrolle rolle)
        {
            // Any role not listed, including values added to the enum later, falls to "leerzeile"
            // instead of failing.
            switch (rolle)
            {
                case Gespraechsrolle.Anwender:
                    return "anwender";
                case Gespraechsrolle.Assistent:
                    return "assistent";
                case Gespraechsrolle.AssistentKopf:
                    return "assistentkopf";
                case Gespraechsrolle.Ueberschrift:
                    return "ueberschrift";
                case Gespraechsrolle.Leise:
                    return "leise";
                case Gespraechsrolle.Datenzeile:
                    return "datenzeile";
                case Gespraechsrolle.Erfolg:
                    return "erfolg";
                case Gespraechsrolle.Warnung:
                    return "warnung";
                case Gespraechsrolle.Fehler:
                    return "fehler";
                case Gespraechsrolle.Bestaetigung:
                    return "bestaetigung";
                default:
                    return "leerzeile";
            }
        }

        /// <summary>Wächst der Verlauf, wird bis zum Ende gefahren, außer der
        /// Anwender liest oben weiter. Fehlt das Modul (nicht in allen
        /// Abläufen geladen), bleibt alles wie gehabt.</summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The count is stored before the early return, so a render with Nachfuehren off still
            // updates the baseline; turning it back on does not scroll for old growth.
            int anzahl = Zeilen.Count;
            bool gewachsen = anzahl > _gezeichnet;
            _gezeichnet = anzahl;
            // Only growth or the first render scrolls. A re-render with the same or fewer lines
            // leaves someone who scrolled up where they are.
            if (!Nachfuehren || (!gewachsen && !firstRender))
            {
                return;
            }
            try
            {
                // The module is imported once and reused; ??= skips the import on later renders.
                _modul ??= await Js.InvokeAsync<IJSObjectReference>("import", "./_content/EPOS.UI/epos-verlauf.js");
                // Scroll to the end only if the list was already at the bottom, so reading older
                // lines is not interrupted by new ones.
                if (await _modul.InvokeAsync<bool>("istUnten", _liste))
                {
                    await _modul.InvokeVoidAsync("ansEnde", _liste);
                }
            }
            catch
            {
                // ohne Modul bleibt der Verlauf stehen; die Knöpfe laufen weiter
            }
        }

        /// <summary>Der gesamte Verlauf als Text, je Zeile ein Absatz.</summary>
        private Task AllesKopieren()
        {
            // AppendLine adds the platform line break after every line, including the last; an
            // empty list yields an empty string.
            var sb = new StringBuilder();
            foreach (Gespraechszeile z in Zeilen)
            {
                sb.AppendLine(z.Text);
            }
            return Kopieren.InvokeAsync(sb.ToString());
        }
        /// <summary>Gibt das Modul frei, sofern es geladen wurde.</summary>
        public async ValueTask DisposeAsync()
        {
            // Nothing to release when the module was never imported, e.g. with Nachfuehren off or
            // before the first render.
            if (_modul == null)
            {
                return;
            }
            try
            {
                await _modul.DisposeAsync();
            }
            catch
            {
                // beim Verlassen ist die Verbindung womöglich schon geschlossen
            }
        }
    }
}
