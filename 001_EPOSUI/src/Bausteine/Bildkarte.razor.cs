/*
 * Draws an image with an optional SVG overlay of clickable areas and a marker point, and keeps the
 * chosen area in step with the parent. Render output depends on the parameters: the overlay
 * appears when there is at least one area or a marker. When neither is present, a load-error note
 * may appear instead. Clicking, double-clicking or pressing Enter or space on an area goes through
 * Waehlen, which updates Gewaehlt and raises GewaehltChanged. A double-click additionally raises
 * Uebernommen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

public class Bildkarte : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-bildkarte");

        builder.OpenElement(2, "img");
        builder.AddAttribute(3, "class", "epos-bildkarte-bild");
        builder.AddAttribute(4, "src", BildUrl);
        builder.AddAttribute(5, "alt", Bildbeschreibung);
        builder.CloseElement();

        // The overlay needs at least one area or a marker. LadefehlerText is shown only when
        // neither exists, so an image with areas never shows the error note.
        if (Flaechen is { Count: > 0 } || Marke is not null)
        {
            builder.OpenElement(6, "svg");
            builder.AddAttribute(7, "class", "epos-bildkarte-flaechen");
            builder.AddAttribute(8, "viewBox", ViewBox);
            builder.AddAttribute(9, "preserveAspectRatio", "xMidYMid meet");
            builder.AddAttribute(10, "role", "group");
            builder.AddAttribute(11, "aria-label", Bildbeschreibung);

            // Flaechen may be null while a marker alone opened the overlay, so null is treated as
            // an empty list.
            foreach (var f in Flaechen ?? Array.Empty<Flaeche>())
            {
                builder.OpenElement(12, "path");
                builder.AddAttribute(13, "d", f.Pfad);
                builder.AddAttribute(14, "fill-rule", "evenodd");
                // Klasse and aria-pressed both compare against Gewaehlt, so the highlighted area
                // and the announced pressed state always match.
                builder.AddAttribute(15, "class", Klasse(f.Schluessel));
                builder.AddAttribute(16, "tabindex", "0");
                builder.AddAttribute(17, "role", "button");
                builder.AddAttribute(18, "aria-label", f.Hinweis);
                builder.AddAttribute(19, "aria-pressed", f.Schluessel == Gewaehlt ? "true" : "false");
                // Each handler captures its own f, because the foreach variable is fresh per
                // iteration, so every path reports its own key.
                builder.AddAttribute(20, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(f.Schluessel)));
                builder.AddAttribute(21, "ondblclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(f.Schluessel)));
                builder.AddAttribute(22, "onkeydown",
                    EventCallback.Factory.Create<KeyboardEventArgs>(this, e => BeiTaste(e, f.Schluessel)));
                builder.OpenElement(23, "title");
                builder.AddContent(24, f.Hinweis);
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Marke is not null)
            {
                builder.OpenElement(25, "g");
                builder.AddAttribute(26, "class", "epos-bildkarte-marke");
                builder.AddAttribute(27, "role", "img");
                builder.AddAttribute(28, "aria-label", Marke.Hinweis);
                builder.OpenElement(29, "title");
                builder.AddContent(30, Marke.Hinweis);
                builder.CloseElement();

                // The marker is drawn twice at the same point: a ring of radius 14 and a core of
                // radius 5, both in viewBox units.
                builder.OpenElement(32, "circle");
                builder.AddAttribute(33, "class", "epos-bildkarte-marke-ring");
                builder.AddAttribute(34, "cx", Zahl(Marke.X));
                builder.AddAttribute(35, "cy", Zahl(Marke.Y));
                builder.AddAttribute(36, "r", "14");
                builder.CloseElement();

                builder.OpenElement(38, "circle");
                builder.AddAttribute(39, "class", "epos-bildkarte-marke-kern");
                builder.AddAttribute(40, "cx", Zahl(Marke.X));
                builder.AddAttribute(41, "cy", Zahl(Marke.Y));
                builder.AddAttribute(42, "r", "5");
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
        }
        else if (!string.IsNullOrEmpty(LadefehlerText))
        {
            builder.OpenElement(43, "p");
            builder.AddAttribute(44, "class", "epos-bildkarte-ladefehler");
            builder.AddAttribute(45, "role", "status");
            builder.AddContent(46, LadefehlerText);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    [Parameter] public string BildUrl { get; set; } = "";
    [Parameter] public string Bildbeschreibung { get; set; } = "";
    [Parameter] public string ViewBox { get; set; } = "";
    [Parameter] public string LadefehlerText { get; set; } = "";
    [Parameter] public Punkt? Marke { get; set; }

    /// <summary>
    /// Formats with at most two decimals and a dot separator regardless of the user's culture, e.g.
    /// 3.5 gives "3.5" and 10.0 gives "10". A comma-culture string such as "3,5" would not be a
    /// valid SVG number.
    /// </summary>
    private static string Zahl(double w) =>
        w.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);

    [Parameter] public IReadOnlyList<Flaeche>? Flaechen { get; set; }
    [Parameter] public int Gewaehlt { get; set; }
    [Parameter] public EventCallback<int> GewaehltChanged { get; set; }
    [Parameter] public EventCallback<int> Uebernommen { get; set; }

    private string Klasse(int schluessel) =>
        schluessel == Gewaehlt
            ? "epos-bildkarte-flaeche epos-bildkarte-flaeche--gewaehlt"
            : "epos-bildkarte-flaeche";

    /// <summary>
    /// Selecting the already chosen area does nothing, so GewaehltChanged fires only on a real
    /// change.
    /// </summary>
    private async Task Waehlen(int schluessel)
    {
        if (schluessel == Gewaehlt) return;
        // Gewaehlt is set locally before the callback, so the highlight moves on the next render
        // even if the parent does not bind the value back.
        Gewaehlt = schluessel;
        await GewaehltChanged.InvokeAsync(schluessel);
    }

    private async Task Uebernehmen(int schluessel)
    {
        // Waehlen runs first so the double-clicked area is the chosen one. Uebernommen is raised
        // even when the area was already selected.
        await Waehlen(schluessel);
        await Uebernommen.InvokeAsync(schluessel);
    }

    /// <summary>
    /// Only Enter and space act, and they only select. Keyboard users have no path to Uebernommen
    /// here.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e, int schluessel)
        => (e.Key is "Enter" or " ") ? Waehlen(schluessel) : Task.CompletedTask;

    public sealed record Flaeche(int Schluessel, string Pfad, string Hinweis);
    public sealed record Punkt(double X, double Y, string Hinweis);
}
