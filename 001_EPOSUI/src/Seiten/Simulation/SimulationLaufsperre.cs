namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Laufsperre der Simulation: der erste, der die Berechnung startet,
/// haelt sie bis zu ihrem Ende; wer sie nicht halten kann, laeuft nicht an.
/// </summary>
public sealed class SimulationLaufsperre
{
    /// <summary>Der Bereich ist belegt - egal, ob vom eigenen oder von einem fremden Inhaber.</summary>
    public bool Belegt => _inhaber is not null;

    /// <summary>Haelt ein anderer die Sperre?</summary>
    public bool Fremd(object wer) => _inhaber is not null && !ReferenceEquals(_inhaber, wer);

    /// <summary>
    /// Nimmt die Laufsperre und haelt sie bis <see cref="Abmelden"/> -
    /// <c>false</c> bei einem Fremden, der die Sperre besitzt.
    /// </summary>
    public bool Anmelden(object? wer)
    {
        // A null caller can never hold the lock, which keeps null meaning "free".
        if (wer is null) return false;
        // A repeated call by the current holder returns true and changes nothing. Any other caller
        // gets false until the holder calls Abmelden.
        if (_inhaber is not null) return ReferenceEquals(_inhaber, wer);

        _inhaber = wer;
        return true;
    }

    /// <summary>Gibt die Sperre frei; ein Fremder, der sie nie hielt, lässt sie unberührt.</summary>
    public void Abmelden(object wer)
    {
        if (ReferenceEquals(_inhaber, wer))
        {
            _inhaber = null;
        }
    }

    private object? _inhaber;
}
