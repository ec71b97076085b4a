using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Muster-Suche einzeiliger Filter als reine Logik: aus einem Suchbegriff wird ein
    /// "wildcard"-Muster, das gegen einen Wortlaut geprueft wird.
    ///
    /// Regeln:
    /// - Gross-/Kleinschreibung egal; Zeilenumbrueche im Wortlaut zaehlen als Leerzeichen.
    /// - "*" trifft beliebig viel (auch nichts), "?" genau ein Zeichen - alles andere ist Wortlaut.
    ///   Ohne Wildcard wird der Begriff wortwoertlich gesucht (keine Ueberraschung bei Klammern,
    ///   Eurozeichen u. ae.); mit Wildcard wird der Rest wortwoertlich escaped und das Muster
    ///   muss den ganzen Text treffen.
    /// - Leer bedeutet nichts gefiltert.
    /// </summary>
    public static class Suchmuster
    {
        /// <summary>
        /// Baut aus dem Suchbegriff das Auffindemuster - oder null, wenn nichts einzugrenzen ist
        /// (leer, oder reines "*"), sodass der Aufrufer ohne Umschweife gesamt durchlaufen kann.
        /// </summary>
        public static Regex? Uebersetzen(string? eingabe)
        {
            string begriff = (eingabe ?? "").Trim();
            // A lone "*" would match every text, so it is treated like an empty term.
            if (begriff.Length == 0 || begriff == "*") return null;
            try
            {
                // Escape turns * and ? into \* and \?, which are then swapped back, so "a*c"
                // becomes "^a.*c$" and matches "abc" but not "xabcx". Without wildcards the
                // pattern stays unanchored and matches anywhere in the text.
                string muster = begriff.IndexOf('*') < 0 && begriff.IndexOf('?') < 0
                    ? Regex.Escape(begriff)
                    : "^" + Regex.Escape(begriff).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                return new Regex(muster, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            catch
            {
                return null;   // ungueltiges Muster: Aufrufer behandelt es wie "nichts gefiltert"
            }
        }

        /// <summary>Stimmt der Wortlaut mit dem eingegrenzten Suchmuster ueberein? Ohne Muster: immer.</summary>
        public static bool Trifft(Regex? muster, string? text)
        {
            if (muster is null) return true;
            if (text is null) return false;
            // Each \r and \n becomes its own space, so "a\r\nb" is tested as "a  b".
            return muster.IsMatch(text.Replace("\r", " ").Replace("\n", " "));
        }
    }
}
