using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 310: die R744-Systemvarianten. Vier
    /// <b>nullbare</b> Fachspalten, anzulegen mit ALTER TABLE.
    /// <para>
    /// Der Schritt legt die Spalten <b>nur an</b> — keine Zeile wird befuellt,
    /// keine Saat vergeben.
    /// </para>
    /// <para>
    /// Der Ejektor-Wirkungsgrad ist eine Quote in [0,05; 0,5]; Mitteldruck und
    /// Mitteldruck-Maximum sind Drucke in bar (REAL); der Nur-Transkritisch-Schalter
    /// ist INTEGER 0/1.
    /// </para>
    /// </summary>
    public static class R744SystemvariantenSchema
    {
        /// <summary>Die Schrittnummer.</summary>
        public const int SCHRITT = 310;

        /// <summary>Der Fortschrittszaehler vor dem Schritt: Schritt 309 ist gelaufen.</summary>
        public const int VORGAENGER = 309;

        /// <summary>
        /// Typ matches these texts as literal case labels. Renaming a constant needs the matching
        /// case changed too, or Typ throws for that column.
        /// </summary>
        public const string SPALTE_EJEKTOR_WIRKUNGSGRAD  = "Ejektor_Wirkungsgrad";
        public const string SPALTE_MITTELDRUCK           = "Mitteldruck_bar";
        public const string SPALTE_MITTELDRUCK_MAX       = "Mitteldruck_Max_bar";
        public const string SPALTE_EJEKTOR_NUR_TRANSKRITISCH = "Ejektor_Nur_Transkritisch";

        /// <summary>
        /// Wraps a name in double quotes so SQL reads it as an identifier.
        /// </summary>
        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        private static string Zahl(double w)
        {
            // The invariant culture keeps a period as the decimal separator in the SQL text under
            // any culture setting. For example, 0.05 gives "0.05" and 0.5 gives "0.5".
            return w.ToString("0.0###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Typtext je Spalte, nullbar. Der Ejektor-Wirkungsgrad und der
        /// Nur-Transkritisch-Schalter tragen eine Pruefung, die NULL durchlaesst.
        /// </summary>
        public static string Typ(string spalte)
        {
            switch (spalte)
            {
                case "Ejektor_Wirkungsgrad":
                    // The IS NULL branch lets rows without a value pass, which is every existing
                    // row right after the column is added.
                    return "REAL CHECK (" + Q(spalte) + " IS NULL OR (" + Q(spalte) + " >= " + Zahl(0.05) + " AND " + Q(spalte) + " <= " + Zahl(0.5) + "))";
                case "Mitteldruck_bar":
                case "Mitteldruck_Max_bar":
                    return "REAL";
                case "Ejektor_Nur_Transkritisch":
                    return "INTEGER CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (0,1))";
                default:
                    throw new ArgumentOutOfRangeException("spalte", spalte, "keine Spalte des Schritts " + Nr);
            }
        }

        /// <summary>Je Tabelle die vier Spaltenbefehle, in der Reihenfolge der Tabellen und Spalten.</summary>
        public static IReadOnlyList<(string tabelle, string spalte, string typ)> Anweisungen()
        {
            // Tables are the outer loop and columns the inner one. Four tables times four columns
            // give 16 triples, with all columns of one table before the next table.
            return Tabellen.SelectMany(t => Spalten.Select(s => (t, s, Typ(s)))).ToList();
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return Tabellen;
        }

        /// <summary>Vollstaendig: alle vier Spalten je Zielsatztabelle vorhanden.</summary>
        public static bool SpaltenVorhanden(string tabelle)
        {
            // Any failure while checking counts as a missing column, so Vollstaendig answers false
            // instead of throwing.
            try
            {
                return Spalten.All(s => DataRepository.SpalteVorhanden(tabelle, s));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Vollstaendig()
        {
            return Tabellen.All(SpaltenVorhanden);
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string t in Voraussetzungen())
            {
                // All target tables are checked before anything changes, so a missing table leaves
                // the schema untouched.
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Only absent columns are added. A rerun adds nothing, and a partly applied step gets
            // completed.
            var neu = Anweisungen().Where(a => !DataRepository.SpalteVorhanden(a.tabelle, a.spalte)).ToList();
            if (neu.Count == 0)
            {
                if (bericht != null)
                    bericht.Add("steht bereits - Felder der R744-Systemvarianten; nichts zu tun");
                return 0;
            }

            // All ALTER TABLE statements share one transaction. On any error it is rolled back and
            // the error is rethrown.
            using (var vg = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var a in neu)
                        vg.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(a), Array.Empty<DbParam>());
                    vg.Commit();
                }
                catch
                {
                    vg.Rollback();
                    throw;
                }
            }

            // The report is written only after the commit, so it lists only columns that were
            // actually created.
            foreach (var a in neu)
                if (bericht != null)
                    bericht.Add(a.tabelle + "." + a.spalte + " angelegt (nullbar, leer)");
            if (bericht != null)
            {
                bericht.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            }

            // Number of columns added, from 0 to 16.
            return neu.Count;
        }

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Die vier Spalten des Schritts.</summary>
        public static readonly string[] Spalten = {
            SPALTE_EJEKTOR_WIRKUNGSGRAD,
            SPALTE_MITTELDRUCK,
            SPALTE_MITTELDRUCK_MAX,
            SPALTE_EJEKTOR_NUR_TRANSKRITISCH,
        };

        /// <summary>Die Zieltabellen, je Anlage Fach- und Stammtabelle.</summary>
        public static readonly string[] Tabellen = {
            "Tab_Kaeltemaschine_R744",
            "Tab_Kaeltemaschine_R744_STAMM",
            "Tab_WP_R744",
            "Tab_WP_R744_STAMM",
        };

        /// <summary>
        /// Static initializers run in textual order, so Spalten must stay declared above these two
        /// fields.
        /// </summary>
        public static readonly string[] FachspaltenKaeltemaschine = KaeltemaschineR744Schema.Fachspalten.Concat(Spalten).ToArray();
        public static readonly string[] FachspaltenWaermepumpe = WaermepumpeR744Schema.Fachspalten.Concat(Spalten).ToArray();
    }
}
