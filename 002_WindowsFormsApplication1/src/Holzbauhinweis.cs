namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// Erkennt, ob ein Aufbau ganz aus Holzstoff besteht.
    internal static class Holzbauhinweis
    {
        internal const string HOLZ = "HOLZ";

        /// Deutsche Holzstoff-Woerter samt englischer Bezeichnung.
        internal static readonly IReadOnlyList<string> TEILWOERTER =
            new[] { "holz", "staender", "riegel", "sparren", "timber", "rafter" };

        /// Ein Gruppentreffer am Namen entscheidet; sonst zaehlen die Holz-Teilwoerter.
        internal static bool AusName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            var treffer = Aufbaugruppenabgleich.Abgleichen(name);
            // A group match on the name decides on its own. A match on a non-timber group returns
            // false even if "holz" appears in the name.
            if (treffer != null) return treffer.Gruppe == HOLZ;

            // If there is no core, an empty string is used, so no word can match and the result is
            // false.
            var kern = Baustoffabgleich.Normalisieren(name).Kern ?? "";
            // Die Teilwoerter zaehlen nur, wenn kein Synonym einer anderen Gruppe als Wort im Namen steht.
            if (Aufbaugruppenabgleich.SYNONYME.Any(s => s.Item3 != HOLZ && Wort(kern, s.Item1)))
                return false;
            // This is a substring test, so compounds that contain "holz" also count.
            return TEILWOERTER.Any(w => kern.Contains(w, StringComparison.Ordinal));
        }

        internal static bool AusAufbau(AbbildAufbau a)
        {
            if (a == null) return false;

            // With one section or fewer, only the group check below decides.
            if (a.Abschnitte.Count > 1)
            {
                // Bei mehreren Abschnitten genuegt eine Abschnittschicht aus Holz.
                if (a.Schichten.Any(s => s.Abschnitt.HasValue && IstHolz(s))) return true;
            }

            var gruppen = new HashSet<string>(StringComparer.Ordinal);
            var ausNamen = Aufbaugruppenabgleich.Abgleichen(a.Name);
            if (ausNamen != null) gruppen.Add(ausNamen.Gruppe);
            foreach (var s in a.Schichten)
            {
                // Layers whose group code is set but is not a type group add no group.
                if (Aufbaugruppenabgleich.IstTypgruppe(s.GruppeCode))
                    gruppen.Add(s.GruppeCode);
                else if (s.GruppeCode == null)
                {
                    // Ohne Gruppencode: der Schichtname entscheidet.
                    var g = Aufbaugruppenabgleich.Abgleichen(s.Name);
                    if (g != null) gruppen.Add(g.Gruppe);
                }
            }
            // Timber only when HOLZ is the one and only group found. An empty set or any mix with
            // another group gives false.
            return gruppen.Count == 1 && gruppen.Contains(HOLZ);
        }

        private static bool IstHolz(AbbildSchicht s)
        {
            if (s.GruppeCode == null)
            {
                // Ohne Gruppencode entscheidet der Name.
                var g = Aufbaugruppenabgleich.Abgleichen(s.Name);
                return g?.Gruppe == HOLZ;
            }
            return s.GruppeCode == HOLZ;
        }

        /// <summary>
        /// The space padding makes this a whole-word test: "stahl" matches "stahl beton" but not
        /// "stahlbeton".
        /// </summary>
        private static bool Wort(string kern, string wort) =>
            (" " + kern + " ").Contains(" " + wort + " ", StringComparison.Ordinal);

        internal static bool AusBauteil(AbbildBauteil b) =>
            b != null && (AusName(b.Name) || AusName(b.Typname) || AusAufbau(b.Aufbau));
    }
}
