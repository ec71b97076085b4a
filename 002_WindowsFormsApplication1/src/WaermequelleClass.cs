using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmequelle einer Anlage: ihre Angaben stehen in den WQ-Spalten von
    /// <c>Tab_Energieanlagen</c> (z. B. <c>WQ_Typ</c>, <c>WQ_ID_Puffer</c>).
    /// </summary>
    public static class WaermequelleClass
    {
        /// <summary>
        /// Der Wert einer Spalte der Anlage, ohne Meldung: <c>null</c>, wenn die Anlage, die
        /// Spalte oder ein Wert fehlt oder die Abfrage scheitert.
        /// </summary>
        public static object? WertLesenStill(int idAnlage, string spalte)
        {
            if (idAnlage <= 0 || string.IsNullOrEmpty(spalte)) return null;
            DataTable? dt = StilleDb.Tabelle("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?",
                new DbParam("?", idAnlage));
            return dt == null || dt.Rows.Count == 0 ? null : StilleDb.Feld(dt.Rows[0], spalte);
        }
    }
}
