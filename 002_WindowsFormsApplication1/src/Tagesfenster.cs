using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine ununterbrochene Spanne am Tage, gegeben durch Beginn und Dauer in Stunden.
/// </summary>
/// <param name="BeginnH">Beginn in h am Tage.</param>
/// <param name="LaengeH">Dauer in h.</param>
internal readonly record struct Tagesfenster(double BeginnH, double LaengeH)
{
    /// <summary>Das leere Fenster.</summary>
    internal static Tagesfenster Leer => new(0, 0);

    /// <summary>
    /// Prüft den Bereich; die Grenze wird nicht stumm auf einen zulässigen Wert gebogen.
    /// </summary>
    internal Tagesfenster Geprueft(ZapfSatz was)
    {
        // These bounds make one shift by the period enough in Ueberlappung: the window ends before
        // 48 h. A length up to 24 h never counts any time twice.
        if (double.IsNaN(BeginnH) || BeginnH < 0d || BeginnH >= 24d ||
            double.IsNaN(LaengeH) || LaengeH < 0d || LaengeH > 24d)
            throw new ZapfAuslegungException(
                ZapfAuslegungsfehler.GroesseUngueltig, ZapfSatz.Neu("AUSLEGUNG_FENSTER_AUSSERHALB", was));
        return this;
    }

    /// <summary>
    /// Anteil der Stunde [h, h+1) am Fenster; ein über Mitternacht reichendes Fenster
    /// wird am Tagesanfang mitgezählt.
    /// </summary>
    internal double AnteilStunde(int h) =>
        Ueberlappung(h, h + 1, BeginnH, LaengeH, 24d);

    /// <summary>Anteil der Minute [i, i+1) am Fenster.</summary>
    internal double AnteilMinute(int i) =>
        Ueberlappung(i, i + 1, BeginnH * 60d, LaengeH * 60d, 1440d);

    /// <summary>
    /// Deckungslänge des Zeitabschnitts [a, b) mit dem umlaufenden Fenster [s, s+laenge):
    /// das Fenster einmal an seinem Ort und einmal um die Periode verschoben geschnitten.
    /// </summary>
    private static double Ueberlappung(double a, double b, double beginn, double laenge, double periode)
    {
        // The shifted copy carries the part past midnight to the start of the day. With Beginn 22
        // and Länge 4, hour 1 gets 0 from the first piece and 1 from the second.
        return Stueck(a, b, beginn, laenge) + Stueck(a, b, beginn - periode, laenge);
    }

    private static double Stueck(double a, double b, double s, double laenge)
    {
        double anfang = Math.Max(a, s);
        double ende = Math.Min(b, s + laenge);
        // Disjoint intervals give 0, never a negative length.
        return ende > anfang ? ende - anfang : 0d;
    }
}
