/*
 * Reads a component catalogue from semicolon-separated CSV files in a folder, or in the folder of
 * a given file, into tables keyed by file name. Lesen resolves the folder and falls back to the
 * "Export" subfolder when Baustoffe.csv exists only there. It then loads the PFLICHT files in
 * order, where any missing required file, read error or parse error sets Abgelehnt and stops.
 * Katalog, Katalog_Inhalt and Katalog_Zuordnung are read leniently, so their failures only add to
 * Hinweise. AusText builds each table from the rows of Zerlegen, while Zahl and Kennung normalise
 * single field values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest den Bauteilkatalog als flache CSV-Tabellen.
    /// </summary>
    public sealed class BauteilkatalogQuelle
    {
        /// <summary>
        /// The file name constants also serve as keys into Tabellen, which ignores case, so
        /// Tabelle("baustoffe.csv") finds the same table as DATEI_BAUSTOFFE.
        /// </summary>
        public const string DATEI_BAUSTOFFE = "Baustoffe.csv";

        public const string DATEI_AUFBAUTEN = "Aufbauten.csv";

        public const string DATEI_SCHICHTEN = "Schichten.csv";

        public const string DATEI_ABSCHNITTE = "Schichten_Abschnitte.csv";

        public const string DATEI_FENSTER = "Fenster.csv";

        public const string DATEI_BASIS = "Basis_Auszug.csv";

        /// <summary>
        /// Katalog and Katalog_Inhalt are read only by DefensivLesen and Katalog_Zuordnung only by
        /// ZuordnungLesen, so their absence never rejects the catalogue.
        /// </summary>
        public const string DATEI_KATALOG = "Katalog.csv";

        public const string DATEI_KATALOG_INHALT = "Katalog_Inhalt.csv";

        public const string DATEI_KATALOG_ZUORDNUNG = "Katalog_Zuordnung.csv";

        /// <summary>Unterordner, in dem die Katalogdateien ersatzweise gesucht werden.</summary>
        public const string UNTERORDNER_EXPORT = "Export";

        /// <summary>Rohwerte über 10^8 sind Ausreißer.</summary>
        public const double AUSREISSER = 1.0e8;

        /// <summary>Platzhalter-GUID, wird wie eine fehlende Kennung behandelt.</summary>
        public const string LEER_GUID = "AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAAA";

        /// <summary>Platzhalter-Werte, die als fehlend gelten.</summary>
        public static readonly IReadOnlyList<string> PLATZHALTER = new[] { "-987654321.99", "-987654.32" };

        /// <summary>Pflichtspalten je Datei.</summary>
        public static readonly IReadOnlyList<(string Datei, bool Pflicht, string[] Spalten)> PFLICHT = new[]
        {
            (DATEI_BAUSTOFFE, true, new[] { "UId", "ShortDesc", "LongDesc", "HeatConductivity", "Density", "HeatCapacity" }),
            (DATEI_AUFBAUTEN, true, new[] { "UId", "BasisUId", "ShortDesc", "LongDesc", "UValue" }),
            (DATEI_SCHICHTEN, true, new[] { "UId", "DimensionUId", "SeqNum", "ShortDesc", "Thickness", "ThermalConductivity" }),
            (DATEI_ABSCHNITTE, false, new[] { "UId", "DimensionUId", "SectionNum", "SectionShareValve" }),
            (DATEI_FENSTER, false, new[] { "DimensionUId", "GlazingUValue", "GlazingGValue" }),
            (DATEI_BASIS, true, new[] { "UId", "GroupType", "SubType", "MaterialUId" })
        };

        /// <summary>
        /// Quellordner.
        /// </summary>
        public string Ordner { get; private set; }

        /// <summary>
        /// true, wenn <see cref="UNTERORDNER_EXPORT"/> gelesen wurde: der gewählte Ordner enthält keine
        /// Bauteil-CSVs, jener Unterordner aber.
        /// </summary>
        public bool AusUnterordnerExport { get; private set; }

        /// <summary>
        /// Gelesene Tabellen nach Dateiname.
        /// </summary>
        public Dictionary<string, BauteilkatalogTabelle> Tabellen { get; } = new Dictionary<string, BauteilkatalogTabelle>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Hinweise, die nicht zur Ablehnung führen.
        /// </summary>
        public List<string> Hinweise { get; } = new List<string>();

        /// <summary>
        /// Abgelehnt-Meldung; null, wenn der Katalog gelesen wurde.
        /// </summary>
        public string Abgelehnt { get; private set; }

        /// <summary>Eine der gelesenen Tabellen oder null.</summary>
        public BauteilkatalogTabelle Tabelle(string datei)
        {
            // Yields null instead of throwing when the file was not read, e.g. an optional file
            // that was missing or one after the file that caused a rejection.
            return Tabellen.TryGetValue(datei, out BauteilkatalogTabelle t) ? t : null;
        }

        /// <summary>
        /// Liest den Bauteilkatalog – <paramref name="pfad"/> ist der Ordner der CSV-Dateien oder die
        /// Datei selbst.
        /// </summary>
        public static BauteilkatalogQuelle Lesen(string pfad)
        {
            // The instance is returned in every case; callers must check Abgelehnt, because tables
            // parsed before a rejection stay in Tabellen.
            BauteilkatalogQuelle q = new BauteilkatalogQuelle();
            string ordner = pfad;
            // Only a path to an existing file is replaced by its folder; any other path, even a
            // nonexistent one, is taken as the folder itself and then checked below.
            if (!string.IsNullOrWhiteSpace(pfad) && File.Exists(pfad))
            {
                ordner = Path.GetDirectoryName(Path.GetFullPath(pfad));
            }
            q.Ordner = ordner;
            if (string.IsNullOrWhiteSpace(ordner) || !Directory.Exists(ordner))
            {
                // The null guard lets a null path still produce a message instead of an exception.
                q.Abgelehnt = string.Format(CultureInfo.CurrentCulture, Resource.BKQ_ORDNER_FEHLT, pfad ?? "");
                return q;
            }
            // Liegen die Bauteile nicht im Ordner selbst, wird der Unterordner "Export" gelesen.
            string exportOrdner = Path.Combine(ordner, UNTERORDNER_EXPORT);
            // The fallback triggers only on Baustoffe.csv; all later files, including the optional
            // part catalogues, are then read from Export, and Ordner reports that folder.
            if (!File.Exists(Path.Combine(ordner, DATEI_BAUSTOFFE)) && File.Exists(Path.Combine(exportOrdner, DATEI_BAUSTOFFE)))
            {
                ordner = exportOrdner;
                q.Ordner = exportOrdner;
                q.AusUnterordnerExport = true;
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_UNTERORDNER_GELESEN, UNTERORDNER_EXPORT, exportOrdner));
            }
            // Fehlende Pflichttabellen führen zur Ablehnung, fehlende optionale nur zu einem Hinweis.
            foreach (var (datei, pflicht, spalten) in PFLICHT)
            {
                string pfad2 = Path.Combine(ordner, datei);
                if (!File.Exists(pfad2))
                {
                    if (pflicht)
                    {
                        q.Abgelehnt = string.Format(CultureInfo.CurrentCulture, Resource.BKQ_DATEI_FEHLT, datei);
                        return q;
                    }
                    q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_DATEI_FEHLT_OHNE, datei));
                    continue;
                }
                string text;
                try
                {
                    // Zerlegen skips a leading U+FEFF, so a byte order mark left in the text does
                    // not end up in the first header name.
                    text = File.ReadAllText(pfad2, new UTF8Encoding(false));
                }
                catch (Exception e)
                {
                    q.Abgelehnt = string.Format(CultureInfo.CurrentCulture, Resource.BKQ_NICHT_LESBAR, datei, e.Message);
                    return q;
                }
                // A parse or column error rejects the catalogue even for the optional
                // Schichten_Abschnitte and Fenster files; only their absence is tolerated.
                string fehler = AusText(q, datei, text, spalten);
                if (fehler != null)
                {
                    q.Abgelehnt = fehler;
                    return q;
                }
            }
            // Reached only when every PFLICHT file was present and parsed.
            foreach (string datei in new[] { DATEI_KATALOG, DATEI_KATALOG_INHALT })
            {
                DefensivLesen(q, ordner, datei);
            }
            // The search is relative to the folder in use, so after the Export fallback it looks
            // in Export and in Export/Export.
            ZuordnungLesen(q, ordner);
            return q;
        }

        /// <summary>Liest eine optionale Datei; fehlt sie oder ist sie nicht lesbar, nur Hinweis.</summary>
        private static void DefensivLesen(BauteilkatalogQuelle q, string ordner, string datei)
        {
            string pfad = Path.Combine(ordner, datei);
            if (!File.Exists(pfad))
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_DATEI_FEHLT_OHNE_TEILKATALOGE, datei));
                return;
            }
            string text;
            try
            {
                text = File.ReadAllText(pfad, new UTF8Encoding(false));
            }
            catch (Exception e)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_NICHT_LESBAR_OHNE_TEILKATALOGE, datei, e.Message));
                return;
            }
            // A faulty part catalogue only adds a note and is left out of Tabellen.
            KannAusText(q, datei, text);
        }

        /// <summary>Die Zuordnung wird im Katalogordner oder in dessen Unterordner "Export" gesucht.</summary>
        private static void ZuordnungLesen(BauteilkatalogQuelle q, string ordner)
        {
            string export = Path.Combine(ordner, UNTERORDNER_EXPORT);
            // The catalogue folder is tried before Export; FirstOrDefault gives null when neither
            // contains the file.
            string ziel = new[] { ordner, export }.FirstOrDefault(o => File.Exists(Path.Combine(o, DATEI_KATALOG_ZUORDNUNG)));
            if (ziel == null)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_ZUORDNUNG_FEHLT, DATEI_KATALOG_INHALT, DATEI_KATALOG_ZUORDNUNG));
                return;
            }
            // Equal only when the file was missing in the catalogue folder itself and found in
            // Export.
            if (ziel == export)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_ZUORDNUNG_UNTERORDNER, DATEI_KATALOG_ZUORDNUNG, UNTERORDNER_EXPORT));
            }
            string text;
            try
            {
                text = File.ReadAllText(Path.Combine(ziel, DATEI_KATALOG_ZUORDNUNG), new UTF8Encoding(false));
            }
            catch (Exception e)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_ZUORDNUNG_NICHT_LESBAR, DATEI_KATALOG_ZUORDNUNG, e.Message, DATEI_KATALOG_INHALT));
                return;
            }
            // No required columns are checked here, so any header passes.
            string fehler = AusText(q, DATEI_KATALOG_ZUORDNUNG, text, System.Array.Empty<string>());
            if (fehler != null)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_FEHLER_TEILKATALOGE_AUS, fehler, DATEI_KATALOG_INHALT));
            }
        }

        /// <summary>Parst eine optionale Katalog-Datei; im Fehlerfall nur Hinweis.</summary>
        internal static void KannAusText(BauteilkatalogQuelle q, string datei, string text)
        {
            // With no required columns, only CSV syntax, an empty text or a row whose width
            // differs from the header can produce an error.
            string fehler = AusText(q, datei, text, System.Array.Empty<string>());
            if (fehler != null)
            {
                q.Hinweise.Add(string.Format(CultureInfo.CurrentCulture, Resource.BKQ_FEHLER_OHNE_TEILKATALOGE, fehler));
            }
        }

        /// <summary>Zerlegt den Text in eine Tabelle; liefert bei Fehler die Meldung, sonst null.</summary>
        internal static string AusText(BauteilkatalogQuelle q, string datei, string text, IEnumerable<string> pflicht)
        {
            // Zerlegen returns null on a quoting error; the message is prefixed with the file name
            // here.
            List<string[]> zeilen = Zerlegen(text, out string fehler);
            if (zeilen == null)
            {
                return datei + ": " + fehler;
            }
            // An empty text gives no rows and is reported as a missing header.
            if (zeilen.Count == 0)
            {
                return string.Format(CultureInfo.CurrentCulture, Resource.BKQ_OHNE_KOPFZEILE, datei);
            }
            string[] kopf = zeilen[0];
            // Doppelte Kopfnamen: erste Stelle gewinnt.
            Dictionary<string, int> spalten = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // Example: header "UId;Name;uid" maps UId to 0 and Name to 1; the third column is not
            // mapped, and neither are empty header names.
            for (int s = 0; s < kopf.Length; s++)
            {
                string name = kopf[s].Trim();
                if (name.Length > 0 && !spalten.ContainsKey(name))
                {
                    spalten[name] = s;
                }
            }
            // Required names are matched ignoring case against the trimmed header names.
            List<string> fehlend = pflicht.Where(p => !spalten.ContainsKey(p)).ToList();
            if (fehlend.Count > 0)
            {
                return string.Format(CultureInfo.CurrentCulture, Resource.BKQ_PFLICHTSPALTE_FEHLT, datei, string.Join(", ", fehlend));
            }
            List<string[]> zeile = new List<string[]>(zeilen.Count);
            for (int i = 1; i < zeilen.Count; i++)
            {
                string[] cols = zeilen[i];
                // Eine komplett leere Zeile wird übersprungen.
                if (cols.Length == 1 && cols[0].Length == 0)
                {
                    continue;
                }
                // Example: a 6-column header and a row with 5 fields reject the whole file; i
                // counts data rows from 1, including skipped blank rows.
                if (cols.Length != kopf.Length)
                {
                    return string.Format(CultureInfo.CurrentCulture, Resource.BKQ_DATENSATZ_FELDER, datei, i.ToString(CultureInfo.InvariantCulture), cols.Length.ToString(CultureInfo.InvariantCulture), kopf.Length.ToString(CultureInfo.InvariantCulture));
                }
                zeile.Add(cols);
            }
            // Reading the same file name again replaces the earlier table.
            q.Tabellen[datei] = new BauteilkatalogTabelle(datei, spalten, zeile);
            return null;
        }

        /// <summary>CSV-Zerlegung mit Semikolon; null + <paramref name="fehler"/> bei offener Anführung oder Zeichen nach der Anführung.</summary>
        public static List<string[]> Zerlegen(string text, out string fehler)
        {
            fehler = null;
            List<string[]> zeilen = new List<string[]>();
            if (string.IsNullOrEmpty(text))
            {
                return zeilen;
            }
            List<string> feld = new List<string>();
            StringBuilder sb = new StringBuilder();
            int n = text.Length;
            // Skips a leading byte order mark.
            int p = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
            // Counts records for error messages; a quoted field that spans line breaks stays in
            // one record, so this can differ from the physical line.
            int zeileNr = 1;
            while (p < n)
            {
                string wert;
                // Quoted field: a doubled quote inside yields one quote, e.g. "a""b" becomes a"b.
                if (text[p] == '"')
                {
                    sb.Clear();
                    p++;
                    while (true)
                    {
                        // Text ends before the closing quote.
                        if (p >= n)
                        {
                            fehler = string.Format(CultureInfo.CurrentCulture, Resource.BKQ_CSV_ANFUEHRUNG_OFFEN, zeileNr.ToString(CultureInfo.InvariantCulture));
                            return null;
                        }
                        char c = text[p++];
                        if (c == '"')
                        {
                            if (p < n && text[p] == '"')
                            {
                                sb.Append('"');
                                p++;
                                continue;
                            }
                            break;
                        }
                        sb.Append(c);
                    }
                    wert = sb.ToString();
                    // After the closing quote, only a semicolon, a line break or the end of the
                    // text may follow, so "ab"x is rejected.
                    if (p < n && text[p] != ';' && text[p] != '\r' && text[p] != '\n')
                    {
                        fehler = string.Format(CultureInfo.CurrentCulture, Resource.BKQ_CSV_ZEICHEN_NACH_ANFUEHRUNG, zeileNr.ToString(CultureInfo.InvariantCulture));
                        return null;
                    }
                }
                else
                {
                    // An unquoted field runs to the next semicolon or line break; quotes inside it
                    // are kept literally and spaces are not trimmed.
                    int start = p;
                    while (p < n && text[p] != ';' && text[p] != '\r' && text[p] != '\n')
                    {
                        p++;
                    }
                    wert = text.Substring(start, p - start);
                }
                feld.Add(wert);
                // The last field of a text without a final line break; the record is added after
                // the loop.
                if (p >= n)
                {
                    break;
                }
                if (text[p] == ';')
                {
                    p++;
                    // A semicolon at the very end adds an empty last field, so "a;" gives ["a",
                    // ""].
                    if (p >= n)
                    {
                        feld.Add("");
                    }
                    continue;
                }
                // CRLF, a lone CR and a lone LF each end a record.
                if (text[p] == '\r')
                {
                    p++;
                    if (p < n && text[p] == '\n')
                    {
                        p++;
                    }
                }
                else
                {
                    p++;
                }
                zeilen.Add(feld.ToArray());
                feld.Clear();
                zeileNr++;
            }
            // After a final line break feld is empty, so no extra empty record is added.
            if (feld.Count > 0)
            {
                zeilen.Add(feld.ToArray());
            }
            return zeilen;
        }

        /// <summary>Ganzer Feldwert als Zahl; null bei leer, Platzhalter, Nicht-Zahl oder Ausreißer.</summary>
        public static double? Zahl(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            s = s.Trim();
            // Exact placeholder strings are compared after trimming.
            if (PLATZHALTER.Contains(s))
            {
                return null;
            }
            // Invariant culture: "1.5" parses, while "1,5" fails and gives null.
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
            {
                return null;
            }
            // Values with magnitude above 1e8 are dropped; 1e8 itself is kept.
            if (double.IsNaN(v) || double.IsInfinity(v) || Math.Abs(v) > AUSREISSER)
            {
                return null;
            }
            // Catches a placeholder written in another form, e.g. "-987654.320", which the string
            // comparison misses.
            if (Math.Abs(v - -987654321.99) < 1e-6 || Math.Abs(v - -987654.32) < 1e-9)
            {
                return null;
            }
            return v;
        }

        /// <summary>GUID-Wert → normalisierte Kennung; null bei fehlender/leerer/ungültiger GUID.</summary>
        public static string Kennung(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            // Whitespace and then braces are removed, so "{...}" and the plain form give the same
            // key.
            s = s.Trim().Trim('{', '}');
            // The all-zero GUID counts as missing.
            if (!Guid.TryParse(s, out Guid g) || g == Guid.Empty)
            {
                return null;
            }
            // Uppercase hyphenated form, so lowercase and uppercase input yield the same key.
            string k = g.ToString("D").ToUpperInvariant();
            // The LEER_GUID placeholder also yields null.
            return k != LEER_GUID ? k : null;
        }
    }
}
