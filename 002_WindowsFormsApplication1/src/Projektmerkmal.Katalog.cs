/*
 * Builds per-project feature values for a project search and tests them against search conditions.
 * A static catalog lists every feature with its type, unit and an optional derivation from raw
 * values. ProjektmerkmalCtrl.LiesAlle reads the projects, runs one grouped SQL query per area and
 * collects each result column under its alias into a raw-value dictionary per project. Only once
 * all queries have run does it build a Projektmerkmalwerte per project, whose constructor
 * evaluates every catalog entry immediately. A ProjektmerkmalBedingung then checks a single value
 * with a tolerance of 1e-9.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Katalog der Projektmerkmale: eine Zeile je Merkmal mit Typ, Einheit und gegebenenfalls einem Rechenweg
    /// aus den Rohwerten des Projekts.
    /// </summary>
    public static class ProjektmerkmalKatalog
    {
        /// <summary>
        /// Each name is the key into the computed values and, for most entries, also a column alias
        /// from the queries in Abfragen. A null fourth argument supplies no derivation here. The
        /// other entries compute from raw values through the roh lookup. For example, 3 cooling
        /// machines with 1 sorption machine give kompressionskaelte_anzahl 2, and Math.Max keeps
        /// the result at 0 if sorption exceeds the total. For sorption_absorption, 2 sorption units
        /// with 2 adsorption units give 0, so Ja yields 0. waermebedarf also reads
        /// waermelastgaenge_anzahl, a raw column that has no catalog entry of its own.
        /// </summary>
        private static readonly Projektmerkmal[] ZEILEN = new Projektmerkmal[]
        {
            // Anlagen
            new Projektmerkmal("pv_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("pv_kwp", ProjektmerkmalTyp.Zahl, "kWp", null),
            new Projektmerkmal("stromspeicher_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("stromspeicher_kwh", ProjektmerkmalTyp.Zahl, "kWh", null),
            new Projektmerkmal("ladegruppen_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("waermepumpen_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("waermepumpe_kuehlbetrieb", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("waermepumpe_kuehlbetrieb"))),
            new Projektmerkmal("waermepumpe_freie_kuehlung", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("waermepumpe_freie_kuehlung"))),
            new Projektmerkmal("waermepumpe_kopplung", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("waermepumpe_kopplung"))),
            new Projektmerkmal("bhkw_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kessel_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kessel_brennwert", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("kessel_brennwert"))),
            new Projektmerkmal("elektrokessel", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("elektrokessel"))),
            new Projektmerkmal("solarthermie_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kaeltemaschinen_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kompressionskaelte_anzahl", ProjektmerkmalTyp.Anzahl, "",
                roh => Math.Max(0, roh("kaeltemaschinen_anzahl") - roh("sorption_anzahl"))),
            new Projektmerkmal("sorption_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("sorption_absorption", ProjektmerkmalTyp.JaNein, "",
                roh => Ja(roh("sorption_anzahl") - roh("sorption_adsorption"))),
            new Projektmerkmal("sorption_adsorption", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("sorption_adsorption"))),
            new Projektmerkmal("kaeltemaschine_kopplung", ProjektmerkmalTyp.JaNein, "",
                roh => Ja(roh("kaeltemaschine_kopplung"))),
            new Projektmerkmal("kaelteerzeugung", ProjektmerkmalTyp.JaNein, "",
                roh => Ja(roh("waermepumpe_kuehlbetrieb") + roh("kaeltemaschinen_anzahl"))),
            new Projektmerkmal("pufferspeicher_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("pufferspeicher_je_erzeuger_max", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("erzeuger_mit_mehreren_puffern", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("pufferverbund", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("pufferverbund"))),
            new Projektmerkmal("kaeltespeicher_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("zapfprofilgenerator", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("zapfprofilgenerator"))),
            new Projektmerkmal("brauchwasserprofile_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("prozesswaerme_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            // Gebäude und Nachfrage
            new Projektmerkmal("gebaeude_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("gebaeude_tagesbilanz", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("gebaeude_tagesbilanz"))),
            new Projektmerkmal("zonen_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kopplungsstufe", ProjektmerkmalTyp.Kennung, "", null),
            new Projektmerkmal("kuehlbetrieb", ProjektmerkmalTyp.JaNein, "", roh => Ja(roh("kuehlbetrieb"))),
            new Projektmerkmal("kaeltebedarfsprofile_anzahl", ProjektmerkmalTyp.Anzahl, "", null),
            new Projektmerkmal("kaeltebedarf", ProjektmerkmalTyp.JaNein, "",
                roh => Ja(roh("kuehlbetrieb") + roh("kaeltebedarfsprofile_anzahl"))),
            new Projektmerkmal("waermebedarf", ProjektmerkmalTyp.JaNein, "",
                roh => Ja(roh("gebaeude_anzahl") + roh("brauchwasserprofile_anzahl")
                    + roh("prozesswaerme_anzahl") + roh("waermelastgaenge_anzahl"))),
            new Projektmerkmal("klimaregion_id", ProjektmerkmalTyp.Kennung, "", null)
        };

        /// <summary>
        /// Returns the catalog array in declaration order. The Projektmerkmalwerte constructor
        /// walks it to compute every value.
        /// </summary>
        public static IReadOnlyList<Projektmerkmal> Alle
        {
            get { return ZEILEN; }
        }

        /// <summary>Merkmal mit dem getrimmten Namen, null wenn unbekannt.</summary>
        public static Projektmerkmal Finde(string name)
        {
            // Null, empty or whitespace-only input returns null without searching.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            // The search is linear and ordinal but ignores case, so " PV_KWP " finds pv_kwp. The
            // first matching entry in catalog order is returned.
            string gesucht = name.Trim();
            foreach (Projektmerkmal merkmal in ZEILEN)
            {
                if (string.Equals(merkmal.Name, gesucht, StringComparison.OrdinalIgnoreCase))
                {
                    return merkmal;
                }
            }
            return null;
        }

        /// <summary>Kommagetrennte Namensliste in Katalogreihenfolge.</summary>
        public static string Namensliste()
        {
            // Gives "pv_anzahl, pv_kwp, stromspeicher_anzahl, …" in the same order as Alle.
            return string.Join(", ", ZEILEN.Select(delegate (Projektmerkmal m) { return m.Name; }));
        }

        /// <summary>
        /// Turns a count or sum into a yes/no value: anything above 0 gives 1, while 0 and negative
        /// results give 0. For example, a sorption difference of 2 − 3 = −1 maps to 0.
        /// </summary>
        private static double Ja(double rohwert)
        {
            return rohwert > 0.0 ? 1.0 : 0.0;
        }
    }

    /// <summary>
    /// Merkmalswerte eines Projekts: Rohwerte nach Spaltenname plus die nach den Rechenwegen des Katalogs
    /// gebildeten Merkmale.
    /// </summary>
    public sealed class Projektmerkmalwerte
    {
        /// <summary>
        /// Holds the dictionary passed to the constructor as is, so key lookups use that
        /// dictionary's comparer. LiesAlle creates it with StringComparer.Ordinal, which makes
        /// column names case-sensitive.
        /// </summary>
        private readonly Dictionary<string, double> _roh;
        /// <summary>
        /// Filled completely in the constructor, with one entry per catalog name, and never changed
        /// afterwards.
        /// </summary>
        private readonly Dictionary<string, double> _werte = new Dictionary<string, double>(StringComparer.Ordinal);

        /// <summary>
        /// Expects the raw values to be fully collected already, because every feature is computed
        /// here exactly once.
        /// </summary>
        internal Projektmerkmalwerte(int id, string projektname, Dictionary<string, double> roh)
        {
            Id = id;
            Projektname = projektname ?? "";
            // A null raw dictionary becomes an empty one, so every raw lookup, and therefore every
            // derived yes/no value, yields 0.
            _roh = roh ?? (new Dictionary<string, double>(StringComparer.Ordinal));
            foreach (Projektmerkmal m in ProjektmerkmalKatalog.Alle)
            {
                // Passes the private Roh method as the lookup, so a derivation that asks for an
                // absent column gets 0 rather than an exception.
                _werte[m.Name] = m.Rechenweg(Roh);
            }
        }

        public int Id { get; private set; }

        public string Projektname { get; private set; }

        /// <summary>Merkmalswert; 0 für null oder ein unbekanntes Merkmal.</summary>
        public double Wert(Projektmerkmal merkmal)
        {
            double wert;
            // Matches by the merkmal's Name with case-sensitive ordinal comparison. A null
            // merkmal, or one whose name is not in the catalog, yields 0.
            return merkmal != null && _werte.TryGetValue(merkmal.Name, out wert) ? wert : 0.0;
        }

        private double Roh(string spalte)
        {
            double wert;
            // A column that no successful query produced for this project counts as 0. This is how
            // skipped or failed areas enter the derivations.
            return _roh.TryGetValue(spalte, out wert) ? wert : 0.0;
        }
    }

    /// <summary>
    /// Liest die Projektmerkmale je Projekt aus der Datenbank. Jede Abfrage liefert die Rohwerte eines Bereichs.
    /// </summary>
    public static class ProjektmerkmalCtrl
    {
        /// <summary>Je Projekt die Rohwerte nach Name; fehlende oder fehlerhafte Bereiche werden gemeldet.</summary>
        public static List<Projektmerkmalwerte> LiesAlle(out List<string> meldungen)
        {
            // The message list is always created, even when no projects are read.
            meldungen = new List<string>();
            List<Projektmerkmalwerte> profile = new List<Projektmerkmalwerte>();
            // If the project table cannot be read, the method returns an empty list with no
            // messages.
            System.Data.DataTable projekte = DataRepository.GetDataTable(
                "SELECT p.ID, p.Projektname, p.ID_Klimaregion FROM Tab_Projekt AS p ORDER BY p.ID",
                new DbParam[0]);
            if (projekte == null)
            {
                return profile;
            }

            // Rohwerte je Projekt in Zeilenreihenfolge; Bereichsabfragen überschreiben ihre Namen.
            Dictionary<int, Dictionary<string, double>> roh = new Dictionary<int, Dictionary<string, double>>();
            Dictionary<int, string> namen = new Dictionary<int, string>();
            // Keeps the IDs in the order the rows arrive, sorted ascending by the ORDER BY. The
            // result list follows this order.
            List<int> reihenfolge = new List<int>();
            foreach (System.Data.DataRow zeile in projekte.Rows)
            {
                // Rows with a NULL ID are skipped entirely.
                if (zeile["ID"] == DBNull.Value)
                {
                    continue;
                }
                int id = Convert.ToInt32(zeile["ID"], System.Globalization.CultureInfo.InvariantCulture);
                // For duplicate IDs only the first row is used, both for the name and for the
                // climate region.
                if (!roh.ContainsKey(id))
                {
                    Dictionary<string, double> zeileRoh = new Dictionary<string, double>(StringComparer.Ordinal);
                    // The climate region comes from the project row itself. A NULL value becomes 0
                    // through Zahl.
                    zeileRoh["klimaregion_id"] = Zahl(zeile["ID_Klimaregion"]);
                    roh[id] = zeileRoh;
                    // A NULL project name becomes an empty string.
                    namen[id] = zeile["Projektname"] == DBNull.Value
                        ? ""
                        : Convert.ToString(zeile["Projektname"], System.Globalization.CultureInfo.InvariantCulture);
                    reihenfolge.Add(id);
                }
            }

            // Abfragen builds a fresh array on each call. The queries run in array order, so a
            // later query that reuses a column alias overwrites the earlier value.
            foreach (Abfrage abfrage in Abfragen())
            {
                // Fehlende Tabellen melden die Abfrage; die Merkmale rechnen mit 0 weiter.
                if (abfrage.Tabellen.Any(delegate (string t) { return !DataRepository.TabelleVorhanden(t); }))
                {
                    // Any checks tables in order and stops at the first missing one. The message
                    // uses the query's Bezeichnung as its single format argument.
                    meldungen.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_GRUPPE_FEHLT, abfrage.Bezeichnung));
                    continue;
                }
                System.Data.DataTable ergebnis;
                try
                {
                    // The SQL uses ? placeholders, so the order of Werte must follow the order of
                    // the ? marks. The parameter names @p0, @p1 … are assigned by position. For
                    // example, the Anlagen query has ten marks and ten values.
                    DbParam[] dbParams = new DbParam[abfrage.Werte.Length];
                    for (int i = 0; i < abfrage.Werte.Length; i++)
                    {
                        dbParams[i] = new DbParam("@p" + i.ToString(System.Globalization.CultureInfo.InvariantCulture), abfrage.Werte[i]);
                    }
                    ergebnis = DataRepository.GetDataTable(abfrage.Sql, dbParams);
                }
                catch (Exception)
                {
                    // Any exception during the query is treated like an empty answer, so it
                    // produces the same message as a missing table, and the area's features stay
                    // at 0.
                    ergebnis = null;
                }
                if (ergebnis == null)
                {
                    meldungen.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        WindowsFormsApplication1.MyResource.Resource.KI_MERKMALE_GRUPPE_FEHLT, abfrage.Bezeichnung));
                    continue;
                }
                foreach (System.Data.DataRow zeile in ergebnis.Rows)
                {
                    // Result rows with no project ID are ignored.
                    if (zeile["ID_Projekt"] == DBNull.Value)
                    {
                        continue;
                    }
                    int id = Convert.ToInt32(zeile["ID_Projekt"], System.Globalization.CultureInfo.InvariantCulture);
                    Dictionary<string, double> zeileRoh;
                    // Rows for projects that are not in the project table are dropped, so no raw
                    // dictionary is created here.
                    if (!roh.TryGetValue(id, out zeileRoh))
                    {
                        continue;
                    }
                    // Every column except ID_Projekt is stored under its alias. The comparison
                    // with "ID_Projekt" is case-sensitive, so that alias must be written exactly
                    // like this. A project with no row in this result gets no entries, and its
                    // values stay 0.
                    foreach (System.Data.DataColumn spalte in ergebnis.Columns)
                    {
                        if (spalte.ColumnName == "ID_Projekt")
                        {
                            continue;
                        }
                        zeileRoh[spalte.ColumnName] = Zahl(zeile[spalte]);
                    }
                }
            }

            foreach (int id in reihenfolge)
            {
                // The raw values are complete here, and the constructor derives all catalog values
                // from them.
                profile.Add(new Projektmerkmalwerte(id, namen[id], roh[id]));
            }
            return profile;
        }

        /// <summary>NULL und nicht wandelbare Werte zählen als 0.</summary>
        private static double Zahl(object wert)
        {
            // Null and DBNull both count as 0. In SQL, a SUM over no matching rows can return
            // NULL, so such a sum also ends up as 0.
            if (wert == null || wert == DBNull.Value)
            {
                return 0.0;
            }
            try
            {
                // Uses invariant culture, so the string "1.5" becomes 1.5. Any value that cannot
                // be converted, such as "abc", falls through to the catch and returns 0.
                return Convert.ToDouble(wert, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Describes one area query: Bezeichnung is used in messages, Tabellen is checked before
        /// the query runs, and Sql runs with Werte as positional parameters.
        /// </summary>
        private sealed class Abfrage
        {
            /// <summary>
            /// With params, passing new object[0] produces an empty Werte, so no parameters are
            /// created.
            /// </summary>
            internal Abfrage(string bezeichnung, string[] tabellen, string sql, params object[] werte)
            {
                Bezeichnung = bezeichnung;
                Tabellen = tabellen;
                Sql = sql;
                Werte = werte;
            }

            internal string Bezeichnung { get; private set; }
            /// <summary>Tabellen, die die Abfrage braucht.</summary>
            internal string[] Tabellen { get; private set; }
            internal string Sql { get; private set; }
            internal object[] Werte { get; private set; }
        }

        /// <summary>
        /// Die Bereichsabfragen je Projekt; Werte werden nur als Parameter übergeben.
        /// </summary>
        private static Abfrage[] Abfragen()
        {
            // Every query groups by project and aliases its columns to the raw names read by the
            // catalog. For example, pv_kwp multiplies PV_Leistung by Leistung and divides by 1000,
            // so 20 × 400 gives 8. The nested buffer query counts distinct buffers per plant:
            // plants with 2 and 1 buffers give a maximum of 2 and one plant with several buffers.
            // Storage rows with Verwendung "Kaelte" count as cold storage, and all others,
            // including NULL, count as buffers. LIKE "ADSORPTION%" matches by prefix.
            // kopplungsstufe maps the three settings to 1, 2 or 3, and any other setting to 0.
            return new Abfrage[]
            {
                // Anlagen: Anzahlen je Typ in einem Durchgang je Projekt
                new Abfrage("Anlagen", new string[] { "Tab_Energieanlagen" },
                    "SELECT a.ID_Projekt AS ID_Projekt, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS waermepumpen_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS solarthermie_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS pv_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS stromspeicher_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS kessel_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS bhkw_anzahl, " +
                    "SUM(IIF(a.ID_Type = ?, 1, 0)) AS kaeltemaschinen_anzahl, " +
                    "SUM(IIF(a.ID_Type = ? AND a.Kopplung_Aktiv = 1, 1, 0)) AS waermepumpe_kopplung, " +
                    "SUM(IIF(a.ID_Type = ? AND a.Kopplung_Aktiv = 1, 1, 0)) AS kaeltemaschine_kopplung, " +
                    "SUM(IIF(a.ID_Type = ? AND a.Kuehl_Frei = 1, 1, 0)) AS waermepumpe_freie_kuehlung " +
                    "FROM Tab_Energieanlagen AS a GROUP BY a.ID_Projekt",
                    1, 2, 3,
                    4, 10, 11,
                    13,
                    1, 13, 1),
                new Abfrage("Photovoltaik", new string[] { "Tab_Energieanlagen", "Tab_PV" },
                    "SELECT a.ID_Projekt AS ID_Projekt, SUM(IFNULL(a.PV_Leistung, 0) * IFNULL(p.Leistung, 0)) / 1000.0 AS pv_kwp " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_PV AS p ON p.ID = a.ID_PV " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    3),
                new Abfrage("Stromspeicher", new string[] { "Tab_Energieanlagen", "Tab_Stromspeicher" },
                    "SELECT a.ID_Projekt AS ID_Projekt, SUM(IFNULL(s.Energie, 0)) AS stromspeicher_kwh " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_Stromspeicher AS s ON s.ID = a.ID_SP " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    4),
                new Abfrage("Wärmepumpen", new string[] { "Tab_Energieanlagen", "Tab_WP" },
                    "SELECT a.ID_Projekt AS ID_Projekt, SUM(IIF(w.Kuehlbetrieb = 1, 1, 0)) AS waermepumpe_kuehlbetrieb " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_WP AS w ON w.ID = a.ID_WP " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    1),
                new Abfrage("Heizkessel", new string[] { "Tab_Energieanlagen", "Tab_Heizkessel" },
                    "SELECT a.ID_Projekt AS ID_Projekt, SUM(IIF(k.Brennwert = 1, 1, 0)) AS kessel_brennwert, " +
                    "SUM(IIF(k.Brennstoff = ?, 1, 0)) AS elektrokessel " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_Heizkessel AS k ON k.ID = a.ID_Kessel " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    13, 10),
                new Abfrage("Sorption", new string[] { "Tab_Energieanlagen", "Tab_Kaeltemaschine_Sorption" },
                    "SELECT a.ID_Projekt AS ID_Projekt, COUNT(s.ID) AS sorption_anzahl, " +
                    "SUM(IIF(s.Sorption_Bauart LIKE ?, 1, 0)) AS sorption_adsorption " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_Kaeltemaschine_Sorption AS s ON s.ID_Kaeltemaschine = a.ID_Kaeltemaschine " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    "ADSORPTION%", 13),
                new Abfrage("Pufferspeicher", new string[] { "Tab_Energieanlagen", "Tab_Pufferspeicher" },
                    "SELECT a.ID_Projekt AS ID_Projekt, " +
                    "SUM(IIF(IFNULL(p.Verwendung, '') = ?, 0, 1)) AS pufferspeicher_anzahl, " +
                    "SUM(IIF(IFNULL(p.Verwendung, '') = ?, 1, 0)) AS kaeltespeicher_anzahl " +
                    "FROM Tab_Energieanlagen AS a INNER JOIN Tab_Pufferspeicher AS p ON p.ID = a.ID_PUFFER " +
                    "WHERE a.ID_Type = ? GROUP BY a.ID_Projekt",
                    "Kaelte", "Kaelte", 12),
                new Abfrage("Puffer je Erzeuger", new string[] { "Tab_Energieanlagen", "Z_AnlageSenke" },
                    "SELECT e.ID_Projekt AS ID_Projekt, MAX(e.n) AS pufferspeicher_je_erzeuger_max, " +
                    "SUM(IIF(e.n > 1, 1, 0)) AS erzeuger_mit_mehreren_puffern " +
                    "FROM (SELECT a.ID_Projekt AS ID_Projekt, a.ID AS ID_Anlage, COUNT(DISTINCT z.ID_Puffer) AS n " +
                    "FROM Z_AnlageSenke AS z INNER JOIN Tab_Energieanlagen AS a ON a.ID = z.ID_Anlage " +
                    "WHERE z.ID_Puffer > 0 AND z.Ziel IN (?, ?, ?) GROUP BY a.ID_Projekt, a.ID) AS e " +
                    "GROUP BY e.ID_Projekt",
                    "PufferHeizung", "PufferBrauchwasser", "PufferKombi"),
                new Abfrage("Pufferverbund", new string[] { "Tab_Energieanlagen", "Z_AnlagePufferVerbund" },
                    "SELECT a.ID_Projekt AS ID_Projekt, COUNT(DISTINCT v.ID_Anlage) AS pufferverbund " +
                    "FROM Z_AnlagePufferVerbund AS v INNER JOIN Tab_Energieanlagen AS a ON a.ID = v.ID_Anlage " +
                    "GROUP BY a.ID_Projekt",
                    new object[0]),
                new Abfrage("Einstellungen", new string[] { "Tab_Einstellungen" },
                    "SELECT e.ID_Projekt AS ID_Projekt, MAX(IIF(e.Kuehlbetrieb = 1, 1, 0)) AS kuehlbetrieb, " +
                    "MAX(CASE WHEN e.Anlagenkopplung = ? THEN 1 WHEN e.Anlagenkopplung = ? THEN 2 " +
                    "WHEN e.Anlagenkopplung = ? THEN 3 ELSE 0 END) AS kopplungsstufe " +
                    "FROM Tab_Einstellungen AS e GROUP BY e.ID_Projekt",
                    "AK1", "AK2", "AK3"),
                new Abfrage("Brauchwasserweg", new string[] { "Tab_TwwProjekt" },
                    "SELECT t.ID_Projekt AS ID_Projekt, MAX(IIF(t.Weg = ?, 1, 0)) AS zapfprofilgenerator " +
                    "FROM Tab_TwwProjekt AS t GROUP BY t.ID_Projekt",
                    "GENERATOR"),
                new Abfrage("Gebäude", new string[] { "Tab_Gebaeude" },
                    "SELECT g.ID_Projekt AS ID_Projekt, COUNT(g.ID) AS gebaeude_anzahl, " +
                    "SUM(IIF(g.Gebaeude_Modell = ?, 1, 0)) AS gebaeude_tagesbilanz " +
                    "FROM Tab_Gebaeude AS g WHERE g.ID_Projekt > 0 GROUP BY g.ID_Projekt",
                    "TAGESBILANZ"),
                new Abfrage("Zonen", new string[] { "Tab_Gebaeude", "Tab_Zone" },
                    "SELECT g.ID_Projekt AS ID_Projekt, COUNT(z.ID) AS zonen_anzahl " +
                    "FROM Tab_Gebaeude AS g INNER JOIN Tab_Zone AS z ON z.ID_Gebaeude = g.ID " +
                    "WHERE g.ID_Projekt > 0 GROUP BY g.ID_Projekt",
                    new object[0]),
                new Abfrage("Brauchwasserprofile", new string[] { "Z_Projekt_Brauchwasser" },
                    "SELECT b.ID_Projekt AS ID_Projekt, COUNT(b.ID) AS brauchwasserprofile_anzahl " +
                    "FROM Z_Projekt_Brauchwasser AS b GROUP BY b.ID_Projekt",
                    new object[0]),
                new Abfrage("Prozesswärme", new string[] { "Z_Projekt_Prozesswaerme" },
                    "SELECT w.ID_Projekt AS ID_Projekt, COUNT(w.ID) AS prozesswaerme_anzahl " +
                    "FROM Z_Projekt_Prozesswaerme AS w GROUP BY w.ID_Projekt",
                    new object[0]),
                new Abfrage("Kältebedarf", new string[] { "Z_Projekt_Kaeltebedarf" },
                    "SELECT k.ID_Projekt AS ID_Projekt, COUNT(k.ID) AS kaeltebedarfsprofile_anzahl " +
                    "FROM Z_Projekt_Kaeltebedarf AS k GROUP BY k.ID_Projekt",
                    new object[0]),
                new Abfrage("Wärmelastgänge", new string[] { "Z_ProjektWaermebedarf" },
                    "SELECT w.ID_Projekt AS ID_Projekt, COUNT(w.ID_Z) AS waermelastgaenge_anzahl " +
                    "FROM Z_ProjektWaermebedarf AS w GROUP BY w.ID_Projekt",
                    new object[0]),
                new Abfrage("Ladegruppen", new string[] { "Z_Projekt_Stromverbraucher", "Tab_Stromverbraucher_Laden" },
                    "SELECT z.ID_Projekt AS ID_Projekt, COUNT(l.ID) AS ladegruppen_anzahl " +
                    "FROM Z_Projekt_Stromverbraucher AS z " +
                    "INNER JOIN Tab_Stromverbraucher_Laden AS l ON l.ID_Stromverbraucher = z.ID_Stromverbraucher " +
                    "GROUP BY z.ID_Projekt",
                    new object[0])
            };
        }
    }

    /// <summary>
    /// Bedingungszeile der Projektsuche: Merkmal aus dem Katalog, Vergleichsart und gegebenenfalls Wert.
    /// Ja/Nein bedeutet größer als Null bzw. Null; Zahlenvergleiche mit toleranter Gleichheit.
    /// </summary>
    public sealed class ProjektmerkmalBedingung
    {
        /// <summary>
        /// This tolerance applies to every comparison, so values within 1e-9 of each other count as
        /// equal.
        /// </summary>
        private const double EPS = 1e-9;

        /// <summary>
        /// Takes the values as given without any validation.
        /// </summary>
        internal ProjektmerkmalBedingung(Projektmerkmal merkmal, ProjektmerkmalVergleich vergleich, double wert)
        {
            Merkmal = merkmal;
            Vergleich = vergleich;
            Wert = wert;
        }

        public Projektmerkmal Merkmal { get; private set; }

        public ProjektmerkmalVergleich Vergleich { get; private set; }

        public double Wert { get; private set; }

        /// <summary>Ist der Merkmalswert eines Projektes nach dieser Bedingung zulässig?</summary>
        public bool Erfuellt(double w)
        {
            switch (Vergleich)
            {
                case ProjektmerkmalVergleich.Ja:
                    // Any value above the tolerance counts as yes, so 0.5 is yes and 1e-10 is no.
                    return w > EPS;
                case ProjektmerkmalVergleich.Nein:
                    return w <= EPS;
                case ProjektmerkmalVergleich.Gleich:
                    // For example, with Wert 2, a value of 2.0000000001 still counts as equal.
                    return Math.Abs(w - Wert) <= EPS;
                case ProjektmerkmalVergleich.Ungleich:
                    return Math.Abs(w - Wert) > EPS;
                case ProjektmerkmalVergleich.Groesser:
                    // Greater means beyond the tolerance, so with Wert 2 the value 2.0000000001 is
                    // not greater.
                    return w > Wert + EPS;
                case ProjektmerkmalVergleich.GroesserGleich:
                    // Tolerant in the opposite direction: with Wert 2, the value 1.9999999995
                    // still counts as at least 2.
                    return w >= Wert - EPS;
                case ProjektmerkmalVergleich.Kleiner:
                    return w < Wert - EPS;
                default:
                    // Any other Vergleich value ends here and is tested as at most Wert plus the
                    // tolerance.
                    return w <= Wert + EPS;
            }
        }

        public override string ToString()
        {
            // Ja and Nein show no number, because their test ignores Wert.
            switch (Vergleich)
            {
                case ProjektmerkmalVergleich.Ja:
                    return Merkmal.Name + " ja";
                case ProjektmerkmalVergleich.Nein:
                    return Merkmal.Name + " nein";
                default:
                    string art;
                    switch (Vergleich)
                    {
                        case ProjektmerkmalVergleich.Gleich: art = "="; break;
                        case ProjektmerkmalVergleich.Ungleich: art = "≠"; break;
                        case ProjektmerkmalVergleich.Groesser: art = ">"; break;
                        case ProjektmerkmalVergleich.GroesserGleich: art = "≥"; break;
                        case ProjektmerkmalVergleich.Kleiner: art = "<"; break;
                        // Any other Vergleich value is shown as ≤, which matches the default
                        // branch of Erfuellt.
                        default: art = "≤"; break;
                    }
                    // Formats with up to three decimals in invariant culture, so 1.23456 gives
                    // "1.235" and 10 gives "10", as in "pv_kwp ≥ 10".
                    return Merkmal.Name + " " + art + " " + Wert.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
