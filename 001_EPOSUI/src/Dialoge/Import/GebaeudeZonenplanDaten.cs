namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Ergebnis des Zonenplan-Importschritts: Zonen, nicht zugeordnete Räume,
/// Platzierung sowie klassifizierte Geschosse und Nutzungen.
/// </summary>
public sealed record GebaeudeZonenplanDaten
{
    /// <summary>
    /// Every list starts empty so that the derived getters never read a null Nutzungen.
    /// </summary>
    public GebaeudeZonenplanDaten()
    {
        Zonen = [];
        NichtZugeordnet = [];
        Platzierungsmeldung = "";
        Geschosse = [];
        Nutzungen = [];
        // Schrittmeldung and Profilzuordnung get no default here.
        NeuerName = "";
    }

    /// <summary>Geplante Zonen.</summary>
    public IReadOnlyList<GebaeudePlanzoneDaten> Zonen { get; init; }

    /// <summary>Räume ohne Zuordnung zu einer Zone.</summary>
    public IReadOnlyList<GebaeudePlanraumDaten> NichtZugeordnet { get; init; }

    /// <summary>Anzahl platzierter Räume.</summary>
    public int Platziert { get; init; }

    /// <summary>Rückmeldung zur Platzierung; leer ohne Meldung.</summary>
    public string Platzierungsmeldung { get; init; }

    /// <summary>Anzahl außerhalb liegender Räume.</summary>
    public int Ausserhalb { get; init; }

    /// <summary>Klassifizierte Geschossebenen.</summary>
    public IReadOnlyList<GebaeudeZonenregelDaten> Geschosse { get; init; }

    /// <summary>Klassifizierte Nutzungen (flach, vor der Gruppenbildung).</summary>
    public IReadOnlyList<GebaeudeZonenregelDaten> Nutzungen { get; init; }

    /// <summary>Nutzungen in Gruppen; ohne Angabe eine Gruppe ohne Titel aus <see cref="Nutzungen"/>.</summary>
    public IReadOnlyList<GebaeudeNutzungsgruppe> Nutzungsgruppen
    {
        // Only null falls back here, so an explicitly set empty group list stays empty. With no
        // usages the result is an empty list, not one empty untitled group.
        get => field ?? (Nutzungen.Count == 0 ? [] : [new("", Nutzungen)]);
        init;
    }

    /// <summary>
    /// Nutzungskatalog als Knoten; ohne Angabe aus den <see cref="Nutzungsgruppen"/>
    /// gebildet: eine Gruppe mit Titel als Hülle (K:), ihre Nutzungen als Blätter (N:);
    /// ohne Titel die Blätter flach.
    /// </summary>
    public IReadOnlyList<GebaeudeProfilknotenDaten> Nutzungskatalog
    {
        // An explicitly set empty catalog counts as unset, so the catalog is rebuilt from the
        // groups. For example, a group titled "Wohnen" with two usages becomes one node "K:Wohnen"
        // holding two "N:" leaves.
        get => field is { Count: > 0 } ? field : Nutzungsgruppen
            .SelectMany(g => g.Titel == ""
                ? g.Eintraege.Select(Blatt)
                : new GebaeudeProfilknotenDaten[]
                {
                    new("K:" + g.Titel, g.Titel, g.Eintraege.Select(Blatt).ToList()),
                })
            .ToList();
        init;
    }

    /// <summary>
    /// The "N:" prefix keeps leaf keys apart from the "K:" group nodes, even when a usage key
    /// matches a group title.
    /// </summary>
    private static GebaeudeProfilknotenDaten Blatt(GebaeudeZonenregelDaten n)
        => new("N:" + n.Schluessel, n.Text, [], n.Schluessel, "", n.Schluessel);

    /// <summary>Einzonig: keine Zone trägt eine Geschossebene.</summary>
    public bool Einzonig { get; init; }

    /// <summary>Vorschlag für den Namen des angelegten Baukörpers.</summary>
    public string NeuerName { get; init; }

    /// <summary>Rückmeldung des Importschritts.</summary>
    public GebaeudeImportMeldung Schrittmeldung { get; init; }

    /// <summary>Ob die letzte gemeldete Nicht-Zuordnung abgelehnt wurde.</summary>
    public bool LetzterAbgelehnt { get; init; }

    /// <summary>Anzahl verworfener Einträge.</summary>
    public int Verworfen { get; init; }

    /// <summary>Zuordnungsprüfung der Profile; kann fehlen.</summary>
    public GebaeudeProfilzuordnungDaten Profilzuordnung { get; init; }
}
