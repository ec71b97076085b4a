namespace WindowsFormsApplication1;

/// <summary>
/// Ein Nutzungsprofil, aus dem für eine Zone ein Raumtyp gewählt wird: Kennung,
/// Name und Kategorie.
/// </summary>
public sealed record ZonenNutzungsprofil(long Id, string Name, string Kategorie);
