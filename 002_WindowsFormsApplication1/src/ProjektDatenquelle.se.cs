using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Ergebnisschritt der Simulationsansicht: die Gaben der Ergebnisseite (Laden aus dem
    /// gespeicherten Ergebnis, Laufen über <see cref="SimulationControl.Rechnen"/>, Abbrechen),
    /// der Ergebnisstand und die Laufsperre.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Laufsperre der Simulation, geteilt von allen Ansichten des Programms.</summary>
        private static readonly SimulationLaufsperre ErgebnisLaufsperre = new SimulationLaufsperre();

        partial void SimulationErgebnisEinsetzen(int idProjekt, SimulationAnsichtDienste dienste)
        {
            if (dienste == null || idProjekt <= 0) return;
            CancellationTokenSource lauf = null;
            bool abgebrochen = false;
            var gaben = new SimulationErgebnisDienste
            {
                Laden = id => ErgebnisDatenLaden(id, abgebrochen),
                Laufen = async fortschritt =>
                {
                    using var quelle = new CancellationTokenSource();
                    lauf = quelle;
                    try
                    {
                        int id = await Task.Run(() => new SimulationControl().Rechnen(idProjekt, fortschritt, quelle.Token));
                        abgebrochen = false;
                        return id > 0 ? Rueckmeldung.Still : new Rueckmeldung(false, MyResource.Resource.SIMERG_ZUSTAND_NICHT_GERECHNET);
                    }
                    catch (OperationCanceledException)
                    {
                        abgebrochen = true;
                        return new Rueckmeldung(false, MyResource.Resource.SIMERG_ZUSTAND_ABGEBROCHEN_KURZ);
                    }
                    finally
                    {
                        lauf = null;
                    }
                },
                Abbrechen = () => lauf?.Cancel(),
            };
            dienste.Ergebnis = new Dictionary<string, object>
            {
                [nameof(SimulationErgebnisSeite.Dienste)] = gaben,
                [nameof(SimulationErgebnisSeite.StartProjekt)] = idProjekt,
            };
            dienste.Ergebnisstand = () => ErgebnisDatenLaden(idProjekt, abgebrochen);
            dienste.ErgebnisVorhanden = () => ErgebnisCtrl.LetzteErgebnisId(idProjekt) > 0;
            dienste.Laufsperre = ErgebnisLaufsperre;
        }

        /// <summary>
        /// Das zuletzt gespeicherte Ergebnis des Projekts, wie es die Ergebnisseite zeigt: Bedarf
        /// je Kanal, Übersicht und Kennzahlen, die Reiter der Wärmepumpe, des Heizkessels und des
        /// BHKW. Die Stufeneingänge folgen der Deckungsfolge der Kaskade: eine Stufe sieht, was sie
        /// und die Erzeuger hinter ihr decken, und den ungedeckten Rest. Ohne Ergebnis „nicht
        /// gerechnet“, nach einem abgebrochenen Lauf „abgebrochen“.
        /// </summary>
        internal static SimulationErgebnisDaten ErgebnisDatenLaden(int idProjekt, bool abgebrochen = false)
        {
            var d = new SimulationErgebnisDaten { IdProjekt = idProjekt };
            ErgebnisModel e = DataRepository.TabelleVorhanden(ErgebnisCtrl.TABLE) ? new ErgebnisCtrl().Load(idProjekt) : null;
            d.Zustand = abgebrochen ? ErgebnisZustand.Abgebrochen : e == null ? ErgebnisZustand.NichtGerechnet : ErgebnisZustand.Gueltig;
            if (e == null) return d;

            double[] kanal = new double[3];
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Waermebedarf_Heizung\", \"Waermebedarf_Brauchwasser\", \"Waermebedarf_Prozess\" FROM \"Tab_ErgebnisEnergiebedarf\" "
                + "WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@e", e.ID));
            if (t.Rows.Count > 0)
                for (int k = 0; k < 3; k++) kanal[k] = StilleDb.Kommazahl(t.Rows[0][k]);
            double bedarf = e.Energiebedarf.Waermebedarf_Gesamt, rest = e.Energiebedarf.Waermerestbedarf;
            d.Bedarf = new BedarfDaten
            {
                WaermebedarfGesamtMwh = bedarf,
                WaermelastMaxKw = e.Energiebedarf.Waermelast_Max,
                KanalMwh = kanal,
                Kanalnamen = new[] { MyResource.Resource.KANAL_HEIZUNG_ANZEIGE, MyResource.Resource.KANAL_BRAUCHWASSER_ANZEIGE, MyResource.Resource.KANAL_PROZESS_ANZEIGE },
                KanalDa = kanal.Select(m => m > 0).ToArray(),
            };

            var wp = e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>();
            var kessel = e.Heizkessel?.Module ?? new List<ErgebnisHeizkesselModulModel>();
            double wpWaerme = wp.Sum(m => m.Waermeproduktion), wpStrom = wp.Sum(m => m.Stromverbrauch), stab = wp.Sum(m => m.Heizstab);
            double kesselWaerme = kessel.Sum(m => m.Waermeproduktion), bhkwWaerme = e.BHKW?.Waermeproduktion ?? 0;
            // Die Stufen in Deckungsfolge mit ihrer gedeckten Wärme; der Eingang einer Stufe ist
            // ihre Deckung, die der Stufen hinter ihr und der Rest.
            var kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt);
            var stufen = Deckungsfolge.Ordnen(new List<(string Schluessel, double Mwh)>
                { ("WAERMEPUMPE", wpWaerme + stab), ("HEIZKESSEL", kesselWaerme), ("BHKW_WAERME", bhkwWaerme) },
                s => s.Schluessel, Deckungsfolge.Waerme(kaskade));
            double Eingang(string schluessel) =>
                rest + stufen.SkipWhile(s => s.Schluessel != schluessel).Sum(s => s.Mwh);

            d.ReiterWaermepumpe = e.Waermepumpe != null;
            d.ReiterHeizkessel = e.Heizkessel != null;
            d.ReiterBhkw = e.BHKW != null;
            d.Kennzahlen = new SimulationErgebnisCtrl.UebersichtKennzahlen
            {
                WpStromverbrauchMwh = wpStrom,
                HeizstabStromverbrauchMwh = stab,
            };
            d.Uebersicht = new UebersichtDaten
            {
                WaermebedarfMwh = bedarf,
                RestwaermeMwh = rest,
                WaermedeckungProzent = SimulationRunner.DeckungProzent(bedarf - rest, bedarf),
                WaermebedarfVorhanden = bedarf > 0,
                Kaskade = string.Join(" → ", kaskade),
                Waermepumpe = d.ReiterWaermepumpe,
                Heizstab = stab > 0,
                Heizkessel = d.ReiterHeizkessel,
                Bhkw = d.ReiterBhkw,
            };
            if (e.Waermepumpe != null)
            {
                double eingang = Eingang("WAERMEPUMPE");
                d.Waermepumpe = new SimulationErgebnisCtrl.WaermepumpeErgebnis
                {
                    StufeneingangMwh = eingang,
                    GedecktMwh = wpWaerme + stab,
                    RestwaermeMwh = eingang - wpWaerme - stab,
                    DeckungProzent = SimulationRunner.DeckungProzent(wpWaerme + stab, eingang),
                    WaermeproduktionMwh = wpWaerme,
                    HeizstabWaermeproduktionMwh = stab,
                    StromverbrauchMwh = wpStrom,
                    HeizstabStromverbrauchMwh = stab,
                    JazWaermepumpe = Jahresarbeitszahl.Waermepumpe(wpWaerme, wpStrom),
                    JazMitHeizstab = Jahresarbeitszahl.MitHeizstab(wpWaerme, wpStrom, stab),
                    Module = wp.Select(m => new SimulationErgebnisCtrl.WpModulZeile
                    {
                        Name = m.Modul ?? "",
                        WaermeproduktionMwh = m.Waermeproduktion,
                        StrombedarfMwh = m.Stromverbrauch,
                        HeizstabMwh = m.Heizstab,
                        Jaz = Jahresarbeitszahl.Waermepumpe(m.Waermeproduktion, m.Stromverbrauch),
                        JazMitHeizstab = Jahresarbeitszahl.MitHeizstab(m.Waermeproduktion, m.Stromverbrauch, m.Heizstab),
                    }).ToList(),
                };
            }
            if (e.Heizkessel != null)
            {
                double eingang = Eingang("HEIZKESSEL");
                d.Heizkessel = new SimulationErgebnisCtrl.HeizkesselErgebnis
                {
                    StufeneingangMwh = eingang,
                    GedecktMwh = kesselWaerme,
                    WaermeproduktionMwh = kesselWaerme,
                    RestwaermeMwh = eingang - kesselWaerme,
                    DeckungProzent = SimulationRunner.DeckungProzent(kesselWaerme, eingang),
                    Module = kessel.Select(m => new SimulationErgebnisCtrl.KesselModulZeile
                    {
                        Name = m.Modul ?? "",
                        JahresnutzungsgradProzent = m.Jahresnutzungsgrad * 100.0,
                    }).ToList(),
                };
            }
            if (e.BHKW != null)
            {
                double eingang = Eingang("BHKW_WAERME");
                d.Bhkw = new SimulationErgebnisCtrl.BhkwErgebnis
                {
                    StufeneingangMwh = eingang,
                    WaermeproduktionMwh = bhkwWaerme,
                    StromproduktionMwh = e.BHKW.Stromproduktion,
                    RestwaermeMwh = eingang - bhkwWaerme,
                    WaermedeckungProzent = SimulationRunner.DeckungProzent(bhkwWaerme, eingang),
                };
            }
            return d;
        }
    }
}
