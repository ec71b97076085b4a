/*
 * Builds the SQLite STRICT table definitions for sorption chiller data: a master and a project
 * table with the same technical columns, each with its own characteristic grid. It also maps the
 * stored key texts to and from their enums. Ausfuehren checks the three tables referenced by
 * foreign keys, then creates only the tables from Tabellen that are still missing, in one
 * transaction, without touching existing rows. Vollstaendig checks every table against the column
 * lists Fachspalten and KennlinienSpalten; these lists have to be kept in step with the DDL
 * helpers by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 260: die Sorptionskaeltemaschine. Ein Stamm unter
    /// Tab_Kaeltemaschine_STAMM, ein Projektgegenstueck unter Tab_Kaeltemaschine,
    /// beide mit denselben Fachspalten, dazu je ein Kennlinienraster.
    ///
    /// OHNE DML an den Bestandsdaten: der Schritt legt nur fehlende Tabellen leer an.
    /// </summary>
    public static class SorptionskaelteSchema
    {
        /// <summary>
        /// Step number, used in the error text through Nr.
        /// </summary>
        public const int SCHRITT = 260;

        // --- Tabellen ---
        public const string TAB_STAMM = "Tab_Kaeltemaschine_Sorption_STAMM";
        public const string TAB_PROJEKT = "Tab_Kaeltemaschine_Sorption";
        public const string TAB_KENNDATEN_STAMM = "Tab_Kenndaten_Sorption_STAMM";
        public const string TAB_KENNDATEN = "Tab_Kenndaten_Sorption";

        // --- gemeinsame Fachspalten von Stamm und Projekt ---
        public const string SPALTE_ID_KAELTEMASCHINE = "ID_Kaeltemaschine";
        /// <summary>
        /// The columns from here to SPALTE_BRENNER_WIRKUNGSGRAD go into both the master and the
        /// project table through Fachspaltentext and are listed again in Fachspalten.
        /// </summary>
        public const string SPALTE_BAUART = "Sorption_Bauart";
        public const string SPALTE_ANTRIEBSMEDIUM = "Antriebsmedium";
        public const string SPALTE_NENN_WAERMEVERHAELTNIS = "Nenn_Waermeverhaeltnis";
        public const string SPALTE_NENN_ANTRIEB = "Nenn_Antrieb_C";
        public const string SPALTE_NENN_ANTRIEB_SPREIZUNG = "Nenn_Antrieb_Spreizung_K";
        public const string SPALTE_NENN_KUEHLWASSER = "Nenn_Kuehlwasser_C";
        public const string SPALTE_NENN_KUEHLWASSER_SPREIZUNG = "Nenn_Kuehlwasser_Spreizung_K";
        public const string SPALTE_NENN_KALTWASSER = "Nenn_Kaltwasser_C";
        public const string SPALTE_NENN_KALTWASSER_SPREIZUNG = "Nenn_Kaltwasser_Spreizung_K";
        public const string SPALTE_ANTRIEB_MIN = "Antrieb_Min_C";
        public const string SPALTE_ANTRIEB_MAX = "Antrieb_Max_C";
        public const string SPALTE_KUEHLWASSER_MIN = "Kuehlwasser_Min_C";
        public const string SPALTE_KUEHLWASSER_MAX = "Kuehlwasser_Max_C";
        public const string SPALTE_HILFSSTROM = "Hilfsstrom_kW";
        public const string SPALTE_ANFAHRVERLUST = "Anfahrverlust_kWh";
        public const string SPALTE_MINDESTLAUFZEIT = "Mindestlaufzeit_min";
        public const string SPALTE_KENNLINIE_A = "Kennlinie_a";
        public const string SPALTE_KENNLINIE_E = "Kennlinie_e";
        public const string SPALTE_KENNLINIE_SE_REL = "Kennlinie_sE_rel";
        public const string SPALTE_KENNLINIE_RE_REL = "Kennlinie_rE_rel";
        public const string SPALTE_KENNLINIE_SG_REL = "Kennlinie_sG_rel";
        public const string SPALTE_KENNLINIE_RG_REL = "Kennlinie_rG_rel";
        public const string SPALTE_KENNLINIE_HERKUNFT = "Kennlinie_Herkunft";
        public const string SPALTE_KENNLINIE_GUETE = "Kennlinie_Guete";
        public const string SPALTE_BRENNER_WIRKUNGSGRAD = "Brenner_Wirkungsgrad";

        // --- Kennlinienraster ---
        public const string SPALTE_ANTRIEB_C = "Antrieb_C";
        /// <summary>
        /// Grid columns shared by both characteristic tables through Kennlinientext and listed
        /// again in KennlinienSpalten.
        /// </summary>
        public const string SPALTE_KUEHLWASSER_C = "Kuehlwasser_C";
        public const string SPALTE_KALTWASSER_C = "Kaltwasser_C";
        public const string SPALTE_KAELTELEISTUNG = "Kaelteleistung_kW";
        public const string SPALTE_ANTRIEBSWAERME = "Antriebswaerme_kW";

        // --- zulaessige Schluesselwerte ---
        public static readonly IReadOnlyList<string> BAUARTEN = Enum.GetValues(typeof(SorptionsBauart))
            .Cast<SorptionsBauart>().Select(Sorptionskaeltemaschine.Schluessel).ToArray();
        /// <summary>
        /// The position in ANTRIEBSMEDIEN and HERKUENFTE is the enum ordinal: Schluessel indexes
        /// these lists and the ...Aus methods cast the index back, so reordering an entry changes
        /// which text an enum value stores. BAUARTEN follows the order of Enum.GetValues in the
        /// same way.
        /// </summary>
        public static readonly IReadOnlyList<string> ANTRIEBSMEDIEN = new[] { "HEIZWASSER", "DAMPF", "ABGAS", "DIREKT" };
        public static readonly IReadOnlyList<string> HERKUENFTE = new[] { "TYPKENNFELD", "DATENBLATT", "TABELLE", "KURVEN" };
        /// <summary>
        /// Named copies of the list entries; the spelling must match exactly, since lookups compare
        /// ordinally.
        /// </summary>
        public const string ANTRIEBSMEDIUM_HEIZWASSER = "HEIZWASSER";
        public const string ANTRIEBSMEDIUM_DAMPF = "DAMPF";
        public const string ANTRIEBSMEDIUM_ABGAS = "ABGAS";
        public const string ANTRIEBSMEDIUM_DIREKT = "DIREKT";
        public const string HERKUNFT_TYPKENNFELD = "TYPKENNFELD";
        public const string HERKUNFT_DATENBLATT = "DATENBLATT";
        public const string HERKUNFT_TABELLE = "TABELLE";
        public const string HERKUNFT_KURVEN = "KURVEN";

        /// <summary>Schluessel eines Enumwerts.</summary>
        public static string Schluessel(SorptionsAntriebsmedium m) => ANTRIEBSMEDIEN[(int)m];

        /// <summary>
        /// An ordinal outside the list, such as an integer above 3 cast to the enum, throws instead
        /// of giving a key.
        /// </summary>
        public static string Schluessel(SorptionsKennlinienherkunft h) => HERKUENFTE[(int)h];

        /// <summary>Umkehrung mit null fuer fremde Schluessel.</summary>
        public static SorptionsBauart? BauartAus(string schluessel)
        {
            // The index is cast straight to the enum, which inverts Schluessel only while the enum
            // values run 0, 1, 2 … in list order.
            int i = Index(BAUARTEN, schluessel);
            return i >= 0 ? (SorptionsBauart?)i : null;
        }

        public static SorptionsAntriebsmedium? AntriebsmediumAus(string schluessel)
        {
            int i = Index(ANTRIEBSMEDIEN, schluessel);
            return i >= 0 ? (SorptionsAntriebsmedium?)i : null;
        }

        public static SorptionsKennlinienherkunft? HerkunftAus(string schluessel)
        {
            int i = Index(HERKUENFTE, schluessel);
            return i >= 0 ? (SorptionsKennlinienherkunft?)i : null;
        }

        private static int Index(IReadOnlyList<string> werte, string schluessel)
        {
            // Null, empty or blank input gives -1, which the callers turn into null.
            if (string.IsNullOrWhiteSpace(schluessel)) return -1;
            // Surrounding blanks are trimmed, but the comparison is ordinal and case-sensitive: "
            // DAMPF " gives 1, "Dampf" gives -1.
            string s = schluessel.Trim();
            for (int i = 0; i < werte.Count; i++)
                if (string.Equals(werte[i], s, StringComparison.Ordinal)) return i;
            return -1;
        }

        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>Die Schluesselwerte als SQL-Literalliste.</summary>
        private static string Liste(IEnumerable<string> werte)
            => string.Join(",", werte.Select(w => "'" + w + "'"));

        /// <summary>
        /// Example for column X with values A and B: a TEXT column X with CHECK (X IS NULL OR X IN
        /// ('A','B')), followed by a comma and newline. The values are placed between the quotes as
        /// they are.
        /// </summary>
        private static string Menge(string spalte, IEnumerable<string> werte)
            => "    " + Q(spalte) + " TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (" + Liste(werte) + ")),\n";

        /// <summary>
        /// Each column helper ends with a comma and newline so the pieces can be chained; the last
        /// item before the closing bracket must come from a part without one, such as Pruefungen or
        /// Kennlinientext.
        /// </summary>
        private static string Positiv(string spalte)
            => "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " > 0),\n";

        private static string NichtNegativ(string spalte)
            => "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0),\n";

        /// <summary>
        /// A column without a CHECK: NULL and any real number are accepted.
        /// </summary>
        private static string Frei(string spalte) => "    " + Q(spalte) + " REAL,\n";

        private static string Fachspaltentext()
        {
            // This order sets the column order of the created tables; every column added here must
            // also go into Fachspalten, or Vollstaendig will not look for it.
            return Menge(SPALTE_BAUART, BAUARTEN)
                + Menge(SPALTE_ANTRIEBSMEDIUM, ANTRIEBSMEDIEN)
                + Positiv(SPALTE_NENN_WAERMEVERHAELTNIS)
                + Frei(SPALTE_NENN_ANTRIEB)
                + Positiv(SPALTE_NENN_ANTRIEB_SPREIZUNG)
                + Frei(SPALTE_NENN_KUEHLWASSER)
                + Positiv(SPALTE_NENN_KUEHLWASSER_SPREIZUNG)
                + Frei(SPALTE_NENN_KALTWASSER)
                + Positiv(SPALTE_NENN_KALTWASSER_SPREIZUNG)
                + Frei(SPALTE_ANTRIEB_MIN) + Frei(SPALTE_ANTRIEB_MAX)
                + Frei(SPALTE_KUEHLWASSER_MIN) + Frei(SPALTE_KUEHLWASSER_MAX)
                + NichtNegativ(SPALTE_HILFSSTROM) + NichtNegativ(SPALTE_ANFAHRVERLUST)
                + "    " + Q(SPALTE_MINDESTLAUFZEIT) + " INTEGER CHECK (" + Q(SPALTE_MINDESTLAUFZEIT) + " IS NULL OR " + Q(SPALTE_MINDESTLAUFZEIT) + " >= 0),\n"
                // Kennlinienanpassung ohne Bereichspruefung
                + Frei(SPALTE_KENNLINIE_A) + Frei(SPALTE_KENNLINIE_E)
                + Frei(SPALTE_KENNLINIE_SE_REL) + Frei(SPALTE_KENNLINIE_RE_REL)
                + Frei(SPALTE_KENNLINIE_SG_REL) + Frei(SPALTE_KENNLINIE_RG_REL)
                + Menge(SPALTE_KENNLINIE_HERKUNFT, HERKUENFTE)
                + NichtNegativ(SPALTE_KENNLINIE_GUETE)
                + Positiv(SPALTE_BRENNER_WIRKUNGSGRAD);
        }

        /// <summary>Min kleiner gleich Max, wo beide gefuehrt werden.</summary>
        private static string Pruefungen()
        {
            // Each check passes when either bound is NULL, so a lone minimum or maximum is
            // accepted; with both set, for example 70 and 95, the minimum must not exceed the
            // maximum. The last line has no trailing comma because it closes the column list.
            return "    CHECK (" + Q(SPALTE_ANTRIEB_MIN) + " IS NULL OR " + Q(SPALTE_ANTRIEB_MAX) + " IS NULL OR " + Q(SPALTE_ANTRIEB_MIN) + " <= " + Q(SPALTE_ANTRIEB_MAX) + "),\n"
                + "    CHECK (" + Q(SPALTE_KUEHLWASSER_MIN) + " IS NULL OR " + Q(SPALTE_KUEHLWASSER_MAX) + " IS NULL OR " + Q(SPALTE_KUEHLWASSER_MIN) + " <= " + Q(SPALTE_KUEHLWASSER_MAX) + ")";
        }

        private static string Kennlinientext()
        {
            // The three temperatures identify a grid point and are required; the two outputs may
            // be NULL but never negative. There is no trailing comma, so callers add one when more
            // lines follow.
            return "    " + Q(SPALTE_ANTRIEB_C) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_KUEHLWASSER_C) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_KALTWASSER_C) + " REAL NOT NULL,\n"
                + "    " + Q(SPALTE_KAELTELEISTUNG) + " REAL CHECK (" + Q(SPALTE_KAELTELEISTUNG) + " IS NULL OR " + Q(SPALTE_KAELTELEISTUNG) + " >= 0),\n"
                + "    " + Q(SPALTE_ANTRIEBSWAERME) + " REAL CHECK (" + Q(SPALTE_ANTRIEBSWAERME) + " IS NULL OR " + Q(SPALTE_ANTRIEBSWAERME) + " >= 0)";
        }

        /// <summary>Das Kennlinienraster des Stamms, eindeutig je Kaeltemaschine und
        /// Rasterpunkt.</summary>
        public static string SqlCreateKenndatenStamm()
        {
            // Through the cascade, deleting a master chiller removes its grid rows, and
            // renumbering it updates them. UNIQUE over chiller and the three temperatures allows
            // one row per grid point, so inserting the same point twice fails.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_KENNDATEN_STAMM) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL REFERENCES " + Q("Tab_Kaeltemaschine_STAMM") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Kennlinientext() + ",\n"
                + "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n"
                + "    UNIQUE (" + Q(SPALTE_ID_KAELTEMASCHINE) + ", " + Q(SPALTE_ANTRIEB_C) + ", " + Q(SPALTE_KUEHLWASSER_C) + ", " + Q(SPALTE_KALTWASSER_C) + ")\n"
                + ") STRICT";
        }

        /// <summary>Das Projektgegenstueck des Rasters, kaskadierend an Projekt und
        /// Kaeltemaschine.</summary>
        public static string SqlCreateKenndaten()
        {
            // The same grid as the master version, but tied to a project and a project chiller,
            // each with cascade, and without a ReadOnly column.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_KENNDATEN) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    \"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL REFERENCES " + Q("Tab_Kaeltemaschine") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Kennlinientext() + ",\n"
                + "    UNIQUE (" + Q(SPALTE_ID_KAELTEMASCHINE) + ", " + Q(SPALTE_ANTRIEB_C) + ", " + Q(SPALTE_KUEHLWASSER_C) + ", " + Q(SPALTE_KALTWASSER_C) + ")\n"
                + ") STRICT";
        }

        /// <summary>Der Sorptionsstamm, eins zu eins an Tab_Kaeltemaschine_STAMM.</summary>
        public static string SqlCreateStamm()
        {
            // The UNIQUE foreign key allows at most one sorption row per master chiller. ReadOnly
            // accepts only 0 or 1 and defaults to 0, and Pruefungen closes the column list.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q("Tab_Kaeltemaschine_STAMM") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n"
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        public static string SqlCreateProjekt()
        {
            // The project counterpart has the same technical columns and range checks, with one
            // row per project chiller. A row is deleted together with its project or chiller, and
            // there is no ReadOnly column.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    \"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + "    " + Q(SPALTE_ID_KAELTEMASCHINE) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q("Tab_Kaeltemaschine") + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        /// <summary>Alle vier Tabellen in der Reihenfolge ihrer Voraussetzungen.</summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen()
        {
            // Ausfuehren creates missing tables in this order; the key is the name used for the
            // existence check and the report, and the value is the DDL.
            return new[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt()),
                new KeyValuePair<string, string>(TAB_KENNDATEN_STAMM, SqlCreateKenndatenStamm()),
                new KeyValuePair<string, string>(TAB_KENNDATEN, SqlCreateKenndaten()),
            };
        }

        /// <summary>Die Tabellen, die vor diesem Schritt stehen muessen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
            => new[] { "Tab_Projekt", "Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine" };

        /// <summary>
        /// Looks only at the project table, so it can be true while other tables of this step are
        /// still missing.
        /// </summary>
        public static bool TabelleVorhanden() => Vorhanden(TAB_PROJEKT);

        /// <summary>
        /// Any repository exception counts as absent through the wrappers below; the ID, foreign
        /// key and ReadOnly columns are not in the lists and are not checked.
        /// </summary>
        public static bool Vollstaendig()
            => Tabellen().All(t => Vorhanden(t.Key))
            && Fachspalten.All(s => SpalteVorhanden(TAB_STAMM, s) && SpalteVorhanden(TAB_PROJEKT, s))
            && KennlinienSpalten.All(s => SpalteVorhanden(TAB_KENNDATEN_STAMM, s) && SpalteVorhanden(TAB_KENNDATEN, s));

        /// <summary>Lauf: fehlende Tabellen anlegen, vorhandene unveraendert lassen;
        /// kein DML an Bestandsdaten, keine Saat. Liefert die Zahl der angelegten
        /// Tabellen.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // A missing prerequisite throws before anything is created, since the foreign keys in
            // the DDL reference these three tables.
            foreach (string voraus in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(voraus))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraus
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // This check calls DataRepository directly, so an exception here propagates instead of
            // counting as absent. A table that exists but lacks a column is left as it is, and
            // Vollstaendig then still reports false.
            var fehlend = Tabellen().Where(t => !DataRepository.TabelleVorhanden(t.Key)).ToList();
            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - Sorptionsdaten der Kaeltemaschine; nichts zu tun");
                return 0;
            }

            // All CREATE statements share one transaction; a failure rolls back every table
            // created in this run and rethrows.
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in fehlend)
                    {
                        v.Ausfuehren(t.Value);
                        bericht?.Add(t.Key + " angelegt (STRICT, leer)");
                    }
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            bericht?.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            return fehlend.Count;
        }

        /// <summary>
        /// Turns a failing existence check into false, so that Vollstaendig answers instead of
        /// throwing.
        /// </summary>
        private static bool Vorhanden(string tabelle)
        {
            try { return DataRepository.TabelleVorhanden(tabelle); }
            catch (Exception) { return false; }
        }

        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Must list exactly the columns built by Fachspaltentext; Vollstaendig requires each one
        /// in both TAB_STAMM and TAB_PROJEKT.
        /// </summary>
        public static readonly string[] Fachspalten = new[]
        {
            SPALTE_BAUART, SPALTE_ANTRIEBSMEDIUM,
            SPALTE_NENN_WAERMEVERHAELTNIS,
            SPALTE_NENN_ANTRIEB, SPALTE_NENN_ANTRIEB_SPREIZUNG,
            SPALTE_NENN_KUEHLWASSER, SPALTE_NENN_KUEHLWASSER_SPREIZUNG,
            SPALTE_NENN_KALTWASSER, SPALTE_NENN_KALTWASSER_SPREIZUNG,
            SPALTE_ANTRIEB_MIN, SPALTE_ANTRIEB_MAX, SPALTE_KUEHLWASSER_MIN, SPALTE_KUEHLWASSER_MAX,
            SPALTE_HILFSSTROM, SPALTE_ANFAHRVERLUST, SPALTE_MINDESTLAUFZEIT,
            SPALTE_KENNLINIE_A, SPALTE_KENNLINIE_E,
            SPALTE_KENNLINIE_SE_REL, SPALTE_KENNLINIE_RE_REL,
            SPALTE_KENNLINIE_SG_REL, SPALTE_KENNLINIE_RG_REL,
            SPALTE_KENNLINIE_HERKUNFT, SPALTE_KENNLINIE_GUETE, SPALTE_BRENNER_WIRKUNGSGRAD,
        };

        /// <summary>
        /// Must list exactly the columns built by Kennlinientext; Vollstaendig requires each one in
        /// both grid tables.
        /// </summary>
        public static readonly string[] KennlinienSpalten = new[]
        {
            SPALTE_ANTRIEB_C, SPALTE_KUEHLWASSER_C, SPALTE_KALTWASSER_C,
            SPALTE_KAELTELEISTUNG, SPALTE_ANTRIEBSWAERME,
        };
    }
}
