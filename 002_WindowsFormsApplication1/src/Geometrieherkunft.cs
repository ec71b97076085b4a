namespace WindowsFormsApplication1;

/// <summary>
/// Woher die Geometrie eines Raumumrisses oder Raumgrundrisses stammt.
/// </summary>
internal enum Geometrieherkunft
{
    /// <summary>Aus den Raumgrenzen der Datei.</summary>
    Raumgrenzen,
    /// <summary>Aus dem Körper des Raumes.</summary>
    Koerper,
}
