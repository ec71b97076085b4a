namespace EPOS.UI.Dienste;

/// <summary>Wie die Felder der Berichtsvorlage in der Oberfläche erscheinen.</summary>
public enum Vorlagenfeldstellung
{
    /// <summary>Keine Marken; nur verborgene Anker.</summary>
    Aus,

    /// <summary>Kleine Feldzeichen neben den Werten, mit Karte beim Überfahren.</summary>
    Marken,

    /// <summary>Die Marken zeigen den Schlüssel und kopieren ihn beim Klick.</summary>
    Schluessel,
}

/// <summary>
/// Die gemeinsame Ansicht der Vorlagenfeldmarken einer Oberfläche: die Stellung, welche Marken
/// gerade stehen und welches Feld hervorgehoben wird. Der Wirt legt sie als Dienst an; ohne Dienst
/// teilen sich alle Marken den <see cref="Rueckfall"/>.
/// </summary>
public sealed class Vorlagenfeldansicht
{
    private readonly object _sperre = new();
    private readonly Dictionary<object, string> _marken = new(ReferenceEqualityComparer.Instance);

    /// <summary>Die Ansicht für Oberflächen ohne eigenen Dienst.</summary>
    public static Vorlagenfeldansicht Rueckfall { get; } = new();

    /// <summary>Die Ansicht aus dem Dienstverzeichnis, sonst der <see cref="Rueckfall"/>.</summary>
    public static Vorlagenfeldansicht Aus(IServiceProvider? dienste)
    {
        try { return dienste?.GetService(typeof(Vorlagenfeldansicht)) as Vorlagenfeldansicht ?? Rueckfall; }
        catch (Exception) { return Rueckfall; }
    }

    /// <summary>Die Stellung; zu Beginn aus.</summary>
    public Vorlagenfeldstellung Stellung { get; private set; } = Vorlagenfeldstellung.Aus;

    /// <summary>Das Feld, dessen Marken gerade aufleuchten; <c>null</c> ohne.</summary>
    public string? Leuchtschluessel { get; private set; }

    /// <summary>Wie lange eine Marke „Kopiert“ zeigt.</summary>
    public TimeSpan Kopiertdauer { get; init; } = TimeSpan.FromSeconds(1.5);

    /// <summary>Wie lange ein hervorgehobenes Feld leuchtet.</summary>
    public TimeSpan Leuchtdauer { get; init; } = TimeSpan.FromSeconds(2.5);

    /// <summary>Stellung oder Hervorhebung haben sich geändert.</summary>
    public event Action? Geaendert;

    /// <summary>Eine Marke ist erschienen oder gegangen.</summary>
    public event Action? MarkenGeaendert;

    /// <summary>Wie viele verschiedene Felder gerade mit einer Marke stehen.</summary>
    public int Markenzahl
    {
        get { lock (_sperre) return _marken.Values.Distinct(StringComparer.Ordinal).Count(); }
    }

    /// <summary>Setzt die Stellung; aus endet auch die Hervorhebung.</summary>
    public void Setzen(Vorlagenfeldstellung stellung)
    {
        if (stellung == Stellung) return;
        Stellung = stellung;
        if (stellung == Vorlagenfeldstellung.Aus) Leuchtschluessel = null;
        Geaendert?.Invoke();
    }

    /// <summary>
    /// Hebt die Marken des Felds hervor; ist die Ansicht aus, gehen dafür die Marken an. Ein leerer
    /// Schlüssel hebt nichts hervor.
    /// </summary>
    public void Leuchten(string schluessel)
    {
        if (string.IsNullOrWhiteSpace(schluessel)) return;
        Leuchtschluessel = schluessel;
        if (Stellung == Vorlagenfeldstellung.Aus) Stellung = Vorlagenfeldstellung.Marken;
        Geaendert?.Invoke();
    }

    /// <summary>Beendet die Hervorhebung, wenn sie noch diesem Feld gilt.</summary>
    public void LeuchtenBeenden(string schluessel)
    {
        if (!string.Equals(Leuchtschluessel, schluessel, StringComparison.Ordinal)) return;
        Leuchtschluessel = null;
        Geaendert?.Invoke();
    }

    /// <summary>Meldet eine Marke mit ihrem Feld an; eine zweite Anmeldung ersetzt das Feld.</summary>
    public void MarkeAnmelden(object marke, string schluessel)
    {
        ArgumentNullException.ThrowIfNull(marke);
        bool neu;
        lock (_sperre)
        {
            neu = !_marken.TryGetValue(marke, out var alt) || !string.Equals(alt, schluessel, StringComparison.Ordinal);
            _marken[marke] = schluessel ?? "";
        }
        if (neu) MarkenGeaendert?.Invoke();
    }

    /// <summary>Meldet eine Marke ab; eine unbekannte bleibt ohne Wirkung.</summary>
    public void MarkeAbmelden(object marke)
    {
        if (marke == null) return;
        bool weg;
        lock (_sperre) weg = _marken.Remove(marke);
        if (weg) MarkenGeaendert?.Invoke();
    }
}
