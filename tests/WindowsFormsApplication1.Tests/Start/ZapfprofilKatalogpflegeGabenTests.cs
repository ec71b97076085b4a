/*
 * Tests catalogue correction and the norm part of the Zapfprofil dialog against a delivery
 * template. The test seeds two read-only usage types of version 2024, then copies the whole
 * database as the template package. In that copy it changes values and adds one NORM usage type,
 * and points the setting Auslieferungsvorlage at the copy. The dialog must then report two
 * corrections and an open norm part. Wohnen is accepted with a backup and Buero rejected, then the
 * norm part is applied. A fresh open reports nothing pending. The setting is restored in finally
 * because it outlives the test database.
 */
using Bunit;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Berichtigung und Normteil des Zapfprofilkatalogs, wie das Programm den Zapfprofildialog öffnet
/// (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>): das Paket der Auslieferungsvorlage führt einen
/// ausgelieferten Satz mit anderen Werten und eine Nutzungsart der Norm; die Streifen öffnen die Ansichten,
/// die übernehmen (mit Sicherung) oder für die Fassung ablehnen.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilKatalogpflegeGabenTests
{
    [Fact]
    public void Berichtigung_und_Normteil_kommen_aus_der_Auslieferungsvorlage()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        // Both rows carry the same Katalogversion and Herkunftsart as the package copy, so the
        // copy can only differ by the values changed below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Katalogversion\", \"Bezugsart\", \"Bedarf_2\", \"ReadOnly\", \"Herkunftsart\") "
            + "VALUES (3, 'Wohnen', '2024', 1, 2, 1, 'VERFAHREN'), (4, 'Buero', '2024', 1, 1, 1, 'VERFAHREN')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZapfkategorie_STAMM\" (\"Bezeichner\", \"ID_Nutzungsart\", \"Reihenfolge\", \"Volumenstrom\") VALUES ('Dusche', 3, 0, 8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");
        string paket = Path.Combine(db.Ordner, "vorlage.db");
        // The package starts as an exact copy of the seeded database, moved under a fixed name
        // into the test folder.
        File.Move(Datenbanksicherung.KopieNebenDatenbank(db.Pfad, "Paket"), paket);
        using (var p = new DbVorgang(new Datenbankdatei(paket).OeffneVerbindung(false)))
        {
            // This scales Wohnen from 2 to 2.2 and Buero from 1 to 1.1, so both usage types differ
            // from the project and the count is 2.
            p.Ausfuehren("UPDATE \"Tab_TwwNutzungsart_STAMM\" SET \"Bedarf_2\" = \"Bedarf_2\" * 1.1");
            p.Ausfuehren("UPDATE \"Tab_TwwZapfkategorie_STAMM\" SET \"Volumenstrom\" = 9");
            // The NORM row has no counterpart in the project database, which is what opens the
            // norm part.
            p.Ausfuehren("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"Bezeichner\", \"Katalogversion\", \"Bezugsart\", \"Bedarf_2\", \"ReadOnly\", \"Herkunftsart\") VALUES ('Norm WE', '2024', 1, 1.5, 1, 'NORM')");
            p.Commit();
        }
        // The previous value is read with "" as its default and put back in finally.
        string vorher = Dienste.Einstellungen.Lies("Auslieferungsvorlage", "");
        try
        {
            Dienste.Einstellungen.Schreib("Auslieferungsvorlage", paket);
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            // Two corrections are pending, one each for Wohnen and Buero.
            Assert.Equal((2, true), (dialog.Instance.BerichtigungZahl, dialog.Instance.NormteilOffen));

            // Wohnen wird übernommen (Bedarf 2 → 2,2, Dusche 8 → 9 l/min), Buero abgelehnt.
            dialog.Find(".epos-warnbanner-aktion").Click();
            var ansicht = dialog.FindComponent<TwwBerichtigungAnsicht>();
            // Sorting makes the check independent of the order the view lists them in.
            Assert.Equal(new[] { "Buero", "Wohnen" }, ansicht.Instance.Offen.Select(z => z.Bezeichner).OrderBy(n => n));
            var wohnen = ansicht.Instance.Offen.Single(z => z.Bezeichner == "Wohnen");
            // The category change shows as a cell diff: the category as Ort, the column, and old
            // and new values as text.
            Assert.Contains(wohnen.Werte, w => w.Ort == "Dusche" && w.Spalte == "Volumenstrom" && w.Alt == "8" && w.Neu == "9");
            // The affected projects are derived from the zones. Only project 5 uses Wohnen.
            Assert.Equal("Wohnhaus", wohnen.Projekte.Single().Name);
            string buero = ansicht.Instance.Offen.Single(z => z.Bezeichner == "Buero").Kennung;
            // Berichtigen takes the keys to accept and the keys to reject. It runs on the
            // renderer's dispatcher and the test waits for the result.
            var ergebnis = dialog.InvokeAsync(() => ansicht.Instance.Berichtigen!(new[] { wohnen.Kennung }, new[] { buero })).GetAwaiter().GetResult();
            Assert.True(ergebnis.Erfolg, ergebnis.Meldung);
            Assert.Equal((1, 1), (ergebnis.Uebernommen, ergebnis.Abgelehnt));
            // Accepting writes a backup file before changing the catalogue, and the result names
            // its path.
            Assert.True(File.Exists(ergebnis.Sicherung));
            // 2 × 1.1 is not exactly 2.2 in floating point, hence the comparison to nine places.
            Assert.Equal(2.2, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Bedarf_2\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = 3")), 9);
            Assert.Equal(9.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Volumenstrom\" FROM \"Tab_TwwZapfkategorie_STAMM\" WHERE \"ID_Nutzungsart\" = 3")));
            // The rejected Buero keeps its old value of 1.
            Assert.Equal(1.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Bedarf_2\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = 4")));
            // After the run, every entry left in the plan is a rejected one.
            Assert.DoesNotContain(ergebnis.Plan!.Eintraege, e => !e.Abgelehnt);

            // Der Normteil legt die Nutzungsart der Norm an; danach ist er aktuell.
            dialog.FindAll(".epos-warnbanner-aktion").Last().Click();
            // The last banner action opens the norm view rather than the correction view.
            var normteil = dialog.FindComponent<TwwNormteilAnsicht>();
            var n = dialog.InvokeAsync(() => normteil.Instance.Uebernehmen!()).GetAwaiter().GetResult();
            Assert.True(n.Erfolg, n.Fehler);
            // Once applied, the norm part has nothing more to take over.
            Assert.False(n.Stand.Uebernehmbar);
            Assert.Equal(1.5, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Bedarf_2\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"Bezeichner\" = 'Norm WE' AND \"Herkunftsart\" = 'NORM'")));

            // Neu geöffnet bleibt nichts offen: Buero ist für diese Fassung abgelehnt.
            var neu = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
            // Reopening reads the decisions back. A correction rejected for this catalogue version
            // is no longer counted.
            Assert.Equal((0, false), ((int)neu[nameof(ZapfprofilDialog.BerichtigungZahl)], (bool)neu[nameof(ZapfprofilDialog.NormteilOffen)]));
        }
        finally
        {
            // An empty previous value is treated as an absent setting, so it is deleted instead of
            // written back empty.
            if (vorher.Length == 0) Dienste.Einstellungen.Loesche("Auslieferungsvorlage");
            else Dienste.Einstellungen.Schreib("Auslieferungsvorlage", vorher);
        }
    }
}
