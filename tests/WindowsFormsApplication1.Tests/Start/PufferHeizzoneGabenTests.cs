using System;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Heizzone der Pufferauslegung aus den Gaben der Projektquelle: ein Heizungspuffer (Vorlage
/// WP_MONO) wird nach den Kriterien seiner Vorlage bemessen, jedes mit Volumen und Rechenweg.
/// </summary>
[Collection("Datenbank")]
public class PufferHeizzoneGabenTests
{
    [Fact]
    public void Heizungspuffer_wird_nach_den_Kriterien_der_Vorlage_bemessen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Schwelle_Ein\", \"Schwelle_Aus\", \"Nutzung_Heizung\") VALUES (2, 5, 'Heizpuffer', 500, 55, 45, 10, 90, 1)");
        var u = (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(2);
        Assert.Equal(new[] { "K1", "K2", "K3", "K4", "K9" },
            ablauf.Daten.Vorlagen.Single(v => v.Schluessel == "WP_MONO").Kriterien.Where(k => k.Value).Select(k => k.Key).OrderBy(k => k));

        var ein = ablauf.Daten.Eingabe;
        ein.AuslegungsheizlastKw = 20;
        ein.Sperrprofil = PufferSperrprofilWert.Eigen;
        ein.SperrbeginnH = 11;
        ein.SperrdauerH = 2;
        ein.MindestleistungKw = 8;
        ein.MindestlaufzeitMin = 10;
        ein.AnlagenvolumenL = 100;
        ein.StartzielJeTag = 3;
        ein.DeckungszielProzent = 95;
        var e = ablauf.Dienste.Rechnen!(ein);
        Assert.Equal(PufferErgebnisZustand.Gerechnet, e.Zustand);

        // Nutzbare Wärme je Liter: 1,16 Wh/(l·K) · (55 − 45) K · (0,9 − 0,1).
        double l = 1000 / (1.16 * 10 * 0.8);
        var zone = e.Zonen.Single(z => z.Zone == "Heizung");
        double Volumen(string k) => zone.Kriterien.Single(x => x.Kennung == k).VolumenL!.Value;
        Assert.Equal(8 * 10 / 60.0 * l - 100, Volumen("K1"), 6);
        Assert.Equal(8 * 24 / (4 * 3.0) * l, Volumen("K2"), 6);
        // Das Band der Parameterdatei ist nach unten offen: K3 verlangt nichts.
        Assert.False(zone.Kriterien.Single(x => x.Kennung == "K3").Gueltig);
        // Sperrzeit: 20 kW über 2 h = 40 kWh.
        Assert.Equal(40 * l, Volumen("K4"), 6);
        Assert.Equal(20 * 24 * 0.05 * l, Volumen("K9"), 6);
        Assert.Equal(("K4", Math.Ceiling(40 * l)), (zone.Bemessend, zone.VolumenL));
        Assert.Contains("20 kW · Sperrblock 2 h", zone.Kriterien.Single(x => x.Kennung == "K4").Rechenweg);
        Assert.All(zone.Kriterien.Where(k => k.Kennung is not ("K3" or "K12" or "K4e" or "K9e")), k => Assert.True(k.Gueltig && k.Herkunft.Length > 0, k.Kennung));

        // Ohne K4 bemisst das Deckungsziel; ohne Spreizung ergibt kein Kriterium ein Volumen.
        ein.Kriterien["K4"] = false;
        Assert.Equal("K9", ablauf.Dienste.Rechnen!(ein).Zonen.Single().Bemessend);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Ruecklauf\" = 55 WHERE \"ID\" = 2");
        var ohne = u.Oeffnen(2);
        var fehler = ohne.Dienste.Rechnen!(ein);
        Assert.Equal(PufferErgebnisZustand.Fehler, fehler.Zustand);
        Assert.All(fehler.Zonen.Single().Kriterien, k => Assert.False(k.Gueltig));
    }

    [Fact]
    public void Sperrfenster_der_Heizreihe_nimmt_die_groesste_Waerme_ab_seinem_Beginn()
    {
        var reihe = new double[48];
        reihe[3] = 5; reihe[4] = 5; reihe[11] = 10; reihe[12] = 30; reihe[35] = 7; reihe[36] = 40;
        // Ab jeder Stunde: das Fenster 35–36 (47 kWh); ab 11 Uhr: Tag 2 (7 + 40) vor Tag 1 (10 + 30).
        Assert.Equal((47.0, 35), HeizzoneRechner.Sperrfensterwaerme(reihe, 2, null));
        Assert.Equal((47.0, 35), HeizzoneRechner.Sperrfensterwaerme(reihe, 2, 11));
        Assert.Equal((10.0, 3), HeizzoneRechner.Sperrfensterwaerme(reihe, 2, 3));
        // Eineinhalb Stunden zählen die letzte Stunde zur Hälfte (10 + 15 gegen 7 + 20); ohne Reihe nichts.
        Assert.Equal((27.0, 35), HeizzoneRechner.Sperrfensterwaerme(reihe, 1.5, 11));
        Assert.Null(HeizzoneRechner.Sperrfensterwaerme(null, 2, null));
    }

    [Fact]
    public void Bedarf_zeigt_den_Lastgang_des_Projekts_und_bemisst_mit_seiner_Spitze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Schwelle_Ein\", \"Schwelle_Aus\", \"Nutzung_Heizung\") VALUES (2, 5, 'Heizpuffer', 500, 55, 45, 10, 90, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (5, 9, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (9, 1, 40), (9, 2, 5), (9, 3, 5)");
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2);

        // Der Schritt Bedarf zeigt die Heizreihe mit Spitze und Jahresarbeit; die Spitze ist die Heizlast.
        var reihe = Assert.Single(ablauf.Daten.Reihen);
        Assert.Equal((40.0, 50.0), (reihe.SpitzeKw, reihe.JahrKwh));
        Assert.Equal(40, ablauf.Daten.Eingabe.AuslegungsheizlastKw);
        Assert.Equal("REIHE", ablauf.Daten.HerkunftVon("AuslegungsheizlastKw")!.Quelle);

        // Mit dem Sperrprofil 2 × 2 h bemisst K4: 40 kW · 2 h = 80 kWh über 1,16 Wh/(l·K) · 10 K · 0,8.
        ablauf.Daten.Eingabe.Sperrprofil = PufferSperrprofilWert.ZweiMalZwei;
        var e = ablauf.Dienste.Rechnen!(ablauf.Daten.Eingabe);
        Assert.Equal(("K4", Math.Ceiling(80_000 / (1.16 * 10 * 0.8))), (e.Bemessend, e.EmpfehlungL));
    }
}
