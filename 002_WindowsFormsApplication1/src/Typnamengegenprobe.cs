using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1;

/// Gewerk eines Bauteils anhand seines Namens prüfen: die gängigen Benennungen (deutsch/englisch), normalisiert auf die Art-Klassen.
internal static class Typnamengegenprobe
{
    private static readonly IReadOnlyDictionary<string, string> KUERZEL =
        new Dictionary<string, string>(StringComparer.Ordinal)
        {
            ["AW"] = "AUSSENWAND", ["IW"] = "INNENWAND", ["TW"] = "INNENWAND",
            ["DE"] = "DECKE", ["DA"] = "DACH", ["BP"] = "BODENPLATTE"
        };

    private static readonly (string Stamm, string Klasse)[] STAEMME =
    {
        ("aussenwand", "AUSSENWAND"), ("exterior wall", "AUSSENWAND"), ("external wall", "AUSSENWAND"),
        ("innenwand", "INNENWAND"), ("trennwand", "INNENWAND"), ("zwischenwand", "INNENWAND"),
        ("interior wall", "INNENWAND"), ("internal wall", "INNENWAND"), ("partition", "INNENWAND"),
        ("bodenplatte", "BODENPLATTE"), ("sohlplatte", "BODENPLATTE"), ("fundamentplatte", "BODENPLATTE"),
        ("ground slab", "BODENPLATTE"),
        ("decke", "DECKE"), ("ceiling", "DECKE"),
        ("dach", "DACH"), ("roof", "DACH"),
        ("fenster", "FENSTER"), ("window", "FENSTER"),
        ("tuer", "TUER"), ("door", "TUER")
    };

    /// Eine Dach-Ableitung im Namen bedeutet kein Dach (Dachgeschoss ist ein Geschoss).
    private static readonly string[] AUSNAHMEN = { "dachgeschoss", "dachboden", "dachraum" };

    internal static string Falten(string s)
    {
        var b = new StringBuilder(s.Length + 4);
        foreach (char ch in s.ToLowerInvariant())
        {
            switch (ch)
            {
                case 'ä': b.Append("ae"); break;
                case 'ö': b.Append("oe"); break;
                case 'ü': b.Append("ue"); break;
                case 'ß': b.Append("ss"); break;
                // Hyphens and underscores become spaces so "exterior-wall" or "ground_slab" match
                // the spaced stems.
                case '-': case '_': b.Append(' '); break;
                default: b.Append(ch); break;
            }
        }
        return b.ToString();
    }

    /// Abgelehnt = null: keine Stamm-Angabe ODER mehr als eine Klasse unterscheidbar.
    internal static string Klasse(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return null;
        var funde = new HashSet<string>(StringComparer.Ordinal);
        // Namenskürzel: zusammenhängende Buchstabenfolgen, die genau einem Kürzel entsprechen.
        var wort = new StringBuilder();
        // The appended space ends the last letter run, so a code at the end of the name is still
        // checked.
        foreach (char ch in name + " ")
        {
            if (char.IsLetter(ch))
                wort.Append(ch);
            else
            {
                // Matched on the raw letters with ordinal comparison, so only upper-case codes
                // such as "AW" count, not "aw".
                if (wort.Length > 0 && KUERZEL.TryGetValue(wort.ToString(), out var k))
                    funde.Add(k);
                wort.Clear();
            }
        }
        var s = Falten(name);
        // Exceptions are cut out before the stem search, else "dachgeschoss" would yield DACH; the
        // space keeps neighbouring letters apart.
        foreach (string a in AUSNAHMEN)
            s = s.Replace(a, " ", StringComparison.Ordinal);
        foreach ((string stamm, string klasse) in STAEMME)
        {
            // Plain substring test: "Fenstertür" folds to "fenstertuer" and hits both FENSTER and
            // TUER.
            if (s.Contains(stamm, StringComparison.Ordinal))
                funde.Add(klasse);
        }
        // Two or more classes, as in that example, give null rather than a guess.
        return funde.Count == 1 ? funde.First() : null;
    }

    /// Griffige Familie der Merkmalwerte; nicht zuordenbare Werte engen nichts ein.
    private static string Familie(string art) => art switch
    {
        "AUSSENWAND" => "AW",
        "INNENWAND" => "IW",
        "DACH" => "DA",
        "DECKE" => "DE",
        "BODENPLATTE" => "BP",
        "TUER" or "FENSTER" or "VORHANGFASSADE" => "OE",
        _ => null
    };

    /// Verträglich: gleiche Familie, oder Decke mit Dach/Bodenplatte (gleicher Aufbau, andere Rolle).
    internal static bool Vertraeglich(string art, string klasse)
    {
        string fa = Familie(art), fk = Familie(klasse);
        // An unmapped art or class restricts nothing; door, window and curtain wall share one
        // family.
        if (fa == null || fk == null || fa == fk)
            return true;
        // DACH against BODENPLATTE is still a clash; only DECKE bridges to either.
        return (fa == "DE" && (fk == "DA" || fk == "BP")) || (fk == "DE" && (fa == "DA" || fa == "BP"));
    }

    /// Die im Namen erkennbare, vom Art-Merkmal abweichende Klasse (null = verträglich oder keine erkennbare Angabe).
    internal static string Widerspruch(string art, string name)
    {
        string k = Klasse(name);
        return k != null && !Vertraeglich(art, k) ? k : null;
    }

    /// Erster Name aus einer Liste, dessen Art-Merkmal dem Namen widerspricht (null = sauber).
    internal static (string Name, string Klasse)? Erster(string art, IEnumerable<string> namen)
    {
        // A null list counts as empty; the reported name is trimmed.
        foreach (string n in namen ?? Enumerable.Empty<string>())
        {
            string k = Widerspruch(art, n);
            if (k != null)
                return (n.Trim(), k);
        }
        return null;
    }
}
