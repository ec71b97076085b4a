/*
 * Adds five nullable comfort-result columns to Tab_ErgebnisGebaeude as a schema step that can be
 * run again safely. Ausfuehren first requires the table to exist. It then compares SPALTEN against
 * the existing columns and adds only the missing ones inside one transaction, so a rerun after
 * success does nothing and returns 0. Offen and Vollstaendig report progress without throwing, and
 * ZeilenMitWert counts rows that already hold any comfort value. SPALTEN is the one list that
 * every method walks, so a new column needs only a new entry there.
 */
using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Lastenheft 5.6.16, 5.6.18, 5.10.13: die Komfortauswertung ist seit jeher berechnet, kam aber nie in die
    /// Datenbank.
    ///
    /// Diese Spalten legt ein eigener idempotenter Schritt an.
    ///
    /// Der Referenzlauf liest diese Tabelle nicht und fährt unverändert, er bleibt byte-gleich.
    /// </summary>
    public static class ErgebnisGebaeudeKomfortSchema
    {
        /// <summary>Schrittnummer.</summary>
        public const int SCHRITT_ANGEMELDET = 319; public const int VORGAENGER = 318; public const int SCHRITT = 319;

        public const string TAB = "Tab_ErgebnisGebaeude";

        public const string SPALTE_UNTERSCHREITUNGSSTUNDEN = "KomfortUnterschreitungsstunden_H";
        public const string SPALTE_KELVINSTUNDEN = "KomfortKelvinstunden_Kh";
        public const string SPALTE_LAENGSTE_STRECKE = "KomfortLaengsteStrecke_H";
        public const string SPALTE_UEBERSCHREITUNGSSTUNDEN = "KomfortUeberschreitungsstunden_H";
        public const string SPALTE_KELVINSTUNDEN_KUEHLUNG = "KomfortKelvinstundenKuehlung_Kh";
        /// <summary>
        /// Step number as culture-invariant text for error messages: 319 always becomes "319",
        /// whatever the user's locale.
        /// </summary>
        private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Name and SQL type clause for each column; the clauses come from the
        /// AnlagenfahrplanSchema helpers, and this order is the order in which Ausfuehren adds the
        /// columns.
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList<(string Name, string Deklaration)> SPALTEN
            = new[]
            {
                (SPALTE_UNTERSCHREITUNGSSTUNDEN,
                    AnlagenfahrplanSchema.Stunden(SPALTE_UNTERSCHREITUNGSSTUNDEN)),
                (SPALTE_KELVINSTUNDEN,
                    AnlagenfahrplanSchema.NichtNegativ(SPALTE_KELVINSTUNDEN)),
                (SPALTE_LAENGSTE_STRECKE,
                    AnlagenfahrplanSchema.Stunden(SPALTE_LAENGSTE_STRECKE)),
                (SPALTE_UEBERSCHREITUNGSSTUNDEN,
                    AnlagenfahrplanSchema.Stunden(SPALTE_UEBERSCHREITUNGSSTUNDEN)),
                (SPALTE_KELVINSTUNDEN_KUEHLUNG,
                    AnlagenfahrplanSchema.NichtNegativ(SPALTE_KELVINSTUNDEN_KUEHLUNG))
            };

        /// <summary>Die Spaltennamen der Komfortauswertung.</summary>
        public static System.Collections.Generic.IEnumerable<string> Spaltennamen => SPALTEN.Select(s => s.Name);
        /// <summary>Spaltenzahl der Ergebnistabelle der Gebäude.</summary>
        public const int SPALTENZAHL_ERGEBNIS_GEBAEUDE = 79;

        /// <summary>
        /// Die Tabellen, die vor diesem Schritt vorhanden sein müssen.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyList<string> Voraussetzungen()
        {
            // Only the target table itself is required; Ausfuehren throws if it is absent.
            return new[] { TAB };
        }

        /// <summary>Die Anlage, entkoppelt prüfbar.</summary>
        public static string Anlegen((string Name, string Deklaration) s)
            => $@"ALTER TABLE ""{TAB}"" ADD COLUMN ""{s.Name}"" {s.Deklaration}";

        /// <summary>Wie viele der Teile noch anzulegen sind.</summary>
        public static int Offen()
        {
            try
            {
                // Counts the columns still missing, e.g. 3 when two of the five already exist.
                return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TAB, s.Name));
            }
            catch (System.Exception)
            {
                // If the lookup fails, all five columns are treated as open instead of raising.
                return SPALTEN.Count;
            }
        }

        /// <summary>Ob die Ergebnisseite vollständig ist.</summary>
        public static bool Vollstaendig()
        {
            try
            {
                // The table check runs first, so a missing table gives false without any column
                // lookups; any error also gives false.
                return DataRepository.TabelleVorhanden(TAB)
                    && SPALTEN.All(s => DataRepository.SpalteVorhanden(TAB, s.Name));
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>Wie viele Zeilen einen Wert tragen.</summary>
        public static int ZeilenMitWert()
        {
            // Builds one OR clause over all five columns, so a row counts once if at least one
            // comfort value is set; freshly added columns are empty, which gives 0.
            var spalten = string.Join(" OR ", SPALTEN.Select(s => $@"""{s.Name}"" IS NOT NULL"));
            return System.Convert.ToInt32(
                DataRepository.ExecuteScalar(
                    $"SELECT COUNT(*) FROM \"{TAB}\" WHERE {spalten}"),
                System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Führt den Schritt aus.</summary>
        public static int Ausfuehren(System.Collections.Generic.IList<string> bericht)
        {
            foreach (var t in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(t))
                    throw new System.InvalidOperationException(
                        $"Schemaschritt {Nr}: Die Tabelle {t} fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Unlike in Offen, this lookup is not wrapped in a try block, so lookup errors reach
            // the caller.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TAB, s.Name)).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - Komfortwerte je Gebaeude; nichts zu tun");
                return 0;
            }

            // All ALTER statements share one transaction: if one fails, Rollback undoes the others
            // and the exception is rethrown, so a partial set is never committed.
            using var vorgang = DataRepository.Vorgang();
            try
            {
                foreach (var s in offen)
                    vorgang.Ausfuehren(Anlegen(s));
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }

            // Reports how many columns were added out of the total, e.g. "3 von 5" when two
            // already existed.
            bericht?.Add($"{offen.Count.ToString(System.Globalization.CultureInfo.InvariantCulture)}" +
                $" von {SPALTEN.Count.ToString(System.Globalization.CultureInfo.InvariantCulture)}" +
                " Komfortspalte(n) an Tab_ErgebnisGebaeude angelegt (leer)");
            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf liest die"
                + " Tabelle nicht und bleibt byte-gleich");
            // Returns the number of columns added, from 1 to 5 on this path.
            return offen.Count;
        }
    }
}
