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
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\", \"Beschreibung\", \"Bearbeiter\", \"Erstellt\", \"Geaendert\") VALUES "
            + "(1, 'Schule Nord', 4, 'Sanierung', 'Meier', '2025-03-01 08:00:00', '2025-04-02 09:30:00'), (2, 'Bad Ost', 0, '', '', NULL, 'kein Datum')");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        Assert.Null(quelle.ProjektVarianteGaben(9));
        var variante = ProjektDatenquelleKatalogGabenTests.Zeigen<ProjektVarianteDialog>(ctx, quelle.ProjektVarianteGaben(1));
        Assert.Equal("Schule Nord", variante.Instance.StammName);
        Assert.Equal(new[] { "Bad Ost", "Schule Nord" }, variante.Instance.Zeilen.Select(z => z.Name));
        Assert.Equal((DateTime?)new DateTime(2025, 4, 2, 9, 30, 0), variante.Instance.Zeilen[1].Geaendert);
        Assert.Null(variante.Instance.Zeilen[0].Geaendert);

        var kopie = ProjektDatenquelleKatalogGabenTests.Zeigen<ProjektKopieDialog>(ctx, quelle.ProjektKopieGaben());
        Assert.Contains("Bad Ost", kopie.Markup);
        var pruefen = kopie.Instance.Pruefen!;
        Assert.Equal(DuplizierBefund.NamenLeer, pruefen("Schule Nord", "  "));
        Assert.Equal(DuplizierBefund.QuelleFehlt, pruefen("Schule Süd", "Neu"));
        Assert.Equal(DuplizierBefund.ZielExistiert, pruefen("Schule Nord", " Bad Ost "));
        Assert.Equal(DuplizierBefund.Ok, pruefen("Schule Nord", "Schule Nord 2"));

        ProjektKopfDaten? felder = kopie.Instance.Quellfelder!("Schule Nord");
        Assert.NotNull(felder);
        Assert.Equal(("Sanierung", "Meier", 4, new DateTime(2025, 3, 1, 8, 0, 0)),
            (felder!.Beschreibung, felder.Bearbeiter, felder.IdKlimaregion, felder.Erstelldatum));
        Assert.Null(kopie.Instance.Quellfelder!("Schule Süd"));
        Assert.Equal(2, quelle.TransferDaten()!.Projekte.Count);
    }
}
