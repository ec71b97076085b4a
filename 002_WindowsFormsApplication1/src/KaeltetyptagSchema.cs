/*
 * Builds the SQLite DDL for the two cold-model typical-day tables and their two indexes. It checks
 * what already exists through DataRepository and sqlite_master, and creates only the missing
 * objects. Ausfuehren first requires the project table and the Tab_Kaeltebedarf header table. It
 * then collects the missing tables and indexes, in list order, and runs them together in one
 * transaction. It returns how many objects it created and appends report lines to the optional
 * list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// SCHRITT 236 (Kaeltemodell): die Typtage, ein Tageslastgang (24 Stunden) je Typtag und Kaeltebedarf
    /// (Nr 1..6), plus die Matrix, die je Monat und Tagesart einem Kaeltebedarf einen Typtag zuordnet.
    /// Dazu ein Index auf ID_Projekt am Typtag und einer auf ID_Kaeltetyptag an der Matrix.
    /// </summary>
    public static class KaeltetyptagSchema
    {
        /// <summary>
        /// Appears as text in the error message of Ausfuehren, through Nr.
        /// </summary>
        public const int SCHRITT = 236;

        public const string TAB_TYPTAG = "Tab_Kaeltetyptag";
        public const string TAB_MATRIX = "Tab_Kaeltetyptag_Matrix";
        /// <summary>
        /// The header table is not created here. It is only a foreign-key target and a prerequisite
        /// checked in Ausfuehren.
        /// </summary>
        public const string TAB_KOPF   = "Tab_Kaeltebedarf";

        public const string SPALTE_ID_KAELTEBEDARF = "ID_Kaeltebedarf";
        public const string SPALTE_ID_TYPTAG       = "ID_Kaeltetyptag";
        public const string SPALTE_NR              = "Nr";
        public const string SPALTE_TAGESMENGE      = "Tagesmenge";
        public const string SPALTE_MONAT           = "Monat";
        public const string SPALTE_TAGESART        = "Tagesart";

        /// <summary>Die hoechste Typtag-Nummer je Kaeltebedarf.</summary>
        public const int NR_MAX = 6;

        public const int STUNDEN = 24;
        public const int MONATE  = 12;

        /// <summary>Die Tagesarten der Matrix, in Indexfolge.</summary>
        public static readonly IReadOnlyList<string> TAGESARTEN = new[] { TAGESART_WERKTAG, TAGESART_SAMSTAG, TAGESART_SONNTAG };
        public const  string TAGESART_WERKTAG = "werktag";
        public const  string TAGESART_SAMSTAG = "samstag";
        public const  string TAGESART_SONNTAG = "sonntag";

        /// <summary>
        /// Ends with a comma and a newline so it can sit between other column lines. Only the
        /// typical-day table uses it; the matrix has no project column.
        /// </summary>
        const string PROJEKT_FK =
            "    \"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n";

        /// <summary>
        /// Wraps a name in double quotes so SQLite reads it as an identifier. The bare-digit hour
        /// columns need this, for example Q(Stunde(7)) gives "7" in quotes.
        /// </summary>
        static string Q(string s) => "\"" + s + "\"";

        /// <summary>Der Spaltenname der Stunde h (1..24).</summary>
        public static string Stunde(int h) => h.ToString(CultureInfo.InvariantCulture);

        /// <summary>Der Lastgang je Typtag: 24 Stundenspalten (REAL >= 0, DEFAULT 0) und die Tagesmenge (REAL >= 0, DEFAULT 1).</summary>
        public static string SqlTyptag()
        {
            var b = new StringBuilder();
            b.Append("CREATE TABLE IF NOT EXISTS " + Q(TAB_TYPTAG) + " (\n");
            b.Append("    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n");
            b.Append(PROJEKT_FK);
            b.Append("    " + Q(SPALTE_ID_KAELTEBEDARF) + " INTEGER NOT NULL REFERENCES " + Q(TAB_KOPF) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n");
            b.Append("    " + Q(SPALTE_NR) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_NR) + " >= 1 AND " + Q(SPALTE_NR) + " <= " + NR_MAX.ToString(CultureInfo.InvariantCulture) + "),\n");
            b.Append("    \"Bezeichner\" TEXT NOT NULL,\n");
            // Adds columns "1" through "24". Each column line ends with a comma; the UNIQUE line
            // below is the last entry and has none.
            for (int h = 1; h <= STUNDEN; h++)
                b.Append("    " + Q(Stunde(h)) + " REAL NOT NULL DEFAULT 0 CHECK (" + Q(Stunde(h)) + " >= 0),\n");
            b.Append("    " + Q(SPALTE_TAGESMENGE) + " REAL NOT NULL DEFAULT 1 CHECK (" + Q(SPALTE_TAGESMENGE) + " >= 0),\n");
            // Together with the Nr check (1..NR_MAX), this allows at most six typical days per
            // cold demand.
            b.Append("    UNIQUE (" + Q(SPALTE_ID_KAELTEBEDARF) + ", " + Q(SPALTE_NR) + ")\n");
            b.Append(") STRICT");
            return b.ToString();
        }

        /// <summary>Die Monatsmatrix (Monat 1..12, Tagesart aus TAGESARTEN). Unique nach (Kaeltebedarf, Monat, Tagesart).</summary>
        public static string SqlMatrix()
        {
            // With Monat limited to 1..12 and three allowed Tagesart values, the UNIQUE constraint
            // allows at most 36 rows per cold demand. The IN list is built from the three
            // constants, so it must match TAGESARTEN.
            return
                "CREATE TABLE IF NOT EXISTS " + Q(TAB_MATRIX) + " (\n" +
                "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
                "    " + Q(SPALTE_ID_KAELTEBEDARF) + " INTEGER NOT NULL REFERENCES " + Q(TAB_KOPF) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n" +
                "    " + Q(SPALTE_MONAT) + " INTEGER NOT NULL CHECK (" + Q(SPALTE_MONAT) + " >= 1 AND " + Q(SPALTE_MONAT) + " <= " + MONATE.ToString(CultureInfo.InvariantCulture) + "),\n" +
                "    " + Q(SPALTE_TAGESART) + " TEXT NOT NULL CHECK (" + Q(SPALTE_TAGESART) + " IN ('" + TAGESART_WERKTAG + "','" + TAGESART_SAMSTAG + "','" + TAGESART_SONNTAG + "')),\n" +
                "    " + Q(SPALTE_ID_TYPTAG) + " INTEGER NOT NULL REFERENCES " + Q(TAB_TYPTAG) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n" +
                "    UNIQUE (" + Q(SPALTE_ID_KAELTEBEDARF) + ", " + Q(SPALTE_MONAT) + ", " + Q(SPALTE_TAGESART) + ")\n" +
                ") STRICT";
        }

        /// <summary>
        /// The typical-day table comes first because the matrix references it by foreign key.
        /// Ausfuehren keeps this order when it creates the tables.
        /// </summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen() => new[]
        {
            new KeyValuePair<string, string>(TAB_TYPTAG, SqlTyptag()),
            new KeyValuePair<string, string>(TAB_MATRIX, SqlMatrix())
        };

        /// <summary>Die Indizes: ID_Projekt am Typtag, ID_Kaeltetyptag an der Matrix; idempotent (IF NOT EXISTS).</summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Indizes() => new[]
        {
            Index("IX_Tab_Kaeltetyptag_ID_Projekt", TAB_TYPTAG, "\"ID_Projekt\""),
            Index("IX_Tab_Kaeltetyptag_Matrix_ID_Kaeltetyptag", TAB_MATRIX, Q(SPALTE_ID_TYPTAG))
        };

        /// <summary>
        /// The spalten argument is inserted as given, so callers must pass names that are already
        /// quoted.
        /// </summary>
        static KeyValuePair<string, string> Index(string name, string tabelle, string spalten)
        {
            return new KeyValuePair<string, string>(name,
                "CREATE INDEX IF NOT EXISTS " + Q(name) + " ON " + Q(tabelle) + " (" + spalten + ")");
        }

        /// <summary>Die Tabellen, die frueher laufen muessen: Projekt (FK) und der Kopf Tab_Kaeltebedarf.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { "Tab_Projekt", TAB_KOPF };

        /// <summary>
        /// Checks only the tables. SchemaVollstaendig also checks the indexes.
        /// </summary>
        public static bool TabellenVorhanden()
        {
            return DataRepository.TabelleVorhanden(TAB_TYPTAG)
                   && DataRepository.TabelleVorhanden(TAB_MATRIX);
        }

        /// <summary>Die Tabellen stehen und beide Indizes ebenso (Indexname laut sqlite_master).</summary>
        public static bool SchemaVollstaendig()
        {
            if (!TabellenVorhanden()) return false;
            // Returns false at the first missing index name, so a table without its index counts
            // as incomplete.
            foreach (var i in Indizes())
                if (!IndexVorhanden(i.Key)) return false;
            return true;
        }

        /// <summary>Der Stand "vollstaendig": die Tabellen und beide Indizes stehen.</summary>
        public static bool Vollstaendig() => SchemaVollstaendig();

        static bool IndexVorhanden(string name)
        {
            // Counts index entries with exactly this name. An index with the same name on a
            // different table would also count.
            object v = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = ?",
                new DbParam("@n", name));
            // A null or DBNull result counts as absent rather than causing an exception.
            return v != null && v != DBNull.Value && Convert.ToInt32(v, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>Index der Tagesart in TAGESARTEN (0..2), sonst -1.</summary>
        public static int TagesartIndex(string tagesart)
        {
            // Ordinal comparison is case-sensitive. "werktag" gives 0 and "Sonntag" gives -1.
            for (int i = 0; i < TAGESARTEN.Count; i++)
                if (string.Equals(TAGESARTEN[i], tagesart, StringComparison.Ordinal)) return i;
            return -1;
        }

        /// <summary>
        /// Die Anlage: Tab_Kaeltetyptag und Tab_Kaeltetyptag_Matrix mit ihren Indizes. Fehlendes wird nachgeholt,
        /// Vorhandenes bleibt unangetastet; alles in einem Vorgang. Gibt die Zahl der angelegten Objekte zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // All prerequisites are checked before any read of the own objects or any write. A
            // missing one throws, and nothing is created.
            foreach (string noetig in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(noetig))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + noetig + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            var fehlt = new List<KeyValuePair<string, string>>();              // Berichtszeile, Anweisung - in Listenfolge
            // Tables and then indexes are appended in list order, so every index runs after its
            // table has been created in the same transaction.
            foreach (var t in Tabellen())
                if (!DataRepository.TabelleVorhanden(t.Key)) fehlt.Add(new KeyValuePair<string, string>(t.Key + " angelegt", t.Value));
            foreach (var i in Indizes())
                if (!IndexVorhanden(i.Key)) fehlt.Add(new KeyValuePair<string, string>("Index " + i.Key + " angelegt", i.Value));

            // When nothing is missing, no transaction is opened at all.
            if (fehlt.Count > 0)
            {
                using (var v = DataRepository.Vorgang())
                {
                    // Any failure rolls back every statement of this run and rethrows, so no
                    // partially created schema stays behind.
                    try
                    {
                        foreach (var f in fehlt) v.Ausfuehren(f.Value);
                        v.Commit();
                    }
                    catch
                    {
                        v.Rollback();
                        throw;
                    }
                }
                // Report lines for created objects are added only after a successful commit.
                if (bericht != null) foreach (var f in fehlt) bericht.Add(f.Key);
            }
            else if (bericht != null) bericht.Add("Typtage und Matrix stehen bereits");
            // This note is appended in every case where a report list is given, whether or not
            // anything was created.
            if (bericht != null)
                bericht.Add("KEIN DML; nur Zuordnungen mit Eingabeart 'typtag' lesen die Typtage, der Referenzlauf bleibt byte-gleich");
            // The number of created objects. For example, both tables present but one index
            // missing returns 1, and a fresh database returns 4.
            return fehlt.Count;
        }

        /// <summary>
        /// Invariant formatting, so the step number always appears as 236 in messages.
        /// </summary>
        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
