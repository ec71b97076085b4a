using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Kältemaschinen-Anlage aus der Projektquelle (Teil ka): auf einer neuen Datenbank
/// ein Katalogsatz ins Projekt genommen, die Maske aus genau diesen Gaben gerendert, Speichern,
/// Prüfen und Löschen gegen die Datenbank.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineAnlageGabenTests
{
    private static double Skalar(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    /// <summary>Eine neue Datenbank mit Projekt 7, einem Strom- und einem Gasträger im Projekt und einem Katalogsatz; gibt dessen ID.</summary>
    private static int Einrichten()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Klinik')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (903, 'Erdgas', 'GAS'), (904, 'Netzstrom', 'ELECTRICITY')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 903), (7, 904)");
        var stamm = KaeltemaschineStammCtrl.Speichern(new KaeltemaschineModel
        {
            Bezeichner = "KWS 80", Nennkaelteleistung_kW = 80, Nenn_EER = 3.2, Rueckkuehlart = "WASSER", Kaltwasser_Vorlauf_Min = 6,
            Kennlinie = { new KaeltemaschineKenndatenModel { Rueckkuehltemperatur = 27, Kaltwassertemperatur = 7, EER = 4.1, Kaelteleistung_kW = 80 } },
        });
        Assert.True(stamm.Ok, stamm.Meldung);
        return stamm.Id;
    }

    [Fact]
    public void Uebernahme_aus_dem_Katalog_erscheint_in_der_Maske_und_Speichern_kommt_in_der_Datenbank_an()
    {
        using var db = new TestDatenbank();
        int stamm = Einrichten();
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;

        // Taking over copies head, curve and catalogue reference; the plant gets the project's electricity carrier.
        int id = ((Func<int, string, int>)gaben["Anlegen"]!)(stamm, "Kälte Nord");
        Assert.True(id > 0);
        Assert.Equal((stamm, 3.2), ((int)Skalar("SELECT \"ID_Stamm\" FROM \"Tab_Kaeltemaschine\""), Skalar("SELECT \"Nenn_EER\" FROM \"Tab_Kaeltemaschine\"")));
        Assert.Equal(1, Skalar("SELECT COUNT(*) FROM \"Tab_Kenndaten_Kaeltemaschine\""));
        Assert.Equal(904, Skalar("SELECT \"Kuehl_CarrierId\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + id));
        var strom = (IReadOnlyList<(int, string)>)gaben["Stromtraeger"]!;
        Assert.Contains((904, "Netzstrom"), strom);
        Assert.DoesNotContain((903, "Erdgas"), strom);

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Rueckkuehlwerk_STAMM\" (\"Bezeichner\", \"Bauart\", \"Nennleistung_kW\", \"ReadOnly\") VALUES ('Adiabat Dach', 'ADIABAT', 250, 0)");
        int werk = (int)Skalar("SELECT \"ID\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"Bezeichner\" = 'Adiabat Dach'");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var maske = ProjektDatenquelleKatalogGabenTests.Zeigen<KaeltemaschineAnlageDialog>(ctx, gaben);
        Assert.Contains("Kälte Nord", maske.Markup);
        KaeltemaschineAnlageDaten d = maske.Instance.Arbeitsstand;
        Assert.Equal((stamm, false, 6.0), (d.StammId, d.Geraet!.Luftgekuehlt, d.Geraet.KaltwasserMin));

        // The recooler choice offers the catalogue; the chosen one is written with the plant.
        Assert.Contains(((Func<RueckkuehlungGaben>)gaben["Rueckkuehlung"]!)().Katalog, e => e.Text == "Adiabat Dach");
        d.RueckkuehlwerkWahl = werk;
        d.Anzahl = 2;
        d.KuehlVorlauf = 8;
        d.KuehlHilfsstromanteil = 0.1;
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben["Speichern"]!)(d));
        Assert.Equal((2.0, 8.0, 0.1), (Skalar("SELECT \"Anzahl\" FROM \"Tab_Energieanlagen\""),
            Skalar("SELECT \"Kuehl_Vorlauf\" FROM \"Tab_Energieanlagen\""), Skalar("SELECT \"Kuehl_Hilfsstromanteil\" FROM \"Tab_Energieanlagen\"")));

        var gelesen = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben["Anlagen"]!)().Single();
        Assert.Equal((werk, werk, true, true), (gelesen.RueckkuehlwerkWahl, gelesen.Rueckkuehlwerk!.StammId,
            gelesen.Rueckkuehlwerk.Befeuchtend, gelesen.Rueckkuehlwerk.Verdunstungskuehlanlage));

        ((Func<int?, string>)gaben["InbetriebnahmejahrSetzen"]!)(2027);
        Assert.Equal(2027, ((Func<int?>)gaben["Inbetriebnahmejahr"]!)());
    }

    [Fact]
    public void Pruefen_Speichern_und_Loeschen_weisen_Ungueltiges_und_fremde_Anlagen_ab()
    {
        using var db = new TestDatenbank();
        int stamm = Einrichten();
        var quelle = new ProjektDatenquelle();
        Assert.Null(quelle.KaeltemaschineAnlageGaben(0));
        var gaben = quelle.KaeltemaschineAnlageGaben(7)!;
        var pruefen = (Func<KaeltemaschineAnlageDaten, string>)gaben["Pruefen"]!;
        var geraet = new KaeltemaschineGeraetwerte { KaltwasserMin = 6 };

        Assert.Equal(Resource.KM_ANLAGE_NAME_LEER, pruefen(new KaeltemaschineAnlageDaten { Bezeichner = " " }));
        Assert.Equal(Resource.KM_ANLAGE_ANZAHL_UNGUELTIG, pruefen(new KaeltemaschineAnlageDaten { Bezeichner = "A", Anzahl = 0 }));
        Assert.Equal(Resource.KM_ANLAGE_HILFSSTROM_UNGUELTIG, pruefen(new KaeltemaschineAnlageDaten { Bezeichner = "A", KuehlHilfsstromanteil = 1.5 }));
        Assert.Equal(Resource.KM_ANLAGE_VORLAUF_UNGUELTIG, pruefen(new KaeltemaschineAnlageDaten { Bezeichner = "A", KuehlVorlauf = 5, Geraet = geraet }));
        Assert.Null(pruefen(new KaeltemaschineAnlageDaten { Bezeichner = "A", KuehlVorlauf = 6, KuehlHilfsstromanteil = 1, Geraet = geraet }));

        // The climate carries humidity once an hour of the project's region has it.
        var rueckkuehlung = (Func<RueckkuehlungGaben>)gaben["Rueckkuehlung"]!;
        Assert.False(rueckkuehlung().KlimaMitFeuchte);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = 5 WHERE \"ID\" = 7");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar_STAMM\" (\"ID_Klimaregion\", \"Temperatur\", \"Luftfeuchte\") VALUES (5, 20, NULL), (5, 21, 60)");
        Assert.True(rueckkuehlung().KlimaMitFeuchte);

        // An unknown catalogue set creates nothing; a plant of another project is neither saved nor deleted.
        Assert.Equal(0, ((Func<int, string, int>)gaben["Anlegen"]!)(999, "X"));
        int fremd = ((Func<int, string, int>)quelle.KaeltemaschineAnlageGaben(8)!["Anlegen"]!)(stamm, "Fremd");
        Assert.Equal(Resource.KM_ANLAGE_FEHLT, ((Func<KaeltemaschineAnlageDaten, string>)gaben["Speichern"]!)(
            new KaeltemaschineAnlageDaten { AnlagenId = fremd, Bezeichner = "Übernommen" }));
        var loeschen = (Action<int>)gaben["Loeschen"]!;
        loeschen(fremd);
        Assert.Equal(1, Skalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\""));

        // Deleting an own plant takes its project machine and curve with it.
        int eigen = ((Func<int, string, int>)gaben["Anlegen"]!)(stamm, "Eigen");
        loeschen(eigen);
        Assert.Equal((1.0, 1.0, 1.0), (Skalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\""),
            Skalar("SELECT COUNT(*) FROM \"Tab_Kaeltemaschine\""), Skalar("SELECT COUNT(*) FROM \"Tab_Kenndaten_Kaeltemaschine\"")));
    }

    /// <summary>
    /// Die Freikühlungszeile der Anlage liest die Grenzen aus den Gerätewerten des Katalogs: mit Datenblattpunkt 80 kW bei
    /// 0 °C und 13 °C Rücklauf (80/13 kW/K) deckt die Freikühlung bei 7 °C Vorlauf und 5 K Spreizung die volle Last unter
    /// 7 + 5 − 13 = −1 °C; ohne die Nennleistung in den Gerätewerten stand dort „ohne Vorschau“.
    /// </summary>
    [Fact]
    public void Freikuehlungszeile_der_Anlage_rechnet_mit_der_Nennleistung_des_Geraets()
    {
        using var db = new TestDatenbank();
        int stamm = Einrichten();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine_STAMM\" SET \"Freikuehlung_Leistung_kW\" = 80, \"Freikuehlung_Aussen_C\" = 0, "
            + "\"Freikuehlung_Ruecklauf_C\" = 13 WHERE \"ID\" = ?", new DbParam("@id", stamm));
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        var geraet = ((Func<int, KaeltemaschineGeraetwerte>)gaben[nameof(KaeltemaschineAnlageDialog.Katalogwerte)]!)(stamm);
        var texte = new KaeltemaschineFreikuehlungTexte();

        Assert.Equal(FreikuehlungVorschau.Text(FreikuehlungVorschau.Rechnen(80, 0, 13, 80, 7)!, texte), FreikuehlungVorschau.Lesezeile(geraet, 7, texte));
        Assert.Equal(-1, FreikuehlungVorschau.AusGeraet(geraet, 7)!.Grenze100, 9);
    }

    /// <summary>
    /// Die Gruppe „Kältesenken“ der Maske liest die Lieferzeilen der Anlage; eine Wahl in ihr wird geprüft
    /// (ein Speicher, der kein Kältespeicher des Projekts ist, schreibt nichts), gespeichert und wieder gezeigt.
    /// Bisher setzte die Projektquelle den Stand nicht, die Gruppe fehlte und jede Anlage nahm alle Kälte.
    /// </summary>
    [Fact]
    public async Task Kaeltesenken_der_Anlage_werden_in_der_Maske_gewaehlt_geprueft_gespeichert_und_wieder_gezeigt()
    {
        using var db = new TestDatenbank();
        int stamm = Einrichten();
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        int id = ((Func<int, string, int>)gaben["Anlegen"]!)(stamm, "KM Prozess 5");
        var speichern = (Func<KaeltemaschineAnlageDaten, string>)gaben["Speichern"]!;

        var anlagen = (Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben["Anlagen"]!;
        KaeltemaschineAnlageDaten d = anlagen().Single();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var maske = ctx.Render<KaeltemaschineKonfiguration>(p => p.Add(k => k.Daten, d));
        var gruppe = maske.FindComponent<KaeltesenkenGruppe>();

        d.Kaeltesenken!.Zeilen = [new KaeltesenkeZeile { Ziel = "PufferKaelte", SpeicherId = 999 }];
        Assert.NotNull(speichern(d));
        Assert.Equal(0, Skalar("SELECT COUNT(*) FROM \"Z_AnlageSenke\""));

        await maske.InvokeAsync(() => gruppe.Instance.BeiWahl([KaeltesenkenGruppe.EINTRAG_PROZESS]));
        Assert.Null(speichern(d));
        Assert.Equal("Prozesskaelte", DataRepository.ExecuteScalar("SELECT \"Ziel\" FROM \"Z_AnlageSenke\" WHERE \"Kaeltesenke\" = 1 AND \"ID_Anlage\" = " + id));
        var gelesen = anlagen().Single().Kaeltesenken!;
        Assert.Equal(("Prozesskaelte", false), (Assert.Single(gelesen.Zeilen).Ziel, gelesen.Geaendert));
    }

    [Fact]
    public void Die_Liste_der_Anlage_nennt_die_Rueckkuehlart_in_ihrer_Spalte()
    {
        using var db = new TestDatenbank();
        Einrichten();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var maske = ProjektDatenquelleKatalogGabenTests.Zeigen<KaeltemaschineAnlageDialog>(ctx, new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!);
        var koepfe = maske.FindAll("th").Select(t => t.TextContent.Trim()).ToList();
        Assert.Contains(Resource.KM_LBL_RUECKKUEHLART, koepfe);
        Assert.Single(koepfe, k => k == Resource.KMA_SP_ART);
    }
}
