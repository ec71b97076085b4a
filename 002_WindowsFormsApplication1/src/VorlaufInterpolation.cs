using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Lage eines Vorlaufs zwischen den aufsteigenden Vorlauf-Stützstellen einer Kennlinienschar.
    /// </summary>
    public static class VorlaufInterpolation
    {
        /// <summary>
        /// <c>true</c>, wenn <paramref name="vorlaufC"/> echt zwischen zwei benachbarten Stützstellen
        /// liegt: <paramref name="i0"/> ist dann die untere, <paramref name="gewicht"/> der Anteil der
        /// oberen (0..1, linear). Auf einer Stützstelle, außerhalb des Bereichs oder mit weniger als
        /// zwei Stützstellen <c>false</c> (i0 = -1, Gewicht 0).
        /// </summary>
        public static bool Einschliessend(IReadOnlyList<int> stuetzstellen, double vorlaufC, out int i0, out double gewicht)
        {
            i0 = -1;
            gewicht = 0.0;
            if (stuetzstellen == null || double.IsNaN(vorlaufC)) return false;
            for (int i = 0; i + 1 < stuetzstellen.Count; i++)
            {
                double unten = stuetzstellen[i], oben = stuetzstellen[i + 1];
                if (vorlaufC > unten && vorlaufC < oben)
                {
                    i0 = i;
                    gewicht = (vorlaufC - unten) / (oben - unten);
                    return true;
                }
            }
            return false;
        }
    }
}
