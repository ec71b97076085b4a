/*
 * Checks the two catalogue editors of the Zapfprofil dialog against a migrated test database. The
 * test seeds project 5 with one daily profile, usage type 3, one tap category and a zone. It then
 * renders the dialog in bUnit with the parameters that ZapfprofilOeffnenWeg(5) yields. The
 * Tagesgang editor is opened and cancelled. A usage type is inserted behind the dialog's back
 * before one category is added and confirmed. The stored rows and the dialog's refreshed catalogue
 * are then checked.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Editoren des Zapfprofildialogs, wie das Programm ihn öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// der Tagesgang der Nutzungsart der gewählten Zone zeigt ihren Satz; die Zapfkategorien werden in
/// <c>Tab_TwwZapfkategorie_STAMM</c> geschrieben, danach liest der Dialog den Katalogstand nach.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilEditorenGabenTests
{
    [Fact]
    public void Kategorien_werden_gespeichert_und_der_Katalogstand_nachgelesen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwTagesgang_STAMM\" (\"ID\", \"Bezeichner\") VALUES (1, 'Morgens')");
        // Usage type 3 links to daily profile 1 through ID_Tagesgang, which is why the Tagesgang
        // editor later reports the set "Morgens".
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ID_Tagesgang\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 1, 2)");
        // Eine gespeicherte Kategorie mit Dauer (ganze Minuten im Editor).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZapfkategorie_STAMM\" (\"Bezeichner\", \"Herkunftsart\", \"ReadOnly\", \"ID_Nutzungsart\", \"Reihenfolge\", \"Volumenstrom\", \"Dauer\", \"Anteil\") VALUES ('Dusche', 'EIGENKONSTRUKTION', 0, 3, 0, 9, 5, 1)");
        // The zone belongs to project 5 and uses usage type 3, so the dialog opened for project 5
        // starts on "Wohnen".
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");

        using var ctx = new BunitContext();
        // Loose mode makes JS calls that nothing set up return defaults instead of failing the
        // render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // ZapfprofilOeffnenWeg(5) returns a function; called with an empty string, its Gaben are
        // the dialog parameters keyed by property name.
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var texte = dialog.Instance.Texte;

        // Buttons are found by the dialog's own texts, so the test follows whatever language the
        // resources hold.
        dialog.FindAll("button").First(b => b.TextContent == texte.TgeTitel).Click();
        var tagesgang = dialog.FindComponent<TagesgangEditor>().Instance.Daten;
        Assert.Equal(("Wohnen", "Morgens", true), (tagesgang.Nutzungsart, tagesgang.Satz!.Name, tagesgang.Verfuegbar));
        // Cancelling through the editor's own button must close it, which TagesgangOffen confirms.
        dialog.FindAll("button").First(b => b.TextContent == dialog.FindComponent<TagesgangEditor>().Instance.AbbrechenText).Click();
        Assert.False(dialog.Instance.TagesgangOffen);

        // Eine neue Nutzungsart, die nach dem Öffnen entsteht, kennt der Dialog erst nach dem Nachlesen.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\") VALUES (4, 'Kita', 1)");
        // This insert comes after the dialog opened on purpose. Had it come earlier, the later
        // Contains check would not prove a re-read.
        Assert.DoesNotContain(dialog.Instance.KatalogAktuell, n => n.Id == 4);
        dialog.FindAll("button").First(b => b.TextContent == texte.KatTitel).Click();
        var kategorien = dialog.FindComponent<ZapfkategorienEditor>();
        kategorien.FindAll("button").First(b => b.TextContent == texte.KatKnopfNeu).Click();
        kategorien.FindAll("button").First(b => b.TextContent == kategorien.Instance.OkText).Click();

        Assert.False(dialog.Instance.KategorienOffen);
        // Rows are ordered by Reihenfolge, so Dusche (0) comes first. Its Dauer of 5 reads back as
        // "5.0", so saving rewrote it as a real value. The new category gets the name KatNeuName
        // formatted with 2. Its NULL Dauer becomes '' through COALESCE, giving
        // "Dusche/5.0|<name>/".
        Assert.Equal("Dusche/5.0|" + string.Format(texte.KatNeuName, 2) + "/", DataRepository.ExecuteScalar(
            "SELECT group_concat(\"Bezeichner\" || '/' || COALESCE(\"Dauer\", ''), '|') FROM (SELECT * FROM \"Tab_TwwZapfkategorie_STAMM\" WHERE \"ID_Nutzungsart\" = 3 ORDER BY \"Reihenfolge\")"));
        // Confirming the category editor makes the dialog read the catalogue again, which now
        // holds usage type 4.
        Assert.Contains(dialog.Instance.KatalogAktuell, n => n.Id == 4);
        // Wieder geöffnet stehen beide Kategorien im Editor.
        dialog.FindAll("button").First(b => b.TextContent == texte.KatTitel).Click();
        // Reopening loads the saved state, so both the old and the new category are listed.
        Assert.Equal(2, dialog.FindComponent<ZapfkategorienEditor>().Instance.Daten.Stand.Kategorien.Count);
    }
}
