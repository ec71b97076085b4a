using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Gebäudebedarf eines Projektgebäudes (<c>Z_ProjektGebaeude</c>) und seine Projektkopie
    /// in <c>Tab_Gebaeude</c>.
    /// </summary>
    internal static partial class GebaeudeBedarfCtrl
    {
        /// <summary>
        /// Die ID der Projektkopie (<c>Tab_Gebaeude</c>) zum Projektgebäude
        /// <paramref name="idZ"/>; 0 ohne Kopie. Trägt ein Projektgebäude mehrere Kopien, gilt
        /// die mit der kleinsten ID.
        /// </summary>
        public static int TabGebaeudeId(int idZ)
        {
            if (idZ <= 0 || !DataRepository.TabelleVorhanden("Tab_Gebaeude")) return 0;
            object wert = DataRepository.ExecuteScalar(
                "SELECT \"ID\" FROM \"Tab_Gebaeude\" WHERE \"ID_ProjektGebaeude\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("@idz", idZ));
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }
    }
}
