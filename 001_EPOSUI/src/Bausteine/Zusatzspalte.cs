namespace EPOS.UI.Bausteine;

/// <summary>Eine zusätzliche Tabellenspalte mit Überschrift, Zeilentext und optionalem Knopf je Zeile.</summary>
public sealed class Zusatzspalte
{
    public string Titel { get; init; } = "";

    /// <summary>
    /// Without a Text function, every row gets an empty string.
    /// </summary>
    public Func<object, string> Text { get; init; } = _ => "";

    public string KnopfText { get; init; } = "";

    /// <summary>
    /// MitKnopf stays false unless KnopfText is non-empty too.
    /// </summary>
    public Func<object, Task>? Knopf { get; init; }

    /// <summary>Nur mit Knopf, wenn eine Aktion und ein Knopftext gesetzt sind.</summary>
    public bool MitKnopf => Knopf != null && KnopfText.Length > 0;
}
