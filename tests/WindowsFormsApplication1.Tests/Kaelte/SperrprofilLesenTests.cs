/*
 * Checks that Sperrprofil.Lesen returns only the given plant's lock windows, ordered by
 * Reihenfolge. NULL weekdays are read as 127 and a NULL heating-rod flag as true.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class SperrprofilLesenTests
{
    [Fact]
    public void Sperrfenster_der_Anlage_werden_nach_Reihenfolge_gelesen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery(
            "INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\", \"Reihenfolge\", \"Wochentage\", \"HeizstabGesperrt\") "
            + "VALUES (5, 17, 2, 2, 31, 0), (5, 11.5, 1.5, 1, NULL, NULL), (6, 3, 1, 1, 1, 1)");

        List<Sperrfenster> f = Sperrprofil.Lesen(5);

        Assert.Equal(new[] { (11.5, 1.5, 127, true), (17.0, 2.0, 31, false) },
            f.Select(x => (x.VonH, x.DauerH, x.Wochentage, x.HeizstabGesperrt)));
        // Plant 0 has no rows, so the list is empty.
        Assert.Empty(Sperrprofil.Lesen(0));
    }
}
