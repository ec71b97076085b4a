using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Bereinigung der Bauteilkataloge aus der Aufbauverwaltung auf neuer Datenbank: zwei gleiche
/// Baustoffe unter verschiedenen Namen gehen in den älteren auf (Schicht, Altname), ein unbenutzter geht.
/// </summary>
[Collection("Datenbank")]
public class BauteilkatalogbereinigungGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Bereinigung_fuehrt_gleiche_Baustoffe_zusammen_und_loescht_den_unbenutzten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"ID\", \"Bezeichner\", \"Lambda\", \"Rho\", \"cp\", \"ReadOnly\") VALUES "
            + "(90001, 'Kalkputz hell', 0.7131, 1633, 1017, 0), (90002, 'KP-Putz', 0.7131, 1633, 1017, 0), (90003, 'Reststoff', 0.1234, 321, 1500, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"ID\", \"Bezeichner\", \"Bauteilart\", \"ReadOnly\") VALUES (90010, 'Wand Probe', 'AUSSENWAND', 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"Reihenfolge\", \"ID_Baustoff\", \"Dicke\") VALUES (90010, 1, 90002, 0.015)");
        var gaben = new ProjektDatenquelle().BauteilaufbauKatalogGaben()!;
        var weg = (Katalogbereinigungsweg)gaben[nameof(BauteilaufbauDialog.Katalogbereinigung)]!;

        // Die Vorschau nennt das Paar mit dem Satz, der bleibt, und den unbenutzten Baustoff.
        KatalogbereinigungDaten vorschau = weg.Vorschau();
        var kennwerte = vorschau.Posten.Single(p => p.Code == nameof(Bereinigungsgruppe.BaustoffKennwerte));
        Assert.Contains(kennwerte.Saetze, s => s.Id == 90002 && s.Ziel == "Kalkputz hell");
        Assert.DoesNotContain(kennwerte.Saetze, s => s.Id == 90001);
        var unbenutzt = vorschau.Posten.Single(p => p.Code == nameof(Bereinigungsgruppe.BaustoffUnbenutzt));
        Assert.Contains(unbenutzt.Saetze, s => s.Id == 90003);
        Assert.DoesNotContain(unbenutzt.Saetze, s => s.Id is 90001 or 90002);

        Assert.True(weg.Anwenden(new[] { kennwerte.Code, unbenutzt.Code }).Ok);
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\" WHERE \"ID\" BETWEEN 90001 AND 90003"));
        Assert.Equal("KP-Putz", Skalar("SELECT \"Bezeichner\" FROM \"Tab_Baustoffaltname_STAMM\" WHERE \"ID_Baustoff\" = 90001"));
        // Der Aufbau zeigt seine Schicht weiter, jetzt mit dem Baustoff, der blieb, und dessen λ.
        var schicht = Assert.Single(((Func<int, BauteilaufbauDaten>)gaben["Lies"]!)(90010).Schichten);
        Assert.Equal((90001, 0.7131), (schicht.IdBaustoff, schicht.Lambda));
    }
}
