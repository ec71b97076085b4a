using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 291: Sommerlueftung je Gebaeude - der Luftwechsel im Sommer in 1/h und
    /// der Abstand in K - an Tab_Gebaeude und Tab_Gebaeude_STAMM, dazu die Heizsollwert-Bedingung
    /// an Tab_Konditionierungsvorgabe. Leer gilt die Vorgabe 2,0 1/h und 2 K.
    ///
    /// Der Schritt ist rein additiv: er legt die fehlenden Spalten an und baut die Sicht
    /// Abfrage_Projektgebaeude neu, wenn sie die Spalten noch nicht fuehrt.
    /// </summary>
    public static class GebaeudeSommerlueftungSchema
    {
        public const int SCHRITT = 291;

        public const string SPALTE_LUFTWECHSEL = "Sommerlueftung_Luftwechsel";

        public const string SPALTE_ABSTAND = "Sommerlueftung_Abstand_K";

        public const string SPALTE_HEIZSOLLWERT_BEDINGUNG = "Heizsollwert_Bedingung";

        private static readonly object _sperre = new object();

        /// <summary>
        /// The step number is formatted with invariant culture so messages are the same under every
        /// locale.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Spalten, die am Gebaeude selbst haengen.</summary>
        public static readonly IReadOnlyList<string> SPALTEN_GEBAEUDE = new[]
        {
            SPALTE_LUFTWECHSEL,
            SPALTE_ABSTAND
        };

        /// <summary>Alle Spalten dieses Schritts samt dazugehoeriger Tabelle: fuenf.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte)> SPALTEN =
            // Am Gebaeude die zwei Spalten, in beiden Gebaeudetabellen
            new[] { "Tab_Gebaeude", "Tab_Gebaeude_STAMM" }
                .SelectMany(t => SPALTEN_GEBAEUDE.Select(s => (Tabelle: t, Spalte: s)))
            // An der Konditionierungsvorgabe die Heizsollwert-Bedingung
            .Concat(new[] { ("Tab_Konditionierungsvorgabe", SPALTE_HEIZSOLLWERT_BEDINGUNG) }).ToList();

        /// <summary>Der Luftwechsel im Sommer in 1/h, der gilt, wo die Spalte leer steht.</summary>
        public const double LUFTWECHSEL_VORGABE_H = 2.0;

        /// <summary>Der Abstand in K, der gilt, wo die Spalte leer steht.</summary>
        public const double ABSTAND_VORGABE_K = 2.0;

        /// <summary>Obergrenze des Abstands in K.</summary>
        public const double ABSTAND_MAX_K = 5.0;

        private static string _pfadLesbar;

        /// <summary>
        /// Embedded double quotes are doubled for SQL identifiers. Example: a"b becomes "a""b". A
        /// null name becomes "".
        /// </summary>
        private static string Q(string s) => "\"" + (s ?? "").Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Embedded ] is doubled for bracket quoting. Example: a]b becomes [a]]b].
        /// </summary>
        private static string B(string s) => "[" + (s ?? "").Replace("]", "]]") + "]";

        /// <summary>Die Spaltenart samt Pruefbedingung; leer ist zulaessig.</summary>
        public static string Typ(string spalte) => spalte switch
        {
            SPALTE_LUFTWECHSEL => "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " > 0)",
            SPALTE_ABSTAND => "REAL CHECK (" + Q(spalte) + " IS NULL OR (" + Q(spalte) + " >= 0 AND " + Q(spalte) + " <= 5))",
            SPALTE_HEIZSOLLWERT_BEDINGUNG => "INTEGER CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (0,1))",
            _ => throw new ArgumentException("Unbekannte Spalte der Sommerlueftung: " + spalte, nameof(spalte))
        };

        /// <summary>Der Ausdruck, der eine Spalte aus <see cref="SPALTEN"/> anlegt.</summary>
        public static string Anlegen(string tabelle, string spalte) =>
            "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);

        /// <summary>Voraussetzungen: die Tabellen aus <see cref="SPALTEN"/> und Z_ProjektGebaeude.</summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            SPALTEN.Select(s => s.Tabelle).Distinct()
                .Concat(new[] { "Z_ProjektGebaeude" })
                .ToList();

        /// <summary>Fuehrt die Sicht bereits alle Spalten der Sommerlueftung?</summary>
        public static bool SichtSteht()
        {
            // The comparison is ordinal, so a column named with different letter case counts as
            // missing and triggers a rebuild of the view.
            var gesetzt = new HashSet<string>(GebaeudeSchema.SichtSpalten(), StringComparer.Ordinal);
            return GebaeudeSchema.SICHT_SOMMERLUEFTUNG.All(gesetzt.Contains);
        }

        /// <summary>Fehlt der Schritt noch ganz oder in Teilen? -1: eine Voraussetzung fehlt;
        /// sonst die Zahl der offenen Spalten, plus eins, wenn die Sicht neu zu bauen ist.</summary>
        public static int Offen()
        {
            // A missing prerequisite table is reported as -1 before any column is checked, because
            // SpalteVorhanden on that table would have no meaning.
            if (Voraussetzungen().Any(t => !DataRepository.TabelleVorhanden(t)))
                return -1;
            // Example: both building tables already have their columns, the rule table lacks its
            // flag, and the view is stale. That gives 1 + 1 = 2.
            return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte))
                 + (SichtSteht() ? 0 : 1);
        }

        /// <summary>Ist der Schritt vollstaendig gelaufen? Ein Fehler bei der Pruefung gilt als "nicht".</summary>
        public static bool Vollstaendig()
        {
            // Any exception during the check, for example a closed database, reports the step as
            // incomplete.
            try { return Offen() == 0; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Kann die offene Datenbank lesen, was dieser Schritt schreibt? Ein positives Ergebnis
        /// wird je Datenbankpfad gemerkt.
        /// </summary>
        public static bool Lesbar()
        {
            string pfad;
            try { pfad = DataRepository.GetDBPath() ?? ""; } catch (Exception) { pfad = ""; }
            // A path is remembered only after a successful check, so a failing database is checked
            // again on every call. An empty path never matches, so an unknown path is never taken
            // from memory.
            lock (_sperre)
            {
                // Gemerkt wird nur ein Pfad, dessen Pruefung gelungen ist.
                if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            var ergebnis = Vollstaendig();
            if (ergebnis)
                lock (_sperre) _pfadLesbar = pfad;
            return ergebnis;
        }

        /// <summary>Verwirft den gemerkten Pfad: die naechste Abfrage prueft neu.</summary>
        public static void ProbeVerwerfen()
        {
            lock (_sperre) _pfadLesbar = null;
        }

        /// <summary>Fuehrt den Schritt in einem Vorgang ohne Fremdschluesselpruefung aus. Liefert
        /// die Zahl der gelaufenen DDL-Schritte; 0 heisst, es war nichts zu tun.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // The check runs before any DDL, so a missing earlier step stops the run without
            // changing anything.
            foreach (var t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            var fehlende = SPALTEN
                .Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte))
                .ToList();
            var sichtFehlt = !SichtSteht();
            if (fehlende.Count == 0 && !sichtFehlt)
            {
                // Nothing runs and no transaction is opened. The remembered path stays in place.
                bericht?.Add("steht bereits - Sommerlueftung_Luftwechsel und Sommerlueftung_Abstand_K "
                    + "an beiden Gebaeudetabellen, Heizsollwert_Bedingung an Tab_Konditionierungsvorgabe; "
                    + "nichts zu tun");
                return 0;
            }

            // Foreign key checks are off for this transaction. The view is dropped and created
            // again on the same connection as the ALTER statements.
            using (var vorgang = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var (tabelle, spalte) in fehlende)
                        vorgang.Ausfuehren(Anlegen(tabelle, spalte));
                    if (sichtFehlt)
                    {
                        // Drop the view by its fixed name, then create the current definition
                        // on this same connection.
                        vorgang.Ausfuehren("DROP VIEW IF EXISTS \"Abfrage_Projektgebaeude\"");
                        vorgang.Ausfuehren(GebaeudeSchema.SQL_VIEW_SOMMERLUEFTUNG);
                    }
                    vorgang.Commit();
                }
                catch
                {
                    // The rollback undoes columns already added in this run, so a failure leaves
                    // no half-done step. The exception is rethrown unchanged.
                    vorgang.Rollback();
                    throw;
                }
            }
            // This runs only after a commit. The next Lesbar call then checks the new state
            // instead of a result remembered for this path before the step ran.
            ProbeVerwerfen();

            if (bericht != null)
            {
                foreach (var (tabelle, spalte) in fehlende)
                    bericht.Add(tabelle + "." + spalte + " angelegt (leer)");
                if (sichtFehlt)
                    bericht.Add("Sicht Abfrage_Projektgebaeude neu gebaut (" + GebaeudeSchema.SICHT_SOMMERLUEFTUNG.Length.ToString(CultureInfo.InvariantCulture) + " Spalten)");
                bericht.Add("KEIN DML an Bestandsdaten - leer heisst 2,0 1/h, 2 K und ohne Heizsollwert-Bedingung; der Referenzlauf bleibt byte-gleich");
            }
            // This returns the same count as Offen. Example: all five columns missing and the view
            // without them gives 5 + 1 = 6.
            return fehlende.Count + (sichtFehlt ? 1 : 0);
        }

        // ------------------------------------------------------------ Spalten lesen

        /// <summary>Der Luftwechsel - leer als null.</summary>
        public static double? LuftwechselLesen(DataRow r) => Zahl(r, SPALTE_LUFTWECHSEL);

        /// <summary>Der Abstand - leer als null.</summary>
        public static double? AbstandLesen(DataRow r) => Zahl(r, SPALTE_ABSTAND);

        /// <summary>
        /// Die Heizsollwert-Bedingung aus Tab_Konditionierungsvorgabe: ungleich 0 heisst ja, 0 nein.
        /// Eine fehlende Zeile, Spalte oder ein leerer Wert liest als null.
        /// </summary>
        public static bool? BedingungLesen(DataRow r)
        {
            // A missing column reads as null, the same as an empty value, so this works on
            // databases that have not run step 291. Any nonzero number counts as yes.
            if (r == null || !r.Table.Columns.Contains(SPALTE_HEIZSOLLWERT_BEDINGUNG)
                || r[SPALTE_HEIZSOLLWERT_BEDINGUNG] == DBNull.Value)
                return null;
            return Convert.ToInt64(r[SPALTE_HEIZSOLLWERT_BEDINGUNG], CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>Ist die Spalte da? Ein Fehler bei der Pruefung gilt als "nein".</summary>
        public static bool BedingungVorhanden()
        {
            try { return DataRepository.SpalteVorhanden("Tab_Konditionierungsvorgabe", SPALTE_HEIZSOLLWERT_BEDINGUNG); }
            catch (Exception) { return false; }
        }

        /// <summary>Der Spaltenzusatz fuer eine Spaltenliste, leer wenn die Spalte fehlt.</summary>
        public static string BedingungSpaltenzusatz() =>
            BedingungVorhanden() ? ", " + Q(SPALTE_HEIZSOLLWERT_BEDINGUNG) : "";

        /// <summary>Der Datenbankwert der Bedingung: 1, 0 oder leer.</summary>
        public static object BedingungWert(bool? b) => b is bool v ? (v ? 1L : 0L) : DBNull.Value;

        // -------------------------------------------------------------------- Schalter

        /// <summary>Steht die Tabelle samt beiden Gebaeudespalten?</summary>
        public static bool Vorhanden(string tabelle) =>
            DataRepository.TabelleVorhanden(tabelle)
            && SPALTEN_GEBAEUDE.All(s => DataRepository.SpalteVorhanden(tabelle, s));

        /// <summary>
        /// Die Pruefung der Eingabe: Luftwechsel endlich und ueber Null, Abstand endlich und
        /// 0..5 K. Liefert die Meldung oder null.
        /// </summary>
        public static string Pruefen(double? luftwechselH, double? abstandK)
        {
            // A null value means "use the default" and is not checked. NaN and infinity fail
            // IsFinite. A Luftwechsel of 0 is rejected, while an Abstand of 0 is allowed.
            if (luftwechselH is double n && (!double.IsFinite(n) || n <= 0))
                return string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_SOMMERLUEFTUNG_LUFTWECHSEL, n);
            if (abstandK is double k && (!double.IsFinite(k) || k < 0 || k > ABSTAND_MAX_K))
                return string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.GEBK_MSG_SOMMERLUEFTUNG_ABSTAND, k, ABSTAND_MAX_K);
            return null;
        }

        /// <summary>Schreibt den Luftwechsel und den Abstand an einen Datensatz; leer wird NULL.
        /// Fehlen Tabelle oder Spalten, liefert es true ohne zu schreiben; ungueltige Werte
        /// (<see cref="Pruefen"/>) werfen eine Ausnahme.</summary>
        public static bool Schreiben(string tabelle, string schluesselspalte, object schluessel,
            double? luftwechselH, double? abstandK, string zusatz = null, object zusatzwert = null)
        {
            // A database without the columns counts as success, so callers continue without an
            // error.
            if (!Vorhanden(tabelle)) return true;
            var verletzung = Pruefen(luftwechselH, abstandK);
            if (verletzung != null)
                throw new ArgumentOutOfRangeException(nameof(luftwechselH), verletzung);
            var parameter = new List<DbParam>
            {
                new DbParam("@n", DbParamTyp.Double) { Wert = luftwechselH.HasValue ? (object)luftwechselH.Value : DBNull.Value },
                new DbParam("@k", DbParamTyp.Double) { Wert = abstandK.HasValue ? (object)abstandK.Value : DBNull.Value },
                new DbParam("@id", schluessel)
            };
            if (zusatz != null) parameter.Add(new DbParam("@z", zusatzwert));
            // The ? placeholders bind by position, not by name: @n, @k, @id, then @z. The order in
            // the parameter list must follow the order of the ? marks in the statement.
            return DataRepository.ExecuteSQL("UPDATE " + B(tabelle) + " SET "
                + "[Sommerlueftung_Luftwechsel] = ?, [Sommerlueftung_Abstand_K] = ? "
                + "WHERE " + B(schluesselspalte) + " = ?" + (zusatz != null ? " AND " + B(zusatz) + " = ?" : ""),
                parameter.ToArray());
        }

        /// <summary>Uebernimmt Luftwechsel und Abstand vom Stammgebaeude (idStamm) auf das
        /// Projektgebaeude (idProjektkopie). Fehlen Tabellen oder Spalten, liefert es true
        /// ohne zu schreiben.</summary>
        public static bool GebaeudeKopieren(int idStamm, int idProjektkopie)
        {
            if (!Vorhanden("Tab_Gebaeude_STAMM") || !Vorhanden("Tab_Gebaeude")) return true;
            // Each subquery yields NULL when no STAMM row has that ID, so the project building is
            // then cleared to empty, which reads as 2,0 1/h and 2 K. The placeholders are
            // positional, so idStamm is bound twice in the order the ? marks appear.
            return DataRepository.ExecuteSQL(
                "UPDATE [Tab_Gebaeude] SET [Sommerlueftung_Luftwechsel] = "
                + "(SELECT [Sommerlueftung_Luftwechsel] FROM [Tab_Gebaeude_STAMM] WHERE [ID] = ?), "
                + "[Sommerlueftung_Abstand_K] = "
                + "(SELECT [Sommerlueftung_Abstand_K] FROM [Tab_Gebaeude_STAMM] WHERE [ID] = ?) "
                + "WHERE [ID] = ?",
                new DbParam("@s1", DbParamTyp.Integer) { Wert = idStamm },
                new DbParam("@s2", DbParamTyp.Integer) { Wert = idStamm },
                new DbParam("@n", DbParamTyp.Integer) { Wert = idProjektkopie });
        }

        /// <summary>
        /// Liest Luftwechsel und Abstand eines Datensatzes nach; fehlt er, beide null.
        /// </summary>
        public static (double? Luftwechsel, double? Abstand) Nachlesen(string tabelle, long id)
        {
            if (!Vorhanden(tabelle)) return (null, null);
            var nachher = DataRepository.GetDataTable(
                "SELECT [" + SPALTE_LUFTWECHSEL + "], [" + SPALTE_ABSTAND + "] FROM " + B(tabelle) + " "
                + "WHERE [ID] = ?", new DbParam("@id", DbParamTyp.Integer) { Wert = id });
            // A missing row gives (null, null), which cannot be told apart from a row whose values
            // are empty.
            return (nachher == null || nachher.Rows.Count == 0
                ? (null, null)
                : (LuftwechselLesen(nachher.Rows[0]),
                   AbstandLesen(nachher.Rows[0])));
        }

        /// <summary>
        /// A row without the column reads as null, so callers fall back to the defaults before the
        /// step has run.
        /// </summary>
        private static double? Zahl(DataRow r, string spalte) =>
            (r != null && r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value)
                ? Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture)
                : (double?)null;
    }
}
