/*
 * Pairs an optional Konditionierungsstand with an error message; a null message means success.
 */
namespace WindowsFormsApplication1;

public sealed record Ebenenergebnis(Konditionierungsstand? Stand, string? Meldung)
{
    public bool Ok => Meldung == null;

    public static Ebenenergebnis Gut(Konditionierungsstand stand) => new(stand, null);

    /// <summary>
    /// Null becomes empty so Ok stays false.
    /// </summary>
    public static Ebenenergebnis Fehler(string meldung) => new(null, meldung ?? "");
}
