using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Pufferseite des Projektassistenten (Seite 13) aus den Gaben der Projektquelle: die
/// Pufferverwaltung der Seite nimmt einen Katalogpuffer auf und entfernt ihn, der Lauf des
/// Assistenten folgt; ein aus dem Katalog angelegter Puffer wird verbunden und benannt.
/// </summary>
[Collection("Datenbank")]
public class AssistentPufferseiteGabenTests
{
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Pufferseite_legt_an_entfernt_und_benennt_Puffer_im_Lauf_des_Assistenten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 1000', 'Pufferspeicher', 1000)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(13, true);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentPufferSeite>(ctx, seiteGaben(13).ToDictionary(g => g.Key, g => (object?)g.Value));
        var wege = seite.Instance.Wege;
        Assert.Empty(wege.Puffer());

        // Die Verwaltung der Seite nimmt den Katalogpuffer auf: er steht im Projekt und im Lauf.
        var dialog = seite.FindComponent<PufferspeicherDialog>().Instance;
        var zeile = seite.InvokeAsync(() => dialog.Aufnehmen!(3, false)).Result.Zeile;
        // Wie nach „<<“ steht die Zeile in der Liste; gewählt zeigt sie „geladen von“ und ihre Verbindungen.
        dialog.Zeilen.Add(zeile);
        seite.Render();
        seite.Find(".epos-projektzeile").Click();
        var aufgenommen = Assert.Single(wege.Puffer());
        Assert.Same(aufgenommen, wege.PufferZu(zeile.Schluessel));
        Assert.Contains(MyResource.Resource.WIZP_NIEMAND, seite.Markup);
        Assert.Same(aufgenommen, seite.FindComponent<Pufferverbindung>().Instance.Puffer);
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 12"));

        // Entfernen nimmt ihn aus Projekt und Lauf.
        seite.InvokeAsync(() => dialog.Entfernen!(zeile)).Wait();
        Assert.Empty(wege.Puffer());
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = 7"));

        // Aus dem Katalog angelegt, mit der Wärmepumpe verbunden, nennt der Pufferweg der Wärmepumpe ihn.
        var (neu, meldung) = wege.PufferAnlegen("Puffer 1000", "");
        Assert.Null(meldung);
        var wp = wege.Lader(neu!).Single(e => e.Bezeichner == "WP Halle");
        Assert.Equal(MyResource.Resource.WIZP_DIREKT, wege.PufferText(wp));
        Assert.Null(wege.Verbinden(wp, neu!, null));
        Assert.StartsWith(neu!.Bezeichner + " (", wege.PufferText(wp));
        Assert.Equal(MyResource.Resource.WIZP_KATALOG_LEER, wege.PufferAnlegen("Unbekannt", "").Item2);
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\""));

        // Neue Erzeuger sind die, die nach dem gemerkten Stand ins Projekt kamen.
        wege.StandMerken();
        Assert.Empty(wege.NeueErzeuger());
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Hof', 4)");
        Assert.Equal("WP Hof", Assert.Single(wege.NeueErzeuger()).Bezeichner);
        Assert.Empty(wege.NeueErzeuger());
        Assert.True(wege.FrageStellen());
    }
}
