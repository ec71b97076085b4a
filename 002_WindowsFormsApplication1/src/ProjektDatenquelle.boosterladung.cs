using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Wärme [MWh], mit der die Wärmepumpe die Solarpuffer nachlud (Booster,
        /// <see cref="SimulationControl.BoosterLesepunktLesen"/>): die Ladung der Puffer ohne die
        /// Pufferladung der Solarthermie. Sie ist Erzeugung der Wärmepumpe, deckt den Bedarf aber
        /// erst mit der Entladung der Puffer; 0 ohne Solarthermie oder ohne ihre Aufteilung.
        /// </summary>
        internal static double BoosterladungMwh(ErgebnisModel e)
        {
            if (e?.Solarthermie?.PufferladungMwh is not double solar) return 0;
            double ladung = e.Pufferspeicher.Where(p => p.Verwendung != SimulationPufferspeicher.VERWENDUNG_KAELTE).Sum(p => p.Ladung_gesamt) / 1000.0;
            return ladung > solar ? ladung - solar : 0;
        }
    }
}
