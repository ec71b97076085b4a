using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wärmepumpen im Kühlbetrieb in der Kältemaschinen-Anlage durch die Gaben der Projektquelle: der Katalog
/// bietet die Wärmepumpe mit Kühlkennlinie an, die Übernahme führt sie mit Kühlleistung und EER beim Bezugspunkt
/// in der Projektliste, das Zurücknehmen nimmt Anlage und Kopie wieder heraus.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineAnlageWaermepumpeTests
{
    [Fact]
    public void Katalogwaermepumpe_wird_mit_Kuehlleistung_und_Eer_uebernommen_und_zurueckgenommen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Typ\") VALUES (3, 'WP Kühl', 'F', 'Luft-Wasser')");
        // Kühlkennlinie bei 7 °C: 35 °C Außenluft ist der Bezugspunkt (12 kW, EER 3,5).
        foreach (var (t, p, eer) in new[] { (25.0, 14.0, 4.5), (35.0, 12.0, 3.5) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (3, 7, ?, ?, ?)",
                new DbParam("?", t), new DbParam("?", eer), new DbParam("?", p));

        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        var katalog = ((Func<IReadOnlyList<Katalogfilterzeile>>)gaben[nameof(KaeltemaschineAnlageDialog.Katalogzeilen)]!)();
        Assert.Contains(katalog, z => z.Schluessel == KuehlerzeugerKatalogCtrl.WpSchluessel(3));
        var liste = (Func<IReadOnlyList<KuehlWaermepumpeZeile>>)gaben[nameof(KaeltemaschineAnlageDialog.KuehlWaermepumpen)]!;
        Assert.Empty(liste());

        KuehlWpUebernahme u = ((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3);
        Assert.True(u.IdWp > 0, u.Meldung);
        KuehlWaermepumpeZeile zeile = Assert.Single(liste());
        Assert.Equal(("WP Kühl", 1, 12.0, 3.5), (zeile.Bezeichner, zeile.Anlagen, zeile.KuehlleistungKw, zeile.Eer));
        Assert.Equal(new[] { "WP Kühl" }, ((Func<IReadOnlyList<string>>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeKopien)]!)());

        ((Action<object>)gaben[nameof(KaeltemaschineAnlageDialog.WpUebernahmeZuruecknehmen)]!)(u.Merker);
        Assert.Empty(liste());
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"ID_Projekt\" = 7"));
    }

    /// <summary>
    /// Die Kühlkennlinie aus dem Stammblatt des Katalogs: „Sole WP 13“ hat nur eine Kühlleistung; das Blatt zeigt
    /// die Wahl Wärme/Kühlung, der Editor der Kühlung (Spalten EER und Kälteleistung) schreibt den Punkt 7/30 °C
    /// (10 kW, EER 5) nach <c>Tab_Kenndaten_Kuehlung_STAMM</c>; die Kältemaschinen-Anlage bietet die Wärmepumpe an,
    /// und nach der Übernahme steht sie mit diesen Werten und ohne Sperrgrund im Kühlbetrieb.
    /// </summary>
    [Fact]
    public void Eine_im_Stammblatt_eingegebene_Kuehlkennlinie_bringt_die_Waermepumpe_in_die_Kaelteanlage()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Typ\", \"Kuehlleistung\") VALUES (3, 'Sole WP 13', 'Sole-Wasser', 13)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var blatt = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeStammDialog>(ctx, new ProjektDatenquelle().WaermepumpeStammGaben());
        blatt.FindComponents<Optionsgruppe>().Single(o => o.Instance.Eintraege.Contains((1, "Kühlung"))).Find("input[value='1']").Change(true);
        blatt.FindAll("button.epos-textknopf").Single(k => k.TextContent == "Kennliniendaten...").Click();
        var editor = blatt.FindComponent<KennlinienEditorDialog>();
        Task Ganzzahl(string feld, int wert) => editor.InvokeAsync(() => editor.FindComponents<Ganzzahlfeld>().Single(f => f.Instance.Bezeichnung == feld).Instance.WertChanged.InvokeAsync(wert));
        Task Zahl(string feld, double wert) => editor.InvokeAsync(() => editor.FindComponents<Zahlenfeld>().Single(f => f.Instance.Bezeichnung == feld).Instance.WertChanged.InvokeAsync(wert));
        Ganzzahl(editor.Instance.LabelNeuerVorlauf, 7);
        editor.FindAll("button").Single(k => k.TextContent == editor.Instance.BtnNeuVorlaufText).Click();
        Ganzzahl(editor.Instance.LabelTemperatur, 30);
        Zahl("EER", 5);
        Zahl(MyResource.Resource.WPS_ACHSE_PKUEHL, 10);
        editor.FindAll("button").Single(k => k.TextContent == editor.Instance.BtnItemNeuText).Click();
        editor.FindAll("button").Single(k => k.TextContent == editor.Instance.OkText).Click();
        Assert.Equal(new object[] { 7.0, 30.0, 5.0, 10.0 }, DataRepository.GetDataTable(
            "SELECT \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\" FROM \"Tab_Kenndaten_Kuehlung_STAMM\" WHERE \"ID_WP\" = 3").Rows.Cast<System.Data.DataRow>().Single().ItemArray);

        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        Assert.Contains(((Func<IReadOnlyList<Katalogfilterzeile>>)gaben[nameof(KaeltemaschineAnlageDialog.Katalogzeilen)]!)(), z => z.Schluessel == KuehlerzeugerKatalogCtrl.WpSchluessel(3));
        Assert.True(((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3).Ok);
        KuehlWaermepumpeZeile zeile = Assert.Single(((Func<IReadOnlyList<KuehlWaermepumpeZeile>>)gaben[nameof(KaeltemaschineAnlageDialog.KuehlWaermepumpen)]!)());
        Assert.Equal((10.0, 5.0, ""), (zeile.KuehlleistungKw, zeile.Eer, zeile.Zulaessigkeit));
    }

    /// <summary>
    /// Der Stift einer übernommenen Wärmepumpe in der Kältemaschinen-Anlage: die Anlagenfelder bieten die
    /// Vorlaufstufen der Heizkennlinie der Kopie (35 und 55 °C) wie auf der Simulationsseite; mit 55 °C (und der
    /// Sperrzeit) besteht die Prüfung, und das Schreiben trägt den Vorlauf in die Anlage.
    /// </summary>
    [Fact]
    public void Der_Stift_der_Kaelteanlage_bietet_die_Vorlaeufe_der_Waermepumpe_und_speichert_den_gewaehlten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Typ\", \"Heizstab\") VALUES (3, 'WP Kühl', 'Luft-Wasser', 3)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES (3, 35, 2, 3.8, 8), (3, 55, 2, 2.6, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (3, 7, 35, 3.5, 12)");
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        KuehlWpUebernahme u = ((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3);
        WaermepumpeAnlagegaben stift = ((Func<int, WaermepumpeAnlagegaben>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeAnlageGaben)]!)(u.IdWp);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, stift.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var vorlauf = felder.FindComponents<Auswahlfeld>().Single(f => f.Instance.Bezeichnung == felder.Instance.LabelVorlauf);
        Assert.Equal(new[] { 35, 55 }, vorlauf.Instance.Eintraege.Select(e => e.Id));
        felder.InvokeAsync(() => vorlauf.Instance.AuswahlChanged.InvokeAsync(55));
        (felder.Instance.Daten.SperrzeitVon, felder.Instance.Daten.SperrzeitBis) = (22, 23);
        Assert.Null(felder.Instance.Pruefen());
        Assert.Equal("", stift.Schreiben());
        Assert.Equal(55, Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", stift.IdAnlage))));
    }

    /// <summary>
    /// Die Gruppe „Kältesenken“ im Kühlbetrieb der „Konfiguration…“ einer Wärmepumpe (ihr Stift in der Kälteanlage):
    /// sie erscheint mit den Lieferzeilen der Anlage, eine Wahl wird geprüft, gespeichert und wieder gezeigt. Bisher setzte
    /// die Projektquelle den Stand nicht, die Gruppe fehlte.
    /// </summary>
    [Fact]
    public async Task Die_Kaeltesenken_der_Waermepumpe_werden_im_Kuehlbetrieb_gewaehlt_gespeichert_und_wieder_gezeigt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Typ\") VALUES (3, 'WP Kühl', 'Luft-Wasser')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (3, 7, 35, 3.5, 12)");
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        int idWp = ((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3).IdWp;
        var stift = (Func<int, WaermepumpeAnlagegaben>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeAnlageGaben)]!;
        WaermepumpeAnlagegaben g = stift(idWp);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var felder = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeAnlageFelder>(ctx, g.Gaben.ToDictionary(x => x.Key, x => (object?)x.Value));
        felder.FindAll("button").Single(k => k.TextContent == felder.Instance.BtnKonfigurationText).Click();
        var gruppe = felder.FindComponent<KaeltesenkenGruppe>();
        await felder.InvokeAsync(() => gruppe.Instance.BeiWahl([KaeltesenkenGruppe.EINTRAG_PROZESS]));
        Assert.Equal("", g.Schreiben());
        Assert.Equal("Prozesskaelte", DataRepository.ExecuteScalar("SELECT \"Ziel\" FROM \"Z_AnlageSenke\" WHERE \"Kaeltesenke\" = 1 AND \"ID_Anlage\" = ?", new DbParam("?", g.IdAnlage)));
        var wieder = ((WaermepumpeAnlageDaten)stift(idWp).Gaben[nameof(WaermepumpeAnlageFelder.Daten)]).Kaeltesenken!;
        Assert.Equal(("Prozesskaelte", false), (Assert.Single(wieder.Zeilen).Ziel, wieder.Geaendert));
    }

    /// <summary>
    /// Führt das Projekt die Wärmepumpe schon aus der Zeit vor ihrer Kühlkennlinie (Kopie mit Anlage), bringt die
    /// Übernahme in der Kälteanlage (KMA_MSG_WP_SCHON_IM_PROJEKT) die Kühlkennlinie des Katalogs in diese Kopie: die
    /// Liste zeigt Kühlleistung und EER beim Bezugspunkt. Bisher lieferte CopyFromStamm die Kopie unverändert, der
    /// Kühlbetrieb war ohne Kennlinie.
    /// </summary>
    [Fact]
    public void Die_Uebernahme_einer_schon_kopierten_Waermepumpe_bringt_ihr_die_Kuehlkennlinie_des_Katalogs()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Typ\") VALUES (3, 'LW 8', 'Luft-Wasser')");
        int kopie = new WPCtrl().CopyFromStamm(3, 7);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'LW 8', ?)", new DbParam("?", kopie));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (3, 7, 35, 3.5, 12)");

        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        KuehlWpUebernahme u = ((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3);
        Assert.Equal((true, kopie, true), (u.Ok, u.IdWp, u.SchonImProjekt));
        KuehlWaermepumpeZeile zeile = Assert.Single(((Func<IReadOnlyList<KuehlWaermepumpeZeile>>)gaben[nameof(KaeltemaschineAnlageDialog.KuehlWaermepumpen)]!)());
        Assert.Equal((12.0, 3.5, ""), (zeile.KuehlleistungKw, zeile.Eer, zeile.Zulaessigkeit));
    }
}
