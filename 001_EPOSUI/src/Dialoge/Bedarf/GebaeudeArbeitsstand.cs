using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Arbeitsstand des Gebäudedialogs: der bearbeitete Stammsatz des Gebäudes mit seinen Zonen
/// und Luftströmen, die Fehlerfelder der Eingabe und die gemeinsame Zahl- und Feldschreibweise
/// aller Reiter des Dialogs.
/// </summary>
public sealed class GebaeudeArbeitsstand
{
    /// <summary>Der bearbeitete Stammsatz.</summary>
    public GebaeudeKatalogDaten Stand { get; set; } = new();

    /// <summary>Die Zonen des Gebäudes in ihrer Reihenfolge.</summary>
    public List<ZoneDaten> Zonen { get; set; } = new();

    /// <summary>Die Luftströme zwischen den Zonen.</summary>
    public List<ZonenluftstromDaten> Luftstroeme { get; set; } = new();

    /// <summary>Die Felder mit fehlerhafter Eingabe (Feldname in der Form von <see cref="Feld"/>).</summary>
    public HashSet<string> Fehlerfelder { get; } = new(StringComparer.Ordinal);

    /// <summary>Ein Abdruck des Stammsatzes zum Erkennen von Änderungen.</summary>
    public string Abdruck() => Stand.Abdruck();

    /// <summary>Eine Zahl in der Ansichtssprache; ohne Wert leer.</summary>
    public static string Zahl(double? wert, int stellen = 2)
        => wert is { } w ? w.ToString("0." + new string('#', Math.Max(stellen, 0)), CultureInfo.CurrentCulture) : "";

    /// <summary>Der Feldname zu einer Beschriftung (ohne Doppelpunkt und Ränder).</summary>
    public static string Feld(string beschriftung) => (beschriftung ?? "").Trim().TrimEnd(':').Trim();
}
