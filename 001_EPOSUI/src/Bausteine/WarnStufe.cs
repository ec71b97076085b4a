namespace EPOS.UI.Bausteine;

/// <summary>
/// Wie laut eine Meldung ist: Warnbanner, Hinweisklappe und Lizenzbanner wählen danach Farbe und
/// Zeichen. Die Vorgabe ist <see cref="Hinweis"/>.
/// </summary>
public enum WarnStufe
{
    /// <summary>Eine Auskunft ohne Handlungsbedarf.</summary>
    Hinweis,

    /// <summary>Etwas verdient Aufmerksamkeit, die Arbeit geht aber weiter.</summary>
    Warnung,

    /// <summary>Ein Vorgang ist gescheitert.</summary>
    Fehler,

    /// <summary>Ein Vorgang ist gelungen.</summary>
    Erfolg,

    /// <summary>Kein Anlass zu melden.</summary>
    Stumm,

    /// <summary>Andere Schreibweise von <see cref="Hinweis"/>.</summary>
    Info = Hinweis,

    /// <summary>Andere Schreibweise von <see cref="Hinweis"/>.</summary>
    Infobanner = Hinweis,

    /// <summary>Ein Hinweis auf etwas, das nicht gelang: wie <see cref="Warnung"/>.</summary>
    Hinweisbanner = Warnung,

    /// <summary>Andere Schreibweise von <see cref="Fehler"/>.</summary>
    Error = Fehler,

    /// <summary>Ein abgeschlossener Vorgang: wie <see cref="Erfolg"/>.</summary>
    Ereignis = Erfolg,
}
