namespace EPOS.UI.Bausteine;

/// <summary>Der Kopf einer Spalte des Vergleichs: woher der Satz kommt und wie er heißt.</summary>
public sealed record Vergleichskopf(string Herkunft, string Name);
