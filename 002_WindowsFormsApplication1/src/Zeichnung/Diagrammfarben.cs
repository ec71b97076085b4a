using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

/// <summary>
/// Die Diagrammfarben als Text: Hexwerte lesen und schreiben, Rollen nach Namen finden und die
/// gespeicherten Farben der Einstellungen („NAME=#RRGGBB;…“) zerlegen und bilden.
/// </summary>
public static class Diagrammfarben
{
    private const char TRENNER_EINTRAG = ';';
    private const char TRENNER_WERT = '=';

    /// <summary>Die einstellbaren Rollen in ihren Gruppen.</summary>
    public static IReadOnlyList<Rollengruppe> Gruppen => Farbrolle.GRUPPEN;

    /// <summary>Die Farbe als „#RRGGBB“ (ohne Deckung).</summary>
    public static string Hex(Farbe farbe) =>
        string.Create(CultureInfo.InvariantCulture, $"#{farbe.R:X2}{farbe.G:X2}{farbe.B:X2}");

    /// <summary>Ob der Text eine Farbe „#RRGGBB“ ist; Leerraum außen zählt nicht.</summary>
    public static bool IstHex(string? text)
    {
        if (text == null) return false;
        string t = text.Trim();
        if (t.Length != 7 || t[0] != '#') return false;
        for (int i = 1; i < t.Length; i++)
            if (!Uri.IsHexDigit(t[i])) return false;
        return true;
    }

    /// <summary>Liest „#RRGGBB“ mit der gegebenen Deckung; false, wenn der Text keine Farbe ist.</summary>
    public static bool Lies(string? hex, byte deckung, out Farbe farbe)
    {
        farbe = default;
        if (!IstHex(hex)) return false;
        string t = hex!.Trim();
        farbe = new Farbe(Byte(t, 1), Byte(t, 3), Byte(t, 5), deckung);
        return true;
    }

    private static byte Byte(string t, int ab) =>
        byte.Parse(t.AsSpan(ab, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

    /// <summary>Die einstellbare Rolle mit diesem Namen (Groß-/Kleinschreibung gleich), sonst null.</summary>
    public static Farbrolle? Rolle(string? name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        foreach (Rollengruppe gruppe in Gruppen)
            foreach (Farbrolle rolle in gruppe.Rollen)
                if (string.Equals(rolle.Name, name.Trim(), StringComparison.OrdinalIgnoreCase))
                    return rolle;
        return null;
    }

    /// <summary>Der Anzeigename einer Rolle.</summary>
    public static string Anzeigename(Farbrolle? rolle) => rolle?.Anzeigename ?? "";

    /// <summary>
    /// Zerlegt den gespeicherten Text in Schlüssel und Hexwert. Einträge ohne „=“, ohne Schlüssel oder
    /// mit einem Wert, der keine Farbe ist, fallen weg; der Wert kommt in Großbuchstaben.
    /// </summary>
    public static IEnumerable<KeyValuePair<string, string>> Werte(string? text)
    {
        if (string.IsNullOrEmpty(text)) yield break;
        foreach (string eintrag in text.Split(TRENNER_EINTRAG, '\n', '\r'))
        {
            int stelle = eintrag.IndexOf(TRENNER_WERT);
            if (stelle <= 0) continue;
            string schluessel = eintrag[..stelle].Trim();
            string wert = eintrag[(stelle + 1)..].Trim();
            if (schluessel.Length == 0 || !IstHex(wert)) continue;
            yield return new KeyValuePair<string, string>(schluessel, wert.ToUpperInvariant());
        }
    }

    /// <summary>
    /// Bildet den zu speichernden Text: je Rolle ihr geführter Wert, nur wo er eine gültige Farbe ist
    /// und von der eingebauten Vorgabe abweicht (so folgt eine Rolle ohne eigene Farbe der Vorgabe).
    /// </summary>
    public static string AlsText(IEnumerable<Farbrollengabe>? rollen, IReadOnlyDictionary<string, string>? farben)
    {
        if (rollen == null || farben == null) return "";
        var teile = new List<string>();
        foreach (Farbrollengabe rolle in rollen)
        {
            if (!farben.TryGetValue(rolle.Schluessel, out string? wert) || !IstHex(wert)) continue;
            wert = wert!.Trim().ToUpperInvariant();
            if (string.Equals(wert, rolle.Vorgabe.Trim(), StringComparison.OrdinalIgnoreCase)) continue;
            teile.Add(rolle.Schluessel + TRENNER_WERT + wert);
        }
        return string.Join(TRENNER_EINTRAG, teile);
    }
}
