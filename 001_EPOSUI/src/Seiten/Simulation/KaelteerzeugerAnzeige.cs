namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ein Kälteerzeuger (zentral oder dezentral) in der Kältebilanz der Übersicht. Die Ansichten
/// zählen die Einträge nur (mit oder ohne Erzeuger); Felder bekommt der Satz, sobald ein Aufrufer
/// sie liest.
/// </summary>
public sealed record KaelteerzeugerAnzeige;
