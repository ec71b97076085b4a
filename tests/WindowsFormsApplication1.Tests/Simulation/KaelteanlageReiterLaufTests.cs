using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Was der Kältelauf rechnet, steht im Reiter der Kälteanlage: teilweise Freikühlung, Überlast und Eingaben des
/// Rückkühlwerks, Netzbezug der Wärmepumpe im Kühlbetrieb, Kältespeicher und Maschinen vor der Kältefolge.
/// </summary>
[Collection("Datenbank")]
public class KaelteanlageReiterLaufTests
{
    private static int Werk(string name, string bauart, double nenn, double ventilator, string regelung, int? stufen, double? drift) =>
        RueckkuehlwerkStammCtrl.Speichern(new RueckkuehlwerkModel
        {
            Bezeichner = name, Bauart = bauart, Nennleistung_kW = nenn, Annaeherung_Nenn_K = 5, Annaeherung_Weg = "FEST",
            Ventilator_Nenn_kW = ventilator, Ventilator_Regelung = regelung, Ventilator_Stufen = stufen, Drift_Anteil = drift,
        }).Id;

    /// <summary>
    /// Im Projekt der Kälteseite (−5 °C, dann 10 °C) kühlt „KM B“ (3 kW, EER 2,5) integriert frei (0,25 kW/K) über den offenen
    /// Kühlturm W1 (4 kW, Annäherung 5 K, Drift 10 %): im Januar (Rückkühlseite 0 °C) deckt die Freikühlung bis
    /// 0,25 · (6 + 5 · Last/3) und der Verdichter den Rest (teilweise Freikühlung), im Juli (15 °C) keine; das Werk führt
    /// Last + Verdichterstrom ab, über 4 kWh ist Überlast (Juli: 3 + 3/2,5 = 4,2), sein Wasser ist Wärme/694 · (1 + 0,1); es läuft in
    /// jeder Stunde mit Last (seine Betriebsstunden).
    /// „KM A“ führt den Trockenkühler W2 (6 kW, Ventilator 0,9 kW in drei Stufen): bei 2 kW Kälte und 2/EER Strom (Lastanteil
    /// unter 2/3) laufen zwei Stufen, 0,6 kWh je Stunde (EER 5 bei 0 °C, 3,5 bei 15 °C). Bisher blieben Überlast und teilweise Freikühlung im Reiter leer,
    /// der Ventilator lief mit dem Lastanteil und die Drift zählte nicht.
    /// </summary>
    [Fact]
    public void Das_Rueckkuehlwerk_zaehlt_Ueberlast_und_teilweise_Freikuehlung_mit_Stufen_und_Drift()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine\" SET \"Freikuehlung_Leistung_kW\" = 3, \"Freikuehlung_Aussen_C\" = 0, "
            + "\"Freikuehlung_Ruecklauf_C\" = 12, \"Freikuehlung_Hilfsstrom_kW\" = 0.1 WHERE \"ID\" = 31");
        int w1 = Werk("W1", "KUEHLTURM_OFFEN", 4, 0.3, "EIN_AUS", null, 0.1), w2 = Werk("W2", "TROCKEN", 6, 0.9, "STUFEN", 3, null);
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = 21", new DbParam("@w", w1));
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = 20", new DbParam("@w", w2));
        double[] b = SimulationControl.KaeltebedarfLesen(1);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;

        double teilFrei = 0, wasser = 0;
        int teilStunden = 0, ueberlast = 0, lauf = 0;
        double ventilatorA = 0;
        for (int h = 0; h < b.Length; h++)
        {
            double last = Math.Min(b[h], 3);
            if (last > 0)
            {
                double frei = Math.Clamp(0.25 * (6 + 5 * last / 3 - ((h < 4380 ? -5 : 10) + 5)), 0, last);
                double waerme = last + (last - frei) / 2.5;
                if (frei > 0 && last - frei > 1e-9) { teilFrei += frei; teilStunden++; }
                if (waerme > 4 + 1e-9) ueberlast++;
                wasser += waerme / 694 * 1.1;
                lauf++;
            }
            double lastA = Math.Min(Math.Max(b[h] - 3, 0), 2);
            if (lastA > 0) ventilatorA += 0.9 * Math.Ceiling((lastA + lastA / (h < 4380 ? 5 : 3.5)) / 6 * 3 - 1e-9) / 3;
        }
        var w = k.Rueckkuehlung.ToDictionary(z => z.Bezeichner);
        Assert.True(teilStunden > 0 && ueberlast > 0);
        Assert.Equal(teilFrei / 1000, w["KM B"].TeilFreiMwh, 9);
        Assert.Equal(teilStunden, w["KM B"].TeilFreiStunden);
        Assert.Equal(ueberlast, w["KM B"].StundenUeberlast);
        Assert.Equal(wasser, w["KM B"].WasserM3, 6);
        Assert.Equal(lauf, w["KM B"].Stunden);
        Assert.Equal(ventilatorA / 1000, w["KM A"].VentilatorstromMwh, 9);
        Assert.Equal(0, w["KM A"].StundenUeberlast);
    }

    /// <summary>
    /// Das Klima der Kälteseite trägt keine Luftfeuchte: der Hybridkühler „H“ an „KM A“ (befeuchtet ab −20 °C, η 0,8,
    /// Annäherung 5 K) hat dann keinen Feuchtkugelgewinn, seine Rückkühlseite liegt 5 K über der Außenluft (Mittel der
    /// Laufstunden). Bisher las der Lauf die fehlende Feuchte als 0 % und kühlte die Luft auf die Feuchtkugel trockener Luft.
    /// </summary>
    [Fact]
    public void Ohne_Luftfeuchte_kuehlt_das_Rueckkuehlwerk_nicht_feucht()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        TestDatenbank.Migrieren();
        int werk = RueckkuehlwerkStammCtrl.Speichern(new RueckkuehlwerkModel
        {
            Bezeichner = "H", Bauart = "HYBRID", Nennleistung_kW = 10, Annaeherung_Nenn_K = 5, Annaeherung_Weg = "FEST",
            Ventilator_Nenn_kW = 0.5, Ventilator_Regelung = "EIN_AUS", Befeuchtung_Ab_C = -20, Befeuchtung_Wirkungsgrad = 0.8,
        }).Id;
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Rueckkuehlwerk\" = ? WHERE \"ID\" = 20", new DbParam("@w", werk));
        double[] b = SimulationControl.KaeltebedarfLesen(1);

        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var lauf = Enumerable.Range(0, b.Length).Where(h => b[h] > 3).ToList();
        var r = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage.Rueckkuehlung.Single(z => z.Bezeichner == "KM A");
        Assert.Equal(lauf.Average(h => (h < 4380 ? -5.0 : 10.0) + 5), r.TemperaturMittelC!.Value, 9);
    }
}
