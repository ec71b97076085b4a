/*
 * Exercises hot-water demand through the delegate dictionaries ("Gaben") that ProjektDatenquelle
 * hands to the UI, each test on a freshly migrated test database. A test seeds rows with raw SQL,
 * looks delegates up by nameof keys, casts them to their known signatures and calls them the way a
 * dialog would. Results are checked in the tables, in the hot-water channel from
 * SimulationControl.WaermebedarfLesen, and in components rendered with bUnit. The shared
 * Nutzungsart helper supplies the usage type behind every zone. The expected sums take its third
 * value, 3 kWh per person and day, for the high level.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Start;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Warmwasser aus den Gaben der Projektquelle auf neuer Datenbank: eine Zone des Zapfprofils mit
/// Personen gibt ihren Jahresbedarf in der Vorschau, in der Simulation und auf der Brauchwasserseite
/// des Gebäudes; die Startseite nennt nach einem Projektwechsel die Summen des neuen Projekts; die
/// Verwaltung der Nutzungsarten listet alle Sätze und zeichnet den gespeicherten Tagesgang.
/// </summary>
[Collection("Datenbank")]
public class TwwZonenbedarfGabenTests
{
    /// <summary>
    /// Returns the raw scalar as object?. Integer columns are therefore compared with long literals
    /// such as 3L, and inserts with RETURNING are passed through Convert.ToInt32.
    /// </summary>
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    /// <summary>
    /// Saves a usage type with demand values 1, 2 and 3 and twelve monthly factors of 1.0, so every
    /// month weighs the same and a year is 365 times the daily demand. The returned Id is what
    /// zones reference, and two calls give two different ids.
    /// </summary>
    private static int Nutzungsart(string name) => ProjektDatenquelle.NutzungsartSpeichern(0, new TwwNutzungsartEntwurfDaten
    {
        Bezeichner = name,
        Bezugsart = (int)ZapfBezugsart.Personen,
        Bedarf = new double?[] { 1.0, 2.0, 3.0 },
        Monatsfaktoren = Enumerable.Repeat<double?>(1.0, 12).ToArray(),
    }).Id;

    /// <summary>
    /// Follows the route of the building page: the building's delegates open the profile, the
    /// preview computes, and only Uebernehmen writes to the database and the simulation input.
    /// </summary>
    [Fact]
    public void Zone_mit_Personen_gibt_Jahresbedarf_in_Vorschau_Simulation_und_Brauchwasserseite()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The project id is fixed at 7 because every later query and WaermebedarfLesen call
        // addresses that number.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Wohnheim')");
        // RETURNING hands back the new building id, which becomes IdZ of the building row given to
        // ProjektGaben.
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Haus A') RETURNING \"ID\""));
        int art = Nutzungsart("Wohnen");

        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        // ProjektGaben returns null-able delegates for a building row; the row is marked as having
        // a project copy and the result is forced non-null.
        var gebaeude = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Haus A", HatProjektkopie = true })!;
        ZapfprofilOeffnung o = ((Func<string, ZapfprofilOeffnung>)gebaeude[nameof(GebaeudeKatalogDialog.ZapfprofilOeffnen)])("");
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Zimmer", IdNutzungsart = art, Bezugsmenge = 10, Niveau = ZapfprofilNiveau.Hoch });
        // This zone has neither Bezugsmenge nor Niveau, so it must contribute 0 kWh rather than
        // fail the preview.
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Leer", IdNutzungsart = art });

        // 10 persons at 3 kWh per person and day (level high), every day of the year.
        var vorschau = ((Func<ZapfprofilEingabeDaten, ZapfprofilVorschauDaten>)o.Gaben[nameof(ZapfprofilDialog.Vorschau)])(eingabe);
        // Traced: 10 persons × 3 kWh × 365 days = 10950 kWh, compared to six decimals.
        Assert.Equal(10950.0, vorschau.Zonen[0].JahresbedarfZapfungKwh, 6);
        Assert.Equal(0.0, vorschau.Zonen[1].JahresbedarfZapfungKwh);
        // The sum equals the first zone alone because the empty zone adds 0.
        Assert.Equal(10950.0, vorschau.Summe!.Kennzahlen.JahresbedarfZapfungKwh, 6);

        // Before Uebernehmen there is no project row and the channel sums to 0, so Vorschau must
        // not have written anything.
        Assert.Null(Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 7"));
        Assert.Equal(0.0, SimulationControl.WaermebedarfLesen(7, new List<SolardatenModel>())[SimulationControl.KANAL_BRAUCHWASSER].Sum());
        // Uebernehmen answers with an empty string on success; any other text would be a message.
        Assert.Equal("", o.Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));
        // The high level is stored as the integer 3.
        Assert.Equal(3L, Skalar("SELECT \"Niveau\" FROM \"Tab_TwwZone\" WHERE \"Bezeichner\" = 'Zimmer'"));
        Assert.Equal("GENERATOR", Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 7"));

        double[] reihe = SimulationControl.WaermebedarfLesen(7, new List<SolardatenModel>())[SimulationControl.KANAL_BRAUCHWASSER];
        Assert.Equal(10950.0, reihe.Sum(), 6);
        // The channel is finer than a day: its first 24 entries add up to one day, 10 × 3 = 30
        // kWh.
        Assert.Equal(30.0, reihe.Take(24).Sum(), 6);

        // The building's hot-water page reads the project's state with the zones' demand.
        var stand = ((Func<BrauchwasserstandDaten?>)gebaeude[nameof(GebaeudeKatalogDialog.BrauchwasserstandLaden)])()!;
        Assert.True(stand.Steckbrief.Zapfprofil);
        // 10950 kWh reported in MWh gives 10.95.
        Assert.Equal(10.95, stand.Steckbrief.JahresMwh!.Value, 6);
    }

    /// <summary>
    /// Zone details and building circulation have to survive a save and a reopen, and they have to
    /// add to the simulated demand.
    /// </summary>
    [Fact]
    public void Speicherverlust_und_Zirkulation_der_Zone_kommen_nach_dem_Oeffnen_wieder_und_zaehlen_im_Lauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Wohnheim')");
        int art = Nutzungsart("Wohnen");
        // The static opener skips the building page and returns the same kind of opener for
        // project 7. Each call gives a fresh ZapfprofilOeffnung over the stored state.
        Func<string, ZapfprofilOeffnung> oeffnen = ProjektDatenquelle.ZapfprofilOeffnenWeg(7);
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator, Gebaeude = new ZapfprofilGebaeudeDaten { ZirkLaengeM = 50, ZirkVerlustWJeM = 10 } };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten
        {
            Name = "Zimmer", IdNutzungsart = art, Bezugsmenge = 10, Niveau = ZapfprofilNiveau.Hoch,
            Angaben = new ZapfprofilZonenangabenDaten { Zirkulation = true, SpeicherverlustKwhJeJahr = 876 },
        });
        Assert.Equal("", oeffnen("").Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));

        // The Daten entry of a newly opened profile carries the stored input, so this reads back
        // what Uebernehmen wrote.
        var wieder = ((ZapfprofilDaten)oeffnen("").Gaben[nameof(ZapfprofilDialog.Daten)]).Eingabe;
        Assert.Equal(876.0, wieder.Zonen[0].Angaben!.SpeicherverlustKwhJeJahr);
        Assert.True(wieder.Zonen[0].Angaben!.Zirkulation);
        Assert.Equal(50.0, wieder.Gebaeude!.ZirkLaengeM);
        Assert.Equal(10.0, wieder.Gebaeude.ZirkVerlustWJeM);

        // 10 · 3 kWh · 365 = 10.950 kWh Zapfung + 876 kWh Speicher + 50 m · 10 W/m · 24 h · 365 = 4.380 kWh Zirkulation.
        double Lauf() => SimulationControl.WaermebedarfLesen(7, new List<SolardatenModel>())[SimulationControl.KANAL_BRAUCHWASSER].Sum();
        Assert.Equal(16206.0, Lauf(), 6);

        // Ein Jahresmesswert an der Zapfstelle setzt die Zapfung: 8.000 + 876 + 4.380.
        wieder.Zonen[0].Angaben!.Jahresmesswert = 8000;
        wieder.Zonen[0].Angaben!.JahresmesswertEinheit = ZapfprofilMesswerteinheit.KwhJeJahr;
        // The reopened input is saved a second time. The result must replace the first state, so
        // the computed 10950 kWh tapping no longer counts.
        Assert.Equal("", oeffnen("").Uebernehmen(new ZapfprofilErgebnisDaten(wieder)));
        Assert.Equal(13256.0, Lauf(), 6);
    }

    /// <summary>
    /// The storage loss is entered through the rendered dialog instead of the data object, then
    /// read back from a second dialog and counted in the run.
    /// </summary>
    [Fact]
    public void Speicherverlust_wird_im_Zapfprofil_eingegeben_kommt_nach_dem_Oeffnen_wieder_und_zaehlt_im_Lauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Wohnheim')");
        Func<string, ZapfprofilOeffnung> oeffnen = ProjektDatenquelle.ZapfprofilOeffnenWeg(7);
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Zimmer", IdNutzungsart = Nutzungsart("Wohnen"), Bezugsmenge = 10, Niveau = ZapfprofilNiveau.Hoch });
        Assert.Equal("", oeffnen("").Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));

        using var ctx = new BunitContext();
        // Loose mode lets unplanned JavaScript calls return defaults instead of throwing during
        // rendering.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The help service is replaced so that the components can be built without a real help
        // source.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Der Dialog wie vom Brauchwasserblatt geöffnet, auf der Expertenstufe mit der ersten Zone gewählt.
        IRenderedComponent<ZapfprofilDialog> Oeffnen(Action<ZapfprofilErgebnisDaten> ok)
        {
            ZapfprofilOeffnung o = oeffnen("");
            // The delegate dictionary is copied into a mutable one of object? so that the close
            // callback and EntprellungMs can be added before rendering.
            var gaben = o.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value);
            gaben[nameof(ZapfprofilDialog.Geschlossen)] = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ZapfprofilErgebnisDaten>(this, ok);
            gaben[nameof(ZapfprofilDialog.EntprellungMs)] = 0;
            var d = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben);
            // Runs on the renderer's dispatcher, as a user selection would, so that the dialog
            // re-renders with the new choice.
            d.InvokeAsync(() => d.FindComponents<Auswahlfeld>().First().Instance.AuswahlChanged.InvokeAsync(2));
            return d;
        }
        // Single fails the test if no number field, or more than one, carries the storage-loss
        // label.
        Zahlenfeld Speicherverlust(IRenderedComponent<ZapfprofilDialog> d) =>
            d.FindComponents<Zahlenfeld>().Single(f => f.Instance.Bezeichnung == d.Instance.Texte.LabelSpeicherverlust).Instance;

        string? antwort = null;
        // The close callback saves through a fresh opener and records the answer for the assert
        // below.
        var dialog = Oeffnen(e => antwort = oeffnen("").Uebernehmen(e));
        dialog.InvokeAsync(() => Speicherverlust(dialog).WertChanged.InvokeAsync(876.0));
        // Clicking the primary button of the save bar is what raises Geschlossen with the result.
        dialog.FindComponent<SpeichernLeiste>().Find("button.epos-knopf--primaer").Click();
        Assert.Equal("", antwort);

        // A second dialog with a no-op callback shows whether the saved value comes back.
        var wieder = Oeffnen(_ => { });
        Assert.Equal(876.0, Speicherverlust(wieder).Wert);
        // 10 · 3 kWh · 365 = 10.950 kWh Zapfung + 876 kWh Speicherverlust.
        Assert.Equal(11826.0, SimulationControl.WaermebedarfLesen(7, new List<SolardatenModel>())[SimulationControl.KANAL_BRAUCHWASSER].Sum(), 6);
    }

    /// <summary>
    /// Circulation is set both in the profile's building data and on the hot-water sheet. It must
    /// be counted once, with the sheet's runtime.
    /// </summary>
    [Fact]
    public void Auf_dem_Weg_des_Zapfprofils_zaehlt_die_Zirkulation_einmal()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Wohnheim')");
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator, Gebaeude = new ZapfprofilGebaeudeDaten { ZirkLaengeM = 50, ZirkVerlustWJeM = 10 } };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Zimmer", IdNutzungsart = Nutzungsart("Wohnen"), Bezugsmenge = 10, Niveau = ZapfprofilNiveau.Hoch });
        Assert.Equal("", ProjektDatenquelle.ZapfprofilOeffnenWeg(7)("").Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));
        // BrauchwasserKonfigSchreiben signals success with null, not with an empty string like
        // Uebernehmen. The 16 h per day replaces the 24 h used when no sheet is written.
        Assert.Null(ProjektDatenquelle.BrauchwasserKonfigSchreiben(7, new BrauchwasserKonfigDaten { ZirkulationLeistungKw = 0.5, ZirkulationLaufzeitHd = 16 }));

        // 10.950 kWh Zapfung + 50 m · 10 W/m · 16 h · 365 = 2.920 kWh; die 0,5 kW des Blatts zählen daneben nicht noch einmal.
        Assert.Equal(13870.0, SimulationControl.WaermebedarfLesen(7, new List<SolardatenModel>())[SimulationControl.KANAL_BRAUCHWASSER].Sum(), 6);
    }

    /// <summary>
    /// The summary under the simulation tab must follow a change of project made inside the page,
    /// not keep the totals it first loaded.
    /// </summary>
    [Fact]
    public void Simulationsreiter_nennt_nach_Projektwechsel_die_Summen_des_neuen_Projekts()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // On the fresh database this region gets id 1, which both projects reference.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"Bezeichner\") VALUES ('Potsdam')");
        // The two projects are numbered 1 and 2 automatically; the rows below and
        // StartseiteGaben(1) depend on those ids.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"Projektname\", \"ID_Klimaregion\") VALUES ('Eins', 1), ('Zwei', 1)");
        // The stored totals of 5 and 12 are what the summary shows as 5.0 and 12.0 MWh.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\", \"ID_Brauchwasser\", \"Summe\") VALUES (1, 0, 5), (2, 0, 12)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var quelle = new ProjektDatenquelle();
        var gaben = quelle.StartseiteGaben(1)!;
        var wirt = ctx.Render(b =>
        {
            b.OpenComponent<Startseite>(0);
            // The delegate dictionary is spread as attributes of the page; its values are forced
            // non-null to fit the attribute pair type.
            b.AddMultipleAttributes(1, gaben.Select(g => new KeyValuePair<string, object>(g.Key, g.Value!)));
            b.CloseComponent();
        });
        var cut = wirt.FindComponent<Startseite>();
        cut.FindAll("[role=tab]").First(t => t.TextContent.Contains(cut.Instance.ReiterSimulationText)).Click();
        // The expected text uses N1 in the current culture, the same formatting the check expects
        // in the summary.
        Assert.Contains(5.0.ToString("N1") + " MWh", cut.Find(".epos-start-zusammenfassung").TextContent);

        // Another project is chosen in the page's project choice while the tab is open.
        cut.Find("#epos-start-variante").Change("2");
        // The change on the project choice must reload the totals of project 2 while the tab stays
        // open.
        Assert.Contains(12.0.ToString("N1") + " MWh", cut.Find(".epos-start-zusammenfassung").TextContent);
    }

    /// <summary>
    /// Both stored usage types must be listed. Choosing one must build a daily-profile chart from
    /// the profile saved for it.
    /// </summary>
    [Fact]
    public void Verwaltung_listet_beide_Nutzungsarten_und_zeichnet_den_gespeicherten_Tagesgang()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        int buero = Nutzungsart("Büro"), schule = Nutzungsart("Schule");
        var gaben = new ProjektDatenquelle().NutzungsartKatalogGaben()!;
        // TagesgangGaben takes the usage type id and returns the delegates of the profile editor
        // for that type.
        var tagesgang = ((Func<int, IReadOnlyDictionary<string, object>>)gaben["TagesgangGaben"]!)(schule);
        ((Func<ZapfprofilTagesgangEingabeDaten, ZapfprofilTagesgangErgebnis>)tagesgang["Speichern"])(new ZapfprofilTagesgangEingabeDaten
        {
            IdNutzungsart = schule,
            TagesgaengeProzent = Enumerable.Range(0, 4).Select(_ => Enumerable.Range(0, 24).Select(h => h == 8 ? 100.0 : 0).ToArray()).ToArray(),
            TagesgaengeOriginal = new double[]?[4],
            WochenfaktorenProzent = new double[7],
        });

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        // Shared helper that renders the admin dialog with the catalog delegates as its
        // parameters.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<TwwNutzungsartAdminDialog>(ctx, gaben);
        var liste = dialog.FindComponent<Katalogliste>();
        Assert.Contains("Büro", liste.Markup);
        Assert.Contains("Schule", liste.Markup);
        // No chart exists before a row is chosen.
        Assert.Null(dialog.Instance.Stamm.TagesgangModell);

        // The list reports its selection as an invariant-culture string of the id.
        dialog.InvokeAsync(() => liste.Instance.GewaehltChanged.InvokeAsync(schule.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        Assert.Equal(schule, dialog.Instance.GewaehltId);
        var bild = dialog.Instance.Stamm.TagesgangModell;
        Assert.NotNull(bild);
        // An empty VorschauGrund means nothing held the preview back.
        Assert.Equal("", dialog.Instance.Stamm.VorschauGrund);
        Assert.NotEqual(buero, schule);
    }
}
