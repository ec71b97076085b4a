namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Mehrfachauswahl einer Katalogliste (die angehakten Kästchen) samt Vergleichsmodus und
/// Auswahlblatt. Die Schlüssel stehen in der Reihenfolge des Anhakens; der Vergleich braucht
/// mindestens zwei angehakte Zeilen und endet, sobald es weniger werden.
/// </summary>
public sealed class Zeilenauswahl
{
    /// <summary>So viele Zeilen braucht der Vergleich.</summary>
    public const int VERGLEICH_MINDESTENS = 2;

    private readonly List<string> _gewaehlte = new();

    /// <summary>Die angehakten Schlüssel.</summary>
    public IReadOnlyList<string> Gewaehlte => _gewaehlte;

    /// <summary>Die Zahl der angehakten Zeilen.</summary>
    public int Anzahl => _gewaehlte.Count;

    /// <summary>Ob die angehakten Zeilen nebeneinander verglichen werden.</summary>
    public bool Vergleich { get; private set; }

    /// <summary>Ob das Auswahlblatt offen ist.</summary>
    public bool BlattOffen { get; set; }

    /// <summary>
    /// Zählt die Übernahmen (<see cref="Uebernommen"/>); die Liste nimmt den Stand als Anlass, die
    /// übernommenen Zeilen zu zeigen.
    /// </summary>
    public int Uebernahmen { get; private set; }

    /// <summary>
    /// Die Ziele einer Handlung: die angehakten Zeilen; ohne Haken die gewählte Zeile, ohne sie
    /// keine.
    /// </summary>
    public IReadOnlyList<string> Ziele(string? gewaehlt)
    {
        if (_gewaehlte.Count > 0) return _gewaehlte.ToList();
        return string.IsNullOrEmpty(gewaehlt) ? Array.Empty<string>() : new[] { gewaehlt };
    }

    /// <summary>Übernimmt die angehakten Schlüssel der Liste (leere und doppelte fallen weg).</summary>
    public void Setzen(IEnumerable<string>? gewaehlte)
    {
        _gewaehlte.Clear();
        foreach (var s in gewaehlte ?? Array.Empty<string>())
            if (!string.IsNullOrEmpty(s) && !_gewaehlte.Contains(s, StringComparer.Ordinal)) _gewaehlte.Add(s);
        VergleichPruefen();
    }

    /// <summary>
    /// Hakt die übernommenen Zeilen (etwa aus einem Import) an Stelle der bisherigen an und zählt
    /// die Übernahme.
    /// </summary>
    public void Uebernommen(IEnumerable<string>? schluessel)
    {
        Setzen(schluessel);
        Uebernahmen++;
    }

    /// <summary>Behält nur die Haken, deren Schlüssel die Liste noch führt (nach dem Neuladen).</summary>
    public void Abgleichen(IEnumerable<string>? vorhanden)
    {
        var menge = new HashSet<string>(vorhanden ?? Array.Empty<string>(), StringComparer.Ordinal);
        _gewaehlte.RemoveAll(s => !menge.Contains(s));
        VergleichPruefen();
    }

    /// <summary>Nimmt alle Haken weg; der Vergleich endet.</summary>
    public void Aufheben()
    {
        _gewaehlte.Clear();
        Vergleich = false;
    }

    /// <summary>
    /// Schaltet den Vergleich um: ein laufender endet, ein neuer beginnt nur mit mindestens
    /// <see cref="VERGLEICH_MINDESTENS"/> Haken. Gibt an, ob danach verglichen wird.
    /// </summary>
    public bool VergleichUmschalten()
    {
        Vergleich = !Vergleich && _gewaehlte.Count >= VERGLEICH_MINDESTENS;
        return Vergleich;
    }

    /// <summary>Beendet den Vergleich; die Haken bleiben.</summary>
    public void VergleichBeenden() => Vergleich = false;

    private void VergleichPruefen()
    {
        if (_gewaehlte.Count < VERGLEICH_MINDESTENS) Vergleich = false;
    }
}
