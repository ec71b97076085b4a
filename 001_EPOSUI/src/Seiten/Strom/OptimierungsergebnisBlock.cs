/*
 * Shows the result of a fleet-size optimization: a group header, a best-candidate section and then
 * the nested size overview. The render tree is built by hand with RenderTreeBuilder, so the
 * sequence numbers are fixed per source position. All data comes in through parameters, and the
 * best candidate is read from Ergebnis.BesterKandidat on every render. A missing best candidate
 * replaces the three cards and the take-over button with a hint banner. Clicks are only passed on
 * to the page's callbacks, with one exception: reading the axis names for the piece-count view can
 * create empty Auslegung and Achsen objects inside the bound Flotte.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Strom;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource.Resource;
using SpeicherEngine;

namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Das Optimierungsergebnis der Flottengrößenauslegung als Baustein: der beste Kandidat oben,
/// darunter die Größenübersicht. Die Flottenseite bleibt State-Owner — der Baustein trägt das
/// Ergebnis und die Übernehmen-Schalter nach oben, er entscheidet nichts allein.
/// </summary>
public class OptimierungsergebnisBlock : ComponentBase
{
    /// <summary>
    /// Read on every access, so numbers and resource formats follow the UI culture in effect when
    /// the render runs.
    /// </summary>
    private static CultureInfo Kultur => CultureInfo.CurrentCulture;

    [Parameter] public FlottenAuslegungErgebnis Ergebnis { get; set; }
    [Parameter] public int Einheiten { get; set; }
    /// <summary>
    /// Must not be null: Achsen dereferences it and fills in a missing Auslegung or Achsen list on
    /// this object.
    /// </summary>
    [Parameter] public FlottenStudieKonfiguration Flotte { get; set; } = new FlottenStudieKonfiguration();
    [Parameter] public FlottenSuchmethode Methode { get; set; } = FlottenSuchmethode.ZweiphasigGrobFein;
    [Parameter] public EventCallback<FlottenKandidatZusammenfassung> KandidatUebernehmen { get; set; }

    [Parameter] public EventCallback Csv { get; set; }

    /// <summary>Übernimmt den besten Kandidaten; der Schalter erscheint nur, wenn die Seite
    /// einen Empfänger bindet und eine beste Konfiguration vorliegt.</summary>
    [Parameter] public EventCallback BesteUebernehmen { get; set; }

    /// <summary>Gesperrt, wenn die Seite eine Blockade meldet; welche, sagt
    /// <see cref="BesteGesperrtGrund"/>.</summary>
    [Parameter] public bool BesteGesperrt { get; set; }
    [Parameter] public string BesteGesperrtGrund { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are constants that Blazor's diffing uses to match frames between
        // renders; the two branches use separate ranges, so new frames need unused numbers instead
        // of a renumbering.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-flotte-optimierungsergebnis");
        builder.OpenComponent<Gruppenkopf>(2);
        builder.AddComponentParameter(3, "Titel", MyResource.FLOTTE_ERG_OPTIMIERUNG);
        builder.CloseComponent();
        builder.AddMarkupContent(4, "\r\n\r\n    ");

        builder.OpenElement(5, "section");
        builder.AddAttribute(6, "class", "epos-flotte-abschnitt");
        builder.AddAttribute(7, "aria-labelledby", "flotte-bestes-titel");
        builder.OpenElement(8, "h3");
        builder.AddAttribute(9, "id", "flotte-bestes-titel");
        builder.AddContent(10, MyResource.FLOTTE_OPT_BESTES);
        // The coarse/fine badge appears only for the two-phase search and only with a best
        // candidate; other methods show the bare title.
        if (Bester is not null && Methode == FlottenSuchmethode.ZweiphasigGrobFein)
        {
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", Phasenklasse);
            builder.AddContent(13, Phasentext);
            builder.CloseElement();
        }
        builder.CloseElement();

        // No best candidate means no cards and no take-over button; the size overview below is
        // still rendered.
        if (Bester is null)
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(16, "Text", MyResource.FLOTTE_EMPF_NULLVARIANTE);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "epos-flotte-bestes");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "epos-flotte-bestes__karte");
            builder.OpenElement(21, "small");
            builder.AddContent(22, MyResource.FLOTTE_OPT_BEST_KAPITALWERT);
            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n                    ");
            builder.OpenElement(24, "b");
            builder.AddContent(25, Euro(Bester.KapitalwertEuro));
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n                    ");
            builder.OpenElement(27, "small");
            // Zahl turns a non-finite saving into a dash instead of printing NaN or infinity.
            builder.AddContent(28, string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_ERSPARNIS,
                Zahl(Bester.ErsparnisEuroJahr, "N0")));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n\r\n                ");

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-flotte-bestes__karte");
            builder.OpenElement(32, "small");
            // Stueckzahlsicht decides between the piece-count view and the size view for the
            // label, the main value and the subline.
            builder.AddContent(33, Stueckzahlsicht ? MyResource.FLOTTE_OPT_BEST_BESTUECKUNG : MyResource.FLOTTE_OPT_BEST_GROESSE);
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n                    ");
            builder.OpenElement(35, "b");
            builder.AddContent(36, Stueckzahlsicht ? Bestueckungstext : Groessentext);
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n                    ");
            builder.OpenElement(38, "small");
            // The piece-count view sums capacity and discharge power in the subline; the size view
            // counts the units of the best candidate.
            builder.AddContent(39, Stueckzahlsicht
                ? string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_SUMME,
                    Zahl(Bester.KapazitaetKWh, "N0"), Zahl(Bester.EntladeleistungKw, "N0"))
                : string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_EINHEITEN, Bester.Einheiten.Count));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(40, "\r\n\r\n                ");

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "epos-flotte-bestes__karte");
            builder.OpenElement(43, "small");
            builder.AddContent(44, MyResource.FLOTTE_OPT_BEST_GEPRUEFT);
            builder.CloseElement();
            builder.AddMarkupContent(45, "\r\n                    ");
            builder.OpenElement(46, "b");
            builder.AddContent(47, string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_KANDIDATEN, Geprueft));
            builder.CloseElement();
            builder.AddMarkupContent(48, "\r\n                    ");
            builder.OpenElement(49, "small");
            // Runtime falls back to 0 seconds when there is no result, shown with two decimals.
            builder.AddContent(50, string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_ZULAESSIG, Zulaessige,
                Zahl(Ergebnis?.Rechendauer.TotalSeconds ?? 0d, "N2")));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The button needs a bound receiver, a result in which the null variant did not win,
            // and a non-null BesteKonfiguration; a best candidate alone is not enough.
            if (BesteUebernehmen.HasDelegate
                && Ergebnis is { NullvarianteGewonnen: false } ergebnis
                && ergebnis.BesteKonfiguration is not null)
            {
                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "epos-flotte-bestes__handlung");
                builder.OpenElement(53, "button");
                builder.AddAttribute(54, "type", "button");
                builder.AddAttribute(55, "class", "epos-knopf epos-flotte-beste-uebernehmen");
                // aria-disabled is used instead of disabled, so a blocked button stays focusable
                // and shows the reason as its tooltip; Blazor drops an attribute whose value is
                // null.
                builder.AddAttribute(56, "aria-disabled", BesteGesperrt ? "true" : null);
                builder.AddAttribute(57, "title", BesteGesperrt ? BesteGesperrtGrund : MyResource.FLOTTE_BESTE_ERKL);
                // The click goes through BeiBesteUebernehmen, which is where the block actually
                // takes effect.
                builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiBesteUebernehmen));
                builder.AddContent(59, MyResource.FLOTTE_BESTE_BTN);
                builder.CloseElement();
                builder.AddMarkupContent(60, "\r\n                    ");
                builder.OpenElement(61, "small");
                builder.AddAttribute(62, "class", "epos-flotte-hinweis");
                builder.AddContent(63, MyResource.FLOTTE_BESTE_ERKL);
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.AddMarkupContent(64, "\r\n\r\n    ");

        // Gets the unchanged Ergebnis, Einheiten and Methode, and forwards the page's candidate
        // and CSV callbacks.
        builder.OpenComponent<SpeicherFlottenGroessenAnsicht>(65);
        builder.AddComponentParameter(66, "Ergebnis", Ergebnis);
        builder.AddComponentParameter(67, "Einheiten", Einheiten);
        builder.AddComponentParameter(68, "Methode", Methode);
        builder.AddComponentParameter(69, "KandidatUebernehmen",
            EventCallback.Factory.Create<FlottenKandidatZusammenfassung>(this, KandidatUebernehmen));
        builder.AddComponentParameter(70, "Csv", EventCallback.Factory.Create(this, Csv));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// A blocked click completes without calling the page, so no take-over reaches the parent while
    /// BesteGesperrt is true.
    /// </summary>
    private Task BeiBesteUebernehmen()
        => BesteGesperrt ? Task.CompletedTask : BesteUebernehmen.InvokeAsync();

    /// <summary>
    /// Reading this writes into the parent's configuration: a missing Auslegung or Achsen list is
    /// created and stored on Flotte.
    /// </summary>
    private List<FlottenAuslegungsAchse> Achsen =>
        (Flotte.Auslegung ??= new FlottenAuslegungEingang()).Achsen ??= new List<FlottenAuslegungsAchse>();

    /// <summary>
    /// Null whenever Ergebnis or its best candidate is null; every card and text below checks for
    /// this.
    /// </summary>
    private FlottenKandidatZusammenfassung Bester => Ergebnis?.BesterKandidat;

    /// <summary>Ein Kandidat ohne Einheiten (die Nullvariante) zählt bei keiner der beiden
    /// Zahlen mit.</summary>
    private int Geprueft => Ergebnis?.Kandidaten?.Count(k => k.Einheiten.Count > 0) ?? 0;

    /// <summary>
    /// Both counts are 0 if Ergebnis or Kandidaten is null. Example: 5 candidates, one with no
    /// units, 3 with units marked feasible gives "4 checked, 3 feasible".
    /// </summary>
    private int Zulaessige => Ergebnis?.Kandidaten?.Count(k => k.Einheiten.Count > 0 && k.Zulaessig) ?? 0;

    /// <summary>Bestückung nur, wenn ein Bester existiert <b>und</b> sie echte Stückzahlen trägt.
    /// </summary>
    private bool Stueckzahlsicht =>
        Methode == FlottenSuchmethode.GanzzahligMitLueckenprobe &&
        (Bester?.Stueckzahlen is { Count: > 0 });

    /// <summary>
    /// Only FeineRunde counts as fine; every other phase gets the coarse label.
    /// </summary>
    private string Phasentext => Bester is { Phase: FlottenKandidatPhase.FeineRunde }
        ? MyResource.FLOTTE_OPT_MARKE_FEIN : MyResource.FLOTTE_OPT_MARKE_GROB;

    private string Phasenklasse => Bester is { Phase: FlottenKandidatPhase.FeineRunde }
        ? "epos-flotte-phasenmarke epos-flotte-phasenmarke--fein" : "epos-flotte-phasenmarke";

    /// <summary>
    /// Empty without a best candidate. Example: 1200 kWh, C-rate 0.5, 600 kW gives "1,200 kWh · 0.5
    /// C · 600 kW" under en-US; "0.##" drops trailing zeros, so 1.0 prints as "1".
    /// </summary>
    private string Groessentext => Bester is not { } b ? ""
        : string.Format(Kultur, "{0} kWh · {1} C · {2} kW",
            Zahl(b.KapazitaetKWh, "N0"), Zahl(b.CRate, "0.##"), Zahl(b.EntladeleistungKw, "N0"));

    public string Bestueckungstext
    {
        get
        {
            var stueck = Bester?.Stueckzahlen;
            if (stueck is not { Count: > 0 }) return "";
            // Die aktiven Achsen stehen in gleicher Reihenfolge wie die Stückzahlen; fehlt eine,
            // trägt der Teil den Standard-Anzeigenamen.
            var aktive = Achsen.Where(a => a.Aktiv).ToList();
            // Example: piece counts [2, 3] with one active axis named A gives the part for A and
            // then a second part with the generic unit name numbered 2.
            var teile = new List<string>(stueck.Count);
            for (int k = 0; k < stueck.Count; k++)
                teile.Add(string.Format(Kultur, MyResource.FLOTTE_OPT_BEST_STUECK, stueck[k],
                    k < aktive.Count ? Achsenname(aktive[k]) : string.Format(Kultur, MyResource.FLOTTE_GROESSEN_EINHEIT, k + 1)));
            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Any NaN or infinity becomes a dash; the format string is used only for finite values.
    /// </summary>
    private static string Zahl(double wert, string format)
        => double.IsFinite(wert) ? wert.ToString(format, Kultur) : "—";

    /// <summary>
    /// Whole euros with group separators and a trailing euro sign; a non-finite value becomes a
    /// dash with no sign.
    /// </summary>
    private static string Euro(double wert)
        => double.IsFinite(wert) ? wert.ToString("N0", Kultur) + " €" : "—";

    /// <summary>
    /// Order of fallbacks: a non-blank template name, then a non-blank template Id, then the
    /// generic unnamed label; a missing Vorlage ends up at the unnamed label.
    /// </summary>
    private static string Achsenname(FlottenAuslegungsAchse a)
    {
        var name = a.Vorlage?.Name ?? "";
        if (!string.IsNullOrWhiteSpace(name)) return name;
        return string.IsNullOrWhiteSpace(a.Vorlage?.Id) ? MyResource.FLOTTE_ED_UNBENANNT : a.Vorlage!.Id;
    }
}
