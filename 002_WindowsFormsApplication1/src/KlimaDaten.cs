/*
 * Defines the data types for boiler efficiency curves and for a climate calendar. The calendar
 * pairs a shared part with a set of per-day arrays. KlimazonenKartenlage.Punkt turns latitude and
 * longitude into map coordinates with a conic conformal projection that uses fixed constants.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

public readonly record struct Kesselkurvenpunkt(
    double Laststufe,
    double Wirkungsgrad);

public sealed record Kesselkurve(
    double? RuecklaufC,
    IReadOnlyList<Kesselkurvenpunkt> Punkte);

internal sealed class Klimakalender(
    KlimakalenderGemeinsam gemeinsam,
    KlimakalenderAltweg altweg)
{
    internal KlimakalenderGemeinsam Gemeinsam { get; } = gemeinsam;
    internal KlimakalenderAltweg Altweg { get; } = altweg;
}

internal sealed class KlimakalenderAltweg
{
    /// <summary>
    /// Each array has slots 0 to 364, so there is no slot for a 366th day.
    /// </summary>
    internal readonly double[] Sol_N = new double[365];
    internal readonly double[] Sol_w = new double[365];
    internal readonly double[] Sol_O = new double[365];
    internal readonly double[] Sol_S = new double[365];
    internal readonly double[] A_Temp = new double[365];
    internal readonly int[] TagTyp_W = new int[365];
    internal readonly int[] TagTyp_NW = new int[365];
}

public static class KlimazonenKartenlage
{
    public const double N = 0.786016;
    public const double L0 = 11.56608;
    public const double SX = 14980.77855;
    public const double OX = 577.358221;
    public const double SY = -15111.04378;
    public const double OY = -5996.177837;

    public static bool Punkt(
        double breite,
        double laenge,
        out double x,
        out double y)
    {
        x = y = double.NaN;
        // Near the poles the tangent term tends toward zero or infinity, so latitudes of ±89 and
        // beyond are refused.
        if (!double.IsFinite(breite) ||
            !double.IsFinite(laenge) ||
            breite <= -89 ||
            breite >= 89)
        {
            return false;
        }

        // breite*PI/360 is half the latitude in radians, so t is tan(45° + φ/2) raised to -N.
        var t = Math.Pow(
            Math.Tan(Math.PI / 4 + breite * Math.PI / 360),
            -N);
        var s = N * (laenge - L0) * Math.PI / 180;
        x = OX + SX * t * Math.Sin(s);
        y = OY - SY * t * Math.Cos(s);
        // A successful projection is still rejected if it lands outside the map rectangle.
        if (x < 0 || y < 0 || x > 1303.65 || y > 1349.5)
        {
            x = y = double.NaN;
            return false;
        }
        return true;
    }
}
