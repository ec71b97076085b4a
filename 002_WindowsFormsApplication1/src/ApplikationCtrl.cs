using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Anwendungssatz in <c>Tab_Applikation</c>: das zuletzt geöffnete Projekt. Die Tabelle
    /// führt genau einen Satz; fehlt er, legt <see cref="Update"/> ihn an.
    /// </summary>
    internal class ApplikationCtrl : ApplikationModel
    {
        public const string TABLE = "Tab_Applikation";

        /// <summary>Liest den Anwendungssatz; ohne Satz bleiben alle Felder leer.</summary>
        public void ReadSingle()
        {
            m_ID = 0;
            m_ID_Projekt = 0;
            m_szProjektname = "";
            m_szBeschreibung = "";
            m_icon = "";
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Applikation\" ORDER BY \"ID\" LIMIT 1");
            if (dt == null || dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            m_ID = Ganz(r, "ID");
            m_ID_Projekt = Ganz(r, "ID_Projekt");
            m_szProjektname = Text(r, "Projektname");
            m_szBeschreibung = Text(r, "Beschreibung");
            m_icon = Text(r, "Icon");
        }

        /// <summary>
        /// Schreibt Projekt und Projektname in den Anwendungssatz; gibt es noch keinen, wird er
        /// angelegt.
        /// </summary>
        public bool Update()
        {
            object id = DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Applikation\" ORDER BY \"ID\" LIMIT 1");
            // A project id of 0 or less is stored as NULL: no project is open.
            object projekt = m_ID_Projekt > 0 ? m_ID_Projekt : DBNull.Value;
            object name = m_szProjektname ?? "";
            if (id == null || id == DBNull.Value)
                return DataRepository.ExecuteNonQuery(
                    "INSERT INTO \"Tab_Applikation\" (\"ID_Projekt\", \"Projektname\") VALUES (?, ?)",
                    new DbParam("@proj", projekt), new DbParam("@name", name)) == 1;
            m_ID = Convert.ToInt32(id, CultureInfo.InvariantCulture);
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Applikation\" SET \"ID_Projekt\" = ?, \"Projektname\" = ? WHERE \"ID\" = ?",
                new DbParam("@proj", projekt), new DbParam("@name", name), new DbParam("@id", m_ID)) == 1;
        }

        private static int Ganz(DataRow r, string spalte) =>
            r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value
                ? Convert.ToInt32(r[spalte], CultureInfo.InvariantCulture) : 0;

        private static string Text(DataRow r, string spalte) =>
            r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value
                ? Convert.ToString(r[spalte], CultureInfo.InvariantCulture) ?? "" : "";
    }
}
