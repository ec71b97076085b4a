using System;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Der höchste Vorlauf, den der Erzeuger erreicht [°C] (Wärmepumpe: die höchste Kennlinie); NaN ohne Grenze.</summary>
            public double VorlaufMaxC = double.NaN;
        }

        /// <summary>
        /// Der höchste Vorlauf der Prozesswärmezeilen des Projekts (<c>Tab_Prozesswaerme.Vorlauf</c> ihrer Kopien) [°C];
        /// NaN ohne Angabe. Ein Erzeuger mit niedrigerem <see cref="Laufanlage.VorlaufMaxC"/> deckt keine Prozesswärme.
        /// </summary>
        private static double ProzessvorlaufLesen(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Z_Projekt_Prozesswaerme") || !DataRepository.SpalteVorhanden("Tab_Prozesswaerme", "Vorlauf")) return double.NaN;
            return DataRepository.GetDataTable("SELECT \"ID_Prozesswaerme\" FROM \"Z_Projekt_Prozesswaerme\" WHERE \"ID_Projekt\" = ?", new DbParam("@p", idProjekt))
                .Rows.Cast<DataRow>().Select(r => ProzesswaermeStammCtrl.ProjektTemperaturpaar(StilleDb.Zahl(r[0])).Item1 ?? double.NaN)
                .Where(v => !double.IsNaN(v)).DefaultIfEmpty(double.NaN).Max();
        }

        /// <summary>Was <paramref name="a"/> vom Rest <paramref name="rest"/> decken darf: ohne den offenen Prozessteil, wenn er den Prozessvorlauf nicht erreicht.</summary>
        private static double Prozessfrei(Laufanlage a, double prozessC, double prozessOffen, double rest)
            => a.VorlaufMaxC < prozessC ? Math.Max(0, rest - prozessOffen) : rest;
    }
}
