/*
 * Checks that a project's design cooling spread is the smallest flow-to-return difference over its
 * active cooling emitters. The emitter type's temperatures fill in missing values, and the result
 * is null when no emitter gives a valid spread.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class AuslegungsspreizungKuehlungTests
{
    /// <summary>
    /// Inserts one building row through positional parameters. Null arguments become DBNull, so the
    /// column stays NULL and the type's defaults apply.
    /// </summary>
    private static void Gebaeude(int projekt, int? aktiv, string? art, double? vorlauf, double? ruecklauf)
        => DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Kuehluebergabe_Aktiv\", \"Kuehl_Uebergabe_Art\", \"Kuehl_Auslegung_Vorlauf\", \"Kuehl_Auslegung_Ruecklauf\") VALUES (?, ?, ?, ?, ?)",
            new DbParam("@p", projekt), new DbParam("@a", (object?)aktiv ?? DBNull.Value), new DbParam("@t", (object?)art ?? DBNull.Value),
            new DbParam("@v", (object?)vorlauf ?? DBNull.Value), new DbParam("@r", (object?)ruecklauf ?? DBNull.Value));

    [Fact]
    public void Kleinste_Spreizung_der_aktiven_Kuehluebergaben_mit_den_Werten_der_Uebergabeart_als_Vorgabe()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Gebaeude(1, 1, "GEBLAESEKONVEKTOR", null, null);   // 6/12 aus der Übergabeart: 6 K
        Gebaeude(1, 1, "KUEHLDECKE", 15, 19.5);            // eigene Werte: 4,5 K
        Gebaeude(1, 0, "GEBLAESEKONVEKTOR", 10, 12);       // nicht aktiv
        Gebaeude(2, 1, "IDEAL", null, null);               // die ideale Übergabe hat keine Werte
        Gebaeude(2, 1, "KUEHLDECKE", 19, 16);              // Rücklauf unter Vorlauf zählt nicht

        // Project 1 gives 6 K from the fan coil and 4.5 K from the ceiling, so the minimum is 4.5.
        // The inactive row with 2 K would be smaller but is ignored.
        Assert.Equal(4.5, SimulationControl.AuslegungsspreizungKuehlung(1)!.Value, 9);
        // Project 2 has no valid spread, and project 0 has no buildings, so both are null.
        Assert.Null(SimulationControl.AuslegungsspreizungKuehlung(2));
        Assert.Null(SimulationControl.AuslegungsspreizungKuehlung(0));
    }
}
