/*
 * Checks mapping position names to component, position kind and rate type from the assignment
 * table. It also checks how the rate table picks the matching row or falls back to the component's
 * standard row.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class NutzungsdauerSaetzeTests
{
    /// <summary>
    /// Inserts one mapping row; a null component becomes DBNull.
    /// </summary>
    private static void Zuordnung(string bezeichnung, int? komponente, string positionsart, string satzart)
        => DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Betriebssatzzuordnung\" (\"Bezeichnung\", \"KomponentenID\", \"Positionsart\", \"Satzart\") VALUES (?, ?, ?, ?)",
            new DbParam("@b", bezeichnung), new DbParam("@k", (object?)komponente ?? DBNull.Value),
            new DbParam("@p", positionsart), new DbParam("@s", satzart));

    [Fact]
    public void Zuordnung_aus_der_Tabelle_fuehrt_die_Satztafel_zur_passenden_oder_zur_Standardzeile()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Zuordnung("Wartung Wärmepumpe", 7, "WARTUNG", "wartung");
        Zuordnung("Reparatur", null, "REPARATUR", "Instandsetzung");
        Zuordnung("Unbekannt", 7, "X", "Abriss");               // keine gültige Satzart

        // The unknown rate type "Abriss" makes the mapping null, and so does a blank name.
        Assert.Null(NutzungsdauerSaetze.ZuordnungZu("Unbekannt"));
        Assert.Null(NutzungsdauerSaetze.ZuordnungZu("  "));
        // The name lookup ignores case and outer spaces, and "wartung" is read as Satzart.Wartung.
        var z = NutzungsdauerSaetze.ZuordnungZu(" wartung WÄRMEPUMPE ")!;
        Assert.Equal((7, "WARTUNG", Satzart.Wartung), (z.KomponentenId, z.Positionsart, z.Art));

        var tafel = new NutzungsdauerSatztafel(new List<NutzungsdauerZeile>
        {
            new() { Id = 1, KomponentenId = 7, IstStandard = true, WartungProzent = 1.5, InstandsetzungProzent = 1.0 },
            new() { Id = 2, KomponentenId = 7, Positionsart = "WARTUNG", WartungProzent = 2.5 },
            new() { Id = 3, KomponentenId = 9, Positionsart = "REPARATUR" },
        });
        // Component 0 takes the mapping's 7, and its WARTUNG row gives 2.5.
        Assert.Equal(2.5, tafel.Vorgabe(0, "Wartung Wärmepumpe").Satz);
        // Ohne eigene Komponente gilt die der Position; die passende Zeile ohne Satz fällt auf die Standardzeile.
        Assert.Equal(1.0, tafel.Vorgabe(7, "Reparatur").Satz);
        // Component 9's matching row has no rate and no standard row backs it, so null.
        Assert.Null(tafel.Vorgabe(9, "Reparatur").Satz);
        // A name without a mapping gives no rate.
        Assert.Null(tafel.Vorgabe(7, "Nicht zugeordnet").Satz);
    }
}
