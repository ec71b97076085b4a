using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ob für ein Projekt KWKG-Zuschlagszahlungen in Betracht kommen: das ist der Fall, sobald das
    /// Projekt ein BHKW (Tab_BHKW) hat.
    /// </summary>
    public static class KwkgAktivierung
    {
        public static bool IstAktiv(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden("Tab_BHKW"))
                return false;
            object anzahl = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_BHKW\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt));
            return anzahl != null && anzahl is not DBNull && Convert.ToInt32(anzahl, CultureInfo.InvariantCulture) > 0;
        }
    }
}
