/*
 * Gives shipped catalog rows a catalog key and a checksum where either is missing, leaving values
 * already set. OffeneSaetze counts such rows across the registered tables; Ausfuehren walks the
 * same registry, skips tables absent from the database, reports tables without catalog columns and
 * hands each remaining table to Tabelle. Tabelle works in one transaction per table: it reads all
 * keys already taken, reads the open rows by ID, derives a unique key from the name columns where
 * none exists, computes a checksum where none exists, writes both back and optionally logs each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gibt den ausgelieferten Sätzen der Katalogtabellen (<c>ReadOnly = 1</c>) ihren
    /// Katalogschlüssel und ihre Prüfsumme, wo eines davon noch fehlt.  Schon gesetzte Werte
    /// bleiben, damit eine Abweichung eines geänderten Satzes sichtbar bleibt.
    /// </summary>
    public static class KatalogSchluesselSaat
    {
        /// <summary>Die Tabelle des Katalogabgleich-Protokolls.</summary>
        public const string TAB_PROTOKOLL = "Tab_Katalogabgleich";

        /// <summary>
        /// Wie viele ausgelieferte Sätze der Tabellen noch ohne Schlüssel oder Prüfsumme sind;
        /// fehlen einer Tabelle die Katalogspalten, zählen alle ihre ausgelieferten Sätze.
        /// </summary>
        public static int OffeneSaetze(IEnumerable<Katalogtabelle> register)
        {
            int offen = 0;
            foreach (var t in register ?? Enumerable.Empty<Katalogtabelle>())
            {
                // Null entries and tables not present in the database are skipped without being
                // counted.
                if (t == null || !DataRepository.TabelleVorhanden(t.Tabelle)) continue;
                string bedingung = Ausgeliefert(t.Tabelle);
                // Without the catalog columns the missing-key condition cannot be applied, so
                // every shipped row of that table counts as open.
                if (Katalogfassung.SpaltenVorhanden(t.Tabelle))
                    bedingung += (bedingung.Length > 0 ? " AND " : " WHERE ") + OhneSchluessel;
                offen += Convert.ToInt32(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"" + t.Tabelle + "\"" + bedingung), CultureInfo.InvariantCulture);
            }
            return offen;
        }

        /// <summary>
        /// Setzt die fehlenden Schlüssel und Prüfsummen, je Tabelle in einem Vorgang, und liefert
        /// die Zahl der gesetzten Sätze.  Mit <paramref name="protokollieren"/> steht jeder Satz
        /// auch im Katalogabgleich-Protokoll.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht, IEnumerable<Katalogtabelle> register, bool protokollieren = true)
        {
            int gesamt = 0;
            foreach (var t in register ?? Enumerable.Empty<Katalogtabelle>())
            {
                if (t == null || !DataRepository.TabelleVorhanden(t.Tabelle)) continue;
                if (!Katalogfassung.SpaltenVorhanden(t.Tabelle))
                {
                    bericht?.Add(t.Tabelle + ": ohne Katalogspalten - keine Schluessel gesetzt");
                    continue;
                }
                // Tables without catalog columns never reach this point; their rows stay unchanged
                // and only the report line above records them.
                int n = Tabelle(t, protokollieren);
                // A table appears in the report only when at least one row was updated.
                if (n > 0) bericht?.Add(t.Tabelle + ": " + n.ToString(CultureInfo.InvariantCulture)
                    + " Katalogsatz/-saetze mit Schluessel und Pruefsumme");
                gesamt += n;
            }
            return gesamt;
        }

        /// <summary>
        /// A row is open when either column is null, so a row with a key but no checksum is picked
        /// up too and keeps its key.
        /// </summary>
        private const string OhneSchluessel =
            "(\"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" IS NULL OR \"" + Katalogfassung.SPALTE_PRUEFSUMME + "\" IS NULL)";

        /// <summary>Die Bedingung der ausgelieferten Sätze; ohne Spalte ReadOnly gelten alle als ausgeliefert.</summary>
        /// <summary>Schreibt eine Zeile des Abgleichprotokolls im Vorgang <paramref name="v"/>.</summary>
        internal static void Protokollieren(DbVorgang v, Katalogtabelle t, string schluessel, string aktion, string hinweis) =>
            v.Ausfuehren("INSERT INTO \"" + TAB_PROTOKOLL + "\" (\"Zeitpunkt\", \"Fassung\", \"Tabelle\", "
                + "\"Schluessel\", \"Aktion\", \"Hinweis\") VALUES (?, ?, ?, ?, ?, ?)",
                new DbParam("@z", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
                new DbParam("@f", t.Stufe), new DbParam("@t", t.Tabelle), new DbParam("@s", schluessel),
                new DbParam("@a", aktion), new DbParam("@h", hinweis));

        /// <summary>
        /// With a ReadOnly column the condition starts with " WHERE ", which callers extend with "
        /// AND "; without it the string is empty and callers add " WHERE " themselves.
        /// </summary>
        private static string Ausgeliefert(string tabelle) =>
            DataRepository.SpalteVorhanden(tabelle, "ReadOnly") ? " WHERE \"ReadOnly\" = 1" : "";

        private static int Tabelle(Katalogtabelle t, bool protokollieren)
        {
            var fach = Katalogfassung.VorhandeneFachspalten(t);
            var namen = t.Namensspalten.Where(s => DataRepository.SpalteVorhanden(t.Tabelle, s)).ToList();
            // ID, key and checksum come first, then the name columns present and the existing
            // content columns; Distinct with case-insensitive comparison reads a column listed
            // twice only once.
            var spalten = new[] { "ID", Katalogfassung.SPALTE_SCHLUESSEL, Katalogfassung.SPALTE_PRUEFSUMME }
                .Concat(namen).Concat(fach).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            string bedingung = Ausgeliefert(t.Tabelle);
            bedingung += (bedingung.Length > 0 ? " AND " : " WHERE ") + OhneSchluessel;
            // Log rows are written only when requested and when the log table exists, so a missing
            // log table does not stop the update.
            bool mitProtokoll = protokollieren && DataRepository.TabelleVorhanden(TAB_PROTOKOLL);
            int n = 0;
            // Rows are committed only after the loop; any failure rolls the whole table back and
            // rethrows, which also ends Ausfuehren for the tables after it.
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    // Lets the checksum computation read related data inside the same transaction.
                    Func<string, DbParam[], DataTable> lese = (sql, p) => v.Lese(sql, p);
                    // Collects every key in the table, shipped or not, compared ordinally, so new
                    // keys cannot collide with any existing row.
                    var belegt = new HashSet<string>(v.Lese("SELECT \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" FROM \""
                            + t.Tabelle + "\" WHERE \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" IS NOT NULL").Rows
                        .Cast<DataRow>().Select(r => Convert.ToString(r[0], CultureInfo.InvariantCulture)), StringComparer.Ordinal);
                    DataTable offen = v.Lese("SELECT " + Katalogfassung.Spaltentext(spalten) + " FROM \"" + t.Tabelle + "\""
                        + bedingung + " ORDER BY \"ID\"");
                    foreach (DataRow zeile in offen.Rows)
                    {
                        string schluessel = StilleDb.Text(zeile[Katalogfassung.SPALTE_SCHLUESSEL]);
                        if (string.IsNullOrEmpty(schluessel))
                        {
                            var werte = namen.ToDictionary(s => s, s => zeile[s], StringComparer.Ordinal);
                            schluessel = Katalogfassung.Schluessel(t, Katalogfassung.Name(t, werte), belegt.Contains);
                            // Adding the new key at once keeps two open rows of the same run from
                            // receiving the same key.
                            belegt.Add(schluessel);
                        }
                        // An existing checksum is kept; it is computed from the content columns
                        // only when the stored value reads as null.
                        string summe = StilleDb.Text(zeile[Katalogfassung.SPALTE_PRUEFSUMME])
                            ?? Katalogfassung.PruefsummeDerZeile(t, fach, zeile, lese);
                        // Both columns are written even when one was already set, which stores the
                        // unchanged value again.
                        v.Ausfuehren("UPDATE \"" + t.Tabelle + "\" SET \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" = ?, \""
                            + Katalogfassung.SPALTE_PRUEFSUMME + "\" = ? WHERE \"ID\" = ?",
                            new DbParam("@k", schluessel), new DbParam("@p", summe), new DbParam("@id", zeile["ID"]));
                        if (mitProtokoll)
                            Protokollieren(v, t, schluessel, "SCHLUESSEL_GESETZT", "ausgelieferter Satz ohne Katalogschluessel");
                        n++;
                    }
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            return n;
        }
    }
}
