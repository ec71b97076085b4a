namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Markierung von Zeilen einer angezeigten Liste nach ihrer Stelle, wie in einer Dateiliste:
/// ein Klick markiert eine Zeile, Strg schaltet sie dazu oder weg, Umschalt markiert den Bereich vom
/// Anker bis zur Zeile.
/// </summary>
public sealed class Zeilenmarkierung
{
    private readonly SortedSet<int> _gewaehlt = new();
    private int? _anker;

    /// <summary>Die markierten Stellen, aufsteigend.</summary>
    public IReadOnlyList<int> Gewaehlt => _gewaehlt.ToList();

    /// <summary>Wie viele Zeilen markiert sind.</summary>
    public int Anzahl => _gewaehlt.Count;

    public bool IstGewaehlt(int stelle) => _gewaehlt.Contains(stelle);

    /// <summary>Nichts mehr markiert, kein Anker.</summary>
    public void Leeren()
    {
        _gewaehlt.Clear();
        _anker = null;
    }

    /// <summary>Markiert eine Stelle dazu, ohne den Anker zu setzen.</summary>
    public void Hinzufuegen(int stelle)
    {
        if (stelle >= 0) _gewaehlt.Add(stelle);
    }

    /// <summary>Markiert die Stellen 0 bis <paramref name="anzahl"/> − 1.</summary>
    public void AlleWaehlen(int anzahl)
    {
        _gewaehlt.Clear();
        for (var i = 0; i < anzahl; i++) _gewaehlt.Add(i);
    }

    /// <summary>Vergisst den Anker; der nächste Umschaltklick wirkt wie ein einfacher Klick.</summary>
    public void AnkerLoesen() => _anker = null;

    /// <summary>
    /// Ein Klick auf die Zeile an der Stelle. Ohne Taste ist nur sie markiert, mit Strg schaltet sie
    /// um; beides setzt den Anker. Mit Umschalt ist der Bereich vom Anker bis zur Stelle markiert
    /// (mit Strg zusätzlich zur bisherigen Markierung), der Anker bleibt.
    /// </summary>
    public void Anklicken(int stelle, bool strg, bool umschalt)
    {
        if (stelle < 0) return;
        if (umschalt && _anker is int anker)
        {
            if (!strg) _gewaehlt.Clear();
            for (var i = Math.Min(anker, stelle); i <= Math.Max(anker, stelle); i++) _gewaehlt.Add(i);
            return;
        }
        if (strg)
        {
            if (!_gewaehlt.Remove(stelle)) _gewaehlt.Add(stelle);
        }
        else
        {
            _gewaehlt.Clear();
            _gewaehlt.Add(stelle);
        }
        _anker = stelle;
    }

    /// <summary>
    /// Die Stellen in der Quelle zu den markierten Anzeigestellen, in der Reihenfolge der Anzeige;
    /// <paramref name="quellen"/> nennt zu jeder Anzeigestelle die Quellstelle. Stellen außerhalb
    /// der Anzeige fallen weg.
    /// </summary>
    public List<int> QuellIndizes(IReadOnlyList<int> quellen)
        => _gewaehlt.Where(i => quellen != null && i < quellen.Count).Select(i => quellen[i]).ToList();
}
