using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Gebäudesatz, wie ihn das Stammblatt der Gebäudeverwaltung zeigt: die Kenndaten und
/// Kennzahlen, die Werte der Hülle, der Zonen und alle übrigen Daten als Stammblattwerte, die
/// Herkunft und – wo gelesen – der vollständige Feldsatz zum Bearbeiten.
/// </summary>
public sealed class GebaeudeStammblattDaten
{
    public string Typ { get; init; } = "";
    public string Gebaeudeart { get; init; } = "";
    /// <summary>Baualtersklasse als Listenplatz; null ohne Angabe.</summary>
    public int? Baualtersklasse { get; init; }
    /// <summary>Steuerwert der Verwendung.</summary>
    public string Verwendung { get; init; } = "";
    public string Beschreibung { get; init; } = "";
    /// <summary>Nutzfläche in m²; null ohne Angabe.</summary>
    public double? Wohnflaeche { get; init; }
    /// <summary>Gesamter Wärmedurchgangsleitwert H_ges in W/K; null ohne Rechnung.</summary>
    public double? HgesWK { get; init; }
    /// <summary>Rechenweg; leer ohne Angabe.</summary>
    public string Rechenweg { get; init; } = "";
    /// <summary>Ob der Satz zur Auslieferung gehört (nur lesend).</summary>
    public bool Auslieferung { get; init; }

    /// <summary>Der vollständige Feldsatz; null, wenn nur die Kenndaten gelesen sind.</summary>
    public GebaeudeKatalogDaten? Feldsatz { get; init; }

    /// <summary>Die Hüllenfelder als Stammblattwerte.</summary>
    public IReadOnlyList<Stammblattwert> Huelle { get; init; } = Stammblattwert.Keine;
    /// <summary>Die Zonen als Stammblattwerte; leer ohne Zonen.</summary>
    public IReadOnlyList<Stammblattwert> Zonen { get; init; } = Stammblattwert.Keine;
    /// <summary>Die Zonen des Satzes, wie der Arbeitsstand sie lädt; leer ohne Zonen.</summary>
    public IReadOnlyList<ZoneDaten> Zonensaetze { get; init; } = Array.Empty<ZoneDaten>();
    /// <summary>Die übrigen Daten als Stammblattwerte.</summary>
    public IReadOnlyList<Stammblattwert> AlleDaten { get; init; } = Stammblattwert.Keine;

    /// <summary>
    /// Der Satz zum Bearbeiten, als eigene Kopie: der Feldsatz, wo er gelesen ist, sonst ein Satz
    /// aus den Kenndaten (Einordnung, Beschreibung, Nutzfläche und Rechenweg).
    /// </summary>
    public GebaeudeKatalogDaten FeldsatzOderKenndaten() => Feldsatz?.Kopie() ?? new GebaeudeKatalogDaten
    {
        Typ = Leer(Typ),
        Gebaeudeart = Leer(Gebaeudeart),
        Baualtersklasse = Baualtersklasse,
        KlasseGesetzt = Baualtersklasse.HasValue,
        Verwendung = Leer(Verwendung),
        Beschreibung = Beschreibung ?? "",
        WohnflaecheGesamt = Wohnflaeche,
        Rechenweg = Leer(Rechenweg),
    };

    private static string? Leer(string? wert) => string.IsNullOrEmpty(wert) ? null : wert;
}
