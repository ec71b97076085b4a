namespace EPOS.UI.Bausteine;

/// <summary>Stellt Vergleichssätze zu Zeilen zusammen.</summary>
public static class Satzvergleich
{
    /// <summary>
    /// Die Zeilen folgen den Feldern des ersten Satzes; die übrigen Sätze tragen ihren Wert zum
    /// gleichen Feldnamen bei, oder „–“, wenn sie das Feld nicht haben. Eine Zeile weicht ab, wenn
    /// nicht alle Werte gleich sind.
    /// </summary>
    public static IReadOnlyList<Katalogliste.Vergleichzeile> Zeilen(IReadOnlyList<Vergleichssatz> saetze)
    {
        if (saetze == null || saetze.Count == 0) return Array.Empty<Katalogliste.Vergleichzeile>();
        var zeilen = new List<Katalogliste.Vergleichzeile>();
        foreach (var (feld, _) in saetze[0].Werte)
        {
            var werte = saetze.Select(s => Wert(s, feld)).ToList();
            var abweichend = werte.Any(w => !string.Equals(w, werte[0], StringComparison.Ordinal));
            zeilen.Add(new Katalogliste.Vergleichzeile(feld, werte, abweichend));
        }
        return zeilen;
    }

    private static string Wert(Vergleichssatz satz, string feld)
    {
        foreach (var (f, w) in satz.Werte)
            if (string.Equals(f, feld, StringComparison.Ordinal)) return w;
        return "–";
    }
}
