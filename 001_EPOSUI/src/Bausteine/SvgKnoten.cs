namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Element des SVG-Baums, den <see cref="SvgSchreiber"/> aus einem Zeichenmodell baut: Elementname,
/// Attribute in ihrer Folge, Textinhalt, Kinder, die Marke des Zeichenbefehls (etwa „legende:Name“) und
/// der Wert, den die Anzeige beim Zeigen auf das Element nennt.
/// </summary>
public sealed class SvgKnoten
{
    private readonly List<KeyValuePair<string, string>> _attribute = new();
    private readonly List<SvgKnoten> _kinder = new();

    public SvgKnoten(string name, string? marke = null)
    {
        Name = name;
        Marke = marke;
    }

    public string Name { get; }

    public string? Marke { get; }

    public IReadOnlyList<KeyValuePair<string, string>> Attribute => _attribute;

    public string Inhalt { get; set; } = "";

    public string? Wert { get; set; }

    public IReadOnlyList<SvgKnoten> Kinder => _kinder;

    /// <summary>Der Knoten und alle unter ihm, in Dokumentfolge.</summary>
    public IEnumerable<SvgKnoten> Alle()
    {
        yield return this;
        foreach (SvgKnoten kind in _kinder)
            foreach (SvgKnoten k in kind.Alle())
                yield return k;
    }

    /// <summary>Setzt ein Attribut; ein leerer Wert wird nicht geschrieben.</summary>
    internal SvgKnoten Setze(string name, string? wert)
    {
        if (!string.IsNullOrEmpty(wert)) _attribute.Add(new KeyValuePair<string, string>(name, wert));
        return this;
    }

    internal SvgKnoten Kind(SvgKnoten kind)
    {
        _kinder.Add(kind);
        return kind;
    }
}
