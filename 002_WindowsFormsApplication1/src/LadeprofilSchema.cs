/*
 * Creates the two SQLite tables that hold charging profiles of power consumers, one for the
 * catalogue and one for the project, each tied to its parent consumer table. Both tables share one
 * column body: Fachspaltentext supplies the column definitions with their per-column checks, and
 * Pruefungen adds the cross-column checks. SqlCreateStamm and SqlCreateProjekt wrap that body in a
 * CREATE TABLE statement. Ausfuehren first requires both parent tables to exist, then creates only
 * the missing tables inside one DataRepository transaction. Vollstaendig and TabelleVorhanden
 * answer status questions without throwing, because their lookups turn any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 276: die Ladeprofil-Tabellen des Stromverbrauchers (Katalog und Projekt).
    /// <para>
    /// Strikt additiv: zwei <c>STRICT</c>-Tabellen mit Eltern-<c>ON DELETE CASCADE</c>, ohne jede
    /// Nacharbeit an bestehenden Zeilen. KEIN DML an Bestandsdaten, keine Saat.
    /// </para>
    /// </summary>
    public static class LadeprofilSchema
    {
        /// <summary>
        /// Step number; it is used, through Nr, only in the error text of Ausfuehren.
        /// </summary>
        public const int SCHRITT = 276;

        public const string TAB_STAMM = "Tab_Stromverbraucher_Laden_STAMM";
        public const string TAB_PROJEKT = "Tab_Stromverbraucher_Laden";
        public const string TAB_ELTERN_STAMM = "Tab_Stromverbraucher_STAMM";
        public const string TAB_ELTERN_PROJEKT = "Tab_Stromverbraucher";

        public const string SPALTE_ID_STROMVERBRAUCHER = "ID_Stromverbraucher";
        public const string SPALTE_ANZAHL = "Anzahl";
        public const string SPALTE_KAPAZITAET = "Kapazitaet_kWh";
        public const string SPALTE_LADELEISTUNG_MAX = "Ladeleistung_Max_kW";
        public const string SPALTE_LADELEISTUNG_MIN = "Ladeleistung_Min_kW";
        public const string SPALTE_WIRKUNGSGRAD = "Wirkungsgrad";
        public const string SPALTE_VERBRAUCH = "Verbrauch_kWh_100km";
        public const string SPALTE_LEISTUNGSGRENZE = "Leistungsgrenze_kW";
        public const string SPALTE_LADESTAND_RESERVE = "Ladestand_Reserve";
        public const string SPALTE_LADESTAND_SOFORT = "Ladestand_Sofort";
        public const string SPALTE_LADESTAND_ZIEL = "Ladestand_Ziel";
        public const string SPALTE_LADESTAND_MAX = "Ladestand_Max";
        public const string SPALTE_LADEMODUS = "Lademodus";
        public const string SPALTE_PROGNOSE_ABSCHLAG = "Prognose_Abschlag";
        public const string SPALTE_SICHERHEITSZEIT = "Sicherheitszeit_h";
        public const string SPALTE_QUELLE_BHKW = "Quelle_BHKW";
        public const string SPALTE_QUELLE_PV = "Quelle_PV";
        public const string SPALTE_SPEICHER_ERLAUBT = "Speicher_Erlaubt";
        public const string SPALTE_RANG = "Rang";

        /// <summary>
        /// Allowed charging-mode keys; their positions are also the enum values that Schluessel and
        /// LademodusAus map to and from.
        /// </summary>
        public static readonly IReadOnlyList<string> LADEMODI = DbWerte.LADEMODI;

        /// <summary>
        /// Every domain column except the primary key and the parent reference; Vollstaendig checks
        /// each of them in both tables.
        /// </summary>
        public static readonly string[] Fachspalten = new string[]
        {
            SPALTE_ANZAHL, SPALTE_KAPAZITAET, SPALTE_LADELEISTUNG_MAX, SPALTE_LADELEISTUNG_MIN,
            SPALTE_WIRKUNGSGRAD, SPALTE_VERBRAUCH, SPALTE_LEISTUNGSGRENZE, SPALTE_LADESTAND_RESERVE,
            SPALTE_LADESTAND_SOFORT, SPALTE_LADESTAND_ZIEL, SPALTE_LADESTAND_MAX, SPALTE_LADEMODUS,
            SPALTE_PROGNOSE_ABSCHLAG, SPALTE_SICHERHEITSZEIT, SPALTE_QUELLE_BHKW, SPALTE_QUELLE_PV,
            SPALTE_SPEICHER_ERLAUBT, SPALTE_RANG
        };

        /// <summary>Die gespeicherte Schreibweise von <paramref name="m"/>: ihr Name.</summary>
        public static string Schluessel(Lademodus m)
        {
            // Indexes the list by the enum's integer value, so position i in DbWerte.LADEMODI must
            // hold the key for the enum member with value i.
            return DbWerte.LADEMODI[(int)m];
        }

        /// <summary>Deckt einen gespeicherten Schluessel gegen <see cref="DbWerte.LADEMODI"/> ab; was nicht steht,
        /// liefert <c>null</c> (kein Klemmen).</summary>
        public static Lademodus? LademodusAus(string schluessel)
        {
            // Null, empty or whitespace-only input yields null rather than a default mode.
            if (string.IsNullOrWhiteSpace(schluessel)) return null;
            // Surrounding spaces are ignored, but the comparison below is ordinal, so letter case
            // must match a stored key exactly.
            string w = schluessel.Trim();
            for (int i = 0; i < DbWerte.LADEMODI.Count; i++)
            {
                if (string.Equals(DbWerte.LADEMODI[i], w, StringComparison.Ordinal)) return (Lademodus)i;
            }
            return null;
        }

        /// <summary>Die Elterntabellen, die vor dem Anlegen vorhanden sein muessen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // A fresh array on each call; Ausfuehren checks both entries before creating anything.
            return new string[] { TAB_ELTERN_STAMM, TAB_ELTERN_PROJEKT };
        }

        public static bool TabelleVorhanden()
        {
            // Checks only the project table; the catalogue table and the columns are covered by
            // Vollstaendig.
            return Vorhanden(TAB_PROJEKT);
        }

        /// <summary>Sind beide Tabellen mit allen Fachspalten vorhanden?</summary>
        public static bool Vollstaendig()
        {
            // Vorhanden turns lookup errors into false, so a failing database reports incomplete
            // instead of throwing.
            if (!Tabellen().All(t => Vorhanden(t.Key))) return false;
            // Each domain column is looked up in both tables, and one missing column in either
            // makes the result false.
            return Fachspalten.All(s => SpalteVorhanden(TAB_STAMM, s) && SpalteVorhanden(TAB_PROJEKT, s));
        }

        /// <summary>
        /// Bringt beide Ladeprofil-Tabellen auf den Stand; gibt die Zahl der neu angelegten Tabellen zurueck.
        /// Zuerst werden die Voraussetzungen geprueft, dann die fehlenden Tabellen in einem Vorgang angelegt.
        /// <b>KEIN DML an Bestandsdaten</b>, keine Saat.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Unlike the status methods, these lookups call DataRepository directly, so a lookup
            // error propagates to the caller.
            foreach (string referenz in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(referenz))
                {
                    // Aborts before any table is created, because the REFERENCES clauses need the
                    // parent tables.
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + referenz + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }

            // Tabellen lists the catalogue table before the project table, so creation follows
            // that order; the count is 0, 1 or 2.
            var fehlend = Tabellen().Where(t => !DataRepository.TabelleVorhanden(t.Key)).ToList();
            if (fehlend.Count == 0)
            {
                // bericht is optional, and each report line is added only when it is not null.
                if (bericht != null) bericht.Add("steht bereits - Ladeprofil des Stromverbrauchers; nichts zu tun");
                return 0;
            }

            // All missing tables are created in one transaction, so a failure on the second table
            // leaves no first table behind.
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (KeyValuePair<string, string> t in fehlend)
                    {
                        // The statements use IF NOT EXISTS, so a table that appeared since the
                        // check above is left as it is instead of causing an error.
                        vorgang.Ausfuehren(t.Value);
                        if (bericht != null) bericht.Add(t.Key + " angelegt (STRICT, leer)");
                    }
                    vorgang.Commit();
                }
                catch
                {
                    // Rolls back and rethrows the original exception; report lines already added
                    // in this attempt stay in bericht even though nothing was committed.
                    vorgang.Rollback();
                    throw;
                }
            }
            if (bericht != null) bericht.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            // Number of tables created by this call.
            return fehlend.Count;
        }

        /// <summary>
        /// Eine Schalterspalte: Ganzzahl 0 oder 1 mit Vorgabe <paramref name="vorgabe"/>.
        /// </summary>
        private static string Schalter(string spalte, int vorgabe)
        {
            // Example: Schalter(SPALTE_SPEICHER_ERLAUBT, 0) yields four spaces, then
            // "Speicher_Erlaubt" INTEGER NOT NULL DEFAULT 0 CHECK ("Speicher_Erlaubt" IN (0,1)),
            // followed by a comma and newline.
            return "    " + Q(spalte) + " INTEGER NOT NULL DEFAULT " + Z(vorgabe) + " CHECK (" + Q(spalte) + " IN (0,1)),\n";
        }

        private static string Fachspaltentext()
        {
            // Every line ends in a comma and newline so that Pruefungen can follow directly.
            // Numbers pass through Z, so 0.90 is written as 0.9 and 20.0 as 20, always with a
            // decimal point whatever the current culture. Lademodus accepts only the keys of
            // DbWerte.LADEMODI and defaults to 'PV', and Leistungsgrenze is the only domain column
            // that may be NULL. The four Ladestand columns have no range of their own, because
            // Pruefungen bounds them. For Sicherheitszeit, 1.25 gives 5 against 5 and passes,
            // while 1.1 gives 4.4 against 4 and fails.
            return "    " + Q(SPALTE_ANZAHL) + " INTEGER NOT NULL DEFAULT " + Z(1) + " CHECK (" + Q(SPALTE_ANZAHL) + " BETWEEN " + Z(1) + " AND " + Z(500) + "),\n"
                + "    " + Q(SPALTE_KAPAZITAET) + " REAL NOT NULL CHECK (" + Q(SPALTE_KAPAZITAET) + " > 0),\n"
                + "    " + Q(SPALTE_LADELEISTUNG_MAX) + " REAL NOT NULL CHECK (" + Q(SPALTE_LADELEISTUNG_MAX) + " > 0),\n"
                + "    " + Q(SPALTE_LADELEISTUNG_MIN) + " REAL NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_LADELEISTUNG_MIN) + " >= 0),\n"
                + "    " + Q(SPALTE_WIRKUNGSGRAD) + " REAL NOT NULL DEFAULT " + Z(0.90) + " CHECK (" + Q(SPALTE_WIRKUNGSGRAD) + " BETWEEN " + Z(0.50) + " AND " + Z(1.00) + "),\n"
                + "    " + Q(SPALTE_VERBRAUCH) + " REAL NOT NULL CHECK (" + Q(SPALTE_VERBRAUCH) + " > 0),\n"
                + "    " + Q(SPALTE_LEISTUNGSGRENZE) + " REAL CHECK (" + Q(SPALTE_LEISTUNGSGRENZE) + " IS NULL OR " + Q(SPALTE_LEISTUNGSGRENZE) + " > 0),\n"
                + "    " + Q(SPALTE_LADESTAND_RESERVE) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_LADESTAND_SOFORT) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_LADESTAND_ZIEL) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_LADESTAND_MAX) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_LADEMODUS) + " TEXT NOT NULL DEFAULT 'PV' CHECK (" + Q(SPALTE_LADEMODUS) + " IN (" + Liste(DbWerte.LADEMODI) + ")),\n"
                + "    " + Q(SPALTE_PROGNOSE_ABSCHLAG) + " REAL NOT NULL DEFAULT " + Z(20.0) + " CHECK (" + Q(SPALTE_PROGNOSE_ABSCHLAG) + " BETWEEN " + Z(0.0) + " AND " + Z(90.0) + "),\n"
                // Viertelstundenraster: als Stunden gehalten, aber NUR ganzzahlige Viertelstundenwerte
                + "    " + Q(SPALTE_SICHERHEITSZEIT) + " REAL NOT NULL DEFAULT " + Z(1.0) + " CHECK (" + Q(SPALTE_SICHERHEITSZEIT)
                + " BETWEEN " + Z(0.0) + " AND " + Z(12.0) + " AND " + Q(SPALTE_SICHERHEITSZEIT) + " * 4 = CAST(" + Q(SPALTE_SICHERHEITSZEIT) + " * 4 AS INTEGER)),\n"
                + Schalter(SPALTE_QUELLE_BHKW, 1) + Schalter(SPALTE_QUELLE_PV, 1) + Schalter(SPALTE_SPEICHER_ERLAUBT, 0)
                + "    " + Q(SPALTE_RANG) + " INTEGER NOT NULL DEFAULT " + Z(1) + " CHECK (" + Q(SPALTE_RANG) + " BETWEEN " + Z(1) + " AND " + Z(99) + "),\n";
        }

        private static string Pruefungen()
        {
            // These are table-level checks, and the last line has no trailing comma because the
            // statement closes right after it. The Ladestand values must rise from Reserve to Max
            // within 0 to 100: 10, 20, 60, 100 passes, while Reserve 30 with Sofort 20 fails, and
            // Reserve is also capped at 50. At least one of PV and BHKW must be on, and mode
            // NUR_PV additionally requires Quelle_PV = 1.
            return "    CHECK (" + Q(SPALTE_LADELEISTUNG_MIN) + " <= " + Q(SPALTE_LADELEISTUNG_MAX) + "),\n"
                + "    CHECK (0 <= " + Q(SPALTE_LADESTAND_RESERVE) + " AND " + Q(SPALTE_LADESTAND_RESERVE)
                + " <= " + Q(SPALTE_LADESTAND_SOFORT) + " AND " + Q(SPALTE_LADESTAND_SOFORT) + " <= " + Q(SPALTE_LADESTAND_ZIEL)
                + " AND " + Q(SPALTE_LADESTAND_ZIEL) + " <= " + Q(SPALTE_LADESTAND_MAX) + " AND " + Q(SPALTE_LADESTAND_MAX)
                + " <= 100),\n"
                // Reserve hat eine oberste Grenze
                + "    CHECK (" + Q(SPALTE_LADESTAND_RESERVE) + " <= " + Z(50.0) + "),\n"
                + "    CHECK (" + Q(SPALTE_QUELLE_PV) + " = 1 OR " + Q(SPALTE_QUELLE_BHKW) + " = 1),\n"
                + "    CHECK (" + Q(SPALTE_LADEMODUS) + " <> 'NUR_PV' OR " + Q(SPALTE_QUELLE_PV) + " = 1)";
        }

        public static string SqlCreateStamm()
        {
            // UNIQUE on the consumer reference allows at most one profile per catalogue consumer,
            // and deleting or renumbering the parent row deletes or renumbers the profile with it.
            // STRICT makes SQLite reject values that do not fit the declared column types.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_STROMVERBRAUCHER) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q(TAB_ELTERN_STAMM)
                + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext() + Pruefungen() + "\n) STRICT";
        }

        public static string SqlCreateProjekt()
        {
            // Same body as the catalogue table, but the reference points to the project consumer
            // table.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_STROMVERBRAUCHER) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q(TAB_ELTERN_PROJEKT)
                + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext() + Pruefungen() + "\n) STRICT";
        }

        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen()
        {
            // The key is the table name and the value its CREATE statement; the SQL is rebuilt on
            // every call.
            return new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt())
            };
        }

        /// <summary>Ist die Tabelle vorhanden? Wirft nie.</summary>
        private static bool Vorhanden(string tabelle)
        {
            // Any exception counts as absent, so callers cannot tell a missing table from a failed
            // lookup.
            try { return DataRepository.TabelleVorhanden(tabelle); }
            catch (Exception) { return false; }
        }

        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            // The same rule applies to columns: an error reads as a missing column.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
        /// <summary>
        /// Wraps an identifier in double quotes for use in SQL.
        /// </summary>
        private static string Q(string s) { return "\"" + s + "\""; }
        /// <summary>
        /// Writes up to four decimals, drops trailing zeros and uses an invariant decimal point:
        /// 0.50 becomes 0.5, and 12.0 becomes 12.
        /// </summary>
        private static string Z(double d) { return d.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture); }
        private static string Z(int i) { return i.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        private static string Liste(IEnumerable<string> werte)
        {
            // Wraps each value in single quotes and joins them with commas, giving the list for an
            // SQL IN (...) clause.
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }
    }
}
