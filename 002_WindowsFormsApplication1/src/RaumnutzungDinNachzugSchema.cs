/*
 * Brings the shipped DIN usage profiles in Tab_Raumnutzungsprofil up to their seed rows as a
 * numbered schema step. Offen and Vollstaendig count the rows that still differ, via Abweichend
 * and reading through DataRepository.GetDataTable. Ausfuehren walks the same rows through the
 * transaction's own reader and updates them inside that one transaction. Rows with imported values
 * get only their description, and rows without a seed are counted and skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schritt 326: die ausgelieferten DIN-Nutzungsprofile tragen die Saat vom
    /// 2026-11-01.
    /// <para>
    /// Nur ausgelieferte Profile ohne eingelesene Werte (ReadOnly = 1, Werte_Herkunft leer)
    /// erhalten Werte und Beschreibung der Saat; Profile mit eingelesenen Werten erhalten nur
    /// die Beschreibung. Duplikate des Anwenders und Projektkopien bleiben unberuehrt.
    /// </para>
    /// </summary>
    public static class RaumnutzungDinNachzugSchema
    {
        /// <summary>
        /// Both step constants carry 326.
        /// </summary>
        public const int SCHRITT_ANGEMELDET = 326;

        public const int VORGAENGER = 325;

        public const int SCHRITT = 326;

        /// <summary>
        /// Reuses the prerequisite tables of RaumnutzungDinWerteSchema unchanged.
        /// </summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return RaumnutzungDinWerteSchema.Voraussetzungen();
        }

        /// <summary>
        /// Abweichend ist, was am Bestand anders steht als in seiner Saat: die
        /// Beschreibung abweichend, oder ohne Herkunft die Wertespalten ungleich.
        /// Ohne Saatzeile ist nichts abweichend.
        /// </summary>
        private static bool Abweichend(RaumnutzungDinWerteSchema.Zeile z)
        {
            Raumnutzungsprofil s = z.Saat;
            if (s == null) return false;
            // The description counts for every row with a seed, so a row with imported values can
            // still be different.
            if (!string.Equals(z.Beschreibung, s.Beschreibung, StringComparison.Ordinal)) return true;
            // Values are compared only when Herkunft is null, because imported values are meant to
            // stay.
            return z.Herkunft == null && !RaumnutzungDinWerteSchema.WerteGleich(RaumnutzungDinWerteSchema.Werte(s), z.Werte);
        }

        /// <summary>Die Anzahl der DIN-Profile, die noch von der Saat abweichen; -1, wenn die Spalten nicht lesbar sind.</summary>
        public static int Offen()
        {
            // -1 keeps "not readable" apart from "nothing open", so Vollstaendig returns false in
            // that case.
            if (!RaumnutzungDinWerteSchema.Lesbar()) return -1;
            return RaumnutzungDinWerteSchema.Zeilen(DataRepository.GetDataTable).Count(Abweichend);
        }

        /// <summary>Vollständig: kein DIN-Profil weicht mehr von der Saat vom 2026-11-01 ab.</summary>
        public static bool Vollstaendig()
        {
            return Offen() == 0;
        }

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string t in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }
            // Checked before the transaction opens, so a missing column throws without writing
            // anything.
            if (!RaumnutzungNormwerteSchema.Lesbar())
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": Die Spalten des Schritts " + 220.ToString(CultureInfo.InvariantCulture) + " fehlen.");

            // n and b add up the row counts returned by the updates. versetzt, eingelesen and
            // gleich count the rows skipped for each reason.
            int n = 0, b = 0, eingelesen = 0, versetzt = 0, gleich = 0;
            using (DbVorgang vg = DataRepository.Vorgang())
            {
                try
                {
                    // Reads through vg.Lese so the reads run in the same transaction as the
                    // updates.
                    foreach (RaumnutzungDinWerteSchema.Zeile z in RaumnutzungDinWerteSchema.Zeilen(vg.Lese))
                    {
                        Raumnutzungsprofil s = z.Saat;
                        if (s == null)
                        {
                            versetzt++;
                            continue;
                        }
                        if (z.Herkunft != null)
                        {
                            eingelesen++;
                            if (!string.Equals(z.Beschreibung, s.Beschreibung, StringComparison.Ordinal))
                                b += vg.Ausfuehren(SQL_BESCHREIBUNG, new DbParam[] { new DbParam("@b", s.Beschreibung), new DbParam("@id", z.Id) });
                            continue;
                        }
                        if (!Abweichend(z))
                        {
                            gleich++;
                            continue;
                        }
                        // @b and @id are appended after the value parameters, matching the last
                        // two placeholders, Beschreibung and ID, in SQL_WERTE.
                        List<DbParam> pa = RaumnutzungDinWerteSchema.Wertparameter(s);
                        pa.Add(new DbParam("@b", s.Beschreibung));
                        pa.Add(new DbParam("@id", z.Id));
                        n += vg.Ausfuehren(SQL_WERTE, pa.ToArray());
                    }
                    vg.Commit();
                }
                catch
                {
                    // Any failure undoes every update of this run before the exception is
                    // rethrown.
                    vg.Rollback();
                    throw;
                }
            }

            if (bericht != null)
            {
                // Example: one row without a seed, one imported row with a different description
                // and one matching row give versetzt 1, eingelesen 1, b 1, gleich 1 and n 0. That
                // produces the detailed line, and the method returns 1.
                bericht.Add(
                    n == 0 && b == 0
                        ? "steht bereits - die ausgelieferten DIN-Nutzungsprofile tragen die Saat vom 2026-11-01; nichts zu tun"
                        : "Tab_Raumnutzungsprofil: " + n + " ausgeliefertes DIN-Profil(e) auf die Saat vom 2026-11-01 gehoben (Anhang A: Betriebszeiten, Feiertage, Kuehlen ausserhalb, Aussenluft je Person, Personen, Geraete, Hinweise), " + gleich + " standen bereits, " + eingelesen + " mit eingelesenen Werten unberuehrt (Beschreibung nachgezogen: " + b + "), " + versetzt + " ohne Saatzeile");
                bericht.Add("Duplikate des Anwenders und Projektkopien unberuehrt; kein Referenzprojekt nutzt ein Nutzungsprofil, der Referenzlauf bleibt byte-gleich");
            }

            // Only rows the database reports as changed count, so a row filtered out by the WHERE
            // clause adds 0.
            return n + b;
        }

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        private static readonly string Q_PROFIL = "\"Tab_Raumnutzungsprofil\"";

        /// <summary>
        /// The WHERE clause repeats the ReadOnly and Werte_Herkunft conditions, so rows that are
        /// not ReadOnly = 1 or already carry an origin are not changed.
        /// </summary>
        private static readonly string SQL_WERTE = "UPDATE " + Q_PROFIL
            + " SET " + string.Join(", ", RaumnutzungDinWerteSchema.Wertspalten.Select(s => "\"" + s + "\" = ?"))
            + ", \"Beschreibung\" = ? WHERE \"ID\" = ? AND \"ReadOnly\" = 1 AND \"Werte_Herkunft\" IS NULL";

        private static readonly string SQL_BESCHREIBUNG =
            "UPDATE " + Q_PROFIL + " SET \"Beschreibung\" = ? WHERE \"ID\" = ? AND \"ReadOnly\" = 1";
    }
}
