using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vorgaben von Gebäude und Zonen, die der Zonenlauf (VDI 6007) nimmt (Issue 144).</summary>
[Collection("Datenbank")]
public class ZonenlaufVorgabenTests
{
    private static int Gebaeude(string spalten = "", string werte = "") => Convert.ToInt32(DataRepository.ExecuteScalar(
        "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Raumsolltemperatur_Tag\"" + spalten + ") VALUES (7, 'Haus', 20" + werte + ") RETURNING \"ID\""));

    private static int Zone(int idG, string name, string spalten = "", string werte = "") => Convert.ToInt32(DataRepository.ExecuteScalar(
        "INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"IstBeheizt\"" + spalten + ") VALUES (?, ?, 100, 2.5, 1" + werte + ") RETURNING \"ID\"",
        new DbParam("@g", idG), new DbParam("@n", name)));

    private static void Klima(string temperatur) => DataRepository.ExecuteNonQuery(
        "INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
        + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, " + temperatur + " FROM h");

    private static GebaeudeBedarfErgebnis Lauf()
    {
        var ctrl = new ProjektGebaeudeCtrl();
        ctrl.ReadAll(7);
        return GebaeudeBedarfCtrl.Rechnen(7, 3, ctrl.items[0], null);
    }

    [Fact]
    public void Kuehlen_folgt_dem_Kalender_und_ohne_ihn_dem_Nachtsollwert()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        int idG = Gebaeude();
        Zone(idG, "Buero", ", \"Kuehlung_Aktiv\", \"Kuehl_Sollwert\", \"Kuehl_Sollwert_Nacht\"", ", 1, 24, 28");
        Klima("26");
        // Ohne Kalender: nachts (22 bis 6 Uhr) 28 °C über der Außenluft, also gekühlt nur die 16 Tagstunden.
        Assert.Equal(365 * 16, Lauf().Lauf.KuehlbedarfKwh!.Count(x => x > 1e-9));

        // Der Kalender „Kühlen“ des Gebäudes: Montag bis Freitag 8 bis 18 Uhr 24 °C, sonst keiner.
        string woche = string.Join(";", Enumerable.Range(0, 168).Select(h => h / 24 < 5 && h % 24 >= 8 && h % 24 < 18 ? "24" : ""));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID_Gebaeude\", \"ID_Zone\", \"Groesse\", \"Woche\") VALUES (?, NULL, 'KUEHLSOLL', ?)",
            new DbParam("@g", idG), new DbParam("@w", woche));
        GebaeudeModellErgebnis lauf = Lauf().Lauf;
        // Das Jahr beginnt am Montag: 261 Werktage mit je 10 Stunden.
        Assert.Equal(261 * 10, lauf.KuehlbedarfKwh!.Count(x => x > 1e-9));
        Assert.True(double.IsNaN(lauf.Kuehlsollwertreihe![5 * 24 + 12]));
    }
}
