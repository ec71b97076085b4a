using EPOS.UI.Dialoge.Kosten;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Brennstoffkatalog einer neuen Datenbank (Schritt 420) über die Gaben des Dialogs der
/// Projektbrennstoffe: zwei Katalogsätze gehen ins Projekt.
/// </summary>
[Collection("Datenbank")]
public class BrennstoffkatalogGabenTests
{
    [Fact]
    public async Task Neue_Datenbank_liefert_je_Brennstoffart_einen_Satz_und_zwei_gehen_ins_Projekt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        var gaben = ProjektDatenquelle.ProjektBrennstoffeGaben(7);
        var stand = (ProjektBrennstoffeStand)gaben[nameof(ProjektBrennstoffeDialog.Stand)]!;

        // Je Art, die die Ergebnisse benennen, ein Satz unter ihrer ersten Nummer: jeder Satz hat dort einen eigenen Namen.
        int[] nummern = stand.Katalog.Select(k => k.IdBrennstoff).OrderBy(i => i).ToArray();
        Assert.Equal(new[] { 1, 6, 10, 11, 12, 13, 15, 16, 17 }, nummern);
        Assert.Equal(9, nummern.Select(n => Simulationsbilder.BrennstoffName(Simulationsbildsprache.Anzeige, n)).Distinct().Count());

        var uebernehmen = (Func<int, Task<ProjektBrennstoffeAntwort>>)gaben[nameof(ProjektBrennstoffeDialog.Uebernehmen)]!;
        Assert.True((await uebernehmen(1)).Ok);
        ProjektBrennstoffeAntwort antwort = await uebernehmen(15);
        Assert.Equal(new[] { ("Erdgas", "m³", 10.0), ("Holzpellets", "kg", 4.9) },
            antwort.Stand!.Zeilen.Select(z => (z.Bezeichner, z.Einheit, z.Wert(ProjektBrennstoffFelder.Hi)!.Value)));
        Assert.All(antwort.Stand.Zeilen, z => Assert.False(z.WeichtAb));
        Assert.DoesNotContain(antwort.Stand.Katalog, k => k.IdBrennstoff is 1 or 15);
    }
}
