/*
 * Tests the CSV time-series import. A helper turns text lines into UTF-8 bytes, which the tests
 * pass to SpeicherZeitreihenImport.Lesen, its Vorschau and
 * SpeicherFlottenCsvImport.JahresdatenLesen. They check where timestamps are placed and how they
 * become UTC, unit conversion to kW and €/kWh, rejection of uneven grids and bad numbers, how
 * preview rows are counted, and the split of rows by calendar year.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class SpeicherZeitreihenImportTests
    {
        /// <summary>
        /// Rows are joined with CRLF, with no line break after the last one.
        /// </summary>
        private static byte[] Csv(params string[] zeilen) => Encoding.UTF8.GetBytes(string.Join("\r\n", zeilen));

        [Theory]
        [InlineData(IntervallKonvention.Anfang, 15)]
        [InlineData(IntervallKonvention.Ende, 0)]
        public void Intervallkonvention_legt_den_Zeitstempel_auf_den_Intervallanfang(IntervallKonvention konvention, int ersteMinute)
        {
            // With KwhJeIntervall each value is energy per interval and is converted to kW.
            var o = new SpeicherZeitreihenOptionen { ZeitzoneId = "", Konvention = konvention, Einheit = SpeicherZeitreihenEinheit.KwhJeIntervall };
            // Fields are split on semicolons and values use a decimal comma, so "2,5" reads as 2.5
            // kWh.
            var r = SpeicherZeitreihenImport.Lesen(Csv("Zeit;Wert", "01.01.2025 00:15;1", "01.01.2025 00:30;2,5", "01.01.2025 00:45;3"), "a.csv", o);
            // With Ende, the first stamp of 00:15 marks the end of a quarter hour and moves back
            // to 00:00; with Anfang it stays.
            Assert.Equal(new DateTimeOffset(2025, 1, 1, 0, ersteMinute, 0, TimeSpan.Zero), r.ZeitstempelUtc[0]);
            // kWh per quarter hour times four is kW.
            Assert.Equal(new[] { 4d, 10, 12 }, r.Werte);
            Assert.Equal("a.csv", r.QuelleName);
        }

        [Fact]
        public void Ortszeit_wird_nach_UTC_gerechnet_auch_ueber_die_Zeitumstellung()
        {
            // No header row; date, time and value sit in separate columns, and -1 switches off the
            // combined timestamp column.
            var o = new SpeicherZeitreihenOptionen { ZeitstempelSpalte = -1, DatumSpalte = 0, UhrzeitSpalte = 1, WertSpalte = 2, Kopfzeile = false };
            // On the day the clocks go back, 02:00 appears twice, once before the change and once
            // after it.
            var r = SpeicherZeitreihenImport.Lesen(Csv("26.10.2025;01:00;1", "26.10.2025;02:00;1", "26.10.2025;02:00;1", "26.10.2025;03:00;1"), "", o);
            // UTC hours 23, 0, 1 and 2 match an offset of two hours for the first two rows and one
            // hour for the last two, so the repeated hour maps to two distinct instants.
            Assert.Equal(new[] { 23, 0, 1, 2 }, r.ZeitstempelUtc.Select(x => x.UtcDateTime.Hour));
        }

        [Fact]
        public void Ungleichmaessiges_Raster_und_falsche_Zahlen_werden_gemeldet()
        {
            var o = new SpeicherZeitreihenOptionen { ZeitzoneId = "" };
            // Hourly rows followed by a two-hour jump form an uneven grid and raise
            // FormatException.
            Assert.Throws<FormatException>(() => SpeicherZeitreihenImport.Lesen(Csv("Zeit;Wert", "01.01.2025 00:00;1", "01.01.2025 01:00;1", "01.01.2025 03:00;1"), "", o));
            Assert.Throws<FormatException>(() => SpeicherZeitreihenImport.Lesen(Csv("Zeit;Wert", "01.01.2025 00:00;x"), "", o));
        }

        [Fact]
        public void Vorschau_zeigt_die_Zeilen_nach_Kopf_und_uebersprungenen_Zeilen()
        {
            // One leading line is skipped before the header.
            var o = new SpeicherZeitreihenOptionen { ZuUeberspringendeZeilen = 1 };
            var v = SpeicherZeitreihenImport.Vorschau(Csv("Export", "Zeit;Wert;Notiz", "a;1", "b;2;x", ""), o);
            // The two data rows after the skipped line and the header are counted; the empty last
            // line is not.
            Assert.Equal(2, v.Zeilen.Count);
            // Three columns, as in the header and the widest data row, although the first data row
            // has only two.
            Assert.Equal(3, v.Spaltenzahl);
        }

        [Fact]
        public void Flottenjahresdaten_werden_je_Kalenderjahr_getrennt_und_Preise_umgerechnet()
        {
            var o = new SpeicherFlottenCsvOptionen
            {
                Zeitbasis = new SpeicherZeitreihenOptionen { ZeitzoneId = "" },
                LastSpalte = 1, PvSpalte = 2, BezugSpalte = 3, PreisEinheit = SpeicherZeitreihenEinheit.CtJeKwh
            };
            // One row falls before the year change and two come after it.
            var datei = new SpeicherImportDatei { Inhalt = Csv("Zeit;Last;PV;Preis", "31.12.2024 23:00;5;0;30", "01.01.2025 00:00;6;1;25", "01.01.2025 01:00;7;2;20") };
            var jahre = SpeicherFlottenCsvImport.JahresdatenLesen(datei, o);
            Assert.Equal(new[] { 2024, 2025 }, jahre.Select(j => j.Jahr));
            Assert.Equal(new[] { 6d, 7 }, jahre[1].LastKw);
            // Prices of 25 and 20 ct/kWh become 0.25 and 0.2 €/kWh.
            Assert.Equal(new[] { 0.25, 0.2 }, jahre[1].BezugspreisEuroProKWh);
            // The earlier year holds a single row, so its one-hour interval cannot come from the
            // spacing of its own rows.
            Assert.Equal(1, jahre[0].IntervallStunden);
        }
    }
}
