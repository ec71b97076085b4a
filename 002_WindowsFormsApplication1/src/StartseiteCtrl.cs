using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Die Angaben der Startseite zu einem Projekt.</summary>
    internal static class StartseiteCtrl
    {
        /// <summary>
        /// Die Klimazone des Projekts: der Bezeichner seiner Klimaregion. Leer ohne Projekt,
        /// ohne Klimaregion oder wenn die Tabellen fehlen.
        /// </summary>
        public static string ProjektKlimazone(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Klimaregion")) return "";
            object wert = DataRepository.ExecuteScalar(
                "SELECT k.\"Bezeichner\" FROM \"Tab_Projekt\" p INNER JOIN \"Tab_Klimaregion\" k ON k.\"ID\" = p.\"ID_Klimaregion\" WHERE p.\"ID\" = ?",
                new DbParam("?", idProjekt));
            return wert == null || wert is DBNull ? "" : (Convert.ToString(wert, CultureInfo.InvariantCulture) ?? "").Trim();
        }
    }
}
