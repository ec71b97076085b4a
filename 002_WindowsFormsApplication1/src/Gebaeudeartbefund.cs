namespace WindowsFormsApplication1;

/// <summary>
/// Der Befund der Gebäudeart je Modell: ist das Modell ein <strong>Wohngebäude</strong>, in welchem Anteil, und wie
/// viele Küchen gehören dazu? Ohne Angabe gilt <see cref="Nichtwohnen"/> (kein Wohnanteil, keine Küchen).
/// </summary>
internal sealed record Gebaeudeartbefund(bool Wohngebaeude, int WohnanteilProzent, int Kuechen, bool AusDatei, string Wohnprofil, bool WohnprofilEindeutig, bool Gemischt = false)
{
    /// <summary>
    /// Shared default for models without a finding; Wohnprofil is null here although the parameter
    /// is declared non-nullable string, so readers must still check it.
    /// </summary>
    internal static readonly Gebaeudeartbefund Nichtwohnen = new(false, 0, 0, false, null, false);
}
