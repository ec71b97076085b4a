/*
 * Creates the SQLite tables for tap rules, demand-day templates and template rows, plus an index
 * on the rows, through DataRepository. The three CREATE TABLE texts are built from the category
 * lists and the shared administrative column block. Ausfuehren first requires the prerequisite
 * table. It then creates each missing table in the order of Anweisungen, creates the index, and
 * reports each step into the optional list. Vollstaendig only checks that all three tables exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    // ------------------------------------------------------------------
    // Schritt 329 - Stammdatenschema der Warmwasserzapfung, erster Bissen:
    // Zapfregeln und Bedarfstag-Vorlagen.
    //
    // Der Schritt legt nur die Tabellen an.
    //
    // Die Vorlagen tragen ihre Stunden als Dezimalzahlen (8,50 = 8:30).
    // Die Bezugsart kennt hier die Werte 1 bis 8.
    // ------------------------------------------------------------------
    public static class TwwZapfregelSchema
    {
        public const int SCHRITT_ANGEMELDET = 329;
        public const int VORGAENGER = 328;   // Vorgaenger, an dem dieser Schritt haengt

        /// <summary>
        /// Nr turns this value into the step number shown in every error message.
        /// </summary>
        public const int SCHRITT = 329;

        public const string TAB_ZAPFREGEL = "Tab_TwwZapfregel_STAMM";
        public const string TAB_VORLAGE = "Tab_TwwBedarfstagVorlage_STAMM";
        public const string TAB_VORLAGENZEILE = "Tab_TwwBedarfstagVorlagenzeile_STAMM";

        /// <summary>Die Kategorie, die ein Datensatz ohne Wahl erhaelt.</summary>
        public const string KATEGORIE_SONSTIGES = "SONSTIGES";

        /// <summary>
        /// Formatted with the invariant culture so the message text does not depend on the
        /// machine's locale.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);   // die Schrittnummer aller Meldungen dieser Datei

        // ------------------------------------------------------------------
        // Wortschatz der Kategorien.
        // ------------------------------------------------------------------
        public static readonly IReadOnlyList<string> REGELKATEGORIEN = new[]
        {
            "DUSCHE", "BAD", "WASCHTISCH", "KUECHE", "REINIGUNG", "PROZESS", "SONSTIGES"
        };

        public static readonly IReadOnlyList<string> VORLAGENKATEGORIEN = new[]
        {
            "WOHNEN", "HOTEL", "SPORT", "GEWERBE", "BUERO", "SCHULE", "PFLEGE", "GASTRONOMIE", "SONSTIGES"
        };

        /// <summary>
        /// Turns each value into a quoted SQL literal, joined by commas: {"BAD","KUECHE"} becomes
        /// 'BAD','KUECHE'. This is the text that goes inside the IN (...) checks.
        /// </summary>
        private static string Liste(IEnumerable<string> werte) =>
            string.Join(",", werte.Select(w => "'" + w + "'"));

        // Verwaltungsspalten: Quelle, Ausgabe, Version, Herkunftsart, Status, Beleg, ReadOnly.
        private static string Verwaltung => @"    ""Quelle"" TEXT NOT NULL,
    ""Ausgabe"" TEXT,
    ""Version"" TEXT NOT NULL,
    ""Herkunftsart"" TEXT NOT NULL CHECK (""Herkunftsart"" IN ('VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV','NORM')),
    ""Status"" TEXT NOT NULL CHECK (""Status"" IN ('AUSLIEFERUNG','EIGEN','IMPORT')),
    ""Beleg"" TEXT,
    ""ReadOnly"" INTEGER NOT NULL DEFAULT 0 CHECK (""ReadOnly"" IN (0,1)),
";

        /// <summary>
        /// Bezeichner must not be blank after trimming. The temperature must lie strictly between 0
        /// and 100. A Bezeichner may repeat across catalogue versions, but only once per version.
        /// The Verwaltung block ends with a comma and a newline, so the UNIQUE clause follows it
        /// directly.
        /// </summary>
        public static string SqlZapfregel => $@"CREATE TABLE IF NOT EXISTS ""{TAB_ZAPFREGEL}"" (
    ""ID"" INTEGER PRIMARY KEY AUTOINCREMENT,
    ""Bezeichner"" TEXT NOT NULL CHECK (length(trim(""Bezeichner"")) > 0),
    ""Katalogversion"" TEXT NOT NULL,
    ""Kategorie"" TEXT NOT NULL CHECK (""Kategorie"" IN ({Liste(REGELKATEGORIEN)})),
    ""Volumenstrom_l_min"" REAL NOT NULL CHECK (""Volumenstrom_l_min"" > 0),
    ""Dauer_min"" REAL NOT NULL CHECK (""Dauer_min"" > 0),
    ""Zapftemperatur_C"" REAL NOT NULL CHECK (""Zapftemperatur_C"" > 0 AND ""Zapftemperatur_C"" < 100),
    ""Reihenfolge"" INTEGER NOT NULL DEFAULT 0,
{Verwaltung}    UNIQUE (""Bezeichner"", ""Katalogversion"")
) STRICT";

        /// <summary>
        /// Bezugsart accepts only 1 to 8, and Bezugsmenge defaults to 1. Zielsumme_kWh may be NULL,
        /// but a given value must be positive.
        /// </summary>
        public static string SqlVorlage => $@"CREATE TABLE IF NOT EXISTS ""{TAB_VORLAGE}"" (
    ""ID"" INTEGER PRIMARY KEY AUTOINCREMENT,
    ""Bezeichner"" TEXT NOT NULL CHECK (length(trim(""Bezeichner"")) > 0),
    ""Katalogversion"" TEXT NOT NULL,
    ""Kategorie"" TEXT NOT NULL CHECK (""Kategorie"" IN ({Liste(VORLAGENKATEGORIEN)})),
    ""Bezugsart"" INTEGER NOT NULL CHECK (""Bezugsart"" IN (1,2,3,4,5,6,7,8)),
    ""Bezugsmenge"" REAL NOT NULL DEFAULT 1 CHECK (""Bezugsmenge"" > 0),
    ""Zielsumme_kWh"" REAL CHECK (""Zielsumme_kWh"" IS NULL OR ""Zielsumme_kWh"" > 0),
    ""Zielsumme_Quelle"" TEXT,
{Verwaltung}    UNIQUE (""Bezeichner"", ""Katalogversion"")
) STRICT";

        /// <summary>
        /// Ende_h must exceed Beginn_h, so a row cannot be empty or run past midnight. For example,
        /// 8.50 to 9.25 covers 8:30 to 9:15. Reihenfolge starts at 1 and is unique within each
        /// template. Rows cascade with their template, while the reference to the tap rule declares
        /// no delete action.
        /// </summary>
        public static string SqlVorlagenzeile => $@"CREATE TABLE IF NOT EXISTS ""{TAB_VORLAGENZEILE}"" (
    ""ID"" INTEGER PRIMARY KEY AUTOINCREMENT,
    ""ID_Vorlage"" INTEGER NOT NULL REFERENCES ""{TAB_VORLAGE}"" (""ID"") ON DELETE CASCADE,
    ""Reihenfolge"" INTEGER NOT NULL CHECK (""Reihenfolge"" >= 1),
    ""Beginn_h"" REAL NOT NULL CHECK (""Beginn_h"" >= 0 AND ""Beginn_h"" < 24),
    ""Ende_h"" REAL NOT NULL CHECK (""Ende_h"" > ""Beginn_h"" AND ""Ende_h"" <= 24),
    ""ID_Zapfregel"" INTEGER NOT NULL REFERENCES ""{TAB_ZAPFREGEL}"" (""ID""),
    ""Anzahl"" REAL NOT NULL CHECK (""Anzahl"" >= 0),
    ""Verbraucher"" TEXT,
    UNIQUE (""ID_Vorlage"", ""Reihenfolge"")
) STRICT";

        // Index auf den Fremdschluessel ID_Zapfregel.
        public static string SqlIndexZapfregel =>
            $@"CREATE INDEX IF NOT EXISTS ""IX_{TAB_VORLAGENZEILE}_ID_Zapfregel"" ON ""{TAB_VORLAGENZEILE}"" (""ID_Zapfregel"")";

        /// <summary>
        /// Each pair is a table name and its CREATE statement. Both tables that the row table
        /// references come before it.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Anweisungen
        {
            get
            {
                yield return new KeyValuePair<string, string>(TAB_ZAPFREGEL, SqlZapfregel);
                yield return new KeyValuePair<string, string>(TAB_VORLAGE, SqlVorlage);
                yield return new KeyValuePair<string, string>(TAB_VORLAGENZEILE, SqlVorlagenzeile);
            }
        }

        /// <summary>Die drei Tabellen des Schritts.</summary>
        public static IReadOnlyList<string> TABELLEN => new[] { TAB_ZAPFREGEL, TAB_VORLAGE, TAB_VORLAGENZEILE };

        /// <summary>
        /// Ausfuehren refuses to create anything while this table is absent.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { "Tab_TwwParameter_STAMM" };

        /// <summary>True, wenn alle drei Tabellen stehen.</summary>
        public static bool Vollstaendig()
        {
            // All stops at the first missing table. Any exception from the lookup also counts as
            // incomplete.
            try { return TABELLEN.All(DataRepository.TabelleVorhanden); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Legt die drei Tabellen an. Anlegen, was fehlt, nichts wird
        /// veraendert; eine Tabelle mit demselben Namen ist
        /// voraussetzungskonform, ihre Spalten werden nicht geprueft.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // All prerequisites are checked before any statement runs, so a missing one leaves the
            // database untouched.
            foreach (string t in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            int neu = 0;
            foreach (KeyValuePair<string, string> zeile in Anweisungen)
            {
                // A table that already exists is skipped without any column check, and it is not
                // counted.
                if (DataRepository.TabelleVorhanden(zeile.Key))
                {
                    if (bericht != null) bericht.Add("steht bereits - " + zeile.Key);
                    continue;
                }
                // A failed statement aborts the step. Tables created earlier in this loop remain,
                // because no transaction wraps them.
                if (!DataRepository.ExecuteSQL(zeile.Value))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": " + zeile.Key +
                        " konnte nicht angelegt werden.");
                if (bericht != null) bericht.Add(zeile.Key + " angelegt");
                neu++;
            }

            // This runs on every call, even when all tables already existed. IF NOT EXISTS keeps a
            // repeat run harmless.
            if (!DataRepository.ExecuteSQL(SqlIndexZapfregel))
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Index auf ID_Zapfregel konnte nicht angelegt werden.");

            // The result is the number of newly created tables, from 0 to 3. For example, if only
            // the tap rule table existed beforehand, the result is 2.
            return neu;
        }
    }
}
