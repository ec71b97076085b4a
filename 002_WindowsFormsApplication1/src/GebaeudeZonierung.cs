using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Zonierung eines Gebäudes nach der Nutzung seiner Räume: liest aus einem Raum- oder
/// Zonennamen den Teil, der die Nutzung nennt.
/// </summary>
internal static class GebaeudeZonierung
{
    private static readonly Regex KLAMMER = new(@"\([^)]*\)|\[[^\]]*\]", RegexOptions.CultureInvariant);
    private static readonly Regex TRENNER = new(@"[\s_]+", RegexOptions.CultureInvariant);

    /// <summary>
    /// Der Nutzungsteil eines Namens: ohne Klammerzusätze, mit Leerzeichen statt Unterstrichen, und
    /// ohne die nachgestellten Glieder, die eine Ziffer tragen (Raum- oder Geschossnummern), solange
    /// ein Glied übrig bleibt; etwa „Büro_2.07“ → „Büro“, „Flur (EG) 3“ → „Flur“.
    /// </summary>
    internal static string Nutzung(string? name)
    {
        string s = KLAMMER.Replace(name ?? "", " ");
        List<string> glieder = TRENNER.Split(s).Where(g => g.Length > 0).ToList();
        // A name made only of numbered parts keeps its first part, so it never becomes empty.
        while (glieder.Count > 1 && glieder[^1].Any(char.IsDigit))
            glieder.RemoveAt(glieder.Count - 1);
        return string.Join(" ", glieder).Trim('-', '.', ':', ' ');
    }
}
