/*
 * Adds the storage-coupling columns to existing tables and writes coupling results into them.
 * Ausfuehren checks the prerequisite tables, collects the columns that DataRepository reports as
 * missing, and creates them in one DbVorgang through KaelteWaermeKopplungSchema.Anlegen, rolling
 * back if any step throws. The measurement methods report whether each column exists, and any
 * exception from the lookup counts as absent. Each writer takes an open DbVorgang and a
 * "vorhanden" flag, such as the result of those checks, and does nothing when the flag is false or
 * the value is null. KaeltemaschineSpeicherSchreiben targets last_insert_rowid(), so it must run
 * right after the Kaeltemaschine result row is inserted on the same connection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Schemaschritt 256: die Speicherstufe der Kaelte-Waerme-Kopplung (Speicherkopplung).
    ///
    /// Kaeltebedarf (Z_Projekt_Kaeltebedarf) und Waermebedarf (Z_ProjektWaermebedarf) erhalten die
    /// Bindung ID_Pufferspeicher an Tab_Pufferspeicher.ID. Die Ergebnistabellen der Kaeltemaschine,
    /// des Waermepumpenmoduls und des Pufferspeichers erhalten die Spalten der Speicherkopplung und
    /// den Ladewunsch in Stunden.
    /// </summary>
    public static class KaelteWaermeKopplungSpeicherSchema {

        #region Inhalt

        public const int SCHRITT = 256;

        public const string TAB_PROFIL = "Z_Projekt_Kaeltebedarf";
        public const string TAB_LASTGANG = "Z_ProjektWaermebedarf";
        public const string TAB_PUFFERSPEICHER = "Tab_Pufferspeicher";
        public const string TAB_ERG_PUFFER = "Tab_ErgebnisPufferspeicher";
        public const string TAB_ERG_WP_MODUL = "Tab_ErgebnisWaermepumpeModul";
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";

        public const string SPALTE_ID_PUFFERSPEICHER = "ID_Pufferspeicher";
        public const string SPALTE_SPEICHER_WAERME = "Kopplung_Speicher_Waerme_MWh";
        public const string SPALTE_SPEICHER_KAELTE = "Kopplung_Speicher_Kaelte_MWh";
        public const string SPALTE_LADEWUNSCH_STUNDEN = "Quelle_Ladewunsch_Stunden";
        public const string SPALTE_LADUNG_KOPPLUNG = "Ladung_Kopplung_MWh";

        /// <summary>
        /// The writer methods pass their DbParam values in the same order as the ? marks in these
        /// statements, so the two orders must stay in step.
        /// </summary>
        private const string SQL_LADEWUNSCH = "UPDATE Tab_ErgebnisWaermepumpeModul SET Quelle_Ladewunsch_Stunden = ? WHERE ID = ?";
        /// <summary>
        /// No ID is given; SQLite's last_insert_rowid() names the row most recently inserted on
        /// this connection, so any other insert in between would redirect this update.
        /// </summary>
        private const string SQL_SPEICHER_KM =
            "UPDATE Tab_ErgebnisKaeltemaschine SET Kopplung_Speicher_Waerme_MWh = ? WHERE rowid = last_insert_rowid()";
        private const string SQL_SPEICHER_WP =
            "UPDATE Tab_ErgebnisWaermepumpeModul SET Kopplung_Speicher_Waerme_MWh = ?, Kopplung_Speicher_Kaelte_MWh = ? WHERE ID = ?";
        private const string SQL_LADUNG_KOPPLUNG = "UPDATE Tab_ErgebnisPufferspeicher SET Ladung_Kopplung_MWh = ? WHERE ID = ?";

        /// <summary>
        /// Used only to put the step number into error text.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        #endregion

        #region Voraussetzungen

        /// <summary>
        /// Schritt 256 legt Spalten an bestehenden Tabellen an; diese Tabellen muessen vorhanden sein.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() => new string[] {
            TAB_PROFIL, TAB_LASTGANG, TAB_PUFFERSPEICHER, TAB_ERG_PUFFER,
            TAB_ERG_WP_MODUL, TAB_ERG_KAELTEMASCHINE
        };

        #endregion

        #region Schema

        /// <summary>
        /// Quotes an identifier, e.g. Q("ID") yields "ID" in double quotes.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>
        /// For example, NichtNegativ("Ladung_Kopplung_MWh") yields REAL CHECK
        /// ("Ladung_Kopplung_MWh" IS NULL OR "Ladung_Kopplung_MWh" &gt;= 0). NULL is allowed, so
        /// newly added columns can start empty.
        /// </summary>
        private static string NichtNegativ(string s) =>
            "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";

        /// <summary>
        /// Verweist auf Pufferspeicher.ID; wird der Pufferspeicher geloescht, faellt die Bindung auf NULL.
        /// </summary>
        public static readonly string TYP_BINDUNG =
            "INTEGER REFERENCES " + Q(TAB_PUFFERSPEICHER) + " (" + Q("ID") + ") ON DELETE SET NULL";

        /// <summary>
        /// Both demand tables receive the same nullable foreign key to Tab_Pufferspeicher.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN_BINDUNG =
            new (string, string, string)[] {
                (TAB_PROFIL, SPALTE_ID_PUFFERSPEICHER, TYP_BINDUNG),
                (TAB_LASTGANG, SPALTE_ID_PUFFERSPEICHER, TYP_BINDUNG)
            };

        /// <summary>
        /// The Ladewunsch hours are limited to 0 through 8760, which is 365 × 24, the hours of a
        /// non-leap year. The other result columns only forbid negative values.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN_ERGEBNIS =
            new (string, string, string)[] {
                (TAB_ERG_KAELTEMASCHINE, SPALTE_SPEICHER_WAERME,
                    NichtNegativ(SPALTE_SPEICHER_WAERME)),
                (TAB_ERG_WP_MODUL, SPALTE_SPEICHER_WAERME, NichtNegativ(SPALTE_SPEICHER_WAERME)),
                (TAB_ERG_WP_MODUL, SPALTE_SPEICHER_KAELTE, NichtNegativ(SPALTE_SPEICHER_KAELTE)),
                (TAB_ERG_WP_MODUL, SPALTE_LADEWUNSCH_STUNDEN,
                    "INTEGER CHECK (" + Q(SPALTE_LADEWUNSCH_STUNDEN) + " IS NULL OR " +
                    Q(SPALTE_LADEWUNSCH_STUNDEN) + " BETWEEN 0 AND 8760)"),
                (TAB_ERG_PUFFER, SPALTE_LADUNG_KOPPLUNG, NichtNegativ(SPALTE_LADUNG_KOPPLUNG))
            };

        /// <summary>
        /// The binding columns come first, so Ausfuehren creates them before the result columns.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN =
            SPALTEN_BINDUNG.Concat(SPALTEN_ERGEBNIS).ToArray();

        /// <summary>
        /// s is a (table, column, type) triple, and the shared builder turns it into the column
        /// DDL.
        /// </summary>
        public static string Anlegen((string tabelle, string spalte, string typ) s) =>
            KaelteWaermeKopplungSchema.Anlegen(s);

        /// <summary>
        /// Legt die fehlenden Spalten in einem Vorgang an und gibt ihre Anzahl zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht) {
            // All prerequisite tables are checked before any DDL runs, so a missing table throws
            // without partial changes.
            foreach (string t in Voraussetzungen()) {
                if (!DataRepository.TabelleVorhanden(t)) {
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist "
                        + "nicht gelaufen.");
                }
            }

            // Only columns that are still missing are created, so a rerun after a partial run adds
            // the rest.
            var fehlen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.tabelle, s.spalte)).ToList();

            // When nothing is missing, no transaction is opened and 0 is returned.
            if (fehlen.Count == 0) {
                bericht?.Add("steht bereits - Speicherstufe der Kaelte-Waerme-Kopplung; nichts zu tun");
                return 0;
            }

            // All column additions share one transaction. On any exception it is rolled back and
            // the original exception is rethrown.
            using (DbVorgang v = DataRepository.Vorgang()) {
                try {
                    foreach (var s in fehlen) {
                        v.Ausfuehren(Anlegen(s));

                        // bericht is optional; with null, the reporting is skipped.
                        bericht?.Add($"{s.tabelle}.{s.spalte} angelegt (leer)");
                    }

                    v.Commit();
                }
                catch {
                    v.Rollback();
                    throw;
                }
            }

            // Only the schema changes, and no existing row values are written.
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");

            return fehlen.Count;
        }

        #endregion

        #region Messung

        /// <summary>
        /// Because Vorhanden maps lookup errors to false, this returns false instead of throwing
        /// when a lookup fails.
        /// </summary>
        public static bool Vollstaendig() =>
            SPALTEN.All(s => Vorhanden(s.tabelle, s.spalte));

        public static bool LadewunschVorhanden() =>
            Vorhanden(TAB_ERG_WP_MODUL, SPALTE_LADEWUNSCH_STUNDEN);

        public static bool SpeicherWaermeVorhanden(string tabelle) =>
            Vorhanden(tabelle, SPALTE_SPEICHER_WAERME);

        public static bool LadungKopplungVorhanden() =>
            Vorhanden(TAB_ERG_PUFFER, SPALTE_LADUNG_KOPPLUNG);

        public static bool BindungProfilLesbar() =>
            Vorhanden(TAB_PROFIL, SPALTE_ID_PUFFERSPEICHER);

        public static bool BindungLastgangLesbar() =>
            Vorhanden(TAB_LASTGANG, SPALTE_ID_PUFFERSPEICHER);

        #endregion

        #region Schreiben

        /// <summary>
        /// Maps null and NaN to DBNull, so NaN is stored as NULL. Other doubles, including
        /// infinities, pass through unchanged.
        /// </summary>
        private static object Wert(double? x) {
            if (!x.HasValue || double.IsNaN(x.Value)) {
                return System.DBNull.Value;
            }

            return x.Value;
        }

        /// <summary>
        /// Schreibt den Ladewunsch in Stunden in Quelle_Ladewunsch_Stunden; ohne Wert wird nichts
        /// geschrieben.
        /// </summary>
        public static void LadewunschSchreiben(
            DbVorgang v, bool vorhanden, int id, ErgebnisWaermepumpeModulModel mo) {
            // The method returns silently when the column is absent, when there is no transaction
            // or model, or when there is no value.
            if (!vorhanden || v == null || mo == null || mo.Quelle_Ladewunsch_Stunden == null) {
                return;
            }

            // A value outside 0 to 8760 violates the column CHECK, so the database rejects the
            // update.
            v.Ausfuehren(SQL_LADEWUNSCH,
                new DbParam("@lw", DbParamTyp.Integer) { Wert = mo.Quelle_Ladewunsch_Stunden.Value },
                new DbParam("@id", DbParamTyp.Integer) { Wert = id }
            );
        }

        /// <summary>
        /// Schreibt die Waerme der Speicherkopplung an die zuletzt eingefuegte Kaeltemaschinenzeile.
        /// </summary>
        public static void KaeltemaschineSpeicherSchreiben(
            DbVorgang v, bool vorhanden, ErgebnisKaeltemaschineModel km) {
            // Because null is filtered out here, Wert yields DBNull only for NaN.
            if (!vorhanden || v == null || km == null || km.Kopplung_Speicher_Waerme_MWh == null) {
                return;
            }

            v.Ausfuehren(SQL_SPEICHER_KM,
                new DbParam("@sw", DbParamTyp.Double) { Wert = Wert(km.Kopplung_Speicher_Waerme_MWh) }
            );
        }

        /// <summary>
        /// Both columns are written together, and the update is skipped only when both values are
        /// null. For example, Waerme = 2.5 and Kaelte = null writes 2.5 and sets Kaelte to NULL.
        /// </summary>
        public static void WpModulSpeicherSchreiben(
            DbVorgang v, bool vorhanden, int id, ErgebnisWaermepumpeModulModel mo) {
            if (!vorhanden || v == null || mo == null
                || (mo.Kopplung_Speicher_Waerme_MWh == null && mo.Kopplung_Speicher_Kaelte_MWh == null)) {
                return;
            }

            v.Ausfuehren(SQL_SPEICHER_WP,
                new DbParam("@sw", DbParamTyp.Double) { Wert = Wert(mo.Kopplung_Speicher_Waerme_MWh) },
                new DbParam("@sk", DbParamTyp.Double) { Wert = Wert(mo.Kopplung_Speicher_Kaelte_MWh) },
                new DbParam("@id", DbParamTyp.Integer) { Wert = id }
            );
        }

        /// <summary>
        /// Updates the Pufferspeicher result row with the given ID. A NaN charge is stored as NULL.
        /// </summary>
        public static void PufferSchreiben(
            DbVorgang v, bool vorhanden, int id, ErgebnisPufferspeicherModel sp) {
            if (!vorhanden || v == null || sp == null || sp.Ladung_Kopplung_MWh == null) {
                return;
            }

            v.Ausfuehren(SQL_LADUNG_KOPPLUNG,
                new DbParam("@lk", DbParamTyp.Double) { Wert = Wert(sp.Ladung_Kopplung_MWh) },
                new DbParam("@id", DbParamTyp.Integer) { Wert = id }
            );
        }

        /// <summary>
        /// Any exception from the lookup counts as "not present", so the measurement methods never
        /// throw.
        /// </summary>
        private static bool Vorhanden(string tabelle, string spalte) {
            try {
                return DataRepository.SpalteVorhanden(tabelle, spalte);
            } catch (System.Exception) {
                return false;
            }
        }

        #endregion

    }
}
