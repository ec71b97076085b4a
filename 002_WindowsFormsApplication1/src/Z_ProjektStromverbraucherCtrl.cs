/*
 * Lists a project's power-consumer assignments from Z_Projekt_Stromverbraucher, one model per row
 * in ID order. The list is empty for a non-positive id, a missing table or a null query result.
 */
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>Die Stromverbraucher eines Projekts (<c>Z_Projekt_Stromverbraucher</c>).</summary>
    public static class Z_ProjektStromverbraucherCtrl
    {
        public const string TABLE = "Z_Projekt_Stromverbraucher";

        /// <summary>
        /// Die Zuordnungen des Projekts in der Reihenfolge der Zuordnungsliste (nach ID). Kalender
        /// und Ferien des Gebäudes bleiben leer, wo die Tabelle sie nicht führt.
        /// </summary>
        public static List<Z_ProjektStromverbraucherModel> LiesProjekt(int idProjekt)
        {
            var liste = new List<Z_ProjektStromverbraucherModel>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return liste;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Z_Projekt_Stromverbraucher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
            {
                // The calendar and holiday ids stay null whenever StilleDb.Feld yields null,
                // instead of passing through Zahl.
                int? kalender = StilleDb.Feld(r, "ID_Betriebskalender") is object k ? StilleDb.Zahl(k) : null;
                int? ferien = StilleDb.Feld(r, "ID_Gebaeude_Ferien") is object f ? StilleDb.Zahl(f) : null;
                liste.Add(new Z_ProjektStromverbraucherModel
                {
                    ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                    m_ID_Projekt = idProjekt,
                    m_ID_Stromverbraucher = StilleDb.Zahl(StilleDb.Feld(r, "ID_Stromverbraucher")),
                    m_szVerbraucher = StilleDb.Text(StilleDb.Feld(r, "Bezeichner")) ?? "",
                    ID_Betriebskalender = kalender,
                    ID_Gebaeude_Ferien = ferien,
                });
            }
            return liste;
        }
    }
}
