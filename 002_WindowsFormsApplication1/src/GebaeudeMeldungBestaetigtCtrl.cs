/*
 * Reads and writes the confirmed messages of one building in Tab_GebaeudeMeldungBestaetigt, each
 * stored as an identifier, a status text and a timestamp. Lesen returns a map from identifier to
 * status. Speichern first reads the existing rows, then replaces all rows of the building inside
 * one transaction. An entry whose status is unchanged keeps its stored timestamp, while new or
 * changed entries get the current time. Both methods return without touching the database when the
 * building id is not positive or the schema check fails.
 */
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Exakter Zeitstempel einer bestaetigten Meldung je Gebaeude (Bezugsgroesse
    /// Tab_Gebaeude.ID), Schemaschritt 284.
    /// </summary>
    public static class GebaeudeMeldungBestaetigtCtrl
    {
        private const string SQL_LESEN = "SELECT \"Kennung\", \"Sachstand\", \"Zeitpunkt\" FROM \"Tab_GebaeudeMeldungBestaetigt\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"Kennung\"";
        private const string SQL_LOESCHEN = "DELETE FROM \"Tab_GebaeudeMeldungBestaetigt\" WHERE \"ID_Gebaeude\" = ?";
        private const string SQL_EINFUEGEN = "INSERT INTO \"Tab_GebaeudeMeldungBestaetigt\" (\"ID_Gebaeude\", \"Kennung\", \"Sachstand\", \"Zeitpunkt\") VALUES (?, ?, ?, ?)";

        /// <summary>Tabelle vorhanden (Schemaschritt 284 ausgefuehrt).</summary>
        public static bool Verfuegbar => GebaeudeMeldungBestaetigtSchema.Vollstaendig();

        /// <summary>
        /// Bestaetigte Meldungen eines Gebaeudes: Kennung je Meldung -> gespeicherter Sachstand.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyDictionary<string, string> Lesen(int idGebaeude)
        {
            // The ordinal comparer keeps identifiers that differ only in case as separate keys.
            // Callers get an empty map, never null, for invalid ids or a missing table.
            var bestaetigt = new System.Collections.Generic.Dictionary<string, string>(
                System.StringComparer.Ordinal);
            if (idGebaeude <= 0 || !Verfuegbar)
            {
                return bestaetigt;
            }
            var tabelle = DataRepository.GetDataTable(SQL_LESEN, new DbParam("@g", idGebaeude));
            if (tabelle != null)
            {
                foreach (System.Data.DataRow zeile in tabelle.Rows)
                {
                    // If a building has several rows with the same identifier, the later row
                    // overwrites the earlier one in the map.
                    bestaetigt[System.Convert.ToString(zeile["Kennung"], System.Globalization.CultureInfo.InvariantCulture)] =
                        System.Convert.ToString(zeile["Sachstand"], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return bestaetigt;
        }

        /// <summary>
        /// Schreibt die bestaetigten Meldungen eines Gebaeudes: vollstaendig ersetzen.
        /// Eine fortbestehende Bestaetigung mit unveraendertem
        /// Sachstand behaelt ihren Zeitpunkt - Aufbewahrung ist die erste Bestaetigung;
        /// Widerruf (Eintrag entfernt) und erneute Bestaetigung vergeben einen neuen.
        /// Rueckgabe: Fehlertext, null bei Erfolg.
        /// </summary>
        public static string Speichern(int idGebaeude, System.Collections.Generic.IReadOnlyDictionary<string, string> bestaetigt, System.DateTime? jetzt = null)
        {
            if (idGebaeude <= 0)
            {
                return "Ein Katalogsatz traegt keine bestaetigten Meldungen.";
            }
            if (!Verfuegbar)
            {
                return "Die Tabelle Tab_GebaeudeMeldungBestaetigt fehlt (Schemaschritt "
                    + 284.ToString(System.Globalization.CultureInfo.InvariantCulture) + ").";
            }
            // A null argument counts as an empty set, so saving it deletes every confirmation of
            // the building.
            bestaetigt ??= new System.Collections.Generic.Dictionary<string, string>();
            foreach (var schluessel in bestaetigt.Keys)
            {
                // One invalid key, empty or longer than 200 characters, rejects the whole call
                // before any database work.
                if (string.IsNullOrEmpty(schluessel) || schluessel.Length > 200)
                {
                    return "Ungueltige Kennung einer Meldung: '" + schluessel + "'.";
                }
            }
            // The old status and timestamp are captured before the delete, because the delete
            // removes the rows they would otherwise be read from.
            var altZeitpunkt = new System.Collections.Generic.Dictionary<string, (string Sachstand, string Zeitpunkt)>(
                System.StringComparer.Ordinal);
            var tabelle = DataRepository.GetDataTable(SQL_LESEN, new DbParam("@g", idGebaeude));
            if (tabelle != null)
            {
                foreach (System.Data.DataRow zeile in tabelle.Rows)
                {
                    altZeitpunkt[System.Convert.ToString(zeile["Kennung"], System.Globalization.CultureInfo.InvariantCulture)] =
                        (System.Convert.ToString(zeile["Sachstand"], System.Globalization.CultureInfo.InvariantCulture),
                         System.Convert.ToString(zeile["Zeitpunkt"], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            // A single value is computed for the whole call, so all new or changed entries share
            // it. It uses local time unless jetzt is given, with no fractional seconds and no
            // offset.
            string jetztWert = (jetzt ?? System.DateTime.Now)
                .ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Delete and insert run in one transaction, so the building's previous rows
                    // remain if any insert fails.
                    vorgang.Ausfuehren(SQL_LOESCHEN, new DbParam("@g", idGebaeude));
                    foreach (var eintrag in bestaetigt.OrderBy(x => x.Key, System.StringComparer.Ordinal))
                    {
                        string sachstand = eintrag.Value ?? "";
                        // For example, a stored row (A, "x", T1) keeps T1 when A is saved again
                        // with "x". It gets jetztWert when saved with "y", and a key not stored
                        // before also gets jetztWert. A null value counts as "".
                        string zeitpunkt = altZeitpunkt.TryGetValue(eintrag.Key, out var alt) && alt.Sachstand == sachstand
                            ? alt.Zeitpunkt : jetztWert;
                        vorgang.Ausfuehren(SQL_EINFUEGEN,
                            new DbParam("@g", idGebaeude), new DbParam("@k", eintrag.Key),
                            new DbParam("@s", sachstand), new DbParam("@z", zeitpunkt));
                    }
                    vorgang.Commit();
                }
                catch (System.Exception e)
                {
                    vorgang.Rollback();
                    // Exceptions become the returned error text, in keeping with the
                    // null-on-success contract.
                    return e.Message;
                }
            }
            return null;
        }
    }
}
