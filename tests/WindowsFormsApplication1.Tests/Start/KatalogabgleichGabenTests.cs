/*
 * Checks the menu's catalog comparison against a delivery package end to end. The test seeds one
 * delivered heat pump (ReadOnly 1) and its characteristic value, copies the database file as the
 * package, and then changes both values in the live database. With the settings pointing at that
 * package and developer mode on, it renders the dialog, runs the check, confirms the restore, and
 * expects the package values back, one protocol entry and no remaining deviations. The settings
 * and developer mode are global, so the finally block restores both.
 */
using Bunit;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Katalogabgleich des Menüs (<c>KATALOGABGLEICH</c>) gegen das Paket der Auslieferungsvorlage aus
/// den Einstellungen: Fassungen beider Seiten, Prüfen zeigt den geänderten ausgelieferten Satz,
/// Wiederherstellen schreibt die Werte des Pakets zurück.
/// </summary>
[Collection("Datenbank")]
public class KatalogabgleichGabenTests
{
    [Fact]
    public void Pruefen_zeigt_den_geaenderten_Satz_und_Wiederherstellen_holt_ihn_aus_dem_Paket()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Nennleistung\", \"ReadOnly\") VALUES (4, 'Sole 10', 'Werk', 10, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_STAMM\" (\"ID_WP\", \"Temperatur\", \"COP\") VALUES (4, 0, 4.5)");
        // This runs before the file copy, so whatever it writes is also in the package.
        KatalogSchluesselSaat.Ausfuehren(null, Katalogfassung.Alle);
        string paket = Path.Combine(db.Ordner, "Vorlage.db");
        // The package is a snapshot taken here, holding Nennleistung 10 and COP 4.5, the values
        // the restore must bring back.
        File.Copy(db.Pfad, paket);
        // Neither update has a WHERE clause, which is fine because each table holds exactly one
        // row.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP_STAMM\" SET \"Nennleistung\" = 99");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kenndaten_STAMM\" SET \"COP\" = 1");
        var vorher = Dienste.Einstellungen;
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            Dienste.Einstellungen.Schreib("Auslieferungsvorlage", paket);
            // Switches developer mode on; the finally block calls it again with no arguments to
            // switch it off for later tests.
            Entwicklermodus.Ermitteln(new[] { "--entwickler" }, _ => null);
            using var ctx = new BunitContext();
            // Loose mode lets JavaScript calls without a set-up answer pass instead of failing the
            // render.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<KatalogabgleichDialog>(ctx, new ProjektDatenquelle().MenueansichtGaben("KATALOGABGLEICH"));
            // The package is a file copy of the database, so both version labels must be equal.
            Assert.Equal(dialog.Find(".epos-kabg-fassung-db").TextContent, dialog.Find(".epos-kabg-fassung-paket").TextContent);
            Assert.NotEqual(KatalogabgleichStand.Leer.FassungPaket, dialog.Find(".epos-kabg-fassung-paket").TextContent);

            dialog.Find(".epos-kabg-pruefen").Click();
            // The check updates the list asynchronously, so the assertion is retried until the
            // changed row appears.
            dialog.WaitForAssertion(() => Assert.Contains("WP:WERK_SOLE_10", dialog.Find(".epos-kabg-liste").InnerHtml));
            dialog.Find(".epos-kabg-wiederherstellen").Click();
            // Restoring asks for confirmation first; only the "Ja" button lets it proceed.
            dialog.FindAll(".epos-rueckfrage button").First(b => b.TextContent == "Ja").Click();
            dialog.WaitForAssertion(() => Assert.Equal(10.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Nennleistung\" FROM \"Tab_WP_STAMM\""))));
            // The child table is restored too: COP goes from 1 back to 4.5.
            Assert.Equal(4.5, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"COP\" FROM \"Tab_Kenndaten_STAMM\" WHERE \"ID_WP\" = 4")));
            Assert.Equal("WIEDERHERGESTELLT", Katalogabgleich.Protokoll(1).Single().Aktion);
            Assert.Empty(Katalogabgleich.Abweichungen(paket));
        }
        finally
        {
            Dienste.Einstellungen = vorher;
            Entwicklermodus.Ermitteln(Array.Empty<string>(), _ => null);
        }
    }
}
