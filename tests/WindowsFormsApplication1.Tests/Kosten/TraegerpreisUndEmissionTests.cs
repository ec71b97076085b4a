/*
 * Checks how carrier prices and emission factors are chosen for a project. Project price records
 * come before catalogue prices, and the project's own carriers come before catalogue carriers. A
 * missing active emission value falls back to a preset. It ends with a CO2 saving summed from
 * electricity and heat.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Trägerpreise je Szenario, der Wasserträger und die maßgeblichen Emissionsfaktoren eines Projekts.</summary>
[Collection("Datenbank")]
public class TraegerpreisUndEmissionTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    [Fact]
    public void Preissatz_nimmt_je_Preis_den_juengsten_Projektstand_vor_dem_Katalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_base\", \"price_power\") VALUES "
            + "(1, 'Erdgas', 'GAS', 0.09, 120, NULL), (2, 'Wasser', 'WATER', 2.5, NULL, NULL), (3, 'Brunnen', 'WATER', 1.0, NULL, NULL)");
        Sql("INSERT INTO \"energy_price\" (\"carrier_id\", \"ID_Projekt\", \"valid_from\", \"arbeitspreis\", \"grundpreis\") VALUES "
            + "(1, 1, '2024-01-01', 0.11, 150), (1, 1, '2025-01-01', 0.12, NULL)");
        // Carrier 3 is listed twice for project 1.
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1), (1, 3), (1, 3)");

        // Each price takes its newest non-null project value. The work price comes from 2025
        // (0.12), but the 2025 base price is null, so 2024's 150 is used. No power price exists
        // anywhere.
        KostenEmissionRechner.PreisSatz(1, 1, "Worst", out double? arbeit, out double? grund, out double? leistung);
        Assert.Equal(0.12, arbeit);
        Assert.Equal(150, grund);
        Assert.Null(leistung);
        // Project 2 has no price records, so both prices come from the catalogue.
        KostenEmissionRechner.PreisSatz(2, 1, "Erwartet", out arbeit, out grund, out _);
        Assert.Equal((0.09, 120d), (arbeit.Value, grund.Value));

        var saetze = Traegerpreissatz.Lies(1);
        // The duplicate listing of carrier 3 gives a single entry.
        Assert.Equal(new[] { 1, 3 }, saetze.Select(s => s.IdTraeger));
        Assert.Equal("Brunnen", saetze[1].Name);
        // The cheap work price of carrier 3 is its catalogue price of 1.0.
        Assert.Equal(1.0, saetze[1].ArbeitGuenstig);

        // Das Projekt führt seinen Wasserträger; ohne ihn gilt der Wasserträger des Katalogs.
        Assert.Equal(3, Wasserkosten.WasserTraeger(1));
        Assert.Equal(2, Wasserkosten.WasserTraeger(2));
    }

    [Fact]
    public void Emissionsfaktoren_folgen_Modus_und_Traeger_und_fallen_auf_die_Vorgabe_zurueck()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 1 stores "co2e". Project 2 stores NULL and gets plain CO2.
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"Emissionsmodus\") VALUES (1, 'A', 'co2e'), (2, 'B', NULL)");
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (1, 'Netzstrom', 'ELECTRICITY'), (2, 'Fernwärme', 'HEAT')");
        Sql("INSERT INTO \"emissionsart\" (\"id\", \"kuerzel\", \"einheit\") VALUES (1, 'CO2', 'g/kWh'), (2, 'CO2e', 'mg/kWh')");
        // The heat carrier's only value is inactive.
        Sql("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\") VALUES "
            + "(1, 1, 400, 1), (2, 1, 420000, 1), (1, 2, 150, 0)");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1)");

        Assert.Equal(EmissionsAusweis.CO2E, Emissionsquelle.Modus(1));
        Assert.Equal(EmissionsAusweis.CO2, Emissionsquelle.Modus(2));

        // Eigener Stromträger: im Äquivalenzmodus der CO2e-Wert (mg/kWh normiert), sonst CO2.
        Emissionsfaktoren strom = Emissionsquelle.Netzstrom(1, EmissionsAusweis.CO2E);
        // 420000 mg/kWh is normalised to 420 g/kWh. The carrier is the project's own, so no
        // fallback id is set.
        Assert.Equal((420d, true, 1, 0, "Netzstrom"), (strom.Co2GKwh, strom.Co2Gepflegt, strom.CarrierId, strom.RueckfallTraegerId, strom.Herkunft));
        Assert.Equal(400, Emissionsquelle.Netzstrom(1, EmissionsAusweis.CO2).Co2GKwh);

        // Wärme: geliehener Katalogträger ohne aktiven Wert -> Vorgabe 200 g/kWh.
        Emissionsfaktoren waerme = Emissionsquelle.Waerme(1, EmissionsAusweis.CO2);
        // The project lists no heat carrier, so its own id is 0 and the catalogue heat carrier 2
        // is named as the fallback.
        Assert.Equal((200d, false, 0, 2, Emissionsquelle.EBENE_VORGABE), (waerme.Co2GKwh, waerme.Co2Gepflegt, waerme.CarrierId, waerme.RueckfallTraegerId, waerme.Ebene));

        // 1000 kWh × 420 g = 420 kg of electricity emissions plus 500 kWh × 200 g = 100 kg of heat
        // emissions gives 520 kg.
        Co2ErsparnisHerleitung h = EmissionsVorgaben.Co2ErsparnisHerleiten(1, 1000, 500);
        Assert.Equal(420 + 100, h.SummeKg, 9);
        Assert.Equal("Fernwärme", h.Waerme.RueckfallTraegerName);
        Assert.True(h.Waerme.Geliehen);
    }
}
