/*
 * Builds a refrigerant catalog table in an SQLite database, fills it with a fixed list and links
 * existing chiller rows to it. Ausfuehren is the entry point. It checks that the project and
 * chiller tables exist and creates the catalog table and three nullable columns where they are
 * missing. It then adds the shared catalog columns, seeds the SAAT list, runs the catalog-key
 * seeding and assigns catalog IDs by matching trimmed refrigerant text. The SQL is assembled from
 * the constants and small helpers here, and data values travel as "?" parameters. Seeding and
 * assignment each run in their own transaction and skip rows that are already present or already
 * linked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    // --------------------------------------------------------------------
    //  KAELTEMITTEL-KATALOG. Eigene Klasse ohne Verweis auf die UI-Klassen.
    //  Legt Tab_Kaeltemittel_STAMM an und ergaenzt die Verweisspalten an den
    //  Kaeltemaschinen sowie das Inbetriebnahmejahr am Projekt. Danach wird
    //  die Saat eingespielt, und bestehende Kaeltemaschinen werden ueber ihren
    //  Kaeltemitteltext zugeordnet. Die GWP-Werte stammen aus den Anhaengen
    //  der Verordnung, jede Zeile traegt ihre Stelle.
    // --------------------------------------------------------------------
    public static class KaeltemittelSchema
    {
        /// <summary>
        /// Step number of this schema stage. Nr turns it into text for the error message that
        /// Ausfuehren throws when a prerequisite table is missing.
        /// </summary>
        public const int SCHRITT = 216;
        public const string TAB_STAMM = "Tab_Kaeltemittel_STAMM";
        public const string KUERZEL = "KMT";
        public const string TAB_PROJEKT = "Tab_Projekt";

        // K1a. Fachspalten des Katalogs.
        public const string SPALTE_CODE = "Code";
        public const string SPALTE_BEZEICHNUNG = "Bezeichnung";
        public const string SPALTE_GRUPPE = "Gruppe";
        public const string SPALTE_GWP = "GWP";
        public const string SPALTE_GWP_QUELLE = "GWP_Quelle";
        public const string SPALTE_F_GAS = "F_Gas";
        public const string SPALTE_NATUERLICH = "Natuerlich";
        public const string SPALTE_SICHERHEITSGRUPPE = "Sicherheitsgruppe";
        public const string SPALTE_PFAS_STATUS = "PFAS_Status";
        public const string SPALTE_STATUS = "Status";
        public const string SPALTE_QUELLE = "Quelle";
        public const string SPALTE_SORTIERUNG = "Sortierung";
        // K1b. Der Verweis auf den Katalog an den Kaeltemaschinen.
        public const string SPALTE_ID_KAELTEMITTEL = "ID_Kaeltemittel";
        // K1. Inbetriebnahmejahr an Tab_Projekt.
        public const string SPALTE_INBETRIEBNAHMEJAHR = "Inbetriebnahmejahr";

        // K19. Spannen der Felder.
        public const int INBETRIEBNAHMEJAHR_MIN = 2000;
        /// <summary>
        /// Bounds for the CHECK on Tab_Projekt.Inbetriebnahmejahr built in SPALTEN. BETWEEN
        /// includes both ends, so 2000 and 2100 are accepted and 1999 is rejected. NULL stays
        /// allowed, so existing project rows remain valid after ALTER TABLE.
        /// </summary>
        public const int INBETRIEBNAHMEJAHR_MAX = 2100;
        /// <summary>
        /// Code must be 1 to 20 characters long. An empty code fails the length check in the table
        /// definition.
        /// </summary>
        public const int CODE_MAX = 20;
        /// <summary>
        /// Upper length for Bezeichnung, GWP_Quelle and Quelle. A seeded text longer than 120
        /// characters fails the CHECK, and the whole seeding transaction in Saat rolls back.
        /// </summary>
        public const int TEXT_MAX = 120;

        // K19a. Beispielkomponente: der Katalogsatz der Kaeltemaschine mit
        //       diesem Schluessel und diesem Kaeltemitteltext wird dem Code
        //       zugeordnet.
        public const string BEISPIEL_CODE = "R1234ze(E)";
        /// <summary>
        /// The example text differs from the code "R1234ze(E)", so the generic trimmed-text match
        /// in SqlZuordnung finds no catalog row for it. SQL_BEISPIEL links this one catalog chiller
        /// explicitly instead.
        /// </summary>
        public const string BEISPIEL_TEXT = "R1234ze";
        /// <summary>
        /// Matched against Katalog_Schluessel in SQL_BEISPIEL. Only a row with this key, ReadOnly =
        /// 1, no reference yet and the example text is updated.
        /// </summary>
        public const string BEISPIEL_SCHLUESSEL = "KM:KAELTEMASCHINE_500_KW_WASSERGEKUEHLT_MIT_NASSKUEHLER";

        // ----------------------------------------------------------------
        //  K2. SAAT. Herkunft sind die Anhänge der Verordnung (EU) 2024/573.
        // ----------------------------------------------------------------
        private const string VO = "VO (EU) 2024/573 ";

        /// <summary>
        /// Suffix appended to the F-gas and natural source texts. PFAS_KURZ is the shorter form
        /// used by GemischQuelle.
        /// </summary>
        private const string PFAS = "; PFAS nach Strukturformel (OECD 2021)";
        private const string PFAS_KURZ = "; PFAS nach OECD 2021";
        private const string HFKW_GWP_65 = VO + "Anh. I Abschn. 1, S. 65 (AR4)";
        private const string HFKW_GWP_66 = VO + "Anh. I Abschn. 1, S. 66 (AR4)";
        private const string HFKW_QUELLE =
            "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. I), S. 16" + PFAS;
        private const string ANH2_GWP = VO + "Anh. II Abschn. 1, S. 68 (AR6; Wert gilt für alle Isomere)";
        private const string ANH2_QUELLE =
            "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. II), S. 16" + PFAS;
        private const string ANH6_GWP = VO + "Anh. VI, S. 78 (AR6)";
        private const string ANH6_GWP_FN3 = VO + "Anh. VI, S. 78; Fn. 3: WMO 2018, << 1";
        private const string R744_GWP =
            VO + "Art. 3 Nr. 1, S. 16: GWP im Verhältnis zu CO₂ = 1; nicht in Anh. VI (dort Standard 0, S. 77)";
        /// <summary>
        /// Source text shared by the five natural refrigerants, which SAAT stores with F_Gas 0 and
        /// Natuerlich 1.
        /// </summary>
        private const string NATUERLICH_QUELLE =
            "Kein F-Gas: nicht in Anh. I bis III, " + VO + "Art. 2 Buchst. a, S. 16" + PFAS;
        // K2f. Gemische: der Beleg nennt die Gemischregel und die Anhaenge
        //      der Bestandteile.
        private const string GEMISCH_GWP_AR4 =
            VO + "Gemischregel Anh. VI, S. 77; Bestandteile Anh. I (AR4)";
        /// <summary>
        /// GEMISCH_GWP_AR4 is used by R410A, R407C and R404A. GEMISCH_GWP is used by the blends
        /// that list R1234yf or R744 among their components.
        /// </summary>
        private const string GEMISCH_GWP =
            VO + "Gemischregel Anh. VI, S. 77; Bestandteile Anh. I (AR4) und Anh. II/VI (AR6)";

        /// <summary>
        /// Written into the Status column of every seeded row and repeated in the report line of
        /// Saat.
        /// </summary>
        public const string SAAT_STATUS = "GESICHERT";

        // ----------------------------------------------------------------
        //  K4. TRIMZEICHEN. char(9) ist Tab, char(10) Zeilenumbruch,
        //      char(13) Wagenrücklauf.
        // ----------------------------------------------------------------
        private const string TRIMZEICHEN = "' ' || char(9) || char(10) || char(13)";

        // K4a. Bezeichner und Texte. Die Texte laufen per Parameter.
        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>
        /// Builds the value list for an IN check; for example {"A","B"} gives 'A','B'. The values
        /// are written as literals into the DDL text.
        /// </summary>
        private static string Liste(IEnumerable<string> werte)
            => string.Join(",", werte.Select(w => "'" + w + "'"));

        /// <summary>
        /// Invariant culture keeps numbers in the SQL as plain digits, whatever the user's locale.
        /// </summary>
        private static string Zahl(int i) => i.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Q wraps a name in double quotes so SQL reads it as an identifier. TextBis("Bezeichnung",
        /// 120) yields TEXT CHECK ("Bezeichnung" IS NULL OR length("Bezeichnung") &lt;= 120).
        /// </summary>
        private static string TextBis(string s, int max)
            => "TEXT CHECK (" + Q(s) + " IS NULL OR length(" + Q(s) + ") <= " + Zahl(max) + ")";

        /// <summary>
        /// Like TextBis, but the column accepts only NULL or one of the listed values. It is used
        /// for Gruppe, Sicherheitsgruppe, PFAS_Status and Status, whose permitted values come from
        /// DbWerte.
        /// </summary>
        private static string TextAus(string s, IEnumerable<string> werte)
            => "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" + Liste(werte) + "))";

        /// <summary>
        /// Defines a 0/1 flag column. Saat writes the bools FGas and Natuerlich as 1 or 0 so they
        /// pass this check in the STRICT table.
        /// </summary>
        private static string Schalter(string s)
            => "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (0,1))";

        // ----------------------------------------------------------------
        //  Aufbau
        // ----------------------------------------------------------------

        /// <summary>K5. Stammtabelle des Katalogs.</summary>
        public static string SqlCreateStamm() =>
            "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n" +
            "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
            "    " + Q(SPALTE_CODE) + " TEXT NOT NULL UNIQUE COLLATE NOCASE CHECK (" +
            "length(" + Q(SPALTE_CODE) + ") BETWEEN 1 AND " + Zahl(CODE_MAX) + "),\n" +
            "    " + Q(SPALTE_BEZEICHNUNG) + " " + TextBis(SPALTE_BEZEICHNUNG, TEXT_MAX) + ",\n" +
            "    " + Q(SPALTE_GRUPPE) + " " + TextAus(SPALTE_GRUPPE, DbWerte.KAELTEMITTEL_GRUPPEN) + ",\n" +
            "    " + Q(SPALTE_GWP) + " REAL CHECK (" + Q(SPALTE_GWP) + " IS NULL OR " + Q(SPALTE_GWP) + " >= 0),\n" +
            "    " + Q(SPALTE_GWP_QUELLE) + " " + TextBis(SPALTE_GWP_QUELLE, TEXT_MAX) + ",\n" +
            "    " + Q(SPALTE_F_GAS) + " " + Schalter(SPALTE_F_GAS) + ",\n" +
            "    " + Q(SPALTE_NATUERLICH) + " " + Schalter(SPALTE_NATUERLICH) + ",\n" +
            "    " + Q(SPALTE_SICHERHEITSGRUPPE) + " " + TextAus(SPALTE_SICHERHEITSGRUPPE, DbWerte.KAELTEMITTEL_SICHERHEITSGRUPPEN) + ",\n" +
            "    " + Q(SPALTE_PFAS_STATUS) + " " + TextAus(SPALTE_PFAS_STATUS, DbWerte.KAELTEMITTEL_PFAS_STATUS) + ",\n" +
            "    " + Q(SPALTE_STATUS) + " " + TextAus(SPALTE_STATUS, DbWerte.KAELTEMITTEL_STATUS) + ",\n" +
            "    " + Q(SPALTE_QUELLE) + " " + TextBis(SPALTE_QUELLE, TEXT_MAX) + ",\n" +
            "    " + Q(SPALTE_SORTIERUNG) + " INTEGER,\n" +
            "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1))\n" +
            ") STRICT";

        /// <summary>
        /// Tables that earlier steps must have created. Ausfuehren throws before changing anything
        /// if any of them is missing, because the new columns go into them and Zuordnen reads them.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TAB_PROJEKT, "Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine" };

        /// <summary>K5/K6. NULL-lässig; Bestandsdaten bleiben gültig.</summary>
        public static string Anlegen((string tabelle, string spalte, string typ) s) =>
            "ALTER TABLE " + Q(s.tabelle) + " ADD COLUMN " + Q(s.spalte) + " " + s.typ;

        // ----------------------------------------------------------------
        //  K2. DIE SAAT.
        // ----------------------------------------------------------------

        private static string GemischQuelle(string anteile) =>
            "Massenanteile " + anteile + " nach der Kältemittelbezeichnung (ISO 817); F-Gas: Art. 2 Buchst. a, S. 16" + PFAS_KURZ;

        /// <summary>
        /// Value stored in the Quelle column of a seeded row.
        /// </summary>
        public static string QuelleDer(Kaeltemittel k) => k.Quelle;

        // K2h. SORTIERUNG trägt Zehnerschritte nach der Reihenfolge der SAAT.
        public static int SortierungDer(Kaeltemittel k)
        {
            // The position is found by reference, not by record value equality, so only the
            // instances held in SAAT get a number. R32 is first and gets 10, R134a gets 20, and
            // the 18th entry R717 gets 180. An equal record created elsewhere gets 0.
            for (int i = 0; i < SAAT.Count; i++)
                if (ReferenceEquals(SAAT[i], k)) return (i + 1) * 10;
            return 0;
        }

        /// <summary>K7. Vollständig oder gar nicht.</summary>
        public static int Saat(IList<string> bericht)
        {
            // Sum of what Ausfuehren returns per insert. Because of the NOT EXISTS guard, a code
            // already in the table adds 0, so a second run reports 0 rows.
            int n = 0;
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    // The parameter order must follow SQL_SAAT. First come the eleven values for
                    // Fachspalten except Sicherheitsgruppe, in that array's order, then Code again
                    // for the NOT EXISTS test. Reordering Fachspalten or these parameters shifts
                    // values into the wrong columns. Since Code is COLLATE NOCASE, an existing
                    // "r32" also counts as present.
                    foreach (Kaeltemittel k in SAAT)
                        n += v.Ausfuehren(SQL_SAAT, new DbParam("?", k.Code), new DbParam("?", k.Bezeichnung),
                            new DbParam("?", k.Gruppe), new DbParam("?", k.Gwp), new DbParam("?", k.GwpQuelle),
                            new DbParam("?", k.FGas ? 1 : 0), new DbParam("?", k.Natuerlich ? 1 : 0),
                            new DbParam("?", k.PfasStatus), new DbParam("?", SAAT_STATUS),
                            new DbParam("?", QuelleDer(k)), new DbParam("?", SortierungDer(k)),
                            new DbParam("?", k.Code));
                    // Commits only after every insert has succeeded. Any failure rolls back all
                    // inserts of this run, and the exception goes on to the caller.
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            // The report line is written after the transaction closes, so it appears only for a
            // committed run.
            bericht?.Add("Tab_Kaeltemittel_STAMM: " + n.ToString(CultureInfo.InvariantCulture) + " Kaeltemittel angelegt (GESICHERT)");
            return n;
        }

        // K8. Zuordnung über den getrimmten Kaeltemitteltext.
        private static string Getrimmt(string ausdruck) => "trim(" + ausdruck + ", " + TRIMZEICHEN + ")";

        /// <summary>
        /// Sets a row's catalog reference from its refrigerant text, trimmed of spaces, tabs, line
        /// feeds and carriage returns. Because Code is UNIQUE and COLLATE NOCASE, the match is
        /// case-insensitive and finds at most one row, so " r134a\n" matches R134a. COUNT(*) = 1
        /// limits the update to rows that have a match, so unmatched rows are not written and the
        /// row count equals the number of assignments. SqlNachtragProjekt appends a project filter
        /// to this WHERE clause, so the clause must stay last.
        /// </summary>
        public static string SqlZuordnung(string tabelle) =>
            "UPDATE " + Q(tabelle) + " SET " + Q(SPALTE_ID_KAELTEMITTEL) + " = (SELECT k.\"ID\" FROM " + Q(TAB_STAMM) +
            " k WHERE k." + Q(SPALTE_CODE) + " = " + Getrimmt(Q(tabelle) + "." + Q("Kaeltemittel")) + ") " +
            "WHERE " + Q(SPALTE_ID_KAELTEMITTEL) + " IS NULL AND " + Getrimmt(Q(tabelle) + "." + Q("Kaeltemittel")) + " <> '' " +
            "AND (SELECT COUNT(*) FROM " + Q(TAB_STAMM) + " k2 WHERE k2." + Q(SPALTE_CODE) + " = " + Getrimmt(Q(tabelle) + "." + Q("Kaeltemittel")) + ") = 1";

        // K9. Kältemaschinen eines Projekts.
        public static string SqlNachtragProjekt() =>
            SqlZuordnung("Tab_Kaeltemaschine") + " AND \"ID_Projekt\" = ?";

        // K9a. Kältemaschinen eines Projekts übernehmen den Verweis ihres
        //      Stammsatzes, wenn der Kaeltemitteltext gleich ist.
        public static string SqlNachtragProjektUeberStamm()
        {
            string haupt = Q("Tab_Kaeltemaschine");
            string stamm = Q("Tab_Kaeltemaschine_STAMM");
            string ktxt = Getrimmt(haupt + "." + Q("Kaeltemittel"));
            // Join condition shared by the SET subquery and the EXISTS filter, so both see the
            // same catalog row. That row is linked by ID_Stamm, already has a reference, and its
            // trimmed text equals the project row's text ignoring case.
            string gleich = "s." + Q("ID") + " = " + haupt + "." + Q("ID_Stamm") +
                " AND s." + Q(SPALTE_ID_KAELTEMITTEL) + " IS NOT NULL" +
                " AND " + Getrimmt("s." + Q("Kaeltemittel")) + " = " + ktxt + " COLLATE NOCASE";
            // Updates only rows of the project given by the single "?" parameter that still lack a
            // reference, have a catalog link and have non-blank text. EXISTS keeps rows without a
            // qualifying catalog row from being written with NULL.
            return "UPDATE " + haupt + " SET " + Q(SPALTE_ID_KAELTEMITTEL) + " = (SELECT s." + Q(SPALTE_ID_KAELTEMITTEL) +
                " FROM " + stamm + " s WHERE " + gleich + ") " +
                "WHERE \"ID_Projekt\" = ? AND " + Q(SPALTE_ID_KAELTEMITTEL) + " IS NULL AND " + Q("ID_Stamm") + " IS NOT NULL AND " +
                ktxt + " <> '' AND EXISTS (SELECT 1 FROM " + stamm + " s WHERE " + gleich + ")";
        }

        /// <summary>
        /// Links the catalog chillers first and the project chillers second, all in one
        /// transaction. It returns the three counts that Ausfuehren reports.
        /// </summary>
        public static (int katalog, int projekt, int pruefsummen) Zuordnen()
        {
            var katalog = Katalogfassung.Tabelle("Tab_Kaeltemaschine_STAMM");
            // mit is true only when Katalogfassung knows the chiller catalog and its columns
            // exist. Without it, the checksum snapshot and the example link are skipped, but both
            // generic assignments still run.
            bool mit = katalog != null && Katalogfassung.SpaltenVorhanden("Tab_Kaeltemaschine_STAMM");
            var fach = mit ? Katalogfassung.VorhandeneFachspalten(katalog) : null;
            string stamm = Q("Tab_Kaeltemaschine_STAMM");
            int katalogsaetze = 0;
            int projektkopien = 0;
            int pruefsummen = 0;

            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    // Lets the checksum calculation read through the open transaction, so it sees
                    // the uncommitted updates made here.
                    Func<string, DbParam[], DataTable> read = (sql, pp) => v.Lese(sql, pp);
                    // Vor dem Ändern notieren, welche Katalogsätze noch ihre
                    // unveränderte Prüfsumme tragen; deren Prüfsumme wird nach
                    // der Zuordnung neu berechnet.
                    var sperre = new List<long>();
                    if (mit)
                    {
                        // Candidates are catalog rows that still have no reference and carry a
                        // stored checksum. The query selects the catalog's data columns so
                        // PruefsummeDerZeile can recompute the checksum.
                        var rz = v.Lese("SELECT ID, " + Q("Katalog_Pruefsumme") + ", " +
                            Katalogfassung.Spaltentext(fach) + " FROM " + stamm +
                            " WHERE " + Q(SPALTE_ID_KAELTEMITTEL) + " IS NULL AND " +
                            Q("Katalog_Pruefsumme") + " IS NOT NULL");
                        // A row goes into sperre only if its stored checksum equals the recomputed
                        // one under ordinal comparison. A row whose stored value differs keeps its
                        // old checksum after the assignment.
                        if (rz != null) foreach (DataRow r in rz.Rows)
                            if (string.Equals(Convert.ToString(r["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                                    Katalogfassung.PruefsummeDerZeile(katalog, fach, r, read), StringComparison.Ordinal))
                                sperre.Add(Convert.ToInt64(r["ID"], CultureInfo.InvariantCulture));

                        // Runs before the generic assignment, which would not match the text
                        // R1234ze. The parameters are the code for the SET subquery, the key, the
                        // text, and the code again for the EXISTS check.
                        katalogsaetze += v.Ausfuehren(SQL_BEISPIEL, new DbParam("?", BEISPIEL_CODE),
                            new DbParam("?", BEISPIEL_SCHLUESSEL), new DbParam("?", BEISPIEL_TEXT),
                            new DbParam("?", BEISPIEL_CODE));
                    }

                    // katalogsaetze sums the example link and the text matches.
                    katalogsaetze += v.Ausfuehren(SqlZuordnung("Tab_Kaeltemaschine_STAMM"));
                    // Matches project chillers by their own text, not through ID_Stamm.
                    projektkopien = v.Ausfuehren(SqlZuordnung("Tab_Kaeltemaschine"));

                    // Recomputes and stores the checksum of a recorded row only if the row now has
                    // a reference. Rows that are still unmatched are skipped, so pruefsummen
                    // counts only rows that were changed.
                    foreach (long id in sperre)
                    {
                        var rz = v.Lese("SELECT ID, " + Katalogfassung.Spaltentext(fach) +
                            " FROM " + stamm + " WHERE ID = ? AND " + Q(SPALTE_ID_KAELTEMITTEL) + " IS NOT NULL",
                            new DbParam("?", id));
                        if (rz == null || rz.Rows.Count == 0) continue;
                        v.Ausfuehren("UPDATE " + stamm + " SET " + Q("Katalog_Pruefsumme") + " = ? WHERE ID = ?",
                            new DbParam("?", Katalogfassung.PruefsummeDerZeile(katalog, fach, rz.Rows[0], read)),
                            new DbParam("?", id));
                        pruefsummen++;
                    }
                    // All assignments and checksum writes commit together. On any error they are
                    // all rolled back and the exception is rethrown.
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            return (katalogsaetze, projektkopien, pruefsummen);
        }

        // ----------------------------------------------------------------
        //  K10. SCHEMASTUFE. Register der Katalogtabellen dieses Schritts.
        // ----------------------------------------------------------------
        private static IReadOnlyList<Katalogtabelle> Register() =>
            Katalogfassung.Stufe3.Where(k => k.Tabelle == TAB_STAMM).ToArray();

        /// <summary>
        /// Checks the schema only: the catalog table, all three SPALTEN columns and the registered
        /// catalog columns must exist. No data is read.
        /// </summary>
        public static bool SchemaVollstaendig() =>
            DataRepository.TabelleVorhanden(TAB_STAMM) && SPALTEN.All(s => DataRepository.SpalteVorhanden(s.tabelle, s.spalte)) &&
            KatalogfassungSchema.KatalogspaltenVollstaendig(Register());

        public static bool Vollstaendig()
        {
            if (!SchemaVollstaendig()) return false;
            // Each of the 18 SAAT codes must occur exactly once. Since Code is unique, this fails
            // only when a code is missing or the query returns nothing.
            foreach (Kaeltemittel k in SAAT)
            {
                object o = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM " + Q(TAB_STAMM) + " WHERE " +
                    Q(SPALTE_CODE) + " = ?", new DbParam("?", k.Code));
                if (o == null || o == DBNull.Value || Convert.ToInt32(o, CultureInfo.InvariantCulture) != 1)
                    return false;
            }
            // Finally, no catalog-key rows may remain open for this table's register.
            return KatalogSchluesselSaat.OffeneSaetze(Register()) == 0;
        }

        public static int ZeilenMitId(string tabelle)
        {
            // Returns -1 when the column itself is missing, so callers can tell that case apart
            // from 0 linked rows.
            if (!DataRepository.SpalteVorhanden(tabelle, SPALTE_ID_KAELTEMITTEL)) return -1;
            var o = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM " + Q(tabelle) + " WHERE " +
                Q(SPALTE_ID_KAELTEMITTEL) + " IS NOT NULL");
            // A null or DBNull result counts as 0.
            return o != null && o != DBNull.Value ? Convert.ToInt32(o, CultureInfo.InvariantCulture) : 0;
        }

        // ----------------------------------------------------------------
        //  K11. AUSFÜHRUNG
        // ----------------------------------------------------------------
        public readonly record struct Laufergebnis(int Angelegt, int Saat, int KatalogZugeordnet,
            int ProjektZugeordnet, int PruefsummenNeu);

        /// <summary>
        /// The order matters: prerequisites, structure, seed, key seeding, then assignment. The
        /// counts from each stage are returned together in Laufergebnis.
        /// </summary>
        public static Laufergebnis Ausfuehren(IList<string> bericht)
        {
            foreach (string pflicht in Voraussetzungen())
            {
                // Throws before any change, naming the step number and the missing table.
                if (!DataRepository.TabelleVorhanden(pflicht))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + pflicht +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }
            bool tabelleFehlt = !DataRepository.TabelleVorhanden(TAB_STAMM);
            // Both checks run before any transaction opens, so only the missing parts are created.
            // An already complete structure runs no DDL here.
            var fehlt = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.tabelle, s.spalte)).ToList();

            int neu = 0;
            if (tabelleFehlt || fehlt.Count > 0)
            {
                var berichtTeil = new List<string>();
                // Structural changes run in a transaction with foreign keys off. Report lines are
                // collected in berichtTeil and copied to bericht only after Commit, so a
                // rolled-back run leaves no "angelegt" lines.
                using (var v = DataRepository.VorgangOhneFremdschluessel())
                {
                    try
                    {
                        // Each created table or column raises neu by one.
                        if (tabelleFehlt) { v.Ausfuehren(SqlCreateStamm()); berichtTeil.Add(TAB_STAMM + " angelegt"); neu++; }
                        foreach (var s in fehlt)
                        {
                            v.Ausfuehren(Anlegen(s));
                            berichtTeil.Add(s.tabelle + "." + s.spalte + " angelegt (leer)");
                            neu++;
                        }
                        v.Commit();
                    }
                    catch { v.Rollback(); throw; }
                }
                if (bericht != null)
                    foreach (string z in berichtTeil) bericht.Add(z);
            }

            // K20. Katalog-Fachspalten über den geteilten Anlagepfad.
            foreach (var paar in KatalogfassungSchema.KatalogspaltenAnweisungen(Register()).ToList())
            {
                // Each catalog-column statement runs on its own, outside the transaction above.
                // The key is the report text and the value is the SQL. These statements also count
                // toward neu.
                DataRepository.ExecuteNonQuery(paar.Value);
                if (bericht != null) bericht.Add(paar.Key);
                neu++;
            }
            // neu == 0 means this run changed nothing structural, and the report says that
            // everything already exists.
            if (neu == 0 && bericht != null)
                bericht.Add("steht bereits - " + TAB_STAMM + ", Verweis der Kaeltemaschine, Inbetriebnahmejahr");

            // Seeding must come before Zuordnen, because the assignment looks up codes in the
            // catalog table. Against an empty table no chiller would be linked.
            int geladen = Saat(bericht);
            KatalogSchluesselSaat.Ausfuehren(bericht, Register(), false);
            var (katalogsaetze, projektkopien, pruefsummen) = Zuordnen();
            if (bericht != null)
                bericht.Add("Kaeltemittel zugeordnet: " + katalogsaetze.ToString(CultureInfo.InvariantCulture) + " Katalogsatz/-saetze, " +
                    projektkopien.ToString(CultureInfo.InvariantCulture) + " Projektkopie(n), " +
                    pruefsummen.ToString(CultureInfo.InvariantCulture) + " Pruefsumme(n) neu; kein Rechenweg liest Tabelle, Verweis oder Jahr, der Referenzlauf bleibt byte-gleich");
            // Angelegt is neu, which counts created tables, added columns and executed
            // catalog-column statements together.
            return new Laufergebnis(neu, geladen, katalogsaetze, projektkopien, pruefsummen);
        }

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Die Fachspalten des Katalogs in der Reihenfolge der Saat.</summary>
        public static readonly string[] Fachspalten =
        {
            SPALTE_CODE, SPALTE_BEZEICHNUNG, SPALTE_GRUPPE, SPALTE_GWP, SPALTE_GWP_QUELLE,
            SPALTE_F_GAS, SPALTE_NATUERLICH, SPALTE_SICHERHEITSGRUPPE, SPALTE_PFAS_STATUS,
            SPALTE_STATUS, SPALTE_QUELLE, SPALTE_SORTIERUNG,
        };

        // ----------------------------------------------------------------
        //  K1. Neue Spalten: der Verweis an den Kaeltemaschinen und das
        //      Inbetriebnahmejahr am Projekt.
        // ----------------------------------------------------------------
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN =
            new (string tabelle, string spalte, string typ)[]
            {
                ("Tab_Kaeltemaschine_STAMM", SPALTE_ID_KAELTEMITTEL, "INTEGER"),
                ("Tab_Kaeltemaschine", SPALTE_ID_KAELTEMITTEL, "INTEGER"),
                ("Tab_Projekt", SPALTE_INBETRIEBNAHMEJAHR,
                    "INTEGER CHECK (" + Q(SPALTE_INBETRIEBNAHMEJAHR) + " IS NULL OR " +
                    Q(SPALTE_INBETRIEBNAHMEJAHR) + " BETWEEN " + Zahl(INBETRIEBNAHMEJAHR_MIN) +
                    " AND " + Zahl(INBETRIEBNAHMEJAHR_MAX) + ")"),
            };

        /// <summary>Ein Kältemittel der Saat. Die Quelle nennt Verordnung, Anhang, Abschnitt, Seite.</summary>
        public sealed record Kaeltemittel(string Code, string Bezeichnung, string Gruppe, double Gwp,
            string GwpQuelle, bool FGas, bool Natuerlich, string PfasStatus, string Quelle);

        /// <summary>
        /// The 18 seeded refrigerants. List order sets Sortierung, from R32 at 10 to R717 at 180.
        /// Every field must pass the CHECKs of the catalog table, or Saat rolls back. SQL_SAAT
        /// stores each entry with Sicherheitsgruppe NULL and ReadOnly 1.
        /// </summary>
        public static readonly IReadOnlyList<Kaeltemittel> SAAT = new[]
        {
            new Kaeltemittel("R32", "Difluormethan", "HFKW", 675, VO + "Anh. I Abschn. 1, S. 65 (AR4)", true, false, "KEIN",
                    "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. I), S. 16" + PFAS),
            new Kaeltemittel("R134a", "1,1,1,2-Tetrafluorethan", "HFKW", 1430, VO + "Anh. I Abschn. 1, S. 66 (AR4)", true, false, "PFAS",
                    "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. I), S. 16" + PFAS),
            new Kaeltemittel("R410A", "Gemisch R32/R125", "GEMISCH", 2087.5, GEMISCH_GWP_AR4, true, false, "BESTANDTEIL",
                    GemischQuelle("50/50")),
            new Kaeltemittel("R407C", "Gemisch R32/R125/R134a", "GEMISCH", 1773.85, GEMISCH_GWP_AR4, true, false, "BESTANDTEIL",
                    GemischQuelle("23/25/52")),
            new Kaeltemittel("R404A", "Gemisch R125/R143a/R134a", "GEMISCH", 3921.6, GEMISCH_GWP_AR4, true, false, "BESTANDTEIL",
                    GemischQuelle("44/52/4")),
            new Kaeltemittel("R454B", "Gemisch R32/R1234yf", "GEMISCH", 465.2, GEMISCH_GWP, true, false, "BESTANDTEIL",
                    GemischQuelle("68,9/31,1")),
            new Kaeltemittel("R454C", "Gemisch R32/R1234yf", "GEMISCH", 145.5, GEMISCH_GWP, true, false, "BESTANDTEIL",
                    GemischQuelle("21,5/78,5")),
            new Kaeltemittel("R452B", "Gemisch R32/R125/R1234yf", "GEMISCH", 697.4, GEMISCH_GWP, true, false, "BESTANDTEIL",
                    GemischQuelle("67/7/26")),
            new Kaeltemittel("R455A", "Gemisch R744/R32/R1234yf", "GEMISCH", 145.5, GEMISCH_GWP, true, false, "BESTANDTEIL",
                    GemischQuelle("3/21,5/75,5")),
            new Kaeltemittel("R513A", "Gemisch R1234yf/R134a", "GEMISCH", 629.5, GEMISCH_GWP, true, false, "BESTANDTEIL",
                    GemischQuelle("56/44")),
            new Kaeltemittel("R1234ze(E)", "trans-1,3,3,3-Tetrafluorpropen", "HFO", 1.37, ANH2_GWP, true, false, "PFAS",
                    "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. II), S. 16" + PFAS),
            new Kaeltemittel("R1234yf", "2,3,3,3-Tetrafluorpropen", "HFO", 0.501, ANH2_GWP, true, false, "PFAS",
                    "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. II), S. 16" + PFAS),
            new Kaeltemittel("R1233zd(E)", "trans-1-Chlor-3,3,3-trifluorpropen", "HFCKW", 3.88, ANH2_GWP, true, false, "PFAS",
                    "F-Gas: " + VO + "Art. 2 Buchst. a (Anh. II), S. 16" + PFAS),
            new Kaeltemittel("R290", "Propan", "NATUERLICH", 0.02, ANH6_GWP, false, true, "KEIN", NATUERLICH_QUELLE),
            new Kaeltemittel("R600a", "Isobutan", "NATUERLICH", 0, ANH6_GWP_FN3, false, true, "KEIN", NATUERLICH_QUELLE),
            new Kaeltemittel("R1270", "Propen", "NATUERLICH", 0, ANH6_GWP_FN3, false, true, "KEIN", NATUERLICH_QUELLE),
            new Kaeltemittel("R744", "Kohlendioxid", "NATUERLICH", 1, R744_GWP, false, true, "KEIN", NATUERLICH_QUELLE),
            new Kaeltemittel("R717", "Ammoniak", "NATUERLICH", 0, ANH6_GWP, false, true, "KEIN", NATUERLICH_QUELLE),
        };

        // K2d. Sicherheitsgruppe bleibt NULL; ReadOnly wird explizit gesetzt.
        internal static readonly string SQL_SAAT = "INSERT INTO " + Q(TAB_STAMM) + " (" +
            string.Join(", ", Fachspalten.Select(Q)) +
            ", \"ReadOnly\") SELECT ?, ?, ?, ?, ?, ?, ?, NULL, ?, ?, ?, ?, 1 WHERE NOT EXISTS (SELECT 1 FROM " + Q(TAB_STAMM) +
            " WHERE " + Q("Code") + " = ?)";

        // K3. Zuordnung des Beispielsatzes im Katalog der Kaeltemaschinen.
        internal static readonly string SQL_BEISPIEL = "UPDATE " + Q("Tab_Kaeltemaschine_STAMM") +
            " SET " + Q("ID_Kaeltemittel") + " = (SELECT k.\"ID\" FROM " + Q(TAB_STAMM) + " k WHERE k." + Q("Code") + " = ?)" +
            " WHERE " + Q("Katalog_Schluessel") + " = ? AND \"ReadOnly\" = 1 AND " + Q("ID_Kaeltemittel") + " IS NULL AND " +
            Getrimmt(Q("Kaeltemittel")) + " = ? COLLATE NOCASE AND EXISTS (SELECT 1 FROM " + Q(TAB_STAMM) + " k2 WHERE k2." + Q("Code") + " = ?)";
    }
}
