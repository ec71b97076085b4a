/*
 * Adds the nullable REAL column Vorlauf_Max to Tab_WP_STAMM and Tab_WP as schema step 270 and
 * writes no values. Ausfuehren first requires both tables to exist, then collects the tables still
 * lacking the column and adds it to each inside one DbVorgang. That transaction is committed only
 * if every ALTER succeeds. Vollstaendig answers the same question without changing anything. A
 * repeated run finds both columns, reports that, and returns 0 without opening a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 270 - Vorlauf_Max je Heizaufgabe der Waermepumpe;
    ///   groessfeste Quelle: WP/WP_Fussboden/A035W_R134a_RP45L, KV_D und KV_FB.</summary>
    public static class WaermepumpeVorlaufMaxSchema
    {
        public const int SCHRITT = 270;
        public const string SPALTE = "Vorlauf_Max";
        public const string TAB_WP_STAMM = "Tab_WP_STAMM";
        public const string TAB_WP = "Tab_WP";
        public const string TYP = "REAL";

        /// <summary>
        /// The same two tables serve as prerequisites and as targets; stamm comes first, which is
        /// also the order columns are added and reported.
        /// </summary>
        public static IReadOnlyList<string> Tabellen()
        {
            return new[] { TAB_WP_STAMM, TAB_WP };
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return Tabellen();
        }

        /// <summary>
        /// Any error from the lookup is read as an absent column, so Vollstaendig returns false
        /// instead of throwing.
        /// </summary>
        public static bool SpalteVorhanden(string tabelle)
        {
            try { return DataRepository.SpalteVorhanden(tabelle, SPALTE); }
            catch (Exception) { return false; }
        }

        public static bool Vollstaendig()
        {
            foreach (string tabelle in Tabellen())
                if (!SpalteVorhanden(tabelle)) return false;
            return true;
        }

        public static string Anlegen(string tabelle)
        {
            // No DEFAULT is given, so every existing row gets NULL in the new column.
            return "ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + SPALTE + "\" " + TYP;
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string voraussetzung in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(voraussetzung))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            List<string> fehlend = new List<string>();
            // Unlike SpalteVorhanden above, this lookup lets repository errors propagate; the
            // prerequisite loop has already confirmed both tables.
            foreach (string tabelle in Tabellen())
                if (!DataRepository.SpalteVorhanden(tabelle, SPALTE)) fehlend.Add(tabelle);

            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - " + SPALTE + " an Tab_WP_STAMM und Tab_WP; nichts zu tun");
                return 0;
            }

            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (string tabelle in fehlend)
                        vorgang.Ausfuehren(Anlegen(tabelle));
                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
            }

            // Report lines are added only after Commit, so a rollback leaves no "angelegt"
            // entries; the return value is the number of columns added, 0 to 2.
            foreach (string tabelle in fehlend)
                bericht?.Add(tabelle + "." + SPALTE + " angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, die Simulation liest die Spalte nicht");
            return fehlend.Count;
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
