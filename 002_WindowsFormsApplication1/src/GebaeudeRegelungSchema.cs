using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>Die Regelung eines Gebäudes: die Regelgröße (Spalte <c>Regelgroesse</c>).</summary>
    public static partial class GebaeudeRegelungSchema
    {
        /// <summary>Die Spalte der Regelgröße.</summary>
        public const string SPALTE_REGELGROESSE = "Regelgroesse";

        /// <summary>
        /// Die Regelgröße einer Gebäudezeile, getrimmt und in Großbuchstaben (etwa „OPERATIV“);
        /// <c>null</c>, wenn die Zeile die Spalte nicht trägt oder sie leer ist.
        /// </summary>
        public static string RegelgroesseLesen(DataRow r)
        {
            if (r?.Table == null || !r.Table.Columns.Contains(SPALTE_REGELGROESSE) || r[SPALTE_REGELGROESSE] is System.DBNull)
                return null;
            string wert = System.Convert.ToString(r[SPALTE_REGELGROESSE], System.Globalization.CultureInfo.InvariantCulture)?.Trim();
            return string.IsNullOrEmpty(wert) ? null : wert.ToUpperInvariant();
        }
    }
}
