using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace WindowsFormsApplication1
{
    public static partial class GebaeudeStammCtrl
    {
        /// <summary>Die Spalten, die <see cref="ProjektkopieUeberschreiben"/> nie schreibt.</summary>
        private static readonly string[] SCHLUESSEL = { "ID", "ID_Projekt", "ID_ProjektGebaeude", "ID_Stamm" };

        /// <summary>Die Projektkopie <paramref name="idGebaeude"/> (<c>Tab_Gebaeude</c>); <c>null</c> ohne Zeile.</summary>
        public static ProjektGebaeudeModel LiesProjektkopie(int idGebaeude)
        {
            if (idGebaeude <= 0 || !DataRepository.TabelleVorhanden(TABLE_PROJ)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?",
                new DbParam("@g", idGebaeude));
            return t == null || t.Rows.Count == 0 ? null : ProjektGebaeudeCtrl.AusZeile(t.Rows[0]);
        }

        /// <summary>
        /// Schreibt das Modell in die Projektkopie <paramref name="idGebaeude"/> des Projekts
        /// <paramref name="idProjekt"/>: jede Spalte der Tabelle, zu der das Modell eine
        /// gleichnamige Eigenschaft hat, außer den Schlüsseln. Läuft in einem offenen Vorgang mit.
        /// <c>true</c>, wenn genau die eine Zeile geschrieben ist.
        /// </summary>
        public static bool ProjektkopieUeberschreiben(int idGebaeude, int idProjekt, ProjektGebaeudeModel g)
        {
            if (g == null || idGebaeude <= 0) return false;
            var spalten = new List<string>();
            var werte = new List<DbParam>();
            foreach (string spalte in DataRepository.SpaltenVonTabelle(TABLE_PROJ))
            {
                if (SCHLUESSEL.Contains(spalte)) continue;
                PropertyInfo eig = typeof(ProjektGebaeudeModel).GetProperty(spalte, BindingFlags.Public | BindingFlags.Instance);
                if (eig == null || !eig.CanRead) continue;
                spalten.Add("\"" + spalte + "\" = ?");
                object wert = eig.GetValue(g);
                // Booleans are stored as 0/1 like the rest of the schema.
                werte.Add(new DbParam("@" + spalte, wert is bool b ? (b ? 1 : 0) : wert ?? System.DBNull.Value));
            }
            if (spalten.Count == 0) return false;
            werte.Add(new DbParam("@g", idGebaeude));
            werte.Add(new DbParam("@p", idProjekt));
            return DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET " + string.Join(", ", spalten)
                + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", werte.ToArray()) == 1;
        }
    }
}
