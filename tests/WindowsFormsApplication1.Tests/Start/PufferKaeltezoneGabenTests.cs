/*
 * Seeds a test database with a project, a cold storage tank, a cooling load profile and a chiller,
 * then opens the tank through the project source's buffer sizing inputs and checks the cooling
 * zone. The first test also renders the sizing view with bUnit to confirm the opened tank counts
 * as cooling. It then shows that raising the chiller rating only changes a newly opened flow, and
 * that accepting writes volume, usage and standby loss back to the tank row. The second test adds
 * a building with cooling transfer and catalogue tanks, then checks the spread text and the
 * neighbouring sizes.
 */
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Pufferspeicher;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kältezone der Pufferauslegung aus den Gaben der Projektquelle: ein Kältespeicher wird mit
/// dem Kältebedarf des Projekts (Kühllastgang) und den Kältemaschinen seiner Kältefolge bemessen;
/// eine andere Maschine gibt ein anderes Volumen, die Übernahme schreibt es in den Speicher.
/// </summary>
[Collection("Datenbank")]
public class PufferKaeltezoneGabenTests
{
    [Fact]
    public async Task Kaeltespeicher_wird_aus_Kuehllast_und_Kaeltemaschine_des_Projekts_bemessen_und_uebernommen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Bürohaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Verwendung\", \"Bereitschaftsverluste\") VALUES "
            + "(2, 5, 'Kältespeicher', 2000, 6, 12, 'Kaelte', 2.4)");
        // Kühllastgang: 50, 150, 150, 50 kW in den ersten vier Stunden.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (5, 40, 1, 'Kuehlung')");
        // In hours 2 and 3 the 150 kW load exceeds a 100 kW chiller by 50 kW each, which gives the
        // 100 kWh deficit expected below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (40, 1, 50), (40, 2, 150), (40, 3, 150), (40, 4, 50)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\") VALUES (30, 5, 'KM 100', 100)");
        // This energy plant row, typed with the chiller constant, ties chiller 30 to project 5;
        // the expected volumes assume the chiller is counted through this link.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Kaeltemaschine\") VALUES (20, 5, ?, 1, 30)",
            new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        // Loose mode lets components call JavaScript without prepared setups, and the help service
        // is registered before the view is rendered.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var ansicht = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, quelle.PufferAuslegungGaben(5));
        // The overview's open callback runs on the renderer's dispatcher through InvokeAsync,
        // after which the sizing page must report tank 2 as cooling.
        await ansicht.InvokeAsync(() => ansicht.FindComponent<PufferUebersicht>().Instance.Oeffnen.InvokeAsync(2));
        Assert.True(ansicht.FindComponent<PufferAuslegungSeite>().Instance.IstKaelte);

        // KK3: 100 kW decken die Spitze 150 kW zwei Stunden nicht, Defizit 100 kWh bei
        // 1,16 Wh/(l·K) · 6 K; 120 kW lassen 60 kWh.
        double Liter(double defizit) => Math.Ceiling(defizit / (1.16 * 6 / 1000));
        // A separate call to the sizing inputs gives the services object used for the numeric
        // checks, independent of the rendered view.
        var u = (PufferUebersichtDienste)quelle.PufferAuslegungGaben(5)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(2);
        var k = ablauf.Daten.Kaelte!;
        Assert.Equal((Liter(100), 150.0, "KK3"), (k.VolumenL, k.SpitzeKw, k.Saetze.Single().Bemessend));
        // Only flows opened after this update see 120 kW (deficit 2 · 30 = 60 kWh); the earlier
        // ablauf keeps its 100 kWh result, which is why the accepted volume further down is still
        // Liter(100).
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine\" SET \"Nennkaelteleistung_kW\" = 120 WHERE \"ID\" = 30");
        Assert.Equal(Liter(60), u.Oeffnen(2).Daten.Kaelte!.VolumenL);

        // Übernehmen schreibt das Volumen des geöffneten Ablaufs mit seinem Wärmeeintrag (Grenze der Effizienzklasse C, nicht mehr
        // die 2,4 kWh/d des alten Behälters); der Speicher bleibt Kältespeicher.
        Assert.True(ablauf.Dienste.Uebernehmen!(ablauf.Daten.Eingabe, new PufferUebernahmeDaten(false, "", true, false, null, false, false)).Erfolg);
        // Reads the row back to prove the accept call persisted its values and kept the usage as
        // cooling.
        var zeile = DataRepository.GetDataTable("SELECT \"Gesamtvolumen\", \"Verwendung\", \"Bereitschaftsverluste\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 2").Rows[0];
        Assert.Equal((Liter(100), "Kaelte"), (Convert.ToDouble(zeile[0]), Convert.ToString(zeile[1])));
        // The expression is in watts; · 24 / 1000 turns it into kWh per day for V = Liter(100),
        // replacing the 2.4 seeded above, compared to 9 decimals.
        Assert.Equal((16.66 + 8.33 * Math.Pow(Liter(100), 0.4)) * 24 / 1000, Convert.ToDouble(zeile[2]), 9);
    }

    /// <summary>
    /// Mit einem Gebäude mit Kühlübergabe 16/19 °C rechnet die Kältezone mit der Übergabespreizung 3 K des Projekts, und
    /// die Nachbarstufen des Volumens 14.368 l sind die Katalogbehälter 10.000, 20.000 und 30.000 l.
    /// </summary>
    [Fact]
    public void Die_Kaeltezone_nimmt_die_Spreizung_des_Projekts_und_die_Katalogbehaelter_als_Nachbarstufen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Bürohaus')");
        // Active cooling transfer 16/19 °C is the source of the 3 K transfer spread; the volume
        // assertion below still divides by the tank's 6 K (6/12), so the 3 K only shows in the
        // spread text.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Kuehluebergabe_Aktiv\", \"Kuehl_Auslegung_Vorlauf\", \"Kuehl_Auslegung_Ruecklauf\") "
            + "VALUES (1, 5, 'Büro', 1, 16, 19)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Verwendung\") VALUES "
            + "(2, 5, 'Kältespeicher', 2000, 6, 12, 'Kaelte')");
        // The drinking water tank of 15000 l sits between the expected sizes, but only the three
        // buffer-type entries are expected as neighbours.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES "
            + "('K 10000', 'Pufferspeicher', 10000), ('K 20000', 'Pufferspeicher', 20000), ('K 30000', 'Pufferspeicher', 30000), ('T 15000', 'Trinkwasserspeicher', 15000)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\", \"Kaelte_Art\") VALUES (5, 40, 1, 'Kuehlung')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (40, 1, 50), (40, 2, 150), (40, 3, 150), (40, 4, 50)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennkaelteleistung_kW\") VALUES (30, 5, 'KM 100', 100)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Kaeltemaschine\") VALUES (20, 5, ?, 1, 30)",
            new DbParam("?", KaeltemaschineAnlageCtrl.ANLAGENART));

        var k = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2).Daten.Kaelte!;
        Assert.Equal(Math.Ceiling(100 / (1.16 * 6 / 1000)), k.VolumenL);
        // N1 formatting uses the current culture, so the expected text is built the same way the
        // product would format it.
        Assert.Contains("Übergabe " + 3.0.ToString("N1") + " K", k.Spreizung);
        // Each neighbour entry starts with its volume before a colon; cutting at the first colon
        // compares only the "N0 l" part.
        Assert.Equal(new[] { 10000.0, 20000.0, 30000.0 }.Select(v => v.ToString("N0") + " l"), k.Nachbarstufen.Select(n => n[..n.IndexOf(':')]));
    }
}
