using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Feiertage der Bundesländer: zu den bundesweiten Feiertagen
    /// (<see cref="DbWerte.KOND_FEIERTAGE"/>) die landesweiten Feiertage je Land, als Regeln
    /// der <see cref="Feiertage"/>. Die Länder stehen unter ihrem Kürzel (etwa BY).
    /// </summary>
    public static class Landesfeiertage
    {
        /// <summary>Die landesweiten Feiertage je Land, über die bundesweiten hinaus.</summary>
        private static readonly IReadOnlyDictionary<string, string[]> LANDESREGELN =
            new Dictionary<string, string[]>(StringComparer.Ordinal)
            {
                ["BB"] = new[] { "REFORMATIONSTAG" },
                ["BE"] = new[] { "FRAUENTAG" },
                ["BW"] = new[] { "HEILIGE_DREI_KOENIGE", "FRONLEICHNAM", "ALLERHEILIGEN" },
                ["BY"] = new[] { "HEILIGE_DREI_KOENIGE", "FRONLEICHNAM", "ALLERHEILIGEN" },
                ["HB"] = new[] { "REFORMATIONSTAG" },
                ["HE"] = new[] { "FRONLEICHNAM" },
                ["HH"] = new[] { "REFORMATIONSTAG" },
                ["MV"] = new[] { "FRAUENTAG", "REFORMATIONSTAG" },
                ["NI"] = new[] { "REFORMATIONSTAG" },
                ["NW"] = new[] { "FRONLEICHNAM", "ALLERHEILIGEN" },
                ["RP"] = new[] { "FRONLEICHNAM", "ALLERHEILIGEN" },
                ["SH"] = new[] { "REFORMATIONSTAG" },
                ["SL"] = new[] { "FRONLEICHNAM", "MARIAE_HIMMELFAHRT", "ALLERHEILIGEN" },
                ["SN"] = new[] { "REFORMATIONSTAG", "BUSS_UND_BETTAG" },
                ["ST"] = new[] { "HEILIGE_DREI_KOENIGE", "REFORMATIONSTAG" },
                ["TH"] = new[] { "WELTKINDERTAG", "REFORMATIONSTAG" },
            };

        /// <summary>Die Kürzel der Bundesländer.</summary>
        public static readonly IReadOnlyList<string> BUNDESLAENDER =
            LANDESREGELN.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray();

        /// <summary>Ob das Kürzel ein bekanntes Bundesland ist (Groß-/Kleinschreibung zählt).</summary>
        public static bool Bekannt(string land) => land != null && LANDESREGELN.ContainsKey(land);

        /// <summary>
        /// Die Feiertagsregeln eines Landes: die bundesweiten, dann die des Landes; ohne
        /// bekanntes Land nur die bundesweiten.
        /// </summary>
        public static IReadOnlyList<string> Regeln(string land) =>
            Bekannt(land) ? DbWerte.KOND_FEIERTAGE.Concat(LANDESREGELN[land]).ToArray() : DbWerte.KOND_FEIERTAGE;

        /// <summary>Die Kalendertage (1 bis 365) der Feiertage des Landes im Raster, aufsteigend.</summary>
        public static IReadOnlyList<int> Tage(string land, Gemeinjahrkalender raster)
        {
            if (raster == null) throw new ArgumentNullException(nameof(raster));
            return Regeln(land).Select(r => Feiertage.Jahrestag(r, raster))
                .Where(t => t >= 1 && t <= 365).Distinct().OrderBy(t => t).ToArray();
        }
    }
}
