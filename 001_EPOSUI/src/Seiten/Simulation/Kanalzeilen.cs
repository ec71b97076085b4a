/*
 * Turns a per-channel MWh array into labelled rows: heating from index 0, hot water from index 1,
 * process from index 2.
 */
using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>Davon-Zeilen je Kanal: Heizung, Warmwasser und — nur wenn vorhanden — Prozess.</summary>
internal static class Kanalzeilen
{
    public static IEnumerable<(string, double)> Davon(double[] kanalMwh)
    {
        // A null or short array reads missing indexes as 0, so {5.0} gives heating 5, hot water 0
        // and no process row.
        double Wert(int k) => kanalMwh is null || k >= kanalMwh.Length ? 0d : kanalMwh[k];

        yield return (Resource.SIMERG_LBL_DAVON_HEIZUNG, Wert(0));
        yield return (Resource.SIMERG_LBL_DAVON_WARMWASSER, Wert(1));
        if (Wert(2) > 0d)
            yield return (Resource.SIMERG_LBL_DAVON_PROZESS, Wert(2));
    }
}
