using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
///     Ein Katalogdatensatz über die Leitung: Schlüssel, Prüfsumme, Werte und Kinderzeilen.
/// </summary>
public sealed class Katalogpaketsatz
{
    public bool Ungesperrt { get; set; }

    /// <summary>
    /// Without a table the display name falls back to the "Bezeichner" value, or an empty string
    /// when that value is absent or null.
    /// </summary>
    internal Katalogtabelle? Katalog { get; set; }

    /// <summary>
    /// Empty by default, so an unset key reads as an empty string rather than null.
    /// </summary>
    public string Schluessel { get; set; } = "";
    public string Pruefsumme { get; set; } = "";
    /// <summary>
    /// Keys are compared ordinally, so field names that differ only in case are kept as separate
    /// values.
    /// </summary>
    public Dictionary<string, object?> Werte { get; set; } = new(StringComparer.Ordinal);
    /// <summary>
    /// Each entry maps a child table name to its rows; each row is a field dictionary compared
    /// ordinally.
    /// </summary>
    public Dictionary<string, List<Dictionary<string, object?>>> Kinder { get; set; } = new(StringComparer.Ordinal);

    /// <summary>Bezeichnung des Satzes — aus den echten Werten, nie aus der Prüfsumme.</summary>
    public string Bezeichner => Katalog is null
        ? (Werte.TryGetValue("Bezeichner", out var z) && z is not null ? Convert.ToString(z, CultureInfo.InvariantCulture)! : "")
        : Katalogfassung.Name(Katalog, Werte);

    /// <summary>
    ///     Die Kinderzeilen in der Fassung, in der sie in die Prüfsumme eingehen.
    /// </summary>
    internal IReadOnlyDictionary<string, IReadOnlyList<IReadOnlyDictionary<string, object?>>> KinderLesbar() =>
        Kinder.ToDictionary(k => k.Key, k => (IReadOnlyList<IReadOnlyDictionary<string, object?>>)
            k.Value.Select(z => (IReadOnlyDictionary<string, object?>)z).ToList(), StringComparer.Ordinal);

    /// <summary>
    ///     Prüfsumme aus den Werten und den Kinderzeilen des Satzes.
    /// </summary>
    internal string PruefsummeNeu(Katalogtabelle t) =>
        Katalogfassung.Pruefsumme(t, Werte, KinderLesbar());
}

/// <summary>Eine Tabelle mit ihren Datensätzen.</summary>
public sealed class Katalogpakettabelle
{
    public string Tabelle { get; set; } = "";
    public List<Katalogpaketsatz> Saetze { get; set; } = new();
}
