/*
 * Runs the project cost management delegates of ProjektDatenquelle against seeded projects and
 * reads the stored rows back. Projekt seeds a heat pump and a CHP plant, and Stromspeicherprojekt
 * seeds a battery whose project copy references an investment template with per-kWh and per-kW
 * rates. Tests load a plant through Laden and then add, take over, save or delete positions.
 * Quantities and amounts are checked in Tab_ProjektWerte, and one test checks the yearly mean on
 * the cost report page. The last test renders the dialog with bUnit and drives it through its
 * markup.
 */
using System.Globalization;
using Bunit;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kostenverwaltung eines Projekts über ihre Gaben: ein Satz je kW gilt der Leistung des
/// Geräts, eine Vorlage kommt mit ihrer Wiederholperiode an die Anlage, ein Stromspeicher zeigt die
/// Sätze seiner Satzvorlage zum Übernehmen, und der Positionseditor behält den getippten Betrag.
/// </summary>
[Collection("Datenbank")]
public class KostenverwaltungBezugUebernahmeGabenTests
{
    /// <summary>
    /// Same lookup and cast as in the other test classes, over a dictionary with non-null values.
    /// </summary>
    private static T Gabe<T>(IReadOnlyDictionary<string, object> gaben, string name) => (T)gaben[name];

    /// <summary>
    /// Invariant culture keeps the conversion of the scalar independent of the machine's culture;
    /// COUNT results are converted to double as well.
    /// </summary>
    private static double Wert(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql), CultureInfo.InvariantCulture);

    /// <summary>Ein Projekt mit Wärmepumpe (12 kW) und BHKW (20 kW el, 40 kW th).</summary>
    private static void Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Nordheim')");
        // Plant 1 (type 1) is the 12 kW heat pump and plant 2 (type 11) the CHP with 20 kW
        // electric and 40 kW thermal output.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (1, 1, 'LW 12', 12)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Pel\", \"Ptherm\") VALUES (1, 1, 'BHKW 20/40', 20, 40)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\", \"ID_BHKW\") VALUES "
            + "(1, 1, 1, 'Wärmepumpe', 1, NULL), (2, 1, 11, 'BHKW', NULL, 1)");
    }

    /// <summary>Ein Projekt mit Stromspeicher (20 kWh, 12 kW), dessen Projektkopie die Investitionsvorlage mit Speichermodulen 450 €/kWh und Wechselrichter 180 €/kW trägt.</summary>
    private static void Stromspeicherprojekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Nordheim')");
        // RETURNING gives the generated template id, which the positions and the battery below
        // refer to.
        int vorlage = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_KostenVorlage\" (\"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") "
            + "VALUES (5, 1, 'Akku Investition', 0, 0) RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"Satz\", \"IstErloes\") VALUES "
            + $"({vorlage}, 'Speichermodule', 'EUR_PRO_KWH_KAPAZITAET', 450, 0), ({vorlage}, 'Wechselrichter', 'EUR_PRO_KW_LEISTUNG', 180, 0)");
        // The battery has 20 kWh capacity and 12 kW power and points to the template as its
        // investment template.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\", \"ID_KostenVorlageInvestition\") "
            + $"VALUES (5, 1, 'Akku 20', 20, 12, {vorlage})");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_SP\") VALUES (1, 1, 4, 'Akku 20', 5)");
    }

    [Fact]
    public void Ein_Satz_je_kW_gilt_der_Leistung_der_Waermepumpe_und_der_elektrischen_des_BHKW()
    {
        using var db = new TestDatenbank();
        Projekt();
        var gaben = ProjektDatenquelle.KostenverwaltungProjektGaben(1, 1);
        var laden = Gabe<Func<KostenKomponenteKontext, KostenKomponenteStand>>(gaben, nameof(KostenKomponenteDialog.Laden));
        // Each tuple holds the plant, the rate and the expected quantity: 12 kW for the heat pump
        // and the CHP's electric 20 kW rather than its thermal 40.
        foreach (var (anlage, satz, menge) in new[] { (1, 400.0, 12.0), (2, 300.0, 20.0) })
        {
            // The plant is loaded before PositionNeu and loaded again afterwards to get the row
            // object for the new id.
            laden(new KostenKomponenteKontext(anlage, true, null));
            int id = Gabe<Func<string, int>>(gaben, nameof(KostenKomponenteDialog.PositionNeu))("Montage");
            KostenPositionZeile zeile = laden(new KostenKomponenteKontext(anlage, true, null)).Zeilen.Single(z => z.Id == id);
            zeile.BemessungId = 4; // EUR_PRO_KW_LEISTUNG
            zeile.Satz = satz;
            Assert.True(Gabe<Func<bool>>(gaben, nameof(KostenKomponenteDialog.Speichern))());
            // Speichern derives the quantity from the device and the amount as rate × quantity:
            // 400 × 12 = 4800 and 300 × 20 = 6000.
            Assert.Equal(menge, Wert("SELECT \"Menge\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + id));
            Assert.Equal(satz * menge, Wert("SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + id));
        }
    }

    [Fact]
    public void Eine_Vorlage_kommt_mit_ihrer_Wiederholperiode_an_die_Anlage_zaehlt_im_Mittel_und_laesst_sich_loeschen()
    {
        using var db = new TestDatenbank();
        Projekt();
        // Template 5 holds one fixed amount of 3000 that repeats every 7 years.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlage\" (\"ID\", \"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (5, 1, 2, 'Wartung WP', 1, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"Satz\", \"IstErloes\", \"Kostenart\", \"Wiederholperiode\") "
            + "VALUES (5, 'Revision', 'BETRAG', 3000, 0, 'BETRIEBSGEBUNDEN', 7)");
        // From the templates into the project: the row goes to the project's heat pump.
        var vorlagen = new ProjektDatenquelle().KostenverwaltungGaben()!.ToDictionary(g => g.Key, g => g.Value!);
        Gabe<Func<KostenKomponenteKontext, KostenKomponenteStand>>(vorlagen, nameof(KostenKomponenteDialog.Laden))(new KostenKomponenteKontext(1, false, 5));
        var uebernahme = Gabe<Func<IReadOnlyDictionary<string, object?>>>(vorlagen, nameof(KostenKomponenteDialog.UebernahmeGaben))();
        Assert.False(((Func<VorlagenUebernahmeWahl, VorlagenUebernahmeAntwort>)uebernahme[nameof(VorlagenUebernahmeDialog.Uebernehmen)]!)(
            new VorlagenUebernahmeWahl(true, 1, 5, 0, 0, false)).Fehler);
        // The taken-over row is stored at plant 1, the heat pump, with its repeat period of 7.
        Assert.Equal(1.0, Wert("SELECT \"ID_Anlage\" FROM \"Tab_ProjektWerte\""));
        Assert.Equal(7.0, Wert("SELECT \"Wiederholperiode\" FROM \"Tab_ProjektWerte\""));

        // The cost page counts it in the mean: in 20 years it pays in years 1, 8 and 15.
        var seiten = (Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(1)![nameof(BerichteKostenSeite.SeitenGaben)]!;
        KostenStand kosten = Gabe<Func<KostenStand>>(seiten(BerichteKostenSeite.SEITE_KOSTEN), nameof(KostenSeite.Laden))();
        // Three payments of 3000 over 20 years give a yearly mean of 450, formatted with N0 in the
        // current culture plus " €".
        Assert.Equal((3000.0 * 3 / 20).ToString("N0", CultureInfo.CurrentCulture) + " €", kosten.Komponenten.Single(z => z.Anzeige == "Wärmepumpe").Betrieb);

        // The project's cost dialog lists it at the plant and deletes it.
        var gaben = ProjektDatenquelle.KostenverwaltungProjektGaben(1, 1);
        // Loading the project's plant 1 lists the taken-over row as its only position.
        KostenPositionZeile zeile = Assert.Single(Gabe<Func<KostenKomponenteKontext, KostenKomponenteStand>>(gaben, nameof(KostenKomponenteDialog.Laden))(
            new KostenKomponenteKontext(1, false, null)).Zeilen);
        Assert.Equal("Revision", zeile.Bezeichnung);
        Assert.True(Gabe<Func<KostenPositionZeile, bool>>(gaben, nameof(KostenKomponenteDialog.PositionLoeschen))(zeile));
        // Deleting the row leaves the project value table empty.
        Assert.Equal(0.0, Wert("SELECT COUNT(*) FROM \"Tab_ProjektWerte\""));
    }

    [Fact]
    public void Der_Stromspeicher_zeigt_die_Saetze_seiner_Satzvorlage_und_uebernimmt_einen_als_Position()
    {
        using var db = new TestDatenbank();
        Stromspeicherprojekt();
        var gaben = ProjektDatenquelle.KostenverwaltungProjektGaben(1, 1);
        var laden = Gabe<Func<KostenKomponenteKontext, KostenKomponenteStand>>(gaben, nameof(KostenKomponenteDialog.Laden));

        // Investition: c_cap und c_pow aus der Satzvorlage der Projektkopie, beide übernehmbar; ohne c_ver die Lesezeile der Vorgabe.
        KostenKomponenteStand stand = laden(new KostenKomponenteKontext(1, true, null));
        // Both rates of the referenced template are offered as takeable templates, in this order.
        Assert.Equal(new[] { (KatalogkostensatzCtrl.SATZ_CCAP, true), (KatalogkostensatzCtrl.SATZ_CPOW, true) }, stand.Satzvorlagen.Select(v => (v.Satz, v.Uebernehmbar)));
        Assert.False(string.IsNullOrEmpty(stand.CVerLesezeile));

        // c_cap wird Position der Anlage: 450 €/kWh als Einheitpreis; danach ist der Satz keine Vorlage mehr zum Übernehmen.
        SatzvorlageUebernahme u = Gabe<Func<string, SatzvorlageUebernahme>>(gaben, nameof(KostenKomponenteDialog.SatzvorlageUebernehmen))(KatalogkostensatzCtrl.SATZ_CCAP);
        Assert.True(u.PositionId > 0, u.Meldung);
        // The rate of 450 €/kWh is stored as the unit price of the new position.
        Assert.Equal(450.0, Wert("SELECT \"Einheitpreis\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + u.PositionId));
        stand = laden(new KostenKomponenteKontext(1, true, null));
        Assert.Contains(stand.Zeilen, z => z.Id == u.PositionId && z.Satz == 450);
        // After reloading, the position carries the rate and c_cap is no longer offered for
        // takeover.
        Assert.False(stand.Satzvorlagen.Single(v => v.Satz == KatalogkostensatzCtrl.SATZ_CCAP).Uebernehmbar);
    }

    [Fact]
    public void Die_uebernommenen_Saetze_des_Stromspeichers_gelten_seiner_Kapazitaet_und_seiner_Leistung()
    {
        using var db = new TestDatenbank();
        Stromspeicherprojekt();
        var gaben = ProjektDatenquelle.KostenverwaltungProjektGaben(1, 1);
        var laden = Gabe<Func<KostenKomponenteKontext, KostenKomponenteStand>>(gaben, nameof(KostenKomponenteDialog.Laden));
        var uebernehmen = Gabe<Func<string, SatzvorlageUebernahme>>(gaben, nameof(KostenKomponenteDialog.SatzvorlageUebernehmen));
        laden(new KostenKomponenteKontext(1, true, null));
        // Both rates become positions, and their ids are kept so the rows can be located after
        // reloading.
        int cap = uebernehmen(KatalogkostensatzCtrl.SATZ_CCAP).PositionId, pow = uebernehmen(KatalogkostensatzCtrl.SATZ_CPOW).PositionId;

        // Wieder geladen zeigen die Zeilen 20 kWh × 450 € und 12 kW × 180 €; „Speichern“ schreibt Menge und Betrag.
        KostenKomponenteStand stand = laden(new KostenKomponenteKontext(1, true, null));
        // 20 kWh × 450 = 9000 and 12 kW × 180 = 2160, formatted like the dialog's amount texts.
        Assert.Equal(new[] { 9000.0, 2160.0 }.Select(b => b.ToString("N0", CultureInfo.CurrentCulture) + " €"),
            new[] { cap, pow }.Select(id => stand.Zeilen.Single(z => z.Id == id).BetragText));
        Assert.True(Gabe<Func<bool>>(gaben, nameof(KostenKomponenteDialog.Speichern))());
        // Speichern writes capacity and power as quantities together with the resulting amounts.
        Assert.Equal((20.0, 9000.0), (Wert("SELECT \"Menge\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + cap), Wert("SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + cap)));
        Assert.Equal((12.0, 2160.0), (Wert("SELECT \"Menge\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + pow), Wert("SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = " + pow)));
    }

    [Fact]
    public void Der_Positionseditor_behaelt_den_getippten_Betrag_einer_neuen_Zeile()
    {
        using var db = new TestDatenbank();
        Projekt();
        using var ctx = new BunitContext();
        // Loose mode lets JavaScript calls that were not set up return defaults instead of
        // throwing.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The dialog needs an IHilfeDienst, and KeineHilfe provides it.
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<KostenKomponenteDialog>(ctx,
            ProjektDatenquelle.KostenverwaltungProjektGaben(1, 1).ToDictionary(g => g.Key, g => (object?)g.Value));
        // Running costs of the heat pump: a new row typed with 80 €/a.
        dialog.FindAll("input.epos-option-kasten").First(i => i.GetAttribute("value") == "0").Change(true);
        dialog.Find(".pellabex-zr-neuzeile input").Input("Wartung");
        dialog.Find(".pellabex-zr-neuzeile button").Click();
        // The row's select is set to option value "2"; the final query expects the stored measure
        // JAHRESBETRAG.
        dialog.FindAll(".epos-zeilenraster .epos-zr-zeile")[0].QuerySelector("select")!.Change("2");
        dialog.FindAll(".epos-zeilenraster .epos-zr-zeile")[0].QuerySelector("input[inputmode=decimal]")!.Input("80");

        // Position editor: ✏️ → OK; the typed amount stays and is saved.
        dialog.FindAll(".epos-zeilenraster .epos-zr-zeile")[0].QuerySelectorAll("button").First(b => b.TextContent.Contains('✏')).Click();
        // The last OK button in the markup is clicked to close the position editor.
        dialog.FindAll("button").Last(b => b.TextContent.Trim() == "OK").Click();
        // After the editor closes, the amount field still shows the typed 80.
        Assert.Equal("80", dialog.FindAll(".epos-zeilenraster .epos-zr-zeile")[0].QuerySelector("input[inputmode=decimal]")!.GetAttribute("value"));
        dialog.FindAll("button").First(b => b.TextContent.Trim() == "Speichern").Click();
        // Speichern stores the typed 80 as the entered value of the category 2 row.
        Assert.Equal(80.0, Wert("SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"KategorieID\" = 2"));
        Assert.Equal("JAHRESBETRAG", DataRepository.ExecuteScalar("SELECT \"Bemessung\" FROM \"Tab_ProjektWerte\" WHERE \"KategorieID\" = 2"));
    }
}
