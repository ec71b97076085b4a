/*
 * Adds three nullable REAL columns with a non-negative CHECK to both zone tables, Tab_Zone and
 * Tab_Zone_STAMM, as schema step 225. Offen counts the missing table-column pairs, from 0 to 6, or
 * returns -1 when a table is absent. Vollstaendig and Ausfuehren build on the same TABELLEN and
 * SPALTEN lists. Ausfuehren first requires both tables, then runs one ALTER TABLE per missing pair
 * inside a single DataRepository transaction, so a repeated run only adds what is still missing.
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
using System.Net.Mail;
using System.Security.Cryptography;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Runtime.Versioning;

namespace WindowsFormsApplication1
{
    // Zonen-Lasten-Schema, Schritt 225: je Zone ein Lastfeld Aussenluft_Person, ein Lastfeld
    // Licht_W_m2 und ein Feld Personen_Waerme_W, in der Stammtabelle Tab_Zone_STAMM und in der
    // Projektkopie Tab_Zone angelegt.
    public static class ZonenLastfelderSchema
    {
        public const int SCHRITT = 225;

        public const string TAB_ZONE = "Tab_Zone";
        public const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";

        public const string SPALTE_AUSSENLUFT_PERSON = "Aussenluft_Person";
        public const string SPALTE_LICHT = "Licht_W_m2";
        public const string SPALTE_PERSONEN_WAERME = "Personen_Waerme_W";

        // Die Regeln je Spalte. NULL bleibt frei, keine Bestandszeile ist umzuschreiben; negative
        // Werte weist der CHECK ab.
        private static string Q(string s) { return "\"" + s + "\""; }

        /// <summary>
        /// Builds the column type clause; for Licht_W_m2 it yields REAL CHECK ("Licht_W_m2" IS NULL
        /// OR "Licht_W_m2" &gt;= 0), so existing rows, which receive NULL for the new column, pass
        /// the check.
        /// </summary>
        private static string Nichtnegativ(string spalte)
        { return "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0)"; }

        /// <summary>
        /// The tuple's Typ is appended verbatim after the quoted column name, so it must be a
        /// complete SQLite column definition such as the ones in SPALTEN.
        /// </summary>
        public static string Anlegen(string tabelle, (string Name, string Typ) s)
        { return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(s.Name) + " " + s.Typ; }

        public static IReadOnlyList<string> Voraussetzungen() => TABELLEN;

        /// <summary>
        /// Checks only the project copy Tab_Zone, so it can be true while Tab_Zone_STAMM still
        /// lacks columns; Vollstaendig covers both tables.
        /// </summary>
        public static bool Lesbar()
        {
            if (!DataRepository.TabelleVorhanden(TAB_ZONE)) return false;
            return SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB_ZONE, s.Name));
        }

        public static int Offen()
        {
            // A missing table yields -1 rather than a count, which keeps Vollstaendig false until
            // the earlier step has created the table.
            if (!Voraussetzungen().All(DataRepository.TabelleVorhanden)) return -1;
            // Counts per table, e.g. Tab_Zone complete and Tab_Zone_STAMM lacking only Licht_W_m2
            // gives 0 + 1 = 1.
            return TABELLEN.Sum(t => SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s.Name)));
        }

        public static bool Vollstaendig() => Offen() == 0;

        // Legt je Tabelle die fehlenden Felder an, in der Reihenfolge der TABELLEN. Eine bestehende
        // Spalte bleibt unberuehrt, ein erneuter Auftrag laeuft durch; die Vollstaendigkeit ist
        // Offen() == 0. Kein DML.
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // The pending list is taken once before the transaction, in TABELLEN order and then
            // SPALTEN order, and its size is the return value.
            var offen = TABELLEN.SelectMany(t => SPALTEN.Where(s => !DataRepository.SpalteVorhanden(t, s.Name))
                .Select(s => (Tabelle: t, Spalte: s))).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - Lastfelder der Zone (Aussenluft je Person, Licht, Waerme je Person); "
                    + "nichts zu tun");
                return 0;
            }
            // Report lines are buffered and only copied into bericht after the commit, so a
            // rolled-back run adds no lines while the rethrown exception still reaches the caller.
            var texte = new List<string>();
            using (var vg = DataRepository.Vorgang())
            {
                // Any failing ALTER rolls back the columns added earlier in this run and rethrows
                // the original exception.
                try
                {
                    foreach (var o in offen)
                    {
                        vg.Ausfuehren(Anlegen(o.Tabelle, o.Spalte));
                        texte.Add(o.Tabelle + "." + o.Spalte.Name + " angelegt (leer)");
                    }
                    vg.Commit();
                }
                catch { vg.Rollback(); throw; }
            }
            if (bericht != null)
            {
                foreach (var x in texte) bericht.Add(x);
                bericht.Add("KEIN DML an Bestandsdaten; der Rechenweg liest die Spalten nicht, "
                    + "der Referenzlauf bleibt byte-gleich");
            }
            return offen.Count;
        }

        /// <summary>
        /// Formats the step number with the invariant culture for the error text.
        /// </summary>
        private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static readonly IReadOnlyList<string> TABELLEN = new[] { TAB_ZONE, TAB_ZONE_STAMM };
        public static readonly IReadOnlyList<(string Name, string Typ)> SPALTEN = new[]
        {
            (SPALTE_AUSSENLUFT_PERSON, Nichtnegativ(SPALTE_AUSSENLUFT_PERSON)),
            (SPALTE_LICHT, Nichtnegativ(SPALTE_LICHT)),
            (SPALTE_PERSONEN_WAERME, Nichtnegativ(SPALTE_PERSONEN_WAERME)),
        };
    }

}
