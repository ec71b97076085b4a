namespace WindowsFormsApplication1;

/// <summary>
/// Die Herleitung der Fallklasse eines zu bereinigenden Katalogsatzes (<see cref="Bereinigungssatz"/>).
/// </summary>
public sealed record Klassenherleitung;
