namespace EPOS.UI.Bausteine;

/// <summary>Wie das Kopfkästchen eines Bereichs steht.</summary>
public enum Kopfwahl
{
    /// <summary>Keine sichtbare Zeile ist gewählt.</summary>
    Keine,

    /// <summary>Ein Teil der sichtbaren Zeilen ist gewählt.</summary>
    Teil,

    /// <summary>Alle sichtbaren Zeilen sind gewählt.</summary>
    Alle,
}

/// <summary>
/// Die Kästchenwahl eines Bereichs (Projekt- oder Katalogteil): welche Zeilen, nach Schlüssel,
/// gehakt sind, in der Reihenfolge des Hakens. Gewählte Zeilen, die ein Filter verbirgt, bleiben
/// gewählt; Zeilen, die aus der Liste verschwinden, fallen weg.
/// </summary>
public sealed class Bereichswahl
{
    private readonly List<string> _gewaehlt = new();
    private string? _anker;

    /// <summary>Die gewählten Schlüssel in der Reihenfolge des Hakens.</summary>
    public IReadOnlyList<string> Gewaehlte => _gewaehlt.ToList();

    /// <summary>Wie viele Zeilen gewählt sind.</summary>
    public int Anzahl => _gewaehlt.Count;

    public bool IstGewaehlt(string schluessel)
        => schluessel != null && _gewaehlt.Contains(schluessel, StringComparer.Ordinal);

    /// <summary>Nichts mehr gewählt.</summary>
    public void Leeren()
    {
        _gewaehlt.Clear();
        _anker = null;
    }

    /// <summary>Genau diese Schlüssel gewählt (doppelte und leere fallen weg).</summary>
    public void Setzen(IEnumerable<string> schluessel)
    {
        _gewaehlt.Clear();
        foreach (var s in schluessel ?? Array.Empty<string>()) Hinzu(s);
        if (_anker != null && !IstGewaehlt(_anker)) _anker = null;
    }

    /// <summary>Behält nur die Schlüssel, die es noch gibt; meldet, ob etwas wegfiel.</summary>
    public bool Bereinigen(IEnumerable<string> vorhanden)
    {
        var da = new HashSet<string>(vorhanden ?? Array.Empty<string>(), StringComparer.Ordinal);
        var weg = _gewaehlt.RemoveAll(s => !da.Contains(s)) > 0;
        if (_anker != null && !da.Contains(_anker)) _anker = null;
        return weg;
    }

    /// <summary>Hakt eine Zeile an oder ab; sie wird zum Anker eines Bereichsklicks.</summary>
    public void Umschalten(string schluessel)
    {
        if (string.IsNullOrEmpty(schluessel)) return;
        if (!_gewaehlt.Remove(schluessel)) _gewaehlt.Add(schluessel);
        _anker = schluessel;
    }

    /// <summary>
    /// Ein Klick auf eine Zeile. Mit Umschalt wird alles zwischen dem Anker und der Zeile
    /// (in der sichtbaren Reihenfolge) dazugewählt, der Anker bleibt; mit Strg schaltet die Zeile
    /// um; sonst ist nur noch sie gewählt. Ohne sichtbaren Anker zählt Umschalt wie Strg.
    /// </summary>
    public void Klick(string schluessel, bool strg, bool umschalt, IReadOnlyList<string> sichtbar)
    {
        if (string.IsNullOrEmpty(schluessel)) return;
        var liste = sichtbar ?? Array.Empty<string>();
        if (umschalt && _anker != null)
        {
            var von = IndexVon(liste, _anker);
            var bis = IndexVon(liste, schluessel);
            if (von >= 0 && bis >= 0)
            {
                for (var i = Math.Min(von, bis); i <= Math.Max(von, bis); i++) Hinzu(liste[i]);
                return;
            }
        }
        if (umschalt || strg)
        {
            Umschalten(schluessel);
            return;
        }
        _gewaehlt.Clear();
        _gewaehlt.Add(schluessel);
        _anker = schluessel;
    }

    /// <summary>Hakt alle sichtbaren Zeilen an oder ab; verborgene bleiben, wie sie sind.</summary>
    public void Alle(bool waehlen, IReadOnlyList<string> sichtbar)
    {
        foreach (var s in sichtbar ?? Array.Empty<string>())
        {
            if (waehlen) Hinzu(s);
            else _gewaehlt.Remove(s);
        }
    }

    /// <summary>Wie viele gewählte Zeilen nicht unter den sichtbaren stehen.</summary>
    public int Verborgen(IReadOnlyList<string> sichtbar)
    {
        var da = new HashSet<string>(sichtbar ?? Array.Empty<string>(), StringComparer.Ordinal);
        return _gewaehlt.Count(s => !da.Contains(s));
    }

    /// <summary>Der Stand des Kopfkästchens über den sichtbaren Zeilen.</summary>
    public Kopfwahl Kopfstand(IReadOnlyList<string> sichtbar)
    {
        var liste = sichtbar ?? Array.Empty<string>();
        if (liste.Count == 0) return Kopfwahl.Keine;
        var gewaehlt = liste.Count(IstGewaehlt);
        return gewaehlt == 0 ? Kopfwahl.Keine : gewaehlt == liste.Count ? Kopfwahl.Alle : Kopfwahl.Teil;
    }

    /// <summary>
    /// Folgt einer neuen Fassung der Liste: gewählte Zeilen, die in der vorigen Fassung standen und
    /// in der neuen fehlen, fallen weg. Ohne vorige Fassung bleibt alles. Meldet, ob etwas wegfiel.
    /// </summary>
    public bool ListeFolgen(IReadOnlyList<string>? vorher, IReadOnlyList<string> jetzt)
    {
        if (vorher == null) return false;
        var neu = new HashSet<string>(jetzt ?? Array.Empty<string>(), StringComparer.Ordinal);
        var alt = new HashSet<string>(vorher, StringComparer.Ordinal);
        var weg = _gewaehlt.RemoveAll(s => alt.Contains(s) && !neu.Contains(s)) > 0;
        if (_anker != null && alt.Contains(_anker) && !neu.Contains(_anker)) _anker = null;
        return weg;
    }

    private void Hinzu(string schluessel)
    {
        if (!string.IsNullOrEmpty(schluessel) && !IstGewaehlt(schluessel)) _gewaehlt.Add(schluessel);
    }

    private static int IndexVon(IReadOnlyList<string> liste, string schluessel)
    {
        for (var i = 0; i < liste.Count; i++)
            if (string.Equals(liste[i], schluessel, StringComparison.Ordinal)) return i;
        return -1;
    }
}
