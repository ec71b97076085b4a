using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kältebedarfskatalog und die Kältezeilen im Projekt.
    /// </summary>
    internal static class KaeltebedarfStammCtrl
    {
        public const string TABLE = "Tab_Kaeltebedarf_STAMM";
        public const string TABLE_PROJ = "Tab_Kaeltebedarf";
        public const string SPALTE_NUTZUNGSTAGE = "Nutzungstage_Norm";

        /// <summary>
        /// Die Nutzungstage nach Norm der Kältezeile (Projektkopie) <paramref name="idKopie"/>;
        /// <c>null</c> ohne Zeile, ohne Spalte (vor Schemaschritt 234) oder ohne gültigen Wert.
        /// Gültig sind 1 bis 365 Tage; ein gespeicherter Bruch wird gerundet.
        /// </summary>
        public static int? ProjektNutzungstage(int idKopie)
        {
            if (idKopie <= 0 || !DataRepository.SpalteVorhanden(TABLE_PROJ, SPALTE_NUTZUNGSTAGE)) return null;
            object wert = DataRepository.ExecuteScalar(
                "SELECT \"Nutzungstage_Norm\" FROM \"Tab_Kaeltebedarf\" WHERE \"ID\" = ?", new DbParam("@id", idKopie));
            if (wert == null || wert == DBNull.Value) return null;
            if (!double.TryParse(Convert.ToString(wert, CultureInfo.InvariantCulture), NumberStyles.Float,
                    CultureInfo.InvariantCulture, out double roh)) return null;
            int tage = (int)Math.Round(roh);
            // The same bounds as the CHECK of the column (schema step 234).
            return tage < 1 || tage > 365 ? null : tage;
        }
    }
}
