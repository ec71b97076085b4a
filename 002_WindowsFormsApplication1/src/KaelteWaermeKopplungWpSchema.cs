/*
 * Defines and creates step 245's columns: coupling flags on Tab_Energieanlagen, the
 * Mehrleitergeraet flag on both heat-pump tables, and result columns taken from
 * KaelteWaermeKopplungSchema.SPALTEN_ERGEBNIS and placed on Tab_ErgebnisWaermepumpeModul.
 * Ausfuehren checks the result table, collects the columns DataRepository reports as missing, and
 * creates them in one transaction that is rolled back on failure. Unlike the storage step, the
 * measurement methods here call DataRepository directly, so lookup exceptions reach the caller.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Schemaschritt 245: Kaelte-Waerme-Kopplung der Waermepumpe.
    ///
    /// Legt an den Energieanlagen die Kopplungsspalten fuer Quellen- und Waermeueberschuss an, an
    /// Waermepumpe und Waermepumpen-Stamm die Kennung Mehrleitergeraet und an
    /// Tab_ErgebnisWaermepumpeModul die Ergebnisspalten der Kopplung.
    /// </summary>
    public static class KaelteWaermeKopplungWpSchema {

        #region Inhalt

        public const int SCHRITT = 245;

        public const string TAB_ERGEBNIS = "Tab_ErgebnisWaermepumpeModul";
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string SPALTE_QUELLE_UEBERSCHUSS = "Kopplung_Quelle_Ueberschuss";
        public const string SPALTE_WAERME_UEBERSCHUSS = "Kopplung_Waerme_Ueberschuss";
        /// <summary>
        /// These three literals are repeated inside the CHECK of Kopplung_Waerme_Ueberschuss, so a
        /// change here must also be made there.
        /// </summary>
        public const string UEBERSCHUSS_BEGRENZT = "BEGRENZT";
        public const string UEBERSCHUSS_UMWELT = "UMWELT";
        public const string UEBERSCHUSS_QUELLE = "QUELLE";
        public const string SPALTE_MEHRLEITER = "Mehrleitergeraet";
        public const string TAB_WP = "Tab_WP";
        public const string TAB_WP_STAMM = "Tab_WP_STAMM";

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Holds the allowed surplus values in the same order as the CHECK list.
        /// </summary>
        public static readonly IReadOnlyList<string> WAERME_UEBERSCHUESSE =
            new string[] { UEBERSCHUSS_BEGRENZT, UEBERSCHUSS_UMWELT, UEBERSCHUSS_QUELLE };

        /// <summary>
        /// Existing rows get NULL in the added columns. A CHECK treats a NULL result as passing, so
        /// NULL IN (0,1) does not block the column from being added.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN_ANLAGE =
            new (string, string, string)[] {
                (TAB_ANLAGEN, SPALTE_QUELLE_UEBERSCHUSS,
                    "INTEGER CHECK (\"Kopplung_Quelle_Ueberschuss\" IN (0,1))"),
                (TAB_ANLAGEN, SPALTE_WAERME_UEBERSCHUSS,
                    "TEXT CHECK (\"Kopplung_Waerme_Ueberschuss\" IS NULL OR \"Kopplung_Waerme_Ueberschuss\" IN ('BEGRENZT','UMWELT','QUELLE'))")
            };

        /// <summary>
        /// Mehrleitergeraet kennzeichnet Waermepumpen, die als Mehrleitergeraet angeschlossen sind.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN_GERAET =
            new (string, string, string)[] {
                (TAB_WP, SPALTE_MEHRLEITER, "INTEGER CHECK (\"Mehrleitergeraet\" IN (0,1))"),
                (TAB_WP_STAMM, SPALTE_MEHRLEITER, "INTEGER CHECK (\"Mehrleitergeraet\" IN (0,1))")
            };

        /// <summary>
        /// Die Namen der Anlagenspalten.
        /// </summary>
        public static readonly string[] Anlagenspalten =
            SPALTEN_ANLAGE.Select(s => s.spalte).ToArray();

        /// <summary>
        /// Each shared entry's Spalte becomes the column name and its Kopf is used as the SQL type,
        /// with every column placed on Tab_ErgebnisWaermepumpeModul.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN_ERGEBNIS =
            KaelteWaermeKopplungSchema.SPALTEN_ERGEBNIS
                .Select(s => (TAB_ERGEBNIS, s.Spalte, s.Kopf))
                .ToArray();

        /// <summary>
        /// The creation order is the plant columns, then the device flags, then the result columns.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN =
            SPALTEN_ANLAGE.Concat(SPALTEN_GERAET).Concat(SPALTEN_ERGEBNIS).ToArray();

        #endregion

        #region Voraussetzungen

        /// <summary>
        /// Schritt 245 legt ausschliesslich Felder an bestehenden Tabellen an.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            new string[] { TAB_ERGEBNIS, TAB_ANLAGEN, TAB_WP, TAB_WP_STAMM };

        #endregion

        #region Messung

        /// <summary>
        /// The checks stop at the first false, so a missing result table returns false without any
        /// column lookups.
        /// </summary>
        public static bool Vollstaendig() =>
            DataRepository.TabelleVorhanden(TAB_ERGEBNIS) && AnlagenspaltenVorhanden()
            && SPALTEN_GERAET.All(s => DataRepository.SpalteVorhanden(s.tabelle, s.spalte))
            && SPALTEN_ERGEBNIS.All(s => DataRepository.SpalteVorhanden(s.tabelle, s.spalte));

        /// <summary>
        /// Any other table name returns false without querying the database.
        /// </summary>
        public static bool MehrleiterspalteVorhanden(string tabelle) =>
            (tabelle == TAB_WP || tabelle == TAB_WP_STAMM)
            && DataRepository.SpalteVorhanden(tabelle, SPALTE_MEHRLEITER);

        public static bool AnlagenspaltenVorhanden() =>
            SPALTEN_ANLAGE.All(s => DataRepository.SpalteVorhanden(s.tabelle, s.spalte));

        #endregion

        #region Schema

        /// <summary>
        /// Legt die fehlenden Spalten in einem Vorgang an und gibt ihre Anzahl zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht) {
            // The result table is the only prerequisite checked before DDL.
            if (!DataRepository.TabelleVorhanden(TAB_ERGEBNIS)) {
                throw new System.InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Tabelle " + TAB_ERGEBNIS + " fehlt; ein frueherer Schritt ist "
                    + "nicht gelaufen.");
            }

            // Only columns that are still missing are created, so rerunning the step is harmless.
            var fehlen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.tabelle, s.spalte)).ToList();

            if (fehlen.Count == 0) {
                bericht?.Add("steht bereits - Kaelte-Waerme-Kopplung der Waermepumpe; nichts zu tun");
                return 0;
            }

            // All additions run in one transaction. On any exception it is rolled back and the
            // exception is rethrown.
            using (DbVorgang v = DataRepository.Vorgang()) {
                try {
                    foreach (var s in fehlen) {
                        v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(s));

                        bericht?.Add($"{s.tabelle}.{s.spalte} angelegt (leer)");
                    }

                    v.Commit();
                }
                catch {
                    v.Rollback();
                    throw;
                }
            }

            // Only columns were added, and no existing row values were changed.
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");

            return fehlen.Count;
        }

        #endregion

    }
}
