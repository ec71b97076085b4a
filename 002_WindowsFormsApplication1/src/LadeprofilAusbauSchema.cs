/*
 * Performs schema step 288 on SQLite. It creates two limit tables that share one column body but
 * hang from different parent tables, and it rebuilds the two charging tables until their stored
 * CREATE text contains 'MIN_PV'. Ausfuehren first demands four prerequisite tables, then works out
 * which rebuilds and creates are still missing. It runs them in one transaction, verifies foreign
 * keys on four tables and commits. Vollstaendig checks the same end state read-only, and once
 * everything is in place Ausfuehren returns 0 without touching the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    // Schemaschritt: der Lademodus MIN_PV und die Tabellen der Ladeleistungsgrenzen.
    // Zwei neue Tabellen, [Tab_Ladeleistungsgrenze_STAMM] an [Tab_Stromverbraucher_Laden_STAMM]
    // und [Tab_Ladeleistungsgrenze] an [Tab_Stromverbraucher_Laden], dazu der Umbau der
    // beiden Ladetabellen, deren CHECK-Liste des Lademodus MIN_PV nennen muss.
    public static class LadeprofilAusbauSchema
    {
        public const string TAB_STAMM = "Tab_Ladeleistungsgrenze_STAMM";
        public const string TAB_PROJEKT = "Tab_Ladeleistungsgrenze";
        public const string SPALTE_ID_LADEN = "ID_Laden";
        public const string SPALTE_RANG = "Rang";
        public const string SPALTE_TAG_VON = "Tag_Von";
        public const string SPALTE_TAG_BIS = "Tag_Bis";
        public const string SPALTE_STUNDE_VON = "Stunde_Von";
        public const string SPALTE_STUNDE_BIS = "Stunde_Bis";
        public const string SPALTE_GRENZE = "Grenze_kW";

        /// <summary>
        /// The step number appears in every exception message through Nr.
        /// </summary>
        public const int SCHRITT = 288;

        /// <summary>
        /// Vollstaendig checks these columns in both new tables; ID and ID_Laden are not part of
        /// this list.
        /// </summary>
        public static readonly string[] Fachspalten =
        {
            SPALTE_RANG, SPALTE_TAG_VON, SPALTE_TAG_BIS,
            SPALTE_STUNDE_VON, SPALTE_STUNDE_BIS, SPALTE_GRENZE
        };

        /// <summary>
        /// Wraps an identifier in double quotes for SQLite.
        /// </summary>
        private static string Q(string s) { return "\"" + s + "\""; }

        private static string Z(int i)
        {
            // Invariant formatting keeps the digits in the SQL independent of the current culture.
            return i.ToString(CultureInfo.InvariantCulture);
        }

        private static string Tag(string spalte)
        {
            // Example: Tag("Tag_Von") yields a column line restricted to BETWEEN 1 AND 7 and
            // ending in a comma, so days run from 1 to 7.
            return "    " + Q(spalte) + " INTEGER NOT NULL CHECK (" + Q(spalte) + " BETWEEN " + Z(1) + " AND " + Z(7) + "),\n";
        }

        // Reihenfolge: Schluessel, Rang, Fachspalten, CHECKs, UNIQUE.
        private static string Rumpf(string eltern)
        {
            // ON DELETE CASCADE removes the limits together with their charging row. Stunde_Von
            // runs 0–23 and Stunde_Bis 1–24 with Von < Bis, so 22 to 24 is valid and 5 to 5 is
            // not. Rang runs 1–21 and is unique per ID_Laden, which allows at most 21 limits per
            // charging row. The last line has no comma because the closing parenthesis follows.
            return
                "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
                "    " + Q(SPALTE_ID_LADEN) + " INTEGER NOT NULL REFERENCES " + Q(eltern) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n" +
                "    " + Q(SPALTE_RANG) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_RANG) + " BETWEEN 1 AND " + Z(21) + "),\n" +
                Tag(SPALTE_TAG_VON) +
                Tag(SPALTE_TAG_BIS) +
                "    " + Q(SPALTE_STUNDE_VON) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_STUNDE_VON) + " BETWEEN 0 AND " + Z(23) + "),\n" +
                "    " + Q(SPALTE_STUNDE_BIS) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_STUNDE_BIS) + " BETWEEN 1 AND " + Z(24) + "),\n" +
                "    " + Q(SPALTE_GRENZE) + " REAL NOT NULL CHECK (" + Q(SPALTE_GRENZE) + " >= 0),\n" +
                "    CHECK (" + Q(SPALTE_TAG_VON) + " <= " + Q(SPALTE_TAG_BIS) + "),\n" +
                "    CHECK (" + Q(SPALTE_STUNDE_VON) + " < " + Q(SPALTE_STUNDE_BIS) + "),\n" +
                "    UNIQUE (" + Q(SPALTE_ID_LADEN) + ", " + Q(SPALTE_RANG) + ")\n";
        }

        public static string SqlCreateStamm()
        {
            // STRICT makes SQLite enforce the declared column types; IF NOT EXISTS leaves an
            // existing table untouched.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
                + Rumpf("Tab_Stromverbraucher_Laden_STAMM") + ") STRICT";
        }

        public static string SqlCreateProjekt()
        {
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
                + Rumpf("Tab_Stromverbraucher_Laden") + ") STRICT";
        }

        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen()
        {
            // The key is the table name and the value its CREATE statement; Ausfuehren and
            // Vollstaendig both iterate this list.
            return new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt())
            };
        }

        // Die Ladetabellen, deren CHECK-Liste des Lademodus MIN_PV nennen muss.
        public static IReadOnlyList<string> Umbautabellen()
        {
            return new[] { "Tab_Stromverbraucher_Laden_STAMM", "Tab_Stromverbraucher_Laden" };
        }
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // Ausfuehren throws before changing anything if any of these four tables is missing.
            return new[] { "Tab_Stromverbraucher_Laden_STAMM", "Tab_Stromverbraucher_Laden", "Tab_Ladestandzeit_STAMM", "Tab_Ladestandzeit" };
        }

        public static bool TabelleVorhanden()
        {
            // Only the project-side table is checked, not the STAMM table.
            return Vorhanden(TAB_PROJEKT);
        }

        // Umbaustand: das CREATE der Tabelle nennt 'MIN_PV'.
        public static bool ModusErweitert(string tabelle)
        {
            // Reads the stored CREATE text from sqlite_master. A missing table yields null and any
            // exception yields false, so an unreadable table counts as not yet rebuilt.
            try
            {
                object sql = DataRepository.ExecuteScalar(
                    "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                    new DbParam("?", tabelle));
                return TraegtMinPv(sql);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool TraegtMinPv(object sql)
        {
            // This is a plain ordinal substring search for 'MIN_PV' including the single quotes,
            // so the text counts wherever it occurs in the CREATE statement.
            return sql != null && sql != DBNull.Value
                && Convert.ToString(sql, CultureInfo.InvariantCulture)
                       .IndexOf("'MIN_PV'", StringComparison.Ordinal) >= 0;
        }

        // Neue Tabellen mit allen Fachspalten vorhanden UND Umbau gelandet.
        public static bool Vollstaendig()
        {
            // Returns false at the first missing piece; lookup errors count as missing through the
            // private helpers.
            foreach (KeyValuePair<string, string> tabelle in Tabellen())
            {
                if (!Vorhanden(tabelle.Key)) return false;
            }
            foreach (string tabelle in new[] { TAB_STAMM, TAB_PROJEKT })
            {
                foreach (string spalte in Fachspalten)
                {
                    if (!SpalteVorhanden(tabelle, spalte)) return false;
                }
            }
            foreach (string tabelle in Umbautabellen())
            {
                if (!ModusErweitert(tabelle)) return false;
            }
            return true;
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            // Zuerst die Voraussetzungen pruefen.
            foreach (string naehst in Voraussetzungen())
            {
                // This check runs before the transaction opens, so a missing prerequisite leaves
                // the database unchanged.
                if (!DataRepository.TabelleVorhanden(naehst))
                {
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + naehst +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }
            // The pending work is collected first, so a schema that is already complete returns 0
            // without opening a transaction.
            List<string> umzubauen = new List<string>();
            foreach (string tabelle in Umbautabellen())
            {
                if (!ModusErweitert(tabelle)) umzubauen.Add(tabelle);
            }
            List<KeyValuePair<string, string>> anzulegen = new List<KeyValuePair<string, string>>();
            foreach (KeyValuePair<string, string> tabelle in Tabellen())
            {
                if (!DataRepository.TabelleVorhanden(tabelle.Key)) anzulegen.Add(tabelle);
            }
            if (umzubauen.Count == 0 && anzulegen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - Lademodus MIN_PV und Fenster der Leistungsgrenze; nichts zu tun");
                return 0;
            }
            List<string> marken = new List<string>();
            using (DbVorgang vorgang = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // Rebuilds run first and creates second; each adds its report line to marken.
                    foreach (string tabelle in umzubauen) marken.Add(Umbauen(vorgang, tabelle));
                    foreach (KeyValuePair<string, string> tabelle in anzulegen)
                    {
                        vorgang.Ausfuehren(tabelle.Value);
                        marken.Add(tabelle.Key + " angelegt (STRICT, leer)");
                    }
                    foreach (string seite in new[] { "Tab_Stromverbraucher_Laden_STAMM", "Tab_Stromverbraucher_Laden", "Tab_Ladestandzeit_STAMM", "Tab_Ladestandzeit" })
                    {
                        // Once all changes are in place, foreign_key_check runs on each of the
                        // four tables. Any violation, for example 3 orphan rows, throws with that
                        // count, and the whole step rolls back.
                        long verletzt = Zahl(vorgang,
                            "SELECT COUNT(*) FROM pragma_foreign_key_check(?)", new DbParam("?", seite));
                        if (verletzt > 0)
                        {
                            throw new InvalidOperationException("Schemaschritt " + Nr + ": Nach dem Umbau meldet foreign_key_check fuer " + seite +
                                " " + verletzt.ToString(CultureInfo.InvariantCulture) + " verletzte Zeile(n).");
                        }
                    }
                    // Commit happens only after every rebuild check and foreign-key check has
                    // passed.
                    vorgang.Commit();
                }
                catch
                {
                    // Rolls back only if the transaction is still open, then rethrows the original
                    // exception.
                    if (vorgang.Offen) vorgang.Rollback();
                    throw;
                }
                finally
                {
                    // Resets legacy_alter_table while the transaction still reports open. Errors
                    // here are swallowed so they cannot replace an exception already in flight.
                    try { if (vorgang.Offen) vorgang.Ausfuehren("PRAGMA legacy_alter_table = OFF"); }
                    catch (Exception) { }
                }
            }
            if (bericht != null)
            {
                // Report lines are added only after success, so a failed run leaves bericht
                // unchanged.
                foreach (string marke in marken) bericht.Add(marke);
                bericht.Add("KEIN DML an Fachwerten, keine Saat, der Referenzlauf bleibt byte-gleich");
            }
            // Counts rebuilt plus created tables, from 1 to 4 at this point.
            return umzubauen.Count + anzulegen.Count;
        }

        // Neuaufbau einer Tabelle: PRAGMA legacy_alter_table = ON fuer das Umbenennen,
        // danach wieder OFF; Spalten, Zeilen und AUTOINCREMENT-Stand werden uebernommen.
        private static string Umbauen(DbVorgang v, string tabelle)
        {
            // Example: Tab_Stromverbraucher_Laden is renamed to Tab_Stromverbraucher_Laden_alt.
            string alt = tabelle + "_alt";
            // The STAMM table gets the STAMM CREATE statement from LadeprofilSchema; any other
            // name gets the project version.
            string ziel = tabelle == "Tab_Stromverbraucher_Laden_STAMM" ? LadeprofilSchema.SqlCreateStamm()
                                                                        : LadeprofilSchema.SqlCreateProjekt();
            List<string> spalten = new List<string>();
            // Column names are read from the old table before the rename. The INSERT copies
            // exactly these names, so the new CREATE must contain every one of them or the copy
            // fails.
            foreach (DataRow zeile in v.Lese("SELECT name FROM pragma_table_info(?)", new DbParam("?", tabelle)).Rows)
            {
                spalten.Add(Convert.ToString(zeile["name"], CultureInfo.InvariantCulture));
            }
            string liste = string.Join(", ", System.Linq.Enumerable.Select(spalten, Q));
            long vorher = Zahl(v, "SELECT COUNT(*) FROM " + Q(tabelle));
            // The AUTOINCREMENT counter is read before the rename; it is null when the table has
            // no sqlite_sequence row.
            object seq = v.Skalar("SELECT seq FROM sqlite_sequence WHERE name = ?", new DbParam("?", tabelle));

            // Drops a leftover _alt table so the rename cannot collide with it.
            v.Ausfuehren("DROP TABLE IF EXISTS " + Q(alt));
            v.Ausfuehren("PRAGMA legacy_alter_table = ON");
            // With legacy_alter_table ON, SQLite does not rewrite references in other schema
            // objects to the _alt name, so they keep pointing at the original name, which the new
            // table takes over.
            v.Ausfuehren("ALTER TABLE " + Q(tabelle) + " RENAME TO " + Q(alt));
            v.Ausfuehren("PRAGMA legacy_alter_table = OFF");
            v.Ausfuehren(ziel);
            // The same column list on both sides copies the rows, IDs included.
            v.Ausfuehren("INSERT INTO " + Q(tabelle) + " (" + liste + ") SELECT " + liste + " FROM " + Q(alt));
            v.Ausfuehren("DROP TABLE " + Q(alt));
            // The rename moved the counter row to the _alt name. Both rows are removed and the old
            // value is reinserted, so with seq 57 the next ID is 58 even if the highest rows had
            // been deleted.
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("?", alt));
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("?", tabelle));
            if (seq != null && seq != DBNull.Value)
            {
                v.Ausfuehren("INSERT INTO sqlite_sequence (name, seq) VALUES (?, ?)",
                    new DbParam("?", tabelle), new DbParam("?", Convert.ToInt64(seq, CultureInfo.InvariantCulture)));
            }
            long nachher = Zahl(v, "SELECT COUNT(*) FROM " + Q(tabelle));
            // A row-count mismatch throws, which rolls back the whole step in Ausfuehren.
            if (nachher != vorher)
            {
                throw new InvalidOperationException("Schemaschritt " + Nr + ": " + tabelle + " traegt nach dem Umbau " +
                    nachher.ToString(CultureInfo.InvariantCulture) + " statt " + vorher.ToString(CultureInfo.InvariantCulture) + " Zeilen.");
            }
            // The CREATE text is read again inside the same transaction to confirm the new
            // definition contains 'MIN_PV'.
            if (!TraegtMinPv(v.Skalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?", new DbParam("?", tabelle))))
            {
                throw new InvalidOperationException("Schemaschritt " + Nr + ": " + tabelle + " traegt nach dem Umbau keine Regel mit MIN_PV.");
            }
            return tabelle + " umgebaut (Lademodus mit MIN_PV, " + vorher.ToString(CultureInfo.InvariantCulture) + " Zeilen kopiert)";
        }

        private static long Zahl(DbVorgang v, string sql, params DbParam[] p)
        {
            return Convert.ToInt64(v.Skalar(sql, p), CultureInfo.InvariantCulture);
        }

        // Ein Fehler beim Nachsehen gilt als nicht vorhanden.
        private static bool Vorhanden(string tabelle)
        {
            // Any exception while checking counts as the table being absent.
            try { return DataRepository.TabelleVorhanden(tabelle); }
            catch (Exception) { return false; }
        }

        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            // A failed column lookup likewise counts as the column being absent.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Gives "288" for use in exception messages.
        /// </summary>
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
    }
}
