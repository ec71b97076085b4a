/*
 * Adds two reference columns pointing at Tab_Quellprofil to Tab_Energieanlagen and three result
 * columns to Tab_ErgebnisKaeltemaschine, and reads and writes those result columns for a model.
 * Ausfuehren first requires the prerequisite tables, then compares SPALTEN with the database, and
 * creates only the missing columns inside one transaction. The statements themselves come from
 * KaelteWaermeKopplungSchema.Anlegen. The existence probes (BindungVorhanden, Vollstaendig,
 * ErgebnisspaltenVorhanden) turn any exception into false. ErgebnisSchreiben checks the result
 * columns again on every call, so it is harmless on a database where this step has not run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema-Schritt 271.
    /// <para>
    /// An <c>Tab_Energieanlagen</c> die Zeiger <c>Antrieb_ID_Quellprofil</c> und
    /// <c>Antrieb_ID_Quellprofil_Temp</c> auf <c>Tab_Quellprofil.ID</c>, an
    /// <c>Tab_ErgebnisKaeltemaschine</c> die Ergebnisspalten
    /// <c>Sorption_Abwaerme_Angebot_MWh</c>, <c>Sorption_Abwaerme_Ungenutzt_MWh</c> und
    /// <c>Sorption_Stunden_Abwaermegrenze</c>. Neue Spalten bleiben leer.
    /// </para>
    /// <para>
    /// KEIN DML an Bestandsdaten. Idempotent: nur fehlende Spalten werden angelegt.
    /// </para>
    /// </summary>
    public static class SorptionAbwaermeSchema
    {
        public const int SCHRITT = 271;

        /// <summary>
        /// Step number as invariant text for the error message, e.g. 271 becomes "271" whatever the
        /// UI culture.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Die fuenf festen Spalten: die zwei Bindungen (Zeiger auf
        /// Tab_Quellprofil.ID) an Tab_Energieanlagen, die drei Ergebnisspeicher an
        /// Tab_ErgebnisKaeltemaschine.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN =
            new (string, string, string)[]
        {
            ("Tab_Energieanlagen", "Antrieb_ID_Quellprofil", "INTEGER REFERENCES \"Tab_Quellprofil\" (\"ID\")"),
            ("Tab_Energieanlagen", "Antrieb_ID_Quellprofil_Temp", "INTEGER REFERENCES \"Tab_Quellprofil\" (\"ID\")"),
            ("Tab_ErgebnisKaeltemaschine", "Sorption_Abwaerme_Angebot_MWh", NichtNegativ("Sorption_Abwaerme_Angebot_MWh")),
            ("Tab_ErgebnisKaeltemaschine", "Sorption_Abwaerme_Ungenutzt_MWh", NichtNegativ("Sorption_Abwaerme_Ungenutzt_MWh")),
            ("Tab_ErgebnisKaeltemaschine", "Sorption_Stunden_Abwaermegrenze", Stunden("Sorption_Stunden_Abwaermegrenze")),
        };

        private static string Q(string s) => "\"" + s + "\"";
        /// <summary>
        /// The NULL branch lets the column be added with no values to tables that already have
        /// rows; e.g. NichtNegativ("X") yields REAL CHECK ("X" IS NULL OR "X" &gt;= 0).
        /// </summary>
        private static string NichtNegativ(string s) =>
            "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        /// <summary>
        /// BETWEEN includes both ends, so 0 and 8760 are both accepted; NULL is allowed as well.
        /// </summary>
        private static string Stunden(string s) =>
            "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";

        /// <summary>Die Tabellen- und Spaltennamen des Schritts.</summary>
        public const string TAB_ANLAGEN = "Tab_Energieanlagen";
        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
        public const string TAB_QUELLPROFIL = "Tab_Quellprofil";
        public const string SPALTE_ID_QUELLPROFIL = "Antrieb_ID_Quellprofil";
        public const string SPALTE_ID_QUELLPROFIL_TEMP = "Antrieb_ID_Quellprofil_Temp";
        public const string SPALTE_ERG_ANGEBOT = "Sorption_Abwaerme_Angebot_MWh";
        public const string SPALTE_ERG_UNGENUTZT = "Sorption_Abwaerme_Ungenutzt_MWh";
        public const string SPALTE_ERG_GRENZSTUNDEN = "Sorption_Stunden_Abwaermegrenze";
        /// <summary>
        /// Same text as the two binding entries in SPALTEN, which spell it out themselves; changing
        /// one does not change the other.
        /// </summary>
        public const string TYP_BINDUNG = "INTEGER REFERENCES \"Tab_Quellprofil\" (\"ID\")";

        /// <summary>Voraussetzungen: die Anlage, die Ergebnisliste und das Quellprofil -
        /// ein frueherer Schritt muss gelaufen sein.</summary>
        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TAB_ANLAGEN, TAB_ERG_KAELTEMASCHINE, TAB_QUELLPROFIL };

        /// <summary>Die Bindungsspalten der Anlage vorhanden?</summary>
        public static bool BindungVorhanden()
        {
            // Any failure of the probe is reported as "not present" rather than passed to the
            // caller.
            try
            {
                // Both binding columns are required; the second probe runs only if the first
                // column exists.
                return DataRepository.SpalteVorhanden(TAB_ANLAGEN, SPALTE_ID_QUELLPROFIL)
                    && DataRepository.SpalteVorhanden(TAB_ANLAGEN, SPALTE_ID_QUELLPROFIL_TEMP);
            }
            catch (Exception) { return false; }
        }

        /// <summary>Alle fuenf Spalten vorhanden?</summary>
        public static bool Vollstaendig()
        {
            try
            {
                // Returns at the first missing column, so a single absent column makes the step
                // incomplete.
                foreach ((string tab, string spalte, string _) in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(tab, spalte)) return false;
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Schrittausfuehrung: alle fehlenden Spalten in einem Vorgang (ein unterbrochener
        /// Lauf laesst keine halbe Erweiterung). Kein DML.
        /// </summary>
        public static int Ausfuehren(IList<string>? bericht)
        {
            // Aborts before any change if a prerequisite table is absent; the REFERENCES clause of
            // the binding columns names Tab_Quellprofil.
            foreach (string erst in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(erst))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + erst +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only absent columns are collected; e.g. if the three result columns already exist,
            // two entries remain and the method returns 2.
            var fehlend = new List<(string Tabelle, string Spalte, string Typ)>();
            foreach ((string tab, string spalte, string typ) in SPALTEN)
                if (!DataRepository.SpalteVorhanden(tab, spalte)) fehlend.Add((tab, spalte, typ));

            // Nothing missing: no transaction is opened and 0 is returned.
            if (fehlend.Count == 0)
            {
                if (bericht != null) bericht.Add(
                    "steht bereits - Abwaerme mit Lastgang an Anlage und Ergebnis; nichts zu tun");
                return 0;
            }

            // All column additions share one transaction; on any error it is rolled back and the
            // exception rethrown, so none of the new columns stays.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Each missing (table, column, type) triple becomes one statement built by
                    // KaelteWaermeKopplungSchema.Anlegen.
                    foreach ((string tab, string spalte, string typ) in fehlend)
                        v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen((tab, spalte, typ)),
                            Array.Empty<DbParam>());
                    // Commit only after every statement has succeeded.
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }

            // Reported after the commit, so the lines name only columns that were actually
            // created.
            if (bericht != null) foreach ((string tab, string spalte, string _) in fehlend)
                bericht.Add(tab + "." + spalte + " angelegt (leer)");
            if (bericht != null) bericht.Add(
                "Einheit kW der Quellprofile ohne Schemaaenderung (Persistenzwert)");
            if (bericht != null) bericht.Add(
                "KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Number of columns created, between 1 and 5 here.
            return fehlend.Count;
        }

        // ---------------------------------------------------------------
        //  Die Ergebnisspalten
        // ---------------------------------------------------------------

        /// <summary>
        /// Die Ergebnisspalten an <c>Tab_ErgebnisKaeltemaschine</c> vorhanden?
        /// </summary>
        public static bool ErgebnisspaltenVorhanden()
        {
            // All three result columns must exist; a failing probe counts as absent.
            try
            {
                return DataRepository.SpalteVorhanden(TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_ANGEBOT)
                    && DataRepository.SpalteVorhanden(TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_UNGENUTZT)
                    && DataRepository.SpalteVorhanden(TAB_ERG_KAELTEMASCHINE, SPALTE_ERG_GRENZSTUNDEN);
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Die Ergebnisspalten schreiben: UPDATE auf die Kaeltemaschinen-ID. Nichts geschieht,
        /// wenn kein Angebot vorliegt oder die Spalten fehlen.
        /// </summary>
        public static void ErgebnisSchreiben(DbVorgang v, long kmId, ErgebnisKaeltemaschineModel? km)
        {
            // Without a transaction, model, offer value or result columns nothing is written; the
            // other two values may be null.
            if (v is null || km is null || !km.Sorption_Abwaerme_Angebot_MWh.HasValue
                || !ErgebnisspaltenVorhanden()) return;
            // Values are bound in placeholder order: offer, unused, limit hours, then the row ID;
            // null optional values are sent as DBNull and set the column to NULL.
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET " +
                Q(SPALTE_ERG_ANGEBOT) + " = ?, " + Q(SPALTE_ERG_UNGENUTZT) + " = ?, " +
                Q(SPALTE_ERG_GRENZSTUNDEN) + " = ? WHERE \"ID\" = ?",
                new[] {
                    new DbParam("@a", DbParamTyp.Double)
                    { Wert = km.Sorption_Abwaerme_Angebot_MWh.Value },
                    new DbParam("@u", DbParamTyp.Double)
                    { Wert = (object?)km.Sorption_Abwaerme_Ungenutzt_MWh ?? DBNull.Value },
                    new DbParam("@g", DbParamTyp.Integer)
                    { Wert = (object?)km.Sorption_Stunden_Abwaermegrenze ?? DBNull.Value },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = kmId } });
        }

        /// <summary>Die Ergebnisspalten aus einer Zeile einlesen; fehlende Spalten oder
        /// leere Werte ergeben null.</summary>
        public static void ErgebnisLesen(System.Data.DataRow rk, ErgebnisKaeltemaschineModel? km)
        {
            // A null row or model leaves everything unchanged.
            if (rk is null || km is null) return;
            km.Sorption_Abwaerme_Angebot_MWh = Zahl(rk, SPALTE_ERG_ANGEBOT);
            km.Sorption_Abwaerme_Ungenutzt_MWh = Zahl(rk, SPALTE_ERG_UNGENUTZT);
            // Hours are read as double and converted with Convert.ToInt32, which rounds to nearest
            // even, e.g. 12.5 becomes 12.
            double? g = Zahl(rk, SPALTE_ERG_GRENZSTUNDEN);
            km.Sorption_Stunden_Abwaermegrenze = g is null
                ? null : Convert.ToInt32(g.Value, CultureInfo.InvariantCulture);
        }

        private static double? Zahl(System.Data.DataRow r, string spalte)
        {
            // A column missing from the row's table, e.g. a query from an older schema, or a
            // DBNull value, yields null instead of an error.
            if (!r.Table.Columns.Contains(spalte) || r[spalte] is DBNull) return null;
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }
    }
}
