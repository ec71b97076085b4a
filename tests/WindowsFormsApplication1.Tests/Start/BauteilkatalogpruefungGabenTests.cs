/*
 * Three tests run the building-component catalogue check on a freshly migrated database. Each one
 * inserts a few materials, and sometimes layers and parts, with plain SQL. It then reads the
 * result through delegates that the project source hands out. The first test reads the
 * catalogue-wide report, and the other two read the material tab of the component editor's host.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Prüfung der Bauteilkataloge aus der Aufbauverwaltung auf neuer Datenbank: jede Regel mit ihrer
/// Grundmenge (alle Baustoffe des Katalogs) und ein Baustoff ohne Rohdichte als gelber Treffer, den
/// auch die Prüfzeile seines Baustoffreiters im Bauteileditor zeigt.
/// </summary>
[Collection("Datenbank")]
public class BauteilkatalogpruefungGabenTests
{
    [Fact]
    public void Katalogpruefung_zaehlt_die_Baustoffe_und_nennt_den_Satz_ohne_Stoffwerte()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\") VALUES ('Probestoff 49b', 0.5)");
        // The count is taken after the insert, so it covers the new row and every row the
        // migration created; the rule's base count must equal all catalogue materials, not only
        // the flagged ones.
        long baustoffe = (long)DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\"")!;

        // The gift under the check's name is a parameterless function, and calling it runs the
        // whole check once.
        var pruefung = ((Func<KatalogpruefungDaten?>)new ProjektDatenquelle().BauteilaufbauKatalogGaben()![nameof(BauteilaufbauDialog.Katalogpruefung)]!)()!;

        var stoffwerte = pruefung.Regeln.Single(r => r.Code == Bauteilkatalogpruefung.B_STOFFWERTE);
        Assert.Equal((int)baustoffe, stoffwerte.Grundmenge);
        Assert.Contains(stoffwerte.Saetze, s => s.Name == "Probestoff 49b" && s.Art == "BAUSTOFF");
        // Either colour passes, since the test only requires that a material missing values is not
        // green.
        Assert.Contains(stoffwerte.Ampel, new[] { "GELB", "ROT" });
    }

    [Fact]
    public void Baustoffreiter_zeigt_den_Befund_der_Katalogpruefung_und_ohne_Befund_OK()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The new material is given lambda and cp but no density.
        int ohneRho = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\", \"cp\") VALUES ('Probestoff 105a', 0.5, 1000) RETURNING \"ID\""));
        int vollstaendig = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\", \"Rho\", \"cp\") VALUES ('Probestoff 105b', 0.517, 1234, 987) RETURNING \"ID\""));
        // The second argument is true for these catalogue materials and false for the project
        // material in the next test.
        var baustoff = ProjektDatenquelle.BauteileditorWirt().Baustoff!;

        // Ohne Rohdichte: gelb, mit dem Titel der Regel B_STOFFWERTE in der Prüfzeile.
        BaustoffreiterDaten befund = baustoff(ohneRho, true)!;
        Assert.Equal("GELB", befund.Ampel);
        Assert.Contains(befund.Pruefhinweise, h => h.StartsWith(Bauteilkatalogpruefung.Titel(Bauteilkatalogpruefung.B_STOFFWERTE)));

        BaustoffreiterDaten ok = baustoff(vollstaendig, true)!;
        Assert.Equal("GRUEN", ok.Ampel);
        Assert.Empty(ok.Pruefhinweise);
    }

    [Fact]
    public void Baustoffreiter_eines_Projektbaustoffs_zeigt_die_Aufbauten_mit_Schicht_und_Bauteilen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        int stoff = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Baustoff\" (\"ID_Projekt\", \"Bezeichner\", \"Lambda\") VALUES (7, 'Holzfaser', 0.04) RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (31, 7, 'Dach Nord'), (32, 7, 'Wand Süd')");
        // The layer with material 999 is a different material, so the Wand Süd row still shows
        // layer 3.
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Bauteilschicht\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\") VALUES (31, 2, {stoff}, 0.2), (32, 3, {stoff}, 0.1), (32, 1, 999, 0.01)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Aufbau\", \"Bezeichner\") VALUES (31, 'D1'), (31, 'D2'), (32, 'W1')");

        BaustoffreiterDaten reiter = ProjektDatenquelle.BauteileditorWirt().Baustoff!(stoff, false)!;

        // Dach Nord has layer 2 and parts D1 and D2, giving (2, 2); Wand Süd has layer 3 and part
        // W1, giving (3, 1); together that is 2 build-ups and 3 parts.
        Assert.Equal(new[] { ("Dach Nord", 2, 2), ("Wand Süd", 3, 1) }, reiter.Verwendungszeilen.Select(z => (z.Aufbau, z.Schicht, z.Bauteile)));
        Assert.Equal((2, 3), (reiter.Verwendung.Projektaufbauten, reiter.Verwendung.Bauteile));
    }
}
