/*
 * Tests the year grid and the day-type picture built from a conditioning working state. The state
 * has a building template with winter holidays and a heating calendar of three ranked rules, one
 * zone and the 2025 grid. The tests check how rules, holidays and weekdays combine per day, the
 * bridge-day hint, and the rejection of an unknown zone or of a calendar stored under the wrong
 * size.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KalenderbedienungTests
{
    private static Konditionierungsarbeitsstand Stand()
    {
        var kalender = new Konditionierungskalender(Konditionierungsgroesse.Heizsoll, Kalenderangabe.AusWert(20), null, new[]
        {
            Kalenderregel.Feiertag(1, "Neujahr", "NEUJAHR", Kalenderangabe.AusWert(16)),
            Kalenderregel.Zeitraum(2, "ZEITRAUM", null, 100, 102, Kalenderangabe.Abgeschaltet),
            Kalenderregel.Feiertag(3, null, "HIMMELFAHRT", Kalenderangabe.AusWert(16)),
        });
        // The winter holidays belong to the building template, not to the heating calendar, and
        // run over the year end from day 358 to day 3.
        var gebaeude = Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage,
                new[] { Kalenderregel.Zeitraum(9, "FERIEN", "Winter", 358, 3, Kalenderangabe.Abgeschaltet) })
            .MitKalender(Konditionierungsgroesse.Heizsoll, kalender);
        var zone = new Konditionierungszone(7, "Büro", 100, true, null);
        return new Konditionierungsarbeitsstand(gebaeude, new[] { zone }, null, Gemeinjahrkalender.AusJahr(2025));
    }

    [Fact]
    public void Jahresraster_legt_Regeln_nach_Rang_ueber_Ferien_und_Wochentage_und_erbt_vom_Gebaeude()
    {
        // Zone 7 has no calendar of its own, so its grid comes from the building.
        var raster = Kalenderbedienung.Jahresraster(Stand(), new Konditionierungsort(Konditionierungsgroesse.Heizsoll, 7));

        Assert.Equal(365, raster.Count);
        // 1 Jan 2025 is a Wednesday; the holiday lies over the winter holidays that wrap the year.
        Assert.Equal((2, Rastertagart.Feiertag, 1, "Neujahr", true),
            (raster[0].Wochentag, raster[0].Art, raster[0].Rang, raster[0].Quelle, raster[0].Wirksam));
        // Holiday-period days carry no rank and name the period as their source.
        Assert.Equal((Rastertagart.Ferien, (int?)null, "Winter"), (raster[1].Art, raster[1].Rang, raster[1].Quelle));
        Assert.Equal(Rastertagart.Ferien, raster[357].Art);
        // Index 3 is 4 January 2025, a Saturday.
        Assert.Equal(Rastertagart.Wochenende, raster[3].Art);
        // A plain period keeps the weekday's kind; switched off, it does not take effect.
        Assert.Equal((Rastertagart.Grundwoche, 2, false), (raster[99].Art, raster[99].Rang, raster[99].Wirksam));
        // Index 101 is day 102, 12 April 2025, a Saturday, so the weekend kind stays under the
        // switched-off period.
        Assert.Equal((Rastertagart.Wochenende, false), (raster[101].Art, raster[101].Wirksam));
        // For cooling, which has no calendar here, index 99 is still a plain weekday.
        Assert.Equal(Rastertagart.Grundwoche, Kalenderbedienung.Jahresraster(Stand(),
            new Konditionierungsort(Konditionierungsgroesse.Kuehlsoll, 7))[99].Art);
    }

    [Fact]
    public void Tagtypbild_schlaegt_Brueckentag_vor_und_fehlende_Zone_oder_fremder_Kalender_werden_abgewiesen()
    {
        var bild = Tagtypbild.Bilden(Stand(), new Konditionierungsort(Konditionierungsgroesse.Heizsoll, 7));
        // Ascension Day 2025 is Thursday 29 May (day 149); the Friday after it is a bridge day.
        Assert.Equal(Tagtyp.Feiertag, bild.Tag(149).Art);
        // Day 150 lies between the Thursday holiday and the weekend; day 148, the Wednesday
        // before, does not.
        Assert.True(bild.Tag(150).Brueckentag);
        Assert.False(bild.Tag(148).Brueckentag);

        // Zone 99 is not part of the working state.
        Assert.Throws<System.ArgumentException>(() =>
            Kalenderbedienung.Jahresraster(Stand(), new Konditionierungsort(Konditionierungsgroesse.Heizsoll, 99)));
        // A heating calendar cannot be stored under the cooling size.
        Assert.Throws<System.ArgumentException>(() => Konditionierungsstand.Leer(Kalendereigentuemer.Zone, null)
            .MitKalender(Konditionierungsgroesse.Kuehlsoll,
                new Konditionierungskalender(Konditionierungsgroesse.Heizsoll, Kalenderangabe.AusWert(20))));
    }
}
