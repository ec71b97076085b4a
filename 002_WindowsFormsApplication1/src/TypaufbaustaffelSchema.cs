/*
 * Adds five classification columns (Randbedingung, Bauweise, Klasse_Von, Klasse_Bis,
 * Baualter_Herkunft) with SQLite CHECK clauses to Tab_Bauteilaufbau_STAMM and Tab_Bauteilaufbau.
 * Where a table's Typaufbau check clause still has the earlier text, the table is rebuilt with the
 * new clause. Additional type constructions are seeded, and the classification fields of read-only
 * STAMM rows are filled from TypaufbauSaattabelle.STAFFEL. Offen counts the open points and gates
 * Ausfuehren. Ausfuehren does the column adds, rebuilds, seeding, field updates and foreign key
 * check in one DbVorgang, then fills catalog keys and checksums after the commit. The remaining
 * helpers write or copy the fields for single rows and turn codes into resource display texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 328: die Staffelmerkmale der STAMM-Typaufbauten - Randbedingung, Bauweise,
    /// Klassenspanne und die Herkunft des Baualters - als SQLite-Pruefklauseln in der Datenbank.
    /// </summary>
    public static class TypaufbaustaffelSchema
    {
        /// <summary>
        /// Schemaschritt, unter dem der Schritt angemeldet ist.
        /// </summary>
        public const int SCHRITT_ANGEMELDET = 328;

        /// <summary>
        /// Vorgaenger: Schritt 327.
        /// </summary>
        public const int VORGAENGER = 327;

        /// <summary>
        /// Nummer dieses Schemaschritts.
        /// </summary>
        public const int SCHRITT = 328;

        /// <summary>
        /// Spalten der Staffel
        /// </summary>
        public const string SPALTE_RANDBEDINGUNG = "Randbedingung";
        public const string SPALTE_BAUWEISE = "Bauweise";
        public const string SPALTE_KLASSE_VON = "Klasse_Von";
        public const string SPALTE_KLASSE_BIS = "Klasse_Bis";
        /// <summary>
        /// Ausfuehren writes this column as MANUELL when a seeded class-from value is set, and as
        /// null otherwise.
        /// </summary>
        public const string SPALTE_HERKUNFT = "Baualter_Herkunft";

        /// <summary>
        /// Bauweise in Grossbuchstaben
        /// </summary>
        public const string BAUWEISE_MASSIV = "MASSIV";
        public const string BAUWEISE_LEICHT = "LEICHT";

        /// <summary>
        /// Herkunft des Baualters
        /// </summary>
        public const string HERKUNFT_QUELLE = "QUELLE";
        public const string HERKUNFT_TEILKATALOG = "TEILKATALOG";
        public const string HERKUNFT_U_BAND = "U_BAND";
        /// <summary>
        /// This is the only origin value that this class writes itself, in Ausfuehren.
        /// </summary>
        public const string HERKUNFT_MANUELL = "MANUELL";

        /// <summary>
        /// Mussbereich der Klasse: A bis M
        /// </summary>
        public const string KLASSEN = "ABCDEFGHIJKLM";

        /// <summary>
        /// Holds the step number as culture-independent text, used only in exception messages.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// For "Klasse_Von" this yields "Klasse_Von" IS NULL OR (length("Klasse_Von") = 1 AND
        /// instr('ABCDEFGHIJKLM', "Klasse_Von") &gt; 0). 'C' gives instr 3 and passes, and 'N'
        /// gives 0 and fails. 'BC' would pass instr (position 2) without the length test, so that
        /// test is what limits the value to a single letter.
        /// </summary>
        private static string Klassenpruefung(string s)
            => "\"" + s + "\" IS NULL OR (length(\"" + s + "\") = 1 AND instr('" + KLASSEN + "', \"" + s + "\") > 0)";

        /// <summary>
        /// DDL-Typteil je Spalte mit ihrer Pruefklausel.
        /// </summary>
        public static string Definition(string spalte)
        {
            // The string switch matches the exact, case-sensitive column name, which is also
            // quoted into the CHECK. Any other name throws, so SqlSpalte only accepts the five
            // staffel columns.
            switch (spalte)
            {
                case SPALTE_RANDBEDINGUNG:
                    // These are the same four values as RAENDER and RandText, in a different
                    // order; IN does not depend on order.
                    return "TEXT CHECK (\"" + spalte + "\" IS NULL OR \"" + spalte + "\" IN ('AUSSENLUFT','ERDREICH','ZONE','UNBEHEIZT'))";
                case SPALTE_BAUWEISE:
                    return "TEXT CHECK (\"" + spalte + "\" IS NULL OR \"" + spalte + "\" IN ('" + BAUWEISE_MASSIV + "','" + BAUWEISE_LEICHT + "'))";
                case SPALTE_KLASSE_VON:
                case SPALTE_KLASSE_BIS:
                    // Both class bounds share one clause builder; the check does not compare
                    // Klasse_Von against Klasse_Bis.
                    return "TEXT CHECK (" + Klassenpruefung(spalte) + ")";
                case SPALTE_HERKUNFT:
                    return "TEXT CHECK (\"" + spalte + "\" IS NULL OR \"" + spalte + "\" IN ('" + HERKUNFT_QUELLE + "','" + HERKUNFT_TEILKATALOG + "','" + HERKUNFT_U_BAND + "','" + HERKUNFT_MANUELL + "'))";
                default:
                    // Throwing here means no ALTER TABLE text is ever built for an unknown column.
                    throw new ArgumentOutOfRangeException(nameof(spalte), spalte, "keine Spalte der Staffel");
            }
        }

        /// <summary>
        /// Der ADD COLUMN-Text (nicht ausgefuehrt) - oeffentlich, damit der Testlauf ihn pruefen kann
        /// </summary>
        public static string SqlSpalte(string tabelle, string spalte)
            => "ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + spalte + "\" " + Definition(spalte);

        /// <summary>
        /// Vorgaenger: der Typaufbaukatalog muss stehen
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
            => TypaufbauSchema.Voraussetzungen();

        /// <summary>
        /// Alle Staffelspalten in der STAMM- und der KOPIE-Tabelle
        /// </summary>
        public static bool SpaltenVorhanden()
            => TABELLEN.All(t => SPALTEN.All(s => DataRepository.SpalteVorhanden(t, s)));

        /// <summary>
        /// Die Pruefklausel der Spalte Typaufbau, wie sie nach dem Schritt stehen muss.
        /// </summary>
        public static string KlauselNeu => TypaufbauSchema.Pruefklausel;

        /// <summary>
        /// Die Klausel vor diesem Schritt - nur zur Erkennung bereits gebauter Tabellen in
        /// <see cref="Zieltext"/>.
        /// </summary>
        public static string KlauselAlt => TypaufbauUnbeheiztSchema.KlauselNeu;

        /// <summary>
        /// Der Name der beiseitegesetzten Fassung im Neubau.
        /// </summary>
        public static string Hilfsname(string tabelle) => tabelle + "_vor_Typaufbaustaffel";

        /// <summary>
        /// Die Codes der Staffel aus der Saattabelle.
        /// </summary>
        public static IReadOnlyList<string> Codes
            => TypaufbauSaattabelle.Staffel.Select(t => t.Code).ToArray();

        /// <summary>
        /// Der DDL-Text der neu anzulegenden Tabelle: die alte Pruefklausel wird durch die neue
        /// ersetzt. Eine fehlende oder doppelte Klausel ist ein Fehler; steht die neue schon, kommt null.
        /// </summary>
        public static string Zieltext(string tabelle, string bestand)
        {
            // A missing CREATE text, whether CreateText returned null or an empty string, is
            // treated as a broken schema rather than as nothing to do.
            if (string.IsNullOrEmpty(bestand))
                throw new InvalidOperationException($"Zu {tabelle} gibt es keinen CREATE-Text in sqlite_master.");

            // This is tested before the STRICT and old-clause checks, so a table that already has
            // the new clause returns null, even if it would fail those later checks.
            if (bestand.Contains(KlauselNeu, StringComparison.Ordinal)) return null;
            // Only STRICT tables are rebuilt; TrimEnd lets trailing whitespace after "STRICT"
            // still match.
            if (!bestand.TrimEnd().EndsWith(") STRICT", StringComparison.Ordinal))
                throw new InvalidOperationException(tabelle + " ist keine STRICT-Tabelle - der Schritt " + Nr + " baut sie nicht um.");

            string alt = KlauselAlt;
            // The old clause must occur exactly once. None means the previous step is missing, and
            // two would make the replacement ambiguous.
            int i = bestand.IndexOf(alt, StringComparison.Ordinal);
            if (i < 0) throw new InvalidOperationException(tabelle + " traegt keine bekannte Pruefklausel der Spalte Typaufbau (Schritt " + VORGAENGER.ToString(CultureInfo.InvariantCulture) + " nicht gelaufen?) - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
            if (bestand.IndexOf(alt, i + alt.Length, StringComparison.Ordinal) >= 0)
                throw new InvalidOperationException(tabelle + " traegt die Pruefklausel der Spalte Typaufbau zweimal.");

            // The first occurrence is spliced out by position. If alt starts at index 120 and is
            // 40 characters long, the result is bestand[0..120) + KlauselNeu + bestand from index
            // 160 on.
            return bestand.Substring(0, i) + KlauselNeu + bestand.Substring(i + alt.Length);
        }

        /// <summary>
        /// The reader is passed in so the same lookup works through DataRepository outside a
        /// transaction (Offen) and through v.Lese inside one (Ausfuehren). Inside the transaction
        /// it sees columns added just before. No row or a DBNull value gives null.
        /// </summary>
        private static string CreateText(Func<string, DbParam[], DataTable> lese, string tabelle)
        {
            var tab = lese("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?", new[] { new DbParam("p1", tabelle) });
            return (tab != null && tab.Rows.Count > 0 && tab.Rows[0][0] != DBNull.Value)
                ? Convert.ToString(tab.Rows[0][0], CultureInfo.InvariantCulture)
                : null;
        }

        /// <summary>
        /// Codes der Staffel ohne schreibgeschuetzte Zeile im STAMM.
        /// </summary>
        public static IReadOnlyList<string> FehlendeTypen()
        {
            IReadOnlyList<string> codes = Codes;
            // Without the Typaufbau column no code can be present, so the full list counts as
            // missing.
            if (!DataRepository.SpalteVorhanden("Tab_Bauteilaufbau_STAMM", "Typaufbau")) return codes;

            // Only read-only rows with a non-null Typaufbau count as present; editable rows with
            // the same code do not.
            var tab = DataRepository.GetDataTable(
                "SELECT \"Typaufbau\" FROM \"Tab_Bauteilaufbau_STAMM\" WHERE \"ReadOnly\" = ? AND \"Typaufbau\" IS NOT NULL",
                new[] { new DbParam("@r", 1) });
            var vorhanden = new HashSet<string>(StringComparer.Ordinal);
            if (tab != null)
                foreach (DataRow r in tab.Rows) vorhanden.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture));

            // The result keeps the order of Codes; with a null result table every code is reported
            // missing.
            return codes.Where(c => !vorhanden.Contains(c)).ToArray();
        }

        /// <summary>
        /// Anzahl der Typaufbauten der Staffel ohne Staffelfelder; fehlen die Spalten, zaehlt jeder.
        /// </summary>
        public static int OhneStaffel()
        {
            // Without all the columns, every STAFFEL entry counts as one open type; otherwise each
            // row is counted.
            if (!SpaltenVorhanden()) return TypaufbauSaattabelle.STAFFEL.Count;

            int n = 0;
            // Counts, per STAFFEL key, the read-only STAMM rows whose five staffel columns are all
            // null. A row with any one field set is not counted.
            foreach (string typ in TypaufbauSaattabelle.STAFFEL.Keys)
                n += Convert.ToInt32(DataRepository.GetDataTable(SqlOhneStaffel("COUNT(*)"),
                    new[] { new DbParam("@t", typ) }).Rows[0][0], CultureInfo.InvariantCulture);
            return n;
        }

        /// <summary>
        /// Abfrage der schreibgeschuetzten STAMM-Zeilen eines Typaufbaus, deren Staffelspalten leer sind.
        /// </summary>
        private static string SqlOhneStaffel(string spaltenliste)
        {
            // For "COUNT(*)" this builds SELECT COUNT(*) FROM "Tab_Bauteilaufbau_STAMM" WHERE
            // "ReadOnly" = 1 AND "Typaufbau" = ? AND "Randbedingung" IS NULL AND … AND
            // "Baualter_Herkunft" IS NULL; the single ? takes the type code.
            return "SELECT " + spaltenliste + " FROM \"Tab_Bauteilaufbau_STAMM\" "
                 + "WHERE \"ReadOnly\" = 1 AND \"Typaufbau\" = ? AND "
                 + string.Join(" AND ", SPALTEN.Select(s => "\"" + s + "\" IS NULL"));
        }

        /// <summary>
        /// Staffelspalten, Pruefklausel, Codes, Staffelfelder und Katalogschluessel.
        /// </summary>
        /// <returns>Anzahl offener Punkte: 0 vollstaendig, -1 noch nicht anwendbar</returns>
        public static int Offen()
        {
            // Returns -1 while the prerequisite tables are missing, so Vollstaendig is false in
            // that case too.
            if (!Voraussetzungen().All(DataRepository.TabelleVorhanden)) return -1;

            // Counts one point per table that lacks any staffel column, not one per missing
            // column.
            int offen = TABELLEN.Count(t => !SPALTEN.All(s => DataRepository.SpalteVorhanden(t, s)));
            foreach (string t in TABELLEN)
            {
                string bestand = CreateText((sql, p) => DataRepository.GetDataTable(sql, p), t);
                // Adds one point per table whose CREATE text is missing or lacks the new Typaufbau
                // clause. Together with the points below, the result is at most seven.
                if (bestand == null || !bestand.Contains(KlauselNeu, StringComparison.Ordinal)) offen++;
            }
            // Each of these adds at most one point, however many codes or rows are affected.
            if (FehlendeTypen().Count > 0) offen++;
            if (OhneStaffel() > 0) offen++;
            // Katalogschluessel und Pruefsummen nur, wenn alles andere steht
            if (offen == 0 && Katalogfassung.SpaltenVorhanden("Tab_Bauteilaufbau_STAMM")
                && KatalogSchluesselSaat.OffeneSaetze(Register) > 0) offen++;
            // Zero means columns, clauses, seed rows, staffel fields and, where catalog columns
            // exist, catalog keys are all in place.
            return offen;
        }

        /// <summary>
        /// Both -1 (not applicable) and any positive count give false.
        /// </summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>
        /// Catalog keys are maintained for the STAMM table only, not for Tab_Bauteilaufbau.
        /// </summary>
        private static IEnumerable<Katalogtabelle> Register
            => new[] { Katalogfassung.Tabelle("Tab_Bauteilaufbau_STAMM") };

        private static bool SpalteIm(DbVorgang v, string tabelle, string spalte)
            => Convert.ToInt64(v.Skalar("SELECT COUNT(*) FROM pragma_table_info(?) WHERE name = ?", new DbParam("@t", tabelle), new DbParam("@s", spalte)) ?? 0L, CultureInfo.InvariantCulture) > 0L;

        /// <summary>
        /// Die Spaltenanlage, die Klauselerneuerung und die Saat nacheinander in EINER Transaktion.
        /// </summary>
        /// <returns>Anzahl der Aenderungen</returns>
        public static int Ausfuehren(IList<string> bericht)
        {
            // These checks throw before any transaction is opened, so nothing is written when a
            // prerequisite is missing.
            foreach (string t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException($"Schemaschritt {Nr}: Die Tabelle {t} fehlt; ein frueherer Schritt ist nicht gelaufen.");
            if (!TypaufbauSchema.SpaltenVorhanden())
                throw new InvalidOperationException($"Schemaschritt {Nr}: Die Spalte Typaufbau fehlt; Schritt 192 ist nicht gelaufen.");

            // Prerequisites were checked just above, so Offen cannot return -1 here; zero ends the
            // step without opening a transaction.
            if (Offen() == 0)
            {
                bericht?.Add("steht bereits - Staffelspalten, Pruefklausel mit " + TypaufbauSaattabelle.Alle.Count.ToString(CultureInfo.InvariantCulture) + " Codes, Staffelfelder der Typaufbauten; nichts zu tun");
                return 0;
            }

            int spalten = 0;
            int gebaut = 0;
            int gesaet = 0;
            // Collects the IDs of the STAMM rows filled below; after the commit only these get new
            // checksums.
            var einprotokolliert = new List<long>();
            var meldungen = new List<string>();

            // Every statement up to Commit runs on v, so a throw anywhere leaves the database as
            // it was before the step.
            using (var v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // Wraps the transaction's reader so CreateText sees the schema as changed by
                    // the ADD COLUMNs above.
                    Func<string, DbParam[], DataTable> lese = (sql, p) => v.Lese(sql, p);

                    // Columns are added before the rebuild. SQLite's ADD COLUMN updates the stored
                    // CREATE text, so the text read for the rebuild already carries the new
                    // columns and their checks.
                    foreach (string tabelle in TABELLEN)
                        foreach (string spalte in SPALTEN)
                            if (!SpalteIm(v, tabelle, spalte))
                            {
                                v.Ausfuehren(SqlSpalte(tabelle, spalte));
                                spalten++;
                            }

                    foreach (string tabelle in TABELLEN)
                    {
                        // Zieltext throws on a non-STRICT table or an unknown or duplicated
                        // clause, which rolls back the column adds too; null means the table
                        // already has the new clause.
                        string neu = Zieltext(tabelle, CreateText(lese, tabelle));
                        if (neu == null) continue;
                        // Row counts before and after the rebuild must match, for example 412 and
                        // 412; any difference throws and rolls the rebuild back.
                        long zeilenAlt = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
                        // The returned count is reported as the number of indexes and triggers
                        // restored on the rebuilt table.
                        int begleitend = TwwBezugsartSchema.Neubau(v, tabelle, neu, Hilfsname(tabelle));
                        long zeilenNeu = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
                        if (zeilenAlt != zeilenNeu) throw new InvalidOperationException(tabelle + ": " + zeilenAlt.ToString(CultureInfo.InvariantCulture) + " Zeile(n) vor dem Neubau, " + zeilenNeu.ToString(CultureInfo.InvariantCulture) + " danach.");
                        gebaut++;
                        meldungen.Add(tabelle + ": neu gebaut (Pruefklausel Typaufbau mit " + TypaufbauSaattabelle.Alle.Count.ToString(CultureInfo.InvariantCulture) + " Codes); Zeilen " + zeilenNeu.ToString(CultureInfo.InvariantCulture) + ", Index/Trigger wieder " + begleitend.ToString(CultureInfo.InvariantCulture));
                    }

                    // Runs after the rebuild, so the seeded rows are checked against the renewed
                    // Typaufbau clause.
                    gesaet = TypaufbauSchema.SaatSchreiben(v, TypaufbauSaattabelle.Staffel);

                    foreach (var staffel in TypaufbauSaattabelle.STAFFEL)
                    {
                        // Selects only rows whose five fields are all null, so a rerun does not
                        // overwrite fields that were filled later.
                        DataTable nachher = v.Lese(SqlOhneStaffel("\"ID\""), new[] { new DbParam("@t", staffel.Key) });
                        if (nachher == null) continue;
                        foreach (DataRow r in nachher.Rows)
                        {
                            long id = Convert.ToInt64(r[0], CultureInfo.InvariantCulture);
                            // The ? placeholders are positional, so the arguments must follow
                            // SPALTEN order: Item1 Randbedingung, Item2 Bauweise, Item3
                            // Klasse_Von, Item4 Klasse_Bis, then origin and ID. Only the STAMM
                            // table is updated.
                            v.Ausfuehren(
                                  "UPDATE \"Tab_Bauteilaufbau_STAMM\" SET "
                                + string.Join(", ", SPALTEN.Select(s => "\"" + s + "\" = ?"))
                                + " WHERE \"ID\" = ?",
                                BaustoffCtrl.Text("@r", staffel.Value.Item1), BaustoffCtrl.Text("@b", staffel.Value.Item2),
                                BaustoffCtrl.Text("@v", staffel.Value.Item3), BaustoffCtrl.Text("@bi", staffel.Value.Item4),
                                BaustoffCtrl.Text("@h", staffel.Value.Item3 == null ? null : HERKUNFT_MANUELL), new DbParam("@id", id));
                            einprotokolliert.Add(id);
                        }
                    }

                    foreach (string tabelle in TABELLEN)
                    {
                        // Any foreign key violation in the table or its child tables throws before
                        // Commit, so the whole step is undone.
                        long verletzt = TwwBezugsartSchema.Verletzt(v, tabelle);
                        if (verletzt > 0)
                            throw new InvalidOperationException("Nach dem Schritt meldet foreign_key_check fuer " + tabelle + " oder eine Kindtabelle " + verletzt.ToString(CultureInfo.InvariantCulture) + " verletzte Zeile(n).");
                    }

                    // Commit comes last, after the row-count and foreign key checks have passed.
                    v.Commit();
                }
                catch
                {
                    // Undoes every change of this run, then rethrows the original exception to the
                    // caller.
                    v.Rollback();
                    throw;
                }
                finally
                {
                    // Der Sitzungswert wird auch nach einem Fehler zurueckgesetzt
                    try { if (v.Offen) v.Ausfuehren("PRAGMA legacy_alter_table = OFF"); }
                    catch (Exception) { }
                }
            }

            // Katalogschluessel und Pruefsummen erst nach dem Commit
            bool katalogfassungVorhanden = Katalogfassung.SpaltenVorhanden("Tab_Bauteilaufbau_STAMM");
            // These run after the commit and outside the transaction. A failure here leaves the
            // committed schema changes in place, and the next Offen check reports it as one open
            // point.
            int k = katalogfassungVorhanden ? KatalogSchluesselSaat.Ausfuehren(null, Register, false) : 0;
            // Checksums are rebuilt only for the STAMM rows filled in this run, and only when the
            // catalog columns exist.
            int p = katalogfassungVorhanden && einprotokolliert.Count > 0
                ? GeraetekostenEntfallSchema.PruefsummenNeuBilden(
                    new Dictionary<string, List<long>> { ["Tab_Bauteilaufbau_STAMM"] = einprotokolliert }, null) : 0;

            if (bericht != null)
            {
                bericht.Add(spalten.ToString(CultureInfo.InvariantCulture) + " Staffelspalte(n) angelegt (Randbedingung, Bauweise, Klasse_Von, Klasse_Bis, Baualter_Herkunft)");
                meldungen.ForEach(bericht.Add);
                bericht.Add(gesaet.ToString(CultureInfo.InvariantCulture) + " Typaufbau Innenwand gegen unbeheizt (leicht) gesaet (ReadOnly, Herkunft VORGABE)");
                bericht.Add(einprotokolliert.Count.ToString(CultureInfo.InvariantCulture) + " Typaufbau(ten) mit Randbedingung, Bauweise und Klassenspanne versehen; " + p.ToString(CultureInfo.InvariantCulture) + " Pruefsumme(n) neu");
                bericht.Add(k.ToString(CultureInfo.InvariantCulture) + " Katalogschluessel und Pruefsummen belegt");
                bericht.Add("foreign_key_check leer; KEIN DML an Projektdaten, der Referenzlauf bleibt gleich");
            }
            // The catalog keys (k) and checksums (p) are not included. For example, 10 added
            // columns, 2 rebuilt tables, 3 seeded rows and 4 filled rows return 19.
            return spalten + gebaut + gesaet + einprotokolliert.Count;
        }

        /// <summary>
        /// Die Staffelfelder eines Typaufbaus innerhalb EINES Vorgangs schreiben; ohne gueltige ID
        /// oder ohne die Spalten geschieht nichts.
        /// </summary>
        internal static void FelderSchreiben(DbVorgang v, string tabelle, BauteilaufbauModel m)
        {
            // Without a transaction, a model or a positive ID, the call returns without writing.
            if (v == null || m == null || m.ID <= 0) return;
            // All five columns must exist in the given table, otherwise nothing is written.
            if (!SPALTEN.All(s => SpalteIm(v, tabelle, s))) return;
            // Values pass through Code first, so " massiv " is stored as "MASSIV" and a blank
            // value as null before the CHECK clause tests them. Parameter order follows SPALTEN.
            v.Ausfuehren(
                  "UPDATE \"" + tabelle + "\" SET " + string.Join(", ", SPALTEN.Select(s => "\"" + s + "\" = ?")) + " WHERE \"ID\" = ?",
                BaustoffCtrl.Text("@r", Code(m.Randbedingung)), BaustoffCtrl.Text("@b", Code(m.Bauweise)),
                BaustoffCtrl.Text("@v", Code(m.KlasseVon)), BaustoffCtrl.Text("@bi", Code(m.KlasseBis)),
                BaustoffCtrl.Text("@h", Code(m.BaualterHerkunft)), new DbParam("@id", m.ID));
        }

        /// <summary>
        /// Die Staffelspalten von einer Zeile auf eine andere uebertragen. Gibt es die Spalten in
        /// einer der beiden Tabellen nicht, geschieht nichts.
        /// </summary>
        internal static void Uebertragen(DbVorgang v, string quelle, long quelleId, string ziel, long zielId)
        {
            // All five columns must exist in both source and target, otherwise nothing is copied.
            if (!SPALTEN.All(s => SpalteIm(v, quelle, s) && SpalteIm(v, ziel, s))) return;
            string liste = string.Join(", ", SPALTEN.Select(s => "\"" + s + "\""));
            // A row-value UPDATE copies all five columns from the source row in one statement.
            v.Ausfuehren(
                  "UPDATE \"" + ziel + "\" SET (" + liste + ") = (SELECT " + liste
                + " FROM \"" + quelle + "\" WHERE \"ID\" = ?) WHERE \"ID\" = ?",
                new DbParam("@q", quelleId), new DbParam("@z", zielId));
        }

        /// <summary>
        /// Der Code normalisiert, bevor die Pruefklausel prueft
        /// </summary>
        private static string Code(string wert)
            => string.IsNullOrWhiteSpace(wert) ? null : wert.Trim().ToUpperInvariant();

        /// <summary>
        /// Die Klassen als einzelne Buchstaben
        /// </summary>
        public static IReadOnlyList<string> Klassen
            => KLASSEN.Select(c => c.ToString()).ToArray();

        /// <summary>
        /// Anzeigetext der Randbedingung
        /// </summary>
        public static string RandText(string rand)
            => string.IsNullOrEmpty(rand) ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_JEDER_RAND
             : rand == "AUSSENLUFT"       ? WindowsFormsApplication1.MyResource.Resource.BTDLG_RAND_AUSSENLUFT
             : rand == "ERDREICH"         ? WindowsFormsApplication1.MyResource.Resource.BTDLG_RAND_ERDREICH
             : rand == "UNBEHEIZT"        ? WindowsFormsApplication1.MyResource.Resource.BTDLG_RAND_UNBEHEIZT
             : rand == "ZONE"             ? WindowsFormsApplication1.MyResource.Resource.BTDLG_RAND_ZONE
                                          : rand;

        /// <summary>
        /// Anzeigetext der Bauweise
        /// </summary>
        public static string BauweiseText(string bauweise)
            => string.IsNullOrEmpty(bauweise) ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_JEDE_BAUWEISE
             : bauweise == BAUWEISE_MASSIV    ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_BAUWEISE_MASSIV
             : bauweise == BAUWEISE_LEICHT    ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_BAUWEISE_LEICHT
             : bauweise;

        /// <summary>
        /// Die sichtbare Benennung der Baualterherkunft
        /// </summary>
        public static string HerkunftText(string herkunft)
            => herkunft == HERKUNFT_QUELLE        ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_HERK_QUELLE
             : herkunft == HERKUNFT_TEILKATALOG   ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_HERK_TEILKATALOG
             : herkunft == HERKUNFT_U_BAND        ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_HERK_U_BAND
             : herkunft == HERKUNFT_MANUELL       ? WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_HERK_MANUELL
             : herkunft ?? "";

        /// <summary>
        /// Die Klassenspanne als Text; offene Enden zeigen die Grenzen A bzw. M.
        /// </summary>
        public static string SpannenText(string von, string bis)
        {
            // Two empty bounds stand for any class and use their own resource text.
            if (string.IsNullOrEmpty(von) && string.IsNullOrEmpty(bis)) return WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_JEDE_KLASSE;
            string a = string.IsNullOrEmpty(von) ? "A" : von;
            // An open end is filled with the range limit. For von "C" and bis null the text is the
            // span C to M; for von "D" and bis "D" it is the single-class text with D.
            string b = string.IsNullOrEmpty(bis) ? "M" : bis;
            return a == b
                ? string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_KLASSE_EINE, a)
                : string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.BTA_STAFFEL_KLASSE_SPANNE, a, b);
        }

        /// <summary>
        /// Randbedingung, Bauweise, Spanne und Herkunft je Typaufbau in EINER Zeile - reine Anzeige
        /// </summary>
        public static string Zeile(string rand, string bauweise, string von, string bis, string herkunft)
        {
            // HerkunftText gives an empty string for null, so the parentheses are left out when no
            // origin is set.
            string h = HerkunftText(herkunft);
            return RandText(rand) + " · " + BauweiseText(bauweise) + " · " + SpannenText(von, bis)
                 + (h.Length > 0 ? " (" + h + ")" : "");
        }

        /// <summary>
        /// A null scalar result is read as 0.
        /// </summary>
        private static long Zahl(DbVorgang v, string sql)
            => Convert.ToInt64(v.Skalar(sql) ?? 0L, CultureInfo.InvariantCulture);

        /// <summary>
        /// Schemaspalten der Staffel, in beiden Tabellen
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[]
        {
            SPALTE_RANDBEDINGUNG, SPALTE_BAUWEISE,
            SPALTE_KLASSE_VON, SPALTE_KLASSE_BIS, SPALTE_HERKUNFT,
        };

        /// <summary>
        /// Die Tabellen des Schritts
        /// </summary>
        public static readonly IReadOnlyList<string> TABELLEN = new[] { "Tab_Bauteilaufbau_STAMM", "Tab_Bauteilaufbau" };

        /// <summary>
        /// These lists hold the same values as the CHECK clauses of Randbedingung and Bauweise.
        /// </summary>
        public static readonly IReadOnlyList<string> RAENDER = new[] { "AUSSENLUFT", "UNBEHEIZT", "ERDREICH", "ZONE" };
        public static readonly IReadOnlyList<string> BAUWEISEN = new[] { BAUWEISE_MASSIV, BAUWEISE_LEICHT };
    }
}
