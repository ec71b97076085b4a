using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// Ordnet Meldungstext einem Raum oder einer Zone zu. Räume werden vor Zonen gesucht, jeweils zuerst
    /// über die Nummer und dann über den Namen.
    public static class Meldungsbezug
    {
        public const string RAUM = "RAUM";
        public const string ZONE = "ZONE";

        /// (art, bezeichnung); null, wenn die Meldung keinem Element zugeordnet werden kann.
        public static (string Art, string Wert)? Finden(
            IEnumerable<string> werte,
            IEnumerable<(string, string)> raeume,
            IEnumerable<(string, string)> zonen)
        {
            List<string> kandidaten = Teile(werte).ToList();
            if (kandidaten.Count == 0) return null;
            // Entries without a number are dropped, since a default tuple with a null number is
            // how a miss is recognized.
            List<(string, string)> rs = (raeume ?? Enumerable.Empty<(string, string)>()).Where(x => !string.IsNullOrEmpty(x.Item1)).ToList();
            List<(string, string)> zs = (zonen ?? Enumerable.Empty<(string, string)>()).Where(x => !string.IsNullOrEmpty(x.Item1)).ToList();
            // All values are tried as rooms before any as a zone, so a later room match beats an
            // earlier zone match.
            foreach (string k in kandidaten)
            {
                (string, string) t = rs.FirstOrDefault(x => string.Equals(x.Item1, k, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(t.Item1)) return (RAUM, t.Item1);
                // Names are trimmed and compared case-sensitively; the number, not the name, is
                // returned.
                t = rs.FirstOrDefault(x => string.Equals((x.Item2 ?? "").Trim(), k, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(t.Item1)) return (RAUM, t.Item1);
            }
            foreach (string k in kandidaten)
            {
                (string, string) z = zs.FirstOrDefault(x => string.Equals(x.Item1, k, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(z.Item1)) return (ZONE, z.Item1);
                z = zs.FirstOrDefault(x => string.Equals((x.Item2 ?? "").Trim(), k, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(z.Item1)) return (ZONE, z.Item1);
            }
            return null;
        }

        /// Die einzelnen Werte einer Meldung: jeder Wert getrimmt und, wenn er durch ", " getrennte
        /// Teile enthält, zusätzlich jeder dieser Teile.
        private static IEnumerable<string> Teile(IEnumerable<string> werte)
        {
            foreach (string w in werte ?? Enumerable.Empty<string>())
            {
                if (string.IsNullOrWhiteSpace(w)) continue;
                // The whole value comes before its parts: "1.01, Büro" gives "1.01, Büro", then
                // "1.01", then "Büro".
                yield return w.Trim();
                if (!w.Contains(", ")) continue;
                foreach (string s in w.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string t = s.Trim();
                    if (t.Length > 0 && t != "…") yield return t;
                }
            }
        }
    }
}
