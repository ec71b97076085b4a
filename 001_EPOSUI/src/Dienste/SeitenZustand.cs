namespace EPOS.UI.Dienste;

/// <summary>
/// Der gemeinsame Stand der Seiten: das offene Projekt und die Meldungen, dass sich etwas
/// geändert hat. Der Wirt meldet, die Seiten hören zu und laden neu. Die Meldungen können
/// außerhalb des Oberflächen-Threads kommen; die Seiten reihen sich selbst ein.
/// </summary>
public sealed class SeitenZustand
{
    /// <summary>Das offene Projekt; <c>null</c>, solange keines gemeldet ist.</summary>
    public int? ProjektId { get; private set; }

    /// <summary>Projekt, Stamm, Zeile oder Lauf haben sich geändert: neu lesen.</summary>
    public event Action? Geaendert;

    /// <summary>Nur der Fortschritt eines Laufs hat sich geändert: neu zeichnen genügt.</summary>
    public event Action? KurzstandGeaendert;

    /// <summary>Meldet eine Änderung; mit Projekt wird es das offene Projekt.</summary>
    public void Melden(int? projektId = null)
    {
        if (projektId.HasValue)
        {
            ProjektId = projektId.Value > 0 ? projektId.Value : null;
        }
        Geaendert?.Invoke();
    }

    /// <summary>Meldet einen neuen Fortschritt.</summary>
    public void KurzstandMelden() => KurzstandGeaendert?.Invoke();
}
