using Bunit;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Seite der Solarkollektoren im Assistenten, aus genau ihren Gaben
/// (<see cref="ProjektDatenquelle.SolarkollektorenSeiteGaben"/>) auf einer neuen Datenbank gebaut:
/// sie zeigt die Anlagen des Projekts, und das Aufnehmen aus dem Katalog samt Übernehmen kommt in
/// der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class SolarkollektorenSeiteGabenTests
{
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Seite_zeigt_die_Kollektoren_des_Projekts_und_nimmt_einen_Katalogsatz_auf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Aperturflaeche\", \"ReadOnly\", \"h0\", \"k1\", \"k2\") VALUES (5, 'Flach 2.3', 'Sonnwerk', 2.3, 0, 79, 3.8, 0.01)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Aperturflaeche\") VALUES (9, 7, 'Röhre 3', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (7, 2, 'Dach Süd', 4, 9)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (8, 2, 'Fremd', 2, 9)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<SolarkollektorenDialog>(ctx,
            ProjektDatenquelle.SolarkollektorenSeiteGaben(7)?.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Dach Süd", seite.Markup);
        Assert.DoesNotContain("Fremd", seite.Markup);
        Assert.Null(ProjektDatenquelle.SolarkollektorenSeiteGaben(0));

        // Der Katalogsatz wird als Projektkopie mit Anlage aufgenommen; OK schreibt die Eingaben der Anlage.
        seite.FindAll(".epos-katalogliste tr").Single().Click();
        seite.FindAll("button").First(b => b.TextContent == seite.Instance.LabelHinzu).Click();
        Assert.Equal(2L, Wert("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 2"));
        Assert.Equal(5L, Wert("SELECT k.\"ID_Stamm\" FROM \"Tab_Energieanlagen\" a JOIN \"Tab_Solarkollektoren\" k ON k.\"ID\" = a.\"ID_Solar\" WHERE a.\"Bezeichner\" = 'Flach 2.3' AND k.\"ID_Projekt\" = 7"));
        // Die Kennlinie des Kollektors geht mit in die Kopie, sonst liefert er im Lauf nichts.
        Assert.Equal("79.0|3.8|0.01", Wert("SELECT \"h0\" || '|' || \"k1\" || '|' || \"k2\" FROM \"Tab_Solarkollektoren\" WHERE \"ID_Stamm\" = 5"));
        seite.FindAll("button").First(b => b.TextContent == seite.Instance.OkText).Click();
        Assert.Equal(0L, Wert("SELECT \"Neigung\" FROM \"Tab_Energieanlagen\" WHERE \"Bezeichner\" = 'Flach 2.3'"));
    }
}
