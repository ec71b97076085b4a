using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Ablegen-Knopf des Zapfprofildialogs, wie das Programm ihn öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// mit der Vorschau schon beim Öffnen frei; nach der geänderten Vorschau legt „Katalog“ mit Name und OK den Satz in
/// <c>Tab_Brauchwasser_STAMM</c> (10 Personen zu 2 kWh je Tag: 7,3 MWh im Jahr).
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilAblegenAnsichtTests
{
    [Fact]
    public void Ablegen_im_Katalog_schreibt_den_Satz()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 8, 2)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var katalog = () => dialog.Find(".epos-zapfprofil-ablegen button").Click();

        // Schon beim Öffnen trägt der Dialog die Vorschau der gespeicherten Zone: der Eintrag ist frei.
        katalog();
        Assert.False(dialog.Find(".epos-zapfprofil-ablegen-katalog").HasAttribute("aria-disabled"));
        katalog();

        dialog.InvokeAsync(() => dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single().Instance.WertChanged.InvokeAsync(10.0));
        katalog();
        // Mit der Vorschau (nach der Entprellung) ist der Eintrag frei.
        dialog.WaitForAssertion(() => Assert.False(dialog.Find(".epos-zapfprofil-ablegen-katalog").HasAttribute("aria-disabled")), TimeSpan.FromSeconds(5));
        dialog.Find(".epos-zapfprofil-ablegen-katalog").Click();
        dialog.WaitForAssertion(() => dialog.Find(".epos-zapfprofil-ablage input"), TimeSpan.FromSeconds(5));
        dialog.Find(".epos-zapfprofil-ablage input").Input("Wohnen 10 P");
        dialog.Find(".epos-zapfprofil-ablage .epos-knopf--primaer").Click();

        Assert.Empty(dialog.FindAll(".epos-zapfprofil-ablage"));
        Assert.Equal(7.3, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT " + string.Join(" + ", Enumerable.Range(1, 12).Select(m => $"\"Monat_{m}\""))
            + " FROM \"Tab_Brauchwasser_STAMM\" WHERE \"Bezeichner\" = 'Wohnen 10 P' AND \"Typ\" = 'Wohnen 10 P'")), 6);
    }
}
