namespace WindowsFormsApplication1;

/// <summary>
/// Fasst die DIN-Nummern der Raumnutzungsprofile zu Gruppen für die Anzeige zusammen.
/// </summary>
internal static class DinProfilgruppen {

    /// <summary>
    /// Die Gruppe zu einer DIN-Nummer; ohne Nummer <c>WOHNEN</c>, bei unbekannter Nummer <c>null</c>.
    /// </summary>
    internal static string? Gruppe(int? nummer) => nummer switch {
        null => "WOHNEN",
        >= 1 and <= 5 => "BUERO",
        6 or 7 => "HANDEL",
        8 or 9 or (>= 30 and <= 32) => "BILDUNG",
        10 or 11 or (>= 40 and <= 42) => "BEHERBERGUNG",
        >= 12 and <= 15 => "GASTRONOMIE",
        >= 16 and <= 21 => "NEBENFLAECHEN",
        (>= 22 and <= 24) or 43 => "HALLEN",
        >= 25 and <= 29 => "KULTUR",
        33 or 36 or 37 => "SPORT",
        34 or 35 => "PARKEN",
        38 or 39 => "GESUNDHEIT",
        _ => null,
    };

    /// <summary>
    /// Der Anzeigetext einer Gruppe aus den Ressourcen, sonst die Gruppe selbst.
    /// </summary>
    internal static string Text(string? gruppe)
        => Raumprofilzuordnung.Ressource("RNP_GRUPPE_" + gruppe) ?? gruppe ?? "";

    /// <summary>
    /// Alle Gruppen in ihrer Anzeigereihenfolge.
    /// </summary>
    internal static readonly IReadOnlyList<string> GRUPPEN = new[] {
        "BUERO", "HANDEL", "BILDUNG", "BEHERBERGUNG", "GASTRONOMIE", "NEBENFLAECHEN",
        "HALLEN", "KULTUR", "SPORT", "PARKEN", "GESUNDHEIT", "WOHNEN",
    };
}
