using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 304 - der Waermetauscher am Trinkwasserspeicher und seine Kennzahlen.</summary>
    public static class TrinkwasserspeicherSchema
    {
        /// <summary>Die Schritt-Nummer.</summary>
        public const int SCHRITT = 304;

        /// <summary>Die Speicherkatalog-Tabelle.</summary>
        public const string TAB_STAMM = "Tab_Pufferspeicher_STAMM";

        /// <summary>Die Ergebnisausgangs-Tabelle.</summary>
        public const string TAB_ERGEBNIS = "Tab_ErgebnisPufferspeicher";

        // -- Die Spaltennamen (eine Quelle fuer Anlegen und Pruefung) ---------------------------

        /// <summary>Der Leistungswert (kW) des Waermetauscher-Anschlusses.</summary>
        public const string SPALTE_WT_LEISTUNG = "Waermetauscher_Leistung_kW";

        /// <summary>Die Temperatur Primaerkreis-Vorlauf (°C) am Waermetauscher.</summary>
        public const string SPALTE_WT_VORLAUF = "Waermetauscher_Vorlauf_C";

        /// <summary>Die Warmwassertemperatur (°C) am Waermetauscher.</summary>
        public const string SPALTE_WT_WARMWASSER = "Waermetauscher_Warmwasser_C";

        /// <summary>Die Sperrstundensumme (h) aus der Wertung des Punktes.</summary>
        public const string SPALTE_SPERRSTUNDEN = "Tws_Sperrstunden";

        /// <summary>Die Sperrenergie (kWh) aus der Wertung des Punktes.</summary>
        public const string SPALTE_SPERRENERGIE = "Tws_Sperrenergie_kWh";

        /// <summary>Die Ladegrenzenstunden aus der Wertung des Punktes.</summary>
        public const string SPALTE_LADEGRENZE_STUNDEN = "Ladegrenze_Stunden";

        /// <summary>Der CHECK einer Spalte - NULL ist stets zulaessig.</summary>
        private static string Pruefung(string spalte, string bedingung)
        {
            // NULL always passes, so rows written before the column existed satisfy the check. For
            // example, Pruefung("X", ">= 0") gives CHECK ("X" IS NULL OR "X" >= 0).
            return "CHECK (\"" + spalte + "\" IS NULL OR \"" + spalte + "\" " + bedingung + ")";
        }

        /// <summary>Die drei Katalogspalten am Speicherkatalog - NULL heisst kein Waermetauscher.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> KATALOGSPALTEN =
            new (string Tabelle, string Spalte, string Typ)[]
            {
                (TAB_STAMM, SPALTE_WT_LEISTUNG, "REAL " + Pruefung(SPALTE_WT_LEISTUNG, ">= 0")),
                (TAB_STAMM, SPALTE_WT_VORLAUF, "REAL "
                    + Pruefung(SPALTE_WT_VORLAUF, "BETWEEN 0 AND 120")),
                (TAB_STAMM, SPALTE_WT_WARMWASSER, "REAL "
                    + Pruefung(SPALTE_WT_WARMWASSER, "BETWEEN 0 AND 100"))
            };

        /// <summary>Die drei Kennzahlspalten am Ergebnisausgang: INTEGER/REAL/INTEGER.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> ERGEBNISSPALTEN =
            new (string Tabelle, string Spalte, string Typ)[]
            {
                (TAB_ERGEBNIS, SPALTE_SPERRSTUNDEN, "INTEGER " + Pruefung(SPALTE_SPERRSTUNDEN, ">= 0")),
                (TAB_ERGEBNIS, SPALTE_SPERRENERGIE, "REAL " + Pruefung(SPALTE_SPERRENERGIE, ">= 0")),
                (TAB_ERGEBNIS, SPALTE_LADEGRENZE_STUNDEN,
                    "INTEGER " + Pruefung(SPALTE_LADEGRENZE_STUNDEN, ">= 0"))
            };

        private static string Nr
        {
            // Invariant culture keeps the step number in messages as "304" whatever the current
            // culture.
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Die Spalten in Anlegereihenfolge - Katalogspalten voran, danach die
        /// Ergebnisspalten.</summary>
        public static IReadOnlyList<(string Tabelle, string Spalte, string Typ)> Spalten()
        {
            // Catalog columns come first, then result columns. The ADD COLUMN statements run in
            // this order.
            var alle = new List<(string, string, string)>(KATALOGSPALTEN);
            alle.AddRange(ERGEBNISSPALTEN);
            return alle;
        }

        /// <summary>Die Tabellen, ohne die der Schritt nichts anlegen darf.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_STAMM, TAB_ERGEBNIS };
        }

        /// <summary>Prueft, ob die Spalte vorhanden ist; jeder Fehler gilt als nicht vorhanden.</summary>
        public static bool SpalteVorhanden(string tabelle, string spalte)
        {
            // Any exception reads as "not present". Vollstaendig can therefore report false on a
            // lookup error even when every column exists.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        /// <summary>Sind alle Katalogspalten vorhanden.</summary>
        public static bool KatalogspaltenVorhanden()
        {
            foreach (var s in KATALOGSPALTEN)
            {
                if (!SpalteVorhanden(s.Tabelle, s.Spalte)) return false;
            }
            return true;
        }

        /// <summary>Sind alle drei Ergebnisspalten vorhanden.</summary>
        public static bool ErgebnisspaltenVorhanden()
        {
            foreach (var s in ERGEBNISSPALTEN)
            {
                if (!SpalteVorhanden(s.Tabelle, s.Spalte)) return false;
            }
            return true;
        }

        /// <summary>Sind alle Spalten des Schritts vorhanden.</summary>
        public static bool Vollstaendig()
        {
            // This short-circuits, so the result columns are not queried once a catalog column is
            // missing.
            return KatalogspaltenVorhanden() && ErgebnisspaltenVorhanden();
        }

        /// <summary>Ein ADD COLUMN - die Spalte bleibt NULL-faehig, Altsaetze erhalten keinen
        /// Defaultwert.</summary>
        public static string Anlegen((string Tabelle, string Spalte, string Typ) s)
        {
            // Typ already carries the CHECK clause, e.g. ALTER TABLE "Tab_Pufferspeicher_STAMM"
            // ADD COLUMN "Waermetauscher_Leistung_kW" REAL CHECK (...).
            return "ALTER TABLE \""
                + s.Tabelle + "\" ADD COLUMN \"" + s.Spalte + "\" " + s.Typ;
        }

        /// <summary>Legt alle fehlenden Spalten in einem Vorgang an - <b>kein DML an
        /// Bestandsdaten</b>. Scheitert ein Anlegen, wird zurueckgerollt und der Fehler
        /// weitergegeben.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {

            // Every prerequisite table is checked before any transaction is opened, so a missing
            // table aborts with no schema change.
            foreach (var tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle "
                        + tab + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            var anzulegen = new List<(string Tabelle, string Spalte, string Typ)>();
            foreach (var s in Spalten())
            {
                // This calls the repository directly, not the catching wrapper, so a failing
                // lookup propagates instead of being read as a missing column to add.
                if (!DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)) anzulegen.Add(s);
            }
            // Ohne fehlende Spalte wird keine Schreibtransaktion geoeffnet - der zweite Lauf
            // bleibt folgenlos.
            if (anzulegen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - Waermetauscherpunkt am Speicherkatalog, Kennzahlen des Trinkwasserspeichers am Ergebnis; nichts zu tun");
                return 0;
            }
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in anzulegen)
                    {
                        v.Ausfuehren(Anlegen(s));
                    }
                    v.Commit();
                }
                catch
                {
                    // All ADD COLUMN statements succeed or fail together. The exception is
                    // rethrown unchanged after the rollback.
                    v.Rollback();
                    throw; // nie verschlucken
                }
            }
            // Report lines are only added after a successful commit, so a rolled-back column is
            // never listed as created.
            foreach (var s in anzulegen)
            {
                if (bericht != null) bericht.Add(s.Tabelle + "." + s.Spalte + " angelegt (leer)");
            }
            if (bericht != null) bericht.Add("KEIN DML an Bestandsdaten; die Ergebnisspalten bleiben "
                + "ausser beim Trinkwasserspeicher NULL");
            // This is the number of columns created, which is 0 on a repeated run.
            return anzulegen.Count;
        }

        /// <summary>Schreibt die drei Kennzahlen eines Speichers in den Ergebnisausgang; NULL, wo
        /// eine Kennzahl fehlt. Fehlen alle drei, wird nichts geschrieben.</summary>
        public static void PufferSchreiben(DbVorgang v, bool vorhanden, int id,
            ErgebnisPufferspeicherModel sp)
        {
            // vorhanden tells whether the result columns exist. Without them, or without a
            // transaction or model, nothing is written.
            if (!vorhanden || v == null || sp == null) return;
            // A row is only touched if at least one figure is present. A figure that is absent
            // alongside a present one is written as NULL, replacing whatever that column held.
            if (!sp.Tws_Sperrstunden.HasValue && !sp.Tws_Sperrenergie_kWh.HasValue
                && !sp.Ladegrenze_Stunden.HasValue) return;
            // The placeholders are positional. The parameters must stay in SET order (hours,
            // energy, limit hours) followed by ID.
            v.Ausfuehren("UPDATE \"" + TAB_ERGEBNIS + "\" SET \""
                + SPALTE_SPERRSTUNDEN + "\" = ?, \"" + SPALTE_SPERRENERGIE + "\" = ?, \""
                + SPALTE_LADEGRENZE_STUNDEN + "\" = ? WHERE ID = ?",
                new DbParam("@s", DbParamTyp.Integer)
                {
                    Wert = sp.Tws_Sperrstunden.HasValue ? (object)sp.Tws_Sperrstunden.Value : DBNull.Value
                },
                new DbParam("@e", DbParamTyp.Double)
                {
                    Wert = sp.Tws_Sperrenergie_kWh.HasValue ? (object)sp.Tws_Sperrenergie_kWh.Value
                        : DBNull.Value
                },
                new DbParam("@l", DbParamTyp.Integer)
                {
                    Wert = sp.Ladegrenze_Stunden.HasValue ? (object)sp.Ladegrenze_Stunden.Value
                        : DBNull.Value
                },
                new DbParam("@id", DbParamTyp.Integer) { Wert = id });
        }

    }
}
