namespace WindowsFormsApplication1;

/// <summary>Ein fehlender Eingabewert: welche Art und in welcher Schicht.</summary>
public sealed record Fehlwert(Fehlwertart Art, int Schicht);
