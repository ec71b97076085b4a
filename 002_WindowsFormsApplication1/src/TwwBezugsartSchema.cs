using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Tabellenneubau der Schemaschritte: SQLite ändert Prüfklauseln und entfernt Spalten nur,
    /// indem die Tabelle unter einem Hilfsnamen neu angelegt, befüllt und umbenannt wird. Die
    /// Schritte rufen ihn in einem Vorgang ohne Fremdschlüsselprüfung und prüfen danach mit
    /// <see cref="Verletzt"/>.
    /// </summary>
    public static class TwwBezugsartSchema
    {
        /// <summary>
        /// Baut <paramref name="tabelle"/> nach dem CREATE-Text <paramref name="ziel"/> neu: legt
        /// die Hilfstabelle an, übernimmt alle Zeilen in den Spalten, die alte und neue Tabelle
        /// gemeinsam haben (ohne <paramref name="weg"/>), ersetzt die alte Tabelle und legt ihre
        /// Indizes und Trigger wieder an, soweit sie keine weggefallene Spalte nennen. Liefert die
        /// Zahl der wieder angelegten Indizes und Trigger.
        /// </summary>
        public static int Neubau(DbVorgang v, string tabelle, string ziel, string hilfsname, ISet<string> weg = null)
        {
            if (v == null) throw new ArgumentNullException(nameof(v));
            if (string.IsNullOrEmpty(tabelle)) throw new ArgumentException("Ohne Tabelle kein Neubau.", nameof(tabelle));
            var wegfallend = new HashSet<string>(weg ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);

            v.Ausfuehren("DROP TABLE IF EXISTS " + Q(hilfsname));
            v.Ausfuehren(MitName(ziel, hilfsname));

            var alt = Spalten(v, tabelle);
            var gemeinsam = Spalten(v, hilfsname)
                .Where(s => alt.Contains(s, StringComparer.OrdinalIgnoreCase) && !wegfallend.Contains(s))
                .ToList();
            if (gemeinsam.Count > 0)
            {
                string liste = string.Join(", ", gemeinsam.Select(Q));
                v.Ausfuehren("INSERT INTO " + Q(hilfsname) + " (" + liste + ") SELECT " + liste + " FROM " + Q(tabelle));
            }

            // Indizes und Trigger gehen mit der alten Tabelle; ihr Text wird vorher gesichert.
            DataTable begleiter = v.Lese(
                "SELECT sql FROM sqlite_master WHERE tbl_name = ? AND type IN ('index', 'trigger') AND sql IS NOT NULL",
                new DbParam("p1", tabelle));
            var texte = new List<string>();
            foreach (DataRow zeile in begleiter.Rows)
                texte.Add(Convert.ToString(zeile[0]));

            v.Ausfuehren("DROP TABLE " + Q(tabelle));
            v.Ausfuehren("ALTER TABLE " + Q(hilfsname) + " RENAME TO " + Q(tabelle));

            int wieder = 0;
            foreach (string text in texte)
            {
                if (wegfallend.Any(s => NenntSpalte(text, s))) continue;
                v.Ausfuehren(text);
                wieder++;
            }
            return wieder;
        }

        /// <summary>
        /// Die Zahl der Zeilen, die <c>PRAGMA foreign_key_check</c> für die Tabelle meldet: eigene
        /// Verweise, die ins Leere gehen, und Zeilen von Kindtabellen, deren Verweis auf sie fehlt.
        /// </summary>
        public static long Verletzt(DbVorgang v, string tabelle)
        {
            if (v == null) throw new ArgumentNullException(nameof(v));
            DataTable befund = v.Lese("PRAGMA foreign_key_check");
            long zahl = 0;
            foreach (DataRow zeile in befund.Rows)
            {
                string kind = Convert.ToString(zeile[0]);
                string eltern = Convert.ToString(zeile[2]);
                if (string.Equals(kind, tabelle, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(eltern, tabelle, StringComparison.OrdinalIgnoreCase))
                    zahl++;
            }
            return zahl;
        }

        /// <summary>Der CREATE-Text mit dem Tabellennamen ersetzt (zwischen TABLE und der ersten Klammer).</summary>
        internal static string MitName(string create, string name)
        {
            if (string.IsNullOrEmpty(create)) throw new ArgumentException("Ohne CREATE-Text kein Neubau.", nameof(create));
            var m = Regex.Match(create, @"^\s*CREATE\s+TABLE\s+(IF\s+NOT\s+EXISTS\s+)?", RegexOptions.IgnoreCase);
            int klammer = create.IndexOf('(');
            if (!m.Success || klammer < m.Length)
                throw new InvalidOperationException("Unerwarteter CREATE-Text: " + create);
            return "CREATE TABLE " + Q(name) + " " + create.Substring(klammer);
        }

        /// <summary>Ob der Text die Spalte als Bezeichner nennt, in Anführung oder als ganzes Wort.</summary>
        internal static bool NenntSpalte(string sql, string spalte) =>
            sql.IndexOf("\"" + spalte + "\"", StringComparison.OrdinalIgnoreCase) >= 0
            || Regex.IsMatch(sql, @"(?<![\w""])" + Regex.Escape(spalte) + @"(?![\w""])", RegexOptions.IgnoreCase);

        private static List<string> Spalten(DbVorgang v, string tabelle)
        {
            DataTable info = v.Lese("SELECT name FROM pragma_table_info(?)", new DbParam("p1", tabelle));
            var namen = new List<string>();
            foreach (DataRow zeile in info.Rows) namen.Add(Convert.ToString(zeile[0]));
            return namen;
        }

        private static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
