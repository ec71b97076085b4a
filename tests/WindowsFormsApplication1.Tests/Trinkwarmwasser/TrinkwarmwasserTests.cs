/*
 * Tests the hot-water data helpers. These are the DIN 4708 demand figure N and its derivation, the
 * weekly time structure, and which holiday source applies to a zone. They also cover the deep copy
 * of the consumption-profile input, handing the design over to the building, rule volumes and the
 * cold-water range check. Each test builds plain data objects and asserts computed properties; no
 * database is involved.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Trinkwarmwasser: Bedarfskennzahl nach DIN 4708 und ihre Herleitung, Zeitstruktur, Ferienwirkung
/// und Kopie der Zapfprofil-Eingabe, Volumen der Zapfregeln, Kaltwasserbereich.
/// </summary>
public class TrinkwarmwasserTests
{
    [Fact]
    public void Din4708_Einheitswohnungen_ergeben_N_gleich_der_Wohnungszahl_und_eine_Herleitung()
    {
        // With 3.5 persons and 5820 the row equals the divisor of the N formula, so each flat
        // counts 1 and N = 12. Pb 1.2 reappears in the derivation.
        var erg = Din4708Ergebnis.Aus(new[] { new Din4708Wohnungszeile(12, 3.5, 5820) }, 1.2);

        Assert.True(erg.Gueltig);
        Assert.True(erg.Einheitswohnung);
        Assert.Equal(12, erg.KennzahlN!.Value, 9);
        Assert.Equal(12, erg.EinheitWohneinheiten);

        var h = Din4708Herleitung.Aus(erg);
        Assert.NotNull(h);
        Assert.Equal((12d, 3.5, 12d, 1.2, true), (h!.KennzahlN, h.Personen, h.Wohneinheiten, h.Pb, h.MitWohnungstabelle));
    }

    [Fact]
    public void Din4708_gewichtet_Personen_und_Zapfbedarf_und_laesst_leere_Zeilen_aus()
    {
        // The third row has 0 flats and drops out; the flat count is 10 + 4 = 14. Differing rows
        // are not unit flats, so there is no derivation.
        var erg = Din4708Ergebnis.Aus(new[]
        {
            new Din4708Wohnungszeile(10, 2, 5820),
            new Din4708Wohnungszeile(4, 3.5, 11640),
            new Din4708Wohnungszeile(0, 3.5, 5820),
        }, null);

        // (10·2·5820 + 4·3,5·11640) / (3,5·5820) = 20/3,5 + 8
        Assert.Equal(20 / 3.5 + 8, erg.KennzahlN!.Value, 9);
        Assert.False(erg.Einheitswohnung);
        Assert.Equal(14, erg.EinheitWohneinheiten);
        Assert.Null(Din4708Herleitung.Aus(erg));
    }

    [Fact]
    public void Din4708_ohne_verwertbare_Zeile_ist_ungueltig_ohne_Herleitung()
    {
        // With 0 persons no row is usable, so N stays null and the result is invalid.
        var erg = Din4708Ergebnis.Aus(new[] { new Din4708Wohnungszeile(3, 0, 5820) }, 1.0);

        Assert.False(erg.Gueltig);
        Assert.Null(erg.KennzahlN);
        Assert.Null(Din4708Herleitung.Aus(erg));
    }

    [Fact]
    public void Zeitstruktur_folgt_Satz_und_Wochenanteilen()
    {
        var a = new ZapfprofilZonenangabenDaten();
        // Without weekly shares the structure follows the profile.
        Assert.Equal(ZapfprofilZeitstruktur.NachProfil, a.Zeitstruktur(7));

        a.GleichmaessigSetzen(7);
        Assert.Equal(ZapfprofilZeitstruktur.Gleichmaessig, a.Zeitstruktur(7));
        // Ein anderer Satz als der gleichverteilte gilt als angepasst.
        Assert.Equal(ZapfprofilZeitstruktur.Angepasst, a.Zeitstruktur(8));

        // A week with all entries null still counts as uniform; one filled share makes it
        // adjusted.
        a.Woche = new double?[7];
        Assert.Equal(ZapfprofilZeitstruktur.Gleichmaessig, a.Zeitstruktur(7));
        a.Woche[2] = 0.2;
        Assert.Equal(ZapfprofilZeitstruktur.Angepasst, a.Zeitstruktur(7));

        // Resetting to the profile also clears Woche back to null.
        a.NachProfilSetzen();
        Assert.Equal(ZapfprofilZeitstruktur.NachProfil, a.Zeitstruktur(7));
        Assert.Null(a.Woche);
    }

    [Fact]
    public void Ferienwirkung_eigene_vor_Gebaeude_vor_keinen()
    {
        var daten = new ZapfprofilDaten
        {
            Gebaeude = { new ZapfprofilKatalogeintragDaten { Id = 4, Name = "Haus A" } },
            Gebaeudekalender = { new ZapfprofilGebaeudekalenderDaten { Id = 4, Ferien = 3 } },
        };
        var a = new ZapfprofilZonenangabenDaten { IdGebaeude = 4 };

        // The zone takes the holiday count and name from building 4's calendar.
        Assert.Equal(new ZapfprofilFerienwirkung(ZapfprofilFerienquelle.Gebaeude, 3, "Haus A"), daten.Ferienwirkung(a));

        // Eine halb ausgefüllte Zeile wirkt nicht; eine belegte macht die Ferien zu eigenen.
        a.Ferien = new List<ZapfprofilFerienDaten> { new() { Von = 10 }, new() { Von = 20, Bis = 30 } };
        // Only the complete row (20–30) counts, so the source becomes Eigene with 1 entry and no
        // building name.
        Assert.Equal(new ZapfprofilFerienwirkung(ZapfprofilFerienquelle.Eigene, 1, ""), daten.Ferienwirkung(a));

        // Building 9 has no calendar, so no holidays apply.
        var ohne = new ZapfprofilZonenangabenDaten { IdGebaeude = 9 };
        Assert.Equal(ZapfprofilFerienquelle.Keine, daten.Ferienwirkung(ohne).Quelle);
    }

    [Fact]
    public void Kopie_der_Eingabe_teilt_keine_Zonenangaben()
    {
        var e = new ZapfprofilEingabeDaten();
        e.Zonen.Add(new ZapfprofilZoneDaten { Name = "Z1", Angaben = new ZapfprofilZonenangabenDaten { Woche = new double?[7] } });
        e.Zonen[0].Angaben!.Wohnungen.Add(new ZapfprofilWohnungDaten { Anzahl = 2 });
        e.Gebaeude = new ZapfprofilGebaeudeDaten { LadeManuellKw = 5 };

        // Each change below touches a different level: the name, the Woche array, a flat entry and
        // the building data. The original keeping its values proves that each level is copied.
        var k = e.Kopie();
        k.Zonen[0].Name = "neu";
        k.Zonen[0].Angaben!.Woche![0] = 1;
        k.Zonen[0].Angaben!.Wohnungen[0].Anzahl = 9;
        k.Gebaeude!.LadeManuellKw = 7;

        Assert.Equal("Z1", e.Zonen[0].Name);
        Assert.Null(e.Zonen[0].Angaben!.Woche![0]);
        Assert.Equal(2, e.Zonen[0].Angaben!.Wohnungen[0].Anzahl);
        Assert.Equal(5, e.Gebaeude.LadeManuellKw);
    }

    [Fact]
    public void Auslegung_uebergibt_Ladeleistung_und_Ladefenster_an_das_Gebaeude()
    {
        var g = new ZapfprofilGebaeudeDaten { ZirkManuellKw = 3 };
        // Only the four loading fields are taken over; ZirkManuellKw stays at 3.
        g.AusAuslegung(new ZapfprofilAuslegungEingabeDaten { LadeAuto = false, LadeManuellKw = 18, LadefensterH = 4, LadefensterBeginnH = 22 });

        Assert.Equal((false, 18d, 4d, 22d), (g.LadeAuto, g.LadeManuellKw!.Value, g.LadefensterH!.Value, g.LadefensterBeginnH!.Value));
        Assert.Equal(3, g.ZirkManuellKw);
    }

    [Fact]
    public void Zapfregel_Volumen_je_Vorgang_ist_Volumenstrom_mal_Dauer()
    {
        // 7.5 l/min · 6 min = 45 l.
        Assert.Equal(45, new ZapfregelBlattZeileDaten { VolumenstromLJeMin = 7.5, DauerMin = 6 }.VolumenJeVorgangL, 9);
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(0.0, true)]
    [InlineData(30.0, true)]
    [InlineData(30.1, false)]
    [InlineData(-0.5, false)]
    [InlineData(double.NaN, false)]
    public void Kaltwasser_gilt_leer_oder_von_0_bis_30_Grad(double? wert, bool ok)
    {
        // Pruefung returns messages, and an empty result means valid. Null and both ends, 0 and
        // 30, pass; values outside that range and NaN fail.
        Assert.Equal(ok, BrauchwasserKaltwasserCtrl.Pruefung(wert).Length == 0);
    }
}
