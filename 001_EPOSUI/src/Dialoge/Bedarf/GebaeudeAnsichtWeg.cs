using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Wege der Gebäudeansicht zum Programm: das Bilden der Ansichtsdaten
/// (<see cref="Bilden"/>), das Auflösen der Flächenkennungen
/// (<see cref="Flaechenkennungen"/>), das Vergessen (<see cref="Vergessen"/>),
/// das Schreiben der Raumzuordnungen (<see cref="Schreiben"/>), die Raumsummen
/// (<see cref="Raumsummen"/>) und das Nachlesen der Flächen.
/// </summary>
public sealed class GebaeudeAnsichtweg
{
    /// <summary>Bildet die Ansichtsdaten aus den Zonen und den Raumzuordnungen.</summary>
    public Func<IReadOnlyList<ZoneDaten>, IReadOnlyDictionary<string, int>, GebaeudeAnsichtDaten>? Bilden { get; init; }

    /// <summary>Löst die Flächenkennungen zu einem Schlüssel und den gegebenen Zahlen auf.</summary>
    public Func<string, IReadOnlyList<int>, IReadOnlyList<string>>? Flaechenkennungen { get; init; }

    /// <summary>Vergisst die gelesenen Flächen.</summary>
    public Action? Vergessen { get; init; }

    /// <summary>Schreibt die Raumzuordnungen und gibt eine Meldung zurück.</summary>
    public Func<IReadOnlyDictionary<string, int>, string>? Schreiben { get; init; }

    /// <summary>Die Raumsummen je Zone zu den Raumzuordnungen.</summary>
    public Func<IReadOnlyDictionary<string, int>, IReadOnlyDictionary<int, WindowsFormsApplication1.ZonenRaumsumme.Raumsumme>>? Raumsummen { get; init; }

    /// <summary>Liest die Flächen nach und liefert den Flächennachtrag.</summary>
    public Func<Task<GebaeudeFlaechennachtrag>>? FlaechenLesen { get; init; }

    /// <summary>Der Hinweis für den Fall ohne Grundriss; leer vorbelegt.</summary>
    public string OhneGrundriss { get; init; } = "";

    /// <summary>Der Zonenschlüssel einer Zone.</summary>
    public static string Zonenschluessel(int idZone) => idZone.ToString(CultureInfo.InvariantCulture);

    /// <summary>Die Zone aus einem Zonenschlüssel; ungültige ergeben nichts.</summary>
    public static int? ZoneAus(string schluessel) =>
        int.TryParse(schluessel, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var id) ? id : null;
}

/// <summary>
/// Das Ergebnis des Nachlesens der Flächen: ob die Flächen zur Verfügung
/// stehen, der Hinweis, die Anzahlen (Körper, Flächen, gepaart, ungepaart)
/// und der Aufruf zum Schreiben.
/// </summary>
public sealed record GebaeudeFlaechennachtrag(
    bool Moeglich, string Hinweis, int Koerper, int Flaechen, int Gepaart, int Ungepaart)
{
    /// <summary>Schreibt die Flächen; liefert Erfolg und Hinweis.</summary>
    public Func<(bool Ok, string Hinweis)>? Schreiben { get; init; }
}

/// <summary>
/// Die in der Ansicht gesetzten Raumzuordnungen: Raumkennung mit neuer Zone.
/// </summary>
public sealed class GebaeudeRaumzuordnung
{
    /// <summary>
    /// Ordinal keys make room identifiers match case-sensitively and regardless of culture.
    /// </summary>
    private readonly Dictionary<string, int> _zonen = new(StringComparer.Ordinal);

    /// <summary>Die gesetzten Zuordnungen, Raumkennung mit Zone.</summary>
    public IReadOnlyDictionary<string, int> Umhaengungen => _zonen;

    /// <summary>Ob eine Zuordnung gesetzt ist.</summary>
    public bool Geaendert => _zonen.Count > 0;

    /// <summary>
    /// Setzt die Zone eines Raums. Falsch ohne Raumkennung.
    /// </summary>
    public bool Setzen(string raumkennung, int idZone)
    {
        // Null or empty room identifiers are rejected and nothing is stored.
        if (string.IsNullOrEmpty(raumkennung)) return false;
        // Setting a room a second time overwrites its earlier zone, so the last assignment wins.
        _zonen[raumkennung] = idZone;
        return true;
    }

    /// <summary>
    /// Ersetzt die Zonen der Zuordnungen nach der gegebenen Zuordnung von
    /// bisherigen auf neue Zonenkennungen.
    /// </summary>
    public void IdsUebernehmen(IReadOnlyDictionary<int, int> zuordnung)
    {
        // A null or empty mapping leaves every assignment as it is.
        if (zuordnung is null || zuordnung.Count == 0) return;
        // The keys are copied first because values are replaced while the loop runs; zones not in
        // the mapping keep their identifier.
        foreach (var kk in _zonen.Keys.ToList())
            if (zuordnung.TryGetValue(_zonen[kk], out var neu)) _zonen[kk] = neu;
    }

    /// <summary>Ob noch vorläufige, negative Zonenkennungen stehen.</summary>
    public bool Vorlaeufig => _zonen.Values.Any(id => id < 0);

    /// <summary>Verwirft alle Zuordnungen.</summary>
    public void Verwerfen() => _zonen.Clear();
}
