using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 289, die fuenf Uebertemperatur-Spalten an
    /// <see cref="TAB_GEBAEUDE">Tab_ErgebnisGebaeude</see> und
    /// <see cref="TAB_ZONE">Tab_ErgebnisZone</see>: <see cref="SPALTE_KH"/>
    /// Uebertemperaturgradstunden in Kelvinstunden, <see cref="SPALTE_STUNDEN_0"/>,
    /// <see cref="SPALTE_STUNDEN_2"/> und <see cref="SPALTE_STUNDEN_4"/> als Stundenzahlen
    /// zu den Grenzen 0, 2 und 4 Kelvin, und <see cref="SPALTE_GRENZWERT"/> der
    /// gewaehlte Grenzwert. Die vier Stundenzahlen... sind INTEGER, die uebrigen REAL.
    /// </summary>
    public static class ErgebnisUebertemperaturSchema
    {
        /// <summary>
        /// Die Schemaschritt-Nummer.
        /// </summary>
        public const int SCHRITT = 289;

        public const string TAB_GEBAEUDE = "Tab_ErgebnisGebaeude";
        public const string TAB_ZONE = "Tab_ErgebnisZone";

        public const string SPALTE_KH = "Uebertemperatur_Kh";
        public const string SPALTE_STUNDEN_0 = "Uebertemperatur_Stunden_0_H";
        public const string SPALTE_STUNDEN_2 = "Uebertemperatur_Stunden_2_H";
        public const string SPALTE_STUNDEN_4 = "Uebertemperatur_Stunden_4_H";
        public const string SPALTE_GRENZWERT = "Uebertemperatur_Grenzwert_Kh";

        /// <summary>
        /// Spaltenzahl von <see cref="TAB_GEBAEUDE"/>.
        /// </summary>
        public const int SPALTENZAHL_ERGEBNIS_GEBAEUDE = 74;
        /// <summary>
        /// Spaltenzahl von <see cref="TAB_ZONE"/>.
        /// </summary>
        public const int SPALTENZAHL_ERGEBNIS_ZONE = 64;

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        private static bool IstStunden(string spalte)
        {
            // The column type depends only on the suffix "_H". The Kelvin-hour columns end in
            // "_Kh" and get REAL. Renaming a column can change its type.
            return spalte.EndsWith("_H", StringComparison.Ordinal);
        }

        /// <summary>
        /// Die Stundenzahl bekommt 0 bis 8760, die Kelvinstunden keine Obergrenze.
        /// </summary>
        public static string Typ(string spalte)
        {
            // For example, Uebertemperatur_Stunden_2_H becomes INTEGER with 0 to 8760, and
            // Uebertemperatur_Kh becomes REAL with >= 0.
            if (IstStunden(spalte))
                return "INTEGER CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " BETWEEN 0 AND 8760)";
            return "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0)";
        }

        public static string Anlegen(string tabelle, string spalte)
        {
            return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);
        }

        public static readonly IReadOnlyList<string> SPALTEN = new[]
        {
            SPALTE_KH, SPALTE_STUNDEN_0, SPALTE_STUNDEN_2, SPALTE_STUNDEN_4, SPALTE_GRENZWERT
        };

        public static readonly IReadOnlyList<string> TABELLEN = new[] { TAB_GEBAEUDE, TAB_ZONE };

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        /// <summary>
        /// Die Zahl der fehlenden Spalten oder -1, solange ein Ergebnisdatensatz fehlt.
        /// </summary>
        public static int Offen()
        {
            // -1 as soon as either table is missing. Vollstaendig then reports false.
            if (TABELLEN.Any(t => !DataRepository.TabelleVorhanden(t))) return -1;
            // Counts over both tables: at most 2 × 5 = 10 missing columns.
            return TABELLEN.Sum(t => SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s)));
        }

        public static bool Vollstaendig()
        {
            // Any exception from the probe counts as incomplete instead of propagating.
            try { return Offen() == 0; }
            catch (Exception) { return false; }
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Keine Datentransformation: DDL, ein Vorgang, idempotent. Die alten Zeilen bekommen
        /// keinen Wert.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Collects all building columns first, then all zone columns, so the report and the
            // ALTER order follow that sequence.
            var offen = TABELLEN.SelectMany(t => SPALTEN.Where(s => !DataRepository.SpalteVorhanden(t, s)).Select(s => (t, s))).ToList();
            if (offen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - fuenf Spalten der Uebertemperaturgradstunden an Tab_ErgebnisGebaeude und Tab_ErgebnisZone; nichts zu tun");
                return 0;
            }

            // All ALTER statements run in one transaction, so a failure rolls back every column
            // added in this run.
            using (var vorgang = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var (t, s) in offen) vorgang.Ausfuehren(Anlegen(t, s));
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }

            if (bericht != null)
            {
                foreach (var (t, s) in offen) bericht.Add(t + "." + s + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leere Spalten heissen nicht erhoben, alte Laeufe bleiben, wie sie waren");
            }
            return offen.Count;
        }

    }
}
