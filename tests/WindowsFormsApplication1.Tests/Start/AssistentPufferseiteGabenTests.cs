/*
 * Exercises buffer storage handling in the project assistant: buffer page 13, the boiler page at
 * step 11, and the AssistentPufferwege object reached through the "Pufferwege" entry or the page's
 * Wege and Pufferwege properties. Each test seeds project 7 on the basic schema, usually adds a
 * heat pump plant and a buffer catalog row, and then creates, connects, switches or removes
 * buffers through the wege methods or the rendered page. The "Speichern" entry writes the
 * assistant's state and returns null on success. The tests then read Tab_Pufferspeicher,
 * Tab_Energieanlagen and Z_AnlageSenke to see what was stored. Components are switched through
 * page 0's "Geschaltet" delegate before the matching page is shown.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Pufferseite des Projektassistenten (Seite 13) aus den Gaben der Projektquelle: die
/// Pufferverwaltung der Seite nimmt einen Katalogpuffer auf und entfernt ihn, der Lauf des
/// Assistenten folgt; ein aus dem Katalog angelegter Puffer wird verbunden und benannt, bleibt
/// beim Speichern auch bei abgeschalteter Komponente und geht abgeschaltet mit seinen Senken.
/// </summary>
[Collection("Datenbank")]
public class AssistentPufferseiteGabenTests
{
    /// <summary>
    /// Scalar query converted to int, used for counts and single-value reads.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    /// <summary>Projekt 7 „Werkhof Nordheim“ mit seiner Klimaregion.</summary>
    private static void Werkhof()
    {
        // Seeds region 3, project 7, and the project's own region row, which refers back to the
        // catalog region through ID_Stamm 3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Nordheim')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Werkhof Nordheim', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Nordheim')");
    }

    /// <summary>
    /// Follows one buffer through being taken in, removed, created from the catalog and connected,
    /// saved, and then through the detection of newly added producers.
    /// </summary>
    [Fact]
    public void Pufferseite_legt_an_entfernt_und_benennt_Puffer_im_Lauf_des_Assistenten()
    {
        using var db = new TestDatenbank();
        // Only the basic schema is created here, not the full migration used by the catalog tests.
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        // Heat pump copy 4 and a plant of type 1 that refers to it give the buffer a possible
        // loader named "WP Halle".
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 1000', 'Pufferspeicher', 1000)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(13, true);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Page 13's parameters are turned into a nullable dictionary, which is the shape Zeigen
        // takes.
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentPufferSeite>(ctx, seiteGaben(13).ToDictionary(g => g.Key, g => (object?)g.Value));
        var wege = seite.Instance.Wege;
        // The project starts with no buffer.
        Assert.Empty(wege.Puffer());

        // Die Verwaltung der Seite nimmt den Katalogpuffer auf: er steht im Projekt und im Lauf.
        var dialog = seite.FindComponent<PufferspeicherDialog>().Instance;
        // Aufnehmen runs on the renderer's dispatcher, and .Result waits for it to finish and
        // returns the new row.
        var zeile = seite.InvokeAsync(() => dialog.Aufnehmen!(3, false)).Result.Zeile;
        // Wie nach „<<“ steht die Zeile in der Liste; gewählt zeigt sie „geladen von“ und ihre Verbindungen.
        dialog.Zeilen.Add(zeile);
        seite.Render();
        seite.Find(".epos-projektzeile").Click();
        // The buffer taken in through the dialog is also known to the page's wege, and looking it
        // up by the row's key returns the same object.
        var aufgenommen = Assert.Single(wege.Puffer());
        Assert.Same(aufgenommen, wege.PufferZu(zeile.Schluessel));
        // With no loader connected yet, the page shows the "nobody" text.
        Assert.Contains(MyResource.Resource.WIZP_NIEMAND, seite.Markup);
        Assert.Same(aufgenommen, seite.FindComponent<Pufferverbindung>().Instance.Puffer);
        // Taking the buffer in created one plant of type 12 in the project.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"ID_Type\" = 12"));

        // Entfernen nimmt ihn aus Projekt und Lauf.
        seite.InvokeAsync(() => dialog.Entfernen!(zeile)).Wait();
        // After Entfernen, the buffer is gone from wege and its project copy from the table.
        Assert.Empty(wege.Puffer());
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = 7"));

        // Aus dem Katalog angelegt, mit der Wärmepumpe verbunden, nennt der Pufferweg der Wärmepumpe ihn.
        var (neu, meldung) = wege.PufferAnlegen("Puffer 1000", "");
        // A null message means the catalog buffer was created.
        Assert.Null(meldung);
        // Lader lists the plants that can load the new buffer, and the heat pump plant is among
        // them.
        var wp = wege.Lader(neu!).Single(e => e.Bezeichner == "WP Halle");
        // Before connection, the heat pump's text is the direct-supply text, and after Verbinden
        // returns null the text starts with the buffer name followed by " (".
        Assert.Equal(MyResource.Resource.WIZP_DIREKT, wege.PufferText(wp));
        Assert.Null(wege.Verbinden(wp, neu!, null));
        Assert.StartsWith(neu!.Bezeichner + " (", wege.PufferText(wp));
        // An unknown catalog name creates nothing and returns the empty-catalog message as the
        // second tuple item.
        Assert.Equal(MyResource.Resource.WIZP_KATALOG_LEER, wege.PufferAnlegen("Unbekannt", "").Item2);
        // Saving writes exactly one sink row for the connection.
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\""));

        // Neue Erzeuger sind die, die nach dem gemerkten Stand ins Projekt kamen.
        wege.StandMerken();
        // Right after StandMerken, no producer counts as new.
        Assert.Empty(wege.NeueErzeuger());
        // A plant inserted directly into the table comes after the remembered state.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Hof', 4)");
        // NeueErzeuger reports the new plant once, and the second call returns nothing.
        Assert.Equal("WP Hof", Assert.Single(wege.NeueErzeuger()).Bezeichner);
        Assert.Empty(wege.NeueErzeuger());
        Assert.True(wege.FrageStellen());
    }

    /// <summary>
    /// On the boiler step, the assistant shows the buffer column, asks the buffer question for a
    /// boiler just taken in, and stores the connection made from that question.
    /// </summary>
    [Fact]
    public void Erzeugerseite_zeigt_die_Pufferspalte_fragt_nach_dem_neuen_Kessel_und_verbindet_ihn()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        // Catalog boiler 1 is the one passed to Aufnehmen below.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"ID\", \"Bezeichner\", \"Brennstoff\") VALUES (1, 'Gaskessel 60', 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 1000', 'Pufferspeicher', 1000)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        ((Action<int, bool>)((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(0)["Geschaltet"])(11, true);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentSeite>(ctx, gaben);
        // Presses "Weiter" until step 11 is reached, with at most 12 presses so the loop also ends
        // if that step is never reached.
        for (int i = 0; i < 12 && seite.Instance.Schritt != 11; i++) seite.FindAll("button").First(b => b.TextContent.Trim() == seite.Instance.WeiterText).Click();

        // Die Kesselseite hat die Pufferspalte; der aufgenommene Kessel bekommt die Pufferfrage.
        var dialog = seite.FindComponent<HeizkesselDialog>();
        // On this page, the boiler dialog's extra column is the buffer column.
        Assert.Equal(MyResource.Resource.WIZP_SPALTE_PUFFER, dialog.Instance.Zusatzspalte!.Titel);
        // Aufnehmen takes catalog ID 1 together with an energy carrier result, and the assistant
        // then opens the buffer question.
        var zeile = seite.InvokeAsync(() => dialog.Instance.Aufnehmen!(1, new EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis(0, "", ""))).Result.Zeile;
        Assert.True(seite.Instance.PufferfrageOffen);
        var kessel = seite.FindComponent<PufferzuordnungFrage>().Instance.Erzeuger;
        // The question is about the boiler just taken in, since its ID matches the new row.
        Assert.Equal(zeile.Id, kessel.ID);

        // „Neu“ aus dem Katalog legt den Puffer an und verbindet ihn; die Spalte nennt ihn, Speichern schreibt die Senke.
        var wege = seite.Instance.Pufferwege;
        var (puffer, meldung) = wege.PufferAnlegen("Puffer 1000", "");
        Assert.Null(meldung);
        Assert.Null(wege.Verbinden(kessel, puffer!, null));
        // The row is added and the page re-rendered so that the buffer column text can be read
        // from the list.
        dialog.Instance.Zeilen.Add(zeile);
        seite.Render();
        Assert.Contains("Puffer 1000 (", dialog.Find(".epos-projektliste").TextContent);
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // Saving writes a sink row for exactly this boiler's plant.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = " + zeile.Id));
    }

    /// <summary>
    /// A buffer created from the buffer question survives saving even though the buffer component
    /// is off. Once the component is switched off and saved again, the buffer and its sink rows are
    /// deleted.
    /// </summary>
    [Fact]
    public void Puffer_aus_der_Pufferfrage_bleibt_nach_dem_Speichern_und_geht_abgeschaltet_mit_seinen_Senken()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 1000', 'Pufferspeicher', 1000)");

        // Die Komponente Pufferspeicher ist aus (wie in jedem neuen Projekt); „Neu“ der Pufferfrage legt an und verbindet.
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        // Here the wege object is used straight from the parameters, without rendering any page.
        var wege = (AssistentPufferwege)gaben["Pufferwege"]!;
        // Created, connected to the heat pump and saved while component 13 is still off.
        var (puffer, _) = wege.PufferAnlegen("Puffer 1000", "");
        var wp = wege.Lader(puffer!).Single(e => e.Bezeichner == "WP Halle");
        Assert.Null(wege.Verbinden(wp, puffer!, null));
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());

        // Wieder geöffnet steht der Puffer mit seiner Verbindung im Projekt.
        gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        // A fresh source reads the saved state back from the database.
        wege = (AssistentPufferwege)gaben["Pufferwege"]!;
        // The reloaded buffer still appears in the heat pump's text, so the connection was stored.
        Assert.StartsWith("Puffer 1000 (", wege.PufferText(wege.Lader(Assert.Single(wege.Puffer())).Single(e => e.Bezeichner == "WP Halle")));

        // Abgeschaltet und gespeichert geht der Puffer ganz: Anlage, Projektkopie und die Senkenzeile der Wärmepumpe.
        ((Action<int, bool>)((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(0)["Geschaltet"])(13, false);
        // With component 13 switched off, saving removes the type-12 plant, the project copy and
        // the sink row.
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Type\" = 12"));
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\""));
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Z_AnlageSenke\""));
    }

    /// <summary>
    /// A buffer created with a use only offers the matching channel, can switch its use on the
    /// buffer page, and is stored with that use.
    /// </summary>
    [Fact]
    public void Neuer_Puffer_bekommt_seine_Verwendung_und_wird_als_Brauchwasserpuffer_gespeichert()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Werkhof();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        // The catalog row is a domestic-water storage type, so the chosen use is applied to a
        // catalog entry of that kind.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'TWW 300 Bad', 'Trinkwasserspeicher', 300)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var wege = (AssistentPufferwege)gaben["Pufferwege"]!;

        // „Neu“ der Pufferfrage bietet die Verwendungen an; mit Brauchwasser angelegt, bietet der Puffer nur diesen Kanal.
        Assert.Contains("PufferBrauchwasser", wege.Verwendungen.Select(v => v.Ziel));
        // Created with the use "PufferBrauchwasser".
        var (puffer, _) = wege.PufferAnlegen("TWW 300 Bad", "PufferBrauchwasser");
        // The buffer counts as new until it is saved.
        Assert.True(wege.IstNeu(puffer!));
        // Kanaele offers only the channel of the chosen use.
        Assert.Equal(new[] { "PufferBrauchwasser" }, wege.Kanaele(puffer!).Select(k => k.Ziel));
        var wp = wege.Lader(puffer!).Single(e => e.Bezeichner == "WP Halle");
        Assert.Null(wege.Verbinden(wp, puffer!, null));
        // Ziel reports the channel the heat pump loads through.
        Assert.Equal("PufferBrauchwasser", wege.Ziel(wp, puffer!));

        // Die Pufferseite zeigt dem neuen Puffer die Wahl der Verwendung; ein Wechsel nimmt die Verbindung über den alten Kanal.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentPufferSeite>(ctx, seiteGaben(13).ToDictionary(g => g.Key, g => (object?)g.Value));
        // Selecting the row shows the use choice, which has one option per entry in Verwendungen.
        seite.Find(".epos-projektzeile").Click();
        Assert.Equal(wege.Verwendungen.Count, seite.FindAll(".epos-pufferverbindung-verwendungswahl option").Count);
        // Changes made through the page's Wege appear in wege.Ziel below, so both reach the same
        // state.
        var seitenwege = seite.Instance.Wege;
        Assert.Equal("PufferBrauchwasser", seitenwege.Verwendung(puffer!));
        // Switching to heating drops the connection that ran over the domestic-water channel, so
        // Ziel becomes null.
        seitenwege.VerwendungSetzen(puffer!, "PufferHeizung");
        Assert.Null(wege.Ziel(wp, puffer!));
        // After switching back, the heat pump is connected again before saving.
        seitenwege.VerwendungSetzen(puffer!, "PufferBrauchwasser");
        Assert.Null(wege.Verbinden(wp, puffer!, null));

        // Gespeichert ist er ein Brauchwasserpuffer, die Wärmepumpe lädt ihn über PufferBrauchwasser.
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // The three columns are joined with "|" into one scalar: use "Brauchwasser", heating use 0
        // and domestic-water use 1.
        Assert.Equal("Brauchwasser|0|1", DataRepository.ExecuteScalar("SELECT \"Verwendung\" || '|' || \"Nutzung_Heizung\" || '|' || \"Nutzung_Brauchwasser\" FROM \"Tab_Pufferspeicher\""));
        Assert.Equal("PufferBrauchwasser", DataRepository.ExecuteScalar("SELECT \"Ziel\" FROM \"Z_AnlageSenke\""));
        // Once saved, the buffer no longer counts as new.
        Assert.False(wege.IstNeu(Assert.Single(wege.Puffer())));
    }

    /// <summary>
    /// A boiler taken in on step 11 and attached to an existing buffer through the buffer question
    /// shows that path in its sink text.
    /// </summary>
    [Fact]
    public void Senkentext_des_Kessels_nennt_den_Pufferweg_aus_der_Pufferfrage()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Werkhof();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"ID\", \"Bezeichner\", \"Brennstoff\") VALUES (1, 'Gaskessel 40', 'Erdgas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 600', 'Pufferspeicher', 600)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        ((Action<int, bool>)((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(0)["Geschaltet"])(11, true);
        ((AssistentPufferwege)gaben["Pufferwege"]!).PufferAnlegen("Puffer 600", "PufferHeizung");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentSeite>(ctx, gaben);
        // Press "Weiter" until step 11 is reached, with a limit of 12 presses.
        for (int i = 0; i < 12 && seite.Instance.Schritt != 11; i++) seite.FindAll("button").First(b => b.TextContent.Trim() == seite.Instance.WeiterText).Click();

        // Der aufgenommene Kessel wird in der Pufferfrage an den vorhandenen Puffer gehängt; sein Senkentext nennt den Weg.
        var dialog = seite.FindComponent<HeizkesselDialog>();
        var zeile = seite.InvokeAsync(() => dialog.Instance.Aufnehmen!(1, new EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis(0, "", ""))).Result.Zeile;
        // The row is added so that the sink text set by the question can be read from it.
        dialog.Instance.Zeilen.Add(zeile);
        var frage = seite.FindComponent<PufferzuordnungFrage>();
        // The radio button at index WAHL_VORHANDEN picks an existing buffer, and OK confirms that
        // choice.
        frage.FindAll("input[type=radio]")[PufferzuordnungFrage.WAHL_VORHANDEN].Change(true);
        frage.FindAll("button").First(b => b.TextContent.Trim() == MyResource.Resource.ALLG_BTN_OK).Click();
        // Confirming closes the question.
        Assert.False(seite.Instance.PufferfrageOffen);
        // The sink text is built as the buffer label, ": ", the buffer name, then the channel in
        // parentheses.
        Assert.Equal(MyResource.Resource.WIZP_SENKE_PUFFER + ": Puffer 600 (PufferHeizung)", zeile.Senken);
    }

    /// <summary>
    /// Removing a buffer that a heat pump loads first asks for confirmation with a hint, and only
    /// "Ja" removes it.
    /// </summary>
    [Fact]
    public void Entfernen_eines_geladenen_Puffers_fragt_mit_dem_Hinweis()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Werkhof();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (4, 7, 'Sole 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES (3, 'Puffer 600', 'Pufferspeicher', 600)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(13, true);
        var wege = (AssistentPufferwege)gaben["Pufferwege"]!;
        var (puffer, _) = wege.PufferAnlegen("Puffer 600", "PufferHeizung");
        // The only loader available here is the heat pump plant, so Single finds it.
        Assert.Null(wege.Verbinden(wege.Lader(puffer!).Single(), puffer!, null));
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<AssistentPufferSeite>(ctx, seiteGaben(13).ToDictionary(g => g.Key, g => (object?)g.Value));

        // Der Puffer, den die Wärmepumpe lädt, geht nicht gleich: die Seite fragt mit dem Hinweis; erst „Ja“ nimmt ihn.
        seite.Find(".epos-projektzeile").Click();
        // ">>" removes the selected buffer, but this one is loaded, so the hint appears and the
        // row is still in the table.
        seite.FindAll("button").First(b => b.TextContent.Trim() == ">>").Click();
        Assert.Contains(MyResource.Resource.WIZP_ENTFERNEN_HINWEIS, seite.Markup);
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\""));
        // "Ja" confirms, and the buffer disappears from the table and from wege.
        seite.FindAll("button").First(b => b.TextContent.Trim() == "Ja").Click();
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\""));
        Assert.Empty(wege.Puffer());
    }
}
