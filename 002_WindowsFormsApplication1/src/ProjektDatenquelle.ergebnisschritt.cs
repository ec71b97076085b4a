/*
 * Builds the result step of the simulation view and loads the stored result it shows.
 * SimulationErgebnisEinsetzen gathers callbacks for loading, running, cancelling and further page
 * services into one bundle, and hands it to the view services. All of these callbacks capture the
 * project id and two shared locals: the token source of the running computation and the cancelled
 * flag. ErgebnisDatenLaden reads the latest stored result and first derives the heat side, with
 * the coverage of each cascade stage. It then calls StromDatenLaden and the other part loaders,
 * which read values the heat side has already set, so their order matters.
 */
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

        /// <summary>
        /// Captures idProjekt, the current token source and the cancelled flag in closures, so
        /// every callback of the bundle works on the same run state of this project.
        /// </summary>
        partial void SimulationErgebnisEinsetzen(int idProjekt, SimulationAnsichtDienste dienste)
        {
            // Without services or with a non-positive project id, nothing is wired and dienste
            // keeps whatever it held before.
            if (dienste == null || idProjekt <= 0) return;
            // Holds the token source of the run in progress; it is null while no run is active,
            // and Abbrechen reads it.
            CancellationTokenSource lauf = null;
            // Read when Laden or Ergebnisstand is called, not when the lambdas are built, so a
            // later run changes what those callbacks report.
            bool abgebrochen = false;
            // Laden takes the id it is given, while Laufen and the derived callbacks always use
            // idProjekt captured here.
            var gaben = new SimulationErgebnisDienste
            {
                Laden = id => ErgebnisDatenLaden(id, abgebrochen),
                Laufen = async fortschritt =>
                {
                    // Disposed at the end of the lambda, after the finally block has already
                    // cleared lauf.
                    using var quelle = new CancellationTokenSource();
                    // Publishes this run's source, so Abbrechen, called from elsewhere, cancels
                    // exactly this run.
                    lauf = quelle;
                    try
                    {
                        // The computation runs on the thread pool with the token. A returned id
                        // above zero counts as a stored result; any other value yields the "not
                        // computed" message.
                        int id = await Task.Run(() => new SimulationControl().Rechnen(idProjekt, fortschritt, quelle.Token));
                        // A completed run clears an earlier cancellation, so later loads report
                        // the stored result as valid again.
                        abgebrochen = false;
                        return id > 0 ? Rueckmeldung.Still : new Rueckmeldung(false, MyResource.Resource.SIMERG_ZUSTAND_NICHT_GERECHNET);
                    }
                    catch (OperationCanceledException)
                    {
                        // Stays true until a later run completes, and from then on every load
                        // marks its data as aborted.
                        abgebrochen = true;
                        return new Rueckmeldung(false, MyResource.Resource.SIMERG_ZUSTAND_ABGEBROCHEN_KURZ);
                    }
                    finally
                    {
                        // Runs before the source is disposed, so an Abbrechen after the run finds
                        // null and does nothing.
                        lauf = null;
                    }
                },
                Abbrechen = () => lauf?.Cancel(),
                Modell = Ergebnisbilder(idProjekt),
                AutarkieRechnen = kwh => AutarkieMitSpeicher(idProjekt, kwh),
                BedarfGaben = waerme => BedarfErgebnisGaben(idProjekt, waerme)!,
            };
            // These three calls add further entries to the same bundle before it is handed to the
            // page.
            ErgebnisCsvEinsetzen(gaben, idProjekt);
            ErgebnisDiensteEinsetzen(gaben, idProjekt);
            SpeicherGabenEinsetzen(gaben, idProjekt);
            // The keys are the names of the page's Dienste and StartProjekt members, so renaming
            // either member keeps the keys in step.
            dienste.Ergebnis = new Dictionary<string, object>
            {
                [nameof(SimulationErgebnisSeite.Dienste)] = gaben,
                [nameof(SimulationErgebnisSeite.StartProjekt)] = idProjekt,
            };
            // Uses the captured project id and the current value of the cancelled flag.
            dienste.Ergebnisstand = () => ErgebnisDatenLaden(idProjekt, abgebrochen);
            // A result counts as present when the last stored result id for the project is above
            // zero.
            dienste.ErgebnisVorhanden = () => ErgebnisCtrl.LetzteErgebnisId(idProjekt) > 0;
            // The lock is one static instance, so every ProjektDatenquelle hands out the same
            // Laufsperre.
            dienste.Laufsperre = ErgebnisLaufsperre;
        }

        /// <summary>
        /// Das zuletzt gespeicherte Ergebnis des Projekts, wie es die Ergebnisseite zeigt: Bedarf
        /// je Kanal, Übersicht und Kennzahlen, die Reiter der Wärmepumpe, des Heizkessels und des
        /// BHKW, dazu die Stromseite (<see cref="StromDatenLaden"/>). Die Stufeneingänge folgen der Deckungsfolge der Kaskade: eine Stufe sieht, was sie
        /// und die Erzeuger hinter ihr decken, und den ungedeckten Rest. Ohne Ergebnis „nicht
        /// gerechnet“, nach einem abgebrochenen Lauf „abgebrochen“.
        /// </summary>
        internal static SimulationErgebnisDaten ErgebnisDatenLaden(int idProjekt, bool abgebrochen = false)
        {
            // When no stored result exists, the returned object carries only the project id and
            // its Zustand.
            var d = new SimulationErgebnisDaten { IdProjekt = idProjekt };
            // When the result table is missing, Load is never called and the project is treated as
            // not computed.
            ErgebnisModel e = DataRepository.TabelleVorhanden(ErgebnisCtrl.TABLE) ? new ErgebnisCtrl().Load(idProjekt) : null;
            // A cancellation outranks the other states. With a stored result present, Zustand
            // becomes Abgebrochen, yet the older result is still loaded below.
            d.Zustand = abgebrochen ? ErgebnisZustand.Abgebrochen : e == null ? ErgebnisZustand.NichtGerechnet : ErgebnisZustand.Gueltig;
            if (e == null) return d;

            // The three channels are heating, hot water and process, in that order; they stay zero
            // when no demand row exists.
            double[] kanal = new double[3];
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Waermebedarf_Heizung\", \"Waermebedarf_Brauchwasser\", \"Waermebedarf_Prozess\" FROM \"Tab_ErgebnisEnergiebedarf\" "
                + "WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@e", e.ID));
            // Only the first demand row by ID is read, and its first three columns fill the
            // channels by position.
            if (t.Rows.Count > 0)
                for (int k = 0; k < 3; k++) kanal[k] = StilleDb.Kommazahl(t.Rows[0][k]);
            // bedarf is the total heat demand; rest is the part that no generator covered.
            double bedarf = e.Energiebedarf.Waermebedarf_Gesamt, rest = e.Energiebedarf.Waermerestbedarf;
            d.Bedarf = new BedarfDaten
            {
                WaermebedarfGesamtMwh = bedarf,
                WaermelastMaxKw = e.Energiebedarf.Waermelast_Max,
                KanalMwh = kanal,
                Kanalnamen = new[] { MyResource.Resource.KANAL_HEIZUNG_ANZEIGE, MyResource.Resource.KANAL_BRAUCHWASSER_ANZEIGE, MyResource.Resource.KANAL_PROZESS_ANZEIGE },
                KanalDa = kanal.Select(m => m > 0).ToArray(),
            };

            // A missing heat pump or boiler part becomes an empty list, so every sum below turns
            // out zero.
            var wp = e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>();
            var kessel = e.Heizkessel?.Module ?? new List<ErgebnisHeizkesselModulModel>();
            // These are totals over all heat pump modules: heat output, electricity use and
            // heating-rod output.
            double wpWaerme = wp.Sum(m => m.Waermeproduktion), wpStrom = wp.Sum(m => m.Stromverbrauch), stab = wp.Sum(m => m.Heizstab);
            double kesselWaerme = kessel.Sum(m => m.Waermeproduktion), bhkwWaerme = e.BHKW?.Waermeproduktion ?? 0;
            // Die Ladung der Puffer ist Wärme der Wärmepumpe bzw. des Kessels; sie deckt mit ihrem Teil an der
            // Entladung der Puffer, der Rest sind Verluste des Puffers (und sein Inhalt am Jahresende).
            var reihen = SimulationControl.ReihenLesen(e.ID);
            // Die Quellwärme, die Wärmepumpe und Kessel einem Wärmespeicher entzogen, deckte schon mit dessen Entladung (ihre Reihe
            // ERZEUGER: zählt sie nicht); die Wärmeproduktion der Kesselmodule ist schon ihre eigene, ohne sie.
            double kaskadeWp = wp.Sum(m => m.Quellwaerme_Kaskade_MWh ?? 0), kesselQuelle = ReihenMwh(reihen, SimulationControl.REIHE_QUELLWAERME + "HEIZKESSEL:");
            // The loss is the heat pump's buffer charge minus its share of buffer discharge. The
            // charge is computed from its heat without the cascade source heat.
            double wpAus = AusPufferMwh(reihen, "WAERMEPUMPE"), wpVerlust = PufferladungMwh(reihen, "WAERMEPUMPE", wpWaerme - kaskadeWp) - wpAus;
            // The same loss calculation for the boiler, based on its full module heat.
            double kesselAus = AusPufferMwh(reihen, "HEIZKESSEL"), kesselVerlust = PufferladungMwh(reihen, "HEIZKESSEL", kesselWaerme) - kesselAus;
            // For example, 100 MWh of heat, plus 5 from the rod, minus 3 of loss and minus 10 of
            // cascade source heat gives 92 MWh covered.
            double wpGedeckt = wpWaerme + stab - wpVerlust - kaskadeWp, kesselGedeckt = kesselWaerme - kesselVerlust;
            // Die Stufen in Deckungsfolge mit ihrer gedeckten Wärme; der Eingang einer Stufe ist
            // ihre Deckung, die der Stufen hinter ihr und der Rest.
            var kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt);
            // Sorts the three stages into the heat order that Deckungsfolge.Waerme derives from
            // the project's configured cascade, matching them by Schluessel.
            var stufen = Deckungsfolge.Ordnen(new List<(string Schluessel, double Mwh)>
                { ("WAERMEPUMPE", wpGedeckt), ("HEIZKESSEL", kesselGedeckt), ("BHKW_WAERME", bhkwWaerme) },
                s => s.Schluessel, Deckungsfolge.Waerme(kaskade));
            // Sums rest and the coverage of the named stage and of every stage after it. For
            // example, with the order WP 92, boiler 40, BHKW 20 and a rest of 8,
            // Eingang("HEIZKESSEL") is 68. For a key not found in the list, only rest is returned.
            double Eingang(string schluessel) =>
                rest + stufen.SkipWhile(s => s.Schluessel != schluessel).Sum(s => s.Mwh);

            // Each tab is shown when its result part exists, even if all its values are zero.
            d.ReiterWaermepumpe = e.Waermepumpe != null;
            d.ReiterHeizkessel = e.Heizkessel != null;
            d.ReiterBhkw = e.BHKW != null;
            // These two figures are read again by StromDatenLaden to derive the boiler's
            // electricity use.
            d.Kennzahlen = new SimulationErgebnisCtrl.UebersichtKennzahlen
            {
                WpStromverbrauchMwh = wpStrom,
                HeizstabStromverbrauchMwh = stab,
            };
            // Coverage is the covered share of demand, bedarf minus rest over bedarf; the cascade
            // is shown as its keys joined by arrows.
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
            // RestwaermeMwh is the stage input minus what this stage covered. With the numbers
            // above, 160 − 92 = 68, which is the boiler's input.
            if (e.Waermepumpe != null)
            {
                // The heat pump's input is the demand left for it and for all stages behind it in
                // the cascade order.
                double eingang = Eingang("WAERMEPUMPE");
                d.Waermepumpe = new SimulationErgebnisCtrl.WaermepumpeErgebnis
                {
                    StufeneingangMwh = eingang,
                    GedecktMwh = wpGedeckt,
                    RestwaermeMwh = eingang - wpGedeckt,
                    DeckungProzent = SimulationRunner.DeckungProzent(wpGedeckt, eingang),
                    WaermeproduktionMwh = wpWaerme,
                    HeizstabWaermeproduktionMwh = stab,
                    AusPufferMwh = wpAus,
                    MitKaskade = wp.Any(m => m.Quellwaerme_Kaskade_MWh != null),
                    QuellwaermeKaskadeMwh = kaskadeWp,
                    // Die Herleitung der Nutzwärme zieht ab, was von der Ladung der WP im Puffer blieb.
                    SpeicherverlusteMwh = wpVerlust,
                    StromverbrauchMwh = wpStrom,
                    HeizstabStromverbrauchMwh = stab,
                    JazWaermepumpe = Jahresarbeitszahl.Waermepumpe(wpWaerme, wpStrom),
                    JazMitHeizstab = Jahresarbeitszahl.MitHeizstab(wpWaerme, wpStrom, stab),
                    Vollbenutzungsstunden = e.Waermepumpe.Vollbenutzungsstunden,
                    Module = wp.Select(m => new SimulationErgebnisCtrl.WpModulZeile
                    {
                        Name = m.Modul ?? "",
                        GrenzleistungKw = m.Leistung,
                        LaufzeitStunden = m.Laufstunden,
                        WaermeproduktionMwh = m.Waermeproduktion,
                        StrombedarfMwh = m.Stromverbrauch,
                        HeizstabMwh = m.Heizstab,
                        Jaz = Jahresarbeitszahl.Waermepumpe(m.Waermeproduktion, m.Stromverbrauch),
                        JazMitHeizstab = Jahresarbeitszahl.MitHeizstab(m.Waermeproduktion, m.Stromverbrauch, m.Heizstab),
                        MitTakt = m.Starts != null,
                        Starts = m.Starts ?? 0,
                        TaktstromMwh = m.Taktstrom_MWh ?? 0,
                    }).ToList(),
                };
            }
            // The boiler counts as part of the cascade when any result series starts with the
            // boiler's source-heat prefix, compared ordinally.
            if (e.Heizkessel != null)
            {
                double eingang = Eingang("HEIZKESSEL");
                d.Heizkessel = new SimulationErgebnisCtrl.HeizkesselErgebnis
                {
                    StufeneingangMwh = eingang,
                    GedecktMwh = kesselGedeckt,
                    WaermeproduktionMwh = kesselWaerme,
                    MitKaskade = reihen.Any(r => r.Reihe.StartsWith(SimulationControl.REIHE_QUELLWAERME + "HEIZKESSEL:", StringComparison.Ordinal)),
                    QuellwaermeMwh = kesselQuelle,
                    AusPufferAndereMwh = kesselAus,
                    // Die Herleitung der Nutzwärme zieht ab, was von der Ladung des Kessels in den Puffern blieb.
                    SpeicherverlusteMwh = kesselVerlust,
                    RestwaermeMwh = eingang - kesselGedeckt,
                    DeckungProzent = SimulationRunner.DeckungProzent(kesselGedeckt, eingang),
                    MaxKesselleistungKw = kessel.Sum(m => m.Leistung),
                    Module = kessel.Select(m => new SimulationErgebnisCtrl.KesselModulZeile
                    {
                        Name = m.Modul ?? "",
                        GasMwh = m.Waerme_Gas,
                        OelMwh = m.Waerme_Oel,
                        Starts = m.Starts,
                        JahresnutzungsgradProzent = m.Jahresnutzungsgrad * 100.0,
                    }).ToList(),
                };
                // Called after d.Heizkessel is set, and receives both d and the stored result.
                KesselbetriebLaden(d, e);
                // Je Brennstoff der Kessel sein Einsatz; definiert ist ein Brennstoff, wenn ein Kessel einen hat.
                d.KesselBrennstoffe = kessel.Where(m => StilleDb.Zahl(m.Brennstoff) > 0).GroupBy(m => StilleDb.Zahl(m.Brennstoff)).OrderBy(g => g.Key)
                    .Select(g => new Brennstoffzeile(Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, g.Key), g.Sum(m => m.Verbrauch), g.Sum(m => m.Verbrauch) > 0))
                    .ToList();
                // Fuels are grouped by fuel id, with ids of zero or below skipped, and ordered by
                // id. Each row sums the consumption and is marked used when that sum is above
                // zero.
                d.KesselBrennstoffDefiniert = d.KesselBrennstoffe.Count > 0;
            }
            // The BHKW section takes its module data from its own query, with the plant power
            // scaled by unit count.
            if (e.BHKW != null)
            {
                // The BHKW's input follows the same cascade rule as the other stages.
                double eingang = Eingang("BHKW_WAERME");
                // Je Modul des Laufs Wärme und Strom, seine Leistung die der Anlage (Nennleistung mal Anzahl, wie im Lauf);
                // Vollbenutzungsstunden = Jahresenergie / Nennleistung.
                var bhkwModule = DataRepository.GetDataTable(
                    "SELECT a.\"Bezeichner\", m.\"Waermeproduktion\", m.\"Stromproduktion\", b.\"Ptherm\", b.\"Pel\", a.\"Anzahl\" FROM \"Tab_ErgebnisBHKWModul\" m "
                    + "LEFT JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = m.\"ID_Anlage\" LEFT JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" "
                    + "WHERE m.\"ID_Ergebnis\" = ? ORDER BY m.\"ID\"", new DbParam("@e", e.ID)).Rows.Cast<DataRow>()
                    .Select(r => (Name: StilleDb.Text(r[0]) ?? "", Waerme: StilleDb.Kommazahl(r[1]), Strom: StilleDb.Kommazahl(r[2]),
                        Pth: StilleDb.Kommazahl(r[3]) * Math.Max(1, StilleDb.Zahl(r[5], 1)), Pel: StilleDb.Kommazahl(r[4]) * Math.Max(1, StilleDb.Zahl(r[5], 1)))).ToList();
                // Converts MWh to kWh and divides by kW: 600 MWh at 200 kW gives 3000 h, and a
                // power of zero gives 0 instead of a division.
                static double Vbh(double mwh, double kw) => kw > 0 ? mwh * 1000.0 / kw : 0;
                // Each module's power is already rated power times unit count, with a missing or
                // zero count taken as 1; the totals are shown as null when they are zero.
                double pth = bhkwModule.Sum(m => m.Pth), pel = bhkwModule.Sum(m => m.Pel);
                // Thermal hours are summed and averaged per module, while the electrical hours use
                // the total electricity over the total electrical power.
                d.Bhkw = new SimulationErgebnisCtrl.BhkwErgebnis
                {
                    LeistungThermischKw = pth > 0 ? pth : null,
                    LeistungElektrischKw = pel > 0 ? pel : null,
                    BetriebsstundenThermisch = bhkwModule.Sum(m => Vbh(m.Waerme, m.Pth)),
                    BetriebsstundenDurchschnitt = bhkwModule.Count > 0 ? bhkwModule.Average(m => Vbh(m.Waerme, m.Pth)) : 0,
                    VbhElektrischBekannt = pel > 0,
                    VbhElektrisch = Vbh(e.BHKW.Stromproduktion, pel),
                    Module = bhkwModule.Select(m => new SimulationErgebnisCtrl.BhkwModulZeile { Name = m.Name, WaermeMwh = m.Waerme, StromMwh = m.Strom }).ToList(),
                    StufeneingangMwh = eingang,
                    WaermeproduktionMwh = bhkwWaerme,
                    StromproduktionMwh = e.BHKW.Stromproduktion,
                    RestwaermeMwh = eingang - bhkwWaerme,
                    WaermedeckungProzent = SimulationRunner.DeckungProzent(bhkwWaerme, eingang),
                };
                // Receives the series read above together with the BHKW part of the result.
                BhkwbetriebLaden(d.Bhkw, e.BHKW, reihen);
                // Je Brennstoff der BHKW-Module sein Einsatz (ErgebnisCtrl teilt Gasverbrauch auf die Module), wie bei den Kesseln.
                d.BhkwBrennstoffe = e.BHKW.Module.Where(m => StilleDb.Zahl(m.Brennstoff) > 0).GroupBy(m => StilleDb.Zahl(m.Brennstoff)).OrderBy(g => g.Key)
                    .Select(g => new Brennstoffzeile(Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, g.Key), g.Sum(m => m.Verbrauch), g.Sum(m => m.Verbrauch) > 0))
                    .ToList();
                // Fuels for the BHKW are grouped exactly as for the boilers, but from the modules
                // of e.BHKW.
                d.BhkwBrennstoffDefiniert = d.BhkwBrennstoffe.Count > 0;
            }
            // Must follow the heat side, because it reads d.Bedarf, d.Kennzahlen, d.Uebersicht,
            // d.Heizkessel and d.Bhkw. SolarErgebnisLaden then reads the d.Autarkie it sets.
            StromDatenLaden(d, e.ID);
            SolarErgebnisLaden(d, e);
            KaelteErgebnisLaden(d, e);
            GangErgebnisLaden(d, e);
            // Built last among the tables, from the result id, the filled d and the series.
            UebersichtTabellenLaden(d, new Bilddaten(e.ID, d, reihen));
            SpeicherErgebnisLaden(d, e.ID);
            LaufteileLaden(d, e.ID);
            return d;
        }

        /// <summary>Die Nahtstellen der Ergebnisseite je Teil: Solarthermie und Wärmespeicher, Kälte, Gänge.</summary>
        static partial void SolarErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e);
        static partial void KaelteErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e);
        static partial void GangErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e);

        /// <summary>
        /// Die Stromseite des Ergebnisses <paramref name="idErgebnis"/>: Übersicht, Photovoltaik,
        /// Stromspeicher, BHKW-Strom, Strombedarf und Netzbezug im Reiter Heizkessel, Autarkie und die Reihen des Stromgangs, dazu die Reiter-
        /// Schalter. Aus der Bilanz der Stunden gilt: Bedarf samt Bereitschaft der Speicher = direkt
        /// genutzte Erzeugung + Speicherentladung + Netzbezug, also die direkt genutzte Erzeugung aus den Summen.
        /// </summary>
        private static void StromDatenLaden(SimulationErgebnisDaten d, int idErgebnis)
        {
            // The columns are read by position: 0 is demand, 1 is grid purchase, 2 is feed-in, 3
            // is other consumers and 4 is peak demand.
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"" + ErgebnisStrombilanzSchema.SPALTE + "\", \"Stromrestbedarf\", \"Stromeinspeisung\", \"Strombedarf_Verbraucher\", \"Strombedarf_Max\" "
                + "FROM \"Tab_ErgebnisEnergiebedarf\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@e", idErgebnis));
            // Without a demand row, every electricity part stays unset, including Autarkie, which
            // the solar loader checks for null.
            if (t.Rows.Count == 0) return;
            double bedarf = StilleDb.Kommazahl(t.Rows[0][0]), netz = StilleDb.Kommazahl(t.Rows[0][1]);
            double einspeisung = StilleDb.Kommazahl(t.Rows[0][2]), verbraucher = StilleDb.Kommazahl(t.Rows[0][3]);
            // Only filled when the heat demand block was built earlier.
            if (d.Bedarf != null)
                (d.Bedarf.StrombedarfGesamtMwh, d.Bedarf.StrombedarfMaxKw) = (bedarf, StilleDb.Kommazahl(t.Rows[0][4]));
            // Missing columns are replaced by a literal 0 so that Anzahl stays at index 5 and
            // curtailment at index 7.
            DataTable pv = DataRepository.GetDataTable(
                "SELECT \"Modul\", \"Modulleistung\", \"Stromproduktion\", \"Einspeisung\", \"Speicherladung_PV_MWh\", "
                + (DataRepository.SpalteVorhanden("Tab_ErgebnisPhotovoltaik", "Anzahl") ? "\"Anzahl\", " : "0, ") + "\"ID_Anlage\", "
                + (DataRepository.SpalteVorhanden("Tab_ErgebnisPhotovoltaik", ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG) ? "\"" + ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG + "\"" : "0")
                + " FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@e", idErgebnis));
            // The same placeholder keeps the storage self-consumption at index 4.
            DataTable sp = DataRepository.GetDataTable(
                "SELECT \"Ladung\", \"Entladung\", \"Verluste\", \"Kapazitaet\", "
                + (DataRepository.SpalteVorhanden("Tab_ErgebnisStromspeicher", ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH) ? "\"" + ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH + "\"" : "0")
                + " FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@e", idErgebnis));
            // Sums one column over all rows; an empty table gives 0.
            double Summe(DataTable tab, int spalte) => tab.Rows.Cast<DataRow>().Sum(r => StilleDb.Kommazahl(r[spalte]));
            // Abgeregelter PV-Strom ist weder eingespeist noch gespeichert noch genutzt.
            double pvMwh = Summe(pv, 2), pvEinspeisung = Summe(pv, 3), pvSpeicher = Summe(pv, 4), abregelung = Summe(pv, 7);
            // For example, 50 MWh produced, minus 20 fed in, minus 10 stored and minus 2 curtailed
            // leaves 18 MWh used directly; the result never drops below 0.
            double pvDirekt = Math.Max(0, pvMwh - pvEinspeisung - pvSpeicher - abregelung);
            // Capacity is in kWh, which is why full cycles multiply the discharge by 1000.
            double laden = Summe(sp, 0), entladen = Summe(sp, 1), kapazitaet = Summe(sp, 3);
            // Die Bilanz deckt den Bedarf samt Bereitschaft der Speicher (der Lauf zählt sie zum Bedarf):
            // Bedarf + Bereitschaft = Direkt + Entladung + Netzbezug, so summieren sich die Anteile zum Bedarf.
            double verbrauchBilanz = bedarf;
            // From here on, bedarf includes the storage's own consumption, while verbrauchBilanz
            // keeps the raw demand for the boiler remainder.
            bedarf += Summe(sp, 4);
            // Zero when no BHKW part was loaded.
            double bhkwStrom = d.Bhkw?.StromproduktionMwh ?? 0;
            // BHKW feed-in is whatever feed-in PV does not account for, floored at 0.
            double bhkwEinspeisung = Math.Max(0, einspeisung - pvEinspeisung);
            // Direct use from the balance: demand 100, minus discharge 15, minus grid 40, leaves
            // 45 MWh.
            double direkt = Math.Max(0, bedarf - entladen - netz);
            double erzeugung = pvMwh + bhkwStrom;
            // Returns null instead of dividing by a whole that is zero or negative.
            double? Quote(double teil, double ganzes) => ganzes > 0 ? teil / ganzes * 100.0 : (double?)null;

            // The boiler's electricity is the remainder: raw demand 100, minus consumers 50, heat
            // pump 30 and rod 5, gives 15, floored at 0.
            if (d.Kennzahlen != null)
                d.Kennzahlen.KesselStromverbrauchMwh = Math.Max(0, verbrauchBilanz - verbraucher - d.Kennzahlen.WpStromverbrauchMwh - d.Kennzahlen.HeizstabStromverbrauchMwh);
            if (d.Uebersicht != null)
            {
                d.Uebersicht.StrombedarfMwh = bedarf;
                d.Uebersicht.ReststromMwh = netz;
                // Electricity coverage is the share not drawn from the grid.
                d.Uebersicht.StromdeckungProzent = SimulationRunner.DeckungProzent(bedarf - netz, bedarf);
                d.Uebersicht.StrombedarfVorhanden = bedarf > 0;
                d.Uebersicht.StromerzeugerVorhanden = erzeugung > 0;
                d.Uebersicht.EigenerzeugungStromMwh = erzeugung;
                d.Uebersicht.EinspeisungMwh = einspeisung;
                // This counts PV and BHKW generation together, minus feed-in and curtailment.
                d.Uebersicht.EigenverbrauchsquoteProzent = Quote(erzeugung - einspeisung - abregelung, erzeugung);
                d.Uebersicht.AutarkiequoteProzent = Quote(bedarf - netz, bedarf);
            }
            // The boiler tab shows the full electricity demand and the grid remainder.
            if (d.Heizkessel != null)
                (d.Heizkessel.StrombedarfMwh, d.Heizkessel.ReststrombedarfMwh) = (bedarf, netz);
            if (d.Bhkw != null)
            {
                d.Bhkw.StrombedarfMwh = bedarf;
                d.Bhkw.EinspeisungMwh = bhkwEinspeisung;
                // Only the BHKW electricity used on site counts toward its coverage; the remainder
                // is floored at 0.
                d.Bhkw.StromdeckungProzent = SimulationRunner.DeckungProzent(bhkwStrom - bhkwEinspeisung, bedarf);
                d.Bhkw.ReststrombedarfMwh = Math.Max(0, bedarf - (bhkwStrom - bhkwEinspeisung));
            }

            // The PV tab appears only when PV result rows exist.
            d.ReiterPhotovoltaik = pv.Rows.Count > 0;
            if (d.ReiterPhotovoltaik)
                d.Photovoltaik = new SimulationErgebnisCtrl.PhotovoltaikErgebnis
                {
                    StromproduktionMwh = pvMwh,
                    GenutztMwh = pvDirekt,
                    DeckungProzent = SimulationRunner.DeckungProzent(pvDirekt, bedarf),
                    AbregelungMwh = abregelung,
                    AbregelungProzent = Quote(abregelung, pvMwh) ?? 0,
                    EinspeisegrenzeKw = SimulationControl.EinspeisegrenzeKw(SimulationControl.LaufparameterLesen(d.IdProjekt).Einspeisung,
                        pv.Rows.Cast<DataRow>().Select(r => new SimulationControl.PvAnlage { LeistungKwp = StilleDb.Kommazahl(r[1]) })),
                    ModulleistungKwp = Summe(pv, 1),
                    Ganglinie = SimulationControl.PvGanglinieLesen(d.IdProjekt) is { } g ? new PvGanglinieAusweis(g.Name, g.Viertelstunden, false) : null,
                    Wechselrichter = SimulationControl.WechselrichterzeilenLesen(idErgebnis),
                    WechselrichterAcKw = SimulationControl.WechselrichterAcKw(idErgebnis),
                    Ertragsteile = Simulationsbilder.PvErtragsteile.Aus(pvMwh, pvDirekt, abregelung, pvSpeicher),
                    Bedarfsteile = Simulationsbilder.PvBedarfsteile.Aus(bedarf, pvDirekt, entladen, netz),
                    Module = pv.Rows.Cast<DataRow>().Select(r => PvFlaecheSetzen(new SimulationErgebnisCtrl.PvModulZeile
                    {
                        Name = StilleDb.Text(r[0]) ?? "",
                        Anzahl = StilleDb.Zahl(r[5]),
                        StromproduktionMwh = StilleDb.Kommazahl(r[2]),
                    }, StilleDb.Zahl(r[6]))).ToList(),
                };

            // Die Ladeblöcke des PV-Reiters: die Ladegruppen des Laufs.
            d.Laden = SimulationControl.LadeansichtLesen(idErgebnis, d.Bhkw != null);
            // Full cycles are discharge in kWh over capacity: 3 MWh on 10 kWh gives 300, and a
            // capacity of zero gives 0.
            d.ReiterStromspeicher = sp.Rows.Count > 0;
            if (d.ReiterStromspeicher)
                d.Speicher = new SpeicherErgebnisDaten
                {
                    LaufVorhanden = true,
                    MitBilanz = true,
                    KapazitaetKwh = kapazitaet,
                    LadungMwh = laden,
                    EntladungMwh = entladen,
                    VerlusteMwh = Summe(sp, 2),
                    Vollzyklen = kapazitaet > 0 ? entladen * 1000.0 / kapazitaet : 0,
                    // Der Speicher entlädt nur in den Fehlbetrag: jede entladene kWh mindert den Netzbezug.
                    NetzbezugsminderungMwh = entladen,
                    AutarkiegewinnProzent = Quote(entladen, bedarf),
                    EntladungBedarfsanteilProzent = Quote(entladen, bedarf),
                    DeckungOhneSpeicherProzent = Quote(direkt, bedarf),
                    DeckungMitSpeicherProzent = Quote(direkt + entladen, bedarf),
                };

            // Built whenever a demand row exists. Solar fields start as unknown, and
            // SolarErgebnisLaden fills them in afterwards.
            d.Autarkie = new AutarkieDaten
            {
                HatPv = d.ReiterPhotovoltaik,
                HatSolarthermie = false,
                DeckungStBekannt = false,
                StrombedarfKwh = bedarf * 1000.0,
                PvErzeugungKwh = pvMwh * 1000.0,
                EigenDirektKwh = pvDirekt * 1000.0,
                SpeichernutzenKwh = entladen * 1000.0,
                SpeicherKwh = kapazitaet,
                NetzbezugKwh = netz * 1000.0,
                EinspeisungKwh = einspeisung * 1000.0,
                AutarkiePvProzent = Quote(bedarf - netz, bedarf) ?? 0,
                EigenverbrauchsquoteProzent = Quote(pvMwh - pvEinspeisung - abregelung, pvMwh) ?? 0,
            };

            // These values come from the heat side, or 0 when Kennzahlen is missing.
            double wp = d.Kennzahlen?.WpStromverbrauchMwh ?? 0, stab = d.Kennzahlen?.HeizstabStromverbrauchMwh ?? 0;
            double kessel = d.Kennzahlen?.KesselStromverbrauchMwh ?? 0;
            // Each series carries a key, a label and a flag that is true only when its energy is
            // above zero.
            var reihen = new List<Ganglinienreihe>
            {
                new Ganglinienreihe("GESAMT", MyResource.Resource.SIMERG_LBL_GESAMT_STROMBEDARF, bedarf > 0),
                new Ganglinienreihe("BHKW_STROM", MyResource.Resource.SIMERG_GANG_BHKW_EIGEN, bhkwStrom > 0),
                new Ganglinienreihe("PV", MyResource.Resource.SIMERG_GANG_PV_EIGEN, pvMwh > 0),
                new Ganglinienreihe("STROMSPEICHER", MyResource.Resource.SIMERG_GANG_SPEICHER_ENTLADUNG, entladen > 0),
                new Ganglinienreihe("NETZBEZUG", MyResource.Resource.SIMERG_REIHE_STROMBEZUG_GESAMT, netz > 0),
                new Ganglinienreihe("UEBRIGE_VERBRAUCHER", MyResource.Resource.SIMERG_GANG_UEBRIGE_VERBRAUCHER, verbraucher > 0),
                new Ganglinienreihe("WAERMEPUMPE", MyResource.Resource.SIMERG_REIHE_STROM_WP, wp > 0),
                new Ganglinienreihe("HEIZSTAB", MyResource.Resource.SIMERG_REIHE_STROM_HEIZSTAB, stab > 0),
                new Ganglinienreihe("ELEKTROKESSEL", MyResource.Resource.SIMERG_GANG_ELEKTROKESSEL, kessel > 0),
            };
            // Only these four keys are consumer series; the others describe supply or the total.
            d.Stromgang = new StromgangDaten
            {
                Reihen = reihen,
                Verbraucher = new[] { "UEBRIGE_VERBRAUCHER", "WAERMEPUMPE", "HEIZSTAB", "ELEKTROKESSEL" },
            };
        }
    }
}
