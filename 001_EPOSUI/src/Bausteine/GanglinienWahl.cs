namespace EPOS.UI.Bausteine;

/// <summary>
/// Welche Ganglinie eine Grafik oder ein Vergleich zeigt: aus dem Katalog oder aus dem Projekt,
/// ihre Id (0, solange ein Projektsatz nicht gespeichert ist) und ihr Bezeichner.
/// </summary>
public sealed record GanglinienWahl(bool AusKatalog, int GanglinieId, string Bezeichner);
