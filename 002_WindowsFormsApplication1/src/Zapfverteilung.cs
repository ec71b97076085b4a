using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Berechnet die erwartete Warmwasserentnahme einer Zapfkategorie als gestutzten
/// Mittelwert.
/// </summary>
internal static class Zapfverteilung
{
    /// <summary>Die Fakultaet von 13, einmal gebildet.</summary>
    private static readonly double Fakultaet = FakultaetBilden(13);

    /// <summary>
    /// Das Mittel des Positivteils von X + c, wobei X die um 6 verschobene Summe
    /// von zwoelf gleichverteilten Zufallsgroessen ist (Werte von -6 bis +6).
    /// Fuer c kleiner oder gleich -6 ist das Ergebnis 0, fuer c ab 6 gleich c.
    /// </summary>
    internal static double PositivteilMittel(double c)
    {
        if (double.IsNaN(c))
            throw new ArgumentOutOfRangeException(nameof(c));

        const double n = 6;
        if (c <= -n)
            return 0;
        if (c >= n)
            return c;

        // Symmetrie: E[(X+c)^+] = c + E[(X-c)^+].
        if (c > 0)
            return c + PositivteilMittel(-c);

        const int stfen = 12;
        double d = n + c;
        double Erfuellungseffekt = 0;
        double vorz = 1;

        // Each term is the alternating binomial sum term C(12,g)·(d−g)^13. Once d−g ≤ 0, this and
        // all later terms vanish.
        for (int g = 0; g < stfen; g++)
        {
            double dg = d - g;
            if (dg <= 0)
                break;
            double dgH = 1;
            // Thirteen factors give the 13th power, matching the 13! divisor.
            for (int j = 0; j <= stfen; j++)
                dgH *= dg;
            Erfuellungseffekt += (g % 2 == 0 ? vorz : -vorz) * dgH;
            // Turns C(12,g) into C(12,g+1), for example 1 → 12 → 66.
            vorz = vorz * (stfen - g) / (g + 1);
        }

        return Erfuellungseffekt / Fakultaet;
    }

    /// <summary>
    /// Der bei Null gestutzte und optional nach oben gekappte Mittelwert je Minute.
    /// Ohne positive Streuung wird der Mittelwert selbst auf den Bereich von Null
    /// bis zur Kappung begrenzt.
    /// </summary>
    internal static double GestutztesMittel(double mittel, double streuung, double? kappung)
    {
        // Written negated so that NaN falls here as well as zero and negative spread.
        if (!(streuung > 0))
        {

            double desroh = mittel > 0 ? mittel : 0;

            if (kappung.HasValue && desroh > kappung.Value)

                return kappung.Value;

            return desroh;

        }

        // Uses min(Y,K)⁺ = Y⁺ − (Y−K)⁺ with Y = mittel + streuung·X. For example, mittel 12 and
        // streuung 2 give 2·PositivteilMittel(6) = 12 before the cap.
        double unbeschnitten = streuung * PositivteilMittel(mittel / streuung);

        if (kappung.HasValue)

            unbeschnitten -= streuung * PositivteilMittel((mittel - kappung.Value) / streuung);

        return unbeschnitten;

    }

    /// <summary>
    /// Die Fakultaet von n.
    /// </summary>
    private static double FakultaetBilden(int n)
    {
        double f = 1;
        for (int i = 2; i <= n; i++)
            f *= i;
        return f;
    }
}
