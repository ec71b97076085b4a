/*
 * Tests the ground-temperature model: soil type lookup with fallback, parameters derived from λ
 * and ρc, the annual curve from climate data or fallback values, damping of the collector profile
 * with depth, and the borehole profile.
 */
using EPOS.UI.Dialoge.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ErdreichTemperaturTests
{
    [Fact]
    public void Ein_unbekannter_Bodentyp_gilt_als_feuchter_Sand_und_die_Kennwerte_folgen_aus_Lambda_und_RhoCp()
    {
        // The lookup trims and ignores case; an unknown type gives index -1, and Bodentyp falls
        // back to SAND_FEUCHT.
        Assert.Equal(ErdreichTemperatur.KatalogIndex("SAND_FEUCHT"), ErdreichTemperatur.KatalogIndex(" sand_feucht "));
        Assert.Equal(-1, ErdreichTemperatur.KatalogIndex("MOOR"));
        Assert.Equal("SAND_FEUCHT", ErdreichTemperatur.Bodentyp("MOOR").Schluessel);

        var boden = new ErdreichTemperatur.Bodenkennwerte("X", "x", 2.0, 2.5);
        // a = λ / ρc = 2.0 / 2.5 = 0.8.
        Assert.Equal(0.8, boden.A_mm2s, 9);
        // d = √(2a/ω) mit ω = 2π/Jahr: für 0,8 mm²/s rund 2,83 m.
        Assert.Equal(Math.Sqrt(2 * 0.8e-6 * 365 * 86400 / (2 * Math.PI)), boden.Daempfungstiefe, 9);
    }

    [Fact]
    public void Der_Jahresgang_kommt_aus_den_Klimadaten_oder_ohne_sie_aus_den_Ersatzwerten()
    {
        // A series of 100 values is not a year of hours, so the fallback mean 9.5 and amplitude
        // 8.5 are used.
        var ersatz = ErdreichTemperatur.AnalysiereJahresgang(new double[100]);
        Assert.False(ersatz.AusKlimadaten);
        Assert.Equal(9.5, ersatz.Mittel);
        Assert.Equal(8.5, ersatz.Amplitude);

        // Ein Kosinus mit Mittel 10 K, Amplitude 12 K und Maximum an Tag 200.
        var reihe = new double[8760];
        for (int h = 0; h < reihe.Length; h++)
            reihe[h] = 10 + 12 * Math.Cos(2 * Math.PI * (h / 24 + 0.5 - 200) / 365);
        var gang = ErdreichTemperatur.AnalysiereJahresgang(reihe);
        Assert.True(gang.AusKlimadaten);
        Assert.Equal(10, gang.Mittel, 6);
        Assert.Equal(12, gang.Amplitude, 6);
        Assert.Equal(200, gang.TagMaximum, 6);
    }

    [Fact]
    public void Der_Kollektor_daempft_mit_der_Tiefe_und_die_Sonde_bekommt_den_Tiefenzuschlag()
    {
        var boden = ErdreichTemperatur.Bodentyp("SAND_FEUCHT");
        var oben = ErdreichTemperatur.ProfilKennwerte(ErdreichTemperatur.JahresprofilKollektor(null, 0, "SAND_FEUCHT"));
        var tief = ErdreichTemperatur.ProfilKennwerte(ErdreichTemperatur.JahresprofilKollektor(null, 1.5, "SAND_FEUCHT"));
        Assert.Equal(8.5, (oben.Max - oben.Min) / 2, 2);
        // At 1.5 m the amplitude shrinks by exp(-z/d) while the mean stays 9.5.
        Assert.Equal(8.5 * Math.Exp(-1.5 / boden.Daempfungstiefe), (tief.Max - tief.Min) / 2, 2);
        Assert.Equal(9.5, tief.Mittel, 2);

        var sonde = ErdreichTemperatur.JahresprofilSonde(null, 100);
        Assert.Equal(8760, sonde.Length);
        // Every one of the 8760 hours is expected to equal 9.5 + 0.03 · 50 = 11.
        Assert.All(sonde, t => Assert.Equal(9.5 + 0.03 * 50, t, 9));

        // 8759 values, one short of a year, give no run parameters.
        Assert.Null(ErdreichTemperatur.LaufKennwerte(new double[8759]));
    }
}
