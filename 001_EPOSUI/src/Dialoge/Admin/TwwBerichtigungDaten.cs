namespace EPOS.UI.Dialoge.Admin;

/// <summary>Ein umzuhängender oder zu löschender Katalogwert im Berichtigungsentwurf.</summary>
public sealed record TwwBerichtigungWertDaten(string Ort, string Spalte, string Alt, string Neu);

/// <summary>Ein einem Projekt zugeordneter oder zur Zuordnung vorgesehener Katalogeintrag im
/// Berichtigungsentwurf.</summary>
public sealed record TwwBerichtigungProjektDaten(long Id, string Name, bool Direkt, string Ueber);

/// <summary>Eine Zeile im Berichtigungsentwurf.</summary>
public sealed class TwwBerichtigungZeileDaten
{
    /// <summary>Die Kennung des Katalogeintrags.</summary>
    public string Kennung { get; init; } = "";
    /// <summary>Die Bezeichnung des Katalogs.</summary>
    public string Katalog { get; init; } = "";
    /// <summary>Der Bezeichner des Katalogeintrags.</summary>
    public string Bezeichner { get; init; } = "";
    /// <summary>Die Herkunft des Eintrags.</summary>
    public string Herkunft { get; init; } = "";
    /// <summary>Die Katalogwerte des Eintrags.</summary>
    public IReadOnlyList<TwwBerichtigungWertDaten> Werte { get; init; } = Array.Empty<TwwBerichtigungWertDaten>();
    /// <summary>Die Kindzeilen des Eintrags.</summary>
    public IReadOnlyList<string> Kindzeilen { get; init; } = Array.Empty<string>();
    /// <summary>Die Projektzuordnung.</summary>
    public IReadOnlyList<TwwBerichtigungProjektDaten> Projekte { get; init; } = Array.Empty<TwwBerichtigungProjektDaten>();
    /// <summary>Alle Projekte dieses Typs zuordnen, nicht nur die bisher bestimmten.</summary>
    public bool AlleGeneratorprojekte { get; init; }
    /// <summary>Ob diese Zeile für die Berichtigung abgelehnt ist.</summary>
    public bool Abgelehnt { get; init; }
}

/// <summary>Der Berichtigungsentwurf.</summary>
public sealed class TwwBerichtigungPlanDaten
{
    /// <summary>Die Fassung des Entwurfs.</summary>
    public int Fassung { get; init; }
    /// <summary>Die Katalogversion, gegen die der Entwurf entwickelt wurde.</summary>
    public string Katalogversion { get; init; } = "";
    /// <summary>Die Einträge des Entwurfs.</summary>
    public IReadOnlyList<TwwBerichtigungZeileDaten> Eintraege { get; init; } = Array.Empty<TwwBerichtigungZeileDaten>();
    /// <summary>Die Fehler des Entwurfs.</summary>
    public string Fehler { get; init; } = "";

    /// <summary>Der leere Berichtigungsentwurf.</summary>
    public static TwwBerichtigungPlanDaten Leer { get; } = new();
}
