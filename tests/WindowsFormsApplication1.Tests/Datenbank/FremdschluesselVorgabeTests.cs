/*
 * Checks text rewriting of a CREATE TABLE statement. Zieltext drops the DEFAULT clause of the
 * named columns, and ZieltextOhneNotNull drops NOT NULL from one column. Each change touches only
 * that column's own definition.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class FremdschluesselVorgabeTests
{
    /// <summary>
    /// Sample with traps: NOT NULL inside a CHECK, a parenthesised default, a bracket-quoted name
    /// and a comma inside a string default.
    /// </summary>
    private const string BESTAND = "CREATE TABLE \"energy_carrier\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
        + "\"preis\" REAL DEFAULT 0 CHECK (\"preis\" IS NOT NULL OR \"preis\" >= 0), [co2] REAL NOT NULL DEFAULT (0), "
        + "\"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\"(\"ID\"), \"name\" TEXT DEFAULT '0, 1')";

    [Fact]
    public void Zieltext_nimmt_Vorgabe_und_NOT_NULL_nur_an_der_genannten_Spalte_und_ausserhalb_von_Klammern()
    {
        // preis and co2 lose their DEFAULT; the CHECK, co2's NOT NULL and name's quoted default
        // stay.
        var ohneVorgabe = FremdschluesselVorgabe.Zieltext("energy_carrier", BESTAND, new[] { "preis", "co2" });
        Assert.Equal("CREATE TABLE \"energy_carrier\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
            + "\"preis\" REAL CHECK (\"preis\" IS NOT NULL OR \"preis\" >= 0), [co2] REAL NOT NULL, "
            + "\"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\"(\"ID\"), \"name\" TEXT DEFAULT '0, 1')", ohneVorgabe);

        var nullbar = FremdschluesselVorgabe.ZieltextOhneNotNull("energy_carrier", BESTAND, "ID_Projekt");
        Assert.Contains("\"ID_Projekt\" INTEGER REFERENCES", nullbar);
        Assert.Contains("[co2] REAL NOT NULL DEFAULT (0)", nullbar);

        // A column name that does not occur throws InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => FremdschluesselVorgabe.Zieltext("energy_carrier", BESTAND, new[] { "fehlt" }));
        // MitIfNotExists puts IF NOT EXISTS after CREATE UNIQUE INDEX.
        Assert.Equal("CREATE UNIQUE INDEX IF NOT EXISTS \"i\" ON \"t\" (\"a\")",
            ProjektFremdschluessel.MitIfNotExists("CREATE UNIQUE INDEX \"i\" ON \"t\" (\"a\")"));
    }
}
