using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmegestehung: ihre Zerlegung in Anlagen-, Energie- und Erlösposten und die Kosten der
    /// Arbeit des Wärmestroms, den die Module teils aus eigenem Strom, sonst aus dem Netz beziehen.
    /// </summary>
    internal static class Waermegestehung
    {
        /// <summary>
        /// Der Wärmestrom [MWh] je rechnendem Modul in der Reihenfolge der PV-Anteile
        /// (<see cref="WaermegestehungPvStrom.WaermestromPvJeModul"/>): erst die Wärmepumpen mit
        /// Verdichter- und Heizstabstrom, dann die Elektrokessel der Namensmenge; Module ohne
        /// Strom erhalten keine Zeile.
        /// </summary>
        internal static List<KeyValuePair<string, double>> WaermestromJeModul(ErgebnisModel m, ICollection<string> elektrokessel)
        {
            var zeilen = new List<KeyValuePair<string, double>>();
            if (m == null) return zeilen;
            if (m.Waermepumpe != null && m.Waermepumpe.Module != null)
                foreach (ErgebnisWaermepumpeModulModel module in m.Waermepumpe.Module)
                {
                    if (module == null) continue;
                    double strom = Math.Max(0d, module.Stromverbrauch) + Math.Max(0d, module.Heizstab);
                    if (strom > 0d) zeilen.Add(new KeyValuePair<string, double>((module.Modul ?? "").Trim(), strom));
                }
            if (m.Heizkessel != null && m.Heizkessel.Module != null && elektrokessel != null && elektrokessel.Count > 0)
                foreach (ErgebnisHeizkesselModulModel module in m.Heizkessel.Module)
                {
                    if (module == null) continue;
                    string name = (module.Modul ?? "").Trim();
                    if (!elektrokessel.Contains(name)) continue;
                    double strom = Math.Max(0d, SimulationSPK.StromeinsatzElektrokesselMwh(
                        module.Waerme_Gas, module.Waerme_Oel, module.Jahresnutzungsgrad));
                    if (strom > 0d) zeilen.Add(new KeyValuePair<string, double>(name, strom));
                }
            return zeilen;
        }

        /// <summary>Die Zerlegung der Wärmegestehungskosten einer Spalte.</summary>
        internal sealed class Zerlegung
        {
            /// <summary>Anlagenkosten, €/Jahr.</summary>
            public double AnlagenEurJahr;

            /// <summary>Energiekosten, €/Jahr.</summary>
            public double EnergieEurJahr;

            /// <summary>Stromgutschrift im Jahr 1.</summary>
            public double StromgutschriftJahr1;

            /// <summary>§9b-Posten im Jahr 1.</summary>
            public double Entgangene9bJahr1;

            /// <summary>Erlöse, €/Jahr.</summary>
            public double ErloeseEurJahr;

            /// <summary>Wärmemenge in kWh.</summary>
            public double WaermeKwh;

            /// <summary>Einspeiseerlös der PV, €/Jahr.</summary>
            public double EinspeiseerloesPvEurJahr;

            /// <summary>Einspeiseerlös der PV im Jahr 1.</summary>
            public double EinspeiseerloesPvJahr1;
        }

        /// <summary>Strom, den ein Modul aus eigener Quelle (eigener Energieträger) zum eigenen Preis bezieht.</summary>
        internal sealed class EigenerStrom
        {
            /// <summary>Name des rechnenden Moduls.</summary>
            public string Modul;

            /// <summary>Der Energieträger des eigenen Stroms.</summary>
            public int? CarrierId;

            /// <summary>Menge in MWh.</summary>
            public double MengeMWh;

            /// <summary>Preis in €/kWh.</summary>
            public double PreisJeKwh;
        }

        /// <summary>
        /// Die Arbeitskosten des Wärmestroms in €: der eigene Strom der Module deckt zuerst, in der
        /// gegebenen Reihenfolge und je höchstens bis zum noch offenen Strom, zu seinem Preis; der Rest
        /// kommt zum Netzpreis aus dem Netz. Ein nicht positiver Wärmestrom kostet nichts.
        /// </summary>
        internal static double WaermestromArbeitEur(double waermestromMWh, double netzpreisJeKwh,
            IEnumerable<EigenerStrom> eigene)
        {
            double offen = double.IsNaN(waermestromMWh) ? 0d : Math.Max(0d, waermestromMWh);
            double kosten = 0d;
            if (eigene != null)
                foreach (EigenerStrom e in eigene)
                {
                    if (e == null || !(offen > 0d)) continue;
                    double menge = Math.Min(offen, double.IsNaN(e.MengeMWh) ? 0d : Math.Max(0d, e.MengeMWh));
                    kosten += menge * 1000d * e.PreisJeKwh;
                    offen -= menge;
                }
            return kosten + offen * 1000d * netzpreisJeKwh;
        }
    }
}
