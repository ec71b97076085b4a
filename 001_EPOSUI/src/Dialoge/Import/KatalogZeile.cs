namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Ein gelesener Katalogsatz: Name, Hersteller, die Werte der Filterspalten und alle Eigenschaften
/// unter ihren Feldschlüsseln.
/// </summary>
public sealed class KatalogZeile
{
    public string Name { get; init; } = "";

    public string Firma { get; init; } = "";

    /// <summary>Wert der Filterspalte des Profils.</summary>
    public double? Filterwert { get; init; }

    /// <summary>Wert der zweiten Filterspalte des Profils.</summary>
    public double? Filterwert2 { get; init; }

    /// <summary>Die übrigen Eigenschaften als Anzeigetext je Feldschlüssel.</summary>
    public IReadOnlyDictionary<string, string> Werte { get; init; } = new Dictionary<string, string>();

    /// <summary>
    /// Anzeigetext zum Feldschlüssel: <c>NAME</c> und <c>FIRMA</c> aus dem Satz, sonst aus
    /// <see cref="Werte"/>, fehlend leer.
    /// </summary>
    public string Wert(string schluessel) => schluessel switch
    {
        "NAME" => Name,
        "FIRMA" => Firma,
        _ => Werte.TryGetValue(schluessel, out var w) ? w ?? "" : ""
    };
}

/// <summary>Ergebnis des Lesens: die Sätze und die Meldungen des Lesens.</summary>
public sealed record KatalogLeseErgebnis(
    IReadOnlyList<KatalogZeile> Zeilen,
    IReadOnlyList<SpeicherEngine.PruefMeldung> Meldungen);
