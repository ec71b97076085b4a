using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Prüfung der Zonen im Zapfprofil, wie das Programm es öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// eine Zone ohne Nutzungsart oder Bezugsmenge ist unvollständig und zeigt das statt eines Bedarfs.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilZonenpruefungTests
{
    [Fact]
    public void Zone_ohne_Nutzungsart_steht_als_unvollstaendig_da()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ReadOnly\") VALUES (41, 'Wohnen', 1, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") "
            + "VALUES (5, 'Wohnungen', 41, 120, 2), (5, 'Laden', NULL, 80, 2), (5, 'Lager', 41, NULL, 2)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));

        var pruefen = (Func<ZapfprofilEingabeDaten, IReadOnlyList<ZapfprofilMeldung>>)gaben[nameof(ZapfprofilDialog.Pruefen)];
        Assert.Equal(new int?[] { 1, 2 }, pruefen(dialog.Instance.Eingabe).Select(m => m.Position));
        // Die zweite und dritte Zeile nennen sich unvollständig, die erste nicht.
        var werte = dialog.FindAll("td").Where(td => td.TextContent == dialog.Instance.Texte.ZoneUnvollstaendig).ToList();
        Assert.Equal(2, werte.Count);
        Assert.DoesNotContain("Wohnungen", werte.Select(td => td.ParentElement!.TextContent));
    }
}
