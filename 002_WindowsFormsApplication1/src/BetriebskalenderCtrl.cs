using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Betriebskalender (<c>Tab_Betriebskalender</c>) und ihre Verwendung durch die
    /// Bedarfszuordnungen eines Projekts.
    /// </summary>
    public static class BetriebskalenderCtrl
    {
        public const string TABLE = "Tab_Betriebskalender";

        /// <summary>Die Spalte, mit der eine Zuordnung auf ihren Betriebskalender zeigt.</summary>
        public const string SPALTE_KALENDER = "ID_Betriebskalender";

        /// <summary>Ob die Tabelle der Betriebskalender steht.</summary>
        public static bool TabelleVorhanden() => DataRepository.TabelleVorhanden(TABLE);

        /// <summary>
        /// Je Zuordnung des Projekts in <paramref name="zuordnung"/> (nach ihrer ID) der gewählte
        /// Betriebskalender, <c>null</c> ohne Wahl. Leer, wenn Tabelle oder Kalenderspalte fehlen.
        /// </summary>
        public static Dictionary<int, int?> KalenderDerZuordnungen(string zuordnung, int idProjekt)
        {
            var kalender = new Dictionary<int, int?>();
            if (string.IsNullOrEmpty(zuordnung) || idProjekt <= 0
                || !DataRepository.SpalteVorhanden(zuordnung, SPALTE_KALENDER))
                return kalender;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID\", \"ID_Betriebskalender\" FROM \"" + zuordnung.Replace("\"", "\"\"")
                + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("@p", idProjekt));
            foreach (DataRow r in t.Rows)
                kalender[Convert.ToInt32(r[0], CultureInfo.InvariantCulture)] =
                    r[1] == DBNull.Value ? null : Convert.ToInt32(r[1], CultureInfo.InvariantCulture);
            return kalender;
        }
    }
}
