/*
 * Runs the cooling project with PV at noon and checks that the version comparison charges cost and
 * CO₂e only for the chiller electricity drawn from the grid. The project, schema, PV, tariff and
 * emission factors are set up first, then one simulation run fills Tab_ErgebnisKaeltemaschine,
 * whose grid share is the reference for the comparison rows.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Kältestrom im Ergebnisvergleich der Versionen: Kosten und CO₂e aus Lauf, Preis und Netzfaktor.</summary>
[Collection("Datenbank")]
public class KaeltestromVergleichTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    /// <summary>Mit PV um 12 Uhr (10 kWp) bezieht der Lauf nur einen Teil des Kältestroms aus dem Netz; nur er kostet.</summary>
    [Fact]
    public void Der_Ergebnisvergleich_zeigt_Kosten_und_CO2e_des_Kaeltestroms_aus_dem_Netz()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        SchemaMigration.Ausfuehren();
        // Only rows where (ID − 1) mod 24 is 12 get irradiance, so the PV produces for one hour
        // each day.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        // Netzstrom zu 0,30 €/kWh mit 420 g CO₂e/kWh; das Projekt weist CO₂e aus.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (1, 'Netzstrom', 'ELECTRICITY', 0.30)");
        // CO₂e is stored in mg/kWh, so 420000 means 420 g/kWh.
        Sql("INSERT INTO \"emissionsart\" (\"id\", \"kuerzel\", \"einheit\") VALUES (1, 'CO2', 'g/kWh'), (2, 'CO2e', 'mg/kWh')");
        Sql("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\") VALUES (1, 1, 400, 1), (2, 1, 420000, 1)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1)");
        Sql("UPDATE \"Tab_Projekt\" SET \"Emissionsmodus\" = 'co2e'");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double gesamt = StilleDb.Kommazahl(DataRepository.ExecuteScalar("SELECT SUM(\"Stromverbrauch_MWh\" + \"Hilfsstrom_MWh\") FROM \"Tab_ErgebnisKaeltemaschine\""));
        double mwh = StilleDb.Kommazahl(DataRepository.ExecuteScalar("SELECT SUM(\"Kaeltestrom_Netzbezug_MWh\") FROM \"Tab_ErgebnisKaeltemaschine\""));
        // A grid share above zero but below total plus auxiliary electricity shows that the PV
        // covered part of the cooling demand.
        Assert.True(mwh > 0 && mwh < gesamt - 1e-6);

        var zeilen = ProjektDatenquelle.Ergebnisvergleich(1, null).Gruppen.SelectMany(g => g.Zeilen).ToList();
        // Cost is MWh · 1000 · 0.30 €; for example, 2 MWh gives 600 €.
        Assert.Equal(mwh * 1000.0 * 0.30, zeilen.Single(z => z.Schluessel == "kaelte.kosten").Zellen[0].Wert!.Value, 6);
        var co2 = zeilen.Single(z => z.Schluessel == "kaelte.co2");
        // Tonnes: MWh · 1000 kWh · 420 g / 10⁶, which is MWh · 420 / 1000.
        Assert.Equal(mwh * 420.0 / 1000.0, co2.Zellen[0].Wert!.Value, 6);
        Assert.Equal("Kältestrom CO₂e", co2.Bezeichnung);
    }
}
