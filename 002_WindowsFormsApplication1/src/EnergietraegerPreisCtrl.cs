using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Preisseite der Energieträger eines Projekts: welche Träger (<c>energy_project_settings</c>)
    /// unter welchem Preisszenario geführt werden.
    /// </summary>
    public static class EnergietraegerPreisCtrl
    {
        /// <summary>
        /// Je Träger des Projekts (nach Id geordnet) sein Preisszenario; leer für ein Projekt ohne
        /// Träger. Ein Träger, der im Projekt mehrfach steht, erscheint einmal; der Träger einer Anlage
        /// des Projekts (<c>Tab_Energieanlagen.ID_Carrier</c>, etwa der eigene Strom einer Wärmepumpe) zählt mit.
        /// </summary>
        public static SortedDictionary<int, TraegerpreisSzenario> SzenarioJeTraeger(int idProjekt)
        {
            var je = new SortedDictionary<int, TraegerpreisSzenario>();
            if (idProjekt <= 0) return je;
            DataTable dt = StilleDb.Tabelle(
                "SELECT DISTINCT s.\"ID_Energieträger\" FROM \"energy_project_settings\" s INNER JOIN \"energy_carrier\" ec "
                + "ON s.\"ID_Energieträger\" = ec.\"id\" WHERE s.\"ID_Projekt\" = ?",
                new DbParam("@p", idProjekt));
            if (dt == null) return je;
            foreach (DataRow r in dt.Rows)
            {
                int id = StilleDb.Zahl(r[0]);
                if (id > 0) je[id] = new TraegerpreisSzenario();
            }
            DataTable anlagen = StilleDb.Tabelle(
                "SELECT DISTINCT a.\"ID_Carrier\" FROM \"Tab_Energieanlagen\" a INNER JOIN \"energy_carrier\" ec ON a.\"ID_Carrier\" = ec.\"id\" WHERE a.\"ID_Projekt\" = ?",
                new DbParam("@p", idProjekt));
            if (anlagen != null)
                foreach (DataRow r in anlagen.Rows)
                    je.TryAdd(StilleDb.Zahl(r[0]), new TraegerpreisSzenario());
            return je;
        }
    }
}
