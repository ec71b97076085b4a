using System.Threading;
using ErzeugerZeile = EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Betriebszeiten und Grenzen der Erzeuger durch Speichern und Lauf: Sperrfenster der Wärmepumpe,
/// Sperrzeit des Kessels und der Kältemaschine, untere Leistungsgrenze des BHKW, freie Kühlung und Puffereinbindung der Wärmepumpe.
/// </summary>
[Collection("Datenbank")]
public class BetriebszeitenLaufTests
{
    /// <summary>Die Stundenreihe eines Erzeugers im Ergebnis <paramref name="id"/>.</summary>
    private static double[] Reihe(int id, string reihe) => SimulationControl.ReihenLesen(id).Single(r => r.Reihe == reihe).Werte;

    /// <summary>
    /// Die Sperrfenster der Wärmepumpe Mo–Fr 11–13 Uhr und ein Stromverbraucher, der nur Mo–Fr 11–13 Uhr braucht, liegen
    /// im Lauf auf denselben Stunden: beide im Kalenderraster des Projekts (ohne Bezugsjahr 2025, 1. Januar ein Mittwoch).
    /// </summary>
    [Fact]
    public void Sperrfenster_der_Waermepumpe_Mo_bis_Fr_11_bis_13_bleiben_nach_dem_Wiederoeffnen_und_sperren_sie_im_Lauf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\") VALUES (7, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbrauchertyp\" (\"ID_Projekt\", \"ID_Stromverbraucher\", "
            + string.Join(", ", Enumerable.Range(1, 168).Select(i => "\"" + i + "\"")) + ") VALUES (1, 7, "
            + string.Join(", ", Enumerable.Range(0, 168).Select(i => i < 120 && i % 24 is 11 or 12 ? "1" : "0")) + ")");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 1)");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.Sperrfenster!.Add(new SperrfensterZeile { VonH = 11, DauerH = 2, Wochentage = 31, HeizstabGesperrt = true });
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);

        var wieder = parameter.WaermepumpeKonfigurationLaden(10).Sperrfenster!.Single();
        Assert.Equal((11.0, 2.0, 31, true), (wieder.VonH, wieder.DauerH, wieder.Wochentage, wieder.HeizstabGesperrt));

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double[] wp = Reihe(id, "ERZEUGER:WAERMEPUMPE:10");
        // Die Woche im Raster des Projekts: Mo–Fr je 11 und 12 Uhr gesperrt, der 1. Januar (ein Mittwoch) mit.
        int w0 = Konditionierungdatenweg.Raster(1).W0;
        bool Fenster(int h) => (w0 + h / 24) % 7 < 5 && h % 24 is 11 or 12;
        Assert.Equal(2, w0);
        Assert.Equal(0, Enumerable.Range(0, 8760).Count(h => Fenster(h) && wp[h] > 0));
        Assert.Equal(8760 - 52 * 5 * 2 - 2, Enumerable.Range(0, 8760).Count(h => wp[h] > 0));
        double[] strom = SimulationControl.StrombedarfLesen(1);
        Assert.All(Enumerable.Range(0, 8760), h => Assert.Equal(Fenster(h), strom[h] > 0));
    }

    /// <summary>
    /// Das BHKW (11 kW th.) vor dem Kessel bei 2,2 / 4,4 / 8,8 / 8,8 kWh Bedarf im Wechsel der Stunden: mit 40 % Grenze
    /// des Moduls (4,4 kW) läuft es in keiner Stunde darunter, ohne sie gilt die des Projekts (50 %: 5,5 kW).
    /// </summary>
    [Fact]
    public void BHKW_laeuft_in_keiner_Stunde_unter_der_Grenzleistung_des_Moduls_sonst_des_Projekts()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "Heizkessel");
        DataRepository.ExecuteNonQuery("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = CASE \"Stunde\" % 4 WHEN 1 THEN 1.1 WHEN 2 THEN 2.2 ELSE 4.4 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Ptherm\", \"Pel\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (7, 1, 11, 7, '1', 0.9)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 7)");
        var gaben = ProjektDatenquelle.BhkwSeiteGaben(1)!;
        ErzeugerZeile z = ((List<ErzeugerZeile>)gaben["Zeilen"]).Single();
        z.Grenzleistung = 40;
        ((Action<ErzeugerZeile>)gaben["Uebernehmen"])(z);

        double[] bhkw = Reihe(new SimulationControl().Rechnen(1, null, CancellationToken.None), "ERZEUGER:BHKW_WAERME:12");
        Assert.Equal(0, bhkw.Count(w => w > 0 && w < 4.4 - 1e-9));
        Assert.Equal(8760 / 4 * 3, bhkw.Count(w => w > 0));

        z.Grenzleistung = null;
        ((Action<ErzeugerZeile>)gaben["Uebernehmen"])(z);
        SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!.LeistungsgrenzeSchreiben!(50);
        bhkw = Reihe(new SimulationControl().Rechnen(1, null, CancellationToken.None), "ERZEUGER:BHKW_WAERME:12");
        Assert.Equal(8760 / 2, bhkw.Count(w => w > 0));
    }

    /// <summary>
    /// Die Sperrzeit 11–13 Uhr, in der Gruppe Betriebszeiten des Kesseldialogs eingetragen, steht beim Wiederöffnen
    /// wieder dort, und der Kessel (8 kW vor 20 kW Bedarf) gibt in diesen beiden Stunden jedes Tages nichts.
    /// </summary>
    [Fact]
    public void Sperrzeit_aus_dem_Kesseldialog_bleibt_und_stoppt_den_Kessel_in_ihren_Stunden()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "Wärmepumpe");
        ErzeugerZeile Kessel() => ((List<ErzeugerZeile>)ProjektDatenquelle.HeizkesselSeiteGaben(1)!["Zeilen"]).Single();
        ErzeugerZeile z = Kessel();
        Assert.True(z.Betriebszeiten);
        (z.Sperrung, z.SperrzeitVon, z.SperrzeitBis) = (true, 11, 13);
        ((Action<ErzeugerZeile>)ProjektDatenquelle.HeizkesselSeiteGaben(1)!["Uebernehmen"])(z);
        Assert.Equal((true, (int?)11, (int?)13), (Kessel().Sperrung, Kessel().SperrzeitVon, Kessel().SperrzeitBis));

        double[] kessel = Reihe(new SimulationControl().Rechnen(1, null, CancellationToken.None), "ERZEUGER:HEIZKESSEL:11");
        Assert.Equal(0, Enumerable.Range(0, 8760).Count(h => h % 24 is 11 or 12 && kessel[h] > 0));
        Assert.Equal(8760 - 730, kessel.Count(w => w > 0));
    }

    /// <summary>
    /// Ein Wochenzeitprogramm mit 50 % am Sonntag, in der Konfiguration der Wärmepumpe gespeichert, kommt beim Wiederöffnen
    /// zurück, und der Lauf gibt ihr sonntags die halbe Leistung: jede Sonntagsstunde deckt die Hälfte derselben Stunde am Samstag.
    /// </summary>
    [Fact]
    public void Wochenzeitprogramm_mit_halbem_Sonntag_halbiert_die_Sonntagsleistung_der_Waermepumpe()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        string programm = string.Join(";", Enumerable.Range(0, 168).Select(h => h >= 144 ? "0.5" : "1"));
        anlage.Zeitprogramm = programm;
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        Assert.Equal(programm, parameter.WaermepumpeKonfigurationLaden(10).Zeitprogramm);

        double[] wp = Reihe(new SimulationControl().Rechnen(1, null, CancellationToken.None), "ERZEUGER:WAERMEPUMPE:10");
        int w0 = Konditionierungdatenweg.Raster(1).W0;
        var sonntage = Enumerable.Range(0, 8760).Where(h => (w0 + h / 24) % 7 == 6).ToList();
        Assert.All(sonntage, h => Assert.Equal(wp[h - 24] / 2, wp[h], 9));
        Assert.True(wp[150] > 0);
    }

    /// <summary>
    /// Die Sperrzeit 11–13 Uhr in der Gruppe Betriebszeiten der Kältemaschine steht beim Wiederöffnen wieder dort,
    /// und der Kältelauf gibt ihr in diesen Stunden nichts.
    /// </summary>
    [Fact]
    public void Sperrzeit_aus_der_Kaeltemaschinenkonfiguration_bleibt_beim_Wiederoeffnen_und_sperrt_sie_im_Kaeltelauf()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = SorptionskaelteLaufTests.Anlegen();
        var anlagen = (Func<IReadOnlyList<EPOS.UI.Dialoge.Erzeuger.KaeltemaschineAnlageDaten>>)gaben[nameof(EPOS.UI.Dialoge.Erzeuger.KaeltemaschineAnlageDialog.Anlagen)]!;
        d = anlagen().Single();
        Assert.True(d.Betriebszeiten);
        (d.Sperrung, d.SperrzeitVon, d.SperrzeitBis, d.Sperrfenster) = (true, 11, 13, null);
        Assert.Null(((Func<EPOS.UI.Dialoge.Erzeuger.KaeltemaschineAnlageDaten, string>)gaben[nameof(EPOS.UI.Dialoge.Erzeuger.KaeltemaschineAnlageDialog.Speichern)]!)(d));

        var wieder = anlagen().Single();
        Assert.Equal((true, (int?)11, (int?)13), (wieder.Sperrung, wieder.SperrzeitVon, wieder.SperrzeitBis));

        double[] kaelte = Reihe(new SimulationControl().Rechnen(1, null, CancellationToken.None), "KAELTE:MASCHINE:0");
        Assert.Equal(0, Enumerable.Range(0, 8760).Count(h => h % 24 is 11 or 12 && kaelte[h] > 0));
        Assert.Contains(Enumerable.Range(0, 8760), h => h % 24 == 10 && kaelte[h] > 0);
    }

    /// <summary>
    /// Die Sole-Wasser-Wärmepumpe im Kühlbetrieb (Kühlvorlauf 16 °C, 4 kW bei EER 4) mit freier Kühlung, Grädigkeit 3 K und
    /// 1 kW, in ihrer Konfiguration gespeichert: bei 12 °C Quelle (12 + 3 ≤ 16) deckt die freie Kühlung jede Stunde mit
    /// Kältebedarf 1 kWh ohne Strom, der Verdichter den Rest bis 4 kW; bei 14 °C (14 + 3 > 16) ruht sie.
    /// </summary>
    [Fact]
    public void Freie_Kuehlung_mit_Graedigkeit_3_K_bleibt_und_ruht_wenn_die_Quelle_zu_warm_ist()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_WP\" SET \"Typ\" = 'Sole-Wasser', \"Kuehlbetrieb\" = 1 WHERE \"ID\" = 2");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (2, 16, 0, 4, 4), (2, 16, 20, 4, 4)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Kaelte_Rang\" = 0, \"Kuehl_Vorlauf\" = 16, \"WQ_Typ\" = 'Konstant', \"WQ_Quelltemperatur\" = 12 WHERE \"ID\" = 10");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = 'Heizkessel', \"Kaskade_2\" = NULL");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        (anlage.KuehlFrei, anlage.KuehlFreiGraedigkeitK, anlage.KuehlFreiLeistungKw) = (true, 3, 1);
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        var wieder = parameter.WaermepumpeKonfigurationLaden(10);
        Assert.Equal((true, (double?)3, (double?)1), (wieder.KuehlFrei, wieder.KuehlFreiGraedigkeitK, wieder.KuehlFreiLeistungKw));

        double[] b = SimulationControl.KaeltebedarfLesen(1);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var wp = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Kuehlbetrieb.Single();
        Assert.Equal((b.Sum(x => Math.Min(x, 1)) / 1000, b.Count(x => x > 0)), (wp.FreiMwh, wp.FreiStunden));
        Assert.Equal(b.Sum(x => Math.Min(x, 5)) / 1000, wp.KaelteMwh, 6);
        Assert.Equal(b.Sum(x => Math.Min(Math.Max(x - 1, 0), 4)) / 4 / 1000, wp.StromMwh, 6);

        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"WQ_Quelltemperatur\" = 14 WHERE \"ID\" = 10");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        wp = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Kuehlbetrieb.Single();
        Assert.Equal((0.0, 0), (wp.FreiMwh, wp.FreiStunden));
        Assert.Equal(b.Sum(x => Math.Min(x, 4)) / 1000, wp.KaelteMwh, 6);
    }

    /// <summary>
    /// Die Wärmepumpe mit Heizkreis und Kombipuffer in ihrer Senkenliste, in ihrer Konfiguration über den Puffer eingebunden:
    /// sie deckt nichts direkt und lädt nur den Puffer.
    /// </summary>
    [Fact]
    public void Die_ueber_den_Puffer_eingebundene_Waermepumpe_laedt_nur_ihren_Puffer()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'Heizkreis', NULL, 1), (10, 'PufferKombi', 8, 2)");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.Einbindung = WaermepumpeKonfiguration.EINBINDUNG_PUFFER;
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);
        Assert.Equal("PUFFER", parameter.WaermepumpeKonfigurationLaden(10).Einbindung);

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        // Eine Reihe ohne Wert schreibt der Lauf nicht.
        Assert.DoesNotContain(SimulationControl.ReihenLesen(id), r => r.Reihe == "ERZEUGER:WAERMEPUMPE:10" && r.Werte.Any(w => w > 1e-9));
        Assert.True(Reihe(id, "PUFFERLADUNG:WAERMEPUMPE:10").Sum() > 0);
    }
}
