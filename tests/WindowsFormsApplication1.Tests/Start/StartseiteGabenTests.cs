using System.Text.Json;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Start;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Startseite aus den Gaben der Projektquelle: Projektwahl und Klimaregion kommen aus der
/// Datenbank, das Speichern der Klimaregion schreibt ins Projekt, und ohne Wahl wird nichts geschrieben;
/// jede Kachel findet ihr Bild unter den ausgelieferten Inhalten des Programms.
/// </summary>
[Collection("Datenbank")]
public class StartseiteGabenTests
{
    [Fact]
    public void Startseite_zeigt_Projekt_und_Klimaregion_und_speichert_die_gewaehlte_Region()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"Bezeichner\") VALUES ('Potsdam'), ('Bremerhaven')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\", \"ID_Klimaregion\") VALUES ('Grundschule Nord', 1)");
        var quelle = new ProjektDatenquelle();
        var gaben = quelle.StartseiteGaben(1)!;

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var cut = ctx.Render(b =>
        {
            b.OpenComponent<Startseite>(0);
            b.AddMultipleAttributes(1, gaben!);
            b.CloseComponent();
        });

        Assert.True(cut.FindComponent<Startseite>().Instance.ProjektOffen);
        Assert.Contains("Grundschule Nord", cut.Find("#epos-start-variante").TextContent);
        var klima = cut.FindComponent<Suchauswahl>();
        Assert.Equal(1, klima.Instance.Auswahl);
        Assert.Contains("Potsdam", cut.Markup);

        // Without a choice the save is refused and the project keeps its region.
        var speichern = (Func<int, (bool Fehler, string Text)>)gaben["KlimaSpeichern"]!;
        Assert.True(speichern(0).Fehler);
        Assert.True(speichern(99).Fehler);
        Assert.True(((Func<int, (bool Fehler, string Text)>)quelle.StartseiteGaben(0)!["KlimaSpeichern"]!)(2).Fehler);

        cut.InvokeAsync(() => klima.Instance.AuswahlChanged.InvokeAsync(2));
        cut.Find(".epos-speichervermerk button").Click();
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = 1"));
        Assert.Equal(2, cut.FindComponent<Suchauswahl>().Instance.Auswahl);
        Assert.Equal("Bremerhaven", StartseiteCtrl.ProjektKlimazone(1));
    }

    [Fact]
    public void Jede_Startkachel_findet_ihr_Bild_unter_den_ausgelieferten_Inhalten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var kacheln = ((Func<IReadOnlyList<StartKachel>>)new ProjektDatenquelle().StartseiteGaben(0)!["Kacheln"]!)();
        // Die Wege, die das Programm ausliefert (MapStaticAssets liest dieselbe Liste).
        using var liste = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WindowsFormsApplication1.staticwebassets.endpoints.json")));
        var wege = liste.RootElement.GetProperty("Endpoints").EnumerateArray().Select(e => e.GetProperty("Route").GetString()).ToHashSet();
        Assert.All(kacheln, k => Assert.Contains(Kachelbilder.Quelle(k.Schluessel), wege));
    }
}
