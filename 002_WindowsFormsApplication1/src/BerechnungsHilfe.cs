using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Berechnungsseiten der Programmdokumentation: je Seite eine Datei <c>Seitenname.txt</c> mit
    /// ihrem Wiki-Markup im Ordner <c>Berechnung</c> der Produktdaten, dazu die Umwandlung des Markups
    /// in Klartext für den Hilfe-Assistenten.
    /// </summary>
    public static class BerechnungsHilfe
    {
        /// <summary>
        /// Die eingelesenen Seiten in der Reihenfolge ihrer Namen; ohne Ordner keine. Der Stand ist
        /// der Tag der letzten Änderung der Datei.
        /// </summary>
        public static IEnumerable<BerechnungsSeite> Seiten
        {
            get
            {
                string ordner = Path.Combine(Dienste.Pfade.Produktdaten, "Berechnung");
                if (!Directory.Exists(ordner)) yield break;
                foreach (string datei in Directory.GetFiles(ordner, "*.txt").OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                    yield return new BerechnungsSeite(Path.GetFileNameWithoutExtension(datei),
                        File.GetLastWriteTime(datei).ToString("yyyy-MM-dd"), "", File.ReadAllText(datei));
            }
        }

        /// <summary>
        /// Der Klartext eines Wiki-Markups: ohne Kommentare, Vorlagen und Tags; Verweise zeigen ihren
        /// Text, Überschriften, Fett- und Kursivzeichen und Listenzeichen fallen weg; Leerzeilen werden
        /// zu einer zusammengezogen.
        /// </summary>
        public static string AlsKlartext(string markup)
        {
            if (string.IsNullOrEmpty(markup)) return "";
            string t = markup.Replace("\r\n", "\n");
            t = Regex.Replace(t, "<!--.*?-->", "", RegexOptions.Singleline);
            t = Regex.Replace(t, @"\{\{[^{}]*\}\}", "");
            t = Regex.Replace(t, @"\[\[(?:[^\]|]*\|)?([^\]]*)\]\]", "$1");
            t = Regex.Replace(t, @"\[https?://\S+\s+([^\]]*)\]", "$1");
            t = Regex.Replace(t, "<[^>]+>", "");
            t = Regex.Replace(t, "'{2,}", "");
            t = Regex.Replace(t, @"^\s*=+\s*(.*?)\s*=+\s*$", "$1", RegexOptions.Multiline);
            t = Regex.Replace(t, @"^[*#:;]+\s*", "", RegexOptions.Multiline);
            t = Regex.Replace(t, @"\n{3,}", "\n\n");
            return t.Trim();
        }
    }
}
