/*
 * Moves an SQLite schema from step 304 to 305 by rebuilding tables from edited copies of their
 * CREATE text in sqlite_master. In each of the six STAMM tables the Herkunftsart check also
 * accepts NORM, Tab_TwwProjekt's Erzeugerart check is widened to 1..7, and missing A100 columns
 * are added. Read-only probes (Zieltext, ZieltextProjekt, UmbauNoetig, Offen, FehlendeSpalten,
 * Vollstaendig) decide what is open. Ausfuehren then does every rebuild and column addition inside
 * one DbVorgang, checking row counts and foreign_key_check after each rebuild, and commits only at
 * the end. Any exception rolls back the whole step.
 */
using System.Globalization;
using static WindowsFormsApplication1.DataRepository;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 305: die Herkunftsart der sechs TWW-Stammtabellen nimmt zusaetzlich den Wert NORM an, die Pruefklausel der Erzeugerart
    /// in Tab_TwwProjekt wird auf die Werte 1 bis 7 erweitert, und fehlende Spalten des Anhangs A100 werden angelegt.
    /// </summary>
    public static class TwwHerkunftNormSchema
    {
        public const int VORGAENGER = 304;
        /// <summary>
        /// Nr turns SCHRITT into the step number shown in the exception messages.
        /// </summary>
        public const int SCHRITT = 305;

        /// <summary>
        /// Die bisherigen Werte der Herkunftsart.
        /// </summary>
        public const string WERTE_ALT = "'VERFAHREN','EIGENKONSTRUKTION','FREI','IMPORT','FIKTIV'";
        /// <summary>
        /// The clause ends with both closing parentheses, so it matches only the exact old value
        /// list. KLAUSEL_NEU differs after 'FIKTIV' (a comma instead of "))"), so neither clause
        /// contains the other and their counts in Zieltext never overlap.
        /// </summary>
        public const string KLAUSEL_ALT = "IN (" + WERTE_ALT + "))";
        public const string KLAUSEL_NEU = "IN (" + WERTE_ALT + ",'NORM'))";
        /// <summary>
        /// The suffix builds the helper table name passed to Neubau, for example
        /// "Tab_TwwParameter_STAMM" gives "Tab_TwwParameter_STAMM_vor_Herkunft_Norm".
        /// </summary>
        private const string HILFSZUSATZ = "_vor_Herkunft_Norm";

        public const string PROJEKTTABELLE = "Tab_TwwProjekt";

        /// <summary>
        /// Die Pruefklausel der Erzeugerart im Bestand und nach dem Umbau.
        /// </summary>
        public const string ERZEUGERART_CHECK_ALT = "CHECK (\"Erzeugerart\" IN (1,2))";
        /// <summary>
        /// The new clause does not contain ERZEUGERART_CHECK_ALT as a substring: after "1,2" comes
        /// ",3" instead of "))". So finding the new clause and counting the old one in
        /// ZieltextProjekt cannot both match the same text.
        /// </summary>
        public const string ERZEUGERART_CHECK_NEU = "CHECK (\"Erzeugerart\" IN (1,2,3,4,5,6,7))";
        /// <summary>
        /// This suffix gives the helper table name for the project table rebuild, distinct from the
        /// STAMM suffix.
        /// </summary>
        private const string HILFSZUSATZ_PROJEKT = "_vor_Erzeugerarten";

        /// <summary>
        /// Die sechs Stammtabellen, die die Herkunftsart fuehren.
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList<string> TABELLEN = new[]
        {
            "Tab_TwwTagesgang_STAMM",
            "Tab_TwwNutzungsart_STAMM",
            "Tab_TwwBedarfstag_STAMM",
            "Tab_TwwParameter_STAMM",
            "Tab_TwwDin4708Wert_STAMM",
            "Tab_TwwZapfkategorie_STAMM"
        };

        /// <summary>
        /// Die Tabellen, die vorher angelegt sein muessen: die sechs Stammtabellen und die Projekttabelle.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<string> Voraussetzungen()
        {
            // A new list is built on each call: the six STAMM names in order, then the project
            // table last, seven names in all.
            return new System.Collections.Generic.List<string>(TABELLEN) { PROJEKTTABELLE };
        }

        /// <summary>
        /// Der Ziel-CREATE der Projekttabelle: dieselbe Tabelle mit den Werten 1 bis 7 in der Pruefklausel der Spalte Erzeugerart, sonst Zeichen fuer Zeichen
        /// der Bestand; null, wenn nichts umzubauen ist.
        /// </summary>
        public static string ZieltextProjekt(string bestand)
        {
            // A missing or empty CREATE text is an error, not "nothing to do". ProjektUmbauNoetig
            // filters null first, so inside that probe only an empty string reaches this throw.
            if (string.IsNullOrEmpty(bestand))
            {
                throw new System.InvalidOperationException(
                    "Zu Tab_TwwProjekt gibt es keinen CREATE-Text in sqlite_master.");
            }
            // The new clause is tested first, so a table that is already rebuilt yields null
            // before any old-clause count. This makes repeated runs do nothing.
            if (bestand.Contains(ERZEUGERART_CHECK_NEU, System.StringComparison.Ordinal))
            {
                return null;
            }
            var anzahlA = Vorkommen(bestand, ERZEUGERART_CHECK_ALT);
            // No old clause present: a quoted "Erzeugerart" anywhere means some other check
            // exists, which aborts. Without that name there is no such column, and null means
            // nothing to rebuild.
            if (anzahlA == 0)
            {
                if (bestand.IndexOf("\"Erzeugerart\"", System.StringComparison.Ordinal) >= 0)
                {
                    throw new System.InvalidOperationException(
                        "Tab_TwwProjekt traegt die Spalte Erzeugerart mit einer unbekannten Pruefklausel - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
                }
                return null;
            }
            // Two copies of the old clause would make the single-position replacement below
            // ambiguous, so the step refuses.
            if (anzahlA > 1)
            {
                throw new System.InvalidOperationException(
                    "Tab_TwwProjekt traegt die Pruefklausel der Erzeugerart zweimal.");
            }
            // Trailing whitespace is trimmed, so "... ) STRICT\n" passes, while "... ) STRICT,
            // WITHOUT ROWID" fails.
            if (!bestand.TrimEnd().EndsWith(") STRICT", System.StringComparison.Ordinal))
            {
                throw new System.InvalidOperationException(
                    "Tab_TwwProjekt ist keine STRICT-Tabelle - der Schritt baut sie nicht um.");
            }
            // Exactly one occurrence exists at this point. The text before and after it is copied
            // unchanged around the new clause.
            var lage = bestand.IndexOf(ERZEUGERART_CHECK_ALT, System.StringComparison.Ordinal);
            return bestand.Substring(0, lage) + ERZEUGERART_CHECK_NEU
                + bestand.Substring(lage + ERZEUGERART_CHECK_ALT.Length);
        }

        /// <summary>
        /// A missing project table gives false. An unknown or doubled clause, or a non-STRICT
        /// table, throws from ZieltextProjekt instead.
        /// </summary>
        public static bool ProjektUmbauNoetig()
        {
            var bestand = Text(ExecuteScalar(
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("p1", PROJEKTTABELLE)));
            return bestand != null && ZieltextProjekt(bestand) != null;
        }

        /// <summary>
        /// Die Spalten des Anhangs A100, die der Bestand noch nicht traegt; leer, solange die Projekttabelle fehlt.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<TwwSpalte> FehlendeSpalten()
        {
            var erg = new System.Collections.Generic.List<TwwSpalte>();
            // Without the project table the result is an empty list, regardless of what other
            // tables carry.
            if (!TabelleVorhanden(PROJEKTTABELLE))
            {
                return erg;
            }
            // Each A100 column is checked against its own table, and the list keeps the
            // SpaltenA100 order, which is also the order columns are added.
            foreach (var spalte in TwwSchema.SpaltenA100)
            {
                if (!SpalteVorhanden(spalte.Tabelle, spalte.Name))
                {
                    erg.Add(spalte);
                }
            }
            return erg;
        }

        /// <summary>
        /// Der CREATE-Text mit dem um NORM erweiterten Pruefausdruck; null, wenn der Bestand schon NORM fuehrt. Eine Tabelle, deren
        /// Herkunftsart anders geprueft wird oder die keine STRICT-Tabelle ist, wird nicht umgebaut - der Schritt bricht ab.
        /// </summary>
        public static string Zieltext(string tabelle, string bestand)
        {
            if (string.IsNullOrEmpty(bestand))
            {
                throw new System.InvalidOperationException(
                    "Zu " + tabelle + " gibt es keinen CREATE-Text in sqlite_master.");
            }
            // Counts the column declarations of Herkunftsart, then how many old and new clauses
            // appear in the text.
            var anzahlAlt = Vorkommen(bestand, "Herkunftsart\" TEXT");
            var anzahlAltAlt = Vorkommen(bestand, KLAUSEL_ALT);
            var anzahlNeu = Vorkommen(bestand, KLAUSEL_NEU);
            if (anzahlAlt == 0)
            {
                throw new System.InvalidOperationException(
                    tabelle + " traegt keine Spalte Herkunftsart - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
            }
            // Every declaration must be matched by one known clause. One column with the old
            // clause gives 1+0=1 and passes; one column with a custom check gives 0+0≠1 and
            // throws.
            if (anzahlAltAlt + anzahlNeu != anzahlAlt)
            {
                throw new System.InvalidOperationException(
                    tabelle + " traegt eine Spalte Herkunftsart mit einer unbekannten Pruefklausel - der Schritt " + Nr + " baut die Tabelle deshalb NICHT um.");
            }
            // Only new clauses are present, so there is nothing to rebuild. This is decided before
            // the STRICT test, so a non-STRICT table that already has NORM returns null without an
            // error.
            if (anzahlAltAlt == 0)
            {
                return null;
            }
            if (!bestand.TrimEnd().EndsWith(") STRICT", System.StringComparison.Ordinal))
            {
                throw new System.InvalidOperationException(
                    tabelle + " ist keine STRICT-Tabelle - der Schritt baut sie nicht um.");
            }
            // Replace swaps every old clause. Because the two clauses are disjoint, a clause
            // already holding NORM is left as it is.
            return bestand.Replace(KLAUSEL_ALT, KLAUSEL_NEU);
        }

        public static string Hilfsname(string tabelle) => tabelle + HILFSZUSATZ;

        /// <summary>
        /// A missing table gives false. Exceptions from Zieltext propagate to the caller.
        /// </summary>
        public static bool UmbauNoetig(string tabelle)
        {
            var bestand = Text(ExecuteScalar(
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("p1", tabelle)));
            return bestand != null && Zieltext(tabelle, bestand) != null;
        }

        /// <summary>
        /// Counts the STAMM tables that still carry an old clause. Missing tables count as zero.
        /// </summary>
        public static int Offen()
        {
            var zaehler = 0;
            foreach (var tabelle in TABELLEN)
            {
                if (UmbauNoetig(tabelle))
                {
                    zaehler++;
                }
            }
            return zaehler;
        }

        /// <summary>
        /// Alle Voraussetzungen stehen, alle Tabellen fuehren NORM, die Projekttabelle kennt die sieben Erzeugerarten und keine Spalte fehlt.
        /// </summary>
        public static bool Vollstaendig()
        {
            // Any exception from the probes (unknown clause, non-STRICT table) turns into false.
            // Ausfuehren then proceeds and meets the same exception, with its message, inside the
            // transaction.
            try
            {
                foreach (var tabelle in Voraussetzungen())
                {
                    if (!TabelleVorhanden(tabelle))
                    {
                        return false;
                    }
                }
                return Offen() == 0 && !ProjektUmbauNoetig() && FehlendeSpalten().Count == 0;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <param name="bericht">Nimmt die Berichtszeilen des Schritts auf; darf null sein.</param>
        public static int Ausfuehren(System.Collections.Generic.IList<string> bericht)
        {
            // Preconditions are checked before Vollstaendig, so a missing table raises a specific
            // error instead of a silent false.
            foreach (var tabelle in Voraussetzungen())
            {
                if (!TabelleVorhanden(tabelle))
                {
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tabelle + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }
            if (Vollstaendig())
            {
                Notiere(bericht, "steht bereits - jede Pruefklausel der Herkunftsart fuehrt NORM; nichts zu tun");
                return 0;
            }
            // The missing columns are collected once, before any rebuild, and added after all
            // rebuilds.
            var spaltenFehlten = FehlendeSpalten();
            var eingriffe = 0;
            // All rebuilds, the project rebuild and the column additions share this one Vorgang,
            // so they commit or roll back together.
            using (var v = VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var tabelle in TABELLEN)
                    {
                        // The CREATE text is read through v, inside the transaction. A table gone
                        // at this point yields null, and Zieltext throws.
                        var bestand = Text(v.Skalar(
                            "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                            new DbParam("p1", tabelle)));
                        var ziel = Zieltext(tabelle, bestand);
                        if (ziel == null)
                        {
                            Notiere(bericht, tabelle + ": fuehrt NORM bereits");
                            continue;
                        }
                        // Row counts before and after Neubau must match. Zahl returns -1 for a
                        // null result, which still takes part in the comparison.
                        var zahlAlt = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
                        var indexe = TwwBezugsartSchema.Neubau(v, tabelle, ziel, Hilfsname(tabelle));
                        var zahlNeu = Zahl(v, "SELECT COUNT(*) FROM \"" + tabelle + "\"");
                        if (zahlAlt != zahlNeu)
                        {
                            throw new System.InvalidOperationException(
                                tabelle + ": " + zahlAlt.ToString(CultureInfo.InvariantCulture) + " Zeile(n) vor dem Neubau, "
                                    + zahlNeu.ToString(CultureInfo.InvariantCulture) + " danach.");
                        }
                        // The CREATE text is re-read after the rebuild. A null text or any
                        // remaining old clause aborts the step.
                        var sql = Text(v.Skalar(
                            "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                            new DbParam("p1", tabelle)));
                        if (sql == null || Vorkommen(sql, KLAUSEL_ALT) > 0)
                        {
                            throw new System.InvalidOperationException(
                                tabelle + " traegt nach dem Neubau noch die alte Pruefklausel.");
                        }
                        // Verletzt reports foreign key violations for the table or one of its
                        // child tables; any count above zero aborts.
                        var verletzt = TwwBezugsartSchema.Verletzt(v, tabelle);
                        if (verletzt > 0L)
                        {
                            throw new System.InvalidOperationException(
                                "Nach dem Neubau meldet foreign_key_check fuer " + tabelle + " oder eine Kindtabelle " + verletzt.ToString(CultureInfo.InvariantCulture) + " verletzte Zeile(n).");
                        }
                        eingriffe++;
                        Notiere(bericht, tabelle + ": neu gebaut, Herkunftsart mit NORM; Zeilen "
                            + zahlAlt.ToString(CultureInfo.InvariantCulture) + " -> " + zahlNeu.ToString(CultureInfo.InvariantCulture)
                            + ", Index/Trigger wieder " + indexe.ToString(CultureInfo.InvariantCulture));
                    }
                    // The project table is rebuilt after the six STAMM tables and adds 0 or 1 to
                    // the count.
                    var projektUmbau = ProjektNeubau(v, bericht);
                    eingriffe += projektUmbau;
                    // Each added column counts as one change, using the DDL from
                    // TwwSchema.SpalteAnlegen.
                    foreach (var spalte in spaltenFehlten)
                    {
                        v.Ausfuehren(TwwSchema.SpalteAnlegen(spalte));
                        eingriffe++;
                        Notiere(bericht, spalte.Tabelle + "." + spalte.Name + ": Spalte angelegt (" + spalte.Definition + ")");
                    }
                    // Commit is reached only after every rebuild and addition passed its checks.
                    v.Commit();
                }
                catch
                {
                    // Rollback runs only while v is still open, and the exception is rethrown, so
                    // no partial rebuild stays.
                    if (v.Offen)
                    {
                        v.Rollback();
                    }
                    throw;
                }
                finally
                {
                    try
                    {
                        if (v.Offen)
                        {
                            v.Ausfuehren("PRAGMA legacy_alter_table = OFF");
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            // The return value is the number of changes. For example, two STAMM tables rebuilt,
            // the project rebuilt and three columns added give 2+1+3=6. When Vollstaendig held, it
            // returns 0 earlier.
            Notiere(bericht, "keine Zeile geaendert, kein Rechenweg liest die Herkunftsart - der Referenzlauf bleibt byte-gleich");
            return eingriffe;
        }

        /// <summary>
        /// Der Neubau von Tab_TwwProjekt im selben Vorgang wie die Stammtabellen: der Ziel-CREATE erweitert nur die Pruefklausel der
        /// Erzeugerart; Zeilenzahl und foreign_key_check werden danach geprueft.
        /// </summary>
        private static int ProjektNeubau(DbVorgang v, System.Collections.Generic.IList<string> bericht)
        {
            // Same flow as the STAMM loop: read the text inside v, derive the target, rebuild,
            // then compare row counts and check foreign keys.
            var bestand = Text(v.Skalar(
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("p1", PROJEKTTABELLE)));
            var ziel = ZieltextProjekt(bestand);
            if (ziel == null)
            {
                Notiere(bericht, PROJEKTTABELLE + ": fuehrt die sieben Erzeugerarten bereits");
                return 0;
            }
            var zahlAlt = Zahl(v, "SELECT COUNT(*) FROM \"" + PROJEKTTABELLE + "\"");
            // The helper name is "Tab_TwwProjekt_vor_Erzeugerarten".
            var indexe = TwwBezugsartSchema.Neubau(v, PROJEKTTABELLE, ziel, PROJEKTTABELLE + HILFSZUSATZ_PROJEKT);
            var zahlNeu = Zahl(v, "SELECT COUNT(*) FROM \"" + PROJEKTTABELLE + "\"");
            if (zahlAlt != zahlNeu)
            {
                throw new System.InvalidOperationException(
                    PROJEKTTABELLE + ": " + zahlAlt.ToString(CultureInfo.InvariantCulture) + " Zeile(n) vor dem Neubau, "
                        + zahlNeu.ToString(CultureInfo.InvariantCulture) + " danach.");
            }
            var verletzt = TwwBezugsartSchema.Verletzt(v, PROJEKTTABELLE);
            if (verletzt > 0L)
            {
                throw new System.InvalidOperationException(
                    "Nach dem Neubau meldet foreign_key_check fuer " + PROJEKTTABELLE + " oder eine Kindtabelle " + verletzt.ToString(CultureInfo.InvariantCulture) + " verletzte Zeile(n).");
            }
            Notiere(bericht, PROJEKTTABELLE + ": neu gebaut, Erzeugerart 1 bis 7; Zeilen "
                + zahlAlt.ToString(CultureInfo.InvariantCulture) + " -> " + zahlNeu.ToString(CultureInfo.InvariantCulture)
                + ", Index/Trigger wieder " + indexe.ToString(CultureInfo.InvariantCulture));
            // One rebuilt project table counts as a single change.
            return 1;
        }

        /// <summary>
        /// Counts occurrences that do not overlap by jumping past each match: "aaaa" searched for
        /// "aa" gives 2. Callers pass only non-empty constants.
        /// </summary>
        private static int Vorkommen(string text, string teil)
        {
            var zaehler = 0;
            var lage = 0;
            while ((lage = text.IndexOf(teil, lage, System.StringComparison.Ordinal)) >= 0)
            {
                zaehler++;
                lage += teil.Length;
            }
            return zaehler;
        }

        /// <summary>
        /// A null or DBNull scalar becomes -1. Any other value is converted with the invariant
        /// culture.
        /// </summary>
        private static long Zahl(DbVorgang v, string sql, params DbParam[] parameter)
        {
            var wert = v.Skalar(sql, parameter);
            return (wert == null || wert == System.DBNull.Value)
                ? -1L
                : System.Convert.ToInt64(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null or DBNull result becomes null, which the probes treat as a missing table.
        /// </summary>
        private static string Text(object wert)
            => (wert == null || wert == System.DBNull.Value)
                ? null
                : System.Convert.ToString(wert, CultureInfo.InvariantCulture);

        /// <summary>
        /// Report lines are dropped when no list is given.
        /// </summary>
        private static void Notiere(System.Collections.Generic.IList<string> bericht, string zeile)
        {
            if (bericht != null)
            {
                bericht.Add(zeile);
            }
        }

        /// <summary>
        /// Formatted with the invariant culture, so messages always read "305".
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
