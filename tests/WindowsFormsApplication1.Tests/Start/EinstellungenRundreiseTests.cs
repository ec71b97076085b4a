/*
 * Renders the app root with bUnit on a fresh database, opens masks through OeffneMaske and works
 * on the dialog instances directly. The settings test saves through the dialog into a file in the
 * test database folder. It then simulates a restart by resetting the palette and creating a new
 * Einstellungsdatei on the same path, and restores both globals in finally. The catalogue test
 * seeds one writable and one read-only row and checks that the demand admin dialog edits and
 * deletes only the writable one.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Einstellungen (EINSTELLUNGEN) aus der Wurzel auf einer neuen Datenbank: was der Dialog
/// speichert, steht nach einem Neustart (neue Einstellungsdatei am selben Ort) dort, wo der Kern es
/// liest, und der Dialog zeigt es wieder; die Bedarfskataloge des Menüs öffnen ihren Katalog.
/// </summary>
[Collection("Datenbank")]
public class EinstellungenRundreiseTests
{
    /// <summary>
    /// Loose interop, a help service that does nothing and a real ProjektDatenquelle; the root
    /// starts on the project list.
    /// </summary>
    private static IRenderedComponent<AppWurzel> Wurzel(BunitContext ctx)
    {
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        return ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));
    }

    private static EinstellungenDialog Oeffnen(IRenderedComponent<AppWurzel> wurzel)
    {
        // OeffneMaske runs on the renderer's dispatcher through InvokeAsync, and its task is not
        // awaited, so WaitForComponent waits for the dialog to render.
        wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("EINSTELLUNGEN")));
        return wurzel.WaitForComponent<EinstellungenDialog>().Instance;
    }

    [Fact]
    public void Gespeicherte_Einstellungen_ueberstehen_den_Neustart_und_ein_Buchstabe_im_Zapfprofil_wird_abgewiesen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The settings file is placed in the test database folder; the File.Exists check below
        // relies on it not existing before the first successful save.
        string datei = Path.Combine(db.Ordner, Einstellungsdatei.DATEINAME);
        var vorher = Dienste.Einstellungen;
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(datei);
            using var ctx = new BunitContext();
            var wurzel = Wurzel(ctx);
            var dialog = Oeffnen(wurzel);
            Farbrolle rolle = Diagrammfarben.Gruppen[0].Rollen[0];
            // Der Reiter DIAGRAMME führt jede Rolle mit ihrer eingebauten Farbe.
            Assert.Equal(Diagrammfarben.Gruppen.Sum(g => g.Rollen.Count), dialog.Farbrollen.Count);
            Assert.Equal(Diagrammfarben.Hex(rolle.Vorgabe), dialog.Farbrollen.Single(r => r.Schluessel == rolle.Name).Vorgabe);

            var satz = dialog.Satz;
            satz.DbPfad = db.Ordner;
            satz.DbName = "Zweite.db";
            satz.WikiUrl = "http://localhost:8080/wiki";
            satz.PvgisUrl = "http://localhost/pvgis";
            satz.NeueProjekteMitKuehlung = true;
            satz.NeueProjekteVorheizToleranz = 12.5;
            satz.NeueProjekteVorheizToleranzArt = Vorheiztoleranzart.Kilowatt;
            satz.AufbauwahlImmerNaechster = true;
            // The colour setting has the form role name, "=", then #RRGGBB; the stored colour
            // keeps the default alpha, as the Farbe check shows.
            satz.DiagrammFarben = rolle.Name + "=#123456";
            satz.ZapfAnzeigetemperatur = "55";
            satz.ZapfNenninhalte = "300; 500";

            // Ein Buchstabe in einer Zahl des Zapfprofils: abgewiesen mit der Meldung, nichts geschrieben.
            satz.ZapfStundenschwelle = "1x";
            // Result blocks until the save task finishes; the rejection leaves no settings file
            // behind.
            var abgewiesen = dialog.Speichern(satz, true).Result;
            Assert.Equal((false, Resource.ADM_SET_MSG_ZAPF_FEHLER), (abgewiesen.Ok, abgewiesen.Meldung));
            Assert.False(File.Exists(datei));

            satz.ZapfStundenschwelle = "2.5";
            Assert.True(dialog.Speichern(satz, true).Result.Ok);
            // Die Farben gelten sofort.
            Assert.Equal(new Farbe(0x12, 0x34, 0x56, rolle.Vorgabe.A), Farbpalette.Aktuell[rolle]);

            // Neustart: eine neue Einstellungsdatei am selben Ort; der Kern liest Datenbank, Wiki, Aufbauwahl, Farben.
            Farbpalette.Aktuell = Farbpalette.Vorgabe;
            Dienste.Einstellungen = new Einstellungsdatei(datei);
            Assert.Equal(Path.Combine(db.Ordner, "Zweite.db"), ((Einstellungsdatei)Dienste.Einstellungen).Datenbankpfad());
            Assert.Equal("http://localhost:8080/wiki", WikiHilfe.Wiki);
            Assert.True(EinstellungenCtrl.AufbauwahlImmerNaechsterLesen());
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            Assert.Equal(new Farbe(0x12, 0x34, 0x56, rolle.Vorgabe.A), Farbpalette.Aktuell[rolle]);

            // Der Dialog zeigt wieder, was gespeichert ist.
            var wieder = Oeffnen(wurzel);
            Assert.True(wieder.KiAbgeschaltet);
            Assert.Equal(
                (db.Ordner, "Zweite.db", "http://localhost:8080/wiki", "http://localhost/pvgis", true, (double?)12.5, Vorheiztoleranzart.Kilowatt, true, rolle.Name + "=#123456", "55", "2.5", "300; 500"),
                (wieder.Satz.DbPfad, wieder.Satz.DbName, wieder.Satz.WikiUrl, wieder.Satz.PvgisUrl, wieder.Satz.NeueProjekteMitKuehlung, wieder.Satz.NeueProjekteVorheizToleranz,
                 wieder.Satz.NeueProjekteVorheizToleranzArt, wieder.Satz.AufbauwahlImmerNaechster, wieder.Satz.DiagrammFarben, wieder.Satz.ZapfAnzeigetemperatur,
                 wieder.Satz.ZapfStundenschwelle, wieder.Satz.ZapfNenninhalte));
        }
        finally
        {
            Dienste.Einstellungen = vorher;
            Farbpalette.Aktuell = Farbpalette.Vorgabe;
        }
    }

    [Fact]
    public void Bedarfskataloge_des_Menues_zeigen_ihre_Kopftabelle_und_schreiben_nur_eigene_Saetze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // "Geliefert" has ReadOnly = 1 and is used below for the refusals; "Trockner" is writable.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme_STAMM\" (\"Bezeichner\", \"Typ\", \"Beschreibung\", \"Monat_1\", \"Monat_2\", \"ReadOnly\") VALUES ('Trockner', 'Werktag', 'Halle 2', 10, 20, 0), ('Geliefert', 'Werktag', '', 1, 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Pumpe', 0)");
        using var ctx = new BunitContext();
        var wurzel = Wurzel(ctx);

        // Each menu target must open BedarfAdminDialog with its own type, and its list must show
        // the seeded row.
        foreach (var (ziel, art, satz) in new[]
        {
            ("Form_Prozesswaerme_Admin", BedarfsArt.Prozesswaerme, "Trockner"),
            ("Form_Stromverbraucher_Admin", BedarfsArt.Stromverbraucher, "Pumpe"),
        })
        {
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske(ziel)));
            wurzel.WaitForAssertion(() => Assert.Equal(art, wurzel.FindComponent<BedarfAdminDialog>().Instance.Art));
            Assert.Contains(wurzel.FindComponent<Katalogliste>().Instance.Zeilen, z => z.Bezeichner == satz);
        }

        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("Form_Prozesswaerme_Admin"));
        wurzel.WaitForAssertion(() => Assert.Equal(BedarfsArt.Prozesswaerme, wurzel.FindComponent<BedarfAdminDialog>().Instance.Art));
        var dialog = wurzel.FindComponent<BedarfAdminDialog>().Instance;
        Assert.Equal(("Halle 2", "Werktag"), dialog.Kopf!("Trockner"));
        Assert.Equal(new[] { 10d, 20d }, dialog.Monatswerte!("Trockner")!.Take(2));
        var monate = Enumerable.Repeat(5d, 12).ToArray();
        Assert.True(dialog.Speichern!("Trockner", "Werktag", "Halle 3", monate).Ok);
        // Monat_1 + Monat_12 · 11 = 5 + 5 · 11 = 60, which shows that both the first and the last
        // month were saved as 5.
        Assert.Equal(60d, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Monat_1\" + \"Monat_12\" * 11 FROM \"Tab_Prozesswaerme_STAMM\" WHERE \"Bezeichner\" = 'Trockner'")));
        Assert.False(dialog.Speichern("Geliefert", "", "", monate).Ok);
        Assert.Equal(BedarfLoeschAusgang.Schreibgeschuetzt, dialog.Loeschen!("Geliefert"));
        Assert.Equal(BedarfLoeschAusgang.Geloescht, dialog.Loeschen("Trockner"));
        // GROUP_CONCAT returns only "Geliefert", so exactly the writable row was deleted.
        Assert.Equal("Geliefert", DataRepository.ExecuteScalar("SELECT GROUP_CONCAT(\"Bezeichner\") FROM \"Tab_Prozesswaerme_STAMM\""));
    }
}
