/*
 * Adds nullable heat-recovery columns for the R744 refrigeration machine to the plant table and to
 * its result table, and moves the result values between the model and the database. Each column is
 * described once as a table, a name and an SQL definition with a CHECK constraint. The same lists
 * drive the presence checks, the creation in Ausfuehren, the UPDATE in KaeltemaschineSchreiben and
 * the reads in KaeltemaschineLesen. Ausfuehren needs its prerequisite tables and can be run again,
 * since it creates only what is missing. KaeltemaschineSchreiben must run in the same transaction
 * right after the machine's result row is inserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 312 - Waermerueckgewinnung der R744-Kaeltemaschine.
    /// </summary>
    /// <remarks>
    /// Legt die Spalten an:
    /// - an der Anlagentabelle: Grenzleistungszahl, Hochdruckgrenze, maximale
    ///   Rueckgewinnleistung,
    /// - an der Ergebnistabelle der Kaeltemaschine: Waermemenge, Mehrstrom,
    ///   Stunden mit Anhebung, Stunden am Deckel, Hochdruck-Mittelwert,
    ///   mittlere Grenzleistungszahl.
    /// <para>Nichts ist <c>NOT NULL</c> und nichts hat einen Voreintrag: eine neue
    /// Spalte steht auf jedem Bestandsdatensatz auf NULL, und NULL heisst
    /// <b>nicht gekoppelt</b>. An Bestandsdaten wird nichts geaendert.</para>
    /// </remarks>
    public static class KopplungWrgR744Schema
    {
        /// <summary>
        /// Step number, used only in error messages through Nr.
        /// </summary>
        public const int SCHRITT = 312;
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";

        public const string SPALTE_GRENZLEISTUNGSZAHL = "Kopplung_Grenzleistungszahl";
        public const string SPALTE_HOCHDRUCK_MAX = "Kopplung_Hochdruck_Max_bar";
        public const string SPALTE_WRG_LEISTUNG_MAX = "Kopplung_Wrg_Leistung_Max_kW";

        /// <summary>
        /// Result column names; they match the model property names that KaeltemaschineLesen fills
        /// one by one.
        /// </summary>
        public const string SPALTE_ERG_WAERME = "R744_Wrg_Waerme_MWh";
        public const string SPALTE_ERG_MEHRSTROM = "R744_Wrg_Mehrstrom_MWh";
        public const string SPALTE_ERG_STUNDEN_ANHEBUNG = "R744_Wrg_Stunden_Anhebung";
        public const string SPALTE_ERG_STUNDEN_DECKEL = "R744_Wrg_Stunden_Deckel";
        public const string SPALTE_ERG_HOCHDRUCK_MITTEL = "R744_Wrg_Hochdruck_Mittel_bar";
        public const string SPALTE_ERG_GRENZLEISTUNGSZAHL_MITTEL = "R744_Wrg_Grenzleistungszahl_Mittel";

        /// <summary>Zulaessiges Band der Grenzleistungszahl.</summary>
        public const double GRENZLEISTUNGSZAHL_MIN = 1.0;

        /// <summary>
        /// Inclusive upper bound, since Bereich turns the band into a BETWEEN check.
        /// </summary>
        public const double GRENZLEISTUNGSZAHL_MAX = 20.0;

        /// <summary>
        /// Plant columns, each with a check that still allows NULL. Bereich for the limit
        /// coefficient gives "REAL CHECK ("Kopplung_Grenzleistungszahl" IS NULL OR
        /// "Kopplung_Grenzleistungszahl" BETWEEN 1 AND 20)", because F prints 1.0 as "1".
        /// </summary>
        public static readonly IReadOnlyList<(string Tab, string Spalte, string SpaltenDef)> SPALTEN_ANLAGE =
            new[]
            {
                (TAB_ANLAGEN, SPALTE_GRENZLEISTUNGSZAHL,
                    Bereich(SPALTE_GRENZLEISTUNGSZAHL, GRENZLEISTUNGSZAHL_MIN, GRENZLEISTUNGSZAHL_MAX)),
                (TAB_ANLAGEN, SPALTE_HOCHDRUCK_MAX, Positiv(SPALTE_HOCHDRUCK_MAX)),
                (TAB_ANLAGEN, SPALTE_WRG_LEISTUNG_MAX, Positiv(SPALTE_WRG_LEISTUNG_MAX)),
            };

        /// <summary>
        /// Result columns; their order here sets the order of the SET clause in
        /// KaeltemaschineSchreiben and must stay in step with its parameter list.
        /// </summary>
        public static readonly IReadOnlyList<(string Tab, string Spalte, string SpaltenDef)> SPALTEN_ERGEBNIS =
            new[]
            {
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_WAERME, NichtNegativ(SPALTE_ERG_WAERME)),
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_MEHRSTROM, NichtNegativ(SPALTE_ERG_MEHRSTROM)),
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_STUNDEN_ANHEBUNG, Stunden(SPALTE_ERG_STUNDEN_ANHEBUNG)),
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_STUNDEN_DECKEL, Stunden(SPALTE_ERG_STUNDEN_DECKEL)),
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_HOCHDRUCK_MITTEL, NichtNegativ(SPALTE_ERG_HOCHDRUCK_MITTEL)),
                (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_GRENZLEISTUNGSZAHL_MITTEL,
                    NichtNegativ(SPALTE_ERG_GRENZLEISTUNGSZAHL_MITTEL)),
            };

        /// <summary>Jede Spalte genau einmal, Anlagenspalten vor Ergebnisspalten.</summary>
        public static readonly IReadOnlyList<(string Tab, string Spalte, string SpaltenDef)> SPALTEN =
            SPALTEN_ANLAGE.Concat(SPALTEN_ERGEBNIS).ToArray();

        /// <summary>
        /// Plant column names only, in the order of SPALTEN_ANLAGE.
        /// </summary>
        public static readonly string[] Anlagenspalten =
            SPALTEN_ANLAGE.Select(s => s.Spalte).ToArray();

        /// <summary>Tabellen, die ein frueherer Schritt angelegt haben muss.</summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TAB_ANLAGEN, TAB_ERG_KAELTEMASCHINE };

        public static bool AnlagenspaltenVorhanden()
        {
            // Any exception from the lookup counts as "not present" instead of being passed on.
            try
            {
                return SPALTEN_ANLAGE.All(s => DataRepository.SpalteVorhanden(s.Tab, s.Spalte));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ErgebnisspaltenVorhanden()
        {
            try
            {
                return SPALTEN_ERGEBNIS.All(s => DataRepository.SpalteVorhanden(s.Tab, s.Spalte));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The result columns are checked only when all plant columns exist.
        /// </summary>
        public static bool Vollstaendig() =>
            AnlagenspaltenVorhanden() && ErgebnisspaltenVorhanden();

        /// <summary>Legt die fehlenden Spalten in einem Vorgang an und gibt ihre Anzahl
        /// zurueck. Wirft, wenn eine der <see cref="Voraussetzungen()"/> fehlt.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Prerequisite tables are checked before anything is written, so a missing table
            // throws with nothing changed.
            foreach (var voraussetzung in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(voraussetzung))
                {
                    throw new InvalidOperationException(
                        $"Schemaschritt {Nr}: Die Tabelle {voraussetzung} fehlt; ein frueherer Schritt ist "
                        + "nicht gelaufen.");
                }
            }

            // Only missing columns are kept, so a second run does no work. For example, if 2 of
            // the 9 columns already exist, 7 are created and 7 is returned.
            var fehlende = SPALTEN.Where(sp => !DataRepository.SpalteVorhanden(sp.Tab, sp.Spalte)).ToList();
            if (fehlende.Count == 0)
            {
                if (bericht != null)
                {
                    bericht.Add("steht bereits - Waermerueckgewinnung der R744-Kaeltemaschine "
                        + "(Anlagenzeile, Ergebnis); nichts zu tun");
                }

                return 0;
            }

            // All missing columns are added in one transaction, so a failure leaves none of this
            // run's columns behind.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var sp in fehlende)
                    {
                        // Each missing entry is passed whole, including its column definition, to
                        // KaelteWaermeKopplungSchema.Anlegen, which builds the statement that gets
                        // run.
                        v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(sp));
                    }

                    v.Commit();
                }
                catch
                {
                    // Rolls back and rethrows the original exception, so the caller sees the
                    // failure and no report lines are added.
                    v.Rollback();
                    throw;
                }
            }

            // Report lines are written only after the commit has succeeded.
            foreach (var sp in fehlende)
            {
                if (bericht != null)
                {
                    bericht.Add(sp.Tab + "." + sp.Spalte + " angelegt (leer)");
                }
            }

            if (bericht != null)
            {
                bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            }

            return fehlende.Count;
        }

        /// <summary>
        /// Only the heat value decides; the other result fields may still be NULL when this returns
        /// true.
        /// </summary>
        public static bool HatWrg(ErgebnisKaeltemaschineModel km) =>
            km != null && km.R744_Wrg_Waerme_MWh.HasValue;

        /// <summary>Haengt das Ergebnis an die zuletzt eingefuegte Zeile der
        /// Kaeltemaschine an. Schreibt nur, wenn die Kaeltemaschine vorhanden ist und
        /// das Modell eine Waermerueckgewinnung traegt.</summary>
        public static void KaeltemaschineSchreiben(
            DbVorgang v,
            bool vorhanden,
            ErgebnisKaeltemaschineModel km)
        {
            // Returns without writing if there is no machine, no transaction or no heat-recovery
            // value.
            if (!vorhanden || v == null || !HatWrg(km))
            {
                return;
            }

            // last_insert_rowid gives the rowid of the latest insert on this connection, so this
            // call must directly follow the insert of the machine's result row in the same
            // transaction.
            object id = v.Skalar("SELECT last_insert_rowid()");
            if (id == null || id == DBNull.Value)
            {
                return;
            }

            // The "?" placeholders are positional, so the parameters below follow the order of
            // SPALTEN_ERGEBNIS, with the ID last for the WHERE clause. Reordering one list without
            // the other would write values into the wrong columns.
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET "
                + string.Join(
                    ", ",
                    SPALTEN_ERGEBNIS.Select(s => Q(s.Spalte) + " = ?"))
                + " WHERE \"ID\" = ?",
                Zahl("@w", km.R744_Wrg_Waerme_MWh),
                Zahl("@m", km.R744_Wrg_Mehrstrom_MWh),
                Ganz("@a", km.R744_Wrg_Stunden_Anhebung),
                Ganz("@d", km.R744_Wrg_Stunden_Deckel),
                Zahl("@h", km.R744_Wrg_Hochdruck_Mittel_bar),
                Zahl("@g", km.R744_Wrg_Grenzleistungszahl_Mittel),
                new DbParam("@id", DbParamTyp.Integer) { Wert = Convert.ToInt64(id, CultureInfo.InvariantCulture) });
        }

        /// <summary>Liest die Spalten ins Modell. Eine Zeile ohne die Spalten laesst
        /// die Werte auf NULL stehen.</summary>
        public static void KaeltemaschineLesen(DataRow r, ErgebnisKaeltemaschineModel km)
        {
            // A null row or model leaves everything as it is.
            if (r == null || km == null)
            {
                return;
            }

            km.R744_Wrg_Waerme_MWh = ZahlLesen(r, SPALTE_ERG_WAERME);
            km.R744_Wrg_Mehrstrom_MWh = ZahlLesen(r, SPALTE_ERG_MEHRSTROM);
            km.R744_Wrg_Stunden_Anhebung = GanzLesen(r, SPALTE_ERG_STUNDEN_ANHEBUNG);
            km.R744_Wrg_Stunden_Deckel = GanzLesen(r, SPALTE_ERG_STUNDEN_DECKEL);
            km.R744_Wrg_Hochdruck_Mittel_bar = ZahlLesen(r, SPALTE_ERG_HOCHDRUCK_MITTEL);
            km.R744_Wrg_Grenzleistungszahl_Mittel = ZahlLesen(r, SPALTE_ERG_GRENZLEISTUNGSZAHL_MITTEL);
        }

        /// <summary>
        /// A missing integer is written as database NULL.
        /// </summary>
        private static DbParam Ganz(string n, int? x) =>
            new DbParam(n, DbParamTyp.Integer) { Wert = x.HasValue ? (object)x.Value : DBNull.Value };

        /// <summary>
        /// NULL, NaN and infinity are all written as database NULL, so only finite numbers reach
        /// the CHECK constraints.
        /// </summary>
        private static DbParam Zahl(string n, double? x) =>
            new DbParam(n, DbParamTyp.Double)
            {
                Wert = x.HasValue && !double.IsNaN(x.Value) && !double.IsInfinity(x.Value)
                    ? (object)x.Value
                    : DBNull.Value,
            };

        /// <summary>
        /// A missing column and a NULL value both give null, so rows from tables without these
        /// columns read as not coupled.
        /// </summary>
        private static double? ZahlLesen(DataRow r, string spalte) =>
            !r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value
                ? (double?)null
                : Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);

        /// <summary>
        /// Reads through double and then Convert.ToInt32, which rounds to the nearest integer and
        /// sends halves to the even neighbour, for example 12.5 to 12 and 13.5 to 14.
        /// </summary>
        private static int? GanzLesen(DataRow r, string spalte)
        {
            var v = ZahlLesen(r, spalte);
            return v.HasValue ? (int?)Convert.ToInt32(v.Value, CultureInfo.InvariantCulture) : null;
        }

        // ------------------------------------------------------------------
        // Spaltenvorschriften
        // ------------------------------------------------------------------

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Wraps a name in double quotes so that SQL treats it as an identifier, exactly as
        /// written.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>
        /// Invariant culture keeps the decimal point in the generated SQL, whatever the machine's
        /// regional settings.
        /// </summary>
        private static string F(double d) => d.ToString(CultureInfo.InvariantCulture);

        private static string Bereich(string s, double von, double bis) =>
            "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN " + F(von) + " AND " + F(bis) + ")";

        private static string Positiv(string s) =>
            "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " > 0)";

        private static string NichtNegativ(string s) =>
            "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";

        /// <summary>
        /// Hour counts are limited to 0 through 8760, which is 365 × 24.
        /// </summary>
        private static string Stunden(string s) =>
            "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";
    }
}
