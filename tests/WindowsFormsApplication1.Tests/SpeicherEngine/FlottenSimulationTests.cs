/*
 * Tests the fleet dispatch simulation. Small helpers build units, a fleet with options and a short
 * year of series. Each test runs FlottenSimulation.Rechnen over a few intervals whose outcome can
 * be worked out by hand. The cases cover the PV self-consumption balance, peak shaving with grid
 * charging and an adaptive target, price-threshold arbitrage, how discharge is split across units,
 * feed-in and import limits with the end-of-run energy valuation, and planned against greedy
 * charging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class FlottenSimulationTests
    {
        /// <summary>
        /// Charging and discharging share one power and one efficiency; the SOC bounds and the
        /// start value are fractions of capacity.
        /// </summary>
        private static FlottenEinheit Einheit(string id, double kap, double leistung, double socStart,
            double eta = 1, double socMin = 0, double socMax = 1) => new FlottenEinheit
        {
            Id = id, KapazitaetKWh = kap, LadeleistungKw = leistung, EntladeleistungKw = leistung,
            Ladewirkungsgrad = eta, Entladewirkungsgrad = eta, SocMin = socMin, SocMax = socMax, SocStart = socStart
        };

        private static FlottenStudieKonfiguration Flotte(FlottenSimulationOptionen o, params FlottenEinheit[] e) =>
            new FlottenStudieKonfiguration { Einheiten = e.ToList(), Optionen = o };

        /// <summary>
        /// Series that are left out become empty arrays, not null.
        /// </summary>
        private static FlottenProjektjahr Jahr(double dt, double[] last, double[] pv = null, double[] preis = null, double[] bhkw = null) =>
            new FlottenProjektjahr { IntervallStunden = dt, LastKw = last, PvKw = pv ?? new double[0], BezugspreisEuroProKWh = preis ?? new double[0], BhkwKw = bhkw ?? new double[0] };

        [Fact]
        public void Eigenverbrauch_haelt_Energiebilanz_Leistung_und_Ladezustand()
        {
            // SOC 0.2 to 0.8 of 10 kWh keeps the content between 2 and 8 kWh; it starts at 5 kWh
            // with 4 kW and 90 % each way.
            var e = Einheit("a", 10, 4, 0.5, eta: 0.9, socMin: 0.2, socMax: 0.8);
            // Half-hour intervals, so 4 kW over one interval moves 2 kWh at the terminals.
            var jahr = Jahr(0.5,
                new double[] { 2, 1, 1, 0, 3, 6, 7, 2, 1, 5, 8, 2 },
                new double[] { 0, 5, 9, 9, 9, 2, 0, 8, 9, 0, 0, 0 });
            var r = FlottenSimulation.Rechnen(Flotte(new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.PvGreedy }, e), jahr);

            for (int t = 0; t < 12; t++)
            {
                double l = r.LadungKw[0][t], d = r.EntladungKw[0][t];
                // Site balance: load − PV + charging − discharging equals import − export in every
                // interval.
                Assert.Equal(jahr.LastKw[t] - jahr.PvKw[t] + l - d, r.NetzbezugKw[t] - r.NetzeinspeisungKw[t], 9);
                Assert.InRange(l, 0, 4);
                Assert.InRange(d, 0, 4);
                // The unit never charges and discharges in the same interval.
                Assert.True(l == 0 || d == 0);
                Assert.InRange(r.EnergieKWh[0][t + 1], 2 - 1e-9, 8 + 1e-9);
                // Energy rises by charge × 0.5 h × 0.9 and falls by discharge × 0.5 h / 0.9, so
                // losses count on both sides; EnergieKWh has one entry more than there are
                // intervals.
                Assert.Equal(r.EnergieKWh[0][t] + l * 0.5 * 0.9 - d * 0.5 / 0.9, r.EnergieKWh[0][t + 1], 9);
            }
            // The surplus at t = 2 (9 kW PV, 1 kW load) charges at the power limit, and the full
            // battery then exports what is left.
            Assert.Equal(4, r.LadungKw[0][2], 9);
            // The content reaches the SOC ceiling of 8 kWh and never goes past it.
            Assert.Equal(8, r.EnergieKWh[0].Max(), 9);
            Assert.Contains(r.NetzeinspeisungKw, x => x > 0);
            Assert.False(r.Diagnose.Arbeitslos);
        }

        [Theory]
        [InlineData(30, 50, 70)]   // power limits: 100 − 30
        [InlineData(60, 50, 50)]   // enough power and energy: the target holds
        [InlineData(60, 20, 80)]   // energy limits: 20 kWh in one hour
        public void Spitzenkappung_senkt_die_Spitze_um_was_Leistung_und_Energie_erlauben(double leistung, double startKWh, double erwartet)
        {
            // Capacity is 100 kWh, so startKWh / 100 is the start SOC.
            var e = Einheit("a", 100, leistung, startKWh / 100);
            var o = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.Peakshaving, WirtschaftlicherPeakZielwertKw = 50 };
            // Load is 40 kW, then 100 kW, against a 50 kW target; the first interval is below
            // target and passes through unchanged.
            var r = FlottenSimulation.Rechnen(Flotte(o, e), Jahr(1, new double[] { 40, 100 }));
            Assert.Equal(40, r.NetzbezugKw[0], 9);
            Assert.Equal(erwartet, r.NetzbezugKw[1], 9);
            // The billed peak is the cut second interval.
            Assert.Equal(erwartet, r.Rechnung.PeakKw, 9);
        }

        [Fact]
        public void Spitzenkappung_laedt_mit_Netzladung_bis_zum_Ziel_und_das_adaptive_Ziel_steigt()
        {
            var o = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.Peakshaving, WirtschaftlicherPeakZielwertKw = 50, NetzladungErlaubt = true };
            // With grid charging, each 40 kW interval draws 10 kW more, up to the 50 kW target;
            // the 100 kW spike is cut by the full 30 kW to 70.
            var r = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 100, 30, 0.5)), Jahr(1, new double[] { 40, 100, 40 }));
            Assert.Equal(new[] { 50d, 70, 50 }, r.NetzbezugKw.Select(x => Math.Round(x, 9)));

            o.NetzladungErlaubt = false;
            o.PeakZielAdaptiv = true;
            // The unit starts full at 100 kWh with grid charging off, so only its 30 kW power
            // limit holds it back.
            var adaptiv = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 100, 30, 1)), Jahr(1, new double[] { 100, 90, 100 }));
            // The first spike cannot be held (70 kW remain), so the target rises to 70 and the
            // 90 kW interval is only cut to 70.
            Assert.Equal(70, adaptiv.PeakZielKw);
            // Cutting 90 kW to the raised target of 70 needs only 20 kW of discharge.
            Assert.Equal(20, adaptiv.EntladungKw[0][1], 9);
        }

        [Fact]
        public void Arbitrage_laedt_billig_aus_dem_Netz_und_entlaedt_teuer()
        {
            // Below 0.2 €/kWh the unit charges and above 0.4 it discharges; at 0.3 it stays idle.
            var o = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.Arbitrage, ArbitrageLadepreisSchwelle = 0.2, ArbitrageEntladepreisSchwelle = 0.4 };
            // 20 kWh and 10 kW, starting empty, against 10 kW load. Hour 0 imports 10 + 10
            // charging = 20, hour 1 imports just the load, and hour 2 discharges 10 kW and imports
            // nothing.
            var r = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 20, 10, 0)), Jahr(1, new double[] { 10, 10, 10 }, preis: new[] { 0.1, 0.3, 0.5 }));
            Assert.Equal(new[] { 20d, 10, 0 }, r.NetzbezugKw.Select(x => Math.Round(x, 9)));
            // Energy cost is import × price: 20 × 0.1 + 10 × 0.3 + 0 × 0.5 = 5 €.
            Assert.Equal(20 * 0.1 + 10 * 0.3, r.Rechnung.EnergiekostenEuro, 9);
        }

        [Theory]
        [InlineData(FlottenVerteilung.Kapazitaet, 2, 6)]
        [InlineData(FlottenVerteilung.Kaskade, 5, 3)]      // the first unit holds only 5 kWh
        [InlineData(FlottenVerteilung.Grenzkosten, 0, 8)]  // the second unit wears less
        public void Verteilung_teilt_die_Entladung_auf(FlottenVerteilung verteilung, double erste, double zweite)
        {
            // Both units are half full (5 and 15 kWh) with 100 kW power, so only stored energy and
            // the split rule divide the 8 kW load.
            var a = Einheit("a", 10, 100, 0.5);
            a.GrenzverschleissEuroProKWhEntladung = 0.05;
            var b = Einheit("b", 30, 100, 0.5);
            b.GrenzverschleissEuroProKWhEntladung = 0.01;
            var o = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.PvGreedy, Verteilung = verteilung };
            var r = FlottenSimulation.Rechnen(Flotte(o, a, b), Jahr(1, new double[] { 8 }));
            // Worked for Kapazitaet: 8 × 10/40 = 2 and 8 × 30/40 = 6.
            Assert.Equal(erste, r.EntladungKw[0][0], 9);
            Assert.Equal(zweite, r.EntladungKw[1][0], 9);
            // In every mode the fleet covers the whole load.
            Assert.Equal(0, r.NetzbezugKw[0], 9);
        }

        [Fact]
        public void Einspeisegrenze_regelt_PV_ab_und_BHKW_speist_bei_PV_Vorrang_zuerst_ein()
        {
            // The unit starts full and cannot take the surplus; 50 kW PV and 10 kW BHKW meet zero
            // load.
            var o = new FlottenSimulationOptionen { NetzeinspeisungGrenzeKw = 20, ErzeugerPrioritaet = FlottenErzeugerPrioritaet.PvVorBhkw };
            var r = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 10, 10, 1)), Jahr(1, new double[] { 0 }, pv: new double[] { 50 }, bhkw: new double[] { 10 }));
            // Export is capped at 20 kW: the BHKW's 10 kW goes out first, PV fills the other 10
            // kW, and 50 − 10 = 40 kW of PV is curtailed.
            Assert.Equal(20, r.NetzeinspeisungKw[0], 9);
            Assert.Equal(40, r.PvAbregelungKw[0], 9);
            Assert.Equal(10, r.BhkwNetzeinspeisungKw[0], 9);
            Assert.Equal(10, r.PvNetzeinspeisungKw[0], 9);
        }

        [Fact]
        public void Bezugsgrenze_und_Endbedingung_werden_bewertet()
        {
            // Import is limited to 5 kW, and the end condition values the change in stored energy
            // at 0.2 €/kWh.
            var o = new FlottenSimulationOptionen
            {
                NetzbezugGrenzeKw = 5, Endbedingung = FlottenEndbedingung.BatterienZielwert, EnergieAusgleichEuroProKWh = 0.2
            };
            var r = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 10, 4, 0.5)), Jahr(1, new double[] { 10, 3 }));
            // 4 kW discharge leaves 6 kW from the grid: the limit is broken once, and the unit ends
            // 4 kWh below its start content.
            Assert.False(r.Zulaessig);
            Assert.Equal(1, r.Diagnose.BezugsgrenzeVerletzt);
            // The first hour leaves 1 kWh, which the second hour draws out, so the unit ends 5 kWh
            // below its 5 kWh start.
            Assert.Equal(-4 - 1, r.EnergieKWh[0][2] - r.EnergieKWh[0][0], 9);
            // −5 kWh × 0.2 €/kWh = −1 €.
            Assert.Equal(-5 * 0.2, r.EndenergieAusgleichEuro, 9);
        }

        [Fact]
        public void PvPlanung_legt_das_Laden_auf_die_Einspeisespitze()
        {
            var o = new FlottenSimulationOptionen { Betriebsziel = FlottenBetriebsziel.PvPlanung, PlanungshorizontIntervalle = 10 };
            // Three hours with no load and PV of 10, 10 and 4 kW.
            var jahr = Jahr(1, new double[] { 0, 0, 0 }, pv: new double[] { 10, 10, 4 });
            // The run with default options is the baseline; its highest feed-in is 10 kW.
            var greedy = FlottenSimulation.Rechnen(Flotte(new FlottenSimulationOptionen(), Einheit("a", 10, 10, 0)), jahr);
            var plan = FlottenSimulation.Rechnen(Flotte(o, Einheit("a", 10, 10, 0)), jahr);
            Assert.Equal(10, greedy.NetzeinspeisungKw.Max(), 9);
            // 24 kWh surplus for 10 kWh room: charging above 5 kW fills it, so the peak of the
            // feed-in drops from 10 to 5 kW.
            Assert.Equal(5, plan.NetzeinspeisungKw.Max(), 6);
            // The planned run still ends with the unit full at 10 kWh.
            Assert.Equal(10, plan.EnergieKWh[0][3], 6);
        }
    }
}
