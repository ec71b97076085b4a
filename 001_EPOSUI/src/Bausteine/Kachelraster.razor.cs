using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Raster aus Kacheln. Ohne feste Breite füllen die Kachelspalten die
/// verfügbare Breite, jede mindestens <see cref="Mindestbreite"/> breit; mit
/// fester Breite ist jede Spalte höchstens <see cref="Hoechstbreite"/> breit.
/// Die Maße gehen als CSS-Variablen an das Raster.
/// </summary>
public class Kachelraster : ComponentBase
{
    /// <summary>
    /// Die Kacheln, als wirkende Schnittelemente einzelne <c>Kachel</c>n.
    /// </summary>
    [Parameter] public RenderFragment? KindInhalt { get; set; }

    /// <summary>
    /// Die Mindestbreite je Kachelspalte in CSS-Pixeln; Vorgabe 220.
    /// </summary>
    [Parameter] public int Mindestbreite { get; set; } = 220;

    /// <summary>
    /// Feste Breite je Kachel in CSS-Pixeln: größer als null, so wird je
    /// Spalte höchstens diese Breite gesetzt; sonst gilt die Mindestbreite.
    /// </summary>
    [Parameter] public int Hoechstbreite { get; set; }

    /// <summary>Stehen feste Breiten an.</summary>
    private bool Fest
        => Hoechstbreite > 0;

    /// <summary>
    /// A Hoechstbreite of zero or below counts as not fixed.
    /// </summary>
    private string Klasse
        => Fest ? "epos-kachelraster epos-kachelraster--fest"
                : "epos-kachelraster";

    /// <summary>
    /// Only one variable is ever set, so Mindestbreite has no effect in fixed mode. Invariant
    /// formatting keeps the number free of separators, for example "--epos-kachel-min: 220px".
    /// </summary>
    private string Stil
        => Fest ? "--epos-kachel-max: " + Zahl(Hoechstbreite) + "px"
                : "--epos-kachel-min: " + Zahl(Mindestbreite) + "px";

    private static string Zahl(int wert)
        => wert.ToString(CultureInfo.InvariantCulture);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Klasse);
        builder.AddAttribute(2, "style", Stil);
        builder.AddContent(3, KindInhalt);
        builder.CloseElement();
    }
}
