namespace EPOS.UI.Dialoge.Erzeuger;

using MyResource = WindowsFormsApplication1.MyResource.Resource;


/// <summary>
/// Ein Vorschlag des Rückwegs zu einem angekreuzten Werk: die Kopie, ihr
/// Ursprung, der Grund einer Sperre und der vorgeschlagene Name.
/// </summary>
public sealed record Rueckwegvorschlag(
    int Id,
    string NameKopie,
    string NameUrsprung,
    Rueckwegsperre Sperre,
    string Namensvorschlag);

/// <summary>
/// Die Wahl des Technikers im Klappfenster: je Zeile, ob der Vorschlag
/// angenommen oder ersetzt wird, und in welchen Namen er schreibt.
/// </summary>
public sealed record Rueckwegwahl(int Id, bool Ueberschreiben, string Name);

/// <summary>Wege, die der Mantel bereitstellt.</summary>
public sealed class Rueckwegwege
{
    /// <summary>
    /// Die Vorschläge zu den angekreuzten Werken.
    /// </summary>
    public required Func<IReadOnlyList<int>, IReadOnlyList<Rueckwegvorschlag>> Vorschau { get; init; }

    /// <summary>Ist der geschriebene Name schon in der aktiven Tabelle vergeben?</summary>
    public required Func<string, bool> NameBelegt { get; init; }

    /// <summary>
    /// Übernimmt die gewählten Zeilen und meldet das Ergebnis des Speicherns.
    /// </summary>
    public required Func<IReadOnlyList<Rueckwegwahl>, KatalogSpeicherErgebnis> Uebernehmen { get; init; }
}

/// <summary>
/// Die Regeln der Maske des Rückwegs: der Grund einer Sperre, der Hinweis
/// unter dem Namensfeld und die Überschrift.
/// </summary>
public static class Rueckwegregel
{
    /// <summary>
    /// Der Grund dafür, dass ein Werk nicht übernommen wird — im Hinweis an
    /// der Maske; leer, wenn keine Sperre vorliegt.
    /// </summary>
    public static string Grund(Rueckwegsperre s) => s switch
    {
        Rueckwegsperre.Gesperrt => MyResource.KATRUECK_GRUND_GESPERRT,
        Rueckwegsperre.UrsprungFehlt => MyResource.KATRUECK_GRUND_FEHLT,
        Rueckwegsperre.UrsprungUnbekannt => MyResource.KATRUECK_GRUND_UNBEKANNT,
        Rueckwegsperre.KeinLadeprofil => MyResource.KATRUECK_GRUND_KEIN_LADEPROFIL,
        _ => "",
    };

    /// <summary>
    /// Der Hinweis unter dem Namensfeld: Name leer, Name doppelt in der Maske
    /// oder Name in der Tabelle belegt; sonst leer.
    /// </summary>
    public static string Namenshinweis(
        string name, IEnumerable<string> andereNamen, Func<string, bool> belegt)
    {
        // A null name counts as empty. Surrounding blanks are ignored, so a name made only of
        // spaces is reported as empty.
        string n = (name ?? "").Trim();
        if (n.Length == 0) return MyResource.KATRUECK_HINWEIS_NAME_LEER;

        // The comparison is ordinal and case-sensitive, after trimming the other name. So "
        // Kuehler" matches "Kuehler", but "kuehler" does not.
        if (andereNamen.Any(a => string.Equals(
            (a ?? "").Trim(), n, StringComparison.Ordinal)))
        {
            // A duplicate within the mask wins over a name taken in the table, so the table lookup
            // is skipped for such rows.
            return MyResource.KATRUECK_HINWEIS_NAME_DOPPELT;
        }

        // The table lookup receives the trimmed name.
        return belegt(n) ? MyResource.KATRUECK_HINWEIS_NAME_BELEGT : "";
    }

    /// <summary>
    /// Die Überschrift der Maske: ein benanntes Werk oder die Anzahl.
    /// </summary>
    public static string Titel(IReadOnlyList<Rueckwegvorschlag> zeilen) =>
        zeilen.Count == 1
            ? string.Format(MyResource.Culture, MyResource.KATRUECK_TITEL, zeilen[0].NameKopie)
            : string.Format(MyResource.Culture, MyResource.KATRUECK_TITEL_N, zeilen.Count);
}
