using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Einstellungssatz eines Projekts (<c>Tab_Einstellungen</c>): Kaskade der
    /// Wärmeerzeuger, Stufe der Anlagenkopplung und die übrigen Projekteinstellungen der
    /// Simulation. Ein Projekt führt einen Satz; bei mehreren gilt der mit der kleinsten ID.
    /// </summary>
    public static class KonfigurationCtrl
    {
        public const string TABLE = "Tab_Einstellungen";

        /// <summary>Die Spalte der Stufe der Anlagenkopplung (AK1, AK2, AK3).</summary>
        public const string SPALTE_ANLAGENKOPPLUNG = "Anlagenkopplung";

        /// <summary>Die Spalten der vier Plätze der Wärmekaskade, vom ersten an.</summary>
        public static readonly IReadOnlyList<string> SPALTEN_KASKADE = new[] { "Kaskade_1", "Kaskade_2", "Kaskade_3", "Kaskade_4" };

        /// <summary>
        /// Die Wärmekaskade des Projekts: die Erzeugerarten („Wärmepumpe“, „Heizkessel“, „BHKW“,
        /// „Solarthermie“) in der Reihenfolge ihrer Plätze; leere Plätze fehlen. Leer ohne Satz.
        /// Folgt sie der Automatik (<see cref="SimulationFolgen.Automatisch"/>), die automatische.
        /// </summary>
        public static IReadOnlyList<string> KaskadeLesen(int idProjekt)
        {
            if (SimulationFolgen.Automatisch(idProjekt)) return SimulationFolgen.AutomatikKaskade(idProjekt);
            var kaskade = new List<string>();
            DataRow satz = Satz(idProjekt);
            if (satz == null) return kaskade;
            foreach (string spalte in SPALTEN_KASKADE)
            {
                string art = StilleDb.Text(StilleDb.Feld(satz, spalte))?.Trim();
                if (!string.IsNullOrEmpty(art)) kaskade.Add(art);
            }
            return kaskade;
        }

        /// <summary>Die Stufe der Anlagenkopplung des Projekts; <c>null</c> ohne Satz oder Angabe.</summary>
        public static string AnlagenkopplungLesen(int idProjekt)
        {
            string stufe = StilleDb.Text(StilleDb.Feld(Satz(idProjekt), SPALTE_ANLAGENKOPPLUNG))?.Trim();
            return string.IsNullOrEmpty(stufe) ? null : stufe;
        }

        /// <summary>
        /// Ob die Simulation die Wärmekennlinien einer Wärmepumpe über ihre Vorlaufstufen hinaus
        /// fortsetzen darf (<c>WP_Extrapolation</c>, Schritt 362); ohne Angabe nicht.
        /// </summary>
        public static bool WpExtrapolationLesen(int idProjekt) => StilleDb.Zahl(StilleDb.Feld(Satz(idProjekt), "WP_Extrapolation")) != 0;

        /// <summary>Schreibt die Einstellung der Extrapolation; <c>false</c>, wenn das nicht gelingt.</summary>
        public static bool WpExtrapolationSchreiben(int idProjekt, bool erlaubt) =>
            DataRepository.SpalteVorhanden(TABLE, "WP_Extrapolation") && EinstellungssatzSichern(idProjekt)
            && DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"WP_Extrapolation\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("@w", erlaubt ? 1 : 0), new DbParam("@p", idProjekt)) > 0;

        /// <summary>
        /// Sorgt dafür, dass das Projekt einen Einstellungssatz hat, und legt ihn sonst leer an.
        /// <c>false</c>, wenn es das Projekt nicht gibt oder der Satz nicht angelegt werden kann.
        /// </summary>
        public static bool EinstellungssatzSichern(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return false;
            try
            {
                if (Satz(idProjekt) != null) return true;
                object projekt = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                    new DbParam("@p", idProjekt));
                if (StilleDb.Zahl(projekt) == 0) return false;
                return DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\") VALUES (?)",
                    new DbParam("@p", idProjekt)) == 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Einstellungssatz konnte nicht angelegt werden: " + ex.Message);
                return false;
            }
        }

        private static DataRow Satz(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@p", idProjekt));
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }
    }
}
