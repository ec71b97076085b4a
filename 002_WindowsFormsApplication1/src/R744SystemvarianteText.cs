/*
 * Converts R744 system variants to their stored upper-case text and back, tells which variants
 * carry a parallel compressor or an ejector, derives the effect flags of an operating point from
 * the pressures it supplies, and checks the variant's input fields, returning the first failing
 * message or null.
 */
using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Die gespeicherte Schreibweise der R744-Systemvarianten und ihre Regeln: welche Variante einen
/// Parallelverdichter oder Ejektor führt, welche Wirkung sie im Kreisprozess hat und welche Felder
/// sie verlangt.
/// </summary>
public static class R744SystemvarianteText
{
    /// <summary>
    /// Basis shares Einstufig's value, so it also gives "EINSTUFIG".
    /// </summary>
    public static string Text(R744Systemvariante v) => v switch { R744Systemvariante.Parallel => "PARALLEL", R744Systemvariante.Ejektor => "EJEKTOR", R744Systemvariante.ParallelEjektor => "PARALLEL_EJEKTOR", _ => "EINSTUFIG" };
    public static R744Systemvariante? AusText(string text)
    {
        string t = text?.Trim();
        // Missing or blank text counts as Einstufig; text matching no variant gives null. Case is
        // ignored after trimming.
        if (string.IsNullOrEmpty(t)) return R744Systemvariante.Einstufig;
        foreach (var v in Enum.GetValues<R744Systemvariante>())
        {
            if (string.Equals(Text(v), t, StringComparison.OrdinalIgnoreCase))
                return v;
        }
        return null;
    }
    public static bool MitParallelverdichter(R744Systemvariante v) => v is R744Systemvariante.Parallel or R744Systemvariante.ParallelEjektor;
    public static bool MitEjektor(R744Systemvariante v) => v is R744Systemvariante.Ejektor or R744Systemvariante.ParallelEjektor;
    public static R744Variantenwirkung Wirkung(R744Systemvariante v, double? mitteldruckBar, double? ejektorhubBar)
    {
        if (v == R744Systemvariante.Einstufig) return R744Variantenwirkung.Keine;
        var w = R744Variantenwirkung.Keine;
        // The parallel flag needs both a parallel variant and a middle pressure; the ejector flag
        // needs only an ejector lift.
        if (MitParallelverdichter(v) && mitteldruckBar != null)
            w |= R744Variantenwirkung.Parallelverdichter;
        if (ejektorhubBar != null)
            w |= R744Variantenwirkung.Ejektor;
        // Example: Parallel with no middle pressure and no ejector lift gives Bypass.
        return w != R744Variantenwirkung.Keine ? w : R744Variantenwirkung.Bypass;
    }
    internal static string PruefenFelder(R744Systemvariante v, double ejektorWirkungsgrad, double? mitteldruckBar, double? mitteldruckMaxBar, double saugdruckNennBar)
    {
        // Checks run in order and stop at the first failure.
        if (!Enum.IsDefined(v)) return "Systemvariante: unbekannt";
        if (MitEjektor(v) && !Im(ejektorWirkungsgrad, 0.05, 0.5))
            return "EjektorWirkungsgrad: 0,05 … 0,5";
        if (!MitParallelverdichter(v)) return null;
        // Example: nominal suction pressure 30 bar gives 31 bar; 5 bar gives the floor of 10 bar.
        double parallelMin = Math.Max(10, saugdruckNennBar + 1);
        if (mitteldruckBar is { } mitteldruck && !Im(mitteldruck, parallelMin, 73.77))
            return "MitteldruckBar: Saugdruck am Nennpunkt + 1 bar … p_krit";
        if (mitteldruckMaxBar != null && !Im(mitteldruckMaxBar.Value, parallelMin, 73.77))
            return "MitteldruckMaxBar: Saugdruck am Nennpunkt + 1 bar … p_krit";
        return null;
    }
    /// <summary>
    /// Without a stored maximum, the limit is 2 bar below the critical pressure.
    /// </summary>
    internal static double MitteldruckObergrenze(double? mitteldruckMaxBar, R744Stoffwerte stoff) =>
        mitteldruckMaxBar ?? stoff.KritischerDruck - 2;
    /// <summary>
    /// NaN and infinities fail; both bounds are inclusive.
    /// </summary>
    static bool Im(double x, double min, double max) => !double.IsNaN(x) && !double.IsInfinity(x) && x >= min && x <= max;
}
