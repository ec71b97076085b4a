using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Die Zahl der Konditionierungskalender je Gebäude des Katalogs: die seiner Projektkopien
        /// (<c>Tab_Gebaeude.ID_Stamm</c>, Gebäude und Zonen zusammen), nach der Nummer des
        /// Katalogsatzes; ein Gebäude ohne Kalender fehlt. Ohne Tabelle oder Spalte leer.
        /// </summary>
        public static IReadOnlyDictionary<int, int> KalenderJeKatalogbau()
        {
            var karte = new Dictionary<int, int>();
            if (!DataRepository.SpalteVorhanden("Tab_Konditionierungskalender", "ID_Gebaeude"))
                return karte;
            DataTable t = StilleDb.Tabelle("SELECT g.\"ID_Stamm\" AS \"Gebaeude\", COUNT(*) AS \"Anzahl\" FROM \"Tab_Konditionierungskalender\" k "
                + "JOIN \"Tab_Gebaeude\" g ON g.\"ID\" = k.\"ID_Gebaeude\" WHERE g.\"ID_Stamm\" IS NOT NULL GROUP BY g.\"ID_Stamm\"");
            if (t == null) return karte;
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "Gebaeude"));
                if (id > 0) karte[id] = StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"));
            }
            return karte;
        }
    }
}
