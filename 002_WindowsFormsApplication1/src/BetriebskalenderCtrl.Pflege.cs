using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class BetriebskalenderCtrl
    {
        /// <summary>
        /// Prüft einen Kalender vor dem Schreiben: ein Name, ein bekanntes Bundesland oder keines,
        /// der Ferienfaktor als Anteil von 0 bis 1, jeder Ferientag im Gemeinjahr (1 bis 365) und
        /// die Namen der Ferienliste nicht länger als ihre Spalte. Die Meldung zum ersten Mangel,
        /// sonst <c>null</c>.
        /// </summary>
        public static string Pruefen(Betriebskalender k)
        {
            if (k == null || string.IsNullOrWhiteSpace(k.Bezeichner)) return Resource.BKAL_MSG_NAME_FEHLT;
            if (!string.IsNullOrEmpty(k.Bundesland) && !Landesfeiertage.BUNDESLAENDER.Contains(k.Bundesland))
                return Resource.BKAL_MSG_BUNDESLAND;
            if (!(k.Ferienfaktor >= 0 && k.Ferienfaktor <= 1)) return Resource.BKAL_MSG_FAKTOR;
            static bool Tag(int t) => t >= 1 && t <= 365;
            if ((k.Ferien ?? new()).Any(f => f == null || !Tag(f.Beginn) || !Tag(f.Ende))
                || (k.Ferienliste ?? new()).Any(f => f == null || !Tag(f.Von) || !Tag(f.Bis)))
                return Resource.BKAL_MSG_FERIEN_DATUM;
            if ((k.Ferienliste ?? new()).Any(f => (f.Name ?? "").Length > BetriebskalenderFerienlisteSchema.NAME_MAX))
                return Resource.BKAL_MSG_FERIEN_NAME_LANG;
            return null;
        }

        /// <summary>
        /// Wie viele Zuordnungen des Bedarfsnetzes (<see cref="BedarfNetzKalenderSchema.ZUORDNUNGEN"/>)
        /// den Kalender wählen.
        /// </summary>
        public static int Verwendungen(int id)
        {
            int zahl = 0;
            foreach (string z in BedarfNetzKalenderSchema.ZUORDNUNGEN)
                if (DataRepository.SpalteVorhanden(z, SPALTE_KALENDER))
                    zahl += StilleDb.Zahl(DataRepository.ExecuteScalar(
                        "SELECT COUNT(*) FROM \"" + z + "\" WHERE \"ID_Betriebskalender\" = ?", new DbParam("@id", id)));
            return zahl;
        }

        /// <summary>
        /// Löscht den Kalender mit seiner Ferienliste; Zuordnungen, die ihn wählen, stehen danach
        /// ohne Kalender. Die Meldung bei einem Fehlschlag, sonst leer.
        /// </summary>
        public static string Loeschen(int id)
        {
            if (id <= 0 || Lies(id) == null) return Resource.BKAL_MSG_LOESCHEN_FEHLER;
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                foreach (string z in BedarfNetzKalenderSchema.ZUORDNUNGEN)
                    if (DataRepository.SpalteVorhanden(z, SPALTE_KALENDER))
                        v.Ausfuehren("UPDATE \"" + z + "\" SET \"ID_Betriebskalender\" = NULL WHERE \"ID_Betriebskalender\" = ?",
                            new DbParam("@id", id));
                if (DataRepository.TabelleVorhanden(BetriebskalenderFerienlisteSchema.TAB_FERIEN))
                    v.Ausfuehren("DELETE FROM \"Tab_Betriebskalenderferien\" WHERE \"ID_Betriebskalender\" = ?", new DbParam("@id", id));
                v.Ausfuehren("DELETE FROM \"Tab_Betriebskalender\" WHERE \"ID\" = ?", new DbParam("@id", id));
                v.Commit();
                return "";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fehler beim Löschen des Betriebskalenders: " + ex.Message);
                return Resource.BKAL_MSG_LOESCHEN_FEHLER;
            }
        }
    }
}
