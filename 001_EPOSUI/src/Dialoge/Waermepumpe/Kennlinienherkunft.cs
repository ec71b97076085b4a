namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Woher die gezeigten Kennlinienbilder einer Wärmepumpe stammen: keine Kennlinie, die
/// Kennlinie des Projekts (mit ihr wird gerechnet) oder nur die des Katalogsatzes (nur gezeigt).
/// </summary>
public enum Kennlinienherkunft
{
    /// <summary>Keine Kennlinie vorhanden.</summary>
    Ohne,

    /// <summary>Die Kennlinie des Projekts.</summary>
    Projekt,

    /// <summary>Die Kennlinie des Katalogsatzes; im Projekt fehlt sie noch.</summary>
    Katalog
}
