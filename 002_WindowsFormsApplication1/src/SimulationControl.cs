using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Simulationslauf eines Projekts. Hier steht, was seine Aufrufer von ihm lesen: die
    /// Ladestufe des Laufs und die Wärmepumpenanlagen des Projekts.
    /// </summary>
    public partial class SimulationControl
    {
        /// <summary>Die Anlagenart der Wärmepumpe in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        private const int ANLAGENART_WP = 1;

        /// <summary>
        /// Die Ladestufe des Laufs mit ihrem letzten Ergebnis; <c>null</c>, wenn das Projekt keine
        /// Ladegruppen hat (siehe <see cref="Ladestufe.Aus"/>).
        /// </summary>
        public Ladestufe ladestufe;

        /// <summary>
        /// Die Ids der Wärmepumpenanlagen des Projekts, nach Id aufsteigend. Ein ungültiges Projekt
        /// oder eine nicht lesbare Tabelle ergibt eine leere Liste.
        /// </summary>
        public static List<int> WaermepumpenanlagenLesen(int idProjekt)
        {
            var ids = new List<int>();
            if (idProjekt <= 0) return ids;
            DataTable tab = StilleDb.Tabelle(
                "SELECT ID FROM Tab_Energieanlagen WHERE ID_Projekt = ? AND ID_Type = ? ORDER BY ID",
                StilleDb.Par("@p", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@t", DbParamTyp.Integer, ANLAGENART_WP));
            if (tab == null) return ids;
            foreach (DataRow r in tab.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "ID"));
                if (id > 0) ids.Add(id);
            }
            return ids;
        }
    }
}
