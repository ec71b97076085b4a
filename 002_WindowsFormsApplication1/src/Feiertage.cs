using System.Collections.Generic;
using WindowsFormsApplication1;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Feiertags-Regeln des Konditionierungs-Kalenders.
    /// <para>
    /// Eine <b>Regel</b> ist ein stabiler englischer Schluessel aus
    /// <see cref="DbWerte.KOND_FEIERTAGE"/>. Feste Feiertage werden als
    /// Gemeinjahrestag berechnet, bewegliche relativ zum Ostersonntag des
    /// Kalenders, der Buss- und Bettag wird dem Kalender entnommen.
    /// </para>
    /// </summary>
    public static class Feiertage
    {
        /// <summary>Alle Feiertags-Regeln.</summary>
        public static IReadOnlyList<string> Regeln => DbWerte.KOND_FEIERTAGE;

        /// <summary>Ob der Regel-Schluessel zu den bekannten Regeln gehoert.</summary>
        public static bool Bekannt(string regel)
        {
            if (regel == null) return false;
            // The check runs against KOND_FEIERTAGE_ALLE, not the KOND_FEIERTAGE list exposed as
            // Regeln. The comparison is ordinal, so the case must match exactly.
            foreach (string r in DbWerte.KOND_FEIERTAGE_ALLE)
                if (string.Equals(regel, r, System.StringComparison.Ordinal)) return true;
            return false;
        }

        /// <summary>
        /// Kalendertag (1..365) der Feiertags-Regel im angegebenen Gemeinjahr, oder <c>-1</c>
        /// wenn die Regel unbekannt ist oder keinen Tag liefert.
        /// </summary>
        public static int Jahrestag(string regel, Gemeinjahrkalender kalender)
        {
            if (!Bekannt(regel)) return -1;
            // A key that Bekannt accepts but that has no arm below falls through to -1. Only the
            // calendar-based arms read kalender, so fixed holidays also work with a null calendar.
            return regel switch
                   {
                       "NEUJAHR" => Gemeinjahrestag(1, 1),
                       "ERSTER_MAI" => Gemeinjahrestag(5, 1),
                       "EINHEIT" => Gemeinjahrestag(10, 3),
                       "WEIHNACHTEN_1" => Gemeinjahrestag(12, 25),
                       "WEIHNACHTEN_2" => Gemeinjahrestag(12, 26),
                       "HEILIGE_DREI_KOENIGE" => Gemeinjahrestag(1, 6),
                       "FRAUENTAG" => Gemeinjahrestag(3, 8),
                       "MARIAE_HIMMELFAHRT" => Gemeinjahrestag(8, 15),
                       "WELTKINDERTAG" => Gemeinjahrestag(9, 20),
                       "REFORMATIONSTAG" => Gemeinjahrestag(10, 31),
                       "ALLERHEILIGEN" => Gemeinjahrestag(11, 1),
                       "BUSS_UND_BETTAG" => kalender.BussUndBettag,
                       "KARFREITAG" => JeOstern(-2),
                       "OSTERMONTAG" => JeOstern(1),
                       "HIMMELFAHRT" => JeOstern(39),
                       "PFINGSTMONTAG" => JeOstern(50),
                       "FRONLEICHNAM" => JeOstern(60),
                       _ => -1,
                   };

            // The offset is added to the calendar's own Ostersonntag day number and not checked
            // against 1..365. With Ostersonntag on day 100, KARFREITAG is 98 and FRONLEICHNAM is
            // 160.
            int JeOstern(int tage) => kalender.Ostersonntag + tage;
        }

        // ------------------------------------------------------------------
        // Osterdatum und Gemeinjahrestage
        // ------------------------------------------------------------------

        /// <summary>Ostersonntag des Jahres (gregorianischer Osteralgorithmus).</summary>
        public static System.DateTime Ostersonntag(int jahr)
        {
            // Integer arithmetic throughout. n comes out as the month (3 or 4) and o as the day in
            // it. DateTime throws for a year outside 1..9999.
            int a = jahr % 19;
            int b = jahr / 100;
            int c = jahr % 100;
            int d = b / 4;
            int e = b % 4;
            int f = (b + 8) / 25;
            int g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4;
            int k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int n = (h + l - 7 * m + 114) / 31;
            int o = (h + l - 7 * m + 114) % 31 + 1;
            return new System.DateTime(jahr, n, o);
        }

        /// <summary>
        /// Kalendertag (1..365) eines festen Monats/Tages in einem Gemeinjahr, oder <c>-1</c>
        /// fuer ein ungueltiges Datum.
        /// </summary>
        public static int Gemeinjahrestag(int monat, int tagImMonat)
        {
            if (monat < 1 || monat > 12) return -1;
            // February has 28 days in the table, so (2, 29) gives -1.
            if (tagImMonat < 1 || tagImMonat > TageJeMonat[monat - 1]) return -1;
            int ordinal = tagImMonat;
            // Adds all whole months before the given one; (3, 1) gives 1 + 31 + 28 = 60.
            for (int i = 0; i < monat - 1; i++) ordinal += TageJeMonat[i];
            return ordinal;
        }

        /// <summary>
        /// Monat und Tag im Monat zu einem Kalendertag des Gemeinjahres.
        /// </summary>
        public static bool Datum(int jahrestag, out int monat, out int tagImMonat)
        {
            monat = 0;
            tagImMonat = 0;
            if (jahrestag < 1 || jahrestag > 365) return false;
            int rest = jahrestag;
            for (int m = 0; m < 12; m++)
            {
                // Day 60: 60 > 31 leaves 29, 29 > 28 leaves 1, and 1 <= 31 gives March 1. Because
                // the table sums to 365, every day in 1..365 returns inside the loop.
                if (rest <= TageJeMonat[m]) { monat = m + 1; tagImMonat = rest; return true; }
                rest -= TageJeMonat[m];
            }
            return false;
        }

        /// <summary>Tage je Monat im Gemeinjahr.</summary>
        public static readonly int[] TageJeMonat =
            [31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];
    }
}
