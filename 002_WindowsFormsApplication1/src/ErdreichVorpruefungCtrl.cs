/*
 * Gets the heat pumps attached to one plant of one project by joining Tab_WP with
 * Tab_Energieanlagen. Each row's design point comes from TechnikPlanwertCtrl.WaermepumpeNormpunkt
 * and is mapped into one Auslegungswert. Non-positive ids, a failing query or a null table all
 * give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Lädt die Auslegungswerte (Nennheizleistung + COP) der Wärmepumpe einer Anlage eines Projekts — das Mengengerüst
    /// der Erdreich-Vorprüfung VDI 4640 (Tab_WP). Die Werte kommen aus dem Normpunkt der Wärmepumpe.
    /// Liefert bei Datenbankfehlern eine leere Liste.
    /// </summary>
    internal static class ErdreichVorpruefungCtrl
    {
        internal static List<VDI4640Pruefung.Auslegungswert> Auslegungswerte(int idProjekt, int idAnlage)
        {
            var erg = new List<VDI4640Pruefung.Auslegungswert>();
            if (idProjekt <= 0 || idAnlage <= 0) return erg;
            DataTable tab;
            try
            {
                // The array order follows the placeholder order: project first, then plant.
                tab = DataRepository.GetDataTable(
                    "SELECT w.ID, w.Typ, w.Bezeichner FROM Tab_WP AS w " +
                    "INNER JOIN Tab_Energieanlagen AS a ON w.ID = a.ID_WP WHERE a.ID_Projekt = ? AND a.ID = ? ORDER BY w.ID",
                    new[] { new DbParam("@p", idProjekt), new DbParam("@a", idAnlage) });
            }
            catch { return erg; }
            if (tab == null) return erg;
            foreach (DataRow row in tab.Rows)
            {
                int id = row["ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["ID"], CultureInfo.InvariantCulture);
                string typ = row["Typ"] == DBNull.Value ? "" : Convert.ToString(row["Typ"], CultureInfo.InvariantCulture);
                string bez = row["Bezeichner"] == DBNull.Value ? "" : Convert.ToString(row["Bezeichner"], CultureInfo.InvariantCulture);
                // A null ID becomes 0, which skips the lookup. Without a design point, power and
                // COP stay 0 and Normpunkt stays empty.
                var np = id > 0 ? TechnikPlanwertCtrl.WaermepumpeNormpunkt(id, typ) : null;
                // A "≈ " prefix marks an interpolated design point. A blank type or "Luft-Wasser"
                // (trimmed, case-insensitive) counts as air-to-water, so " luft-wasser " gives
                // true and "Sole-Wasser" gives false.
                erg.Add(new VDI4640Pruefung.Auslegungswert
                {
                    Modul = bez ?? "",
                    NennheizleistungKw = np != null ? np.PthermKw : 0,
                    Cop = np != null ? np.Cop : 0,
                    Normpunkt = np != null ? ((np.Interpoliert ? "≈ " : "") + np.Name) : "",
                    LuftWasser = string.IsNullOrEmpty(typ) || string.Equals(typ.Trim(), "Luft-Wasser", StringComparison.OrdinalIgnoreCase)
                });
            }
            return erg;
        }
    }
}
