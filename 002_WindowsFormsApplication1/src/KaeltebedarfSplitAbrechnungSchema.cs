using System;

using System.Collections.Generic;

using System.Globalization;

using System.Linq;

namespace WindowsFormsApplication1 {

    /// <summary>

    /// SCHRITT_223 — die Tabelle <c>Tab_ErgebnisKaelteDezentral</c>, in die

    /// der Dezentral-Split je Zuordnung einen Satz schreibt.

    /// <para>

    /// STRICT. Ein Fremdschluessel mit <c>ON DELETE CASCADE</c> auf

    /// <c>Tab_Ergebnis.ID</c>: loescht der Nutzer einen Lauf, faellt die

    /// Aufteilung mit. <c>Quelle</c> ist entweder <c>lastgang</c> oder

    /// <c>profil</c>.

    /// Aendert kein Rechenergebnis, der Referenzlauf bleibt byte-gleich.
    /// </para>

    /// </summary>

    public static class KaeltebedarfSplitAbrechnungSchema {

        public const int SCHRITT = 223;

        public const string TAB_ERGEBNIS = "Tab_ErgebnisKaelteDezentral";

        /// <summary>
        /// This and QUELLE_PROFIL must match the CHECK list in SqlCreate; any other value is
        /// rejected on insert.
        /// </summary>
        public const string QUELLE_LASTGANG = "lastgang";

        public const string QUELLE_PROFIL = "profil";

        public const string SPALTE_QUELLE = "Quelle";

        public const string SPALTE_ID_ZUORDNUNG = "ID_Zuordnung";

        public const string SPALTE_KAELTE = "Kaelte_MWh";

        public const string SPALTE_STROM = "Strom_MWh";

        public const string SPALTE_KAELTE_SPITZE = "Kaelte_Spitze_kW";

        public const string SPALTE_JAHRES_EER = "Jahres_EER";

        public const string SPALTE_NETZBEZUG = "Kaeltestrom_Netzbezug_MWh";

        public const string SPALTE_KUEHL_ID_CARRIER = "Kuehl_ID_Carrier";

        public const string SPALTE_KUEHL_EIGENER_ZAEHLER = "Kuehl_EigenerZaehler";

        public const string SPALTE_STROMSPITZE = "Stromspitze_kW";

        /// <summary>
        /// Vollstaendig checks exactly these names. ID and ID_Ergebnis are not listed, and a column
        /// added to SqlCreate but not here goes unchecked.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[] {

            SPALTE_QUELLE, SPALTE_ID_ZUORDNUNG, "Bezeichner", SPALTE_KAELTE,

            SPALTE_STROM, SPALTE_KAELTE_SPITZE, SPALTE_JAHRES_EER, SPALTE_NETZBEZUG,

            SPALTE_KUEHL_ID_CARRIER, SPALTE_KUEHL_EIGENER_ZAEHLER, SPALTE_STROMSPITZE };

        /// <summary>

        /// DDL von SCHRITT_223, zur Pruefung und zum Anlegen.

        /// </summary>

        public static string SqlCreate() =>

            "CREATE TABLE IF NOT EXISTS \"Tab_ErgebnisKaelteDezentral\" (\n"

            + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"

            + "    \"ID_Ergebnis\" INTEGER NOT NULL REFERENCES \"Tab_Ergebnis\" (\"ID\") ON DELETE CASCADE,\n"

            + "    \"Quelle\" TEXT NOT NULL CHECK (\"Quelle\" IN ('lastgang','profil')),\n"

            + "    \"ID_Zuordnung\" INTEGER,\n"

            + "    \"Bezeichner\" TEXT,\n"

            + "    \"Kaelte_MWh\" REAL,\n"

            + "    \"Strom_MWh\" REAL,\n"

            + "    \"Kaelte_Spitze_kW\" REAL,\n"

            + "    \"Jahres_EER\" REAL,\n"

            + "    \"Kaeltestrom_Netzbezug_MWh\" REAL,\n"

            + "    \"Kuehl_ID_Carrier\" INTEGER,\n"

            + "    \"Kuehl_EigenerZaehler\" INTEGER CHECK (\"Kuehl_EigenerZaehler\" IN (0,1)),\n"

            + "    \"Stromspitze_kW\" REAL\n"

            + ") STRICT";

        public static IReadOnlyList<string> Voraussetzungen() => new[] { "Tab_Ergebnis" };

        /// <summary>True, wenn Tab_ErgebnisKaelteDezentral samt aller Spalten vorhanden</summary>

        public static bool Vollstaendig() =>

            DataRepository.TabelleVorhanden(TAB_ERGEBNIS)

            && SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_ERGEBNIS, s));

        public static bool TabelleVorhanden() =>

            DataRepository.TabelleVorhanden(TAB_ERGEBNIS);

        /// <summary>

        /// DDL(s) ausfuehren. Idempotent (CREATE TABLE IF NOT EXISTS). Wirft bei

        /// fehlender Vorbedingung; bei einem Fehler in der DDL wird die Aenderung

        /// zurueckgerollt.

        /// </summary>

        public static int Ausfuehren(IList<string>? bericht) {

            // Runs before any change, because the foreign key in SqlCreate references
            // Tab_Ergebnis.
            foreach (var vor in Voraussetzungen())

                if (!DataRepository.TabelleVorhanden(vor))

                    throw new InvalidOperationException(

                        $"Schemaschritt {Nr}: Die Tabelle {vor} fehlt; ein frueherer Schritt ist nicht gelaufen.");

            int angelegt = 0;

            // An existing table is left as it is, even if columns are missing. This check only
            // picks the report line and the count.
            if (!DataRepository.TabelleVorhanden(TAB_ERGEBNIS)) {

                using (var v = DataRepository.Vorgang()) {

                    // On a failed DDL the change is rolled back and the exception is rethrown, so
                    // the caller never gets a count for a table that wasn't created.
                    try { v.Ausfuehren(SqlCreate()); v.Commit(); }

                    catch { v.Rollback(); throw; }

                }

                bericht?.Add("Tab_ErgebnisKaelteDezentral angelegt (STRICT, je Split-Zeile eines Laufs)");

                angelegt++;

            } else {

                bericht?.Add("Tab_ErgebnisKaelteDezentral vorhanden");

            }

            // Added in both branches, since neither changes a calculated result.
            bericht?.Add("KEIN Rechenergebnis aendert sich, der Referenzlauf bleibt byte-gleich");

            // Returns 1 if this call created the table and 0 if it already existed.
            return angelegt;

        }

        /// <summary>
        /// Invariant culture keeps the step number in the error text independent of the thread
        /// culture.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

    }

}
