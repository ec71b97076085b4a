namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Knoten der <see cref="Baumansicht"/>: Schlüssel, Text, Kinder, ein Kennzeichen hinter dem
/// Text und ob er beim ersten Zeigen schon aufgeklappt ist.
/// </summary>
public sealed record Baumknoten(
    string Schluessel,
    string Text,
    IReadOnlyList<Baumknoten> Kinder,
    string Kennzeichen = "",
    bool VonVornOffen = false)
{
    /// <summary>Ein Knoten ohne Kinder.</summary>
    public static Baumknoten Blatt(string schluessel, string text, string kennzeichen = "")
        => new(schluessel, text, Array.Empty<Baumknoten>(), kennzeichen ?? "");
}
