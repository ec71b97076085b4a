/*
 * Checks the catalogue masks that ProjektDatenquelle serves. Each test fills a test database, asks
 * the source for a mask's Gaben, renders the dialog through Zeigen from exactly that dictionary,
 * and looks for the stored rows in the markup. The write delegates are then taken from a fresh
 * dictionary and called with casts to their Func types, and SQL counts confirm what reached the
 * tables. Two tests give dialogs replaced save delegates instead and check that a failing save
 * keeps the dialog open. Kontext builds the bUnit setup used by every test.
 */
using Bunit;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Klimadaten;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Kataloge aus der Projektquelle: jede Maske wird wie in der Wurzel aus genau ihren
/// Gaben gebaut, zeigt die Sätze der Datenbank, und ihre Schreibwege kommen in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleKatalogGabenTests
{
    /// <summary>Baut die Maske wie <c>AppWurzel.MaskeZeigen</c>: die Gaben als Parameter.</summary>
    internal static IRenderedComponent<T> Zeigen<T>(BunitContext ctx, IReadOnlyDictionary<string, object?>? gaben) where T : IComponent
    {
        // A null dictionary fails here rather than rendering an empty mask.
        Assert.NotNull(gaben);
        // T is rendered inside a host fragment and then found in it. Every key must name a
        // parameter of T, since Blazor rejects unknown parameters on components that do not
        // capture unmatched values.
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<T>(0);
            // Values pass through as they are, null included; the null-forgiving mark only
            // satisfies the non-nullable KeyValuePair type.
            b.AddMultipleAttributes(1, gaben!.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        return wirt.FindComponent<T>();
    }

    /// <summary>
    /// Shared bUnit setup; the caller owns the context and disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>
    /// Returns a single SQL value as a double, so counts and IDs compare as numbers.
    /// </summary>
    private static double Skalar(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Kaeltemittel_und_Rueckkuehlwerke_zeigen_den_Katalog_und_schreiben_zurueck()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The refrigerant master table is created by its own schema statement after the base
        // schema.
        DataRepository.ExecuteNonQuery(KaeltemittelSchema.SqlCreateStamm());
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemittel_STAMM\" (\"Code\", \"Bezeichnung\", \"Gruppe\", \"GWP\") VALUES ('R290', 'Propan', 'NATUERLICH', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Rueckkuehlwerk_STAMM\" (\"Bezeichner\", \"Bauart\", \"Nennleistung_kW\", \"ReadOnly\") VALUES ('Trockenkühler Dach', 'TROCKEN', 250, 0)");
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        var kmt = Zeigen<KaeltemittelDialog>(ctx, quelle.KaeltemittelGaben());
        Assert.Contains("R290", kmt.Markup);
        // With one refrigerant on file, the dialog's working row is that R290 set.
        Assert.Equal("R290", kmt.Instance.Arbeit.Code);
        // The save way writes through the core and the list reads the new set back.
        var speichern = (Func<KaeltemittelZeile, KaeltemittelAntwort>)quelle.KaeltemittelGaben()!["Speichern"]!;
        Assert.True(speichern(new KaeltemittelZeile { Code = "R744", Gruppe = "NATUERLICH", Gwp = 1 }).Ok);
        Assert.Equal(2, Skalar("SELECT COUNT(*) FROM \"Tab_Kaeltemittel_STAMM\""));

        var rkw = Zeigen<RueckkuehlwerkDialog>(ctx, quelle.RueckkuehlwerkGaben());
        // The cooler list appears only after rendering settles, so the check is retried.
        rkw.WaitForAssertion(() => Assert.Contains("Trockenkühler Dach", rkw.Markup));
        var gaben = quelle.RueckkuehlwerkGaben()!;
        int id = (int)Skalar("SELECT \"ID\" FROM \"Tab_Rueckkuehlwerk_STAMM\"");
        // Duplicating copies the nominal power: the copy, read by its new ID, has the 250 kW.
        var kopie = ((Func<int, string, RueckkuehlwerkSpeicherErgebnis>)gaben["Duplizieren"]!)(id, "Kopie");
        Assert.True(kopie.Ok);
        Assert.Equal(250.0, ((Func<int, RueckkuehlwerkDaten>)gaben["Lies"]!)(kopie.Id).NennleistungKw);
        // A delivered set stays; a free one goes.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Rueckkuehlwerk_STAMM\" SET \"ReadOnly\" = 1 WHERE \"ID\" = " + id);
        var loeschen = (Func<int, RueckkuehlwerkSpeicherErgebnis>)gaben["Loeschen"]!;
        // After ReadOnly is set to 1 on the original, Loeschen returns not Ok for it, and the
        // table ends with that one row.
        Assert.False(loeschen(id).Ok);
        Assert.True(loeschen(kopie.Id).Ok);
        Assert.Equal(1, Skalar("SELECT COUNT(*) FROM \"Tab_Rueckkuehlwerk_STAMM\""));
    }

    /// <summary>
    /// Ein Hybridkühler läuft ab seiner Befeuchtungstemperatur nass: sein Blatt zeigt Befeuchtung, Verdunstung und Drift,
    /// auch wenn er kein Kühlturm ist. Bisher stand die Wasserseite nur beim Kühlturm, die Drift eines Hybridkühlers ließ
    /// sich nicht eintragen.
    /// </summary>
    [Fact]
    public void Der_Hybridkuehler_zeigt_Befeuchtung_und_Drift()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Rueckkuehlwerk_STAMM\" (\"Bezeichner\", \"Bauart\", \"Nennleistung_kW\", \"ReadOnly\") VALUES ('Hybrid Dach', 'HYBRID', 250, 0)");
        using var ctx = Kontext();

        var rkw = Zeigen<RueckkuehlwerkDialog>(ctx, new ProjektDatenquelle().RueckkuehlwerkGaben());
        rkw.WaitForAssertion(() => Assert.Contains("Hybrid Dach", rkw.Markup));
        // Clicking the name cell selects the cooler, after which its water-side labels appear in
        // the markup.
        rkw.Find("span.epos-zeilenzelle[title=\"Hybrid Dach\"]").Click();

        rkw.WaitForAssertion(() => Assert.Contains("RKW_LBL_DRIFT_ANTEIL", rkw.Markup));
        Assert.Contains("RKW_LBL_BEFEUCHTUNG_AB", rkw.Markup);
    }

    [Fact]
    public void Gesetzeskatalog_Nutzungsdauern_und_Kostenvorlagen_lesen_und_schreiben_ihre_Tabellen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Generation\") VALUES "
            + "('KWKG_GRENZE', 'KWKG', 2023, 1000, 'kW', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Nutzungsdauer\" (\"Bezeichnung\", \"Jahre\") VALUES ('Speicher', 15)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenKomponente\" (\"ID\", \"Komponente\") VALUES (3, 'Wärmepumpe')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES "
            + "(1, 3, 1, 'Eigene', 0, 0), (2, 3, 1, 'Standard', 1, 1), (3, 3, 2, 'Betrieb', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"BetragNetto\", \"Sortierung\") VALUES "
            + "(2, 'Wärmepumpe liefern', 12000, 1), (1, 'Eigene Position', 5, 1)");
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        var gesetz = Zeigen<GesetzeskatalogDialog>(ctx, quelle.GesetzeskatalogGaben());
        gesetz.WaitForAssertion(() => Assert.Contains("KWKG_GRENZE", gesetz.Markup));
        var g = quelle.GesetzeskatalogGaben()!;
        Assert.True(((Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<bool>>)g["Anlegen"]!)(
            new GesetzeskatalogZeileDialog.Zeilenwerte(0, "KWKG_GRENZE", "KWKG", 2026, 2000, "kW", "", "")).Result);
        // 2030 lies after both start years, 2023 and 2026, and the value read for it is the 2026
        // value of 2000.
        Assert.Equal(2000.0, new GesetzKatalog().Fuer("KWKG_GRENZE", 2030).Wert);

        // The standard template of the investment category comes first and is delivered, hence read-only.
        var kosten = Zeigen<KostenKomponenteDialog>(ctx, quelle.KostenverwaltungGaben());
        Assert.Contains("Wärmepumpe liefern", kosten.Markup);
        // The loaded state lists only the category-1 templates, with Standard before Eigene and
        // Betrieb of category 2 left out. Its lines and writable flag are those of the writable
        // Eigene template.
        var stand = ((Func<KostenKomponenteKontext, KostenKomponenteStand>)quelle.KostenverwaltungGaben()!["Laden"]!)(new KostenKomponenteKontext(3, true, 1));
        Assert.Equal(new[] { "Eigene Position" }, stand.Zeilen.Select(z => z.Bezeichnung));
        Assert.Equal(new[] { "Standard", "Eigene" }, stand.Varianten.Select(v => v.Name));
        Assert.False(stand.NurLesen);

        var dauer = Zeigen<NutzungsdauerDialog>(ctx, quelle.NutzungsdauerGaben());
        Assert.Contains("Speicher", dauer.Markup);
        var n = quelle.NutzungsdauerGaben()!;
        // An empty string means success: with 10 years Pumpe is created, while Ohne without years
        // returns a message and is not stored.
        Assert.Equal("", ((Func<NutzungsdauerNeuEingabe, string>)n["AnlegenDelegat"]!)(new NutzungsdauerNeuEingabe(null, "Pumpe", 10, null, null, null)));
        Assert.NotEqual("", ((Func<NutzungsdauerNeuEingabe, string>)n["AnlegenDelegat"]!)(new NutzungsdauerNeuEingabe(null, "Ohne", null, null, null, null)));
        var zeilen = ((Func<IReadOnlyList<NutzungsdauerZeileAnzeige>>)n["Neuladen"]!)();
        // Pumpe is listed before Speicher, which was inserted earlier, and Ohne is not in the
        // list.
        Assert.Equal(new[] { "Pumpe", "Speicher" }, zeilen.Select(z => z.Positionsart));
        // Changing the row object and passing just that row writes 20 years into its table row.
        zeilen[1].Nutzungsdauer = 20;
        Assert.Equal("", ((Func<IReadOnlyList<NutzungsdauerZeileAnzeige>, string>)n["Speichern"]!)(new[] { zeilen[1] }));
        Assert.Equal(20, Skalar("SELECT \"Jahre\" FROM \"Tab_Nutzungsdauer\" WHERE \"Bezeichnung\" = 'Speicher'"));
    }

    /// <summary>Scheitert das Schreiben beim OK, bleibt der Nutzungsdauer-Dialog mit der Meldung offen.</summary>
    [Fact]
    public void Die_Nutzungsdauer_bleibt_offen_wenn_das_Schreiben_beim_OK_scheitert()
    {
        // No database is used: the dialog gets a fixed row and a save delegate that always returns
        // the message Gesperrt.
        var zeile = new NutzungsdauerZeileAnzeige { Id = 1, Positionsart = "Pumpe", Nutzungsdauer = 10 };
        bool geschlossen = false;
        using var ctx = Kontext();
        var dauer = ctx.Render<NutzungsdauerDialog>(p => p
            .Add(d => d.Zeilen, new[] { zeile })
            .Add(d => d.Speichern, _ => "Gesperrt")
            .Add(d => d.Geschlossen, (NutzungsdauerErgebnis? _) => geschlossen = true));
        // The row is changed so that OK has a value to write.
        zeile.Nutzungsdauer = 20;
        var leiste = dauer.FindComponent<EPOS.UI.Bausteine.SpeichernLeiste>();
        // Raising the save bar's result with true acts as pressing OK.
        dauer.InvokeAsync(() => leiste.Instance.Ergebnis.InvokeAsync(true));
        // Geschlossen was never raised, and the save message stays on the dialog.
        Assert.False(geschlossen);
        Assert.Equal("Gesperrt", dauer.Instance.Meldung);
    }

    /// <summary>Die Wärmepumpe mit zwei Investitionsvorlagen: die Kostenverwaltung wechselt auf die eigene, legt von ihr eine Kopie an und löscht sie wieder.</summary>
    [Fact]
    public void Die_Kostenverwaltung_wechselt_legt_an_und_loescht_die_Vorlagen_einer_Komponente()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenKomponente\" (\"ID\", \"Komponente\") VALUES (3, 'Wärmepumpe')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES "
            + "(1, 3, 1, 'Eigene', 0, 0), (2, 3, 1, 'Standard', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"BetragNetto\", \"Sortierung\") VALUES "
            + "(2, 'Wärmepumpe liefern', 12000, 1), (1, 'Eigene Position', 5, 1)");
        using var ctx = Kontext();
        var kosten = Zeigen<KostenKomponenteDialog>(ctx, new ProjektDatenquelle().KostenverwaltungGaben());
        Assert.Contains("Wärmepumpe liefern", kosten.Markup);

        // The template picker is the Auswahlfeld labelled with the dialog's variant label.
        var wahl = kosten.FindComponents<Auswahlfeld>().Single(a => a.Instance.Bezeichnung == kosten.Instance.LabelVariante);
        // Choosing value 1 switches to Eigene, whose own position then shows.
        kosten.InvokeAsync(() => wahl.Instance.AuswahlChanged.InvokeAsync(1));
        Assert.Contains("Eigene Position", kosten.Markup);

        // Save-as asks for a name in NamensDialog, and after OK the new template Kopie holds a
        // copy of Eigene's position.
        kosten.FindAll("button").First(b => b.TextContent == kosten.Instance.SpeichernUnterText).Click();
        kosten.FindComponent<NamensDialog>().Find("input").Input("Kopie");
        kosten.FindComponent<NamensDialog>().FindAll("button").First(b => b.TextContent.Trim() == "OK").Click();
        Assert.Equal(1, Skalar("SELECT COUNT(*) FROM \"Tab_KostenVorlagePosition\" p JOIN \"Tab_KostenVorlage\" v ON v.\"ID\" = p.\"VorlageID\" "
            + "WHERE v.\"Name\" = 'Kopie' AND p.\"Bezeichnung\" = 'Eigene Position'"));
        // The picker lists the new template last.
        Assert.Equal(new[] { "Standard", "Eigene", "Kopie" }, wahl.Instance.Eintraege.Select(e => e.Name));

        // The delete button is found by its tooltip and confirmed with the yes button, after which
        // Kopie is gone from both the table and the picker.
        kosten.Find("button[title='" + kosten.Instance.VarianteLoeschenKurztext + "']").Click();
        kosten.FindAll("button").First(b => b.TextContent.Trim() == kosten.Instance.JaText).Click();
        Assert.Equal(0, Skalar("SELECT COUNT(*) FROM \"Tab_KostenVorlage\" WHERE \"Name\" = 'Kopie'"));
        Assert.Equal(new[] { "Standard", "Eigene" }, wahl.Instance.Eintraege.Select(e => e.Name));
    }

    /// <summary>Schlägt das Speichern fehl, schließt „OK“ die Kostenverwaltung nicht, und der Fehler steht da.</summary>
    [Fact]
    public void Die_Kostenverwaltung_bleibt_nach_OK_offen_wenn_das_Speichern_fehlschlaegt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenKomponente\" (\"ID\", \"Komponente\") VALUES (3, 'Wärmepumpe')");
        // Only one template exists, and it is standard and writable.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (1, 3, 1, 'Eigene', 1, 0)");
        using var ctx = Kontext();
        bool? geschlossen = null;
        // The source's dictionary is copied and two entries are replaced: a save that always fails
        // and a close callback that records its argument.
        var gaben = new Dictionary<string, object?>(new ProjektDatenquelle().KostenverwaltungGaben()!)
        {
            [nameof(KostenKomponenteDialog.Speichern)] = (Func<bool>)(() => false),
            [nameof(KostenKomponenteDialog.Geschlossen)] = EventCallback.Factory.Create<bool>(this, ok => geschlossen = ok),
        };
        var kosten = Zeigen<KostenKomponenteDialog>(ctx, gaben);

        kosten.FindAll("button").First(b => b.TextContent.Trim() == kosten.Instance.OkText).Click();

        // geschlossen is nullable so that null shows the callback never ran, as distinct from a
        // close with false.
        Assert.Null(geschlossen);
    }

    [Fact]
    public void Lastspitzenkappung_Ganglinienverwaltung_und_Klimadaten_zeigen_Ganglinien_und_Regionen_der_Datenbank()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 7 has Werkhalle, while Fremd belongs to project 8 and must not be offered.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") VALUES (1, 7, 'Werkhalle', 60), (2, 8, 'Fremd', 60)");
        // Hour 2 is inserted before hour 1.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (1, 2, 40), (1, 1, 30)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES (1, 'Büro Standard', 60, 1)");
        // Werkhalle also exists as a writable catalogue line with the same name as the project's
        // line.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES (2, 'Werkhalle', 60, 0), (3, 'Lager', 60, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (3, 1, 5)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Halle Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"Name\", \"Latitude\", \"Longitude\", \"Quelle\") VALUES ('Potsdam', 52.38, 13.06, 'TRY')");
        var quelle = new ProjektDatenquelle();
        using var ctx = Kontext();

        var peak = Zeigen<PeakShavingDialog>(ctx, quelle.PeakShavingGaben(7));
        Assert.Contains("Werkhalle", peak.Markup);
        // The project's line comes first, then the catalogue lines by name rather than by ID:
        // Lager with ID 3 comes before Werkhalle with ID 2.
        Assert.Equal(new[] { "Werkhalle", "Büro Standard", "Lager", "Werkhalle" }, peak.Instance.Ganglinien.Select(e => e.Bezeichner));
        // The project's values come in hour order from the project table.
        Assert.Equal(new[] { 30.0, 40.0 }, peak.Instance.WerteLaden!(peak.Instance.Ganglinien[0]));

        var admin = Zeigen<StromganglinieAdminDialog>(ctx, quelle.StromganglinieAdminGaben());
        admin.WaitForAssertion(() => Assert.Contains("Lager", admin.Markup));
        var a = quelle.StromganglinieAdminGaben()!;
        // Verwendung maps a catalogue line name to the projects using it, and the catalogue
        // Werkhalle lists Halle Nord, matching project 7's line of that name.
        Assert.Equal(new[] { "Halle Nord" }, ((Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>>)a["Verwendung"]!)().Result["Werkhalle"]);
        // A delivered line stays; a free one goes with its values.
        var loeschen = (Func<string, Task<bool>>)a["Loeschen"]!;
        Assert.False(loeschen("Büro Standard").Result);
        Assert.True(loeschen("Lager").Result);
        // Deleting Lager also removed its single value, and the catalogue drops from three lines
        // to two.
        Assert.Equal(0, Skalar("SELECT COUNT(*) FROM \"Tab_StromganglinieDaten_STAMM\""));
        Assert.Equal(2, Skalar("SELECT COUNT(*) FROM \"Tab_Stromganglinie_STAMM\""));

        var klima = Zeigen<KlimadatenDialog>(ctx, quelle.KlimadatenGaben());
        // The Klimadaten dialog lists the inserted Potsdam region once loading has settled.
        klima.WaitForAssertion(() => Assert.Contains("Potsdam", klima.Markup));
    }
}
