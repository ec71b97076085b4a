/*
 * Checks charging profiles and R744 run counts. A `LadeprofilModel` converts to a charging group,
 * keeping only standing times on the quarter-hour raster and only usable power limits, and `Kopie`
 * shares no list with its source. `R744Laufzaehlung` adds counts from several machines, forms
 * means from the added sums, and emits named scalars.
 */
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class LadeprofilModelTests
    {
        /// <summary>
        /// Valid sets use days 1–7 and minutes that are multiples of 15 below 1440. The first case
        /// passes, while day 0, minute 481 and minute 1440 each fail.
        /// </summary>
        [Theory]
        [InlineData(1, 480, 7, 1425, true)]
        [InlineData(0, 480, 4, 1425, false)]
        [InlineData(1, 481, 4, 1425, false)]
        [InlineData(1, 480, 4, 1440, false)]
        public void Standzeit_liegt_im_Raster_nur_mit_Tagen_1_bis_7_und_Viertelstunden(int ankunftTag, int ankunftMinute, int abfahrtTag, int abfahrtMinute, bool imRaster)
        {
            var s = new LadestandzeitModel { Ankunft_Tag = ankunftTag, Ankunft_Minute = ankunftMinute, Abfahrt_Tag = abfahrtTag, Abfahrt_Minute = abfahrtMinute };
            Assert.Equal(imRaster, s.ImRaster);
        }

        [Fact]
        public void Ladegruppe_nimmt_nur_Saetze_im_Raster_und_ohne_Angabe_die_Quellen_des_Profils()
        {
            var m = new LadeprofilModel
            {
                Anzahl = 2, Quelle_PV = true, Quelle_BHKW = false, Lademodus = Lademodus.NUR_PV,
                Monatswerte = new double[12],
            };
            // Day 1 at minute 1080 becomes Standzeit day 0 at quarter 1080 / 15 = 72, and day 2 at
            // minute 420 becomes day 1 at quarter 28. The 40 km are kept.
            m.Standzeiten.Add(new LadestandzeitModel { Ankunft_Tag = 1, Ankunft_Minute = 1080, Abfahrt_Tag = 2, Abfahrt_Minute = 420, Fahrstrecke_km = 40 });
            // Day 9 is off the raster, so this set is dropped.
            m.Standzeiten.Add(new LadestandzeitModel { Ankunft_Tag = 9 });
            m.Leistungsgrenzen.Add(new LadeleistungsgrenzeModel { Tag_Von = 1, Tag_Bis = 5, Stunde_Von = 8, Stunde_Bis = 18, Grenze_kW = 5 });
            // This limit runs from hour 18 to hour 8, and only the first limit reaches the group.
            m.Leistungsgrenzen.Add(new LadeleistungsgrenzeModel { Tag_Von = 1, Tag_Bis = 5, Stunde_Von = 18, Stunde_Bis = 8, Grenze_kW = 5 });

            var g = m.ZuLadegruppe("G", 3);
            Assert.Equal(new Standzeit(0, 72, 1, 28, 40), Assert.Single(g.Standzeiten));
            Assert.Single(g.Leistungsgrenzen);
            Assert.True(g.QuellePv);
            Assert.False(g.QuelleBhkw);
            Assert.Equal(12, g.Monatsgewichte.Count);
            // An explicit `quellePv` argument takes the place of the profile's own source flag.
            Assert.False(m.ZuLadegruppe("G", 3, quellePv: false).QuellePv);
        }

        [Fact]
        public void Kopie_teilt_keine_Liste_mit_dem_Original()
        {
            var m = new LadeprofilModel { Monatswerte = new double[12] };
            m.Standzeiten.Add(new LadestandzeitModel { Fahrstrecke_km = 1 });
            // Changing the copy's standing time, month array and limit list leaves the source
            // unchanged, so elements are copied as well as lists.
            var k = m.Kopie();
            k.Standzeiten[0].Fahrstrecke_km = 9;
            k.Monatswerte[0] = 5;
            k.Leistungsgrenzen.Add(new LadeleistungsgrenzeModel());
            Assert.Equal(1, m.Standzeiten[0].Fahrstrecke_km);
            Assert.Equal(0, m.Monatswerte[0]);
            Assert.Empty(m.Leistungsgrenzen);
        }
    }

    public class R744LaufzaehlungTests
    {
        [Fact]
        public void Summe_zweier_Maschinen_mittelt_ueber_die_addierten_Summen()
        {
            var a = new R744Laufzaehlung { StundenTranskritisch = 2, HochdruckSummeTranskritisch = 180, MitWrg = true, WrgWaermeKwh = 100, WrgHochdruckWaermeSumme = 9000 };
            var b = new R744Laufzaehlung { StundenTranskritisch = 1, HochdruckSummeTranskritisch = 120, StundenSubkritisch = 5, MitVariante = true,
                                           MitteldruckKaelteKwh = 10, MitteldruckKaelteSumme = 350 };
            var s = new R744Laufzaehlung();
            s.Dazu(a);
            s.Dazu(b);
            // Transcritical hours add to 3 and their pressure sums to 300, so the mean is 100 bar.
            // The hours total 2 + 1 + 5 = 8, heat recovery gives 9000 / 100 = 90 bar, and medium
            // pressure 350 / 10 = 35 bar. The flags combine by or.
            Assert.Equal(100.0, s.HochdruckMittelBar);
            Assert.Equal(8, s.Stunden);
            Assert.Equal(90.0, s.WrgHochdruckMittelBar);
            Assert.Equal(35.0, s.MitteldruckMittelBar);
            Assert.True(s.MitWrg && s.MitVariante);
        }

        [Fact]
        public void Skalare_nennen_Variante_und_Waermerueckgewinnung_nur_wo_die_Anlage_sie_hat_und_Nullen_laesst_die_Anlage_stehen()
        {
            var z = new R744Laufzaehlung { StundenSubkritisch = 3, KaelteSubkritischKwh = 3000, StromSubkritischKwh = 1000, Systemvariante = "PARALLEL" };
            // The EER is 3000 / 1000 = 3. Heat-recovery keys appear only once `MitWrg` is set.
            var ohne = z.Skalare("p.");
            Assert.DoesNotContain(ohne, kv => kv.Key.StartsWith("p.wrg_"));
            Assert.Equal(3.0, ohne.Single(kv => kv.Key == "p.eer").Value);
            z.MitWrg = true;
            Assert.Contains(z.Skalare("p."), kv => kv.Key == "p.wrg_waerme_mwh");
            // `Nullen` clears the counters but keeps the system variant and the heat-recovery
            // flag.
            z.Nullen();
            Assert.Equal(0, z.Stunden);
            Assert.Equal("PARALLEL", z.Systemvariante);
            Assert.True(z.MitWrg);
            Assert.Equal("Kaelte[2].R744.", R744Laufzaehlung.PraefixDerMaschine(2));
        }
    }
}
