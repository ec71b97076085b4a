namespace WindowsFormsApplication1;

/// <summary>
/// Ein Berichtshinweis in strukturierter Form: der Stand, den er betrifft (leer = der Titel), ob das der
/// Stamm ist, seine Stufe und sein Text. Gleiche Texte mehrerer Stände lassen sich so zusammenfalten.
/// </summary>
public sealed record Berichtshinweis(string Stand, bool Stamm, Berichtshinweisstufe Stufe, string Text)
{
    /// <summary>Der Vorsatz, unter dem ein Hinweis zum Stand <paramref name="v"/> in der Warnliste steht: sein Anzeigename.</summary>
    public static string Vorsatz(VariantenDaten v) => v?.Anzeige ?? "";
}
