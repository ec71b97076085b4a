/*
 * Builds CREATE TABLE text for the input table and the result table from column lists, and creates
 * only the tables that are missing. Ausfuehren works out first which of the two are absent, runs
 * both creations in one transaction without foreign-key checking, and reports each creation to an
 * optional list. Offen counts the missing tables, and Vollstaendig wraps it so that a repository
 * error counts as "not complete". The method returns the number of tables created, so a second
 * call returns 0.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 295 - die Tabellen des Sommerzweigs nach DIN 4108-2.
    /// Die Eingabe Tab_Normlauf4108 traegt je Projekt und Zone die Norm-Eingabegroessen
    /// (Klimaregion, Verwendung, Lueftungsanlage, Bemerkung). Die Ergebnistabelle
    /// Tab_ErgebnisNormlauf4108 traegt je Projekt und Zone Sommerklimaregion,
    /// Bezugswert, Uebertemperatur, Stunden, Grenzwert, Bestanden, Zeitstempel,
    /// Programmfassung und Rechenzeit. Beide Tabellen werden leer angelegt.
    /// </summary>
    public static class Normlauf4108Schema
    {
        public const int SCHRITT = 295;
        public const string TAB_EINGABE = "Tab_Normlauf4108";
        public const string TAB_ERGEBNIS = "Tab_ErgebnisNormlauf4108";
        public const string SPALTE_ID = "ID";
        public const string SPALTE_ID_PROJEKT = "ID_Projekt";
        public const string SPALTE_ID_ZONE = "ID_Zone";
        public const string SPALTE_ID_KLIMAREGION_NORM = "ID_Klimaregion_Norm";
        public const string SPALTE_VERWENDUNG = "Verwendung";
        public const string SPALTE_LUEFTUNGSANLAGE = "Lueftungsanlage_h";
        public const string SPALTE_BEMERKUNG = "Bemerkung";
        public const string SPALTE_REGION = "Sommerklimaregion";
        public const string SPALTE_BEZUGSWERT = "Bezugswert_C";
        public const string SPALTE_KH = "Uebertemperatur_Kh";
        public const string SPALTE_STUNDEN_0 = "Stunden_0_H";
        public const string SPALTE_STUNDEN_2 = "Stunden_2_H";
        public const string SPALTE_STUNDEN_4 = "Stunden_4_H";
        public const string SPALTE_GRENZWERT = "Grenzwert_Kh";
        public const string SPALTE_BESTANDEN = "Bestanden";
        public const string SPALTE_LUFTWECHSEL_GRUND = "Luftwechsel_Grund_h";
        public const string SPALTE_ZEITSTEMPEL = "Zeitstempel";
        public const string SPALTE_PROGRAMMFASSUNG = "Programmfassung";
        public const string SPALTE_RECHENZEIT = "Rechenzeit_ms";
        public const string VERWENDUNG_WOHNEN = "WOHNEN";
        public const string VERWENDUNG_NICHTWOHNEN = "NICHTWOHNEN";
        public const int BEMERKUNG_MAX = 500;

        /// <summary>
        /// Offen walks this list; the order is input first, then result.
        /// </summary>
        public static readonly IReadOnlyList<string> TABELLEN =
            new[] { TAB_EINGABE, TAB_ERGEBNIS };
        /// <summary>
        /// These two literals become the allowed set of Verwendung values in the input table's
        /// CHECK clause.
        /// </summary>
        public static readonly IReadOnlyList<string> VERWENDUNGEN =
            new[] { VERWENDUNG_WOHNEN, VERWENDUNG_NICHTWOHNEN };
        /// <summary>
        /// Column names in table order; they are not used while building the SQL, which lists its
        /// columns itself.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN_EINGABE = new[]
        {
            SPALTE_ID, SPALTE_ID_PROJEKT, SPALTE_ID_ZONE, SPALTE_ID_KLIMAREGION_NORM,
            SPALTE_VERWENDUNG, SPALTE_LUEFTUNGSANLAGE, SPALTE_BEMERKUNG
        };
        public static readonly IReadOnlyList<string> SPALTEN_ERGEBNIS = new[]
        {
            SPALTE_ID, SPALTE_ID_PROJEKT, SPALTE_ID_ZONE, SPALTE_REGION, SPALTE_BEZUGSWERT,
            SPALTE_KH, SPALTE_STUNDEN_0, SPALTE_STUNDEN_2, SPALTE_STUNDEN_4, SPALTE_GRENZWERT,
            SPALTE_BESTANDEN, SPALTE_LUFTWECHSEL_GRUND, SPALTE_ZEITSTEMPEL,
            SPALTE_PROGRAMMFASSUNG, SPALTE_RECHENZEIT
        };

        /// <summary>
        /// Only constant identifiers pass through here; Liste quotes values as SQL string literals
        /// instead.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";
        /// <summary>
        /// Example: WOHNEN and NICHTWOHNEN become 'WOHNEN','NICHTWOHNEN' for an IN (...) list.
        /// </summary>
        private static string Liste(IEnumerable<string> werte)
            => string.Join(",", System.Linq.Enumerable.Select(werte, w => "'" + w + "'"));

        /// <summary>
        /// Both tables use these keys, so deleting a project or a zone deletes its input and result
        /// rows.
        /// </summary>
        private static string Projekt() => Q(SPALTE_ID_PROJEKT)
            + " INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE";
        private static string Zone() => Q(SPALTE_ID_ZONE)
            + " INTEGER NOT NULL REFERENCES \"Tab_Zone\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE";
        /// <summary>
        /// The upper bound 8760 equals 365 × 24, the hours of a non-leap year; negative counts are
        /// rejected.
        /// </summary>
        private static string Stunden(string spalte) => Q(spalte)
            + " INTEGER NOT NULL CHECK (" + Q(spalte) + " >= 0 AND " + Q(spalte) + " <= 8760)";

        /// <summary>
        /// Apart from the keys, every input column may be NULL, so a row can be created before its
        /// values are entered.
        /// </summary>
        public static string SqlCreateEingabe()
        {
            // SET NULL on the climate region keeps the row when its region is deleted; Bemerkung
            // is limited to 500 characters.
            var spalten = new List<string>
            {
                Q(SPALTE_ID) + " INTEGER PRIMARY KEY AUTOINCREMENT",
                Projekt(),
                Zone(),
                Q(SPALTE_ID_KLIMAREGION_NORM) + " INTEGER REFERENCES \"Tab_Klimaregion\" (\"ID\") ON DELETE SET NULL ON UPDATE CASCADE",
                Q(SPALTE_VERWENDUNG) + " TEXT CHECK (" + Q(SPALTE_VERWENDUNG) + " IS NULL OR " + Q(SPALTE_VERWENDUNG) + " IN (" + Liste(VERWENDUNGEN) + "))",
                Q(SPALTE_LUEFTUNGSANLAGE) + " REAL CHECK (" + Q(SPALTE_LUEFTUNGSANLAGE) + " IS NULL OR " + Q(SPALTE_LUEFTUNGSANLAGE) + " >= 0)",
                Q(SPALTE_BEMERKUNG) + " TEXT CHECK (" + Q(SPALTE_BEMERKUNG) + " IS NULL OR length(" + Q(SPALTE_BEMERKUNG) + ") <= " + BEMERKUNG_MAX.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")",
                "UNIQUE (" + Q(SPALTE_ID_PROJEKT) + ", " + Q(SPALTE_ID_ZONE) + ")"
            };
            // Joining with comma, newline and indent keeps the last entry free of a trailing
            // comma.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_EINGABE) + " (\n    "
                + string.Join(",\n    ", spalten) + "\n) STRICT";
        }

        /// <summary>
        /// Every result column is NOT NULL, so a row can only be written with a complete
        /// calculation result.
        /// </summary>
        public static string SqlCreateErgebnis()
        {
            // The allowed regions come from KlimaregionSommerklimaSchema.REGIONEN at the time the
            // SQL is built.
            var spalten = new List<string>
            {
                Q(SPALTE_ID) + " INTEGER PRIMARY KEY AUTOINCREMENT",
                Projekt(),
                Zone(),
                Q(SPALTE_REGION) + " TEXT NOT NULL CHECK (" + Q(SPALTE_REGION) + " IN (" + Liste(KlimaregionSommerklimaSchema.REGIONEN) + "))",
                Q(SPALTE_BEZUGSWERT) + " REAL NOT NULL",
                Q(SPALTE_KH) + " REAL NOT NULL CHECK (" + Q(SPALTE_KH) + " >= 0)",
                Stunden(SPALTE_STUNDEN_0),
                Stunden(SPALTE_STUNDEN_2),
                Stunden(SPALTE_STUNDEN_4),
                Q(SPALTE_GRENZWERT) + " REAL NOT NULL CHECK (" + Q(SPALTE_GRENZWERT) + " > 0)",
                Q(SPALTE_BESTANDEN) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_BESTANDEN) + " IN (0,1))",
                Q(SPALTE_LUFTWECHSEL_GRUND) + " REAL NOT NULL CHECK (" + Q(SPALTE_LUFTWECHSEL_GRUND) + " >= 0)",
                Q(SPALTE_ZEITSTEMPEL) + " TEXT NOT NULL",
                Q(SPALTE_PROGRAMMFASSUNG) + " TEXT NOT NULL",
                Q(SPALTE_RECHENZEIT) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_RECHENZEIT) + " >= 0)",
                "UNIQUE (" + Q(SPALTE_ID_PROJEKT) + ", " + Q(SPALTE_ID_ZONE) + ")"
            };
            // STRICT enforces the declared types; Bestanden is therefore stored as INTEGER 0 or 1.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_ERGEBNIS) + " (\n    "
                + string.Join(",\n    ", spalten) + "\n) STRICT";
        }

        /// <summary>
        /// These are the tables that the foreign keys in both definitions refer to.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[]
        {
            "Tab_Projekt", "Tab_Zone", "Tab_Klimaregion"
        };

        /// <summary>
        /// Throws if the repository check fails; Vollstaendig catches that.
        /// </summary>
        public static int Offen()
        {
            int offen = 0;
            foreach (var t in TABELLEN)
                if (!DataRepository.TabelleVorhanden(t)) offen++;
            return offen;
        }
        public static bool Vollstaendig()
        {
            try { return Offen() == 0; }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// Returns 0, 1 or 2, the number of tables actually created in this call.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Both flags are fixed before the transaction, and the report uses them later.
            bool eingabe = !DataRepository.TabelleVorhanden(TAB_EINGABE);
            bool ergebnis = !DataRepository.TabelleVorhanden(TAB_ERGEBNIS);
            int angelegt = 0;

            // Die Anlage laeuft in einem Vorgang ohne Fremdschluesselpruefung;
            // PRAGMA foreign_keys ist Verbindungszustand.
            if (eingabe || ergebnis)
            {
                // A failure in either creation rolls back both, and the exception is rethrown.
                using (var g = DataRepository.VorgangOhneFremdschluessel())
                {
                    try
                    {
                        // The counter rises only after each statement has run.
                        if (eingabe) { g.Ausfuehren(SqlCreateEingabe()); angelegt++; }
                        if (ergebnis) { g.Ausfuehren(SqlCreateErgebnis()); angelegt++; }
                        g.Commit();
                    }
                    catch { g.Rollback(); throw; }
                }
            }
            // With no report list, only the count tells the caller what happened.
            if (bericht != null)
            {
                if (eingabe) bericht.Add("Tab_Normlauf4108 angelegt");
                if (ergebnis) bericht.Add("Tab_ErgebnisNormlauf4108 angelegt");
                // angelegt is 0 only when both tables already existed, and then "nothing to do" is
                // reported.
                bericht.Add(angelegt == 0
                    ? "steht bereits - Tab_Normlauf4108 und Tab_ErgebnisNormlauf4108; nichts zu tun"
                    : "kein Projektlauf liest die Tabellen - der Referenzlauf bleibt byte-gleich");
            }
            return angelegt;
        }
    }
}
