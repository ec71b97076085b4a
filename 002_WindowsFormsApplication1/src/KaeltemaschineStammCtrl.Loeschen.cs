/*
 * Deletes one catalog chiller. It loads the record, which supplies the name for the success
 * message, and refuses a missing or locked one. It then removes the curve points, the R744 data
 * (only when that schema exists) and the header in one transaction, and rolls all of it back on
 * any exception.
 */
using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class KaeltemaschineStammCtrl
    {
        /// <summary>
        /// Löscht einen ungesperrten Katalogsatz mit Kennlinie und R744-Blatt. Die Projektkopien
        /// behalten ihre Werte.
        /// </summary>
        public static KaeltemaschineSpeicherErgebnis Loeschen(int id)
        {
            KaeltemaschineModel m = Laden(id);
            // A missing record is caught here, before the lock check, so its error message carries
            // the id.
            if (m == null) return new KaeltemaschineSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_FEHLER, id), id);
            if (Gesperrt(id)) return new KaeltemaschineSpeicherErgebnis(false, Resource.KM_MSG_AUSGELIEFERT, id);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Dependent rows go first and the header row last, and a failure at any step
                    // also undoes the earlier deletes.
                    v.Ausfuehren("DELETE FROM \"Tab_Kenndaten_Kaeltemaschine_STAMM\" WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", id));
                    if (KaeltemaschineR744Ctrl.SchemaVorhanden()) KaeltemaschineR744Ctrl.Schreiben(v, true, id, null, null);
                    v.Ausfuehren("DELETE FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
                    v.Commit();
                    return new KaeltemaschineSpeicherErgebnis(true, string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_GELOESCHT, m.Bezeichner), id);
                }
                catch (Exception ausnahme)
                {
                    v.Rollback();
                    return new KaeltemaschineSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_FEHLER, ausnahme.Message), id);
                }
            }
        }
    }
}
