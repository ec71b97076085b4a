using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Balken mit vier Ladeständen: Reserveladestand, Sofortladestand, Zielladestand und Höchstladestand.
/// Jeder Ladestand wird auf 0 bis 100 Prozent begrenzt.
/// </summary>
public class Ladestandsbalken : ComponentBase
{
    /// <summary>
    /// Der Reserveladestand.
    /// </summary>
    [Parameter] public double Reserve { get; set; }

    /// <summary>
    /// Der Sofortladestand.
    /// </summary>
    [Parameter] public double Sofort { get; set; }

    /// <summary>
    /// Der Zielladestand.
    /// </summary>
    [Parameter] public double Ziel { get; set; }

    /// <summary>
    /// Der Höchstladestand.
    /// </summary>
    [Parameter] public double Hoechst { get; set; }

    /// <summary>
    /// Wahr, wenn nur Reserve- und Höchstladestand gezeigt werden;
    /// Zonen und Marken für Sofort- und Zielladestand entfallen dann.
    /// </summary>
    [Parameter] public bool NurReserveUndHoechst { get; set; }

    /// <summary>
    /// Bezeichnung des Ladestandsbalkens für Hilfstechnik.
    /// </summary>
    [Parameter] public string Bezeichnung { get; set; } = "Ladestände als Balken mit vier Marken";

    /// <summary>
    /// Text der Marke zum Reserveladestand.
    /// </summary>
    [Parameter] public string TextReserve { get; set; } = "Reserveladestand";

    /// <summary>
    /// Text der Marke zum Sofortladestand.
    /// </summary>
    [Parameter] public string TextSofort { get; set; } = "Sofortladestand";

    /// <summary>
    /// Text der Marke zum Zielladestand.
    /// </summary>
    [Parameter] public string TextZiel { get; set; } = "Zielladestand bis zur Abfahrt";

    /// <summary>
    /// Text der Marke zum Höchstladestand.
    /// </summary>
    [Parameter] public string TextHoechst { get; set; } = "Höchstladestand mit PV";

    /// <summary>
    /// Alle gezeigten Ladestände als ein Satz, für Hilfstechnik.
    /// </summary>
    public string Beschreibung => Bezeichnung + ": " + string.Join(", ", Beschreibungen());

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ladestand");
        builder.AddAttribute(2, "role", "img");
        builder.AddAttribute(3, "aria-label", Beschreibung);
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-ladestand-balken");

        // Each zone starts where the previous level ends, after clamping, so the shaded zones
        // follow one another from left to right.
        Zone(builder, "reserve", 0, Grenze(Reserve));
        if (!NurReserveUndHoechst)
        {
            // The width is the clamped difference and is never negative. For example, Reserve 30
            // and Sofort 20 give the sofort zone a width of 0, so levels out of order never draw
            // backwards.
            Zone(builder, "sofort", Grenze(Reserve), Breite(Reserve, Sofort));
            Zone(builder, "ziel", Grenze(Sofort), Breite(Sofort, Ziel));
            Zone(builder, "hoechst", Grenze(Ziel), Breite(Ziel, Hoechst));
        }
        else
        {
            // In this mode one zone covers everything from the reserve to the maximum, because the
            // sofort and ziel levels are not shown.
            Zone(builder, "hoechst", Grenze(Reserve), Breite(Reserve, Hoechst));
        }

        // Markers are added after all zones, so each marker comes after the zones in the markup.
        MarkeZeichnen(builder, "reserve", Reserve, TextReserve);
        if (!NurReserveUndHoechst)
        {
            MarkeZeichnen(builder, "sofort", Sofort, TextSofort);
            MarkeZeichnen(builder, "ziel", Ziel, TextZiel);
        }
        MarkeZeichnen(builder, "hoechst", Hoechst, TextHoechst);

        builder.CloseElement();
        // The scale is hidden from assistive technology because the aria-label on the outer
        // element already gives every value.
        builder.AddMarkupContent(30, "<div class=\"epos-ladestand-skala\" aria-hidden=\"true\"><span>0 %</span><span>50 %</span><span>100 %</span></div>");
        builder.CloseElement();
    }

    /// <summary>
    /// Every call reuses sequence numbers 10 to 13. The zones always appear in the same order for a
    /// given NurReserveUndHoechst, so the diff can match them by position.
    /// </summary>
    private static void Zone(RenderTreeBuilder builder, string art, double links, double breite)
    {
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-ladestand-zone epos-ladestand-zone--" + art);
        builder.AddAttribute(12, "style", "left:" + Prozent(links) + ";width:" + Prozent(breite));
        builder.CloseElement();
    }

    private static void MarkeZeichnen(RenderTreeBuilder builder, string art, double wert, string text)
    {
        builder.OpenElement(20, "span");
        builder.AddAttribute(21, "class", "epos-ladestand-marke");
        builder.AddAttribute(22, "data-marke", art);
        // The marker's position is clamped, but its title shows the raw value. For example, 120 is
        // placed at 100% and labelled "120 %".
        builder.AddAttribute(23, "style", "left:" + Prozent(Grenze(wert)));
        builder.AddAttribute(24, "title", Marke(text, wert));
        builder.CloseElement();
    }

    private IEnumerable<string> Beschreibungen()
    {
        yield return Marke(TextReserve, Reserve);
        if (!NurReserveUndHoechst)
        {
            yield return Marke(TextSofort, Sofort);
            yield return Marke(TextZiel, Ziel);
        }
        yield return Marke(TextHoechst, Hoechst);
    }

    /// <summary>
    /// The text uses the current culture because it is meant to be read, for example "12,5 %" under
    /// German settings. Values are rounded to at most one decimal place.
    /// </summary>
    private static string Marke(string text, double wert) =>
        $"{text} {wert.ToString("0.#", CultureInfo.CurrentCulture)} %";

    /// <summary>
    /// NaN is treated as 0, and any other value is held between 0 and 100. For example, -5 becomes
    /// 0 and 130 becomes 100.
    /// </summary>
    private static double Grenze(double w) =>
        double.IsNaN(w) ? 0 : Math.Clamp(w, 0, 100);

    private static double Breite(double von, double bis) =>
        Math.Max(0, Grenze(bis) - Grenze(von));

    /// <summary>
    /// The invariant culture keeps a decimal point for CSS. For example, 12.5 gives "12.5%",
    /// whereas a German culture would give an invalid "12,5%".
    /// </summary>
    private static string Prozent(double w) =>
        w.ToString("0.####", CultureInfo.InvariantCulture) + "%";
}
