/*
 * Renders the peak-target section of the fleet page. First comes the operating-goal editor, bound
 * two-way through Wert and WertChanged, then a line with the grid-charging default for the current
 * goal. Suggestion and Bestimmen controls follow only for peak shaving or PV maximization. The
 * page owns every value and handles every click. The Adaptiv flag swaps the label set, and a
 * planning goal does not disable the Bestimmen button; it sends the click to Verweigert instead.
 */
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Strom;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using SpeicherEngine;

namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Der Peak-Ziel-Block: der Betriebsziel-Editor, die Netzladungs-Vorgabe und — unter einem
/// reaktiven Ziel — Vorschlag und Bestimmen.
///
/// Der Bestimmen-Knopf bleibt klickbar, auch wenn ein planendes Ziel die Bestimmung sperrt;
/// dann meldet er die Verweigerung an die Seite.
/// </summary>
public class PeakZielBlock : ComponentBase
{
    /// <summary>Fassung der Einstellungen; hier wird sie nur an den Editor durchgebunden.
    /// </summary>
    [Parameter] public int Fassung { get; set; }
    /// <summary>
    /// Must stay non-null: HatPeakZiel, Moeglich, Adaptiv and NetzladungText read its fields
    /// without a null check.
    /// </summary>
    [Parameter] public FlottenSimulationOptionen Wert { get; set; } = new();
    [Parameter] public EventCallback<FlottenSimulationOptionen> WertChanged { get; set; }
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>
    /// Passed on unchanged to the editor.
    /// </summary>
    [Parameter] public bool? PlanerVerfuegbar { get; set; }
    [Parameter] public bool VerteilungZeigen { get; set; } = true;
    /// <summary>
    /// Label texts are parameters with German defaults, so the page can replace each one.
    /// </summary>
    [Parameter] public string VorschlagText { get; set; } = "Vorschlag übernehmen";
    [Parameter] public string BestimmenText { get; set; } = "Peak-Ziel bestimmen…";
    [Parameter] public string GrundlastText { get; set; } = "Grundlast als Startwert übernehmen";
    [Parameter] public string VorausschauText { get; set; } = "Mit Vorausschau erreichbares Ziel bestimmen…";
    /// <summary>
    /// Composite format: {0} receives the baseline value already formatted as text by
    /// VorschlagHerleitung.
    /// </summary>
    [Parameter] public string StartwertHerleitung { get; set; } =
        "Startwert der Ratsche: die Grundlast {0} kW (Maximum der Tagesminima). Die Schwelle steigt "
        + "im Lauf selbst auf das Erreichbare.";
    [Parameter] public string GesperrtText { get; set; } =
        "Das Peak-Ziel lässt sich nur für die reaktiven Betriebsziele Lastspitzenkappung und "
        + "PV-Eigenverbrauch bestimmen; ein planendes Ziel bräuchte für jeden Jahreslauf den "
        + "Fahrplaner.";

    [Parameter] public string NetzladungErlaubtText { get; set; } =
        "Vorgabe zur Lastspitzenkappung: Netzladung ERLAUBT — die Wiederaufladung nutzt die freie "
        + "Anschlussleistung unter dem Peak-Ziel (Spezifikation 5.1). Der Schalter bleibt änderbar.";

    [Parameter] public string NetzladungVerbotenText { get; set; } =
        "Vorgabe zu diesem Betriebsziel: Netzladung NICHT erlaubt — der Speicher nimmt nur den "
        + "eigenen Überschuss auf. Der Schalter bleibt änderbar.";
    [Parameter] public FlottenPeakZielVorschlag Vorschlag { get; set; }
    [Parameter] public EventCallback VorschlagUebernehmen { get; set; }
    [Parameter] public EventCallback Bestimmen { get; set; }
    [Parameter] public EventCallback Verweigert { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-flotte-peakziel");
        builder.OpenComponent<SpeicherFlottenBetriebEditor>(2);
        builder.AddComponentParameter(3, "Wert", Wert);
        builder.AddComponentParameter(4, "Fassung", Fassung);
        // Passing the page's WertChanged through lets edits in the editor reach the parent
        // directly.
        builder.AddComponentParameter(5, "WertChanged",
            EventCallback.Factory.Create<FlottenSimulationOptionen>(this, WertChanged));
        builder.AddComponentParameter(6, "Aktiv", Aktiv);
        builder.AddComponentParameter(7, "PlanerVerfuegbar", PlanerVerfuegbar);
        builder.AddComponentParameter(8, "VerteilungZeigen", VerteilungZeigen);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n    ");

        // The grid-charging default line appears for every operating goal, not only the
        // peak-target goals.
        builder.OpenComponent<Herleitungszeile>(10);
        builder.AddComponentParameter(11, "Text", NetzladungText);
        builder.CloseComponent();

        if (HatPeakZiel)
        {
            // The suggestion row needs a suggestion whose AusReihe is true; without a bound
            // VorschlagUebernehmen it shows only the derivation text.
            if (Vorschlag is { AusReihe: true })
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "epos-flotte-peakziel-vorschlag");
                builder.OpenComponent<Herleitungszeile>(14);
                builder.AddComponentParameter(15, "Text", VorschlagHerleitung);
                builder.CloseComponent();
                if (VorschlagUebernehmen.HasDelegate)
                {
                    builder.OpenElement(16, "button");
                    builder.AddAttribute(17, "type", "button");
                    builder.AddAttribute(18, "class", "epos-knopf");
                    // Blazor omits a boolean attribute that is false, so the button is disabled
                    // only while Aktiv is false.
                    builder.AddAttribute(19, "disabled", !Aktiv);
                    builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorschlagUebernehmen));
                    builder.AddContent(21, UebernahmeText);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            if (Bestimmen.HasDelegate)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "epos-flotte-peakziel-bestimmen");
                builder.OpenElement(24, "button");
                builder.AddAttribute(25, "type", "button");
                builder.AddAttribute(26, "class", "epos-knopf");
                // When Moeglich is false, only aria-disabled and the tooltip are set; the button
                // stays clickable unless Aktiv is false.
                builder.AddAttribute(27, "aria-disabled", Moeglich ? null : "true");
                builder.AddAttribute(28, "title", Moeglich ? null : GesperrtText);
                builder.AddAttribute(29, "disabled", !Aktiv);
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BestimmenGeklickt));
                builder.AddContent(31, BestimmenBeschriftung);
                builder.CloseElement();
                // Repeats the refusal reason as visible text next to the button, in addition to
                // the tooltip.
                if (!Moeglich)
                {
                    builder.OpenElement(32, "span");
                    builder.AddAttribute(33, "class", "epos-flotte-hinweis");
                    builder.AddContent(34, GesperrtText);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    public bool HatPeakZiel => Wert.Betriebsziel is FlottenBetriebsziel.Lastspitzenkappung or FlottenBetriebsziel.PvMaximierung;

    /// <summary>
    /// Depends only on whether FlottenPlanerLage counts the current goal as planning.
    /// </summary>
    public bool Moeglich => !FlottenPlanerLage.IstPlanend(Wert.Betriebsziel);

    /// <summary>Adaptiver Startwert (Spezifikation 5.2): kein durch den Planer ermittelter Wert,
    /// daher zwei Beschriftungssätze für Übernahme und Bestimmung.</summary>
    public bool Adaptiv => Wert.PeakZielAdaptiv;

    /// <summary>
    /// FlottenVorgaben decides per goal which of the two parameter texts is shown.
    /// </summary>
    private string NetzladungText => FlottenVorgaben.NetzladungFuer(Wert.Betriebsziel)
        ? NetzladungErlaubtText : NetzladungVerbotenText;

    public string UebernahmeText => Adaptiv ? GrundlastText : VorschlagText;

    public string BestimmenBeschriftung => Adaptiv ? VorausschauText : BestimmenText;

    /// <summary>
    /// Null suggestion gives an empty string. In adaptive mode the maximum daily minimum is
    /// formatted with one optional decimal (42.36 becomes "42.4" under en-US) and placed in
    /// StartwertHerleitung; otherwise the suggestion's own derivation is shown.
    /// </summary>
    public string VorschlagHerleitung => (Vorschlag == null) ? ""
        : Adaptiv
            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, StartwertHerleitung, Vorschlag.TagesminimumMaxKw.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture))
            : Vorschlag.Herleitung;

    /// <summary>
    /// The permission check runs at click time, so a click while a planning goal is set reaches
    /// Verweigert and never Bestimmen.
    /// </summary>
    private Task BestimmenGeklickt() => Moeglich ? Bestimmen.InvokeAsync() : Verweigert.InvokeAsync();
}
