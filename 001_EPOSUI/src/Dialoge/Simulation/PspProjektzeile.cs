namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Eine Zeile des Projekt-Bestands der Pufferspeicher: Anzeige, Typ und Warnung.
/// </summary>
public sealed record PspProjektzeile(int Id, string Anzeige, string Typ = "", string Warnung = "");
