using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Energieträger eines Projekts (<c>energy_project_settings</c>): welche Träger des
    /// Katalogs (<c>energy_carrier</c>) im Projekt geführt werden.
    /// </summary>
    internal static class ProjektEnergietraegerCtrl
    {
        public const string TABLE = "energy_project_settings";

        /// <summary>
        /// Nimmt den Antriebsträger einer Anlage (<c>Tab_Energieanlagen.Antrieb_ID_Carrier</c>)
        /// in die Träger ihres Projekts auf, wenn er dort noch fehlt. <c>true</c>, wenn er
        /// aufgenommen wurde; <c>false</c>, wenn er schon geführt wird oder Anlage, Projekt oder
        /// Träger fehlen.
        /// </summary>
        public static bool TraegerDerAnlageAufnehmen(int idAnlage)
        {
            if (idAnlage <= 0 || !DataRepository.TabelleVorhanden(TABLE)
                || !DataRepository.SpalteVorhanden("Tab_Energieanlagen", "Antrieb_ID_Carrier")) return false;
            var dt = DataRepository.GetDataTable(
                "SELECT \"ID_Projekt\", \"Antrieb_ID_Carrier\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("?", idAnlage));
            if (dt == null || dt.Rows.Count == 0) return false;
            int projekt = Ganz(dt.Rows[0][0]);
            int traeger = Ganz(dt.Rows[0][1]);
            if (projekt <= 0 || traeger <= 0) return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Inserted only when the project does not list the carrier yet, checked in the
                    // same statement so a second call adds nothing.
                    int n = v.Ausfuehren("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") "
                        + "SELECT ?, ? WHERE NOT EXISTS (SELECT 1 FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? AND \"ID_Energieträger\" = ?)",
                        new DbParam("?", projekt), new DbParam("?", traeger), new DbParam("?", projekt), new DbParam("?", traeger));
                    v.Commit();
                    return n > 0;
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
        }

        private static int Ganz(object w) => w == null || w is DBNull ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
    }
}
