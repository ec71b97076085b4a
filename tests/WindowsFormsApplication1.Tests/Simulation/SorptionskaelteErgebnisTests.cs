/*
 * Tests check that a stored result of an externally driven sorption chiller shows up in three
 * places: the cold-plant tab, final energy and energy flow, and the energy-flow image of the
 * overview. They also check that the mask offers only non-electric drive carriers of the project.
 * Each test builds the plant with SorptionskaelteLaufTests.Anlegen and writes the result rows
 * directly through ErgebnisEinfuegen, without running the simulation.
 */
using System;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Ergebnis der extern angetriebenen Sorptionskältemaschine im Reiter der Kälteanlage, in
/// Endenergie und Energiefluss und im Energiefluss der Simulationsübersicht, und die Auswahl ihres
/// Antriebsträgers in der Maske.
/// </summary>
[Collection("Datenbank")]
public class SorptionskaelteErgebnisTests
{
    /// <summary>
    /// Ein Ergebnis der Anlage, wie es der Lauf schreibt: 43,8 MWh Kälte aus 60 MWh Fernwärme
    /// (Antriebsträger 905) und 5 MWh Netzbezug.
    /// </summary>
    private static void ErgebnisEinfuegen(KaeltemaschineAnlageDaten d)
    {
        // Result 1 of project 1; the next two inserts attach to it through ID_Ergebnis.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (1, 1, '2026-07-01T12:00:00')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Kaeltebedarf_Gesamt\", \"Kaelterestbedarf\", \"Stromrestbedarf\") VALUES (1, 43.8, 0, 5)");
        // ID_Anlage and ID_Kaeltemaschine come from the saved plant, so the row belongs to it.
        // GeraetId must therefore be set, which it is after saving through the mask.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisKaeltemaschine\" (\"ID_Ergebnis\", \"ID_Anlage\", \"ID_Kaeltemaschine\", \"Bezeichner\", \"Anzahl\", \"Kaelte_MWh\", "
            + "\"Kaelteproduktion_MWh\", \"Sorption_Kaelte_MWh\", \"Sorption_Antrieb_MWh\", \"Sorption_Antrieb_Plan_MWh\", \"Sorption_Antrieb_ID_Carrier\") VALUES (1, ?, ?, 'Absorber', 2, 43.8, 43.8, 43.8, 60, 60, 905)",
            new DbParam("@a", d.AnlagenId), new DbParam("@k", d.GeraetId!.Value));
    }

    [Fact]
    public void Der_Reiter_der_Kaelteanlage_zeigt_die_Sorptionsmaschine_mit_Weg_Antrieb_und_Traeger()
    {
        using var db = new TestDatenbank();
        ErgebnisEinfuegen(SorptionskaelteLaufTests.Anlegen().Anlage);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        Assert.True(k.Erzeuger.Single().Sorption);
        var s = k.Sorption.Single();
        // The plant is not coupled because Anlegen saves SorptionWeg 0.
        Assert.False(s.Gekoppelt);
        Assert.Equal(60.0, s.AntriebMwh, 9);
        // The single drive source is named after carrier 905 and carries the 60 MWh of drive heat.
        Assert.Equal(new[] { ("Fernwärme", 60.0) }, s.Quellen.Select(q => (q.Bezeichner, q.Mwh)));
    }

    [Fact]
    public void Endenergie_und_Energiefluss_fuehren_die_Fernwaerme_des_Antriebs()
    {
        using var db = new TestDatenbank();
        ErgebnisEinfuegen(SorptionskaelteLaufTests.Anlegen().Anlage);

        // Endenergie: 5 MWh Netzbezug und 60 MWh Fernwärme des Antriebs.
        var zeilen = ProjektDatenquelle.Ergebnisvergleich(1, null).Gruppen.SelectMany(g => g.Zeilen).ToList();
        Assert.Equal(65.0, zeilen.Single(z => z.Schluessel == "energie.endenergie").Zellen[0].Wert!.Value, 9);
        Assert.Contains(ProjektDatenquelle.FlussLaden(1).Fluesse, f => f.Von == "Fernwärme");
    }

    [Fact]
    public void Die_Simulationsuebersicht_zeichnet_den_Energiefluss_des_Ergebnisses()
    {
        using var db = new TestDatenbank();
        ErgebnisEinfuegen(SorptionskaelteLaufTests.Anlegen().Anlage);

        // Ergebnisbilder returns a function that renders the requested image; the energy-flow
        // request must yield an image.
        Assert.NotNull(ProjektDatenquelle.Ergebnisbilder(1)(new Bildauftrag("ENERGIEFLUSS", false)));
    }

    [Fact]
    public void Die_Antriebstraeger_der_Maske_sind_die_des_Projekts_ohne_Strom()
    {
        using var db = new TestDatenbank();
        var (_, gaben) = SorptionskaelteLaufTests.Anlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (906, 'Strom')");
        // Carrier 906 'Strom' is added to the project next to 905.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 906)");

        var traeger = ((Func<SorptionAnlageGaben>)gaben[nameof(KaeltemaschineAnlageDialog.Sorption)]!)().Traeger;
        // Only 905 remains, so the electricity carrier is left out of the choice.
        Assert.Equal(new[] { (905, "Fernwärme") }, traeger);
    }
}
