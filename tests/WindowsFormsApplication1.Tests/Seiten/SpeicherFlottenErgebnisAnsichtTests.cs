/*
 * Checks how SpeicherFlottenErgebnisAnsicht builds comparison rows for a run without and with a
 * storage fleet, hides rows that are zero on both sides and writes rows as semicolon CSV. Lauf
 * builds a run of two half-hour intervals at constant grid draw, with the given peak and the given
 * charged and discharged energy.
 */
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Vergleich ohne/mit Speicherflotte: Rechnung der Zeilen, Nullzeilen, CSV.</summary>
public class SpeicherFlottenErgebnisAnsichtTests
{
    private static FlottenLaufergebnis Lauf(double bezugKw, double peakKw, double geladen, double entladen) => new()
    {
        IntervallStunden = 0.5,
        NetzbezugKw = new[] { bezugKw, bezugKw },
        GeladenKWh = geladen,
        EntladenKWh = entladen,
        Rechnung = new FlottenRechnung { PeakKw = peakKw, GesamtEuro = 100 },
    };

    [Fact]
    public void Zeilen_rechnen_Energie_aus_Leistung_mal_Intervall_und_ein_fehlender_Lauf_zaehlt_null()
    {
        // The first run has no storage, the second has the fleet.
        var zeilen = SpeicherFlottenErgebnisAnsicht.Vergleichszeilen(Lauf(1000, 80, 0, 0), Lauf(600, 50, 3000, 2000));

        var bezug = zeilen.Single(z => z.Schluessel == "NETZBEZUG");
        Assert.Equal(1.0, bezug.Ohne, 9);   // 2 × 1000 kW × 0,5 h = 1 MWh
        Assert.Equal(0.6, bezug.Mit, 9);
        Assert.Equal(-0.4, bezug.Delta, 9);
        // Losses are charged minus discharged: 3000 − 2000 kWh = 1 MWh.
        Assert.Equal(1.0, zeilen.Single(z => z.Schluessel == "VERLUSTE").Mit, 9);
        // Peak delta is with minus without: 50 − 80 = −30 kW.
        Assert.Equal(-30, zeilen.Single(z => z.Schluessel == "SPITZE").Delta, 9);
        // Without coverage figures there is no DECKUNG row.
        Assert.DoesNotContain(zeilen, z => z.Schluessel == "DECKUNG");

        // A missing run counts as zero; the last two arguments are coverage without and with, and
        // the DECKUNG row needs both.
        var ohneReferenz = SpeicherFlottenErgebnisAnsicht.Vergleichszeilen(null, Lauf(600, 50, 0, 0), 40, null);
        Assert.Equal(0, ohneReferenz.Single(z => z.Schluessel == "NETZBEZUG").Ohne);
        Assert.DoesNotContain(ohneReferenz, z => z.Schluessel == "DECKUNG");
        // Coverage 40 → 65 gives a delta of 25.
        Assert.Equal(25, SpeicherFlottenErgebnisAnsicht.Vergleichszeilen(null, null, 40, 65).Single(z => z.Schluessel == "DECKUNG").Delta, 9);
    }

    [Fact]
    public void Nullzeilen_fallen_weg_und_die_Csv_traegt_Kopf_und_Delta_invariant()
    {
        var zeilen = new[]
        {
            new FlottenVergleichszeile("A", "Netz;bezug", "MWh", 1.5, 1.25),
            new FlottenVergleichszeile("B", "Leer", "MWh", 0, 0),
        };
        // The all-zero row B is hidden unless the second argument asks for every row.
        Assert.Single(SpeicherFlottenErgebnisAnsicht.Sichtbar(zeilen, false));
        Assert.Equal(2, SpeicherFlottenErgebnisAnsicht.Sichtbar(zeilen, true).Count);

        var csv = SpeicherFlottenErgebnisAnsicht.VergleichAlsCsv(new[] { zeilen[0] })
            .Split(System.Environment.NewLine, System.StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, csv.Length);
        Assert.Equal(5, csv[0].Split(';').Length);
        // Text containing ';' is quoted, and numbers use a dot with two decimals whatever the
        // culture; delta is 1.25 − 1.50 = −0.25.
        Assert.Equal("\"Netz;bezug\";MWh;1.50;1.25;-0.25", csv[1]);
    }
}
