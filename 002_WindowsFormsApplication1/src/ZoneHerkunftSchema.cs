/*
 * Adds, step by step, five nullable origin columns to Tab_Zone and Tab_Zone_STAMM. Offen counts
 * the table/column pairs that are still missing. Vollstaendig and Lesbar turn that count into a
 * yes/no check, and Lesbar caches a database path once it has passed. Ausfuehren checks both
 * tables, collects the missing pairs and adds them in one transaction. It then clears the cache
 * with ProbeVerwerfen so the next Lesbar call checks again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 285: Herkunft der eingetragenen Raumwerte - je
    /// Raumwert eine Herkunftsspalte an Tab_Zone und Tab_Zone_STAMM,
    /// rein additiv per ADD COLUMN.
    ///
    /// KEIN Backfill: NULL heisst "unbekannt". Bestehende Daten werden
    /// nicht angefasst, der Referenzlauf bleibt byte-gleich.
    /// </summary>
    public static class ZoneHerkunftSchema
    {
        /// <summary>
        /// Nr turns this number into culture-invariant text for error messages.
        /// </summary>
        public const int SCHRITT = 285;

        /// <summary>
        /// Die Schrittnummer als Text, kulturunabhaengig.
        /// </summary>
        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        public const string TAB_ZONE = "Tab_Zone";
        public const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";
        /// <summary>
        /// Appended to each value column, e.g. "Nutzflaeche" + ENDUNG gives "Nutzflaeche_Herkunft",
        /// matching the SPALTE_ constants.
        /// </summary>
        public const string ENDUNG = "_Herkunft";

        public const string SPALTE_NUTZFLAECHE = "Nutzflaeche_Herkunft";
        public const string SPALTE_RAUMHOEHE = "Raumhoehe_Herkunft";
        public const string SPALTE_VOLUMEN = "Volumen_Herkunft";
        public const string SPALTE_ISTBEHEIZT = "IstBeheizt_Herkunft";
        public const string SPALTE_BEWOHNER = "Bewohner_Herkunft";

        /// <summary>
        /// Die fuenf Raumwerte - je eine Spalte pro Schutzgut.
        /// </summary>
        public static readonly IReadOnlyList<string> WERTSPALTEN = new string[] {
            "Nutzflaeche", "Raumhoehe", "Volumen", "IstBeheizt", "Bewohner"
        };

        /// <summary>
        /// Die fuenf Herkunftsspalten - Wert + "_Herkunft".
        /// </summary>
        public static readonly IReadOnlyList<string> SPALTEN = WERTSPALTEN.Select(w => w + ENDUNG).ToArray();

        /// <summary>
        /// Offen and Ausfuehren walk TABELLEN times SPALTEN, so a fresh database has 2 × 5 = 10
        /// columns to add.
        /// </summary>
        public static readonly IReadOnlyList<string> TABELLEN = new string[] {
            TAB_ZONE, TAB_ZONE_STAMM
        };

        /// <summary>
        /// Die zulaessigen Herkunftswerte.
        /// </summary>
        public static IReadOnlyList<string> WERTE { get { return DbWerte.HERKUENFTE; } }

        /// <summary>
        /// Die Herkunftsspalte zu einem Raumwert, oder null, wenn der
        /// Raumwert keine hat.
        /// </summary>
        public static string HerkunftsspalteZu(string wertspalte)
        {
            // The match is ordinal and case-sensitive, so "nutzflaeche" or null yields null.
            if (!WERTSPALTEN.Contains(wertspalte, StringComparer.Ordinal)) return null;
            return wertspalte + ENDUNG;
        }

        /// <summary>
        /// Wraps an identifier in double quotes and doubles any embedded double quote; null becomes
        /// an empty quoted name.
        /// </summary>
        static string Q(string s) { return "\"" + (s ?? "").Replace("\"", "\"\"") + "\""; }

        /// <summary>
        /// Der Spaltentyp - bekannter Herkunftswert ODER NULL. Ein
        /// Nicht-Wert scheitert am Schema, nicht erst beim Schreiben.
        /// </summary>
        public static string Typ(string spalte)
        {
            // For values A and B and column X, the result is TEXT CHECK ("X" IS NULL OR "X" IN
            // ('A','B')).
            string[] w = new string[WERTE.Count];
            for (int i = 0; i < WERTE.Count; i++) w[i] = "'" + WERTE[i] + "'";
            return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (" + string.Join(",", w) + "))";
        }

        public static string Anlegen(string tabelle, string spalte)
        {
            // There is no DEFAULT, so existing rows get NULL, which means unknown.
            return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        public static int Offen()
        {
            // A missing table returns -1 before counting starts; otherwise the result ranges from
            // 0 to 10.
            foreach (string t in TABELLEN) if (!DataRepository.TabelleVorhanden(t)) return -1;
            int offen = 0;
            foreach (string t in TABELLEN)
                foreach (string s in SPALTEN) if (!DataRepository.SpalteVorhanden(t, s)) offen++;
            return offen;
        }

        public static bool Vollstaendig()
        {
            // Any exception from the repository counts as not complete.
            try { return Offen() == 0; } catch (Exception) { return false; }
        }

        static string _pfadLesbar;
        private static readonly object _sperre = new object();

        public static bool Lesbar()
        {
            // If the path lookup fails, the path is "", which never matches the cache and forces a
            // full check.
            string pfad; try { pfad = DataRepository.GetDBPath() ?? ""; } catch (Exception) { pfad = ""; }
            // The path comparison ignores case; a cache hit skips every column query.
            lock (_sperre) { if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase)) return true; }
            bool ok = Vollstaendig();
            // Only a passing check is cached, so a failed one is repeated on the next call. The
            // check runs outside the lock, so two threads may both run it.
            if (ok) lock (_sperre) { _pfadLesbar = pfad; }
            return ok;
        }

        public static void ProbeVerwerfen()
        {
            // Forgets the cached path so the next Lesbar call checks the schema again.
            lock (_sperre) { _pfadLesbar = null; }
        }
        public static int Ausfuehren(System.Collections.Generic.IList<string> bericht)
        {
            // Throws before anything is changed if an earlier step has not created a table.
            foreach (string t in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt " + Nr +
                        ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            System.Collections.Generic.List<System.Tuple<string, string>> anzulegen =
                new System.Collections.Generic.List<System.Tuple<string, string>>();
            foreach (string t in TABELLEN)
                foreach (string s in SPALTEN)
                    if (!DataRepository.SpalteVorhanden(t, s))
                        anzulegen.Add(System.Tuple.Create(t, s));

            // Running the step again on a finished schema changes nothing and returns 0.
            if (anzulegen.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - fuenf Herkunftsspalten an Tab_Zone und Tab_Zone_STAMM; nichts zu tun");
                return 0;
            }

            // ADD COLUMN ist additiv, die Fremdschluesselbeziehungen bleiben unberuehrt.
            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                // Every ADD COLUMN lands or none does; after a rollback the exception is rethrown.
                try
                {
                    foreach (System.Tuple<string, string> je in anzulegen)
                        v.Ausfuehren(Anlegen(je.Item1, je.Item2));
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            // Runs only after a commit, so Lesbar rechecks the new schema.
            ProbeVerwerfen();

            if (bericht != null)
            {
                foreach (System.Tuple<string, string> je in anzulegen) bericht.Add(je.Item1 + "." + je.Item2 + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leere Herkunft heisst unbekannt, der Referenzlauf bleibt byte-gleich");
            }
            // Returns the number of columns added: 10 on a fresh database, fewer if some already
            // existed.
            return anzulegen.Count;
        }
    }
}
