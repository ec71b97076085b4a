/*
 * Defines and creates the columns for the coupled cooling/heating calculation: four setting
 * columns on Tab_Energieanlagen, one side column on Z_AnlageSenke and fourteen result columns on
 * Tab_ErgebnisKaeltemaschine. Each column is a (table, column, type clause) tuple whose clause
 * carries a CHECK rule built by Text, Bereich or NichtNegativ. Anlegen turns a tuple into an ALTER
 * TABLE statement and is also used by KaelteWaermeKopplungErgebnisSchema. Ausfuehren requires the
 * three tables, adds only the missing columns in one DbVorgang and reports them. The other methods
 * test column presence, count rows that use coupling, and test or translate stored values.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    // ============================================================
    // SCHRITT 242 - gekoppelte Kaelte-Waerme-Buchung, Felder.
    // ------------------------------------------------------------
    // Vier Felder an der Energieanlage:
    //   Kopplung_Aktiv              INTEGER DEFAULT 0           0/1
    //   Kopplung_Fuehrung           TEXT                        SCHNITTMENGE/KAELTE/WAERME/leer
    //   Kopplung_Kond_Vorlauf_Max   REAL                        20-95 degC
    //   Kopplung_Graedigkeit_K      REAL                        0-20 K
    // Spiegelung an der Senke: Z_AnlageSenke.Kopplungsseite TEXT  WAERME/KAELTE/leer
    // Ergebnis (NULL := byte-gleich):
    //   Tab_ErgebnisKaeltemaschine.Kopplung_Kaelte_MWh / _Waerme_MWh / _Strom_MWh /
    //   _Strom_Waerme_MWh / _Strom_Kaelte_MWh / _Ueberschuss_Waerme_MWh /
    //   _Ueberschuss_Kaelte_MWh / _Stunden / _Hub_Stunden / _Gesamtleistungszahl /
    //   _Waerme_Heizung_MWh / _Waerme_Brauchwasser_MWh / _Waerme_Prozess_MWh /
    //   _Hilfsstrom_MWh
    // Setup legt sie nur an. KEIN DML gegen Bestandsdaten.
    // ============================================================
    public static class KaelteWaermeKopplungSchema
    {
        public const int SCHRITT = 242;

        // ----------------- Tabellen -------------------------------
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string TAB_SENKEN = "Z_AnlageSenke";
        public const string TAB_ERGEBNIS = "Tab_ErgebnisKaeltemaschine";

        // ----------------- Spalten --------------------------------
        public const string SPALTE_AKTIV = "Kopplung_Aktiv";
        public const string SPALTE_FUEHRUNG = "Kopplung_Fuehrung";
        public const string SPALTE_KOND_VORLAUF_MAX = "Kopplung_Kond_Vorlauf_Max";
        public const string SPALTE_GRAEDIGKEIT = "Kopplung_Graedigkeit_K";
        public const string SPALTE_KOPPLUNGSSEITE = "Kopplungsseite";

        // ----------------- Wertelisten ----------------------------
        public const string SEITE_WAERME = "WAERME";
        public const string SEITE_KAELTE = "KAELTE";

        // ----------------- Bereiche (Grenzen im Schema = hier) ----
        public const double KOND_VORLAUF_MIN_C = 20.0;
        public const double KOND_VORLAUF_MAX_C = 95.0;
        public const double GRAEDIGKEIT_MAX_K = 20.0;

        // ----------------- Ergebnisspalten Kaeltemaschine ---------
        public const string SPALTE_ERG_KAELTE = "Kopplung_Kaelte_MWh";
        public const string SPALTE_ERG_WAERME = "Kopplung_Waerme_MWh";
        public const string SPALTE_ERG_STROM = "Kopplung_Strom_MWh";
        public const string SPALTE_ERG_STROM_WAERME = "Kopplung_Strom_Waerme_MWh";
        public const string SPALTE_ERG_STROM_KAELTE = "Kopplung_Strom_Kaelte_MWh";
        public const string SPALTE_ERG_UEBERSCHUSS_WAERME = "Kopplung_Ueberschuss_Waerme_MWh";
        public const string SPALTE_ERG_UEBERSCHUSS_KAELTE = "Kopplung_Ueberschuss_Kaelte_MWh";
        public const string SPALTE_ERG_STUNDEN = "Kopplung_Stunden";
        public const string SPALTE_ERG_HUB_STUNDEN = "Kopplung_Hub_Stunden";
        public const string SPALTE_ERG_GESAMTLEISTUNGSZAHL = "Kopplung_Gesamtleistungszahl";
        public const string SPALTE_ERG_WAERME_HEIZUNG = "Kopplung_Waerme_Heizung_MWh";
        public const string SPALTE_ERG_WAERME_BRAUCHWASSER = "Kopplung_Waerme_Brauchwasser_MWh";
        public const string SPALTE_ERG_WAERME_PROZESS = "Kopplung_Waerme_Prozess_MWh";
        public const string SPALTE_ERG_HILFSSTROM = "Kopplung_Hilfsstrom_MWh";

        /// <summary>
        /// Wraps a name in double quotes, the SQL form of a quoted identifier, as used in every
        /// generated statement and rule.
        /// </summary>
        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        private static string Liste(IEnumerable<string> werte)
        {
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        private static string Text(string s, IEnumerable<string> werte)
        {
            return "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" + Liste(werte) + "))";
        }

        /// <summary>
        /// Example: Bereich("Kopplung_Graedigkeit_K", 0.0, 20.0) gives REAL CHECK
        /// ("Kopplung_Graedigkeit_K" IS NULL OR "Kopplung_Graedigkeit_K" BETWEEN 0 AND 20). The
        /// doubles 0.0 and 20.0 format as 0 and 20, and BETWEEN includes both ends.
        /// </summary>
        private static string Bereich(string s, double von, double bis)
        {
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN "
                + Zahl(von) + " AND " + Zahl(bis) + ")";
        }

        private static string NichtNegativ(string s)
        {
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        // Invariantes Zahlenformat fuer die CHECK-Literale (Dezimalkomma
        // wuerde die DDL zerbrechen).
        private static string Zahl(double d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }

        // Voraussetzungen = die drei Tabellen, die der Bestandslauf anlegt:
        // fehlt eine, ist ein frueherer Schritt nicht gelaufen.
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_ANLAGEN, TAB_SENKEN, TAB_ERGEBNIS };
        }

        /// <summary>
        /// Example: for the Senke tuple this produces ALTER TABLE "Z_AnlageSenke" ADD COLUMN
        /// "Kopplungsseite" followed by the Kopf text unchanged.
        /// </summary>
        public static string Anlegen((string Tabelle, string Spalte, string Kopf) s)
        {
            return "ALTER TABLE " + Q(s.Tabelle) + " ADD COLUMN " + Q(s.Spalte) + " " + s.Kopf;
        }

        public static readonly IReadOnlyList<string> SEITEN = new[] { SEITE_WAERME, SEITE_KAELTE };
        /// <summary>
        /// Allowed values of Kopplung_Fuehrung, with NULL also let through by its CHECK; KAELTE and
        /// WAERME match the SEITE constants that FuehrungWert returns.
        /// </summary>
        public static readonly IReadOnlyList<string> FUEHRUNGEN = new[]
            {
                "SCHNITTMENGE",
                "KAELTE",
                "WAERME",
            };
        public static readonly IReadOnlyList<string> WAERMEZIELE = new[] { "Heizkreis", "Prozesswaerme" };
        public static readonly IReadOnlyList<string> KAELTEZIELE = new[] { "Raumkuehlung", "Prozesskaelte" };
        public static readonly IReadOnlyList<string> BEDARFSARTEN = new[] { "Beides", "Heizung", "Warmwasser" };

        /// <summary>
        /// FUEHRUNGEN and SEITEN must stay declared above, because static readonly fields
        /// initialize in textual order. Kopplung_Aktiv is the only column with a default, so
        /// DEFAULT 0 fills existing rows with 0 instead of NULL. Ausfuehren therefore reports it as
        /// Vorgabe 0.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_ANLAGE =
            new (string, string, string)[]
            {
                (TAB_ANLAGEN, SPALTE_AKTIV,
                    "INTEGER DEFAULT 0 CHECK (" + Q(SPALTE_AKTIV) + " IN (0,1))"),
                (TAB_ANLAGEN, SPALTE_FUEHRUNG, Text(SPALTE_FUEHRUNG, FUEHRUNGEN)),
                (TAB_ANLAGEN, SPALTE_KOND_VORLAUF_MAX,
                    Bereich(SPALTE_KOND_VORLAUF_MAX, KOND_VORLAUF_MIN_C, KOND_VORLAUF_MAX_C)),
                (TAB_ANLAGEN, SPALTE_GRAEDIGKEIT, Bereich(SPALTE_GRAEDIGKEIT, 0.0, GRAEDIGKEIT_MAX_K)),
            };

        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_SENKE =
            new (string, string, string)[]
            {
                (TAB_SENKEN, SPALTE_KOPPLUNGSSEITE, Text(SPALTE_KOPPLUNGSSEITE, SEITEN)),
            };

        /// <summary>
        /// Fourteen result columns: twelve use the non-negative REAL rule, and the two hour counts
        /// take their type clause from AnlagenfahrplanSchema.Stunden.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN_ERGEBNIS =
            new (string, string, string)[]
            {
                (TAB_ERGEBNIS, SPALTE_ERG_KAELTE, NichtNegativ(SPALTE_ERG_KAELTE)),
                (TAB_ERGEBNIS, SPALTE_ERG_WAERME, NichtNegativ(SPALTE_ERG_WAERME)),
                (TAB_ERGEBNIS, SPALTE_ERG_STROM, NichtNegativ(SPALTE_ERG_STROM)),
                (TAB_ERGEBNIS, SPALTE_ERG_STROM_WAERME, NichtNegativ(SPALTE_ERG_STROM_WAERME)),
                (TAB_ERGEBNIS, SPALTE_ERG_STROM_KAELTE, NichtNegativ(SPALTE_ERG_STROM_KAELTE)),
                (TAB_ERGEBNIS, SPALTE_ERG_UEBERSCHUSS_WAERME, NichtNegativ(SPALTE_ERG_UEBERSCHUSS_WAERME)),
                (TAB_ERGEBNIS, SPALTE_ERG_UEBERSCHUSS_KAELTE, NichtNegativ(SPALTE_ERG_UEBERSCHUSS_KAELTE)),
                (TAB_ERGEBNIS, SPALTE_ERG_STUNDEN, AnlagenfahrplanSchema.Stunden(SPALTE_ERG_STUNDEN)),
                (TAB_ERGEBNIS, SPALTE_ERG_HUB_STUNDEN, AnlagenfahrplanSchema.Stunden(SPALTE_ERG_HUB_STUNDEN)),
                (TAB_ERGEBNIS, SPALTE_ERG_GESAMTLEISTUNGSZAHL, NichtNegativ(SPALTE_ERG_GESAMTLEISTUNGSZAHL)),
                (TAB_ERGEBNIS, SPALTE_ERG_WAERME_HEIZUNG, NichtNegativ(SPALTE_ERG_WAERME_HEIZUNG)),
                (TAB_ERGEBNIS, SPALTE_ERG_WAERME_BRAUCHWASSER, NichtNegativ(SPALTE_ERG_WAERME_BRAUCHWASSER)),
                (TAB_ERGEBNIS, SPALTE_ERG_WAERME_PROZESS, NichtNegativ(SPALTE_ERG_WAERME_PROZESS)),
                (TAB_ERGEBNIS, SPALTE_ERG_HILFSSTROM, NichtNegativ(SPALTE_ERG_HILFSSTROM)),
            };

        // Alle Spalten in Reihenfolge (Anlage, Senke, Ergebnis) - ein Aufruf legt
        // die fehlenden an und laesst vorhandene unberuehrt.
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Kopf)> SPALTEN =
            SPALTEN_ANLAGE.Concat(SPALTEN_SENKE).Concat(SPALTEN_ERGEBNIS).ToArray();

        /// <summary>
        /// The four column names of SPALTEN_ANLAGE in the same order; it must stay below
        /// SPALTEN_ANLAGE, since it is computed from it during type initialization.
        /// </summary>
        public static readonly string[] Anlagenspalten = SPALTEN_ANLAGE.Select(s => s.Spalte).ToArray();

        // true = alle Spalten vorhanden.
        public static bool Vollstaendig()
        {
            // Checks all nineteen columns with no exception handling, so a failing lookup
            // propagates to the caller instead of counting as absent.
            return SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        // KopplungsFuehrung.Keine mappt hier auf NULL.
        public static string FuehrungWert(KopplungsFuehrung f)
        {
            // Only the two named cases produce a text, and both are SEITE constants; every other
            // enum value yields null. SCHNITTMENGE is never returned here.
            switch (f)
            {
                case KopplungsFuehrung.Kaeltegefuehrt:
                    return SEITE_KAELTE;
                case KopplungsFuehrung.Waermegefuehrt:
                    return SEITE_WAERME;
                default:
                    return null;
            }
        }

        public static bool IstSeite(string wert)
        {
            // Trims, then matches ordinally: " WAERME " passes, "Waerme" does not, and null gives
            // false.
            return wert != null && SEITEN.Contains(wert.Trim(), System.StringComparer.Ordinal);
        }

        public static bool IstKaelteziel(string ziel)
        {
            // Same trim-then-ordinal rule as IstSeite, checked against Raumkuehlung and
            // Prozesskaelte; IstWaermeziel below does the same with Heizkreis and Prozesswaerme.
            return ziel != null && KAELTEZIELE.Contains(ziel.Trim(), System.StringComparer.Ordinal);
        }

        public static bool IstWaermeziel(string ziel)
        {
            return ziel != null && WAERMEZIELE.Contains(ziel.Trim(), System.StringComparer.Ordinal);
        }

        public static bool AnlagenspaltenVorhanden()
        {
            return SPALTEN_ANLAGE.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        public static bool SenkenspalteVorhanden()
        {
            // The && skips the column lookup when Z_AnlageSenke itself is missing, so the result
            // is then false.
            return DataRepository.TabelleVorhanden(TAB_SENKEN)
                && DataRepository.SpalteVorhanden(TAB_SENKEN, SPALTE_KOPPLUNGSSEITE);
        }

        public static bool ErgebnisspaltenVorhanden()
        {
            return SPALTEN_ERGEBNIS.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        public static int ZeilenMitKopplung()
        {
            // Without the setting columns the COUNT query would name an unknown column, so 0 is
            // returned without running it.
            if (!AnlagenspaltenVorhanden())
            {
                return 0;
            }
            object wert = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + Q(TAB_ANLAGEN) + " WHERE " + Q(SPALTE_AKTIV) + " = 1");
            // A null or DBNull scalar counts as 0; otherwise Convert.ToInt32 converts whatever
            // numeric type comes back for COUNT(*).
            if (wert != null && wert != System.DBNull.Value)
            {
                return System.Convert.ToInt32(wert, CultureInfo.InvariantCulture);
            }
            return 0;
        }

        public static int ZeilenMitSeite()
        {
            if (!SenkenspalteVorhanden())
            {
                return 0;
            }
            // Counts sink rows with any side set; the column's CHECK limits non-null values to
            // WAERME or KAELTE.
            object wert = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + Q(TAB_SENKEN) + " WHERE " + Q(SPALTE_KOPPLUNGSSEITE) + " IS NOT NULL");
            if (wert != null && wert != System.DBNull.Value)
            {
                return System.Convert.ToInt32(wert, CultureInfo.InvariantCulture);
            }
            return 0;
        }

        // Fehlt keine Spalte, wird gar kein Vorgang geoeffnet.
        public static int Ausfuehren(IList<string> bericht)
        {
            // Each of the three tables must exist before columns are inspected; the first missing
            // one raises InvalidOperationException naming it, and no column is created.
            foreach (string tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                {
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tab + " fehlt; "
                        + "ein frueherer Schritt ist nicht gelaufen.");
                }
            }

            // Example: with the three tables present and none of the nineteen columns, all
            // nineteen are listed here and 19 is returned; a repeat run lists none.
            var fehlende = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (fehlende.Count == 0)
            {
                if (bericht != null)
                {
                    bericht.Add("steht bereits - Kaelte-Waerme-Kopplung (Anlagenzeile, Senkenseite, Ergebnis); nichts zu tun");
                }
                return 0;
            }

            // Report lines are collected here and passed to bericht only after Commit, so a run
            // that fails and rolls back adds no lines to bericht.
            var ausgabe = new System.Collections.Generic.List<string>();
            using (DbVorgang tx = DataRepository.Vorgang())
            {
                try
                {
                    // All statements run in one DbVorgang; Commit is reached only if every ALTER
                    // TABLE succeeds, otherwise Rollback runs and the original exception is
                    // rethrown.
                    foreach (var spalte in fehlende)
                    {
                        tx.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(spalte));
                        ausgabe.Add(spalte.Tabelle + "." + spalte.Spalte + " angelegt ("
                            + (spalte.Spalte == SPALTE_AKTIV ? "Vorgabe 0" : "leer") + ")");
                    }
                    tx.Commit();
                }
                catch
                {
                    tx.Rollback();
                    throw;
                }
            }
            if (bericht != null)
            {
                foreach (string zeile in ausgabe)
                {
                    bericht.Add(zeile);
                }
                bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            }
            // The number of columns created in this run; 0 was already returned above when none
            // were missing.
            return fehlende.Count;
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
