/*
 * Finds the lowest integrated free-cooling limit temperature among a project's chillers. It
 * returns null when the project id is not positive, when no chiller qualifies, or when any step
 * throws.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>Niedrigste Grenztemperatur der integrierten Freikühlung über die Kältemaschinen eines Projekts.</summary>
    internal static class FreikuehlungIntegriertBerichtsquelle
    {
        internal static double? GrenzeC(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            try
            {
                // Read once before the loop and applied to every chiller; when it is null, each
                // chiller gets 5 instead.
                double? reihe = SimulationControl.AuslegungsspreizungKuehlung(idProjekt);
                double? niedrigste = null;
                foreach (KaeltemaschineAnlageModel el in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
                {
                    if (el == null || !el.IdKaeltemaschine.HasValue) continue;
                    KaeltemaschineModel modell = KaeltemaschineCtrl.LadenStill(el.IdKaeltemaschine.Value);
                    // Models with a non-null Sorption value are skipped before conversion, as are
                    // unloadable ones.
                    if (modell == null || modell.Sorption != null) continue;
                    Kaeltemaschine km = Kaeltemaschine.AusModell(modell, out bool sorption);
                    if (km == null || !km.IntegrierteFreikuehlungWirksam) continue;
                    // Assigned before FkIntegriertGrenzeC is read.
                    km.ReiheSpreizungK = reihe ?? 5;
                    double grenze = km.FkIntegriertGrenzeC;
                    // NaN or infinite limits are ignored so they cannot poison the minimum; limits
                    // 12.5, NaN and 9.0 yield 9.0.
                    if (double.IsNaN(grenze) || double.IsInfinity(grenze)) continue;
                    if (!niedrigste.HasValue || grenze < niedrigste.Value) niedrigste = grenze;
                }
                return niedrigste;
            }
            catch (Exception)
            {
                // Any exception discards a partly found minimum as well.
                return null;
            }
        }
    }
}
