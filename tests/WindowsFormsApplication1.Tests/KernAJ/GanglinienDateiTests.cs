/*
 * Checks reading load-profile CSV files. It covers detecting separator, decimal comma, header and
 * columns, and turning quarter-hour kWh into hourly kW means. It also checks rejection on a wrong
 * value count or a text cell, and the unreadable result for a missing file. Each test writes its
 * own temp file and deletes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GanglinienDateiTests
{
    private static string Datei(string inhalt)
    {
        // A GUID in the name gives each test its own file.
        string pfad = Path.Combine(Path.GetTempPath(), "gl_" + Guid.NewGuid().ToString("N") + ".csv");
        File.WriteAllText(pfad, inhalt);
        return pfad;
    }

    [Fact]
    public void Erkennung_findet_Trenner_Dezimalkomma_Kopfzeile_und_Spalten()
    {
        string pfad = Datei("Zeit;Leistung\n01.01.2023 00:00;1,5\n01.01.2023 01:00;2,5\n");
        try
        {
            var v = GanglinienDatei.Erkenne(pfad, GanglinienImportFormat.Ganglinie);
            Assert.True(v.Lesbar);
            Assert.Equal((';', ','), (v.Vorschlag.Trennzeichen, v.Vorschlag.Dezimaltrenner));
            Assert.True(v.Vorschlag.Kopfzeile);
            // Time is column 0, value column 1, and data starts at row 2, counting the header as
            // row 1.
            Assert.Equal((1, 0, 2), (v.Vorschlag.WertSpalte, v.Vorschlag.ZeitSpalte, v.Vorschlag.ErsteDatenzeile));
            Assert.Equal(new[] { 1.5, 2.5 }, v.Probe.Werte);
        }
        finally { File.Delete(pfad); }
    }

    [Fact]
    public void Viertelstunden_in_kWh_werden_zu_Stundenmitteln_in_kW_und_die_Werteanzahl_wird_geprueft()
    {
        string pfad = Datei(string.Join("\n", Enumerable.Repeat("0.25", 8)));
        try
        {
            // The options are set explicitly, so this test relies on Vorschau rather than on
            // detection.
            var o = new GanglinienImportOptionen
            {
                Trennzeichen = '\0', Dezimaltrenner = '.', Raster = GanglinienRaster.Variabel,
                Einheit = GanglinienEinheit.KwhJeIntervall
            };
            var probe = GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie).Probe;
            Assert.True(probe.Erfolgreich);
            // Eight values of 0.25 kWh each are 1 kW over a quarter hour, and four of them average
            // to 1 kW, giving two hourly values.
            Assert.Equal(new[] { 1.0, 1.0 }, probe.Werte);

            // A format that demands 3 values rejects the 2 hours and gives a non-empty reason.
            var abgelehnt = GanglinienDatei.Vorschau(pfad, o, new GanglinienImportFormat { Werteanzahl = 3 }).Probe;
            Assert.False(abgelehnt.Erfolgreich);
            Assert.NotEqual("", abgelehnt.Grund);
        }
        finally { File.Delete(pfad); }
    }

    [Fact]
    public void Fehlende_Datei_ist_unlesbar_und_eine_Textzelle_lehnt_die_Probe_ab()
    {
        var fehlt = GanglinienDatei.Vorschau("/gibt/es/nicht.csv", new GanglinienImportOptionen(), GanglinienImportFormat.Ganglinie);
        Assert.False(fehlt.Lesbar);
        // The missing file gives exactly one message, at level Unlesbar.
        Assert.Equal(PruefStufe.Unlesbar, fehlt.Meldungen.Single().Stufe);

        string pfad = Datei("1,0\nabc\n");
        try
        {
            var o = new GanglinienImportOptionen { Trennzeichen = '\0', Dezimaltrenner = ',' };
            var probe = GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie).Probe;
            Assert.False(probe.Erfolgreich);
            // One text cell fails the whole probe and no values are kept.
            Assert.Empty(probe.Werte);
        }
        finally { File.Delete(pfad); }
    }
}
