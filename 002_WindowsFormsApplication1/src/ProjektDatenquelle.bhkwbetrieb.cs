using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was der Reiter BHKW aus dem Betrieb nach der Kennlinie (Schritt <see cref="ErgebnisBhkwbetriebSchema.SCHRITT"/>)
    /// und aus den Puffern zeigt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt je Modul Teillast-Mehrbrennstoff (mit Kennlinie), Starts und Anfahrverlust (mit Taktangaben), für alle
        /// BHKW die Überschusswärme der Stromführung und, wie bei Wärmepumpe und Kessel, die Ladung der Puffer
        /// (<see cref="PufferladungMwh"/>) und ihren Teil an der Entladung (<see cref="AusPufferMwh"/>).
        /// </summary>
        private static void BhkwbetriebLaden(SimulationErgebnisCtrl.BhkwErgebnis d, ErgebnisBHKWModel e, List<SimulationControl.Ergebnisreihe> reihen)
        {
            for (int i = 0; i < d.Module.Count && i < e.Module.Count; i++)
            {
                var (m, z) = (e.Module[i], d.Module[i]);
                (z.MitKennlinie, z.TeillastMehrbrennstoffKwh) = (m.Kennlinie, m.Teillast_Mehrbrennstoff);
                (z.MitTakten, z.Starts, z.AnfahrverlustKwh) = (m.Takten, m.Starts, m.Anfahrverlust);
            }
            d.WaermeueberschussMwh = e.Module.Sum(m => m.Waermeueberschuss);
            d.SpeicherladungMwh = PufferladungMwh(reihen, "BHKW_WAERME", d.WaermeproduktionMwh);
            d.SpeicherdeckungMwh = AusPufferMwh(reihen, "BHKW_WAERME");
        }
    }
}
