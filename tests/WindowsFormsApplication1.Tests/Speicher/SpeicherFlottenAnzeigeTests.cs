/*
 * Tests the pure helpers behind the fleet sizing display. Rasterdaten lays the admissible
 * candidates on a grid of capacity columns and discharge power rows and finds the cell of the best
 * candidate. The unit count models decide whether the counts are drawn as a line or as a grid. The
 * helper K builds the candidates, and no database is involved.
 */
using System.Collections.Generic;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Raster und Stückzahlverlauf der Größenauslegung einer Speicherflotte.</summary>
public class SpeicherFlottenAnzeigeTests
{
    /// <summary>
    /// Builds a candidate summary, and any trailing ints become its unit counts, one entry per
    /// unit.
    /// </summary>
    private static FlottenKandidatZusammenfassung K(string id, double kwh, double kw, double wert, bool zulaessig = true, params int[] stueck)
        => new() { KandidatId = id, KapazitaetKWh = kwh, EntladeleistungKw = kw, KapitalwertEuro = wert, Zulaessig = zulaessig, Stueckzahlen = new List<int>(stueck) };

    [Fact]
    public void Raster_der_Flotte_nimmt_zulaessige_Groessen_und_die_Stelle_des_Besten()
    {
        var best = K("b", 20, 10, 900);
        var ergebnis = new FlottenAuslegungErgebnis
        {
            Kandidaten = new List<FlottenKandidatZusammenfassung>
            {
                K("a", 10, 5, 100), best, K("c", 20, 5, 300), K("d", 30, 10, 5000, zulaessig: false),
            },
            BesterKandidat = best,
        };
        var r = SpeicherFlottenAnzeigeCtrl.Rasterdaten(ergebnis, -1);
        // Capacity forms the columns and discharge power forms the rows.
        Assert.Equal(FlottenAuslegungsmodus.Kapazitaet, r.Spaltengroesse);
        Assert.Equal(FlottenAuslegungsmodus.Leistung, r.Zeilengroesse);
        // The inadmissible 30 kWh candidate adds no column.
        Assert.Equal(new[] { 10d, 20d }, r.Spaltenwerte);
        // The columns are the distinct capacities 10 and 20 kWh and the rows the distinct powers 5
        // and 10 kW. The best candidate 'b' at 20 kWh and 10 kW therefore sits at zero-based
        // column 1, row 1.
        Assert.Equal(new[] { 5d, 10d }, r.Zeilenwerte);
        Assert.Equal((1, 1), (r.BesteSpalte, r.BesteZeile));
        // A result with no candidates gives an empty grid.
        Assert.True(SpeicherFlottenAnzeigeCtrl.Rasterdaten(new FlottenAuslegungErgebnis(), -1).IstLeer);
    }

    [Fact]
    public void Stueckzahlverlauf_nur_bei_einer_variierten_Einheit()
    {
        var eine = new FlottenAuslegungErgebnis
        {
            Kandidaten = new List<FlottenKandidatZusammenfassung> { K("1", 10, 5, 100, true, 1), K("2", 20, 10, 150, true, 2) },
        };
        // Each candidate has a single unit count, so the counts over the candidates form a line
        // model.
        Assert.NotNull(SpeicherFlottenAnzeigeCtrl.StueckzahlModell(eine, null));
        var zwei = new FlottenAuslegungErgebnis
        {
            Kandidaten = new List<FlottenKandidatZusammenfassung> { K("1", 10, 5, 100, true, 1, 1), K("2", 20, 10, 150, true, 2, 1) },
        };
        // With two unit counts per candidate, no line model is built, but the count grid model is.
        Assert.Null(SpeicherFlottenAnzeigeCtrl.StueckzahlModell(zwei, null));
        Assert.NotNull(SpeicherFlottenAnzeigeCtrl.StueckzahlrasterModell(zwei, null, null));
        // A NaN value is shown as a dash.
        Assert.Equal("—", SpeicherFlottenAnzeigeCtrl.Werttext(FlottenAuslegungsmodus.Kapazitaet, double.NaN));
    }
}
