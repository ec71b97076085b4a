using System;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Quelltemperatur je Stunde aus der gespeicherten Wärmequelle einer Wärmepumpen-Anlage
        /// (<c>Tab_Energieanlagen.WQ_Typ</c>): die konstante Quelle mit <c>WQ_Quelltemperatur</c>,
        /// Quellprofil und CSV-Datei mit dem gebundenen Profil (<c>WQ_ID_Quellprofil</c>, als
        /// Jahresprofil nach <see cref="QuellprofilCtrl.Jahresprofil(int)"/>), das Erdreich mit der
        /// ungestörten Erdreichtemperatur der Sonde bzw. des Kollektors in Verlegetiefe
        /// (<see cref="ErdreichTemperatur"/>, aus der Außentemperatur der Klimaregion), der
        /// Pufferspeicher mit der gespeicherten Quelltemperatur, denn der Quellpuffer führt im Lauf
        /// keine eigene Temperatur (ein Kältespeicher hat keine Quelltemperatur). <c>null</c> für eine
        /// Bauart, deren Quelle die Außenluft ist (Kennung A), für die übrigen Quellen und ohne
        /// gültigen Wert: dann gilt der Normpunkt der Bauart.
        /// </summary>
        private static double[]? Quellreihe(DataRow r, char kennung)
        {
            if (kennung == 'A') return null;
            switch ((StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim())
            {
                case "Konstant":
                    return Konstant(StilleDb.Feld(r, "WQ_Quelltemperatur"));
                case "Pufferspeicher":
                    return Kaeltespeicherquelle.IstKaeltespeicher(StilleDb.Zahl(r["ID_Projekt"]), StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer")))
                        ? null : Konstant(StilleDb.Feld(r, "WQ_Quelltemperatur"));
                case "Profil":
                case "CSV":
                    int idProfil = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Quellprofil"));
                    double[]? jahr = idProfil > 0 ? QuellprofilCtrl.Jahresprofil(idProfil) : null;
                    return jahr != null && !jahr.Any(double.IsNaN) ? jahr : null;
                case "Erdreich":
                    double tiefe = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Tiefe"));
                    if (!(tiefe > 0)) return null;
                    double[]? aussen = Aussentemperatur(StilleDb.Zahl(r["ID_Projekt"]));
                    return string.Equals((StilleDb.Text(StilleDb.Feld(r, "WQ_Quellsystem")) ?? "").Trim(), "Sonde", StringComparison.OrdinalIgnoreCase)
                        ? ErdreichTemperatur.JahresprofilSonde(aussen, tiefe)
                        : ErdreichTemperatur.JahresprofilKollektor(aussen, tiefe, StilleDb.Text(StilleDb.Feld(r, "WQ_Bodentyp")) ?? "");
                default:
                    return null;
            }

            static double[]? Konstant(object temperatur)
            {
                if (temperatur == null) return null;
                var reihe = new double[STUNDEN_JAHR];
                Array.Fill(reihe, StilleDb.Kommazahl(temperatur));
                return reihe;
            }
        }

        /// <summary>
        /// Die stündliche Außentemperatur der Klimaregion des Projekts (<c>Tab_Solar.Temperatur</c>);
        /// <c>null</c> ohne Klimastunden.
        /// </summary>
        internal static double[]? Aussentemperatur(int idProjekt)
        {
            var klima = GebaeudeBedarfCtrl.Klimastunden(KlimaregionLesen(idProjekt));
            return klima.Count > 0 ? klima.Select(k => k.Außen_Temp).ToArray() : null;
        }
    }
}
