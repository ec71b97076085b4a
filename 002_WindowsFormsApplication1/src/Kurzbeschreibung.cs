namespace WindowsFormsApplication1;

/// <summary>
/// Kurzbeschreibung eines Objektes oder Projektes, genormt für den Objektkopf:
/// maximal zweizeilig, maximal 70 Zeichen pro Zeile.
/// </summary>
public static class Kurzbeschreibung {
    /// <summary>Maximale Zeichenzahl einer Zeile.</summary>
    public const int ZEICHEN = 70;

    /// <summary>Maximale Zeilenzahl der Kurzbeschreibung.</summary>
    public const int ZEILEN = 2;

    /// <summary>
    /// Bricht den Freitext wortweise um, so dass jede Zeile höchstens 70
    /// Zeichen hat und die Kurzbeschreibung höchstens zwei Zeilen
    /// einnimmt. Ist nach zwei vollen Zeilen noch Text übrig, endet die
    /// Zeile mit einem Weiterlaufzeichen. Die Zeilen werden durch CRLF
    /// getrennt, damit sie im Objektkopf in getrennten Zellen erscheinen.
    /// </summary>
    public static string Umbrechen(string text) {
        if (string.IsNullOrWhiteSpace(text)) {
            return "";
        }
        // Collapsing all whitespace, line breaks included, to single spaces keeps Split(' ') from
        // yielding empty words.
        string bereinigt = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ").Trim();
        if (bereinigt.Length == 0) {
            return "";
        }
        string[] wörter = bereinigt.Split(' ');
        var zeilen = new System.Collections.Generic.List<string>();
        var aktuell = new System.Text.StringBuilder();
        int index = 0;
        // The index lives outside the loop so that after a break it still shows which words were
        // left over.
        for (; index < wörter.Length; index++) {
            string wort = wörter[index];
            if (aktuell.Length == 0) {
                aktuell.Append(wort);
            } else if (aktuell.Length + 1 + wort.Length <= ZEICHEN) {
                aktuell.Append(' ').Append(wort);
            } else if (zeilen.Count + 1 < ZEILEN) {
                zeilen.Add(aktuell.ToString());
                aktuell.Clear();
                aktuell.Append(wort);
            } else {
                break;
            }
        }
        // The word that did not fit and all words after it are dropped; the marker shows that text
        // is missing.
        if (index < wörter.Length) {
            if (aktuell.Length >= ZEICHEN) { aktuell.Length = ZEICHEN - 1; }
            aktuell.Append('…');
        }
        zeilen.Add(aktuell.ToString());
        return string.Join("\r\n", zeilen);
    }
}
