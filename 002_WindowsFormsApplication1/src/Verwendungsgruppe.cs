namespace WindowsFormsApplication1;

/// <summary>
/// Eine Stammgruppe pro Nutzungsklasse mit Stückzahl und Fläche.
/// </summary>
/// <param name="Klasse">Ableitbare Nutzungsklasse des Stammes.</param>
/// <param name="Stamm">Kanonischer Verwendungsstamm (z. B. "kuche").</param>
/// <param name="Anzahl">Anzahl der Räume in dieser Gruppe.</param>
/// <param name="FlaecheM2">Summe der Raumflächen, Quadratmeter.</param>
/// <param name="Sicherheit">Sicherheit der Bezeichnung.</param>
/// <param name="Grund">Begründung der Zuordnung.</param>
internal sealed record Verwendungsgruppe(
    Nutzungsklasse Klasse,
    string Stamm,
    int Anzahl,
    double FlaecheM2,
    Bezeichnungssicherheit Sicherheit,
    string Grund);
