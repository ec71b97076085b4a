using System;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Welche Energieträger eine Anlagenart betreiben dürfen und welcher davon beim Anlegen einer
    /// Anlage vorgewählt wird.
    /// </summary>
    public static class EnergietraegerZulaessigkeit
    {
        /// <summary>
        /// Ob der Träger die Anlagenart betreiben darf: Wärmepumpen und Kältemaschinen nur mit Strom
        /// (Preismodell oder Kategorie <c>ELECTRICITY</c>), jede andere Art mit jedem Träger.
        /// </summary>
        public static bool Zulaessig(string anlagenart, int idCarrier)
        {
            if (idCarrier <= 0) return false;
            string art = (anlagenart ?? "").Trim();
            if (!string.Equals(art, "Wärmepumpe", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(art, "Kältemaschine", StringComparison.OrdinalIgnoreCase))
                return true;
            string modell = StilleDb.Text(StilleDb.Scalar(
                "SELECT \"pricing_model\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", idCarrier)));
            return string.Equals((modell ?? "").Trim(), KostenEmissionRechner.PREISMODELL_STROM, StringComparison.OrdinalIgnoreCase)
                || EnergietraegerRueckfall.Kategorie(idCarrier) == KostenEmissionRechner.PREISMODELL_STROM;
        }

        /// <summary>
        /// Der vorzuwählende Träger einer Anlage der Art <paramref name="anlagenart"/>: der bisherige
        /// (<paramref name="aktuell"/>), wenn er zulässig ist; sonst der erste zulässige Träger des
        /// Projekts (nach Id); gibt es keinen, bleibt es beim bisherigen.
        /// </summary>
        public static int Vorauswahl(string anlagenart, int aktuell, int idProjekt)
        {
            if (aktuell > 0 && Zulaessig(anlagenart, aktuell)) return aktuell;
            if (idProjekt <= 0) return aktuell;
            DataTable t = StilleDb.Tabelle(
                "SELECT DISTINCT \"ID_Energieträger\" AS id FROM \"energy_project_settings\" " +
                "WHERE \"ID_Projekt\" = ? ORDER BY \"ID_Energieträger\"", new DbParam("?", idProjekt));
            if (t == null) return aktuell;
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "id"));
                if (Zulaessig(anlagenart, id)) return id;
            }
            return aktuell;
        }
    }
}
