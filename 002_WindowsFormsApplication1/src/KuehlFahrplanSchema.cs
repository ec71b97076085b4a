using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schritt 323: die Spalte <c>Fahrplan_Begrenzt_Stunden_Kuehlung</c> an
    /// <c>Tab_ErgebnisEnergiebedarf</c>. Nullbar; <c>NULL</c> heisst "nicht erhoben".
    /// Genau ein <c>ADD COLUMN</c>.
    /// </summary>
    public static class KuehlFahrplanSchema
    {
        /// <summary>Schrittnummer, die diese Datei anmeldet.</summary>
        public const int SCHRITT_ANGEMELDET = 323;

        /// <summary>Nummer des vorangehenden Schritts.</summary>
        public const int VORGAENGER = 322;

        public const int SCHRITT = 323;
        public const string TAB = "Tab_ErgebnisEnergiebedarf";
        public const string SPALTE = "Fahrplan_Begrenzt_Stunden_Kuehlung";

        /// <summary>SQL-Typ der Spalte (Stunden).</summary>
        public static string Typ
        {
            get { return AnlagenfahrplanSchema.Stunden(SPALTE); }
        }

        private static string Nr
        {
            get { return SCHRITT.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Tabellen, die vorher vorhanden sein muessen.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            return new string[] { TAB };
        }

        /// <summary>Das SQL des Schritts. Ein Eintrag, genau ein <c>ADD COLUMN</c>.</summary>
        public static string SqlAnlegen()
        {
            // No DEFAULT is given, so SQLite fills every existing row with NULL, which here means
            // "nicht erhoben".
            return "ALTER TABLE \"" + TAB + "\" ADD COLUMN \"" + SPALTE + "\" " + Typ;
        }

        /// <summary>Steht die Spalte in der Datenbank.</summary>
        public static bool Vollstaendig()
        {
            try
            {
                // Any exception, including one from a failing query, is reported as false, the
                // same as a missing column.
                return DataRepository.TabelleVorhanden(TAB) && DataRepository.SpalteVorhanden(TAB, SPALTE);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Wieviele Zeilen den Wert tragen (nullbar, <c>NULL</c> = nicht erhoben).</summary>
        public static int ZeilenMitWert()
        {
            // Counts non-NULL rows only; right after the column is added this is 0.
            return Convert.ToInt32(
                DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"" + TAB + "\" WHERE \"" + SPALTE + "\" IS NOT NULL"),
                CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Legt die Spalte an, falls sie fehlt. Liefert 1, wenn angelegt, sonst 0.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Prerequisites are checked first so that a missing table fails with a message naming
            // this step, not with a bare ALTER error.
            foreach (string benoetigt in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(benoetigt))
                {
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + benoetigt + " fehlt; ein frueherer "
                        + "Schritt ist nicht gelaufen.");
                }
            }

            // Checked before the ALTER so the step can run again: SQLite rejects adding a column
            // that already exists, so a rerun returns 0 instead of failing.
            if (DataRepository.SpalteVorhanden(TAB, SPALTE))
            {
                if (bericht != null)
                {
                    bericht.Add(
                        "steht bereits - " + SPALTE + " an " + TAB + "; nichts zu tun");
                }
                return 0;
            }

            // A false result throws, so a failed ALTER is never reported as 1.
            if (!DataRepository.ExecuteSQL(SqlAnlegen()))
            {
                throw new InvalidOperationException(
                    "Schemaschritt " + Nr + ": " + SPALTE + " an " + TAB + " konnte nicht angelegt werden.");
            }
            if (bericht != null)
            {
                bericht.Add(
                    SPALTE + " an " + TAB + " angelegt (NULL = nicht erhoben)");
            }
            return 1;
        }
    }
}
