using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Collapsible notice strip: shows the count and a severity-colored label, and when open lists
    /// the notices or shows the child content. Renders nothing when the count is zero or negative.
    /// </summary>
    public class Hinweisklappe : ComponentBase
    {
        /// <summary>Der gemeinsame Gedächtnis-Speicher, den alle Anzeigen nutzen, die kein eigenes
        /// Gedächtnis angegeben haben</summary>
        public static readonly System.Collections.Generic.Dictionary<string, bool> Sitzung =
            new System.Collections.Generic.Dictionary<string, bool>(
                System.StringComparer.Ordinal);

        /// <summary>Die Anzahl der Hinweise, falls keine einzelnen genannt sind</summary>
        [Parameter] public int Anzahl { get; set; }

        /// <summary>Die einzelnen Hinweise; daraus folgt die Anzahl</summary>
        [Parameter] public System.Collections.Generic.IReadOnlyList<string>? Hinweise { get; set; }

        /// <summary>Die Warnstufe; danach richten sich Farbe und Zeichen</summary>
        [Parameter] public WarnStufe? Stufe { get; set; }

        /// <summary>Der Text hinter der Zahl, wenn es genau ein Hinweis ist</summary>
        [Parameter] public string TextEiner { get; set; } = "";

        /// <summary>Der Text hinter der Zahl, wenn es mehrere Hinweise sind; die Zahl steht als {0}</summary>
        [Parameter] public string TextMehrere { get; set; } = "";

        /// <summary>Zusätzliche Klasse für den Knopf</summary>
        [Parameter] public string Klasse { get; set; } = "";

        /// <summary>Liegt die Anzeige in einer anderen Leiste und ist deshalb nicht hervorgehoben</summary>
        [Parameter] public bool Eingebettet { get; set; }

        /// <summary>Der Text des Schalters zum Aufklappen</summary>
        [Parameter] public string AnzeigenText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.BK_BER_ERG_ANZEIGEN;

        /// <summary>Der Text des Schalters zum Zuklappen</summary>
        [Parameter] public string AusblendenText { get; set; } =
            WindowsFormsApplication1.MyResource.Resource.BK_BER_ERG_AUSBLENDEN;

        /// <summary>Eigene Klasse für die Liste unter der Leiste</summary>
        [Parameter] public string ListenKlasse { get; set; } = "";

        /// <summary>Ob die Anzeige anfangs aufgeklappt ist. Was der Benutzer danach wählt,
        /// hat Vorrang.</summary>
        [Parameter] public bool? Offen { get; set; }

        /// <summary>Ob die Anzeige bei genau einem Hinweis anfangs aufgeklappt ist.
        /// Gilt nur, wenn der Aufrufer Offen nicht angegeben hat.</summary>
        [Parameter] public bool EinzelnOffen { get; set; } = true;

        /// <summary>Der Name, unter dem die Stellung gemerkt wird; Anzeigen mit gleichem Namen
        /// teilen sich dabei eine Stellung</summary>
        [Parameter] public string? Schluessel { get; set; }

        /// <summary>Der Ort, an dem die Stellung gemerkt wird</summary>
        [Parameter] public System.Collections.Generic.IDictionary<string, bool>? Gedaechtnis { get; set; }

        /// <summary>Meldet den Klick; dann wird die Anzeige nicht hier umgeschaltet</summary>
        [Parameter] public EventCallback Oeffnen { get; set; }

        /// <summary>Der Inhalt, falls keine Hinweise als Text hereingereicht werden</summary>
        [Parameter] public RenderFragment? ChildContent { get; set; }

        /// <summary>Ob der Inhalt im Augenblick zu sehen ist</summary>
        public bool IstOffen => Oeffnen.HasDelegate ? false : GemerkteStellung() ?? _eigeneStellung ?? Anfangsstellung;

        /// <summary>Die Zahl auf dem Laufband</summary>
        public int Zahl => Hinweise is { Count: > 0 } h ? h.Count : Anzahl;

        /// <summary>
        /// Initial state only: an explicit Offen wins, otherwise a single notice opens by default
        /// when EinzelnOffen is set. A remembered or locally chosen state takes precedence over
        /// this.
        /// </summary>
        private bool Anfangsstellung => Offen ?? (EinzelnOffen && Zahl == 1);

        /// <summary>Der Text neben der Zahl</summary>
        private string Beschriftung =>
            Zahl == 1
                ? TextEiner
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, TextMehrere, Zahl);

        /// <summary>
        /// The severity class falls back to "warnung" when Stufe is null, while the symbol is drawn
        /// only when Stufe is set. So a strip without Stufe gets warning colors but no sign.
        /// Embedded strips drop the severity class entirely.
        /// </summary>
        private string KnopfKlassen => "epos-simerg-laufband epos-hinweisklappe " +
            (Eingebettet ? "epos-hinweisklappe--eingebettet"
                         : "epos-hinweisklappe--" + StufenKlasse(Stufe ?? WarnStufe.Warnung)) +
            (string.IsNullOrEmpty(Klasse) ? "" : " " + Klasse);

        /// <summary>
        /// Empty parts are skipped so the class attribute never holds double or trailing spaces,
        /// e.g. InhaltKlassen("") with no ListenKlasse gives exactly "epos-hinweisklappe-inhalt".
        /// </summary>
        private string InhaltKlassen(string eigene) =>
            "epos-hinweisklappe-inhalt" + (eigene.Length == 0 ? "" : " " + eigene) +
            (string.IsNullOrEmpty(ListenKlasse) ? "" : " " + ListenKlasse);

        /// <summary>
        /// Any value not listed, including WarnStufe.Warnung itself, maps to "warnung", the same
        /// default used for a null Stufe.
        /// </summary>
        private static string StufenKlasse(WarnStufe stufe) => stufe switch
        {
            WarnStufe.Hinweis => "hinweis",
            WarnStufe.Fehler  => "fehler",
            WarnStufe.Erfolg  => "erfolg",
            _                 => "warnung"
        };

        private static string Zeichen(WarnStufe stufe) => stufe switch
        {
            WarnStufe.Hinweis => "i",
            WarnStufe.Fehler  => "✕",
            WarnStufe.Erfolg  => "✔",
            _                 => "!"
        };

        /// <summary>Die in dieser Anzeige gewählte Stellung; null, solange hier nichts
        /// gewählt wurde</summary>
        private bool? _eigeneStellung;

        /// <summary>Die gemerkte Stellung; null, wenn nichts gemerkt ist</summary>
        private bool? GemerkteStellung()
        {
            // Without a key nothing is shared or remembered. The state then lives only in
            // _eigeneStellung of this instance.
            if (string.IsNullOrEmpty(Schluessel)) return null;
            // The shared Sitzung dictionary is static and may be read by several components at
            // once, so every access locks the chosen store. A caller-supplied Gedaechtnis is
            // locked the same way.
            lock (Speicher)
                return Speicher.TryGetValue(Schluessel!, out var offen) ? offen : (bool?)null;
        }

        ///<summary>Schaltet um; meldet auch dem Aufrufer, falls er zusieht</summary>
        private async Task Klicken()
        {
            // When the caller handles Oeffnen, the click is only forwarded. IstOffen then always
            // reports closed, so the caller must show the content itself.
            if (Oeffnen.HasDelegate) { await Oeffnen.InvokeAsync(); return; }
            // Computed before storing so the toggle is based on the effective state, which may
            // come from the shared store rather than this instance.
            var neu = !IstOffen;
            _eigeneStellung = neu;
            // Writing under the key makes every strip with the same Schluessel follow this choice
            // on its next render, and it overrides their Offen parameter.
            if (!string.IsNullOrEmpty(Schluessel))
                lock (Speicher) Speicher[Schluessel!] = neu;
        }

        /// <summary>
        /// Per-instance id linking aria-controls on the button to the list or div it opens. Eight
        /// hex characters of a new GUID keep ids short while unlikely to collide on one page.
        /// </summary>
        private readonly string _inhaltId = "epos-hinweisklappe-" +
            System.Guid.NewGuid().ToString("N")[..8];

        /// <summary>
        /// Evaluated on each access, so changing Gedaechtnis between renders switches where the
        /// state is read and written.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, bool> Speicher =>
            Gedaechtnis ?? Sitzung;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Zahl comes from Hinweise when that list is non-empty, otherwise from Anzahl. An
            // empty list with Anzahl 0 hides the whole strip.
            if (Zahl <= 0) return;

            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", KnopfKlassen);
            builder.AddAttribute(3, "aria-expanded", IstOffen ? "true" : "false");
            builder.AddAttribute(4, "aria-controls", _inhaltId);
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Klicken));
            // The severity sign is omitted when embedded, matching the neutral embedded styling.
            if (!Eingebettet && Stufe is WarnStufe stufe)
            {
                builder.OpenElement(6, "span");
                builder.AddAttribute(7, "class", "epos-hinweisklappe-symbol");
                builder.AddAttribute(8, "aria-hidden", "true");
                builder.AddContent(9, Zeichen(stufe));
                builder.CloseElement();
            }
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "epos-simerg-laufband-zahl");
            builder.AddContent(12, Zahl);
            builder.CloseElement();
            builder.AddMarkupContent(13, "\r\n        ");
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "epos-simerg-laufband-text");
            builder.AddContent(16, Beschriftung);
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n        ");
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-simerg-laufband-pfeil");
            builder.AddContent(20, IstOffen ? AusblendenText : AnzeigenText);
            builder.AddContent(21, " ");
            builder.OpenElement(22, "span");
            builder.AddAttribute(23, "aria-hidden", "true");
            builder.AddContent(24, IstOffen ? "▴" : "▾");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Closed strips render no content element, so aria-controls then points to an id that
            // is not present.
            if (!IstOffen) return;

            // A non-empty Hinweise list takes precedence over ChildContent. If Hinweise is empty,
            // ChildContent is used even when Anzahl is positive.
            if (Hinweise is { Count: > 0 } hinweise)
            {
                builder.OpenElement(25, "ul");
                builder.AddAttribute(26, "class", InhaltKlassen("epos-hinweisklappe-liste"));
                builder.AddAttribute(27, "id", _inhaltId);
                for (var i = 0; i < hinweise.Count; i++)
                {
                    builder.OpenElement(28, "li");
                    // Keyed by position, so a notice inserted in the middle is diffed as changed
                    // text in the following items rather than as a moved element.
                    builder.SetKey(i);
                    builder.AddContent(29, hinweise[i]);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            else if (ChildContent != null)
            {
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", InhaltKlassen(""));
                builder.AddAttribute(32, "id", _inhaltId);
                builder.AddContent(33, ChildContent);
                builder.CloseElement();
            }
        }
    }
}
