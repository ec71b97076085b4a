
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// A desk row selection: the row identifier together with the board it was read from.
/// </summary>
/// <param name="Kennung">The row identifier.</param>
/// <param name="Seite">The board the row lies on; <c>null</c> when the board is unknown.</param>
public sealed record ArbeitsflaecheAuswahl(string Kennung, string? Seite = null);
