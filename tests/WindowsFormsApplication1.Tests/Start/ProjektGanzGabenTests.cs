/*
 * Checks that a project travels whole through copy, variant, package export and import, and
 * deletion, and that the start page and the transfer dialog report what happened. Each test opens
 * a fresh TestDatenbank, seeds a project with Anlegen and then works through ProjektDatenquelle,
 * either directly or through components rendered with bUnit. Eigen measures what a project reaches
 * through rows that belong to it, and the tests compare that tuple with GANZ. The static
 * Dienste.Datei is swapped only inside try blocks and restored in finally.
 */
using Bunit;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using EPOS.UI.Seiten.Start;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Ein Projekt ganz: Kopie, Variante, Paket (in dieselbe und in eine neue Datenbank) und Löschen
/// nehmen die Zonen am Gebäude, die Stundenwerte der Lastgänge, die Stunden der Region und die
/// Kostenzeile und die Sperrfenster der Anlage mit, jede Zeile und jeder Verweis der eigene; die Öffnen-Liste markiert Varianten;
/// Kachel und Transferbericht sagen, was geschah.
/// </summary>
[Collection("Datenbank")]
public class ProjektGanzGabenTests
{
    /// <summary>
    /// File service stub: every open, save and folder prompt returns the one path given to the
    /// constructor, so dialogs run without a user; titles, filters and suggested names are ignored.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// Runs a scalar query and binds each argument, in order, to one positional ? parameter;
    /// callers convert the returned object themselves.
    /// </summary>
    private static object Wert(string sql, params object[] werte) =>
        DataRepository.ExecuteScalar(sql, werte.Select(w => new DbParam("?", w)).ToArray());

    /// <summary>
    /// „Schule Nord“ mit Region des Katalogs (zwei Stunden), Gebäude mit zwei Zonen, einem
    /// Wärmelastgang (1 + 2 + 3 kWh) und einer Kostenzeile über 24.000 € an seiner Anlage.
    /// </summary>
    private static int Anlegen(string name = "Schule Nord")
    {
        // The catalog region inserted next is the first region row, which is why the two hour rows
        // (-3 and 4) and the later KlimaregionInsProjekt call refer to region 1.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"Name\", \"Klimazone_DIN4710\") VALUES ('Potsdam', 'TRY04')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar_STAMM\" (\"ID_Klimaregion\", \"Temperatur\") VALUES (1, -3), (1, 4)");
        int id = Convert.ToInt32(Wert("INSERT INTO \"Tab_Projekt\" (\"Projektname\") VALUES (?) RETURNING \"ID\"", name));
        using (var v = DataRepository.Vorgang())
        {
            // KlimaregionInsProjekt gets catalog region 1 and the project id, and the region id it
            // returns is stored on the project; Eigen counts hours only through a region whose
            // ID_Projekt is this project.
            v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = ? WHERE \"ID\" = ?", new DbParam("?", ProjektDatenquelle.KlimaregionInsProjekt(v, 1, id)), new DbParam("?", id));
            v.Commit();
        }
        long geb = Convert.ToInt64(Wert("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (?, 'Haus A') RETURNING \"ID\"", id));
        // Two zones give Eigen's zone count of 2.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\") VALUES (?, 'EG'), (?, 'OG')", new DbParam("?", geb), new DbParam("?", geb));
        long gang = Convert.ToInt64(Wert("INSERT INTO \"Tab_Waermebedarf\" (\"ID_Projekt\", \"Bezeichner\") VALUES (?, 'Last') RETURNING \"ID\"", id));
        // Values 1.0, 2.0 and 3.0 sum to the 6.0 kWh in GANZ.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (?, 1, 1.0), (?, 2, 2.0), (?, 3, 3.0)",
            new DbParam("?", gang), new DbParam("?", gang), new DbParam("?", gang));
        // Eigen reads the curve id through Waermebedarfzeilen and calls Single, so the project
        // must end up with exactly one such row.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (?, ?, 1.0)", new DbParam("?", id), new DbParam("?", gang));
        long anlage = Convert.ToInt64(Wert("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"Bezeichner\") VALUES (?, 'Kessel') RETURNING \"ID\"", id));
        // Eigen sums this 24000 only while the plant belongs to the same project as the cost row.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"ID_Anlage\", \"EingegebenerWert\") VALUES (?, 1, ?, 24000.0)",
            new DbParam("?", id), new DbParam("?", anlage));
        // Eigen does not read the blocking window; the deletion test checks that Tab_Sperrfenster
        // is empty afterwards.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Sperrfenster\" (\"ID_Energieanlage\", \"VonH\", \"DauerH\") VALUES (?, 11, 2)", new DbParam("?", anlage));
        return id;
    }

    /// <summary>
    /// Was das Projekt über seine eigenen Zeilen erreicht: Zonen seines Gebäudes, Stunden seiner
    /// Region, Summe seines Lastgangs (über die Zuordnung der Wärmebedarfsseite) und seine Kosten an seiner Anlage.
    /// </summary>
    private static (long Zonen, long Stunden, double Waerme, double Kosten) Eigen(int id)
    {
        // Each query joins back to the project id, so a copy whose project still points at the
        // source's region counts 0 hours, and a cost row whose plant belongs to the source counts
        // 0. IFNULL turns an empty sum into 0.0, so missing rows show up as a mismatch against
        // GANZ.
        int gang = ProjektDatenquelle.Waermebedarfzeilen(id).Single().IdGanglinie;
        return ((long)Wert("SELECT COUNT(*) FROM \"Tab_Zone\" z JOIN \"Tab_Gebaeude\" g ON g.\"ID\" = z.\"ID_Gebaeude\" WHERE g.\"ID_Projekt\" = ?", id),
            (long)Wert("SELECT COUNT(*) FROM \"Tab_Solar\" s JOIN \"Tab_Klimaregion\" k ON k.\"ID\" = s.\"ID_Klimaregion\" "
                + "JOIN \"Tab_Projekt\" p ON p.\"ID_Klimaregion\" = k.\"ID\" AND k.\"ID_Projekt\" = p.\"ID\" WHERE p.\"ID\" = ?", id),
            Convert.ToDouble(Wert("SELECT IFNULL(SUM(d.\"Wert\"), 0.0) FROM \"Tab_WaermebedarfDaten\" d JOIN \"Tab_Waermebedarf\" w ON w.\"ID\" = d.\"ID_Ganglinie\" "
                + "WHERE w.\"ID\" = ? AND w.\"ID_Projekt\" = ?", gang, id)),
            Convert.ToDouble(Wert("SELECT IFNULL(SUM(k.\"EingegebenerWert\"), 0.0) FROM \"Tab_ProjektWerte\" k JOIN \"Tab_Energieanlagen\" a "
                + "ON a.\"ID\" = k.\"ID_Anlage\" AND a.\"ID_Projekt\" = k.\"ProjektID\" WHERE k.\"ProjektID\" = ?", id)));
    }

    /// <summary>
    /// Expected tuple for a project built by Anlegen: 2 zones, 2 region hours, 1 + 2 + 3 = 6.0 kWh,
    /// and 24000.0 in costs.
    /// </summary>
    private static readonly (long, long, double, double) GANZ = (2L, 2L, 6.0, 24000.0);

    [Fact]
    public async Task Kopie_Variante_und_Loeschen_nehmen_Zonen_Lastgang_Stunden_und_Kostenzeile_mit()
    {
        using var db = new TestDatenbank();
        int quelle = Anlegen();
        var daten = new ProjektDatenquelle();
        // The copy function is taken from the gift dictionary under Duplizieren and cast to its
        // delegate type; a different signature throws InvalidCastException.
        var duplizieren = (Func<string, string, IProgress<KopierStand>, CancellationToken, Task<int>>)daten.ProjektKopieGaben()!["Duplizieren"]!;
        int kopie = await duplizieren("Schule Nord", "Schule Süd", null!, CancellationToken.None);
        // The call returns the variant's name, the stem plus " - Dach", not its id, so the id is
        // looked up by that name.
        Assert.Equal("Schule Nord - Dach", daten.ProjektVarianteUebernehmen(quelle, new ProjektVarianteWahl("Dach", 0)));
        int variante = Convert.ToInt32(Wert("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Nord - Dach'"));
        Assert.Equal(GANZ, Eigen(kopie));
        Assert.Equal(GANZ, Eigen(variante));

        // Gelöscht bleibt keine Zeile der drei Projekte, auch keine Kindzeile.
        Assert.Equal("", daten.ProjekteLoeschen(new[] { quelle, kopie, variante }, false));
        // Only project tables are listed, not the _STAMM catalog ones; the table name is the
        // assertion message.
        foreach (string t in new[] { "Tab_Zone", "Tab_Gebaeude", "Tab_WaermebedarfDaten", "Z_ProjektWaermebedarf", "Tab_Solar", "Tab_Klimaregion", "Tab_ProjektWerte", "Tab_Energieanlagen", "Tab_Sperrfenster" })
            Assert.True((long)Wert("SELECT COUNT(*) FROM \"" + t + "\"") == 0, t);
    }

    [Fact]
    public void Pakete_tragen_Kindzeilen_und_eigene_Verweise_in_dieselbe_und_eine_neue_Datenbank()
    {
        // The unique temporary name keeps runs apart; finally deletes the file even when an
        // assertion fails.
        string pfad = Path.Combine(Path.GetTempPath(), "ganz-" + Guid.NewGuid().ToString("N") + ".wpx");
        var melder = new Progress<string>();
        try
        {
            using (new TestDatenbank())
            {
                Anlegen();
                ProjektTransferDaten daten = new ProjektDatenquelle().TransferDaten()!;
                Assert.True(daten.Exportieren("Schule Nord", Array.Empty<string>(), pfad, melder));
                // The package is imported beside the still existing source; the import's error
                // text serves as the assertion message.
                ImportErgebnis ein = daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, melder);
                Assert.True(ein.Id > 0, ein.Fehler);
                Assert.Equal(GANZ, Eigen(ein.Id));
            }
            using (new TestDatenbank())
            {
                // In der neuen Datenbank trägt ein anderes Projekt die Ids der Quelle.
                int halle = Anlegen("Halle");
                ProjektTransferDaten daten = new ProjektDatenquelle().TransferDaten()!;
                ImportErgebnis ein = daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, melder);
                // The import must not reuse Halle's ids, so its project id comes after Halle's;
                // both projects still reach GANZ, which means no imported reference landed on
                // Halle's rows.
                Assert.True(ein.Id > halle, ein.Fehler);
                Assert.Equal(GANZ, Eigen(ein.Id));
                Assert.Equal(GANZ, Eigen(halle));
            }
        }
        finally
        {
            File.Delete(pfad);
        }
    }

    [Fact]
    public void Die_Oeffnen_Liste_markiert_Varianten_mit_ihrem_Stamm()
    {
        using var db = new TestDatenbank();
        int stamm = Anlegen();
        var daten = new ProjektDatenquelle();
        daten.ProjektVarianteUebernehmen(stamm, new ProjektVarianteWahl("Dach", 0));
        using var ctx = new BunitContext();
        // Loose JS interop lets the components make JS calls without setup; exactly one row, the
        // variant, must carry the variant class.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var liste = ctx.Render<Projektliste>(p => p.Add(l => l.Zeilen, daten.Projekte()));
        Assert.Single(liste.FindAll(".epos-projektliste-zeile--variante"));
        Assert.Contains("Schule Nord - Dach", liste.Find(".epos-projektliste-zeile--variante").TextContent);
    }

    [Fact]
    public void Die_Kachel_zuletzt_geoeffnet_meldet_wie_der_Menuepunkt_ein_geloeschtes_Projekt()
    {
        using var db = new TestDatenbank();
        int id = Anlegen();
        // The project is stored as the current one and then deleted, so the last-opened tile
        // points at a project that no longer exists.
        new ApplikationCtrl { m_ID_Projekt = id, m_szProjektname = "Schule Nord" }.Update();
        var quelle = new ProjektDatenquelle();
        Assert.Equal("", quelle.ProjekteLoeschen(new[] { id }, false));
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(quelle);
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "STARTSEITE").Add(w => w.Zustand, new SeitenZustand()));
        var startseite = wurzel.FindComponent<Startseite>().Instance;
        // The click runs through the start page's Geklickt callback inside the renderer's
        // dispatcher; WaitForAssertion retries until KeinZuletztText appears.
        wurzel.InvokeAsync(() => startseite.Geklickt!("ZULETZT"));
        wurzel.WaitForAssertion(() => Assert.Contains(wurzel.Instance.KeinZuletztText, wurzel.Markup));
    }

    [Fact]
    public void Der_Bericht_des_Sammelexports_heisst_Export()
    {
        using var db = new TestDatenbank();
        Anlegen();
        // The second project gives the batch export two projects, and the end check expects one
        // .wpx file for each.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\") VALUES ('Halle')");
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(db.Ordner);
        try
        {
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var dialog = ctx.Render<ProjektTransferDialog>(p => p.Add(d => d.Daten, new ProjektDatenquelle().TransferDaten()));
            var liste = dialog.FindComponent<EPOS.UI.Bausteine.Katalogliste>().Instance;
            // Allewahl with Mehrfachalle(true, …) selects every listed project before the folder
            // and export buttons are clicked.
            dialog.InvokeAsync(() => liste.Allewahl.InvokeAsync(new EPOS.UI.Bausteine.Katalogliste.Mehrfachalle(true, null!)));
            dialog.Find(".epos-transfer-ordner-knopf").Click();
            dialog.Find(".epos-transfer-export").Click();
            dialog.WaitForAssertion(() => Assert.Contains("Export abgeschlossen", dialog.Markup));
            Assert.DoesNotContain("Import abgeschlossen", dialog.Markup);
            Assert.Equal(2, Directory.GetFiles(db.Ordner, "*.wpx").Length);
        }
        finally
        {
            Dienste.Datei = vorher;
        }
    }
}
