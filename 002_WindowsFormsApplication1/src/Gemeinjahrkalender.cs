using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Kalenderraster eines Bezugsjahres, auf 365 Tage (Gemeinjahr) abgebildet: der
    /// Wochentag des 1. Januar und die Lage der beweglichen Tage, die ein Gemeinjahr nicht
    /// von selbst kennt.
    /// </summary>
    /// <param name="W0">Wochentag des 1. Januar, Montag = 0 bis Sonntag = 6.</param>
    /// <param name="Ostersonntag">Kalendertag (1 bis 365) des Ostersonntags.</param>
    /// <param name="BussUndBettag">Kalendertag (1 bis 365) des Buß- und Bettags.</param>
    public sealed record Gemeinjahrkalender(int W0, int Ostersonntag, int BussUndBettag)
    {
        /// <summary>
        /// Das Raster des Jahres: Ostern nach dem gregorianischen Osteralgorithmus, der Buß- und
        /// Bettag als Mittwoch vor dem 23. November. In einem Schaltjahr entfällt der 29. Februar.
        /// </summary>
        public static Gemeinjahrkalender AusJahr(int jahr)
        {
            var neujahr = new DateTime(jahr, 1, 1);
            int w0 = ((int)neujahr.DayOfWeek + 6) % 7;
            var buss = new DateTime(jahr, 11, 22);
            while (buss.DayOfWeek != DayOfWeek.Wednesday) buss = buss.AddDays(-1);
            return new Gemeinjahrkalender(w0, Gemeinjahrestag(Ostern(jahr)), Gemeinjahrestag(buss));
        }

        private static int Gemeinjahrestag(DateTime d)
            => DateTime.IsLeapYear(d.Year) && d.Month > 2 ? d.DayOfYear - 1 : d.DayOfYear;

        private static DateTime Ostern(int jahr)
        {
            int a = jahr % 19, b = jahr / 100, c = jahr % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int monat = (h + l - 7 * m + 114) / 31;
            int tag = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(jahr, monat, tag);
        }
    }
}
