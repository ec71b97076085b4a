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
    }
}
