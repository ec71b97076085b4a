namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Eine Zeile der Projektliste des Stromganglinien-Dialogs: ihr Schlüssel in der Liste, die Id der
/// Ganglinie (0 für eine neu aus dem Katalog hinzugefügte Zeile, die noch nicht gespeichert ist)
/// und ihr Bezeichner. Eine geschützte Zeile lässt sich nicht bearbeiten oder entfernen.
/// </summary>
public sealed record GanglinienProjektZeile(int Schluessel, int GanglinieId, string Bezeichner)
{
    /// <summary>Die Zeile ist geschützt.</summary>
    public bool Geschuetzt { get; init; }
}
