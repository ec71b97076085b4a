using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Sorptionskältemaschine im Jahreslauf und im Kälteprobelauf, mit der Wärme aus ihrem Antrieb,
/// und das Abwärmeprofil ihres Antriebs aus dem Quellprofildialog.
/// </summary>
[Collection("Datenbank")]
public class SorptionskaelteLaufTests
{
    /// <summary>
    /// Das Projekt des Jahreslaufs mit 43,8 MWh Kältebedarf (Januar und Juli, je rund 29,4 kW) und
    /// einer Anlage aus 2 × „Sorption LiBr einstufig 35 kW“ des Katalogs, extern angetrieben mit
    /// Fernwärme; gibt den Satz der Anlage und die Gaben der Maske.
    /// </summary>
    internal static (KaeltemaschineAnlageDaten Anlage, IReadOnlyDictionary<string, object?> Gaben) Anlegen()
    {
        TestDatenbank.Migrieren();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Monat_1\", \"Monat_7\") VALUES (40, 1, 'Kühlung', 1, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 40, 43.8)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (905, 'Fernwärme')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 905)");
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(1)!;
        int stamm = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"Bezeichner\" = 'Sorption LiBr einstufig 35 kW'"));
        ((Func<int, string, int>)gaben[nameof(KaeltemaschineAnlageDialog.Anlegen)]!)(stamm, "Absorber");
        var d = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben[nameof(KaeltemaschineAnlageDialog.Anlagen)]!)().Single();
        d.Anzahl = 2;
        d.SorptionWeg = 0;
        d.SorptionTraegerId = 905;
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        return (d, gaben);
    }

    /// <summary>
    /// Dieselbe Anlage mit <paramref name="anzahl"/> Maschinen gekoppelt angetrieben aus der Quelle
    /// <paramref name="quelle"/> (Kessel 11 oder BHKW 20 mit 20 kWel / 40 kWth, 90 %, ohne Platz in der
    /// Kaskade), kältegeführt oder wärmegeführt, über die Maske gespeichert; gibt den Satz und die Gaben.
    /// </summary>
    internal static (KaeltemaschineAnlageDaten Anlage, IReadOnlyDictionary<string, object?> Gaben) Koppeln(int quelle, bool waermegefuehrt, int anzahl)
    {
        var (d, gaben) = Anlegen();
        d.Anzahl = anzahl;
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 20, 40, '1', 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_BHKW\") VALUES (20, 1, 11, 'BHKW', 6)");
        d.SorptionWeg = 1;
        d.SorptionTraegerId = null;
        d.SorptionWaermegefuehrt = waermegefuehrt;
        d.SorptionQuellen = new List<int> { quelle };
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        return (d, gaben);
    }

    private static double Modulwert(string tabelle, string spalte) =>
        Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"" + tabelle + "\" ORDER BY \"ID\" DESC LIMIT 1"));

    private static double Wert(string spalte) =>
        Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"Tab_ErgebnisKaeltemaschine\" ORDER BY \"ID\" DESC LIMIT 1"));

    [Fact]
    public void Die_Sorptionsmaschine_deckt_im_Lauf_und_im_Kaelteprobelauf_mit_der_Waerme_ihres_Antriebs()
    {
        using var db = new TestDatenbank();
        Anlegen();
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // 70 kW decken den Bedarf ganz; die Wärme dazu kommt aus der Fernwärme, Kälte durch Wärmeverhältnis.
        Assert.Equal(43.8, Wert("Kaelte_MWh"), 3);
        Assert.Equal(43.8, Wert("Sorption_Kaelte_MWh"), 3);
        Assert.Equal(905, Wert("Sorption_Antrieb_ID_Carrier"));
        double zeta = Wert("Sorption_Waermeverhaeltnis");
        Assert.InRange(zeta, 0.5, 0.9);
        Assert.Equal(43.8 / zeta, Wert("Sorption_Antrieb_MWh"), 3);

        var r = SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None);
        Assert.True(r.Starts > 0 && r.LadungKwh > 0 && r.Ladestunden > 0);
    }

    [Fact]
    public void Das_Abwaermeprofil_des_Antriebs_entsteht_im_Quellprofildialog_in_kW_und_begrenzt_den_Antrieb()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Anlegen();
        SorptionAnlageGaben sorption = ((Func<SorptionAnlageGaben>)gaben[nameof(KaeltemaschineAnlageDialog.Sorption)]!)();
        var dialog = sorption.QuellprofilGaben!(true, 0);
        Assert.Equal("kW", dialog[nameof(QuellprofilDialog.EinheitAnzeige)]);
        var speichern = (Func<QuellprofilInhalt, int>)dialog[nameof(QuellprofilDialog.Speichern)];
        int leer = speichern(new QuellprofilInhalt("Abwärme aus", "", QuellprofilCtrl.BETRIEBSART_MONAT, new double[12]));
        int klein = speichern(new QuellprofilInhalt("Abwärme Prozess", "", QuellprofilCtrl.BETRIEBSART_MONAT, Enumerable.Repeat(40.0, 12).ToArray()));
        Assert.Equal(new[] { (klein, "Abwärme Prozess"), (leer, "Abwärme aus") }, sorption.Profile!(true));
        Assert.Empty(sorption.Profile!(false));

        // Ein Profil ohne Leistung meldet die Abwärme; das kleine wird gewählt und begrenzt den Antrieb in den 1488 Kältestunden auf 40 kW.
        d.SorptionAbwaermeProfilId = leer;
        Assert.NotNull(sorption.AbwaermeMeldung!(d).Item2);
        d.SorptionAbwaermeProfilId = klein;
        Assert.Equal(((string?)null, (string?)null), sorption.AbwaermeMeldung!(d));
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(1488, Wert("Sorption_Stunden_Abwaermegrenze"));
        Assert.Equal(1488 * 40 / 1000.0, Wert("Sorption_Antrieb_MWh"), 3);
        Assert.True(Wert("Kaelte_MWh") < 43.8);
    }

    [Fact]
    public void Die_kaeltegefuehrt_gekoppelte_Sorptionsmaschine_deckt_mit_der_Waerme_des_Kessels_im_Lauf_und_im_Kaelteprobelauf()
    {
        using var db = new TestDatenbank();
        Koppeln(11, false, 2);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 100 WHERE \"ID\" = 4");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Der Kessel (100 kW, 90 %) heizt 9 bzw. 6 kWh je Stunde und gibt dem Antrieb, was die Kälte verlangt.
        Assert.Equal(43.8, Wert("Kaelte_MWh"), 3);
        Assert.Equal(43.8, Wert("Sorption_Kaelte_MWh"), 3);
        double antrieb = Wert("Sorption_Antrieb_MWh");
        Assert.Equal(43.8 / Wert("Sorption_Waermeverhaeltnis"), antrieb, 3);
        Assert.Equal(11, Modulwert("Tab_ErgebnisSorptionAntrieb", "ID_Quelle"));
        Assert.Equal(antrieb, Modulwert("Tab_ErgebnisSorptionAntrieb", "Waerme_MWh"), 6);
        Assert.Equal(65.7 + antrieb, Modulwert("Tab_ErgebnisHeizkesselModul", "Waermeproduktion"), 6);
        Assert.Equal((65.7 + antrieb) / 0.9, Modulwert("Tab_ErgebnisHeizkesselModul", "Brennstoffverbrauch"), 6);
        // Als Vorstufe vor der Kältefolge steht sie nicht mit einer Nullzeile in der Teillast.
        Assert.True(ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Erzeuger.Single().VorDerKaeltefolge);

        var r = SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None);
        Assert.True(r.Starts > 0 && r.LadungKwh > 0 && r.Ladestunden > 0);
    }

    [Fact]
    public void Die_waermegefuehrt_gekoppelte_Sorptionsmaschine_nimmt_die_Waerme_des_BHKW_nur_wenn_es_laeuft()
    {
        using var db = new TestDatenbank();
        Koppeln(20, true, 1);
        // Ohne untere Leistungsgrenze (0) läuft das BHKW auch mit 1 kWh.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_3\" = 'BHKW', \"Leistungsgrenze\" = 0");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Das BHKW heizt nach Wärmepumpe und Kessel nur in den 4380 kalten Stunden 1 kWh je Stunde: die
        // eine Maschine bekommt seine übrigen 39 kW im Januar und in den ersten 36 Stunden des Juli, sonst nichts.
        Assert.Equal(744 + 36, Wert("Sorption_Stunden"));
        double antrieb = Wert("Sorption_Antrieb_MWh");
        Assert.Equal(780 * 39 / 1000.0, antrieb, 6);
        Assert.InRange(Wert("Sorption_Kaelte_MWh"), 0.5 * antrieb, 43.8 * 780 / 1488);
        Assert.Equal(20, Modulwert("Tab_ErgebnisSorptionAntrieb", "ID_Quelle"));
        Assert.Equal(antrieb, Modulwert("Tab_ErgebnisSorptionAntrieb", "Waerme_MWh"), 6);
        Assert.Equal(4.38 + antrieb, Modulwert("Tab_ErgebnisBHKW", "Waermeproduktion"), 6);
        Assert.Equal((4.38 + antrieb) * 1.5 / 0.9, Modulwert("Tab_ErgebnisBHKW", "Gasverbrauch"), 6);
    }

    [Fact]
    public void Die_Solaranlage_treibt_aus_ihrem_Ueberschuss_neben_dem_Kessel_im_Lauf_und_allein_im_Kaelteprobelauf()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Anlegen();
        // 15 × 4 m² mit η0 80 % (ohne Vorlauf und Puffer) geben von 11 bis 13 Uhr 48 kWh: 21 decken die Wärme, 27 sind Überschuss.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 BETWEEN 11 AND 13 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (30, 1, 2, 'Dach', 15, 7)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 100 WHERE \"ID\" = 4");
        var speichern = (Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!;
        d.SorptionWeg = 1;
        d.SorptionTraegerId = null;
        d.SorptionQuellen = new List<int> { 30, 11 };
        Assert.Null(speichern(d));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double Quelle(int id) => Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Waerme_MWh\" FROM \"Tab_ErgebnisSorptionAntrieb\" WHERE \"ID_Quelle\" = ?", new DbParam("@q", id)));
        double Solar(string spalte) => Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"Tab_ErgebnisSolarthermie\" WHERE \"ID_Anlage\" IS NULL"));

        // In den 186 Stunden von 11 bis 13 Uhr im Januar und Juli gibt die Sonne ihre 27 kWh, der Kessel den Rest des Plans.
        Assert.Equal(43.8, Wert("Sorption_Kaelte_MWh"), 3);
        double antrieb = Wert("Sorption_Antrieb_MWh");
        Assert.Equal(43.8 / Wert("Sorption_Waermeverhaeltnis"), antrieb, 3);
        Assert.Equal(186 * 27 / 1000.0, Quelle(30), 6);
        Assert.Equal(antrieb - 186 * 27 / 1000.0, Quelle(11), 6);
        // Der Kessel heizt 65,7 MWh ohne die 547 kalten (9 kWh) und 548 warmen (6 kWh) Sonnenstunden.
        Assert.Equal(65.7 - 8.211 + Quelle(11), Modulwert("Tab_ErgebnisHeizkesselModul", "Waermeproduktion"), 6);
        // Ertrag 1095 × 48 kWh: 22,995 MWh decken direkt, der Antrieb nimmt aus dem Überschuss.
        Assert.Equal(52.56 - 22.995 - 5.022, Solar("Ueberschuss"), 6);
        Assert.Equal(22.995 + 5.022, Solar("Waermeproduktion"), 6);

        // Allein als Quelle treibt die Sonne auch im Kälteprobelauf: an jedem der 62 Kältetage ein Start um 11 Uhr,
        // dazu Starts, die den Speicher an anderen Tagen aus dem Überschuss laden; ohne Sonne keiner.
        d.SorptionQuellen = new List<int> { 30 };
        Assert.Null(speichern(d));
        var r = SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None);
        Assert.True(r.Starts >= 62 && r.LadungKwh > 0);
    }

    /// <summary>
    /// Die kältegeführt aus dem Kessel (100 kW) gekoppelte Maschine (35 kW, Bedarf je rund 29,4 kW) führt den Kältespeicher
    /// (1000 l, 6/12 °C, 6,96 kWh) als Senke „PufferKaelte“ mit Ladegrenze 50 %: mit dem Antrieb für die Ladung lädt sie ihn
    /// bis 3,48 kWh; ihre Speicherladung ist seine Ladung und sein Inhalt am Ende, gebucht unter „PufferKaelte“, und den Antrieb
    /// für die Ladung plant sie nur, solange der Speicher Platz hat.
    /// </summary>
    [Fact]
    public void Die_gekoppelte_Sorptionsmaschine_laedt_ihren_Kaeltespeicher_bis_zur_Ladegrenze()
    {
        using var db = new TestDatenbank();
        var (d, _) = Koppeln(11, false, 1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 100 WHERE \"ID\" = 4");
        KaeltelieferungSchema.Ausfuehren(null);
        SenkenLadevorgabenSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 1000, 6, 12)");
        Assert.True(KaeltesenkenCtrl.KaeltesenkenSpeichern(d.AnlagenId, [new() { Rang = 1, Ziel = "Raumkuehlung", Kaeltesenke = true },
            new() { Rang = 2, Ziel = "PufferKaelte", ID_Puffer = 50, Ladegrenze = 50, Kaeltesenke = true }]).InOrdnung);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var sp = Assert.Single(k.Speicher);
        Assert.Equal(3.48, sp.FuellstandKwh.Max(), 9);
        Assert.Equal(0.00348, sp.LadungMwh - sp.EntladungMwh, 9);
        Assert.Equal(sp.LadungMwh, Wert("Sorption_Speicherladung_Kaelte_MWh"), 9);
        Assert.Equal(sp.LadungMwh, Assert.Single(k.Lieferung, l => l.Senke == "PufferKaelte").Mwh, 9);
        // Antrieb über den Plan des Bedarfs hinaus bekommt sie nur, soweit der Speicher Platz hat: so viel, wie seine Ladung
        // nach ihrem Verhältnis bindet (rund 3,97 kWh für 3,48 kWh Kälte), kein Verlust (bisher 5,9 MWh in jeder Stunde geplant).
        Assert.Equal(Wert("Sorption_Speicherladung_Antrieb_MWh"), Wert("Sorption_Antrieb_MWh") - Wert("Sorption_Antrieb_Plan_MWh"), 6);
        Assert.Equal(0, Wert("Sorption_Antrieb_Verlust_MWh"), 6);
    }

    /// <summary>
    /// Die gekoppelte Maschine (Kessel 100 kW, Bedarf 60 MWh über ihren 35 kW) lädt ihren Kältespeicher (4000 l) und er gibt an den Bedarf:
    /// ungedeckt ist der Bedarf weniger ihrer direkten Kälte und seiner Entladung. Bisher zog der Reiter ihre Ladung von ihrer Kälte ab,
    /// die sie nicht hält (Posten 41,012 statt 41,04 MWh).
    /// </summary>
    [Fact]
    public void Die_Ladung_des_Kaeltespeichers_der_Sorptionsmaschine_deckt_den_Bedarf_nur_einmal()
    {
        using var db = new TestDatenbank();
        var (d, _) = Koppeln(11, false, 1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 100 WHERE \"ID\" = 4");
        DataRepository.ExecuteNonQuery("UPDATE \"Z_Projekt_Kaeltebedarf\" SET \"Summe\" = 60");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltebedarf\" SET \"Monat_7\" = 3");
        KaeltelieferungSchema.Ausfuehren(null);
        SenkenLadevorgabenSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\") "
            + "VALUES (50, 1, 'Eisspeicher', 'Kaelte', 4000, 6, 12)");
        Assert.True(KaeltesenkenCtrl.KaeltesenkenSpeichern(d.AnlagenId, [new() { Rang = 1, Ziel = "Raumkuehlung", Kaeltesenke = true },
            new() { Rang = 2, Ziel = "PufferKaelte", ID_Puffer = 50, Kaeltesenke = true }]).InOrdnung);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        var sp = Assert.Single(k.Speicher);
        Assert.True(sp.EntladungMwh > 0 && k.UngedecktMwh > 1);
        Assert.Equal(k.KaeltebedarfMwh - k.DeckungJeErzeuger.Where(p => p.Schluessel != Simulationsbilder.REIHE_UNGEDECKT).Sum(p => p.Mwh), k.UngedecktMwh, 6);
    }

    /// <summary>
    /// Die gekoppelte Maschine (Kessel 100 kW) führt den offenen Kühlturm „KT“ (16 kW, Annäherung 5 K, Ventilator 1 kW ein/aus) als
    /// eigenes Rückkühlwerk: ihre Rückkühlwärme (Kälte + Antrieb + Hilfsstrom, je Stunde rund 29,4 kW Kälte) liegt in jeder
    /// Laufstunde über 16 kW (Überlast), der Ventilator läuft voll (1 kWh je Stunde, im Strom der Maschine), das Wasser ist
    /// die Rückkühlwärme/694. Bisher lief das Werk einer Sorptionsmaschine nie: keine Überlast, kein Ventilator, kein Wasser.
    /// </summary>
    [Fact]
    public void Das_Rueckkuehlwerk_der_Sorptionsmaschine_fuehrt_ihre_Rueckkuehlwaerme_ab()
    {
        using var db = new TestDatenbank();
        var (d, _) = Koppeln(11, false, 1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 100 WHERE \"ID\" = 4");
        int werk = RueckkuehlwerkStammCtrl.Speichern(new RueckkuehlwerkModel
        {
            Bezeichner = "KT", Bauart = "KUEHLTURM_OFFEN", Nennleistung_kW = 16, Annaeherung_Nenn_K = 5, Annaeherung_Weg = "FEST",
            Ventilator_Nenn_kW = 1, Ventilator_Regelung = "EIN_AUS",
        }).Id;
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = ?", new DbParam("@w", werk), new DbParam("@a", d.AnlagenId));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var r = Assert.Single(ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Rueckkuehlung);
        Assert.Equal(1488, r.Stunden);
        Assert.Equal(1488, r.StundenUeberlast);
        Assert.Equal(1.488, r.VentilatorstromMwh, 9);
        Assert.Equal(Wert("Sorption_Rueckkuehlung_MWh") * 1000 / 694, r.WasserM3, 6);
        Assert.Equal(Wert("Sorption_Hilfsstrom_MWh") + 1.488, Wert("Hilfsstrom_MWh"), 6);
    }

    /// <summary>
    /// „Speichern unter“ kopiert das Projekt mit seiner Sorptionsmaschine: die Sorptionszeile der Kopie gehört der kopierten
    /// Maschine. Bisher fügte die Kopie sie mit der Id der alten Maschine ein, und die Eindeutigkeit brach den Vorgang ab.
    /// </summary>
    [Fact]
    public void Das_Projekt_mit_Sorptionsmaschine_wird_unter_neuem_Namen_gespeichert()
    {
        using var db = new TestDatenbank();
        Anlegen();
        var gaben = new ProjektDatenquelle().ProjektKopieGaben()!;
        int kopie = ((Func<string, string, IProgress<EPOS.UI.Dialoge.Projekt.KopierStand>, CancellationToken, System.Threading.Tasks.Task<int>>)gaben["Duplizieren"]!)("P", "P 2", null!, CancellationToken.None).Result;

        Assert.True(kopie > 1);
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Kaeltemaschine_Sorption\" s JOIN \"Tab_Kaeltemaschine\" k ON k.\"ID\" = s.\"ID_Kaeltemaschine\" "
            + "WHERE k.\"ID_Projekt\" = ? AND s.\"ID_Projekt\" = ?", new DbParam("@a", kopie), new DbParam("@b", kopie)));
    }

    [Fact]
    public void Der_Antriebspuffer_aus_der_Maske_wird_vom_BHKW_geladen_und_treibt_die_Maschine_im_Lauf_und_im_Kaelteprobelauf()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Koppeln(20, true, 1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_3\" = 'BHKW', \"Leistungsgrenze\" = 0");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltebedarf\" SET \"Monat_1\" = 0, \"Monat_7\" = 0, \"Monat_8\" = 1");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Bereitschaftsverluste\") "
            + "VALUES (30, 1, 'Antriebspuffer', 'Heizung', 10000, 85, 70, 2.4)");
        var speichern = (Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!;
        SorptionAnlageGaben sorption = ((Func<SorptionAnlageGaben>)gaben[nameof(KaeltemaschineAnlageDialog.Sorption)]!)();

        // Gewählt mit dem BHKW als Lader warnt die Maske nicht; gespeichert steht der Puffer beim Wiederöffnen wieder da.
        Assert.Equal(new[] { (30, "Antriebspuffer") }, sorption.Puffer);
        d.SorptionPufferId = 30;
        d.SorptionPufferLader = new List<int> { 20 };
        Assert.Null(sorption.PufferPruefung!(d));
        Assert.Null(speichern(d));
        d = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben[nameof(KaeltemaschineAnlageDialog.Anlagen)]!)().Single();
        Assert.Equal(30, d.SorptionPufferId);
        Assert.Equal(new[] { 20 }, d.SorptionPufferLader);
        Assert.Null(sorption.PufferPruefung!(d));
        Assert.Null(KaeltemaschineSorptionCtrl.PufferPruefen(30));

        // Das BHKW läuft nur in den 4380 kalten Stunden und füllt den Puffer (174 kWh, Verlust 0,1 kWh je Stunde mal
        // Füllgrad) mit dem, was ihm nach dem Heizen bleibt; gekühlt wird erst ab August (Stunde 5088), allein aus dem Puffer:
        // nach 709 Verluststunden zieht die Maschine 62,5 kWh (35 kW bei ζ 0,7 und 12,5 kWh Anfahrverlust), dann 50 kWh,
        // dann den Rest, der für keinen Lauf mehr reicht.
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double k = 1 - 0.1 / 174, vorrat = 174 * Math.Pow(k, 709);
        Assert.Equal(20, Modulwert("Tab_ErgebnisSorptionAntrieb", "ID_Quelle"));
        Assert.Equal((112.5 + ((vorrat - 62.5) * k - 50) * k) / 1000, Modulwert("Tab_ErgebnisSorptionAntrieb", "Waerme_MWh"), 9);
        Assert.Equal(0.070, Wert("Sorption_Kaelte_MWh"), 9);
        Assert.True(Modulwert("Tab_ErgebnisBHKW", "Waermeproduktion") > 4.38 + 0.174);

        // Der Kälteprobelauf baut die Stufe mit ihrem Puffer neu: ohne ihn liefe die Maschine nie.
        Assert.True(SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None).Starts > 0);
    }

    [Fact]
    public void Die_Solaranlage_laedt_den_Antriebspuffer_und_die_Solarzone_nimmt_ihn_nicht_als_ihren_Puffer()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Anlegen();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 BETWEEN 11 AND 13 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (30, 1, 2, 'Dach', 15, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Bereitschaftsverluste\") "
            + "VALUES (30, 1, 'Antriebspuffer', 'Heizung', 10000, 85, 70, 2.4)");
        d.SorptionWeg = 1;
        d.SorptionTraegerId = null;
        d.SorptionQuellen = new List<int> { 30 };
        d.SorptionPufferId = 30;
        d.SorptionPufferLader = new List<int> { 30 };
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Der Ertrag bleibt 1095 × 48 kWh bei η0 (kein Solarpuffer bei 85/70 °C); der Puffer füllt sich aus dem Überschuss
        // vor dem Juli, so gibt die Sonne dem Antrieb mehr als ihre 186 × 27 kWh aus den Sonnenstunden der Kältemonate.
        double Solar(string spalte) => Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"" + spalte + "\" FROM \"Tab_ErgebnisSolarthermie\" WHERE \"ID_Anlage\" IS NULL"));
        Assert.Equal(52.56, Solar("Waermeproduktion") + Solar("Ueberschuss"), 6);
        Assert.Equal(30, Modulwert("Tab_ErgebnisSorptionAntrieb", "ID_Quelle"));
        Assert.True(Modulwert("Tab_ErgebnisSorptionAntrieb", "Waerme_MWh") > 186 * 27 / 1000.0 + 0.05);
    }

    [Fact]
    public void Der_Antriebspuffer_zugleich_als_Heizpuffer_der_Kollektoren_nennt_der_Lauf_in_seinen_Meldungen()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Anlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (30, 1, 2, 'Dach', 15, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Bereitschaftsverluste\") "
            + "VALUES (30, 1, 'Antriebspuffer', 'Heizung', 3000, 85, 70, 2.4)");
        d.SorptionWeg = 1;
        d.SorptionTraegerId = null;
        d.SorptionQuellen = new List<int> { 30, 11 };
        d.SorptionPufferId = 30;
        d.SorptionPufferLader = new List<int> { 30 };
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));

        // Im Senkenblatt der Kollektoren steht der Antriebspuffer zugleich als Heizpuffer: der Lauf nutzt ihn nicht und sagt warum.
        var blatt = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 30)![nameof(WaermesenkeDialog.Dienste)];
        Assert.True(blatt.Schreiben(blatt.Zeilen().Append(new SenkenzeileDaten { Ziel = "PufferHeizung", IdPuffer = 30 }).ToList(), Array.Empty<int>()));
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Contains("Antriebspuffer: " + MyResource.Resource.SOK_MSG_PUFFER_ZUGLEICH_SENKE,
            ProjektDatenquelle.ErgebnisDatenLaden(1).Laufmeldungen.Split(Environment.NewLine));
    }

    [Fact]
    public void Der_Antrieb_vor_den_Heizzeilen_seiner_Quelle_bekommt_seine_Waerme_vor_dem_Heizen_dahinter_was_bleibt()
    {
        using var db = new TestDatenbank();
        Koppeln(11, false, 2);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 60 WHERE \"ID\" = 4");
        var blatt = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 11)![nameof(WaermesenkeDialog.Dienste)];
        SenkenzeileDaten antrieb = blatt.Zeilen().Single(), heizkreis = new() { Ziel = "Heizkreis", Bedarfsart = "Beides" };
        double Stunde100(int id, string reihe) => SimulationControl.ReihenLesen(id).SingleOrDefault(r => r.Reihe == reihe)?.Werte[100] ?? 0;

        // Stunde 100 (Januar): nach Wärmepumpe (11) und Heizstab (1) bleiben dem Kessel (60 kW) 9 kWh Heizen; der Antrieb
        // plant 53,7 kWh für 29,44 kWh Kälte. Hinter dem Heizkreis bekommt er, was bleibt: 60 − 9 = 51 kWh, die Kälte reicht nicht.
        Assert.True(blatt.Schreiben(new[] { heizkreis, antrieb }, Array.Empty<int>()));
        int nach = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal((60.0, 0.0), (Stunde100(nach, "ERZEUGER:HEIZKESSEL:11"), Stunde100(nach, "UNGEDECKT")));
        Assert.Equal(27.07, Stunde100(nach, "KAELTE:MASCHINE:0"), 2);
        double kaelteNach = Wert("Sorption_Kaelte_MWh");

        // Vor dem Heizkreis bekommt er zuerst seine 53,7 kWh, das Heizen den Rest 6,3 kWh: 9 − 6,3 = 2,7 kWh bleiben ungedeckt,
        // die Kälte ist gedeckt. Der Kessel bucht Heizen und Antrieb wie zuvor mit seinem Brennstoff.
        Assert.True(blatt.Schreiben(new[] { antrieb, heizkreis }, Array.Empty<int>()));
        int vor = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(60.0, Stunde100(vor, "ERZEUGER:HEIZKESSEL:11"));
        Assert.Equal(2.7, Stunde100(vor, "UNGEDECKT"), 3);
        Assert.Equal(29.435, Stunde100(vor, "KAELTE:MASCHINE:0"), 3);
        Assert.True(Wert("Sorption_Kaelte_MWh") > kaelteNach);
        Assert.Equal(Wert("Sorption_Antrieb_MWh"), Modulwert("Tab_ErgebnisSorptionAntrieb", "Waerme_MWh"), 6);
        Assert.Equal(Modulwert("Tab_ErgebnisHeizkesselModul", "Waermeproduktion") / 0.9, Modulwert("Tab_ErgebnisHeizkesselModul", "Brennstoffverbrauch"), 6);
    }

    [Fact]
    public void Was_der_Antriebspuffer_vom_Vorbehalt_der_Quelle_deckt_heizt_die_Quelle_nach()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = Koppeln(11, false, 2);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Heizkessel\" SET \"Ptherm\" = 55 WHERE \"ID\" = 4");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 BETWEEN 11 AND 13 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\", \"h0\", \"k1\", \"k2\") VALUES (7, 1, 4, 80, 4, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (30, 1, 2, 'Dach', 15, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Verwendung\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Bereitschaftsverluste\") "
            + "VALUES (30, 1, 'Antriebspuffer', 'Heizung', 10000, 85, 70, 2.4)");
        d.SorptionQuellen = new List<int> { 11, 30 };
        d.SorptionPufferId = 30;
        d.SorptionPufferLader = new List<int> { 30 };
        Assert.Null(((Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!)(d));
        var blatt = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 11)![nameof(WaermesenkeDialog.Dienste)];
        Assert.True(blatt.Schreiben(new[] { blatt.Zeilen().Single(), new SenkenzeileDaten { Ziel = "Heizkreis", Bedarfsart = "Beides" } }, Array.Empty<int>()));
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Am 1. Juli um 0 Uhr (Stunde 4344) deckt der im Juni aus dem Solarüberschuss gefüllte Puffer den Plan: der Kessel (55 kW)
        // hatte ihn seinem Antrieb vorbehalten und heizt nun die 9 kWh nach, die ihm nach Wärmepumpe (11) und Heizstab (1) bleiben.
        double Stunde(string reihe) => SimulationControl.ReihenLesen(id).Single(r => r.Reihe == reihe).Werte[4344];
        Assert.Equal(0.0, Stunde("UNGEDECKT"), 9);
        Assert.Equal(9.0, Stunde("ERZEUGER:HEIZKESSEL:11"), 9);
    }
}
