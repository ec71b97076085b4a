/*
 * Builds CREATE TABLE text for the stamm and project standing-time tables from one shared column
 * body, and creates whichever of them is missing. Ausfuehren checks first that both load tables
 * exist, then creates the missing tables in one transaction and writes progress lines to an
 * optional report list. TabelleVorhanden and Vollstaendig only read; they treat a repository
 * exception as "absent", while Ausfuehren lets such exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 277 - die Standzeiten je Ladung.
    /// Jede Zeile hat Ankunft und Abfahrt (Wochentag und Minute im Viertelstundenraster)
    /// sowie die Fahrstrecke. Je Ladung und Rang gibt es eine Zeile, als STRICT-Tabelle
    /// fuer Stamm und Projekt. Der Schritt legt nur fehlende Tabellen an und schreibt
    /// keine Bestandsdaten.
    /// </summary>
    public static class LadestandzeitSchema
    {
        public const int SCHRITT = 277;
        public const string TAB_STAMM = "Tab_Ladestandzeit_STAMM";
        public const string TAB_PROJEKT = "Tab_Ladestandzeit";
        public const string SPALTE_ID_LADEN = "ID_Laden";
        public const string SPALTE_RANG = "Rang";
        public const string SPALTE_ANKUNFT_TAG = "Ankunft_Tag";
        public const string SPALTE_ANKUNFT_MINUTE = "Ankunft_Minute";
        public const string SPALTE_ABFAHRT_TAG = "Abfahrt_Tag";
        public const string SPALTE_ABFAHRT_MINUTE = "Abfahrt_Minute";
        public const string SPALTE_FAHRSTRECKE = "Fahrstrecke_km";

        public const int TAG_MIN = 1;
        public const int TAG_MAX = 7;
        public const int MINUTE_RASTER = 15;
        /// <summary>
        /// 24:00 is not a valid value because midnight is minute 0 of the next day, so the last
        /// start in the 15-minute grid is 1440 - 15.
        /// </summary>
        public const int MINUTE_MAX = 24 * 60 - MINUTE_RASTER; // 1425

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Quotes an identifier for SQLite; every caller passes a constant table or column name.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";
        private static string Z(int i)
            => i.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Each helper yields one indented column line that ends in a comma and a newline, so the
        /// helpers can be chained inside Rumpf.
        /// </summary>
        private static string Tag(string spalte)
            => "    " + Q(spalte) + " INTEGER NOT NULL CHECK (" + Q(spalte) + " BETWEEN " + Z(TAG_MIN) + " AND " + Z(TAG_MAX) + "),\n";
        /// <summary>
        /// The check needs both range and grid: 450 (07:30) passes, while 455 fails because 455 %
        /// 15 = 5.
        /// </summary>
        private static string Minute(string spalte)
            => "    " + Q(spalte) + " INTEGER NOT NULL CHECK (" + Q(spalte) + " BETWEEN 0 AND " + Z(MINUTE_MAX)
             + " AND " + Q(spalte) + " % " + Z(MINUTE_RASTER) + " = 0),\n";

        /// <summary>
        /// eltern selects the parent load table, and the cascade removes standing times together
        /// with their load. A rank of 1 to 21, together with the UNIQUE pair, allows at most 21
        /// rows per load. The last line has no comma, so the caller can close the body with ")
        /// STRICT".
        /// </summary>
        private static string Rumpf(string eltern) =>
              "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
            + "    " + Q(SPALTE_ID_LADEN) + " INTEGER NOT NULL REFERENCES " + Q(eltern) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
            + "    " + Q(SPALTE_RANG) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_RANG) + " BETWEEN 1 AND " + Z(21) + "),\n"
            + Tag(SPALTE_ANKUNFT_TAG) + Minute(SPALTE_ANKUNFT_MINUTE)
            + Tag(SPALTE_ABFAHRT_TAG) + Minute(SPALTE_ABFAHRT_MINUTE)
            + "    " + Q(SPALTE_FAHRSTRECKE) + " REAL NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_FAHRSTRECKE) + " >= 0),\n"
            + "    UNIQUE (" + Q(SPALTE_ID_LADEN) + ", " + Q(SPALTE_RANG) + ")\n";

        /// <summary>
        /// Both tables share the body and differ only in their name and their parent; IF NOT EXISTS
        /// makes a repeated statement harmless.
        /// </summary>
        public static string SqlCreateStamm() =>
              "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
            + Rumpf("Tab_Stromverbraucher_Laden_STAMM") + ") STRICT";
        public static string SqlCreateProjekt() =>
              "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
            + Rumpf("Tab_Stromverbraucher_Laden") + ") STRICT";

        /// <summary>
        /// Stamm comes before project; Ausfuehren creates the tables in this order.
        /// </summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen() =>
            new[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt())
            };

        // Die Ladungstabellen muessen stehen; die Geraetetabellen werden nicht gelesen.
        public static IReadOnlyList<string> Voraussetzungen() => new[]
        {
            "Tab_Stromverbraucher_Laden_STAMM",
            "Tab_Stromverbraucher_Laden"
        };

        /// <summary>Nur die Projekttabelle.</summary>
        public static bool TabelleVorhanden() => Vorhanden(TAB_PROJEKT);

        /// <summary>
        /// True only if both tables exist and all six domain columns are present in each; an
        /// existing table that lacks a column still counts as incomplete.
        /// </summary>
        public static bool Vollstaendig() =>
            Tabellen().All(t => Vorhanden(t.Key))
            && Fachspalten.All(s => SpalteVorhanden(TAB_STAMM, s) && SpalteVorhanden(TAB_PROJEKT, s));

        /// <summary>
        /// ID and ID_Laden are left out because only the domain columns are compared.
        /// </summary>
        public static readonly string[] Fachspalten =
        {
            SPALTE_RANG, SPALTE_ANKUNFT_TAG, SPALTE_ANKUNFT_MINUTE,
            SPALTE_ABFAHRT_TAG, SPALTE_ABFAHRT_MINUTE, SPALTE_FAHRSTRECKE
        };

        /// <summary>
        /// Returns the number of tables created: 0 if both already exist, otherwise 1 or 2.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // The check runs before any transaction, so a missing load table stops the step before
            // anything changes.
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // The missing set is fixed before the transaction starts; if only the project table is
            // missing, the list holds one entry and the method returns 1.
            var fehlend = Tabellen().Where(t => !DataRepository.TabelleVorhanden(t.Key)).ToList();
            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - Standzeiten des Ladeprofils; nichts zu tun");
                return 0;
            }

            // On any failure the transaction is rolled back and the exception rethrown, so neither
            // table stays half-created.
            using (var g = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in fehlend)
                    {
                        g.Ausfuehren(t.Value);
                        bericht?.Add(t.Key + " angelegt (STRICT, leer)");
                    }
                    g.Commit();
                }
                catch { g.Rollback(); throw; }
            }
            // This line is added only after a successful commit.
            bericht?.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            return fehlend.Count;
        }

        /// <summary>
        /// These wrappers let the check methods return false instead of throwing when the
        /// repository cannot be queried.
        /// </summary>
        private static bool Vorhanden(string tabelle)
        {
            try { return DataRepository.TabelleVorhanden(tabelle); }
            catch (Exception) { return false; }
        }
        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }
    }
}
