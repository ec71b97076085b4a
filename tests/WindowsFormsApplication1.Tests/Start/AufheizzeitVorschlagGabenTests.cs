using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Vorschlag zum Feld der manuellen Aufheizzeit im Gebäudeeditor des Projekts: die bemessene Rampe des
/// Gebäudes, nicht die manuelle Angabe, die der Lauf an ihrer Stelle nimmt.
/// </summary>
[Collection("Datenbank")]
public class AufheizzeitVorschlagGabenTests
{
    [Fact]
    public void Vorschlag_ist_die_bemessene_Rampe_ohne_die_manuelle_Angabe()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Haus', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Aufheizung\", \"Aufheiz_Bemessung\", \"Aufheiz_Abzug_K\", "
            + "\"Aufheiz_Reserve\") VALUES (7, 1, 'STUNDE_ABZUG', 3, 0.5)");
        // Wie AufheizHerleitungGabenTests: C = 1020 Wh/K, H = 50 W/K, 15 → 20 °C; n = ⌈1020 · 5 / 575⌉ = 9. Manuell stehen 4 h.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Nutzflaeche\", \"Raumhoehe\", "
            + "\"Flaeche_Außenwand\", \"k_Wert_Außenwand\", \"Luftwechsel_Infiltration\", \"Luftwechsel_Nutzer\", \"Raumsolltemperatur_Tag\", "
            + "\"Raumsolltemperatur_Nachtabsenkung\", \"Nachtabsenkung_Beginn\", \"Nachtabsenkung_Ende\", \"Aufheizzeit_Manuell_H\") "
            + "VALUES (8, 7, 'Halle', 1000, 3, 100, 0.5, 0, 0, 20, 15, 22, 6, 4)");

        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(7)!.ToDictionary(g => g.Key, g => g.Value!))!;
        var editor = ((SimulationKonfigDienste)dienste.Konfiguration!["Dienste"]).GebaeudeDialogGaben!(8)!;
        var v = (AufheizzeitManuellDaten)editor[nameof(GebaeudeKatalogDialog.Aufheizzeit)];
        Assert.Equal((true, (int?)9, false), (v.SchalterAn, v.BemessenH, v.Unerreichbar));
        // Der Lauf nimmt weiter die manuelle Angabe.
        Assert.Equal(4, ProjektDatenquelle.AufheizBemessen(7).Single().N);
    }
}
