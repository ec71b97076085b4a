namespace WindowsFormsApplication1;

/// <summary>
/// Verwendung eines Baustoff-Katalog-Materialnamens in der Projekt- und der Referenz-DB — die Anzahlen über
/// sämtliche Aufbauten, in denen eine Schicht dieses Materials vorkommt. Es wird nur <b>gesucht</b> — nie
/// verändert (reine Suche).
/// </summary>
public sealed record BaustoffVerwendung(
    int Katalogaufbauten,
    int Projektaufbauten,
    int Bauteile,
    int Katalogbauteile,
    int Projekte,
    int Namenszuordnungen,
    int Synonyme)
{
    /// <summary>Leere Verwendung (kein Materialname gewählt).</summary>
    public static BaustoffVerwendung Leer { get; } = new(0, 0, 0, 0, 0, 0, 0);
}

/// <summary>
/// Eine Synonym-Zeile der Referenz-DB: Materialname, Sprache, Quelle.
/// </summary>
public sealed record BaustoffSynonymzeile(string Materialname, string Sprache, string Quelle);
