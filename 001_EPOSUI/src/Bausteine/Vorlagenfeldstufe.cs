namespace EPOS.UI.Bausteine;

/// <summary>
/// Wie genau ein Wert der Berichtsvorlage zum angezeigten Feld passt: er entspricht ihm, oder er
/// ist ihm nur ähnlich (eine naheliegende Variante, etwa anders gerundet oder anders bezogen).
/// </summary>
public enum Vorlagenfeldstufe
{
    /// <summary>Der Platzhalter gibt genau diesen Wert aus.</summary>
    Entspricht,

    /// <summary>Der Platzhalter gibt einen ähnlichen Wert aus.</summary>
    Aehnlich,

    /// <summary>Andere Schreibweise von <see cref="Aehnlich"/>.</summary>
    NaheliegendeVarianten = Aehnlich,
}
