using System;

#nullable disable
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kanalrechnung des Kaskadenabzugs: welche Wärmekanäle (<see cref="Kanal"/>) eine
    /// Senke nach ihrer Bedarfsart deckt und wie eine Menge von den offenen Kanalresten abgeht.
    /// </summary>
    public static class Kaskadenschleife
    {
        /// <summary>
        /// Die Kanäle einer Direktsenke nach der Bedarfsart: Heizung, Warmwasser, beides oder
        /// Prozesswärme. <c>null</c> für eine leere oder unbekannte Bedarfsart (alle Kanäle).
        /// </summary>
        public static bool[] DirektsenkeMaske(string bedarfsart)
        {
            var m = new bool[Kanal.ANZAHL];
            switch ((bedarfsart ?? "").Trim().ToUpperInvariant())
            {
                case "HEIZUNG":
                case "HEIZEN":
                    m[Kanal.HEIZUNG] = true;
                    break;
                case "WARMWASSER":
                case "TRINKEN":
                case "BRAUCHWASSER":
                    m[Kanal.BRAUCHWASSER] = true;
                    break;
                case "BEIDES":
                    m[Kanal.HEIZUNG] = true;
                    m[Kanal.BRAUCHWASSER] = true;
                    break;
                case "PROZESS":
                case "PROZESSWAERME":
                    m[Kanal.PROZESS] = true;
                    break;
                default:
                    return null;
            }
            return m;
        }

        /// <summary>
        /// Die Kanäle einer Zeile der Senkenliste: Prozesswärme den Prozesskanal, der Kältekreis
        /// den Kühlkanal, jede andere Senke die ihrer Bedarfsart.
        /// </summary>
        public static bool[] SenkenMaske(Senkenzeile zeile)
        {
            if (zeile == null) return null;
            var m = new bool[Kanal.ANZAHL];
            switch (zeile.Ziel)
            {
                case Senke.Prozesswaerme:
                case Senke.PufferProzess:
                    m[Kanal.PROZESS] = true;
                    return m;
                case Senke.Kaeltekreis:
                    m[Kanal.KUEHLUNG] = true;
                    return m;
                default:
                    return DirektsenkeMaske(zeile.Bedarfsart);
            }
        }

        /// <summary>Die Summe der positiven Kanalreste.</summary>
        public static double RestSumme(double[] rest)
        {
            if (rest == null) return 0;
            double s = 0;
            for (int k = 0; k < Kanal.ANZAHL && k < rest.Length; k++)
                if (rest[k] > 0) s += rest[k];
            return s;
        }

        /// <summary>Zieht die Menge nach der Bedarfsart von den Kanalresten ab; gibt das Abgezogene.</summary>
        public static double SenkeAbziehen(string bedarfsart, double menge, double[] rest)
            => SenkeAbziehen(DirektsenkeMaske(bedarfsart), menge, rest, null);

        /// <summary>
        /// Zieht die Menge von den Resten der gemaskten Kanäle ab (Maske <c>null</c>: alle), Kanal
        /// für Kanal in der <paramref name="reihenfolge"/> (ohne sie aufsteigend), jeder bis auf 0.
        /// Die Reste werden an Ort und Stelle gesenkt; gibt die abgezogene Menge.
        /// </summary>
        public static double SenkeAbziehen(bool[] maske, double menge, double[] rest, int[] reihenfolge)
        {
            if (rest == null || !(menge > 0)) return 0;
            double offen = menge;
            int n = reihenfolge?.Length ?? Math.Min(Kanal.ANZAHL, rest.Length);
            for (int i = 0; i < n && offen > 0; i++)
            {
                int k = reihenfolge != null ? reihenfolge[i] : i;
                if (k < 0 || k >= rest.Length || k >= Kanal.ANZAHL) continue;
                if (maske != null && (k >= maske.Length || !maske[k])) continue;
                if (!(rest[k] > 0)) continue;
                double ab = Math.Min(rest[k], offen);
                rest[k] -= ab;
                offen -= ab;
            }
            return menge - offen;
        }
    }
}
