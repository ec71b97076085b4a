using EPOS.UI.Seiten.Pufferspeicher;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Kälte-Ladefenster der Pufferauslegung aus den Gaben der Projektquelle: es rechnet die
/// Kältezone des geöffneten Kältespeichers mit den Stunden, in denen das Band laden darf, neu.
/// </summary>
[Collection("Datenbank")]
public class PufferKaelteLadefensterGabenTests
{
    [Fact]
    public void Ladefenster_rechnet_die_Kaeltezone_neu_und_ohne_Kaeltespeicher_bleibt_der_Stand()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Bürohaus')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Verwendung\") VALUES "
            + "(2, 5, 'Kältespeicher', 2000, 6, 12, 'Kaelte'), (3, 5, 'Heizpuffer', 800, 60, 40, 'Heizung')");
        // Kühllast 50 kW den ganzen Tag, 150 kW um 14 und 15 Uhr; Kältemaschine 100 kW.
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (5, 40, 1, 'Kuehlung')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 24) INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 40, i, CASE WHEN i IN (15, 16) THEN 150 ELSE 50 END FROM n");
        Sql("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\") VALUES (30, 5, 'KM 100', 100)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Kaeltemaschine\") VALUES (20, 5, ?, 1, 30)",
            new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
        var u = (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(2);
        double? ohne = ablauf.Daten.Kaelte!.VolumenL;

        // Laden nur von 22 bis 6 Uhr: die Kältezone rechnet neu, die Startdaten tragen ihr Volumen.
        var neu = ablauf.Dienste.KaelteLadefenster!(22, 6);
        Assert.NotNull(neu);
        Assert.Equal((neu!.Kaelte!.VolumenL, 22, 6), (neu.KaelteVolumenL, neu.Kaelte.LadefensterVonH, neu.Kaelte.LadefensterBisH));
        // KK3 bei 1,16 Wh/(l·K) · 6 K: ohne Fenster fehlen 2 · 50 kWh an der Spitze; mit Fenster verschiebt
        // die Maschine ihre Last in die Nacht, der Speicher trägt 6 bis 22 Uhr (14 · 50 + 2 · 150 kWh).
        double Liter(double defizit) => Math.Ceiling(defizit / (1.16 * 6 / 1000));
        Assert.Equal((Liter(100), Liter(1000)), (ohne, neu.Kaelte.VolumenL));
        // Beide Stunden leer nehmen das Fenster zurück; eine Stunde allein oder ein Heizpuffer lassen den Stand.
        Assert.Equal(ohne, ablauf.Dienste.KaelteLadefenster!(null, null)!.Kaelte!.VolumenL);
        Assert.Null(ablauf.Dienste.KaelteLadefenster!(22, null));
        Assert.Null(u.Oeffnen(3).Dienste.KaelteLadefenster!(22, 6));
        Assert.Equal(new[] { 0, 1, 22, 23 }, Enumerable.Range(0, 24).Where(h => ProjektDatenquelle.Ladefenster(22, 2)![h]));
    }

    [Fact]
    public void Mit_Ladefenster_bemisst_KK3_den_Tag_und_nennt_Tage_die_das_Fenster_nicht_wieder_fuellt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Bürohaus')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Verwendung\") VALUES (2, 5, 'Kältespeicher', 1000, 6, 12, 'Kaelte')");
        // Drei Tage Kühllast 30 kW rund um die Uhr neben einer Kältemaschine 40 kW.
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (5, 40, 1, 'Kuehlung')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 72) INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 40, i, 30 FROM n");
        Sql("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\") VALUES (30, 5, 'KM 40', 40)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Kaeltemaschine\") VALUES (20, 5, ?, 1, 30)",
            new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2);

        // 22 bis 6 Uhr: der Speicher trägt 6 bis 22 Uhr 16 · 30 = 480 kWh; die Nacht lädt nur 8 · (40 − 30) = 80 kWh
        // nach. Der Rest wächst nicht über die Tage zum Jahresspeicher (1.280 kWh am dritten Tag), die Tage stehen im Hinweis.
        var kaelte = ablauf.Dienste.KaelteLadefenster!(22, 6)!.Kaelte!;
        Assert.Equal(Math.Ceiling(480 / (1.16 * 6 / 1000)), kaelte.VolumenL);
        Assert.Contains(kaelte.Saetze.Single().Hinweise, h => h.Contains("An 3 Tagen"));
    }
}
