using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Rückweg einer Gerätekopie in den Katalog über die Gaben der BHKW-Seite
/// (<see cref="ProjektDatenquelle.BhkwSeiteGaben"/>, gemeinsamer Weg <see cref="GeraeteRueckwegCtrl"/>):
/// die Seite zeigt den Knopf, die Vorschau nennt Ursprung und Sperre, Überschreiben schreibt die
/// Werte der Kopie in den Ursprung, ein neuer Satz nimmt den Namen und die Kopie zeigt auf ihn; ein
/// ausgelieferter Ursprung wird nicht überschrieben.
/// </summary>
[Collection("Datenbank")]
public class GeraeteRueckwegGabenTests
{
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    private static Rueckwegwege Anlegen()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"ID\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"ReadOnly\") VALUES (1, 'Motor 50', 50, 80, 0), (2, 'Werk 20', 20, 40, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\", \"Pel\", \"Ptherm\", \"Vorlauf\") VALUES (4, 7, 1, 'Motor 50', 52, 90, 85), (5, 7, 2, 'Werk 20', 20, 45, 70)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\") VALUES (7, 11, 'BHKW Halle', 4), (7, 11, 'BHKW Werk', 5)");
        return (Rueckwegwege)ProjektDatenquelle.BhkwSeiteGaben(7)![nameof(BhkwDialog.RueckwegWege)];
    }

    [Fact]
    public void Bhkw_Kopie_geht_ueber_den_Ursprung_und_als_neuer_Satz_in_den_Katalog()
    {
        using var db = new TestDatenbank();
        var wege = Anlegen();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<BhkwDialog>(ctx,
            ProjektDatenquelle.BhkwSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("epos-knopf--rueckweg", seite.Markup);

        var vorschau = wege.Vorschau(new[] { 4, 5, 99 });
        Assert.Equal(new[] { 4, 5 }, vorschau.Select(v => v.Id));
        Assert.Equal((Rueckwegsperre.Keine, "Motor 50"), (vorschau[0].Sperre, vorschau[0].NameUrsprung));
        Assert.Equal(Rueckwegsperre.Gesperrt, vorschau[1].Sperre);
        // Beide Namen sind im Katalog vergeben, also schlägt die Vorschau einen anderen vor.
        Assert.NotEqual("Motor 50", vorschau[0].Namensvorschlag);
        Assert.True(wege.NameBelegt(" motor 50 "));

        var erg = wege.Uebernehmen(new[] { new Rueckwegwahl(4, true, ""), new Rueckwegwahl(5, false, "Werk 20 Projekt") });
        Assert.True(erg.Ok, erg.Meldung);
        // Der Ursprung trägt die Werte der Kopie und behält Namen und Sperre.
        Assert.Equal(90.0, Convert.ToDouble(Wert("SELECT \"Ptherm\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 1 AND \"Bezeichner\" = 'Motor 50' AND \"ReadOnly\" = 0")));
        // Der neue Satz hat die Werte der gesperrten Kopie; der ausgelieferte Satz bleibt, die Kopie zeigt auf den neuen.
        long neu = Convert.ToInt64(Wert("SELECT \"ID\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = 'Werk 20 Projekt' AND \"Ptherm\" = 45 AND \"Vorlauf\" = 70 AND \"ReadOnly\" = 0"));
        Assert.Equal(40.0, Convert.ToDouble(Wert("SELECT \"Ptherm\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 2")));
        Assert.Equal(neu, Convert.ToInt64(Wert("SELECT \"ID_Stamm\" FROM \"Tab_BHKW\" WHERE \"ID\" = 5")));
    }

    [Fact]
    public void Gesperrter_Ursprung_und_belegter_Name_werden_abgelehnt_ohne_zu_schreiben()
    {
        using var db = new TestDatenbank();
        var wege = Anlegen();

        // Überschreiben eines ausgelieferten Ursprungs scheitert, auch wenn ein anderer Auftrag ginge.
        var erg = wege.Uebernehmen(new[] { new Rueckwegwahl(4, true, ""), new Rueckwegwahl(5, true, "") });
        Assert.False(erg.Ok);
        Assert.Equal(WindowsFormsApplication1.MyResource.Resource.KATRUECK_ABSAGE_GESPERRT, erg.Meldung);
        Assert.Equal(80.0, Convert.ToDouble(Wert("SELECT \"Ptherm\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 1")));

        // Ein neuer Satz unter einem vergebenen Namen (ohne Rücksicht auf Groß und Klein) wird abgelehnt.
        Assert.False(wege.Uebernehmen(new[] { new Rueckwegwahl(5, false, "WERK 20") }).Ok);
        Assert.Equal(2L, Convert.ToInt64(Wert("SELECT COUNT(*) FROM \"Tab_BHKW_STAMM\"")));
    }
}
