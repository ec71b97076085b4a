namespace WindowsFormsApplication1;

/// <summary>
/// Beleg einer Bauteilzeile des Gebäudeimports: die Kennung des Prüftextes (z. B.
/// <see cref="GebaeudeBauteilzeile.BELEG_KOERPER"/>) mit den Werten, die er einsetzt.
/// </summary>
internal sealed record GebaeudeBeleg(string Kennung, IReadOnlyList<string> Werte);
