/*
 * Upgrades the building-component catalogue schema in an SQLite database by one step. It rebuilds
 * the four head tables with widened Herkunft and Quelle checks, and creates the section tables for
 * both levels. It adds typed extra columns, import and section indexes, and fills the new fields
 * from existing data. Offen counts what is still missing, and Ausfuehren runs every part inside
 * one DbVorgang. Ausfuehren keeps checksums valid, checks foreign keys before committing, and
 * rolls everything back on any failure. The module-level fields are a cache of the database path
 * known to hold sections, and the column lists built by the helper functions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt des Bauteilkatalogs: Herkunfts- und Quellenklausel, Gliederung,
    /// Kennzeichen, Abschnitte und Zusatzfelder an den Katalogtabellen.
    /// </summary>
    public static class BauteilkatalogSchema
    {
        /// <summary>Schemaschritt.</summary>
        public const int SCHRITT = 221;

        /// <summary>Die vier Tabellen des Bauteilkatalogs.</summary>
        public const string TAB_BAUSTOFF_STAMM = "Tab_Baustoff_STAMM";
        public const string TAB_BAUSTOFF = "Tab_Baustoff";
        public const string TAB_AUFBAU_STAMM = "Tab_Bauteilaufbau_STAMM";
        public const string TAB_AUFBAU = "Tab_Bauteilaufbau";

        /// <summary>Schicht- und Abschnittstabellen beider Ebenen.</summary>
        public const string TAB_SCHICHT_STAMM = "Tab_Bauteilschicht_STAMM";
        public const string TAB_SCHICHT = "Tab_Bauteilschicht";
        public const string TAB_ABSCHNITT_STAMM = "Tab_Bauteilabschnitt_STAMM";
        public const string TAB_ABSCHNITT = "Tab_Bauteilabschnitt";

        /// <summary>Die bisherigen Prüfklauseln und ihre Erweiterung.</summary>
        /// <remarks>Nur eine Tabelle mit genau dieser Klausel bekommt den neuen CREATE-Text
        /// (<see cref="Zieltext"/>).</remarks>
        public const string CHECK_HERKUNFT_ALT = "CHECK (\"Herkunft\" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ'))";
        /// <summary>
        /// The new clause is the old one with 'EIGEN' and 'IMPORT' appended. Zieltext looks for it
        /// as an exact substring to detect a table that is already converted.
        /// </summary>
        public const string CHECK_HERKUNFT_NEU = "CHECK (\"Herkunft\" IN ('MANUELL','KATALOG','IFC','GBXML','VORGABE','SQPROJ','EIGEN','IMPORT'))";
        public const string CHECK_QUELLE_ALT = "CHECK (length(\"Quelle\") <= 120)";
        /// <summary>
        /// Kept equal to the literal limit inside CHECK_QUELLE_NEU; it is only used in report text.
        /// </summary>
        public const int QUELLE_MAX_ZEICHEN = 400;
        public const string CHECK_QUELLE_NEU = "CHECK (length(\"Quelle\") <= 400)";

        /// <summary>
        /// These are the Herkunft values that HerkunftAbleiten writes; 'MANUELL' is matched there
        /// as a literal.
        /// </summary>
        public const string HERKUNFT_EIGEN = "EIGEN";
        public const string HERKUNFT_IMPORT = "IMPORT";
        public const string HERKUNFT_VORGABE = "VORGABE";

        /// <summary>Die neue Gliederung.</summary>
        public const string SPALTE_GRUPPE = "Gruppe_Code";
        public const string SPALTE_KLASSE = "Klasse_Code";
        public const string SPALTE_UNGEEIGNET = "Simulation_Ungeeignet";
        public const string SPALTE_U_QUELLE = "U_Quelle";
        public const string SPALTE_ID_ABSCHNITT = "ID_Abschnitt";

        /// <summary>
        /// These limits are passed to Text() and end up as the length bound in the generated CHECK
        /// clauses.
        /// </summary>
        public const int INFOTEXT_MAX_ZEICHEN = 4000;
        public const int LANGTEXT_MAX_ZEICHEN = 1000;

        /// <summary>Setzt einen Bezeichner in doppelte Anführungszeichen.</summary>
        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>
        /// Quotes each value in single quotes and joins them with commas, for example ["A","B"]
        /// becomes 'A','B'. The values are inserted as they are, without escaping.
        /// </summary>
        private static string Liste(IEnumerable<string> werte)
        {
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        /// <summary>Fließkommazahl, NULL erlaubt, mit der übergebenen Prüfklausel.</summary>
        private static Spalte Zahl(string n, string bedingung = null)
        {
            // With no condition the type is plain REAL. Otherwise every "@" in the condition is
            // replaced by the quoted name and NULL stays allowed, for example Zahl("X", "@ >= 0")
            // gives REAL CHECK ("X" IS NULL OR ("X" >= 0)).
            return new Spalte(n, Spaltenart.Zahl,
                "REAL" + (bedingung == null
                    ? ""
                    : " CHECK (" + Q(n) + " IS NULL OR (" + bedingung.Replace("@", Q(n)) + "))"));
        }

        /// <summary>
        /// Zero is allowed here, and Positiv below rejects it. Anteil bounds the value to the
        /// closed range 0 to 1.
        /// </summary>
        private static Spalte NichtNegativ(string n)
        {
            return Zahl(n, "@ >= 0");
        }

        private static Spalte Positiv(string n)
        {
            return Zahl(n, "@ > 0");
        }

        private static Spalte Anteil(string n)
        {
            return Zahl(n, "@ >= 0 AND @ <= 1");
        }

        /// <summary>Ganze Zahl, NULL oder nicht negativ.</summary>
        private static Spalte Code(string n)
        {
            // The value may be NULL or a non-negative integer, with no upper bound.
            return new Spalte(n, Spaltenart.Ganz,
                "INTEGER CHECK (" + Q(n) + " IS NULL OR " + Q(n) + " >= 0)");
        }

        /// <summary>
        /// Unlike Code, this check has no IS NULL branch. In SQLite a NULL still passes a CHECK,
        /// because the expression evaluates to NULL rather than false.
        /// </summary>
        private static Spalte Schalter(string n)
        {
            return new Spalte(n, Spaltenart.Schalter,
                "INTEGER CHECK (" + Q(n) + " IN (0,1))");
        }

        /// <summary>Text mit gedeckelter Länge - NULL oder höchstens <paramref name="max"/> Zeichen.</summary>
        private static Spalte Text(string n, int max)
        {
            // The limit is formatted with InvariantCulture so the SQL text does not depend on the
            // current culture.
            return new Spalte(n, Spaltenart.Text,
                "TEXT CHECK (" + Q(n) + " IS NULL OR length(" + Q(n) + ") <= " + max.ToString(CultureInfo.InvariantCulture) + ")");
        }

        /// <summary>Die neue Gliederung - Text aus einer festen Wertemenge.</summary>
        private static Spalte Gliederung(string n, IEnumerable<string> werte)
        {
            // The column is tagged Spaltenart.Code. The stored value is TEXT restricted by
            // GliederungKlausel.
            return new Spalte(n, Spaltenart.Code, "TEXT " + GliederungKlausel(n, werte));
        }

        /// <summary>Prüfklausel der Gliederung.</summary>
        internal static string GliederungKlausel(string n, IEnumerable<string> werte)
        {
            // For example GliederungKlausel("G", ["A","B"]) gives CHECK ("G" IS NULL OR "G" IN
            // ('A','B')).
            return "CHECK (" + Q(n) + " IS NULL OR " + Q(n) + " IN (" + Liste(werte) + "))";
        }

        /// <summary>Verweis einer Schicht auf ihren Abschnitt. ON DELETE CASCADE.</summary>
        public static Spalte AbschnittVerweis(bool katalog)
        {
            // The catalogue level (katalog = true) points to the _STAMM section table and the
            // project level points to the plain one. Deleting a section then deletes its layers.
            return new Spalte(SPALTE_ID_ABSCHNITT, Spaltenart.Verweis,
                "INTEGER REFERENCES " + Q(katalog ? TAB_ABSCHNITT_STAMM : TAB_ABSCHNITT) +
                " (\"ID\") ON DELETE CASCADE");
        }

        /// <summary>Anlegen einer Abschnittstabelle (IF NOT EXISTS).</summary>
        public static string AbschnittAnlegen(bool katalog)
        {
            // Each section table belongs to the Aufbau table of the same level.
            string aufbau = katalog ? TAB_AUFBAU_STAMM : TAB_AUFBAU;
            string tab = katalog ? TAB_ABSCHNITT_STAMM : TAB_ABSCHNITT;
            // This builds a STRICT table. Nummer starts at 1 and is unique per Aufbau,
            // Flaechenanteil lies between 0 and 1, and sections are cascade-deleted together with
            // their Aufbau.
            return "CREATE TABLE IF NOT EXISTS " + Q(tab) + " (\n" +
                   "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
                   "    \"ID_Aufbau\" INTEGER NOT NULL,\n" +
                   "    \"Nummer\" INTEGER NOT NULL CHECK (\"Nummer\" >= 1),\n" +
                   "    \"Flaechenanteil\" REAL CHECK (\"Flaechenanteil\" IS NULL OR " +
                   "(\"Flaechenanteil\" >= 0 AND \"Flaechenanteil\" <= 1)),\n" +
                   "    \"Text\" TEXT CHECK (\"Text\" IS NULL OR length(\"Text\") <= 250),\n" +
                   "    \"Quellkennung\" TEXT CHECK (\"Quellkennung\" IS NULL OR length(\"Quellkennung\") <= 64),\n" +
                   "    UNIQUE (\"ID_Aufbau\", \"Nummer\"),\n" +
                   "    FOREIGN KEY (\"ID_Aufbau\") REFERENCES " + Q(aufbau) + " (\"ID\") ON DELETE CASCADE\n) " +
                   "STRICT";
        }

        /// <summary>
        /// For example Importindex("Tab_Baustoff") gives UX_Tab_Baustoff_Importkennung. Offen looks
        /// up this name in sqlite_master.
        /// </summary>
        public static string Importindex(string tabelle)
        {
            return "UX_" + tabelle + "_Importkennung";
        }
        /// <summary>
        /// The index is partial and unique, and it covers only IMPORT rows with a Quellkennung. So
        /// Quellkennung values may repeat freely for rows of any other origin.
        /// </summary>
        public static string ImportindexAnlegen(string tabelle)
        {
            // For Tab_Baustoff and Tab_Bauteilaufbau, ID_Projekt is put before Quellkennung, so
            // uniqueness holds per project there. The _STAMM tables index Quellkennung alone.
            bool stamm = tabelle == TAB_BAUSTOFF || tabelle == TAB_AUFBAU;
            return "CREATE UNIQUE INDEX IF NOT EXISTS " + Q(Importindex(tabelle)) +
                   " ON " + Q(tabelle) + " (" + (stamm ? "\"ID_Projekt\", " : "") + "\"Quellkennung\") " +
                   "WHERE \"Herkunft\" = 'IMPORT' AND \"Quellkennung\" IS NOT NULL";
        }

        private static string AbschnittindexAnlegen(string schicht)
        {
            // Substring(4) removes the first four characters of the table name. For example
            // "Tab_Bauteilschicht_STAMM" gives idx_Bauteilschicht_STAMM_Abschnitt.
            return "CREATE INDEX IF NOT EXISTS " + Q("idx_" + schicht.Substring(4) + "_Abschnitt") +
                   " ON " + Q(schicht) + " (\"ID_Abschnitt\")";
        }

        /// <summary>
        /// Both levels of a table share one column list. Any name outside the six tables gives an
        /// empty list, so Offen and Ausfuehren treat it as complete.
        /// </summary>
        public static IReadOnlyList<Spalte> SpaltenVon(string tabelle)
        {
            switch (tabelle)
            {
                case TAB_BAUSTOFF_STAMM:
                case TAB_BAUSTOFF:
                    return BAUSTOFF_SPALTEN;
                case TAB_AUFBAU_STAMM:
                case TAB_AUFBAU:
                    return AUFBAU_SPALTEN;
                case TAB_SCHICHT_STAMM:
                    // Each call builds a new list that ends with the reference column for the
                    // matching level. Offen and Ausfuehren match columns only by Name.
                    return SCHICHT_SPALTEN.Concat(new[] { AbschnittVerweis(true) }).ToList();
                case TAB_SCHICHT:    return SCHICHT_SPALTEN.Concat(new[] { AbschnittVerweis(false) }).ToList();
                default:                     return Array.Empty<Spalte>();
            }
        }

        /// <summary>Die Tabellen, die vor dem Schritt vorhanden sein müssen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // The prerequisites are the same six tables that receive extra columns. The section
            // tables are not prerequisites, because this step creates them.
            return SPALTENTABELLEN;
        }

        /// <summary>Name der Hilfstabelle beim Neubau einer Tabelle.</summary>
        public static string Hilfsname(string tabelle)
        {
            // For example Tab_Baustoff gives Tab_Baustoff_vor_Bauteilkatalog. The name is handed
            // to TwwBezugsartSchema.Neubau.
            return tabelle + "_vor_Bauteilkatalog";
        }

        /// <summary>
        /// Der neue CREATE-Text - oder <c>null</c>, wenn die Tabelle ihn schon hat.
        /// Eine Tabelle ohne die erwartete Prüfklausel ist bewusst ein Fehlerfall: ein Neubau würde
        /// sie sonst stillschweigend ändern.
        /// </summary>
        public static string Zieltext(string tabelle, string bestand)
        {
            // A missing or empty definition raises an exception instead of returning a result, so
            // Offen throws as well for such a table.
            if (string.IsNullOrEmpty(bestand))
                throw new InvalidOperationException(
                    "Zu " + tabelle + " gibt es keinen CREATE-Text in sqlite_master.");
            // Once the new Herkunft clause is present the table counts as converted, and the
            // Quelle clause is not examined again.
            if (bestand.Contains(CHECK_HERKUNFT_NEU))
                return null;                 // schon gewandelt
            // Only a definition whose trimmed text ends in ") STRICT" is rebuilt; any other ending
            // stops the step.
            if (!bestand.TrimEnd().EndsWith(") STRICT", StringComparison.Ordinal))
                throw new InvalidOperationException(
                    tabelle + " ist keine STRICT-Tabelle - der Schritt " + Nr + " baut sie nicht um.");

            // The Herkunft clause must appear exactly once, otherwise Tauschen throws. The Quelle
            // clause is then replaced only if the new form is not already present.
            var gewandelt = Tauschen(bestand, tabelle, CHECK_HERKUNFT_ALT, CHECK_HERKUNFT_NEU);
            return gewandelt.Contains(CHECK_QUELLE_NEU)
                ? gewandelt
                : Tauschen(gewandelt, tabelle, CHECK_QUELLE_ALT, CHECK_QUELLE_NEU);
        }

        /// <summary>
        /// Replaces exactly one ordinal occurrence of alt. If alt is missing or occurs a second
        /// time, the method throws instead of guessing.
        /// </summary>
        private static string Tauschen(string text, string tabelle, string alt, string neu)
        {
            int an = text.IndexOf(alt, StringComparison.Ordinal);
            if (an < 0)
                throw new InvalidOperationException(tabelle + " traegt eine unbekannte Pruefklausel (erwartet: " + alt +
                    ") - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
            // The search for a second occurrence starts right after the first match. For example,
            // if alt has 10 characters and is found at index 50, the search continues from index
            // 60.
            if (text.IndexOf(alt, an + alt.Length, StringComparison.Ordinal) >= 0)
                throw new InvalidOperationException(
                    tabelle + " traegt die Pruefklausel " + alt + " zweimal.");
            // The text before and after the match is kept unchanged, so every other part of the
            // table definition survives the rebuild.
            return text.Substring(0, an) + neu + text.Substring(an + alt.Length);
        }

        /// <summary>Der CREATE-Text einer Tabelle aus sqlite_master, oder <c>null</c>.</summary>
        private static string CreateText(Func<string, DbParam[], DataTable> lese, string tabelle)
        {
            // The reader is passed in, so Offen can read through DataRepository and Ausfuehren can
            // read inside its open transaction.
            var t = lese("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new[] { new DbParam("p1", (object)tabelle) });
            // No row or a NULL sql value gives null, and Zieltext then rejects it with an
            // exception.
            if (t == null || t.Rows.Count == 0 || t.Rows[0][0] == DBNull.Value)
                return null;
            return Convert.ToString(t.Rows[0][0], CultureInfo.InvariantCulture);
        }

        /// <summary>Ob Abschnittstabelle und Abschnittsverweis vorhanden sind; je Datenbankpfad gemerkt.</summary>
        public static bool Lesbar()
        {
            // If the path cannot be read, the path is treated as empty. An empty path is never
            // matched against the cache, so the database is checked every time.
            string pfad;
            try
            {
                pfad = DataRepository.GetDBPath() ?? "";
            }
            catch (Exception)
            {
                pfad = "";
            }
            // Only the cache read and the cache write are locked. The database checks between them
            // run outside the lock.
            lock (_sperre)
            {
                // Paths are compared case-insensitively. Only a positive result is cached, so a
                // database without sections is checked again on every call.
                if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            // Only the project-level tables are checked here. Their presence stands for
            // readability of the whole path.
            bool lesbar = DataRepository.TabelleVorhanden(TAB_ABSCHNITT) &&
                          DataRepository.SpalteVorhanden(TAB_SCHICHT, SPALTE_ID_ABSCHNITT);
            if (lesbar)
                lock (_sperre)
                    _pfadLesbar = pfad;
            return lesbar;
        }

        /// <summary>Die Zahl der noch offenen Teile des Schritts; -1, wenn eine Voraussetzung fehlt.</summary>
        public static int Offen()
        {
            // -1 means a prerequisite table is missing. Because of All, the search stops at the
            // first missing table.
            if (!Voraussetzungen().All(DataRepository.TabelleVorhanden))
                return -1;
            // Each missing piece counts once: a head table still needing a rebuild, a missing
            // column, a missing section table or a missing import index. For example, one rebuild
            // plus three columns gives 4.
            int offen = 0;
            // Zieltext returns null for a table that is already converted. It throws for a table
            // with an unknown clause, so that error reaches the caller of Offen.
            foreach (string t in KOPFTABELLEN)
                if (Zieltext(t, CreateText((sql, p) => DataRepository.GetDataTable(sql, p), t)) != null)
                    offen++;
            foreach (string t in SPALTENTABELLEN)
                offen += SpaltenVon(t).Count(s => !DataRepository.SpalteVorhanden(t, s.Name));
            // The section indexes on the layer tables are not counted here, so their absence alone
            // does not make the step incomplete.
            if (!DataRepository.TabelleVorhanden(TAB_ABSCHNITT_STAMM))
                offen++;
            if (!DataRepository.TabelleVorhanden(TAB_ABSCHNITT))
                offen++;
            foreach (string t in KOPFTABELLEN)
            {
                object anzahl = DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM sqlite_master WHERE type = 'index' AND name = ?",
                    new[] { new DbParam("p1", (object)Importindex(t)) });
                // A missing or null scalar is treated as a count of 0, so the index counts as
                // missing.
                if (Convert.ToInt64(anzahl ?? 0L, CultureInfo.InvariantCulture) == 0)
                    offen++;
            }
            return offen;
        }

        /// <summary>
        /// True only when nothing is open. A missing prerequisite gives -1, which is not 0, so the
        /// result is false.
        /// </summary>
        public static bool Vollstaendig()
        {
            return Offen() == 0;
        }

        /// <summary>Führt den Schritt in einem Vorgang aus und gibt die Zahl der Änderungen zurück.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Missing prerequisites stop the step before any transaction is opened.
            foreach (string t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            // When nothing is open, this returns 0 without opening a transaction. The report then
            // gets only the "nothing to do" line.
            if (Offen() == 0)
            {
                if (bericht != null)
                    bericht.Add("steht bereits - Herkunft, Gliederung, Kennzeichen und Felder des Bauteilkatalogs; nichts zu tun");
                return 0;
            }

            // The missing columns are collected before the transaction starts and before any table
            // is rebuilt. Only these columns are added later.
            var fehlend = SPALTENTABELLEN.ToDictionary(t => t,
                t => SpaltenVon(t).Where(s => !DataRepository.SpalteVorhanden(t, s.Name)).ToList());
            int schritte = 0;
            var meldungen = new List<string>();
            // Every change below runs in this one transaction, so an exception anywhere leaves the
            // database as it was before the step.
            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // Reads go through the open transaction, so they see the rebuilt tables before
                    // the commit.
                    Func<string, DbParam[], DataTable> lese = (sql, p) => v.Lese(sql, p);

                    // Tables that are already converted are skipped. The rest are rebuilt from the
                    // new CREATE text, with the helper name used for the temporary copy.
                    foreach (string t in KOPFTABELLEN)
                    {
                        string ziel = Zieltext(t, CreateText(lese, t));
                        if (ziel == null)
                            continue;
                        // The row count is taken before and after the rebuild. Any difference
                        // raises an exception, which leads to a rollback, so a rebuild can never
                        // silently drop rows.
                        long vorher = Zahl(v, "SELECT COUNT(*) FROM " + Q(t));
                        // The returned count of indexes and triggers recreated by Neubau goes only
                        // into the report.
                        int wieder = TwwBezugsartSchema.Neubau(v, t, ziel, Hilfsname(t));
                        long nachher = Zahl(v, "SELECT COUNT(*) FROM " + Q(t));
                        if (vorher != nachher)
                            throw new InvalidOperationException(t + ": " + vorher.ToString(CultureInfo.InvariantCulture) +
                                " Zeile(n) vor dem Neubau, " + nachher.ToString(CultureInfo.InvariantCulture) + " danach.");
                        schritte++;
                        meldungen.Add(t + ": neu gebaut (Herkunft + EIGEN/IMPORT, Quelle <= " +
                            QUELLE_MAX_ZEICHEN.ToString(CultureInfo.InvariantCulture) + "); Zeilen " +
                            nachher.ToString(CultureInfo.InvariantCulture) + ", Index/Trigger wieder " +
                            wieder.ToString(CultureInfo.InvariantCulture));
                    }

                    // The catalogue level is created first. Both section tables exist before the
                    // ID_Abschnitt columns that reference them are added below.
                    foreach (bool katalog in new[] { true, false })
                    {
                        string tab = katalog ? TAB_ABSCHNITT_STAMM : TAB_ABSCHNITT;
                        // Zahl returns -1 when the scalar is missing, so only a positive count
                        // counts as an existing table.
                        if (Zahl(v, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '" + tab + "'") > 0)
                            continue;
                        v.Ausfuehren(AbschnittAnlegen(katalog), Array.Empty<DbParam>());
                        schritte++;
                        meldungen.Add(tab + " angelegt (leer)");
                    }

                    // Each missing column is added with its full definition from Spalte.Typ.
                    // Simulation_Ungeeignet is declared NOT NULL DEFAULT 0, which SQLite requires
                    // when adding a NOT NULL column, so existing rows receive 0.
                    foreach (var paar in fehlend)
                    {
                        foreach (Spalte s in paar.Value)
                            v.Ausfuehren("ALTER TABLE " + Q(paar.Key) + " ADD COLUMN " + Q(s.Name) + " " + s.Typ,
                                Array.Empty<DbParam>());
                        // schritte counts rebuilt tables, created tables and added columns. Index
                        // creation and data updates do not add to it.
                        schritte += paar.Value.Count;
                        if (paar.Value.Count > 0)
                            meldungen.Add(paar.Key + ": " + paar.Value.Count.ToString(CultureInfo.InvariantCulture) +
                                " Spalte(n) angelegt");
                    }

                    // All indexes use IF NOT EXISTS, so running them again is harmless. They run
                    // after the column additions because the section index needs ID_Abschnitt to
                    // exist.
                    foreach (string t in KOPFTABELLEN)
                        v.Ausfuehren(ImportindexAnlegen(t), Array.Empty<DbParam>());
                    v.Ausfuehren(AbschnittindexAnlegen(TAB_SCHICHT_STAMM), Array.Empty<DbParam>());
                    v.Ausfuehren(AbschnittindexAnlegen(TAB_SCHICHT), Array.Empty<DbParam>());

                    // Nur Zeilen, deren Prüfsumme vorher stimmte, werden neu gestempelt.
                    var stimmigBaustoff = Stimmig(v, TAB_BAUSTOFF_STAMM, lese);
                    // Matching checksums are collected before any data is derived. Stempeln
                    // afterwards re-stamps only these IDs, so a row whose checksum was already off
                    // keeps its old checksum.
                    var stimmigAufbau = Stimmig(v, TAB_AUFBAU_STAMM, lese);
                    // Herkunft is derived only for the two _STAMM tables. Gruppe, Klasse and the
                    // flag are derived for both levels.
                    int herkunft = HerkunftAbleiten(v);
                    int gliederung = 0;
                    int kennzeichen = 0;
                    // Both fill only rows whose Gruppe_Code is still NULL, so values already set
                    // are not overwritten.
                    foreach (string t in new[] { TAB_BAUSTOFF_STAMM, TAB_BAUSTOFF })
                        gliederung += BaustoffGliederungAbleiten(v, t);
                    foreach (string t in new[] { TAB_AUFBAU_STAMM, TAB_AUFBAU })
                        gliederung += AufbauGliederungAbleiten(v, t);
                    // Passing null as the ID means every Aufbau row of that level is evaluated.
                    kennzeichen += KennzeichenSetzen(v, TAB_AUFBAU_STAMM, TAB_SCHICHT_STAMM, null);
                    kennzeichen += KennzeichenSetzen(v, TAB_AUFBAU, TAB_SCHICHT, null);
                    // Stamping runs last, so the new checksums cover the Herkunft, Gliederung and
                    // flag values written above.
                    int gestempelt = Stempeln(v, TAB_BAUSTOFF_STAMM, stimmigBaustoff, lese) +
                                     Stempeln(v, TAB_AUFBAU_STAMM, stimmigAufbau, lese);
                    meldungen.Add("Bestand: Herkunft " + herkunft.ToString(CultureInfo.InvariantCulture) +
                        ", Gliederung " + gliederung.ToString(CultureInfo.InvariantCulture) +
                        ", Kennzeichen " + kennzeichen.ToString(CultureInfo.InvariantCulture) +
                        " Zeile(n); Pruefsummen neu " + gestempelt.ToString(CultureInfo.InvariantCulture));

                    // The check covers the head tables and both layer tables. Any reported
                    // violation throws before the commit and rolls the step back.
                    foreach (string t in KOPFTABELLEN.Concat(new[] { TAB_SCHICHT_STAMM, TAB_SCHICHT }))
                    {
                        long verletzt = TwwBezugsartSchema.Verletzt(v, t);
                        if (verletzt > 0)
                            throw new InvalidOperationException("Nach dem Schritt meldet foreign_key_check fuer " + t +
                                " oder eine Kindtabelle " + verletzt.ToString(CultureInfo.InvariantCulture) +
                                " verletzte Zeile(n).");
                    }
                    // Only after the commit are the collected messages passed on to the report.
                    v.Commit();
                }
                catch
                {
                    // The exception is rethrown unchanged after the rollback, and the report
                    // receives no step messages.
                    v.Rollback();
                    throw;
                }
                finally
                {
                    // This runs after both commit and rollback. Any error is ignored so that it
                    // cannot replace an exception that is already propagating.
                    try
                    {
                        if (v.Offen)
                            v.Ausfuehren("PRAGMA legacy_alter_table = OFF", Array.Empty<DbParam>());
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The messages are written only after success. A null report list is allowed and is
            // skipped.
            if (bericht != null)
            {
                foreach (string m in meldungen)
                    bericht.Add(m);
                bericht.Add("foreign_key_check leer; IDs und Fremdschluessel erhalten; der Bauteilweg liest keine neue Spalte, der Referenzlauf bleibt gleich");
            }
            return schritte;
        }

        /// <summary>Leitet die Herkunft aus ReadOnly ab: schreibgeschützt wird VORGABE, sonst EIGEN.</summary>
        internal static int HerkunftAbleiten(DbVorgang v)
        {
            // Returns the total number of changed rows from both updates in both _STAMM tables.
            int n = 0;
            foreach (string tab in new[] { TAB_BAUSTOFF_STAMM, TAB_AUFBAU_STAMM })
            {
                // Read-only rows become VORGABE unless they already have it, and the IS NULL
                // branch also covers rows with a NULL Herkunft.
                n += v.Ausfuehren("UPDATE " + Q(tab) + " SET \"Herkunft\" = ? WHERE \"ReadOnly\" = 1 AND (\"Herkunft\" IS NULL OR \"Herkunft\" <> ?)",
                    new DbParam("p1", HERKUNFT_VORGABE), new DbParam("p2", HERKUNFT_VORGABE));
                // Editable rows with NULL, MANUELL or VORGABE become EIGEN. Any other origin, such
                // as IFC or IMPORT, stays. For example, a row with ReadOnly 0 and Herkunft VORGABE
                // becomes EIGEN.
                n += v.Ausfuehren("UPDATE " + Q(tab) + " SET \"Herkunft\" = ? WHERE \"ReadOnly\" = 0 AND (\"Herkunft\" IS NULL OR \"Herkunft\" IN (?, ?))",
                    new DbParam("p1", HERKUNFT_EIGEN), new DbParam("p2", "MANUELL"), new DbParam("p3", HERKUNFT_VORGABE));
            }
            return n;
        }

        /// <summary>Leitet die neue Gliederung je Zeile aus der bisherigen Stoffgruppe ab,
        /// wo sie noch leer ist.</summary>
        internal static int BaustoffGliederungAbleiten(DbVorgang v, string tabelle)
        {
            // One update runs per known old material group. Rows whose old Gruppe matches no entry
            // keep a NULL Gruppe_Code.
            int n = 0;
            // The new code for each group comes from Bauteilkatalog.GruppeAusStoffgruppe and is
            // written only where Gruppe_Code is still NULL.
            foreach (var g in Baustoffgruppen.Alle)
                n += v.Ausfuehren(
                    "UPDATE " + Q(tabelle) + " SET " + Q(SPALTE_GRUPPE) + " = ? WHERE " + Q(SPALTE_GRUPPE) + " IS NULL AND \"Gruppe\" = ?",
                    new DbParam("p1", Bauteilkatalog.GruppeAusStoffgruppe(g.Wert)),
                    new DbParam("p2", g.Wert));
            return n;
        }

        /// <summary>Siehe <see cref="BaustoffGliederungAbleiten"/>; hier aus Bauteilart und, falls
        /// vorhanden, Typaufbau.</summary>
        internal static int AufbauGliederungAbleiten(DbVorgang v, string tabelle)
        {
            // Returns the number of rows changed by both passes.
            int n = 0;
            if (Zahl(v, "SELECT COUNT(*) FROM pragma_table_info('" + tabelle + "') WHERE name = 'Typaufbau'") > 0)
                foreach (var k in Bauteilkatalog.KLASSE_AUS_TYPAUFBAU.Keys)
                {
                    // Each key pairs a Bauteilart label with a Typaufbau value. This exact-pair
                    // pass runs first, and because both passes require Gruppe_Code IS NULL, its
                    // result wins over the fallback below.
                    string beschriftung = k.Item1, art = k.Item2;
                    var (gruppe, klasse) = Bauteilkatalog.GliederungAusBauteilart(beschriftung, art);
                    n += v.Ausfuehren(
                        "UPDATE " + Q(tabelle) + " SET " + Q(SPALTE_GRUPPE) + " = ?, " + Q(SPALTE_KLASSE) + " = ? " +
                        "WHERE " + Q(SPALTE_GRUPPE) + " IS NULL AND \"Bauteilart\" = ? AND \"Typaufbau\" = ?",
                        new DbParam("p1", gruppe), Wert("p2", klasse),
                        new DbParam("p3", beschriftung), new DbParam("p4", art));
                }
            // This is the fallback by Bauteilart alone. Kinds for which GliederungAusBauteilart
            // gives no group are skipped, and a null Klasse is bound as NULL through Wert.
            foreach (string b in Bauteilkatalog.BAUTEILARTEN)
            {
                var (gruppe, klasse) = Bauteilkatalog.GliederungAusBauteilart(b, null);
                if (gruppe != null)
                    n += v.Ausfuehren(
                        "UPDATE " + Q(tabelle) + " SET " + Q(SPALTE_GRUPPE) + " = ?, " + Q(SPALTE_KLASSE) + " = ? " +
                        "WHERE " + Q(SPALTE_GRUPPE) + " IS NULL AND \"Bauteilart\" = ?",
                    new DbParam("p1", gruppe), Wert("p2", klasse), new DbParam("p3", b));
            }
            return n;
        }

        /// <summary>
        /// Setzt das Kennzeichen <c>Simulation_Ungeeignet</c> je Aufbau aus seinen Schichten
        /// (<c>IstLuftschicht</c>/<c>Lambda</c>); ohne Schicht gilt nur eine Öffnungsart mit
        /// <c>U_Quelle</c> als geeignet.
        /// </summary>
        internal static int KennzeichenSetzen(DbVorgang v, string aufbau, string schicht, long? idAufbau)
        {
            // Builds one parameter per opening kind. It is used twice, because the CASE expression
            // appears in both SET and WHERE.
            var uf = new List<DbParam>();
            foreach (var oa in Bauteilkatalog.OEFFNUNGSARTEN) uf.Add(new DbParam("p" + uf.Count, oa));
            // Order of the cases: any non-air layer with a NULL or non-positive Lambda gives 1.
            // Otherwise any layer gives 0. Without layers, an opening kind with U_Quelle gives 0,
            // and everything else gives 1. For example, a window with no layers and U_Quelle 1.1
            // gets 0, and a wall with no layers gets 1.
            string bedingung =
                "CASE WHEN EXISTS (SELECT 1 FROM " + Q(schicht) + " s WHERE s.\"ID_Aufbau\" = a.\"ID\" AND s.\"IstLuftschicht\" = 0 AND (s.\"Lambda\" IS NULL OR s.\"Lambda\" <= 0)) THEN 1 " +
                "WHEN EXISTS (SELECT 1 FROM " + Q(schicht) + " s WHERE s.\"ID_Aufbau\" = a.\"ID\") THEN 0 " +
            // Durchschlupf nur ohne Schicht, je Aufbau
                "WHEN a.\"Bauteilart\" IN (" + string.Join(", ", uf.Select(_ => "?")) + ") AND a." + Q(SPALTE_U_QUELLE) +
                " IS NOT NULL THEN 0 ELSE 1 END";
            // The WHERE clause repeats the expression with IS NOT, so only rows whose flag
            // actually changes are written and counted.
            var sql = "UPDATE " + Q(aufbau) + " AS a SET " + Q(SPALTE_UNGEEIGNET) + " = " + bedingung +
                      " WHERE " + Q(SPALTE_UNGEEIGNET) + " IS NOT " + bedingung;
            // The placeholders are positional, so parameter order follows the SQL text: the
            // opening kinds for SET, then again for WHERE (renamed with "b"), then the optional ID
            // last.
            var sqlParams = new List<DbParam>(uf);
            sqlParams.AddRange(uf.Select(x => new DbParam(x.Name + "b", x.Wert)));
            // When an ID is given, only that Aufbau is evaluated. The ID condition is appended
            // after the second CASE expression, matching the parameter order.
            if (idAufbau.HasValue) { sql += " AND a.\"ID\" = ?"; sqlParams.Add(new DbParam("pid", idAufbau.Value)); }
            return v.Ausfuehren(sql, sqlParams.ToArray());
        }

        /// <summary>
        /// Returns the IDs whose stored Katalog_Pruefsumme equals the checksum computed from the
        /// current values. The list is empty if Katalogfassung knows no such table or its columns
        /// are missing.
        /// </summary>
        private static List<long> Stimmig(DbVorgang v, string tabelle, Func<string, DbParam[], DataTable> lese)
        {
            var ids = new List<long>();
            var t = Katalogfassung.Tabelle(tabelle);
            // An empty list here also makes Stempeln return 0, so Stempeln is only reached with a
            // non-null table description.
            if (t == null || !Katalogfassung.SpaltenVorhanden(tabelle)) return ids;
            var fach = Katalogfassung.VorhandeneFachspalten(t);
            // Only the data columns that exist are read. Rows with a NULL checksum are never
            // included, and the comparison is ordinal.
            foreach (DataRow zeile in v.Lese(
                "SELECT ID, " + Q("Katalog_Pruefsumme") + ", " + Katalogfassung.Spaltentext(fach) +
                " FROM " + Q(tabelle) + " WHERE " + Q("Katalog_Pruefsumme") + " IS NOT NULL", Array.Empty<DbParam>()).Rows)
                if (string.Equals(
                        Convert.ToString(zeile["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                        Katalogfassung.PruefsummeDerZeile(t, fach, zeile, lese),
                        StringComparison.Ordinal))
                    ids.Add(Convert.ToInt64(zeile["ID"], CultureInfo.InvariantCulture));
            return ids;
        }

        private static int Stempeln(DbVorgang v, string tabelle, List<long> ids, Func<string, DbParam[], DataTable> lese)
        {
            // This guard means the table description below is only looked up when Stimmig found
            // matching rows for it.
            if (ids.Count == 0) return 0;
            var t = Katalogfassung.Tabelle(tabelle);
            var fach = t.Fachspalten.ToList();
            int n = 0;
            // Each row is read again after the derivations and its checksum recomputed from the
            // new values.
            foreach (var id in ids)
            {
                var zeile = v.Lese("SELECT ID, " + Katalogfassung.Spaltentext(fach) + " FROM " + Q(tabelle) + " WHERE ID = ?",
                    new DbParam("p1", id));
                // An ID that no longer exists is skipped.
                if (zeile.Rows.Count == 0) continue;
                // IS NOT treats NULL as an ordinary value, so the update writes only when the
                // checksum really changes, and n counts only real changes.
                n += v.Ausfuehren(
                    "UPDATE " + Q(tabelle) + " SET " + Q("Katalog_Pruefsumme") + " = ? " +
                    "WHERE ID = ? AND " + Q("Katalog_Pruefsumme") + " IS NOT ?",
                    new DbParam("p1", Katalogfassung.PruefsummeDerZeile(t, fach, zeile.Rows[0], lese)),
                    new DbParam("p2", id),
                    new DbParam("p3", Katalogfassung.PruefsummeDerZeile(t, fach, zeile.Rows[0], lese)));
            }
            return n;
        }

        /// <summary>
        /// Typed as VarWChar so that a null string is bound as DBNull.Value, which writes SQL NULL
        /// into Klasse_Code.
        /// </summary>
        private static DbParam Wert(string name, string wert)
        {
            var p = new DbParam(name, DbParamTyp.VarWChar);
            p.Wert = wert == null ? (object)DBNull.Value : wert;
            return p;
        }

        /// <summary>
        /// Returns -1 for a NULL or missing result. Callers only test for values greater than 0 or
        /// compare two counts.
        /// </summary>
        private static long Zahl(DbVorgang v, string sql)
        {
            var w = v.Skalar(sql, Array.Empty<DbParam>());
            return w == null || w == DBNull.Value ? -1 : Convert.ToInt64(w, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The step number as invariant text, used only in exception messages.
        /// </summary>
        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        #region Die Werte

        /// <summary>Die Oberklassen der Baustoffe.</summary>
        public static readonly IReadOnlyList<string> BAUSTOFF_GRUPPEN = new[]
        {
            "MAUERWERK", "BETON", "ESTRICHE", "PUTZE", "DAEMMSTOFFE",
            "HOLZ", "PLATTEN", "BODENBELAEGE", "ABDICHTUNGEN",
            "METALLE", "ERDREICH", "SONSTIGE"
        };

        /// <summary>Die Klassen der Baustoffe, je Gruppe gereiht.</summary>
        public static readonly IReadOnlyList<(string Gruppe, string Klasse)> BAUSTOFF_KLASSEN = new[]
        {
            ("MAUERWERK", "ZIEGEL"), ("MAUERWERK", "KALKSANDSTEIN"), ("MAUERWERK", "PORENBETON"),
            ("MAUERWERK", "LEICHTBETONSTEIN"), ("MAUERWERK", "NATURSTEIN"), ("MAUERWERK", "MAUERWERK_SONSTIGE"),
            ("BETON", "NORMALBETON"), ("BETON", "STAHLBETON"), ("BETON", "LEICHTBETON"),
            ("ESTRICHE", "ZEMENTESTRICH"), ("ESTRICHE", "CALCIUMSULFATESTRICH"), ("ESTRICHE", "GUSSASPHALT"), ("ESTRICHE", "TROCKENESTRICH"),
            ("PUTZE", "KALKPUTZ"), ("PUTZE", "ZEMENTPUTZ"), ("PUTZE", "GIPSPUTZ"), ("PUTZE", "LEHMPUTZ"),
            ("PUTZE", "DAEMMPUTZ"), ("PUTZE", "MOERTEL"),
            ("DAEMMSTOFFE", "MINERALWOLLE"), ("DAEMMSTOFFE", "POLYSTYROL"), ("DAEMMSTOFFE", "POLYURETHAN"),
            ("DAEMMSTOFFE", "HOLZFASER"), ("DAEMMSTOFFE", "NATURFASER"), ("DAEMMSTOFFE", "SCHAUMGLAS"),
            ("DAEMMSTOFFE", "VAKUUMDAEMMUNG"), ("DAEMMSTOFFE", "DAEMMSTOFF_SONSTIGE"),
            ("HOLZ", "VOLLHOLZ"), ("HOLZ", "HOLZWERKSTOFF"),
            ("PLATTEN", "GIPSPLATTE"), ("PLATTEN", "ZEMENTPLATTE"), ("PLATTEN", "PLATTE_SONSTIGE"),
            ("BODENBELAEGE", "KERAMIK"), ("BODENBELAEGE", "PARKETT"), ("BODENBELAEGE", "TEXTILBELAG"), ("BODENBELAEGE", "KUNSTSTOFFBELAG"),
            ("ABDICHTUNGEN", "BITUMEN"), ("ABDICHTUNGEN", "KUNSTSTOFFBAHN"), ("ABDICHTUNGEN", "DAMPFBREMSE"),
            ("METALLE", "STAHL"), ("METALLE", "ALUMINIUM"), ("METALLE", "KUPFER"), ("METALLE", "GLAS"),
            ("ERDREICH", "BINDIG"), ("ERDREICH", "NICHTBINDIG"), ("ERDREICH", "FELS"),
            ("SONSTIGE", "LUFT"), ("SONSTIGE", "STOFF_SONSTIGE"), ("SONSTIGE", "HAUSTECHNIK")
        };

        /// <summary>Die Oberklassen der Bauteilaufbauten.</summary>
        public static readonly IReadOnlyList<string> AUFBAU_GRUPPEN = new[]
        {
            "WAENDE", "DECKEN", "DAECHER", "OEFFNUNGEN", "SONSTIGE"
        };

        /// <summary>Die Klassen der Bauteilaufbauten, je Gruppe gereiht.</summary>
        public static readonly IReadOnlyList<(string Gruppe, string Klasse)> AUFBAU_KLASSEN = new[]
        {
            ("WAENDE", "AUSSENWAND"), ("WAENDE", "AUSSENWAND_ERDREICH"), ("WAENDE", "INNENWAND"),
            ("DECKEN", "GESCHOSSDECKE"), ("DECKEN", "DECKE_OBEN"), ("DECKEN", "DECKE_UNTEN"), ("DECKEN", "BODENPLATTE"),
            ("DAECHER", "FLACHDACH"), ("DAECHER", "STEILDACH"),
            ("OEFFNUNGEN", "FENSTER"), ("OEFFNUNGEN", "DACHFENSTER"), ("OEFFNUNGEN", "VORHANGFASSADE"), ("OEFFNUNGEN", "TUER"),
            ("SONSTIGE", "SONSTIGES"), ("SONSTIGE", "HAUSTECHNIK")
        };

        /// <summary>
        /// Tab_Baustoff_STAMM und Tab_Baustoff.
        /// </summary>
        public static readonly IReadOnlyList<Spalte> BAUSTOFF_SPALTEN = new[]
        {
            Gliederung("Gruppe_Code", BAUSTOFF_GRUPPEN),
            Gliederung("Klasse_Code", BAUSTOFF_KLASSEN.Select(k => k.Klasse)),
            Text("Langtext", LANGTEXT_MAX_ZEICHEN), Text("Infotext", INFOTEXT_MAX_ZEICHEN),
            Positiv("Lambda_Bemessung"), NichtNegativ("Mue_Min"), NichtNegativ("Mue_Max"),
            Code("Baustoffart_Code"), Code("Oberflaechenart_Code"),
            Schalter("Dampfdicht"), Schalter("Waermereflektierend"), Schalter("Kapillaraktiv"),
            NichtNegativ("Feuchtegehalt"), Zahl("Temperatur_Max"), NichtNegativ("Rauheit"),
            Zahl("Laengenausdehnung"), Zahl("OI3_AP"), Zahl("OI3_PEI"), Zahl("OI3_GWP")
        };

        /// <summary>Tab_Bauteilaufbau_STAMM und Tab_Bauteilaufbau.</summary>
        public static readonly IReadOnlyList<Spalte> AUFBAU_SPALTEN = new[]
        {
            Gliederung("Gruppe_Code", AUFBAU_GRUPPEN),
            Gliederung("Klasse_Code", AUFBAU_KLASSEN.Select(k => k.Klasse)),
            new Spalte("Simulation_Ungeeignet", Spaltenart.Kennzeichen,
                "INTEGER NOT NULL DEFAULT 0 CHECK (" + Q("Simulation_Ungeeignet") + " IN (0,1))"),
            Text("Infotext", INFOTEXT_MAX_ZEICHEN),
            NichtNegativ("Dicke_Quelle"), Positiv("U_Quelle"), NichtNegativ("R_Quelle"),
            NichtNegativ("Rsi"), NichtNegativ("Rse"), Schalter("Hinterlueftet"),
            Anteil("Rahmenanteil"), Anteil("g_Wert"), Positiv("Ug"), Positiv("Uf"),
            NichtNegativ("Rahmenbreite"), Anteil("Verschattungsfaktor"),
            Zahl("Psi_Gesamt"), Zahl("Psi_System"), Zahl("Psi_Geometrie"),
            Zahl("OI3_Rahmen_AP"), Zahl("OI3_Rahmen_PEI"), Zahl("OI3_Rahmen_GWP"),
            Text("Gueltigkeit", 120)
        };

        /// <summary>
        /// Tab_Bauteilschicht_STAMM und Tab_Bauteilschicht (ohne den Abschnittsverweis).
        /// </summary>
        public static readonly IReadOnlyList<Spalte> SCHICHT_SPALTEN = new[]
        {
            Text("Kurztext", 80), Text("Langtext", LANGTEXT_MAX_ZEICHEN),
            Gliederung("Gruppe_Code", BAUSTOFF_GRUPPEN),
            Code("Schichtart_Code"), Code("Estrichart_Code"), Code("Belueftungsart_Code"),
            Code("Dickenart_Code"),
            NichtNegativ("R_Quelle"), Anteil("Emissionsgrad"),
            NichtNegativ("Mue_Min"), NichtNegativ("Mue_Max"), Positiv("Lambda_Bemessung"),
            NichtNegativ("Rsi"), NichtNegativ("Rse"), NichtNegativ("Rauheit"),
            Zahl("Elastizitaet"), Zahl("Laengenausdehnung"),
            Schalter("Hinterlueftet"), Schalter("Kapillaraktiv"), Schalter("Dampfdicht"),
            NichtNegativ("Feuchtegehalt"),
            Zahl("OI3_AP"), Zahl("OI3_PEI"), Zahl("OI3_GWP"),
            NichtNegativ("EN6946_Balkenbreite"), NichtNegativ("EN6946_Gefachbreite"),
            NichtNegativ("EN6946_Versatz"), Zahl("EN6946_Drehung"),
            Text("Quellkennung", 64)
        };

        #endregion

        /// <summary>Art einer Zusatzspalte.</summary>
        public enum Spaltenart { Zahl, Ganz, Schalter, Text, Code, Kennzeichen, Verweis }

        /// <summary>
        /// Describes one extra column: Name is used in existence checks, and Typ is the full
        /// definition that follows the name in ALTER TABLE ADD COLUMN.
        /// </summary>
        public sealed class Spalte
        {
            internal Spalte(string name, Spaltenart art, string typ)
            {
                // The constructor is internal, so outside this assembly a Spalte comes only from
                // the published lists or from AbschnittVerweis.
                Name = name; Art = art; Typ = typ;
            }
            public string Name { get; }
            public Spaltenart Art { get; }
            public string Typ { get; }
        }

        /// <summary>
        /// Die Katalogtabellen mit Herkunftsklausel und Importindex.
        /// </summary>
        public static readonly IReadOnlyList<string> KOPFTABELLEN = new[]
        {
            TAB_BAUSTOFF_STAMM, TAB_BAUSTOFF, TAB_AUFBAU_STAMM, TAB_AUFBAU
        };

        /// <summary>
        /// Die Tabellen, die Zusatzspalten bekommen.
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTENTABELLEN = new[]
        {
            TAB_BAUSTOFF_STAMM, TAB_BAUSTOFF, TAB_AUFBAU_STAMM, TAB_AUFBAU,
            TAB_SCHICHT_STAMM, TAB_SCHICHT
        };

        /// <summary>
        /// Guards _pfadLesbar between threads calling Lesbar.
        /// </summary>
        private static readonly object _sperre = new object();
        /// <summary>
        /// Holds the last database path for which Lesbar found the section table and the reference
        /// column. It is null until the first positive check.
        /// </summary>
        private static string _pfadLesbar;
    }
}
