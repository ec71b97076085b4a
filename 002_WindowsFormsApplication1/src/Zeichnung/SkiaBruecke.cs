/*
 * Converts SkiaSharp colours, points and rectangles into the drawing model's own types and back,
 * each as a field-by-field copy.
 */
using System.Collections.Generic;
using SkiaSharp;

namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Skiatypen erst an der Grenze in Modell- oder geometrische Typen fassen.</summary>
public static class SkiaBruecke
{
    public static Farbe Modellfarbe(this SKColor f) => new(f.Red, f.Green, f.Blue, f.Alpha);
    /// <summary>
    /// The model colour is then mapped to a palette tone via Farbpalette.
    /// </summary>
    public static Farbton Ton(this SKColor f) => Farbpalette.Ton(f.Modellfarbe());

    public static SKColor Skiafarbe(this Farbe f) => new(f.R, f.G, f.B, f.A);

    public static Punkt Modellpunkt(this SKPoint p) => new(p.X, p.Y);
    public static SKPoint Skiapunkt(this Punkt p) => new(p.X, p.Y);

    /// <summary>
    /// Left, Top, Width and Height map to X, Y, Breite and Hoehe, which Skiarahmen reverses with
    /// SKRect.Create.
    /// </summary>
    public static Rahmen Modellrahmen(this SKRect r) => new(r.Left, r.Top, r.Width, r.Height);
    public static SKRect Skiarahmen(this Rahmen r) => SKRect.Create(r.X, r.Y, r.Breite, r.Hoehe);

    /// <summary>
    /// A null list gives an empty list rather than null; capacity is preset to the input count.
    /// </summary>
    public static List<Punkt> Modellpunkte(IReadOnlyList<SKPoint>? punkte)
    {
        var ergebnis = new List<Punkt>(punkte?.Count ?? 0);
        if (punkte != null)
            foreach (SKPoint p in punkte)
                ergebnis.Add(new Punkt(p.X, p.Y));
        return ergebnis;
    }
}
