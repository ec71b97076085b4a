using System;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Quelltemperatur je Stunde aus der gespeicherten Wärmequelle einer Wärmepumpen-Anlage
        /// (<c>Tab_Energieanlagen.WQ_Typ</c>): die konstante Quelle mit <c>WQ_Quelltemperatur</c>,
        /// Quellprofil und CSV-Datei mit dem gebundenen Profil (<c>WQ_ID_Quellprofil</c>, als
        /// Jahresprofil nach <see cref="QuellprofilCtrl.Jahresprofil(int)"/>). <c>null</c> für eine
        /// Bauart, deren Quelle die Außenluft ist (Kennung A), für die übrigen Quellen und ohne
        /// gültigen Wert: dann gilt der Normpunkt der Bauart.
        /// </summary>
        private static double[]? Quellreihe(DataRow r, char kennung)
        {
            if (kennung == 'A') return null;
            switch ((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim())
            {
                case "Konstant":
                    object temperatur = StilleDb.Feld(r, "WQ_Quelltemperatur");
                    if (temperatur == null) return null;
                    var reihe = new double[STUNDEN_JAHR];
                    Array.Fill(reihe, StilleDb.Kommazahl(temperatur));
                    return reihe;
                case "Profil":
                case "CSV":
                    int idProfil = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Quellprofil"));
                    double[]? jahr = idProfil > 0 ? QuellprofilCtrl.Jahresprofil(idProfil) : null;
                    return jahr != null && !jahr.Any(double.IsNaN) ? jahr : null;
                default:
                    return null;
            }
        }
    }
}
