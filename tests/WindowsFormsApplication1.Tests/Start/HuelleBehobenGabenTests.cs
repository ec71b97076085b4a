using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Hülle des Gebäudeeditors aus den Projektgaben der Gebäudeseite: ein Bauteil der Projektkopie ohne
/// U-Wert zeigt im Inspektor seine Lücke; ist der U-Wert dort eingetragen, meldet der Inspektor es als behoben.
/// </summary>
[Collection("Datenbank")]
public class HuelleBehobenGabenTests
{
    [Fact]
    public void Bauteil_ohne_U_wird_im_Inspektor_behoben_gemeldet()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (3, 7, 'Werkstatt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID\", \"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\", \"Raumhoehe\", \"Rang\") VALUES (5, 3, 'Halle', 140, 5, 1), (6, 3, 'Büro', 30, 3, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteil\" (\"ID_Zone\", \"Bezeichner\", \"Bauteilart\", \"Randbedingung\", \"Flaeche\", \"Neigung\", \"Azimut\", \"Rang\") VALUES (5, 'Südwand', 'AUSSENWAND', 'AUSSENLUFT', 60, 90, 180, 1)");
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = 3, Name = "Werkstatt" })!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeKatalogDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var leiste = dialog.FindComponent<EPOS.UI.Bausteine.Bereichsleiste>();
        dialog.InvokeAsync(() => leiste.Instance.AktivChanged.InvokeAsync("huelle"));

        dialog.Find(".epos-arbeitsflaeche-aufklappen").Click();
        dialog.Find(".epos-arbeitsflaeche-bauteilzeile td").Click();
        Assert.Equal("u", dialog.Find(".epos-bauteilinspektor").GetAttribute("data-behebung"));
        Assert.Empty(dialog.FindAll(".epos-bauteilinspektor-behoben"));

        dialog.Find(".epos-bauteilinspektor input[type=text]").Change(0.28.ToString(System.Globalization.CultureInfo.CurrentCulture));
        dialog.FindAll(".epos-bauteilinspektor button").First(b => b.TextContent.Trim() == "BTI_K_UEBERNEHMEN").Click();
        dialog.WaitForAssertion(() => Assert.Equal("BTI_BEHOBEN", dialog.Find(".epos-bauteilinspektor-behoben").TextContent));
        Assert.Null(dialog.Find(".epos-bauteilinspektor").GetAttribute("data-behebung"));
    }
}
