namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Arten der Planschritte (<see cref="GebaeudePlanschritt.Art"/>) nach ihrer Wirkung: Die
/// Profilschritte ordnen Raumnutzungsprofile zu und überleben einen Regelwechsel; die übrigen
/// Schritte formen die Zonen von Hand und hängen am Raster der Regel.
/// </summary>
public static class GebaeudePlanschrittArt
{
    /// <summary>Die Arten der Profilzuordnung.</summary>
    private static readonly HashSet<string> PROFILSCHRITTE = new(StringComparer.Ordinal)
    {
        "PROFIL", "PROFIL_ZURUECK", "GEMERKTE", "RESTPROFIL", "VORSCHLAEGE", "VORSCHLAEGE_ZURUECK",
    };

    /// <summary>Ob ein Schritt dieser Art ein Profilschritt ist.</summary>
    public static bool IstProfilschritt(string? art) => art is not null && PROFILSCHRITTE.Contains(art);

    /// <summary>
    /// Wie viele der Schritte ein Profilschritt gefährdet: die Schritte, die die Zonen von Hand
    /// formen. Profilschritte und die Übernahme der Projektdatei (sie ist die Grundlage des Plans,
    /// kein Handschritt) zählen nicht.
    /// </summary>
    public static int Gefaehrdet(IEnumerable<GebaeudePlanschritt> schritte)
        => schritte.Count(s => !IstProfilschritt(s.Art) && s.Art != "PROJEKTDATEI");
}
