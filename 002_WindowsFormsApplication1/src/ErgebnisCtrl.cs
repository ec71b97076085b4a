using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die gespeicherten Simulationsergebnisse eines Projekts (<c>Tab_Ergebnis</c> und die
    /// Ergebnistabellen, die auf es zeigen).
    /// </summary>
    internal partial class ErgebnisCtrl
    {
        public const string TABLE = "Tab_Ergebnis";

        /// <summary>
        /// Die Nummer des zuletzt gespeicherten Ergebnisses des Projekts (größte ID); 0, wenn das
        /// Projekt noch kein Ergebnis hat.
        /// </summary>
        public static int LetzteErgebnisId(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return 0;
            object wert = DataRepository.ExecuteScalar(
                "SELECT MAX(\"ID\") FROM \"Tab_Ergebnis\" WHERE \"ID_Projekt\" = ?", new DbParam("@proj", idProjekt));
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }
    }
}
