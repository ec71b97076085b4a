/*
 * Brings an existing SQLite table up to a later schema step. If the stored CREATE statement does
 * not yet name every required condition in quotes, the table is rebuilt from the current schema
 * definition, and then any seed rows whose identifiers are missing are inserted. KlauselSteht and
 * FehlendeZeilen each measure one kind of outstanding work, Offen adds them up, and Vollstaendig
 * turns the sum into a yes or no. Ausfuehren repeats both checks and runs the rebuild and the
 * inserts in one transaction that is committed or rolled back as a whole.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Nachzug (Entscheid E248): Nennt die Pruefklausel der Tabelle die Bedingung
    /// `WOHNBAU_GLAS` noch nicht, wird die Tabelle neu gebaut. Danach wird die Zeile
    /// `VERZICHT_WOHNBAU_GLAS` angelegt, sofern sie fehlt. Die Zeile traegt Struktur und
    /// Fundstelle; ihre Werte bleiben leer.
    /// </summary>
    public static class SonneneintragsanteileNachzugSchema
    {
        public const int SCHRITT = 303;

        /// <summary>
        /// The old table is renamed to this name during the rebuild, and Neubau first drops any
        /// table left over under it.
        /// </summary>
        private const string HILFSZUSATZ = "_vor_Nachzug";

        private static string Q(string s) => "\"" + s + "\"";
        private static string Tab => "Tab_Sonneneintragsanteil_STAMM";

        /// <summary>Die Tabelle, die der Nachzug voraussetzt.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { "Tab_Sonneneintragsanteil_STAMM" };

        /// <summary>Die Saatzeilen, die der Nachzug bringt.</summary>
        public static IReadOnlyList<SonneneintragsanteileSchema.Saatzeile> Saatzeilen()
            => SonneneintragsanteileSchema.Saat().Where(s => NACHZUG.Contains(s.Kennung, StringComparer.Ordinal)).ToList();

        /// <summary>Steht die Pruefklausel der Bedingung?</summary>
        public static bool KlauselSteht()
        {
            // Reads the table's stored CREATE statement; a missing table or a NULL result gives an
            // empty text, so the check below yields false instead of throwing.
            var cnf = Convert.ToString(DataRepository.ExecuteScalar(
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("?", (object)Tab)), CultureInfo.InvariantCulture) ?? "";
            // This is a plain substring test on the whole SQL text, not a parse of the clause, so
            // any quoted occurrence of the condition anywhere in the statement counts.
            return BEDINGUNGEN_NACHZUG.All(b => cnf.Contains("'" + b + "'", StringComparison.Ordinal));
        }

        /// <summary>Wie viele der Nachzug-Zeilen fehlen noch?</summary>
        public static int FehlendeZeilen()
        {
            var fehlend = 0;
            foreach (var k in NACHZUG)
            {
                var n = DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM " + Q(Tab) + " WHERE " + Q("Kennung") + " = ?",
                    new DbParam("?", (object)k));
                // An identifier counts as missing when the count is zero or the scalar comes back
                // null.
                if (n == null || n == DBNull.Value || Convert.ToInt32(n, CultureInfo.InvariantCulture) == 0) fehlend++;
            }
            return fehlend;
        }

        /// <summary>Wie viel ist offen - Pruefklausel (1, ein Neubau) und Zeilenzahl.</summary>
        public static int Offen()
        {
            // Without the table, everything is outstanding: one rebuild plus one per identifier,
            // which is 2 with the current list. FehlendeZeilen would query a missing table, so
            // this branch must come first.
            if (!DataRepository.TabelleVorhanden(Tab)) return 1 + NACHZUG.Count;
            return (KlauselSteht() ? 0 : 1) + FehlendeZeilen();
        }

        public static bool Vollstaendig()
        {
            // Any exception, from either check, is reported as "not complete" rather than passed
            // on.
            try { return Offen() == 0; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Turns null or DBNull into 0 so that the before and after counts compare as long values.
        /// </summary>
        private static long Zahl(object? o) => o == null || o == DBNull.Value ? 0L : Convert.ToInt64(o, CultureInfo.InvariantCulture);
        /// <summary>
        /// Optional text values are bound as DBNull when they are null.
        /// </summary>
        private static object Leer(string? s) => (object?)s ?? DBNull.Value;

        /// <summary>
        /// Der Neubau. SQLite setzt beim Umbenennen normalerweise die Verweise auf die
        /// Tabelle mit um. Deshalb: legacy_alter_table = ON (die alte Verhaltensweise),
        /// dann umbenennen, das neue Schema anlegen, die Daten uebertragen, den alten Satz
        /// entfernen und den Zaehler in sqlite_sequence uebernehmen.
        /// </summary>
        private static void Neubau(DbVorgang v)
        {
            var hilf = Tab + HILFSZUSATZ;
            var spalten = new List<string>();
            // Takes the column list from the current table before the rename. The copy at the
            // INSERT moves only these columns, so every one of them must also exist in the new
            // schema, and columns that are new there receive their defaults.
            foreach (DataRow s in v.Lese("SELECT name FROM pragma_table_info(?)", new DbParam("@t", Tab)).Rows)
                spalten.Add(Q(Convert.ToString(s["name"], CultureInfo.InvariantCulture)!));
            var liste = string.Join(", ", spalten);
            // Saves the AUTOINCREMENT counter, if there is one. Example: with seq 57 and a highest
            // copied id of 40, restoring 57 keeps ids 41 to 57 unused.
            var zaehler = v.Skalar("SELECT seq FROM sqlite_sequence WHERE name = ?", new DbParam("@t", Tab));
            var vorher = Zahl(v.Skalar("SELECT COUNT(*) FROM " + Q(Tab)));

            v.Ausfuehren("DROP TABLE IF EXISTS " + Q(hilf));

            // Without the legacy mode, references in other schema objects would follow the rename
            // to the helper table, which is dropped a few steps later.
            v.Ausfuehren("PRAGMA legacy_alter_table = ON");
            v.Ausfuehren("ALTER TABLE " + Q(Tab) + " RENAME TO " + Q(hilf));
            v.Ausfuehren("PRAGMA legacy_alter_table = OFF");
            v.Ausfuehren(SonneneintragsanteileSchema.SqlCreate());
            v.Ausfuehren("INSERT INTO " + Q(Tab) + " (" + liste + ") SELECT " + liste + " FROM " + Q(hilf));
            v.Ausfuehren("DROP TABLE " + Q(hilf));
            // The rename carried the counter over to the helper name; that entry is removed here.
            v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("@t", hilf));
            if (zaehler != null && zaehler != DBNull.Value)
            {
                // Replaces the entry created by the copied inserts with the saved value.
                v.Ausfuehren("DELETE FROM sqlite_sequence WHERE name = ?", new DbParam("@t", Tab));
                v.Ausfuehren("INSERT INTO sqlite_sequence (name, seq) VALUES (?, ?)",
                    new DbParam("@t", Tab), new DbParam("@s", Convert.ToInt64(zaehler, CultureInfo.InvariantCulture)));
            }
            var nachher = Zahl(v.Skalar("SELECT COUNT(*) FROM " + Q(Tab)));
            // This exception is caught in Ausfuehren, which rolls the whole transaction back.
            if (nachher != vorher)
                throw new InvalidOperationException("Schemaschritt " + SCHRITT
                    + ": Der Neubau von " + Tab + " verliert Zeilen (" + vorher + " -> " + nachher + ").");
        }

        /// <summary>Fuehrt den Nachzug aus.</summary>
        public static int Ausfuehren(IList<string>? bericht)
        {
            // Unlike Offen, this method refuses to run on a missing table.
            if (!DataRepository.TabelleVorhanden(Tab))
                throw new InvalidOperationException("Schemaschritt " + SCHRITT
                    + ": Die Tabelle " + Tab + " fehlt; Schritt " + 294 + " ist nicht gelaufen.");

            // Both checks run before any transaction opens; when nothing is outstanding, the
            // method returns 0 and writes only one report line.
            var bauEs = !KlauselSteht();
            var zeilenOffen = FehlendeZeilen();
            if (!bauEs && zeilenOffen == 0)
            {
                bericht?.Add("steht bereits - " + Tab + " mit " + string.Join(", ", NACHZUG) + "; nichts zu tun");
                return 0;
            }

            var eingefuegt = 0;
            using (var v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    if (bauEs) Neubau(v);
                    // The count of changed rows from each statement is added to the total, so a
                    // statement that inserts nothing adds 0. The eleven positional values must
                    // match the placeholder order of SQL_SAAT.
                    foreach (var z in Saatzeilen())
                        eingefuegt += v.Ausfuehren(SonneneintragsanteileSchema.SQL_SAAT,
                            new DbParam("?", z.Kennung), new DbParam("?", z.Art),
                            new DbParam("?", Leer(z.Region)), new DbParam("?", Leer(z.Bauart)),
                            new DbParam("?", Leer(z.Nachtlueftung)), new DbParam("?", Leer(z.Nutzung)),
                            new DbParam("?", Leer(z.Verglasung)), new DbParam("?", z.Bedingung),
                            new DbParam("?", z.Fundstelle), new DbParam("?", (long)z.Sortierung),
                            new DbParam("?", z.Kennung));
                    v.Commit();
                }
                catch
                {
                    // Any failure, including row loss in Neubau, undoes the rebuild and the
                    // inserts together before the exception is rethrown.
                    v.Rollback();
                    throw;
                }
            }
            // These two calls are reached only after a successful commit.
            SonneneintragsanteileSchema.ProbeVerwerfen();
            SonneneintragsanteileCtrl.Vergessen();

            if (bauEs)
                bericht?.Add(Tab + " neu gebaut - die Pruefklausel der Bedingung kennt "
                    + string.Join(", ", BEDINGUNGEN_NACHZUG));
            if (eingefuegt > 0)
                bericht?.Add(Tab + ": " + eingefuegt + " Zeile(n) nachgezogen (Struktur und Fundstelle, Werte leer - Entscheid E248)");
            bericht?.Add("KEIN Wert gesaet und die Simulation liest die Tabelle nicht - der Referenzlauf bleibt byte-gleich");
            // Returns the number of inserted rows, so a rebuild alone returns 0.
            return eingefuegt;
        }

        // ------------------------- AUSZEICHNUNGEN ---------------------------

        /// <summary>Die Kennungen der Zeilen, die der Nachzug bringt.</summary>
        public static readonly IReadOnlyList<string> NACHZUG = new[] { "VERZICHT_WOHNBAU_GLAS" };

        /// <summary>Die Bedingungen, die die Pruefklausel nennen muss.</summary>
        public static readonly IReadOnlyList<string> BEDINGUNGEN_NACHZUG = new[] { "WOHNBAU_GLAS" };
    }
}
