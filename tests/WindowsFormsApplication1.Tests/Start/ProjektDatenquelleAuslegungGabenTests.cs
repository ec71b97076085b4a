using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Pufferspeicher;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Auslegungsseiten aus der Projektquelle: die Seite wird wie in der Wurzel aus genau
/// ihren Gaben gebaut und zeigt die Daten des Projekts aus der Datenbank.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleAuslegungGabenTests
{
    [Fact]
    public void Pufferauslegung_zeigt_die_Puffer_des_Projekts_und_oeffnet_sie_mit_ihren_Daten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Nutzung_Heizung\", \"Verwendung\") VALUES "
            + "(1, 5, 'Puffer Heizung', 800, 55, 1, NULL), (2, 5, 'Kältespeicher', 500, NULL, NULL, 'Kaelte'), (3, 6, 'Fremder Puffer', 300, NULL, 1, NULL)");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        Assert.Null(quelle.PufferAuslegungGaben(0));
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, quelle.PufferAuslegungGaben(5));
        Assert.True(seite.Instance.ZeigtUebersicht);
        Assert.Contains("Puffer Heizung", seite.Markup);
        Assert.DoesNotContain("Fremder Puffer", seite.Markup);
        Assert.Equal(new[] { false, true }, seite.Instance.Uebersicht!.Zeilen.OrderBy(z => z.IdPuffer).Select(z => z.Kaelte));

        // Opening a tank reads its row into the start data; without an id only the project.
        var oeffnen = seite.Instance.UebersichtDienste!.Oeffnen;
        var daten = oeffnen(1).Daten;
        Assert.Equal(("Puffer Heizung", 55.0, true, "Schule Süd"), (daten.PufferBezeichner, daten.VorlaufC, daten.Eingabe.KlasseHeizung, daten.Projektname));
        Assert.Null(oeffnen(null).Daten.IdPuffer);
        Assert.Null(oeffnen(3).Daten.IdPuffer);
    }
}
