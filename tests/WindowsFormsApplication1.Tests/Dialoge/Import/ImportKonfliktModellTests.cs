/*
 * Checks the import rules without a database, with fixtures built by one helper. The allowed
 * actions and the default for a candidate come from its finding, an existing record, the differing
 * columns and the read-only flag. Pruefe returns the first row whose decision breaks a rule, or
 * null.
 */
using System.Data;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Regeln der Import-Klärung: Konflikt und erlaubte Aktionen, die Beanstandung der Entscheidungen,
/// der Namensvorschlag, die Vorprüfung des Katalogimports und der Inhaltsvergleich der Dubletten.
/// </summary>
public class ImportKonfliktModellTests
{
    /// <summary>
    /// Builds a check for a candidate named name; Befund keeps its default.
    /// </summary>
    private static ImportPruefung Pruefung(string name, KatalogSatz? vorhanden = null, params string[] abweichend)
    {
        var p = new ImportPruefung { Kandidat = new ImportKandidat { Name = name }, Vorhanden = vorhanden };
        p.AbweichendeSpalten.AddRange(abweichend);
        return p;
    }

    [Fact]
    public void Erlaubte_Aktionen_folgen_dem_Befund()
    {
        // No existing record: only Anlegen is allowed, and it is the default.
        var neu = ImportKonfliktModell.ErlaubteAktionen(Pruefung("A"), out var vorgabeNeu);
        Assert.Equal(new[] { KonfliktAktion.Anlegen }, neu);
        Assert.Equal(KonfliktAktion.Anlegen, vorgabeNeu);

        // A differing column on an existing record allows skip, overwrite or create as new, with
        // skip as the default.
        var abweichend = ImportKonfliktModell.ErlaubteAktionen(Pruefung("A", new KatalogSatz { Id = 3, Name = "A" }, "Ptherm"), out var vorgabe);
        Assert.Equal(new[] { KonfliktAktion.Auslassen, KonfliktAktion.Ueberschreiben, KonfliktAktion.AlsNeuAnlegen }, abweichend);
        Assert.Equal(KonfliktAktion.Auslassen, vorgabe);

        // gleicher Inhalt oder schreibgeschützt: nicht überschreiben
        Assert.DoesNotContain(KonfliktAktion.Ueberschreiben,
            ImportKonfliktModell.ErlaubteAktionen(Pruefung("A", new KatalogSatz { Id = 3, Name = "A" }), out _));
        Assert.DoesNotContain(KonfliktAktion.Ueberschreiben,
            ImportKonfliktModell.ErlaubteAktionen(Pruefung("A", new KatalogSatz { Id = 3, Name = "A", ReadOnly = true }, "Ptherm"), out _));

        // An old-name finding with a replaceable record offers Ersetzen first and as the default.
        // Once the mapping is ambiguous, the default falls back to Auslassen.
        var alt = Pruefung("B");
        alt.Befund = ImportBefund.BezeichnungAlt;
        alt.Ersetzbar.Add(new KatalogSatz { Id = 7, Name = "A" });
        Assert.Equal(KonfliktAktion.Ersetzen, ImportKonfliktModell.ErlaubteAktionen(alt, out var vorgabeAlt)[0]);
        Assert.Equal(KonfliktAktion.Ersetzen, vorgabeAlt);
        alt.ZuordnungUneindeutig = true;
        ImportKonfliktModell.ErlaubteAktionen(alt, out vorgabeAlt);
        Assert.Equal(KonfliktAktion.Auslassen, vorgabeAlt);
    }

    [Fact]
    public void Pruefe_beanstandet_vergebene_doppelte_und_leere_Namen_und_Ersetzen_ohne_Ziel()
    {
        var vergeben = new HashSet<string> { "Kessel 1" };
        // Each decision gets a fresh candidate.
        KonfliktEntscheidung E(string kandidat, KonfliktAktion aktion, string? neu = null)
            => new() { Pruefung = Pruefung(kandidat), Aktion = aktion, NeuerName = neu };

        Assert.Null(ImportKonfliktModell.Pruefe([E("A", KonfliktAktion.Anlegen), E("B", KonfliktAktion.AlsNeuAnlegen, "B (2)")], vergeben));
        // Case, outer spaces and doubled inner spaces are ignored: " kessel  1 " clashes with the
        // taken "Kessel 1" in row 1.
        Assert.Equal(1, ImportKonfliktModell.Pruefe([E("A", KonfliktAktion.Anlegen), E("B", KonfliktAktion.AlsNeuAnlegen, " kessel  1 ")], vergeben)!.Zeile);
        // A blank new name is flagged at row 0.
        Assert.Equal(0, ImportKonfliktModell.Pruefe([E("A", KonfliktAktion.AlsNeuAnlegen, "  ")], vergeben)!.Zeile);
        // "a" clashes with A, created in row 0, so names within the batch count too.
        Assert.Equal(1, ImportKonfliktModell.Pruefe([E("A", KonfliktAktion.Anlegen), E("B", KonfliktAktion.AlsNeuAnlegen, "a")], vergeben)!.Zeile);

        var ersetzen = E("B", KonfliktAktion.Ersetzen);
        ersetzen.Pruefung.Befund = ImportBefund.BezeichnungAlt;
        // Ersetzen without a replaceable record is flagged; adding one clears it.
        var b = ImportKonfliktModell.Pruefe([ersetzen], vergeben);
        Assert.Equal(ImportKonfliktModell.Beanstandungsgrund.ErsetzenOhneZiel, b!.Grund);
        ersetzen.Pruefung.Ersetzbar.Add(new KatalogSatz { Id = 7 });
        Assert.Null(ImportKonfliktModell.Pruefe([ersetzen], vergeben));
    }

    [Fact]
    public void Namensvorschlag_zaehlt_bis_zum_ersten_freien_Namen()
    {
        // "Kessel" and "kessel (2)" are taken, case ignored, so the first free name is Kessel (3).
        Assert.Equal("Kessel (3)", ImportKonfliktModell.NamensVorschlag(" Kessel ", new List<string> { "Kessel", "kessel (2)" }));
    }

    [Fact]
    public void Vorpruefung_fragt_nur_bei_Konflikt_und_legt_sonst_alles_an()
    {
        // With no conflicts, AllesImportieren creates every candidate.
        var ohne = new KatalogVorpruefung([Pruefung("A"), Pruefung("B")], []);
        Assert.False(ohne.Konfliktbehaftet);
        Assert.All(ohne.AllesImportieren, e => Assert.Equal(KonfliktAktion.Anlegen, e.Aktion));

        // A name repeated in the selection is enough to make it conflicting.
        var doppelt = Pruefung("A");
        doppelt.NameDoppeltInAuswahl = true;
        Assert.True(new KatalogVorpruefung([Pruefung("B"), doppelt], []).Konfliktbehaftet);
    }

    [Fact]
    public void Abweichende_Spalten_ohne_Schluessel_Name_und_Querschnittsspalten()
    {
        var t = new DataTable();
        foreach (var s in new[] { "ID", "Bezeichner", "ReadOnly", "Katalog_Pruefsumme", "Firma", "Ptherm", "Notiz" })
            t.Columns.Add(s);
        var a = t.Rows.Add(1, "A", 0, "x", "Muster", "10", "n");
        var b = t.Rows.Add(2, "B", 1, "y", "Muster", "12", "m");
        // ID, Bezeichner, ReadOnly and Katalog_Pruefsumme differ but must not count. Notiz is
        // excluded although written in lower case. Firma is equal, so only Ptherm is left.
        var k = new KatalogDefinition { Tabelle = "Tab_Heizkessel_STAMM", Ausgenommen = ["notiz"] };

        Assert.Equal(new[] { "Ptherm" },
            DublettenPruefung.AbweichendeSpalten(k, new KatalogSatz { Zeile = a }, new KatalogSatz { Zeile = b }));
        // Trimmed, lower-cased, and inner whitespace including tabs collapsed to one space.
        Assert.Equal("vitodens 200", DublettenPruefung.NormalisiereName("  Vitodens \t 200 "));
    }
}
