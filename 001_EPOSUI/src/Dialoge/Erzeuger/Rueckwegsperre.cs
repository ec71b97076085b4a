namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Warum ein angekreuztes Werk auf dem Rückweg nicht in seinen Ursprung übernommen wird
/// (<see cref="Rueckwegvorschlag.Sperre"/>); <see cref="Keine"/>, wenn es übernommen werden kann.
/// </summary>
public enum Rueckwegsperre
{
    /// <summary>Keine Sperre: der Vorschlag kann übernommen werden.</summary>
    Keine,

    /// <summary>Zur Zeile liegt (noch) keine Vorschau des Ursprungs vor.</summary>
    Unbelegt,

    /// <summary>Der Ursprung ist gesperrt (ausgeliefert).</summary>
    Gesperrt,

    /// <summary>Der Ursprung ist nicht mehr vorhanden.</summary>
    UrsprungFehlt,

    /// <summary>Der Ursprung der Kopie ist nicht bekannt.</summary>
    UrsprungUnbekannt,

    /// <summary>Das Werk hat kein Ladeprofil.</summary>
    KeinLadeprofil
}
