/*
 * Reads the hourly temperature and humidity rows of one climate region and passes them to
 * Monatsklima.AusStunden. It reads from the catalog table or the project table. If the humidity
 * column is missing, it returns a blocked result with the region's row count and no data.
 * MonatsklimaProjekt first looks up the project's region and then always uses the project table.
 */
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>Bezug Monatsklima: Temperatur und Luftfeuchte je Stunde einlesen und
/// an die DB-freie Berechnung übergeben. DB-seitig muss die Spalte
/// Luftfeuchte in der Klimatabelle existieren.</summary>
public static class FeuchteKlimaCtrl
{
    public static Monatsklimaergebnis Monatsklima(int idKlimaregion, bool katalog = false)
    {
        var tabelle = katalog ? "Tab_Solar_STAMM" : "Tab_Solar";
        if (!DataRepository.SpalteVorhanden(tabelle, "Luftfeuchte"))
        {
            // Counting the rows separates a region with no rows (KeineReihe) from rows that lack
            // the column (SpalteFehlt). A null scalar counts as 0.
            int zahl = Convert.ToInt32(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE ID_Klimaregion = ?",
                new DbParam("?", idKlimaregion)) ?? 0, CultureInfo.InvariantCulture);
            return new Monatsklimaergebnis(null,
                zahl == 0 ? Monatsklimasperre.KeineReihe : Monatsklimasperre.SpalteFehlt, [], zahl);
        }
        // ORDER BY ID keeps the hours in stored order. The two lists stay index-aligned, with one
        // entry per row.
        var dt = DataRepository.GetDataTable(
            "SELECT Temperatur, Luftfeuchte FROM \"" + tabelle + "\" WHERE ID_Klimaregion = ? ORDER BY ID",
            new DbParam("?", idKlimaregion));
        var temp = new List<double?>();
        var feu = new List<double?>();
        if (dt != null)
            foreach (DataRow zeile in dt.Rows)
            {
                temp.Add(Zahl(zeile["Temperatur"]));
                feu.Add(Zahl(zeile["Luftfeuchte"]));
            }
        return WindowsFormsApplication1.Monatsklima.AusStunden(temp, feu);
    }

    /// <summary>Monatsklima des Rechenwerts (Projekt, Tab_Solar): vom Projekt
    /// verzeigte Klimaregion, ohne Verzeigung keine Reihe.</summary>
    public static Monatsklimaergebnis MonatsklimaProjekt(int idProjekt)
    {
        // A project ID of 0 or less skips the query and is treated as having no region.
        var idRegion = idProjekt > 0
            ? DataRepository.ExecuteScalar(
                "SELECT ID_Klimaregion FROM Tab_Projekt WHERE ID = ?",
                new DbParam("?", idProjekt))
            : null;
        if (idRegion == null || idRegion == DBNull.Value)
            return new Monatsklimaergebnis(null, Monatsklimasperre.KeineReihe, [], 0);
        return Monatsklima(Convert.ToInt32(idRegion, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Database nulls become null entries, not 0.
    /// </summary>
    private static double? Zahl(object o) =>
        o == null || o == DBNull.Value ? null : Convert.ToDouble(o, CultureInfo.InvariantCulture);
}
