/*
 * Adds five nullable, non-negative result columns. Two go to Tab_ErgebnisEnergiebedarf for cooling
 * demand split by building and load profile, and three go to Tab_ErgebnisSolarthermie for solar
 * heat used directly, charged into the buffer and drawn from it. The class also writes values into
 * these columns. Ausfuehren is the schema step that can be rerun: it requires both tables, adds
 * only the missing columns in one transaction and leaves existing rows unchanged. EnergieSchreiben
 * and SolarSchreiben update single rows by ID through a transaction the caller passes in. They do
 * nothing unless the caller states that the columns exist; EnergieVorhanden and SolarVorhanden
 * provide that check for each table.
 */
using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Lastenheft 5.9.2 und 5.9.5: der Kältebedarf wird je Zeile des Energiebedarfs getrennt nach Gebäude und
    /// Lastgang abgelegt, die Solarthermie der Wärmeerzeugung getrennt nach Direktnutzung, Pufferladung und
    /// Entnahme aus dem Puffer.
    /// </summary>
    public static class ErgebnisHerkunftPufferwegSchema
    {
        /// <summary>
        /// Schrittnummer.
        /// </summary>
        public const int SCHRITT = 257;

        public const string TAB_ENERGIE = "Tab_ErgebnisEnergiebedarf";
        public const string TAB_SOLAR = "Tab_ErgebnisSolarthermie";

        public const string SPALTE_KAELTE_GEBAEUDE = "Kaeltebedarf_Gebaeude_MWh";
        public const string SPALTE_KAELTE_LASTGANG = "Kaeltebedarf_Lastgang_MWh";

        public const string SPALTE_SOLAR_DIREKT = "Solar_Direkt_MWh";
        public const string SPALTE_SOLAR_PUFFERLADUNG = "Solar_Pufferladung_MWh";
        public const string SPALTE_SOLAR_AUS_PUFFER = "Solar_AusPuffer_MWh";

        /// <summary>
        /// Table and column names are written out here instead of being taken from the constants
        /// above, so a renamed constant must be changed here as well; the unnamed ? placeholders
        /// match the order of the parameter arrays below, with ID last.
        /// </summary>
        private const string SQL_ENERGIE =
            "UPDATE Tab_ErgebnisEnergiebedarf SET Kaeltebedarf_Gebaeude_MWh = ?,"
            + " Kaeltebedarf_Lastgang_MWh = ? WHERE ID = ?";

        private const string SQL_SOLAR =
            "UPDATE Tab_ErgebnisSolarthermie SET Solar_Direkt_MWh = ?, Solar_Pufferladung_MWh = ?,"
            + " Solar_AusPuffer_MWh = ? WHERE ID = ?";

        /// <summary>Datenbindung aller anzulegenden Teile.</summary>
        public static System.Collections.Generic.IReadOnlyList<string> Voraussetzungen()
        {
            // Both tables must exist before any column is added to either.
            return new[] { TAB_ENERGIE, TAB_SOLAR };
        }

        /// <summary>Nachweis der Vollständigkeit der Ergebnisseite.</summary>
        public static bool Vollstaendig()
        {
            // Checks columns only, not tables; a missing table appears as a missing column or as
            // an error, and both give false.
            return SPALTEN.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>True ergibt nachgeprüft Vollständigkeit (Energie).</summary>
        public static bool EnergieVorhanden()
        {
            return SPALTEN_ENERGIE.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>True ergibt nachgeprüft Vollständigkeit (Solar).</summary>
        public static bool SolarVorhanden()
        {
            return SPALTEN_SOLAR.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>Nachweis der Vorhandensein.</summary>
        private static bool Vorhanden(string tabelle, string spalte)
        {
            // Any lookup error counts as absent, so these checks do not throw.
            try { return DataRepository.SpalteVorhanden(tabelle, spalte); }
            catch (System.Exception) { return false; }
        }

        /// <summary>
        /// Turns a value into a parameter. Null, NaN and infinities become DBNull, negatives are
        /// clamped to 0, and everything else is rounded to two places away from zero, e.g. -0.4
        /// gives 0 and 2.125 gives 2.13.
        /// </summary>
        private static object Wert(double? x)
        {
            return x.HasValue && !double.IsNaN(x.Value) && !double.IsInfinity(x.Value)
                ? (object)System.Math.Round(System.Math.Max(0d, x.Value), 2, System.MidpointRounding.AwayFromZero)
                : DBNull.Value;
        }

        /// <summary>
        /// Schreibt den Kältebedarf von Gebäude und Lastgang in die Zeile des Energiebedarfs.
        /// </summary>
        public static void EnergieSchreiben(DbVorgang v, bool vorhanden, int id, ErgebnisEnergiebedarfModel e)
        {
            // Returns without writing when the columns are flagged absent, when there is no
            // transaction or model, or when both values are null; if only one value is set, the
            // other column is written as NULL.
            if (!vorhanden || v == null || e == null
             || (!e.KaeltebedarfGebaeudeMwh.HasValue && !e.KaeltebedarfLastgangMwh.HasValue))
                return;
            v.Ausfuehren(
                SQL_ENERGIE,
                new[]
                {
                    new DbParam("@kg", DbParamTyp.Double) { Wert = Wert(e.KaeltebedarfGebaeudeMwh) },
                    new DbParam("@kl", DbParamTyp.Double) { Wert = Wert(e.KaeltebedarfLastgangMwh) },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = id }
                });
        }

        /// <summary>
        /// Schreibt Solar Direkt, Solar Pufferladung und Solar Aus-Puffer unter die Solarthermie der Wärmeerzeugung.
        /// </summary>
        public static void SolarSchreiben(DbVorgang v, bool vorhanden, int id, ErgebnisSolarthermieModel s)
        {
            // Writes only when at least one of the three solar values is set; unset values are
            // stored as NULL and replace whatever the row held.
            if (!vorhanden || v == null || s == null
             || (!s.DirektMwh.HasValue && !s.PufferladungMwh.HasValue && !s.AusPufferMwh.HasValue))
                return;
            v.Ausfuehren(
                SQL_SOLAR,
                new[]
                {
                    new DbParam("@sd", DbParamTyp.Double) { Wert = Wert(s.DirektMwh) },
                    new DbParam("@sl", DbParamTyp.Double) { Wert = Wert(s.PufferladungMwh) },
                    new DbParam("@sa", DbParamTyp.Double) { Wert = Wert(s.AusPufferMwh) },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = id }
                });
        }

        /// <summary>
        /// Q wraps a name in double quotes; NichtNegativ yields a REAL column whose check allows
        /// NULL or values of 0 and above, e.g. REAL CHECK ("X" IS NULL OR "X" &gt;= 0) for a column
        /// X.
        /// </summary>
        private static string Q(string s) { return "\"" + s + "\""; }
        private static string NichtNegativ(string s) { return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)"; }

        /// <summary>Anlegung einer einzelnen Spalte.</summary>
        public static string Anlegen((string Tabelle, string Spalte, string Deklaration) s)
            => KaelteWaermeKopplungSchema.Anlegen(s);

        /// <summary>
        /// Der Schritt selbst. An Bestandsdaten schreibt er nicht, der Referenzlauf bleibt byte-gleich.
        /// </summary>
        public static int Ausfuehren(System.Collections.Generic.IList<string> bericht)
        {
            foreach (var tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                    throw new System.InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + tab + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Missing columns are collected across both tables in SPALTEN order, energy columns
            // first; lookup errors are not caught here.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - Ergebnisspalten Kaelte-Herkunft und Solar-Pufferweg; nichts zu tun");
                return 0;
            }

            // One transaction covers both tables: a failure rolls back every column added in this
            // run and rethrows the error.
            using var vorgang = DataRepository.Vorgang();
            try
            {
                foreach (var s in offen)
                {
                    vorgang.Ausfuehren(Anlegen(s));
                    // Reports each column as its statement runs; after a rollback these lines stay
                    // in bericht even though none of the columns were kept.
                    bericht?.Add(s.Tabelle + "." + s.Spalte + " angelegt (leer)");
                }
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }

            bericht?.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Returns how many columns were added, from 1 to 5 on this path.
            return offen.Count;
        }

        /// <summary>
        /// Step number 257 as invariant text for the error message.
        /// </summary>
        private static string Nr
        {
            get { return SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>Zurück geben die Spaltenkonstanten Energie.</summary>
        public static readonly System.Collections.Generic.IReadOnlyList
            <(string Tabelle, string Spalte, string Deklaration)> SPALTEN_ENERGIE
            = new[]
            {
                ("Tab_ErgebnisEnergiebedarf", SPALTE_KAELTE_GEBAEUDE,
                    NichtNegativ(SPALTE_KAELTE_GEBAEUDE)),
                ("Tab_ErgebnisEnergiebedarf", SPALTE_KAELTE_LASTGANG,
                    NichtNegativ(SPALTE_KAELTE_LASTGANG))
            };

        /// <summary>Zurück geben die Spaltenkonstanten Solar.</summary>
        public static readonly System.Collections.Generic.IReadOnlyList
            <(string Tabelle, string Spalte, string Deklaration)> SPALTEN_SOLAR
            = new[]
            {
                ("Tab_ErgebnisSolarthermie", SPALTE_SOLAR_DIREKT,
                    NichtNegativ(SPALTE_SOLAR_DIREKT)),
                ("Tab_ErgebnisSolarthermie", SPALTE_SOLAR_PUFFERLADUNG,
                    NichtNegativ(SPALTE_SOLAR_PUFFERLADUNG)),
                ("Tab_ErgebnisSolarthermie", SPALTE_SOLAR_AUS_PUFFER,
                    NichtNegativ(SPALTE_SOLAR_AUS_PUFFER))
            };

        /// <summary>
        /// Static fields are initialised in textual order, so SPALTEN must stay below
        /// SPALTEN_ENERGIE and SPALTEN_SOLAR; placed above them, it would concatenate lists that
        /// are not yet set, and the type would fail to initialise.
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList
            <(string Tabelle, string Spalte, string Deklaration)> SPALTEN
            = SPALTEN_ENERGIE.Concat(SPALTEN_SOLAR).ToArray();
    }
}
