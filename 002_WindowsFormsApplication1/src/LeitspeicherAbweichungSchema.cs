using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 314 - die bestaetigte Abweichung des Leitspeichers:
    /// die Spalte Z_AnlageSenke.Leitspeicher_Abweichung (TEXT), leer angelegt.
    /// </summary>
    public static class LeitspeicherAbweichungSchema
    {
        public const int SCHRITT_ANGEMELDET = 315;
        public const int VORGAENGER = 313;
        public const int SCHRITT = 314;
        public const string TABELLE = "Z_AnlageSenke";
        public const string SPALTE = "Leitspeicher_Abweichung";

        public const string TYP = "TEXT";

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

        /// <summary>
        /// Completeness only requires that the column exists; its contents are not checked. A probe
        /// error counts as incomplete.
        /// </summary>
        public static bool Vollstaendig()
        {
            try { return DataRepository.SpalteVorhanden(TABELLE, SPALTE); }
            catch (Exception) { return false; }
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            // If Z_AnlageSenke is missing, the step throws before any change.
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            // If the column already exists, the step returns 0, so a rerun never touches the
            // column or its data.
            if (DataRepository.SpalteVorhanden(TABELLE, SPALTE))
            {
                bericht?.Add("steht bereits - bestaetigte Abweichung des Leitspeichers; nichts zu tun");
                return 0;
            }
            using (var g = DataRepository.Vorgang())
            {
                try
                {
                    // The ALTER statement comes from KaelteWaermeKopplungSchema.Anlegen with
                    // table, column and type TEXT. It runs inside the transaction and rolls back
                    // on failure.
                    g.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen((TABELLE, SPALTE, TYP)));
                    g.Commit();
                }
                catch { g.Rollback(); throw; }
            }
            bericht?.Add("Z_AnlageSenke." + SPALTE + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            return 1;
        }
    }
}
