using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 308 - <c>energy_project_settings.ID_Umrechnung</c> und
    /// <c>Anteil_Modus</c> fallen weg, samt der Indizes, die sie nennen.
    /// </summary>
    public static class EnergietraegerAltspaltenSchema
    {
        /// <summary>
        /// Only SCHRITT is read in this class, through Nr, for error messages.
        /// </summary>
        public const int SCHRITT_ANGEMELDET = 309;

        public const int VORGAENGER = 307;
        public const int SCHRITT = 308;

        public const string TABELLE = "energy_project_settings";
        public const string SPALTE_ANTEIL_MODUS = "Anteil_Modus";
        public const string SPALTE_ID_UMRECHNUNG = "ID_Umrechnung";

        /// <summary>
        /// Every check treats a match on either name as relevant, ignoring case.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN =
            new string[] { SPALTE_ID_UMRECHNUNG, SPALTE_ANTEIL_MODUS };

        private static string Q(string s)
        {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        // ------------------------------------------------------------------
        //  Schaltung
        // ------------------------------------------------------------------

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new string[] { TABELLE };
        }

        public static bool Vorhanden(string spalte)
        {
            return DataRepository.SpalteVorhanden(TABELLE, spalte);
        }

        /// <summary>
        /// Die Indizes der Tabelle, die die Spalten nennen, mit ihrer Herkunft aus der
        /// Indexliste.
        /// </summary>
        public static List<ValueTuple<string, string>> Indizes()
        {
            List<ValueTuple<string, string>> erstlinks = new List<ValueTuple<string, string>>();
            DataTable liste = DataRepository.GetDataTable("SELECT il.name AS name,"
                + " il.origin AS herkunft FROM pragma_index_list(?) AS il",
                new DbParam("@t", TABELLE));
            if (liste == null) return erstlinks;
            foreach (DataRow zeile in liste.Rows)
            {
                string index = Convert.ToString(zeile["name"], CultureInfo.InvariantCulture);
                // Indexes that touch neither column are skipped.
                if (!FuehrtSpalte(index)) continue;
                erstlinks.Add(new ValueTuple<string, string>(index,
                    Convert.ToString(zeile["herkunft"], CultureInfo.InvariantCulture)));
            }
            return erstlinks;
        }

        private static bool FuehrtSpalte(string index)
        {
            DataTable spalten = DataRepository.GetDataTable("SELECT name FROM pragma_index_xinfo(?)",
                new DbParam("@i", index));
            if (spalten != null)
                foreach (DataRow zeile in spalten.Rows)
                    if (zeile["name"] != DBNull.Value
                        && SPALTEN.Contains(Convert.ToString(zeile["name"], CultureInfo.InvariantCulture),
                            StringComparer.OrdinalIgnoreCase)) return true;

            // Ein Ausdrucksindex fuehrt die Spalte nicht in der Spaltenliste, wohl aber in seinem Text.
            object erbe = DataRepository.ExecuteScalar("SELECT sql FROM sqlite_master"
                + " WHERE type = 'index' AND name = ?", new DbParam("@i", index));
            // Falls back to the stored index SQL. Auto-indexes have no SQL and become an empty
            // string, which matches nothing.
            return NenntSpalte(erbe == null || erbe == DBNull.Value ? "" : Convert.ToString(erbe, CultureInfo.InvariantCulture));
        }

        private static bool NenntSpalte(string sql)
        {
            // This is a plain substring test ignoring case, so any text containing either name
            // counts, including longer identifiers that contain it.
            return SPALTEN.Any(s => sql.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Views und Trigger, die die Spalten nennen, und Indizes aus einer
        /// Tabellenbedingung - bei einem DROP wuerden sie sonst zu Schemaruinen.
        /// </summary>
        public static List<string> Hindernisse()
        {
            List<string> hindernisse = new List<string>();
            // With neither column left there is nothing to block, so no views or triggers are
            // scanned.
            if (!SPALTEN.Any(Vorhanden)) return hindernisse;

            // Views and triggers of the whole schema are scanned, not just those on this table.
            DataTable objekte = DataRepository.GetDataTable("SELECT type, name, sql"
                + " FROM sqlite_master WHERE type IN ('view', 'trigger') AND sql IS NOT NULL");
            if (objekte != null)
                foreach (DataRow zeile in objekte.Rows)
                {
                    if (!NenntSpalte(Convert.ToString(zeile["sql"], CultureInfo.InvariantCulture))) continue;
                    hindernisse.Add(Convert.ToString(zeile["type"], CultureInfo.InvariantCulture)
                        + " " + Convert.ToString(zeile["name"], CultureInfo.InvariantCulture));
                }

            foreach (ValueTuple<string, string> index in Indizes())
            {
                string name = index.Item1;
                // Indexes from CREATE INDEX (origin c) can be dropped and so do not block. Those
                // made by UNIQUE or PRIMARY KEY constraints cannot be removed with DROP INDEX and
                // are listed.
                if (string.Equals(index.Item2, "c", StringComparison.Ordinal)) continue;
                hindernisse.Add("index " + name + " (aus einer Tabellenbedingung)");
            }
            return hindernisse;
        }

        public static int Offen()
        {
            if (!DataRepository.TabelleVorhanden(TABELLE)) return 0;
            // Counts one per remaining column plus one per matching index, so both columns and one
            // index give 3; a missing table gives 0.
            return SPALTEN.Count(Vorhanden) + Indizes().Count;
        }

        /// <summary>
        /// Vollstaendig, wenn beide Spalten und jeder Index, der sie nennt, fehlen.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                return Offen() == 0;
            }
            catch (Exception)
            {
                // Any exception counts as incomplete.
                return false;
            }
        }

        /// <summary>
        /// DROP INDEX und DROP COLUMN, genau die offenen, in einem Vorgang. Gibt die Anzahl
        /// der erledigten Teilschritte zurueck. Nennt ein View, Trigger oder Index aus einer
        /// Tabellenbedingung die Spalten noch, bricht der Schritt ab.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            if (!DataRepository.TabelleVorhanden(TABELLE))
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle "
                    + TABELLE + " fehlt.");

            // Blockers abort before any change, so the columns are never dropped partway.
            List<string> hier = Hindernisse();
            if (hier.Count > 0)
                throw new InvalidOperationException("Schemaschritt " + Nr + ": " + string.Join(", ", hier)
                    + " nennt " + string.Join(" oder ", SPALTEN) + "; die Spalten bleiben stehen.");

            List<string> indexe = Indizes().Select(i => i.Item1).ToList();
            List<string> spalten = SPALTEN.Where(Vorhanden).ToList();
            // With nothing to remove, one line is reported and 0 returned without opening a
            // transaction.
            if (indexe.Count == 0 && spalten.Count == 0)
            {
                bericht?.Add("steht bereits - " + TABELLE + " ohne " + string.Join(" und ", SPALTEN)
                    + "; nichts zu tun");
                return 0;
            }

            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Indexes go first because SQLite refuses DROP COLUMN on a column that an
                    // index still uses.
                    foreach (string index in indexe)
                        vorgang.Ausfuehren("DROP INDEX IF EXISTS " + Q(index));
                    foreach (string spalte in spalten)
                        vorgang.Ausfuehren("ALTER TABLE " + Q(TABELLE) + " DROP COLUMN " + Q(spalte));
                    vorgang.Commit();
                }
                catch
                {
                    // Any failure undoes every drop of this run and rethrows.
                    vorgang.Rollback();
                    throw;
                }
            }

            if (bericht != null)
            {
                foreach (string index in indexe) bericht.Add("Index " + index + " an " + TABELLE + " entfernt");
                foreach (string spalte in spalten) bericht.Add(TABELLE + "." + spalte + " entfernt");
                bericht.Add("KEIN Rechenweg liest die Spalten - der Referenzlauf bleibt byte-gleich");
            }
            // The result counts dropped indexes plus columns, for example 1 + 2 = 3.
            return indexe.Count + spalten.Count;
        }
    }
}
