namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Der Inhalt eines Quellprofils, wie der Dialog ihn liest und speichert: Bezeichnung,
/// Beschreibung, Betriebsart (Steuerwert) und die Werte; im Monatsmodus zwölf, sonst die Reihe.
/// <c>null</c> als Werte: das Profil trägt keine.
/// </summary>
public sealed record QuellprofilInhalt(string Bezeichner, string Beschreibung, string Betriebsart, double[]? Werte);
