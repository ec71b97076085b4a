/*
 * Adds six nullable result columns, each with a CHECK rule, to four existing result tables and
 * reports whether they are present. Ausfuehren first requires all four tables. It then compares
 * SPALTEN with the database and runs one ALTER TABLE per missing column, built by
 * KaelteWaermeKopplungSchema.Anlegen, inside a single DbVorgang. The presence checks cover the
 * whole set or single parts and answer false instead of throwing when the lookup fails.
 * QuellartAus and IstQuellart produce and test values for the source-kind column against the same
 * QUELLARTEN list its CHECK rule is built from.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    // ============================================================
    // SCHRITT 247 - Ergebnisspalten der gekoppelten Kaelte-Waerme-Lauf
    // ------------------------------------------------------------
    // Sechs Zusatzspalten, alle NULL = Kopplung nie gelaufen:
    //   1. Pufferspeicher.Rolle (QUELLE/SENKE) + .Kaelteueberlauf_MWh
    //   2. WP-Modul.Kopplung_Quellart
    //   3. WP-/KM-Modul.Kopplung_Gesamtleistungszahl_Geraet
    //   4. Energiebedarf.Kaeltebedarf_Prozess_MWh
    // Setup legt sie nur LEER an. KEIN DML gegen Bestandsdaten.
    // ============================================================
    public static class KaelteWaermeKopplungErgebnisSchema
    {
        /// <summary>
        /// Read only through Nr, which puts the step number into the error message of Ausfuehren.
        /// </summary>
        public const int SCHRITT = 247;

        // ----------------- Tabellen -------------------------------
        public const string TAB_PUFFER = "Tab_ErgebnisPufferspeicher";
        public const string TAB_WP_MODUL = "Tab_ErgebnisWaermepumpeModul";
        public const string TAB_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
        public const string TAB_ENERGIE = "Tab_ErgebnisEnergiebedarf";

        // ----------------- Spalten --------------------------------
        public const string SPALTE_ROLLE = "Rolle";
        public const string SPALTE_KAELTEUEBERLAUF = "Kaelteueberlauf_MWh";
        public const string SPALTE_QUELLART = "Kopplung_Quellart";
        public const string SPALTE_GLZ_GERAET = "Kopplung_Gesamtleistungszahl_Geraet";
        public const string SPALTE_KAELTE_PROZESS = "Kaeltebedarf_Prozess_MWh";

        // ----------------- Wertelisten ----------------------------
        public const string ROLLE_QUELLE = "QUELLE";
        public const string ROLLE_SENKE = "SENKE";
        public const string QUELLART_AUSSENLUFT = "AUSSENLUFT";
        public const string QUELLART_ERDREICH = "ERDREICH";
        public const string QUELLART_KONSTANT = "KONSTANT";
        public const string QUELLART_PROFIL = "PROFIL";
        public const string QUELLART_CSV = "CSV";
        public const string QUELLART_SPEICHER = "SPEICHER";
        /// <summary>
        /// The CHECK rule of Kopplung_Quellart is generated from this list, so a value added here
        /// is accepted only by a column created afterwards; an existing column keeps its old rule
        /// because Ausfuehren skips it.
        /// </summary>
        public static readonly IReadOnlyList<string> QUELLARTEN = new[]
            { QUELLART_AUSSENLUFT, QUELLART_ERDREICH, QUELLART_KONSTANT, QUELLART_PROFIL, QUELLART_CSV, QUELLART_SPEICHER };
        public static readonly IReadOnlyList<string> ROLLEN = new[] { ROLLE_QUELLE, ROLLE_SENKE };

        // ----------------- die sechs Spalten ----------------------
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_PUFFER =
            new (string, string, string)[]
            {
                (TAB_PUFFER, SPALTE_ROLLE, Liste(SPALTE_ROLLE, ROLLEN)),
                (TAB_PUFFER, SPALTE_KAELTEUEBERLAUF, NichtNegativ(SPALTE_KAELTEUEBERLAUF)),
            };

        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_QUELLART =
            new (string, string, string)[]
            {
                (TAB_WP_MODUL, SPALTE_QUELLART, Liste(SPALTE_QUELLART, QUELLARTEN)),
            };

        /// <summary>
        /// One column name is used in two tables, which is why GeraetewertVorhanden takes the table
        /// as a parameter.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_GLZ =
            new (string, string, string)[]
            {
                (TAB_WP_MODUL, SPALTE_GLZ_GERAET, NichtNegativ(SPALTE_GLZ_GERAET)),
                (TAB_KAELTEMASCHINE, SPALTE_GLZ_GERAET, NichtNegativ(SPALTE_GLZ_GERAET)),
            };

        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_PROZESS =
            new (string, string, string)[]
            {
                (TAB_ENERGIE, SPALTE_KAELTE_PROZESS, NichtNegativ(SPALTE_KAELTE_PROZESS)),
            };

        /// <summary>
        /// Six entries in the order Puffer (2), Quellart (1), GLZ (2), Prozess (1); Ausfuehren
        /// creates and reports missing columns in this order.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN =
            SPALTEN_PUFFER.Concat(SPALTEN_QUELLART).Concat(SPALTEN_GLZ).Concat(SPALTEN_PROZESS).ToArray();

        // Voraussetzungen = die Ergebnistabellen; fehlt eine, ist ein frueherer
        // Schritt nicht gelaufen.
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_PUFFER, TAB_WP_MODUL, TAB_KAELTEMASCHINE, TAB_ENERGIE };
        }

        // true = alle 6 Spalten vorhanden.
        public static bool Vollstaendig()
        {
            // Goes through Vorhanden, so a lookup that throws counts as absent and the result is
            // false rather than an exception.
            return SPALTEN.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        public static bool PufferspaltenVorhanden()
        {
            return SPALTEN_PUFFER.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        public static bool QuellartVorhanden()
        {
            return Vorhanden(TAB_WP_MODUL, SPALTE_QUELLART);
        }

        public static bool GeraetewertVorhanden(string tabelle)
        {
            return Vorhanden(tabelle, SPALTE_GLZ_GERAET);
        }

        public static bool ProzesskaelteVorhanden()
        {
            return Vorhanden(TAB_ENERGIE, SPALTE_KAELTE_PROZESS);
        }

        public static bool IstQuellart(string wert)
        {
            // Exact ordinal match without trimming: "CSV" passes, while "csv", " CSV" and null
            // give false.
            return wert != null && QUELLARTEN.Contains(wert, System.StringComparer.Ordinal);
        }

        /// <summary>
        /// An air-to-water unit yields AUSSENLUFT whatever wqTyp says. Otherwise wqTyp is trimmed
        /// and compared case-insensitively, so " erdreich " gives ERDREICH. Null, empty and
        /// unrecognised texts fall back to AUSSENLUFT, so every result passes IstQuellart.
        /// </summary>
        public static string QuellartAus(bool istLuftWasser, string wqTyp)
        {
            if (istLuftWasser)
            {
                return QUELLART_AUSSENLUFT;
            }
            string typ = (wqTyp ?? "").Trim();
            if (Gleich(typ, "Pufferspeicher"))
            {
                return QUELLART_SPEICHER;
            }
            if (Gleich(typ, "Erdreich"))
            {
                return QUELLART_ERDREICH;
            }
            if (Gleich(typ, "Konstant"))
            {
                return QUELLART_KONSTANT;
            }
            if (Gleich(typ, "Profil"))
            {
                return QUELLART_PROFIL;
            }
            if (Gleich(typ, QUELLART_CSV))
            {
                return QUELLART_CSV;
            }
            return QUELLART_AUSSENLUFT;
        }

        // Legt alle fehlenden Spalten an und meldet sie einzeln.
        public static int Ausfuehren(IList<string> bericht)
        {
            // Each prerequisite table must exist before any column is looked up; the first missing
            // one aborts with InvalidOperationException and nothing is changed.
            foreach (string tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                {
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tab + " fehlt; "
                        + "ein frueherer Schritt ist nicht gelaufen.");
                }
            }
            // Existing columns are skipped: on a database with the four tables and none of the
            // columns, six are created and 6 is returned, and a repeat run finds none missing and
            // returns 0.
            var fehlende = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (fehlende.Count == 0)
            {
                if (bericht != null)
                {
                    bericht.Add("steht bereits - Ergebnisspalten der Kaelte-Waerme-Kopplung; nichts zu tun");
                }
                return 0;
            }
            // All statements of one run share this DbVorgang. Commit is reached only if every
            // ALTER TABLE succeeds; otherwise Rollback runs and the original exception is
            // rethrown.
            using (DbVorgang tx = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var spalte in fehlende)
                    {
                        tx.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(spalte));
                        if (bericht != null)
                        {
                            bericht.Add(spalte.Tabelle + "." + spalte.Spalte + " angelegt (leer)");
                        }
                    }
                    tx.Commit();
                }
                catch
                {
                    tx.Rollback();
                    throw;
                }
            }
            if (bericht != null)
            {
                bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            }
            return fehlende.Count;
        }

        // ----------------- Helfer ----------------------------------
        private static bool Vorhanden(string tabelle, string spalte)
        {
            // Any exception from the lookup is swallowed and read as not present; Ausfuehren calls
            // DataRepository directly and lets such exceptions propagate.
            try
            {
                return DataRepository.SpalteVorhanden(tabelle, spalte);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private static bool Gleich(string a, string b)
        {
            return string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
        }

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>
        /// Example: NichtNegativ("Kaelteueberlauf_MWh") gives REAL CHECK ("Kaelteueberlauf_MWh" IS
        /// NULL OR "Kaelteueberlauf_MWh" &gt;= 0); because NULL stays allowed, the column can be
        /// added empty.
        /// </summary>
        private static string NichtNegativ(string s)
        {
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        private static string Liste(string s, IEnumerable<string> werte)
        {
            // Example for Rolle: TEXT CHECK ("Rolle" IS NULL OR "Rolle" IN ('QUELLE','SENKE')),
            // with each value embedded as a single-quoted literal.
            return "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" + string.Join(",", werte.Select(w => "'" + w + "'")) + "))";
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
