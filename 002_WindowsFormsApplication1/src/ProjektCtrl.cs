using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Projekt aus <c>Tab_Projekt</c>, gelesen nach ID oder Projektname. <see cref="rows"/>
    /// sagt, ob es gefunden wurde.
    /// </summary>
    internal class ProjektCtrl
    {
        public const string TABLE = "Tab_Projekt";

        public int m_ID;
        public string m_szProjektname = "";

        /// <summary>Die Zahl der gelesenen Projekte: 1 nach einem Treffer, sonst 0.</summary>
        public int rows { get; private set; }

        /// <summary>Liest das Projekt mit der ID.</summary>
        public void ReadSingle(int id)
        {
            Leeren();
            if (id <= 0) return;
            Uebernehmen(DataRepository.GetDataTable("SELECT \"ID\", \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?",
                new DbParam("?", id)));
        }

        /// <summary>
        /// Liest das Projekt mit dem Namen (genau verglichen); tragen mehrere denselben Namen,
        /// gilt das älteste.
        /// </summary>
        public void ReadSingle(string projektname)
        {
            Leeren();
            if (string.IsNullOrEmpty(projektname)) return;
            Uebernehmen(DataRepository.GetDataTable(
                "SELECT \"ID\", \"Projektname\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", projektname)));
        }

        private void Leeren()
        {
            m_ID = 0;
            m_szProjektname = "";
            rows = 0;
        }

        private void Uebernehmen(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            m_ID = r["ID"] is DBNull ? 0 : Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture);
            m_szProjektname = r["Projektname"] is DBNull ? "" : Convert.ToString(r["Projektname"], CultureInfo.InvariantCulture);
            rows = 1;
        }
    }
}
