/*
 * Adds six indicator columns to the refrigeration-machine result table and the same six plus a
 * variant key to the heat-pump-module result table, then copies those values between the result
 * models and the database. Ausfuehren compares SPALTEN with the live schema and creates only the
 * columns that are missing, all in one transaction, so a repeat run changes nothing and returns 0.
 * The Schreiben methods run inside the caller's DbVorgang and update a row that already exists.
 * They write only when HatVariante finds bypass hours. The Lesen methods fill the models from a
 * DataRow, and an absent or NULL column becomes null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 311 - die Kennzahlen je R744-Systemvariante und der
    /// Variantenschluessel an der Ergebniszeile der Kaeltemaschine und am Modul der
    /// Waermepumpe: drei Mittelwerte und drei Laufzeiten.
    /// </summary>
    public static class ErgebnisR744SystemvariantenSchema
    {
        public const int SCHRITT = 311;

        public const string TAB_ERG_KAELTEMASCHINE = "Tab_ErgebnisKaeltemaschine";
        public const string TAB_ERG_WP_MODUL = "Tab_ErgebnisWaermepumpeModul";

        public const string SPALTE_MITTELDRUCK_MITTEL = "R744_Mitteldruck_Mittel_bar";
        public const string SPALTE_FLASHGASANTEIL_MITTEL = "R744_Flashgasanteil_Mittel";
        public const string SPALTE_EJEKTORHUB_MITTEL = "R744_Ejektorhub_Mittel_bar";
        public const string SPALTE_STUNDEN_PARALLEL = "R744_Stunden_Parallelverdichter";
        public const string SPALTE_STUNDEN_EJEKTOR = "R744_Stunden_Ejektor";
        public const string SPALTE_STUNDEN_BYPASS = "R744_Stunden_Bypass";
        public const string SPALTE_SYSTEMVARIANTE = "R744_Systemvariante";

        private static string Nr
        {
            // Formatting with the invariant culture keeps the step number as plain digits in error
            // messages.
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_ERG_KAELTEMASCHINE, TAB_ERG_WP_MODUL };
        }

        public static bool Vollstaendig()
        {
            try
            {
                // Checks all 13 entries of SPALTEN, so a schema with only the Kaeltemaschine
                // columns still counts as incomplete.
                foreach (var s in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(s.tabelle, s.spalte)) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            // Missing base tables are an error here and not something to skip, because ALTER TABLE
            // on a missing table could not succeed.
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only absent columns are collected, which lets a partly migrated schema be finished
            // without re-adding columns that exist.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.tabelle, s.spalte)).ToList();
            if (offen.Count == 0)
            {
                if (bericht != null)
                    bericht.Add("steht bereits - Kennzahlen der R744-Systemvarianten im Ergebnis; nichts zu tun");
                return 0;
            }

            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Every ADD COLUMN runs in the same transaction. If one fails, the rollback
                    // below also undoes the ones that succeeded before it.
                    foreach (var s in offen) vorgang.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(s), Array.Empty<DbParam>());
                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
            }

            // Report lines are added only after the commit, so a failed run leaves the report
            // without "angelegt" entries.
            foreach (var s in offen)
                if (bericht != null) bericht.Add(s.tabelle + "." + s.spalte + " angelegt (leer)");
            if (bericht != null)
                bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Returns the number of columns created, between 1 and 13 on this path.
            return offen.Count;
        }

        // =================================================================================
        // Schreiben und Lesen

        public static bool HatVariante(ErgebnisKaeltemaschineModel km)
        {
            // Bypass hours serve as the marker that variant figures were computed. A model with a
            // Mitteldruck of 35.2 but null bypass hours counts as having no variant and is not
            // written.
            return km != null && km.R744_Stunden_Bypass != null;
        }

        public static bool HatVariante(ErgebnisWaermepumpeModulModel mo)
        {
            return mo != null && mo.R744_Stunden_Bypass != null;
        }

        /// <summary>
        /// Traegt die Kennzahlen an der zuletzt eingefuegten Zeile nach. Ohne Variante bleiben
        /// die Spalten NULL.
        /// </summary>
        public static void KaeltemaschineSchreiben(DbVorgang v, bool vorhanden, ErgebnisKaeltemaschineModel km)
        {
            if (!vorhanden || v == null || !HatVariante(km)) return;

            // last_insert_rowid returns the row most recently inserted on this connection. This
            // call must therefore come straight after the Kaeltemaschine row is inserted, because
            // any other insert in between would point the UPDATE at that other row.
            var id = v.Skalar("SELECT last_insert_rowid()", Array.Empty<DbParam>());
            // If no row ID is available, the method returns without writing anything.
            if (id == null || id == DBNull.Value) return;
            var neuId = Convert.ToInt64(id, CultureInfo.InvariantCulture);

            // The ? placeholders are filled by position, so the six value parameters must stay in
            // the order of KENNZAHLSPALTEN, with the ID last.
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ERG_KAELTEMASCHINE) + " SET " +
                string.Join(", ", KENNZAHLSPALTEN.Select(s => Q(s.spalte) + " = ?")) +
                " WHERE \"ID\" = ?",
                Zahl("@m", km.R744_Mitteldruck_Mittel_bar), Zahl("@f", km.R744_Flashgasanteil_Mittel),
                Zahl("@e", km.R744_Ejektorhub_Mittel_bar),
                Ganz("@s1", km.R744_Stunden_Parallelverdichter), Ganz("@s2", km.R744_Stunden_Ejektor),
                Ganz("@s3", km.R744_Stunden_Bypass),
                new DbParam("@id", DbParamTyp.Integer) { Wert = neuId });
        }

        /// <summary>
        /// Eine Zeile je Modul.
        /// </summary>
        public static void ModulSchreiben(DbVorgang v, bool vorhanden, long modId,
                                          ErgebnisWaermepumpeModulModel mo)
        {
            if (!vorhanden || v == null || !HatVariante(mo)) return;

            // The variant key comes first, then the six indicators in KENNZAHLSPALTEN order, and
            // modId is last. The caller supplies modId, because this method does not look it up.
            v.Ausfuehren(
                "UPDATE " + Q(TAB_ERG_WP_MODUL) + " SET " +
                Q(SPALTE_SYSTEMVARIANTE) + " = ?, " +
                string.Join(", ", KENNZAHLSPALTEN.Select(s => Q(s.spalte) + " = ?")) +
                " WHERE \"ID\" = ?",
                Text("@sv", mo.R744_Systemvariante), Zahl("@m", mo.R744_Mitteldruck_Mittel_bar),
                Zahl("@f", mo.R744_Flashgasanteil_Mittel), Zahl("@e", mo.R744_Ejektorhub_Mittel_bar),
                Ganz("@s1", mo.R744_Stunden_Parallelverdichter), Ganz("@s2", mo.R744_Stunden_Ejektor),
                Ganz("@s3", mo.R744_Stunden_Bypass),
                new DbParam("@id", DbParamTyp.Integer) { Wert = modId });
        }

        public static void KaeltemaschineLesen(DataRow r, ErgebnisKaeltemaschineModel km)
        {
            // The Kaeltemaschine table has no variant-key column in SPALTEN, so only the six
            // indicators are read.
            if (r == null || km == null) return;
            km.R744_Mitteldruck_Mittel_bar = ZahlLesen(r, SPALTE_MITTELDRUCK_MITTEL);
            km.R744_Flashgasanteil_Mittel = ZahlLesen(r, SPALTE_FLASHGASANTEIL_MITTEL);
            km.R744_Ejektorhub_Mittel_bar = ZahlLesen(r, SPALTE_EJEKTORHUB_MITTEL);
            km.R744_Stunden_Parallelverdichter = GanzLesen(r, SPALTE_STUNDEN_PARALLEL);
            km.R744_Stunden_Ejektor = GanzLesen(r, SPALTE_STUNDEN_EJEKTOR);
            km.R744_Stunden_Bypass = GanzLesen(r, SPALTE_STUNDEN_BYPASS);
        }

        public static void ModulLesen(DataRow r, ErgebnisWaermepumpeModulModel mo)
        {
            if (r == null || mo == null) return;
            // A missing column and a NULL value both give a null variant key, so databases from
            // before this step still load.
            mo.R744_Systemvariante = r.Table.Columns.Contains(SPALTE_SYSTEMVARIANTE) &&
                                     r[SPALTE_SYSTEMVARIANTE] != DBNull.Value
                ? Convert.ToString(r[SPALTE_SYSTEMVARIANTE], CultureInfo.InvariantCulture)
                : null;
            mo.R744_Mitteldruck_Mittel_bar = ZahlLesen(r, SPALTE_MITTELDRUCK_MITTEL);
            mo.R744_Flashgasanteil_Mittel = ZahlLesen(r, SPALTE_FLASHGASANTEIL_MITTEL);
            mo.R744_Ejektorhub_Mittel_bar = ZahlLesen(r, SPALTE_EJEKTORHUB_MITTEL);
            mo.R744_Stunden_Parallelverdichter = GanzLesen(r, SPALTE_STUNDEN_PARALLEL);
            mo.R744_Stunden_Ejektor = GanzLesen(r, SPALTE_STUNDEN_EJEKTOR);
            mo.R744_Stunden_Bypass = GanzLesen(r, SPALTE_STUNDEN_BYPASS);
        }

        // =================================================================================
        // interner Hilfsrahmen

        private static DbParam Ganz(string name, int? wert)
        {
            // A null int becomes DBNull, which the CHECK clauses accept.
            return new DbParam(name, DbParamTyp.Integer) { Wert = wert != null ? (object)wert.Value : DBNull.Value };
        }

        private static DbParam Zahl(string name, double? wert)
        {
            return new DbParam(name, DbParamTyp.Double)
            {
                Wert = wert != null && !double.IsNaN(wert.Value) && !double.IsInfinity(wert.Value)
                    ? (object)wert.Value : DBNull.Value
            };
        }

        private static DbParam Text(string name, string wert)
        {
            return new DbParam(name, DbParamTyp.VarWChar)
            {
                Wert = string.IsNullOrWhiteSpace(wert) ? DBNull.Value : (object)wert.Trim()
            };
        }

        private static double? ZahlLesen(DataRow r, string spalte)
        {
            // The column-existence check lets this read rows from tables that predate the step and
            // gives null for them.
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }

        private static int? GanzLesen(DataRow r, string spalte)
        {
            var z = ZahlLesen(r, spalte);
            // Goes through double, and Convert.ToInt32 rounds half to even, so a stored 12.5 reads
            // as 12 and 13.5 reads as 14.
            return z == null ? (int?)null : Convert.ToInt32(z.Value, CultureInfo.InvariantCulture);
        }

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        // =================================================================================
        // Typen und Listen - zugleich die Grenzen an den Spalten

        private static string NichtNegativ(string s)
        {
            // Accepts NULL so that rows written before this step, or rows without a variant, still
            // pass the check.
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        private static string Stunden(string s)
        {
            // Hour counts are limited to 0 through 8760 inclusive. NULL is allowed.
            return "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";
        }

        private static string Liste(string s, IEnumerable<string> werte)
        {
            // Each permitted variant is put in single quotes as an SQL literal, and any other text
            // value is rejected by the database.
            return "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" +
                   string.Join(", ", werte.Select(w => "'" + w + "'")) + "))";
        }

        /// <summary>
        /// Static fields are initialised in textual order. If this field were moved below SPALTEN,
        /// SPALTEN would read it while it is still null and the type initialiser would fail.
        /// </summary>
        public static readonly IReadOnlyList<(string spalte, string typ)> KENNZAHLSPALTEN =
            new[]
            {
                (SPALTE_MITTELDRUCK_MITTEL, NichtNegativ(SPALTE_MITTELDRUCK_MITTEL)),
                (SPALTE_FLASHGASANTEIL_MITTEL, NichtNegativ(SPALTE_FLASHGASANTEIL_MITTEL)),
                (SPALTE_EJEKTORHUB_MITTEL, NichtNegativ(SPALTE_EJEKTORHUB_MITTEL)),
                (SPALTE_STUNDEN_PARALLEL, Stunden(SPALTE_STUNDEN_PARALLEL)),
                (SPALTE_STUNDEN_EJEKTOR, Stunden(SPALTE_STUNDEN_EJEKTOR)),
                (SPALTE_STUNDEN_BYPASS, Stunden(SPALTE_STUNDEN_BYPASS))
            };

        /// <summary>
        /// Holds 13 entries: the six indicators on Tab_ErgebnisKaeltemaschine, the variant key on
        /// Tab_ErgebnisWaermepumpeModul, then the six indicators on the module table with the same
        /// CHECK types.
        /// </summary>
        public static readonly IReadOnlyList<(string tabelle, string spalte, string typ)> SPALTEN =
            KENNZAHLSPALTEN.Select(s => (TAB_ERG_KAELTEMASCHINE, s.spalte, s.typ))
                .Concat(new[] { (TAB_ERG_WP_MODUL, SPALTE_SYSTEMVARIANTE,
                    Liste(SPALTE_SYSTEMVARIANTE, KaeltemaschineR744Schema.SYSTEMVARIANTEN)) })
                .Concat(KENNZAHLSPALTEN.Select(s => (TAB_ERG_WP_MODUL, s.spalte, s.typ)))
                .ToArray();
    }
}
