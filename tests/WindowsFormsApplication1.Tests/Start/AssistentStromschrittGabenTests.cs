/*
 * Sets up project 7 in a fresh test database with a climate region, one catalogue entry each for
 * process heat and power consumers, and one project row of each. It then renders AssistentSeite
 * from the project's AssistentGaben and clicks the forward button until step 4, where the process
 * heat catalogue must show. One more click reaches step 5, whose BedarfsProfileDialog must list
 * only the power consumer catalogue. Taking that catalogue row in must leave exactly one matching
 * Tab_Stromverbraucher row for project 7.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Projektassistent aus den Gaben der Projektquelle: von der Prozesswärme mit „Weiter“ zeigt der
/// Schritt Stromlastprofil den Katalog der Stromverbraucher und nimmt eine Zeile auf.
/// </summary>
[Collection("Datenbank")]
public class AssistentStromschrittGabenTests
{
    [Fact]
    public void Von_der_Prozesswaerme_weiter_zeigt_der_Stromschritt_den_Stromkatalog()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme_STAMM\" (\"Bezeichner\", \"Vorlauf\", \"Ruecklauf\") VALUES ('Lackiererei', 80, 60)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\") VALUES ('Serverraum')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (2, 7, 'Waschanlage')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Prozesswaerme\", \"Summe\") VALUES (7, 2, 1200)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (5, 7, 'Kantine')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (7, 5, 300)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentSeite>(ctx, new ProjektDatenquelle().AssistentGaben(1, 7));

        // The button is matched by the page's current WeiterText after trimming, so the label is
        // read afresh on each click.
        void Weiter() => seite.FindAll("button").First(b => b.TextContent.Trim() == seite.Instance.WeiterText).Click();
        // At most 12 clicks: if step 4 is never reached, the loop ends and the assert below fails
        // instead of the test hanging.
        for (int i = 0; i < 12 && seite.Instance.Schritt != 4; i++) Weiter();
        Assert.Equal(4, seite.Instance.Schritt);
        Assert.Contains("Lackiererei", seite.Markup);
        Weiter();

        Assert.Equal(5, seite.Instance.Schritt);
        var dialog = seite.FindComponent<BedarfsProfileDialog>();
        Assert.Contains("Serverraum", dialog.Markup);
        // Lackiererei exists only in the process heat catalogue, so its absence shows that step 5
        // shows a different catalogue rather than an extended one.
        Assert.DoesNotContain("Lackiererei", dialog.Markup);
        // Die Zeile des Stromkatalogs kommt als Stromverbraucher ins Projekt.
        var neu = dialog.Instance.Aufnehmen("Serverraum");
        Assert.Equal("Serverraum", neu.Name);
        Assert.Equal(1, Convert.ToInt32(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Stromverbraucher\" WHERE \"Bezeichner\" = 'Serverraum' AND \"ID_Projekt\" = 7")));
    }
}
