using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 320 - die Verwendung des Lastgangs:
    /// Tab_Waermebedarf_STAMM.Verwendung mit den Werten WAERME, KAELTE, BEIDE und
    /// NULL als Leerzustand. Der Schritt legt die Spalte an, falls sie fehlt, und
    /// kennzeichnet Bestandszeilen ohne Wert als WAERME.
    /// </summary>
    public static class LastgangVerwendungSchema
    {
        /// <summary>Die angemeldete Schrittnummer.</summary>
        public const int SCHRITT_ANGEMELDET = 320;
        /// <summary>Der Vorgaengerschritt.</summary>
        public const int VORGAENGER = 319;
        public const int SCHRITT = 320;
        public const string TABELLE = "Tab_Waermebedarf_STAMM";
        public const string SPALTE = "Verwendung";

        /// <summary>Die Spaltenvereinbarung mit ihrer Wertepruefung.</summary>
        public const string TYP = "TEXT CHECK (\"" + SPALTE + "\" IS NULL OR \"" + SPALTE
            + "\" IN ('WAERME','KAELTE','BEIDE'))";
        /// <summary>Die Anlage der Spalte.</summary>
        public const string SQL_ANLEGEN = "ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" " + TYP;
        /// <summary>Die Bestandsmigration: Zeilen ohne Wert erhalten den Parameterwert.</summary>
        public const string SQL_BESTAND = "UPDATE \"" + TABELLE + "\" SET \"" + SPALTE
            + "\" = ? WHERE \"" + SPALTE + "\" IS NULL";

        /// <summary>Der Wert, auf den ein leerer oder unbekannter Eintrag faellt.</summary>
        public const string RUHEWERT = "WAERME";

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Null and empty are accepted because NULL is the empty state that the column CHECK
        /// admits. The comparison is case-sensitive, so "waerme" is rejected.
        /// </summary>
        public static bool Zulaessig(string wert)
        {
            if (string.IsNullOrEmpty(wert)) return true;
            return WERTE.Contains(wert);
        }

        /// <summary>Ein leerer oder unbekannter Wert gilt als <see cref="RUHEWERT"/>.</summary>
        public static string Bedeutung(string wert)
            => string.IsNullOrEmpty(wert) || !WERTE.Contains(wert) ? RUHEWERT : wert;

        /// <summary>Wahr fuer KAELTE und BEIDE.</summary>
        public static bool FuerKaelte(string wert)
        {
            var bedeutung = Bedeutung(wert);
            return bedeutung == "KAELTE" || bedeutung == "BEIDE";
        }

        /// <summary>Die Vorgabe neuer Zeilen: WAERME, bei reiner Kuehlung KAELTE.</summary>
        public static string Vorgabe(bool nurKuehlung) => nurKuehlung ? "KAELTE" : RUHEWERT;

        /// <summary>
        /// This list has to match the IN list in TYP. A value accepted here but missing there would
        /// fail the CHECK on write.
        /// </summary>
        public static IReadOnlyList<string> WERTE { get; } = new[] { "WAERME", "KAELTE", "BEIDE" };

        public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

        public static bool Lesbar()
        {
            try { return DataRepository.SpalteVorhanden(TABELLE, SPALTE); }
            catch (Exception) { return false; }
        }

        public static int OhneKennzeichnung()
        {
            // -1 means the column does not exist yet, which is different from 0 unmarked rows.
            if (!Lesbar()) return -1;
            var wert = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Waermebedarf_STAMM\" WHERE \"Verwendung\" IS NULL");
            // A null or DBNull scalar counts as zero.
            return wert == null || wert == DBNull.Value
                ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }
        public static bool Vollstaendig() => Lesbar() && OhneKennzeichnung() == 0;

        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var v in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(v))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + v + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // The column check runs outside the transaction, but the UPDATE runs on every call. A
            // rerun therefore marks rows that have become NULL since. Rows holding KAELTE or BEIDE
            // are never touched.
            bool anlegen = !DataRepository.SpalteVorhanden(TABELLE, SPALTE);
            int gezaehlt;
            using (var g = DataRepository.Vorgang())
            {
                try
                {
                    // Adding the column and marking existing rows commit together. Rows of a
                    // freshly added column are NULL until the UPDATE sets them to WAERME.
                    if (anlegen) g.Ausfuehren(SQL_ANLEGEN);
                    gezaehlt = g.Ausfuehren(SQL_BESTAND, new DbParam("@w", DbParamTyp.VarWChar) { Wert = RUHEWERT });
                    g.Commit();
                }
                catch { g.Rollback(); throw; }
            }
            if (bericht != null)
            {
                bericht.Add(anlegen ? "Tab_Waermebedarf_STAMM.Verwendung angelegt" : "Spalte Verwendung steht bereits");
                bericht.Add(gezaehlt.ToString(CultureInfo.InvariantCulture)
                    + " Lastgang/Lastgaenge als WAERME gekennzeichnet; Pruefsummen unveraendert (Formatregel)");
            }
            // The result is 1 if the column was added, plus the updated rows. A new column with 12
            // rows returns 13. A negative count is clamped to 0.
            return (anlegen ? 1 : 0) + Math.Max(0, gezaehlt);
        }
    }
}
