using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Umrisse der Klimazonen für die Karte der Wärmequelle Erdreich: je Zone ihre Nummer und
    /// ihr SVG-Pfad im Koordinatenrahmen „0 0 1303.65 1349.50“ der Karte.
    /// <para>
    /// Die Pfaddaten stehen im Baum nirgends (weder als Datei noch im Schema); die Tafel ist deshalb
    /// leer, und die Karte zeigt keine Zonen. Die Klimazone bleibt über die Auswahlliste wählbar.
    /// </para>
    /// </summary>
    public static class KlimazonenPfade
    {
        private static readonly (int Zone, string Pfad)[] PFADE = { };

        /// <summary>Alle Zonen mit Umriss, nach Zonennummer.</summary>
        public static IReadOnlyList<(int Zone, string Pfad)> Alle() => PFADE;
    }
}
