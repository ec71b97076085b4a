namespace WindowsFormsApplication1;

/// <summary>
/// Prüfungen der Eingangsgrößen einer Auslegung nach Zapfprofil: eine ungültige Größe bricht die
/// Auslegung mit <see cref="ZapfAuslegungsfehler.GroesseUngueltig"/> ab; der Satz nennt den Begriff
/// und den Wert.
/// </summary>
internal static class Auslegungspruefung
{
    /// <summary>Der Wert, wenn er endlich und größer als null ist; sonst die Ausnahme.</summary>
    internal static double Positiv(double wert, ZapfSatz begriff)
    {
        Endlich(wert, begriff);
        if (!(wert > 0d))
            throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_NICHT_POSITIV", begriff, wert));
        return wert;
    }

    /// <summary>Der Wert, wenn er endlich und nicht negativ ist; sonst die Ausnahme.</summary>
    internal static double NichtNegativ(double wert, ZapfSatz begriff)
    {
        Endlich(wert, begriff);
        if (wert < 0d)
            throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_NEGATIV", begriff, wert));
        return wert;
    }

    /// <summary>NaN und Unendlich sind keine Größe.</summary>
    private static void Endlich(double wert, ZapfSatz begriff)
    {
        if (double.IsNaN(wert) || double.IsInfinity(wert))
            throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                ZapfSatz.Neu("AUSLEGUNG_NICHT_ENDLICH", begriff, wert));
    }
}
