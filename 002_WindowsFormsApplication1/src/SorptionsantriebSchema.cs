/*
 * Creates and checks the schema for sorption-driven chillers, then writes and reads their results.
 * Its check methods ask whether columns exist and return false when the lookup throws. Ausfuehren
 * first demands the prerequisite tables, then adds the missing columns and the per-source result
 * table inside one transaction. KaeltemaschineSorptionSchreiben must run on the same DbVorgang
 * right after a row is inserted into Tab_ErgebnisKaeltemaschine, because it targets
 * last_insert_rowid(). KaeltemaschineSorptionLesen maps a loaded row back onto the model, and
 * missing columns yield null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SpaltenDef = (string Tabelle, string Name, string Typ);

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema des Sorptionsantriebs (Schritt 261): Spalten der Anlage in Tab_Energieanlagen,
    /// Zielanlage in Z_AnlageSenke, skalare Ergebnisse in Tab_ErgebnisKaeltemaschine und die
    /// eigene Tabelle Tab_ErgebnisSorptionAntrieb mit der Waerme je Quelle, verknuepft ueber
    /// ID_Ergebnis.
    /// </summary>
    public static class SorptionsantriebSchema
    {
        /// <summary>Schrittnummer laut Umsetzungsplan.</summary>
        public const int SCHRITT = 261;

        // ------------------------------------------------------------------
        //  Vertrag
        // ------------------------------------------------------------------

        /// <summary>Tabelle des Energieanlagenstamms.</summary>
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        /// <summary>Die Wärmesenken-Liste.</summary>
        public const string TAB_SENKEN = "Z_AnlageSenke";
        /// <summary>Ergebnistabelle der Kaeltemaschinen; traegt die skalaren Sorptionsergebnisse.</summary>
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
        /// <summary>
        /// Child table with one row per result row and heat source, linked to
        /// Tab_ErgebnisKaeltemaschine through ID_Ergebnis.
        /// </summary>
        public const string TAB_ERG_ANTRIEB = "Tab_ErgebnisSorptionAntrieb";
        /// <summary>
        /// TEXT column whose CHECK accepts only the values in WEGE, or NULL.
        /// </summary>
        public const string SPALTE_ANTRIEB_WEG = "Antrieb_Weg";
        /// <summary>
        /// INTEGER referencing energy_carrier(id); deleting the carrier sets this column to NULL.
        /// </summary>
        public const string SPALTE_ANTRIEB_ID_CARRIER = "Antrieb_ID_Carrier";
        /// <summary>
        /// Its CHECK requires a value greater than 0, or NULL.
        /// </summary>
        public const string SPALTE_ANTRIEB_VORLAUF = "Antrieb_Vorlauf_C";
        public const string SPALTE_ANTRIEB_LEISTUNG_MAX = "Antrieb_Leistung_Max_kW";
        /// <summary>
        /// TEXT column whose CHECK accepts only the values in FUEHRUNGEN, or NULL.
        /// </summary>
        public const string SPALTE_ANTRIEB_FUEHRUNG = "Antrieb_Fuehrung";
        /// <summary>°C, NULL erlaubt, ohne CHECK.</summary>
        public const string SPALTE_FREIGABE_AUSSEN = "Freigabe_Aussen_C";
        /// <summary>
        /// TEXT column whose CHECK accepts only the values in BINDUNGEN, or NULL.
        /// </summary>
        public const string SPALTE_KAELTE_ART_BINDUNG = "Kaelte_Art_Bindung";
        /// <summary>Werte der Textspalten als Konstanten, damit Aufrufer sie an einer Stelle
        /// finden.</summary>
        public const string WEG_EXTERN = "EXTERN";
        /// <summary>
        /// The same literals feed the CHECK clauses through WEGE and FUEHRUNGEN, so changing one
        /// here also changes the allowed database values.
        /// </summary>
        public const string WEG_GEKOPPELT = "GEKOPPELT";
        public const string FUEHRUNG_KAELTE = "KAELTE";
        public const string FUEHRUNG_WAERME = "WAERME";
        /// <summary>Zielanlage einer Senke mit dem Ziel 'Sorptionsantrieb'.</summary>
        public const string SPALTE_ID_ZIELANLAGE = "ID_Zielanlage";
        /// <summary>Skalare Ergebnisspalten in Tab_ErgebnisKaeltemaschine.</summary>
        public const string SPALTE_ERG_KAELTE = "Sorption_Kaelte_MWh";
        /// <summary>
        /// The energy columns below are REAL with a CHECK of &gt;= 0 or NULL, built by
        /// NichtNegativ.
        /// </summary>
        public const string SPALTE_ERG_ANTRIEB = "Sorption_Antrieb_MWh";
        public const string SPALTE_ERG_ANTRIEB_PLAN = "Sorption_Antrieb_Plan_MWh";
        public const string SPALTE_ERG_ANTRIEB_FEHL = "Sorption_Antrieb_Fehl_MWh";
        public const string SPALTE_ERG_ANTRIEB_VERLUST = "Sorption_Antrieb_Verlust_MWh";
        public const string SPALTE_ERG_HILFSSTROM = "Sorption_Hilfsstrom_MWh";
        public const string SPALTE_ERG_RUECKKUEHLUNG = "Sorption_Rueckkuehlung_MWh";
        public const string SPALTE_ERG_WAERMEVERHAELTNIS = "Sorption_Waermeverhaeltnis";
        /// <summary>
        /// Stunden and the three Grenzstunden columns are INTEGER limited to 0..8760 by Stunden();
        /// Starts only has to be &gt;= 0.
        /// </summary>
        public const string SPALTE_ERG_STUNDEN = "Sorption_Stunden";
        public const string SPALTE_ERG_STARTS = "Sorption_Starts";
        public const string SPALTE_ERG_GRENZ_ANTRIEB = "Sorption_Grenzstunden_Antrieb";
        public const string SPALTE_ERG_GRENZ_KUEHLWASSER = "Sorption_Grenzstunden_Kuehlwasser";
        public const string SPALTE_ERG_GRENZ_KALTWASSER = "Sorption_Grenzstunden_Kaltwasser";
        /// <summary>
        /// These three columns belong to Tab_ErgebnisSorptionAntrieb, not to
        /// Tab_ErgebnisKaeltemaschine.
        /// </summary>
        public const string SPALTE_ID_QUELLE = "ID_Quelle";
        public const string SPALTE_WAERME = "Waerme_MWh";
        public const string SPALTE_VORLAUF_MITTEL = "Vorlauf_Mittel_C";

        /// <summary>DDL der Ergebnis-Tabelle des Sorptionsantriebs (STRICT, eine Zeile je
        /// Ergebnis und Quelle).</summary>
        public static string SqlCreateAntrieb()
        {
            // Because of the UNIQUE pair, a second row for the same result and source is rejected.
            // Deleting the parent result row also deletes its source rows.
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_ERG_ANTRIEB) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    \"ID_Ergebnis\" INTEGER NOT NULL REFERENCES " + Q(TAB_ERG_KAELTEMASCHINE) + " (\"ID\") ON DELETE CASCADE,\n"
                + "    " + Q(SPALTE_ID_QUELLE) + " INTEGER NOT NULL,\n"
                + "    " + Q(SPALTE_WAERME) + " REAL CHECK (" + Q(SPALTE_WAERME) + " IS NULL OR " + Q(SPALTE_WAERME) + " >= 0),\n"
                + "    " + Q(SPALTE_VORLAUF_MITTEL) + " REAL,\n"
                + "    UNIQUE (\"ID_Ergebnis\", " + Q(SPALTE_ID_QUELLE) + ")\n"
                + ") STRICT";
        }

        /// <summary>Die Tabellen, die schon vorhanden sein muessen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // energy_carrier is required because Antrieb_ID_Carrier declares a foreign key to it.
            return new[] { TAB_ANLAGEN, TAB_SENKEN, TAB_ERG_KAELTEMASCHINE, "energy_carrier" };
        }

        /// <summary>Ob der getrimmte Wert zum vereinbarten Wertevorrat gehoert; null ergibt
        /// false.</summary>
        public static bool IstWeg(string wert)
        {
            // Trimmed but compared ordinally, so "EXTERN " passes while "extern" fails.
            return wert != null && WEGE.Contains(wert.Trim(), System.StringComparer.Ordinal);
        }
        /// <summary>
        /// Same rule as IstWeg, checked against FUEHRUNGEN.
        /// </summary>
        public static bool IstFuehrung(string wert)
        {
            return wert != null && FUEHRUNGEN.Contains(wert.Trim(), System.StringComparer.Ordinal);
        }
        /// <summary>
        /// Same rule as IstWeg, checked against BINDUNGEN.
        /// </summary>
        public static bool IstBindung(string wert)
        {
            return wert != null && BINDUNGEN.Contains(wert.Trim(), System.StringComparer.Ordinal);
        }

        /// <summary>Ob alle Anlagenspalten da sind.</summary>
        public static bool AnlagenspaltenVorhanden()
        {
            // Checks the 7 plant columns; a lookup that throws counts as missing.
            return SPALTEN_ANLAGE.All(s => Vorhanden(s.Tabelle, s.Name));
        }

        /// <summary>Ob Z_AnlageSenke die Spalte ID_Zielanlage fuehrt.</summary>
        public static bool ZielanlageVorhanden()
        {
            return Vorhanden(TAB_SENKEN, SPALTE_ID_ZIELANLAGE);
        }

        /// <summary>Ob alle skalaren Ergebnisspalten in Tab_ErgebnisKaeltemaschine da sind.</summary>
        public static bool ErgebnisspaltenVorhanden()
        {
            // Checks the 13 scalar result columns.
            return SPALTEN_ERGEBNIS.All(s => Vorhanden(s.Tabelle, s.Name));
        }

        /// <summary>Ob die eigene Ergebnis-Tabelle des Sorptionsantriebs vorhanden ist.</summary>
        public static bool AntriebTabelleVorhanden()
        {
            // A failing lookup counts as missing here. Ausfuehren calls DataRepository directly
            // and lets such errors propagate.
            try { return DataRepository.TabelleVorhanden(TAB_ERG_ANTRIEB); }
            catch (Exception) { return false; }
        }

        /// <summary>Ob der Schritt bereits gelaufen ist.</summary>
        public static bool Vollstaendig()
        {
            // True only when all 21 columns in SPALTEN and the child table exist.
            return SPALTEN.All(s => Vorhanden(s.Tabelle, s.Name)) && AntriebTabelleVorhanden();
        }

        /// <summary>ALTER-Anweisung fuer eine fehlende Spalte.</summary>
        public static string Anlegen(SpaltenDef s)
        {
            // Delegates building the statement for a single column definition.
            return KaelteWaermeKopplungSchema.Anlegen(s);
        }

        /// <summary>Legt fehlende Spalten per ALTER TABLE ADD und die Antriebs-Tabelle in einem
        /// Vorgang an und schreibt in bericht (wenn uebergeben), was angelegt wurde. Idempotent;
        /// alle Aenderungen gemeinsam oder keine. Gibt die Zahl der Aenderungen zurueck.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Runs before any change, so a missing prerequisite throws and the database stays
            // untouched.
            foreach (var t in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Both checks run before the transaction opens; they decide what gets created and what
            // the return value is.
            var fehlend = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)).ToList();
            var neueTabelle = !DataRepository.TabelleVorhanden(TAB_ERG_ANTRIEB);
            // A second run finds nothing missing and returns 0, which makes the method repeatable.
            if (fehlend.Count == 0 && !neueTabelle)
            {
                bericht?.Add("steht bereits - Anlage, Antriebsquelle und Ergebnis der Sorptionskaelte; nichts zu tun");
                return 0;
            }

            // Every ALTER and the CREATE share this transaction, so they are applied together or
            // not at all.
            using (var t = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in fehlend)
                    {
                        // Schema statements take no parameters, so an empty parameter array is
                        // passed.
                        t.Ausfuehren(Anlegen(s), Array.Empty<DbParam>());
                        bericht?.Add(s.Tabelle + "." + s.Name + " angelegt (leer)");
                    }
                    if (neueTabelle)
                    {
                        t.Ausfuehren(SqlCreateAntrieb(), Array.Empty<DbParam>());
                        bericht?.Add(TAB_ERG_ANTRIEB + " angelegt (STRICT, leer)");
                    }
                    // Commit happens only after all statements succeeded.
                    t.Commit();
                }
                catch
                {
                    // Rolls back and rethrows the original exception. Lines already added to
                    // bericht stay there, although the changes were undone.
                    t.Rollback();
                    throw;
                }
            }
            // Reached only after a successful commit.
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // For example, 3 missing columns plus a new table returns 4.
            return fehlend.Count + (neueTabelle ? 1 : 0);
        }

        // ------------------------------------------------------------------
        //  Schreiben und Lesen
        // ------------------------------------------------------------------

        private static object Wert(double? x)
        {
            // Stores both null and NaN as SQL NULL.
            if (x == null || double.IsNaN((double)x)) return DBNull.Value;
            return (double)x;
        }

        private static object Ganz(int? x)
        {
            // Boxes the int, or passes DBNull when there is no value.
            return x ?? (object)DBNull.Value;
        }

        /// <summary>Ob das Ergebnis einer Kaeltemaschine Sorptionswerte traegt (Stunden, Kaelte
        /// oder Antrieb gesetzt).</summary>
        public static bool HatSorption(ErgebnisKaeltemaschineModel km)
        {
            // Only Stunden, Kaelte and Antrieb are inspected; a model with only other Sorption
            // fields set counts as having none.
            return km != null && (km.Sorption_Stunden != null
                || km.Sorption_Kaelte_MWh != null || km.Sorption_Antrieb_MWh != null);
        }

        /// <summary>Schreibt die Sorptionsergebnisse an die zuletzt eingefuegte Zeile von
        /// Tab_ErgebnisKaeltemaschine und die Waerme-Zeilen je Quelle.</summary>
        public static void KaeltemaschineSorptionSchreiben(
            DbVorgang v, bool vorhanden, ErgebnisKaeltemaschineModel km)
        {
            // The vorhanden flag comes from the caller and gates all writing, including the calls
            // to the other sorption schemas.
            if (!vorhanden || v == null || !HatSorption(km)) return;

            // last_insert_rowid() reports the most recent insert on this connection. Any insert
            // between the parent row and this call would send the updates to the wrong row.
            var id = v.Skalar("SELECT last_insert_rowid()", Array.Empty<DbParam>());
            if (id == null || id == DBNull.Value) return;
            // This ID keys the UPDATE, the carrier update, the three delegated writers and the
            // child inserts.
            long i = Convert.ToInt64(id, CultureInfo.InvariantCulture);

            // The placeholders are positional, so the 13 parameters must keep the order of
            // SPALTEN_ERGEBNIS, followed by @id. Reordering one list means reordering the other.
            v.Ausfuehren("UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET " + string.Join(", ",
                    SPALTEN_ERGEBNIS.Select(s => Q(s.Name) + " = ?")) + " WHERE \"ID\" = ?",
                new DbParam("@k", DbParamTyp.Double) { Wert = Wert(km.Sorption_Kaelte_MWh) },
                new DbParam("@a", DbParamTyp.Double) { Wert = Wert(km.Sorption_Antrieb_MWh) },
                new DbParam("@ap", DbParamTyp.Double) { Wert = Wert(km.Sorption_Antrieb_Plan_MWh) },
                new DbParam("@af", DbParamTyp.Double) { Wert = Wert(km.Sorption_Antrieb_Fehl_MWh) },
                new DbParam("@av", DbParamTyp.Double) { Wert = Wert(km.Sorption_Antrieb_Verlust_MWh) },
                new DbParam("@h", DbParamTyp.Double) { Wert = Wert(km.Sorption_Hilfsstrom_MWh) },
                new DbParam("@r", DbParamTyp.Double) { Wert = Wert(km.Sorption_Rueckkuehlung_MWh) },
                new DbParam("@z", DbParamTyp.Double) { Wert = Wert(km.Sorption_Waermeverhaeltnis) },
                new DbParam("@s", DbParamTyp.Integer) { Wert = Ganz(km.Sorption_Stunden) },
                new DbParam("@st", DbParamTyp.Integer) { Wert = Ganz(km.Sorption_Starts) },
                new DbParam("@ga", DbParamTyp.Integer) { Wert = Ganz(km.Sorption_Grenzstunden_Antrieb) },
                new DbParam("@gk", DbParamTyp.Integer) { Wert = Ganz(km.Sorption_Grenzstunden_Kuehlwasser) },
                new DbParam("@gw", DbParamTyp.Integer) { Wert = Ganz(km.Sorption_Grenzstunden_Kaltwasser) },
                new DbParam("@id", DbParamTyp.Integer) { Wert = i });
            // Carrier der Antriebsquelle nur, wenn gesetzt und die Spalte vorhanden ist.
            if (km.Sorption_Antrieb_CarrierId is int cid && cid > 0
                && SorptionErgebnisTraegerSchema.Vollstaendig())
            {
                // This column is outside SPALTEN_ERGEBNIS, so it is written only when the carrier
                // ID is positive and SorptionErgebnisTraegerSchema reports its step as complete.
                v.Ausfuehren("UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET "
                        + Q("Sorption_Antrieb_ID_Carrier") + " = ? WHERE \"ID\" = ?",
                    new DbParam("@c", DbParamTyp.Integer) { Wert = km.Sorption_Antrieb_CarrierId.Value },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = i });
            }

            // Each of the three calls receives the same parent ID and the model.
            SorptionAbwaermeSchema.ErgebnisSchreiben(v, i, km);
            SorptionSpeicheranteilSchema.ErgebnisSchreiben(v, i, km);
            SorptionBrennstoffSchema.ErgebnisSchreiben(v, i, km);

            // When the list is null or the child table is missing, only the child rows are
            // skipped; the scalar updates have already run.
            if (km.SorptionAntrieb == null || !AntriebTabelleVorhanden()) return;
            foreach (var z in km.SorptionAntrieb)
            {
                // Skips null entries and entries whose source ID is zero or negative.
                if (z == null || z.ID_Quelle <= 0) continue;
                // Two entries with the same ID_Quelle violate the UNIQUE constraint and make this
                // insert fail.
                v.Ausfuehren("INSERT INTO " + Q(TAB_ERG_ANTRIEB)
                        + " (\"ID_Ergebnis\", " + Q(SPALTE_ID_QUELLE) + ", " + Q(SPALTE_WAERME)
                        + ", " + Q(SPALTE_VORLAUF_MITTEL) + ") VALUES (?,?,?,?)",
                    new DbParam("@e", DbParamTyp.Integer) { Wert = i },
                    new DbParam("@q", DbParamTyp.Integer) { Wert = z.ID_Quelle },
                    new DbParam("@w", DbParamTyp.Double) { Wert = Wert(z.Waerme_MWh) },
                    new DbParam("@v", DbParamTyp.Double) { Wert = Wert(z.Vorlauf_Mittel_C) });
            }
        }

        /// <summary>Liest die Sorptionsergebnisse einer Ergebniszeile; fehlende Spalten ergeben
        /// null.</summary>
        public static void KaeltemaschineSorptionLesen(DataRow rk, ErgebnisKaeltemaschineModel km)
        {
            // Returns without touching km when either argument is null.
            if (rk == null || km == null) return;
            // Each column that is absent from the table or holds NULL is read as null.
            km.Sorption_Kaelte_MWh = Zahl(rk, SPALTE_ERG_KAELTE);
            km.Sorption_Antrieb_MWh = Zahl(rk, SPALTE_ERG_ANTRIEB);
            km.Sorption_Antrieb_Plan_MWh = Zahl(rk, SPALTE_ERG_ANTRIEB_PLAN);
            km.Sorption_Antrieb_Fehl_MWh = Zahl(rk, SPALTE_ERG_ANTRIEB_FEHL);
            km.Sorption_Antrieb_Verlust_MWh = Zahl(rk, SPALTE_ERG_ANTRIEB_VERLUST);
            km.Sorption_Hilfsstrom_MWh = Zahl(rk, SPALTE_ERG_HILFSSTROM);
            km.Sorption_Rueckkuehlung_MWh = Zahl(rk, SPALTE_ERG_RUECKKUEHLUNG);
            km.Sorption_Waermeverhaeltnis = Zahl(rk, SPALTE_ERG_WAERMEVERHAELTNIS);
            // Integer columns are read through double and converted with Convert.ToInt32, which
            // rounds to the nearest even number (2.5 gives 2).
            km.Sorption_Stunden = GanzOderNull(rk, SPALTE_ERG_STUNDEN);
            km.Sorption_Starts = GanzOderNull(rk, SPALTE_ERG_STARTS);
            km.Sorption_Grenzstunden_Antrieb = GanzOderNull(rk, SPALTE_ERG_GRENZ_ANTRIEB);
            km.Sorption_Grenzstunden_Kuehlwasser = GanzOderNull(rk, SPALTE_ERG_GRENZ_KUEHLWASSER);
            km.Sorption_Grenzstunden_Kaltwasser = GanzOderNull(rk, SPALTE_ERG_GRENZ_KALTWASSER);
            // Read by literal name; before that column exists the value is null.
            km.Sorption_Antrieb_CarrierId = GanzOderNull(rk, "Sorption_Antrieb_ID_Carrier");
            // The three delegated readers run before the list is cleared and before the gate, so
            // they run even without sorption values.
            SorptionAbwaermeSchema.ErgebnisLesen(rk, km);
            SorptionSpeicheranteilSchema.ErgebnisLesen(rk, km);
            SorptionBrennstoffSchema.ErgebnisLesen(rk, km);
            // Cleared before the gate, so a row without sorption values leaves an empty list
            // rather than stale entries.
            km.SorptionAntrieb.Clear();
            if (!HatSorption(km) || !AntriebTabelleVorhanden()) return;
            // The parent ID is read through Zahl and cast back to long for the query parameter.
            double? id = Zahl(rk, "ID");
            if (id == null) return;
            // ORDER BY "ID" returns the rows in the order they were inserted.
            DataTable t = DataRepository.GetDataTable("SELECT " + Q(SPALTE_ID_QUELLE) + ", "
                    + Q(SPALTE_WAERME) + ", " + Q(SPALTE_VORLAUF_MITTEL) + " FROM "
                    + Q(TAB_ERG_ANTRIEB) + " WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"",
                new DbParam("@e", DbParamTyp.Integer) { Wert = (long)(double)id! });
            // A null table from GetDataTable leaves the list empty.
            if (t == null) return;
            foreach (DataRow z in t.Rows)
            {
                // A NULL source ID is read as 0.
                km.SorptionAntrieb.Add(new ErgebnisSorptionAntriebModel
                {
                    ID_Quelle = (int)(Zahl(z, SPALTE_ID_QUELLE) ?? 0),
                    Waerme_MWh = Zahl(z, SPALTE_WAERME),
                    Vorlauf_Mittel_C = Zahl(z, SPALTE_VORLAUF_MITTEL),
                });
            }
        }

        private static double? Zahl(DataRow r, string spalte)
        {
            // A missing column is treated like NULL, which lets older schemas load without errors.
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
            // Accepts any convertible value, such as long or double, using the invariant culture.
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }

        private static int? GanzOderNull(DataRow r, string spalte)
        {
            double? x = Zahl(r, spalte);
            // Values outside the int range throw OverflowException.
            return x == null ? (int?)null : Convert.ToInt32(x.Value);
        }

        private static bool Vorhanden(string tabelle, string spalte)
        {
            // Catches every exception, so a failed lookup looks the same as an absent column.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (Exception) { return false; }
        }

        private static string Q(string s)
        {
            // Wraps an identifier in double quotes for SQL; the value is inserted as given.
            return "\"" + s + "\"";
        }

        private static string Liste(IEnumerable<string> werte)
        {
            // Wraps each value in single quotes and joins with commas: WEGE gives
            // 'EXTERN','GEKOPPELT'.
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        /// <summary>Textspalte mit CHECK gegen den vereinbarten Wertevorrat, NULL erlaubt.</summary>
        private static string Menge(string spalte, IEnumerable<string> werte)
        {
            // For Antrieb_Weg this yields TEXT CHECK ("Antrieb_Weg" IS NULL OR "Antrieb_Weg" IN
            // ('EXTERN','GEKOPPELT')).
            return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (" + Liste(werte) + "))";
        }

        /// <summary>Reelle Spalte mit CHECK auf positive Werte, NULL erlaubt.</summary>
        private static string Positiv(string s)
        {
            // Strictly greater than zero; 0 is rejected.
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " > 0)";
        }

        private static string NichtNegativ(string s)
        {
            // Zero is allowed; negative values are rejected.
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        /// <summary>Ganze Zahl mit CHECK auf 0 bis 8760, NULL erlaubt.</summary>
        private static string Stunden(string s)
        {
            // 8760 is the hour count of a 365-day year.
            return "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";
        }

        private static string Nr
        {
            // Yields "261" for the error message in Ausfuehren.
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Der Wertevorrat des Antriebswegs.</summary>
        public static readonly IReadOnlyList<string> WEGE = new[] { WEG_EXTERN, WEG_GEKOPPELT };

        /// <summary>Der Wertevorrat der Fuehrung.</summary>
        public static readonly IReadOnlyList<string> FUEHRUNGEN = new[] { FUEHRUNG_KAELTE, FUEHRUNG_WAERME };

        /// <summary>Der Wertevorrat der Kaltwasserbindung.</summary>
        public static readonly IReadOnlyList<string> BINDUNGEN = new[] { "RAUM", "PROZESS" };

        /// <summary>Die Spalten am Anlagenstamm (Tab_Energieanlagen).</summary>
        public static readonly IReadOnlyList<SpaltenDef> SPALTEN_ANLAGE = new SpaltenDef[]
        {
            (TAB_ANLAGEN, SPALTE_ANTRIEB_WEG, Menge(SPALTE_ANTRIEB_WEG, WEGE)),
            (TAB_ANLAGEN, SPALTE_ANTRIEB_ID_CARRIER,
                "INTEGER REFERENCES \"energy_carrier\" (\"id\") ON DELETE SET NULL"),
            (TAB_ANLAGEN, SPALTE_ANTRIEB_VORLAUF, Positiv(SPALTE_ANTRIEB_VORLAUF)),
            (TAB_ANLAGEN, SPALTE_ANTRIEB_LEISTUNG_MAX, Positiv(SPALTE_ANTRIEB_LEISTUNG_MAX)),
            (TAB_ANLAGEN, SPALTE_ANTRIEB_FUEHRUNG, Menge(SPALTE_ANTRIEB_FUEHRUNG, FUEHRUNGEN)),
            (TAB_ANLAGEN, SPALTE_FREIGABE_AUSSEN, "REAL"),
            (TAB_ANLAGEN, SPALTE_KAELTE_ART_BINDUNG, Menge(SPALTE_KAELTE_ART_BINDUNG, BINDUNGEN)),
        };

        /// <summary>Typ der Spalte ID_Zielanlage in Z_AnlageSenke: genau die Zeilen mit dem Ziel
        /// 'Sorptionsantrieb' tragen eine Zielanlage.</summary>
        public static readonly string TYP_ID_ZIELANLAGE =
            "INTEGER REFERENCES " + Q("Tab_Energieanlagen") + " (\"ID\") ON DELETE CASCADE "
                + "CHECK ((\"Ziel\" = 'Sorptionsantrieb') = (" + Q("ID_Zielanlage") + " IS NOT NULL))";

        /// <summary>
        /// Static readonly fields initialise in textual order. This field must follow
        /// TYP_ID_ZIELANLAGE, and SPALTEN must come after it, or null values would be read. The
        /// CHECK requires ID_Zielanlage exactly when Ziel is 'Sorptionsantrieb'; if Ziel is NULL
        /// the comparison is NULL, and SQL CHECK lets that pass.
        /// </summary>
        public static readonly SpaltenDef SPALTE_SENKENLISTE =
            (TAB_SENKEN, SPALTE_ID_ZIELANLAGE, TYP_ID_ZIELANLAGE);

        /// <summary>Die skalaren Ergebnisspalten in Tab_ErgebnisKaeltemaschine (Stunden 0..8760,
        /// Starts >= 0, Energien >= 0).</summary>
        public static readonly IReadOnlyList<SpaltenDef> SPALTEN_ERGEBNIS = new SpaltenDef[]
        {
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_KAELTE, NichtNegativ(SPALTE_ERG_KAELTE)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_ANTRIEB, NichtNegativ(SPALTE_ERG_ANTRIEB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_ANTRIEB_PLAN, NichtNegativ(SPALTE_ERG_ANTRIEB_PLAN)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_ANTRIEB_FEHL, NichtNegativ(SPALTE_ERG_ANTRIEB_FEHL)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_ANTRIEB_VERLUST,
                NichtNegativ(SPALTE_ERG_ANTRIEB_VERLUST)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_HILFSSTROM, NichtNegativ(SPALTE_ERG_HILFSSTROM)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_RUECKKUEHLUNG, NichtNegativ(SPALTE_ERG_RUECKKUEHLUNG)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_WAERMEVERHAELTNIS,
                NichtNegativ(SPALTE_ERG_WAERMEVERHAELTNIS)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_STUNDEN, Stunden(SPALTE_ERG_STUNDEN)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_STARTS,
                "INTEGER CHECK (" + Q(SPALTE_ERG_STARTS) + " IS NULL OR " + Q(SPALTE_ERG_STARTS) + " >= 0)"),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_GRENZ_ANTRIEB, Stunden(SPALTE_ERG_GRENZ_ANTRIEB)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_GRENZ_KUEHLWASSER,
                Stunden(SPALTE_ERG_GRENZ_KUEHLWASSER)),
            (TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_GRENZ_KALTWASSER, Stunden(SPALTE_ERG_GRENZ_KALTWASSER)),
        };

        /// <summary>Alle Spalten des Schritts.</summary>
        public static readonly IReadOnlyList<SpaltenDef> SPALTEN =
            SPALTEN_ANLAGE.Concat(new[] { SPALTE_SENKENLISTE }).Concat(SPALTEN_ERGEBNIS).ToArray();

        /// <summary>Spalten der Antriebs-Ergebnis-Tabelle.</summary>
        public static readonly IReadOnlyList<string> SPALTEN_ANTRIEB =
            new[] { SPALTE_ID_QUELLE, SPALTE_WAERME, SPALTE_VORLAUF_MITTEL };
    }
}
