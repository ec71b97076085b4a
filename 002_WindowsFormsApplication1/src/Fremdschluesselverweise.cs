using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fremdschlüsselverweise der SQLite-Datenbank: welche Tabellen und Spalten auf eine
    /// Zieltabelle verweisen, und eine Bedingung, die nur Zeilen ohne eingehenden Verweis zulässt.
    /// </summary>
    public static class Fremdschluesselverweise
    {
        /// <summary>Alle Fremdschlüsselverweise auf eine Tabelle.</summary>
        public const string SQL_VERWEISE =
            "SELECT m.\"name\" AS Tabelle, f.\"from\" AS Spalte"
            + " FROM sqlite_master AS m JOIN pragma_foreign_key_list(m.\"name\") AS f"
            + " WHERE m.\"type\" = 'table' AND f.\"table\" = ?"
            + " ORDER BY m.\"name\", f.\"from\"";

        /// <summary>Eingehende Verweise einer Tabelle aus der Datenbank selbst oder aus einem offenen Vorgang.</summary>
        public static List<(string tabelle, string spalte)> Auf(string zieltabelle)
        {
            return Lesen(DataRepository.GetDataTable(SQL_VERWEISE, new DbParam("@ziel", zieltabelle)));
        }

        /// <summary>
        /// Without a transaction this falls back to the direct read. With one, it reads through it
        /// so uncommitted foreign keys are seen.
        /// </summary>
        public static List<(string tabelle, string spalte)> Auf(string zieltabelle, DbVorgang v)
        {
            if (v == null) return Auf(zieltabelle);
            return Lesen(v.Lese(SQL_VERWEISE, new DbParam("@ziel", zieltabelle)));
        }

        /// <summary>
        /// Eingehende Verweise einer Tabelle, ergänzt um bekannte Paare Tabelle/Spalte.
        /// Ergebnis sortiert. Eine bekannte, in der Datenbank aber fehlende Spalte wird
        /// NICHT aufgenommen.
        /// </summary>
        public static List<(string tabelle, string spalte)> Vereinigt(
            string zieltabelle, IEnumerable<(string tabelle, string spalte)> bekannt, DbVorgang v = null)
        {
            // References found in the database come first, and known pairs only fill gaps.
            var liste = new List<(string tabelle, string spalte)>(Auf(zieltabelle, v));
            // Null means database references only. Duplicates are matched ignoring case, and a
            // pair whose column cannot be found is left out.
            if (bekannt != null)
                foreach (var b in bekannt)
                    if (!liste.Any(x => Gleich(x, b)) && SpalteVorhanden(b.tabelle, b.spalte, v))
                        liste.Add(b);
            // Sortiert nach Tabelle und Spalte, ordinal und unabhängig von der Kultur.
            return liste.OrderBy(x => x.tabelle, StringComparer.Ordinal)
                        .ThenBy(x => x.spalte, StringComparer.Ordinal).ToList();
        }

        /// <summary>Anhängsel, das je eingehendem Verweis ein NOT EXISTS anfügt.</summary>
        public static string BedingungOhneVerweis(string alias, string idSpalte, IEnumerable<(string tabelle, string spalte)> verweise)
        {
            // With no references the result is an empty string, so it can always be appended to a
            // WHERE clause.
            var teile = new List<string>();
            // One subquery per reference: two references give two NOT EXISTS clauses joined by
            // AND.
            foreach (var v in verweise)
                teile.Add(" AND NOT EXISTS (SELECT 1 FROM \"" + Bezeichner(v.tabelle) + "\" AS r WHERE r.\"" + Bezeichner(v.spalte) + "\" = " + alias + ".\"" + Bezeichner(idSpalte) + "\")");
            return string.Concat(teile.ToArray());
        }

        // Doppelte Anführungszeichen in einem Bezeichner verdoppeln.
        private static string Bezeichner(string s) => s == null ? s : s.Replace("\"", "\"\"");

        /// <summary>
        /// Ignores case because SQLite treats table and column names case-insensitively.
        /// </summary>
        public static bool Gleich((string tabelle, string spalte) a, (string tabelle, string spalte) b)
            => string.Equals(a.tabelle, b.tabelle, StringComparison.OrdinalIgnoreCase)
            && string.Equals(a.spalte, b.spalte, StringComparison.OrdinalIgnoreCase);

        private static List<(string tabelle, string spalte)> Lesen(DataTable dt)
        {
            var liste = new List<(string tabelle, string spalte)>();
            // A null result yields an empty list instead of an exception.
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
                liste.Add((
                    Convert.ToString(r["Tabelle"], CultureInfo.InvariantCulture),
                    Convert.ToString(r["Spalte"], CultureInfo.InvariantCulture)));
            return liste;
        }

        /// <summary>Ob die Spalte bereits angelegt ist; innerhalb eines offenen Vorgangs in dessen Sicht.</summary>
        private static bool SpalteVorhanden(string tabelle, string spalte, DbVorgang v)
        {
            // Without a transaction, any error counts as "column absent", so the pair is dropped.
            if (v == null)
            {
                try { return DataRepository.TabelleVorhanden(tabelle) && DataRepository.SpalteVorhanden(tabelle, spalte); }
                catch (Exception) { return false; }
            }
            // Asked through the transaction, a column added earlier in the same transaction counts
            // as present.
            object o = v.Skalar("SELECT COUNT(*) FROM pragma_table_info(?) WHERE \"name\" = ?",
                new DbParam("@t", tabelle), new DbParam("@s", spalte));
            // A NULL or DBNull count is treated as absent.
            return o != null && o != DBNull.Value && Convert.ToInt64(o, CultureInfo.InvariantCulture) > 0;
        }
    }
}
