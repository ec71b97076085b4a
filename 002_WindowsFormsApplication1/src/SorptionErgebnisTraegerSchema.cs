using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Traeger der Antriebswaerme einer direkt befeuerten Sorption am Ergebnis -
    /// GEMEINSAME Quelle fuer Migration, Schreiben, Lesen, Kopieren und Pruefung
    /// (ADR-0018). Bewusst OHNE NOT NULL, ohne Default.
    /// </summary>
    public static class SorptionErgebnisTraegerSchema
    {
        /// <summary>Schemaschritt (ADR-0022).</summary>
        public const int SCHRITT = 262;

        /// <summary>TAB_ERG_KAELTEMASCHINE. - sie haelt den Traeger des Ergebnisses.</summary>
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";

        /// <summary>Traeger der Antriebswaerme.</summary>
        public const string SPALTE_TRAEGER = "Sorption_Antrieb_ID_Carrier";

        /// <summary>TAB_ERG_KAELTEMASCHINE muss bestehen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_ERG_KAELTEMASCHINE };
        }

        /// <summary>
        /// True NUR wenn bereits gelaufen. Ein Fehler beim Pruefen gilt als "fehlt" -
        /// DATENVERLUST vermeiden.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                // Only the single carrier column is checked; an exception here counts as "missing"
                // rather than "present".
                return DataRepository.SpalteVorhanden(SPALTE.Tabelle, SPALTE.Spalte);
            }
            catch (System.Exception) { return false; }
        }

        /// <summary>
        /// Die Spalte anlegen, sonst nichts. KEIN Datum, kein Inhalt.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Prerequisites are checked first, so a missing table fails with the step number
            // before anything is changed.
            foreach (var tabelle in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tabelle))
                    throw new System.InvalidOperationException("Schemaschritt " + Nr +
                        ": Die Tabelle " + tabelle +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // If the column already exists the step does nothing and returns 0, which makes
            // repeated runs harmless.
            if (DataRepository.SpalteVorhanden(SPALTE.Tabelle, SPALTE.Spalte))
            {
                bericht?.Add("steht bereits - Traeger der Antriebswaerme am Ergebnis; nichts zu tun");
                return 0;
            }

            // The column is added inside a transaction, so a failed ALTER leaves the schema
            // unchanged.
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    vorgang.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(SPALTE));
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }

            // The report lines are added only after a successful commit.
            bericht?.Add(SPALTE.Tabelle + "." + SPALTE.Spalte + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Returns 1 because this step only ever creates the one carrier column.
            return 1;
        }

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        /// <summary>Der einzige Traeger - bewusst OHNE NOT NULL, ohne Default.</summary>
        public static readonly (string Tabelle, string Spalte, string Definition) SPALTE =
            (TAB_ERG_KAELTEMASCHINE, SPALTE_TRAEGER,
                "INTEGER CHECK (\"" + SPALTE_TRAEGER + "\" IS NULL OR \"" +
                SPALTE_TRAEGER + "\" > 0)");
    }
}
