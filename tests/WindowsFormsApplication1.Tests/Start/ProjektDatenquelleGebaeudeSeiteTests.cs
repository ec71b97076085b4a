/*
 * Checks that page 2 of the wizard from AssistentGaben, with the project inserted as ID 7, is
 * active and that its Gaben render GebaeudeDialog with only that project's building.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gebäudeseite des Projektassistenten: die Gaben aus <c>SeiteGaben(2)</c> tragen die Gebäude
/// des Projekts aus Tab_Gebaeude in den Gebäudedialog.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleGebaeudeSeiteTests
{
    [Fact]
    public void Seite_zwei_zeigt_die_Gebaeude_des_Projekts_im_Gebaeudedialog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Turnhalle Ost')");
        // This building belongs to project 8 and must not appear on the page for project 7.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (8, 'Fremdbau')");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        Assert.True(((Func<int, bool>)gaben["SeiteAktiv"]!)(2));
        var seite = ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(2);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // The page's dictionary is spread onto GebaeudeDialog as its parameters.
        var cut = ctx.Render(b =>
        {
            b.OpenComponent<GebaeudeDialog>(0);
            b.AddMultipleAttributes(1, seite);
            b.CloseComponent();
        });
        // Only the building rows with ID_Projekt 7 reach the dialog.
        Assert.Contains("Turnhalle Ost", cut.Markup);
        Assert.DoesNotContain("Fremdbau", cut.Markup);
    }
}
