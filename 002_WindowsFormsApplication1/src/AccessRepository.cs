/*
 * Writes hourly typical-year weather records into a database table, one parameterised INSERT per
 * record, through the passed DbVorgang's Ausfuehren call. The table name picks one of two column
 * layouts. Names starting with Tab_Klimadaten get weekend and day-type columns. All other names
 * get longwave radiation, humidity and cloud-cover columns. Any failure is rethrown with the table
 * name in its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;


public class AccessRepository
{
    public AccessRepository()
    {
    }

    /// <summary>
    /// Every row is tagged with ID_Klimaregion, and szOrt is not read here.
    /// </summary>
    public void SaveTmyData(List<TmyHourlyData> dataList, string szOrt, string tabelle, Int32 ID_Klimaregion, DbVorgang v)
    {
        // A null or empty list returns before the table name is checked, so a bad name then raises
        // no error.
        if (dataList == null || dataList.Count == 0)
            return;

        try
        {

            Boolean insert = tabelle.StartsWith("Tab_Klimadaten");
            // A closing bracket would end the [ ] quoting around the table name, so such names are
            // rejected before they reach the SQL text.
            if (tabelle.Contains(']'))
                throw new ArgumentException("Ungültiger Tabellenname.", nameof(tabelle));
            String sql = "ID_Klimaregion";
            // Both statements have thirteen positional ? markers, so the parameters below must be
            // added in exactly this column order.
            String SQL = insert ? $"INSERT INTO [{tabelle}] ({sql}, Temperatur, Sol_Nord, Sol_Sued, Sol_Ost, Sol_West, Globalstrahlung, Direktstrahlung, Diffusstrahlung, WE, TagTyp_W, TagTyp_NW, Sonnenwinkel) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?)" : $"INSERT INTO [{tabelle}] ({sql}, Temperatur, Sol_Nord, Sol_Sued, Sol_Ost, Sol_West, Globalstrahlung, Direktstrahlung, Diffusstrahlung, Sonnenwinkel, Gegenstrahlung, Luftfeuchte, Bedeckungsgrad) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?)";

            foreach (TmyHourlyData data in dataList)
            {
                // Parameters bind by position only, so the order of the Add calls matters: nine
                // shared values come first, then four that depend on the layout.
                List<DbParam> l = new List<DbParam>();
                l.Add(new DbParam("?", DbParamTyp.Integer) { Wert = ID_Klimaregion });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Temperature });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Sol_nord });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Sol_sued });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Sol_ost });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Sol_west });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.GlobalIrradiance });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.DirectIrradiance });
                l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.DiffuseIrradiance });
                if (insert)
                {
                    // WE, TagtypW, TagtypNW, Sonnenwinkel
                    l.Add(new DbParam("?", DbParamTyp.Boolean) { Wert = data.WE });
                    l.Add(new DbParam("?", DbParamTyp.Integer) { Wert = data.TagTyp_W });
                    l.Add(new DbParam("?", DbParamTyp.Integer) { Wert = data.TagTyp_NW });
                    // The sun angle is rounded to one decimal, so 23.46 is stored as 23.5. In the
                    // other layout a zero or negative angle is stored as 0.
                    l.Add(new DbParam("?", DbParamTyp.Double) { Wert = Math.Round(data.Sonnenwinkel, 1) });
                }
                else
                {
                    // Sonnenwinkel, Gegenstrahlung, Luftfeuchte, Bedeckungsgrad
                    l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Sonnenwinkel > 0 ? Math.Round(data.Sonnenwinkel, 1) : 0 });
                    l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Gegenstrahlung });
                    l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Humidity });
                    l.Add(new DbParam("?", DbParamTyp.Double) { Wert = data.Bedeckungsgrad });
                }
                v.Ausfuehren(SQL, l.ToArray());
            }
        }
        catch (Exception ex)
        {
            // The caught exception is kept as InnerException, and the table name is added to the
            // message.
            throw new Exception($"Fehler beim Schreiben der Datensätze in die Tabelle '{tabelle}': " + ex.Message, ex);
        }
    }
}
