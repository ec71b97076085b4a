/*
 * Covers two helpers. WaermestromArbeitEur prices the electricity used for heat by taking own
 * generation first and buying the remainder at the grid price. StromspeicherImportSatz maps a
 * technology string onto a storage type and turns an import record into a StromspeicherModel under
 * a name the caller supplies.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class GestehungUndStromspeicherTests
    {
        [Fact]
        public void Waermestrom_zahlt_eigenen_Strom_zuerst_und_den_Rest_zum_Netzpreis()
        {
            // Quantities are in MWh and prices per kWh, so 4 MWh at 0.10 cost 4000 kWh × 0.10 =
            // 400.
            var eigene = new[]
            {
                new Waermegestehung.EigenerStrom { Modul = "WP1", MengeMWh = 4, PreisJeKwh = 0.10 },
                new Waermegestehung.EigenerStrom { Modul = "WP2", MengeMWh = 10, PreisJeKwh = 0.20 },
            };
            // 4 MWh at 0.10 and 6 MWh at 0.20 cover the 10 MWh; nothing is left for the grid.
            Assert.Equal(400 + 1200, Waermegestehung.WaermestromArbeitEur(10, 0.30, eigene), 6);
            // 2 MWh more than the own power come from the grid at 0.30.
            Assert.Equal(400 + 2000 + 600, Waermegestehung.WaermestromArbeitEur(16, 0.30, eigene), 6);
            // Without own power the whole 10 MWh are bought: 10 000 kWh at 0.30 gives 3000. A
            // negative demand costs nothing rather than producing a credit.
            Assert.Equal(3000, Waermegestehung.WaermestromArbeitEur(10, 0.30, null), 6);
            Assert.Equal(0, Waermegestehung.WaermestromArbeitEur(-5, 0.30, eigene), 6);
        }

        /// <summary>
        /// Matching trims blanks and ignores case, LFP and li-ion both map to Lithium-Ionen, and
        /// null maps to an empty type instead of throwing.
        /// </summary>
        [Theory]
        [InlineData("LFP", "Lithium-Ionen")]
        [InlineData(" li-ion ", "Lithium-Ionen")]
        [InlineData("Blei", "Blei-Säure")]
        [InlineData(" Redox-Flow ", "Redox-Flow")]
        [InlineData(null, "")]
        public void Stromspeichertyp_folgt_der_Technik(string? technik, string typ)
            => Assert.Equal(typ, StromspeicherImportSatz.TypAusTechnologie(technik));

        [Fact]
        public void Stromspeichersatz_wird_Stammmodell_unter_dem_gegebenen_Bezeichner()
        {
            var satz = new StromspeicherImportSatz
            {
                Bezeichner = "Datei", Hersteller = "Firma", Technologie = "NMC",
                EnergieKwh = 10, LeistungKw = 5, WirkungsgradRt = 0.92, StandbyW = 8,
            };
            // The name passed to NachModell replaces the record's own Bezeichner. The type is
            // derived from Technologie (NMC here), the same value Vergleichswerte reports under
            // "typ".
            StromspeicherModel m = satz.NachModell("Neu");
            Assert.Equal("Neu", m.m_szBezeichner);
            Assert.Equal("Lithium-Ionen", m.m_szTyp);
            Assert.Equal(10, m.m_Energie);
            Assert.Equal(5, m.m_Leistung);
            Assert.Equal("Lithium-Ionen", satz.Vergleichswerte("Neu")["typ"]);
        }
    }
}
