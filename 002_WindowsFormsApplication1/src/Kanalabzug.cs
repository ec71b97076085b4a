using System;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kanalabzug des Kaskadenabzugs ueber eine Kanalmenge
    /// ({ WW, WE, NT, HS } = Indizes 0..3).
    /// </summary>
    internal static class Kanalabzug
    {
        /// <summary>Summe aller vier Kanalmengen.</summary>
        public static double Summe(double[] rest)
        {
            return Kaskadenschleife.RestSumme(rest);
        }

        /// <summary>
        /// Summe der Kanaele mit Rest > 0, die der Puffer bedient. Ohne
        /// Puffer oder Rest: 0.
        /// </summary>
        public static double OffenFuerSpeicher(SimulationPufferspeicher sp,
            double[] rest)
        {
            if (sp == null || rest == null) return 0;
            double o = 0;
            // At most four channels are read, and a shorter rest array contributes only the
            // entries it has.
            for (int k = 0; k < 4 && k < rest.Length; k++)
                if (rest[k] > 0 && sp.BedientKanal(k)) o += rest[k];
            return o;
        }

        /// <summary>
        /// Summe der offenen Kanalmengen, deren Senke fuer die Bedarfsart
        /// gewaehlt ist (Maske NULL =&gt; alle Kanaele).
        /// </summary>
        public static double Offen(string bedarfsart, double[] rest)
        {
            return OffenMaske(Kaskadenschleife.DirektsenkeMaske(bedarfsart),
                rest);
        }

        /// <summary>
        /// Offen-Summe fuer die echte Senkenliste: ein Kanal zaehlt mit, wenn
        /// ihn eine Zeile ausser einer Puffersenke deckt. NULL =&gt;
        /// Bedarfsart "Beides".
        /// </summary>
        public static double Offen(Senkenliste liste, double[] rest)
        {
            if (rest == null) return 0;
            if (liste == null) return Offen("Beides", rest);
            double o = 0;
            for (int k = 0; k < 4 && k < rest.Length; k++)
                if (!(rest[k] <= 0) && KanalGedeckt(liste, k)) o += rest[k];
            return o;
        }

        /// <summary>
        /// Ist der Kanal direkt versorgt? Mit Senkenliste: Kanal ueber eine
        /// Zeile ausser einer Puffersenke gedeckt. Ohne Liste: Maske fuer
        /// "Beides".
        /// </summary>
        internal static bool KanalDirekt(Senkenliste liste, int kanal)
        {
            // Without a list, the "Beides" mask decides, and an index outside the mask yields
            // false.
            if (liste != null) return KanalGedeckt(liste, kanal);
            bool[] m = Kaskadenschleife.DirektsenkeMaske("Beides");
            return m != null && kanal >= 0 && kanal < m.Length && m[kanal];
        }

        private static bool KanalGedeckt(Senkenliste liste, int kanal)
        {
            for (int z = 0; z < liste.Zeilen.Count; z++)
            {
                Senkenzeile r = liste.Zeilen[z];
                // Buffer sinks and null rows never count as direct coverage.
                if (r == null || r.IstPuffersenke) continue;
                bool[] m = Kaskadenschleife.SenkenMaske(r);
                if (m != null && kanal < m.Length && m[kanal]) return true;
            }
            return false;
        }

        private static double OffenMaske(bool[] maske, double[] rest)
        {
            if (rest == null) return 0;
            double o = 0;
            for (int k = 0; k < 4 && k < rest.Length; k++)
                if ((maske == null || (k < maske.Length && maske[k]))
                    && rest[k] > 0) o += rest[k];
            return o;
        }

        /// <summary>
        /// Zieht die Menge nach der Bedarfsart (Trinken / Heizen / Beides)
        /// von den Kanaelen ab.
        /// </summary>
        public static double Abziehen(string bedarfsart, double menge,
            double[] rest, double[] jeKanal)
        {
            return Abziehen(bedarfsart, menge, rest, jeKanal, null, -1);
        }

        /// <summary>
        /// Wie oben, aber zusaetzlich GEMESSENE Aufschluesselung: was die
        /// Senke je Kanal tatsaechlich abzieht, wird VORHER/NACHHER am Rest
        /// gemessen und in ganglinie/jeKanal/stunde uebernommen.
        /// Ohne Anzeige-Objekt(e) arbeitet der Abzug wie bisher.
        /// </summary>
        public static double Abziehen(string bedarfsart, double menge,
            double[] rest, double[] jeKanal, Kanalganglinie ganglinie,
            int stunde)
        {
            // Nothing is deducted or booked when rest is null or the amount is not positive, and
            // jeKanal and ganglinie stay untouched.
            if (rest == null || menge <= 0) return 0;
            // The snapshot is taken before the deduction, so the returned total is the measured
            // drop across the channels rather than what the sink reports.
            double[] vor = Zwischenablage(rest);
            Kaskadenschleife.SenkeAbziehen(bedarfsart, menge, rest);
            return Aufschluesseln(vor, rest, jeKanal, ganglinie, stunde);
        }

        /// <summary>
        /// Kanalabzug ueber die echte Senkenliste: die Zeilen ausser
        /// Puffersenken ziehen in der Reihenfolge der Liste auf ihre
        /// gemaskten Kanaele ab, jede vom noch verbliebenen Rest der Menge.
        /// Keine Liste =&gt; Bedarfsart "Beides".
        /// </summary>
        public static double Abziehen(Senkenliste liste, double menge,
            double[] rest, double[] jeKanal)
        {
            return Abziehen(liste, menge, rest, jeKanal, null, -1);
        }

        /// <summary>Wie oben mit gemessener Ganglinien-Uebernahme
        /// (Vorher/Nachher).</summary>
        public static double Abziehen(Senkenliste liste, double menge,
            double[] rest, double[] jeKanal, Kanalganglinie ganglinie,
            int stunde)
        {
            if (rest == null || menge <= 0) return 0;
            // Puffersenken werden uebersprungen.
            if (liste == null)
                return Abziehen("Beides", menge, rest, jeKanal, ganglinie,
                    stunde);
            double[] vor = Zwischenablage(rest);
            double resteM = menge;
            // List order is the priority: each row draws only on what earlier rows left of the
            // amount, and the loop ends once the amount is covered.
            for (int z = 0; z < liste.Zeilen.Count && resteM > 0; z++)
            {
                Senkenzeile row = liste.Zeilen[z];
                if (row == null || row.IstPuffersenke) continue;
                // resteM shrinks by what the row reports it took, while the booking below uses the
                // measured per-channel difference.
                resteM -= Kaskadenschleife.SenkeAbziehen(
                    Kaskadenschleife.SenkenMaske(row), resteM, rest, null);
            }
            return Aufschluesseln(vor, rest, jeKanal, ganglinie, stunde);
        }

        private static double[] Zwischenablage(double[] rest)
        {
            // Per-Thread-Puffer: kein geteiltes mutables Feld,
            // parallele Simulationen stoeren sich nicht.
            double[] vor = _vorher;
            // The buffer is reused for every call on this thread, so the next deduction overwrites
            // the returned array and it must not be kept.
            if (vor == null) { vor = new double[4]; _vorher = vor; }
            // Exactly four entries are copied, so rest must hold at least four channels here,
            // unlike the sum helpers, which accept shorter arrays.
            Array.Copy(rest, vor, 4);
            return vor;
        }

        /// <summary>Messung: Vorher minus Nachher je Kanal in
        /// jeKanal/ganglinie/stunde uebernehmen; Gesamtmenge =
        /// Summe der Kanalabzuege.</summary>
        private static double Aufschluesseln(double[] vorher, double[] rest,
            double[] jeKanal, Kanalganglinie ganglinie, int stunde)
        {
            double sum = 0;
            for (int k = 0; k < 4; k++)
            {
                double d = vorher[k] - rest[k];
                // Only an exact zero is skipped; a negative difference, where a channel grew, is
                // also summed and booked.
                if (d == 0) continue;
                sum += d;
                if (jeKanal != null) jeKanal[k] += d;
                if (ganglinie != null) ganglinie.Buchen(k, stunde, d);
            }
            return sum;
        }

        // [ThreadStatic] hat keinen Initializer - Zwischenablage legt den
        // Puffer beim ersten Zugriff im aufrufenden Thread an.
        [ThreadStatic] private static double[] _vorher;
    }
}
