using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Abgleich von Baustoff- und Schichtnamen: bringt einen Namen in eine Normalform, in der
/// gleiche Stoffe aus verschiedenen Quellen gleich lauten (klein geschrieben, Umlaute und ß
/// ausgeschrieben, Satzzeichen als Leerzeichen, einfache Leerzeichen).
/// </summary>
internal static class Baustoffabgleich
{
    /// <summary>Die Normalform eines Namens; <see cref="Kern"/> ist null, wenn nichts bleibt.</summary>
    internal readonly record struct Normalname(string? Kern);

    /// <summary>
    /// Die Schlüssel der Namen, die eine Luftschicht bezeichnen (in der Form von
    /// <see cref="Schluessel"/>).
    /// </summary>
    internal static readonly IReadOnlySet<string> Luftschichtnamen = new HashSet<string>(StringComparer.Ordinal)
    {
        "luft", "luftschicht", "luftspalt", "ruhende luftschicht", "luftschicht ruhend",
        "schwach belueftete luftschicht", "hinterlueftung", "luftraum",
        "air", "air gap", "air layer", "air space", "cavity", "air cavity",
    };

    /// <summary>
    /// Normalform: klein geschrieben, ä/ö/ü als ae/oe/ue, ß als ss, andere diakritische
    /// Zeichen ohne Zeichen, jedes Zeichen außer Buchstaben und Ziffern als Trenner, Wörter
    /// durch ein Leerzeichen getrennt.
    /// </summary>
    internal static Normalname Normalisieren(string? name)
    {
        if (string.IsNullOrWhiteSpace(name)) return new Normalname(null);
        var sb = new StringBuilder(name.Length + 8);
        foreach (char roh in name.ToLowerInvariant())
        {
            switch (roh)
            {
                case 'ä': sb.Append("ae"); continue;
                case 'ö': sb.Append("oe"); continue;
                case 'ü': sb.Append("ue"); continue;
                case 'ß': sb.Append("ss"); continue;
            }
            // Other accented letters lose their mark: é becomes e.
            foreach (char c in roh.ToString().Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                sb.Append(char.IsLetterOrDigit(c) ? c : ' ');
            }
        }
        string kern = string.Join(" ", sb.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        return new Normalname(kern.Length == 0 ? null : kern);
    }

    /// <summary>Der Vergleichsschlüssel eines Namens: seine Normalform, "" ohne Inhalt.</summary>
    internal static string Schluessel(string? name) => Normalisieren(name).Kern ?? "";
}
