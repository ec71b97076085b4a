using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Stellt die Position Batteriespeicher der Kostenvorlagen fuer Photovoltaik
    /// von der Kapazitaetsbemessung (EUR je kWh) auf einen festen Betrag um.
    /// Positionen, die bereits einen Satz tragen, bleiben unveraendert.
    /// </summary>
    public static class PvVorlageBatteriespeicher
    {
        /// <summary>Komponenten-ID der Photovoltaik.</summary>
        public const int KOMPONENTE_PHOTOVOLTAIK = 3;

        /// <summary>Bemessung der Kapazitaetsposition.</summary>
        public const string BEMESSUNG_ALT = "EUR_PRO_KWH_KAPAZITAET";

        /// <summary>Bemessung als fester Betrag.</summary>
        public const string BEMESSUNG_NEU = "BETRAG";

        /// <summary>Die Position des Gewerks.</summary>
        public const string POSITION = "Batteriespeicher";

        /// <summary>
        /// The literal 3 repeats KOMPONENTE_PHOTOVOLTAIK, which this subquery does not use; change
        /// the two together.
        /// </summary>
        private const string VORLAGEN_DES_GEWERKS = "SELECT \"ID\" FROM \"Tab_KostenVorlage\" WHERE \"KomponentenID\" = 3";

        /// <summary>Stellt die offenen Positionen auf den festen Betrag um.</summary>
        public const string SQL_UMSTELLEN = "UPDATE \"Tab_KostenVorlagePosition\" SET \"Bemessung\" = 'BETRAG' "
            + "WHERE \"Bemessung\" = 'EUR_PRO_KWH_KAPAZITAET' AND \"Satz\" IS NULL "
            + "AND \"VorlageID\" IN (" + VORLAGEN_DES_GEWERKS + ")";

        /// <summary>Die Anweisungen der Umstellung mit ihrer Beschreibung.</summary>
        public static IEnumerable<KeyValuePair<string, string>> Anweisungen
        {
            get
            {
                // There is only one statement. The key is the report text and the value is the SQL
                // to run.
                yield return new KeyValuePair<string, string>(
                    "Fester Betrag fuer die PV-Position " + PvVorlageBatteriespeicher.POSITION,
                    PvVorlageBatteriespeicher.SQL_UMSTELLEN);
            }
        }

        /// <summary>Offene Positionen: sie tragen noch die Kapazitaetsbemessung.</summary>
        public static string Zaehlung()
        {
            // This uses the same filter as SQL_UMSTELLEN, so the count drops to 0 once the update
            // has run. Keep the two conditions identical.
            return "SELECT COUNT(*) FROM \"Tab_KostenVorlagePosition\" "
                 + "WHERE \"Bemessung\" = 'EUR_PRO_KWH_KAPAZITAET' AND \"Satz\" IS NULL "
                 + "AND \"VorlageID\" IN (SELECT \"ID\" FROM \"Tab_KostenVorlage\" WHERE \"KomponentenID\" = 3)";
        }

        /// <summary>Gepflegte Kapazitaetsbemessungen; wer sie als Satz hat, ist unveraendert gewollt.</summary>
        public static string ZaehlungGepflegt()
        {
            // Rows that carry a Satz never match SQL_UMSTELLEN, so this count is the same before
            // and after the switch.
            return "SELECT COUNT(*) FROM \"Tab_KostenVorlagePosition\" "
                 + "WHERE \"Bemessung\" = 'EUR_PRO_KWH_KAPAZITAET' AND \"Satz\" IS NOT NULL "
                 + "AND \"VorlageID\" IN (SELECT \"ID\" FROM \"Tab_KostenVorlage\" WHERE \"KomponentenID\" = 3)";
        }

        public static bool UmstellungNoetig()
        {
            object o = DataRepository.ExecuteScalar(Zaehlung(), System.Array.Empty<DbParam>());
            // A missing result or NULL is treated as nothing to switch.
            if (o == null || o == DBNull.Value) return false;
            // Convert.ToInt64 accepts whichever integer type the provider returns for COUNT(*).
            return Convert.ToInt64(o, CultureInfo.InvariantCulture) > 0L;
        }
    }
}
