using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt: Die Preis- und Emissionsspalten der Energieträger-Tabellen verlieren
    /// die Vorgabe 0. Gespeicherte Nullen in den Leerwertspalten werden zu leeren Werten,
    /// Preisstände mit Arbeitspreis 0 werden entfernt, und aktive SO2/NOx-Werte des
    /// Emissionskatalogs mit 0 werden geleert.
    /// </summary>
    public static class EnergietraegerLeerwertSchema
    {
        public const int VORGAENGER = 272;
        /// <summary>
        /// SCHRITT is this step's number and reaches error messages through Nr.
        /// </summary>
        public const int SCHRITT = 273;

        public const string TAB_KATALOG = "energy_carrier";
        public const string TAB_PROJEKT = "energy_project_settings";
        public const string TAB_PREISSTAND = "energy_price";
        public const string SPALTE_ARBEITSPREIS = "arbeitspreis";
        public const string VORGABE = "0";

        public const string TAB_EMISSIONSWERT = "emissionswert";
        public const string TAB_EMISSIONSART = "emissionsart";

        /// <summary>
        /// Tabellen, die vor diesem Schritt vorhanden sein müssen.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // Only these three tables are required; the two emission tables are optional, and
            // their part of the step is skipped when either one is absent.
            return new[] { TAB_KATALOG, TAB_PROJEKT, TAB_PREISSTAND };
        }

        public static IReadOnlyList<string> Spalten(string tabelle)
        {
            // The lookup is case-insensitive, so "Energy_Carrier" yields the same list; any other
            // table name yields an empty list, which SpaltenMitVorgabe treats as nothing to
            // rebuild.
            if (string.Equals(tabelle, TAB_KATALOG, StringComparison.OrdinalIgnoreCase))
                return SPALTEN_KATALOG;
            if (string.Equals(tabelle, TAB_PROJEKT, StringComparison.OrdinalIgnoreCase))
                return SPALTEN_PROJEKT;
            return Array.Empty<string>();
        }

        public static IReadOnlyList<string> Leerwertspalten(string tabelle)
        {
            if (string.Equals(tabelle, TAB_KATALOG, StringComparison.OrdinalIgnoreCase))
                return LEERWERT_KATALOG;
            if (string.Equals(tabelle, TAB_PROJEKT, StringComparison.OrdinalIgnoreCase))
                return LEERWERT_PROJEKT;
            return Array.Empty<string>();
        }

        // ----------------------------------------------------------------------
        // Statische Schemaprüfung

        /// <summary>SQL, das die Spalten einer Tabelle mit der gegebenen Vorgabe liefert.</summary>
        public static string SqlSpaltenMitVorgabe()
        {
            return "SELECT name FROM pragma_table_info(?) WHERE dflt_value = ? ORDER BY cid";
        }

        /// <summary>
        /// Die bekannten Spalten der Tabelle, die noch die Vorgabe 0 tragen.
        /// </summary>
        public static List<string> SpaltenMitVorgabe(string tabelle)
        {
            List<string> vorgabe = new List<string>();
            IReadOnlyList<string> bekannt = Spalten(tabelle);

            // An unknown table and a missing table both return the empty list without a query, so
            // UmbauNoetig reports false for both.
            if (bekannt.Count == 0 || !DataRepository.TabelleVorhanden(tabelle))
                return vorgabe;
            DataTable ergebnis = DataRepository.GetDataTable(
                SqlSpaltenMitVorgabe(),
                new DbParam("p1", tabelle),
                new DbParam("p2", VORGABE)
            );
            if (ergebnis == null) return vorgabe;

            // Only names that also appear in the known column list are kept, in that list's
            // spelling; any other column that defaults to 0 is ignored and never triggers a
            // rebuild.
            foreach (DataRow zeile in ergebnis.Rows)
            {
                string name = Convert.ToString(zeile["name"], CultureInfo.InvariantCulture);
                foreach (string spalte in bekannt)
                    if (string.Equals(spalte, name, StringComparison.OrdinalIgnoreCase))
                    {
                        vorgabe.Add(spalte);
                        break;
                    }
            }
            return vorgabe;
        }

        public static bool UmbauNoetig(string tabelle)
        {
            // True as soon as one known column of the table still carries the default 0.
            return SpaltenMitVorgabe(tabelle).Count > 0;
        }

        /// <summary>
        /// Wahr, wenn alle vorausgesetzten Tabellen vorhanden sind, keine der betroffenen
        /// Spalten die Vorgabe 0 trägt und kein aktiver SO2/NOx-Katalogwert 0 ist.
        /// </summary>
        public static bool Vollstaendig()
        {
            // Any exception while probing the schema counts as not complete, so Ausfuehren then
            // goes on to run the full step instead of skipping it.
            try
            {
                foreach (string tabelle in Voraussetzungen())
                    if (!DataRepository.TabelleVorhanden(tabelle))
                        return false;
                // Because of short-circuit order, the emission count is only queried after both
                // tables are free of the default 0.
                return !UmbauNoetig(TAB_KATALOG)
                    && !UmbauNoetig(TAB_PROJEKT)
                    && EmissionsNullen() == 0L;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Wie viele aktive Zeilen des Emissionskatalogs für SO₂ oder NOx jetzt noch eine 0
        /// tragen, 0, wenn einer der beiden Kataloge fehlt. Grundlage der Vollständigkeits-
        /// prüfung.
        /// </summary>
        public static long EmissionsNullen()
        {
            // Missing emission tables count as zero remaining values, so they never block
            // completeness.
            if (!EmissionskatalogVorhanden())
                return 0L;
            object n = DataRepository.ExecuteScalar(SqlZaehleEmissionsNullen());

            if (n == null || n == DBNull.Value)
                return 0L;
            return Convert.ToInt64(n, CultureInfo.InvariantCulture);
        }

        private static bool EmissionskatalogVorhanden()
        {
            return DataRepository.TabelleVorhanden(TAB_EMISSIONSWERT)
                && DataRepository.TabelleVorhanden(TAB_EMISSIONSART);
        }

        private static string BedingungEmissionsNullen()
        {
            // Shared by the clearing UPDATE and the COUNT so both act on the same rows. With the
            // list SO2, NOX the tail reads IN ('SO2', 'NOX'), and UPPER lets abbreviations such as
            // NOx or so2 match, while CO2 and inactive rows stay untouched.
            return " WHERE \"ist_aktiv\" = 1 AND \"wert\" = 0"
                 + " AND \"emissionsart_id\" IN (SELECT \"id\" FROM \"emissionsart\""
                 + " WHERE UPPER(\"kuerzel\") IN ('"
                 + string.Join("', '", EMISSIONSARTEN_LEEREN) + "'))";
        }

        /// <summary>
        /// SQL, das die aktiven SO2/NOx-Werte des Emissionskatalogs mit 0 leert.
        /// </summary>
        public static string SqlEmissionsLeeren()
        {
            return "UPDATE \"emissionswert\" SET \"wert\" = NULL" + BedingungEmissionsNullen();
        }

        public static string SqlZaehleEmissionsNullen()
        {
            return "SELECT COUNT(*) FROM \"emissionswert\"" + BedingungEmissionsNullen();
        }

        /// <summary>SQL, das in einer Spalte jede 0 durch einen leeren Wert ersetzt.</summary>
        public static string SqlLeeren(string tabelle, string spalte)
        {
            // Table and column are inserted as quoted identifiers; rows that are already NULL or
            // non-zero are left unchanged.
            return "UPDATE \"" + tabelle + "\" SET \"" + spalte + "\" = NULL"
                 + " WHERE \"" + spalte + "\" = 0";
        }

        /// <summary>SQL, das die Preisstände mit Arbeitspreis 0 entfernt.</summary>
        public static string SqlPreisstaendeEntfernen()
        {
            // Removes whole price rows rather than blanking the work price, so every row left in
            // energy_price has a non-zero arbeitspreis.
            return "DELETE FROM \"energy_price\" WHERE \"arbeitspreis\" = 0";
        }

        public static string SqlZaehleNullen(string tabelle, string spalte)
        {
            // Used before a rebuild to record how many zeros each column holds, and afterwards to
            // prove that none are left.
            return "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"" + spalte + "\" = 0";
        }

        /// <summary>
        /// SQL der Kopie in die neue Tabelle: identische Spaltennamen; die Leerwertspalten
        /// werden dabei mit NULLIF von 0 auf leer gesetzt.
        /// </summary>
        public static string SqlKopieren(string tabelle, string quelle,
                                         IList<string> alleSpalten)
        {
            // Columns found in the Leerwert list are wrapped in NULLIF and all others are copied
            // as they are, so the base price columns lose their default but keep their stored
            // zeros.
            var leer = Leerwertspalten(tabelle);
            var ziel = new List<string>();
            var wert = new List<string>();

            foreach (string spalte in alleSpalten)
            {
                string zitat = "\"" + spalte + "\"";
                ziel.Add(zitat);
                bool istLeerwert = false;
                foreach (string l in leer)
                    if (string.Equals(l, spalte, StringComparison.OrdinalIgnoreCase))
                    {
                        istLeerwert = true;
                        break;
                    }
                // Example for energy_carrier with columns id, price_work, price_base and source h:
                // INSERT INTO "energy_carrier" ("id", "price_work", "price_base") SELECT "id",
                // NULLIF("price_work", 0), "price_base" FROM "h".
                wert.Add(istLeerwert ? "NULLIF(" + zitat + ", 0)" : zitat);
            }
            return "INSERT INTO \"" + tabelle + "\" (" + string.Join(", ", ziel)
                 + ") SELECT " + string.Join(", ", wert) + " FROM \"" + quelle + "\"";
        }

        /// <summary>Der Wert als Zahl, leer bei fehlendem Wert, bei 0 oder wenn er keine Zahl ist.</summary>
        public static object Leerwert(object wert)
        {
            if (wert == null || wert == DBNull.Value)
                return DBNull.Value;
            double zahl;
            try { zahl = Convert.ToDouble(wert, CultureInfo.InvariantCulture); }
            catch (Exception) { return DBNull.Value; }
            // The comparison is exact: 0 and -0.0 become DBNull, while 0.001 stays 0.001; a
            // non-zero result is returned as a boxed double whatever the input type was.
            return zahl == 0.0 ? (object)DBNull.Value : zahl;
        }

        /// <summary>
        /// Der Wert für die Datenbank, leer, wenn keiner vorhanden ist.
        /// </summary>
        public static object Wert(double? wert)
        {
            // The reverse direction of Zahl: null becomes DBNull for a parameter, and a value is
            // boxed as a double.
            return wert.HasValue ? (object)wert.Value : DBNull.Value;
        }

        /// <summary>
        /// Der Datenbankwert als Zahl, null bei fehlendem Wert oder wenn er keine Zahl ist.
        /// </summary>
        public static double? Zahl(object wert)
        {
            if (wert == null || wert == DBNull.Value)
                return null;
            // Parsing uses the invariant culture, so the string "2.5" reads as 2.5 whatever the
            // machine's locale is.
            try { return Convert.ToDouble(wert, CultureInfo.InvariantCulture); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Führt den Schritt in einem Vorgang aus und liefert die Zahl der Änderungen.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Missing prerequisites are an error rather than a no-op, because this step builds on
            // the tables that earlier steps create.
            foreach (string tabelle in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tabelle))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tabelle + " fehlt; "
                        + "ein frueherer Schritt ist nicht gelaufen.");

            // A completed database gets a single report line and returns 0 without opening a
            // transaction, so running the step again changes nothing.
            if (Vollstaendig())
            {
                if (bericht != null)
                    bericht.Add(
                        "steht bereits - keine der zwoelf Spalten traegt die Vorgabe 0, kein aktiver SO2/NOx-Katalogwert ist 0; nichts zu tun");
                return 0;
            }

            // Counts changed parts, not rows: one per rebuilt table, one for the price deletion
            // and one for the catalog clearing, so the result ranges from 0 to 4.
            int veraendert = 0;
            // Lines are collected locally and copied into the caller's list only after commit, so
            // a failed run adds no partial success lines to the caller's report.
            var bericht_ = new List<string>();

            using (var vg = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // Each table is checked again inside the transaction; a table already without
                    // the default 0 only gets a report line and is not rebuilt.
                    foreach (string tabelle in new[] { TAB_KATALOG, TAB_PROJEKT })
                    {
                        List<string> vorgabe = SpaltenMitVorgabe(tabelle);
                        if (vorgabe.Count == 0)
                        {
                            bericht_.Add(tabelle + ": steht bereits ohne Vorgabe 0");
                            continue;
                        }
                        bericht_.Add(Umbauen(vg, tabelle, vorgabe));
                        veraendert++;
                    }

                    // Counted before deleting so the report can state how many rows went; Zahl
                    // turns a null count into -1, which the check below treats as nothing to
                    // delete.
                    long preiszahldichteEntfernt = Zahl(vg,
                        "SELECT COUNT(*) FROM \"energy_price\" WHERE \"arbeitspreis\" = 0");
                    if (preiszahldichteEntfernt > 0)
                    {
                        PreisstaendeEntfernen(vg);
                        veraendert++;
                    }
                    bericht_.Add("energy_price: " + preiszahldichteEntfernt.ToString(CultureInfo.InvariantCulture)
                        + " Preisstand/Preisstaende mit Arbeitspreis 0 entfernt");

                    // Stays 0 when the emission tables are missing, so the report then states 0
                    // rows.
                    long emissionskatalogsLeer = 0;
                    if (EmissionskatalogVorhanden())
                    {
                        emissionskatalogsLeer = Zahl(vg, SqlZaehleEmissionsNullen());
                        if (emissionskatalogsLeer > 0)
                        {
                            // The triggers of emissionswert are taken off around the UPDATE and
                            // recreated afterwards by OhneStempel.
                            OhneStempel(vg, TAB_EMISSIONSWERT, () =>
                                vg.Ausfuehren(SqlEmissionsLeeren()));
                            // Counting again afterwards means any zero row that remains aborts and
                            // rolls back the whole step.
                            long rest = Zahl(vg, SqlZaehleEmissionsNullen());
                            if (rest != 0)
                                throw new InvalidOperationException(
                                    "emissionswert: nach dem Schritt noch " + rest
                                    + " aktive SO2/NOx-Zeile(n) mit 0.");
                            veraendert++;
                        }
                    }
                    bericht_.Add("emissionswert: "
                        + emissionskatalogsLeer.ToString(CultureInfo.InvariantCulture)
                        + " aktive SO2/NOx-Zeile(n) von 0 auf leer gesetzt, CO2 unberuehrt");

                    foreach (string tabelle in new[] { TAB_KATALOG, TAB_PROJEKT })
                    {
                        long verletzt = Zahl(vg,
                            "SELECT COUNT(*) FROM pragma_foreign_key_check(?)",
                            new DbParam("p1", tabelle));
                        if (verletzt > 0)
                            throw new InvalidOperationException(
                                "Nach dem Umbau meldet foreign_key_check fuer " + tabelle + " "
                                + verletzt.ToString(CultureInfo.InvariantCulture)
                                + " verletzte Zeile(n).");
                    }
                    // Reached only when every check has passed; any exception before this line
                    // goes to the catch block.
                    vg.Commit();
                }
                catch
                {
                    // Rolls back only if the transaction is still open, resetting legacy_alter_table
                    // first, then rethrows the original exception.
                    if (vg.Offen)
                    {
                        try { vg.Ausfuehren("PRAGMA legacy_alter_table = OFF"); }
                        catch (Exception) { }
                        vg.Rollback();
                    }
                    throw;
                }
                finally
                {
                    // Also resets legacy_alter_table when the block is left with the transaction
                    // still open; errors from this reset are ignored so they cannot replace the
                    // original outcome.
                    try { if (vg.Offen) vg.Ausfuehren("PRAGMA legacy_alter_table = OFF"); }
                    catch (Exception) { }
                }
            }

            // The closing line is added only after a successful commit.
            if (bericht != null)
            {
                foreach (string zeile in bericht_) bericht.Add(zeile);
                bericht.Add("Grundpreis und CO2 des Emissionskatalogs unveraendert; "
                    + "leere SO2/NOx-Katalogwerte fallen wie zuvor auf den Stamm - "
                    + "der Referenzlauf bleibt byte-gleich");
            }
            // Example: both tables rebuilt and some zero-price rows deleted, with no catalog
            // zeros, gives 3.
            return veraendert;
        }

        /// <summary>Baut eine Tabelle ohne die Vorgabe 0 neu auf, kopiert die Zeilen, stellt Indizes, Trigger und Zähler wieder her und prüft das Ergebnis.</summary>
        private static string Umbauen(DbVorgang v, string tabelle, IList<string> vorgabe)
        {
            // The helper table name comes from FremdschluesselVorgabe; any table that already has
            // this name is dropped before the rename so the two cannot collide.
            string hilf = FremdschluesselVorgabe.Hilfsname(tabelle);

            // Reads the current CREATE TABLE text, from which FremdschluesselVorgabe.Zieltext
            // builds the statement for the new table, given the columns to change.
            string ziel = Text(v.Skalar(
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("p1", tabelle)));
            string create = FremdschluesselVorgabe.Zieltext(tabelle, ziel, vorgabe);

            var spalten = new List<string>();
            foreach (DataRow z in v.Lese(
                "SELECT name FROM pragma_table_info(?)", new DbParam("p1", tabelle)).Rows)
                spalten.Add(Convert.ToString(z["name"], CultureInfo.InvariantCulture));

            // Indexes with NULL sql are the ones SQLite creates for UNIQUE or PRIMARY KEY
            // constraints; they cannot be replayed as statements and belong to the table
            // definition, so they are skipped here.
            var indizes = new List<string>();
            foreach (DataRow d in v.Lese(
                "SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = ?"
                + " AND sql IS NOT NULL", new DbParam("p1", tabelle)).Rows)
                indizes.Add(Convert.ToString(d["sql"], CultureInfo.InvariantCulture));

            // Trigger names and texts are saved in name order, to be replayed after the copy and
            // to compare the trigger count.
            var trigger = new List<KeyValuePair<string, string>>();
            foreach (DataRow z in v.Lese(
                "SELECT name, sql FROM sqlite_master WHERE type = 'trigger' AND tbl_name = ?"
                + " ORDER BY name", new DbParam("p1", tabelle)).Rows)
                trigger.Add(new KeyValuePair<string, string>(
                    Convert.ToString(z["name"], CultureInfo.InvariantCulture),
                    Convert.ToString(z["sql"], CultureInfo.InvariantCulture)));

            // The row count and the zero count per column are taken before anything changes; the
            // first proves no row was lost, and the second feeds the report.
            long zeilen = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
            var nullen = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
            foreach (string spalte in Leerwertspalten(tabelle))
                nullen[spalte] = Zahl(v, SqlZaehleNullen(tabelle, spalte));
            // The current AUTOINCREMENT counter, or null when the table has no sqlite_sequence
            // row.
            object zaehler = v.Skalar(
                "SELECT seq FROM sqlite_sequence WHERE name = ?", new DbParam("p1", tabelle));

            v.Ausfuehren("DROP TABLE IF EXISTS \"" + hilf + "\"");

            // legacy_alter_table is ON only for the rename, so SQLite does not rewrite references
            // to the table in other schema objects onto the helper name; it is switched off right
            // after, and Ausfuehren resets it if the rename throws.
            v.Ausfuehren("PRAGMA legacy_alter_table = ON");
            v.Ausfuehren("ALTER TABLE \"" + tabelle + "\" RENAME TO \"" + hilf + "\"");
            v.Ausfuehren("PRAGMA legacy_alter_table = OFF");

            // The order matters: the new table must exist under the original name before rows are
            // copied out of the helper, and the helper can only be dropped once the copy is done.
            v.Ausfuehren(create);
            v.Ausfuehren(SqlKopieren(tabelle, hilf, spalten));
            v.Ausfuehren("DROP TABLE \"" + hilf + "\"");

            // Rows for both names are removed and the saved counter is written back, so a table
            // whose counter stood at 57 keeps handing out ids above 57.
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?",
                         new DbParam("p1", hilf));
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?",
                         new DbParam("p1", tabelle));
            if (zaehler != null && zaehler != DBNull.Value)
                v.Ausfuehren(
                    "INSERT INTO sqlite_sequence (name, seq) VALUES (?, ?)",
                    new DbParam("p1", tabelle),
                    new DbParam("p2", Convert.ToInt64(zaehler, CultureInfo.InvariantCulture)));

            // Index texts are replayed through ProjektFremdschluessel.MitIfNotExists, because the
            // helper's indexes were dropped together with it.
            foreach (string idx in indizes)
                v.Ausfuehren(ProjektFremdschluessel.MitIfNotExists(idx));

            // Each saved trigger is dropped by name if it still exists and is then created again
            // from its saved text.
            foreach (KeyValuePair<string, string> t in trigger)
            {
                v.Ausfuehren("DROP TRIGGER IF EXISTS \"" + t.Key + "\"");
                v.Ausfuehren(t.Value);
            }

            // The checks that follow each throw, and so roll back, on a row, column or trigger
            // count that differs from before, or on a known column that still defaults to 0.
            long nachher = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
            if (nachher != zeilen)
                throw new InvalidOperationException(
                    tabelle + ": nach dem Umbau " + nachher.ToString(CultureInfo.InvariantCulture)
                    + " statt " + zeilen.ToString(CultureInfo.InvariantCulture) + " Zeilen.");
            long gebliebene = Zahl(v, "SELECT COUNT(*) FROM pragma_table_info(?)",
                                   new DbParam("p1", tabelle));
            if (gebliebene != spalten.Count)
                throw new InvalidOperationException(
                    tabelle + ": nach dem Umbau " + gebliebene.ToString(CultureInfo.InvariantCulture)
                    + " statt " + spalten.Count.ToString(CultureInfo.InvariantCulture)
                    + " Spalten.");
            long tListe = Zahl(v,
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger'"
                + " AND tbl_name = ?", new DbParam("p1", tabelle));
            if (tListe != trigger.Count)
                throw new InvalidOperationException(
                    tabelle + ": nach dem Umbau " + tListe.ToString(CultureInfo.InvariantCulture)
                    + " statt " + trigger.Count.ToString(CultureInfo.InvariantCulture)
                    + " Trigger.");

            // Checked column by column with the same comparison against dflt_value that
            // SpaltenMitVorgabe uses.
            foreach (string spalte in Spalten(tabelle))
                if (Zahl(v, "SELECT COUNT(*) FROM pragma_table_info(?) WHERE name = ?"
                          + " AND dflt_value = ?", new DbParam("p1", tabelle),
                          new DbParam("p2", spalte), new DbParam("p3", VORGABE)) > 0)
                    throw new InvalidOperationException(
                        tabelle + "." + spalte
                        + " traegt nach dem Umbau noch die Vorgabe 0.");

            // NULLIF in the copy should have left no zeros; any that remain abort the step,
            // otherwise the column and its earlier zero count go into the report, for example "so2
            // 4".
            var gewandelt = new List<string>();
            foreach (string spalte in Leerwertspalten(tabelle))
            {
                long rest = Zahl(v, SqlZaehleNullen(tabelle, spalte));
                if (rest > 0)
                    throw new InvalidOperationException(
                        tabelle + "." + spalte + " traegt nach dem Umbau noch "
                        + rest.ToString(CultureInfo.InvariantCulture) + " Zeile(n) mit 0.");
                gewandelt.Add(spalte + " " + nullen[spalte].ToString(CultureInfo.InvariantCulture));
            }

            // The report line names the changed columns, the rows before and after, the recreated
            // index and trigger counts, and the zeros turned into NULL per column.
            return tabelle + ": Vorgabe 0 entfernt fuer " + string.Join(", ", vorgabe)
                 + "; Zeilen " + zeilen.ToString(CultureInfo.InvariantCulture)
                 + " -> " + nachher.ToString(CultureInfo.InvariantCulture)
                 + ", Index wieder " + indizes.Count.ToString(CultureInfo.InvariantCulture)
                 + ", Trigger wieder " + trigger.Count.ToString(CultureInfo.InvariantCulture)
                 + "; 0 -> NULL je Spalte: " + string.Join(", ", gewandelt);
        }

        /// <summary>Entfernt die Preisstände mit Arbeitspreis 0 und prüft, dass keiner übrig ist.</summary>
        private static void PreisstaendeEntfernen(DbVorgang v)
        {
            // The DELETE runs while the table has no triggers; the zero rows are then counted, and
            // any that remain throw.
            OhneStempel(v, TAB_PREISSTAND, () =>
                v.Ausfuehren(SqlPreisstaendeEntfernen()));

            long rest = Zahl(v, "SELECT COUNT(*) FROM \"energy_price\" WHERE \"arbeitspreis\" = 0");
            if (rest > 0)
                throw new InvalidOperationException(
                    "energy_price: nach dem Schritt noch " + rest
                    + " Preisstand/Preisstaende mit Arbeitspreis 0.");
        }

        /// <summary>
        /// Führt eine Änderung an der Tabelle aus, während deren Trigger abgelegt sind,
        /// legt die Trigger danach wieder an und prüft ihre Zahl.
        /// </summary>
        private static void OhneStempel(DbVorgang v, string tabelle,
                                        Action aenderung)
        {
            // Names and texts are saved before the triggers are dropped, because the texts are
            // needed to create them again after the change.
            var ablegen = new List<KeyValuePair<string, string>>();
            foreach (DataRow z in v.Lese(
                "SELECT name, sql FROM sqlite_master WHERE type = 'trigger'"
                + " AND tbl_name = ? ORDER BY name",
                new DbParam("p1", tabelle)).Rows)
                ablegen.Add(new KeyValuePair<string, string>(
                    Convert.ToString(z["name"], CultureInfo.InvariantCulture),
                    Convert.ToString(z["sql"], CultureInfo.InvariantCulture)));

            foreach (KeyValuePair<string, string> t in ablegen)
                v.Ausfuehren("DROP TRIGGER IF EXISTS \"" + t.Key + "\"");

            // The change runs while the table has no triggers, so none of them fire for the rows
            // it touches.
            aenderung();

            foreach (KeyValuePair<string, string> t in ablegen)
                v.Ausfuehren(t.Value);

            // A count that differs after the triggers are recreated throws, which rolls back the
            // enclosing transaction.
            long tAnzahl = Zahl(v,
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'trigger' AND tbl_name = ?",
                new DbParam("p1", tabelle));
            if (tAnzahl != ablegen.Count)
                throw new InvalidOperationException(
                    tabelle + ": nach dem Schritt " + tAnzahl.ToString(CultureInfo.InvariantCulture)
                    + " statt " + ablegen.Count.ToString(CultureInfo.InvariantCulture)
                    + " Trigger.");
        }

        private static long Zahl(DbVorgang v, string sql, params DbParam[] parameter)
        {
            // Runs the scalar query inside the given transaction; null or DBNull yields -1, which
            // every "> 0" check treats as nothing found, while the equality checks in Umbauen fail
            // on it.
            object werte = v.Skalar(sql, parameter);
            if (werte == null || werte == DBNull.Value)
                return -1L;
            return Convert.ToInt64(werte, CultureInfo.InvariantCulture);
        }

        private static string Text(object wert)
        {
            // Null or DBNull becomes a C# null; any other value becomes its invariant-culture
            // text.
            return wert == null || wert == DBNull.Value
                ? null : Convert.ToString(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>Die Nummer dieses Schritts als Text.</summary>
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>Die Spalten von energy_carrier, die keine Vorgabe 0 mehr tragen.</summary>
        public static readonly IReadOnlyList<string> SPALTEN_KATALOG = new[]
        {
            "price_work", "price_base", "price_power", "co2", "so2", "nox"
        };

        /// <summary>
        /// The project counterpart of SPALTEN_KATALOG, with the custom_ prefix on the price
        /// columns; together the two lists hold the twelve columns named in the report.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN_PROJEKT = new[]
        {
            "custom_price_work", "custom_price_base", "custom_price_power",
            "co2", "so2", "nox"
        };

        /// <summary>Die Spalten von energy_carrier, deren gespeicherte 0 zu einem leeren Wert wird.</summary>
        public static readonly IReadOnlyList<string> LEERWERT_KATALOG = new[]
        {
            "price_work", "price_power", "co2", "so2", "nox"
        };

        /// <summary>
        /// Like LEERWERT_KATALOG, it leaves out the base price column, whose zeros are kept through
        /// the copy.
        /// </summary>
        public static readonly IReadOnlyList<string> LEERWERT_PROJEKT = new[]
        {
            "custom_price_work", "custom_price_power", "co2", "so2", "nox"
        };

        /// <summary>Die Emissionsarten, deren aktive Katalogwerte mit 0 geleert werden.</summary>
        public static readonly IReadOnlyList<string> EMISSIONSARTEN_LEEREN = new[] { "SO2", "NOX" };
    }
}
