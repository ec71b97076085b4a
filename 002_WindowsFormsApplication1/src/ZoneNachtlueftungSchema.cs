using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 290: die Spalte Nachtlueftung an Tab_Zone und
    /// Tab_Zone_STAMM, rein additiv per ADD COLUMN.
    ///
    /// Die drei Werte KEINE/ERHOEHT/HOCH stehen fest, darum traegt die
    /// Spalte einen echten CHECK: ein unbekannter Wert scheitert am Schema.
    /// Eine leere Spalte heisst KEINE.
    /// </summary>
    public static class ZoneNachtlueftungSchema
    {
        public const int SCHRITT = 290;

        /// <summary>
        /// Die Schrittnummer als Text, kulturunabhaengig.
        /// </summary>
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        public const string TAB_ZONE = "Tab_Zone";
        public const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";
        public const string SPALTE = "Nachtlueftung";

        public const string KEINE = "KEINE";
        public const string ERHOEHT = "ERHOEHT";
        public const string HOCH = "HOCH";

        /// <summary>
        /// Die zulaessigen Werte der Spalte.
        /// </summary>
        public static readonly IReadOnlyList<string> WERTE = new string[] { KEINE, ERHOEHT, HOCH };

        public static bool IstWert(string wert)
        {
            // Ordinal comparison, so null, "" and differently cased values such as "Hoch" are not
            // values.
            return wert != null && WERTE.Contains(wert, StringComparer.Ordinal);
        }

        /// <summary>
        /// Der wirksame Wert: ein unbekannter oder fehlender Wert gilt als KEINE.
        /// </summary>
        public static string Wirksam(string wert)
        {
            // Example: null or "Hoch" gives KEINE, while "ERHOEHT" stays ERHOEHT.
            return IstWert(wert) ? wert : KEINE;
        }

        static string Q(string s) { return "\"" + (s ?? "").Replace("\"", "\"\"") + "\""; }

        /// <summary>
        /// Der Spaltentyp -- bekannter Wert ODER NULL. Ein Nicht-Wert
        /// scheitert am SCHEMA, nicht erst beim Schreiben.
        /// </summary>
        public static string Typ
        {
            get
            {
                string[] w = new string[WERTE.Count];
                for (int i = 0; i < WERTE.Count; i++) w[i] = "'" + WERTE[i] + "'";
                // Worked result: TEXT CHECK ("Nachtlueftung" IS NULL OR "Nachtlueftung" IN
                // ('KEINE','ERHOEHT','HOCH')). NULL stays allowed so existing rows remain valid.
                return "TEXT CHECK (" + Q(SPALTE) + " IS NULL OR " + Q(SPALTE) + " IN (" + string.Join(",", w) + "))";
            }
        }

        public static string Anlegen(string tabelle)
        {
            return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(SPALTE) + " " + Typ;
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        public static readonly IReadOnlyList<string> TABELLEN = new string[] { TAB_ZONE, TAB_ZONE_STAMM };

        public static int Offen()
        {
            // Returns -1 if either table is missing, otherwise how many of the two columns are
            // missing, 0 to 2.
            foreach (string t in TABELLEN)
                if (!DataRepository.TabelleVorhanden(t)) return -1;
            int offen = 0;
            foreach (string t in TABELLEN)
                if (!DataRepository.SpalteVorhanden(t, SPALTE)) offen++;
            return offen;
        }

        public static bool Vollstaendig()
        {
            // Any failure while probing counts as incomplete.
            try { return Offen() == 0; } catch (Exception) { return false; }
        }

        static string _pfadLesbar;
        private static readonly object _sperre = new object();

        /// <summary>
        /// Only a successful probe is cached, per database path compared case-insensitively. An
        /// empty path is never cached and is probed every time.
        /// </summary>
        public static bool Lesbar()
        {
            string pfad; try { pfad = DataRepository.GetDBPath() ?? ""; } catch (Exception) { pfad = ""; }
            lock (_sperre) { if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase)) return true; }
            bool ok = Vollstaendig();
            if (ok) lock (_sperre) { _pfadLesbar = pfad; }
            return ok;
        }

        public static void ProbeVerwerfen()
        {
            lock (_sperre) { _pfadLesbar = null; }
        }

        /// <summary>
        /// Liest die Spalte aus einer Zeile. Fehlt die Spalte, ist sie leer
        /// oder traegt sie einen unbekannten Wert, ist das Ergebnis null.
        /// </summary>
        public static string Lesen(DataRow r)
        {
            // A row from a table without the column, or holding NULL, gives null; Wirksam maps
            // that null to KEINE.
            if (r == null || !r.Table.Columns.Contains(SPALTE) || r[SPALTE] is DBNull) return null;
            string wert = Convert.ToString(r[SPALTE], CultureInfo.InvariantCulture);
            // The match is ordinal and case-sensitive, so "hoch" also yields null.
            if (!IstWert(wert)) return null;
            return wert;
        }

        /// <summary>
        /// Stellt die Spalte an beiden Tabellen ein. Additiv: leere Werte
        /// heissen KEINE.
        /// </summary>
        public static int Ausfuehren(System.Collections.Generic.IList<string> bericht)
        {
            foreach (string t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr +
                        ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Collected before the transaction so a rerun adds only the missing columns, since
            // SQLite rejects adding an existing one. The return value is this count, 0 to 2.
            System.Collections.Generic.List<string> anzulegen = new System.Collections.Generic.List<string>();
            foreach (string t in TABELLEN)
                if (!DataRepository.SpalteVorhanden(t, SPALTE))
                    anzulegen.Add(t);

            if (anzulegen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - Nachtlueftung an Tab_Zone und Tab_Zone_STAMM; nichts zu tun");
                return 0;
            }

            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                // Any failure rolls back both ALTERs and rethrows, so neither table keeps the
                // column alone.
                try
                {
                    foreach (string t in anzulegen) v.Ausfuehren(Anlegen(t));
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            // Forces the next Lesbar to probe the new schema.
            ProbeVerwerfen();

            if (bericht != null)
            {
                foreach (string t in anzulegen) bericht.Add(t + ".Nachtlueftung angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leer heisst KEINE, der Referenzlauf bleibt byte-gleich");
            }
            return anzulegen.Count;
        }
    }
}
