/*
 * Tests the fleet sizing study. A helper builds a one-day study with one storage template, and
 * each test runs FlottenWirtschaftlichkeit.Rechnen, FlottenOptimierer.Kandidatenzahl or
 * FlottenOptimierer.Auslegen on it and checks cash flows, candidate counts or the winning unit
 * count. The day has a fixed surplus and a fixed deficit, so the capital value of each unit count
 * is known in advance and every search method must land on two units. The device-choice test
 * replaces the static FlottenGeraetewahl.Katalog delegate and puts it back afterwards, because
 * every caller shares that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class FlottenAuslegungTests
    {
        /// <summary>
        /// Ein Tag: 4 h mit 5 kW PV-Überschuss, abends 4 h mit 5 kW Defizit, Bezug 0,30 €/kWh.
        /// Jede Einheit (10 kWh, 5 kW, verlustfrei) kostet 20 €. Über 10 Jahre ohne Zins:
        /// 1 Einheit spart 3 €/a (KW 10 €), 2 sparen 6 €/a (KW 20 €), 3 auch nur 6 €/a (KW 0 €).
        /// </summary>
        private static (FlottenStudieKonfiguration, List<FlottenProjektjahr>) Studie(FlottenSuchmethode methode, int von, int bis, double investition = 20)
        {
            // Twenty-four hourly intervals of one day; hours not set below keep zero load and zero
            // PV.
            var last = new double[24];
            var pv = new double[24];
            // Hours 10 to 13 have 10 kW PV against 5 kW load, a 5 kW surplus and 20 kWh in total,
            // which two units take in full but one unit only half.
            for (int h = 10; h < 14; h++) { last[h] = 5; pv[h] = 10; }
            // Hours 18 to 21 carry load with no PV, a 20 kWh deficit that stored energy offsets at
            // the purchase price.
            for (int h = 18; h < 22; h++) last[h] = 5;
            // IntervallStunden 1 makes each of the 24 entries one hour long; the price series
            // holds one value per interval.
            var jahr = new FlottenProjektjahr { Jahr = 2025, IntervallStunden = 1, LastKw = last, PvKw = pv, BezugspreisEuroProKWh = Enumerable.Repeat(0.3, 24).ToArray() };
            // The same instance is both the fleet's single unit and the axis template, so a test
            // that changes k.Einheiten[0] also changes the template. SocStart 0 starts it empty,
            // so only the PV surplus fills it.
            var vorlage = new FlottenEinheit
            {
                Id = "s", KapazitaetKWh = 10, LadeleistungKw = 5, EntladeleistungKw = 5, Ladewirkungsgrad = 1, Entladewirkungsgrad = 1,
                SocMin = 0, SocMax = 1, SocStart = 0, EigeneKosten = true, InvestitionEuro = investition
            };
            // Zero interest means the ten repeated years add up without discounting, which gives
            // the round capital values the tests assert.
            var k = new FlottenStudieKonfiguration
            {
                Einheiten = new List<FlottenEinheit> { vorlage },
                Wirtschaftlichkeit = new FlottenWirtschaftlichkeitEingang { Kalkulationszins = 0, ProjektjahreBeiWiederholung = 10 },
                Auslegung = new FlottenAuslegungEingang
                {
                    Suchmethode = methode,
                    Achsen = new List<FlottenAuslegungsAchse>
                    {
                        new FlottenAuslegungsAchse { Aktiv = true, Modus = FlottenAuslegungsmodus.Stueckzahl, AnzahlVon = von, AnzahlBis = bis, Vorlage = vorlage }
                    }
                }
            };
            return (k, new List<FlottenProjektjahr> { jahr });
        }

        [Fact]
        public void Wirtschaftlichkeit_zinst_Cashflows_ab_und_ersetzt_im_Intervall()
        {
            // Rechnen is called directly on the configured single unit; the search method plays no
            // part here.
            var (k, jahre) = Studie(FlottenSuchmethode.Keine, 1, 1);
            var e = k.Einheiten[0];
            // A replacement every two years over three project years falls only in the second
            // year, costing 1 €.
            e.ErsatzintervallJahre = 2;
            e.ErsatzkostenEuro = 1;
            e.RestwertEuro = 4;
            k.Wirtschaftlichkeit.Kalkulationszins = 0.1;
            k.Wirtschaftlichkeit.ProjektjahreBeiWiederholung = 3;
            var s = FlottenWirtschaftlichkeit.Rechnen(k, jahre);

            Assert.Equal(new[] { 0d, 1, 0 }, s.Jahreskonten.Select(x => x.ErsatzkostenEuro));
            // Only the first year comes from data; the two later years are marked as carried
            // forward from it.
            Assert.Equal(new[] { "", "Fortschreibung von 2025", "Fortschreibung von 2025" }, s.Jahreskonten.Select(x => x.Projektionskennzeichnung));
            // Net cash flow is reference cost minus variant cost minus replacement cost, checked
            // to nine decimal places for every year.
            Assert.All(s.Jahreskonten, x => Assert.Equal(x.Referenzrechnung.GesamtEuro - x.Variantenrechnung.GesamtEuro - x.ErsatzkostenEuro, x.NettoCashflowEuro, 9));
            Assert.Equal(3, s.Jahreskonten[0].NettoCashflowEuro, 9);
            // A year of only 24 hours is not counted as complete.
            Assert.False(s.Jahreskonten[0].IstVollstaendigesJahr);
            // Worked: −20 investment; year 1 saves 3 (3/1.1 ≈ 2.727); year 2 saves 3 minus 1
            // replacement (2/1.21 ≈ 1.653); year 3 saves 3 (≈ 2.254); the residual value 4 is
            // discounted at the end of year 3 (≈ 3.005). The capital value is about −10.361.
            double erwartet = -20 + 3 / 1.1 + 2 / Math.Pow(1.1, 2) + 3 / Math.Pow(1.1, 3) + 4 / Math.Pow(1.1, 3);
            Assert.Equal(erwartet, s.KapitalwertEuro, 9);
        }

        [Fact]
        public void Kandidatenzahl_prueft_Achsen_und_Grenze()
        {
            var (k, _) = Studie(FlottenSuchmethode.Raster, 1, 4);
            var a = k.Auslegung.Achsen[0];
            // KapazitaetUndLeistung lets count, capacity and power all vary: capacities 10 to 50
            // in steps of 10 and powers 5 and 10.
            a.Modus = FlottenAuslegungsmodus.KapazitaetUndLeistung;
            a.KapazitaetVonKWh = 10; a.KapazitaetBisKWh = 50; a.KapazitaetSchrittKWh = 10;
            a.LeistungVonKw = 5; a.LeistungBisKw = 10; a.LeistungSchrittKw = 5;
            var z = FlottenOptimierer.Kandidatenzahl(k);
            Assert.True(z.Gueltig && z.Zulaessig);
            // Raster takes the full product: 4 counts × 5 capacities × 2 powers = 40.
            Assert.Equal(4 * 5 * 2, z.Grob);
            Assert.Equal(FlottenSuchbefund.Ok, z.Befund);

            // Two phases: the coarse round takes every other value (1,3,4 × 10,30,50 × 5,10).
            k.Auslegung.Suchmethode = FlottenSuchmethode.ZweiphasigGrobFein;
            Assert.Equal(3 * 3 * 2, FlottenOptimierer.Kandidatenzahl(k).Grob);
            // Counts only: sizes come from the template.
            k.Auslegung.Suchmethode = FlottenSuchmethode.Stueckzahl;
            Assert.Equal(4, FlottenOptimierer.Kandidatenzahl(k).Grob);

            k.Auslegung.Suchmethode = FlottenSuchmethode.Raster;
            // A limit of 39, one below the 40 candidates, leaves the axes valid but the search not
            // permitted.
            k.Auslegung.MaximaleKandidaten = 39;
            z = FlottenOptimierer.Kandidatenzahl(k);
            Assert.True(z.Gueltig);
            Assert.False(z.Zulaessig);

            // An upper capacity below the lower one makes the axis invalid.
            a.KapazitaetBisKWh = 5;
            Assert.False(FlottenOptimierer.Kandidatenzahl(k).Gueltig);
            a.KapazitaetBisKWh = double.NaN;
            Assert.Equal(FlottenSuchbefund.HilfsdateiKulturfehler, FlottenOptimierer.Kandidatenzahl(k).Befund);
            // With its only axis inactive, there is nothing to size.
            a.Aktiv = false;
            Assert.Equal(FlottenSuchbefund.KeineEinheit, FlottenOptimierer.Kandidatenzahl(k).Befund);
        }

        [Theory]
        [InlineData(FlottenSuchmethode.Stueckzahl)]
        [InlineData(FlottenSuchmethode.HookeJeeves)]
        [InlineData(FlottenSuchmethode.GanzzahligMitLueckenprobe)]
        [InlineData(FlottenSuchmethode.ZweiphasigGrobFein)]
        public void Auslegung_findet_die_wirtschaftlichste_Stueckzahl(FlottenSuchmethode methode)
        {
            var (k, jahre) = Studie(methode, 1, 8);
            var e = FlottenOptimierer.Auslegen(k, jahre);
            // Two units win: one gives 10, three give 0, four give 60 − 80 = −20.
            Assert.Equal(new List<int> { 2 }, e.BesterKandidat.Stueckzahlen);
            Assert.Equal(20, e.BesterKandidat.KapitalwertEuro, 9);
            Assert.Equal(2, e.BesteKonfiguration.Einheiten.Count);
            Assert.False(e.NullvarianteGewonnen);
            // No method evaluates more candidates than the eight counts in the range.
            Assert.True(e.Kandidaten.Count <= 8);
        }

        [Fact]
        public void Lueckenprobe_rechnet_grob_mit_wachsenden_Schritten_und_dann_die_Luecken_um_den_Besten()
        {
            var (k, jahre) = Studie(FlottenSuchmethode.GanzzahligMitLueckenprobe, 1, 8);
            var e = FlottenOptimierer.Auslegen(k, jahre);
            // The coarse phase doubles its step, so it tries 1, 2, 4 and 8 (capital values 10, 20,
            // −20, −100), and 2 is the best.
            Assert.Equal(new[] { 1, 2, 4, 8 }, e.Kandidaten.Where(x => x.Phase == FlottenKandidatPhase.Grob).Select(x => x.Stueckzahlen[0]));
            // The fine round fills the gaps next to the best count: nothing lies between 1 and 2,
            // and 3 is the only count between 2 and 4.
            Assert.Equal(new[] { 3 }, e.Kandidaten.Where(x => x.Phase == FlottenKandidatPhase.FeineRunde).Select(x => x.Stueckzahlen[0]));
        }

        [Fact]
        public void Zu_teure_Speicher_lassen_die_Nullvariante_gewinnen()
        {
            // At 100 € per unit, one unit gives 30 − 100 = −70, two give 60 − 200 = −140 and three
            // give 60 − 300 = −240, so no fleet beats doing nothing.
            var (k, jahre) = Studie(FlottenSuchmethode.Stueckzahl, 1, 3, investition: 100);
            var e = FlottenOptimierer.Auslegen(k, jahre);
            Assert.True(e.NullvarianteGewonnen);
            Assert.True(e.BesterKandidat.KapitalwertEuro < 0);
        }

        [Fact]
        public void Geraetewahl_nennt_Treffer_im_Bereich_sonst_die_naechsten()
        {
            // Katalog is a static delegate; this one returns the same three devices whatever query
            // it receives.
            FlottenGeraetewahl.Katalog = q => new[]
            {
                new FlottenEinheit { Name = "klein", KapazitaetKWh = 5, EntladeleistungKw = 5, Ladewirkungsgrad = 0.9, Entladewirkungsgrad = 0.9 },
                new FlottenEinheit { Name = "mittel", KapazitaetKWh = 12, EntladeleistungKw = 6, Ladewirkungsgrad = 0, Entladewirkungsgrad = 0 },
                new FlottenEinheit { Name = "gross", KapazitaetKWh = 40, EntladeleistungKw = 20, Ladewirkungsgrad = 0.9, Entladewirkungsgrad = 0.9 }
            };
            try
            {
                // Only the 12 kWh device lies within 10 to 20 kWh, so exactly one hit is returned.
                var treffer = FlottenGeraetewahl.Waehle(new FlottenAuslegungsAchse { KapazitaetVonKWh = 10, KapazitaetBisKWh = 20 });
                Assert.Equal("mittel", Assert.Single(treffer).Geraet.Name);
                // That device has zero efficiencies, and its hit carries the NeutraleKennwerte
                // flag.
                Assert.True(treffer[0].NeutraleKennwerte);

                // No device lies within 20 to 30 kWh, so all three are returned ordered by
                // closeness. The 12 kWh device's −40 matches (12 − 20)/20 in percent, and the
                // order is consistent with the 40 kWh device being about 33 % above the range.
                var naechste = FlottenGeraetewahl.Waehle(new FlottenAuslegungsAchse { KapazitaetVonKWh = 20, KapazitaetBisKWh = 30 });
                Assert.Equal(new[] { "gross", "mittel", "klein" }, naechste.Select(x => x.Geraet.Name));
                Assert.Equal(-40, naechste[1].Abweichung, 9);
                // Abweichungstext formats with the culture it is given; InvariantCulture yields
                // "-40".
                Assert.Equal("-40", FlottenGeraetewahl.Abweichungstext(naechste[1].Abweichung, System.Globalization.CultureInfo.InvariantCulture));
            }
            finally { FlottenGeraetewahl.Katalog = null; }
        }
    }
}
