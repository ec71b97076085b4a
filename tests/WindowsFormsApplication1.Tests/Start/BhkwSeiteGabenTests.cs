using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die BHKW-Seite des Projektassistenten (Seite 12) aus genau ihren Gaben
/// (<see cref="ProjektDatenquelle.BhkwSeiteGaben"/>) auf einer neuen Datenbank: sie zeigt die Anlage
/// des Projekts und den Katalog, nicht die Anlage eines fremden Projekts, und ihre Schreibwege
/// kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class BhkwSeiteGabenTests
{
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Bhkw_Seite_zeigt_die_Anlagen_des_Projekts_und_schreibt_zurueck()
    {
        using var db = new TestDatenbank();
        // With every schema step, as the program opens a new database (the cost columns are gone).
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"Bezeichner\", \"Firma\", \"Pel\", \"Ptherm\") VALUES ('Kraftwerk 50', 'Motorbau', 50, 80)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\") VALUES (4, 7, 'Modul 20', 20, 40)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\") VALUES (5, 8, 'Fremdmodul', 9, 9)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\", \"Anzahl\") VALUES (7, 11, 'BHKW Halle', 4, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\") VALUES (8, 11, 'BHKW Fremd', 5)");

        var gaben = ProjektDatenquelle.BhkwSeiteGaben(7)!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<BhkwDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));

        Assert.Contains("BHKW Halle", seite.Markup);
        Assert.DoesNotContain("BHKW Fremd", seite.Markup);
        Assert.Contains("Kraftwerk 50", seite.Markup);
        // The sum counts the module's thermal power times the plant's count.
        Assert.Equal("80", seite.Instance.Summe);

        // Übernehmen writes the temperatures; Entfernen takes the plant and its module copy out of the project.
        var zeile = seite.Instance.Projektzeile!;
        zeile.Vorlauf = 85;
        ((Action<ErzeugerZeile>)gaben["Uebernehmen"])(zeile);
        Assert.Equal(85.0, Convert.ToDouble(Wert("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"Bezeichner\" = 'BHKW Halle'")));
        ((Action<ErzeugerZeile>)gaben["Entfernen"])(zeile);
        Assert.Equal(0L, Convert.ToInt64(Wert("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7")));
        Assert.Equal(0L, Convert.ToInt64(Wert("SELECT COUNT(*) FROM \"Tab_BHKW\" WHERE \"ID_Projekt\" = 7")));
        Assert.Equal(1L, Convert.ToInt64(Wert("SELECT COUNT(*) FROM \"Tab_BHKW\" WHERE \"ID_Projekt\" = 8")));

        // Aufnehmen copies the catalogue module into the project and enters it as a plant with the chosen carrier.
        int idStamm = Convert.ToInt32(Wert("SELECT \"ID\" FROM \"Tab_BHKW_STAMM\""));
        var neu = ((Func<int, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)gaben["Aufnehmen"])(
            idStamm, new EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis(3, "Erdgas", "Erdgas BHKW")).Zeile;
        Assert.Equal("Kraftwerk 50", neu.Bezeichner);
        Assert.Equal(80.0, Convert.ToDouble(Wert("SELECT b.\"Ptherm\" FROM \"Tab_Energieanlagen\" a JOIN \"Tab_BHKW\" b ON b.\"ID\" = a.\"ID_BHKW\" "
            + "WHERE a.\"ID_Projekt\" = 7 AND a.\"ID_Type\" = 11 AND a.\"ID_Carrier\" = 3 AND b.\"ID_Stamm\" = " + idStamm)));
    }
}
