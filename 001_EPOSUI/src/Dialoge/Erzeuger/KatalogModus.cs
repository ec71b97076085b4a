namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Wie ein Katalogdialog geöffnet ist: zum Bearbeiten eines vorhandenen Eintrags (Überschreiben
/// und Speichern unter) oder zum Anlegen eines neuen (nur Speichern). Die beiden Modi bieten nie
/// dieselben Handlungen an.
/// </summary>
public enum KatalogModus
{
    /// <summary>Ein vorhandener Eintrag wird bearbeitet.</summary>
    Bearbeiten,
    /// <summary>Ein neuer Eintrag wird angelegt.</summary>
    Neu,
}
