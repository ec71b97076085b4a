namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Zeile des Betriebskalender-Verzeichnisses: ein Gebäude, sein
/// Bundesland und seine Ferien-Zeiträume.
/// </summary>
public sealed record BetriebskalenderGebaeude(
    string Bezeichner,
    string Bundesland,
    IReadOnlyList<(int Von, int Bis)> Ferien);
