/*
 * Adds a Waermerueckgewinnung column, restricted by a CHECK to NULL or values from 0 to 1, to the
 * zone and building tables in both master and project-copy form, and reads, writes and copies that
 * value per row. Ausfuehren creates the missing columns in one DataRepository transaction. Lesen,
 * Schreiben and Kopieren do nothing when a table or the column is absent, so callers work before
 * and after the step has run. Vorgangsklammer keeps the open DbVorgang per thread, letting Leihe
 * reuse its connection and transaction instead of opening a new connection.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using ClosedXML.Excel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Office2010.Excel;
using DocumentFormat.OpenXml.Spreadsheet;
using SkiaSharp;
using SixLabors.Fonts;
using SixLabors.Fonts.Unicode;
using System.Net.Http;
using System.Security.Cryptography;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Runtime.Versioning;

namespace WindowsFormsApplication1
{
    // Waermerueckgewinnung, Schritt 249: je Zone und Gebaeude ein Grad zwischen 0 und 1, in den
    // Stammtabellen und in den Projektkopien.
    public static class ZonenWaermerueckgewinnungSchema
    {
        public const int SCHRITT = 249;

        public const string SPALTE = "Waermerueckgewinnung";
        public const string TAB_ZONE = "Tab_Zone";
        public const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";
        public const string TAB_GEBAEUDE = "Tab_Gebaeude";
        public const string TAB_GEBAEUDE_STAMM = "Tab_Gebaeude_STAMM";

        public const double HINWEIS_LUFTWECHSEL_H = 10.0;

        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TAB_ZONE, TAB_ZONE_STAMM, TAB_GEBAEUDE, TAB_GEBAEUDE_STAMM };

        public static bool Vollstaendig()
        {
            // Checks all four table-column pairs from SPALTEN; unlike Ausfuehren it does not first
            // test that the tables exist.
            return SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        public static bool Vorhanden(string tabelle)
        {
            return DataRepository.TabelleVorhanden(tabelle) && DataRepository.SpalteVorhanden(tabelle, SPALTE);
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            // Each SPALTEN entry carries its own table, so the pending list is a direct filter of
            // the four entries and its count is returned.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - Waermerueckgewinnung je Zone und Gebaeude; nichts zu tun");
                return 0;
            }
            using (var vg = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var o in offen)
                    {
                        vg.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(o));
                        // These report lines are added as each statement runs, before the commit,
                        // while the closing line is added only after it.
                        if (bericht != null) bericht.Add(o.Tabelle + "." + o.Spalte + " angelegt (leer)");
                    }
                    vg.Commit();
                }
                catch { vg.Rollback(); throw; }
            }
            if (bericht != null)
                bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            return offen.Count;
        }

        // Der Grad einer Zeile. Tabelle ohne die Spalte: kein Fehler, sondern kein Wert.
        public static double? Lesen(DataRow r)
        {
            // A null row or a table without the column gives null instead of an exception, as does
            // a stored NULL on the next check.
            if (r == null || !r.Table.Columns.Contains(SPALTE)) return null;
            object o = r[SPALTE];
            if (o == null || o == DBNull.Value) return null;
            // Converts with the invariant culture, so a stored string "0.75" reads as 0.75
            // regardless of the thread culture.
            return Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture);
        }

        // Schreibt den Grad ueber das Schluesselfeld und, wo angegeben, eine Zusatzbedingung.
        public static bool Schreiben(string tabelle, string schluesselspalte, object schluessel,
            double? grad, string zusatz = null, object zusatzwert = null)
        {
            // Returns true without writing when the table or column is missing, so a database
            // without this step counts as success.
            if (!Vorhanden(tabelle)) return true;
            // Enforces the same range as the column CHECK before any SQL runs; null passes and
            // clears the value, and NaN is rejected explicitly because every comparison with NaN
            // is false.
            if (grad.HasValue && (double.IsNaN(grad.Value) || grad.Value < 0d || grad.Value > 1d))
                throw new ArgumentOutOfRangeException("grad", grad,
                    "Der Waermerueckgewinnungsgrad liegt nicht zwischen 0 und 1.");
            // The placeholders are positional, so the list order @g, @k, then @z must match SET,
            // WHERE and AND; e.g. Schreiben("Tab_Zone", "ID", 7, 0.6) runs UPDATE [Tab_Zone] SET
            // [Waermerueckgewinnung] = ? WHERE [ID] = ? with 0.6 and 7.
            var p = new List<DbParam>
            {
                new DbParam("@g", DbParamTyp.Double) { Wert = grad.HasValue ? (object)grad.Value : DBNull.Value },
                new DbParam("@k", schluessel)
            };
            if (zusatz != null) p.Add(new DbParam("@z", zusatzwert));
            return DataRepository.ExecuteSQL("UPDATE [" + tabelle + "] SET [" + SPALTE + "] = ? WHERE ["
                + schluesselspalte + "] = ?" + (zusatz != null ? " AND [" + zusatz + "] = ?" : ""), p.ToArray());
        }

        // Stamm -> Projektkopie je Gebaeude, ueber die ID.
        public static bool GebaeudeKopieren(int idStamm, int idProjektkopie)
        {
            return Kopieren(TAB_GEBAEUDE_STAMM, idStamm, TAB_GEBAEUDE, idProjektkopie);
        }

        private static bool Kopieren(string quelle, int idQuelle, string ziel, int idZiel)
        {
            // Both tables need the column; otherwise nothing is copied and true is returned.
            if (!Vorhanden(quelle) || !Vorhanden(ziel)) return true;
            // If no source row has idQuelle, the scalar subquery gives NULL and the target's value
            // is cleared; the parameter order idQuelle, idZiel matches the two placeholders.
            return DataRepository.ExecuteSQL("UPDATE [" + ziel + "] SET [" + SPALTE + "] = (SELECT ["
                + SPALTE + "] FROM [" + quelle + "] WHERE [ID] = ?) WHERE [ID] = ?",
                new[] { new DbParam("@s", DbParamTyp.Integer) { Wert = idQuelle },
                    new DbParam("@n", DbParamTyp.Integer) { Wert = idZiel } });
        }

        private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// The bounds here match the range check in Schreiben.
        /// </summary>
        public static readonly string TYP = "REAL CHECK (\"Waermerueckgewinnung\" IS NULL OR "
            + "(\"Waermerueckgewinnung\" >= 0 AND \"Waermerueckgewinnung\" <= 1))";

        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN =
            new[]
        {
            (TAB_ZONE, SPALTE, TYP),
            (TAB_ZONE_STAMM, SPALTE, TYP),
            (TAB_GEBAEUDE, SPALTE, TYP),
            (TAB_GEBAEUDE_STAMM, SPALTE, TYP),
        };
    }

    internal static class Vorgangsklammer
    {
        /// <summary>
        /// Each thread sees its own current transaction; on other threads the field starts as null.
        /// </summary>
        [ThreadStatic] private static DbVorgang _aktueller;
        /// <summary>
        /// A transaction that is no longer open is treated as absent, so Leihe then opens a fresh
        /// connection.
        /// </summary>
        internal static DbVorgang Aktueller { get { var v = _aktueller; return v != null && v.Offen ? v : null; } }
        /// <summary>
        /// Meant for a using block: the returned Halter installs vorgang and restores the previous
        /// one on Dispose, so nested scopes unwind in reverse order.
        /// </summary>
        internal static Halter Setzen(DbVorgang vorgang) { return new Halter(vorgang); }

        internal static Leihverbindung Leihe()
        {
            var v = Aktueller;
            // Inside an open transaction the lease shares its Verbindung and Transaktion and gets
            // false as last argument; outside, a newly opened connection without transaction gets
            // true.
            return v != null ? new Leihverbindung(v.Verbindung, v.Transaktion, false)
                             : new Leihverbindung(DataRepository.OeffneVerbindung(), null, true);
        }

        internal readonly struct Halter : IDisposable
        {
            private readonly DbVorgang _vorher; private readonly bool _gesetzt;
            internal Halter(DbVorgang vorgang)
            {
                // A null vorgang leaves the current transaction unchanged and makes Dispose do
                // nothing.
                if (vorgang == null) { _vorher = null; _gesetzt = false; return; }
                _vorher = _aktueller; _gesetzt = true; _aktueller = vorgang;
            }
            public void Dispose() { if (_gesetzt) _aktueller = _vorher; }
        }
    }
}
