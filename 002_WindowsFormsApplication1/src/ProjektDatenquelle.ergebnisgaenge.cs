using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using WindowsFormsApplication1.Classes.Simulation;
using static WindowsFormsApplication1.Simulationsbilder;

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

        /// <summary>Der Schlüssel des Kältestroms (Kältemaschinen) unter den Verbrauchern des Stromgangs.</summary>
        private const string GANG_KAELTE_ZENTRAL = "KAELTE_ZENTRAL";

        /// <summary>
        /// Füllt die CO₂-Ersparnis der Autarkie und aus den Reihen des Ergebnisses Wärmegang,
        /// Strombezug, den Kältestrom unter den Verbrauchern des Stromgangs und die Reihen der
        /// Autarkie; ein Ergebnis ohne Reihen lässt diese, wie sie sind. Die Erzeuger des
        /// Wärmegangs stehen in der Deckungsfolge der Kaskade, je Anlage eine Reihe, dahinter der
        /// ungedeckte Rest; die Bedarfsarten sind die Kanäle mit Bedarf, vorn der gesamte Bedarf.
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
            IReadOnlyList<string> folge = Deckungsfolge.Waerme(KonfigurationCtrl.KaskadeLesen(d.IdProjekt));
            var erzeuger = Deckungsfolge.Ordnen(Mit(SimulationControl.REIHE_ERZEUGER).ToList(),
                r => Schluessel(r, SimulationControl.REIHE_ERZEUGER), folge);
            var gang = erzeuger.Select(r => new Ganglinienreihe(r.Reihe,
                r.Bezeichnung.Length > 0 ? r.Bezeichnung : Simulationsbilder.Erzeugername(Schluessel(r, SimulationControl.REIHE_ERZEUGER), s),
                r.Werte.Sum() > 0)).ToList();
            gang.Add(new Ganglinienreihe(SimulationControl.REIHE_UNGEDECKT, MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF,
                Reihe(SimulationControl.REIHE_UNGEDECKT).Sum() > 0));
            var speicher = Mit(SimulationControl.REIHE_SPEICHER).Select(r => new Ganglinienreihe(r.Reihe,
                r.Bezeichnung.Length > 0 ? r.Bezeichnung : r.Reihe.Substring(SimulationControl.REIHE_SPEICHER.Length), r.Werte.Sum() > 0)).ToList();
            double[][] kanal = Enumerable.Range(0, 3).Select(k => Reihe(SimulationControl.REIHE_BEDARF + k)).ToArray();
            // Die Stufen der Wärmepumpe (mit Heizstab) und der Kessel: die Wärme ihrer Anlagen je
            // Stunde an den Bedarf (direkt und ihr Teil an der Entladung der Puffer), geteilt auf die Kanäle
            // nach deren Anteil am Bedarf der Stunde; beim Kessel dazu die Betriebsstunden der
            // Stufe aus ihrer eigenen Erzeugung (direkt und Ladung der Puffer, ohne Wärme aus einem Wärmespeicher als Quelle).
            string[] gedeckt = { SimulationControl.REIHE_ERZEUGER, SimulationControl.REIHE_AUSPUFFER };
            string[] erzeugt = { SimulationControl.REIHE_ERZEUGER, SimulationControl.REIHE_PUFFERLADUNG, SimulationControl.REIHE_QUELLWAERME };
            double[] Stufe(string[] vorsaetze, params string[] schluessel) =>
                Stundensumme(vorsaetze.SelectMany(v => Mit(v).Where(r => schluessel.Contains(Schluessel(r, v)))).Select(r => r.Werte)) ?? new double[0];
            double[] Kanaele(double[] waerme)
            {
                var mwh = new double[3];
                for (int h = 0; h < waerme.Length; h++)
                {
                    double Anteil(int k) => h < kanal[k].Length ? kanal[k][h] : 0;
                    double summe = Anteil(0) + Anteil(1) + Anteil(2);
                    if (summe > 0) for (int k = 0; k < 3; k++) mwh[k] += waerme[h] * Anteil(k) / summe / 1000.0;
                }
                return mwh;
            }
            if (d.Waermepumpe != null) d.Waermepumpe.GedecktKanalMwh = Kanaele(Stufe(gedeckt, "WAERMEPUMPE", "HEIZSTAB"));
            if (d.Heizkessel != null)
            {
                d.Heizkessel.GedecktKanalMwh = Kanaele(Stufe(gedeckt, "HEIZKESSEL"));
                (d.Heizkessel.Laufstunden, _) = SimulationControl.Betrieb(Stufe(new[] { SimulationControl.REIHE_ERZEUGER, SimulationControl.REIHE_PUFFERLADUNG }, "HEIZKESSEL"));
                // Die Starts sind die des Laufs je Kessel (Kessellauf.Starts: in Taktstunden die des Taktens, sonst einer je Einschalten).
                d.Heizkessel.Starts = d.Heizkessel.Module.Sum(m => m.Starts);
            }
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

            // Die Brennstoffspitze der Kessel: die höchste Stunde ihres eigenen Brennstoffs [kW]
            // (der Bezug je Brennstoff führt auch den eines BHKW); die höchste Einstrahlung aus dem
            // Ertrag der PV, der je Stunde Leistung [kWp] mal Globalstrahlung durch 1000 W/m² ist.
            if (d.Heizkessel != null)
                d.Heizkessel.GasspitzeKw = Stundensumme(Mit(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "HEIZKESSEL:").Select(r => r.Werte))
                    ?.DefaultIfEmpty(0).Max() ?? 0;
            if (d.Photovoltaik?.ModulleistungKwp > 0)
                d.Photovoltaik.MaxEinstrahlungWm2 = Reihe(SimulationControl.REIHE_PV).DefaultIfEmpty(0).Max() / d.Photovoltaik.ModulleistungKwp.Value * 1000.0;

            // Der Bivalenzpunkt: die höchste Außentemperatur einer Stunde, in der die Wärmepumpe
            // läuft und hinter ihr in der Deckungsfolge (Heizstab, Kessel …) oder als ungedeckter
            // Rest noch Wärme fehlt; darunter deckt sie den Wärmebedarf nicht mehr allein. Es zählt
            // die Erzeugung (direkt, Ladung der Puffer und was sie aus einem Wärmespeicher als Quelle nahm), ohne die Ladung eines
            // Quellspeichers: die ist kein Bedarf. Was ein Kessel aus einem Wärmespeicher als Quelle nahm, gab der weiter, der ihn
            // lud: es zählt bei dessen Ladern nach ihrem Anteil an der Ladung der Quellspeicher (ohne Lader beim Kessel).
            if (d.Waermepumpe != null && SimulationControl.Aussentemperatur(d.IdProjekt) is double[] aussen)
            {
                double[] kesselquelle = Stufe(new[] { SimulationControl.REIHE_QUELLWAERME }, HEIZKESSEL);
                double quellladungen = Mit(SimulationControl.REIHE_QUELLLADUNG).Sum(r => r.Werte.Sum());
                double[] Abgabe(string k)
                {
                    double[] quellladung = Stufe(new[] { SimulationControl.REIHE_QUELLLADUNG }, k);
                    double anteil = quellladungen > 0 ? quellladung.Sum() / quellladungen - (k == HEIZKESSEL ? 1 : 0) : 0;
                    return Stufe(erzeugt, k).Select((w, h) => w - (h < quellladung.Length ? quellladung[h] : 0)
                        + anteil * (h < kesselquelle.Length ? kesselquelle[h] : 0)).ToArray();
                }
                double[] wp = Abgabe(WAERMEPUMPE);
                var hinter = folge.SkipWhile(k => k != WAERMEPUMPE).Where(k => k is not (WAERMEPUMPE or GANG_SOLARTHERMIE))
                    .Select(Abgabe).Append(Reihe(SimulationControl.REIHE_UNGEDECKT)).ToList();
                var bivalent = Enumerable.Range(0, Math.Min(aussen.Length, wp.Length))
                    .Where(h => wp[h] > 0 && hinter.Any(r => h < r.Length && r[h] > 0)).ToList();
                d.Waermepumpe.BivalenzpunktVorhanden = bivalent.Count > 0;
                // Ohne eine solche Stunde deckt die Wärmepumpe allein: kein Bivalenzbild, sein Grund.
                d.BivalenzGrund = bivalent.Count > 0 ? "" : MyResource.Resource.BV_GRUND_KEINE_BIVALENZ;
                if (bivalent.Count > 0) d.Waermepumpe.Bivalenzpunkt = bivalent.Max(h => aussen[h]);
                BetriebsbereicheLaden(d, wp, hinter, aussen);
            }

            // Die Legenden der Ringe: die Posten ihrer Bilder mit Menge und Anteil.
            var bild = new Bilddaten(e.ID, d, reihen);
            d.Uebersicht.WaermeLegende = Ringlegende(WaermeBilanzposten(s, Anteile(bild)));
            d.Uebersicht.StromLegende = Ringlegende(StromBilanzposten(s, bild.Mwh(SimulationControl.REIHE_PV_DIREKT), bild.Mwh(SimulationControl.REIHE_BHKW_DIREKT),
                bild.Mwh(SimulationControl.REIHE_ENTLADUNG), bild.Mwh(SimulationControl.REIHE_NETZBEZUG) ?? 0));

            // Strombezug: der Netzbezug ist der einzige Posten.
            double[] netz = Reihe(SimulationControl.REIHE_NETZBEZUG);
            if (netz.Sum() > 0) d.Stromgang.Bezugsposten = new[] { MyResource.Resource.SIMAUT_LBL_NETZBEZUG };
            // Der Energiebezug des BHKW: sein Brennstoff je Brennstoffart (die Art steht hinter der Anlage im Namen der Reihe).
            if (d.Bhkw != null)
                d.Bhkw.Energiebezug = Mit(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + BHKW_WAERME + ":")
                    .GroupBy(r => StilleDb.Zahl(r.Reihe.Split(':').Last())).OrderBy(g => g.Key)
                    .Select(g => new SimulationErgebnisCtrl.EnergiebezugPosten
                    {
                        Name = Simulationsbilder.BrennstoffName(s, g.Key),
                        Brennstoffart = g.Key,
                        Kwh = Stundensumme(g.Select(r => r.Werte)),
                    }).ToList();
            // Der Strom der Kältemaschinen ist ein Verbraucher des Stromgangs (ohne Stromseite ist keiner gesetzt).
            if (d.Stromgang.Verbraucher.Count > 0)
            {
                d.Stromgang.Reihen = d.Stromgang.Reihen.Append(new Ganglinienreihe(GANG_KAELTE_ZENTRAL, MyResource.Resource.SIMERG_GANG_KAELTE_ZENTRAL,
                    Mit(SimulationControl.REIHE_KAELTESTROM).Any(r => r.Werte.Sum() > 0))).ToList();
                d.Stromgang.Verbraucher = d.Stromgang.Verbraucher.Append(GANG_KAELTE_ZENTRAL).ToList();
            }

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
            // Die solare Deckung: direkt und der Teil der Solaranlagen an der Entladung der Puffer.
            var solar = erzeuger.Where(r => Schluessel(r, SimulationControl.REIHE_ERZEUGER) == GANG_SOLARTHERMIE).ToList();
            if (solar.Count > 0)
                a.DeckungMonatProzent = Monatsdeckung(solar.Concat(Mit(SimulationControl.REIHE_AUSPUFFER + GANG_SOLARTHERMIE + ":")).Select(r => r.Werte), waermebedarf);

            KaeltegangLaden(d, Reihe, s);
        }

        /// <summary>
        /// Die Kälteseite aus den Reihen: je Deckungsposten der Kälteanlage seine Stunden (die
        /// Kältemaschinen nach ihrer Folge, die Split-Geräte, der ungedeckte Rest), je Kältemaschine und für die Split-Geräte ihr Strom als
        /// Posten des Strombezugs, die Stunden mit Kühlbedarf und die Posten des Kältegangs.
        /// </summary>
        private static void KaeltegangLaden(SimulationErgebnisDaten d, Func<string, double[]> reihe, Simulationsbildsprache s)
        {
            SimulationErgebnisCtrl.KaelteanlageErgebnis k = d.Kaelteanlage;
            double[] bedarf = reihe(SimulationControl.REIHE_KAELTEBEDARF);
            if (d.Bedarf?.Kaelte != null) d.Bedarf.Kaelte.StundenMitKuehlbedarf = bedarf.Count(x => x > 0);
            if (k == null) return;
            int maschine = 0;
            foreach (SimulationErgebnisCtrl.KaelteanlagePosten p in k.DeckungJeErzeuger)
            {
                if (p.Schluessel == Simulationsbilder.REIHE_UNGEDECKT) p.Kwh = reihe(SimulationControl.REIHE_KAELTE_UNGEDECKT);
                else if (p.Schluessel == "KAELTEMASCHINE")
                {
                    p.Kwh = reihe(SimulationControl.REIHE_KAELTEMASCHINE + maschine);
                    double[] strom = reihe(SimulationControl.REIHE_KAELTESTROM + maschine++);
                    if (strom.Length > 0)
                        k.Strombezug.Add(new SimulationErgebnisCtrl.KaelteanlageStromPosten { Schluessel = p.Schluessel, Bezeichner = p.Bezeichner, Kwh = strom });
                }
                else if (p.Schluessel == Kaelteanlagebilanz.DEZENTRAL)
                {
                    p.Kwh = reihe(SimulationControl.REIHE_KAELTE_DEZENTRAL);
                    k.Strombezug.Add(new SimulationErgebnisCtrl.KaelteanlageStromPosten { Schluessel = p.Schluessel, Kwh = reihe(SimulationControl.REIHE_KAELTESTROM_DEZENTRAL) });
                }
            }
            for (int i = 0; i < k.Speicher.Count; i++) k.Speicher[i].FuellstandKwh = reihe(SimulationControl.REIHE_KAELTESPEICHER + i);
            var deckung = k.DeckungJeErzeuger.Where(p => p.Kwh.Length > 0).ToList();
            d.KaeltegangDeckungsposten = deckung.Select(p => p.Reihe).ToList();
            d.KaeltegangDeckungsnamen = deckung.Select(p => Simulationsbilder.KaelteanlagePostenName(s, p)).ToList();
            d.KaeltegangBezugsposten = k.Strombezug.Select(p => Simulationsbilder.KaeltestromPostenName(s, p)).ToList();
        }

        /// <summary>
        /// Die Deckung je Monat [%]: die Summe der Reihen im Monat durch den Bedarf des Monats;
        /// null in einem Monat ohne Bedarf.
        /// </summary>
        private static IReadOnlyList<double?> Monatsdeckung(IEnumerable<double[]> deckung, double[] bedarf)
        {
            int[] anfang = new int[12], ende = new int[12];
            new Monatsgrenzen().Monatswerte_berechnen(anfang, ende);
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

        // ------------------------------------------------------------------ Bilder

        /// <summary>Die Daten der Bilder eines Ergebnisses: die Ergebnisseite und die Stundenreihen.</summary>
        private sealed record Bilddaten(int IdErgebnis, SimulationErgebnisDaten Daten, List<SimulationControl.Ergebnisreihe> Reihen)
        {
            public double[] Reihe(string name) => Reihen.FirstOrDefault(r => r.Reihe == name)?.Werte;

            /// <summary>Die Jahressumme der Reihe [MWh]; null ohne Reihe.</summary>
            public double? Mwh(string name) => Reihe(name) is double[] r ? r.Sum() / 1000.0 : null;

            public IEnumerable<SimulationControl.Ergebnisreihe> Mit(string vorsatz) =>
                Reihen.Where(r => r.Reihe.StartsWith(vorsatz, StringComparison.Ordinal));

            /// <summary>Die Summe je Stunde der Reihen mit dem Vorsatz; null ohne Reihe.</summary>
            public double[] Summe(string vorsatz) => Stundensumme(Mit(vorsatz).Select(r => r.Werte));
        }

        /// <summary>Die Summe je Stunde; null ohne Reihe.</summary>
        private static double[] Stundensumme(IEnumerable<double[]> reihen)
        {
            double[] summe = null;
            foreach (double[] r in reihen)
            {
                if (r == null) continue;
                summe ??= new double[r.Length];
                for (int h = 0; h < r.Length && h < summe.Length; h++) summe[h] += r[h];
            }
            return summe;
        }

        /// <summary>
        /// Die Zeichenfunktion der Ergebnisseite: zeichnet ein Bild des zuletzt gespeicherten
        /// Ergebnisses des Projekts (<see cref="Ergebnisbild"/>); die Daten werden je Ergebnis
        /// einmal geladen.
        /// </summary>
        internal static Func<Bildauftrag, Zeichnung.Zeichenmodell> Ergebnisbilder(int idProjekt)
        {
            Bilddaten daten = null;
            return auftrag =>
            {
                int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
                if (id <= 0) return null;
                if (daten?.IdErgebnis != id)
                    daten = new Bilddaten(id, ErgebnisDatenLaden(idProjekt), SimulationControl.ReihenLesen(id));
                return Ergebnisbild(daten, auftrag);
            };
        }

        /// <summary>
        /// Ein Bild des Ergebnisses nach seinem Schlüssel: die Gänge (Wärme, Strom, Kälte; im
        /// Jahr oder je Monat, Deckung, Verbraucher oder Energiebezug), die Übersicht, der Bedarf
        /// je Kanal, die Reiter von Wärmepumpe, Photovoltaik, Stromspeicher, Solarthermie, BHKW
        /// und Kälteanlage. Ein Bild, zu dem das Ergebnis nichts trägt (etwa die Kältebilder ohne
        /// Kältemaschine), bleibt null.
        /// </summary>
        private static Zeichnung.Zeichenmodell Ergebnisbild(Bilddaten b, Bildauftrag a)
        {
            SimulationErgebnisDaten d = b.Daten;
            var s = Simulationsbildsprache.Anzeige;
            var zusatz = new Jahreszusatz(a.Reihen);
            double[] waermebedarf = b.Summe(SimulationControl.REIHE_BEDARF);
            double[] strombedarf = b.Reihe(SimulationControl.REIHE_STROMBEDARF);
            double[] kaeltebedarf = b.Reihe(SimulationControl.REIHE_KAELTEBEDARF);
            var kaelte = d.Kaelteanlage?.DeckungJeErzeuger ?? new List<SimulationErgebnisCtrl.KaelteanlagePosten>();
            bool bezug = a.Groesse == Bildauftrag.GROESSE_BEZUG;
            bool deckung = string.IsNullOrEmpty(a.Groesse) || a.Groesse == Bildauftrag.GROESSE_DECKUNG;
            switch (a.Bild)
            {
                case "WAERMEGANG":
                    return Waermegangbild(b, a, s, true);
                case "WAERMEGANG_MONATE" when bezug:
                    return Bezugsbild(Simulationsbilder.EnergiebezugPosten(Energiebezug(b, s)), a, s, true);
                case "WAERMEGANG_MONATE":
                    return Waermegangbild(b, a, s, false);
                case "STROMGANG":
                case "STROMGANG_MONATE" when !bezug:
                    return Stromgangbild(b, a, s);
                case "STROMGANG_MONATE":
                    double[] netz = b.Reihe(SimulationControl.REIHE_NETZBEZUG);
                    return Bezugsbild(netz == null ? new List<Jahresreihe>()
                        : new List<Jahresreihe> { new Jahresreihe(MyResource.Resource.SIMAUT_LBL_NETZBEZUG, netz, Zeichnung.Farbrolle.STROM) }, a, s, false);
                case "KAELTEGANG" when kaelte.Count > 0:
                    return KaelteanlageJahr(s, kaelte, kaeltebedarf, a.Sortiert, zusatz);
                case "KAELTEGANG_MONATE" when bezug && kaelte.Count > 0:
                    return Bezugsbild(KaeltestromPosten(s, d.Kaelteanlage?.Strombezug), a, s, false);
                case "KAELTEGANG_MONATE" when kaelte.Count > 0:
                    return KaelteanlageMonate(s, kaelte.Where(p => zusatz.Steht(p.Reihe)), zusatz.Steht(REIHE_SUMME) ? kaeltebedarf : null);
                case "KAELTEANLAGE_MONATE" when kaelte.Count > 0:
                    return a.Jahr ? KaelteanlageJahr(s, kaelte, kaeltebedarf, a.Sortiert, zusatz) : KaelteanlageMonate(s, kaelte, kaeltebedarf);
                case "KAELTEANLAGE_BILANZ" when kaelte.Count > 0:
                    return KaelteanlageBilanz(s, kaelte);
                case "UEB_KAELTE_BILANZ" when kaelte.Count > 0:
                case "RING_KAELTE" when kaelte.Count > 0:
                    return UebersichtKaelteBilanz(s, kaelte);
                case "KAELTEANLAGE_SPEICHER" when d.Kaelteanlage?.Speicher.Count > 0:
                    return KaelteanlageSpeicherFuellstand(s, d.Kaelteanlage.Speicher);
                case "KAELTEANLAGE_PRODUKTION" when d.Kaelteanlage != null:
                    var k = d.Kaelteanlage;
                    return KaelteanlageProduktion(s, k.KaelteerzeugungMwh, k.VerdichterstromMwh, k.HilfsstromMwh, k.TaktstromMwh);
                case "UEB_KAELTE_MONATE" when kaelte.Count > 0:
                    return a.Jahr ? UebersichtJahr(s, UebersichtKaeltePosten(s, kaelte), s.T("CHART_LEGENDE_KAELTEBEDARF"), kaeltebedarf, a.Sortiert, zusatz)
                        : UebersichtMonate(s, UebersichtKaeltePosten(s, kaelte), s.T("CHART_LEGENDE_KAELTEBEDARF"), kaeltebedarf);
                case "UEB_WAERME_MONATE":
                    var erzeuger = Erzeugerreihen(b).Concat(Erzeugerreihen(b, SimulationControl.REIHE_KOPPLUNG)).ToList();
                    return a.Jahr ? UebersichtWaermeJahr(s, erzeuger, waermebedarf, a.Sortiert) : UebersichtWaermeMonate(s, erzeuger, waermebedarf);
                case "UEB_STROM_MONATE":
                    var strom = UebersichtStromPosten(s, b.Reihe(SimulationControl.REIHE_PV_DIREKT), b.Reihe(SimulationControl.REIHE_BHKW_DIREKT),
                        b.Reihe(SimulationControl.REIHE_ENTLADUNG), b.Reihe(SimulationControl.REIHE_NETZBEZUG));
                    string strombedarfName = MyResource.Resource.SIMAUT_LBL_STROMBEDARF;
                    return a.Jahr ? UebersichtJahr(s, strom, strombedarfName, strombedarf, a.Sortiert, zusatz) : UebersichtMonate(s, strom, strombedarfName, strombedarf);
                case "UEB_STROM_BILANZ":
                case "RING_STROM":
                    return UebersichtStromBilanz(s, b.Mwh(SimulationControl.REIHE_PV_DIREKT), b.Mwh(SimulationControl.REIHE_BHKW_DIREKT),
                        b.Mwh(SimulationControl.REIHE_ENTLADUNG), b.Mwh(SimulationControl.REIHE_NETZBEZUG) ?? 0);
                case "BEDARF_KANAL_BILANZ" when d.Bedarf != null:
                    return BedarfKanalBilanz(s, d.Bedarf.KanalMwh, d.Bedarf.Kanalnamen);
                case "BEDARF_KANAL_MONATE" when d.Bedarf != null:
                    return a.Jahr ? BedarfKanalJahr(s, kanal => b.Reihe(SimulationControl.REIHE_BEDARF + kanal), d.Bedarf.Kanalnamen, waermebedarf, a.Sortiert, zusatz)
                        : BedarfKanalMonate(s, kanal => b.Reihe(SimulationControl.REIHE_BEDARF + kanal), d.Bedarf.Kanalnamen, waermebedarf);
                case "BEDARF_KAELTE_BILANZ" when kaeltebedarf != null:
                    var herkunft = Kaelteherkunft(b, kaeltebedarf);
                    double Herkunft(string schluessel) => herkunft.FirstOrDefault(p => p.Schluessel == schluessel)?.Mwh ?? 0;
                    return BedarfKaelteBilanz(s, Herkunft("GEBAEUDE"), Herkunft("LASTGANG"), Herkunft("PROFIL"), kaeltebedarf.Sum() / 1000.0);
                case "BEDARF_KAELTE_MONATE" when kaeltebedarf != null:
                    return a.Jahr ? BedarfKaelteJahr(s, Kaelteherkunft(b, kaeltebedarf), kaeltebedarf, a.Sortiert, zusatz)
                        : BedarfKaelteMonate(s, Kaelteherkunft(b, kaeltebedarf), kaeltebedarf);
                case "WP_BILANZ" when d.Waermepumpe != null:
                    return WpBilanz(s, d.Waermepumpe.GedecktMwh, d.Waermepumpe.RestwaermeMwh);
                case "WP_PRODUKTION_BILANZ" when d.Waermepumpe != null:
                    return WpProduktionBilanz(s, d.Waermepumpe.WaermeproduktionMwh, d.Waermepumpe.StromverbrauchMwh);
                case "WP_MONATE" when bezug && d.Waermepumpe != null:
                    double[] wpStrom = b.Summe(SimulationControl.REIHE_ERZEUGERSTROM + WAERMEPUMPE + ":"), stabStrom = b.Summe(SimulationControl.REIHE_ERZEUGERSTROM + HEIZSTAB + ":");
                    return a.Jahr ? WpStromJahr(s, wpStrom, stabStrom, a.Sortiert, zusatz) : WpStromMonate(s, wpStrom, stabStrom);
                case "WP_MONATE" when d.Waermepumpe != null:
                    double[] wp = Erzeugerreihen(b).FirstOrDefault(r => r.Schluessel == WAERMEPUMPE)?.Stunden, stab = b.Summe(SimulationControl.REIHE_ERZEUGER + HEIZSTAB + ":");
                    return a.Jahr ? WpJahr(s, waermebedarf, wp, stab, a.Sortiert, WpTemperaturen(b, zusatz)) : WpMonate(s, waermebedarf, wp, stab);
                case "PV_BEDARF_BILANZ" when d.Photovoltaik != null:
                    return PvBedarfBilanz(s, d.Photovoltaik.Bedarfsteile);
                case "PV_ERTRAG_BILANZ" when d.Photovoltaik != null:
                    return PvErtragBilanz(s, d.Photovoltaik.Ertragsteile);
                case "PV_HERLEITUNG" when d.Photovoltaik != null:
                    return PvHerleitung(s, d.Photovoltaik.Ertragsteile);
                case "PV_MONATE" when d.Photovoltaik != null:
                    double[] pvDirekt = b.Reihe(SimulationControl.REIHE_PV_DIREKT), netzbezug = b.Reihe(SimulationControl.REIHE_NETZBEZUG);
                    double[] entladung = b.Reihe(SimulationControl.REIHE_ENTLADUNG);
                    return a.Jahr ? PvJahr(s, strombedarf, pvDirekt, netzbezug, a.Sortiert, zusatz, entladung) : PvMonate(s, strombedarf, pvDirekt, netzbezug, entladung);
                case "SPEICHER_MONATE" when d.ReiterStromspeicher:
                    double[] ladung = b.Reihe(SimulationControl.REIHE_LADUNG), aus = b.Reihe(SimulationControl.REIHE_ENTLADUNG);
                    return a.Jahr ? SpeicherJahr(s, ladung, aus, a.Sortiert, zusatz) : SpeicherMonate(s, ladung, aus);
                case "SOLAR_ERTRAG_BILANZ" when d.Solarthermie != null:
                    // Genutzt ist direkt, Pufferladung und Sorptionsantrieb: der Antrieb ist der Rest (direkt und
                    // Pufferladung stehen auf zwei Stellen gerundet, darum zählt er erst über 0,01 MWh).
                    double antrieb = d.Solarthermie.WaermeproduktionMwh - d.Solarthermie.DirektMwh - d.Solarthermie.PufferladungMwh;
                    return SolarErtragBilanz(s, d.Solarthermie.DirektMwh, d.Solarthermie.PufferladungMwh, d.Solarthermie.UeberschussMwh, antrieb > 0.01 ? antrieb : 0);
                case "BHKW_STROM_BILANZ" when d.Bhkw != null:
                    return BhkwStromBilanz(s, d.Bhkw.StromproduktionMwh, d.Bhkw.EinspeisungMwh);
                case "UEB_WAERME_BILANZ" when waermebedarf != null:
                case "RING_WAERME" when waermebedarf != null:
                    return UebersichtWaermeBilanz(s, Anteile(b));
                case "SOLAR_BILANZ" when d.Solarthermie != null:
                    return SolarBilanz(s, Anteile(b), d.Solarthermie.AusPufferMwh);
                case "BHKW_BILANZ" when d.Bhkw != null:
                    return BhkwBilanz(s, Anteile(b));
                case "BHKW_UMWANDLUNG" when d.Bhkw != null:
                    return BhkwUmwandlung(s, d.BhkwBrennstoffe.Sum(z => z.Wert), d.Bhkw.WaermeproduktionMwh, d.Bhkw.StromproduktionMwh);
                case "BHKW_MONATE" when bezug && d.Bhkw != null:
                    return Bezugsbild(Simulationsbilder.EnergiebezugPosten(d.Bhkw.Energiebezug), a, s, true);
                case "BHKW_MONATE" when a.Groesse == Bildauftrag.GROESSE_STROM && d.Bhkw != null:
                    // Der Reststrom ist der Strombedarf, den der selbst genutzte BHKW-Strom nicht deckt.
                    double[] bhkwStrom = b.Reihe(SimulationControl.REIHE_BHKW), bhkwEin = b.Reihe(SimulationControl.REIHE_BHKW_EINSPEISUNG);
                    double[] reststrom = strombedarf?.Select((x, h) => Math.Max(0, x - Math.Max(0, (bhkwStrom != null && h < bhkwStrom.Length ? bhkwStrom[h] : 0)
                        - (bhkwEin != null && h < bhkwEin.Length ? bhkwEin[h] : 0)))).ToArray();
                    return a.Jahr ? BhkwStromJahr(s, bhkwStrom, bhkwEin, reststrom, strombedarf, a.Sortiert, zusatz)
                        : BhkwStromMonate(s, bhkwStrom, bhkwEin, reststrom, strombedarf);
                case "SOLAR_MONATE" when deckung && d.Solarthermie != null:
                case "BHKW_MONATE" when deckung && d.Bhkw != null:
                    string eigen = a.Bild == "SOLAR_MONATE" ? SOLARTHERMIE : BHKW_WAERME;
                    var teile = Erzeugerreihen(b);
                    double[] eigenKwh = teile.FirstOrDefault(e => e.Schluessel == eigen)?.Stunden, andere = Andere(teile, eigen);
                    return a.Jahr ? ErzeugerJahr(s, eigen, eigenKwh, andere, waermebedarf, sortiert: a.Sortiert, zusatz: zusatz)
                        : ErzeugerMonate(s, eigen, eigenKwh, andere, waermebedarf);
                case "KESSEL_MONATE" when deckung && d.Heizkessel != null:
                    var jeErzeuger = Erzeugerreihen(b);
                    double[] kessel = jeErzeuger.FirstOrDefault(r => r.Schluessel == HEIZKESSEL)?.Stunden, uebrige = Andere(jeErzeuger, HEIZKESSEL);
                    double[] ungedeckt = b.Reihe(SimulationControl.REIHE_UNGEDECKT);
                    return a.Jahr ? KesselJahr(s, kessel, uebrige, ungedeckt, waermebedarf, a.Sortiert, zusatz) : KesselMonate(s, kessel, uebrige, ungedeckt, waermebedarf);
                case "KESSEL_BILANZ" when d.Heizkessel != null && d.Uebersicht != null:
                    var hk = d.Heizkessel;
                    return KesselBilanz(s, hk.GedecktMwh, hk.RestwaermeMwh - d.Uebersicht.RestwaermeMwh, d.Uebersicht.RestwaermeMwh,
                        Math.Abs(hk.StufeneingangMwh - d.Uebersicht.WaermebedarfMwh) < 1e-9);
                case "WP_HERLEITUNG" when d.Waermepumpe != null:
                    var w = d.Waermepumpe;
                    return WpHerleitung(s, w.WaermeproduktionMwh, w.MitKaskade, w.QuellwaermeKaskadeMwh, w.HeizstabWaermeproduktionMwh, w.SpeicherverlusteMwh, w.GedecktMwh);
                case "SPEICHER_BEDARF_BILANZ" when d.ReiterStromspeicher && d.Speicher != null && d.Uebersicht != null:
                    return SpeicherBedarfBilanz(s, d.Uebersicht.StrombedarfMwh, d.Uebersicht.ReststromMwh, d.Speicher.EntladungMwh);
                case "SPEICHER_HERLEITUNG" when d.ReiterStromspeicher && d.Speicher != null:
                    return SpeicherHerleitung(s, d.Speicher.LadungMwh, d.Speicher.VerlusteMwh, d.Speicher.EntladungMwh);
                case "KESSEL_BRENNSTOFF" when d.Heizkessel != null:
                    return KesselBrennstoff(s, d.KesselBrennstoffe.Sum(z => z.Wert), d.Heizkessel.WaermeproduktionMwh);
                case "KESSEL_HERLEITUNG" when d.Heizkessel != null:
                    return KesselHerleitung(s, d.Heizkessel.WaermeproduktionMwh, d.Heizkessel.SpeicherverlusteMwh, d.Heizkessel.GedecktMwh);
                case "BEDARF_STROM_MONATE" when strombedarf != null:
                    return a.Jahr ? BedarfStromJahr(s, strombedarf, a.Sortiert, zusatz)
                        : GangMonate(s, s.T("SIMERG_BILD_STROM_MONATE"), new[] { new Jahresreihe(s.T("SIMUEB_LBL_STROMBEDARF"), strombedarf, Zeichnung.Farbrolle.BEDARF) }, null);
                case "AUTARKIE_MONATE" when strombedarf != null:
                case "AUTARKIE_LASTGANG_STROM" when strombedarf != null:
                    return Autarkiebild(b, a, s, strombedarf);
                case "WAERME_AUTARKIE_MONATE" when waermebedarf != null && b.Summe(SimulationControl.REIHE_ERZEUGER + SOLARTHERMIE + ":") != null:
                    double[] solarDirekt = b.Summe(SimulationControl.REIHE_ERZEUGER + SOLARTHERMIE + ":");
                    double[] ausPuffer = b.Summe(SimulationControl.REIHE_AUSPUFFER + SOLARTHERMIE + ":") ?? new double[solarDirekt.Length];
                    if (a.Jahr)
                        return WaermeAutarkieJahr(s, new SolarWaermeMonate { BedarfStuendlichKwh = waermebedarf, DirektStuendlichKwh = solarDirekt, SpeicherStuendlichKwh = ausPuffer }, a.Sortiert);
                    return GangMonate(s, null, new[] { new Jahresreihe(s.T("CHART_LEGENDE_SOLAR_DIREKT"), solarDirekt, Zeichnung.Farbrolle.WAERME_SOLAR),
                        new Jahresreihe(s.T("CHART_LEGENDE_SOLAR_SPEICHER"), ausPuffer, Zeichnung.Farbrolle.SPEICHERLADUNG) },
                        new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), waermebedarf, Zeichnung.Farbrolle.BEDARF));
                case "AUTARKIE_LASTGANG_WAERME":
                    return Waermegangbild(b, a, s, true);
                case "ENERGIEFLUSS":
                    return FlussLaden(d.IdProjekt).Breit;
                case "WP_BIVALENZ" when d.Waermepumpe != null && waermebedarf != null:
                case "WP_LEISTUNG_TEMPERATUR" when d.Waermepumpe != null && waermebedarf != null:
                    return Temperaturbild(b, a, s, waermebedarf);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Die Stromautarkie aus den Reihen: im Monat (und im Jahr) der Strombedarf mit seiner
        /// Deckung durch PV direkt, den Speicher und die Lücke; als Lastgang die gewählten Reihen
        /// der Autarkie (<see cref="AutarkieDaten.StromLastgangReihen"/>) als Linien.
        /// </summary>
        private static Zeichnung.Zeichenmodell Autarkiebild(Bilddaten b, Bildauftrag a, Simulationsbildsprache s, double[] bedarf)
        {
            double[] Reihe(string name) => b.Reihe(name) ?? new double[bedarf.Length];
            double[] direkt = Reihe(SimulationControl.REIHE_PV_DIREKT), entladung = Reihe(SimulationControl.REIHE_ENTLADUNG);
            if (a.Bild == "AUTARKIE_MONATE")
            {
                if (!a.Jahr) return PvMonate(s, bedarf, direkt, Reihe(SimulationControl.REIHE_NETZBEZUG), entladung);
                double[] luecke = bedarf.Select((x, h) => Math.Max(0, x - direkt[h] - entladung[h])).ToArray();
                return AutarkieJahr(s, direkt, entladung, luecke, a.Sortiert);
            }
            var quellen = new Dictionary<string, (double[] Werte, Zeichnung.Farbrolle Rolle)>
            {
                ["STROMBEDARF"] = (bedarf, Zeichnung.Farbrolle.BEDARF),
                ["PV"] = (Reihe(SimulationControl.REIHE_PV), Zeichnung.Farbrolle.STROM_PV),
                ["EIGENVERBRAUCH"] = (Stundensumme(new[] { direkt, entladung }), Zeichnung.Farbrolle.SERIE_4),
                ["LADUNG"] = (Reihe(SimulationControl.REIHE_LADUNG), Zeichnung.Farbrolle.SPEICHERLADUNG),
                ["ENTLADUNG"] = (entladung, Zeichnung.Farbrolle.STROM_SPEICHER),
                ["NETZBEZUG"] = (Reihe(SimulationControl.REIHE_NETZBEZUG), Zeichnung.Farbrolle.REST),
                ["EINSPEISUNG"] = (Reihe(SimulationControl.REIHE_EINSPEISUNG), Zeichnung.Farbrolle.UEBERSCHUSS),
            };
            var zusatz = new Jahreszusatz(a.Reihen);
            var linien = b.Daten.Autarkie.StromLastgangReihen
                .Where(r => r.Vorhanden && zusatz.Steht(r.Schluessel) && quellen.ContainsKey(r.Schluessel))
                .Select(r => new Zeichnung.ChartRenderer.Reihe(r.Text, quellen[r.Schluessel].Werte, quellen[r.Schluessel].Rolle)).ToList();
            return Zeichnung.ChartRenderer.JahresgangModell(s.T("SIMERG_BILD_AUTARKIE_STROM_JAHR"), linien, s.T("CHART_ACHSE_MONAT"),
                s.T("CHART_ACHSE_LEISTUNG"), true, "kW", null, null, null, null);
        }

        /// <summary>
        /// Die Wärmeleistung über der Außentemperatur der Klimaregion: je ganzem Grad der Stunden
        /// die Wärmelast und was Wärmepumpe und Heizstab in diesen Stunden leisten [kW]. Das
        /// Bivalenzbild nimmt die höchste Stunde je Grad (wo die Last die Wärmepumpe übersteigt,
        /// liegt der Bivalenzpunkt), das Bild der Leistung über der Außentemperatur das Mittel, mit
        /// den gewählten Reihen (Wärmebedarf, Heizstab, Wärmeproduktion). Ohne Klimastunden null.
        /// </summary>
        private static Zeichnung.Zeichenmodell Temperaturbild(Bilddaten b, Bildauftrag a, Simulationsbildsprache s, double[] bedarf)
        {
            double[] aussen = SimulationControl.Aussentemperatur(b.Daten.IdProjekt);
            if (aussen == null) return null;
            // Die Wärmepumpe mit ihrer Erzeugung (direkt und Ladung der Puffer).
            double[] wp = Erzeugerreihen(b, SimulationControl.REIHE_ERZEUGER, SimulationControl.REIHE_PUFFERLADUNG).FirstOrDefault(r => r.Schluessel == WAERMEPUMPE)?.Stunden;
            double[] stab = b.Summe(SimulationControl.REIHE_ERZEUGER + HEIZSTAB + ":");
            int n = Math.Min(aussen.Length, bedarf.Length);
            var grade = Enumerable.Range(0, n).GroupBy(h => (int)Math.Floor(aussen[h])).OrderBy(g => g.Key).ToList();
            bool bivalenz = a.Bild == "WP_BIVALENZ";
            double[] JeGrad(double[] reihe) => grade.Select(g => reihe == null ? 0
                : bivalenz ? g.Max(h => h < reihe.Length ? reihe[h] : 0) : g.Average(h => h < reihe.Length ? reihe[h] : 0)).ToArray();
            double[] x = grade.Select(g => (double)g.Key).ToArray();
            var zusatz = new Jahreszusatz(bivalenz ? null : a.Reihen);
            var reihen = new List<Zeichnung.ChartRenderer.Reihe>();
            if (zusatz.Steht("WAERMEBEDARF"))
                reihen.Add(new Zeichnung.ChartRenderer.Reihe(s.T(bivalenz ? "BER_BILD_BIVALENZ_HEIZLAST" : "CHART_LEGENDE_WAERMEBEDARF"), JeGrad(bedarf), Zeichnung.Farbrolle.BEDARF));
            if (zusatz.Steht("WAERMEPRODUKTION"))
                reihen.Add(new Zeichnung.ChartRenderer.Reihe(s.T(bivalenz ? "BER_BILD_BIVALENZ_WAERMEPUMPE" : "CHART_LEGENDE_WAERMEPRODUKTION"), JeGrad(wp), Zeichnung.Farbrolle.WAERME_WP));
            if (zusatz.Steht("HEIZSTAB") && stab != null)
                reihen.Add(new Zeichnung.ChartRenderer.Reihe(s.T("CHART_SEGMENT_HEIZSTAB"), JeGrad(stab), Zeichnung.Farbrolle.HEIZSTAB));
            return Zeichnung.ChartRenderer.SummenlinieModell(s.T(bivalenz ? "BER_BILD_BIVALENZ_TITEL" : "CHART_TITEL_LEISTUNG_UEBER_AUSSENTEMPERATUR"),
                reihen, x, 5, 1, s.T(bivalenz ? "BER_BILD_BIVALENZ_ACHSE_X" : "CHART_ACHSE_TEMPERATUR"), s.T(bivalenz ? "BER_BILD_BIVALENZ_ACHSE_Y" : "CHART_ACHSE_LEISTUNG"),
                einheit: "kW", xEinheit: "°C");
        }

        /// <summary>
        /// Die Wärmeerzeuger der Reihen je Schlüssel (alle Anlagen eines Schlüssels summiert), ohne <paramref name="vorsaetze"/>
        /// ihre Wärme an den Bedarf (direkt und ihr Teil an der Entladung der Puffer, <see cref="SimulationControl.REIHE_AUSPUFFER"/>);
        /// mit <see cref="SimulationControl.REIHE_KOPPLUNG"/> die genutzte Wärme der Kopplungen.
        /// </summary>
        private static List<Erzeugerreihe> Erzeugerreihen(Bilddaten b, params string[] vorsaetze) =>
            (vorsaetze.Length > 0 ? vorsaetze : new[] { SimulationControl.REIHE_ERZEUGER, SimulationControl.REIHE_AUSPUFFER })
                .SelectMany(v => b.Mit(v).Select(r => (Schluessel: r.Reihe.Substring(v.Length).Split(':')[0], r.Werte)))
                .GroupBy(r => r.Schluessel)
                .Select(g => new Erzeugerreihe(g.Key, null, Stundensumme(g.Select(r => r.Werte)))).ToList();

        /// <summary>
        /// Die Anteile am Wärmebedarf aus den Reihen [MWh]: je Erzeuger seine Wärme (direkt und sein
        /// Teil an der Entladung der Puffer, die er lud), die genutzte Wärme der
        /// Kälte-Wärme-Kopplungen der Kältemaschinen und der Wärmepumpen (Gruppe Kopplung des Reiters
        /// Kälteanlage), der ungedeckte Rest, die Kaskade des Projekts für die Folge.
        /// </summary>
        private static Waermeanteile Anteile(Bilddaten b)
        {
            double Mwh(string schluessel) => ((b.Summe(SimulationControl.REIHE_ERZEUGER + schluessel + ":")?.Sum() ?? 0)
                + (b.Summe(SimulationControl.REIHE_AUSPUFFER + schluessel + ":")?.Sum() ?? 0)) / 1000.0;
            double solar = Mwh(SOLARTHERMIE);
            return new Waermeanteile
            {
                Waermepumpe = Mwh(WAERMEPUMPE), MitWaermepumpe = Mwh(WAERMEPUMPE) > 0,
                Heizstab = Mwh(HEIZSTAB), MitHeizstab = Mwh(HEIZSTAB) > 0,
                Heizkessel = Mwh(HEIZKESSEL), MitHeizkessel = Mwh(HEIZKESSEL) > 0,
                Bhkw = Mwh(BHKW_WAERME), MitBhkw = Mwh(BHKW_WAERME) > 0,
                Solarthermie = solar, MitSolarthermie = solar > 0,
                Rest = (b.Reihe(SimulationControl.REIHE_UNGEDECKT)?.Sum() ?? 0) / 1000.0,
                Kopplung = b.Daten.Kaelteanlage?.Kopplung.Where(k => !k.Waermepumpe).Sum(k => k.WaermeMwh) ?? 0,
                KopplungWaermepumpe = b.Daten.Kaelteanlage?.Kopplung.Where(k => k.Waermepumpe).Sum(k => k.WaermeMwh) ?? 0,
                Kaskade = KonfigurationCtrl.KaskadeLesen(b.Daten.IdProjekt),
            };
        }

        /// <summary>
        /// Die Legende eines Rings: je Posten mit Menge, wie das Bild ihn zeigt, seine Menge [MWh]
        /// und sein Anteil an der Summe der Posten [%]; der ungedeckte Posten (Rest, Netzbezug) ist der Rest.
        /// </summary>
        private static IReadOnlyList<Ringanteil> Ringlegende(List<(string, Zeichnung.ChartRenderer.Bilanzsegment)> posten)
        {
            double summe = posten.Sum(p => p.Item2.Wert);
            return posten.Where(p => p.Item2.Wert > 0).Select(p => new Ringanteil(p.Item2.Name, p.Item2.Wert, summe > 0 ? p.Item2.Wert / summe * 100.0 : 0,
                p.Item2.Ungedeckt, p.Item2.Rolle, "")).ToList();
        }

        /// <summary>
        /// Der Kältebedarf nach Herkunft je Stunde: Gebäude und Kühllastgänge aus ihren Reihen, die
        /// Kältezeilen (Profil) als Rest des Kältebedarfs; ein Posten ohne Kälte bleibt draußen.
        /// </summary>
        private static List<SimulationErgebnisCtrl.KaelteherkunftPosten> Kaelteherkunft(Bilddaten b, double[] bedarf)
        {
            double[] gebaeude = b.Reihe(SimulationControl.REIHE_KAELTE_GEBAEUDE) ?? new double[bedarf.Length];
            double[] lastgang = b.Reihe(SimulationControl.REIHE_KAELTE_LASTGANG) ?? new double[bedarf.Length];
            double[] profil = bedarf.Select((x, h) => Math.Max(0, x - (h < gebaeude.Length ? gebaeude[h] : 0) - (h < lastgang.Length ? lastgang[h] : 0))).ToArray();
            return new[] { ("GEBAEUDE", gebaeude), ("LASTGANG", lastgang), ("PROFIL", profil) }
                .Select(t => new SimulationErgebnisCtrl.KaelteherkunftPosten { Schluessel = t.Item1, Kwh = t.Item2, Mwh = t.Item2.Sum() / 1000.0 })
                .Where(p => p.Mwh > 0).ToList();
        }

        /// <summary>Der Energiebezug der Wärmeerzeuger je Brennstoff aus den Reihen <c>BEZUG:</c>.</summary>
        private static List<SimulationErgebnisCtrl.EnergiebezugPosten> Energiebezug(Bilddaten b, Simulationsbildsprache s) =>
            b.Mit(SimulationControl.REIHE_BEZUG).Select(r =>
            {
                int art = StilleDb.Zahl(r.Reihe.Substring(SimulationControl.REIHE_BEZUG.Length));
                return new SimulationErgebnisCtrl.EnergiebezugPosten
                {
                    Name = BrennstoffName(s, art),
                    Strom = art == KesselBereitschaft.BRENNSTOFF_STROM,
                    Brennstoffart = art,
                    Kwh = r.Werte,
                };
            }).ToList();

        /// <summary>
        /// Ein Bild des Energiebezugs: je Posten eine Reihe (gewählt als <c>POSTEN:i</c>), ab zwei
        /// Posten die Summe; im Jahr oder je Monat.
        /// </summary>
        private static Zeichnung.Zeichenmodell Bezugsbild(IReadOnlyList<Jahresreihe> posten, Bildauftrag a, Simulationsbildsprache s, bool energie)
        {
            if (posten.Count == 0) return null;
            if (!a.Jahr) return energie ? EnergiebezugMonate(s, posten) : StrombezugMonate(s, posten);
            var zusatz = new Jahreszusatz(a.Reihen);
            return energie ? EnergiebezugJahr(s, posten, a.Sortiert, zusatz) : StrombezugJahr(s, posten, a.Sortiert, zusatz);
        }

        /// <summary>
        /// Der Wärmegang: die Erzeuger je Anlage in Deckungsfolge, die Wärmespeicher und der
        /// ungedeckte Rest als Stapel, der Wärmebedarf als Linie, der Solarüberschuss darüber;
        /// jede Reihe nur, wenn gewählt. Für eine Bedarfsart (Kanal) zählt je Stunde der Anteil
        /// des Kanals am Bedarf der Stunde.
        /// </summary>
        private static Zeichnung.Zeichenmodell Waermegangbild(Bilddaten b, Bildauftrag a, Simulationsbildsprache s, bool jahr)
        {
            WaermegangDaten w = b.Daten.Waermegang;
            if (w == null) return null;
            var zusatz = new Jahreszusatz(a.Reihen);
            double[] gesamt = b.Summe(SimulationControl.REIHE_BEDARF) ?? new double[0];
            double[] bedarf = a.Kanal >= 0 ? b.Reihe(SimulationControl.REIHE_BEDARF + a.Kanal) ?? new double[gesamt.Length] : gesamt;
            double[] Anteil(double[] werte)
            {
                if (a.Kanal < 0 || werte == null) return werte;
                var teil = new double[werte.Length];
                for (int h = 0; h < teil.Length && h < gesamt.Length; h++)
                    if (gesamt[h] > 0) teil[h] = werte[h] * bedarf[h] / gesamt[h];
                return teil;
            }
            int speicher = 0;
            Zeichnung.Farbrolle Rolle(string reihe)
            {
                if (reihe == SimulationControl.REIHE_UNGEDECKT) return Zeichnung.Farbrolle.UNGEDECKT;
                if (reihe.StartsWith(SimulationControl.REIHE_SPEICHER, StringComparison.Ordinal))
                    return new[] { Zeichnung.Farbrolle.SPEICHER_1, Zeichnung.Farbrolle.SPEICHER_2, Zeichnung.Farbrolle.SPEICHER_3 }[speicher++ % 3];
                string schluessel = reihe.Substring(SimulationControl.REIHE_ERZEUGER.Length).Split(':')[0];
                return ROLLEN_WAERMEERZEUGER.TryGetValue(schluessel, out var rolle) ? rolle : Zeichnung.Farbrolle.REST;
            }
            var stapel = w.Erzeuger.Concat(w.Speicher)
                .Where(r => zusatz.Steht(r.Schluessel) && b.Reihe(r.Schluessel) != null)
                .Select(r => new Jahresreihe(r.Text, Anteil(b.Reihe(r.Schluessel)), Rolle(r.Schluessel)) { Schluessel = r.Schluessel })
                .ToList();
            var linie = zusatz.Steht("WAERMEBEDARF")
                ? new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), bedarf, Zeichnung.Farbrolle.BEDARF) { Schluessel = "WAERMEBEDARF" } : null;
            double[] ueberschuss = w.MitUeberschuss && zusatz.Steht("UEBERSCHUSS") ? b.Reihe(SimulationControl.REIHE_UEBERSCHUSS) : null;
            var ueber = ueberschuss == null ? null
                : new[] { new Jahresreihe(s.T("CHART_LEGENDE_UEBERSCHUSS"), Anteil(ueberschuss), Zeichnung.Farbrolle.UEBERSCHUSS, true) { Schluessel = "UEBERSCHUSS" } };
            if (!jahr) return GangMonate(s, null, stapel, linie, ueber);
            return Jahresbild(s, stapel, linie, null, a.Sortiert, zusatz with { Linien = ueber });
        }

        /// <summary>
        /// Der Stromgang: die Deckung (BHKW und PV direkt, Speicherentladung, Netzbezug) oder die
        /// Verbraucher (übrige Verbraucher, Wärmepumpe, Heizstab, Elektrokessel, Kältemaschinen) als Stapel, der
        /// Strombedarf als Linie; jede Reihe nur, wenn gewählt.
        /// </summary>
        private static Zeichnung.Zeichenmodell Stromgangbild(Bilddaten b, Bildauftrag a, Simulationsbildsprache s)
        {
            StromgangDaten g = b.Daten.Stromgang;
            if (g == null) return null;
            var zusatz = new Jahreszusatz(a.Reihen);
            bool verbraucher = a.Groesse == Bildauftrag.GROESSE_VERBRAUCHER;
            var quellen = new Dictionary<string, (double[] Werte, Zeichnung.Farbrolle Rolle)>
            {
                ["BHKW_STROM"] = (b.Reihe(SimulationControl.REIHE_BHKW_DIREKT), Zeichnung.Farbrolle.STROM_BHKW),
                ["PV"] = (b.Reihe(SimulationControl.REIHE_PV_DIREKT), Zeichnung.Farbrolle.STROM_PV),
                ["STROMSPEICHER"] = (b.Reihe(SimulationControl.REIHE_ENTLADUNG), Zeichnung.Farbrolle.STROM_SPEICHER),
                ["NETZBEZUG"] = (b.Reihe(SimulationControl.REIHE_NETZBEZUG), Zeichnung.Farbrolle.REST),
                ["UEBRIGE_VERBRAUCHER"] = (b.Reihe(SimulationControl.REIHE_STROMVERBRAUCHER), Zeichnung.Farbrolle.SERIE_1),
                ["WAERMEPUMPE"] = (b.Summe(SimulationControl.REIHE_ERZEUGERSTROM + WAERMEPUMPE + ":"), Zeichnung.Farbrolle.WAERME_WP),
                ["HEIZSTAB"] = (b.Summe(SimulationControl.REIHE_ERZEUGERSTROM + HEIZSTAB + ":"), Zeichnung.Farbrolle.HEIZSTAB),
                ["ELEKTROKESSEL"] = (b.Summe(SimulationControl.REIHE_ERZEUGERSTROM + HEIZKESSEL + ":"), Zeichnung.Farbrolle.WAERME_KESSEL),
                [GANG_KAELTE_ZENTRAL] = (b.Summe(SimulationControl.REIHE_KAELTESTROM), Zeichnung.Farbrolle.KAELTE),
            };
            var stapel = g.Reihen
                .Where(r => g.Verbraucher.Contains(r.Schluessel) == verbraucher && quellen.ContainsKey(r.Schluessel) && zusatz.Steht(r.Schluessel))
                .Where(r => quellen[r.Schluessel].Werte != null)
                .Select(r => new Jahresreihe(r.Text, quellen[r.Schluessel].Werte, quellen[r.Schluessel].Rolle) { Schluessel = r.Schluessel })
                .ToList();
            Ganglinienreihe summe = g.Reihen.FirstOrDefault(r => r.Schluessel == "GESAMT");
            double[] bedarf = b.Reihe(SimulationControl.REIHE_STROMBEDARF);
            var linie = summe != null && bedarf != null && zusatz.Steht(summe.Schluessel)
                ? new Jahresreihe(summe.Text, bedarf, Zeichnung.Farbrolle.BEDARF) { Schluessel = summe.Schluessel } : null;
            return a.Bild == "STROMGANG" ? Jahresbild(s, stapel, linie, null, a.Sortiert, zusatz) : GangMonate(s, null, stapel, linie);
        }

        // ------------------------------------------------------------------ Autarkie je Speicherkapazität

        /// <summary>
        /// Die Autarkie des zuletzt gespeicherten Ergebnisses mit einer anderen Kapazität der
        /// Stromspeicher [kWh]: die Strombilanz der Stunden (<see cref="SimulationControl.StromBilanzieren"/>)
        /// aus den gespeicherten Reihen von Bedarf, PV und BHKW mit der Einspeisegrenze und der Speichervariante des Laufs, die Speicher des Projekts mit
        /// ihrer Kapazität im Verhältnis auf <paramref name="kwh"/> gebracht (Leistung und
        /// Wirkungsgrad bleiben), danach Netzbezug, Einspeisung, Eigenverbrauch und CO₂ neu.
        /// Ohne Reihen oder ohne Stromspeicher im Projekt null (die Anzeige bleibt).
        /// </summary>
        internal static AutarkieDaten AutarkieMitSpeicher(int idProjekt, double kwh)
        {
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            if (id <= 0) return null;
            var reihen = SimulationControl.ReihenLesen(id);
            double[] Reihe(string name) => reihen.FirstOrDefault(r => r.Reihe == name)?.Werte;
            double[] bedarf = Reihe(SimulationControl.REIHE_STROMBEDARF);
            List<FlottenEinheit> speicher = SimulationControl.SpeicherLesen(idProjekt);
            double kapazitaet = speicher.Sum(e => e.KapazitaetKWh);
            if (bedarf == null || !(kapazitaet > 0)) return null;
            foreach (FlottenEinheit e in speicher) e.KapazitaetKWh = Math.Max(0, kwh) * e.KapazitaetKWh / kapazitaet;
            double[] pv = Reihe(SimulationControl.REIHE_PV);
            StromspeicherVarianteModel variante = LaufVariante(idProjekt);
            var bilanz = SimulationControl.StromBilanzieren(bedarf, pv, Reihe(SimulationControl.REIHE_BHKW), speicher,
                SimulationControl.EinspeisegrenzeKw(SimulationControl.LaufparameterLesen(idProjekt).Einspeisung, SimulationControl.PvAnlagenLesen(idProjekt, null)),
                variante, variante == null ? null : Bezugspreise(idProjekt, variante, bedarf.Length));

            AutarkieDaten a = ErgebnisDatenLaden(idProjekt).Autarkie;
            // Wie im Lauf: der Bedarf samt Bereitschaft der Speicher, abgeregelter PV-Strom ist nicht genutzt.
            double summeBedarf = bilanz.Bedarf.Sum() + speicher.Sum(e => Math.Max(0, e.HilfsverbrauchKw)) * bilanz.Bedarf.Length, netz = bilanz.Netzbezug.Sum(), pvKwh = bilanz.Pv.Sum();
            a.SpeicherKwh = Math.Max(0, kwh);
            a.SpeichernutzenKwh = bilanz.Entladung.Sum();
            a.EigenDirektKwh = bilanz.PvDirekt.Sum();
            a.NetzbezugKwh = netz;
            a.EinspeisungKwh = bilanz.Einspeisung.Sum();
            a.AutarkiePvProzent = summeBedarf > 0 ? (summeBedarf - netz) / summeBedarf * 100.0 : 0;
            a.EigenverbrauchsquoteProzent = pvKwh > 0 ? (pvKwh - bilanz.PvEinspeisung.Sum() - bilanz.PvAbregelung.Sum()) / pvKwh * 100.0 : 0;
            Co2Laden(idProjekt, a);
            return a;
        }
    }
}
