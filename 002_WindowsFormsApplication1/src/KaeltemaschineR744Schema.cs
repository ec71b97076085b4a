/*
 * Builds and applies the SQLite DDL for two new tables of R744 refrigeration-machine data: a
 * master-data table and a per-project table that share the same 17 domain columns and one
 * cross-column check. Small builders turn constants into column definitions, Fachspaltentext
 * strings these together, and SqlCreateStamm and SqlCreateProjekt wrap them with keys and foreign
 * keys. Ausfuehren first requires the three prerequisite tables, then creates only the missing new
 * tables inside one DbVorgang. TabelleVorhanden and Vollstaendig report the resulting state and
 * return false instead of throwing when a lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Informationsobjekt Kältemaschine R744 — Schema (NEU).
    ///
    /// Legt eine Stammdatentabelle und eine Projekttabelle mit den R744-Fachspalten
    /// der Kältemaschine an (Gaskühler, Verflüssiger, Unterkühlung, Verdampfer,
    /// Überhitzung, Hochdruck, Kennlinien, Systemvariante, Herkunft der Anpassung).
    /// </summary>
    public static class KaeltemaschineR744Schema
    {
        /// <summary>
        /// Schema step number; within this class it only appears, as text via Nr, in the error
        /// raised for a missing prerequisite table.
        /// </summary>
        public const int SCHRITT = 287;

        public const string TAB_STAMM = "Tab_Kaeltemaschine_R744_STAMM";
        public const string TAB_PROJEKT = "Tab_Kaeltemaschine_R744";

        /// <summary>
        /// This column is NOT NULL UNIQUE in both tables, so each referenced machine has at most
        /// one R744 row per table, and that row is deleted by cascade with the machine.
        /// </summary>
        public const string SPALTE_ID_KAELTEMASCHINE = "ID_Kaeltemaschine";
        public const string SPALTE_KREISPROZESS_WEG = "Kreisprozess_Weg";
        public const string SPALTE_GASKUEHLER_APPROACH = "Gaskuehler_Approach_K";
        public const string SPALTE_VERFLUESSIGER_GRAEDIGKEIT = "Verfluessiger_Graedigkeit_K";
        public const string SPALTE_VERFLUESSIGUNG_MIN = "Verfluessigung_Min_C";
        public const string SPALTE_UNTERKUEHLUNG = "Unterkuehlung_K";
        public const string SPALTE_UMSCHALT = "Umschalt_C";
        public const string SPALTE_VERDAMPFER_GRAEDIGKEIT = "Verdampfer_Graedigkeit_K";
        public const string SPALTE_UEBERHITZUNG = "Ueberhitzung_K";
        public const string SPALTE_HOCHDRUCK_MAX = "Hochdruck_Max_bar";
        public const string SPALTE_ETAIS_A = "EtaIs_a";       // Isentropenwirkungsgrad-Kennlinie
        public const string SPALTE_ETAIS_B = "EtaIs_b";
        public const string SPALTE_LAMBDAV_A = "LambdaV_a";   // Volumetrischer Liefergrad
        public const string SPALTE_LAMBDAV_B = "LambdaV_b";
        public const string SPALTE_VARIANTENFAKTOR = "Variantenfaktor";
        public const string SPALTE_SYSTEMVARIANTE = "Systemvariante";
        public const string SPALTE_KENNLINIE_GUETE = "Kennlinie_Guete";
        public const string SPALTE_ANPASSUNG_HERKUNFT = "Anpassung_Herkunft";

        /// <summary>
        /// These lists feed both the CHECK constraints built by Menge and the in-memory test
        /// Bekannt, so a new value widens both; an existing table keeps its old CHECK list because
        /// CREATE TABLE IF NOT EXISTS leaves it unchanged.
        /// </summary>
        public static readonly IReadOnlyList<string> WEGE =
            new[] { "R744" };
        public static readonly IReadOnlyList<string> SYSTEMVARIANTEN =
            new[] { "EINSTUFIG", "PARALLEL", "EJEKTOR", "PARALLEL_EJEKTOR" };
        public static readonly IReadOnlyList<string> HERKUENFTE =
            new[] { "VORGABE", "TYPKENNFELD", "DATENBLATT" };

        public const string WEG_R744 = "R744";

        public const string SYSTEM_EINSTUFIG = "EINSTUFIG";
        public const string SYSTEM_PARALLEL = "PARALLEL";
        public const string SYSTEM_EJEKTOR = "EJEKTOR";
        public const string SYSTEM_PARALLEL_EJEKTOR = "PARALLEL_EJEKTOR";

        /// <summary>Herkunft der Anpassungswerte.</summary>
        public const string HERKUNFT_VORGABE = "VORGABE";
        public const string HERKUNFT_TYPKENNFELD = "TYPKENNFELD";
        public const string HERKUNFT_DATENBLATT = "DATENBLATT";

        /// <summary>
        /// Prüft einen Wert gegen eine bekannte Wahlliste. Leer gilt als
        /// bekannt (nicht geliefert).
        /// </summary>
        public static bool Bekannt(IReadOnlyList<string> werte, string wert)
        {
            // Blank or whitespace-only input counts as known before the list is read; otherwise
            // the trimmed value must match exactly, so " PARALLEL " is known but "parallel" is
            // not.
            return string.IsNullOrWhiteSpace(wert)
                || werte.Contains(wert.Trim(), StringComparer.Ordinal);
        }

        /// <summary>
        /// Wraps an identifier in double quotes for SQL; every caller here passes a constant name.
        /// </summary>
        private static string Q(string s) { return "\"" + s + "\""; }

        private static string Liste(IEnumerable<string> werte)
        {
            // Quotes each value as an SQL string literal and joins them with commas;
            // SYSTEMVARIANTEN gives 'EINSTUFIG','PARALLEL','EJEKTOR','PARALLEL_EJEKTOR'.
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        // ------------------------------------------------------------------ //
        //  DDL — je ein Baustein für beide Tabellen; benannte Spaltenverträge.
        // ------------------------------------------------------------------ //

        /// <summary>Menge TEXT: geschlossene Liste, NULL erlaubt.</summary>
        private static string Menge(string spalte, IEnumerable<string> werte)
        {
            // Each column builder returns one indented line ending in a comma and newline, so
            // fragments concatenate directly and the list must be closed by an entry without a
            // trailing comma. For WEGE this CHECK accepts only NULL or 'R744'.
            return "    " + Q(spalte) + " TEXT CHECK (" + Q(spalte) + " IS NULL OR "
                + Q(spalte) + " IN (" + Liste(werte) + ")),\n";
        }

        /// <summary>Positive Größe — NULL erlaubt.</summary>
        private static string Positiv(string spalte)
        {
            // Strictly greater than zero, so 0 is rejected here but accepted by NichtNegativ.
            return "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR "
                + Q(spalte) + " > 0),\n";
        }

        /// <summary>Nicht negative Größe (Graedigkeit K, Ueberhitzung K, Guete) — NULL erlaubt.</summary>
        private static string NichtNegativ(string spalte)
        {
            return "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR "
                + Q(spalte) + " >= 0),\n";
        }

        /// <summary>Freie Kennlinien-/Faktorenwerte — NULL erlaubt.</summary>
        private static string Frei(string spalte)
        {
            // No range check: any value of the declared REAL type, or NULL, is accepted.
            return "    " + Q(spalte) + " REAL,\n";
        }

        /// <summary>Die 17 Fachspalten (Reihenfolge = C# Konstanten).</summary>
        private static string Fachspaltentext()
        {
            // This order is the physical column order in both tables and matches Fachspalten;
            // because every fragment ends with a comma, the caller must follow it with another
            // column or with Pruefungen.
            return ""
                + Menge(SPALTE_KREISPROZESS_WEG, WEGE)
                + NichtNegativ(SPALTE_GASKUEHLER_APPROACH)
                + NichtNegativ(SPALTE_VERFLUESSIGER_GRAEDIGKEIT)
                + Frei(SPALTE_VERFLUESSIGUNG_MIN)
                + NichtNegativ(SPALTE_UNTERKUEHLUNG)
                + Frei(SPALTE_UMSCHALT)
                + NichtNegativ(SPALTE_VERDAMPFER_GRAEDIGKEIT)
                + NichtNegativ(SPALTE_UEBERHITZUNG)
                + Positiv(SPALTE_HOCHDRUCK_MAX)
                + Positiv(SPALTE_ETAIS_A)
                + Frei(SPALTE_ETAIS_B)
                + Positiv(SPALTE_LAMBDAV_A)
                + Frei(SPALTE_LAMBDAV_B)
                + Positiv(SPALTE_VARIANTENFAKTOR)
                + Menge(SPALTE_SYSTEMVARIANTE, SYSTEMVARIANTEN)
                + NichtNegativ(SPALTE_KENNLINIE_GUETE)
                + Menge(SPALTE_ANPASSUNG_HERKUNFT, HERKUENFTE);
        }

        /// <summary>
        /// Tabellenprüfung: die minimale Verflüssigungstemperatur liegt unter der
        /// Umschaltschwelle — nur wenn beide Werte gesetzt sind.
        /// </summary>
        private static string Pruefungen()
        {
            // This table constraint has no trailing comma, so it must be the last entry before the
            // closing parenthesis. Example: Min 10 with Umschalt 25 passes, Min 30 with Umschalt
            // 25 is rejected, Min 30 with Umschalt NULL passes.
            return "    CHECK (" + Q(SPALTE_VERFLUESSIGUNG_MIN) + " IS NULL OR "
                + Q(SPALTE_UMSCHALT) + " IS NULL OR "
                + Q(SPALTE_VERFLUESSIGUNG_MIN) + " < " + Q(SPALTE_UMSCHALT) + ")";
        }

        /// <summary>DDL Stammdatentabelle: je Kaeltemaschine (STAMM) ein R744-Satz.</summary>
        public static string SqlCreateStamm()
        {
            // Only the master table has the ReadOnly flag (0 or 1), placed between the domain
            // columns and the table check; the trailing STRICT makes SQLite enforce the declared
            // column types.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL UNIQUE REFERENCES "
                + Q("Tab_Kaeltemaschine_STAMM") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n"
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        /// <summary>
        /// DDL Projekttabelle: eine R744-Projektzeile je Projekt-Kaeltemaschine
        /// (UNIQUE ID_Kaeltemaschine).
        /// </summary>
        public static string SqlCreateProjekt()
        {
            // Unlike the master table, each row also references its project, and both foreign keys
            // cascade on delete and update.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    \"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL UNIQUE REFERENCES "
                + Q("Tab_Kaeltemaschine") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        /// <summary>Neue Tabellen.</summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen()
        {
            // The statements are rebuilt on every call; Ausfuehren creates and reports missing
            // tables in this order, master first.
            return new[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt()),
            };
        }

        /// <summary>Voraussetzung: Projektstamm und Kaeltemaschinenkette stehen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // The new tables reference exactly these tables, so Ausfuehren refuses to run until
            // all three exist.
            return new[] { "Tab_Projekt", "Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine" };
        }

        public static bool TabelleVorhanden()
        {
            // Checks only the project table, so it returns true even when the master table is
            // absent.
            return Vorhanden(TAB_PROJEKT);
        }

        public static bool Vollstaendig()
        {
            // Both tables must exist, then every name in Fachspalten must be present in both; ID,
            // ID_Projekt and ReadOnly are not checked.
            if (!Tabellen().All(t => Vorhanden(t.Key))) return false;
            return Fachspalten.All(s => SpalteVorhanden(TAB_STAMM, s)
                && SpalteVorhanden(TAB_PROJEKT, s));
        }

        /// <summary>
        /// Legt die fehlenden Tabellen in EIGENER Transaktion an (NEUE Tabellen,
        /// kein DML an Bestandsdaten).
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // The check calls DataRepository directly rather than the exception-swallowing
            // wrapper, so a failing lookup propagates, and a missing table throws before any
            // DbVorgang is opened.
            foreach (string v in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(v))
                {
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle "
                        + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }
            // Only tables that do not exist yet are created; an existing table is left as it is,
            // whatever columns it has.
            var fehlend = Tabellen().Where(t => !DataRepository.TabelleVorhanden(t.Key)).ToList();
            // With nothing missing the method returns 0 without opening a DbVorgang; the report
            // gets a line only when one was passed.
            if (fehlend.Count == 0)
            {
                if (bericht != null)
                {
                    bericht.Add("steht bereits - R744-Daten der Kaeltemaschine; nichts zu tun");
                }
                return 0;
            }
            // All missing CREATE statements run in one DbVorgang; on any failure Rollback is
            // called and the exception rethrown, while lines already added to the report stay
            // there.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in fehlend)
                    {
                        v.Ausfuehren(t.Value);
                        if (bericht != null) bericht.Add(t.Key + " angelegt (STRICT, leer)");
                    }
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            if (bericht != null)
            {
                bericht.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            }
            // Returns the number of tables created: 1 or 2 on this path, 0 on the early return.
            return fehlend.Count;
        }

        private static bool Vorhanden(string tabelle)
        {
            // Any exception during the lookup counts as the table being absent.
            try { return DataRepository.TabelleVorhanden(tabelle); }
            catch (Exception) { return false; }
        }

        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            // Same pattern for columns: a failing lookup reports the column as missing.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        // Schemaschritt-Nummer als Text (SCHRITT 287) für Meldungen — kulturstabil.
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        // Die neuen Fachspalten (für Vollstaendig-Pruefungen; Reihenfolge wie oben).
        public static readonly string[] Fachspalten = new[]
        {
            SPALTE_KREISPROZESS_WEG, SPALTE_GASKUEHLER_APPROACH,
            SPALTE_VERFLUESSIGER_GRAEDIGKEIT, SPALTE_VERFLUESSIGUNG_MIN,
            SPALTE_UNTERKUEHLUNG, SPALTE_UMSCHALT,
            SPALTE_VERDAMPFER_GRAEDIGKEIT, SPALTE_UEBERHITZUNG,
            SPALTE_HOCHDRUCK_MAX, SPALTE_ETAIS_A, SPALTE_ETAIS_B,
            SPALTE_LAMBDAV_A, SPALTE_LAMBDAV_B, SPALTE_VARIANTENFAKTOR,
            SPALTE_SYSTEMVARIANTE, SPALTE_KENNLINIE_GUETE, SPALTE_ANPASSUNG_HERKUNFT,
        };
    }
}
