namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Eine Zeile der Kältemaschinenkarte «Die Kälte» — ohne Blatt, ohne Dialog,
/// prüfbar für sich. Das Ziel «PufferKaelte» steht für einen Kältespeicher.
/// </summary>
public sealed class KaeltesenkeZeile
{
    /// <summary>
    /// The comparison is ordinal and case-sensitive. Any other spelling of the target is not
    /// treated as storage.
    /// </summary>
    public bool IstSpeicher => string.Equals(Ziel, "PufferKaelte", StringComparison.Ordinal);

    /// <summary>
    /// Starts empty rather than null, so the comparisons in IstSpeicher and Gleich never see null.
    /// </summary>
    public string Ziel { get; set; } = "";
    public int SpeicherId { get; set; }
    public int? Ladeprio { get; set; }
    public double? Ladegrenze { get; set; }

    /// <summary>
    /// All fields are value types or strings, so the copy shares no mutable state with the
    /// original.
    /// </summary>
    public KaeltesenkeZeile Kopie() => new()
        { Ziel = Ziel, SpeicherId = SpeicherId, Ladeprio = Ladeprio, Ladegrenze = Ladegrenze };

    /// <summary>
    /// Compares field by field. Null is never equal. The nullable comparisons treat two nulls as
    /// equal, and the double limit is compared exactly.
    /// </summary>
    public bool Gleich(KaeltesenkeZeile? b) => b is not null
        && Ziel == b.Ziel && SpeicherId == b.SpeicherId
        && Ladeprio == b.Ladeprio && Ladegrenze == b.Ladegrenze;
}

/// <summary>
/// Meldungen aus der Prüfung der Senkenzeilen — Fehler und Warnungen.
/// </summary>
public sealed record KaeltesenkenMeldungen(
    IReadOnlyList<string> Fehler, IReadOnlyList<string> Warnungen)
{
    /// <summary>
    /// A single shared empty result, usable when there is nothing to report.
    /// </summary>
    public static readonly KaeltesenkenMeldungen Keine =
        new(Array.Empty<string>(), Array.Empty<string>());
}

/// <summary>
/// Ein wählbarer Kältespeicher — Kennung und Bezeichnung.
/// </summary>
public sealed record KaeltespeicherEintrag(int Id, string Bezeichner);

/// <summary>
/// Die Gaben an den «Die Kälte»-Schritt — Prüfung der Zeilen und die
/// wählbaren Speicher.
/// </summary>
public sealed class KaeltesenkenGaben
{
    /// <summary>
    /// Die Prüfung der Senkenzeilen: Kennung, die Zeilen und ein Text
    /// ergeben die Meldungen.
    /// </summary>
    public Func<int, IReadOnlyList<KaeltesenkeZeile>, string, KaeltesenkenMeldungen>? Pruefen
    { get; init; }

    /// <summary>
    /// Defaults to an empty list, so callers never need to check for null when no storage can be
    /// chosen.
    /// </summary>
    public IReadOnlyList<KaeltespeicherEintrag> Speicher { get; init; }
        = Array.Empty<KaeltespeicherEintrag>();
}
