/*
 * Holds twelve monthly mean outdoor temperatures and relative humidities, stored as fractions from
 * 0 to 1. The constructor checks both series and copies them into arrays. AusStunden averages an
 * 8760-hour series month by month between cumulative hour boundaries. It returns a result carrying
 * either the climate or the reason it could not be built, together with the affected months.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Monatsmittel des Außenklimas: zwölf Monatstemperaturen und zwölf relative Feuchten (Anteil 0 … 1).</summary>
public sealed class Monatsklima
{
    public Monatsklima(IReadOnlyList<double> thetaE_C, IReadOnlyList<double> phiE)
    {
        if (thetaE_C == null || thetaE_C.Count != 12)
            throw new System.ArgumentException("zwölf Monatstemperaturen", nameof(thetaE_C));
        if (phiE == null || phiE.Count != 12)
            throw new System.ArgumentException("zwölf Monatsfeuchten", nameof(phiE));
        // The negated comparisons also reject NaN, because NaN fails both tests.
        if (phiE.Any(f => !(f >= 0) || !(f <= 1)))
            throw new System.ArgumentOutOfRangeException(nameof(phiE), "Feuchte als Anteil 0 … 1");
        ThetaE_C = thetaE_C.ToArray();
        PhiE     = phiE.ToArray();
    }

    /// <summary>Temperaturabschlag für beheizte Bereiche, zwei Kelvin.</summary>
    public const double ABSCHLAG_BEHEIZT_K = 2.0;
    /// <summary>Temperaturabschlag für den Dachraum, zwei Kelvin.</summary>
    public const double ABSCHLAG_DACH_K    = 2.0;

    /// <summary>Stunden eines Jahres ohne Schalttag.</summary>
    public const int STUNDEN_JAHR = 8760;

    public IReadOnlyList<double> ThetaE_C { get; }
    public IReadOnlyList<double> PhiE     { get; }

    public double PE_Pa(int monatIndex) => Saettigungsdampfdruck.Teildruck(ThetaE_C[monatIndex], PhiE[monatIndex]);

    /// <summary>Eine neue Monatsklima-Zeitreihe mit einheitlich abgesenkter Temperatur.</summary>
    public Monatsklima Abgesenkt(double abschlag_K)
        => new(ThetaE_C.Select(t => t - abschlag_K).ToArray(), PhiE);

    /// <summary>Tage je Monat; Februar ohne Schaltjahr-Berücksichtigung.</summary>
    public static readonly IReadOnlyList<int> TAGE_JE_MONAT = [ 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 ];
    public static int[] Monatsgrenzen()
    {
        var z = new int[13];
        // z[m] is the first hour of month m: z[1] = 744, z[2] = 744 + 672 = 1416, z[12] = 8760.
        for (int m = 0; m < 12; m++) z[m + 1] = z[m] + TAGE_JE_MONAT[m] * 24;
        return z;
    }

    public static Monatsklimaergebnis AusStunden(IReadOnlyList<double?>? temperatur, IReadOnlyList<double?>? luftfeuchte)
    {
        int n = temperatur?.Count ?? 0;
        if (n == 0) return new Monatsklimaergebnis(null, Monatsklimasperre.KeineReihe, System.Array.Empty<int>(), 0);
        // A null humidity series passes this check. Every month then counts humidity as missing,
        // and the result is blocked with LuftfeuchteFehlt.
        if (n != STUNDEN_JAHR || (luftfeuchte != null && luftfeuchte.Count != n))
            return new Monatsklimaergebnis(null, Monatsklimasperre.Stundenzahl, System.Array.Empty<int>(), n);

        var grenzen = Monatsgrenzen();
        var tMit = new double[12]; var fMit = new double[12];
        var fehltT = new List<int>(); var fehltF = new List<int>();
        for (int ent = 0; ent < 12; ent++)
        {
            double summeT = 0, summeF = 0; bool lT = false, lF = false;
            for (int s = grenzen[ent]; s < grenzen[ent + 1]; s++)
            {
                var t = temperatur![s];
                // A null or NaN hour flags the whole month. The divisor below still counts every
                // hour, so a mean is used only when no hour is flagged.
                if (t is { } tv && !double.IsNaN(tv)) summeT += tv; else lT = true;
                var f = luftfeuchte is null ? (double?)null : luftfeuchte[s];
                if (f is { } fv && !double.IsNaN(fv)) summeF += fv; else lF = true;
            }
            int module = grenzen[ent + 1] - grenzen[ent];
            tMit[ent] = summeT / module;
            // Hourly humidity arrives in percent and is clamped to 0 … 1 so the constructor check
            // passes. For example, 744 hours at 80 give 0.8.
            fMit[ent] = System.Math.Max(0, System.Math.Min(1, summeF / module / 100));
            if (lT) fehltT.Add(ent + 1);
            if (lF) fehltF.Add(ent + 1);
        }
        // Temperature gaps take precedence over humidity gaps. The listed months are numbered from
        // 1.
        if (fehltT.Count > 0) return new Monatsklimaergebnis(null, Monatsklimasperre.TemperaturFehlt, fehltT, n);
        if (fehltF.Count > 0) return new Monatsklimaergebnis(null, Monatsklimasperre.LuftfeuchteFehlt, fehltF, n);
        return new Monatsklimaergebnis(new Monatsklima(tMit, fMit), Monatsklimasperre.Keine, System.Array.Empty<int>(), n);
    }
}
