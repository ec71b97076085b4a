using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Übernahme der Positionen einer Kostenvorlage als Kostenpositionen des Projekts.
    /// </summary>
    internal static partial class KostenVorlagenUebernahmeCtrl
    {
        /// <summary>Die Tabelle der Kostenfaktoren (Namen der Positionen).</summary>
        public const string TAB_FAKTOR = "Tab_Kostenfaktor";

        /// <summary>
        /// Die Stamm-ID des Kostenfaktors mit dieser Bezeichnung; 0 bei leerem Namen, ohne
        /// Kostenfaktor oder wenn er sich nicht lesen lässt. Tragen mehrere Faktoren den Namen,
        /// gilt die größte Stamm-ID.
        /// </summary>
        public static int StammIdSicher(string bezeichnung)
        {
            string name = bezeichnung?.Trim();
            if (string.IsNullOrEmpty(name)) return 0;
            try
            {
                if (!DataRepository.TabelleVorhanden(TAB_FAKTOR)) return 0;
                object w = DataRepository.ExecuteScalar(
                    "SELECT MAX(\"StammID\") FROM \"Tab_Kostenfaktor\" WHERE \"Bezeichnung\" = ?", new DbParam("@b", name));
                return w == null || w == DBNull.Value ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
