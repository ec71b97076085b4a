/*
 * Seeds the single-stage set of sorption type characteristic maps as protected entries and checks
 * whether that set is complete. Vollstaendig requires the catalogue tables, no missing map of the
 * single-stage set, and no protected master row of these maps without a checksum. Ausfuehren
 * checks the prerequisites shared with SorptionTypkennfelderSchema and hands the seeding to
 * SorptionsKatalogTypkennfelder.Einspielen, whose result gives the counts of new and skipped maps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 265: spielt den einstufigen Satz der Typkennfelder der
    /// Sorptionskaelte ein, geschuetzt (ReadOnly = 1); wiederholbar, vorhandene
    /// Karten werden uebersprungen.
    /// </summary>
    public static class SorptionTypkennfelderNennpunkteSchema
    {
        public const int SCHRITT = 265;

        /// <summary>
        /// The same tables as SorptionTypkennfelderSchema, so both steps need the same earlier
        /// steps.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
            => SorptionTypkennfelderSchema.Voraussetzungen();

        public static bool Vollstaendig()
        {
            try
            {
                if (!SorptionsKatalogTypkennfelder.TabellenVorhanden()) return false;
                // alle Kennfeldinstanzen des Satzes vorhanden?
                if (SorptionsKatalogTypkennfelder.Fehlend(null, SorptionsKatalogTypkennfelder.Satzwahl.Einstufig) > 0)
                    return false;
                // keine geschuetzte Karte ohne Pruefsumme
                foreach (var tf in SorptionsKatalogTypkennfelder.Lesen())
                {
                    // Counts protected master rows whose catalogue key matches this map and whose
                    // checksum is empty; one such row is enough to report the step as incomplete.
                    object o = DataRepository.ExecuteScalar(
                        "SELECT COUNT(*) FROM Tab_Kaeltemaschine_STAMM"
                        + " WHERE Katalog_Schluessel = ? AND ReadOnly = 1 AND Katalog_Pruefsumme IS NULL",
                        new[] { new DbParam("?", (object)KaeltemaschinenTypkennfelder.Schluessel(tf.Bezeichner)) });
                    if (o != null && o != DBNull.Value && Convert.ToInt64(o,
                        CultureInfo.InvariantCulture) > 0) return false;
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>Lauf: das Fertigteil einspielen, kein DML an Bestandsdaten;
        /// wiederholbar, vorhandene Karten werden erkannt.</summary>
        public static SorptionsKatalogTypkennfelder.Einspielergebnis Ausfuehren(IList<string> bericht)
        {
            foreach (string voraus in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(voraus))
                    throw new InvalidOperationException("Schemaschritt " + SCHRITT.ToString(CultureInfo.InvariantCulture)
                        + ": Die Tabelle " + voraus + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            var e = SorptionsKatalogTypkennfelder.Einspielen(null, SorptionsKatalogTypkennfelder.Satzwahl.Einstufig);
            // A failed seed throws with the error text from the result, so the report line below
            // is written only on success.
            if (!e.Ok) throw new InvalidOperationException(e.Fehler);
            bericht?.Add(e.Neu.ToString(CultureInfo.InvariantCulture)
                + " Typkennfeld(er) der Sorptionskaelte gesaet (ReadOnly = 1), "
                + e.Uebersprungen.ToString(CultureInfo.InvariantCulture) + " standen bereits");
            return e;
        }
    }
}
