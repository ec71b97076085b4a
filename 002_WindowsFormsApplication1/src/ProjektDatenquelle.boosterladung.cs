using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Wärme [MWh], mit der die Erzeuger einer Art (<paramref name="schluessel"/> der Deckungsfolge, etwa
        /// „HEIZKESSEL“) Puffer luden: ihre Wärmeproduktion <paramref name="waermeproduktionMwh"/> ohne ihre Stundenreihen
        /// an den Bedarf (<see cref="SimulationControl.REIHE_ERZEUGER"/>), die die Pufferladung nicht zählen; 0 ohne
        /// Ladung oder ohne Stundenreihen des Ergebnisses.
        /// </summary>
        internal static double PufferladungMwh(List<SimulationControl.Ergebnisreihe> reihen, string schluessel, double waermeproduktionMwh)
        {
            if (reihen.Count == 0) return 0;
            double ladung = waermeproduktionMwh - ReihenMwh(reihen, SimulationControl.REIHE_ERZEUGER + schluessel + ":");
            return ladung > 1e-9 ? ladung : 0;
        }

        /// <summary>
        /// Die Wärme [MWh], die aus den Puffern kam, die die Erzeuger einer Art luden: ihr Teil an der Entladung
        /// (<see cref="SimulationControl.REIHE_AUSPUFFER"/>, <see cref="SimulationControl.Solarlauf.EntladungJeAnlage"/>).
        /// </summary>
        internal static double AusPufferMwh(List<SimulationControl.Ergebnisreihe> reihen, string schluessel) =>
            ReihenMwh(reihen, SimulationControl.REIHE_AUSPUFFER + schluessel + ":");

        private static double ReihenMwh(List<SimulationControl.Ergebnisreihe> reihen, string vorsatz) =>
            reihen.Where(r => r.Reihe.StartsWith(vorsatz, System.StringComparison.Ordinal)).Sum(r => r.Werte.Sum()) / 1000.0;
    }
}
