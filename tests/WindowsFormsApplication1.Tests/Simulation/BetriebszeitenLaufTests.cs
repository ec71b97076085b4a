using System.Threading;
using ErzeugerZeile = EPOS.UI.Dialoge.Erzeuger.ErzeugerZeile;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Betriebszeiten und Grenzen der Erzeuger durch Speichern und Lauf: Sperrfenster der Wärmepumpe,
/// Sperrzeit des Kessels, untere Leistungsgrenze des BHKW.
/// </summary>
[Collection("Datenbank")]
public class BetriebszeitenLaufTests
{
    /// <summary>Die Stundenreihe eines Erzeugers im Ergebnis <paramref name="id"/>.</summary>
    private static double[] Reihe(int id, string reihe) => SimulationControl.ReihenLesen(id).Single(r => r.Reihe == reihe).Werte;

    [Fact]
    public void Sperrfenster_der_Waermepumpe_Mo_bis_Fr_11_bis_13_bleiben_nach_dem_Wiederoeffnen_und_sperren_sie_im_Lauf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!)!.Parameter!;
        var anlage = parameter.WaermepumpeKonfigurationLaden!(10);
        anlage.Sperrfenster!.Add(new SperrfensterZeile { VonH = 11, DauerH = 2, Wochentage = 31, HeizstabGesperrt = true });
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern!(10, anlage).Ok);

        var wieder = parameter.WaermepumpeKonfigurationLaden(10).Sperrfenster!.Single();
        Assert.Equal((11.0, 2.0, 31, true), (wieder.VonH, wieder.DauerH, wieder.Wochentage, wieder.HeizstabGesperrt));

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double[] wp = Reihe(id, "ERZEUGER:WAERMEPUMPE:10");
        // Die Woche beginnt mit der ersten Stunde des Jahres als Montag: Mo–Fr je 11 und 12 Uhr gesperrt.
        bool Fenster(int h) => h % 168 / 24 < 5 && h % 24 is 11 or 12;
        Assert.Equal(0, Enumerable.Range(0, 8760).Count(h => Fenster(h) && wp[h] > 0));
        Assert.Equal(8760 - 52 * 5 * 2 - 2, Enumerable.Range(0, 8760).Count(h => wp[h] > 0));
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
        var sonntage = Enumerable.Range(0, 8760).Where(h => h % 168 >= 144).ToList();
        Assert.All(sonntage, h => Assert.Equal(wp[h - 24] / 2, wp[h], 9));
        Assert.True(wp[150] > 0);
    }

    /// <summary>Die Sperrzeit 11–13 Uhr in der Gruppe Betriebszeiten der Kältemaschine steht beim Wiederöffnen wieder dort.</summary>
    [Fact]
    public void Sperrzeit_aus_der_Kaeltemaschinenkonfiguration_bleibt_beim_Wiederoeffnen()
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
    }
}
