using System;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zuordnung einer Positionsbezeichnung zu Komponente, Positionsart und Satzart für die
    /// <see cref="NutzungsdauerSatztafel"/>. Die Zuordnungen stehen in
    /// <c>Tab_Betriebssatzzuordnung</c> (Bezeichnung, KomponentenID, Positionsart, Satzart mit
    /// dem Namen aus <see cref="Satzart"/>).
    /// </summary>
    public static class NutzungsdauerSaetze
    {
        /// <summary>
        /// Die Zuordnung zur Bezeichnung: die erste Zeile (nach Id), deren Bezeichnung ohne Rand und
        /// ohne Rücksicht auf Groß- und Kleinschreibung gleich ist und deren Satzart gültig ist.
        /// Eine KomponentenID von 0 oder leer gilt als ohne Komponente. <c>null</c> ohne
        /// Bezeichnung, ohne Treffer oder wenn die Tabelle nicht lesbar ist.
        /// </summary>
        public static BetriebssatzZuordnung ZuordnungZu(string bezeichnung)
        {
            string gesucht = bezeichnung?.Trim();
            if (string.IsNullOrEmpty(gesucht)) return null;
            DataTable tab = StilleDb.Tabelle(
                "SELECT ID, Bezeichnung, KomponentenID, Positionsart, Satzart FROM Tab_Betriebssatzzuordnung ORDER BY ID");
            if (tab == null) return null;
            foreach (DataRow r in tab.Rows)
            {
                string name = StilleDb.Text(StilleDb.Feld(r, "Bezeichnung"))?.Trim();
                if (!string.Equals(name, gesucht, StringComparison.OrdinalIgnoreCase)) continue;
                string art = StilleDb.Text(StilleDb.Feld(r, "Satzart"))?.Trim();
                if (!Enum.TryParse(art, true, out Satzart satzart) || !Enum.IsDefined(satzart)) continue;
                int komponente = StilleDb.Zahl(StilleDb.Feld(r, "KomponentenID"));
                return new BetriebssatzZuordnung(name, komponente > 0 ? komponente : null,
                    StilleDb.Text(StilleDb.Feld(r, "Positionsart")) ?? "", satzart);
            }
            return null;
        }
    }
}
