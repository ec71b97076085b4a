namespace WindowsFormsApplication1
{
    /// <summary>
    /// Taktbetrieb eines Erzeugers unterhalb seiner Mindestteillast: jeder Start läuft mindestens
    /// die Mindestlaufzeit (höchstens eine Stunde) bei Mindestleistung.
    /// </summary>
    public static class Kesselkennlinie
    {
        /// <summary>Höchstzahl der Starts in einer Stunde bei der Mindestlaufzeit in Minuten.</summary>
        public static int StartsHoechstens(int mindestlaufzeitMin)
            => Math.Max(1, 60 / Math.Max(1, mindestlaufzeitMin));

        /// <summary>
        /// Starts in einer Stunde, um die Energie <paramref name="energie"/> bei der Mindestleistung
        /// <paramref name="mindestleistung"/> zu liefern: je Start die Energie einer Mindestlaufzeit,
        /// höchstens <see cref="StartsHoechstens"/>; ohne Energie kein Start.
        /// </summary>
        public static int StartsImTakt(double energie, double mindestleistung, int mindestlaufzeitMin)
        {
            if (!(energie > 0) || !(mindestleistung > 0)) return 0;
            double jeStart = mindestleistung * Math.Min(Math.Max(mindestlaufzeitMin, 1), 60) / 60.0;
            double starts = Math.Ceiling(energie / jeStart - 1e-9);
            return (int)Math.Min(Math.Max(starts, 1), StartsHoechstens(mindestlaufzeitMin));
        }

        /// <summary>
        /// Ein Wirkungsgrad als Faktor: Werte über 2 stehen in Prozent (96 für 96 %) und werden
        /// durch 100 geteilt, Werte bis 2 sind schon Faktoren (auch über 1, etwa 1,05 eines Brennwertkessels).
        /// </summary>
        public static double WirkungsgradAlsFaktor(double wert)
            => wert > 2.0 ? wert / 100.0 : wert;

        /// <summary>
        /// Der Nennwirkungsgrad eines Kessels zu seinem Brennstoff: bei Öl (Brennstoffart 6 bis 9
        /// und 18 bis 22) der Ölwirkungsgrad, sonst der Gaswirkungsgrad; fehlt dieser (0 oder
        /// weniger), gilt der andere.
        /// </summary>
        public static double Nennwirkungsgrad(double gas, double oel, int brennstoff)
        {
            bool istOel = IstOel(brennstoff);
            double erst = istOel ? oel : gas, sonst = istOel ? gas : oel;
            return erst > 0 ? erst : sonst;
        }

        /// <summary>
        /// Taupunkt des Abgases [°C] und Brennwertgewinn (Anteil am Heizwert, Hs/Hi − 1) eines Brennwertkessels:
        /// bei Öl 47 °C und 0,06, sonst (Gas) 57 °C und 0,11.
        /// </summary>
        public static (double TaupunktC, double Gewinn) Brennwert(int brennstoff) => IstOel(brennstoff) ? (47, 0.06) : (57, 0.11);

        /// <summary>Die Brennstoffart ist Öl (6 bis 9 und 18 bis 22).</summary>
        public static bool IstOel(int brennstoff) => brennstoff >= 6 && brennstoff <= 9 || brennstoff >= 18 && brennstoff <= 22;
    }
}
