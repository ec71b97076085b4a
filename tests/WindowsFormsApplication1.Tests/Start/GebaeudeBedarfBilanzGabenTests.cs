/*
 * Builds a house in project 7 on a freshly migrated database through the catalogue save gabe. It
 * also fills a climate region with 8760 hourly rows at temperature 0 and reads the demand sheet
 * from the page's BedarfGaben. The first test checks the balance and envelope tables against the
 * sheet's own totals. The second caps the maximum heating power so the room stays cold, then
 * checks the comfort share for different tolerance bands.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Bedarfsblatt eines Gebäudes im Projekt auf neuer Datenbank: die Tabellen Bilanz und Hülle
/// tragen, was der Gebäudelauf rechnet (Posten mit Jahres- und Monatswerten, Flächen und U·A je Art).
/// </summary>
[Collection("Datenbank")]
public class GebaeudeBedarfBilanzGabenTests
{
    [Fact]
    public void Bedarfsblatt_fuellt_Bilanz_und_Huelle_aus_dem_Lauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Climate region 3 is referenced by both the project row and the hourly rows.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        // The recursive query yields n = 0 to 8759, which is 8760 rows, one per hour of a year,
        // all with temperature 0 for region 3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var katalog = (Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)];
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog("")![nameof(GebaeudeKatalogDialog.Speichern)];
        Assert.True(speichern(new GebaeudeKatalogDaten
        {
            Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, WohnflaecheGesamt = 100, Raumhoehe = 2.5, Fensterdurchlassgrad = 0.6,
            FensterflaecheSued = 20, UWertFenster = 1.3, FlaecheAussenwand = 100, UWertAussenwand = 0.5, Dachflaeche = 80, UWertDachflaeche = 0.25,
        }, true, "").Erfolg);
        // StammSatz looks up the project row of the saved building by its name.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;

        var blatt = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];

        // Die Heizwärme der Bilanz ist die des Blatts, die Verluste gleichen die Gewinne aus.
        var heiz = blatt.Bilanz.Single(p => p.Schluessel == GebaeudeBilanzschluessel.HEIZWAERME);
        Assert.Equal(Bilanzgruppe.Gewinne, heiz.Gruppe);
        // HeizwaermeMwh is converted to kWh and compared to whole kWh.
        Assert.Equal(blatt.HeizwaermeMwh * 1000, heiz.Kwh!.Value, 0);
        Assert.Equal(heiz.Kwh.Value, heiz.MonateKwh.Sum(), 3);
        // The per-m² value divides by the 100 m² living area of the house.
        Assert.Equal(heiz.Kwh.Value / 100, heiz.KwhM2!.Value, 6);
        double verluste = blatt.Bilanz.Where(p => p.Gruppe == Bilanzgruppe.Verluste).Sum(p => p.Kwh!.Value);
        // Heating energy is counted among the gains, so the losses must equal the gains to the
        // nearest kWh.
        Assert.Equal(blatt.Bilanz.Where(p => p.Gruppe == Bilanzgruppe.Gewinne).Sum(p => p.Kwh!.Value), verluste, 0);
        Assert.True(blatt.Bilanz.Single(p => p.Schluessel == GebaeudeBilanzschluessel.TRANSMISSION_WAND).Kwh > 0);

        // Die Hülle: Fläche und U·A je Art, die Fenster mit ihrer Fläche.
        var wand = blatt.HuelleWirksam.Single(h => h.Art == GebaeudeHuellart.WAND);
        // The wall's U·A is 100 m² · 0.5 = 50; the roof gives 80 · 0.25 = 20.
        Assert.Equal((100.0, 0.5, 50.0), (wand.FlaecheM2!.Value, wand.UMittel!.Value, wand.HtWk!.Value));
        Assert.Equal(20.0, blatt.HuelleWirksam.Single(h => h.Art == GebaeudeHuellart.DACH).HtWk!.Value, 9);
        Assert.Equal(20.0, blatt.HuelleWirksam.Single(h => h.Art == GebaeudeHuellart.FENSTER).FlaecheM2!.Value, 9);
    }

    [Fact]
    public void Bedarfsblatt_rechnet_den_Komfort_im_gewaehlten_Band()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var katalog = (Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)];
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog("")![nameof(GebaeudeKatalogDialog.Speichern)];
        Assert.True(speichern(new GebaeudeKatalogDaten
        {
            Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, WohnflaecheGesamt = 100, Raumhoehe = 2.5,
            FlaecheAussenwand = 100, UWertAussenwand = 0.5, Dachflaeche = 80, UWertDachflaeche = 0.25,
        }, true, "").Erfolg);
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;
        // Zu wenig Heizleistung: der Raum bleibt um einige Kelvin unter dem Sollwert.
        DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Gebaeude\" SET \"Heizleistung_Max\" = 2 WHERE \"ID\" = {zeile.IdZ}");

        var blatt = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];

        // Das Band 1 K / 1 K ist der Anteil der Eingabe; ein weites Band fasst die kalten Stunden.
        Assert.Equal(blatt.KomfortProzent, blatt.KomfortMitBand!(1, 1));
        Assert.True(blatt.KomfortMitBand(1, 1) < 10, blatt.KomfortMitBand(1, 1).ToString());
        // A 10 K band on both sides covers every hour, giving 100 %.
        Assert.Equal(100.0, blatt.KomfortMitBand(10, 10)!.Value, 6);
    }
}
