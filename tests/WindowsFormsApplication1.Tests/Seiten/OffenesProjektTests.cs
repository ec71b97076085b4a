/*
 * Drives the app root AppWurzel over a fresh test database to check that the project chosen on the
 * start page is the one that masks of other groups, Save As, the wizard, "recently opened" and
 * delete all work on. Wurzel wires loose JS interop, no help and the program's ProjektDatenquelle,
 * and returns the SeitenZustand the root writes the open project into. ZweiProjekte seeds one
 * catalogue climate region with two hourly rows and two projects. Tests that replace the static
 * Dienste.Projekt put it back in finally so it does not carry into later tests.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using EPOS.UI.Seiten.Assistent;
using EPOS.UI.Seiten.Start;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das offene Projekt über alle Masken (Wurzel mit der Projektquelle des Programms auf neuer
/// Datenbank, Projektkontext wie in <c>Program</c>): die Wahl auf der Startseite, das vom
/// Assistenten angelegte Projekt, „Speichern unter“, „Zuletzt geöffnet“ und „Projekt löschen“.
/// </summary>
[Collection("Datenbank")]
public class OffenesProjektTests
{
    private static (IRenderedComponent<AppWurzel> Wurzel, SeitenZustand Zustand) Wurzel(BunitContext ctx, string start)
    {
        // Loose mode lets JS calls the components make without setup return defaults instead of
        // failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        // Passed in so the test can read the open project ID the root stores.
        var zustand = new SeitenZustand();
        return (ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, start).Add(w => w.Zustand, zustand)), zustand);
    }

    /// <summary>Zwei Projekte, das zweite mit einer Klimaregion des Katalogs samt zwei Stunden.</summary>
    private static void ZweiProjekte()
    {
        // The inserts below need the schema's tables and expect fresh IDs: region 1, projects 1
        // and 2.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"Name\", \"Klimazone_DIN4710\") VALUES ('Potsdam', 'TRY04')");
        // Two temperature rows for region 1; these are the two hours counted later.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar_STAMM\" (\"ID_Klimaregion\", \"Temperatur\") VALUES (1, -3), (1, 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\", \"Erstellt\") VALUES ('Schule Nord', '2020-01-01 00:00:00'), ('Wohnpark Süd', '2020-01-01 00:00:00')");
    }

    [Fact]
    public void Die_Wahl_auf_der_Startseite_gilt_fuer_Masken_anderer_Gruppen_und_Speichern_unter()
    {
        using var db = new TestDatenbank();
        ZweiProjekte();
        // Kept to restore the global project context afterwards.
        var vorher = Dienste.Projekt;
        Dienste.Projekt = new ProjektKontextCtrl();
        try
        {
            using var ctx = new BunitContext();
            var (wurzel, zustand) = Wurzel(ctx, "STARTSEITE");

            // Choosing "2" in the start page select must open project 2 in the page state and in
            // the global context alike.
            wurzel.Find("#epos-start-variante").Change("2");
            Assert.Equal(2, zustand.ProjektId);
            Assert.Equal(2, Dienste.Projekt.Id);
            // Der Reiter „Berichte und Kosten“ der Startseite folgt der Wahl.
            var berichte = wurzel.FindComponent<Startseite>().Instance.BerichteGaben!;
            // The "Stamm" entry is a delegate, so it is invoked to read the name of the project
            // now open.
            Assert.Equal("Wohnpark Süd", ((Func<string>)berichte["Stamm"])());

            // Eine Maske einer anderen Gruppe (Erzeuger) öffnet das gewählte Projekt.
            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("PUFFER_AUSLEGUNG"));
            wurzel.WaitForAssertion(() => Assert.Contains("Wohnpark Süd", wurzel.Markup));
            // Project 1 must not appear, so the mask did not fall back to the first project.
            Assert.DoesNotContain("Schule Nord", wurzel.Markup);

            // Zurück auf der Startseite bleibt die Wahl; „Speichern unter“ wählt das offene Projekt vor.
            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("STARTSEITE"));
            wurzel.WaitForAssertion(() => Assert.Equal("2", wurzel.Find("#epos-start-variante").GetAttribute("value")));
            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("Form_ProjektSpeichernUnter"));
            // Save As is preselected with the open project's name as its source.
            wurzel.WaitForAssertion(() => Assert.Equal("Wohnpark Süd", wurzel.FindComponent<ProjektKopieDialog>().Instance.Quelle));

            // Die Kopie endet auf der Startseite mit ihrer Meldung.
            wurzel.InvokeAsync(() => wurzel.FindComponent<ProjektKopieDialog>().Instance.Geschlossen.InvokeAsync(true));
            wurzel.WaitForAssertion(() => Assert.Contains("Die Angaben wurden gespeichert.", wurzel.Markup));
            // Exactly one Startseite, so returning did not stack a second start page.
            Assert.Single(wurzel.FindComponents<Startseite>());
        }
        finally
        {
            Dienste.Projekt = vorher;
        }
    }

    [Fact]
    public void Der_Assistent_legt_an_mit_Klimaregion_und_Kunde_und_oeffnet_das_Projekt_am_gewuenschten_Reiter()
    {
        using var db = new TestDatenbank();
        ZweiProjekte();
        var vorher = Dienste.Projekt;
        Dienste.Projekt = new ProjektKontextCtrl();
        try
        {
            using var ctx = new BunitContext();
            var (wurzel, _) = Wurzel(ctx, "STARTSEITE");
            // Project 1 is open before the wizard starts, so the new project must take its place.
            wurzel.Find("#epos-start-variante").Change("1");

            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("ASSISTENT", 0));
            wurzel.WaitForAssertion(() => Assert.Single(wurzel.FindComponents<AssistentSeite>()));
            var seite = wurzel.FindComponent<AssistentSeite>().Instance;
            // SeiteGaben(1) hands out the header page's parameters; Daten is the ProjektKopfDaten
            // the page edits, so setting its fields fills the form.
            var kopf = (ProjektKopfDaten)seite.SeiteGaben(1)[nameof(ProjektKopfSeite.Daten)];
            kopf.Name = "Kita West";
            kopf.IdKlimaregion = 1;
            kopf.Kunde = "Stadt West";
            // Speichern returns null when it saved without complaint; Angelegt then reports which
            // tab to open.
            Assert.Null(seite.Speichern());
            wurzel.InvokeAsync(() => seite.Angelegt.InvokeAsync(Reiterschluessel.Erzeuger));

            // Das neue Projekt ist das offene, die Startseite zeigt den gewünschten Reiter und die Meldung.
            wurzel.WaitForAssertion(() => Assert.Equal(Reiterschluessel.Erzeuger, wurzel.FindComponent<Startseite>().Instance.AktiverReiter));
            // The new ID is read back by name to compare it with the start page's open project.
            int neu = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Kita West'"));
            Assert.Equal(neu, wurzel.FindComponent<Startseite>().Instance.ProjektId!());
            Assert.Contains("Die Angaben wurden gespeichert.", wurzel.Markup);

            // Die Region des Katalogs steht als Zeile des Projekts samt Stunden da: Startseite und Simulation lesen sie.
            Assert.Equal("Potsdam", StartseiteCtrl.ProjektKlimazone(neu));
            Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar\" s JOIN \"Tab_Projekt\" p ON p.\"ID_Klimaregion\" = s.\"ID_Klimaregion\" WHERE p.\"ID\" = ?", new DbParam("?", neu)));
            // The lock reason may be something else, but not the missing-climate-region one.
            Assert.NotEqual(MyResource.Resource.SIMENG_KEINE_KLIMAREGION, ProjektDatenquelle.SimulationSperrgrund(neu, Array.Empty<string>()));
            Assert.Equal("Stadt West", ProjektDatenquelle.Steckbrief(neu).Kunde);
            Assert.Contains(ProjektDatenquelle.Projektkoepfe(), z => z.Id == neu && z.Kunde == "Stadt West");
        }
        finally
        {
            Dienste.Projekt = vorher;
        }
    }

    [Fact]
    public void Kopie_mit_eigenem_Datum_ohne_Applikationszeile_Zuletzt_geoeffnet_und_Loeschen_in_einem_Vorgang()
    {
        using var db = new TestDatenbank();
        ZweiProjekte();
        int region;
        using (var v = DataRepository.Vorgang())
        {
            // Copies catalogue region 1 for project 2 inside the transaction and returns the new
            // region ID; Commit makes it visible to the statements below.
            region = ProjektDatenquelle.KlimaregionInsProjekt(v, 1, 2);
            v.Commit();
        }
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = ? WHERE \"ID\" = 2", new DbParam("?", region));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (2, 'Haus A'), (1, 'Schule')");
        // Writes the application row that remembers project 2; PROJEKT_ZULETZT reads it, and the
        // copy must not add a second one.
        new ApplikationCtrl { m_ID_Projekt = 2, m_szProjektname = "Wohnpark Süd" }.Update();

        // Die Kopie ist ein eigenes Projekt: eigenes Anlagedatum, eigene Region mit Stunden, keine zweite Applikationszeile.
        int kopie = ProjektDatenquelle.ProjektKopieren("Wohnpark Süd", "Wohnpark Süd 2", null, CancellationToken.None);
        // The copy gets its own creation timestamp, not the seeded one.
        Assert.NotEqual("2020-01-01 00:00:00", DataRepository.ExecuteScalar("SELECT \"Erstellt\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", kopie)));
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Applikation\""));
        long regionKopie = (long)DataRepository.ExecuteScalar("SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", kopie));
        // The copy's region is its own row with its own two hours, so deleting the source region
        // leaves the copy's hours in place.
        Assert.NotEqual(region, regionKopie);
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", regionKopie)));

        using var ctx = new BunitContext();
        var (wurzel, zustand) = Wurzel(ctx, "STARTSEITE");

        // „Zuletzt geöffnet“ öffnet das gemerkte Projekt auf der Startseite.
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("PROJEKT_ZULETZT"));
        // ProjektId on Startseite is a delegate, hence the call.
        wurzel.WaitForAssertion(() => Assert.Equal(2, wurzel.FindComponent<Startseite>().Instance.ProjektId!()));
        Assert.Equal(2, zustand.ProjektId);

        // „Projekt löschen“ löscht das Projekt mit allem, was an ihm hängt; das andere und die Kopie bleiben.
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("PROJEKT_LOESCHEN"));
        wurzel.WaitForAssertion(() => Assert.Single(wurzel.FindComponents<ProjektWahlDialog>()));
        var wahl = wurzel.FindComponent<ProjektWahlDialog>().Instance;
        var zeile = wahl.Zeilen.Single(z => z.Id == 2);
        // First the delete order for project 2 is raised, then the dialog is closed with the same
        // row.
        wurzel.InvokeAsync(() => wahl.LoeschauftragErteilt.InvokeAsync(new ProjektLoeschauftrag(new[] { zeile }, false)));
        wurzel.InvokeAsync(() => wahl.Geschlossen.InvokeAsync(zeile));
        wurzel.WaitForAssertion(() => Assert.Contains("1 Projekt(e) gelöscht.", wurzel.Markup));
        // ORDER BY ID in the subquery fixes the concatenation order: project 1 and the copy
        // remain.
        Assert.Equal("Schule Nord,Wohnpark Süd 2", DataRepository.ExecuteScalar("SELECT GROUP_CONCAT(\"Projektname\") FROM (SELECT \"Projektname\" FROM \"Tab_Projekt\" ORDER BY \"ID\")"));
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = 2"));
        // The deleted project's region hours are gone while the copy keeps its two.
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", region)));
        Assert.Equal(2L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", regionKopie)));
        // After the open project is deleted the start page holds none, shown as ID 0.
        Assert.Equal(0, wurzel.FindComponent<Startseite>().Instance.ProjektId!());
    }

    [Fact]
    public void In_der_Kultur_des_Programms_gilt_das_Dezimalkomma()
    {
        var vorher = CultureInfo.CurrentCulture;
        // CurrentCulture is set for the running thread, so the old value goes back in finally.
        CultureInfo.CurrentCulture = Program.KULTUR;
        try
        {
            // Under the program culture "2,3" parses as 2.3, and short dates read day.month.year.
            Assert.True(Zahlen.ZahlParsen("2,3", out double zahl));
            Assert.Equal(2.3, zahl);
            Assert.Equal("14.12.2026", new DateTime(2026, 12, 14).ToString("d", CultureInfo.CurrentCulture));
        }
        finally
        {
            CultureInfo.CurrentCulture = vorher;
        }
    }
}
