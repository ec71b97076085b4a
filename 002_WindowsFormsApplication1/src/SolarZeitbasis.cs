using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeitbasis der Solar-Profile in der SpeicherDB: Index 0..8759 = Ortszeit des Standorts (8760 h/Jahr,
    /// ohne Sommerzeit-Sprung — immer dieselbe Darstellung für alle Standorte).
    /// 
    /// Übergang MEZ nach MESZ: letzter Sonntag im März; zurück nach MEZ: letzter Sonntag im Oktober.
    /// </summary>
    public static class SolarZeitbasis
    {
        public const int STUNDEN_JAHR = 8760;
        public const int TAGE_JAHR = 365;
        public const int OFFSET_MEZ = 1;
        public const int OFFSET_MESZ = 2;

        /// <summary>Sommerzeit-Beginn: letzter Sonntag im März, 02:00 MEZ (Ortszeit Standort) = 01:00 UTC.</summary>
        public static int TagSommerzeitBeginn(int referenzjahr) => TagImRaster(LetzterSonntag(referenzjahr, 3));
        /// <summary>Sommerzeit-Ende: letzter Sonntag im Oktober, 03:00 MESZ (Ortszeit) = 01:00 UTC.</summary>
        public static int TagSommerzeitEnde(int referenzjahr) => TagImRaster(LetzterSonntag(referenzjahr, 10));

        /// <summary>Gilt MESZ (Sommerzeit) für diese Ortszeit-Stunde im Referenzjahr?</summary>
        public static bool IstSommerzeit(int ortszeitIndex, int referenzjahr)
        {
            // Indexes outside 0..8759 count as MEZ.
            if (ortszeitIndex < 0 || ortszeitIndex >= STUNDEN_JAHR) return false;
            int tv = (ortszeitIndex / 24) + 1;   // Tag im Jahr, 1..365 (ohne Schaltjahr-Tag 366)
            int std = ortszeitIndex % 24;        // Ortszeit-Stunde 0..23
            int bg = TagSommerzeitBeginn(referenzjahr), en = TagSommerzeitEnde(referenzjahr);
            // Local hour 2 on the start day does not exist in reality, but here it is already
            // treated as MESZ.
            bool nachBeginn = tv > bg || (tv == bg && std >= 2);   // Beginn 02:00 MEZ
            // Local hour 2 on the end day still counts as MESZ. The grid holds that repeated hour
            // only once.
            bool vorEnde = tv < en || (tv == en && std < 3);       // Ende 03:00 MESZ (Folgezeile = MEZ)
            return nachBeginn && vorEnde;
        }

        /// <summary>Offset in Stunden: 2 wenn MESZ, 1 wenn MEZ.</summary>
        public static int Offset(int ortszeitIndex, int referenzjahr) => IstSommerzeit(ortszeitIndex, referenzjahr) ? OFFSET_MESZ : OFFSET_MEZ;

        /// <summary>UTC-Index zur Ortszeit-Stunde: utc = LT - Offset.</summary>
        public static int UtcIndex(int ortszeitIndex, int referenzjahr)
        {
            int u = ortszeitIndex - Offset(ortszeitIndex, referenzjahr);
            // Local hour 0 on 1 January with offset 1 wraps to 8759, the last hour of the same
            // profile year.
            if (u < 0) u += STUNDEN_JAHR;
            return u;
        }

        /// <summary>Zuordnung UtcIndex[ortszeitIndex] für das Referenzjahr — einmal pro Aufruf berechnen statt pro Index.</summary>
        public static int[] Zuordnung(int referenzjahr)
        {
            var z = new int[STUNDEN_JAHR];
            // Entry i is the UTC index of local hour i. For example, winter hour 12 maps to 11,
            // and summer hour 12 maps to 10.
            for (var i = 0; i < STUNDEN_JAHR; i++) z[i] = UtcIndex(i, referenzjahr);
            return z;
        }

        /// <summary>Diagnose: die beiden Umstelltage des Referenzjahres, z.B. "31.03./26.10.".</summary>
        public static string UmstelltageText(int referenzjahr) => LetzterSonntag(referenzjahr, 3).ToString("dd.MM.", System.Globalization.CultureInfo.InvariantCulture) + "/" + LetzterSonntag(referenzjahr, 10).ToString("dd.MM.", System.Globalization.CultureInfo.InvariantCulture);

        private static DateTime LetzterSonntag(int jahr, int monat)
        {
            if (jahr < 1) jahr = 2025;  // Sicherheitsnetz: ungültiges Referenzjahr
            var d = new DateTime(jahr, monat, DateTime.DaysInMonth(jahr, monat));
            while (d.DayOfWeek != DayOfWeek.Sunday) d = d.AddDays(-1);
            return d;
        }

        private static int TagImRaster(DateTime d)
        {
            // 2001 has no 29 February, so each date maps to its 365-day grid position even in leap
            // years. For example, 31 March gives day 90 instead of 91.
            int v = new DateTime(2001, d.Month, d.Day).DayOfYear; // 2001: kein Schaltjahr-Tag vorhanden
            if (v < 1) v = 1;
            if (v > TAGE_JAHR) v = TAGE_JAHR;
            return v;
        }
    }
}
