using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema der Tab_Bauteil-Spalten für den verschattbaren Sonnenschutz.
    /// Diese Klasse legt die fünf Spalten an: einmal, idempotent, rückumkehrbar; an den
    /// Bestandsdaten ändert sich dadurch nichts, weil jeder neue F_C leer ist.
    /// </summary>
    public static class FensterSonnenschutzSchema
    {
        /// <summary>Schrittnummer für Berichte und Anzeige.</summary>
        public const int SCHRITT = 275;

        /// <summary>Name der erweiterten Bauteiltabelle.</summary>
        public const string TABELLE = "Tab_Bauteil";

        /// <summary>Fensteranteil der Direktstrahlung, Dezimalbruch im Intervall [0;1].</summary>
        public const string SPALTE_FC_DIREKT = "Sonnenschutz_Fc_Direkt";

        /// <summary>Fensteranteil der Diffusstrahlung, Dezimalbruch im Intervall [0;1].</summary>
        public const string SPALTE_FC_DIFFUS = "Sonnenschutz_Fc_Diffus";

        /// <summary>Schaltwert: wirkt der Schutz strahlungsabhängig? STRAHLUNG oder DAUERND (leer = nicht zugeordnet).</summary>
        public const string SPALTE_STEUERUNG = "Sonnenschutz_Steuerung";

        /// <summary>Schwelle der Strahlung in W/m2 (leer = keine Schwelle).</summary>
        public const string SPALTE_SCHWELLE = "Sonnenschutz_Schwelle_Wm2";

        /// <summary>Herkunft des Wertes.</summary>
        public const string SPALTE_HERKUNFT = "Sonnenschutz_Herkunft";

        /// <summary>Steuerungswerte: nur bei Sonnenstrahlung wirksam.</summary>
        public const string STEUERUNG_STRAHLUNG = "STRAHLUNG";

        /// <summary>Steuerungswerte: immer wirksam.</summary>
        public const string STEUERUNG_DAUERND = "DAUERND";

        /// <summary>F_C im Intervall [0;1] (Dezimalbruch).</summary>
        public const double FC_MIN = 0.0, FC_MAX = 1.0;

        /// <summary>Vorgabe der Strahlungsschwelle in W/m2.</summary>
        public const double SCHWELLE_VORGABE = 200.0;

        /// <summary>Zulässige Steuerungswerte.</summary>
        public static readonly IReadOnlyList<string> STEUERUNGEN = new[] { STEUERUNG_STRAHLUNG, STEUERUNG_DAUERND };

        /// <summary>Die fünf Spalten des Sonnenschutzes in Anlegereihenfolge.</summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[]
        {
            SPALTE_FC_DIREKT, SPALTE_FC_DIFFUS, SPALTE_STEUERUNG, SPALTE_SCHWELLE, SPALTE_HERKUNFT
        };

        /// <summary>
        /// Schwellenwert der Strahlung. Leere Eingaben gelten als ungünstig: unbekannte
        /// Orientierung wird als unbestimmt weitergegeben, unbekannte Neigung wie senkrecht.
        /// </summary>
        public static double SchwelleVorgabe(double? azimutGrad, double? neigungGrad, bool nichtwohn)
            => GebaeudeFestwerte.SonnenschutzSchwelleVorgabe(
                azimutGrad ?? double.NaN, neigungGrad ?? 90.0, nichtwohn);

        /// <summary>Ob die Fläche im Nordsektor liegt. Die Abgrenzung selbst trägt GebaeudeFestwerte.SonnenschutzNordsektor.</summary>
        public static bool Nordsektor(double? azimutGrad, double? neigungGrad)
            => GebaeudeFestwerte.SonnenschutzNordsektor(azimutGrad ?? double.NaN, neigungGrad ?? 90.0);

        /// <summary>Ob die Verwendung ein Nichtwohngebäude bezeichnet.</summary>
        public static bool Nichtwohngebaeude(string verwendung)
            => GebaeudeFestwerte.Nichtwohngebaeude(verwendung);

        /// <summary>Prüfmenge der Herkunft.</summary>
        public static IReadOnlyList<string> WERTE => DbWerte.HERKUENFTE;

        // Bezeichner in doppelten Anführungszeichen.
        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>
        /// Both shading fractions share this check. NULL passes so existing rows stay valid, and
        /// the bounds are inclusive: 0.35 passes, 1.2 is rejected by the database.
        /// </summary>
        private static string TypAnteil(string spalte)
            => "REAL CHECK (" + Q(spalte) + " IS NULL OR (" + Q(spalte) + " >= 0 AND " + Q(spalte) + " <= 1))";

        /// <summary>Spaltentyp mit seinen Wertprüfungen.</summary>
        public static string Typ(string spalte)
        {
            // Only the five names in SPALTEN have a type here, and any other name throws. A column
            // added to SPALTEN needs its own case.
            switch (spalte)
            {
                case SPALTE_FC_DIREKT:
                case SPALTE_FC_DIFFUS:
                    return TypAnteil(spalte);
                case SPALTE_STEUERUNG:
                    // The allowed texts come from STEUERUNGEN, so the CHECK list reads
                    // 'STRAHLUNG','DAUERND'. NULL stays allowed for "not assigned".
                    return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte)
                         + " IN (" + string.Join(",", STEUERUNGEN.Select(w => "'" + w + "'")) + "))";
                case SPALTE_SCHWELLE:
                    // The threshold must be strictly positive, so zero is rejected. NULL means no
                    // threshold.
                    return "REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " > 0)";
                case SPALTE_HERKUNFT:
                    // The list is read from DbWerte.HERKUENFTE when the statement is built. The
                    // CHECK keeps the values of that moment, and later changes to the list do not
                    // reach an existing column.
                    return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte)
                         + " IN (" + string.Join(",", WERTE.Select(w => "'" + w + "'")) + "))";
                default:
                    throw new ArgumentException("Unbekannte Spalte des Sonnenschutzes: " + spalte, "spalte");
            }
        }

        /// <summary>Legt eine Spalte an (nullbar, ohne Standardwert).</summary>
        public static string Anlegen(string spalte) => "ALTER TABLE " + Q(TABELLE) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);

        /// <summary>Tabellen, die vor diesem Schritt vorhanden sein müssen.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

        /// <summary>Anzahl der noch fehlenden Spalten (-1 bei fehlender Tabelle).</summary>
        public static int Offen()
        {
            // -1 keeps a missing table apart from a complete one (0), so a negative count must not
            // be read as "nothing missing".
            if (!DataRepository.TabelleVorhanden(TABELLE)) return -1;
            return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TABELLE, s));
        }

        /// <summary>
        /// A missing table gives -1 and therefore counts as incomplete.
        /// </summary>
        public static bool Vollstaendig() => Offen() == 0;

        // Erfolgreiche Probe je Datenbankpfad seit dem letzten ProbeVerwerfen.
        private static readonly object _sperre = new object();
        /// <summary>
        /// Path of the last successful probe. Null means nothing is remembered.
        /// </summary>
        private static string _pfadLesbar;

        /// <summary>Sind die fünf Spalten des Sonnenschutzes vorhanden? Eine erfolgreiche Probe wird je Datenbankpfad gemerkt, bis <see cref="ProbeVerwerfen"/> sie verwirft.</summary>
        public static bool Lesbar()
        {
            string pfad;
            // A failing or null path lookup becomes an empty string, which never takes the
            // shortcut below, so the probe runs every time.
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { pfad = ""; }

            lock (_sperre)
            {
                // Paths are compared ignoring case. Only success is remembered, so a failed probe
                // is repeated on the next call.
                if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            // Runs outside the lock so database queries never hold _sperre. Two threads may probe
            // at once, which only repeats the check.
            bool ok = Vollstaendig();
            if (ok)
                lock (_sperre) { _pfadLesbar = pfad; }
            return ok;
        }

        /// <summary>Die gemerkte Probe verwerfen, damit eine neu angelegte Spalte erkannt wird.</summary>
        public static void ProbeVerwerfen()
        {
            lock (_sperre) { _pfadLesbar = null; }
        }

        /// <summary>
        /// Legt die fehlenden Spalten in einem Vorgang an. Idempotent: vorhandene Spalten
        /// sind der Leerlauf, der nichts schreibt. Gibt die Zahl der angelegten Spalten zurück.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Fails rather than creating the table, because this step only extends an existing
            // one.
            if (!DataRepository.TabelleVorhanden(TABELLE))
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle Tab_Bauteil fehlt; ein frueherer Schritt ist nicht gelaufen.");
            // Computed before any transaction, so a complete schema returns without opening one.
            var fehlend = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s)).ToList();
            if (fehlend.Count == 0)
            {
                if (bericht != null) bericht.Add("steht bereits - die fuenf Spalten des Sonnenschutzes an Tab_Bauteil; nichts zu tun");
                return 0;
            }
            // All missing columns are added in one transaction: either all of them appear or,
            // after rollback, none.
            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (string s in fehlend)
                        v.Ausfuehren(Anlegen(s));
                    v.Commit();
                }
                catch
                {
                    // Rollback, then rethrow, so the caller sees the original exception and no
                    // partial set of columns remains.
                    v.Rollback();
                    throw;
                }
            }
            // Cleared only after commit, so Lesbar probes again and finds the new columns.
            ProbeVerwerfen();
            if (bericht != null)
            {
                // Lists only the columns created now. If three already existed, two lines appear.
                foreach (string s in fehlend) bericht.Add("Tab_Bauteil." + s + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leerer F_C heisst kein Sonnenschutz, der Referenzlauf bleibt gleich");
            }
            // Between 1 and 5 here. 0 comes only from the early return.
            return fehlend.Count;
        }

        /// <summary>Schrittnummer als Text für Ausnahmetexte und Berichte.</summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
