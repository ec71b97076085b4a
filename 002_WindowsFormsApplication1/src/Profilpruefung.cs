using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Plausibilität der Raumprofile: leitet aus Zonenname, Raumnamen und Gebäudeart die
    /// Nutzungsgruppe ab und prüft bzw. schlägt passende Profile aus dem Katalog vor.
    /// </summary>
    public static partial class Profilplausibilitaet
    {
        /// <summary>
        /// Only the first and third parts of each synonym entry are used.
        /// </summary>
        private static IEnumerable<(string[], string[])> ERGAENZUNG =>
            Raumbezeichnung.SYNONYME.Select(z => (z.Item1, z.Item3));

        /// <summary>
        /// Wahr, wenn kein Profil oder das Profil „ohne Nutzung" zugewiesen ist.
        /// </summary>
        public static bool OhneProfil(string profil)
        {
            if (string.IsNullOrWhiteSpace(profil)) return true;
            var p = profil.Trim();
            return string.Equals(p, "ohne Nutzung", StringComparison.OrdinalIgnoreCase)
                || string.Equals(p, Raumprofilzuordnung.Ressource("GIMP_ZONE_OHNE_NUTZUNG") ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Wohngebäude oder nicht? Ohne Angabe null; „nichtwohn…" gilt als Nichtwohngebäude.
        /// </summary>
        public static bool? Wohngebaeude(string gebaeudeart)
        {
            var t = (gebaeudeart ?? "").Trim().ToLowerInvariant();
            if (t.Length == 0) return null;
            // This is checked before the residential markers because "wohn" also occurs inside
            // "nichtwohn".
            if (t.Contains("nichtwohn", StringComparison.Ordinal) ||
                t.Contains("non-resid", StringComparison.Ordinal)) return false;
            return new[] { "wohn", "einfamilien", "mehrfamilien", "reihenhaus", "efh", "mfh", "resident" }
                .Any(m => t.Contains(m, StringComparison.Ordinal));
        }

        /// <summary>Das erste passende Stichwort samt Klartext; ohne Treffer beides leer.</summary>
        internal static (string Token, IReadOnlyList<string> Klartext) Stichwort(string name)
        {
            var n = (name ?? "").Trim().ToLowerInvariant();
            if (n.Length == 0) return ("", Array.Empty<string>());

            // Table rows come before the synonym additions, and the first substring hit wins, so
            // the row order decides which keyword a name gets.
            foreach (var (teile, klartext) in Raumnamentafel.ZEILEN.Concat(ERGAENZUNG))
                foreach (var t in teile)
                    if (n.Contains(t, StringComparison.Ordinal)) return (t, klartext);
            return ("", Array.Empty<string>());
        }

        private static string Gruppe(string kandidat)
        {
            if (kandidat == "W" || Raumprofilschluessel.IstWohnen(kandidat))
                return "WOHNEN";
            var din = Raumprofilschluessel.DinNummer(kandidat);
            // Without a DIN number the result is null, and callers filter such entries out.
            return din is { } n ? DinProfilgruppen.Gruppe(n) : null;
        }

    internal static IReadOnlyCollection<string> Namensgruppen(string zonenname, bool? wohngebaeude)
    {
        var (_, alle) = Stichwort(zonenname);
        return alle
            .Where(k => wohngebaeude != false || k != "W")
            .Select(Gruppe).Where(g => g != null).ToHashSet(StringComparer.Ordinal);
    }
    internal static IReadOnlyCollection<string> Profilgruppen(string profilname, string nummer)
    {
        // A number that resolves to a DIN group takes precedence over anything in the profile
        // name.
        if (Raumprofilschluessel.DinNummer((nummer ?? "").Trim()) is { } n
            && DinProfilgruppen.Gruppe(n) is { } g)
            return new[] { g };
        var profil = (profilname ?? "").ToLowerInvariant();
        var nichtwohn = profil.Contains("nichtwohn", StringComparison.Ordinal);
        // Longer forms are stripped first, so "nichtwohngebäuden" leaves no trailing "n". This
        // keeps the "wohn" inside the compound from counting as residential or feeding the keyword
        // lookup below.
        var prüflingIstWohn = profil.Replace("nichtwohngebäuden", " ")
                                    .Replace("nichtwohngebäude", " ")
                                    .Replace("nichtwohngebaeude", " ");
        if (!nichtwohn && prüflingIstWohn.Contains("wohn", StringComparison.Ordinal))
            return new[] { "WOHNEN" };
        var gruppen = Stichwort(prüflingIstWohn).Klartext
            .Select(Gruppe).Where(x => x != null).ToHashSet(StringComparer.Ordinal);
        // An explicit non-residential name overrides any residential group the keyword produced.
        if (nichtwohn)
            gruppen.Remove("WOHNEN");
        return gruppen;
    }

    /// <summary>Liegt der Prüfling in der Nutzung WOHNEN – und nur in dieser?</summary>
    public static bool IstWohnprofil(string profilname, string nummer)
    {
        var gruppen = Profilgruppen(profilname, nummer);
        // Profiles that map to WOHNEN plus another group do not count.
        return gruppen.Count == 1 && gruppen.Contains("WOHNEN");
    }

    /// <summary>
    /// Die Nutzungsgruppe einer Zone: zuerst nach Stichwort in Zonen- oder Raumnamen, dann nach
    /// der Gebäudeart, sonst offen nach dem Namensstamm.
    /// </summary>
    public static Nutzungsgruppe Nutzung(string zonenname, IEnumerable<string> raumnamen, string gebaeudeart)
    {
        var wohnen = Wohngebaeude(gebaeudeart);

        foreach (var st in new[] { zonenname }.Concat(raumnamen ?? Array.Empty<string>()))
        {
            var (tok, alle) = Stichwort(st);
            var gruppen = alle
                .Where(k => wohnen != false || k != "W")
                .ToList();
            // A name whose candidates are all filtered out falls through to the next room name.
            if (gruppen.Count == 0) continue;
            var wort = Wort(st, tok);
            return new Nutzungsgruppe(Nutzungsstufe.Raumname,
                "2|" + string.Join("/", gruppen), wort, st ?? "",
                gruppen.Count == 1);
        }

        if (wohnen == true)
            return new Nutzungsgruppe(Nutzungsstufe.Gebaeudeart, "3|wohnen", (gebaeudeart ?? "").Trim(), "wohnen", true);

        var stamm = Namensschema.Stamm(zonenname ?? "", "_-./ ");
        // The open stage is never marked unique.
        return new Nutzungsgruppe(Nutzungsstufe.Offen, "4|" + stamm.ToLowerInvariant(), stamm, "", false);
    }

    /// <summary>Das Wort des Namens, das das Stichwort enthält; sonst das Stichwort mit großem Anfangsbuchstaben.</summary>
    /// <param name="name"></param>
    /// <param name="stichwort"></param>
    internal static string Wort(string name, string stichwort)
    {
        if (string.IsNullOrEmpty(stichwort)) return "";
        // Any non-letter, including digits, splits words.
        foreach (var roh in Regex.Split(name ?? "", @"[^\p{L}]+"))
            if (roh.Length > 0 && roh.ToLowerInvariant().Contains(stichwort, StringComparison.Ordinal)) return roh;
        // Keywords are lowercase, so only the first character is raised.
        return char.ToUpper(stichwort[0]
            , System.Globalization.CultureInfo.CurrentCulture) + stichwort[1..];
    }

    private static bool Trifft(string profilname, string kandidat)
    {
        // A residential candidate matches only profiles whose sole group is WOHNEN. Any other
        // candidate requires a non-residential profile whose keyword lists that candidate.
        if (Gruppe(kandidat) == "WOHNEN") return IstWohnprofil(profilname, "");
        var pkl = (profilname ?? "").ToLowerInvariant();
        return !IstWohnprofil(profilname, "") && Stichwort(pkl).Klartext.Contains(kandidat, StringComparer.Ordinal);
    }

    /// <summary>
    /// Schlägt aus dem Katalog das erste Profil vor, das zu einem Stichwort des Zonennamens passt.
    /// </summary>
    public static Profilvorschlag Vorschlag(string zonenname, IEnumerable<Profileintrag> katalog, bool? wohngebaeude)
    {
        var projekt = (katalog ?? Array.Empty<Profileintrag>()).Where(p => p != null).ToList();
        var (token, alle) = Stichwort(zonenname);
        var kandidaten = alle
            .Where(k => wohngebaeude != false || k != "W")
            .ToList();
        foreach (var k in kandidaten)
        {
            // An exact number match beats a name match, and name matching applies only to entries
            // without a number.
            var e = projekt.FirstOrDefault(p => string.Equals((p.Nummer ?? "").Trim(), k, StringComparison.Ordinal))
                 ?? projekt.FirstOrDefault(p => string.IsNullOrWhiteSpace(p.Nummer) && Trifft(p.Name, k));
            // The proposal is unique only if a single candidate survived the filter.
            if (e != null) return new Profilvorschlag(e, kandidaten.Count == 1, token);
        }
        return new Profilvorschlag(null, false, token);
    }
}

/// <summary>
/// Schlüssel eines Bauteiltyps aus Art, Bezeichnungsstamm und Typgruppe.
/// </summary>
public sealed record Typschluessel(string Art, string Stamm, string Typgruppe)
{
    /// <summary>Der Vergleichsschlüssel „Art|stamm|Typgruppe".</summary>
    public string Schluessel => Art + "|" + (Stamm ?? "").ToLowerInvariant() + "|" + Typgruppe;

    /// <summary>Lesbare „Art · Stamm · Typ" Fassung Schlüssel.</summary>
    public string Text =>
        string.Join(" · ", new[] { Art, Stamm, Typgruppe }.Where(t => !string.IsNullOrWhiteSpace(t)));

    /// <summary>Erzeugt einen Typschlüssel; ohne Typnamen gilt der Stamm der Bezeichnung.</summary>
    public static Typschluessel Bilden(string art, string bezeichnung, string typgruppe = null, string typname = null)
    {
        // A given type name replaces the stem derived from the designation.
        return new Typschluessel(
            (art ?? "").Trim(),
            !string.IsNullOrWhiteSpace(typname)
                ? typname.Trim()
                : FehlendeBauteileCtrl.Bezeichnungsstamm(bezeichnung),
            (typgruppe ?? "").Trim());
    }
}

/// <summary>
/// Befund der Schichtrelevanz an einer Stelle: Grund und Anteile.
/// </summary>
internal readonly record struct SchichtrelevanzBefund(
    int Stelle, Schichtrelevanzgrund Grund, double AnteilR, double AnteilC);
}
