namespace WindowsFormsApplication1;

/// <summary>
/// Ein Vermerk an einem Raumgrundriss.
/// </summary>
internal enum Grundrissvermerk
{
    /// <summary>Die Ringfläche weicht von der angegebenen Grundfläche über die Toleranz ab.</summary>
    Flaeche,
}
