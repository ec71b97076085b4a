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

        /// <summary>Lädt eine Projekt-Kältemaschine samt Kennlinie und R744-Daten; <c>null</c>, wenn es sie nicht gibt.</summary>
        public static KaeltemaschineModel Laden(int id) =>
            KaeltemaschineStammCtrl.Lesen(TABLE, "Tab_Kenndaten_Kaeltemaschine", id, false);

        /// <summary>Wie <see cref="Laden"/>; ein Lesefehler ergibt <c>null</c>.</summary>
        public static KaeltemaschineModel LadenStill(int id)
        {
            try { return Laden(id); }
            catch (Exception) { return null; }
        }
    }
}
