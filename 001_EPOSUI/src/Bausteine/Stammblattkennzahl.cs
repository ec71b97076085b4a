namespace EPOS.UI.Bausteine;

/// <summary>Eine berechnete Kennzahl am Schiff: Wert und Name.</summary>
public sealed record Stammblattkennzahl(string Wert, string Name);
