/*
 * Matches a cleaned room-name stem against substring patterns to get profile numbers and to flag
 * living, apartment and kitchen use. Kandidaten walks ZEILEN from top to bottom and returns the
 * candidate array of the first row with any pattern inside the stem, so row order decides
 * overlaps. Wohnen, Wohnung and Kueche apply the same trimming and lowercasing with their own
 * pattern lists and return false for null or blank input. Kandidaten hands out the table's own
 * arrays, so every caller gets the same instances.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Erkennt aus einem bereinigten Raumnamensstamm über enthaltene Namensbestandteile die
/// Profilnummern; es gilt die erste passende Zeile.
/// </summary>
internal static class Raumnamentafel {

    /// <summary>
    /// Marker for a living use among the profile numbers; nameof gives it the value "W", the same
    /// as Raumprofilschluessel.WOHNEN.
    /// </summary>
    private const string W = nameof(W);

    /// <summary>
    /// Die Profilnummern der ersten Zeile, deren Muster im Stamm vorkommt; sonst leer.
    /// </summary>
    internal static IReadOnlyList<string> Kandidaten(string? stamm) {
        // All patterns are lowercase, so the stem is lowercased with the invariant culture;
        // "CHEFBÜRO" and "Chefbüro" both become "chefbüro" before the ordinal comparison.
        string s = (stamm ?? "").Trim().ToLowerInvariant();
        // A null or blank stem matches no row and gives an empty list.
        if (s.Length == 0)
            return Array.Empty<string>();
        // First match wins: "Chefbüro" hits the first row and yields "1" before the general "büro"
        // row can yield 1, 2, 3, and "workshop" sits above the sales row so its "shop" is not read
        // as sales. "Teeküche" reaches the kitchen row and yields W, 14, 15, even though Kueche
        // returns false for it.
        foreach ((string[] muster, string[] kandidaten) in ZEILEN)
            if (muster.Any(m => s.Contains(m, StringComparison.Ordinal)))
                return kandidaten;
        // With no matching row the list is empty; Raumartquelle.Lesen then moves on to the next
        // source, such as the classification or the long name.
        return Array.Empty<string>();
    }

    /// <summary>
    /// Ob der Stamm einen Wohn- oder Schlafraum bezeichnet.
    /// </summary>
    internal static bool Wohnen(string? stamm) {
        string s = (stamm ?? "").Trim().ToLowerInvariant();
        // Unlike the last table row, the plain word "zimmer" does not count here, so "Hotelzimmer"
        // gives false.
        return s.Length > 0 &&
               new[] { "wohn", "schlaf", "kinderzimmer", "living", "bedroom" }
                   .Any(m => s.Contains(m, StringComparison.Ordinal));
    }

    /// <summary>
    /// Ob der Stamm eine Wohnung bezeichnet.
    /// </summary>
    internal static bool Wohnung(string? stamm) {
        string s = (stamm ?? "").Trim().ToLowerInvariant();
        // The pattern "flat " keeps its trailing space, and the stem has already been trimmed, so
        // it matches only when more text follows, as in "flat 3", and not "flat" alone.
        return s.Length > 0 &&
               new[] { "wohnung", "whg", "apartment", "flat " }
                   .Any(m => s.Contains(m, StringComparison.Ordinal));
    }

    /// <summary>
    /// Ob der Stamm eine Küche bezeichnet; Tee- und Spülküchen zählen nicht.
    /// </summary>
    internal static bool Kueche(string? stamm) {
        string s = (stamm ?? "").Trim().ToLowerInvariant();
        // The exclusions are checked before the kitchen words, so "Teeküche" and "Spülküche"
        // return false although they contain "küche"; any stem containing "tee" or "spül" is
        // excluded the same way.
        return s.Length > 0 &&
               !s.Contains("tee", StringComparison.Ordinal) &&
               !s.Contains("spül", StringComparison.Ordinal) &&
               new[] { "küche", "kueche", "kitchen" }
                   .Any(m => s.Contains(m, StringComparison.Ordinal));
    }

    /// <summary>
    /// Die Zeilen aus Namensmustern und Profilnummern; speziellere Muster stehen vor allgemeineren.
    /// </summary>
    internal static readonly IReadOnlyList<(string[] Muster, string[] Kandidaten)> ZEILEN = new (string[], string[])[] {
        (new[] { "einzelbüro", "einzelbuero", "chefbüro", "chefbuero", "private office" }, new[] { "1" }),
        (new[] { "gruppenbüro", "gruppenbuero" }, new[] { "2" }),
        (new[] { "großraum", "grossraum", "open plan", "open-plan" }, new[] { "3" }),
        (new[] { "besprech", "sitzung", "konferenz", "seminar", "meeting", "conference" }, new[] { "4" }),
        (new[] { "empfang", "schalter", "kundenhalle", "reception", "counter" }, new[] { "5" }),
        (new[] { "workshop" }, new[] { "22", "23", "24" }),
        (new[] { "verkauf", "laden", "shop", "sales" }, new[] { "6" }),
        (new[] { "klassen", "unterricht", "classroom" }, new[] { "8" }),
        (new[] { "hörsaal", "hoersaal", "auditorium", "lecture" }, new[] { "9" }),
        (new[] { "patient", "bettenzimmer", "krankenzimmer" }, new[] { "10" }),
        (new[] { "hotelzimmer", "gästezimmer", "gaestezimmer", "personalzimmer", "guest room", "fremdenzimmer" }, new[] { "11" }),
        (new[] { "kantine", "mensa", "speisesaal", "essen", "canteen", "cafeteria" }, new[] { "12" }),
        (new[] { "restaurant", "gastst", "gastraum", "schankraum", "bistro", "café", "cafe", "dining" }, new[] { "13" }),
        (new[] { "kühlraum", "kuehlraum", "kühlzelle", "kuehlzelle", "getränke", "getraenke", "vorratsraum", "spülküche", "spuelkueche", "cold store" }, new[] { "15" }),
        (new[] { "küche", "kueche", "kitchen" }, new[] { W, "14", "15" }),
        (new[] { "wc", "toilet", "bad", "bath", "dusch", "shower", "umkleide", "locker", "sanit", "washroom", "waschraum" }, new[] { W, "16" }),
        (new[] { "aufenthalt", "pausenraum", "sozialraum", "lounge", "break room" }, new[] { "17" }),
        (new[] { "treppe", "stair" }, new[] { "19" }),
        (new[] { "flur", "diele", "windfang", "eingang", "corridor", "hallway", "entrance", "vorraum" }, new[] { W, "19" }),
        (new[] { "foyer", "lobby" }, new[] { "26" }),
        (new[] { "lagerhalle", "hochregal", "warehouse" }, new[] { "43" }),
        (new[] { "server", "rechenzentrum", "edv", "data center", "datacenter" }, new[] { "21" }),
        (new[] { "lager", "abstell", "keller", "archiv", "technik", "heizraum", "heizung", "hausanschluss", "schacht", "aufzug", "elektro", "putzraum", "müll", "muell", "entsorgung", "garage", "carport", "dachboden", "spitzboden", "storage", "store", "basement", "attic", "plant", "mechanical", "electrical", "shaft" }, new[] { "20" }),
        (new[] { "turnhalle", "sporthalle", "kegelbahn", "ballraum", "gymnastik", "gymnasium", "sports hall" }, new[] { "33" }),
        (new[] { "produktion", "werkstatt", "montage", "fertigung", "betrieb", "halle", "production", "assembly", "manufactur" }, new[] { "22", "23", "24" }),
        (new[] { "bühne", "buehne", "stage" }, new[] { "27" }),
        (new[] { "ausstellung", "museum", "exhibition", "gallery" }, new[] { "29" }),
        (new[] { "bibliothek", "lesesaal", "library" }, new[] { "30" }),
        (new[] { "sauna" }, new[] { "36" }),
        (new[] { "fitness", "kraftraum", "gym" }, new[] { "37" }),
        (new[] { "labor", "laboratory" }, new[] { "38" }),
        (new[] { "untersuchung", "behandlung", "massage", "arzt", "praxis", "examination", "treatment" }, new[] { "39" }),
        (new[] { "büro", "buero", "office" }, new[] { "1", "2", "3" }),
        (new[] { "wohn", "schlaf", "kinderzimmer", "living", "bedroom", "sleep", "zimmer" }, new[] { W, "17" }),
    };
}
