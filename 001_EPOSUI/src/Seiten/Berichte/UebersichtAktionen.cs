namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Wie eine Aktion an einer Variante ausgegangen ist, mit ihrer Meldung.
/// </summary>
public readonly record struct VariantenAktionErgebnis(bool Gelungen, string Meldung)
{
    /// <summary>
    /// A null message becomes an empty string, so Meldung is never null for callers that display
    /// it.
    /// </summary>
    public static VariantenAktionErgebnis Ok(string? meldung) => new(true, meldung ?? "");

    /// <summary>
    /// Like Ok, a null message becomes an empty string, so a failure can be shown without a null
    /// check on Meldung.
    /// </summary>
    public static VariantenAktionErgebnis Fehler(string? meldung) => new(false, meldung ?? "");
}

/// <summary>
/// Aus welcher Quelle eine neue Variante unter welchem Bezeichner
/// angelegt wird.
/// </summary>
public readonly record struct VarianteAnlegenWahl(int QuelleId, string Bezeichner);

/// <summary>
/// Welche Variante welchen neuen Bezeichner bekommt.
/// </summary>
public readonly record struct VarianteUmbenennenWahl(int VarianteId, string Bezeichner);

/// <summary>
/// Was das Ergebnis-Fenster der Uebersicht anzeigt.
/// </summary>
public sealed class UebersichtErgebnisStand
{
    /// <summary>
    /// Ob noch nicht simuliert wurde.
    /// </summary>
    public bool KeineSimulation { get; set; }

    /// <summary>
    /// Wie viele Zeilen ohne Wert verborgen sind.
    /// </summary>
    public int OhneWertAusgeblendet { get; set; }

    /// <summary>
    /// Die Spalten des Vergleichs, je Version eine.
    /// </summary>
    public IReadOnlyList<VersionsSpalte> Versionsspalten
    {
        get; set;
    } = [];

    /// <summary>
    /// Je Spalte, ob ihre Variante schon simuliert wurde.
    /// </summary>
    public IReadOnlyList<bool> Simuliert { get; set; } = [];

    /// <summary>
    /// Die Gruppen des Vergleichs, so wie sie angezeigt werden.
    /// </summary>
    public IReadOnlyList<ErgebnisVergleichGruppe> Gruppen
    {
        get; set;
    } = [];

    /// <summary>
    /// Die Gruppen mit ihren Kennzahlen, deren Anzeige sich anpassen
    /// laesst.
    /// </summary>
    public IReadOnlyList<ErgebnisAnpassGruppe> Anpassbar
    {
        get; set;
    } = [];

    /// <summary>
    /// Die Versionen, zu denen ein Flussbild gezeigt werden kann.
    /// </summary>
    public IReadOnlyList<ErgebnisFlussVersion> FlussVersionen
    {
        get; set;
    } = [];
}
