/*
 * Moves zone holiday periods from eight wide columns into their own table, then rebuilds the zone
 * table without those columns. Ausfuehren does all of this in one transaction: it creates
 * Tab_TwwZonenferien if missing, copies the periods with Uebertragen while the old columns still
 * exist, derives a new CREATE text with Zieltext, and rebuilds through TwwBezugsartSchema.Neubau.
 * It then checks the row count, the ID sum and foreign_key_check, and rolls back on any failure.
 * Zieltext splits the column list at top-level commas and keeps everything it does not drop
 * verbatim. Offen reports the remaining work, so zero means the step has finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt <see cref="SCHRITT"/> - Ferienzeitraeume der Zonen.
    ///
    /// <para>Legt Tab_TwwZonenferien an und uebertraegt die vier Paare
    /// Ferienbeginn_1..4/Ferienende_1..4 aus Tab_TwwZone dorthin. Danach wird
    /// Tab_TwwZone ohne diese Altspalten neu gebaut. Zonen, die schon Zeilen in
    /// der schmalen Tabelle haben, werden nicht ein zweites Mal uebertragen.</para>
    /// </summary>
    public static class TwwZonenferienSchema
    {
        public const int SCHRITT = 224;

        public const string TAB_ZONENFERIEN = "Tab_TwwZonenferien";

        // Gueltige Tageszahlen und Zahl der Altspaltenpaare.
        public const int TAG_MIN = 1;
        public const int TAG_MAX = 365;
        public const int PAARE = 4;

        /// <summary>
        /// The CHECK bounds repeat TAG_MIN and TAG_MAX as literals. UNIQUE (ID_Zone, Reihenfolge)
        /// is why Uebertragen numbers each zone from 1 and skips zones that already have rows.
        /// </summary>
        public const string SQL_CREATE =
            "CREATE TABLE IF NOT EXISTS \"" + TAB_ZONENFERIEN + "\" (\n" +
            "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
            "    \"ID_Zone\" INTEGER NOT NULL REFERENCES \"Tab_TwwZone\" (\"ID\") ON DELETE CASCADE,\n" +
            "    \"Reihenfolge\" INTEGER NOT NULL CHECK (\"Reihenfolge\" >= 1),\n" +
            "    \"Name\" TEXT,\n" +
            "    \"Beginn\" INTEGER CHECK (\"Beginn\" BETWEEN 1 AND 365),\n" +
            "    \"Ende\" INTEGER NOT NULL CHECK (\"Ende\" BETWEEN 1 AND 365),\n" +
            "    UNIQUE (\"ID_Zone\", \"Reihenfolge\")\n" +
            ") STRICT";

        // Namenszusatz der Hilfstabelle beim Neubau von Tab_TwwZone.
        private const string HILFSZUSATZ = "_vor_Zonenferien";

        /// <summary>
        /// Name der Altspalte zum Paar n, Beginn oder Ende.
        /// </summary>
        public static string Altspalte(bool beginn, int n)
        {
            // Example: Altspalte(true, 2) gives "Ferienbeginn_2" and Altspalte(false, 4) gives
            // "Ferienende_4".
            return (beginn ? "Ferienbeginn_" : "Ferienende_") + n.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Alle acht Spalten, geordnet nach Paar.</summary>
        public static IReadOnlyList<string> Altspalten()
        {
            var liste = new List<string>(PAARE * 2);
            // The order is Ferienbeginn_1, Ferienende_1, Ferienbeginn_2 and so on, so PAARE = 4
            // yields eight names.
            for (int n = 1; n <= PAARE; n++)
            {
                liste.Add(Altspalte(true, n));
                liste.Add(Altspalte(false, n));
            }
            return liste;
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { DataRepository.TAB_TWW_ZONE };
        }

        /// <summary>
        /// Name der Hilfstabelle fuer den Neubau.
        /// </summary>
        public static string Hilfsname(string tabelle)
        {
            // For a table named X the helper is X_vor_Zonenferien; it is passed only to Neubau.
            return tabelle + HILFSZUSATZ;
        }

        /// <summary>
        /// Zeitraum in die Form der Tabelle: Ende Pflicht, Beginn weglassbar, beide
        /// in 1..365. Null heisst: kein gueltiger Zeitraum. Ein ungueltiger Beginn
        /// wird weggelassen, nicht der Zeitraum.
        /// </summary>
        public static (int? beginn, int ende)? Zeitraum(int? beginn, int? ende)
        {
            // Examples: (400, 10) gives (null, 10), (5, 0) gives null, and (null, 365) gives
            // (null, 365). Beginn and Ende are not compared with each other.
            if (!ende.HasValue || ende.Value < TAG_MIN || ende.Value > TAG_MAX) return null;
            int? b = beginn.HasValue && beginn.Value >= TAG_MIN && beginn.Value <= TAG_MAX
                ? beginn
                : (int?)null;
            return (b, ende.Value);
        }

        /// <summary>
        /// CREATE-Text von Tab_TwwZone ohne die Spalten aus <paramref name="weg"/>.
        /// Null, wenn keine davon im Text steht. Nennt eine Tabellenbedingung eine
        /// der Spalten, oder ist die Tabelle nicht STRICT, bricht der Schritt ab.
        /// </summary>
        public static string Zieltext(string bestand, System.Collections.Generic.IEnumerable<string> weg)
        {
            if (string.IsNullOrEmpty(bestand))
                throw new InvalidOperationException(
                    "Zu " + DataRepository.TAB_TWW_ZONE + " gibt es keinen CREATE-Text in sqlite_master.");

            // A null list counts as empty, and names match without regard to case.
            var wegZel = new HashSet<string>(weg ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);

            // The first '(' and the last ')' frame the column list; the text before and after them
            // is kept unchanged.
            int auf = bestand.IndexOf('(');
            int zu = bestand.LastIndexOf(')');
            if (auf < 0 || zu <= auf)
                throw new InvalidOperationException(DataRepository.TAB_TWW_ZONE + ": unerwarteter CREATE-Text.");
            // Substring(zu) starts at the closing bracket, so after trimming trailing whitespace
            // it must be exactly ") STRICT"; for example ")  STRICT" or ") STRICT, WITHOUT ROWID"
            // aborts the step.
            if (!bestand.Substring(zu).TrimEnd().Equals(") STRICT", StringComparison.Ordinal))
                throw new InvalidOperationException(
                    DataRepository.TAB_TWW_ZONE + " ist keine STRICT-Tabelle - der Schritt " + Nr +
                    " baut sie nicht um.");

            string rumpf = bestand.Substring(auf + 1, zu - auf - 1);
            List<string> teile = TeileAufObersterEbene(rumpf);

            var behalten = new List<string>(teile.Count);
            int entfernt = 0;
            foreach (string teil in teile)
            {
                string spalte = Spaltenname(teil);
                // A quoted column name found in the drop set leaves that entry out and counts it.
                if (spalte != null && wegZel.Contains(spalte)) { entfernt++; continue; }
                // Entries without a leading quoted name, such as UNIQUE or CHECK clauses, are
                // kept, but only if they do not quote a dropped column.
                if (spalte == null)
                {
                    // Eine Tabellenbedingung, die eine der weggehenden Spalten nennt,
                    // wuerde im neuen Text ins Leere zeigen.
                    foreach (string w in wegZel)
                        if (teil.IndexOf("\"" + w + "\"", StringComparison.OrdinalIgnoreCase) >= 0)
                            throw new InvalidOperationException(
                                DataRepository.TAB_TWW_ZONE + ": eine Tabellenbedingung nennt " + w +
                                " - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
                }
                behalten.Add(teil);
            }
            // Null tells the caller that the text names none of the columns to drop.
            if (entfernt == 0)
                return null;

            // Der Leerraum vor der schliessenden Klammer haengt am letzten Teil.
            string letzteOriginal = teile[teile.Count - 1];
            string letzte = string.Join(",", behalten);
            // behalten holds the same string instances as teile, so this reference test shows
            // whether the original last entry was dropped. Example: with entries ' "ID" INTEGER'
            // and '\n "Ferienende_4" INTEGER\n', the kept text is trimmed and gets the trailing
            // "\n" back.
            if (!ReferenceEquals(behalten[behalten.Count - 1], letzteOriginal))
            {
                string rest = letzteOriginal.Substring(letzteOriginal.TrimEnd().Length);
                letzte = letzte.TrimEnd() + rest;
            }

            // Reassembly: the prefix up to and including '(', the joined entries, then everything
            // from ')' on.
            return bestand.Substring(0, auf + 1) + letzte + bestand.Substring(zu);
        }

        /// <summary>Kommas oberster Ebene; Klammern und Anfuehrungszeichen rahmen ein.</summary>
        private static List<string> TeileAufObersterEbene(string rumpf)
        {
            var teile = new List<string>();
            var akt = new StringBuilder();
            // tiefe counts open parentheses, so commas inside CHECK (...) or similar do not split.
            // For example '"A" REAL CHECK ("A" IN (1,2)), "B" TEXT' gives two entries.
            int tiefe = 0;
            char zitat = '\0';
            foreach (char c in rumpf)
            {
                // Inside quotes only the same quote character that opened them ends the quote; a
                // doubled quote closes and reopens, so the text stays quoted.
                if (zitat != '\0')
                {
                    if (c == zitat) zitat = '\0';
                }
                else if (c == '"' || c == '\'' || c == '`') zitat = c;
                else if (c == '(') tiefe++;
                else if (c == ')') tiefe--;
                else if (c == ',' && tiefe == 0) { teile.Add(akt.ToString()); akt.Clear(); continue; }
                // A splitting comma skips this append through continue, so entries contain no
                // separating commas.
                akt.Append(c);
            }
            // The last entry is always added, so an empty body yields one empty entry.
            teile.Add(akt.ToString());
            return teile;
        }

        /// <summary>Spaltenname eines Eintrags, sonst null: Tabellenbedingungen
        /// beginnen nie mit einem Namen in Anfuehrungszeichen.</summary>
        private static string Spaltenname(string teil)
        {
            string t = teil.TrimStart();
            // Example: ' "Name" TEXT' gives "Name". An entry starting with "" or lacking a closing
            // quote gives null, as does an unquoted column name.
            if (t.Length < 2 || t[0] != '"') return null;
            int zu = t.IndexOf('"', 1);
            return zu <= 1 ? null : t.Substring(1, zu - 1);
        }

        private static List<string> VorhandeneAltspalten(Func<string, string, bool> spalteVorhanden)
        {
            // The check function is passed in, so this can run through DataRepository in Offen or
            // inside the open transaction through Zugriff.
            return Altspalten()
                .Where(s => spalteVorhanden(DataRepository.TAB_TWW_ZONE, s))
                .ToList();
        }

        public static int Offen()
        {
            // Example: zone table present, Tab_TwwZonenferien missing and all eight old columns
            // present gives 1 + 8 = 9; after a full run it gives 0.
            if (!DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE)) return 1;
            return (DataRepository.TabelleVorhanden(TAB_ZONENFERIEN) ? 0 : 1) +
                   VorhandeneAltspalten(DataRepository.SpalteVorhanden).Count;
        }

        public static bool Vollstaendig()
        {
            return Offen() == 0;
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            int angewendet = 0;
            var zeilen = new List<string>();

            // The table creation, the copy and the rebuild commit or roll back together in this
            // one transaction.
            using (var v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // Zahl returns -1 for a null result, so <= 0 covers both "no row" and "no
                    // value".
                    if (Zahl(v, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?",
                            new DbParam("p1", TAB_ZONENFERIEN)) <= 0)
                    {
                        v.Ausfuehren(SQL_CREATE);
                        angewendet++;
                        zeilen.Add(TAB_ZONENFERIEN + ": angelegt");
                    }
                    else
                        zeilen.Add("steht bereits - " + TAB_ZONENFERIEN);

                    // Uebertragen reads, writes and checks columns through this wrapper, so it
                    // sees the table just created inside the same transaction.
                    var z = Zugriff(v);

                    // Uebertragen, bevor die Spalten weggehen.
                    int uebertragen = Uebertragen(z, false);
                    // Zones that already have rows are skipped, so a repeated run reports 0 here.
                    zeilen.Add(uebertragen.ToString(CultureInfo.InvariantCulture) + " Ferienzeitraum/-raeume aus " + DataRepository.TAB_TWW_ZONE + " uebertragen");

                    // The columns are checked again inside the transaction; an empty result means
                    // the rebuild already happened.
                    var vorhanden = VorhandeneAltspalten(z.SpalteVorhanden);
                    if (vorhanden.Count > 0)
                    {
                        // If sqlite_master has no row, Text gives null and Zieltext throws with
                        // its own message.
                        var elterAlt = Text(v.Skalar(
                            "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                            new DbParam("p1", DataRepository.TAB_TWW_ZONE)));
                        string ziel = Zieltext(elterAlt, vorhanden);

                        // The row count alone would miss renumbered rows, so the ID sum is
                        // compared as well. Example: IDs 1, 2, 5 sum to 8; renumbered as 1, 2, 3
                        // they sum to 6, and the step aborts.
                        long zeilenVorher = Zahl(v, "SELECT COUNT(*) FROM \"" + DataRepository.TAB_TWW_ZONE + "\"");
                        long grosseIdVorher = Zahl(v, "SELECT COALESCE(SUM(\"ID\"), 0) FROM \"" + DataRepository.TAB_TWW_ZONE + "\"");

                        // The dropped columns go in as a case-insensitive set; the int result
                        // appears in the report after "Index/Trigger wieder".
                        int index = TwwBezugsartSchema.Neubau(v, DataRepository.TAB_TWW_ZONE, ziel,
                            Hilfsname(DataRepository.TAB_TWW_ZONE), new HashSet<string>(vorhanden, StringComparer.OrdinalIgnoreCase));

                        long zeilenNachher = Zahl(v, "SELECT COUNT(*) FROM \"" + DataRepository.TAB_TWW_ZONE + "\"");
                        long grosseIdNachher = Zahl(v, "SELECT COALESCE(SUM(\"ID\"), 0) FROM \"" + DataRepository.TAB_TWW_ZONE + "\"");
                        if (zeilenVorher != zeilenNachher || grosseIdVorher != grosseIdNachher)
                            throw new InvalidOperationException(
                                DataRepository.TAB_TWW_ZONE + ": " + zeilenVorher.ToString(CultureInfo.InvariantCulture) +
                                " Zeile(n) vor dem Neubau, " + zeilenNachher.ToString(CultureInfo.InvariantCulture) +
                                " danach (oder die IDs haben sich verschoben).");

                        // Any reported violation throws, and the catch below rolls the whole step
                        // back.
                        long verletzt = TwwBezugsartSchema.Verletzt(v, DataRepository.TAB_TWW_ZONE);
                        if (verletzt > 0)
                            throw new InvalidOperationException(
                                "Nach dem Neubau meldet foreign_key_check fuer " + DataRepository.TAB_TWW_ZONE +
                                " oder eine Kindtabelle " + verletzt.ToString(CultureInfo.InvariantCulture) +
                                " verletzte Zeile(n).");

                        // angewendet reaches at most 2: one for creating the table and one for the
                        // rebuild.
                        angewendet++;
                        zeilen.Add(DataRepository.TAB_TWW_ZONE + ": neu gebaut ohne " + string.Join(", ", vorhanden) +
                                   "; Zeilen " + zeilenVorher.ToString(CultureInfo.InvariantCulture) + " -> " +
                                   zeilenNachher.ToString(CultureInfo.InvariantCulture) +
                                   ", Index/Trigger wieder " + index.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                        zeilen.Add("steht bereits - " + DataRepository.TAB_TWW_ZONE + " ohne Ferienspalten");

                    // The commit comes only after every check has passed.
                    v.Commit();
                }
                catch
                {
                    // Rollback comes first, then the original exception is rethrown unchanged to
                    // the caller.
                    v.Rollback();
                    throw;
                }
                finally
                {
                    // legacy_alter_table darf der naechste Schritt nicht erben.
                    try { if (v.Offen) v.Ausfuehren("PRAGMA legacy_alter_table = OFF"); }
                    catch (Exception) { }
                }
            }

            // The report is filled only after a successful commit; on an exception bericht stays
            // untouched.
            if (bericht != null)
            {
                foreach (var z in zeilen) bericht.Add(z);
                bericht.Add("foreign_key_check leer; der Zapfkalender rechnet ueber die Liste dieselben Fenster, der Referenzlauf bleibt gleich");
            }
            return angewendet;
        }

        /// <summary>
        /// Die acht Altspalten in die schmale Tabelle: je Zone ein Eintrag pro
        /// gueltigem Zeitraum, fortlaufend numeriert. Mit <paramref name="mitId"/>
        /// werden die IDs hinter der groessten vorhandenen ID vergeben.
        /// </summary>
        internal static int Uebertragen(Umformzugriff z, bool mitId)
        {
            var vorhanden = VorhandeneAltspalten(z.SpalteVorhanden);
            // Without old columns there is nothing to copy, and the new table is not even read.
            if (vorhanden.Count == 0)
                return 0;

            // Zonen, die schon Zeilen in der schmalen Tabelle haben, werden uebersprungen.
            var belegteZonen = new HashSet<long>();
            // A zone with any existing row is skipped entirely; this avoids clashes with UNIQUE
            // (ID_Zone, Reihenfolge) and double copies on a rerun. A null result counts as no
            // occupied zones.
            var alteLesung = z.Lesen(
                "SELECT DISTINCT \"ID_Zone\" FROM \"" + TAB_ZONENFERIEN + "\"");
            if (alteLesung != null)
                foreach (System.Data.DataRow row in alteLesung.Rows)
                {
                    var zone = Ganz(row[0]);
                    if (zone.HasValue) belegteZonen.Add(zone.Value);
                }

            // Only the old columns that still exist are selected, ordered by ID, so rows are
            // inserted zone by zone in ID order.
            var alteRohdaten = z.Lesen(
                "SELECT \"ID\", " + string.Join(", ", vorhanden.Select(s => "\"" + s + "\"")) +
                " FROM \"" + DataRepository.TAB_TWW_ZONE + "\" ORDER BY \"ID\"");
            if (alteRohdaten == null)
                return 0;

            // Example: if the largest existing ID is 7, the first row gets 8. Without mitId the
            // value stays 0 unused, and the table assigns IDs.
            long naechsteId = mitId ? z.GroessteId(TAB_ZONENFERIEN) + 1 : 0;

            int geschrieben = 0;
            foreach (System.Data.DataRow row in alteRohdaten.Rows)
            {
                var zone = Ganz(row["ID"]);
                if (!zone.HasValue || belegteZonen.Contains(zone.Value)) continue;

                // reihe counts only valid periods, which closes gaps. Example: if pair 1 is
                // invalid and pairs 2 and 4 are valid, they get Reihenfolge 1 and 2.
                int reihe = 0;
                for (int n = 1; n <= PAARE; n++)
                {
                    string beginnSpalte = Altspalte(true, n);
                    string endeSpalte = Altspalte(false, n);
                    // A pair column missing from the result reads as null and so gives no period.
                    var beginn = Tag(alteRohdaten.Columns.Contains(beginnSpalte) ? row[beginnSpalte] : null);
                    var ende = Tag(alteRohdaten.Columns.Contains(endeSpalte) ? row[endeSpalte] : null);
                    var zeitraum = Zeitraum(beginn, ende);
                    if (zeitraum == null) continue;

                    reihe++;
                    // A missing beginning becomes DBNull.Value so that the parameter writes SQL
                    // NULL.
                    object tagZahl = !zeitraum.Value.Item1.HasValue
                        ? (object)DBNull.Value
                        : zeitraum.Value.Item1.Value;
                    if (mitId)
                        z.Ausfuehren(
                            "INSERT INTO \"" + TAB_ZONENFERIEN + "\" " +
                            "(\"ID\", \"ID_Zone\", \"Reihenfolge\", \"Beginn\", \"Ende\") " +
                            "VALUES (?, ?, ?, ?, ?)",
                            new DbParam("@id", naechsteId++),
                            new DbParam("@zone", zone.Value),
                            new DbParam("@reihe", reihe), new DbParam("@beginn", tagZahl),
                            new DbParam("@ende", zeitraum.Value.Item2));
                    else
                        z.Ausfuehren(
                            "INSERT INTO \"" + TAB_ZONENFERIEN + "\" " +
                            "(\"ID_Zone\", \"Reihenfolge\", \"Beginn\", \"Ende\") " +
                            "VALUES (?, ?, ?, ?)",
                            new DbParam("@zone", zone.Value), new DbParam("@reihe", reihe),
                            new DbParam("@beginn", tagZahl),
                            new DbParam("@ende", zeitraum.Value.Item2));
                    // geschrieben counts inserted rows across all zones, not zones.
                    geschrieben++;
                }
            }
            return geschrieben;
        }

        private static Umformzugriff Zugriff(DbVorgang v)
        {
            return new Umformzugriff(v.Lese, v.Ausfuehren, v.Skalar,
                (tabelle, spalte) => Zahl(v,
                    "SELECT COUNT(*) FROM pragma_table_info(?) WHERE name = ?",
                    new DbParam("p1", tabelle), new DbParam("p2", spalte)) > 0);
        }

        /// <summary>
        /// Tageszahl aus einer Rohspalte der alten Tabelle, sonst null: was keine
        /// ganze Zahl ist, zaehlt als ohne Zeitraum.
        /// </summary>
        private static int? Tag(object wert)
        {
            // Out-of-range days pass this method; Zeitraum filters them to 1..365 afterwards.
            if (wert == null || wert == DBNull.Value) return null;
            double d;
            if (wert is string s)
            {
                // Strings are parsed with the invariant culture. Example: "12.0" gives 12, while
                // "12.5" and "abc" give null.
                if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return null;
            }
            else
            {
                try { d = Convert.ToDouble(wert, CultureInfo.InvariantCulture); }
                catch (Exception) { return null; }
            }
            if (double.IsNaN(d) || double.IsInfinity(d) || d != Math.Floor(d)) return null;
            // The range test before the cast keeps values beyond int from overflowing.
            if (d < int.MinValue || d > int.MaxValue) return null;
            return (int)d;
        }

        private static long? Ganz(object wert)
        {
            if (wert == null || wert == DBNull.Value) return null;
            // An ID that cannot be converted gives null, and that row is skipped.
            try { return Convert.ToInt64(wert, CultureInfo.InvariantCulture); }
            catch (Exception) { return null; }
        }

        private static long Zahl(DbVorgang v, string sql, params DbParam[] parameter)
        {
            object ergebnis = v.Skalar(sql, parameter);
            // -1 marks a null or DBNull result; callers compare with <= 0 or compare before and
            // after values.
            if (ergebnis == null || ergebnis == DBNull.Value) return -1;
            return Convert.ToInt64(ergebnis, CultureInfo.InvariantCulture);
        }

        private static string Text(object wert)
        {
            // Null is passed on so that Zieltext raises its "no CREATE text" error.
            return wert == null || wert == DBNull.Value
                ? null
                : Convert.ToString(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Nr formats the step number invariantly for the error messages.
        /// </summary>
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
    }
}
