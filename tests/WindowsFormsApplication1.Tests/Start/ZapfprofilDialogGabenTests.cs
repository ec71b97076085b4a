using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Zapfprofildialogs aus der Projektquelle, geöffnet vom Brauchwasser-Blatt des
/// Gebäudekatalogdialogs: die Zonen des Projekts mit Nutzungsart und Bezugsmenge und das
/// Übernehmen des Ergebnisses in <c>Tab_TwwZone</c>.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilDialogGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Dialog_zeigt_die_Zonen_des_Projekts_und_OK_schreibt_sie_zurueck()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Haus A') RETURNING \"ID\""));
        int idN = Convert.ToInt32(Skalar("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"Bezeichner\", \"Bezugsart\") VALUES ('Mehrfamilienhaus', 2) RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"ID_Nutzungsart\", \"Bezeichner\", \"Bezugsmenge\") VALUES (7, {idN}, 'Wohnteil', 12), (8, {idN}, 'Fremd', 3)");

        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var gebaeude = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Haus A", HatProjektkopie = true })!;
        ZapfprofilOeffnung o = ((Func<string, ZapfprofilOeffnung>)gebaeude[nameof(GebaeudeKatalogDialog.ZapfprofilOeffnen)])("");
        Assert.NotNull(o.Gaben);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        string? antwort = null;
        var gaben = o.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value);
        gaben[nameof(ZapfprofilDialog.Geschlossen)] = EventCallback.Factory.Create<ZapfprofilErgebnisDaten>(this, e => antwort = o.Uebernehmen(e));
        // Without the debounce the preview is computed at once; a late timer would otherwise hold the dispatcher and leave a click queued.
        gaben[nameof(ZapfprofilDialog.EntprellungMs)] = 0;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben);
        // Only the project's zone shows, with its use type from the catalogue and its quantity.
        Assert.Contains("Schule Nord", dialog.Find(".epos-kontextzeile").TextContent);
        Assert.Single(dialog.FindAll(".epos-zapfprofil-zonen tbody tr"));
        Assert.Contains(dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>(), f => f.Instance.Auswahl == idN && f.Instance.Eintraege.Any(e => e.Name == "Mehrfamilienhaus"));
        var menge = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single();
        Assert.Equal(12.0, menge.Instance.Wert);

        // A changed quantity and a new zone reach the table on OK; the other project's zone stays.
        dialog.InvokeAsync(() => menge.Instance.WertChanged.InvokeAsync(20.0));
        dialog.FindAll("button").First(b => b.TextContent == MyResource.Resource.ADM_BTN_NEU).Click();
        Assert.Equal(2, dialog.FindAll(".epos-zapfprofil-zonen tbody tr").Count);
        dialog.FindComponent<EPOS.UI.Bausteine.SpeichernLeiste>().Find("button.epos-knopf--primaer").Click();
        Assert.Equal("", antwort);
        Assert.Equal(20.0, Convert.ToDouble(Skalar("SELECT \"Bezugsmenge\" FROM \"Tab_TwwZone\" WHERE \"Bezeichner\" = 'Wohnteil'")));
        Assert.Equal(2L, Skalar("SELECT COUNT(*) FROM \"Tab_TwwZone\" WHERE \"ID_Projekt\" = 7"));
        Assert.Equal(1L, Skalar("SELECT COUNT(*) FROM \"Tab_TwwZone\" WHERE \"ID_Projekt\" = 8"));
    }
}
