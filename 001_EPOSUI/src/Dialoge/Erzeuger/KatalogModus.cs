namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Wie eine Katalogmaske geöffnet ist: für einen neuen Satz (nur Speichern) oder zum
/// Bearbeiten eines vorhandenen Satzes (Überschreiben und Speichern unter).
/// </summary>
public enum KatalogModus
{
    /// <summary>Ein neuer Satz wird angelegt.</summary>
    Neu,

    /// <summary>Ein vorhandener Katalogsatz wird bearbeitet.</summary>
    Bearbeiten
}
