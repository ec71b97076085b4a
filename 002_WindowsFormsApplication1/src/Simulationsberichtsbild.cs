namespace WindowsFormsApplication1;

/// <summary>
/// Simulationsverlaufs-Bild des Berichts: Schlüssel, Blatt- und Titelkennung. Der inhaltliche
/// Schlüssel ohne Blattindex ist <see cref="Katalogschluessel"/>.
/// </summary>
public sealed record Simulationsberichtsbild(
    string Schluessel,
    string BlattId,
    string TitelId,
    bool Zeitreihen,
    /// <summary>Erscheint nur, wenn sich an der Auslegung der Anlagen nichts geändert hat
    /// („rechnerisch ähnlich“); dann liegt keine eigene Simulation vor (§8.3).</summary>
    bool Aehnlich)
{
    /// <summary>
    /// The key is lower-cased with the invariant culture, so the catalogue key does not depend on
    /// the current culture.
    /// </summary>
    public string Katalogschluessel => "stand.bild.simulation." + Schluessel.ToLowerInvariant();
}
