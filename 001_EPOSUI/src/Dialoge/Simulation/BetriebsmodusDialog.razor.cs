using System.Collections.Generic;
using System.Threading.Tasks;

using EPOS.UI.Bausteine;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Simulation
{
    /// <summary>
    /// Dialog „Betriebsmodus": drei Optionen für die Leistungssteuerung der
    /// Wärmepumpe.
    /// </summary>
    public class BetriebsmodusDialog : ComponentBase
    {
        /// <summary>
        /// Die drei Wahlmöglichkeiten.
        /// </summary>
        public const int LAUFZEIT = 0;
        /// <summary>
        /// These are the keys of Eintraege and Beschreibungen and the values held in _auswahl.
        /// Steuerwert maps them to the strings returned on OK.
        /// </summary>
        public const int LEISTUNG = 1;
        public const int PV = 2;

        /// <summary>Betriebsmodus - {0}: der Bezeichner.</summary>
        [Parameter] public string TitelText { get; set; } = "Betriebsmodus - {0}";

        /// <summary>
        /// Blendet Überschrift und Schließkreuz ein oder aus.
        /// </summary>
        [Parameter] public bool TitelAnzeigen { get; set; } = true;

        /// <summary>Der Bezeichner im Titel.</summary>
        [Parameter] public string Bezeichner { get; set; } = "";

        /// <summary>Leistungssteuerung der Wärmepumpe:</summary>
        [Parameter] public string KopfText { get; set; } = "Leistungssteuerung der Wärmepumpe:";

        [Parameter] public string RbLaufzeit { get; set; } = "Laufzeitoptimiert - maximale Leistung";
        [Parameter] public string RbLeistung { get; set; } = "Leistungsoptimiert - nur den Bedarf decken";
        [Parameter] public string RbPv { get; set; } = "PV-optimiert - Überschuss nur mit PV-Strom";

        /// <summary>
        /// Die Werte, die der Dialog bei OK zurückgibt.
        /// </summary>
        [Parameter] public string SteuerwertLaufzeit { get; set; } = "Laufzeit";
        /// <summary>
        /// The three control values should differ; if two are equal, initialisation picks the one
        /// tested first.
        /// </summary>
        [Parameter] public string SteuerwertLeistung { get; set; } = "Leistung";
        [Parameter] public string SteuerwertPv { get; set; } = "PV";

        /// <summary>
        /// Die aktuelle Wahl als Steuerwert; ein unbekannter Wert ergibt
        /// Laufzeit.
        /// </summary>
        [Parameter] public string AktuellerModus { get; set; } = "";

        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Betriebsmodus.btn_Help";

        /// <summary>
        /// Schließt den Dialog. Null = „Abbrechen"; bei OK liefert er den
        /// Steuerwert.
        /// </summary>
        [Parameter] public EventCallback<string> Geschlossen { get; set; }

        /// <summary>Die gewählte Taste (null vor der Wahl).</summary>
        public int? Auswahl => _auswahl;

        /// <summary>
        /// Der Titel mit dem Bezeichner.
        /// </summary>
        public string Titel => string.Format(TitelText, Bezeichner ?? "");

        /// <summary>
        /// A new array is built on each access, so changed label parameters appear on the next
        /// render.
        /// </summary>
        private IReadOnlyList<(int Wert, string Text)> Eintraege => new[]
        {
            (LAUFZEIT, RbLaufzeit),
            (LEISTUNG, RbLeistung),
            (PV, RbPv)
        };

        /// <summary>
        /// Die Beschreibungen zu den Tasten.
        /// </summary>
        private IReadOnlyDictionary<int, string> Beschreibungen =>
            new Dictionary<int, string>
            {
                [LAUFZEIT] = TextLaufzeit,
                [LEISTUNG] = TextLeistung,
                [PV] = TextPv
            };

        /// <summary>
        /// Die Beschreibung zu „Laufzeitoptimiert": Die Wärmepumpe fährt
        /// volle Leistung; die über den Bedarf hinaus erzeugte Wärme lädt den
        /// Pufferspeicher. Lange Laufzeiten, wenig Takten.
        /// </summary>
        [Parameter] public string TextLaufzeit { get; set; } =
            "Die Wärmepumpe fährt volle Leistung; die über den Bedarf hinaus\n" +
            "erzeugte Wärme lädt den Pufferspeicher. Lange Laufzeiten, wenig Takten.";

        /// <summary>
        /// Die Wärmepumpe moduliert exakt auf den Wärmebedarf und erzeugt
        /// keinen Überschuss. Der Speicher wird nicht gezielt beladen.
        /// </summary>
        [Parameter] public string TextLeistung { get; set; } =
            "Die Wärmepumpe moduliert exakt auf den Wärmebedarf und erzeugt\n" +
            "keinen Überschuss. Der Speicher wird nicht gezielt beladen.";

        /// <summary>
        /// Bei verfügbarem PV-Strom fährt die Wärmepumpe erhöhte Leistung
        /// (begrenzt auf den PV-Überschuss) und lädt den Speicher; sonst
        /// arbeitet sie leistungsoptimiert.
        /// </summary>
        [Parameter] public string TextPv { get; set; } =
            "Bei verfügbarem PV-Strom fährt die Wärmepumpe erhöhte Leistung\n" +
            "(begrenzt auf den PV-Überschuss) und lädt den Speicher; sonst\n" +
            "arbeitet sie leistungsoptimiert.";

        private bool _ersterAufbau = true;
        private ElementReference _wurzel;
        private int? _auswahl;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per source position so the render-tree diff can match
            // elements across renders. The conditional title and close cross keep their own
            // numbers whether they are shown or not.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            // A tabindex of -1 lets FocusAsync focus the div without putting it in the tab order.
            // Without focus, the div's onkeydown handler would not receive Escape or Enter.
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, Titel);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            // Without a title there is no close cross, so cancelling works only through the cancel
            // button or Escape.
            if (TitelAnzeigen)
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen",
                    EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "epos-berechnungshilfe");
            builder.OpenComponent<InfoKnopf>(17);
            builder.AddComponentParameter(18, "Schluessel", "Form_Betriebsmodus.Grundlagen");
            builder.AddComponentParameter(19, "StandardKurztext", WindowsFormsApplication1.MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
            builder.AddComponentParameter(20, "MitAssistent", false);
            builder.CloseComponent();
            builder.OpenComponent<InfoKnopf>(22);
            builder.AddComponentParameter(23, "Schluessel", "Form_Betriebsmodus.Berechnung");
            builder.AddComponentParameter(24, "StandardKurztext", "Berechnungsweg Wärmepumpe: Leistungssteuerung");
            builder.AddComponentParameter(25, "MitAssistent", false);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Optionsgruppe>(27);
            builder.AddComponentParameter(28, "Bezeichnung", KopfText);
            builder.AddComponentParameter(29, "Eintraege", Eintraege);
            builder.AddComponentParameter(30, "Beschreibungen", Beschreibungen);
            // Two-way binding: the option group reports every change back, and the callback stores
            // it so the next render passes it down again.
            builder.AddComponentParameter(31, "Auswahl", _auswahl);
            builder.AddComponentParameter(32, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, (int? w) => _auswahl = w));
            builder.CloseComponent();

            builder.OpenComponent<SpeichernLeiste>(34);
            builder.AddComponentParameter(35, "OkText", OkText);
            builder.AddComponentParameter(36, "AbbrechenText", AbbrechenText);
            builder.AddComponentParameter(37, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Any value other than LEISTUNG or PV, including null, yields SteuerwertLaufzeit. So OK
        /// and Enter always return one of the three control values.
        /// </summary>
        private string Steuerwert() => _auswahl switch
        {
            LEISTUNG => SteuerwertLeistung,
            PV => SteuerwertPv,
            _ => SteuerwertLaufzeit
        };

        /// <summary>
        /// Cancelling returns null, never a control value.
        /// </summary>
        private Task BeiErgebnis(bool ok) =>
            Geschlossen.InvokeAsync(ok ? Steuerwert() : null);

        /// <summary>
        /// Escape closes like cancel and Enter closes like OK with the current choice. All other
        /// keys are ignored.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
        {
            "Escape" => Geschlossen.InvokeAsync(null),
            "Enter" => Geschlossen.InvokeAsync(Steuerwert()),
            _ => Task.CompletedTask
        };

        protected override void OnInitialized()
        {
            // Matched once at initialisation with ordinal, case-sensitive string equality, and
            // Leistung is tested before PV. An empty, unknown or differently cased value selects
            // LAUFZEIT. Changing AktuellerModus after initialisation does not move the selection.
            _auswahl = AktuellerModus switch
            {
                var m when m == SteuerwertLeistung => LEISTUNG,
                var m when m == SteuerwertPv => PV,
                _ => LAUFZEIT
            };
        }

        /// <summary>
        /// Setzt beim ersten Aufbau den Fokus auf den Dialog, damit er die
        /// Tasten empfängt.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Focus is set only once, after the first render. _wurzel is captured only during
            // rendering, and focusing on later renders would pull focus away from the option
            // buttons.
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(preventScroll: true);
            }
        }
    }
}
