namespace WindowsFormsApplication1;

/// <summary>
/// Wie der Grundriss eines Raumes hergeleitet ist.
/// </summary>
internal enum Umrissherleitung
{
    /// <summary>Aus dem Boden des Raumkörpers.</summary>
    KoerperBoden,
    /// <summary>Aus der Decke des Raumkörpers.</summary>
    KoerperDecke,
    /// <summary>Aus der Hülle (dem Schattenriss) des Raumkörpers.</summary>
    KoerperHuelle,
    /// <summary>Aus den Deckengrenzen des Raumes.</summary>
    Decke,
}
