using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest die Gebäude eines Projekts (<c>Tab_Gebaeude</c>) als <see cref="ProjektGebaeudeModel"/>.
    /// </summary>
    internal sealed class ProjektGebaeudeCtrl
    {
        /// <summary>Die gelesenen Gebäude, nach ID.</summary>
        public List<ProjektGebaeudeModel> items = new();

        /// <summary>Die Zahl der gelesenen Gebäude.</summary>
        public int rows => items.Count;

        /// <summary>
        /// Liest alle Gebäude des Projekts; ohne Tabelle oder mit einer Id ≤ 0 bleibt die Liste leer.
        /// Übernommen werden die Spalten, zu denen das Modell eine gleichnamige Eigenschaft hat
        /// (<c>ID</c> als <see cref="ProjektGebaeudeModel.ID_Gebaeude"/>); leere oder unlesbare
        /// Werte lassen die Vorgabe stehen.
        /// </summary>
        public void ReadAll(int idProjekt)
        {
            items = new List<ProjektGebaeudeModel>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ))
                return;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt));
            if (t == null) return;
            foreach (DataRow r in t.Rows)
                items.Add(AusZeile(r));
        }

        /// <summary>Ein Gebäude aus einer Zeile von <c>Tab_Gebaeude</c>.</summary>
        internal static ProjektGebaeudeModel AusZeile(DataRow r)
        {
            var m = new ProjektGebaeudeModel();
            foreach (DataColumn c in r.Table.Columns)
            {
                object wert = r[c];
                if (wert == DBNull.Value) continue;
                string name = c.ColumnName == "ID" ? nameof(ProjektGebaeudeModel.ID_Gebaeude) : c.ColumnName;
                PropertyInfo eig = typeof(ProjektGebaeudeModel).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (eig == null || !eig.CanWrite) continue;
                Type basis = Nullable.GetUnderlyingType(eig.PropertyType) ?? eig.PropertyType;
                if (basis != typeof(string) && !basis.IsPrimitive) continue;
                try
                {
                    eig.SetValue(m, Convert.ChangeType(wert, basis, CultureInfo.InvariantCulture));
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    // An unreadable value keeps the default.
                }
            }
            return m;
        }
    }
}
