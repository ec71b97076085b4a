/*
 * Adds three nullable result columns for the sorption chiller to Tab_ErgebnisKaeltemaschine and
 * moves their values between the model and a data row. Ausfuehren checks that the table exists,
 * collects the columns from SPALTEN that are absent and adds them in one transaction; Vollstaendig
 * reports whether all three are present. ErgebnisSchreiben writes only once Vollstaendig is true,
 * so it can be called on a database where this step has not run. ErgebnisLesen likewise accepts
 * rows whose table lacks the columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 272: der Speicheranteil der Sorptionskaeltemaschine als
    /// Ergebnisbestandteil. Zwei Energiemengen und die Stunden an der
    /// Anschlussgrenze, alle Spalten nullbar und ohne Vorbelegung; nichts hier rechnet.
    /// </summary>
    public static class SorptionSpeicheranteilSchema
    {
        /// <summary>
        /// Step number, used in the error text through Nr.
        /// </summary>
        public const int SCHRITT = 272;

        // --- Ergebnisablage Tab_ErgebnisKaeltemaschine ---
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
        public const string SPALTE_SPEICHER_KAELTE = "Sorption_Speicherladung_Kaelte_MWh";
        public const string SPALTE_SPEICHER_ANTRIEB = "Sorption_Speicherladung_Antrieb_MWh";
        public const string SPALTE_ANSCHLUSSGRENZE = "Sorption_Stunden_Anschlussgrenze";

        /// <summary>
        /// Each entry holds table, column and column definition; every definition is a type with a
        /// CHECK that admits NULL and no default, so added columns start empty. Ausfuehren and
        /// Vollstaendig both walk this list, so a column added here is picked up by both.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string definition)> SPALTEN = new[]
        {
            (TAB_ERG_KAELTEMASCHINE, SPALTE_SPEICHER_KAELTE, NichtNegativ(SPALTE_SPEICHER_KAELTE)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_SPEICHER_ANTRIEB, NichtNegativ(SPALTE_SPEICHER_ANTRIEB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ANSCHLUSSGRENZE, Stunden(SPALTE_ANSCHLUSSGRENZE)),
        };

        public static IReadOnlyList<string> Voraussetzungen()
            => new[] { TAB_ERG_KAELTEMASCHINE };

        /// <summary>
        /// Any exception from the repository counts as incomplete instead of reaching the caller.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                foreach (var t in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(t.tabelle, t.spalte)) return false;
                return true;
            }
            catch (Exception) { return false; }
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string voraus in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(voraus))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraus
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only absent columns are added, so a partly applied step completes on a rerun; the
            // return value counts just these, 0 when all three already exist.
            var fehlend = new List<(string, string, string)>();
            foreach (var t in SPALTEN)
                if (!DataRepository.SpalteVorhanden(t.tabelle, t.spalte)) fehlend.Add(t);
            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - Speicheranteil und Anschlussgrenze der Sorption im Ergebnis; nichts zu tun");
                return 0;
            }
            // All additions share one transaction: a failure rolls back the others and rethrows,
            // so no report line for a column is written.
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in fehlend)
                        v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(t));
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            foreach (var t in fehlend) bericht?.Add(t.Item1 + "." + t.Item2 + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            return fehlend.Count;
        }

        /// <summary>Schreibt die Ergebnisfelder der Sorption in Tab_ErgebnisKaelte
        /// maschine, sobald mindestens eines einen Wert hat; fehlende als NULL.
        /// </summary>
        public static void ErgebnisSchreiben(DbVorgang v, long kmId, ErgebnisKaeltemaschineModel km)
        {
            if (v == null || km == null || !Vollstaendig()) return;
            // With all three fields null the row is left untouched; once any one has a value, all
            // three columns are written and a null field sets its column to NULL.
            if (!km.Sorption_Speicherladung_Kaelte_MWh.HasValue
                && !km.Sorption_Speicherladung_Antrieb_MWh.HasValue
                && !km.Sorption_Stunden_Anschlussgrenze.HasValue) return;
            // The placeholders are bare question marks, so the parameter list must keep the order
            // of the SET columns followed by the ID.
            v.Ausfuehren("UPDATE " + Q(TAB_ERG_KAELTEMASCHINE)
                + " SET " + Q(SPALTE_SPEICHER_KAELTE) + " = ?, " + Q(SPALTE_SPEICHER_ANTRIEB) + " = ?,"
                + " " + Q(SPALTE_ANSCHLUSSGRENZE) + " = ? WHERE \"ID\" = ?", new[]
                {
                    new DbParam("@k", DbParamTyp.Double)
                        { Wert = (object)km.Sorption_Speicherladung_Kaelte_MWh ?? (object)DBNull.Value },
                    new DbParam("@a", DbParamTyp.Double)
                        { Wert = (object)km.Sorption_Speicherladung_Antrieb_MWh ?? (object)DBNull.Value },
                    new DbParam("@g", DbParamTyp.Integer)
                        { Wert = (object)km.Sorption_Stunden_Anschlussgrenze ?? (object)DBNull.Value },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = kmId },
                });
        }

        public static void ErgebnisLesen(DataRow rk, ErgebnisKaeltemaschineModel km)
        {
            if (rk == null || km == null) return;
            km.Sorption_Speicherladung_Kaelte_MWh = Zahl(rk, SPALTE_SPEICHER_KAELTE);
            km.Sorption_Speicherladung_Antrieb_MWh = Zahl(rk, SPALTE_SPEICHER_ANTRIEB);
            // The hours come back as a double and Convert.ToInt32 rounds to the nearest integer,
            // so a stored 12 is read as 12.0 and then 12.
            var grenze = Zahl(rk, SPALTE_ANSCHLUSSGRENZE);
            km.Sorption_Stunden_Anschlussgrenze = grenze.HasValue
                ? (int?)Convert.ToInt32(grenze.Value, CultureInfo.InvariantCulture) : null;
        }

        private static double? Zahl(DataRow r, string spalte)
        {
            // An absent column and a NULL both give null, so rows read from a table without these
            // columns leave the model fields empty.
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }

        private static string Q(string s) => "\"" + s + "\"";

        private static string NichtNegativ(string s)
            => "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";

        /// <summary>
        /// Accepts NULL or an integer from 0 to 8760 inclusive.
        /// </summary>
        private static string Stunden(string s)
            => "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
