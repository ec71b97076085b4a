using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hält fest, wann ein Projekt zuletzt geändert wurde (<c>Tab_Projekt.Geaendert</c>), wenn
    /// Merkmale aus Katalog oder Stamm in das Projekt übernommen werden.
    /// </summary>
    internal static class MerkmalUebernahmeCtrl
    {
        public const string SPALTE_GEAENDERT = "Geaendert";

        /// <summary>
        /// Setzt den Änderungszeitpunkt des Projekts auf jetzt (Ortszeit, "yyyy-MM-dd HH:mm:ss").
        /// Läuft ein Vorgang in der <see cref="Vorgangsklammer"/>, wird in ihm geschrieben, so dass
        /// die Marke mit seinen Daten bestätigt oder verworfen wird; sonst in einem eigenen.
        /// <c>false</c> ohne Projekt, ohne die Spalte oder wenn es das Projekt nicht gibt.
        /// </summary>
        public static bool MarkiereProjektGeaendert(int idProjekt)
        {
            if (idProjekt <= 0) return false;
            DbVorgang laufend = Vorgangsklammer.Aktueller;
            if (laufend != null) return Markieren(laufend, idProjekt);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    bool ok = Markieren(v, idProjekt);
                    v.Commit();
                    return ok;
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
        }

        private static bool Markieren(DbVorgang v, int idProjekt)
        {
            // The column check runs on the same connection, so it sees the caller's schema state.
            object spalte = v.Skalar("SELECT COUNT(*) FROM pragma_table_info(?) WHERE \"name\" = ? COLLATE NOCASE",
                new DbParam("?", ProjektCtrl.TABLE), new DbParam("?", SPALTE_GEAENDERT));
            if (spalte == null || spalte is DBNull || Convert.ToInt64(spalte, CultureInfo.InvariantCulture) == 0) return false;
            string jetzt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Geaendert\" = ? WHERE \"ID\" = ?",
                new DbParam("?", jetzt), new DbParam("?", idProjekt)) > 0;
        }
    }
}
