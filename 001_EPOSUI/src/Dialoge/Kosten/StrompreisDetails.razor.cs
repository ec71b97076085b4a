// EPOS | UI | Dialoge | Kosten | StrompreisDetails

using System;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Renders a collapsible price breakdown inside a Gruppenkopf that edits the price building blocks
/// of the Stand object in place. Each row pairs an on/off Schalter with a Zahlenfeld. Every edit,
/// quick-select click and the Umlagen split toggle goes through Setzen, which writes into Stand
/// first and then raises Geaendert. Sum and remainder texts arrive ready-made through Anzeige, and
/// the component does no arithmetic on the prices itself. The transfer button only forwards to
/// InArbeitspreis.
/// </summary>
public class StrompreisDetails : ComponentBase
{
    /// <summary>
    /// Shown only as text in the coherence line below the sums; it is not read back into Stand or
    /// any total here.
    /// </summary>
    [Parameter] public double ArbeitspreisCtKwh { get; set; }

    /// <summary>Beschaffungspreis-Rest, falls vorhanden.</summary>
    [Parameter] public double? BeschaffungVorschlag { get; set; }

    /// <summary>Meldung, sobald etwas geaendert wird.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Uebergabe in den Arbeitspreis.</summary>
    [Parameter] public EventCallback InArbeitspreis { get; set; }

    /// <summary>Die Werte der Preisbausteine.</summary>
    [Parameter] public StrompreisDetailsStand Stand { get; set; } = new();

    /// <summary>
    /// The default keeps rendering possible before a parent sets this. It supplies the
    /// pre-formatted sum and remainder texts and the RestNegativ flag that picks the warning class.
    /// </summary>
    [Parameter] public PreisblockAnzeige Anzeige { get; set; } = new("", "", false, "", false);

    /// <summary>
    /// May be null; Schnellwahlknopf then renders nothing, so no standard-rate button appears.
    /// </summary>
    [Parameter] public Schnellwahlsatz SatzRegelfall { get; set; }

    /// <summary>
    /// Same null handling as SatzRegelfall; a set CtKwh is written into Stand.Stromsteuer on click.
    /// </summary>
    [Parameter] public Schnellwahlsatz SatzReduziert { get; set; }

    /// <summary>Titel des Abschnitts.</summary>
    [Parameter] public string TitelDetails { get; set; } = "Strompreis Details";

    [Parameter] public string GruppeBeschaffung { get; set; } = "Beschaffung und Vertrieb";

    [Parameter] public string GruppeNetz { get; set; } = "Netzentgelte";

    [Parameter] public string GruppeSteuern { get; set; } = "Steuern, Abgaben und Umlagen";

    [Parameter] public string LabelBeschaffung { get; set; } = "Beschaffung";

    [Parameter] public string LabelVertrieb { get; set; } = "Vertrieb";

    [Parameter] public string LabelNetzentgelt { get; set; } = "Arbeitspreis Netz";

    [Parameter] public string LabelStromsteuer { get; set; } = "Stromsteuer";

    [Parameter] public string LabelKonzession { get; set; } = "Konzessionsabgabe";

    [Parameter] public string LabelUmlagen { get; set; } = "Umlagen (Summe)";

    /// <summary>
    /// Caption of the Schalter bound to Stand.UmlagenEinzeln, which switches between the sum row
    /// and the three single Umlage rows.
    /// </summary>
    [Parameter] public string LabelUmlagenEinzeln { get; set; } = "Umlagen aufschlüsseln";

    [Parameter] public string LabelUmlageKwkg { get; set; } = "KWKG-Umlage";

    [Parameter] public string LabelUmlageOffshore { get; set; } = "Offshore-Netzumlage";

    [Parameter] public string LabelUmlageStromNev { get; set; } = "§ 19 StromNEV-Umlage";

    [Parameter] public string LabelArbeitspreis { get; set; } = "Arbeitspreis (Trägerkarte)";

    [Parameter] public string InArbeitspreisText { get; set; } = "In Arbeitspreis übernehmen";

    /// <summary>Knopftext des Restknopfs; {0} ist der formatierte Vorschlag.</summary>
    [Parameter] public string VorlageRest { get; set; } = "Rest: {0}";

    /// <summary>
    /// Appended to the Arbeitspreis line and passed to every Zahlenfeld, so all rows share one
    /// unit.
    /// </summary>
    [Parameter] public string Einheit { get; set; } = "ct/kWh";

    /// <summary>
    /// Purely local UI state. It is copied from VorgabeOffen once in OnInitialized, so later
    /// changes to that parameter do not open or close an already rendered section.
    /// </summary>
    private bool _offen;

    /// <summary>Vorgabe, ob der Abschnitt anfangs geoeffnet ist.</summary>
    [Parameter] public bool VorgabeOffen { get; set; }

    /// <summary>Uebernimmt den Vorgabewert fuer den Aufklappzustand.</summary>
    protected override void OnInitialized() => _offen = VorgabeOffen;

    /// <summary>Ob der Abschnitt aufgeklappt ist.</summary>
    public bool Offen => _offen;

    /// <summary>
    /// With SummeText "12,5 ct/kWh" the toggle button reads "Strompreis Details — 12,5 ct/kWh";
    /// with an empty or null SummeText only the title is shown.
    /// </summary>
    private string KopfText =>
        string.IsNullOrEmpty(Anzeige.SummeText) ? TitelDetails : TitelDetails + " — " + Anzeige.SummeText;

    /// <summary>
    /// "0.###" keeps at most three decimals and drops trailing zeros: 30.1234 under a German
    /// culture becomes "Arbeitspreis (Trägerkarte): 30,123 ct/kWh", and 30.0 becomes "…: 30
    /// ct/kWh".
    /// </summary>
    private string ArbeitspreisZeile =>
        LabelArbeitspreis + ": " + ArbeitspreisCtKwh.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture) + " " + Einheit;

    /// <summary>
    /// Sequence numbers are fixed per source position and differ between the branches, so the
    /// renderer's diff can match frames when _offen or UmlagenEinzeln flips.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Gruppenkopf>(0);
        __builder.AddComponentParameter(1, "Titel", TitelDetails);
        __builder.AddComponentParameter(2, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(3, "div");
            inhalt.AddAttribute(4, "class", "epos-modulparameter");

            inhalt.OpenElement(5, "button");
            inhalt.AddAttribute(6, "type", "button");
            inhalt.AddAttribute(7, "class", "epos-modulparameter-knopf");
            inhalt.AddAttribute(8, "aria-expanded", _offen ? "true" : "false");
            // Only flips the local flag and does not raise Geaendert. Creating the callback with
            // this as receiver makes the component re-render after the click.
            inhalt.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _offen = !_offen; }));
            inhalt.OpenElement(10, "span");
            inhalt.AddAttribute(11, "class", "epos-modulparameter-pfeil");
            inhalt.AddAttribute(12, "aria-hidden", "true");
            inhalt.AddContent(13, _offen ? "▾" : "▸");
            inhalt.CloseElement();
            inhalt.AddMarkupContent(14, " ");
            inhalt.OpenElement(15, "span");
            inhalt.AddContent(16, KopfText);
            inhalt.CloseElement();
            inhalt.CloseElement();

            // When closed, only the toggle button is rendered and none of the Stand rows are
            // built.
            if (_offen)
            {
                inhalt.OpenElement(17, "p");
                inhalt.AddAttribute(18, "class", "epos-untergruppe");
                inhalt.AddContent(19, GruppeBeschaffung);
                inhalt.CloseElement();
                inhalt.AddMarkupContent(20, " ");
                inhalt.OpenElement(21, "div");
                inhalt.AddAttribute(22, "class", "epos-preisblock");
                // Only the Beschaffung row gets the remainder quick-select; the other rows pass
                // null and show no extra buttons.
                inhalt.AddContent(23, Komponente(LabelBeschaffung, Stand.Beschaffung, w => Stand.Beschaffung = w,
                    Stand.BeschaffungAktiv, w => Stand.BeschaffungAktiv = w, Restknopf));
                inhalt.AddMarkupContent(24, " ");
                inhalt.AddContent(25, Komponente(LabelVertrieb, Stand.Vertrieb, w => Stand.Vertrieb = w,
                    Stand.VertriebAktiv, w => Stand.VertriebAktiv = w, null));
                inhalt.CloseElement();

                inhalt.OpenElement(26, "p");
                inhalt.AddAttribute(27, "class", "epos-untergruppe");
                inhalt.AddContent(28, GruppeNetz);
                inhalt.CloseElement();
                inhalt.AddMarkupContent(29, " ");
                inhalt.OpenElement(30, "div");
                inhalt.AddAttribute(31, "class", "epos-preisblock");
                inhalt.AddContent(32, Komponente(LabelNetzentgelt, Stand.Netzentgelt, w => Stand.Netzentgelt = w,
                    Stand.NetzentgeltAktiv, w => Stand.NetzentgeltAktiv = w, null));
                inhalt.CloseElement();

                inhalt.OpenElement(33, "p");
                inhalt.AddAttribute(34, "class", "epos-untergruppe");
                inhalt.AddContent(35, GruppeSteuern);
                inhalt.CloseElement();
                inhalt.AddMarkupContent(36, " ");
                inhalt.OpenElement(37, "div");
                inhalt.AddAttribute(38, "class", "epos-preisblock");
                inhalt.AddContent(39, Komponente(LabelStromsteuer, Stand.Stromsteuer, w => Stand.Stromsteuer = w,
                    Stand.StromsteuerAktiv, w => Stand.StromsteuerAktiv = w, Steuerknoepfe));
                inhalt.AddMarkupContent(40, " ");
                inhalt.AddContent(41, Komponente(LabelKonzession, Stand.Konzession, w => Stand.Konzession = w,
                    Stand.KonzessionAktiv, w => Stand.KonzessionAktiv = w, null));
                // Both the sum value and the three single values stay in Stand. Switching only
                // changes which rows are shown and copies nothing between them.
                if (Stand.UmlagenEinzeln)
                {
                    inhalt.AddContent(42, Komponente(LabelUmlageKwkg, Stand.UmlageKwkg, w => Stand.UmlageKwkg = w,
                        Stand.UmlageKwkgAktiv, w => Stand.UmlageKwkgAktiv = w, null));
                    inhalt.AddContent(43, Komponente(LabelUmlageOffshore, Stand.UmlageOffshore, w => Stand.UmlageOffshore = w,
                        Stand.UmlageOffshoreAktiv, w => Stand.UmlageOffshoreAktiv = w, null));
                    inhalt.AddContent(44, Komponente(LabelUmlageStromNev, Stand.UmlageStromNev19, w => Stand.UmlageStromNev19 = w,
                        Stand.UmlageStromNev19Aktiv, w => Stand.UmlageStromNev19Aktiv = w, null));
                }
                else
                {
                    inhalt.AddContent(45, Komponente(LabelUmlagen, Stand.Umlagen, w => Stand.Umlagen = w,
                        Stand.UmlagenAktiv, w => Stand.UmlagenAktiv = w, null));
                }
                inhalt.CloseElement();

                inhalt.OpenComponent<Schalter>(46);
                inhalt.AddComponentParameter(47, "Bezeichnung", LabelUmlagenEinzeln);
                inhalt.AddComponentParameter(48, "Wert", Stand.UmlagenEinzeln);
                // Goes through Setzen like the price rows, so toggling the split also notifies the
                // parent through Geaendert.
                inhalt.AddComponentParameter(49, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, w => Setzen(() => Stand.UmlagenEinzeln = w)));
                inhalt.CloseComponent();

                inhalt.OpenElement(50, "p");
                inhalt.AddAttribute(51, "class", "epos-preisblock-summe");
                inhalt.AddContent(52, Anzeige.SummeText);
                inhalt.CloseElement();
                inhalt.AddMarkupContent(53, " ");
                inhalt.OpenComponent<Kohaerenzzeile>(54);
                inhalt.AddComponentParameter(55, "Text", ArbeitspreisZeile);
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(56, " ");
                inhalt.OpenElement(57, "p");
                // The extra modifier class is added only when Anzeige marks the remainder as
                // negative.
                inhalt.AddAttribute(58, "class", Anzeige.RestNegativ ? "epos-preisblock-rest epos-preisblock-rest--negativ" : "epos-preisblock-rest");
                inhalt.AddContent(59, Anzeige.RestText);
                inhalt.CloseElement();

                inhalt.OpenElement(60, "button");
                inhalt.AddAttribute(61, "type", "button");
                inhalt.AddAttribute(62, "class", "epos-knopf");
                // Neither touches Stand nor raises Geaendert. Taking over the value is left
                // entirely to the InArbeitspreis handler.
                inhalt.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => InArbeitspreis.InvokeAsync()));
                inhalt.AddContent(64, InArbeitspreisText);
                inhalt.CloseElement();
            }

            inhalt.CloseElement();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Mutation runs before notification, so a Geaendert handler already sees the new value in
    /// Stand. The returned task is not awaited.
    /// </summary>
    private void Setzen(Action aendern)
    {
        aendern();
        Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Builds one price row. Its callbacks capture the wert and setter of this render, and each row
    /// is a separate fragment region, so reusing sequence numbers across calls is fine.
    /// </summary>
    private RenderFragment Komponente(
        string beschriftung,
        double wert,
        Action<double> setzen,
        bool aktiv,
        Action<bool> setzenAktiv,
        RenderFragment? knoepfe) => __builder =>
    {
        __builder.OpenElement(65, "div");
        __builder.AddAttribute(66, "class", "epos-preiszeile");
        __builder.OpenComponent<Schalter>(67);
        __builder.AddComponentParameter(68, "Bezeichnung", beschriftung);
        __builder.AddComponentParameter(69, "Wert", aktiv);
        __builder.AddComponentParameter(70, "WertChanged",
            EventCallback.Factory.Create<bool>(this, w => Setzen(() => setzenAktiv(w))));
        __builder.CloseComponent();
        __builder.AddMarkupContent(71, " ");
        __builder.OpenComponent<Zahlenfeld>(72);
        __builder.AddComponentParameter(73, "Wert", (double?)wert);
        __builder.AddComponentParameter(74, "Einheit", Einheit);
        __builder.AddComponentParameter(75, "WertChanged",
            EventCallback.Factory.Create<double?>(this, w => Setzen(() => setzen(w ?? wert))));
        __builder.CloseComponent();
        __builder.AddMarkupContent(76, " ");
        // A null fragment adds no content, so rows without quick-select buttons end right after
        // the number field.
        __builder.AddContent(77, knoepfe);
        __builder.CloseElement();
    };

    /// <summary>
    /// Without a suggestion it returns an empty fragment instead of null, so the Beschaffung row
    /// simply lacks the button.
    /// </summary>
    private RenderFragment Restknopf
    {
        get
        {
            if (!BeschaffungVorschlag.HasValue)
                return __builder => { };
            var v = BeschaffungVorschlag.Value;
            // With the default template and v = 4.56789 under a German culture the button reads
            // "Rest: 4,568". Only the shown text is rounded; the click stores the unrounded v.
            var text = string.Format(System.Globalization.CultureInfo.CurrentCulture, VorlageRest,
                v.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture));
            return __builder =>
            {
                __builder.OpenElement(78, "span");
                __builder.AddAttribute(79, "class", "epos-schnellwahl");
                __builder.OpenElement(80, "button");
                __builder.AddAttribute(81, "type", "button");
                __builder.AddAttribute(82, "class", "epos-knopf epos-schnellwahl-knopf");
                __builder.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => Setzen(() => { Stand.Beschaffung = v; Stand.BeschaffungAktiv = true; })));
                __builder.AddContent(84, text);
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }
    }

    /// <summary>
    /// Rendered as the extra buttons of the Stromsteuer row. Either set may be null and then
    /// contributes nothing.
    /// </summary>
    private RenderFragment Steuerknoepfe => __builder =>
    {
        __builder.OpenElement(85, "span");
        __builder.AddAttribute(86, "class", "epos-schnellwahl");
        __builder.AddContent(87, Schnellwahlknopf(SatzRegelfall));
        __builder.AddMarkupContent(88, " ");
        __builder.AddContent(89, Schnellwahlknopf(SatzReduziert));
        __builder.CloseElement();
    };

    /// <summary>
    /// A null set yields an empty fragment, so a missing standard or reduced rate hides its button.
    /// </summary>
    private RenderFragment Schnellwahlknopf(Schnellwahlsatz satz)
    {
        if (satz == null)
            return __builder => { };
        return __builder =>
        {
            __builder.OpenElement(90, "button");
            __builder.AddAttribute(91, "type", "button");
            // The extra modifier class highlights a set flagged as recommended.
            __builder.AddAttribute(92, "class", satz.Empfohlen ? "epos-knopf epos-schnellwahl-knopf epos-schnellwahl-knopf--empfohlen" : "epos-knopf epos-schnellwahl-knopf");
            __builder.AddAttribute(93, "title", satz.Herkunft);
            // The button is disabled when there is no rate, so the .Value read in the click
            // handler is only reached through this button when CtKwh has a value.
            __builder.AddAttribute(94, "disabled", !satz.CtKwh.HasValue);
            __builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Setzen(() => { Stand.Stromsteuer = satz.CtKwh.Value; Stand.StromsteuerAktiv = true; })));
            __builder.AddContent(96, satz.Beschriftung);
            __builder.CloseElement();
        };
    }
}
