/*
 * Tests the heat pump configuration on the assistant's page 7 and the heat pump parts of the
 * simulation page. The helper Projekt builds one project with two catalogue heat pumps, one
 * project copy with a three-point curve and one plant using that copy, and returns the SeiteGaben
 * function. Tests call delegates from the page and plant dictionaries, such as AnlageGaben,
 * KennlinienAbgleichen, Umstellen, Speichern and the catalogue functions, then check the database
 * with SQL. Some tests render WaermepumpeAnlageFelder or WaermepumpeStammDialog with bUnit. One
 * test runs a full calculation to check that a switched-off heater rod contributes no heat.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Teil F: die Konfiguration der Wärmepumpen im Assistenten (Seite 7): die Anlagenfelder einer
/// Zeile aus genau ihren Gaben, das Schreiben der bearbeiteten Zeile und der Kennlinie beim
/// Speichern, die Konfiguration der Anlage auf der Simulationsseite, der abgeschaltete Heizstab im
/// Lauf und die Katalogwege (Satz lesen, speichern, aus dem Projekt übernehmen, löschen und
/// umstellen, Kennlinie des Katalogs abgleichen).
/// </summary>
[Collection("Datenbank")]
public class AssistentWaermepumpeKonfigGabenTests
{
    /// <summary>
    /// Runs a scalar query and converts the result to int.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// Needs an open TestDatenbank. Catalogue pump 1 is editable and pump 2 is read-only, each with
    /// one curve point. Copy 4 of project 7 has the points (35, 0), (35, 10) and (55, 0). The plant
    /// uses copy 4 at flow 35, with a lock from 11 to 13. The assistant's parameter set comes back
    /// through the out argument.
    /// </summary>
    private static Func<int, IReadOnlyDictionary<string, object>> Projekt(out IReadOnlyDictionary<string, object?> gaben)
    {
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Nennleistung\", \"Heizstab\", \"ReadOnly\") "
            + "VALUES (1, 'Alpha 8', 'Nordwerk', 8, 3, 0), (2, 'Werk 10', 'Südwerk', 10, 0, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\", \"ReadOnly\") "
            + "VALUES (1, 35, 0, 4, 8, 0), (2, 35, 0, 3.5, 10, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\", \"Heizstab\") VALUES (4, 7, 'Sole 12', 12, 6)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten\" (\"ID_Projekt\", \"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") "
            + "VALUES (7, 4, 35, 0, 4.5, 12), (7, 4, 35, 10, 5.5, 14), (7, 4, 55, 0, 3, 11)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\", \"Vorlauf\", \"Sperrzeit_von\", \"Sperrzeit_bis\") "
            + "VALUES (7, 1, 'WP Halle', 4, 35, 11, 13)");
        gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        return (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
    }

    [Fact]
    public void Anlagenfelder_zeigen_Heizstab_und_Vorlaeufe_und_das_Speichern_schreibt_Zeile_und_Kennlinie()
    {
        using var db = new TestDatenbank();
        var seiteGaben = Projekt(out var gaben);
        var seite = seiteGaben(7);
        var z = ((List<WaermepumpeAnlageDaten>)seite["Zeilen"]).Single();
        // HeizstabLeistung 6 comes from copy 4; the lock hours 11 and 13 come from the plant row.
        Assert.Equal(((int?)6, true, (int?)11, (int?)13), (z.HeizstabLeistung, z.Heizstab, z.SperrzeitVon, z.SperrzeitBis));

        // AnlageGaben builds the parameter set for one row's plant fields; its delegates are also
        // used below.
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seite["AnlageGaben"])(z)!;
        using (var ctx = new BunitContext())
        {
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, anlage.ToDictionary(g => g.Key, g => (object?)g.Value));
            Assert.Contains("Sole 12", felder.Markup);
            // An empty Pruefen result means the shown values pass the fields' checks.
            Assert.True(string.IsNullOrEmpty(felder.Instance.Pruefen()));
        }
        // These are the distinct flow temperatures of copy 4's curve: points at 35 and 55 give 35,
        // 55.
        Assert.Equal(new[] { 35, 55 }, ((Func<int, IReadOnlyList<int>>)anlage["Vorlaeufe"])(4));
        // Project 7 has no copy with id 99.
        Assert.False(((Func<int, bool>)anlage["ProjektkopieVorhanden"])(99));

        // Die Kennlinie: ein Punkt geht, einer kommt, einer ändert sich; schreibt sofort.
        var kennlinie = ((Func<int, IReadOnlyList<KennlinienZeile>>)anlage["Kennlinien"])(4).ToList();
        // The curve reads (35, 0), (35, 10), (55, 0), so removing index 2 drops the 55 °C point,
        // and index 1 is the 10 °C point whose COP becomes 6.
        kennlinie.RemoveAt(2);
        kennlinie[1].Cop = 6;
        kennlinie.Add(new KennlinienZeile { Vorlauf = 45, Temperatur = 0, Cop = 3.8, Ptherm = 11.5 });
        Assert.True(((Func<int, IReadOnlyList<KennlinienZeile>, bool>)anlage["KennlinienAbgleichen"])(4, kennlinie));
        // After matching, the flow stages are 35 and 45: 55 has no point left, and 45 came in.
        Assert.Equal(new[] { 35, 45 }, ((Func<int, IReadOnlyList<int>>)anlage["Vorlaeufe"])(4));
        Assert.Equal(6, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"COP\" FROM \"Tab_Kenndaten\" WHERE \"ID_WP\" = 4 AND \"Temperatur\" = 10")));

        // Die Zeile wird bearbeitet: erst das Speichern des Assistenten schreibt Kopie und Anlage.
        Assert.False(((Func<bool>)gaben["HatAenderungen"]!)());
        (z.HeizstabLeistung, z.Heizstab, z.Vorlauf, z.SperrzeitBis) = (9, false, 45, 14);
        // The page returns the same row object, so the edits stay in the list that the save reads.
        Assert.Same(z, ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single());
        // Curve matching wrote at once and left no pending change; only the edited row makes
        // HatAenderungen true.
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        // Speichern gives null here; the heater power 9 goes to the copy, and the switch, flow and
        // lock end go to the plant.
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal(9, Zahl("SELECT \"Heizstab\" FROM \"Tab_WP\" WHERE \"ID\" = 4"));
        // The plant stores the switched-off heater rod as 0, while the copy keeps its power of 9.
        Assert.Equal((0, 45, 14), (Zahl("SELECT \"Heizstab\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4"),
            Zahl("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4"), Zahl("SELECT \"Sperrzeit_bis\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4")));
        Assert.False(((Func<bool>)gaben["HatAenderungen"]!)());

        // Umstellen auf den Katalogsatz: die Anlage zeigt auf die neue Kopie, die alte geht mit ihrer Kennlinie, die Betriebsdaten bleiben.
        Assert.True(((Func<WaermepumpeAnlageDaten, int, bool>)seite["Umstellen"])(z, 1));
        Assert.Equal(("Alpha 8", (int?)3, (int?)45), (z.Bezeichner, z.HeizstabLeistung, z.Vorlauf));
        Assert.Equal(z.IdWp, Zahl("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7"));
        // Neither copy 4 nor its curve points remain.
        Assert.Equal((0, 0), (Zahl("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"ID\" = 4"), Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten\" WHERE \"ID_WP\" = 4")));
    }

    /// <summary>
    /// Eine Zeile ohne Vorlauf: die Anlagenfelder zeigen die erste Stufe der Kennlinie (35 °C), und das Speichern des Assistenten
    /// schreibt sie in die Anlage, mit der der Lauf rechnet.
    /// </summary>
    [Fact]
    public void Ohne_Vorlauf_zeigen_die_Anlagenfelder_die_erste_Stufe_und_das_Speichern_schreibt_sie()
    {
        using var db = new TestDatenbank();
        var seiteGaben = Projekt(out var gaben);
        // With the plant's flow cleared, the row has no flow of its own.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Vorlauf\" = NULL");
        var z = ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seiteGaben(7)["AnlageGaben"])(z)!;
        using (var ctx = new BunitContext())
        {
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, anlage.ToDictionary(g => g.Key, g => (object?)g.Value));
            // The flow selection is found by its label and shows 35, the first stage of copy 4's
            // curve.
            Assert.Equal(35, felder.FindComponents<EPOS.UI.Standards.Auswahlfeld>().First(f => f.Instance.Bezeichnung == felder.Instance.LabelVorlauf).Instance.Auswahl);
        }
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // Saving writes that 35 back to the plant.
        Assert.Equal(35, Zahl("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4"));
    }

    /// <summary>Das Kopieblatt der Anlagenfelder zeigt Mindestleistung und Cd der Projektkopie (schreibgeschützt), die der Lauf nimmt.</summary>
    [Fact]
    public void Das_Kopieblatt_zeigt_Mindestleistung_und_Cd_der_Kopie()
    {
        using var db = new TestDatenbank();
        // Migrieren runs before the update below, which writes Mindestleistung_kW and
        // Taktverlustfaktor_Cd of copy 4.
        TestDatenbank.Migrieren();
        var seiteGaben = Projekt(out _);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Mindestleistung_kW\" = 4, \"Taktverlustfaktor_Cd\" = 0.9 WHERE \"ID\" = 4");
        var z = ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seiteGaben(7)["AnlageGaben"])(z)!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, anlage.ToDictionary(g => g.Key, g => (object?)g.Value));
        var texte = new WaermepumpeStammFelderTexte();
        // Number fields are found by their labels from WaermepumpeStammFelderTexte, and each label
        // must match exactly one field.
        double? Wert(string bezeichnung) => felder.FindComponents<EPOS.UI.Standards.Zahlenfeld>().Single(f => f.Instance.Bezeichnung == bezeichnung).Instance.Wert;
        // Copy 4 was updated to 4 and 0.9, so the sheet shows those values.
        Assert.Equal((4.0, 0.9), (Wert(texte.LabelMindestleistung), Wert(texte.LabelTaktverlustCd)));
    }

    /// <summary>
    /// Die Kühlleistung, in den Anlagenfeldern der Projektkopie eingetragen, schreibt das Speichern des Assistenten
    /// in die Kopie, und „In Stamm übernehmen“ bringt sie in den Katalogsatz (dort ist das Feld schreibgeschützt).
    /// </summary>
    [Fact]
    public void Die_Kuehlleistung_der_Anlagenfelder_kommt_mit_In_Stamm_uebernehmen_in_den_Katalog()
    {
        using var db = new TestDatenbank();
        var seiteGaben = Projekt(out var gaben);
        var z = ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seiteGaben(7)["AnlageGaben"])(z)!;
        // The cooling power is set on the row, and Speichern writes it to copy 4 before the copy
        // is taken into the catalogue.
        z.Kuehlleistung = 9.5;
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.True(((Func<int, bool, KatalogSpeicherErgebnis>)anlage["InStammUebernehmen"])(4, false).Ok);
        // No catalogue record was named Sole 12 before, so the record found here was made from
        // copy 4, including its 9.5.
        Assert.Equal(9.5, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Kuehlleistung\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = 'Sole 12'")));
    }

    /// <summary>
    /// Hersteller, Regelung, Baujahr, Nennleistung und Mehrleitergerät der Anlagenfelder schreibt das Speichern des Assistenten in die
    /// Projektkopie, und die Seite zeigt sie wieder; eine unveränderte Nennleistung behält ihre Nachkommastellen.
    /// </summary>
    [Fact]
    public void Die_Geraetefelder_der_Anlagenfelder_schreibt_das_Speichern_in_die_Projektkopie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var seiteGaben = Projekt(out var gaben);
        // The copy's rated power is set to 12.4, while the row exposes Nennleistung as a whole
        // number.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Nennleistung\" = 12.4 WHERE \"ID\" = 4");
        var speichern = (Func<(string, string)?>)gaben["Speichern"]!;
        var z = ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single();
        (z.Firma, z.Regelung, z.Baujahr, z.Mehrleiter) = ("Suedwerk AG", "stetig", 2023, true);
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        // Saving gives null and writes Firma, Regelung, Baujahr and Mehrleiter to copy 4.
        Assert.Null(speichern());
        // Saving the other fields leaves 12.4 intact, so an unchanged rated power is not rounded.
        Assert.Equal(12.4, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Nennleistung\" FROM \"Tab_WP\" WHERE \"ID\" = 4")));
        // Changing the rated power to 11 does write it.
        z.Nennleistung = 11;
        Assert.Null(speichern());
        // A fresh ProjektDatenquelle reads the row back from the database rather than reusing row
        // z.
        var wieder = ((List<WaermepumpeAnlageDaten>)((Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!)(7)["Zeilen"]).Single();
        Assert.Equal(("Suedwerk AG", "stetig", (int?)2023, (int?)11, true), (wieder.Firma, wieder.Regelung, wieder.Baujahr, wieder.Nennleistung, wieder.Mehrleiter));
    }

    /// <summary>
    /// Eine im Assistenten übernommene Wärmepumpe hat keine Sperrzeit; ihre Konfiguration schließt mit OK ohne Von und Bis.
    /// </summary>
    [Fact]
    public void Eine_uebernommene_Waermepumpe_schliesst_ihre_Konfiguration_ohne_Sperrzeiten()
    {
        using var db = new TestDatenbank();
        var seite = Projekt(out _)(7);
        // Anlegen builds a row from catalogue pump Alpha 8, and Uebernehmen adds it to the page.
        var z = ((Func<string, WaermepumpeAnlageDaten?>)seite["Anlegen"])("Alpha 8")!;
        ((Action<WaermepumpeAnlageDaten>)seite["Uebernehmen"])(z);
        Assert.Equal((false, (int?)null, (int?)null), (z.Sperrung, z.SperrzeitVon, z.SperrzeitBis));
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seite["AnlageGaben"])(z)!;
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, anlage.ToDictionary(g => g.Key, g => (object?)g.Value));
        // The button text is compared without trimming, so it must equal BtnKonfigurationText
        // exactly.
        felder.FindAll("button").First(b => b.TextContent == felder.Instance.BtnKonfigurationText).Click();
        Assert.True(felder.Instance.KonfigurationOffen);
        // OK closes the configuration even though Von and Bis are empty.
        felder.FindAll("button").First(b => b.TextContent == felder.Instance.OkText).Click();
        Assert.False(felder.Instance.KonfigurationOffen);
    }

    [Fact]
    public void Die_Anlagenfelder_zeigen_Heizleistung_und_COP_im_Arbeitspunkt_bei_45_Grad()
    {
        using var db = new TestDatenbank();
        var seite = Projekt(out _)(7);
        var z = ((List<WaermepumpeAnlageDaten>)seite["Zeilen"]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seite["AnlageGaben"])(z)!;

        // B0 between the curves W35 (12 kW, COP 4,5) and W55 (11 kW, COP 3) halfway: 11,5 kW and COP 3,75.
        var punkt = ((Func<int, int, string, WaermepumpeArbeitspunkt>)anlage["Arbeitspunkt"])(4, 45, "Sole-Wasser");
        // The result echoes the requested flow of 45; the values are compared to nine decimal
        // places.
        Assert.Equal(45, punkt.VorlaufC);
        Assert.Equal(11.5, punkt.HeizleistungKw!.Value, 9);
        Assert.Equal(3.75, punkt.Cop!.Value, 9);
        // Without a source kind there is no norm point, and the rows stay empty.
        Assert.Equal(new WaermepumpeArbeitspunkt(45, null, null), ((Func<int, int, string, WaermepumpeArbeitspunkt>)anlage["Arbeitspunkt"])(4, 45, ""));
    }

    [Fact]
    public void Dieselbe_Katalogwaermepumpe_zweimal_gibt_zwei_Anlagen_mit_eigener_Kopie()
    {
        using var db = new TestDatenbank();
        var seite = Projekt(out _)(7);
        var anlegen = (Func<string, WaermepumpeAnlageDaten?>)seite["Anlegen"];
        var uebernehmen = (Action<WaermepumpeAnlageDaten>)seite["Uebernehmen"];
        var erste = anlegen("Alpha 8")!;
        uebernehmen(erste);
        var zweite = anlegen("Alpha 8")!;
        uebernehmen(zweite);
        // Taking the same catalogue pump in twice gives two different copy ids.
        Assert.NotEqual(erste.IdWp, zweite.IdWp);

        // Die erste zu entfernen lässt die zweite mit ihrer Kopie und deren Kennlinie stehen.
        ((Action<WaermepumpeAnlageDaten>)seite["Entfernen"])(erste);
        Assert.Equal(zweite.IdWp, Zahl("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 7 AND \"Bezeichner\" = 'Alpha 8'"));
        // Alpha 8 as a catalogue record lives in Tab_WP_STAMM, so Tab_WP holds only the remaining
        // copy.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"Bezeichner\" = 'Alpha 8'"));
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten\" WHERE \"ID_WP\" = " + zweite.IdWp));
    }

    [Fact]
    public void Simulationsseite_laedt_und_schreibt_die_Konfiguration_der_Anlage()
    {
        using var db = new TestDatenbank();
        Projekt(out _);
        // Carrier 2 is added so that the carrier catalogue lists it and the plant can be saved
        // with CarrierId 2.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (2, 'Strom Wärmepumpentarif')");
        int idAnlage = Zahl("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4");
        // The simulation parameter set holds a SimulationAnsichtDienste under its PARAMETER key,
        // and its Parameter member carries the heat pump delegates.
        var dienste = (EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(7)![EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste.PARAMETER]!;
        var p = dienste.Parameter!;
        var d = p.WaermepumpeKonfigurationLaden!(idAnlage);
        Assert.Equal(("Sole 12", (int?)6, true, (int?)35), (d.Bezeichner, d.HeizstabLeistung, d.Heizstab, d.Vorlauf));
        // There is no plant with the next id, so loading gives null.
        Assert.Null(p.WaermepumpeKonfigurationLaden(idAnlage + 1));
        Assert.Contains(p.WaermepumpeTraegerkatalog!(), e => e.Id == 2 && e.Name == "Strom Wärmepumpentarif");

        (d.Heizstab, d.CarrierId, d.Ruecklauf) = (false, 2, 28);
        // Saving switches the heater rod off and sets carrier 2 and a return of 28; each reload
        // reads them back.
        Assert.True(p.WaermepumpeKonfigurationSpeichern!(idAnlage, d).Ok);
        Assert.Equal((false, 2, (int?)28), (p.WaermepumpeKonfigurationLaden(idAnlage).Heizstab, p.WaermepumpeKonfigurationLaden(idAnlage).CarrierId, p.WaermepumpeKonfigurationLaden(idAnlage).Ruecklauf));
        // Saving to an id that has no plant reports failure.
        Assert.False(p.WaermepumpeKonfigurationSpeichern(idAnlage + 1, d).Ok);
    }

    [Fact]
    public void Bivalenz_und_Einbindung_bleiben_nach_dem_Wiederoeffnen_auf_beiden_Seiten()
    {
        using var db = new TestDatenbank();
        var seiteGaben = Projekt(out var gaben);
        int idAnlage = Zahl("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = 4");
        var p = ((EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(7)![EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste.PARAMETER]!).Parameter!;
        var d = p.WaermepumpeKonfigurationLaden!(idAnlage);
        // A plant that was never configured reads as not bivalent, with no integration.
        Assert.Equal((false, (string?)null), (d.BivalenterBetrieb, d.Einbindung));

        // Die Simulationsseite schreibt die Bivalenz und die Einbindung; neu geöffnet stehen sie wieder da.
        (d.BivalenterBetrieb, d.Betriebsart, d.Abschaltpunkt, d.Vorwaermbetrieb, d.Einbindung) = (true, "Parallelbetrieb", -3.5, true, "PUFFER");
        Assert.True(p.WaermepumpeKonfigurationSpeichern!(idAnlage, d).Ok);
        var wieder = p.WaermepumpeKonfigurationLaden(idAnlage);
        Assert.Equal((true, "Parallelbetrieb", (double?)-3.5, true, (string?)"PUFFER"),
            (wieder.BivalenterBetrieb, wieder.Betriebsart, wieder.Abschaltpunkt, wieder.Vorwaermbetrieb, wieder.Einbindung));

        // Der Assistent liest dieselbe Anlage; allein eine andere Einbindung ist eine Änderung, die sein Speichern schreibt.
        var z = ((List<WaermepumpeAnlageDaten>)seiteGaben(7)["Zeilen"]).Single();
        Assert.Equal((true, (string?)"PUFFER"), (z.BivalenterBetrieb, z.Einbindung));
        z.Einbindung = "WEICHE";
        Assert.True(((Func<bool>)gaben["HatAenderungen"]!)());
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        // The simulation side now reads WEICHE, and the assistant's save kept bivalence on.
        Assert.Equal(("WEICHE", true), (p.WaermepumpeKonfigurationLaden(idAnlage).Einbindung, p.WaermepumpeKonfigurationLaden(idAnlage).BivalenterBetrieb));
    }

    [Fact]
    public void Ausgeschalteter_Heizstab_der_Anlage_deckt_im_Lauf_nichts()
    {
        using var db = new TestDatenbank();
        // ProjektAnlegen builds a project with a heat pump and a boiler; the update then sets
        // Heizstab 0 on plant 10.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Heizstab\" = 0 WHERE \"ID\" = 10");
        // Project 1 is calculated with a progress callback that does nothing and with no
        // cancellation.
        new SimulationControl().Rechnen(1, (_, _) => { }, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        Assert.Equal(0.0, d.Waermepumpe.HeizstabWaermeproduktionMwh, 6);
        // With the rod off, its heat is 0 and the heat pump produces 109.5 MWh, both checked to
        // six decimal places.
        Assert.Equal(109.5, d.Waermepumpe.WaermeproduktionMwh, 6);
    }

    [Fact]
    public void Katalogsatz_wird_gelesen_gespeichert_uebernommen_geloescht_und_geschuetzte_Saetze_bleiben()
    {
        using var db = new TestDatenbank();
        var seite = Projekt(out _)(7);
        // Catalogue record 1 reads as Alpha 8 with heater power 3 and is not read-only.
        var satz = ((Func<int, WaermepumpeStammDaten?>)seite["KatalogSatz"])(1)!;
        Assert.Equal(("Alpha 8", "Nordwerk", (int?)8, (int?)3, false), (satz.Name, satz.Firma, satz.Nennleistung, satz.Heizstab, satz.NurLesen));
        // ProjektSatz needs only IdWp to read copy 4, whose heater power is 6.
        Assert.Equal((int?)6, ((Func<WaermepumpeAnlageDaten, WaermepumpeStammDaten?>)seite["ProjektSatz"])(new WaermepumpeAnlageDaten { IdWp = 4 })!.Heizstab);
        var speichern = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)seite["KatalogSpeichern"];

        // Ändern, Name eines anderen Satzes, geschützter Satz, neuer Satz.
        satz.Heizstab = 5;
        // Changing the heater power of the editable record writes it at once.
        Assert.True(speichern(satz, false).Ok);
        Assert.Equal(5, Zahl("SELECT \"Heizstab\" FROM \"Tab_WP_STAMM\" WHERE \"ID\" = 1"));
        satz.Name = "Werk 10";
        // Renaming record 1 to Werk 10, the name of record 2, is refused.
        Assert.False(speichern(satz, false).Ok);
        var geschuetzt = ((Func<int, WaermepumpeStammDaten?>)seite["KatalogSatz"])(2)!;
        Assert.True(geschuetzt.NurLesen);
        geschuetzt.Heizstab = 4;
        // Record 2 has ReadOnly 1 and refuses the save.
        Assert.False(speichern(geschuetzt, false).Ok);
        // A record without an Id is added as a new one, making three catalogue records.
        Assert.True(speichern(new WaermepumpeStammDaten { Name = "Beta 6", Nennleistung = 6 }, false).Ok);
        Assert.Equal(3, Zahl("SELECT COUNT(*) FROM \"Tab_WP_STAMM\""));

        // Der Stammdialog für einen neuen Satz zeigt den Katalog; sein Speichern legt den Satz an.
        var neuGaben = ((Func<IReadOnlyDictionary<string, object>>)seite["NeuGaben"])();
        using (var ctx = new BunitContext())
        {
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeStammDialog>(ctx, neuGaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            Assert.Contains("Beta 6", dialog.Markup);
        }
        // Saving Gamma 4 through the new-record dialog adds a fourth record, even though the data
        // carries Id 1.
        Assert.True(((Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)neuGaben["Speichern"])(new WaermepumpeStammDaten { Id = 1, Name = "Gamma 4" }, true).Ok);
        Assert.Equal(4, Zahl("SELECT COUNT(*) FROM \"Tab_WP_STAMM\""));

        // Die Kennlinie des Katalogs: die des freien Satzes wird abgeglichen, die geschützte bleibt.
        var abgleichen = (Func<int, IReadOnlyList<KennlinienZeile>, bool>)seite["KatalogKennlinienAbgleichen"];
        // Record 1 had one curve point; adding (35, 10) and matching leaves two.
        var frei = ((Func<int, IReadOnlyList<KennlinienZeile>?>)seite["KatalogKennlinien"])(1)!.ToList();
        frei.Add(new KennlinienZeile { Vorlauf = 35, Temperatur = 10, Cop = 5, Ptherm = 9 });
        Assert.True(abgleichen(1, frei));
        // Matching an empty list against read-only record 2 is refused, so its single point stays.
        Assert.False(abgleichen(2, new List<KennlinienZeile>()));
        Assert.Equal((2, 1), (Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten_STAMM\" WHERE \"ID_WP\" = 1"), Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten_STAMM\" WHERE \"ID_WP\" = 2")));

        // In Stamm übernehmen: die Kopie ohne Katalogsatz legt einen an und bringt ihre Kennlinie mit.
        var z = ((List<WaermepumpeAnlageDaten>)seite["Zeilen"]).Single();
        var anlage = ((Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)seite["AnlageGaben"])(z)!;
        var vorschau = (Func<int, WaermepumpeUebernahmeVorschau>)anlage["UebernahmeVorschau"];
        Assert.Equal(new WaermepumpeUebernahmeVorschau("Sole 12", false, false, 0), vorschau(4));
        // Copy 4 has no catalogue record yet, so this creates one named Sole 12.
        Assert.True(((Func<int, bool, KatalogSpeicherErgebnis>)anlage["InStammUebernehmen"])(4, true).Ok);
        int idNeu = Zahl("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = 'Sole 12'");
        Assert.Equal(new WaermepumpeUebernahmeVorschau("Sole 12", true, false, 0, "Sole 12"), vorschau(4));
        // All three curve points of copy 4 are copied to the new record.
        Assert.Equal(3, Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten_STAMM\" WHERE \"ID_WP\" = " + idNeu));

        // Löschen: der geschützte Satz bleibt, der freie geht mit seiner Kennlinie.
        var loeschen = (Func<int, string>)seite["KatalogLoeschen"];
        // Deleting read-only record 2 returns a non-empty message.
        Assert.NotEqual("", loeschen(2));
        // An empty string means record idNeu was deleted, and the next line checks that its curve
        // went too.
        Assert.Equal("", loeschen(idNeu));
        Assert.Equal((0, 0), (Zahl("SELECT COUNT(*) FROM \"Tab_WP_STAMM\" WHERE \"ID\" = " + idNeu), Zahl("SELECT COUNT(*) FROM \"Tab_Kenndaten_STAMM\" WHERE \"ID_WP\" = " + idNeu)));
    }
}
