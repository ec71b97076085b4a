using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Wärme [MWh], mit der die Erzeuger der Kaskade die Puffer luden (die Wärmepumpe als Booster,
        /// <see cref="SimulationControl.BoosterLesepunktLesen"/>, und die Lader der Senkenlisten): die Ladung der Puffer ohne die
        /// Pufferladung der Solarthermie. Sie ist Erzeugung der Erzeuger, deckt den Bedarf aber
        /// erst mit der Entladung der Puffer; 0 ohne Solarthermie oder ohne ihre Aufteilung.
        /// </summary>
        internal static double BoosterladungMwh(ErgebnisModel e)
        {
            if (e?.Solarthermie?.PufferladungMwh is not double solar) return 0;
            double ladung = e.Pufferspeicher.Where(p => p.Verwendung != SimulationPufferspeicher.VERWENDUNG_KAELTE).Sum(p => p.Ladung_gesamt) / 1000.0;
            return ladung > solar ? ladung - solar : 0;
        }

        /// <summary>
        /// Die Wärme [MWh], mit der die Erzeuger einer Art (<paramref name="schluessel"/> der Deckungsfolge, etwa
        /// „HEIZKESSEL“) Puffer luden: ihre Wärmeproduktion <paramref name="waermeproduktionMwh"/> ohne ihre Stundenreihen
        /// an den Bedarf (<see cref="SimulationControl.REIHE_ERZEUGER"/>), die die Pufferladung nicht zählen; 0 ohne
        /// Ladung oder ohne Stundenreihen des Ergebnisses.
        /// </summary>
        internal static double PufferladungMwh(int idErgebnis, string schluessel, double waermeproduktionMwh)
        {
            var reihen = SimulationControl.ReihenLesen(idErgebnis);
            if (reihen.Count == 0) return 0;
            double ladung = waermeproduktionMwh - reihen.Where(r => r.Reihe.StartsWith(SimulationControl.REIHE_ERZEUGER + schluessel + ":", System.StringComparison.Ordinal))
                .Sum(r => r.Werte.Sum()) / 1000.0;
            return ladung > 1e-9 ? ladung : 0;
        }
    }
}
