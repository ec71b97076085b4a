/*
 * Exercises the project assistant's pages and the start page against a freshly migrated database,
 * taking each page's parameters from the delegates that ProjektDatenquelle hands out and rendering
 * them with bUnit. Each test opens its own TestDatenbank, seeds project 7 and climate region 3
 * through NeueDatenbank, and adds catalog rows with raw SQL. It then either drives a rendered
 * dialog through its markup or calls the returned delegates directly. Results are checked both on
 * the component instance and with SQL counts. DataRepository and Dienste.Projekt are static, so
 * the "Datenbank" collection keeps these tests from running alongside each other, and any test
 * that swaps Dienste.Projekt puts the old value back.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using EPOS.UI.Seiten.Start;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Seiten des Projektassistenten und der Startseite auf einer neuen Datenbank mit allen
/// Schemaschritten (wie das Programm sie anlegt): die Kataloge der Seiten zeichnen ihre Zeilen, ein
/// Katalogsatz kommt ins Projekt, die Bedarfsseiten tragen Titel und Typstamm ihrer Art, das Gebäude
/// geht in einem Vorgang hinein, der Kessel fragt nach dem Energieträger und die Startseite nennt die
/// Bedarfssummen.
/// </summary>
[Collection("Datenbank")]
public class AssistentKatalogwegeTests
{
    /// <summary>
    /// Runs a scalar query and converts the answer to int. It serves COUNT(*) checks as well as
    /// single-column reads, and Convert.ToInt32 accepts whichever numeric type the provider returns
    /// for the value.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// Builds the bUnit context these tests share. Loose JS interop lets component JS calls go
    /// through without per-call setup and return default values. KeineHilfe is registered so that
    /// components injecting IHilfeDienst can be created.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>Neue Datenbank mit allen Schritten, Projekt 7 in der Klimaregion 3.</summary>
    private static Func<int, IReadOnlyDictionary<string, object>> NeueDatenbank()
    {
        // Runs every schema step before seeding. Region 3 then goes into both the catalog table
        // and the project-side region table, because project 7 refers to ID 3.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        // AssistentGaben returns a dictionary of object values, so the "SeiteGaben" entry is cast
        // back to its real type: a function from page number to that page's parameter dictionary.
        return (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
    }

    // Das Zeilenmodell nimmt die Assistentenseite für ihre Pufferspalte aus den Gaben, bevor sie den Dialog zeigt.
    private static IRenderedComponent<T> Seite<T>(BunitContext ctx, IReadOnlyDictionary<string, object> gaben) where T : Microsoft.AspNetCore.Components.IComponent
        => ProjektDatenquelleKatalogGabenTests.Zeigen<T>(ctx, gaben.Where(g => g.Key != EPOS.UI.Seiten.Assistent.AssistentSeite.ZEILENMODELL).ToDictionary(g => g.Key, g => (object?)g.Value));

    /// <summary>
    /// Covers the catalog pages: heat-pump listing, the process and electricity demand pages,
    /// creating and overwriting a type master record, and taking a record into the project.
    /// </summary>
    [Fact]
    public void Katalogseiten_zeichnen_ihren_Katalog_und_Bedarfsseiten_tragen_Art_und_Typstamm()
    {
        // Disposing db at the end of the method discards everything this test wrote.
        using var db = new TestDatenbank();
        var seiteGaben = NeueDatenbank();
        // One catalog row for each of the three pages checked below, so each listing has exactly
        // one name to look for.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"Bezeichner\", \"Firma\", \"Nennleistung\") VALUES ('Alpha 8', 'Nordwerk', 8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesswaerme_STAMM\" (\"Bezeichner\", \"Typ\") VALUES ('Backofen', 'Dauerbetrieb')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbrauchertyp_STAMM\" (\"Bezeichner\") VALUES ('Bürobetrieb')");
        using var ctx = Kontext();

        // Die Wärmepumpenseite (in der Komponentenauswahl eingeschaltet) zeichnet den Katalog; erst mit dem Profil zeigt die Liste Zeilen.
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(7, true);
        // Page 7 is rendered only after component 7 has been switched on through page 0's
        // "Geschaltet" delegate.
        var wp = Seite<WaermepumpenDialog>(ctx, seiteGaben(7));
        Assert.Contains("Alpha 8", wp.Markup);
        Assert.Contains("Nordwerk", wp.Markup);

        // Die Bedarfsseiten: der Katalog der Art und ihr Titel, nicht der der Prozesswärme.
        var prozess = Seite<BedarfsProfileDialog>(ctx, seiteGaben(4));
        // Page 4 is the process-heat demand page and lists its catalog row "Backofen".
        Assert.Contains("Backofen", prozess.Markup);
        // The same BedarfsProfileDialog type serves page 5, which must show the electricity title
        // and catalog label instead of the process-heat ones.
        var strom = Seite<BedarfsProfileDialog>(ctx, seiteGaben(5));
        Assert.Equal(MyResource.Resource.BPF_TITEL_STROM, strom.Instance.TitelText);
        Assert.Equal(MyResource.Resource.BPF_LBL_KATALOG_STROM, strom.Instance.LabelKatalog);

        // „Neu“ öffnet den Typstamm mit dem erfragten Namen; ohne Name, mit belegtem Namen abgelehnt, sonst im Katalog der Art.
        var typStamm = strom.Instance.TypStammGaben!("Kühlhaus", "", "", true);
        // The last argument true requests a new record, and the name "Kühlhaus" arrives preset in
        // Daten.
        var daten = (TypStammDaten)typStamm[nameof(TypStammDialog.Daten)];
        Assert.Equal(("Kühlhaus", KatalogModus.Neu), (daten.Name, (KatalogModus)typStamm[nameof(TypStammDialog.Modus)]));
        // Only the electricity consumer type "Bürobetrieb" is offered, not process types, showing
        // that the type list follows the page's kind.
        Assert.Equal(new[] { "Bürobetrieb" }, ((Func<IReadOnlyList<string>>)typStamm[nameof(TypStammDialog.Typen)])());
        var speichern = (Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>)typStamm[nameof(TypStammDialog.Speichern)];
        daten.Typ = "Bürobetrieb";
        // Twelve monthly values of 2 give the yearly sum 12 × 2 = 24 that is read back below.
        for (int m = 0; m < 12; m++) daten.Monat[m] = 2;
        // The three saves check, in order: a blank name is rejected, a free name is stored, and
        // saving the same name a second time is rejected as taken.
        Assert.False(speichern(daten, true, " ").Ok);
        Assert.True(speichern(daten, true, "Kühlhaus").Ok);
        Assert.False(speichern(daten, true, "Kühlhaus").Ok);
        Assert.Equal(24.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Summe\" FROM \"Tab_Stromverbraucher_STAMM\" WHERE \"Bezeichner\" = 'Kühlhaus' AND \"Typ\" = 'Bürobetrieb'")));

        // Ändern liest die Monatswerte und überschreibt, ein ausgelieferter Satz bleibt.
        var aendern = strom.Instance.TypStammGaben("Kühlhaus", "", "Bürobetrieb", false);
        var alt = (TypStammDaten)aendern[nameof(TypStammDialog.Daten)];
        // With false, the dialog loads the stored months, so month 0 comes back as 2.
        Assert.Equal(2.0, alt.Monat[0]);
        // Setting month 0 to 14 makes the new sum 14 + 11 × 2 = 36.
        alt.Monat[0] = 14;
        Assert.True(((Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>)aendern[nameof(TypStammDialog.Speichern)])(alt, false, "Kühlhaus").Ok);
        Assert.Equal(36.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Summe\" FROM \"Tab_Stromverbraucher_STAMM\" WHERE \"Bezeichner\" = 'Kühlhaus'")));
        // Once every row is flagged ReadOnly, the same overwrite that just succeeded must now be
        // refused.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Stromverbraucher_STAMM\" SET \"ReadOnly\" = 1");
        Assert.False(((Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>)aendern[nameof(TypStammDialog.Speichern)])(alt, false, "Kühlhaus").Ok);

        // Der Satz kommt mit seiner Jahressumme ins Projekt.
        var zeile = strom.Instance.Aufnehmen!("Kühlhaus");
        // Aufnehmen copies the catalog record into the project and returns a row carrying the 36
        // written above.
        Assert.Equal(("Kühlhaus", 36.0), (zeile.Name, zeile.Summe));
        // The project copy keeps a link to its catalog row through ID_Stamm.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Stromverbraucher\" WHERE \"ID_Projekt\" = 7 AND \"ID_Stamm\" IS NOT NULL"));
    }

    /// <summary>
    /// A new heat-pump catalog entry is refused when its name is missing or its rated power is not
    /// a number, and is stored once both are valid.
    /// </summary>
    [Fact]
    public void Neue_Waermepumpe_im_Katalog_ohne_Name_oder_mit_Buchstaben_in_der_Leistung_abgewiesen()
    {
        using var db = new TestDatenbank();
        var seiteGaben = NeueDatenbank();
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(7, true);
        using var ctx = Kontext();
        // The heat-pump page's "NeuGaben" entry is a function that produces the parameters for the
        // catalog entry dialog.
        var neuGaben = ((Func<IReadOnlyDictionary<string, object>>)seiteGaben(7)["NeuGaben"])();
        var dialog = Seite<WaermepumpeStammDialog>(ctx, neuGaben);
        // Locates an input by the visible text of its label.epos-feld wrapper, so fields are found
        // the way a user reads them.
        AngleSharp.Dom.IElement Feld(string label) => dialog.FindAll("label.epos-feld").First(l => l.QuerySelector(".epos-feld-text")?.TextContent.Trim() == label).QuerySelector("input")!;
        // Presses the button whose caption matches the dialog's own save text.
        void Speichern() => dialog.FindAll("button").First(b => b.TextContent.Trim() == dialog.Instance.BtnSpeichernText).Click();

        // Saving with no name must write nothing.
        Speichern();
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_WP_STAMM\""));
        Feld("Name").Input("WP 10");
        Feld("Nennleistung").Input("1");
        // Typing "1" first and then "1x" makes the value change to text that cannot be parsed as a
        // number.
        Feld("Nennleistung").Input("1x");
        Speichern();
        // The status shows MeldungZahlFehlt with the field name filled in, and the table stays
        // empty.
        Assert.Equal(string.Format(dialog.Instance.MeldungZahlFehlt, "Nennleistung"), dialog.Instance.Status);
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_WP_STAMM\""));
        // With a numeric value the save goes through and the stored power is 10.
        Feld("Nennleistung").Input("10");
        Speichern();
        Assert.Equal(10, Zahl("SELECT \"Nennleistung\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = 'WP 10'"));
    }

    /// <summary>
    /// A monthly value containing letters blocks saving of a process-heat type master record.
    /// </summary>
    [Fact]
    public void Typstamm_weist_einen_Monatswert_mit_Buchstaben_ab()
    {
        using var db = new TestDatenbank();
        var seiteGaben = NeueDatenbank();
        // The process type must exist in its own catalog so that "Dauerbetrieb" can be passed as
        // the type.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Prozesstyp_STAMM\" (\"Bezeichner\") VALUES ('Dauerbetrieb')");
        using var ctx = Kontext();
        var prozess = Seite<BedarfsProfileDialog>(ctx, seiteGaben(4));
        var gaben = prozess.Instance.TypStammGaben!("Backofen", "", "Dauerbetrieb", true);
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<TypStammDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));

        // The monthly inputs are the text fields with inputmode "decimal". The list is queried
        // again after each input because the re-render can replace the elements.
        var felder = dialog.FindAll("input[type=text]").Where(i => i.GetAttribute("inputmode") == "decimal").ToList();
        felder[0].Input("1");
        felder = dialog.FindAll("input[type=text]").Where(i => i.GetAttribute("inputmode") == "decimal").ToList();
        felder[0].Input("1x");
        // Months 1 to 11 get valid values, so month 0 with "1x" is the only invalid field.
        for (int m = 1; m < 12; m++) dialog.FindAll("input[type=text]").Where(i => i.GetAttribute("inputmode") == "decimal").ElementAt(m).Input("2");
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.BtnSpeichernText).Click();

        // The message names Feldnamen[0], the field for the first month, and nothing reaches the
        // table.
        Assert.Equal(string.Format(dialog.Instance.MeldungZahlFehlt, dialog.Instance.Feldnamen[0]), dialog.Instance.Meldung);
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Prozesswaerme_STAMM\""));
    }

    /// <summary>
    /// Photovoltaic module, battery and collector are each taken from the catalog into project 7
    /// through their page's "Aufnehmen" delegate.
    /// </summary>
    [Fact]
    public void Modul_Speicher_und_Kollektor_kommen_ohne_die_entfallenen_Kostenspalten_ins_Projekt()
    {
        using var db = new TestDatenbank();
        var seiteGaben = NeueDatenbank();
        // Fixed IDs 2, 4 and 6 let the ID_Stamm check below match each copy to its source row.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Leistung\") VALUES (2, 'Modul 400', 'Sonnwerk', 400)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\") VALUES (4, 'Akku 10', 10, 5, 0.81)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren_STAMM\" (\"ID\", \"Bezeichner\", \"Aperturflaeche\") VALUES (6, 'Flach 2', 2.1)");

        // "Aufnehmen" takes a catalog ID and returns an AufnahmeErgebnis whose Zeile holds the new
        // project row.
        var pv = ((Func<int, AufnahmeErgebnis>)ProjektDatenquelle.PhotovoltaikSeiteGaben(7)!["Aufnehmen"])(2);
        Assert.Equal("Modul 400", pv.Zeile!.Bezeichner);
        var sp = ((Func<int, AufnahmeErgebnis>)ProjektDatenquelle.StromspeicherSeiteGaben(7)!["Aufnehmen"])(4);
        Assert.Equal("Akku 10", sp.Zeile!.Bezeichner);
        var sk = ((Func<int, AufnahmeErgebnis>)ProjektDatenquelle.SolarkollektorenSeiteGaben(7)!["Aufnehmen"])(6);
        Assert.Equal("Flach 2", sk.Zeile!.Bezeichner);
        // Die Kopien zeigen auf ihren Katalogsatz, über den sie dessen Satzvorlage finden.
        Assert.Equal((2, 4, 6), (Zahl("SELECT \"ID_Stamm\" FROM \"Tab_PV\" WHERE \"ID_Projekt\" = 7"),
            Zahl("SELECT \"ID_Stamm\" FROM \"Tab_Stromspeicher\" WHERE \"ID_Projekt\" = 7"), Zahl("SELECT \"ID_Stamm\" FROM \"Tab_Solarkollektoren\" WHERE \"ID_Projekt\" = 7")));

        // Die Speicherauslegung liest die Anlage und den Katalog ohne die Kostenspalten; übernehmen legt einen Speicher an.
        var dienste = (EPOS.UI.Seiten.Strom.StromspeicherAuslegungDienste)new ProjektDatenquelle().StromspeicherAuslegungGaben(7)!["Dienste"]!;
        // Builds a design unit from catalog battery 4 without writing it to the project.
        var einheit = dienste.EinheitAusKatalog!(4);
        // The expected charging efficiency 0.9 is the square root of the catalog round-trip value
        // 0.81 (0.9 × 0.9 = 0.81). Rounding to six places absorbs floating-point error, and
        // EigeneKosten is false for a catalog unit.
        Assert.Equal((10.0, 0.9, false), (einheit.KapazitaetKWh, Math.Round(einheit.Ladewirkungsgrad, 6), einheit.EigeneKosten));
        einheit.Id = "N";
        // After the takeover, project 7 has two batteries: the copy made by Aufnehmen above and
        // the unit written here.
        Assert.True(dienste.EinheitenUebernehmen!(new[] { einheit }, new[] { 2 }).Erfolg);
        Assert.Equal(2, Zahl("SELECT COUNT(*) FROM \"Tab_Stromspeicher\" WHERE \"ID_Projekt\" = 7"));
    }

    /// <summary>
    /// A building goes into the project in one step that leaves nothing behind when it fails, and
    /// the start tile opens the building dialog of the open project.
    /// </summary>
    [Fact]
    public void Gebaeude_kommt_in_einem_Vorgang_ins_Projekt_und_die_Startkachel_oeffnet_den_Gebaeudedialog()
    {
        using var db = new TestDatenbank();
        NeueDatenbank();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Schule Nord', 0)");
        var quelle = new ProjektDatenquelle();
        // "StammSatz" takes a building name and returns the new project row, or null.
        var hinzu = (Func<string, GebaeudeProjektZeile?>)quelle.GebaeudeSeiteGaben(7)["StammSatz"];

        // Ohne Luftwechsel im Satz gilt die Vorgabe des Schritts (die Spalte lässt 0 nicht zu).
        var zeile = hinzu("Schule Nord")!;
        Assert.Equal(GebaeudeSommerlueftungSchema.LUFTWECHSEL_VORGABE_H,
            Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Sommerlueftung_Luftwechsel\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = " + zeile.IdZ)));

        // Scheitert das Schreiben der Werte, bleibt keine halbe Kopie stehen.
        DataRepository.ExecuteNonQuery("CREATE TRIGGER \"Sperre\" BEFORE UPDATE ON \"Tab_Gebaeude\" BEGIN SELECT RAISE(ABORT, 'gesperrt'); END");
        // The trigger aborts every UPDATE on Tab_Gebaeude, so the second copy fails while its
        // values are being written. The count staying at 1 shows that its inserted row was rolled
        // back as well.
        Assert.ThrowsAny<Exception>(() => hinzu("Schule Nord"));
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = 7"));

        // Die Kachel der Startseite öffnet den Gebäudedialog des offenen Projekts.
        using var ctx = Kontext();
        // The page source is registered as IProjektQuelle so that AppWurzel reads from the same
        // data as the test.
        ctx.Services.AddSingleton<IProjektQuelle>(quelle);
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));
        // Dienste.Projekt is static, so the old value is kept here and restored in finally even
        // when an assertion fails.
        var vorher = Dienste.Projekt;
        var kontext = new ProjektKontextCtrl();
        Dienste.Projekt = kontext;
        try
        {
            // Opens project 7 in the new context before the tile is used.
            Assert.True(kontext.Uebernehmen(7, ""));
            // OeffneMaske must run on the renderer's dispatcher, so it is called through
            // InvokeAsync.
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("Form_Projektgebaeude")));
            // WaitForAssertion retries until the dialog has rendered, since opening the form can
            // complete after the call returns.
            wurzel.WaitForAssertion(() => Assert.Contains("Schule Nord", wurzel.FindComponent<GebaeudeDialog>().Markup));
        }
        finally { Dienste.Projekt = vorher; }
    }

    /// <summary>
    /// Taking a boiler from the catalog asks for an energy carrier and creates a plant linked to
    /// both the boiler copy and the chosen carrier.
    /// </summary>
    [Fact]
    public void Kessel_fragt_beim_Uebernehmen_nach_dem_Energietraeger_und_kommt_ins_Projekt()
    {
        using var db = new TestDatenbank();
        NeueDatenbank();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Firma\", \"Ptherm\") VALUES ('Gaskessel 100', 'Kesselwerk', 100)");
        // Carrier 3 is the one the simulated dialog answer below picks.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (3, 'Erdgas')");
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<HeizkesselDialog>(ctx, ProjektDatenquelle.HeizkesselSeiteGaben(7)!.ToDictionary(g => g.Key, g => (object?)g.Value));

        // Clicking the list item selects the catalog boiler, and the add button then opens the
        // carrier question.
        dialog.FindAll("li").First(l => l.TextContent == "Gaskessel 100").Click();
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.LabelHinzu).Click();
        var traeger = dialog.FindComponent<EnergietraegerVarianteDialog>();
        // Raising Geschlossen with carrier 3 stands in for the user confirming the dialog.
        dialog.InvokeAsync(() => traeger.Instance.Geschlossen.InvokeAsync(new EnergietraegerVarianteErgebnis(3, "Erdgas", "")));

        dialog.WaitForAssertion(() => Assert.Empty(dialog.FindComponents<EnergietraegerVarianteDialog>()));
        // The join checks that the plant points both at carrier 3 and at a boiler copy whose
        // Ptherm of 100 came from the catalog.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" a JOIN \"Tab_Heizkessel\" k ON k.\"ID\" = a.\"ID_Kessel\" WHERE a.\"ID_Projekt\" = 7 AND a.\"ID_Carrier\" = 3 AND k.\"Ptherm\" = 100"));
        Assert.Contains("Gaskessel 100", dialog.Instance.Zeilen.Select(z => z.Bezeichner));
    }

    /// <summary>
    /// The start page reports the project's heat and electricity demand from the summary tables,
    /// both through its "Bericht" delegate and on its simulation tab.
    /// </summary>
    [Fact]
    public void Startseite_nennt_Waerme_und_Strombedarf_des_Projekts()
    {
        using var db = new TestDatenbank();
        NeueDatenbank();
        // One row per table with sums of 12 and 30 gives the two values to look for.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Prozesswaerme\", \"Summe\") VALUES (7, 0, 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (7, 0, 30)");
        var gaben = new ProjektDatenquelle().StartseiteGaben(7)!;

        var bericht = ((Func<Zusammenfassung?>)gaben["Bericht"]!)()!;
        // Formats a value the way the report does: current culture, one decimal, then " MWh".
        // Under an English culture, 12 becomes "12.0 MWh".
        string Mwh(double w) => w.ToString("N1", System.Globalization.CultureInfo.CurrentCulture) + " MWh";
        Assert.Equal((Mwh(12), Mwh(30)), (bericht.Waermebedarf, bericht.Strombedarf));

        // Der Simulationsreiter zeigt die Summen.
        using var ctx = Kontext();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<Startseite>(ctx, gaben);
        // The summary is on the simulation tab, so that tab is clicked first.
        seite.FindAll("[role=tab], button").First(b => b.TextContent.Trim() == seite.Instance.ReiterSimulationText).Click();
        seite.WaitForAssertion(() => Assert.Contains(Mwh(30), seite.Find(".epos-start-zusammenfassung").TextContent));
    }
}
