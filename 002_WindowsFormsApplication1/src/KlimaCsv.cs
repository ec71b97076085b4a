namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die geteilten Bausteine der Klima- und Zeitreihen-CSV: die Verschiebung einer Stundenreihe
    /// zwischen den Zeitbezügen und das Datum eines Jahrestags im Gemeinjahr.
    /// </summary>
    public static class KlimaCsv
    {
        private static readonly int[] TAGE_MONAT = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Die Stundenreihe vom Zeitbezug <paramref name="von"/> in den Zeitbezug
        /// <paramref name="nach"/>: MEZ liegt eine Stunde vor UTC, also ist UTC-Stunde i die
        /// MEZ-Stunde i+1. Die Reihe läuft über das Jahresende um; gleicher Zeitbezug gibt eine Kopie.
        /// </summary>
        public static double[] Verschieben(double[] reihe, KlimaZeitbezug von, KlimaZeitbezug nach)
        {
            int n = reihe.Length;
            var erg = new double[n];
            if (n == 0) return erg;
            // Mez, Meez and Beginn share one value, so only the Utc side decides the shift.
            int versatz = von == nach ? 0 : nach == KlimaZeitbezug.Utc ? 1 : -1;
            for (int i = 0; i < n; i++) erg[i] = reihe[((i + versatz) % n + n) % n];
            return erg;
        }

        /// <summary>
        /// Monat und Tag im Monat (beide 1-basiert) des 0-basierten Jahrestags im Gemeinjahr; Tage
        /// jenseits des Jahres gehen ans Jahresende bzw. den Jahresanfang.
        /// </summary>
        public static (int Monat, int Tag) Datum(int jahrestag)
        {
            int rest = System.Math.Clamp(jahrestag, 0, 364);
            int monat = 0;
            while (rest >= TAGE_MONAT[monat]) rest -= TAGE_MONAT[monat++];
            return (monat + 1, rest + 1);
        }
    }
}
