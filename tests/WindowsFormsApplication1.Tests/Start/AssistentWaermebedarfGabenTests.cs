/*
 * Exercises the assistant's heat demand page and the dialogs next to it, each test on its own
 * TestDatenbank holding just the rows it needs. Most tests take AssistentGaben(1, 7), call its
 * SeiteGaben function for page 3 and render WaermebedarfExternDialog from that dictionary through
 * ProjektDatenquelleKatalogGabenTests.Zeigen. The dictionary's delegates, such as Aufnehmen,
 * Kennzahlen and Geaendert, are also called directly, and their effects are checked with SQL.
 * Further tests cover the cover kind of cooling rows, the load curve sheet with its chart,
 * keyboard selection in the catalogue list, carrier choice for a boiler, and the draw-off profile
 * button of the hot water dialog.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Teil F: die Wärmebedarfsseite des Assistenten (Seite 3) aus den Lastgängen des Projekts, die
/// Bearbeiten einer Lastgangzeile, die Trägerwahl beim Aufnehmen eines Heizkessels und der Zapfprofilknopf des Brauchwasser-Profildialogs;
/// jede Ansicht wird aus genau ihren Gaben auf einer neuen Datenbank gebaut.
/// </summary>
[Collection("Datenbank")]
public class AssistentWaermebedarfGabenTests
{
    /// <summary>
    /// Runs a scalar query and converts its single result to int; used for COUNT(*) and id lookups.
    /// </summary>
    private static int Zahl(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// The caller disposes the returned context. Loose JS interop lets unconfigured JavaScript
    /// calls return defaults, and KeineHilfe fills the IHilfeDienst dependency.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    [Fact]
    public void Waermebedarf_zeigt_die_Lastgaenge_nimmt_auf_und_schreibt_Kanal_und_Entfernen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf_STAMM\" (\"ID\", \"Bezeichner\") VALUES (2, 'Büro Lastgang')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (2, 1, 100), (2, 2, 300), (2, 3, 200)");
        // Row 5 belongs to project 8 and serves as a foreign row that page 3 of project 7 must
        // neither show nor change.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (4, 7, 'Halle'), (5, 8, 'Fremdgang')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\") VALUES (7, 4), (8, 5)");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!;
        Assert.True(((Func<int, bool>)gaben["SeiteAktiv"]!)(3));
        using var ctx = Kontext();
        var seite3 = seiteGaben(3);
        // Zeigen takes values typed as object?, so the page dictionary is copied with its values
        // cast.
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfExternDialog>(ctx, seite3.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.Contains("Halle", dialog.Markup);
        Assert.Contains("Büro Lastgang", dialog.Markup);
        Assert.DoesNotContain("Fremdgang", dialog.Markup);

        // Aufnehmen kopiert den Stammgang mit seinen Stundenwerten und ordnet ihn dem Projekt zu.
        var zeilen = (List<WaermebedarfExternZeile>)seite3["Zeilen"];
        // Taking in Büro Lastgang copies its catalogue curve, and the new row starts on channel
        // HEIZUNG.
        var neu = ((Func<string, WaermebedarfExternZeile?>)seite3["Aufnehmen"])("Büro Lastgang")!;
        Assert.Equal(("Büro Lastgang", "HEIZUNG"), (neu.Bezeichner, neu.Kanal));
        Assert.Equal(3, Zahl("SELECT COUNT(*) FROM \"Tab_WaermebedarfDaten\" WHERE \"ID_Ganglinie\" = " + neu.IdGanglinie));
        // A name that is not in the catalogue yields null rather than an exception.
        Assert.Null(((Func<string, WaermebedarfExternZeile?>)seite3["Aufnehmen"])("Unbekannt"));
        // Kennzahlen returns a Task, which is read here with .Result because the test is
        // synchronous.
        var kennzahlen = ((Func<GanglinienWahl, Task<GanglinienKennzahlen?>>)seite3["Kennzahlen"])(new GanglinienWahl(false, neu.IdGanglinie, neu.Bezeichner)).Result!;
        // The hourly values 100, 300 and 200 sum to 600, which is 0.6 MWh. The peak is 300 kW, and
        // 600 / 300 gives 2 full-load hours. KennzahlVergleich compares the three doubles within
        // 1e-6.
        Assert.Equal((0.6, 300.0, 2.0), (kennzahlen.JahresarbeitMwh, kennzahlen.SpitzeKw, kennzahlen.VollbenutzungsstundenH!.Value), new KennzahlVergleich());

        // Eine gemeldete Änderung schreibt die Liste: Kühlung setzt die Kälteart, die
        // aufgenommene Zeile fehlt in der Liste und geht mit ihrer Kopie.
        zeilen[0].Kanal = "KUEHLUNG";
        ((Action)seite3["Geaendert"])();
        // Switching Halle to KUEHLUNG and reporting the change stores RAUM as its cooling kind.
        Assert.Equal("RAUM", DataRepository.ExecuteScalar("SELECT \"Kaelte_Art\" FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Z\" = 4"));
        // Both the taken-in row's link and its copied hourly values are gone after the list is
        // written.
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Z_ProjektWaermebedarf\" WHERE \"ID\" = " + neu.IdZ));
        Assert.Equal(0, Zahl("SELECT COUNT(*) FROM \"Tab_WaermebedarfDaten\" WHERE \"ID_Ganglinie\" = " + neu.IdGanglinie));
        // Project 8's row keeps an empty cooling kind, so writing the list touches only project 7.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Projekt\" = 8 AND IFNULL(\"Kaelte_Art\", '') = ''"));
        // Reading back gives only Halle, now on channel KUEHLUNG.
        Assert.Equal("KUEHLUNG", ProjektDatenquelle.Waermebedarfzeilen(7).Single().Kanal);
    }

    [Fact]
    public void Kuehlzeile_traegt_ihre_Deckung_auch_nach_dem_Kanalwechsel_und_schreibt_sie_wo_die_Spalte_besteht()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (4, 7, 'Halle'), (5, 7, 'Labor')");
        // Halle is stored as a cooling row with kind RAUM; Labor is a heating row with a NULL
        // cooling kind.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Kaelte_Art\") VALUES (7, 4, 'RAUM'), (7, 5, NULL)");
        // Ohne die Spalte trägt die gespeicherte Kühlzeile die Vorgabe, die Heizzeile keine Deckung.
        Assert.Equal("zentral", ProjektDatenquelle.Waermebedarfzeilen(7)[0].Deckung!.Deckungsart);
        // Index 0 is Halle and index 1 is Labor; the later indexed reads in this test depend on
        // that order.
        Assert.Null(ProjektDatenquelle.Waermebedarfzeilen(7)[1].Deckung);
        // Ausfuehren(null) runs before the UPDATE, because that statement writes Deckung, EerWeg
        // and Eer1, which hold Halle's stored split cover.
        LastgangDeckungSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("UPDATE \"Z_ProjektWaermebedarf\" SET \"Deckung\" = 'split', \"EerWeg\" = 'fest', \"Eer1\" = 3.5 WHERE \"ID_Z\" = 4");

        // Die Seite zeigt die gespeicherte Kühlzeile mit ihrer Deckung; die Heizzeile wird auf Kühlung gestellt.
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfExternDialog>(ctx,
            ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(3).ToDictionary(g => g.Key, g => (object?)g.Value));
        // Before any click, the last summary entry contains the text of Deckungsarten[1]; after
        // Labor is switched, it shows Deckungsarten[0].
        Assert.Contains(DeckungsartDaten.Deckungsarten[1].Text, dialog.Instance.Zusammenfassung().Last().Wert);
        dialog.Find(".epos-projektzeile[title='Labor']").Click();
        // The channel select is found as the only select with exactly two options; option 1 is the
        // cooling choice.
        var kanal = dialog.FindAll("select").First(s => s.QuerySelectorAll("option").Length == 2);
        kanal.Change(kanal.QuerySelectorAll("option")[1].GetAttribute("value"));
        Assert.Equal(DeckungsartDaten.Deckungsarten[0].Text, dialog.Instance.Zusammenfassung().Last().Wert);

        // Geschrieben: die neue Kühlzeile zentral, die gespeicherte mit ihrer Split-Deckung.
        Assert.Equal("zentral", DataRepository.ExecuteScalar("SELECT \"Deckung\" FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Z\" = 5"));
        var halle = ProjektDatenquelle.Waermebedarfzeilen(7)[0].Deckung!;
        Assert.Equal(("split", "fest", (double?)3.5), (halle.Deckungsart, halle.EerWeg, halle.Eer1));
    }

    [Fact]
    public void Bearbeiten_einer_Lastgangzeile_oeffnet_das_Blatt_mit_dem_Gang_und_schreibt_die_Deckung()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (4, 7, 'Halle'), (5, 7, 'Labor')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (4, 1, 16), (4, 2, 16), (5, 1, 30)");
        LastgangDeckungSchema.Ausfuehren(null);
        // Halle (ID_Z 4) is a heating row with no cover; Labor (ID_Z 5) is a cooling row with a
        // split cover.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Kaelte_Art\", \"Deckung\", \"EerWeg\", \"Eer1\") "
            + "VALUES (7, 4, NULL, NULL, NULL, NULL), (7, 5, 'RAUM', 'split', 'fest', 3.5)");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfExternDialog>(ctx,
            ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(3).ToDictionary(g => g.Key, g => (object?)g.Value));

        // Der Stift der Heizzeile und der Kühlzeile öffnet das Blatt mit dem Bild des Gangs.
        dialog.FindAll(".epos-zeilenstift")[0].Click();
        Assert.Equal("Halle", dialog.FindComponent<GanglinienGrafik>().Instance.Bezeichner);
        // Cancelling closes the first sheet before the second pencil opens another one.
        dialog.Find(".epos-satzueberlagerung-abbrechen").Click();
        dialog.FindAll(".epos-zeilenstift")[1].Click();
        Assert.Equal("Labor", dialog.FindComponent<GanglinienGrafik>().Instance.Bezeichner);

        // Die Deckung der Kühlzeile wird auf zentral gestellt, mit OK geschrieben und wieder gelesen.
        var art = dialog.FindComponent<DeckungsartFelder>().Find("select");
        // Option 0 of the cover kind select is the value that is stored as zentral.
        art.Change(art.QuerySelectorAll("option")[0].GetAttribute("value"));
        dialog.Find(".epos-satzueberlagerung-ok").Click();
        Assert.Equal("zentral", DataRepository.ExecuteScalar("SELECT \"Deckung\" FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Z\" = 5"));
        // Reading through Waermebedarfzeilen confirms that the value round-trips, not just that
        // the raw column is set.
        Assert.Equal("zentral", ProjektDatenquelle.Waermebedarfzeilen(7)[1].Deckung!.Deckungsart);
    }

    [Fact]
    public void Blatt_einer_Heiz_und_einer_Kuehlzeile_zeichnet_den_Gang_und_seine_Dauerlinie_aus_den_Stundenwerten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (4, 7, 'Halle'), (5, 7, 'Labor')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (4, 1, 10), (4, 2, 25), (4, 3, 5), (5, 1, 0), (5, 2, 22), (5, 3, 16)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Kaelte_Art\") VALUES (7, 4, NULL), (7, 5, 'RAUM')");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfExternDialog>(ctx,
            ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(3).ToDictionary(g => g.Key, g => (object?)g.Value));

        // Je Zeile zeigt das Blatt den Gang in der Folge der Stunden, sortiert seine Dauerlinie; die Spitze ist die des Blatts.
        foreach (var (stift, werte, dauer) in new[] { (0, new[] { 10.0, 25, 5 }, new[] { 25.0, 10, 5 }), (1, new[] { 0.0, 22, 16 }, new[] { 22.0, 16, 0 }) })
        {
            dialog.FindAll(".epos-zeilenstift")[stift].Click();
            var grafik = dialog.FindComponent<GanglinienGrafik>();
            // The sheet's peak equals the largest hourly value: 25 for Halle and 22 for Labor.
            Assert.Equal(werte.Max(), grafik.Instance.Kennzahlen.SpitzeKw);
            Assert.Equal(werte, grafik.FindComponent<DiagrammSvg>().Instance.Modell!.Reihen.Single().Werte);
            // With hourly values present, the placeholder image must not be rendered.
            Assert.DoesNotContain(grafik.Instance.PlatzhalterBild, grafik.Markup);
            // Ticking the switch box changes the single series from hour order to the sorted
            // duration curve.
            grafik.Find("input.epos-schalter-kasten").Change(true);
            Assert.Equal(dauer, grafik.FindComponent<DiagrammSvg>().Instance.Modell!.Reihen.Single().Werte);
            // Cancel closes the sheet so that the next pass opens the other row.
            dialog.Find(".epos-satzueberlagerung-abbrechen").Click();
        }
    }

    [Fact]
    public void Klick_und_Pfeiltasten_waehlen_die_Katalogzeile_und_Uebernehmen_nimmt_die_gewaehlte_auf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        // Sorted by Bezeichner, the catalogue reads grund_halle, heiz_schule, kuehl_labor. So
        // ArrowDown from heiz_schule reaches kuehl_labor, and ArrowUp returns to heiz_schule.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Waermebedarf_STAMM\" (\"ID\", \"Bezeichner\") VALUES (2, 'heiz_schule'), (3, 'kuehl_labor'), (4, 'grund_halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WaermebedarfDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (2, 1, 40), (3, 1, 12), (4, 1, 10)");

        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfExternDialog>(ctx,
            ((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(3).ToDictionary(g => g.Key, g => (object?)g.Value));
        var liste = dialog.FindComponent<Katalogliste>();
        // The selected row is the name cell marked aria-current='true'.
        string Gewaehlt() => liste.Find(".epos-zeilenzelle--name[aria-current='true']").TextContent.Trim();

        // Ein Klick auf den Namen wählt die Zeile, die Pfeiltasten wandern von ihr aus (nach Bezeichner sortiert).
        liste.FindAll(".epos-zeilenzelle--name").Single(z => z.TextContent.Trim() == "heiz_schule").Click();
        Assert.Equal("heiz_schule", Gewaehlt());
        liste.Find("[tabindex='0']").KeyDown(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Key = "ArrowDown" });
        Assert.Equal("kuehl_labor", Gewaehlt());
        liste.Find("[tabindex='0']").KeyDown(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Key = "ArrowUp" });
        Assert.Equal("heiz_schule", Gewaehlt());

        // „Übernehmen“ nimmt die gewählte Zeile ins Projekt.
        dialog.Find(".epos-zweispalten-knopf--uebernehmen").Click();
        // Project 7 had no heat demand rows, so the single scalar is the row just taken in.
        Assert.Equal("heiz_schule", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_Waermebedarf\" WHERE \"ID_Projekt\" = 7"));
    }

    [Fact]
    public void Heizkessel_bereitet_die_Traegerwahl_nach_dem_Brennstoff_vor_und_nimmt_die_Variante_auf()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (3, 'Erdgas H'), (4, 'Heizöl EL'), (5, 'Flüssiggas')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 5), (7, 4)");
        // Gaskessel 100 burns Erdgas and Allesbrenner has an empty fuel; the project carries
        // carriers 5 and 4.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"ID\", \"Bezeichner\", \"Brennstoff\") VALUES (1, 'Gaskessel 100', 'Erdgas'), (2, 'Allesbrenner', '')");
        var gaben = ProjektDatenquelle.HeizkesselSeiteGaben(7)!;
        var vorbereiten = (Func<int, TraegerVorbereitung>)gaben["Vorbereiten"];

        // Der Gaskessel bekommt die Gasträger, vorgewählt der erste, den das Projekt führt;
        // ohne zuordenbaren Brennstoff stehen alle Träger zur Wahl.
        var gas = vorbereiten(1);
        // Only carriers 3 and 5 match the gas fuel, and 5, the only one of them the project
        // carries, is preselected.
        Assert.Equal(new[] { 3, 5 }, gas.Energietraeger.Select(t => t.Id).OrderBy(i => i));
        Assert.Equal(5, gas.VorwahlId);
        // With an empty fuel, all three carriers are offered and carrier 4 is preselected.
        Assert.Equal(3, vorbereiten(2).Energietraeger.Count);
        Assert.Equal(4, vorbereiten(2).VorwahlId);

        using var ctx = Kontext();
        // TraegerGaben turns the preparation into the parameter set of
        // EnergietraegerVarianteDialog, whose list and selection follow it.
        var traeger = ((Func<TraegerVorbereitung, IReadOnlyDictionary<string, object?>>)gaben["TraegerGaben"])(gas);
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<EnergietraegerVarianteDialog>(ctx, traeger);
        Assert.Contains("Erdgas H", dialog.Markup);
        Assert.DoesNotContain("Heizöl EL", dialog.Markup);
        Assert.Equal(5, dialog.Instance.Auswahl);

        // Die Antwort mit neuem Variantennamen legt die Variante an; die Anlage führt sie.
        var neu = ((Func<int, EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)gaben["Aufnehmen"])(1, new EnergietraegerVarianteErgebnis(5, "Flüssiggas", "Flüssiggas Schule"));
        int variante = Zahl("SELECT \"id\" FROM \"energy_carrier\" WHERE \"name\" = 'Flüssiggas Schule'");
        Assert.Equal(variante, neu.Zeile.CarrierId);
        // The variant is also added to the project's carrier settings.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = 7 AND \"ID_Energieträger\" = " + variante));
    }

    [Fact]
    public void Brauchwasser_Profildialog_oeffnet_das_Zapfprofil_des_Projekts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"Bezugsmenge\") VALUES (7, 'Wohnteil', 12), (8, 'Fremd', 3)");
        // The dictionary starts with only Art set to Brauchwasser; ZapfprofilGabenSetzen adds the
        // rest for project 7.
        var gaben = new Dictionary<string, object> { [nameof(BedarfsProfileDialog.Art)] = BedarfsArt.Brauchwasser };
        ProjektDatenquelle.ZapfprofilGabenSetzen(gaben, 7);

        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.Find("button.epos-zapfprofil-knopf").Click();
        var zapf = dialog.FindComponent<ZapfprofilDialog>();
        Assert.Contains("Schule Nord", zapf.Find(".epos-kontextzeile").TextContent);
        // Only Wohnteil is listed, because Fremd belongs to project 8.
        Assert.Single(zapf.FindAll(".epos-zapfprofil-zonen tbody tr"));

        // Ohne gespeichertes Projekt bleibt der Knopf gesperrt, mit dem Grund des Zapfprofils.
        var ohne = new Dictionary<string, object>();
        // With project id 0, the button gets a lock reason and no draw-off profile parameters.
        ProjektDatenquelle.ZapfprofilGabenSetzen(ohne, 0);
        Assert.Equal(MyResource.Resource.GBW_SPERRE_VERWALTEN, ohne[nameof(BedarfsProfileDialog.ZapfprofilSperrgrund)]);
        Assert.False(ohne.ContainsKey(nameof(BedarfsProfileDialog.ZapfprofilGaben)));
    }

    /// <summary>Vergleicht die Kennzahlen auf sechs Stellen.</summary>
    private sealed class KennzahlVergleich : IEqualityComparer<(double, double, double)>
    {
        public bool Equals((double, double, double) a, (double, double, double) b) =>
            Math.Abs(a.Item1 - b.Item1) < 1e-6 && Math.Abs(a.Item2 - b.Item2) < 1e-6 && Math.Abs(a.Item3 - b.Item3) < 1e-6;

        /// <summary>
        /// A constant hash keeps the comparer consistent, since values that are equal within the
        /// tolerance could otherwise hash differently.
        /// </summary>
        public int GetHashCode((double, double, double) w) => 0;
    }
}
