using System.Collections.Immutable;

namespace WindowsFormsApplication1;

/// <summary>Ein Treffer des Typgruppenabgleichs: Gruppe, getroffenes Synonym und Abgleichstufe.</summary>
internal sealed record Typgruppentreffer(string Gruppe, string Synonym, Abgleichstufe Stufe);

/// <summary>
/// Abgleich der Aufbauschichten gegen die Typgruppenliste (<see cref="TYPGRUPPEN"/>).
///
/// <para>Wörtliche Synonymtabelle als Inhalt, algorithmischer Abgleich als Mechanismus. Getestet
/// wird gegen den Kern des normalisierten Namens; zuerst gilt ein Eintrag, der als eigenes Wort
/// im Namen steht. Erst ohne solchen Treffer zählen einwortige Einträge ab fünf Zeichen auch als
/// Wortanfang oder -ende — das schließt Streubenennungen wie <i>ks</i> mitten in einem Wort aus.
/// Unter mehreren Treffern gewinnt der längste Eintrag; weisen gleich lange Einträge auf
/// verschiedene Gruppen, ist der Abgleich mehrdeutig.</para>
/// </summary>
internal static class Aufbaugruppenabgleich
{
    /// <summary>Die Typgruppen.</summary>
    internal static readonly IReadOnlyList<string> TYPGRUPPEN =
        ["MAUERWERK", "BETON", "HOLZ", "METALLE"];

    /// <summary>
    /// Die Synonymtabelle: (Synonym, Sprache, Typgruppe). Einträge sind in der Form, die
    /// <see cref="Baustoffabgleich.Normalisieren"/> liefert.
    /// </summary>
    internal static readonly IReadOnlyList<(string Eintrag, string Sprache, string Gruppe)> SYNONYME =
    [
        // MAUERWERK
        ("mauerwerk", "de", "MAUERWERK"), ("mauer", "de", "MAUERWERK"),
        ("ziegel", "de", "MAUERWERK"), ("backstein", "de", "MAUERWERK"), ("klinker", "de", "MAUERWERK"),
        ("kalksandstein", "de", "MAUERWERK"), ("ks", "de", "MAUERWERK"),
        ("porenbeton", "de", "MAUERWERK"), ("gasbeton", "de", "MAUERWERK"), ("leichtbetonstein", "de", "MAUERWERK"),
        ("bims", "de", "MAUERWERK"), ("naturstein", "de", "MAUERWERK"), ("bruchstein", "de", "MAUERWERK"),
        ("sandstein", "de", "MAUERWERK"), ("lehmstein", "de", "MAUERWERK"),
        ("masonry", "en", "MAUERWERK"), ("brick", "en", "MAUERWERK"), ("bricks", "en", "MAUERWERK"),
        ("brickwork", "en", "MAUERWERK"), ("blockwork", "en", "MAUERWERK"), ("stone", "en", "MAUERWERK"),
        ("sand lime", "en", "MAUERWERK"), ("calcium silicate", "en", "MAUERWERK"),
        ("aerated concrete", "en", "MAUERWERK"), ("concrete block", "en", "MAUERWERK"), ("clay brick", "en", "MAUERWERK"),

        // BETON
        ("beton", "de", "BETON"), ("stahlbeton", "de", "BETON"), ("stb", "de", "BETON"),
        ("ortbeton", "de", "BETON"), ("leichtbeton", "de", "BETON"), ("betonfertigteil", "de", "BETON"),
        ("concrete", "en", "BETON"), ("reinforced concrete", "en", "BETON"), ("precast concrete", "en", "BETON"),

        // HOLZ
        ("holz", "de", "HOLZ"), ("holzstaender", "de", "HOLZ"), ("holzrahmen", "de", "HOLZ"),
        ("holztafel", "de", "HOLZ"), ("holzbau", "de", "HOLZ"), ("holzbalken", "de", "HOLZ"),
        ("fachwerk", "de", "HOLZ"), ("brettsperrholz", "de", "HOLZ"), ("massivholz", "de", "HOLZ"),
        ("sparren", "de", "HOLZ"),
        ("timber", "en", "HOLZ"), ("wood", "en", "HOLZ"), ("wooden", "en", "HOLZ"),
        ("timber frame", "en", "HOLZ"), ("cross laminated timber", "en", "HOLZ"), ("clt", "en", "HOLZ"),
        ("rafter", "en", "HOLZ"),

        // METALLE
        ("stahl", "de", "METALLE"), ("metall", "de", "METALLE"),
        ("trapezblech", "de", "METALLE"), ("sandwichpaneel", "de", "METALLE"), ("aluminium", "de", "METALLE"),
        ("steel", "en", "METALLE"), ("metal", "en", "METALLE"), ("sandwich panel", "en", "METALLE"),

        // DAEMMSTOFFE (keine Typgruppe — hält Dämmstoffe aus den Gruppen oben heraus)
        ("holzfaser", "de", "DAEMMSTOFFE"), ("holzwolle", "de", "DAEMMSTOFFE"), ("steinwolle", "de", "DAEMMSTOFFE"),
        ("wood fibre", "en", "DAEMMSTOFFE"), ("wood fiber", "en", "DAEMMSTOFFE"),
        ("wood wool", "en", "DAEMMSTOFFE"), ("stone wool", "en", "DAEMMSTOFFE"), ("rock wool", "en", "DAEMMSTOFFE"),
    ];

    /// <summary>
    /// Ordinal, case-sensitive comparison, so only the upper-case group names count.
    /// </summary>
    internal static bool IstTypgruppe(string? gruppe) =>
        gruppe is not null && TYPGRUPPEN.Contains(gruppe, StringComparer.Ordinal);

    /// <summary>
    /// Abgleich eines Bezeichners (Schichtbenennung oder Schichtkunde).
    /// Null bei keiner, bei mehrdeutiger Übereinstimmung oder wenn der Treffer keine Typgruppe ist.
    /// </summary>
    internal static Typgruppentreffer? Abgleichen(string? name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        // If the normalized core is empty or blank, there is nothing to compare and the result is
        // null.
        var kern = Baustoffabgleich.Normalisieren(name).Kern;
        if (string.IsNullOrWhiteSpace(kern)) return null;
        var woerter = kern.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Padding with spaces on both ends lets the whole-word test below find entries at the
        // start or end of the name, including multi-word entries.
        var umrahmt = " " + string.Join(" ", woerter) + " ";

        // 1. Synonym — ganzes Wort (kurze Einträge nie als Teilwort)
        var (treffer, mehrdeutig) = Bester(
            SYNONYME.Where(s => umrahmt.Contains(" " + s.Eintrag + " ", StringComparison.Ordinal)),
            Abgleichstufe.Synonym);
        // 2. Wortanfang/-ende — einwortige Einträge als Vorsilbe/Nachsilbe wie „Ziegelmauerwerk"
        if (treffer is null && !mehrdeutig)
            (treffer, mehrdeutig) = Bester(
                SYNONYME.Where(s => s.Eintrag.IndexOf(' ') < 0
                                    && s.Eintrag.Length >= 5
                                    && woerter.Any(w => w.Length > s.Eintrag.Length
                                        && (w.StartsWith(s.Eintrag, StringComparison.Ordinal)
                                            || w.EndsWith(s.Eintrag, StringComparison.Ordinal)))),
                Abgleichstufe.Teilwort);
        // Matches in DAEMMSTOFFE still win the length contest above and so block a shorter
        // structural entry, but they are returned as null here. For example, holzfaser beats holz.
        return treffer is not null && IstTypgruppe(treffer.Gruppe) ? treffer : null;
    }

    /// <summary>
    /// Der längste Eintrag unter den Treffern; weisen gleich lange Einträge auf verschiedene
    /// Gruppen, ist das Ergebnis mehrdeutig.
    /// </summary>
    private static (Typgruppentreffer? Treffer, bool Mehrdeutig) Bester(
        IEnumerable<(string Eintrag, string Sprache, string Gruppe)> treffer, Abgleichstufe stufe)
    {
        var kandidaten = treffer.ToList();
        if (kandidaten.Count == 0) return (null, false);
        var laenge = kandidaten.Max(x => x.Eintrag.Length);
        var laengste = kandidaten.Where(x => x.Eintrag.Length == laenge).ToList();
        // Equal-length winners in the same group are not ambiguous; the first of them in table
        // order is returned as the synonym.
        if (laengste.Select(x => x.Gruppe).Distinct(StringComparer.Ordinal).Count() > 1) return (null, true);
        return (new Typgruppentreffer(laengste[0].Gruppe, laengste[0].Eintrag, stufe), false);
    }

    /// <summary>
    /// Abgleich eines Aufbaus: häufigste Gruppe über alle Schichten; Gleichstand
    /// → null (mehrdeutig).
    /// </summary>
    internal static Typgruppentreffer? Abgleichen(IEnumerable<string> schichtnamen)
    {
        // A null sequence is treated as empty and gives null.
        var treffer = (schichtnamen ?? Enumerable.Empty<string>())
            .Select(Abgleichen).Where(x => x is not null).Select(x => x!).ToList();
        if (treffer.Count == 0) return null;
        var gruppen = treffer.GroupBy(x => x.Gruppe, StringComparer.Ordinal)
            .OrderByDescending(g => g.Count()).ToList();
        // Only a tie at the top counts as ambiguous; a clear leader wins even if other groups are
        // present. Layers that are null on their own are ignored, and ambiguity within a single
        // layer is lost here because it also yields null.
        if (gruppen.Count > 1 && gruppen[0].Count() == gruppen[1].Count()) return null;
        // The returned hit is the first matching layer of the winning group, in input order.
        return gruppen[0].First();
    }

    /// <summary>
    /// Typgruppen eines Aufbaus: die übergebenen Stoffgruppen, soweit sie Typgruppen
    /// (<see cref="TYPGRUPPEN"/>) sind, plus der Abgleich des Aufbaubezeichners.
    /// </summary>
    internal static IReadOnlyCollection<string> Typgruppen(string? bezeichner,
        IEnumerable<string>? stoffgruppen)
    {
        var ergebnis = new HashSet<string>(StringComparer.Ordinal);
        foreach (var gruppe in stoffgruppen ?? Enumerable.Empty<string>())
            if (IstTypgruppe(gruppe)) ergebnis.Add(gruppe);
        // Groups from the identifier are added to the passed-in groups; they do not replace them.
        // Duplicates fall away in the set, and a set with no elements means no group was found.
        var abgleich = Abgleichen(bezeichner);
        if (abgleich is not null) ergebnis.Add(abgleich.Gruppe);
        return ergebnis;
    }
}
