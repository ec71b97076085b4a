using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Prüfung der Bauteilkataloge aus der Aufbauverwaltung auf neuer Datenbank: jede Regel mit ihrer
/// Grundmenge (alle Baustoffe des Katalogs) und ein Baustoff ohne Rohdichte als gelber Treffer.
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
        long baustoffe = (long)DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\"")!;

        var pruefung = ((Func<KatalogpruefungDaten?>)new ProjektDatenquelle().BauteilaufbauKatalogGaben()![nameof(BauteilaufbauDialog.Katalogpruefung)]!)()!;

        var stoffwerte = pruefung.Regeln.Single(r => r.Code == Bauteilkatalogpruefung.B_STOFFWERTE);
        Assert.Equal((int)baustoffe, stoffwerte.Grundmenge);
        Assert.Contains(stoffwerte.Saetze, s => s.Name == "Probestoff 49b" && s.Art == "BAUSTOFF");
        Assert.Contains(stoffwerte.Ampel, new[] { "GELB", "ROT" });
    }
}
