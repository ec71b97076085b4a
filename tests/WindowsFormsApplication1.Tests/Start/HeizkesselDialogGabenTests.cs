using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Heizkesselseite des Assistenten (Seite 11): der Dialog wird aus genau den Gaben
/// <see cref="ProjektDatenquelle.HeizkesselSeiteGaben"/> auf einer neuen Datenbank gebaut, zeigt die
/// Kessel des Projekts und den Stamm, und seine Schreibwege kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class HeizkesselDialogGabenTests
{
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Heizkessel_zeigen_das_Projekt_und_schreiben_zurueck()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Firma\", \"Ptherm\") VALUES ('Gaskessel 100', 'Kesselwerk', 100)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Ptherm\") VALUES (5, 7, 'Brennwert 60', 60)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"ID_Kessel\") VALUES (7, 10, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_Kessel\") VALUES (8, 10, 'Fremdkessel', 5)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // The first render sets the focus on the captured root; the project's boiler and the catalogue show.
        var gaben = ProjektDatenquelle.HeizkesselSeiteGaben(7)!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<HeizkesselDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Brennwert 60", dialog.Markup);
        Assert.Contains("Gaskessel 100", dialog.Markup);
        Assert.DoesNotContain("Fremdkessel", dialog.Markup);

        // Taking over writes the temperatures into the plant.
        var zeile = dialog.Instance.Projektzeile!;
        zeile.Vorlauf = 70;
        ((Action<ErzeugerZeile>)gaben["Uebernehmen"])(zeile);
        Assert.Equal(70, Zahl("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7"));

        // Adding from the catalogue copies the boiler into the project and enters it as a plant.
        int idStamm = Zahl("SELECT \"ID\" FROM \"Tab_Heizkessel_STAMM\"");
        var neu = ((Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)gaben["Aufnehmen"])(idStamm, new EnergietraegerVarianteErgebnis(3, "Erdgas", ""));
        Assert.Equal("Gaskessel 100", neu.Zeile.Bezeichner);
        Assert.Equal(100, Zahl("SELECT \"Ptherm\" FROM \"Tab_Heizkessel\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = " + idStamm));
        Assert.Equal(3, Zahl("SELECT \"ID_Carrier\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + neu.Zeile.Id + " AND \"ID_Type\" = 10 AND \"ID_Kessel\" = " + neu.Zeile.GeraetId));
        // Die Anlage trägt den Namen des Kessels, wie ihn Kosten- und Modultabelle lesen.
        Assert.Equal("Gaskessel 100", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + neu.Zeile.Id));
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + neu.Zeile.Id);

        // Removing the selected boiler takes only this project's plant.
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.LabelEntfernen).Click();
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7"));
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 8"));
    }

    [Fact]
    public void Der_Kessel_des_Projekts_zeigt_seinen_Energietraeger_zur_Wahl()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (3, 'Erdgas H')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (5, 7, 'Brennwert 60')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"ID_Kessel\", \"ID_Carrier\") VALUES (7, 10, 5, 3)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        var gaben = ProjektDatenquelle.HeizkesselSeiteGaben(7)!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<HeizkesselDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Erdgas H", dialog.Markup);
    }

    [Fact]
    public void Neu_auf_der_Kesselseite_legt_einen_Kessel_an_den_die_Seite_ins_Projekt_nimmt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // Auf der neuen Datenbank ist der Katalog leer; „Neu“ öffnet den Kesseleditor zum Anlegen.
        var gaben = ProjektDatenquelle.HeizkesselSeiteGaben(7)!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<HeizkesselDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").Single(b => b.TextContent == WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_NEU).Click();
        var editor = dialog.FindComponent<HeizkesselKatalogDialog>();
        Assert.Equal(KatalogModus.Neu, editor.Instance.Modus);
        (editor.Instance.Daten.Name, editor.Instance.Daten.Ptherm, editor.Instance.Daten.Brennstoff) = ("Kessel Neu", 60, 1);
        editor.FindAll("button").Single(b => b.TextContent == editor.Instance.BtnSpeichernText).Click();
        Assert.Contains(dialog.FindAll("li"), l => l.TextContent == "Kessel Neu");

        // Der angelegte Kessel geht wie jeder Katalogkessel ins Projekt.
        int idStamm = Zahl("SELECT \"ID\" FROM \"Tab_Heizkessel_STAMM\" WHERE \"Bezeichner\" = 'Kessel Neu'");
        ((Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)gaben["Aufnehmen"])(idStamm, new EnergietraegerVarianteErgebnis(3, "Erdgas", ""));
        Assert.Equal(60, Zahl("SELECT \"Ptherm\" FROM \"Tab_Heizkessel\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" = " + idStamm));
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 10"));
    }
}
