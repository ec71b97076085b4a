namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Herkunftsmarke eines Zonenwerts oder einer Zonenzeile: der Schlüssel (datei, hand,
/// vorgabe, geerbt, hergeleitet, neu) und der angezeigte Text. <see cref="Keine"/> hat einen
/// leeren Schlüssel und zeigt nichts.
/// </summary>
public sealed record Zonenmarke(string Schluessel, string Text)
{
    /// <summary>Keine Marke.</summary>
    public static Zonenmarke Keine { get; } = new("", "");
}
