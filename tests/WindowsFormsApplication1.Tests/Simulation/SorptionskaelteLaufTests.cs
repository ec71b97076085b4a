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
    /// Kaskade), kältegeführt oder wärmegeführt, über die Maske gespeichert.
    /// </summary>
    internal static void Koppeln(int quelle, bool waermegefuehrt, int anzahl)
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

        var r = SimulationControl.Kaelteprobelauf(1, 1000, 6, 12, null!, CancellationToken.None);
        Assert.True(r.Starts > 0 && r.LadungKwh > 0 && r.Ladestunden > 0);
    }

    [Fact]
    public void Die_waermegefuehrt_gekoppelte_Sorptionsmaschine_nimmt_die_Waerme_des_BHKW_nur_wenn_es_laeuft()
    {
        using var db = new TestDatenbank();
        Koppeln(20, true, 1);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_3\" = 'BHKW'");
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
}
