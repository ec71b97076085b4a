using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema-Schritt 292.
    /// <para>
    /// Neue Tabelle <c>Tab_Sonnenschutzvorrichtung_STAMM</c>: der Stamm der
    /// Sonnenschutzvorrichtungen (Lage, Art der Vorrichtung, Lichttransmission, Glas,
    /// Klasse des Gesamt-g-Wertes) und je Zeile ein Sonnenschutzfaktor Fc.
    /// </para>
    /// <para>
    /// Die Saat legt die Struktur an (jede Vorrichtung in ihren Lagen, je
    /// Lichtklasse, Glasart und g-Klasse); Fc und Quelle bleiben leer, ReadOnly = 1.
    /// </para>
    /// <para>
    /// Idempotent (CREATE TABLE IF NOT EXISTS); die Saat ist mengenhaft idempotent:
    /// eine Zeile mit gleicher (Lage, Vorrichtung, Lichttransmission, Glas, g_Klasse)
    /// wird nicht erneut angelegt, alles in einem Vorgang.
    /// </para>
    /// </summary>
    public static class SonnenschutzvorrichtungKatalogSchema
    {
        public const int SCHRITT = 292;

        // --- Spalten ---

        public const string TAB_STAMM = "Tab_Sonnenschutzvorrichtung_STAMM";
        public const string SPALTE_ID = "ID";
        public const string SPALTE_LAGE = "Lage";
        public const string SPALTE_VORRICHTUNG = "Vorrichtung";
        public const string SPALTE_LICHT = "Lichttransmission";
        public const string SPALTE_GLAS = "Glas";
        public const string SPALTE_G_KLASSE = "g_Klasse";
        public const string SPALTE_FC = "Fc";
        public const string SPALTE_QUELLE = "Quelle";
        public const string SPALTE_SORTIERUNG = "Sortierung";
        public const string SPALTE_READONLY = "ReadOnly";
        public const int QUELLE_MAX = 200;
        public const int VORRICHTUNG_MAX = 40;

        // --- Die zulaessigen Werte der Wertelisten-Spalten ---

        /// <summary>Die erste Lage: aussen.</summary>
        public const string LAGE_AUSSEN = "AUSSEN";
        /// <summary>Die zweite Lage: im Scheibenzwischenraum des Isolierglases.</summary>
        public const string LAGE_SZR_ISOLIERGLAS = "SZR_ISOLIERGLAS";
        /// <summary>Die dritte Lage: im Scheibenzwischenraum eines mehrschaligen Fensters.</summary>
        public const string LAGE_SZR_MEHRSCHALIG = "SZR_MEHRSCHALIG";

        public const string LAGE_INNEN = "INNEN";

        public const double G_GRENZE = 0.40;
        public static readonly IReadOnlyList<string> LAGEN =
            new[] { LAGE_AUSSEN, LAGE_SZR_ISOLIERGLAS, LAGE_SZR_MEHRSCHALIG, LAGE_INNEN };
        public static readonly IReadOnlyList<string> LICHTKLASSEN =
            new[] { "NIEDRIG", "MITTEL", "HOCH" };
        public static readonly IReadOnlyList<string> GLAESER =
            new[] { "ZWEIFACH", "DREIFACH" };
        public static readonly IReadOnlyList<string> G_KLASSEN =
            new[] { "BIS_040", "UEBER_040" };

        // Die Arten der Vorrichtung; welche in welcher Lage steht, legt STRUKTUR fest.
        public const string VORRICHTUNG_JALOUSIE = "JALOUSIE";
        public const string VORRICHTUNG_ROLLLADEN = "ROLLLADEN";
        public const string VORRICHTUNG_FENSTERLADEN = "FENSTERLADEN";
        public const string VORRICHTUNG_MARKISE = "MARKISE";
        public const string VORRICHTUNG_TEXTILBEHANG = "TEXTILBEHANG";
        public const string VORRICHTUNG_FOLIE = "FOLIE";

        /// <summary>Die Zeilen der Saat: je Lage jede ihrer Vorrichtungen aus
        /// <see cref="STRUKTUR"/>, und das je Lichtklasse, Glasart und
        /// Gesamt-g-Wert-Klasse. Kein Fc-Wert; die Sortierung steigt in Zehnerschritten.</summary>
        public static IReadOnlyList<Saatzeile> Saat()
        {
            var zeilen = new List<Saatzeile>();
            int sortierung = 0;
            // Die Zeilenzahl ergibt sich aus STRUKTUR mal drei Lichtklassen, zwei
            // Glasarten und zwei Gesamt-g-Wert-Klassen.
            foreach ((string lage, IReadOnlyList<string> vorrichtungen) in STRUKTUR)
                foreach (string vorrichtung in vorrichtungen)
                    foreach (string licht in LICHTKLASSEN)
                        foreach (string glas in GLAESER)
                            foreach (string gKlasse in G_KLASSEN)
                                zeilen.Add(new Saatzeile(lage, vorrichtung, licht, glas, gKlasse, sortierung += 10));
            return zeilen;
        }

        /// <summary>Die feste Struktur: je Lage die zu ihr gehoerenden Vorrichtungen.</summary>
        public static readonly IReadOnlyList<(string Lage, IReadOnlyList<string> Vorrichtungen)> STRUKTUR =
            new (string, IReadOnlyList<string>)[]
            {
                (LAGE_AUSSEN, new[] { VORRICHTUNG_JALOUSIE, VORRICHTUNG_ROLLLADEN,
                                      VORRICHTUNG_FENSTERLADEN, VORRICHTUNG_MARKISE,
                                      VORRICHTUNG_TEXTILBEHANG }),
                (LAGE_SZR_ISOLIERGLAS, new[] { VORRICHTUNG_JALOUSIE, VORRICHTUNG_TEXTILBEHANG }),
                (LAGE_SZR_MEHRSCHALIG, new[] { VORRICHTUNG_JALOUSIE, VORRICHTUNG_TEXTILBEHANG }),
                (LAGE_INNEN, new[] { VORRICHTUNG_JALOUSIE, VORRICHTUNG_TEXTILBEHANG,
                                     VORRICHTUNG_FOLIE })
            };

        /// <summary>Alle Vorrichtungen der Struktur, jede einmal.</summary>
        public static IReadOnlyList<string> Vorrichtungen() =>
            STRUKTUR.SelectMany(s => s.Vorrichtungen).Distinct().ToList();

        // =================================================================
        //  SQL: das Schema umsetzen
        // =================================================================

        private static string Q(string s) => "\"" + s + "\"";
        private static string Liste(IEnumerable<string> werte) =>
            string.Join(",", werte.Select(w => "'" + w + "'"));
        private static string Zahl(int i) => i.ToString(CultureInfo.InvariantCulture);

        /// <summary>Das CREATE TABLE der Stammtabelle. Lage, Lichttransmission, Glas und
        /// g_Klasse sind reine Wertelisten (CHECK ... IN), Fc liegt zwischen 0 und 1,
        /// die Kombination der fuenf Schluesselspalten ist eindeutig.</summary>
        public static string SqlCreate() => "CREATE TABLE IF NOT EXISTS " + Q(TAB_STAMM) + " (\n" +
            "    " + Q(SPALTE_ID) + " INTEGER PRIMARY KEY AUTOINCREMENT,\n" +
            "    " + Q(SPALTE_LAGE) + " TEXT NOT NULL CHECK (" + Q(SPALTE_LAGE) +
                " IN (" + Liste(LAGEN) + ")),\n" +
            "    " + Q(SPALTE_VORRICHTUNG) + " TEXT NOT NULL CHECK (length(" + Q(SPALTE_VORRICHTUNG) +
                ") BETWEEN 1 AND " + Zahl(VORRICHTUNG_MAX) + "),\n" +
            "    " + Q(SPALTE_LICHT) + " TEXT NOT NULL CHECK (" + Q(SPALTE_LICHT) +
                " IN (" + Liste(LICHTKLASSEN) + ")),\n" +
            "    " + Q(SPALTE_GLAS) + " TEXT NOT NULL CHECK (" + Q(SPALTE_GLAS) +
                " IN (" + Liste(GLAESER) + ")),\n" +
            "    " + Q(SPALTE_G_KLASSE) + " TEXT NOT NULL CHECK (" + Q(SPALTE_G_KLASSE) +
                " IN (" + Liste(G_KLASSEN) + ")),\n" +
            "    " + Q(SPALTE_FC) + " REAL CHECK (" + Q(SPALTE_FC) + " IS NULL OR (" + Q(SPALTE_FC) +
                " >= 0 AND " + Q(SPALTE_FC) + " <= 1)),\n" +
            "    " + Q(SPALTE_QUELLE) + " TEXT CHECK (" + Q(SPALTE_QUELLE) +
                " IS NULL OR length(" + Q(SPALTE_QUELLE) + ") <= " + Zahl(QUELLE_MAX) + "),\n" +
            "    " + Q(SPALTE_SORTIERUNG) + " INTEGER NOT NULL DEFAULT 0,\n" +
            "    " + Q(SPALTE_READONLY) + " INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_READONLY) +
                " IN (0,1)),\n" +
            "    UNIQUE (" + Q(SPALTE_LAGE) + ", " + Q(SPALTE_VORRICHTUNG) + ", " +
                Q(SPALTE_LICHT) + ", " + Q(SPALTE_GLAS) + ", " + Q(SPALTE_G_KLASSE) + ")\n" +
            ") STRICT";

        /// <summary>Voraussetzungen: keine.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => Array.Empty<string>();

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        // -----------------------------------------------------------------
        //  Die Inhalte
        // -----------------------------------------------------------------

        /// <summary>Eine Zeile der Saat: Lage, Vorrichtung, Lichttransmission, Glas,
        /// g_Klasse und die Sortierung. Kein Fc am Satz.</summary>
        public sealed record Saatzeile(string Lage, string Vorrichtung, string Lichttransmission,
            string Glas, string GKlasse, int Sortierung);

        // -----------------------------------------------------------------
        //  Das Anlegen: die neue Tabelle plus die Saat, in einem Vorgang
        // -----------------------------------------------------------------

        // Die mengenhafte Idempotenz: eine Zeile mit gleicher (Lage, Vorrichtung,
        // Lichttransmission, Glas, g_Klasse) wird nicht erneut angelegt.
        // Anlegen = SELECT-Form des NOT-EXISTS-INSERT.
        internal static readonly string SQL_SAAT = "INSERT INTO " + Q(TAB_STAMM) + " (" +
            Q(SPALTE_LAGE) + ", " + Q(SPALTE_VORRICHTUNG) + ", " + Q(SPALTE_LICHT) + ", " +
            Q(SPALTE_GLAS) + ", " + Q(SPALTE_G_KLASSE) + ", " +
            Q(SPALTE_SORTIERUNG) + ", " + Q(SPALTE_READONLY) + ") SELECT ?, ?, ?, ?, ?, ?, 1 " +
            "WHERE NOT EXISTS (SELECT 1 FROM " + Q(TAB_STAMM) + " WHERE " +
            Q(SPALTE_LAGE) + " = ? AND " + Q(SPALTE_VORRICHTUNG) + " = ? AND " +
            Q(SPALTE_LICHT) + " = ? AND " + Q(SPALTE_GLAS) +
            " = ? AND " + Q(SPALTE_G_KLASSE) + " = ?)";

        private static readonly object _sperre = new object();
        private static string? _pfadLesbar;

        /// <summary>
        /// Die Zahl der fehlenden Saatzeilen, gemessen gegen <see cref="Saat()"/>;
        /// -1, wenn die Tabelle fehlt.
        /// </summary>
        public static int FehlendeSaat()
        {
            if (!DataRepository.TabelleVorhanden(TAB_STAMM)) return -1; // Tabelle fehlt - Saat erst danach
            object? n = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM " + Q(TAB_STAMM) + " WHERE " + Q(SPALTE_READONLY) + " = 1",
                Array.Empty<DbParam>());
            int vorhanden = n is null || n is DBNull ? 0 : Convert.ToInt32(n, CultureInfo.InvariantCulture);
            return Math.Max(0, Saat().Count - vorhanden);
        }

        /// <summary>
        /// Offen = Tabelle (1) + fehlende Saatzeilen, wenn die Tabelle fehlt; sonst die
        /// fehlenden Saatzeilen.
        /// </summary>
        public static int Offen()
        {
            int fehlendeSaat = FehlendeSaat();
            if (fehlendeSaat >= 0) return fehlendeSaat;
            return 1 + Saat().Count;
        }

        public static bool Vollstaendig()
        {
            try { return Offen() == 0; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Ist die Tabelle in der aktuellen Datenbank vorhanden? Ein positiver Befund wird
        /// je Datenbankpfad gemerkt.
        /// </summary>
        public static bool Lesbar()
        {
            string pfad;
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { pfad = ""; }
            lock (_sperre) { if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar,
                StringComparison.OrdinalIgnoreCase)) return true; }

            bool hatAntrieb;
            try { hatAntrieb = DataRepository.TabelleVorhanden(TAB_STAMM); }
            catch (Exception) { hatAntrieb = false; }
            if (hatAntrieb) { lock (_sperre) { _pfadLesbar = pfad; } }
            return hatAntrieb;
        }

        /// <summary>Den gemerkten Befund von <see cref="Lesbar()"/> verwerfen.</summary>
        public static void ProbeVerwerfen()
        {
            lock (_sperre) { _pfadLesbar = null; }
        }

        /// <summary>
        /// Schrittausfuehrung: Katalog-Tabelle plus die Saat in einem Vorgang. Idempotent
        /// am Bestand. Gibt die Zahl der angelegten Objekte (Tabelle und Zeilen) zurueck.</summary>
        public static int Ausfuehren(IList<string>? bericht)
        {
            bool tabelleNeu = !DataRepository.TabelleVorhanden(TAB_STAMM);
            int befunden = 0;

            // --- Der Vorgang ohne Fremdschluesselpruefung. ---
            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    // --- 1 • Die neue Katalog-Tabelle. ---
                    if (tabelleNeu)
                    {
                        v.Ausfuehren(SqlCreate(), Array.Empty<DbParam>());
                        befunden++;
                    }

                    // --- 2 • Die Saat: die Struktur-Zeilen, Fc leer, ReadOnly = 1. ---
                    int gesaeet = 0;
                    foreach (Saatzeile z in Saat())
                        gesaeet += v.Ausfuehren(SQL_SAAT, new DbParam[]
                        {
                            // Erst die Werte des INSERT, danach die Parameter der NOT-EXISTS-Pruefung.
                            new DbParam("?", z.Lage), new DbParam("?", z.Vorrichtung),
                            new DbParam("?", z.Lichttransmission), new DbParam("?", z.Glas),
                            new DbParam("?", z.GKlasse), new DbParam("?", (long)z.Sortierung),
                            new DbParam("?", z.Lage), new DbParam("?", z.Vorrichtung),
                            new DbParam("?", z.Lichttransmission), new DbParam("?", z.Glas), new DbParam("?", z.GKlasse)
                        });

                    v.Commit();
                    befunden += gesaeet;

                    if (bericht != null)
                    {
                        if (tabelleNeu) bericht.Add("Tab_Sonnenschutzvorrichtung_STAMM angelegt");
                        if (gesaeet > 0) bericht.Add("Tab_Sonnenschutzvorrichtung_STAMM: " +
                            gesaeet.ToString(CultureInfo.InvariantCulture)
                            + " Vorrichtung(en) gesaet (Struktur und Namen, Fc leer - Entscheid D5)");
                    }
                }
                catch { v.Rollback(); throw; }
            }

            lock (_sperre) { _pfadLesbar = null; }   // die Probe wird frisch gelesen
            if (befunden == 0)
            {
                if (bericht != null) bericht.Add(
                    "steht bereits - Tab_Sonnenschutzvorrichtung_STAMM mit der Struktur der Saat; "
                    + "nichts zu tun");
            }
            else if (bericht != null) bericht.Add(
                "KEIN Wert gesaet und kein Rechenweg liest den Katalog - der Referenzlauf bleibt byte-gleich");
            return befunden;
        }
    }
}
