namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Daten eines Sonneneintragsanteils.
/// </summary>
public sealed record SonneneintragsanteilDaten(
    long Id,
    string Kennung,
    string Art,
    string ArtText,
    string StrukturText,
    string Fundstelle,
    IReadOnlyCollection<string> Spalten,
    IReadOnlyDictionary<string, double?> Zahlen,
    IReadOnlyDictionary<string, string> Texte,
    string Quelle,
    bool Ausgeliefert)
{
    public string Anzeige => $"{ArtText} · {StrukturText}";

    /// <summary>
    /// A missing "Wert" key and a stored null both count as having no value.
    /// </summary>
    public bool HatWert => Zahlen.TryGetValue("Wert", out var wert) && wert.HasValue;
}

/// <summary>
/// Änderung eines nicht ausgelieferten Sonneneintragsanteils.
/// </summary>
public sealed record SonneneintragsanteilAenderung(
    long Id,
    IReadOnlyDictionary<string, double?> Zahlen,
    IReadOnlyDictionary<string, string> Texte,
    string Quelle);

/// <summary>
/// Anbindung des Bediensystems an den WEG für Stammdaten Sonneneintragsanteile.
/// </summary>
public sealed class SonneneintragsanteileWeg
{
    /// <summary>
    /// Defaults to an empty list, so a binding that sets no columns still yields an empty, non-null
    /// list.
    /// </summary>
    public IReadOnlyList<SonneneintragsanteilSpalte> Spalten { get; init; } =
        Array.Empty<SonneneintragsanteilSpalte>();

    public required Func<IReadOnlyList<SonneneintragsanteilDaten>> Lesen { get; init; }

    /// <summary>
    /// Fachliche Prüfung im WEG.
    /// - null = gültig
    /// - Text = darf im GUI nicht gespeichert werden
    /// </summary>
    public required Func<SonneneintragsanteilAenderung, string?> Pruefen { get; init; }

    /// <summary>
    /// Receives the whole batch of changes in one call and returns one result for all of them.
    /// </summary>
    public required Func<
        IReadOnlyList<SonneneintragsanteilAenderung>,
        SonnenschutzErgebnis> Speichern { get; init; }

    public required Func<Task<SonnenschutzCsvDatei>> CsvWaehlen { get; init; }

    /// <summary>
    /// Preview only: checks the chosen file and returns preview data without saving anything.
    /// </summary>
    public required Func<
        SonnenschutzCsvDatei,
        SonnenschutzCsvVorschauDaten> CsvPruefen { get; init; }

    /// <summary>
    /// The flag is passed through unchanged; its meaning is decided by the bound function.
    /// </summary>
    public required Func<
        SonnenschutzCsvDatei,
        bool,
        SonnenschutzErgebnis> CsvEinlesen { get; init; }

    public required Func<Task<SonnenschutzErgebnis>> VorlageSpeichern { get; init; }
}
