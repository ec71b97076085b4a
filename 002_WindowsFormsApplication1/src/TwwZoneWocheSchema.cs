using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt <see cref="SCHRITT"/> - Wochengang je Nutzungsbereich.
    ///
    /// <para>Ergaenzt Tab_TwwZone um sieben Spalten Woche_1..Woche_7, eine je
    /// Wochentag. Die Spalten bleiben leer angelegt; an Bestandsdaten wird nichts
    /// geschrieben.</para>
    /// </summary>
    public static class TwwZoneWocheSchema
    {
        public const int SCHRITT = 315;

        /// <summary>
        /// This is the same table as in step 224, so this step runs on Tab_TwwZone after its
        /// rebuild.
        /// </summary>
        public const string TAB_ZONE = DataRepository.TAB_TWW_ZONE;

        public const int WOCHENTAGE = 7;

        public static string Spalte(int tag)
        {
            // Tag runs from 1 to 7. The method itself does not check the range.
            return "Woche_" + tag.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Die sieben Wochengangspalten Woche_1..Woche_7.</summary>
        public static IReadOnlyList<string> SPALTEN { get; } =
            Enumerable.Range(1, WOCHENTAGE).Select(Spalte).ToArray();

        /// <summary>
        /// REAL mit CHECK: leer erlaubt, sonst nicht negativ.
        /// </summary>
        public static string Typ(string spalte)
        {
            // NULL is allowed alongside the check because the column is added without a default.
            // Existing rows then hold NULL, which has to satisfy the CHECK.
            return "REAL CHECK (\"" + spalte + "\" IS NULL OR \"" + spalte + "\" >= 0)";
        }

        public static string SqlAnlegen(string spalte)
        {
            return "ALTER TABLE \"" + TAB_ZONE + "\" ADD COLUMN \"" + spalte + "\" " + Typ(spalte);
        }

        /// <summary>Leer, oder endlich und nicht negativ.</summary>
        public static bool Zulaessig(double? wert)
        {
            // This mirrors the column CHECK and also rejects NaN and Infinity. REAL can store
            // Infinity, and Infinity >= 0 would pass the CHECK.
            return !wert.HasValue || (!double.IsNaN(wert.Value) && !double.IsInfinity(wert.Value) && wert.Value >= 0);
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new[] { TAB_ZONE };
        }

        /// <summary>
        /// Lesbar heisst: alle sieben Spalten sind vorhanden.
        /// </summary>
        public static bool Lesbar()
        {
            return Offen() == 0;
        }

        /// <summary>0 vollstaendig, die Zahl fehlender Spalten sonst, -1 wenn die Tabelle fehlt.</summary>
        public static int Offen()
        {
            // -1 keeps a missing table apart from a finished state, so Vollstaendig is false in
            // that case.
            if (!DataRepository.TabelleVorhanden(TAB_ZONE))
                return -1;
            return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TAB_ZONE, s));
        }

        public static bool Vollstaendig()
        {
            return Offen() == 0;
        }

        /// <summary>
        /// Wie viele Zonen mindestens einen Wochengangwert tragen; 0, solange die
        /// Spalten nicht vollstaendig sind.
        /// </summary>
        public static int ZonenMitWert()
        {
            // The query names all seven columns, so it would fail if any of them were missing.
            if (!Lesbar())
                return 0;
            var ergebnis = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + DataRepository.TAB_TWW_ZONE + " WHERE " +
                string.Join(" OR ", SPALTEN.Select(s => s + " IS NOT NULL")));
            return ergebnis == null || ergebnis == DBNull.Value
                ? 0
                : Convert.ToInt32(ergebnis, CultureInfo.InvariantCulture);
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only the missing columns are added, so a partial earlier run gets completed rather
            // than failing on a duplicate column.
            var fehlend = SPALTEN
                .Where(s => !DataRepository.SpalteVorhanden(TAB_ZONE, s))
                .ToList();

            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - Wochengang je Nutzungsbereich; nichts zu tun");
                return 0;
            }

            // Pro Spalte ein eigenes ALTER TABLE; Bestandszeilen bleiben unberuehrt.
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    // Each ADD COLUMN with a CHECK and no default leaves existing rows as NULL,
                    // which the CHECK allows.
                    foreach (string s in fehlend)
                        v.Ausfuehren(SqlAnlegen(s));
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }

            if (bericht != null)
            {
                bericht.Add(TAB_ZONE + "." + string.Join(", ", fehlend) + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten; leer gilt der Wochengang der Nutzungsart, der Referenzlauf bleibt byte-gleich");
            }
            // The return value is the number of columns added in this run, from 0 to 7.
            return fehlend.Count;
        }

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
    }
}
