using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable
namespace WindowsFormsApplication1;

/// <summary>
/// Das Kennfeld einer Kompressionskältemaschine aus ihren Kenndatenpunkten: Kälteleistung und EER
/// über Rückkühl- und Kaltwassertemperatur. Zwischen den Punkten wird linear gelesen, erst längs
/// des Kaltwassers je Rückkühlreihe, dann zwischen den beiden Nachbarreihen. Außerhalb des Felds
/// gilt der nächste Randpunkt (<see cref="KaeltemaschinenRandpunkt.Randwert"/>); mit Gütegrad wird
/// über die höchste Rückkühltemperatur hinaus geradlinig aus Vorgänger- und Randreihe verlängert
/// (<see cref="KaeltemaschinenRandpunkt.Extrapoliert"/>).
/// </summary>
public sealed class KaeltemaschinenKennlinie
{
    private readonly (double RueckkuehlC, (double KaltC, double Kw, double Eer)[] Punkte)[] _reihen;

    private KaeltemaschinenKennlinie((double, (double, double, double)[])[] reihen)
    {
        _reihen = reihen;
    }

    /// <summary>Das Kennfeld aus den Kenndaten; Punkte ohne positive Leistung oder EER zählen nicht.</summary>
    public static KaeltemaschinenKennlinie Aus(IEnumerable<KaeltemaschineKenndatenModel> punkte)
    {
        var reihen = (punkte ?? Enumerable.Empty<KaeltemaschineKenndatenModel>())
            .Where(p => p != null && p.Kaelteleistung_kW > 0 && p.EER > 0)
            .GroupBy(p => p.Rueckkuehltemperatur)
            .OrderBy(g => g.Key)
            .Select(g => (g.Key, g.GroupBy(p => p.Kaltwassertemperatur).OrderBy(k => k.Key)
                .Select(k => (k.Key, k.First().Kaelteleistung_kW.Value, k.First().EER.Value)).ToArray()))
            .ToArray();
        return new KaeltemaschinenKennlinie(reihen);
    }

    /// <summary>Ohne gültigen Punkt.</summary>
    public bool Leer => _reihen.Length == 0;

    /// <summary>Die höchste Rückkühltemperatur des Felds [°C]; NaN ohne Punkt.</summary>
    public double RueckkuehlMax => Leer ? double.NaN : _reihen[_reihen.Length - 1].RueckkuehlC;

    /// <summary>
    /// Leistung und EER im Punkt. Mit <paramref name="guetegrad"/> wird über die höchste
    /// Rückkühlreihe hinaus verlängert, sonst (und unterhalb der kleinsten) gilt die Randreihe.
    /// Eine verlängerte Größe fällt nicht unter 0.
    /// </summary>
    public KaeltemaschinenRandpunkt Punkt(double rueckkuehlC, double kaltwasserC, bool guetegrad)
    {
        if (Leer || double.IsNaN(rueckkuehlC) || double.IsNaN(kaltwasserC))
            return new KaeltemaschinenRandpunkt(0d, 0d, false, false);
        int n = _reihen.Length;
        bool rand = false;
        if (n == 1 || rueckkuehlC <= _reihen[0].RueckkuehlC)
        {
            rand = rueckkuehlC < _reihen[0].RueckkuehlC || (n == 1 && rueckkuehlC > _reihen[0].RueckkuehlC);
            var (kw, eer, r) = Reihe(0, kaltwasserC);
            return new KaeltemaschinenRandpunkt(kw, eer, rand || r, false);
        }
        if (rueckkuehlC > _reihen[n - 1].RueckkuehlC)
        {
            var (kwR, eerR, rR) = Reihe(n - 1, kaltwasserC);
            if (!guetegrad) return new KaeltemaschinenRandpunkt(kwR, eerR, true, false);
            // Geradlinige Verlängerung aus der Vorgängerreihe durch die Randreihe.
            var (kwV, eerV, _) = Reihe(n - 2, kaltwasserC);
            double t = (rueckkuehlC - _reihen[n - 1].RueckkuehlC) / (_reihen[n - 1].RueckkuehlC - _reihen[n - 2].RueckkuehlC);
            return new KaeltemaschinenRandpunkt(Math.Max(0d, kwR + (kwR - kwV) * t),
                Math.Max(0d, eerR + (eerR - eerV) * t), rR, true);
        }
        int i = 1;
        while (_reihen[i].RueckkuehlC < rueckkuehlC) i++;
        var (kw0, eer0, r0) = Reihe(i - 1, kaltwasserC);
        var (kw1, eer1, r1) = Reihe(i, kaltwasserC);
        double a = (rueckkuehlC - _reihen[i - 1].RueckkuehlC) / (_reihen[i].RueckkuehlC - _reihen[i - 1].RueckkuehlC);
        return new KaeltemaschinenRandpunkt(kw0 + (kw1 - kw0) * a, eer0 + (eer1 - eer0) * a, r0 || r1, false);
    }

    /// <summary>Linear längs des Kaltwassers in einer Reihe; außerhalb der Randpunkt.</summary>
    private (double Kw, double Eer, bool Rand) Reihe(int i, double kaltC)
    {
        var p = _reihen[i].Punkte;
        if (kaltC <= p[0].KaltC) return (p[0].Kw, p[0].Eer, kaltC < p[0].KaltC);
        if (kaltC >= p[p.Length - 1].KaltC) return (p[p.Length - 1].Kw, p[p.Length - 1].Eer, kaltC > p[p.Length - 1].KaltC);
        int j = 1;
        while (p[j].KaltC < kaltC) j++;
        double a = (kaltC - p[j - 1].KaltC) / (p[j].KaltC - p[j - 1].KaltC);
        return (p[j - 1].Kw + (p[j].Kw - p[j - 1].Kw) * a, p[j - 1].Eer + (p[j].Eer - p[j - 1].Eer) * a, false);
    }
}
