namespace WindowsFormsApplication1;

/// <summary>
/// Die angebundene Ferientypik einer Zone, in Tagen: die Zahl der Ferientage und die
/// Zahl der Ferienzeiträume.
/// </summary>
/// <param name="Werte">Die Zahl der Ferientage; 0, wo die Zone nichts trägt.</param>
/// <param name="Zeitraeume">Die Zahl der Ferienzeiträume; 0, wo die Zone nichts trägt.</param>
/// <param name="ZeitraeumeAbweichend">Der Wert trägt je Zeitraum eine abweichende Angabe.</param>
/// <param name="Herkunft">Woher der Wert stammt — <see cref="Ferienherkunft"/>.</param>
public sealed record Zonenferien(
    int Werte,
    int Zeitraeume,
    bool ZeitraeumeAbweichend,
    Ferienherkunft Herkunft)
{
    /// <summary>Keine angebundene Ferientypik.</summary>
    public static readonly Zonenferien Ohne =
        new(0, 0, false, Ferienherkunft.Keine);

    /// <summary>Trägt die Zone einen Ferienwert oder eine abweichende Angabe je Zeitraum?</summary>
    public bool Abweichend => Werte > 0 || ZeitraeumeAbweichend;
}
