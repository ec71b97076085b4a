/*
 * Tests the project masks "save as variant" and "save as" through the dictionaries that
 * ProjektDatenquelle returns for them. The first test renders both dialogs with the shared Zeigen
 * helper and checks the listed projects, the date parsing, the copy checks and the header fields
 * read from Tab_Projekt. The second test calls the duplicate delegate directly on a small graph of
 * buildings, links, a heat pump and a plant. It asserts that every cross reference in the copy
 * points at the copied rows while the source project stays as it was.
 */
using Bunit;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Projektmasken aus der Projektquelle: „Als Variante speichern“ und „Speichern
/// unter“ werden wie in der Wurzel aus ihren Gaben gebaut; Prüfung und Kopffelder lesen Tab_Projekt.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleProjektGabenTests
{
    [Fact]
    public void Variante_und_Kopie_zeigen_die_Projekte_und_pruefen_gegen_die_Datenbank()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The second project has empty text, a NULL creation date and an unreadable change date,
        // so the fallbacks can be checked.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\", \"Beschreibung\", \"Bearbeiter\", \"Erstellt\", \"Geaendert\") VALUES "
            + "(1, 'Schule Nord', 4, 'Sanierung', 'Meier', '2025-03-01 08:00:00', '2025-04-02 09:30:00'), (2, 'Bad Ost', 0, '', '', NULL, 'kein Datum')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (4, 1, 4, 'Potsdam')");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // An unknown project ID yields no parameters at all.
        Assert.Null(quelle.ProjektVarianteGaben(9));
        // Zeigen, from another test class, renders the component with the given dictionary as its
        // parameters.
        var variante = ProjektDatenquelleKatalogGabenTests.Zeigen<ProjektVarianteDialog>(ctx, quelle.ProjektVarianteGaben(1));
        Assert.Equal("Schule Nord", variante.Instance.StammName);
        // Rows come sorted by name, so Bad Ost comes before Schule Nord.
        Assert.Equal(new[] { "Bad Ost", "Schule Nord" }, variante.Instance.Zeilen.Select(z => z.Name));
        Assert.Equal((DateTime?)new DateTime(2025, 4, 2, 9, 30, 0), variante.Instance.Zeilen[1].Geaendert);
        // The unreadable "kein Datum" becomes null instead of throwing.
        Assert.Null(variante.Instance.Zeilen[0].Geaendert);

        var kopie = ProjektDatenquelleKatalogGabenTests.Zeigen<ProjektKopieDialog>(ctx, quelle.ProjektKopieGaben());
        Assert.Contains("Bad Ost", kopie.Markup);
        var pruefen = kopie.Instance.Pruefen!;
        // A name of only spaces counts as empty.
        Assert.Equal(DuplizierBefund.NamenLeer, pruefen("Schule Nord", "  "));
        // A source name that is not in the table is reported before the target is checked.
        Assert.Equal(DuplizierBefund.QuelleFehlt, pruefen("Schule Süd", "Neu"));
        // The target name is trimmed, so " Bad Ost " hits the existing project.
        Assert.Equal(DuplizierBefund.ZielExistiert, pruefen("Schule Nord", " Bad Ost "));
        Assert.Equal(DuplizierBefund.Ok, pruefen("Schule Nord", "Schule Nord 2"));

        ProjektKopfDaten? felder = kopie.Instance.Quellfelder!("Schule Nord");
        Assert.NotNull(felder);
        // The header fields carry the description, editor, climate region 4 and the parsed
        // creation date of the source.
        Assert.Equal(("Sanierung", "Meier", 4, new DateTime(2025, 3, 1, 8, 0, 0)),
            (felder!.Beschreibung, felder.Bearbeiter, felder.IdKlimaregion, felder.Erstelldatum));
        Assert.Null(kopie.Instance.Quellfelder!("Schule Süd"));
        // The transfer data list both projects of the database.
        Assert.Equal(2, quelle.TransferDaten()!.Projekte.Count);
    }

    [Fact]
    public async Task Speichern_unter_kopiert_das_Projekt_tief_und_lehnt_vergebene_Namen_ab()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 1 gets a small graph: building 5, link row 7 back to it with Anzahl 2, heat pump
        // 3 and plant 4 that points at that heat pump.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"Beschreibung\", \"Bearbeiter\") VALUES (1, 'Schule Nord', 'Sanierung', 'Meier'), (2, 'Bad Ost', '', '')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"ID_ProjektGebaeude\", \"ID_Stamm\", \"Gebaeudename\") VALUES (5, 1, 7, 99, 'Haus A'), (6, 2, NULL, 99, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektGebaeude\" (\"ID\", \"ID_Projekt\", \"ID_Gebaeude\", \"Anzahl\") VALUES (7, 1, 5, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\") VALUES (3, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (4, 1, 8, 'WP 1', 3)");
        var gaben = new ProjektDatenquelle().ProjektKopieGaben()!;
        // The duplicate delegate takes the source, the target, progress and cancellation; progress
        // is passed as null here.
        var duplizieren = (Func<string, string, IProgress<KopierStand>, CancellationToken, Task<int>>)gaben["Duplizieren"]!;
        var felder = (Func<string, string, string, string, VerwaltungsfelderErgebnis>)gaben["Verwaltungsfelder"]!;

        // A taken target name (after trimming) returns 0 and copies nothing, so both counts stay
        // at 2.
        Assert.Equal(0, await duplizieren("Schule Nord", " Bad Ost ", null!, CancellationToken.None));
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\""));
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude\""));

        // The new ID is returned, and the name is stored trimmed, since the query below finds
        // 'Schule Nord 2'.
        int neu = await duplizieren("Schule Nord", " Schule Nord 2 ", null!, CancellationToken.None);
        Assert.True(neu > 2);
        Assert.Equal("Sanierung", DataRepository.ExecuteScalar("SELECT \"Beschreibung\" FROM \"Tab_Projekt\" WHERE \"ID\" = ? AND \"Projektname\" = 'Schule Nord 2'", new DbParam("?", neu)));
        var geb = DataRepository.GetDataTable("SELECT \"ID\", \"ID_ProjektGebaeude\", \"ID_Stamm\", \"Gebaeudename\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?", new DbParam("?", neu)).Rows.Cast<System.Data.DataRow>().Single();
        var zu = DataRepository.GetDataTable("SELECT \"ID\", \"ID_Gebaeude\", \"Anzahl\" FROM \"Z_ProjektGebaeude\" WHERE \"ID_Projekt\" = ?", new DbParam("?", neu)).Rows.Cast<System.Data.DataRow>().Single();
        object wp = DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP\" WHERE \"ID_Projekt\" = ?", new DbParam("?", neu));
        var anlage = DataRepository.GetDataTable("SELECT \"ID_WP\", \"ID_Type\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", new DbParam("?", neu)).Rows.Cast<System.Data.DataRow>().Single();
        // The building is copied under a new ID rather than shared with the source.
        Assert.NotEqual(5L, geb[0]);
        // The copy's ID_ProjektGebaeude points at the copied link row, while ID_Stamm 99 is a
        // catalogue reference and stays as it is.
        Assert.Equal((zu[0], 99L, "Haus A"), (geb[1], geb[2], geb[3]));
        // The copied link row points back at the copied building and keeps Anzahl 2.
        Assert.Equal((geb[0], 2L), (zu[1], zu[2]));
        Assert.NotEqual(3L, wp);
        // The copied plant points at the copied heat pump and keeps its type 8 and name.
        Assert.Equal((wp, 8L, "WP 1"), (anlage[0], anlage[1], anlage[2]));
        // Das alte Projekt bleibt, wie es war.
        Assert.Equal(7L, DataRepository.ExecuteScalar("SELECT \"ID_ProjektGebaeude\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = 5"));
        Assert.Equal(5L, DataRepository.ExecuteScalar("SELECT \"ID_Gebaeude\" FROM \"Z_ProjektGebaeude\" WHERE \"ID\" = 7"));
        Assert.Equal(3L, DataRepository.ExecuteScalar("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 4"));
        // The source project still has exactly one building.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = 1"));

        // A target project that does not exist writes nothing.
        Assert.Equal(VerwaltungsfelderBefund.ZielFehlt, felder("Schule Süd", "", "", "").Befund);
        Assert.Equal(VerwaltungsfelderBefund.Geschrieben, felder("Schule Nord 2", "Kopie", "Kunde X", "Kurz").Befund);
        // The fourth argument of Verwaltungsfelder is stored in the new project's Bearbeiter
        // column.
        Assert.Equal("Kurz", DataRepository.ExecuteScalar("SELECT \"Bearbeiter\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", neu)));
    }
}
