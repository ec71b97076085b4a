using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Spaltenbestand des Brennstoffbedarfs einer direkt befeuerten Sorption -
    /// GEMEINSAME Quelle fuer Migration, Anlage, Schreiben, Lesen, Kopieren und
    /// Pruefung (ADR-0018).
    /// </summary>
    public static class SorptionBrennstoffSchema
    {
        /// <summary>Schemaschritt (ADR-0022).</summary>
        public const int SCHRITT = 279;

        /// <summary>TAB_ERG_KAELTEMASCHINE. - sie haelt den Brennstoff des Ergebnisses.</summary>
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";

        /// <summary>Brennstoffbedarf der direkt befeuerten Sorption, MWh.</summary>
        public const string SPALTE_BRENNSTOFF = "Sorption_Brennstoff_MWh";

        /// <summary>TAB_ERG_KAELTEMASCHINE muss bestehen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_ERG_KAELTEMASCHINE };
        }

        /// <summary>
        /// True NUR wenn bereits gelaufen. Ein Fehler beim Pruefen gilt als
        /// "fehlt" - DATENVERLUST vermeiden.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                // Every listed column must exist, so one missing column is enough to report the
                // step as not yet run.
                foreach (var (tabelle, spalte, _) in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(tabelle, spalte)) return false;
                return true;
            }
            catch (System.Exception) { return false; }
        }

        /// <summary>
        /// Die Spalte anlegen, sonst nichts.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Checked before any transaction is opened, so a missing table aborts the step without
            // touching the database.
            foreach (var tabelle in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tabelle))
                    throw new System.InvalidOperationException("Schemaschritt " + Nr +
                        ": Die Tabelle " + tabelle +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only the columns still absent are created, which lets a step that stopped halfway be
            // run again without duplicate column errors.
            var fehlende = new List<(string Tabelle, string Spalte, string Definition)>();
            foreach (var s in SPALTEN)
                if (!DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)) fehlende.Add(s);

            // An empty list means the step has already run; it reports that and returns 0 without
            // opening a transaction.
            if (fehlende.Count == 0)
            {
                bericht?.Add("steht bereits - Brennstoff der direkt befeuerten Sorption im Ergebnis; nichts zu tun");
                return 0;
            }

            // All missing columns are added in one transaction, so either every column appears or
            // none does.
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in fehlende)
                        vorgang.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(s));
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }

            // The report is written only after the commit, so it never names a column that was
            // rolled back.
            foreach (var s in fehlende) bericht?.Add(s.Tabelle + "." + s.Spalte + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Returns how many columns were created, for example 1 on the first run and 0 on every
            // later run.
            return fehlende.Count;
        }

        /// <summary>
        /// Schreibt den Brennstoff NUR bei vorhandener Spalte ueber das vorhandene
        /// Schluesselfeld. Wert null schreibt nichts.
        /// </summary>
        public static void ErgebnisSchreiben(DbVorgang v, long kmId, ErgebnisKaeltemaschineModel km)
        {
            // A null value leaves the column untouched, so an earlier stored value is kept rather
            // than overwritten with NULL.
            if (v == null || km == null || km.Sorption_Brennstoff_MWh == null) return;
            // Without the column the write is skipped silently, so results can still be saved
            // against an older schema.
            if (!Vollstaendig()) return;
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET " + Q(SPALTE_BRENNSTOFF) +
                " = ? WHERE \"ID\" = ?",
                new DbParam("@b", DbParamTyp.Double)
                { Wert = km.Sorption_Brennstoff_MWh.Value },
                new DbParam("@id", DbParamTyp.Integer) { Wert = kmId });
        }

        /// <summary>Liest den Brennstoff in ein bestehendes Ergebnismodell.</summary>
        public static void ErgebnisLesen(System.Data.DataRow rk, ErgebnisKaeltemaschineModel km)
        {
            if (rk == null || km == null) return;
            // A result table without the column, or a NULL in it, both read back as null;
            // InvariantCulture keeps text values independent of the locale.
            km.Sorption_Brennstoff_MWh =
                rk.Table.Columns.Contains(SPALTE_BRENNSTOFF) &&
                rk[SPALTE_BRENNSTOFF] != System.DBNull.Value
                ? System.Convert.ToDouble(rk[SPALTE_BRENNSTOFF], CultureInfo.InvariantCulture)
                : (double?)null;
        }

        private static string Q(string s) { return "\"" + s + "\""; }

        /// <summary>Spaltendefinition: NULL oder nicht negativ.</summary>
        private static string NichtNegativ(string s)
        {
            // The CHECK still allows NULL, so rows that existed before the column was added stay
            // valid.
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>Der Brennstoff - NULL erlaubt, sonst nicht negativ.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Definition)> SPALTEN =
            new[]
            {
                (TAB_ERG_KAELTEMASCHINE, SPALTE_BRENNSTOFF, NichtNegativ(SPALTE_BRENNSTOFF)),
            };
    }
}
