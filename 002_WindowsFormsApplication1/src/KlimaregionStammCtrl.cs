using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalog der Klimaregionen (<c>Tab_Klimaregion_STAMM</c>).
    /// </summary>
    public static class KlimaregionStammCtrl
    {
        public const string TABLE = "Tab_Klimaregion_STAMM";

        /// <summary>
        /// Die ID (<c>ID_Klimaregion</c>) der Region mit diesem Namen; 0, wenn es keine gibt. Der
        /// Name wird ohne führende und folgende Leerzeichen verglichen.
        /// </summary>
        public static int IdVonName(string regionsname)
        {
            var name = regionsname?.Trim();
            if (string.IsNullOrEmpty(name) || !DataRepository.TabelleVorhanden(TABLE)) return 0;
            // Names are unique; should a database still hold two, the lower id is taken.
            object wert = DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Klimaregion_STAMM\" WHERE TRIM(\"Name\") = ? ORDER BY \"ID_Klimaregion\" LIMIT 1",
                new DbParam("@name", name));
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }
    }
}
