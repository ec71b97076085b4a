using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Die Zahl der Konditionierungskalender je Gebäude des Katalogs (Gebäude und seine Zonen
        /// zusammen), nach der Nummer des Gebäudes; ein Gebäude ohne Kalender fehlt. Ohne Tabelle
        /// oder Spalte leer.
        /// </summary>
        public static IReadOnlyDictionary<int, int> KalenderJeKatalogbau()
        {
            var karte = new Dictionary<int, int>();
            if (!DataRepository.SpalteVorhanden("Tab_Konditionierungskalender", "ID_Gebaeude"))
                return karte;
            DataTable t = StilleDb.Tabelle("SELECT \"ID_Gebaeude\" AS \"Gebaeude\", COUNT(*) AS \"Anzahl\" FROM \"Tab_Konditionierungskalender\" "
                + "WHERE \"ID_Gebaeude\" IS NOT NULL GROUP BY \"ID_Gebaeude\"");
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
