using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Datenweg der Konditionierung zu den Projektdaten: das Kalenderraster, in dem ein
    /// Projekt rechnet.
    /// </summary>
    public static partial class Konditionierungdatenweg
    {
        /// <summary>Das Bezugsjahr ohne Projekt oder ohne Bezugsjahr seiner Klimaregion.</summary>
        public const int BEZUGSJAHR_VORGABE = 2025;

        /// <summary>
        /// Das Kalenderraster des Projekts: das des Bezugsjahrs seiner Klimaregion, sonst das
        /// von <see cref="BEZUGSJAHR_VORGABE"/>.
        /// </summary>
        public static Gemeinjahrkalender Raster(int idProjekt) => Gemeinjahrkalender.AusJahr(Bezugsjahr(idProjekt));

        /// <summary>Das Bezugsjahr der Klimaregion des Projekts; die Vorgabe, wo es fehlt oder nicht gilt.</summary>
        public static int Bezugsjahr(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.SpalteVorhanden("Tab_Projekt", "ID_Klimaregion")
                || !DataRepository.SpalteVorhanden("Tab_Klimaregion", "Bezugsjahr"))
                return BEZUGSJAHR_VORGABE;
            object w = DataRepository.ExecuteScalar(
                "SELECT k.\"Bezugsjahr\" FROM \"Tab_Projekt\" p INNER JOIN \"Tab_Klimaregion\" k ON k.\"ID\" = p.\"ID_Klimaregion\" "
                + "WHERE p.\"ID\" = ?", new DbParam("@p", idProjekt));
            if (w == null || w == DBNull.Value) return BEZUGSJAHR_VORGABE;
            int jahr = Convert.ToInt32(w, CultureInfo.InvariantCulture);
            return jahr >= 1 && jahr <= 9999 ? jahr : BEZUGSJAHR_VORGABE;
        }
    }
}
