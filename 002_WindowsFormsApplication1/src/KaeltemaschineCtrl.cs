using System;
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältemaschinen eines Projekts (Projektkopien in <c>Tab_Kaeltemaschine</c>).
    /// </summary>
    public static class KaeltemaschineCtrl
    {
        public const string TABLE = "Tab_Kaeltemaschine";

        /// <summary>
        /// Die IDs der Projekt-Kältemaschinen in aufsteigender Folge; ein Lesefehler ergibt eine
        /// leere Liste.
        /// </summary>
        public static List<int> IdsImProjektStill(int idProjekt)
        {
            var ids = new List<int>();
            if (idProjekt <= 0) return ids;
            DataTable t = StilleDb.Tabelle("SELECT \"ID\" FROM \"Tab_Kaeltemaschine\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("@p", idProjekt));
            if (t == null) return ids;
            foreach (DataRow r in t.Rows) ids.Add(StilleDb.Zahl(r[0]));
            return ids;
        }
    }
}
