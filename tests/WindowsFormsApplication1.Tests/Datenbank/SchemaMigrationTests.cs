using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class SchemaMigrationTests
{
    /// <summary>
    /// Steps that wait for a table of an earlier step whose file is not in the build yet: 277 needs
    /// the charging tables of step 276 (LadeprofilSchema, left out for Lademodus).
    /// </summary>
    private static readonly Dictionary<int, string> WARTET = new() { [277] = "Tab_Stromverbraucher_Laden_STAMM" };

    [Fact]
    public void Neue_Datenbank_bekommt_Basisschema_und_alle_Schritte_laufen_ohne_Fehler_ins_Protokoll()
    {
        using var db = new TestDatenbank();

        Migrationslauf lauf = SchemaMigration.Oeffnen();

        Assert.True(lauf.BasisschemaAngelegt);
        Assert.True(DataRepository.TabelleVorhanden("Tab_Projekt"));
        Assert.Equal(SchemaMigration.Schritte.Count, lauf.Ergebnisse.Count);
        Assert.True(lauf.Ergebnisse.Count > 0);
        Assert.Equal(lauf.Ergebnisse.Select(e => e.Schritt).OrderBy(n => n), lauf.Ergebnisse.Select(e => e.Schritt));
        Assert.Empty(lauf.Ergebnisse.Where(e => e.Ausgang == Schrittausgang.Fehler && !Wartet(e))
            .Select(e => e.Schritt + " " + e.Klasse + ": " + e.Fehlertext));
        string protokoll = File.ReadAllText(Path.Combine(db.Ordner, SchemaMigration.PROTOKOLLDATEI));
        foreach (var e in lauf.Ergebnisse)
            Assert.Contains("Schritt " + e.Schritt + " " + e.Klasse + ": ", protokoll);

        // Opened again, nothing is created anew and every step finds itself in place.
        Migrationslauf zweiter = SchemaMigration.Oeffnen();
        Assert.False(zweiter.BasisschemaAngelegt);
        Assert.Equal(lauf.Fehler, zweiter.Fehler);
        Assert.DoesNotContain(zweiter.Ergebnisse, e => e.Ausgang == Schrittausgang.Ausgefuehrt && e.Bericht.Any(z => z.Contains(" angelegt")));
    }

    private static bool Wartet(Schrittergebnis e) =>
        WARTET.TryGetValue(e.Schritt, out string tabelle)
        && e.Fehlertext.Contains("Die Tabelle " + tabelle + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
}
