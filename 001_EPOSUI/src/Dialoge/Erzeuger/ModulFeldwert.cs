using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein Feld eines Satzes im Modulkatalog: die Angaben aus dem Profil
/// (<see cref="ModulKatalogFeld"/>) und der bearbeitbare Wert.
/// </summary>
public sealed class ModulFeldwert
{
    /// <summary>Der Feldname (Bezeichnung) ohne abschließende Leerzeichen und Doppelpunkte.</summary>
    public string Feldname => (Bezeichnung ?? "").TrimEnd(' ', ':');

    public required string Schluessel { get; init; }
    public required string Bezeichnung { get; init; }
    public string Einheit { get; init; } = "";
    public BrowserFeldArt Art { get; init; }
    public bool LeerErlaubt { get; init; } = true;
    public bool Gesperrt { get; init; }
    /// <summary>Die Feldgruppe 0 … 2 des Profils.</summary>
    public int Gruppe { get; init; }
    /// <summary>Die Optionen einer Auswahl: gespeichertes Schlüsselwort und Anzeigetext.</summary>
    public IReadOnlyList<(string Schluessel, string Ding)> Optionen { get; init; } = Array.Empty<(string Schluessel, string Ding)>();
    public string Wert { get; set; } = "";
}
