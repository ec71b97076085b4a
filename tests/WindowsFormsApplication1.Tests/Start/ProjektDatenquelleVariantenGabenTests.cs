using Bunit;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Varianten aus der Projektquelle: „Als Variante speichern“ kopiert ein Projekt und bindet die
/// Kopie an das Stammprojekt (Tab_Projektvariante); Projektliste, Steckbrief und die Übersicht der
/// Berichte lesen die Bindung; „Speichern unter“ bindet nicht.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleVariantenGabenTests
{
    [Fact]
    public async Task Variante_wird_kopiert_an_den_Stamm_gebunden_und_in_Liste_Steckbrief_und_Uebersicht_gelesen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"Beschreibung\") VALUES (1, 'Schule Nord', 'Sanierung'), (2, 'Bad Ost', '')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\") VALUES (3, 1), (4, 2)");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        // Aus dem Stamm: die Kopie des geöffneten Projekts heißt „Stamm - Bezeichner“ und ist gebunden.
        Assert.Equal("Schule Nord - Dach", quelle.ProjektVarianteUebernehmen(1, new ProjektVarianteWahl(" Dach ", 0)));
        int dach = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Nord - Dach'"));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"ID_Projekt\" = ?", new DbParam("?", dach)));
        Assert.Equal("Sanierung", DataRepository.ExecuteScalar("SELECT \"Beschreibung\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", dach)));

        // Aus der Variante: der Stamm bleibt „Schule Nord“, der Inhalt kommt aus der gewählten Quelle.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ProjektVarianteDialog>(ctx, quelle.ProjektVarianteGaben(dach));
        Assert.Equal("Schule Nord", dialog.Instance.StammName);
        Assert.Equal("Schule Nord - PV", dialog.Instance.Zielname!(" PV"));
        ProjektKopfZeile zeile = dialog.Instance.Zeilen.Single(z => z.Id == dach);
        Assert.Equal((1, "Schule Nord", "Dach"), (zeile.StammId, zeile.StammName, zeile.Bezeichner));
        Assert.False(dialog.Instance.Zeilen.Single(z => z.Id == 1).IstVariante);
        Assert.Equal("Schule Nord - PV", quelle.ProjektVarianteUebernehmen(dach, new ProjektVarianteWahl("PV", 2)));
        int pv = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Nord - PV'"));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Projektvariante\" WHERE \"ID_Projekt\" = ?", new DbParam("?", pv)));
        Assert.Equal(4L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP\"")); // Quelle Bad Ost kopiert

        // Kein Bezeichner, vergebener Name, fehlendes Projekt: keine Variante.
        Assert.Equal("", quelle.ProjektVarianteUebernehmen(1, new ProjektVarianteWahl("  ", 0)));
        Assert.Equal("", quelle.ProjektVarianteUebernehmen(1, new ProjektVarianteWahl("Dach", 0)));
        Assert.Equal("", quelle.ProjektVarianteUebernehmen(9, new ProjektVarianteWahl("Neu", 0)));
        Assert.Equal(4L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\""));

        // „Speichern unter“ einer Variante ergibt einen eigenen Stamm.
        var duplizieren = (Func<string, string, IProgress<KopierStand>, CancellationToken, Task<int>>)quelle.ProjektKopieGaben()!["Duplizieren"]!;
        int kopie = await duplizieren("Schule Nord - Dach", "Turnhalle", null!, CancellationToken.None);
        Assert.False(ProjektDatenquelle.Projektkoepfe().Single(z => z.Id == kopie).IstVariante);

        // Steckbrief: Stamm der Variante, Zahl der Varianten des Stamms.
        Assert.Equal(("Schule Nord", 0), (ProjektDatenquelle.Steckbrief(dach).StammName, ProjektDatenquelle.Steckbrief(dach).Varianten));
        Assert.Equal(("", 2), (ProjektDatenquelle.Steckbrief(1).StammName, ProjektDatenquelle.Steckbrief(1).Varianten));

        // Übersicht der Berichte: nur Stämme zur Wahl, Stamm zuerst, dann die Varianten.
        var seite = ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(dach)!["SeitenGaben"]!)(BerichteKostenSeite.SEITE_UEBERSICHT);
        UebersichtStand stand = ((Func<UebersichtStand>)seite["Laden"])();
        Assert.Equal(new[] { "Bad Ost", "Schule Nord", "Turnhalle" }, stand.Staemme.Select(s => s.Name));
        Assert.Equal(1, stand.StammId);
        Assert.Equal(new[] { (1, true, "Schule Nord"), (dach, false, "Dach"), (pv, false, "PV") },
            stand.Zeilen.Select(z => (z.IdProjekt, z.IstStamm, z.Bezeichner)));
        var reiter = ProjektDatenquelleKatalogGabenTests.Zeigen<BerichteKostenSeite>(ctx, quelle.BerichteKostenGaben(dach));
        reiter.InvokeAsync(() => reiter.Instance.Zeige(BerichteKostenSeite.SEITE_UEBERSICHT));
        Assert.Contains("Schule Nord - PV", reiter.Markup);
        // Anlegen aus der Übersicht: derselbe Weg, mit Meldung.
        Assert.Equal("Schule Nord - Keller", ((Func<int, string, string>)seite["Zielname"])(0, "Keller"));
        var anlegen = (Func<int, string, VariantenAktionErgebnis>)seite["VarianteAnlegen"];
        Assert.True(anlegen(pv, "Keller").Gelungen);
        Assert.False(anlegen(pv, "Keller").Gelungen);
        Assert.Equal(3, ProjektDatenquelle.Variantenzahl(1));
    }
}
