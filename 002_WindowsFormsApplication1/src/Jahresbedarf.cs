/*
 * Reads the heating demand of a project's most recent result run from the database. Letzter first
 * finds the newest Tab_Ergebnis row for the project. It then prefers that run's value for one
 * building and falls back to the project's heating demand, then to its total heat demand.
 * Projektwert marks a value that came from a fallback. Zahl and Zeit turn raw cells into nullable
 * values, so DBNull and unconvertible data count as missing rather than throwing.
 */
using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Heizwärmebedarf aus dem zuletzt gelaufenen Ergebnisdatensatz;
    /// Projektwert, wenn er aus dem Bedarf des Projekts stammt.
    /// </summary>
    internal sealed record GebaeudeJahresbedarf(
        double HeizwaermeMwh, DateTime? Zeitpunkt, bool Projektwert);

    internal static class GebaeudeJahresbedarfCtrl
    {
        /// <summary>
        /// The newest run is the one with the highest ID; its timestamp is only carried along into
        /// the result.
        /// </summary>
        private const string SQL_LETZTER_LAUF =
              "SELECT \"ID\", \"Zeitstempel\" FROM \"Tab_Ergebnis\""
            + " WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" DESC LIMIT 1";

        /// <summary>
        /// If several rows match the same run and building, the one with the lowest Merkplatz, then
        /// the lowest ID, is used.
        /// </summary>
        private const string SQL_GEBAEUDE =
              "SELECT \"Heizwaerme_Mwh\" FROM \"Tab_ErgebnisGebaeude\""
            + " WHERE \"ID_Ergebnis\" = ? AND \"ID_Gebaeude\" = ?"
            + " ORDER BY \"Merkplatz\", \"ID\" LIMIT 1";

        private const string SQL_PROJEKT =
              "SELECT \"Waermebedarf_Heizung\", \"Waermebedarf_Gesamt\""
            + " FROM \"Tab_ErgebnisEnergiebedarf\""
            + " WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\" LIMIT 1";

        internal static GebaeudeJahresbedarf? Letzter(int idProjekt, int idGebaeude)
        {
            // A non-positive project id or a missing result table ends the lookup before any query
            // is run.
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Ergebnis"))
            {
                return null;
            }

            DataTable? lauf = DataRepository.GetDataTable(SQL_LETZTER_LAUF,
                new DbParam("@p", idProjekt));
            if (lauf == null || lauf.Rows.Count == 0)
            {
                return null;
            }

            int idErgebnis = Convert.ToInt32(
                lauf.Rows[0]["ID"], CultureInfo.InvariantCulture);
            // A missing or unreadable timestamp still gives a result, with Zeitpunkt null.
            DateTime? zeit = Zeit(lauf.Rows[0]["Zeitstempel"]);

            // Der Bedarf je Gebäude, sofern der Ergebnisdatensatz ihn trägt.
            if (idGebaeude > 0 && DataRepository.TabelleVorhanden(
                    "Tab_ErgebnisGebaeude"))
            {
                DataTable? gebaeude = DataRepository.GetDataTable(SQL_GEBAEUDE,
                    new DbParam("@e", idErgebnis),
                    new DbParam("@g", idGebaeude));
                // A building row whose value is DBNull or not numeric does not end the lookup;
                // control falls through to the project value.
                if (gebaeude != null && gebaeude.Rows.Count > 0
                    && Zahl(gebaeude.Rows[0]["Heizwaerme_Mwh"])
                        is double gehzw)
                {
                    return new GebaeudeJahresbedarf(gehzw, zeit, false);
                }
            }

            // This point is reached when no building id was given, the building table is absent,
            // or no usable building value was found.
            if (!DataRepository.TabelleVorhanden("Tab_ErgebnisEnergiebedarf"))
            {
                return null;
            }

            DataTable? projekt = DataRepository.GetDataTable(SQL_PROJEKT,
                new DbParam("@e", idErgebnis));
            if (projekt == null || projekt.Rows.Count == 0)
            {
                return null;
            }

            // Sonst der Heizwärmebedarf des Projekts, hilfsweise sein
            // gesamter Wärmebedarf.
            double? heizung = Zahl(projekt.Rows[0]["Waermebedarf_Heizung"]);
            // Example: Waermebedarf_Heizung is DBNull and Waermebedarf_Gesamt is 120.5, so the
            // result is 120.5 with Projektwert true. A heating value of 0 is kept as is; only null
            // triggers the fallback.
            double? quHeiz = heizung ?? Zahl(projekt.Rows[0]["Waermebedarf_Gesamt"]);
            return quHeiz is double wert
                ? new GebaeudeJahresbedarf(wert, zeit, true)
                : null;
        }

        private static double? Zahl(object? o)
        {
            if (o == null || o is DBNull)
            {
                return null;
            }
            // Format, cast and overflow errors turn into null, so one bad cell only makes that
            // value missing.
            try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
            catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException) { return null; }
        }

        private static DateTime? Zeit(object? o)
        {
            if (o == null || o is DBNull)
            {
                return null;
            }
            // DateTime cells pass straight through. Other values are parsed as invariant-culture
            // text, and text that cannot be parsed gives null.
            if (o is DateTime exakt)
            {
                return exakt;
            }
            return DateTime.TryParse(Convert.ToString(o, CultureInfo.InvariantCulture),
                CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime t)
                ? t : null;
        }
    }
}
