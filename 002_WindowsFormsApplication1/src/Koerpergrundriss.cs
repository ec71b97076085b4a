using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Rechnungen am Grundriss eines Raumkörpers in Millimeterpunkten.
/// </summary>
internal static class Koerpergrundriss
{
    /// <summary>
    /// Die doppelte vorzeichenbehaftete Fläche einer Kantenschleife (Gaußsche Trapezformel) in mm²:
    /// positiv gegen den Uhrzeigersinn, negativ im Uhrzeigersinn, 0 für weniger als drei Punkte.
    /// </summary>
    internal static long DoppelteFlaeche(IReadOnlyList<long[]> punkteMm)
    {
        if (punkteMm == null || punkteMm.Count < 3) return 0;
        long summe = 0;
        for (int i = 0; i < punkteMm.Count; i++)
        {
            long[] a = punkteMm[i];
            long[] b = punkteMm[(i + 1) % punkteMm.Count];
            summe += a[0] * b[1] - b[0] * a[1];
        }
        return summe;
    }
}
