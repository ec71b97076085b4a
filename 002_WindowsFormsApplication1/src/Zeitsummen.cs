namespace WindowsFormsApplication1 {
    /// <summary>Monatseinteilung des Rechenjahres (365 Tage, kein Schaltjahr) für die Ladekette.</summary>
    public static class Zeitsummen {
        /// <summary>Tage der zwölf Monate eines Jahres mit 365 Tagen.</summary>
        public static readonly int[] MONATSTAGE = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Monat (0 Januar bis 11 Dezember) des Jahrestags <paramref name="tag"/> (0 bis 364);
        /// Tage jenseits des Jahresendes zählen zum Dezember, negative zum Januar.
        /// </summary>
        public static int MonatDesTages(int tag) {
            int rest = tag;
            for (int m = 0; m < 12; m++) {
                if (rest < MONATSTAGE[m]) {
                    return m;
                }
                rest -= MONATSTAGE[m];
            }
            return 11;
        }
    }
}
