/*
 * Adds one nullable, non-negative REAL column to each of three result tables and reports whether
 * those columns can be read. Offen and Ausfuehren check that the tables exist before they look for
 * columns. Ausfuehren creates only the missing columns in one transaction and returns how many it
 * created. Lesbar remembers the database path where all three columns were last found, so later
 * calls on that path skip the schema probe. Ausfuehren clears that cache through ProbeVerwerfen
 * after it adds columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 239, die leeren Spalten fuer Tatsaechlich verkaufte Strommenge,
    /// Eigenverbrauchte Strommenge am Batteriespeicher und Abgeregelter Strom. Drei Spalten
    /// unter je einem Ergebnisdatensatz, ALTER TABLE ADD COLUMN.
    /// </summary>
    public static class ErgebnisreihenSchema
    {
        /// <summary>
        /// Die Schemaschritt-Nummer.
        /// </summary>
        public const int SCHRITT = 239;

        public const string SPALTE_BHKW_STROMEINSPEISUNG = "Stromeinspeisung";
        public const string SPALTE_PV_ABREGELUNG = "Abregelung";
        public const string SPALTE_SPEICHER_EIGENVERBRAUCH = "Eigenverbrauch_System";

        /// <summary>
        /// Tabelle und Spalte je Ergebniszeile.
        /// </summary>
        public sealed class Spalte
        {
            public string Tabelle { get; }
            public string Name { get; }
            public string Typ { get; }

            public Spalte(string tabelle, string name)
            {
                // The column type comes from the outer Typ method, so every Spalte gets the same
                // REAL CHECK clause.
                Tabelle = tabelle; Name = name; Typ = ErgebnisreihenSchema.Typ(name);
            }
        }

        /// <summary>
        /// Eine REAL-Spalte ohne Obergrenze, die NULL oder nicht negativ ist.
        /// </summary>
        public static string Typ(string spalte)
        {
            return "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0)";
        }

        public static IReadOnlyList<string> TABELLEN
        {
            get
            {
                // Builds a new list from SPALTEN on each call, with one table per column and in
                // the same order.
                return SPALTEN.Select(s => s.Tabelle).ToList();
            }
        }

        public static readonly IReadOnlyList<Spalte> SPALTEN = new[]
        {
            new Spalte("Tab_ErgebnisBHKW", SPALTE_BHKW_STROMEINSPEISUNG),
            new Spalte("Tab_ErgebnisPhotovoltaik", SPALTE_PV_ABREGELUNG),
            new Spalte("Tab_ErgebnisStromspeicher", SPALTE_SPEICHER_EIGENVERBRAUCH)
        };

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        public static string Anlegen(Spalte s)
        {
            return "ALTER TABLE " + Q(s.Tabelle) + " ADD COLUMN " + Q(s.Name) + " " + s.Typ;
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        public static int Offen()
        {
            // Returns -1 when any table is missing, so a missing table is not counted as three
            // missing columns.
            if (!Voraussetzungen().All(DataRepository.TabelleVorhanden)) return -1;
            return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Name));
        }

        public static bool Vollstaendig()
        {
            // A result of -1 (missing table) also gives false here.
            return Offen() == 0;
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Der Datenbankpfad, an dem die Probe zuletzt alle Spalten gefunden hat.
        /// </summary>
        private static string _pfadLesbar;
        private static readonly object _sperre = new object();

        public static bool Lesbar()
        {
            string pfad;
            // If the path cannot be determined, it becomes "", and the cache is then neither hit
            // nor of any use.
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { pfad = ""; }
            // The path is compared case-insensitively, and an empty path never counts as a cache
            // hit.
            lock (_sperre) { if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase)) return true; }
            // The probe runs outside the lock. Only reading and writing the cached path are
            // locked.
            var ok = SPALTEN.All(s => DataRepository.TabelleVorhanden(s.Tabelle) && DataRepository.SpalteVorhanden(s.Tabelle, s.Name));
            // Only a successful probe is cached, so a failed probe is repeated on the next call.
            if (ok) lock (_sperre) { _pfadLesbar = pfad; }
            return ok;
        }

        public static void ProbeVerwerfen()
        {
            lock (_sperre) { _pfadLesbar = null; }
        }

        /// <summary>
        /// Legt die fehlenden Spalten an.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only absent columns are collected, which keeps a second run from adding a column
            // twice.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)).ToList();
            if (offen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - Stromeinspeisung, Abregelung und Eigenverbrauch_System an den Ergebniszeilen; nichts zu tun");
                return 0;
            }

            using (var vorgang = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var s in offen) vorgang.Ausfuehren(Anlegen(s));
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            // Runs after the commit, so the next Lesbar probes the changed schema and does not
            // reuse an older result for this path.
            ProbeVerwerfen();
            if (bericht != null) foreach (var s in offen) bericht.Add(s.Tabelle + "." + s.Name + " angelegt (leer)");
            if (bericht != null) bericht.Add("KEIN DML an Bestandsdaten - leere Spalte heisst nicht erhoben, der Rechenweg bleibt gleich");
            // Returns the number of columns created, at most three.
            return offen.Count;
        }

    }
}
