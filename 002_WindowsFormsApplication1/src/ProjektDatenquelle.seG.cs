using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.Classes.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gänge der Ergebnisseite aus den gespeicherten Stundenreihen
    /// (<see cref="SimulationControl.ReihenLesen"/>): Wärmegang, der Energiebezug des Strom- und
    /// des Wärmegangs, die Reihen und Monatswerte der Autarkie und ihre CO₂-Ersparnis.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Schlüssel der Solarthermie in der Deckungsfolge.</summary>
        private const string GANG_SOLARTHERMIE = "SOLARTHERMIE";

        /// <summary>
        /// Füllt die CO₂-Ersparnis der Autarkie und aus den Reihen des Ergebnisses Wärmegang,
        /// Strombezug und die Reihen der Autarkie; ein Ergebnis ohne Reihen lässt diese, wie sie
        /// sind. Die Erzeuger des Wärmegangs stehen in der Deckungsfolge der Kaskade, je Anlage
        /// eine Reihe, dahinter der ungedeckte Rest; die Bedarfsarten sind die Kanäle mit Bedarf,
        /// vorn der gesamte Bedarf.
        /// </summary>
        static partial void GangErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            Co2Laden(d.IdProjekt, d.Autarkie);
            List<SimulationControl.Ergebnisreihe> reihen = SimulationControl.ReihenLesen(e.ID);
            if (reihen.Count == 0) return;
            var s = Simulationsbildsprache.Anzeige;
            double[] Reihe(string name) =>
                reihen.FirstOrDefault(r => r.Reihe == name)?.Werte ?? new double[0];
            IEnumerable<SimulationControl.Ergebnisreihe> Mit(string vorsatz) =>
                reihen.Where(r => r.Reihe.StartsWith(vorsatz, StringComparison.Ordinal));
            string Schluessel(SimulationControl.Ergebnisreihe r, string vorsatz) => r.Reihe.Substring(vorsatz.Length).Split(':')[0];

            // Wärmegang
            var erzeuger = Deckungsfolge.Ordnen(Mit(SimulationControl.REIHE_ERZEUGER).ToList(),
                r => Schluessel(r, SimulationControl.REIHE_ERZEUGER), Deckungsfolge.Waerme(KonfigurationCtrl.KaskadeLesen(d.IdProjekt)));
            var gang = erzeuger.Select(r => new Ganglinienreihe(r.Reihe,
                r.Bezeichnung.Length > 0 ? r.Bezeichnung : Simulationsbilder.Erzeugername(Schluessel(r, SimulationControl.REIHE_ERZEUGER), s),
                r.Werte.Sum() > 0)).ToList();
            gang.Add(new Ganglinienreihe(SimulationControl.REIHE_UNGEDECKT, MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF,
                Reihe(SimulationControl.REIHE_UNGEDECKT).Sum() > 0));
            var speicher = Mit(SimulationControl.REIHE_SPEICHER).Select(r => new Ganglinienreihe(r.Reihe,
                r.Bezeichnung.Length > 0 ? r.Bezeichnung : r.Reihe.Substring(SimulationControl.REIHE_SPEICHER.Length), r.Werte.Sum() > 0)).ToList();
            double[][] kanal = Enumerable.Range(0, 3).Select(k => Reihe(SimulationControl.REIHE_BEDARF + k)).ToArray();
            var bedarfsarten = new List<(int, string)>();
            if (kanal.Any(k => k.Sum() > 0)) bedarfsarten.Add((-1, MyResource.Resource.SIMERG_LBL_GESAMT_WAERMEBEDARF));
            for (int k = 0; k < 3; k++)
                if (kanal[k].Sum() > 0) bedarfsarten.Add((k, d.Bedarf.Kanalnamen != null && k < d.Bedarf.Kanalnamen.Count ? d.Bedarf.Kanalnamen[k] : ""));
            var bezug = Mit(SimulationControl.REIHE_BEZUG).Select(r =>
            {
                int art = StilleDb.Zahl(r.Reihe.Substring(SimulationControl.REIHE_BEZUG.Length));
                return new SimulationErgebnisCtrl.EnergiebezugPosten
                {
                    Name = Simulationsbilder.BrennstoffName(s, art),
                    Strom = art == KesselBereitschaft.BRENNSTOFF_STROM,
                    Brennstoffart = art,
                    Kwh = r.Werte,
                };
            }).ToList();
            d.Waermegang = new WaermegangDaten
            {
                Erzeuger = gang,
                Speicher = speicher,
                MitUeberschuss = Reihe(SimulationControl.REIHE_UEBERSCHUSS).Sum() > 0,
                Bedarfsarten = bedarfsarten,
                Bezugsname = bezug.Count > 0 ? Simulationsbilder.EnergiebezugGroesse(s, bezug) : "",
                Bezugsposten = bezug.Select(p => p.Name).ToList(),
            };

            // Strombezug: der Netzbezug ist der einzige Posten.
            double[] netz = Reihe(SimulationControl.REIHE_NETZBEZUG);
            if (netz.Sum() > 0) d.Stromgang.Bezugsposten = new[] { MyResource.Resource.SIMAUT_LBL_NETZBEZUG };

            // Autarkie: die Reihen der Lastgänge, der Wärmebedarf, die Monatsdeckung der Solarthermie, CO₂.
            AutarkieDaten a = d.Autarkie;
            double[] pvDirekt = Reihe(SimulationControl.REIHE_PV_DIREKT), entladung = Reihe(SimulationControl.REIHE_ENTLADUNG);
            a.StromLastgangReihen = new List<Ganglinienreihe>
            {
                new Ganglinienreihe("STROMBEDARF", MyResource.Resource.SIMAUT_LBL_STROMBEDARF, Reihe(SimulationControl.REIHE_STROMBEDARF).Sum() > 0),
                new Ganglinienreihe("PV", MyResource.Resource.SIMAUT_LBL_PV_ERZEUGUNG, Reihe(SimulationControl.REIHE_PV).Sum() > 0),
                new Ganglinienreihe("EIGENVERBRAUCH", MyResource.Resource.SIMAUT_REIHE_EIGENVERBRAUCH, pvDirekt.Sum() + entladung.Sum() > 0),
                new Ganglinienreihe("LADUNG", MyResource.Resource.SIMAUT_REIHE_LADUNG, Reihe(SimulationControl.REIHE_LADUNG).Sum() > 0),
                new Ganglinienreihe("ENTLADUNG", MyResource.Resource.SIMAUT_REIHE_ENTLADUNG, entladung.Sum() > 0),
                new Ganglinienreihe("NETZBEZUG", MyResource.Resource.SIMAUT_LBL_NETZBEZUG, netz.Sum() > 0),
                new Ganglinienreihe("EINSPEISUNG", MyResource.Resource.SIMAUT_LBL_EINSPEISUNG, Reihe(SimulationControl.REIHE_EINSPEISUNG).Sum() > 0),
            };
            double[] waermebedarf = new double[kanal.Max(k => k.Length)];
            foreach (double[] k in kanal)
                for (int h = 0; h < k.Length; h++) waermebedarf[h] += k[h];
            a.WaermebedarfKwh = waermebedarf.Sum();
            a.WaermeLastgangReihen = new[] { new Ganglinienreihe("WAERMEBEDARF", MyResource.Resource.SIMAUT_LBL_WAERMEBEDARF, a.WaermebedarfKwh > 0) }
                .Concat(gang).Concat(speicher).ToList();
            var solar = erzeuger.Where(r => Schluessel(r, SimulationControl.REIHE_ERZEUGER) == GANG_SOLARTHERMIE).ToList();
            if (solar.Count > 0) a.DeckungMonatProzent = Monatsdeckung(solar.Select(r => r.Werte), waermebedarf);
        }

        /// <summary>
        /// Die Deckung je Monat [%]: die Summe der Reihen im Monat durch den Bedarf des Monats;
        /// null in einem Monat ohne Bedarf.
        /// </summary>
        private static IReadOnlyList<double?> Monatsdeckung(IEnumerable<double[]> deckung, double[] bedarf)
        {
            int[] anfang = new int[12], ende = new int[12];
            new Init().Monatswerte_berechnen(anfang, ende);
            var teile = deckung.ToList();
            var prozent = new double?[12];
            for (int m = 0; m < 12; m++)
            {
                double b = 0, g = 0;
                for (int h = anfang[m]; h <= ende[m] && h < bedarf.Length; h++)
                {
                    b += bedarf[h];
                    foreach (double[] t in teile) g += h < t.Length ? t[h] : 0;
                }
                prozent[m] = b > 0 ? g / b * 100.0 : (double?)null;
            }
            return prozent;
        }

        /// <summary>
        /// Die CO₂-Ersparnis der Autarkie über die maßgeblichen Faktoren des Projekts
        /// (<see cref="EmissionsVorgaben.Co2ErsparnisHerleiten"/>): der Eigenverbrauch aus PV mit
        /// dem Faktor des Netzstroms, die solare Wärme mit dem Faktor der Wärme. Eine Seite ohne
        /// Menge bleibt ohne Zeile; ohne beide keine Ersparnis.
        /// </summary>
        private static void Co2Laden(int idProjekt, AutarkieDaten a)
        {
            double strom = a.HatPv ? a.EigenverbrauchKwh : 0, waerme = a.HatSolarthermie ? a.SolarGesamtKwh : 0;
            a.Co2Strom = a.Co2Waerme = null;
            a.Co2ErsparnisKg = 0;
            if (!(strom > 0) && !(waerme > 0)) return;
            Co2ErsparnisHerleitung h = EmissionsVorgaben.Co2ErsparnisHerleiten(idProjekt, strom, waerme);
            Co2ErsparnisZeile Zeile(Co2ErsparnisSeite seite) => new Co2ErsparnisZeile
            {
                MengeKwh = seite.MengeKwh,
                FaktorGKwh = seite.FaktorGKwh,
                Kg = seite.Kg,
                Herkunft = seite.Herkunft ?? "",
                Rueckfall = seite.Geliehen
                    ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SIMAUT_CO2_RUECKFALL, seite.RueckfallTraegerName)
                    : "",
            };
            if (strom > 0) a.Co2Strom = Zeile(h.Strom);
            if (waerme > 0) a.Co2Waerme = Zeile(h.Waerme);
            a.Co2ErsparnisKg = (a.Co2Strom?.Kg ?? 0) + (a.Co2Waerme?.Kg ?? 0);
        }
    }
}
