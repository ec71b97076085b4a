using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 306: Die R744-Kennzahlen an Tab_ErgebnisWaermepumpeModul. Das sind die vier
    /// Stundenzaehler, der mittlere Hochdruck, die JAZ gesamt und je Kanal sowie die
    /// mittlere Ruecklauftemperatur.
    /// Die Anlage legt nur Spalten an - KEIN DML an Bestandsdaten. Die bestehenden Zeilen
    /// bleiben NULL, der Referenzlauf bleibt damit byte-gleich.
    ///
    /// Spalten an Tab_ErgebnisWaermepumpeModul:
    ///   R744_Stunden_Subkritisch, R744_Stunden_Transkritisch, R744_Stunden_Hochdruckdeckel,
    ///   R744_Stunden_Vorlauf_Nicht_Erreichbar   INTEGER je NULL oder 0..8760
    ///   R744_Hochdruck_Mittel_bar               REAL je NULL oder >= 0
    ///   R744_JAZ, R744_JAZ_Heizung, R744_JAZ_Brauchwasser, R744_JAZ_Prozess,
    ///   R744_JAZ_Kombi                          REAL je NULL oder >= 0
    ///   R744_Ruecklauf_Mittel_C                 REAL, kein CHECK - kann auch negativ sein.
    /// </summary>
    public static class ErgebnisWaermepumpeR744Schema
    {
        /// <summary>Eintrag in die Schema-Registry; aufsteigend je Reihe.</summary>
        public const int SCHRITT = 306;

        /// <summary>Die Elterntabelle.</summary>
        public const string TAB_ERG_WP_MODUL = "Tab_ErgebnisWaermepumpeModul";

        public const string SPALTE_STUNDEN_SUB = "R744_Stunden_Subkritisch";
        public const string SPALTE_STUNDEN_TRANS = "R744_Stunden_Transkritisch";
        public const string SPALTE_STUNDEN_DECKEL = "R744_Stunden_Hochdruckdeckel";
        public const string SPALTE_STUNDEN_NICHT_ERREICHBAR = "R744_Stunden_Vorlauf_Nicht_Erreichbar";
        public const string SPALTE_HOCHDRUCK_MITTEL = "R744_Hochdruck_Mittel_bar";
        public const string SPALTE_JAZ = "R744_JAZ";
        public const string SPALTE_JAZ_HEIZUNG = "R744_JAZ_Heizung";
        public const string SPALTE_JAZ_BRAUCHWASSER = "R744_JAZ_Brauchwasser";
        public const string SPALTE_JAZ_PROZESS = "R744_JAZ_Prozess";
        public const string SPALTE_JAZ_KOMBI = "R744_JAZ_Kombi";
        public const string SPALTE_RUECKLAUF_MITTEL = "R744_Ruecklauf_Mittel_C";

        /// <summary>Die vier JAZ-Kanaele.</summary>
        public static readonly IReadOnlyList<string> SPALTEN_JAZ_KANAL = new[]
        {
            SPALTE_JAZ_HEIZUNG, SPALTE_JAZ_BRAUCHWASSER, SPALTE_JAZ_PROZESS, SPALTE_JAZ_KOMBI
        };

        /// <summary>
        /// Alle Spalten als (Tabelle, Spalte, Typ).
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN = new[]
        {
            (TAB_ERG_WP_MODUL, SPALTE_STUNDEN_SUB,     Stunden(SPALTE_STUNDEN_SUB)),
            (TAB_ERG_WP_MODUL, SPALTE_STUNDEN_TRANS,   Stunden(SPALTE_STUNDEN_TRANS)),
            (TAB_ERG_WP_MODUL, SPALTE_STUNDEN_DECKEL,  Stunden(SPALTE_STUNDEN_DECKEL)),
            (TAB_ERG_WP_MODUL, SPALTE_STUNDEN_NICHT_ERREICHBAR, Stunden(SPALTE_STUNDEN_NICHT_ERREICHBAR)),
            (TAB_ERG_WP_MODUL, SPALTE_HOCHDRUCK_MITTEL, NichtNegativ(SPALTE_HOCHDRUCK_MITTEL)),
            (TAB_ERG_WP_MODUL, SPALTE_JAZ,             NichtNegativ(SPALTE_JAZ)),
            (TAB_ERG_WP_MODUL, SPALTE_JAZ_HEIZUNG,     NichtNegativ(SPALTE_JAZ_HEIZUNG)),
            (TAB_ERG_WP_MODUL, SPALTE_JAZ_BRAUCHWASSER, NichtNegativ(SPALTE_JAZ_BRAUCHWASSER)),
            (TAB_ERG_WP_MODUL, SPALTE_JAZ_PROZESS,     NichtNegativ(SPALTE_JAZ_PROZESS)),
            (TAB_ERG_WP_MODUL, SPALTE_JAZ_KOMBI,       NichtNegativ(SPALTE_JAZ_KOMBI)),
            (TAB_ERG_WP_MODUL, SPALTE_RUECKLAUF_MITTEL, "REAL"),
        };

        /// <summary>
        /// Tabellen, die vor der Anlage vorhanden sein muessen. Fehlt eine, bricht Ausfuehren
        /// ab, statt die Spalten still anzulegen.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_ERG_WP_MODUL };

        /// <summary>
        /// Any exception while probing counts as incomplete instead of propagating.
        /// </summary>
        public static bool Vollstaendig()
        {
            try
            {
                foreach (var (tabelle, spalte, _) in SPALTEN)
                {
                    if (!DataRepository.SpalteVorhanden(tabelle, spalte)) return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            // Prerequisites are checked before any column is probed. A missing table throws
            // instead of being created here.
            foreach (var tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                {
                    throw new InvalidOperationException("Schemaschritt " + Nr
                        + ": Die Tabelle " + tab + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }

            // Only columns still missing are collected. A repeated run after a partial state adds
            // just the rest, and a complete schema adds nothing.
            var offen = new List<(string Tabelle, string Spalte, string Typ)>();
            foreach (var (tabelle, spalte, typ) in SPALTEN)
            {
                if (!DataRepository.SpalteVorhanden(tabelle, spalte)) offen.Add((tabelle, spalte, typ));
            }

            // With nothing missing, no transaction is opened and 0 is returned.
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - R744-Kennzahlen im Ergebnis der Waermepumpe; nichts zu tun");
                return 0;
            }

            using (var batch = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var s in offen)
                    {
                        batch.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(s));
                    }
                    batch.Commit();
                }
                catch
                {
                    // Rollback before rethrow keeps the step all or nothing, and the caller gets
                    // the original exception.
                    batch.Rollback();
                    throw;
                }
            }

            // The report is written only after the commit, so every listed column exists.
            foreach (var (tabelle, spalte, _) in offen)
                bericht?.Add(tabelle + "." + spalte + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            return offen.Count;
        }

        /// <summary>
        /// Der R744-Block des Modul-Ergebnisses hat Inhalt, wenn das Feld
        /// R744_Stunden_Subkritisch nicht auf NULL steht.
        /// </summary>
        public static bool HatR744(ErgebnisWaermepumpeModulModel mo)
        {
            // Only the subcritical hour counter decides this. If it is null, the whole block
            // counts as empty, and ModulSchreiben writes none of the other R744 values even when
            // they are set.
            return mo != null && mo.R744_Stunden_Subkritisch != null;
        }

        /// <summary>
        /// Schreibt den R744-Block in die Modulzeile, nur wenn die Spalten vorhanden sind
        /// und der Block Inhalt hat.
        /// </summary>
        public static void ModulSchreiben(DbVorgang v, bool vorhanden, long modId, ErgebnisWaermepumpeModulModel mo)
        {
            // Missing columns, no transaction or an empty block leave the row as it is, without an
            // error.
            if (!vorhanden || v == null || !HatR744(mo)) return;
            // The placeholders are positional, so the parameter names do not bind. The values must
            // follow the order of SPALTEN: four hour counters, pressure, total JAZ, four channels,
            // then return temperature. The ID comes last for the WHERE clause. Reordering SPALTEN
            // without reordering these arguments writes values into the wrong columns.
            v.Ausfuehren("UPDATE " + Q(TAB_ERG_WP_MODUL) + " SET "
                + string.Join(", ", SPALTEN.Select(s => Q(s.Spalte) + " = ?"))
                + " WHERE \"ID\" = ?",
                Ganz("@s1", mo.R744_Stunden_Subkritisch),
                Ganz("@s2", mo.R744_Stunden_Transkritisch),
                Ganz("@s3", mo.R744_Stunden_Hochdruckdeckel),
                Ganz("@s4", mo.R744_Stunden_Vorlauf_Nicht_Erreichbar),
                Zahl("@p", mo.R744_Hochdruck_Mittel_bar),
                Zahl("@j", mo.R744_JAZ),
                Zahl("@j1", mo.R744_JAZ_Heizung),
                Zahl("@j2", mo.R744_JAZ_Brauchwasser),
                Zahl("@j3", mo.R744_JAZ_Prozess),
                Zahl("@j4", mo.R744_JAZ_Kombi),
                Zahl("@r", mo.R744_Ruecklauf_Mittel_C),
                new DbParam("@id", DbParamTyp.Integer) { Wert = modId });
        }

        /// <summary>
        /// Liest den R744-Block aus einer DataRow; fehlende Spalten ergeben NULL.
        /// </summary>
        public static void ModulLesen(DataRow r, ErgebnisWaermepumpeModulModel mo)
        {
            // A null row or model leaves the model unchanged. Otherwise every field is
            // overwritten, and absent columns give null.
            if (r == null || mo == null) return;
            mo.R744_Stunden_Subkritisch = GanzLesen(r, SPALTE_STUNDEN_SUB);
            mo.R744_Stunden_Transkritisch = GanzLesen(r, SPALTE_STUNDEN_TRANS);
            mo.R744_Stunden_Hochdruckdeckel = GanzLesen(r, SPALTE_STUNDEN_DECKEL);
            mo.R744_Stunden_Vorlauf_Nicht_Erreichbar = GanzLesen(r, SPALTE_STUNDEN_NICHT_ERREICHBAR);
            mo.R744_Hochdruck_Mittel_bar = ZahlLesen(r, SPALTE_HOCHDRUCK_MITTEL);
            mo.R744_JAZ = ZahlLesen(r, SPALTE_JAZ);
            mo.R744_JAZ_Heizung = ZahlLesen(r, SPALTE_JAZ_HEIZUNG);
            mo.R744_JAZ_Brauchwasser = ZahlLesen(r, SPALTE_JAZ_BRAUCHWASSER);
            mo.R744_JAZ_Prozess = ZahlLesen(r, SPALTE_JAZ_PROZESS);
            mo.R744_JAZ_Kombi = ZahlLesen(r, SPALTE_JAZ_KOMBI);
            mo.R744_Ruecklauf_Mittel_C = ZahlLesen(r, SPALTE_RUECKLAUF_MITTEL);
        }

        /// <summary>
        /// Fehlende Werte werden DBNull.Value. NaN und Infinity zaehlen als NULL.
        /// </summary>
        static DbParam Ganz(string n, int? x) => new DbParam(n, DbParamTyp.Integer)
        {
            Wert = x.HasValue ? (object)x.Value : DBNull.Value
        };

        /// <summary>
        /// NaN and infinities are stored as NULL, so reading back yields null rather than a
        /// non-finite value.
        /// </summary>
        static DbParam Zahl(string n, double? x) => new DbParam(n, DbParamTyp.Double)
        {
            Wert = x.HasValue && !double.IsNaN(x.Value) && !double.IsInfinity(x.Value)
                ? (object)x.Value : DBNull.Value
        };

        static double? ZahlLesen(DataRow r, string spalte)
        {
            // A column absent from the DataTable reads as null, so rows loaded from a schema
            // without this step give an empty block.
            return r.Table.Columns.Contains(spalte) && r[spalte] != DBNull.Value
                ? (double?)Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture) : null;
        }

        static int? GanzLesen(DataRow r, string spalte)
        {
            double? w = ZahlLesen(r, spalte);
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
            // and 3.5 becomes 4. A value outside the int range throws OverflowException.
            return w.HasValue ? (int?)Convert.ToInt32(w.Value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Identifikatoren in doppelten Anfuehrungszeichen und die Typen mit ihren CHECKs.
        /// </summary>
        static string Q(string s) => "\"" + s + "\"";
        static string NichtNegativ(string s) => "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        /// <summary>
        /// NULL stays allowed so that existing rows, which the step leaves empty, pass the CHECK.
        /// 8760 is 24 × 365, the hours of a non-leap year.
        /// </summary>
        static string Stunden(string s) => "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN 0 AND 8760)";

        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
