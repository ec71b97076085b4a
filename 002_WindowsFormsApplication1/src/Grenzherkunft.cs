namespace WindowsFormsApplication1;

/// <summary>
/// Woher eine Raumgrenze eines Gebäudeabbilds stammt.
/// </summary>
internal enum Grenzherkunft
{
    /// <summary>Aus den Raumgrenzen, die die Datei selbst mitbringt.</summary>
    Fachwerk,
    /// <summary>Aus dem Körper des Bauteils hergeleitet.</summary>
    Bauteilkoerper,
}
