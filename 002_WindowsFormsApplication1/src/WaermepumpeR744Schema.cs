using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 301 - die R744-Tabellen und die Ruecklaufspalte der Kennlinien fuer die Waermepumpe;
    ///   fuer den Strombedarf von PVSim: doc/STROMBEDARF_WAERMEPUMPE.md.</summary>
    /// <remarks>Die Kaelte kennt diese Tabellen bereits seit dem Schritt 291; fuer die Waermepumpe fehlten sie. Die Tabellen sind
    ///   die der Kaelte, die Spalten dieselben - nur die Titel heissen Waermequelle, Vorlauf, Ruecklauf. Namen, Werteliste und Pruefungen
    ///   liegen bereits im Kern (KaeltemaschineR744Schema), die Klasse fuegt daher keine zweite Fachkenntnis hinzu, sondern bildet den
    ///   geltenden Stand nach und legt ihn additiv an; eine Aenderung dort steht NACH den Migrationen, nie an ihrer Stelle.
    ///   Ruecklauf ist nullbar: ohne den Wert wird der Vorlauf minus 5 K geprueft. Ein Wertebestand entsteht erst durch die
    ///   Simulation je Anlage - dieser Schritt speichert keinen einzigen, auch keine Saat.</remarks>
    public static class WaermepumpeR744Schema
    {
        /// <summary>Ordnungsnummer des Schemaschritts (LaufendeNummer).</summary>
        public const int SCHRITT = 301;
        /// <summary>Der Schritt, auf den er aufbaut: der Entwurf liegt vorher.</summary>
        public const int VORGAENGER = 300;

        /// <summary>Tabellenname der Stammwerte.</summary>
        public const string TAB_STAMM = "Tab_WP_R744_STAMM";
        /// <summary>Tabellenname der Projektkopie.</summary>
        public const string TAB_PROJEKT = "Tab_WP_R744";
        /// <summary>Der Stamm, den beide referenzieren.</summary>
        public const string TAB_WP_STAMM = "Tab_WP_STAMM";
        /// <summary>Das Projektstueck, gegen das die Projektzeile prueft.</summary>
        public const string TAB_WP = "Tab_WP";
        /// <summary>Die Simulationsdaten der Anlage.</summary>
        public const string TAB_KENNDATEN = "Tab_Kenndaten";
        /// <summary>Die Stammdaten der Waermepumpe.</summary>
        public const string TAB_KENNDATEN_STAMM = "Tab_Kenndaten_STAMM";

        /// <summary>Die Schluesselspalte, die an beiden R744-Tabellen vorhanden sein muss.</summary>
        public const string SPALTE_ID_WP = "ID_WP";
        /// <summary>Die neu angelegte Ruecklauf-Soll-Spalte.</summary>
        public const string SPALTE_KENNDATEN_RUECKLAUF = "Ruecklauf";

        /// <summary>Prozessweg des Kaeltemittelkreislaufs.</summary>
        public const string SPALTE_KREISPROZESS_WEG = "Kreisprozess_Weg";
        /// <summary>Gaskuehler-Approach; Waermetauscher liefern dem Vorlauf von der Wand her, als Differenz der Eintrittstemperaturen.</summary>
        public const string SPALTE_GASKUEHLER_APPROACH = "Gaskuehler_Approach_K";
        /// <summary>Pinch (QLog); ein Zwischenkreis traegt eine groessere Temperaturdifferenz.</summary>
        public const string SPALTE_PINCH = "Pinch_K";
        /// <summary>Feste Graedigkeit des Verdampfers (nicht Pinch; doc/anpassung.md unterscheidet beides).</summary>
        public const string SPALTE_VERDAMPFER_GRAEDIGKEIT = "Verdampfer_Graedigkeit_K";
        /// <summary>Heissgasueberhitzung am Verdichteraustritt im unterkritischen Weg.</summary>
        public const string SPALTE_UEBERHITZUNG = "Ueberhitzung_K";
        /// <summary>Liquide Unterkuehlung am Ende der Kondensation; ohne Niveau kommt 0 in Frage.</summary>
        public const string SPALTE_UNTERKUEHLUNG = "Unterkuehlung_K";
        /// <summary>Hochdruckgrenze in bar; transkritisches CO2 liegt haeufig ueber 100.</summary>
        public const string SPALTE_HOCHDRUCK_MAX = "Hochdruck_Max_bar";
        /// <summary>Isentropenwirkungsgrad a + b*Teta/100.</summary>
        public const string SPALTE_ETAIS_A = "EtaIs_a";
        /// <summary>Isentropenwirkungsgrad b*Teta/100.</summary>
        public const string SPALTE_ETAIS_B = "EtaIs_b";
        /// <summary>Liefergradfaktor a + b*Teta/100.</summary>
        public const string SPALTE_LAMBDAV_A = "LambdaV_a";
        /// <summary>Liefergradfaktor b*Teta/100.</summary>
        public const string SPALTE_LAMBDAV_B = "LambdaV_b";
        /// <summary>Kompressorgrenze.</summary>
        public const string SPALTE_DRUCKVERHAELTNIS_MAX = "Druckverhaeltnis_Max";

        /// <summary>Nennpunkt fuer die Einordnung der Kennlinie.</summary>
        public const string SPALTE_NENN_QUELLE = "Nenn_Quelle_C";
        /// <summary>Nennvorlauf; nullbar.</summary>
        public const string SPALTE_NENN_VORLAUF = "Nenn_Vorlauf_C";
        /// <summary>Nennruecklauf; nullbar.</summary>
        public const string SPALTE_NENN_RUECKLAUF = "Nenn_Ruecklauf_C";

        /// <summary>Obergrenze des Gueteverhaeltnisses.</summary>
        public const string SPALTE_GUETEGRAD_MAX = "Guetegrad_Max";
        /// <summary>Anpassung an den realen Zweck und Betrieb.</summary>
        public const string SPALTE_VARIANTENFAKTOR = "Variantenfaktor";
        /// <summary>R744-Systemvariante.</summary>
        public const string SPALTE_SYSTEMVARIANTE = "Systemvariante";
        /// <summary>Guetemerkmal der zugrunde liegenden Herstellerkennlinie.</summary>
        public const string SPALTE_KENNLINIE_GUETE = "Kennlinie_Guete";
        /// <summary>Herkunft der aktuell gespeicherten Zeile.</summary>
        public const string SPALTE_ANPASSUNG_HERKUNFT = "Anpassung_Herkunft";

        /// <summary>Setzt einen Namen in doppelte Anfuehrungszeichen.</summary>
        private static string Q(string s)
        {
            // Double quotes make SQLite read the text as an identifier.
            return "\"" + s + "\"";
        }

        private static string Liste(IEnumerable<string> werte)
        {
            // Each value becomes a single-quoted SQL literal, joined without spaces: a and b give
            // 'a','b'.
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        private static string Menge(string spalte, IEnumerable<string> werte)
        {
            // Every column line ends with a comma and a newline, so Pruefungen must always close
            // the list. NULL stays allowed. A set value must be one of the listed texts, compared
            // case-sensitively under SQLite's default collation.
            return "    " + Q(spalte) + " TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (" + Liste(werte) + ")),\n";
        }

        private static string Groesser(string spalte, string grenze)
        {
            // grenze is pasted as SQL text, so it must be a numeric literal. The comparison is
            // strict: with "1", a pressure ratio of 1.0 is rejected and 1.01 accepted.
            return "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " > " + grenze + "),\n";
        }

        private static string Positiv(string spalte)
        {
            return Groesser(spalte, "0");
        }

        private static string NichtNegativ(string spalte)
        {
            return "    " + Q(spalte) + " REAL CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " >= 0),\n";
        }

        private static string Frei(string spalte)
        {
            // No check: negative values, such as a source temperature below 0 °C, are accepted.
            return "    " + Q(spalte) + " REAL,\n";
        }

        /// <summary>Dieselben Fachspalten wie in der Kaelte, Reihenfolge und Titel je Bereich unveraendert.</summary>
        private static string Fachspaltentext()
        {
            // Each entry yields one column line. The order here sets the column order in both
            // tables and matches Fachspalten, which Vollstaendig uses.
            return Menge(SPALTE_KREISPROZESS_WEG, KaeltemaschineR744Schema.WEGE)
                + NichtNegativ(SPALTE_GASKUEHLER_APPROACH)
                + NichtNegativ(SPALTE_PINCH)
                + NichtNegativ(SPALTE_VERDAMPFER_GRAEDIGKEIT)
                + NichtNegativ(SPALTE_UEBERHITZUNG)
                + NichtNegativ(SPALTE_UNTERKUEHLUNG)
                + Positiv(SPALTE_HOCHDRUCK_MAX)
                + Positiv(SPALTE_ETAIS_A)
                + Frei(SPALTE_ETAIS_B)
                + Positiv(SPALTE_LAMBDAV_A)
                + Frei(SPALTE_LAMBDAV_B)
                + Groesser(SPALTE_DRUCKVERHAELTNIS_MAX, "1")
                + Frei(SPALTE_NENN_QUELLE)
                + Frei(SPALTE_NENN_VORLAUF)
                + Frei(SPALTE_NENN_RUECKLAUF)
                + Positiv(SPALTE_GUETEGRAD_MAX)
                + Positiv(SPALTE_VARIANTENFAKTOR)
                + Menge(SPALTE_SYSTEMVARIANTE, KaeltemaschineR744Schema.SYSTEMVARIANTEN)
                + NichtNegativ(SPALTE_KENNLINIE_GUETE)
                + Menge(SPALTE_ANPASSUNG_HERKUNFT, KaeltemaschineR744Schema.HERKUENFTE);
        }

        private static string Pruefungen()
        {
            // Row checks: Nenn_Ruecklauf must lie below Nenn_Vorlauf only when both are set. For
            // example, 35 and 30 pass, while 35 and 35 fail. Together with the Positiv check on
            // its column, Guetegrad_Max ends up in the open range 0 to 1. The text ends without a
            // comma, so it must stay the last entry before the closing bracket.
            return "    CHECK (" + Q(SPALTE_NENN_RUECKLAUF) + " IS NULL OR " + Q(SPALTE_NENN_VORLAUF) + " IS NULL OR " + Q(SPALTE_NENN_RUECKLAUF) + " < " + Q(SPALTE_NENN_VORLAUF) + "),\n"
                + "    CHECK (" + Q(SPALTE_GUETEGRAD_MAX) + " IS NULL OR " + Q(SPALTE_GUETEGRAD_MAX) + " < 1)";
        }

        /// <summary>Spaltenschluessel und Wertebestand wie in der Kaelte.</summary>
        public static string SqlCreateStamm()
        {
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    " + Q(SPALTE_ID_WP) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q(TAB_WP_STAMM) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + "    \"ReadOnly\" INTEGER NOT NULL DEFAULT 0 CHECK (\"ReadOnly\" IN (0,1)),\n"
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        /// <summary>Dieselben Fachspaltennamen wie im Stamm, weil die Datenbankebene je Bereichsname einen Stammpartner sucht.</summary>
        public static string SqlCreateProjekt()
        {
            return "CREATE TABLE IF NOT EXISTS " + Q(TAB_PROJEKT) + " (\n"
                + "    \"ID\" INTEGER PRIMARY KEY AUTOINCREMENT,\n"
                + "    \"ID_Projekt\" INTEGER NOT NULL REFERENCES \"Tab_Projekt\" (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + "    " + Q(SPALTE_ID_WP) + " INTEGER NOT NULL UNIQUE REFERENCES " + Q(TAB_WP) + " (\"ID\") ON DELETE CASCADE ON UPDATE CASCADE,\n"
                + Fachspaltentext()
                + Pruefungen() + "\n"
                + ") STRICT";
        }

        /// <summary>Die Ruecklaufspalte einer Kennlinienmenge. Ausfuehren prueft vorher, ob sie schon vorhanden ist.</summary>
        public static string SqlRuecklaufSpalte(string tabelle)
        {
            // The column has no default, so every existing row reads NULL afterwards. SQLite
            // refuses to add a column that is already present.
            return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(SPALTE_KENNDATEN_RUECKLAUF) + " REAL";
        }

        /// <summary>Reihenfolge Stamm vor Projekt.</summary>
        public static IReadOnlyList<KeyValuePair<string, string>> Tabellen()
        {
            // Ausfuehren keeps this order when it creates the missing tables.
            return new[]
            {
                new KeyValuePair<string, string>(TAB_STAMM, SqlCreateStamm()),
                new KeyValuePair<string, string>(TAB_PROJEKT, SqlCreateProjekt())
            };
        }

        /// <summary>Was der Ausfuehrung vorangehen muss; in dieser Reihenfolge wird geprueft.</summary>
        public static IReadOnlyList<string> Voraussetzungen()
        {
            // The new tables reference Tab_Projekt, Tab_WP_STAMM and Tab_WP, and the two
            // Kennlinientabellen receive the Ruecklauf column.
            return new[] { "Tab_Projekt", TAB_WP_STAMM, TAB_WP, TAB_KENNDATEN, TAB_KENNDATEN_STAMM };
        }

        /// <summary>Die Fachspalten; Reihenfolge wie in der Kaelte.</summary>
        public static readonly string[] Fachspalten = new[]
        {
            SPALTE_KREISPROZESS_WEG,
            SPALTE_GASKUEHLER_APPROACH,
            SPALTE_PINCH,
            SPALTE_VERDAMPFER_GRAEDIGKEIT,
            SPALTE_UEBERHITZUNG,
            SPALTE_UNTERKUEHLUNG,
            SPALTE_HOCHDRUCK_MAX,
            SPALTE_ETAIS_A,
            SPALTE_ETAIS_B,
            SPALTE_LAMBDAV_A,
            SPALTE_LAMBDAV_B,
            SPALTE_DRUCKVERHAELTNIS_MAX,
            SPALTE_NENN_QUELLE,
            SPALTE_NENN_VORLAUF,
            SPALTE_NENN_RUECKLAUF,
            SPALTE_GUETEGRAD_MAX,
            SPALTE_VARIANTENFAKTOR,
            SPALTE_SYSTEMVARIANTE,
            SPALTE_KENNLINIE_GUETE,
            SPALTE_ANPASSUNG_HERKUNFT
        };

        /// <summary>Die Kennlinientabellen der Waermepumpe.</summary>
        public static readonly string[] Kennlinientabellen = new[] { TAB_KENNDATEN, TAB_KENNDATEN_STAMM };

        public static bool TabelleVorhanden()
        {
            return Vorhanden(TAB_PROJEKT);
        }

        public static bool RuecklaufVorhanden(string tabelle)
        {
            return SpalteVorhanden(tabelle, SPALTE_KENNDATEN_RUECKLAUF);
        }

        /// <summary>Jede Tabelle, jede Fachspalte und die Ruecklaufspalte je Kennlinienmenge.</summary>
        public static bool Vollstaendig()
        {
            // This is stricter than the test in Ausfuehren. Besides the tables, it requires every
            // Fachspalte in both R744 tables and the Ruecklauf column in both Kennlinientabellen.
            // Any lookup error reads as incomplete.
            return Tabellen().All(t => Vorhanden(t.Key))
                && Fachspalten.All(s => SpalteVorhanden(TAB_STAMM, s) && SpalteVorhanden(TAB_PROJEKT, s))
                && Kennlinientabellen.All(RuecklaufVorhanden);
        }

        /// <summary>Schema, Spalten; KEIN Wertebestand.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Every prerequisite is checked before any change. The first missing table throws, and
            // nothing is written. Unlike Vorhanden, an error in the lookup propagates.
            foreach (string voraussetzung in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(voraussetzung))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraussetzung + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Only the presence of a table is tested here. The Fachspalten of an existing table
            // are checked by Vollstaendig alone.
            List<KeyValuePair<string, string>> fehlendeTabellen = Tabellen().Where(t => !DataRepository.TabelleVorhanden(t.Key)).ToList();
            // RuecklaufVorhanden turns any lookup error into "missing", so such a table is handed
            // to ALTER TABLE.
            List<string> fehlendeSpalten = Kennlinientabellen.Where(t => !RuecklaufVorhanden(t)).ToList();

            if (fehlendeTabellen.Count == 0 && fehlendeSpalten.Count == 0)
            {
                // bericht may be null, in which case every report line is skipped.
                bericht?.Add("steht bereits - R744-Daten der Waermepumpe; nichts zu tun");
                return 0;
            }

            // Tables and columns share one transaction: a failure rolls back all of them and is
            // rethrown to the caller.
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (KeyValuePair<string, string> tabelle in fehlendeTabellen)
                    {
                        vorgang.Ausfuehren(tabelle.Value);
                        bericht?.Add(tabelle.Key + " angelegt (STRICT, leer)");
                    }

                    foreach (string tabelle in fehlendeSpalten)
                    {
                        vorgang.Ausfuehren(SqlRuecklaufSpalte(tabelle));
                        bericht?.Add(tabelle + "." + SPALTE_KENNDATEN_RUECKLAUF + " angelegt (nullbar, leer)");
                    }

                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
            }

            bericht?.Add("KEIN DML an Bestandsdaten, keine Saat, der Referenzlauf bleibt byte-gleich");
            // This is the number of objects created. For example, both tables missing plus one
            // missing Ruecklauf column gives 3. A result of 0 means nothing was done.
            return fehlendeTabellen.Count + fehlendeSpalten.Count;
        }

        /// <summary>
        /// Any exception counts as absent, so callers get false instead of an exception.
        /// </summary>
        private static bool Vorhanden(string tabelle)
        {
            try
            {
                return DataRepository.TabelleVorhanden(tabelle);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool SpalteVorhanden(string tabelle, string spalte)
        {
            try
            {
                return DataRepository.SpalteVorhanden(tabelle, spalte);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This is culture-independent, so messages show the step number the same way on every
        /// system.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);
    }
}
