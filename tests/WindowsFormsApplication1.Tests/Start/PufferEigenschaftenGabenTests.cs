using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Eigenschaftenblatt eines Projektpuffers in der Pufferverwaltung der Simulationskonfiguration
/// (Schritt 373) auf einer neuen Datenbank: ein Kessel lädt den Leitspeicher, ein zweiter Puffer steht
/// mit ihm im Parallelverbund.
/// </summary>
[Collection("Datenbank")]
public class PufferEigenschaftenGabenTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    /// <summary>Projekt 5: Leitspeicher 1 (1000 l, 70/50 °C) auf Rang 1 des Kessels 10, im Verbund mit Puffer 2 (500 l); Puffer 3 für Brauchwasser.</summary>
    private static void Verbund()
    {
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES "
            + "(1, 5, 'Leit', 1000, 70, 50, 1, 0, 20, 90), (2, 5, 'Mitglied', 500, NULL, NULL, 1, 0, NULL, NULL), (3, 5, 'Warmwasser', 300, 60, 10, 0, 1, NULL, NULL)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (10, 5, 10, 'Kessel'), (11, 5, 1, 'WP')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'PufferHeizung', 1, 1), (11, 'PufferHeizung', 1, 2)");
        Sql("INSERT INTO \"Z_AnlagePufferVerbund\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (10, 2)");
    }

    [Fact]
    public void Das_Eigenschaftenblatt_zeigt_den_Verbund_und_schreibt_mit_OK_der_Verwaltung()
    {
        using var db = new TestDatenbank();
        Verbund();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5)).FindComponent<SimulationKonfigSeite>();
        IRenderedComponent<PufferspeicherDialog> Verwaltung() => ProjektDatenquelleKatalogGabenTests.Zeigen<PufferspeicherDialog>(ctx,
            konfig.Instance.Dienste.PufferVerwaltungGaben!(2)!.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value));

        // The pen of the member opens its sheet: it follows the lead tank, counts 500 l · 1,16 · 20 K = 11,6 kWh
        // and lists the lead tank's loaders, the kettle before the heat pump (not in the cascade), the second up to its own off-threshold.
        var dlg = Verwaltung();
        dlg.FindAll(".epos-zeilenstift")[1].Click();
        Assert.Contains("Folgt dem Leitspeicher „Leit“", dlg.Markup);
        Assert.Contains($"Q_max {11.6:0.0} kWh im Verbund", dlg.Markup);
        Assert.Contains(Resource.PSP_ROLLE_VERBUNDMITGLIED + " „Leit“ (Kessel)", dlg.Markup);
        Assert.True(dlg.Markup.IndexOf(">Kessel<", StringComparison.Ordinal) < dlg.Markup.IndexOf(">WP<", StringComparison.Ordinal));

        // Another use than the lead tank's is refused; the thresholds and the discharge priority are written with OK.
        var stand = dlg.Instance.BlattStand!;
        stand.KlassenSetSetzen(new[] { 1 });
        dlg.FindAll(".epos-bearbeitung button").Last(b => b.TextContent.Trim() == "OK").Click();
        Assert.Contains(Resource.PSP_FEHLER_VERWENDUNG_IM_VERBUND + ": Brauchwasser ≠ Heizung „Leit“", dlg.Instance.BlattMeldung);
        stand.KlassenSetSetzen(new[] { 0 });
        (stand.SchwelleEin, stand.SchwelleAus, stand.SchwelleNachrang, stand.SchwelleReserve, stand.Entladeprio, stand.Schichten) = (15, 85, 60, 5, 2, 12);
        dlg.FindAll(".epos-bearbeitung button").Last(b => b.TextContent.Trim() == "OK").Click();
        Assert.Equal(Resource.PSP_LABEL_SCHICHTEN + " 12 → 10", dlg.Instance.Meldung);
        Assert.Equal(0L, Wert("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" WHERE \"Schwelle_Aus_Nachrang\" IS NOT NULL"));
        dlg.FindAll("button").Last(b => b.TextContent.Trim() == "OK").Click();
        Assert.Equal("15.0|85.0|60.0|5.0|2|10", Wert("SELECT \"Schwelle_Ein\" || '|' || \"Schwelle_Aus\" || '|' || \"Schwelle_Aus_Nachrang\" || '|' || \"Schwelle_Reserve\" || '|' || \"Entladeprio\" || '|' || \"Schichten_Anzahl\" "
            + "FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 2"));

        // Reopened, the sheet reads the written values.
        dlg = Verwaltung();
        dlg.FindAll(".epos-zeilenstift")[1].Click();
        stand = dlg.Instance.BlattStand!;
        Assert.Equal("15|85|60|5|2|10", string.Join("|", stand.SchwelleEin, stand.SchwelleAus, stand.SchwelleNachrang, stand.SchwelleReserve, stand.Entladeprio, stand.Schichten));
    }

    [Fact]
    public void Leitspeicher_Verweise_Entladefolge_Temperaturen_und_Systemvorgaben_folgen_ihren_Regeln()
    {
        using var db = new TestDatenbank();
        Verbund();
        Sql("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Kaskade_1\", \"Kaskade_2\") VALUES (5, 'Wärmepumpe', 'Heizkessel')");
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Schwelle_Aus_Nachrang\" = 60, \"Entladeprio\" = 1 WHERE \"ID\" = 2");
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\", \"Auslegung_Vorlauf\", \"Auslegung_Ruecklauf\") VALUES (5, 'Alt', 75, 55), (5, 'Neu', 35, 28), (6, 'Fremd', 90, 70)");
        var gaben = (PufferEigenschaftenGaben)ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben[nameof(PufferspeicherDialog.Eigenschaften)];
        var d = gaben.Dienste;
        PspEingaben Eingaben(bool heizung, bool brauchwasser) => new("X", 1000, 0, 70, 50, 20, 90, null, 0, 0, heizung, brauchwasser, false,
            new PspSchichtdaten(1, null, null, null, null, null, null, 0, 0, null, null, null, false, null), -1);

        // The lead tank may not take a use its member does not carry; the member is no lead tank.
        Assert.True(d.IstLeitspeicher(1));
        Assert.False(d.IstLeitspeicher(2));
        Assert.Null(d.VerbundPruefen!(1, Eingaben(true, false)));
        Assert.Equal(Resource.PSP_FEHLER_LEIT_VERBUND + ": Kombi ≠ „Mitglied“ Heizung", d.VerbundPruefen(1, Eingaben(true, true)));
        Assert.Null(d.KapazitaetImVerbund!(1, 1000));

        // In the cascade the heat pump loads first, up to the off-threshold (90 %); the kettle only up to the lead tank's own threshold.
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Schwelle_Aus_Nachrang\" = 70 WHERE \"ID\" = 1");
        var lader = d.Ladereihenfolge(1);
        Assert.Equal(new[] { ("WP", "1", "90 %"), ("Kessel", "2", "70 %") }, lader.Select(l => (l.Bezeichner, l.Ladeprio, l.Obergrenze)));
        Assert.Equal(new[] { "Kessel: " + Resource.PSP_ROLLE_HAUPTSENKE, "WP: " + Resource.PSP_ROLLE_SENKENSPEICHER }, d.Referenzen(1));

        // Discharge: the set priority (the member, 1) before the automatic ones by Id; the hot-water tank alone in its channel.
        Assert.Equal(Resource.PSP_ENTLADE_POSITION + " " + Resource.PSP_ENTLADE_POSITION_KANAL_HEIZUNG + ": 2/2", d.Entladeposition(1, true, false, false));
        Assert.Equal(Resource.PSP_ENTLADE_POSITION + " " + Resource.PSP_ENTLADE_POSITION_KANAL_WARMWASSER + ": 1/1", d.Entladeposition(3, false, true, false));
        Assert.Equal("", d.Automatiktext(2));

        Assert.Null(d.TemperaturenPruefen("70", ""));
        Assert.Equal(Resource.PSP_MSG_ZAHLENWERTE, d.TemperaturenPruefen("7x", "50"));
        Assert.NotNull(d.TemperaturenPruefen("50", "50"));
        Assert.Equal((75, 55), d.Systemvorgaben());
    }

    [Fact]
    public void Die_Speicherkacheln_der_Simulation_zaehlen_Lader_und_Abnehmer_und_zeigen_Schichtung_und_Schwellen()
    {
        using var db = new TestDatenbank();
        Verbund();
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Nutzung_Prozess\" = 1, \"Schichten_Anzahl\" = 4, \"Schwelle_Aus_Nachrang\" = 60 WHERE \"ID\" = 1");
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = 'Pufferspeicher', \"WQ_ID_Puffer\" = 3 WHERE \"ID\" = 11");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(5)).FindComponent<SimulationKonfigSeite>();
        string Bilanz(int i) => konfig.FindAll(".epos-speicherkachel-bilanz")[i].TextContent;

        // The lead tank: kettle and heat pump load it (Z_AnlageSenke), it discharges into heating and process;
        // the member has neither loaders nor uses of its own but heating; the hot-water tank feeds hot water and is the heat pump's source.
        Assert.Equal(string.Format(konfig.Instance.BilanzText, 2, 2), Bilanz(0));
        Assert.Equal(string.Format(konfig.Instance.BilanzText, 0, 1), Bilanz(1));
        Assert.Equal(string.Format(konfig.Instance.BilanzText, 0, 2), Bilanz(2));
        Assert.Contains(Resource.PSP_LABEL_SCHICHTEN + " 4", konfig.FindAll(".epos-speicherkachel")[0].TextContent);

        // Opened, the lead tank lists its loaders with role and limit, its place in the discharge order and its thresholds.
        konfig.FindAll(".epos-speicherkachel")[0].Click();
        var zeilen = konfig.FindAll(".epos-speicherkachel-detail .epos-speicherkachel-zeile").Select(z => z.TextContent).ToList();
        Assert.Equal("1. Kessel (Heizkessel) · " + Resource.PSP_ROLLE_HAUPTSENKE + " · 90 %", zeilen[0]);
        Assert.Equal("2. WP (Wärmepumpe) · " + Resource.PSP_ROLLE_SENKENSPEICHER + " · 60 %", zeilen[1]);
        Assert.StartsWith(Resource.PSP_ENTLADE_POSITION + " ", zeilen[2]);
        Assert.Equal($"{Resource.PSP_LABEL_EINSCHALTSCHWELLE} 20 % · {Resource.PSP_LABEL_ABSCHALTSCHWELLE} 90 % · {Resource.PSP_LABEL_SCHWELLE_NACHRANGIG} 60 %", zeilen[^1]);
    }

    [Fact]
    public void Das_Blatt_nennt_die_Sorptionsmaschine_des_Antriebspuffers_und_rechnet_ein_Mitglied_anderer_Verwendung_nicht_mit()
    {
        using var db = new TestDatenbank();
        Verbund();
        // The member now carries hot water beside its heating lead tank; tank 3 is the drive buffer of the absorber, loaded by the kettle.
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Nutzung_Heizung\" = 0, \"Nutzung_Brauchwasser\" = 1 WHERE \"ID\" = 2");
        Sql("UPDATE \"Tab_Pufferspeicher\" SET \"Nutzung_Sorption\" = 1 WHERE \"ID\" = 3");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\") VALUES (12, 5, " + (int)WErzeugerTypCtrl.Erzeugertyp.Kaelteerzeugung + ", 'Absorber')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\", \"ID_Zielanlage\") VALUES (10, 'PufferSorption', 3, 3, NULL), (10, 'Sorptionsantrieb', NULL, 4, 12)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        IRenderedComponent<PufferspeicherDialog> Blatt(int zeile)
        {
            var dlg = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferspeicherDialog>(ctx,
                ProjektDatenquelle.PufferverwaltungGaben(5, 0)!.Gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            dlg.FindAll(".epos-zeilenstift")[zeile].Click();
            return dlg;
        }

        // The member of another use reads "not counted" with the uses instead of a group capacity.
        var mitglied = Blatt(1);
        Assert.Contains("Nicht mitgerechnet: Brauchwasser ≠ Heizung „Leit“", mitglied.Markup);
        Assert.DoesNotContain("im Verbund:", mitglied.Markup);
        Assert.DoesNotContain(string.Format(Resource.SOK_UI_PUFFER_VERWENDUNG, "Absorber"), mitglied.Markup);

        // The drive buffer names the sorption chiller it feeds.
        Assert.Contains(string.Format(Resource.SOK_UI_PUFFER_VERWENDUNG, "Absorber"), Blatt(2).Markup);
    }
    /// <summary>
    /// Die Kachel eines Kältespeichers liest wie die eines Wärmespeichers: die Sorptionsmaschine, die ihn als Senke
    /// „PufferKaelte“ lädt, zählt als Lader (bisher „0 Lader“) mit ihrer Art und der Ladegrenze ihrer Zeile (bisher leer und die
    /// Abschaltschwelle), der Kältebedarf, den er bedient, als Abnehmer (bisher „0 Abnehmer“).
    /// </summary>
    [Fact]
    public void Die_Kachel_des_Kaeltespeichers_zaehlt_die_Sorptionsmaschine_als_Lader()
    {
        using var db = new TestDatenbank();
        var (d, _) = SorptionskaelteLaufTests.Anlegen();
        KaeltelieferungSchema.Ausfuehren(null);
        SenkenLadevorgabenSchema.Ausfuehren(null);
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        Assert.True(KaeltesenkenCtrl.KaeltesenkenSpeichern(d.AnlagenId, [new() { Rang = 1, Ziel = "Raumkuehlung", Kaeltesenke = true },
            new() { Rang = 2, Ziel = "PufferKaelte", ID_Puffer = 50, Kaeltesenke = true, Ladegrenze = 80 }]).InOrdnung);
        Sql("UPDATE \"Tab_Einstellungen\" SET \"Kuehlbetrieb\" = 1");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var konfig = ProjektDatenquelleKatalogGabenTests.Zeigen<SimulationSeite>(ctx, new ProjektDatenquelle().SimulationGaben(1)).FindComponent<SimulationKonfigSeite>();

        Assert.Equal(string.Format(konfig.Instance.BilanzText, 1, 1), konfig.Find(".epos-simkonfig-kaelte-speicher .epos-speicherkachel-bilanz").TextContent);
        konfig.Find(".epos-simkonfig-kaelte-speicher .epos-speicherkachel").Click();
        Assert.Equal($"1. Absorber ({Resource.SIMERG_KAELTE_ART_SORPTION}) · {Resource.PSP_ROLLE_SENKENSPEICHER} · 80 %",
            konfig.FindAll(".epos-simkonfig-kaelte-speicher .epos-speicherkachel-detail .epos-speicherkachel-zeile")[0].TextContent);
    }
}
