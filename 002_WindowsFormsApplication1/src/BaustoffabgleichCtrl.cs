using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Baustoffzuordnungen eines Projekts (<c>Tab_Baustoffzuordnung</c>): welcher Baustoff
    /// für einen Materialnamen aus einer Importdatei steht.
    /// </summary>
    public static class BaustoffabgleichCtrl
    {
        public const string TABLE = "Tab_Baustoffzuordnung";

        /// <summary>
        /// Schreibt die Zuordnungen im Vorgang: je Materialname ersetzt die neue Zuordnung die
        /// alte des Projekts; ohne Baustoff wird die Zuordnung entfernt. Namen ohne Inhalt zählen
        /// nicht. Die Id des Ergebnisses ist die Zahl der geschriebenen Zuordnungen.
        /// </summary>
        public static BaustoffCtrl.Ergebnis Schreiben(int idProjekt, IReadOnlyDictionary<string, int?> zuordnungen, DbVorgang v)
        {
            if (v == null) throw new ArgumentNullException(nameof(v));
            if (idProjekt <= 0) return BaustoffCtrl.Ergebnis.Fehler(Resource.BAUSTOFF_MSG_ZUORDNUNG_FEHLER);
            int geschrieben = 0;
            try
            {
                foreach (KeyValuePair<string, int?> z in zuordnungen ?? new Dictionary<string, int?>())
                {
                    string name = (z.Key ?? "").Trim();
                    if (name.Length == 0) continue;
                    v.Ausfuehren("DELETE FROM \"Tab_Baustoffzuordnung\" WHERE \"ID_Projekt\" = ? AND \"Materialname\" = ?",
                        new DbParam("@p", idProjekt), new DbParam("@n", name));
                    if (z.Value is not int idBaustoff || idBaustoff == 0) continue;
                    v.Ausfuehren("INSERT INTO \"Tab_Baustoffzuordnung\" (\"ID_Projekt\", \"ID_Baustoff\", \"Materialname\") VALUES (?, ?, ?)",
                        new DbParam("@p", idProjekt), new DbParam("@b", idBaustoff), new DbParam("@n", name));
                    geschrieben++;
                }
            }
            catch (Exception ex)
            {
                return BaustoffCtrl.Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.BAUSTOFF_MSG_ZUORDNUNG_FEHLER, ex.Message));
            }
            return new BaustoffCtrl.Ergebnis(true, "", geschrieben);
        }
    }
}
