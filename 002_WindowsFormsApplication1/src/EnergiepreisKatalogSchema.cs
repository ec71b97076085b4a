/*
 * Makes energy_price hold catalog rows, which are rows with ID_Projekt NULL, next to project rows.
 * The ID_Projekt column loses NOT NULL through a full table rebuild. A unique partial index allows
 * one catalog row per carrier_id and valid_from. The stamp triggers from KostenStempelSchema are
 * brought to their current text. Ausfuehren checks the prerequisite tables and returns 0 when
 * Vollstaendig already holds; otherwise it runs the rebuild (Umbauen), the index and trigger steps
 * and the final checks in one DbVorgang, and commits only if all of them pass. Umbauen saves the
 * columns, index SQL, other triggers and the sequence value before renaming the table away, then
 * restores them after copying the rows, while Vollstaendig and its helpers read the same state
 * through DataRepository without a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 298 - der Energiepreiskreis erhaelt ein Katalogregal neben den
    /// Projektstaenden.
    ///
    /// Ein Katalogstand traegt kein Projekt (<c>ID_Projekt = NULL</c>). Schritt 298 legt
    /// <c>energy_price</c> deshalb neu an, damit <c>energy_price.ID_Projekt</c> nullbar
    /// wird, und legt den Teilindex <c>unq_price_date_katalog</c> an, der einen
    /// Katalogstand je Traeger und Tag zulaesst.
    ///
    /// <b>ID_Projekt behaelt den Fremdschluessel.</b> Der Umbau kopiert die Tabelle 1:1
    /// in den neuen Zieltext, stellt Indizes, fremde Trigger, den Nummernkreis und die
    /// Stempeltrigger wieder her und prueft danach Zeilen, Spalten, Trigger und
    /// foreign_key_check.
    /// </summary>
    public static class EnergiepreisKatalogSchema
    {
        /// <summary>
        /// Of the two step numbers, only SCHRITT is read in this class, through Nr, for error
        /// messages.
        /// </summary>
        public const int VORGAENGER = 297;
        public const int SCHRITT = 298;

        public const string TAB = "energy_price";
        public const string SPALTE_ID_PROJEKT = "ID_Projekt";
        public const string SPALTE_TRAEGER = "carrier_id";
        public const string SPALTE_GUELTIG_AB = "valid_from";
        public const string INDEX_KATALOG = "unq_price_date_katalog";

        // ------------------------------------------------------------------
        //  Voraussetzungen
        // ------------------------------------------------------------------

        public static IReadOnlyList<string> Voraussetzungen()
        {
            // Every one of these tables must exist: Ausfuehren throws on the first missing one,
            // and Vollstaendig answers false.
            return new string[] { TAB, "Tab_Projekt", "Tab_Applikation", "energy_carrier" };
        }

        // ------------------------------------------------------------------
        //  Zaehlung - Projektstand und Katalogstand unterscheiden sich allein
        //  an ID_Projekt
        // ------------------------------------------------------------------

        public static string SqlZaehleKatalogstaende()
        {
            // A catalog row is exactly a row whose ID_Projekt is NULL; project rows carry a value.
            return "SELECT COUNT(*) FROM " + Q(TAB)
                + " WHERE " + Q(SPALTE_ID_PROJEKT) + " IS NULL";
        }

        public static string SqlNotNull()
        {
            return "SELECT \"notnull\" FROM pragma_table_info(?) WHERE \"name\" = ?";
        }

        // ------------------------------------------------------------------
        //  Der Schritt
        // ------------------------------------------------------------------

        public static string SqlTeilindex()
        {
            // The index is unique only among rows with ID_Projekt NULL, so two catalog rows with
            // the same carrier_id and valid_from collide, while project rows are not restricted by
            // it. IF NOT EXISTS makes a repeated run harmless.
            return "CREATE UNIQUE INDEX IF NOT EXISTS " + Q(INDEX_KATALOG)
                + " ON " + Q(TAB) + " (" + Q(SPALTE_TRAEGER) + ", " + Q(SPALTE_GUELTIG_AB) + ")"
                + " WHERE " + Q(SPALTE_ID_PROJEKT) + " IS NULL";
        }

        /// <summary>
        /// Fuehrt die offenen Teile des Schritts in einem Vorgang ohne Fremdschluessel aus:
        /// Umbau von <c>energy_price</c>, Teilindex, Stempeltrigger. Danach werden NOT NULL,
        /// Teilindex und foreign_key_check geprueft. Gibt die Anzahl der erledigten
        /// Teilschritte zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // The prerequisites are checked before the early return, so a missing table always
            // throws instead of being reported as nothing to do.
            foreach (string vor in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(vor))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + vor
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Spalte, Teilindex und Trigger werden gemeinsam geprueft; fehlt nur einer der
            // Teile, laeuft der Schritt trotzdem.
            if (Vollstaendig())
            {
                // All three parts are current: one report line is added and zero steps are
                // counted.
                bericht?.Add("steht bereits - energy_price.ID_Projekt nullbar, Teilindex "
                    + INDEX_KATALOG + " und Stempeltrigger mit aktuellem Text; nichts zu tun");
                return 0;
            }

            int erledigt = 0;
            List<string> zeilen = new List<string>();
            // Every read and write below goes through this one transaction, so the rebuild, index,
            // triggers and checks commit or roll back together.
            using (DbVorgang vorgang = DataRepository.VorgangOhneFremdschluessel())
            {
            try
            {
                // Kein Umbau am guten Stand.
                bool umbau = Zahl(vorgang, SqlNotNull(), new DbParam("@t", TAB),
                         new DbParam("@s", SPALTE_ID_PROJEKT)) != 0L;
                // Zahl maps a missing row to -1, so umbau is true both when notnull is 1 and when
                // the lookup returns nothing; only an explicit 0 skips the rebuild.
                if (umbau)
                {
                    // Umbauen returns its own summary line, which waits in zeilen and reaches the
                    // report only after commit.
                    zeilen.Add(Umbauen(vorgang));
                    erledigt++;
                }
                else
                    zeilen.Add("energy_price.ID_Projekt: steht bereits nullbar");

                // The index is created only when sqlite_master lists none of this name on the
                // table; an existing index with the name is accepted without comparing its
                // definition.
                if (Zahl(vorgang, "SELECT COUNT(*) FROM sqlite_master"
                          + " WHERE type = 'index' AND tbl_name = ? AND name = ?",
                          new DbParam("@t", TAB), new DbParam("@i", INDEX_KATALOG)) == 0L)
                {
                    vorgang.Ausfuehren(SqlTeilindex());
                    erledigt++;
                    zeilen.Add("Teilindex " + INDEX_KATALOG
                        + " angelegt (ein Katalogstand je Traeger und Tag)");
                }
                else
                    zeilen.Add("Teilindex " + INDEX_KATALOG + ": steht bereits");

                // Beide Seiten brauchen die Stempeltrigger: ein Projektstand stempelt sein
                // Projekt, ein Katalogstand den Kostenkatalog.
                int triggerErneuert = StempeltriggerErneuern(vorgang);
                // When umbau ran, Umbauen has already rewritten every stamp trigger, which is why
                // a count of zero is then reported as created during the rebuild.
                if (triggerErneuert > 0)
                {
                    erledigt++;
                    zeilen.Add(triggerErneuert.ToString(CultureInfo.InvariantCulture)
                        + " Stempeltrigger mit aktuellem Text angelegt (Projektstand stempelt"
                        + " sein Projekt, Katalogstand den Kostenkatalog)");
                }
                else
                    zeilen.Add(umbau
                        ? "Stempeltrigger: im Umbau mit aktuellem Text angelegt (Projektstand stempelt"
                            + " sein Projekt, Katalogstand den Kostenkatalog)"
                        : "Stempeltrigger: aktueller Text steht bereits");

                // Pruefung im Stand, der am Ende gilt.
                if (Zahl(vorgang, SqlNotNull(), new DbParam("@t", TAB),
                         new DbParam("@s", SPALTE_ID_PROJEKT)) != 0L)
                    throw new InvalidOperationException(
                        "energy_price.ID_Projekt traegt nach dem Schritt noch NOT NULL.");
                // Exactly one matching index is required. A count of 0 fails here, and so does
                // Zahl's -1 for no result; the NOT NULL check just above likewise needs an
                // explicit 0.
                if (Zahl(vorgang, "SELECT COUNT(*) FROM sqlite_master"
                          + " WHERE type = 'index' AND tbl_name = ? AND name = ?",
                          new DbParam("@t", TAB), new DbParam("@i", INDEX_KATALOG)) != 1L)
                    throw new InvalidOperationException(
                        "Der Teilindex " + INDEX_KATALOG + " steht nach dem Schritt nicht.");
                long verletzt = Zahl(vorgang, "SELECT COUNT(*) FROM pragma_foreign_key_check(?)",
                    new DbParam("@t", TAB));
                if (verletzt > 0)
                    throw new InvalidOperationException(
                        "Nach dem Umbau meldet foreign_key_check fuer energy_price "
                        + verletzt.ToString(CultureInfo.InvariantCulture)
                        + " verletzte Zeile(n).");

                // Report lines are held back until after this commit, so a failed step adds
                // nothing to bericht and only the exception comes out.
                vorgang.Commit();
            }
            catch
            {
                // The rollback runs only if the transaction is still open, and then the original
                // exception is rethrown.
                if (vorgang.Offen) vorgang.Rollback();
                throw;
            }
            finally
            {
                try
                {
                    // Resets legacy_alter_table in case an exception struck between the rename and
                    // the reset in Umbauen. A failure here is swallowed so it cannot replace the
                    // real outcome.
                    if (vorgang.Offen) vorgang.Ausfuehren("PRAGMA legacy_alter_table = OFF");
                }
                catch (Exception) { /* sofern das Transaktionsende die Einstellung schon verworfen hat */ }
            }
            }

            if (bericht != null)
            {
                foreach (string zeile in zeilen) bericht.Add(zeile);
                bericht.Add("kein Rechenweg liest Katalogstaende; der Kostenrueckfall eines"
                    + " Projekts bleibt Projektwert -> Projekthistorie -> Katalogzeile - der"
                    + " Referenzlauf bleibt byte-gleich");
            }
            // At most three steps are counted (rebuild, index, triggers); 0 means everything apart
            // from the checks was already in place.
            return erledigt;
        }

        /// <summary>
        /// Rebuilds energy_price from the text that FremdschluesselVorgabe.ZieltextOhneNotNull
        /// derives from the stored CREATE statement, keeping the rows, indexes, other triggers and
        /// sequence value. It must run inside the caller's transaction, and it checks rows,
        /// columns, triggers and NOT NULL afterwards.
        /// </summary>
        private static string Umbauen(DbVorgang v)
        {
            string hilf = FremdschluesselVorgabe.Hilfsname(TAB);
            string sql = Text(v.Skalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("@t", TAB)));
            string ziel = FremdschluesselVorgabe.ZieltextOhneNotNull(TAB, sql, SPALTE_ID_PROJEKT);

            // The old table's column names drive both the INSERT column list and the column count
            // checked after the copy.
            List<string> spalten = new List<string>();
            foreach (DataRow d in v.Lese("SELECT name FROM pragma_table_info(?)",
                new DbParam("@t", TAB)).Rows)
                spalten.Add(Convert.ToString(d["name"], CultureInfo.InvariantCulture));

            // Die Indizes gehen mit der alten Tabelle verloren und werden nach dem Kopieren
            // wieder angelegt.
            List<string> indexe = new List<string>();
            // Only indexes with stored SQL are collected; auto-indexes from UNIQUE or PRIMARY KEY
            // have NULL sql and come back with the table definition itself.
            foreach (DataRow d in v.Lese("SELECT sql FROM sqlite_master"
                + " WHERE type = 'index' AND tbl_name = ? AND sql IS NOT NULL",
                new DbParam("@t", TAB)).Rows)
                indexe.Add(Convert.ToString(d["sql"], CultureInfo.InvariantCulture));

            // Fremde Trigger werden wieder angelegt, die Stempeltrigger neu geschrieben.
            HashSet<string> stempel = new HashSet<string>(
                KostenStempelSchema.TriggerDerTabelle(TAB).Select(t => t.Name), StringComparer.OrdinalIgnoreCase);
            // Triggers whose name matches a stamp trigger, ignoring case, stay out of fremd and
            // are rebuilt from KostenStempelSchema later; every other trigger's stored SQL is
            // replayed unchanged.
            List<string> fremd = new List<string>();
            DataTable trigger = v.Lese("SELECT name, sql FROM sqlite_master"
                + " WHERE type = 'trigger' AND tbl_name = ? ORDER BY name",
                new DbParam("@t", TAB));
            // This count is kept only for the summary. For example, 3 triggers read, of which 2
            // are stamp triggers, leave fremd with 1.
            int triggerGelesen = trigger.Rows.Count;
            foreach (DataRow d in trigger.Rows)
            {
                if (stempel.Contains(Convert.ToString(d["name"], CultureInfo.InvariantCulture))) continue;
                fremd.Add(Convert.ToString(d["sql"], CultureInfo.InvariantCulture));
            }

            // The row count before the copy is compared with the count after it.
            long geparkt = Zahl(v, "SELECT COUNT(*) FROM \"energy_price\"");
            // Der Nummernkreis wird gesichert und nach dem Kopieren wieder eingetragen.
            object nummernkreis = v.Skalar("SELECT seq FROM sqlite_sequence WHERE name = ?",
                new DbParam("@t", TAB));

            // Drops any table already holding the helper name, so the rename cannot collide with
            // it.
            v.Ausfuehren("DROP TABLE IF EXISTS " + Q(hilf));

            // With legacy_alter_table ON, SQLite renames without rewriting references in foreign
            // keys, triggers and views to the helper name, so they keep naming energy_price and
            // bind to the new table.
            v.Ausfuehren("PRAGMA legacy_alter_table = ON");
            v.Ausfuehren("ALTER TABLE " + Q(TAB) + " RENAME TO " + Q(hilf));
            // Switched off right after the rename so the later statements run with the normal
            // setting.
            v.Ausfuehren("PRAGMA legacy_alter_table = OFF");

            // Creates the new energy_price from the target text, while the old data sits in the
            // helper table.
            v.Ausfuehren(ziel);

            string ul = string.Join(", ", spalten.Select(n => Q(n)));
            // Copying by explicit column names means the copy does not depend on column positions
            // in the two definitions.
            v.Ausfuehren("INSERT INTO " + Q(TAB) + " (" + ul + ") SELECT " + ul
                + " FROM " + Q(hilf));
            v.Ausfuehren("DROP TABLE " + Q(hilf));

            // The rename moved the sequence row to the helper name. Both rows are removed, and the
            // saved value goes back under energy_price, so the next id continues from the old seq
            // rather than from the copied rows.
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("@a", hilf));
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("@t", TAB));
            // Null or DBNull means no sequence row was saved, so none is written back.
            if (nummernkreis != null && nummernkreis != DBNull.Value)
                v.Ausfuehren("INSERT INTO sqlite_sequence (name, seq) VALUES (?, ?)",
                    new DbParam("@t", TAB),
                    new DbParam("@s", Convert.ToInt64(nummernkreis, CultureInfo.InvariantCulture)));

            // Saved index statements are replayed through ProjektFremdschluessel.MitIfNotExists,
            // then the other triggers are replayed as read.
            foreach (string sql in indexe) v.Ausfuehren(ProjektFremdschluessel.MitIfNotExists(sql));
            foreach (string sql in fremd) v.Ausfuehren(sql);

            // Each stamp trigger is dropped via SqlLoeschen and then created from its current
            // text, so the new table always gets the current versions.
            foreach (KostenStempelSchema.Stempeltrigger t in KostenStempelSchema.TriggerDerTabelle(TAB))
            {
                v.Ausfuehren(KostenStempelSchema.SqlLoeschen(t.Name));
                v.Ausfuehren(t.Sql);
            }

            long danach = Zahl(v, "SELECT COUNT(*) FROM \"energy_price\"");
            // Any mismatch in rows, columns or triggers throws, and the caller rolls the whole
            // transaction back.
            if (danach != geparkt)
                throw new InvalidOperationException(
                    "energy_price: nach dem Umbau " + danach + " statt " + geparkt + " Zeilen.");
            long spaltenDanach = Zahl(v, "SELECT COUNT(*) FROM pragma_table_info(?)",
                new DbParam("@t", TAB));
            if (spaltenDanach != spalten.Count)
                throw new InvalidOperationException(
                    "energy_price: nach dem Umbau " + spaltenDanach
                    + " statt " + spalten.Count + " Spalten.");
            long triggerDanach = Zahl(v, "SELECT COUNT(*) FROM sqlite_master"
                + " WHERE type = 'trigger' AND tbl_name = ?", new DbParam("@t", TAB));
            // The expected count is the replayed other triggers plus each distinct stamp trigger
            // name, for example 1 + 2 = 3.
            long triggerSoll = fremd.Count + stempel.Count;
            if (triggerDanach != triggerSoll)
                throw new InvalidOperationException(
                    "energy_price: nach dem Umbau " + triggerDanach + " statt "
                    + triggerSoll + " Trigger.");
            // Den foreign_key_check traegt der Aufrufer.
            if (Zahl(v, SqlNotNull(), new DbParam("@t", TAB),
                     new DbParam("@s", SPALTE_ID_PROJEKT)) != 0L)
                throw new InvalidOperationException(
                    "energy_price.ID_Projekt traegt nach dem Umbau noch NOT NULL.");

            // The summary shows rows before and after, the number of restored indexes, and
            // triggers read versus triggers present.
            return "energy_price: ID_Projekt nullbar (Fremdschluessel bleibt); Zeilen "
                + geparkt.ToString(CultureInfo.InvariantCulture) + " -> "
                + danach.ToString(CultureInfo.InvariantCulture) + ", Index wieder "
                + indexe.Count.ToString(CultureInfo.InvariantCulture) + ", Trigger "
                + triggerGelesen.ToString(CultureInfo.InvariantCulture) + " -> "
                + triggerDanach.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Legt jeden Stempeltrigger der Tabelle neu an, der fehlt oder dessen Text vom
        /// aktuellen abweicht. Gibt die Anzahl der erneuerten Trigger zurueck.
        /// </summary>
        private static int StempeltriggerErneuern(DbVorgang v)
        {
            // Maps existing trigger names on the table to their SQL, ignoring case, so lookups
            // match the names KostenStempelSchema uses.
            Dictionary<string, string> vorhanden = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow d in v.Lese("SELECT name, sql FROM sqlite_master"
                + " WHERE type = 'trigger' AND tbl_name = ?", new DbParam("@t", TAB)).Rows)
                vorhanden[Convert.ToString(d["name"], CultureInfo.InvariantCulture)] =
                    Convert.ToString(d["sql"], CultureInfo.InvariantCulture);

            int erneuert = 0;
            foreach (KostenStempelSchema.Stempeltrigger soll in KostenStempelSchema.TriggerDerTabelle(TAB))
            {
                string aktuell;
                // A trigger is left alone only if it exists and its normalized text equals the
                // normalized target; a missing or differing one is dropped and re-created.
                if (vorhanden.TryGetValue(soll.Name, out aktuell)
                    && string.Equals(KostenStempelSchema.Normalisiert(aktuell),
                        KostenStempelSchema.Normalisiert(soll.Sql), StringComparison.Ordinal))
                    continue;
                v.Ausfuehren(KostenStempelSchema.SqlLoeschen(soll.Name));
                v.Ausfuehren(soll.Sql);
                erneuert++;
            }
            return erneuert;
        }

        /// <summary>
        /// Reads a scalar as a long, with -1 for null or DBNull, so a missing row never looks like
        /// a count or flag of 0.
        /// </summary>
        private static long Zahl(DbVorgang v, string sql, params DbParam[] parameter)
        {
            object wert = v.Skalar(sql, parameter);
            if (wert == null || wert == DBNull.Value) return -1;
            return Convert.ToInt64(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null or DBNull becomes null; any other value becomes its invariant string.
        /// </summary>
        private static string Text(object wert)
        {
            if (wert == null || wert == DBNull.Value) return null;
            return Convert.ToString(wert, CultureInfo.InvariantCulture);
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        // ------------------------------------------------------------------
        //  Ueberwachung
        // ------------------------------------------------------------------

        /// <summary>
        /// <c>ID_Projekt</c> nullbar UND Teilindex UND aktuelle Stempeltrigger.
        /// </summary>
        public static bool Vollstaendig()
        {
            // Any exception during the checks counts as incomplete instead of propagating.
            try
            {
                foreach (string vor in Voraussetzungen())
                    if (!DataRepository.TabelleVorhanden(vor)) return false;
                // The checks short-circuit left to right, so TriggerOffen is consulted only when
                // the column and the index are already in place.
                return IdProjektNullbar() && TeilindexVorhanden() && TriggerOffen().Count == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IdProjektNullbar()
        {
            if (!DataRepository.TabelleVorhanden(TAB)) return false;
            object notnull = DataRepository.ExecuteScalar(SqlNotNull(),
                new DbParam("@t", TAB), new DbParam("@s", SPALTE_ID_PROJEKT));
            // Only an explicit 0 counts as nullable; an absent column, which gives a null result,
            // does not.
            return notnull != null && notnull != DBNull.Value
                && Convert.ToInt64(notnull, CultureInfo.InvariantCulture) == 0L;
        }

        public static bool TeilindexVorhanden()
        {
            object anzahl = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND tbl_name = ? AND name = ?",
                new DbParam("@t", TAB), new DbParam("@i", INDEX_KATALOG));
            // The check is by name only; the index definition is not compared.
            return anzahl != null && anzahl != DBNull.Value
                && Convert.ToInt64(anzahl, CultureInfo.InvariantCulture) > 0L;
        }

        /// <summary>
        /// Alle Stempeltrigger an <c>energy_price</c>, die fehlen oder veraltet sind
        /// (benannt werden sie an <see cref="KostenStempelSchema"/>).
        /// </summary>
        public static IReadOnlyList<string> TriggerOffen()
        {
            // KostenStempelSchema's missing and outdated lists may name triggers of other tables.
            // The names are filtered to energy_price's stamp triggers and deduplicated ignoring
            // case, so a trigger in both lists appears once.
            HashSet<string> soll = new HashSet<string>(KostenStempelSchema.TriggerDerTabelle(TAB).Select(t => t.Name),
                StringComparer.OrdinalIgnoreCase);
            return KostenStempelSchema.FehlendeTrigger().Concat(KostenStempelSchema.VeralteteTrigger())
                .Where(n => soll.Contains(n)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// Double-quotes an identifier and doubles any inner quotes, so a"b becomes "a""b".
        /// </summary>
        private static string Q(string s) { return "\"" + s.Replace("\"", "\"\"") + "\""; }
    }
}
