namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bodenalbedo der Photovoltaik-Erzeuger.
    ///
    /// Der Wert hängt am Erzeuger, die Vorgabe steht hier an einer Stelle.
    /// </summary>
    public static class Bodenalbedo
    {
        /// <summary>Die Vorgabe.</summary>
        public const double VORGABE = 0.2;

        /// <summary>Untergrenze des zulässigen Bereichs.</summary>
        public const double MIN = 0.0;

        /// <summary>Obergrenze des zulässigen Bereichs.</summary>
        public const double MAX = 1.0;

        /// <summary>
        /// Albedo fürs Rechnen. Ein Wert außerhalb von [0, 1] oder NaN wird
        /// durch die Vorgabe ersetzt.
        /// </summary>
        public static double Wert(double? gepflegt)
        {
            if (!gepflegt.HasValue) return VORGABE;
            double a = gepflegt.Value;
            // NaN needs its own test because every comparison with NaN is false. The bounds are
            // inclusive: 0 and 1 are kept, while 1.5 or -0.1 give 0.2.
            if (double.IsNaN(a) || a < 0.0 || a > 1.0) return VORGABE;
            return a;
        }

        /// <summary>Albedo einer Anlage, ohne sie sind es 0,2.</summary>
        public static double Wert(WErzeugerModel anlage)
        {
            return Wert(anlage?.Albedo);
        }

        /// <summary>
        /// Nur 0 bis 1 ist zulässig.
        /// Leer ist zulässig, die Vorgabe gilt dann.
        /// </summary>
        public static bool Zulaessig(double? wert)
        {
            // This is the same rule as in Wert, so any accepted value is used unchanged in
            // calculations.
            return !wert.HasValue
                || (!double.IsNaN(wert.Value) && wert.Value >= 0.0 && wert.Value <= 1.0);
        }
    }
}
