/*
 * Adds schema step 252: a nullable ID_Stamm reference column on the two project tables
 * Tab_Baustoff and Tab_Bauteilaufbau, two alias-name tables whose rows cascade with their catalog
 * master rows, and four indexes. Offen counts what is still missing and gates Ausfuehren.
 * Ausfuehren checks the prerequisite tables, then inside one DbVorgang creates the missing columns
 * and tables, creates the indexes and backfills references by unique name. It then commits, or
 * rolls back on any exception. Lesen and Setzen read and write a single reference and do nothing
 * when the column or the table name is not one of the two known ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 252: Baustoff und Aufbau erhalten einen RUECKVERWEIS auf
    /// den abgestimmten Katalogeintrag - ID_Stamm. Die Kopie bleibt nach der
    /// Uebernahme die Wahrheit; der Stammeintrag ist ihre Quelle.
    ///
    /// ID_Stamm ist nullbar: eine Kopie haelt ihre Form auch ohne Vorbild,
    /// und eine 0 (kein Katalog) waere irrefuehrend.
    ///
    /// Bewusst ohne Fremdschluessel: ein Fremdschluessel auf die Vereinigung
    /// der Stammtabellen gibt es nicht; der Rueckverweis ist Transparenz.
    /// Das Altnamen-Register traegt den CASCADE.
    /// </summary>
    public static class BauteilkatalogRueckverweisSchema
    {
        /// <summary>Die Schemanummer.</summary>
        public const int SCHRITT = 252;

        public const string SPALTE_ID_STAMM = "ID_Stamm";

        /// <summary>
        /// The two project tables that receive ID_Stamm; Katalog maps each one to its _STAMM master
        /// table.
        /// </summary>
        public const string TAB_BAUSTOFF = "Tab_Baustoff";
        public const string TAB_AUFBAU = "Tab_Bauteilaufbau";

        public const string TAB_BAUSTOFF_ALTNAME = "Tab_Baustoffaltname_STAMM";
        public const string TAB_AUFBAU_ALTNAME = "Tab_Bauteilaufbaualtname_STAMM";

        /// <summary>
        /// Gives the step number without culture-specific formatting, for use in the exception text
        /// of Ausfuehren.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Nullbarer Verweis ohne Fremdschluesselregel.</summary>
        public static readonly string TYP =
            "INTEGER CHECK (\"ID_Stamm\" IS NULL OR \"ID_Stamm\" > 0)";

        /// <summary>Tabelle, Spaltenname, SQL-Typ.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN =
            new (string Tabelle, string Spalte, string Typ)[]
            {
                (TAB_BAUSTOFF, SPALTE_ID_STAMM, TYP),
                (TAB_AUFBAU, SPALTE_ID_STAMM, TYP),
            };

        /// <summary>Das Altnamen-Register des Baustoffkatalogs.</summary>
        public static readonly string SQL_BAUSTOFF_ALTNAME =
            "CREATE TABLE \"Tab_Baustoffaltname_STAMM\" (\n" +
            "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
            "    \"ID_Baustoff\" INTEGER NOT NULL,\n" +
            "    \"Bezeichner\" TEXT NOT NULL CHECK (length(\"Bezeichner\") BETWEEN 1 AND 80),\n" +
            "    \"Hersteller\" TEXT CHECK (\"Hersteller\" IS NULL OR length(\"Hersteller\") <= 80),\n" +
            "    \"Quelle\" TEXT CHECK (\"Quelle\" IS NULL OR length(\"Quelle\") <= 120),\n" +
            "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n" +
            "    FOREIGN KEY (\"ID_Baustoff\") REFERENCES \"Tab_Baustoff_STAMM\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE\n" +
            ") STRICT";

        /// <summary>Das Altnamen-Register des Bauteilaufbaukatalogs.</summary>
        public static readonly string SQL_AUFBAU_ALTNAME =
            "CREATE TABLE \"Tab_Bauteilaufbaualtname_STAMM\" (\n" +
            "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
            "    \"ID_Aufbau\" INTEGER NOT NULL,\n" +
            "    \"Bezeichner\" TEXT NOT NULL CHECK (length(\"Bezeichner\") BETWEEN 1 AND 80),\n" +
            "    \"Quelle\" TEXT CHECK (\"Quelle\" IS NULL OR length(\"Quelle\") <= 120),\n" +
            "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n" +
            "    FOREIGN KEY (\"ID_Aufbau\") REFERENCES \"Tab_Bauteilaufbau_STAMM\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE\n" +
            ") STRICT";

        /// <summary>Name, SQL (IF NOT EXISTS: idempotent).</summary>
        public static readonly IReadOnlyList<(string Name, string Sql)> INDIZES =
            new (string Name, string Sql)[]
            {
                ("IX_Tab_Baustoff_ID_Stamm",
                    "CREATE INDEX IF NOT EXISTS \"IX_Tab_Baustoff_ID_Stamm\" ON \"Tab_Baustoff\" (\"ID_Stamm\")"),
                ("IX_Tab_Bauteilaufbau_ID_Stamm",
                    "CREATE INDEX IF NOT EXISTS \"IX_Tab_Bauteilaufbau_ID_Stamm\" ON \"Tab_Bauteilaufbau\" (\"ID_Stamm\")"),
                ("IX_Tab_Baustoffaltname_STAMM_ID_Baustoff",
                    "CREATE INDEX IF NOT EXISTS \"IX_Tab_Baustoffaltname_STAMM_ID_Baustoff\" ON \"Tab_Baustoffaltname_STAMM\" (\"ID_Baustoff\")"),
                ("IX_Tab_Bauteilaufbaualtname_STAMM_ID_Aufbau",
                    "CREATE INDEX IF NOT EXISTS \"IX_Tab_Bauteilaufbaualtname_STAMM_ID_Aufbau\" ON \"Tab_Bauteilaufbaualtname_STAMM\" (\"ID_Aufbau\")"),
            };

        /// <summary>Der Stammkatalog einer Projekttabelle.</summary>
        public static string Katalog(string projekttabelle) =>
            projekttabelle == TAB_BAUSTOFF ? "Tab_Baustoff_STAMM" : "Tab_Bauteilaufbau_STAMM";

        /// <summary>
        /// Needed because Katalog sends every name other than Tab_Baustoff to the Aufbau catalog,
        /// so an unknown table name would otherwise be silently queried against
        /// Tab_Bauteilaufbau_STAMM.
        /// </summary>
        private static bool Bekannt(string projekttabelle) =>
            projekttabelle == TAB_BAUSTOFF || projekttabelle == TAB_AUFBAU;

        /// <summary>
        /// Lists each master table beside its project table; Offen and Ausfuehren require all four
        /// tables to exist before anything is added.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[]
        {
            "Tab_Baustoff_STAMM", TAB_BAUSTOFF,
            "Tab_Bauteilaufbau_STAMM", TAB_AUFBAU,
        };

        /// <summary>
        /// Wie viele Teile des Schritts noch fehlen. Fehlt eine
        /// vorausgesetzte Tabelle: -1.
        /// </summary>
        public static int Offen()
        {
            // Passes the method group directly, so every listed table is checked and the first
            // missing one yields -1.
            if (!Voraussetzungen().All(DataRepository.TabelleVorhanden)) return -1;
            // Each of the two column entries adds 1 when its column is absent; the two alias
            // tables add up to 2 more below.
            int offen = SPALTEN.Count(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
            if (!DataRepository.TabelleVorhanden(TAB_BAUSTOFF_ALTNAME)) offen++;
            if (!DataRepository.TabelleVorhanden(TAB_AUFBAU_ALTNAME)) offen++;
            // Indexes are counted only once every column and table exists. Example: with one
            // column missing and no indexes, Offen returns 1, not 5.
            if (offen == 0)
                offen += INDIZES.Count(i => DataRepository.ExecuteScalar(
                    "SELECT 1 FROM sqlite_master WHERE type = 'index' AND name = ?",
                    new DbParam("@n", i.Name)) == null);
            return offen;
        }

        /// <summary>
        /// Vollstaendig is true only at exactly 0, so the -1 for a missing prerequisite also counts
        /// as incomplete.
        /// </summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>
        /// Kann die Anwendung den Rueckverweis lesen (schema-guarded)?
        /// </summary>
        public static bool Lesbar() =>
            SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));

        /// <summary>
        /// Sind beide Altnamen-Register vorhanden?
        /// </summary>
        public static bool AltnamenLesbar() =>
            DataRepository.TabelleVorhanden(TAB_BAUSTOFF_ALTNAME)
            && DataRepository.TabelleVorhanden(TAB_AUFBAU_ALTNAME);

        /// <summary>
        /// Traegt die Rueckverweise der KATALOG-Kopien nach, deren Bezeichner
        /// im Stamm genau EINMAL vorkommt, und liefert die Anzahl.
        /// Die Eindeutigkeit entscheidet der Name, beim Baustoff zusammen
        /// mit dem Hersteller.
        /// Der Aufrufer kapselt die Verbindung als einzigen Vorgang.
        /// </summary>
        public static int Nachtragen(DbVorgang v, string projekttabelle,
            IReadOnlyCollection<int> projekte = null)
        {
            // Unknown table names change nothing and report 0 rows.
            if (!Bekannt(projekttabelle)) return 0;
            string katalog = Katalog(projekttabelle);
            // Only the Baustoff comparison includes the manufacturer; "IS" rather than "=" lets
            // two NULL manufacturers match each other.
            bool baustoff = projekttabelle == TAB_BAUSTOFF;
            // Der Name und beim Baustoff der Hersteller.
            string treffer = "k.\"Bezeichner\" = p.\"Bezeichner\""
                + (baustoff ? " AND k.\"Hersteller\" IS p.\"Hersteller\"" : "");
            // A null list means every project; the IDs are written into the SQL as
            // invariant-culture integers.
            string nurProjekte = projekte == null ? "" :
                " AND p.\"ID_Projekt\" IN (" + string.Join(", ",
                    projekte.Select(x => x.ToString(CultureInfo.InvariantCulture))) + ")";
            // An empty list selects no project, so the method returns 0 before the UPDATE runs
            // rather than building an empty "IN ()" clause.
            if (projekte != null && projekte.Count == 0) return 0;
            // Only rows with no reference yet and Herkunft 'KATALOG' are touched, so existing
            // references are never overwritten. The COUNT subquery drops every ambiguous name.
            // Example: if "Kalkputz" with the same manufacturer appears twice in the catalog, the
            // count is 2 and the copy stays NULL. If it appears once, MIN(ID) is simply that one
            // row's ID. The result is whatever v.Ausfuehren returns for this UPDATE.
            return v.Ausfuehren(
                "UPDATE \"" + projekttabelle + "\" AS p SET \"ID_Stamm\" = " +
                "(SELECT MIN(k.\"ID\") FROM \"" + katalog + "\" k WHERE " + treffer + ") " +
                "WHERE p.\"ID_Stamm\" IS NULL AND p.\"Herkunft\" = ?" + nurProjekte +
                " AND (SELECT COUNT(*) FROM \"" + katalog + "\" k WHERE " + treffer + ") = 1",
                new DbParam("@h", "KATALOG"));
        }

        /// <summary>
        /// Liest den Rueckverweis einer Kopie; null ohne Spalte oder ohne
        /// Eintrag (schema-guarded).
        /// </summary>
        public static int? Lesen(string projekttabelle, int idKopie)
        {
            // Returns null before touching SQL when the column is absent, so callers can read on
            // an older schema.
            if (!Lesbar()) return null;
            if (!Bekannt(projekttabelle)) return null;
            // The inner join with the catalog also gives null when ID_Stamm points at a catalog
            // row that no longer exists, because there is no foreign key to keep the reference
            // valid.
            object wert = DataRepository.ExecuteScalar(
                "SELECT k.\"ID\" FROM \"" + projekttabelle + "\" p INNER JOIN \""
                + Katalog(projekttabelle) + "\" k ON k.\"ID\" = p.\"ID_Stamm\" WHERE p.\"ID\" = ?",
                new DbParam("@id", idKopie));
            // Both a missing row and a NULL column value map to null; any other value is converted
            // to int.
            return wert == null || wert == DBNull.Value
                ? (int?)null
                : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die eine Schreibstelle fuer den Rueckverweis (schema-guarded):
        /// ohne lesbare Spalte, ohne Kopie oder ohne Vorbild ist es ein
        /// Nichts.
        /// </summary>
        internal static void Setzen(DbVorgang v, string projekttabelle,
            int idKopie, int idStamm, bool lesbar)
        {
            // The caller passes lesbar, usually from Lesbar, so the schema check is not repeated
            // per write. Zero or negative IDs are ignored, matching the column check that allows
            // only NULL or values above 0.
            if (!lesbar || idKopie <= 0 || idStamm <= 0) return;
            if (!Bekannt(projekttabelle)) return;
            // Writes through the caller's DbVorgang, so the change commits or rolls back with the
            // caller's other work.
            v.Ausfuehren(
                "UPDATE \"" + projekttabelle + "\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ?",
                new DbParam("@s", idStamm), new DbParam("@id", idKopie));
        }

        /// <summary>
        /// Returns how many columns and tables were created in this run; indexes and backfilled
        /// rows are reported in bericht but not counted.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Throws rather than returning -1 as Offen would, naming the first missing
            // prerequisite table.
            foreach (string t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr
                        + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Offen is 0 only when columns, tables and all four indexes already exist, so a repeat
            // run is a no-op with a report line.
            if (Offen() == 0)
            {
                bericht?.Add("steht bereits - Rueckverweis ID_Stamm an Baustoff und Aufbau, Altnamen der Bereinigung; nichts zu tun");
                return 0;
            }

            int angelegt = 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Each column is checked individually, so a run interrupted after the first
                    // column only adds the second one.
                    foreach (var s in SPALTEN)
                        if (!DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte))
                        {
                            // Ohne NOT NULL und ohne Fremdschluesselregel.
                            v.Ausfuehren(
                                KaelteWaermeKopplungSchema.Anlegen((s.Tabelle, s.Spalte, s.Typ)));
                            angelegt++;
                            bericht?.Add(s.Tabelle + "." + s.Spalte
                                + " angelegt (nullbar, ohne Fremdschluessel)");
                        }

                    // Runs the two CREATE TABLE statements only for tables that are absent,
                    // because the SQL has no IF NOT EXISTS.
                    foreach (var t in new[]
                    {
                        (Name: TAB_BAUSTOFF_ALTNAME, Sql: SQL_BAUSTOFF_ALTNAME),
                        (Name: TAB_AUFBAU_ALTNAME, Sql: SQL_AUFBAU_ALTNAME),
                    })
                        if (!DataRepository.TabelleVorhanden(t.Name))
                        {
                            v.Ausfuehren(t.Sql);
                            angelegt++;
                            bericht?.Add(t.Name + " angelegt");
                        }

                    // Runs all index statements unconditionally; IF NOT EXISTS makes the existing
                    // ones harmless, and the tables they index exist by this point.
                    foreach (var i in INDIZES)
                        v.Ausfuehren(i.Sql);

                    // Der Nachtrag liest den Stamm und die Kopien und
                    // schreibt in derselben Verbindung.
                    int baustoffe = Nachtragen(v, TAB_BAUSTOFF);
                    // Runs after the columns exist, because the UPDATE writes ID_Stamm; new copies
                    // start NULL and are matched here.
                    int aufbauten = Nachtragen(v, TAB_AUFBAU);
                    bericht?.Add("Nachtrag ueber den Namen (nur eindeutig): "
                        + baustoffe.ToString(CultureInfo.InvariantCulture) + " Baustoff-, "
                        + aufbauten.ToString(CultureInfo.InvariantCulture) + " Aufbaukopie(n)");
                    // Commits only after both backfills succeed, so the schema changes and the
                    // backfill land together.
                    v.Commit();
                }
                catch
                {
                    // Any exception discards everything executed through v in this run and is then
                    // rethrown to the caller.
                    v.Rollback();
                    throw;
                }
            }

            bericht?.Add("kein Rechenweg liest den Rueckverweis, der Referenzlauf bleibt byte-gleich");
            return angelegt;
        }
    }
}
