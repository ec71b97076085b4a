/*
 * Decides whether a page target or a tile may be shown by resolving it to an area name and asking
 * the settable Freigabe delegate. An empty or unresolved area always counts as free. Sperrgrund
 * supplies the text shown for a blocked area.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Bausteine;

public static class Bereichsziele
{
    public static readonly IReadOnlyDictionary<string, string> SEITEN =
        new Dictionary<string, string>(StringComparer.Ordinal);

    public static readonly IReadOnlyDictionary<string, string> KACHELN =
        new Dictionary<string, string>(StringComparer.Ordinal);

    public static Func<string, bool> Freigabe { get; set; } =
        WindowsFormsApplication1.Bereichsfreigabe.Frei;

    public static Func<string, string> Sperrgrund { get; set; } =
        WindowsFormsApplication1.Bereichsfreigabe.Grund;

    public static string BereichDerSeite(string ziel)
        => BereichDerSeite(ziel, Menuetabelle.Alle, SEITEN);

    public static string BereichDerSeite(
        string ziel,
        IEnumerable<Menuepunkt> punkte,
        IReadOnlyDictionary<string, string> seiten)
    {
        if (string.IsNullOrEmpty(ziel)) return "";
        // An explicit non-empty entry in seiten wins over the menu table; an entry mapped to an
        // empty string falls through to the menu search.
        if (seiten.TryGetValue(ziel, out var b) && !string.IsNullOrEmpty(b))
            return b;
        // The first menu item with a non-empty area and an ordinal-equal target wins, so "Bilanz"
        // does not match "bilanz".
        foreach (var punkt in punkte)
        {
            if (punkt.Bereich.Length > 0 &&
                string.Equals(punkt.Ziel, ziel, StringComparison.Ordinal))
                return punkt.Bereich;
        }
        return "";
    }

    public static bool SeiteFrei(string ziel)
        => BereichFrei(BereichDerSeite(ziel));

    public static string SeiteGrund(string ziel)
    {
        var bereich = BereichDerSeite(ziel);
        // Returns "" when the area is released; otherwise it returns Sperrgrund's text, with a
        // null answer turned into "".
        return BereichFrei(bereich) ? "" : Sperrgrund(bereich) ?? "";
    }

    public static bool KachelFrei(string kachel)
        => KachelFrei(kachel, KACHELN);

    public static bool KachelFrei(
        string kachel,
        IReadOnlyDictionary<string, string> kacheln)
        => string.IsNullOrEmpty(kachel) ||
           !kacheln.TryGetValue(kachel, out var b) ||
           BereichFrei(b);

    /// <summary>
    /// Keeps the input order; schluessel maps each item to its tile key.
    /// </summary>
    public static IReadOnlyList<T> FreieKacheln<T>(
        IEnumerable<T> kacheln, Func<T, string> schluessel)
        => kacheln.Where(k => KachelFrei(schluessel(k))).ToList();

    public static bool BereichFrei(string bereich)
        => string.IsNullOrEmpty(bereich) || Freigabe(bereich);
}
