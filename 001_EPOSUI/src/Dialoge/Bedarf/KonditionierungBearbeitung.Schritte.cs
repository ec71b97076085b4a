using System.Collections.Generic;
using System.Threading;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil nimmt Schritte zurück: vor jeder Änderung
/// wird der Stand gemerkt (die Konditionierung, die Herkunft der Werte und die Vorlagenwahl).
/// Die Schritte aller Bearbeitungen tragen Nummern aus einer gemeinsamen Folge, so dass zwei
/// Bearbeitungen vergleichen können, wessen Schritt der jüngere ist.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private static int _schrittfolge;

    private sealed record Schritt(int Nummer, KonditionierungDaten? Daten, HashSet<string> VonHand,
        HashSet<string> AusVorlage, Dictionary<KonditionierungGroesse, long> Gewaehlt);

    private readonly Stack<Schritt> _schritte = new();

    /// <summary>Ob ein Schritt zurückzunehmen ist.</summary>
    public bool KannZuruecknehmen => _schritte.Count > 0;

    /// <summary>Die Nummer des letzten Schritts; 0 ohne Schritt.</summary>
    public int LetzteSchrittnummer => _schritte.TryPeek(out var s) ? s.Nummer : 0;

    /// <summary>Merkt den Stand vor einer Änderung als Schritt.</summary>
    private void Merken() => _schritte.Push(new Schritt(Interlocked.Increment(ref _schrittfolge), Daten?.Kopie(),
        new HashSet<string>(_vonHand, _vonHand.Comparer), new HashSet<string>(_ausVorlage, _ausVorlage.Comparer),
        new Dictionary<KonditionierungGroesse, long>(_gewaehlt)));

    /// <summary>Nimmt den letzten Schritt zurück; ohne Schritt geschieht nichts.</summary>
    public void Zuruecknehmen()
    {
        if (!_schritte.TryPop(out var s))
            return;
        if (Zone is { } z)
            z.Konditionierung = s.Daten;
        else
            Arbeit.Stand.Konditionierung = s.Daten;
        _vonHand.Clear();
        _vonHand.UnionWith(s.VonHand);
        _ausVorlage.Clear();
        _ausVorlage.UnionWith(s.AusVorlage);
        _gewaehlt.Clear();
        foreach (var e in s.Gewaehlt)
            _gewaehlt[e.Key] = e.Value;
    }
}
