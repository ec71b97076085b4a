/*
 * Checks the ground-source pre-check after VDI 4640. The heat drawn from the ground comes from a
 * run's results, or else from the rated output and COP of non-air heat pumps combined with the
 * full-load hours of a climate zone. It is then compared with what a borehole or a horizontal
 * collector may give in its ground.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class VDI4640PruefungTests
{
    [Fact]
    public void Vorpruefung_rechnet_den_Entzug_der_Erdreich_Waermepumpen_aus_Leistung_und_COP()
    {
        // 10 kW bei COP 4 entziehen 7,5 kW; das Luft-Wasser-Gerät zählt nicht. Klimazone 8: 2400 h/a.
        var pw = VDI4640Pruefung.Pruefgroessen(false, 0, 0, 0, new[]
        {
            new VDI4640Pruefung.Auslegungswert { Modul = "WP 1", NennheizleistungKw = 10, Cop = 4, Normpunkt = "B0/W35" },
            new VDI4640Pruefung.Auslegungswert { Modul = "WP 2", NennheizleistungKw = 8, Cop = 3, LuftWasser = true },
        }, 8);

        Assert.Equal(VDI4640Pruefung.Pruefquelle.Vorpruefung, pw.Quelle);
        // Withdrawal is output times (1 − 1/COP): 10 kW · (1 − 1/4) = 7.5 kW, reported in W.
        Assert.Equal(7500, pw.MaxEntzugW, 6);
        Assert.Equal(2400, pw.VolllastStunden);
        Assert.Equal(7.5 * 2400, pw.JahresentzugKWh, 6);
    }

    [Fact]
    public void Ein_Lauf_mit_Ergebnissen_geht_vor_und_ohne_Werte_bleibt_die_Pruefung_aus()
    {
        var lauf = VDI4640Pruefung.Pruefgroessen(true, 5000, 9000, 0, null, 0);
        Assert.Equal(VDI4640Pruefung.Pruefquelle.Lauf, lauf.Quelle);
        Assert.Equal(1800, lauf.VolllastStunden, 6);          // 9000 kWh / 5 kW

        var nurLuft = VDI4640Pruefung.Pruefgroessen(false, 0, 0, 0,
            new[] { new VDI4640Pruefung.Auslegungswert { NennheizleistungKw = 8, Cop = 3, LuftWasser = true } }, 3);
        // With only air-water pumps, nothing is checked and the check is marked as not applying.
        Assert.Equal(VDI4640Pruefung.Pruefquelle.Keine, nurLuft.Quelle);
        Assert.True(nurLuft.Unwirksam);

        var ohneZone = VDI4640Pruefung.Pruefgroessen(false, 0, 0, 0,
            new[] { new VDI4640Pruefung.Auslegungswert { NennheizleistungKw = 8, Cop = 4 } }, 0);
        // Without a climate zone there are no full-load hours, so nothing is checked, but the
        // check is not marked as not applying.
        Assert.Equal(VDI4640Pruefung.Pruefquelle.Keine, ohneZone.Quelle);
        Assert.False(ohneZone.Unwirksam);
    }

    [Fact]
    public void Sonde_nach_Waermeleitfaehigkeit_und_Volllaststunden()
    {
        // λ 2,0: 60 W/m bei 1800 h, 50 W/m bei 2400 h, dazwischen linear.
        Assert.Equal(60, VDI4640Pruefung.SondeZulaessigWm(2.0, 1800), 6);
        // 2100 h lies midway between 1800 h and 2400 h, so 60 and 50 W/m² give 55.
        Assert.Equal(55, VDI4640Pruefung.SondeZulaessigWm(2.0, 2100), 6);
        Assert.Equal(20, VDI4640Pruefung.SondeZulaessigWm(1.0, 2400), 6);
        Assert.Equal(84, VDI4640Pruefung.SondeZulaessigWm(3.5, 1000), 6);   // unter der Tabelle: Randwert

        // Sondenmeter(100, 2) is 200 m of probe; the 11 kW needed is within the 12 kW allowed.
        var ok = VDI4640Pruefung.PruefeSonde(2.0, 2, 1800, VDI4640Pruefung.Sondenmeter(100, 2), 11000, "SANDSTEIN");
        Assert.True(ok.Moeglich);
        Assert.False(ok.Warnung);                                   // 200 m · 60 W/m = 12 kW

        // One 100 m probe gives 6 kW, below the 7 kW needed.
        var zuKlein = VDI4640Pruefung.PruefeSonde(2.0, 1, 1800, VDI4640Pruefung.Sondenmeter(100, 1), 7000, "SANDSTEIN");
        Assert.True(zuKlein.Warnung);

        var ohneLaenge = VDI4640Pruefung.PruefeSonde(2.0, 1, 1800, VDI4640Pruefung.Sondenmeter(100, 0), 7000, "SANDSTEIN");
        Assert.False(ohneLaenge.Moeglich);
    }

    [Fact]
    public void Kollektor_prueft_Leistung_und_Jahresarbeit_je_Bodenart()
    {
        // Zone 3 (1800 h), feuchter Sand: 25 W/m², höchstens 60 kWh/(m²·a).
        var ok = VDI4640Pruefung.PruefeKollektor(3, "", 200, 4000, 10000, "SAND_FEUCHT");
        Assert.True(ok.Moeglich);
        Assert.False(ok.Warnung);
        Assert.False(ok.FestgesteinNaeherung);

        var zuVielArbeit = VDI4640Pruefung.PruefeKollektor(3, "", 200, 4000, 14000, "SAND_FEUCHT");
        Assert.True(zuVielArbeit.Warnung);                          // 70 kWh/m² > 60

        var trocken = VDI4640Pruefung.PruefeKollektor(3, "", 200, 4000, 5000, "KIES_TROCKEN");
        Assert.True(trocken.Warnung);                               // 10 W/m² · 200 m² = 2 kW < 4 kW

        var fels = VDI4640Pruefung.PruefeKollektor(3, "", 200, 4000, 10000, "GRANIT");
        Assert.True(fels.FestgesteinNaeherung);
        Assert.False(fels.Warnung);

        // A zone of 0 or a collector area of 0 makes the check impossible.
        Assert.False(VDI4640Pruefung.PruefeKollektor(0, "", 200, 4000, 10000, "SAND_FEUCHT").Moeglich);
        Assert.False(VDI4640Pruefung.PruefeKollektor(3, "", 0, 4000, 10000, "SAND_FEUCHT").Moeglich);
    }
}
