/*
 * Saves app-wide defaults through the settings dialog's own delegates, with the global settings
 * pointed at a JSON file in the test folder and restored in finally. A project created through the
 * assistant's delegates must then carry cooling and the preheat tolerance in its Tab_Einstellungen
 * row. A seeded hot-water catalogue and zone feed the tap profile dialog, rendered with bUnit,
 * whose sizing must round its volume up to a size from the saved list.
 */
using System.IO;
using Bunit;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Vorgaben des Dialogs EINSTELLUNGEN wirken: ein neues Projekt des Assistenten beginnt mit Kühlbetrieb und der
/// Vorheiztoleranz, die Brauchwasserauslegung rundet ihre 144 l (Zone wie in <see cref="ZapfprofilAuslegungGabenTests"/>)
/// auf die nächste Größe der Liste „120; 200; 300“, 200 l. Bisher las nur der Dialog die Werte.
/// </summary>
[Collection("Datenbank")]
public class NeuesProjektEinstellungenTests
{
    [Fact]
    public void Neues_Projekt_beginnt_mit_Kuehlung_und_die_Auslegung_rundet_auf_die_Liste_der_Einstellungen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var vorher = Dienste.Einstellungen;
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            var einstellungen = new ProjektDatenquelle().EinstellungenGaben()!;
            // Satz is changed in place and then handed to Speichern; false is passed as the second
            // argument, and .Result waits synchronously for the SpeicherBefund.
            var satz = (Einstellungensatz)einstellungen[nameof(EinstellungenDialog.Satz)]!;
            (satz.NeueProjekteMitKuehlung, satz.NeueProjekteVorheizToleranzArt, satz.NeueProjekteVorheizToleranz, satz.ZapfNenninhalte) = (true, Vorheiztoleranzart.Leistung, 5, "120; 200; 300");
            Assert.True(((Func<Einstellungensatz, bool, Task<SpeicherBefund>>)einstellungen[nameof(EinstellungenDialog.Speichern)]!)(satz, false).Result.Ok);

            // Region 3 exists so the project head can refer to it.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
            var gaben = new ProjektDatenquelle().AssistentGaben(0, 0)!;
            // The assistant's page 1 exposes its data object; the name and region set on it are
            // what Speichern then stores.
            var daten = (ProjektKopfDaten)((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(1)["Daten"];
            (daten.Name, daten.IdKlimaregion) = ("Wohnhaus", 3);
            // Null means the save had nothing to report.
            Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
            int id = Assert.Single(new ProjektDatenquelle().Projekte()).Id;
            var zeile = DataRepository.GetDataTable("SELECT \"Kuehlbetrieb\", \"Aufheiz_Toleranz_Art\", \"Aufheiz_Toleranz\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = " + id).Rows[0];
            // The values are stored as text: cooling "1", tolerance kind Leistung as "KW", value
            // "5".
            Assert.Equal(("1", "KW", "5"), (zeile[0].ToString(), zeile[1].ToString(), zeile[2].ToString()));

            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwTagesgang_STAMM\" (\"ID\", \"Bezeichner\") VALUES (1, 'Wohnen')");
            // Three day types × four hours × 0.25 gives a share sum of 1 for each day type.
            foreach (int typ in new[] { 0, 1, 2 })
                foreach (int stunde in new[] { 6, 7, 18, 19 })
                    DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwTagesgangAnteil_STAMM\" (\"ID_Tagesgang\", \"Tagtyp\", \"Stunde\", \"Anteil\") VALUES (1, {typ}, {stunde}, 0.25)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ID_Tagesgang\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 1, 2)");
            DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES ({id}, 'Haus', 3, 10, 2)");
            using var ctx = new BunitContext();
            // Loose mode answers unplanned JS calls instead of failing the render; the help
            // service is a stub.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var zapf = ProjektDatenquelle.ZapfprofilOeffnenWeg(id)("").Gaben!;
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, zapf.ToDictionary(g => g.Key, g => (object?)g.Value));
            // Opens the sizing dialog through the button whose text equals the dialog's sizing
            // label.
            dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
            var punkt = dialog.FindComponent<ZapfprofilAuslegungDialog>().Instance.AktuellesErgebnis!.Punktgruppe!.Empfehlung;
            Assert.Equal((144.0, 200.0), (punkt.VolumenL!.Value, punkt.NenninhaltL!.Value));
        }
        finally
        {
            // Restored even when an assertion fails, so later tests see the original settings.
            Dienste.Einstellungen = vorher;
        }
    }
}
