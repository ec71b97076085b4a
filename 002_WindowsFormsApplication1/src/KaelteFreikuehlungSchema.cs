/*
 * Adds the four free-cooling columns of the data-sheet point to both chiller tables and reports
 * how far that has got. Typ and SqlAnlegen build the column DDL. Lesbar, Offen, Vollstaendig and
 * ZeilenMitWert inspect schema and data through DataRepository. Ausfuehren first checks that both
 * tables exist, then collects the missing table/column pairs and adds them all inside one
 * DbVorgang transaction. New columns start empty and existing rows are never updated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DT = System.Data.DbType;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema des Datenblattpunkts der integrierten Freikuehlung: vier Spalten an den
    /// Kaeltemaschinen-Tabellen, in denen auch das Mini-Chiller-Modul wohnt.
    /// </summary>
    public static class KaelteFreikuehlungSchema
    {
        public const int SCHRITT_ANGEMELDET = 322;

        public const int VORGAENGER = 321;

        public const int SCHRITT = 322;

        public const string SPALTE_LEISTUNG = "Freikuehlung_Leistung_kW";
        public const string SPALTE_AUSSEN = "Freikuehlung_Aussen_C";
        public const string SPALTE_RUECKLAUF = "Freikuehlung_Ruecklauf_C";
        public const string SPALTE_HILFSSTROM = "Freikuehlung_Hilfsstrom_kW";

        /// <summary>
        /// The order here fixes the order of the ALTER statements and of the column names within
        /// each report line.
        /// </summary>
        public static IReadOnlyList<string> SPALTEN { get; } = new string[]
        {
            SPALTE_LEISTUNG, SPALTE_AUSSEN, SPALTE_RUECKLAUF, SPALTE_HILFSSTROM
        };

        public static IReadOnlyList<string> TABELLEN { get; } = new string[]
        {
            "Tab_Kaeltemaschine", "Tab_Kaeltemaschine_STAMM"
        };

        public static string Typ(string spalte)
        {
            // The column name is double-quoted so the CHECK expression refers to it as an
            // identifier.
            string q = "\"" + spalte + "\"";
            switch (spalte)
            {
                // Die Leistung muss, wenn gesetzt, positiv sein.
                case SPALTE_LEISTUNG:
                    // NULL always passes, so rows that existed before the column was added stay
                    // valid while empty; for example 0 is rejected here but accepted by the
                    // auxiliary-power check below.
                    return "REAL CHECK (" + q + " IS NULL OR " + q + " > 0)";
                // Der Hilfsstrom darf, wenn gesetzt, nicht negativ sein.
                case SPALTE_HILFSSTROM:
                    return "REAL CHECK (" + q + " IS NULL OR " + q + " >= 0)";
                default:
                    return "REAL";
            }
        }

        public static string SqlAnlegen(string tabelle, string spalte)
        {
            // Both identifiers are double-quoted; the type, including any CHECK, comes from Typ.
            return "ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + spalte + "\" " + Typ(spalte);
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        /// <summary>Tabelle da und alle vier Spalten darin vorhanden.</summary>
        public static bool Lesbar(string tabelle)
        {
            return DataRepository.TabelleVorhanden(tabelle)
                && SPALTEN.All(s => DataRepository.SpalteVorhanden(tabelle, s));
        }

        /// <summary>LAUFZEIT: wie viele der acht Spalten (beide Tabellen) noch fehlen. 0 = vollstaendig.
        /// -1 = eine Tabelle fehlt (ein frueherer Schritt ist nicht gelaufen).</summary>
        public static int Offen()
        {
            int offen = 0;
            foreach (string t in TABELLEN)
            {
                // Returns -1 as soon as a table is missing and drops any count already summed, so
                // -1 never mixes with a real count.
                if (!DataRepository.TabelleVorhanden(t)) return -1;
                // Example: the first table has all four columns and the second lacks the outdoor
                // and return columns, so 0 + 2 = 2.
                offen += SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s));
            }
            return offen;
        }

        public static bool Vollstaendig()
        {
            // A result of -1 (missing table) also counts as not complete.
            return Offen() == 0;
        }

        /// <summary>Wie viele Zeilen des Datenblatts einen FREIKUEHLUNGSPUNKT tragen. Eine einzige
        /// gesetzte Spalte reicht.</summary>
        public static int ZeilenMitWert()
        {
            int n = 0;
            foreach (string t in TABELLEN)
            {
                // Tables that lack any of the four columns are skipped, because the WHERE clause
                // names all four.
                if (!Lesbar(t)) continue;
                // The conditions are joined with OR, so a row counts once however many of its
                // columns are set; 3 rows in one table and 2 in the other give 5.
                object v = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM " + t
                    + " WHERE " + string.Join(" OR ", SPALTEN.Select(s => s + " IS NOT NULL")));
                // A null or DBNull scalar adds nothing.
                n += v == null || v == DBNull.Value ? 0
                    : Convert.ToInt32(v, CultureInfo.InvariantCulture);
            }
            return n;
        }

        /// <summary>Alle acht Spalten anlegen. LIEFERT DIE ZAHL DER ANGELEGTEN SPALTEN.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // A missing table aborts before any DDL runs, so no column is added to only one table.
            foreach (string k in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(k))
                    throw new InvalidOperationException("Schemaschritt " + Nr
                        + ": Die Tabelle " + k + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only absent pairs are collected, so a rerun after a partial run adds just the
            // remainder.
            var anzulegen = new List<(string Tabelle, string Spalte)>();
            foreach (string t in TABELLEN)
                foreach (string s in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(t, s)) anzulegen.Add((t, s));

            if (anzulegen.Count == 0)
            {
                if (bericht != null)
                    bericht.Add("steht bereits - Datenblattpunkt der integrierten Freikuehlung; nichts zu tun");
                return 0;
            }

            using (DbVorgang vo = DataRepository.Vorgang())
            {
                try
                {
                    // All ALTER statements share one transaction; any failure rolls back every one
                    // of them and rethrows, so report lines are written only after a successful
                    // commit.
                    foreach (var (t, s) in anzulegen) vo.Ausfuehren(SqlAnlegen(t, s));
                    vo.Commit();
                }
                catch { vo.Rollback(); throw; }
            }

            if (bericht != null)
            {
                // One line per table listing its new columns, e.g.
                // "Tab_Kaeltemaschine.Freikuehlung_Aussen_C, Freikuehlung_Hilfsstrom_kW angelegt
                // (leer)".
                foreach (var g in anzulegen.GroupBy(z => z.Tabelle))
                    bericht.Add(g.Key + "." + string.Join(", ", g.Select(z => z.Spalte)) + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten; leer gilt die Vorgabe der integrierten Freikuehlung, der Referenzlauf bleibt byte-gleich");
            }
            // Between 1 and 8 on this path.
            return anzulegen.Count;
        }

        private static string Nr
        {
            // Invariant culture keeps the step number in the error message free of
            // culture-specific formatting.
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
