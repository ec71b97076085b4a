namespace EPOS.UI.Seiten.Simulation;

/// <summary>Umschaltung einer Anlagenwahl zur Simulationszeit: Wert liegt der hinterlegten Konfiguration zugrunde (classic cmbaU1..U6), Text traegt den Hinweis.</summary>
public sealed record Steuerwahl(string Wert, string Text)
{
    /// <summary>Die Kennung der Wahl in ihrer Liste (die Position in der vollen Liste).</summary>
    public int Nummer { get; init; }
}
