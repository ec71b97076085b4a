using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Aufheizvorgabe, die die Simulationsansicht schreibt, wirkt im Lauf: der Gebäudelauf hebt den
/// Heizsollwert vor dem Sprung 15 → 20 °C um 6 Uhr in n′ Stufen an, und die Spitze der Heizlast sinkt.
/// </summary>
[Collection("Datenbank")]
public class AufheizrampeLaufGabenTests
{
    [Fact]
    public void Der_Lauf_rechnet_die_Rampe_der_gespeicherten_Aufheizvorgabe()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        // C = 0,34 · 3000 = 1020 Wh/K, H = 0,5 · 100 = 50 W/K; 15 → 20 °C um 6 Uhr.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\") VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 15, 22, 6)");
        var ohne = SimulationControl.Laufen(7, null, CancellationToken.None);
        Assert.Equal(15.0, ohne.Gebaeudelaeufe.Single().HeizsollwertC[24 + 22], 9);

        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(7)!.ToDictionary(g => g.Key, g => g.Value!))!;
        Assert.True(dienste.Parameter!.AufheizvorgabeSchreiben!(new Aufheizvorgabe(true, null, null, 0.5, Aufheizvorgabe.ART_FEST, 1, null)));
        // P_stat = 50 · 20 = 1000 W, P_auf = 1500 W: n = ⌈1020 · 5 / 500⌉ = 11, mit 1 h Aufschlag n′ = 12:
        // die Stunden 18 … 5 steigen auf 15 + 5·k/12; 18 … 21 Uhr behalten ihre 20 °C.
        var mit = SimulationControl.Laufen(7, null, CancellationToken.None);
        double[] soll = mit.Gebaeudelaeufe.Single().HeizsollwertC;
        Assert.Equal(20.0, soll[24 + 21], 9);
        Assert.Equal(15 + 5 * 5 / 12.0, soll[24 + 22], 9);
        Assert.Equal(15 + 5 * 11 / 12.0, soll[24 + 28], 9);
        Assert.Equal((20.0, 20.0), (soll[24 + 29], soll[24 + 30]));
        Assert.True(mit.Bedarf[0].Max() < ohne.Bedarf[0].Max());
    }
}
