namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Eine Zeile des Katalogs der Pufferspeicher.
/// </summary>
public sealed record PspKatalogzeile(int Id, string Bezeichner, int Gesamtvolumen,
                                     double Bereitschaftsverluste);
