using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Einstufung eines Raums als wohn- oder gewerbetypisch nach seinem
/// Namenstext, seiner Profilnummer und seinem Raumtyp.
/// <para>
/// Die Namenslisten werden gegen den normalisierten Namenstext gelesen;
/// Gewerbebegriffe stehen vor den Wohnbegriffen.
/// </para>
/// </summary>
static class Raumnutzungsklasse
{
    /// <summary>
    /// Begriffe, die auf gewerbliche Nutzung deuten.
    /// </summary>
    internal static readonly string[] GEWERBE =
    [
        // Büro
        "buero", "office", "verwaltung", "sekretariat", "administration",
        "empfang", "reception", "schalter",
        // Besprechung/Konferenz/Schulung
        "besprech", "konferenz", "sitzung", "meeting", "conference",
        "schulung", "seminar", "training", "klassen", "unterricht",
        "classroom", "hoersaal", "auditorium", "lecture",
        // Produktion/Lager-Gewerbe
        "halle", "warehouse", "werkstatt", "workshop",
        "produktion", "production", "fertigung", "montage", "manufactur",
        // Verkauf/Warenausgabe
        "laden", "verkauf", "shop", "sales", "retail", "showroom",
        // Medizin
        "praxis", "behandlung", "untersuchung", "therapie", "massage",
        "warte", "treatment", "examination", "clinic", "klinik",
        "patient", "krankenzimmer", "pflege",
        // Gastgewerbe
        "gastraum", "gastst", "restaurant", "schankraum", "bistro", "cafe", "café",
        // Gemeinschaft/Sport
        "kantine", "mensa", "speisesaal", "canteen", "cafeteria",
        "grosskueche", "hotel", "labor", "server", "rechenzentrum",
        "data center", "datacenter", "kindergarten", "kita",
        "fitnessstudio", "sporthalle", "turnhalle", "gymnasium"
    ];

    /// <summary>Wird nur gelesen, wenn kein Gewerbe-Begriff passt.</summary>
    internal static readonly string[] WOHNEN =
    [
        // Wohnräume
        "wohn", "schlaf", "kind", "arbeitszimmer", "ankleide", "gaeste",
        "hobby", "wintergarten", "fitnessraum", "sauna", "kueche", "essen",
        "esszimmer", "essplatz", "essbereich",
        "living", "bedroom", "sleep", "child", "kids", "nursery", "guest",
        "kitchen", "dining", "residential", "apartment", "dwelling",
        // Nasszelle
        "bad", "wc", "dusch", "sanitaer",
        "toilet", "restroom", "bath", "shower",
        // Verkehr/Eingang
        "flur", "diele", "treppe", "verkehr", "windfang", "eingang", "vorraum",
        "gang", "aufzug", "corridor", "hallway", "stair", "landing",
        "entrance", "circulation", "elevator",
        // Nebengelass
        "abstell", "lager", "nebenraum", "hauswirtschaft", "hwr",
        "wasch", "trockenraum", "keller", "technik", "heizraum", "heizung",
        "hausanschluss", "elektro", "schacht",
        // Wohnnebengelass
        "garage", "carport", "dachboden", "dachraum", "spitzboden", "speicher",
        "storage", "closet", "utility", "laundry", "basement", "cellar",
        "attic", "garret", "plant", "mechanical", "boiler", "electrical",
        "shaft"
    ];

    /// <summary>
    /// Profilnummern, die als wohntypisch gelten.
    /// </summary>
    internal static readonly IReadOnlySet<int> WOHNPROFILE = new HashSet<int>
    {
        16,
        18,
        19,
        20,
        70,
        71
    };

    /// <summary>
    /// Offene Profilnummern: sie entscheiden nichts, die Einstufung bleibt
    /// unbekannt.
    /// </summary>
    private static readonly IReadOnlySet<int> OFFENE_PROFILE = new HashSet<int>
    {
        17,
        44,
        45,
        46,
        47
    };

    /// <summary>
    /// Namenstext → Stufe und gefundener Begriff. Gewerbebegriffe werden vor
    /// den Wohnbegriffen geprüft.
    /// </summary>
    internal static (Nutzungsklasse Stufe, string? Begriff) Text(string? text)
    {
        string t = Beheizungsvorgabe.Normal(text);
        // Empty or whitespace-only names after normalization give Unbekannt rather than scanning
        // the lists.
        if (t.Length == 0)
        {
            return (Nutzungsklasse.Unbekannt, null);
        }
        // Substring match, so order decides overlaps: "kinderGARTEN" hits "kindergarten" here
        // before "kind" or "garten"-like residential terms; "sporthalle" would also hit "halle".
        // Moving a term between lists changes which one wins.
        foreach (string b in GEWERBE)
        {
            // Ordinal match against the normalized text; the list entries are lower case without
            // umlauts, so they only match if Normal produces that form.
            if (t.Contains(b, StringComparison.Ordinal))
            {
                return (Nutzungsklasse.Gewerbetypisch, b);
            }
        }
        // Only reached when no commercial term matched, so a name like "Buero Flur" is commercial
        // although "flur" is residential.
        foreach (string b in WOHNEN)
        {
            if (t.Contains(b, StringComparison.Ordinal))
            {
                return (Nutzungsklasse.Wohntypisch, b);
            }
        }
        return (Nutzungsklasse.Unbekannt, null);
    }

    /// <summary>
    /// Profilnummer → Stufe. Fehlende, offene und unbekannte Nummern ergeben
    /// <see cref="Nutzungsklasse.Unbekannt"/>; 1 bis 43 gelten als gewerbetypisch.
    /// </summary>
    internal static Nutzungsklasse Profil(int? nummer)
    {
        if (nummer is not { } n)
        {
            return Nutzungsklasse.Unbekannt;
        }
        // Residential and open numbers are tested before the 1..43 range, so 16–20 are treated as
        // residential or open even though they lie inside that range.
        if (WOHNPROFILE.Contains(n))
        {
            return Nutzungsklasse.Wohntypisch;
        }
        if (OFFENE_PROFILE.Contains(n))
        {
            return Nutzungsklasse.Unbekannt;
        }
        // Numbers outside 1..43 that are in neither set, for example 0, 50 or negative values,
        // fall through to Unbekannt.
        if (n is >= 1 and <= 43)
        {
            return Nutzungsklasse.Gewerbetypisch;
        }
        return Nutzungsklasse.Unbekannt;
    }

    /// <summary>
    /// Raumnutzungsklasse eines Raums: zuerst Langname, dann Name, dann
    /// Profilnummer, zuletzt Raumtyp. Ein Wohnname bei gewerbetypischem
    /// Profil ist ein Widerspruch.
    /// </summary>
    internal static Nutzungsklasse Raum(AbbildRaum? r, int? profilnummer = null)
    {
        if (r == null)
        {
            return Nutzungsklasse.Unbekannt;
        }
        // Long name is tried first; the short name is used only when the long name gives
        // Unbekannt.
        foreach (string? name in new[] { r.Langname, r.Name })
        {
            (Nutzungsklasse stufe, string? _) = Text(name);
            // A residential name under a commercial profile returns Widerspruch, for example name
            // "Wohnen" with profile 5. A commercial name under a residential profile is not
            // flagged and simply returns Gewerbetypisch.
            if (stufe == Nutzungsklasse.Wohntypisch && Profil(profilnummer) == Nutzungsklasse.Gewerbetypisch)
            {
                return Nutzungsklasse.Widerspruch;
            }
            if (stufe is Nutzungsklasse.Wohntypisch or Nutzungsklasse.Gewerbetypisch)
            {
                return stufe;
            }
        }
        // The profile decides only when neither name gave a result. A profile of 17 or a missing
        // profile falls through to the room type.
        Nutzungsklasse profil = Profil(profilnummer);
        if (profil != Nutzungsklasse.Unbekannt)
        {
            return profil;
        }
        // The room type is the last fallback, and no conflict check against the profile is done
        // for it.
        return Text(r.Raumtyp).Stufe;
    }
}
