/*
 * Builds a map from chiller id to part-load read values for a project's chillers. A non-positive
 * id gives an empty map, and any exception empties it rather than returning a partial map.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Lädt die Teillast-Lesewerte der Kältemaschinen eines Projekts.</summary>
    internal static class KaeltemaschineTeillastBerichtsquelle
    {
        internal static Dictionary<int, KaeltemaschineTeillastLesewerte> Lade(int idProjekt)
        {
            var ergebnis = new Dictionary<int, KaeltemaschineTeillastLesewerte>();
            if (idProjekt <= 0) return ergebnis;
            try
            {
                foreach (int id in KaeltemaschineCtrl.IdsImProjektStill(idProjekt))
                {
                    KaeltemaschineTeillastLesewerte werte = KaeltemaschineTeillastLesewerte.Aus(
                        KaeltemaschineCtrl.LadenStill(id));
                    // Ids whose values come back null are left out, and a repeated id overwrites
                    // its earlier entry.
                    if (werte != null) ergebnis[id] = werte;
                }
            }
            catch (Exception) { ergebnis.Clear(); }
            return ergebnis;
        }
    }
}
