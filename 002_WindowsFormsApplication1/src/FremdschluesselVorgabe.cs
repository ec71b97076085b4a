using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Neubau einer Tabelle, deren Spalten eine Vorgabe oder ein NOT NULL verlieren: SQLite kann
    /// beides nicht mit ALTER TABLE ändern.  Die Schritte benennen die Tabelle (mit
    /// legacy_alter_table, damit Fremdschlüssel anderer Tabellen auf den alten Namen zeigen bleiben)
    /// unter <see cref="Hilfsname"/> um, legen sie nach dem Zieltext neu an und kopieren die Zeilen.
    /// </summary>
    public static class FremdschluesselVorgabe
    {
        private const string HILFSZUSATZ = "_vor_Umbau";

        /// <summary>Name der Hilfstabelle beim Neubau einer Tabelle.</summary>
        public static string Hilfsname(string tabelle) => tabelle + HILFSZUSATZ;

        /// <summary>
        /// Der CREATE-Text der Tabelle ohne die Vorgabe (DEFAULT) an den genannten Spalten; alles
        /// übrige, auch Fremdschlüssel und Prüfklauseln, bleibt wörtlich stehen.
        /// </summary>
        public static string Zieltext(string tabelle, string bestand, IList<string> spalten)
        {
            string text = Pruefen(tabelle, bestand);
            foreach (string spalte in spalten)
                text = InSpalte(tabelle, text, spalte,
                    @"\s+DEFAULT\s+(\([^()]*\)|'[^']*'|[^\s,()]+)");
            return text;
        }

        /// <summary>Der CREATE-Text der Tabelle ohne das NOT NULL an der genannten Spalte.</summary>
        public static string ZieltextOhneNotNull(string tabelle, string bestand, string spalte)
        {
            return InSpalte(tabelle, Pruefen(tabelle, bestand), spalte, @"\s+NOT\s+NULL\b");
        }

        private static string Pruefen(string tabelle, string bestand)
        {
            if (string.IsNullOrEmpty(bestand))
                throw new InvalidOperationException(
                    "Zu " + tabelle + " gibt es keinen CREATE-Text in sqlite_master.");
            return bestand;
        }

        /// <summary>
        /// Entfernt das Muster (außerhalb von Klammern) aus der Definition der Spalte: vom Spaltennamen am Anfang einer
        /// Definition bis zum nächsten Komma der obersten Klammerebene.  Fehlt die Spalte, ist das
        /// ein Fehler; fehlt nur das Muster, bleibt der Text, wie er ist.
        /// </summary>
        private static string InSpalte(string tabelle, string text, string spalte, string muster)
        {
            int offen = text.IndexOf('(');
            if (offen < 0) throw new InvalidOperationException(tabelle + ": CREATE-Text ohne Spaltenliste.");
            // Die Definitionen der obersten Klammerebene, je Anfang und Ende; Text in Hochkommas zählt nicht.
            int beginn = -1, ende = -1, start = offen + 1, tiefe = 0;
            bool inText = false;
            for (int i = offen + 1; i < text.Length && ende < 0; i++)
            {
                char c = text[i];
                if (c == '\'') inText = !inText;
                if (inText) continue;
                if (c == '(') { tiefe++; continue; }
                if (c == ')' && tiefe > 0) { tiefe--; continue; }
                if (tiefe > 0 || (c != ',' && c != ')')) continue;
                int anfang = start;
                while (anfang < i && char.IsWhiteSpace(text[anfang])) anfang++;
                if (beginn < 0 && NameAn(text, anfang, spalte)) { beginn = anfang; ende = i; }
                if (c == ')') break;
                start = i + 1;
            }
            if (beginn < 0)
                throw new InvalidOperationException(tabelle + ": Die Spalte " + spalte + " steht nicht im CREATE-Text.");
            string definition = text.Substring(beginn, ende - beginn);
            // Nur Treffer außerhalb von Klammern: ein CHECK (x IS NOT NULL) bleibt stehen.
            string neu = Regex.Replace(definition, muster,
                m => Tiefe(definition, m.Index) == 0 ? "" : m.Value, RegexOptions.IgnoreCase);
            return text.Substring(0, beginn) + neu + text.Substring(ende);
        }

        private static int Tiefe(string text, int bis)
        {
            int tiefe = 0;
            for (int i = 0; i < bis; i++)
                tiefe += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
            return tiefe;
        }

        private static bool NameAn(string text, int i, string spalte)
        {
            foreach (var (auf, zu) in new[] { ("\"", "\""), ("[", "]"), ("`", "`"), ("", "") })
            {
                string name = auf + spalte + zu;
                if (string.Compare(text, i, name, 0, name.Length, StringComparison.OrdinalIgnoreCase) != 0) continue;
                int nach = i + name.Length;
                if (auf.Length > 0 || nach >= text.Length || !(char.IsLetterOrDigit(text[nach]) || text[nach] == '_'))
                    return true;
            }
            return false;
        }
    }

    /// <summary>Hilfen für das Wiederanlegen von Indizes nach dem Neubau einer Projekttabelle.</summary>
    public static class ProjektFremdschluessel
    {
        /// <summary>
        /// Der gespeicherte Text eines Index mit IF NOT EXISTS, damit er nicht scheitert, wo der neue
        /// CREATE-Text denselben Index schon angelegt hat.
        /// </summary>
        public static string MitIfNotExists(string sql)
        {
            if (Regex.IsMatch(sql, @"^\s*CREATE\s+(UNIQUE\s+)?INDEX\s+IF\s+NOT\s+EXISTS\b", RegexOptions.IgnoreCase))
                return sql;
            return Regex.Replace(sql, @"^(\s*CREATE\s+(UNIQUE\s+)?INDEX)\b", "$1 IF NOT EXISTS", RegexOptions.IgnoreCase);
        }
    }
}
