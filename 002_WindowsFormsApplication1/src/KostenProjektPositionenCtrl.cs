using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Legt Kostenpositionen des Projekts (<c>Tab_ProjektWerte</c>) an. Der Name einer Position
    /// steht im Kostenfaktor (<c>Tab_Kostenfaktor</c>), auf den sie mit <c>StammID</c> zeigt.
    /// </summary>
    internal static class KostenProjektPositionenCtrl
    {
        /// <summary>
        /// Legt eine Position mit Betrag 0 an und gibt ihre ID zurück; 0 bei ungültiger Angabe oder
        /// Fehler. Gibt es noch keinen Kostenfaktor des Namens, wird er mit angelegt.
        /// </summary>
        /// <param name="idAnlage">Die Anlage der Position; 0 = ohne Anlage.</param>
        public static int Neu(int idProjekt, int komponentenId, int kategorieId, string bezeichnung,
            string kostenart, string bemessung, int idAnlage)
        {
            string name = bezeichnung?.Trim();
            if (idProjekt <= 0 || komponentenId <= 0 || kategorieId <= 0 || string.IsNullOrEmpty(name)
                || !DataRepository.TabelleVorhanden(KostenPositionCtrl.TABLE)
                || !DataRepository.TabelleVorhanden(KostenVorlagenUebernahmeCtrl.TAB_FAKTOR))
                return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int stamm = StammIdSichern(v, name);
                    int id = v.EinfuegenUndId(
                        "INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KomponentenID\", \"KategorieID\", \"StammID\", "
                        + "\"Kostenart\", \"Bemessung\", \"EingegebenerWert\", \"IstErloes\", \"ID_Anlage\") "
                        + "VALUES (?, ?, ?, ?, ?, ?, 0, 0, ?)",
                        new DbParam("@p", idProjekt), new DbParam("@c", komponentenId), new DbParam("@k", kategorieId),
                        new DbParam("@s", stamm),
                        new DbParam("@art", string.IsNullOrEmpty(kostenart) ? (object)DBNull.Value : kostenart),
                        new DbParam("@bem", string.IsNullOrEmpty(bemessung) ? (object)DBNull.Value : bemessung),
                        new DbParam("@a", idAnlage > 0 ? (object)idAnlage : DBNull.Value));
                    v.Commit();
                    return id;
                }
                catch (Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    Console.WriteLine("Kostenposition konnte nicht angelegt werden: " + ex.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Die Stamm-ID des Kostenfaktors dieses Namens; fehlt er, wird er mit der nächsten freien
        /// Stamm-ID angelegt.
        /// </summary>
        private static int StammIdSichern(DbVorgang v, string name)
        {
            object w = v.Skalar("SELECT MAX(\"StammID\") FROM \"Tab_Kostenfaktor\" WHERE \"Bezeichnung\" = ?",
                new DbParam("@b", name));
            if (w != null && w != DBNull.Value) return Convert.ToInt32(w, CultureInfo.InvariantCulture);
            object max = v.Skalar("SELECT MAX(\"StammID\") FROM \"Tab_Kostenfaktor\"");
            int neu = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max, CultureInfo.InvariantCulture)) + 1;
            v.Ausfuehren("INSERT INTO \"Tab_Kostenfaktor\" (\"StammID\", \"Bezeichnung\") VALUES (?, ?)",
                new DbParam("@s", neu), new DbParam("@b", name));
            return neu;
        }
    }
}
