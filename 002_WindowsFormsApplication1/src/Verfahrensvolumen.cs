namespace WindowsFormsApplication1;

/// <summary>
/// Ergebnis eines Auslegungsverfahrens: das ermittelte Volumen in Litern (sofern
/// vorhanden), ob es gültig ist und im Band liegt, sowie Kennwert und Rechenweg
/// als Meldesätze.
/// </summary>
internal sealed record Verfahrensvolumen(
    ZapfSpeicherverfahren Verfahren,
    double? VolumenL,
    bool Gueltig,
    bool ImBand,
    ZapfSatz Kennwert,
    ZapfSatz Rechenweg);
