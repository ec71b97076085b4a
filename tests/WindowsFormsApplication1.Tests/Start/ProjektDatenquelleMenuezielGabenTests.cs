/*
 * Drives the ribbon's generator-catalogue entries end to end on a fresh database. It seeds rows
 * into each master table, renders the application root with a real ProjektDatenquelle, opens each
 * menu target through OeffneMaske and checks that the browser of the matching kind shows the
 * seeded row. One root instance serves every step, so each OeffneMaske replaces the open mask and
 * FindComponent finds the dialog shown last. The BHKW browser's save, efficiency and delete paths
 * are then checked against the table, followed by the heat-pump, project-transfer and settings
 * targets.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Katalogverwaltungen der Erzeuger aus dem Menüband (<see cref="ProjektDatenquelle.ErzeugerKatalogGaben"/>)
/// auf einer neuen Datenbank: der Menüpunkt öffnet in der Wurzel den Katalogbrowser über der
/// Stammtabelle; Speichern schreibt einen eigenen Satz, ein ausgelieferter bleibt unberührt.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleMenuezielGabenTests
{
    [Fact]
    public void Menuepunkte_der_Erzeuger_oeffnen_den_Katalogbrowser_und_schreiben_nur_eigene_Saetze()
    {
        // The database is disposed at the end of the method; the base schema has to exist before
        // the inserts below, since they target its tables.
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // ReadOnly 0 marks an own record and 1 a delivered one; only the BHKW table gets one of
        // each, so write protection is checked there.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Firma\", \"Ptherm\", \"Brennstoff\", \"Brennwert\", \"ReadOnly\") VALUES ('Kessel 40', 'Therma', 40, 'Erdgas', 1, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"Bezeichner\", \"Firma\", \"Pel\", \"Ptherm\", \"ReadOnly\") VALUES ('Modul 50', 'Motor', 50, 80, 0), ('Geliefert 20', 'Werk', 20, 40, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren_STAMM\" (\"Bezeichner\", \"Firma\", \"Aperturflaeche\", \"h0\", \"ReadOnly\") VALUES ('Flach 2.3', 'Sonnwerk', 2.3, 79, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"Bezeichner\", \"Hersteller\", \"Gesamtvolumen\", \"ReadOnly\") VALUES ('Puffer 800', 'Tankbau', 800, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"Bezeichner\", \"Firma\", \"Typ\", \"Nennleistung\", \"ReadOnly\") VALUES ('Sole 12', 'Erdwärme', 'Sole-Wasser', 12, 0)");
        using var ctx = new BunitContext();
        // Loose mode lets components call JavaScript without each call being set up in the test.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // The root reads its data through IProjektQuelle, so registering a real ProjektDatenquelle
        // makes every mask read the test database.
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));

        // Jeder Menüpunkt der Erzeugerkataloge zeigt den Browser seiner Art mit dem Satz der Stammtabelle.
        foreach (var (ziel, art, satz) in new[]
        {
            ("Form_Heizkessel_Admin", KatalogBrowserArt.Heizkessel, "Kessel 40"),
            ("Form_BHKWAdmin", KatalogBrowserArt.Bhkw, "Modul 50"),
            ("Form_SolarKollektorenAdmin", KatalogBrowserArt.Solarkollektoren, "Flach 2.3"),
            ("Form_PufferSp_Admin", KatalogBrowserArt.Pufferspeicher, "Puffer 800"),
        })
        {
            // The target must also appear in the menu table, so the test covers the ribbon entry
            // and not only the mask.
            Assert.Contains(Menuetabelle.Alle, p => p.Ziel == ziel);
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske(ziel)));
            // OeffneMaske runs on the renderer's dispatcher, so the check is retried until the new
            // browser has rendered.
            wurzel.WaitForAssertion(() => Assert.Equal(art, wurzel.FindComponent<KatalogBrowserDialog>().Instance.Art));
            Assert.Contains(satz, wurzel.Markup);
        }

        // Der Puffer bringt seinen Editor mit; die Felder lesen Volumen und Hersteller aus ihren Spalten.
        var puffer = wurzel.FindComponent<KatalogBrowserDialog>().Instance;
        // After the loop the open browser is the buffer catalogue; FIRMA is read from the
        // Hersteller column and VOLUMEN from Gesamtvolumen, both as text.
        Assert.Equal(("Tankbau", "800"), (puffer.Wege.Detail("Puffer 800").Single(f => f.Schluessel == "FIRMA").Wert, puffer.Wege.Detail("Puffer 800").Single(f => f.Schluessel == "VOLUMEN").Wert));
        // The editor content is rendered in its own fragment outside the root, built from the
        // parameters EditorGaben returns for the record.
        var editor = ctx.Render(puffer.EditorInhalt(puffer.EditorGaben("Puffer 800", false, _ => { })));
        Assert.Equal("Tankbau", editor.FindComponent<PufferSpKatalogDialog>().Instance.Daten.Firma);

        // Speichern schreibt die Felder des eigenen BHKW-Satzes; der ausgelieferte wird weder geschrieben noch gelöscht.
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("Form_BHKWAdmin"));
        wurzel.WaitForAssertion(() => Assert.Equal(KatalogBrowserArt.Bhkw, wurzel.FindComponent<KatalogBrowserDialog>().Instance.Art));
        var wege = wurzel.FindComponent<KatalogBrowserDialog>().Instance.Wege;
        var felder = wege.Detail("Modul 50");
        // Field values are strings; "55" is expected to land in the Pel column as 55.0.
        felder.Single(f => f.Schluessel == "PEL").Wert = "55";
        Assert.True(wege.Speichern!("Modul 50", felder).Ok);
        Assert.Equal(55.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Pel\" FROM \"Tab_BHKW_STAMM\" WHERE \"Bezeichner\" = 'Modul 50'")));
        // The delivered record (ReadOnly 1) is refused even though its fields are unchanged.
        Assert.False(wege.Speichern("Geliefert 20", wege.Detail("Geliefert 20")).Ok);

        // Das Blatt zeigt el und th; der Gesamtwirkungsgrad folgt ihnen schon beim Eintippen (0,32 + 0,6 = 0,92).
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_BHKW_STAMM\" SET \"Wirkungsgrad_el\" = 0.3, \"Wirkungsgrad_th\" = 0.6, \"Wirkungsgrad\" = 0.9 WHERE \"Bezeichner\" = 'Modul 50'");
        // Reopening after the UPDATE makes the browser read the new efficiencies from the table.
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("Form_BHKWAdmin"));
        var blatt = wurzel.FindComponent<KatalogBrowserDialog>();
        blatt.FindAll("span.epos-zeilenzelle--name").First(z => z.TextContent.Contains("Modul 50")).Click();
        // Finds an input through the resource key shown as its label text.
        AngleSharp.Dom.IElement Eingabe(string text) => blatt.FindAll("label").First(l => l.QuerySelector(".epos-feld-text")?.TextContent == text).QuerySelector("input")!;
        // Numbers are formatted with the current culture, so the check holds where the decimal
        // separator is a comma.
        Assert.Equal((0.9).ToString(CultureInfo.CurrentCulture), Eingabe("BHKWK_LBL_WIRKUNGSGRAD").GetAttribute("value"));
        Eingabe("BHKWK_LBL_WIRKUNGSGRAD_EL").Input((0.32).ToString(CultureInfo.CurrentCulture));
        // The total is recomputed on input and rendered again, hence the retry: 0.32 + 0.6 gives
        // 0.92.
        blatt.WaitForAssertion(() => Assert.Equal((0.92).ToString(CultureInfo.CurrentCulture), Eingabe("BHKWK_LBL_WIRKUNGSGRAD").GetAttribute("value")));
        Assert.False(wege.Loeschen!("Geliefert 20").Ok);
        Assert.True(wege.Loeschen("Modul 50").Ok);
        // Only the delivered row is left, so GROUP_CONCAT returns that single name.
        Assert.Equal("Geliefert 20", DataRepository.ExecuteScalar("SELECT GROUP_CONCAT(\"Bezeichner\") FROM \"Tab_BHKW_STAMM\""));

        // Form_WP zeigt den Stammdialog der Wärmepumpe über Tab_WP_STAMM, PROJEKT_TRANSFER den Projekttransfer.
        wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("Form_WP")));
        // NeuBeimStart false shows that the heat-pump dialog opens on existing data rather than on
        // a new record.
        wurzel.WaitForAssertion(() => Assert.False(wurzel.FindComponent<WaermepumpeStammDialog>().Instance.NeuBeimStart));
        Assert.Contains("Sole 12", wurzel.Markup);
        wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("PROJEKT_TRANSFER")));
        wurzel.WaitForAssertion(() => Assert.NotNull(wurzel.FindComponent<ProjektTransferDialog>().Instance.Daten));

        // EINSTELLUNGEN zeigt die geöffnete Datenbank; Speichern schreibt die Aufbauwahl in die Einstellungen.
        var vorher = Dienste.Einstellungen;
        try
        {
            // Settings are written to a file in the test database folder, away from the user's own
            // settings.
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("EINSTELLUNGEN")));
            var einstellungen = wurzel.WaitForComponent<EinstellungenDialog>().Instance;
            // The dialog shows only the file name of the open database, not its path.
            Assert.Equal(Path.GetFileName(DataRepository.GetDBPath()), einstellungen.Satz.DbName);
            // Speichern returns a task; the flag saved as true is read back below as the number 1.
            Assert.True(einstellungen.Speichern(new Einstellungensatz { AufbauwahlImmerNaechster = true }, false).Result.Ok);
            Assert.Equal(1, Dienste.Einstellungen.LiesZahl("AufbauwahlImmerNaechster", 0));
        }
        finally { Dienste.Einstellungen = vorher; }
    }
}
