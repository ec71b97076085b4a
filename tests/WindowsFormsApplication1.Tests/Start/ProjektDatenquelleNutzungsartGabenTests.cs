using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Nutzungsartenverwaltung: der Dialog wird wie in der Wurzel aus genau ihren Gaben
/// gebaut und zeigt die Nutzungsarten der Datenbank mit ihrem Satz.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleNutzungsartGabenTests
{
    [Fact]
    public void Nutzungsartenverwaltung_zeigt_Liste_und_Satz_der_Datenbank()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\") VALUES ('Wohnen Mehrfamilienhaus', 60.0, 'NORM', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwParameter_STAMM\" (\"Bezeichner\", \"Katalogversion\") VALUES ('Katalog', '2024.1')");
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben();
        Assert.NotNull(gaben);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<TwwNutzungsartAdminDialog>(0);
            b.AddMultipleAttributes(1, gaben!.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        var dialog = wirt.FindComponent<TwwNutzungsartAdminDialog>();
        dialog.WaitForAssertion(() => Assert.Contains("Wohnen Mehrfamilienhaus", dialog.Markup));

        // The first row is chosen and its record read: delivered, so it stays locked, with the catalogue version.
        var satz = ((Func<int, TwwNutzungsartDetailDaten?>)gaben!["Detail"]!)(1);
        Assert.NotNull(satz);
        Assert.True(satz!.Auslieferung);
        Assert.Equal("2024.1", satz.Katalogversion);
        Assert.NotEmpty(satz.AendernGrund);
        Assert.Null(((Func<int, TwwNutzungsartDetailDaten?>)gaben["Detail"]!)(99));
    }
}
