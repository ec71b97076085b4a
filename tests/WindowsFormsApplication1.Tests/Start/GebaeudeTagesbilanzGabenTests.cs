using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Bedarfsblatt eines Gebäudes mit dem Rechenweg Tagesbilanz auf neuer Datenbank: es rechnet nach der
/// Tagesbilanz mit den Kurven seines Gebäudetyps, und der Vergleich zeigt den Lauf nach VDI 6007.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeTagesbilanzGabenTests
{
    [Fact]
    public void Rechenweg_Tagesbilanz_rechnet_nach_der_Tagesbilanz_und_vergleicht_mit_VDI_6007()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        // Acht Kurven, alle Stunden 1, nur die Stunde 8 des Montags doppelt: der Montag hat die Summe 25.
        var werte = Enumerable.Repeat("1", 8 * 24).ToArray();
        werte[7] = "2";
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeudetyp_STAMM\" (\"Bezeichner\", \"Kurven\", \"Werte\") VALUES ('Wohnen', 8, ?)",
            new DbParam("@w", string.Join(";", werte)));
        // Eine fremde Kopie vorweg: die Nummer der neuen Kopie trifft keinen Bedarfslauf anderer Tests dieser Sitzung.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (700, 8, 'fremd')");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var katalog = (Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)];
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog("")![nameof(GebaeudeKatalogDialog.Speichern)];
        Assert.True(speichern(new GebaeudeKatalogDaten
        {
            Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, Rechenweg = "TAGESBILANZ", Typ = "Wohnen",
            WohnflaecheGesamt = 100, Raumhoehe = 2.5, Luftwechselrate = 0.5, SollTag = 20,
            FlaecheAussenwand = 100, UWertAussenwand = 0.5, Dachflaeche = 80, UWertDachflaeche = 0.25,
        }, true, "").Erfolg);
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;

        var blatt = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];

        // Bei 0 °C ohne Sonne, Gewinne und Speicher hält der Raum 20 °C: H = 0,83·0,5·100 + 0,95·0,25·80
        // + 100·2,5·1,2·0,5/3,6 = 102,1667 W/K, am Tag 24 · 20 K · H = 49,04 kWh, im Jahr 365 Tage.
        double tagKwh = 24 * 20 * (0.83 * 0.5 * 100 + 0.95 * 0.25 * 80 + 100 * 2.5 * 1.2 * 0.5 / 3.6) / 1000;
        Assert.False(blatt.IstVdi6007);
        Assert.Equal(365 * tagKwh / 1000, blatt.HeizwaermeMwh, 6);
        // Die Spitze ist die doppelte Stunde des Montags: 2/25 der Tageslast, am ersten Montag des Kalenderrasters
        // (ohne Bezugsjahr 2025, der 6. Januar): Stunde 5 · 24 + 8.
        Assert.Equal(tagKwh * 2 / 25, blatt.MaxLastKw, 6);
        Assert.Equal(128, blatt.MaxLastStundeH);
        // Der Vergleich ist der Zweiknotenlauf nach VDI 6007 desselben Gebäudes.
        Assert.NotNull(blatt.Vergleich);
        Assert.True(blatt.Vergleich!.IstVdi6007);
        Assert.True(blatt.Vergleich.HeizwaermeMwh > 0);
        Assert.NotEqual(blatt.HeizwaermeMwh, blatt.Vergleich.HeizwaermeMwh, 3);
    }

    [Fact]
    public void Tagesbilanz_speichert_nach_der_Bauart_des_Editors_heizt_in_jedem_Frostmonat_und_schwer_glaettet_die_Last()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // Bis Ende Oktober 0 °C und jeder zweite Tag 300 W/m² auf Süd; November und Dezember trüb bei 10 °C.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\", \"Sol_Sued\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) "
            + "SELECT 3, CASE WHEN n < 7296 THEN 0 ELSE 10 END, CASE WHEN n < 7296 AND (n / 24) % 2 = 0 THEN 300 ELSE 0 END FROM h");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (700, 8, 'fremd')");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")![nameof(GebaeudeKatalogDialog.Speichern)];
        var daten = new GebaeudeKatalogDaten
        {
            Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, Rechenweg = "TAGESBILANZ", Bauart = Gebaeudebauweise.SEHR_SCHWER,
            WohnflaecheGesamt = 100, Raumhoehe = 2.5, Luftwechselrate = 0.5, SollTag = 20, FensterflaecheSued = 10, Fensterdurchlassgrad = 0.6,
            FlaecheAussenwand = 100, UWertAussenwand = 0.5, Dachflaeche = 80, UWertDachflaeche = 0.25,
        };
        GebaeudeBedarfDaten Blatt(bool neu, string ursprung)
        {
            Assert.True(speichern(daten, neu, ursprung).Erfolg);
            var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;
            return (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];
        }

        var schwer = Blatt(true, "");
        // Jeder Monat bis Oktober hat Frost-Tage ohne Sonne: es wird geheizt.
        Assert.All(schwer.MonatswerteMwh.Take(10), m => Assert.True(m > 0));
        // Der Dezember ist eingeschwungen (der Speicher hat sich im November entladen): 31 · 24 h · 10 K · H mit
        // H = 0,83·0,5·100 + 0,95·0,25·80 + 100·2,5·1,2·0,5/3,6 = 102,1667 W/K, also 0,7601 MWh.
        Assert.Equal(31 * 24 * 10 * (0.83 * 0.5 * 100 + 0.95 * 0.25 * 80 + 100 * 2.5 * 1.2 * 0.5 / 3.6) / 1e6, schwer.MonatswerteMwh[11], 4);

        // Leicht trägt die Sonne des Vortags kaum in den trüben Tag: seine Spitze liegt höher.
        daten.Bauart = Gebaeudebauweise.LEICHT;
        var leicht = Blatt(false, "Haus");
        Assert.True(schwer.MaxLastKw < leicht.MaxLastKw, $"schwer {schwer.MaxLastKw} kW, leicht {leicht.MaxLastKw} kW");
        Assert.True(schwer.SpitzeTagesmittelKw < leicht.SpitzeTagesmittelKw);
    }
}
