/*
 * Checks the project packages (.wpx) of the project transfer. Anlegen seeds a project with fixed
 * ids whose rows point at one another, so the tests can see that an import assigns new ids and
 * rewrites those references. The tests drive ProjektTransferDaten both directly and through the
 * rendered ProjektTransferDialog. File prompts come from Dateiwahl through the static
 * Dienste.Datei, which is restored in finally. The cases covered are name clashes, variants and
 * their stems, energy carriers matched by name, batch import from a folder, and damaged packages
 * that must leave the database as it was.
 */
using System.IO.Compression;
using Bunit;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Projektpakete des Projekttransfers: die Ausfuhr eines Projekts und seine Einfuhr ergeben
/// ein gleiches Projekt mit neuen Ids und umgeschriebenen Verweisen; ein kaputtes Paket schreibt nichts.
/// </summary>
[Collection("Datenbank")]
public class ProjektpaketGabenTests
{
    /// <summary>
    /// Every prompt returns the fixed path, and for the batch import that path is a folder; a null
    /// path is handed on as it is.
    /// </summary>
    private sealed class Dateiwahl(string? pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad!);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad!);
    }

    /// <summary>
    /// A progress sink with no handler, shared by all tests here; the progress messages are
    /// discarded.
    /// </summary>
    private static readonly Progress<string> Melder = new();

    private static long Zahl(string sql, params object[] werte) =>
        Convert.ToInt64(DataRepository.ExecuteScalar(sql, werte.Select(w => new DbParam("?", w)).ToArray()));

    /// <summary>
    /// Fixed ids make the references checkable: building 5 points at assignment 7 and at 99 through
    /// ID_Stamm, assignment 7 points back at building 5 with count 2, and plant 4 of type 8 points
    /// at heat pump 3. No row with id 99 is created, and the import test expects that value to be
    /// kept.
    /// </summary>
    private static ProjektTransferDaten Anlegen()
    {
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"Beschreibung\", \"Bearbeiter\") VALUES (1, 'Schule Nord', 'Sanierung', 'Meier')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"ID_ProjektGebaeude\", \"ID_Stamm\", \"Gebaeudename\") VALUES (5, 1, 7, 99, 'Haus A')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektGebaeude\" (\"ID\", \"ID_Projekt\", \"ID_Gebaeude\", \"Anzahl\") VALUES (7, 1, 5, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Nennleistung\") VALUES (3, 1, 12.0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (4, 1, 8, 'WP 1', 3)");
        return new ProjektDatenquelle().TransferDaten()!;
    }

    [Fact]
    public async Task Ausfuhr_und_Einfuhr_ergeben_ein_gleiches_Projekt_mit_neuen_Ids()
    {
        using var db = new TestDatenbank();
        ProjektTransferDaten daten = Anlegen();
        string pfad = Path.Combine(Path.GetTempPath(), "paket-" + Guid.NewGuid().ToString("N") + ".wpx");
        var vorher = Dienste.Datei;
        try
        {
            // Ohne Dateiwahl (Browser-Wirt) bleibt der Pfad leer und der Dialog tut nichts.
            Assert.Equal("", await daten.PaketSchreiben!("Schule Nord.wpx"));
            Dienste.Datei = new Dateiwahl(pfad);
            // PaketSchreiben now gets the path from the Dateiwahl stub, and the export writes
            // there.
            Assert.True(daten.Exportieren("Schule Nord", Array.Empty<string>(), await daten.PaketSchreiben!("Schule Nord.wpx"), Melder));
            // No project named Schule Süd exists, so the export reports false.
            Assert.False(daten.Exportieren("Schule Süd", Array.Empty<string>(), pfad + ".x", Melder));
            PaketVorschau vorschau = daten.Vorschau(await daten.PaketLesen!());
            // The preview reads the package header: source project name, schema version equal to
            // Paketanhebung.SCHEMAVERSION, and no error.
            Assert.Equal(("Schule Nord", Paketanhebung.SCHEMAVERSION, ""), (vorschau.Quellprojekt, vorschau.Schemastand, vorschau.Fehler));

            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            Assert.Contains("Schule Nord", ctx.Render<ProjektTransferDialog>(p => p.Add(d => d.Daten, daten)).Markup);

            // Der Name ist vergeben: Abbrechen schreibt nichts, ein neuer Name wird frei gezählt.
            Assert.Equal(0, daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.Abbrechen, Melder).Id);
            // With an empty target name and the name already taken, NeuerName yields "Schule Nord
            // (2)", and the description comes along.
            ImportErgebnis ein = daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder);
            Assert.True(ein.Id > 1, ein.Fehler);
            Assert.Equal(("Schule Nord (2)", "Sanierung"), ((string)DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", ein.Id)),
                (string)DataRepository.ExecuteScalar("SELECT \"Beschreibung\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", ein.Id))));
            long geb = Zahl("SELECT \"ID\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?", ein.Id);
            long zu = Zahl("SELECT \"ID\" FROM \"Z_ProjektGebaeude\" WHERE \"ID_Projekt\" = ?", ein.Id);
            long wp = Zahl("SELECT \"ID\" FROM \"Tab_WP\" WHERE \"ID_Projekt\" = ?", ein.Id);
            // The new rows' ids, taken together, differ from the source's (5, 7, 3).
            Assert.NotEqual((5L, 7L, 3L), (geb, zu, wp));
            // The building now points at the new assignment, while the catalog reference 99 is
            // kept unchanged.
            Assert.Equal((zu, 99L), (Zahl("SELECT \"ID_ProjektGebaeude\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", geb), Zahl("SELECT \"ID_Stamm\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", geb)));
            Assert.Equal((geb, 2L), (Zahl("SELECT \"ID_Gebaeude\" FROM \"Z_ProjektGebaeude\" WHERE \"ID\" = ?", zu), Zahl("SELECT \"Anzahl\" FROM \"Z_ProjektGebaeude\" WHERE \"ID\" = ?", zu)));
            // The plant points at the new heat pump and keeps type 8; the heat pump keeps its 12.0
            // nominal power.
            Assert.Equal((wp, 8L), (Zahl("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", ein.Id), Zahl("SELECT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", ein.Id)));
            Assert.Equal(12.0, DataRepository.ExecuteScalar("SELECT \"Nennleistung\" FROM \"Tab_WP\" WHERE \"ID\" = ?", new DbParam("?", wp)));
            // The source's assignment 7 still points at building 5, so the import did not rewrite
            // the source rows.
            Assert.Equal(5L, Zahl("SELECT \"ID_Gebaeude\" FROM \"Z_ProjektGebaeude\" WHERE \"ID\" = 7"));

            // Überschreiben ersetzt das vorhandene Projekt samt seinen Zeilen.
            ImportErgebnis ersetzt = daten.Importieren(pfad, "Schule Nord (2)", ProjektExportImportCtrl.BeiVorhandenem.Ueberschreiben, Melder);
            // The replacement gets a new id above the replaced one; the counts stay at the source
            // plus one copy, so the rows of the replaced project are gone rather than left behind.
            Assert.True(ersetzt.Id > ein.Id, ersetzt.Fehler);
            Assert.Equal((2L, 2L, 2L), (Zahl("SELECT COUNT(*) FROM \"Tab_Projekt\""), Zahl("SELECT COUNT(*) FROM \"Tab_Gebaeude\""), Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\"")));

            // Eine Variante nennt ihren Stamm im Kopf; eingeführt wird sie an den Stamm gebunden, der hier steht.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (50, 'Schule Nord - Dämmung')");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (50, 1, 'Dämmung')");
            Assert.True(daten.Exportieren("Schule Nord - Dämmung", Array.Empty<string>(), pfad, Melder));
            // The preview of a variant package names the stem it came from.
            Assert.Equal("Schule Nord", daten.Vorschau(pfad).StammQuelle);
            ImportErgebnis variante = daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder);
            // Variantenbindungen maps a variant's project id to its stem id and label; the
            // imported variant is bound to project 1, the local Schule Nord. The is var pattern
            // only names the lookup result.
            Assert.Equal((1, "Dämmung"), ProjektDatenquelle.Variantenbindungen()[variante.Id] is var b ? (b.StammId, b.Bezeichner) : default);

            // Ein Stamm führt seine gewählten Varianten mit; sie kommen an den neuen Stamm gebunden an.
            Assert.True(daten.Exportieren("Schule Nord", new[] { "Schule Nord - Dämmung" }, pfad, Melder));
            // The pfad file now holds the stem package with its one chosen variant.
            Assert.Equal(new[] { "Schule Nord - Dämmung" }, daten.Vorschau(pfad).Varianten);
            // With the target name Schule Ost, the carried variant is named "Schule Ost - Dämmung"
            // and is bound to the new stem's id.
            ImportErgebnis ost = daten.Importieren(pfad, "Schule Ost", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder);
            long ostVariante = Zahl("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Ost - Dämmung'");
            Assert.Equal((ost.Id, "Dämmung"), ProjektDatenquelle.Variantenbindungen()[(int)ostVariante] is var o ? (o.StammId, o.Bezeichner) : default);

            // After project 1 is renamed, no project is called Schule Nord; the project returned
            // by importing the stem package again must have no variant binding.
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"Projektname\" = 'Schule Alt' WHERE \"ID\" = 1");
            Assert.False(ProjektDatenquelle.Variantenbindungen().ContainsKey(daten.Importieren(pfad, "", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder).Id));
        }
        finally
        {
            Dienste.Datei = vorher;
            File.Delete(pfad);
        }
    }

    [Fact]
    public void Die_Energietraeger_des_Projekts_kommen_mit_und_zeigen_auf_die_gleichnamigen_der_Ziel_Datenbank()
    {
        // The path is declared before both databases because the package written in the source
        // database is read in the target one; both TestDatenbank instances stay alive until the
        // method ends.
        string pfad;
        double?[] preiseQuelle;
        using var quelle = new TestDatenbank();
        ProjektTransferDaten daten = Anlegen();
        // Source carriers are Erdgas 1 and Strom 2. Strom has a price with no project, Erdgas a
        // price for project 1, the project uses both carriers, and plant 4 runs on Strom.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\") VALUES (1, 'Erdgas', 'gas', 0.08), (2, 'Strom', 'strom', 0.30)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_price\" (\"carrier_id\", \"ID_Projekt\", \"valid_from\", \"arbeitspreis\") VALUES (2, NULL, '2020-01-01', 0.31), (1, 1, '2020-01-01', 0.09)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1), (1, 2)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = 2 WHERE \"ID\" = 4");
        pfad = Path.Combine(quelle.Ordner, "Nord.wpx");
        Assert.True(daten.Exportieren("Schule Nord", Array.Empty<string>(), pfad, Melder));
        // Collects the first out value of PreisSatz for carriers 1 and 2 in project 1; the last
        // assertion pins these at 0.09 and 0.31, the project price for Erdgas and the general
        // price for Strom.
        preiseQuelle = new[] { 1, 2 }.Select(c => { KostenEmissionRechner.PreisSatz(1, c, "", out double? a, out _, out _); return a; }).ToArray();

        // Die Ziel-Datenbank führt Erdgas unter anderer Id und kennt Strom nicht; ihr Träger 1 ist Netzstrom.
        using var ziel = new TestDatenbank();
        // Statements from here on run against the target database, which is seeded with the same
        // project and then gets its own carriers.
        daten = Anlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"price_work\") VALUES (1, 'Netzstrom', 0.5), (7, 'Erdgas', 0.08)");
        ImportErgebnis ein = daten.Importieren(pfad, "Import", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder);
        Assert.True(ein.Id > 0, ein.Fehler);
        // The target had no Strom, so the import must have added one; its new id is looked up by
        // name.
        long strom = Zahl("SELECT \"id\" FROM \"energy_carrier\" WHERE \"name\" = 'Strom'");
        // ORDER BY ID keeps the settings rows in inserted order: Erdgas maps to 7, not to id 1
        // (Netzstrom), and Strom maps to its new id.
        Assert.Equal(new[] { 7L, strom }, DataRepository.GetDataTable("SELECT \"ID_Energieträger\" FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
            new DbParam("?", ein.Id)).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])));
        Assert.Equal((7L, strom), (Zahl("SELECT \"carrier_id\" FROM \"energy_price\" WHERE \"ID_Projekt\" = ?", ein.Id), Zahl("SELECT \"ID_Carrier\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", ein.Id)));
        // The prices, looked up through the mapped ids for the imported project, equal the
        // source's.
        Assert.Equal(preiseQuelle, new[] { 7, (int)strom }.Select(c => { KostenEmissionRechner.PreisSatz(ein.Id, c, "", out double? a, out _, out _); return a; }).ToArray());
        Assert.Equal(new double?[] { 0.09, 0.31 }, preiseQuelle);
    }

    [Fact]
    public void Das_zweite_gewaehlte_Paket_kommt_unter_seinem_eigenen_Namen_herein()
    {
        using var db = new TestDatenbank();
        ProjektTransferDaten daten = Anlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (2, 'Halle')");
        string nord = Path.Combine(db.Ordner, "Nord.wpx"), halle = Path.Combine(db.Ordner, "Halle.wpx");
        // Both exports must succeed; Halle is a plain project with no child rows.
        Assert.True(daten.Exportieren("Schule Nord", Array.Empty<string>(), nord, Melder) && daten.Exportieren("Halle", Array.Empty<string>(), halle, Melder));
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ctx.Render<ProjektTransferDialog>(p => p.Add(d => d.Daten, daten));
        // The dialog opens on its export tab, so the import tab is chosen by the button text.
        dialog.FindAll(".epos-reiter-knopf").First(k => k.TextContent == "Importieren").Click();
        var vorher = Dienste.Datei;
        try
        {
            // Erst Nord, dann Halle gewählt: der von Nord vorbelegte Zielname weicht dem von Halle.
            foreach (string pfad in new[] { nord, halle })
            {
                // Each click on the file button reads the path the stub holds at that moment, so
                // Nord is chosen first and Halle second.
                Dienste.Datei = new Dateiwahl(pfad);
                dialog.Find(".epos-transfer-dateien").Click();
            }
        }
        finally { Dienste.Datei = vorher; }
        // The ternary keeps the assertion failing until the import button has rendered.
        dialog.WaitForAssertion(() => Assert.Contains("Halle", dialog.FindAll(".epos-transfer-import").Count > 0 ? dialog.Markup : ""));
        dialog.Find(".epos-transfer-import").Click();
        // Halle already exists, so the import must arrive as "Halle (2)".
        dialog.WaitForAssertion(() => Assert.Equal(1L, Zahl("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"Projektname\" = ?", "Halle (2)")));
    }

    [Fact]
    public void Der_Sammelimport_liest_die_Pakete_des_Ordners_Stamm_vor_Variante_und_schreibt_den_Bericht()
    {
        using var quelle = new TestDatenbank();
        ProjektTransferDaten daten = Anlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (50, 'Schule Nord - Dämmung')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (50, 1, 'Dämmung')");
        // Die Variante steht im Ordner vor ihrem Stamm; eingelesen wird der Stamm zuerst.
        string ordner = Path.Combine(quelle.Ordner, "Pakete");
        Directory.CreateDirectory(ordner);
        // File names sort the variant before the stem, and the stem is exported without variants.
        Assert.True(daten.Exportieren("Schule Nord - Dämmung", Array.Empty<string>(), Path.Combine(ordner, "A_Variante.wpx"), Melder)
            && daten.Exportieren("Schule Nord", Array.Empty<string>(), Path.Combine(ordner, "B_Stamm.wpx"), Melder));

        using var ziel = new TestDatenbank();
        // The target needs only the base schema, so the imported stem and variant are its only
        // projects.
        SchemaMigration.BasisschemaAnlegen();
        daten = new ProjektDatenquelle().TransferDaten()!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ctx.Render<ProjektTransferDialog>(p => p.Add(d => d.Daten, daten));
        dialog.FindAll(".epos-reiter-knopf").First(k => k.TextContent == "Importieren").Click();
        var vorher = Dienste.Datei;
        try
        {
            // For the batch import the stub answers the folder prompt with the package folder.
            Dienste.Datei = new Dateiwahl(ordner);
            dialog.Find(".epos-transfer-dateien").Click();
        }
        finally { Dienste.Datei = vorher; }
        dialog.WaitForAssertion(() => Assert.Contains("A_Variante.wpx", dialog.Markup));
        dialog.Find(".epos-transfer-import").Click();
        // The report is expected in the package folder under the stem package's name.
        string bericht = Path.Combine(ordner, "B_Stamm_Importbericht.txt");
        dialog.WaitForAssertion(() => Assert.True(File.Exists(bericht)));
        long stamm = Zahl("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Nord'");
        long variante = Zahl("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'Schule Nord - Dämmung'");
        // The variant is bound to the stem imported in the same run.
        Assert.Equal(((int)stamm, "Dämmung"), ProjektDatenquelle.Variantenbindungen()[(int)variante] is var b ? (b.StammId, b.Bezeichner) : default);
        Assert.Contains("A_Variante.wpx", File.ReadAllText(bericht));

        // Ein zweiter Lauf mit „Abbrechen“ überspringt beide, mit „Neuer Name“ kommen beide umbenannt herein.
        SammelImportBilanz nochmal = daten.ImportierenMehrere!(new[] { Path.Combine(ordner, "B_Stamm.wpx"), Path.Combine(ordner, "A_Variante.wpx") },
            ProjektExportImportCtrl.BeiVorhandenem.Abbrechen, new Progress<ImportFortschritt>());
        Assert.Equal((2, 0, false), (nochmal.Uebersprungen, nochmal.Fehler, nochmal.EtwasGeschrieben));
        // Only the stem package is imported again: one rename, and three projects in all (stem,
        // variant, renamed stem).
        nochmal = daten.ImportierenMehrere!(new[] { Path.Combine(ordner, "B_Stamm.wpx") }, ProjektExportImportCtrl.BeiVorhandenem.NeuerName, new Progress<ImportFortschritt>());
        Assert.Equal((1, 3L), (nochmal.Umbenannt, Zahl("SELECT COUNT(*) FROM \"Tab_Projekt\"")));
    }

    [Fact]
    public void Ein_kaputtes_Paket_schreibt_nichts()
    {
        using var db = new TestDatenbank();
        ProjektTransferDaten daten = Anlegen();
        string pfad = Path.Combine(Path.GetTempPath(), "paket-" + Guid.NewGuid().ToString("N") + ".wpx");
        try
        {
            // A plain text file is not a ZIP archive: the preview reports an error, and the import
            // returns id 0.
            File.WriteAllText(pfad, "kein ZIP");
            Assert.NotEqual("", daten.Vorschau(pfad).Fehler);
            Assert.Equal(0, daten.Importieren(pfad, "Neu", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder).Id);

            // Ein Paket, dessen Wärmepumpe eine Spalte trägt, die es hier nicht gibt: der Fehler
            // kommt nach den ersten Tabellen, der Vorgang nimmt alles zurück.
            File.Delete(pfad);
            Assert.True(daten.Exportieren("Schule Nord", Array.Empty<string>(), pfad, Melder));
            // The heat pump entry is replaced by deleting it and creating a new one with columns
            // ID, ID_Projekt and Gibtsnicht and one row. The writer is declared after the archive,
            // so it is disposed first and its JSON is flushed before the archive is written.
            using (ZipArchive zip = ZipFile.Open(pfad, ZipArchiveMode.Update))
            {
                zip.GetEntry("Tab_WP.json")!.Delete();
                using var w = new StreamWriter(zip.CreateEntry("Tab_WP.json").Open());
                w.Write("{\"Spalten\":[\"ID\",\"ID_Projekt\",\"Gibtsnicht\"],\"Zeilen\":[[3,1,5]]}");
            }
            ImportErgebnis ein = daten.Importieren(pfad, "Neu", ProjektExportImportCtrl.BeiVorhandenem.NeuerName, Melder);
            // A failed import returns id 0 and a non-empty error.
            Assert.Equal(0, ein.Id);
            Assert.NotEqual("", ein.Fehler);
            // Only Anlegen's one project, building and plant remain, so the rows written before
            // the failure were rolled back.
            Assert.Equal((1L, 1L, 1L), (Zahl("SELECT COUNT(*) FROM \"Tab_Projekt\""), Zahl("SELECT COUNT(*) FROM \"Tab_Gebaeude\""), Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\"")));
        }
        finally
        {
            File.Delete(pfad);
        }
    }
}
