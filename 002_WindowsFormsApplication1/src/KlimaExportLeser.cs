/*
 * Turns the hourly lines of a climate export into exactly 8760 TmyHourlyData records, and fills a
 * KlimaExportKopf from the comment lines before the column header. KopfLesen and LesenDatei both
 * go through Lesen. Lesen treats the first non-comment line as the header and matches its names
 * against resource texts in German and English (Passt, Rohgroesse). It then parses each data row,
 * files it into a year grid by its hour number and builds the output, shifting by one hour unless
 * the file is UTC. When raw columns exist, RohreiheBilden also builds a raw series, and the
 * remaining classes carry import and preview results and orders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest den Stundensatz eines exportierten Klimadatensatzes und macht ihn in der eigenen Datensatzform
    /// greifbar: Außenlufttemperatur, Luftfeuchte, die Strahlungsgrößen, Gegenstrahlung und Bedeckungsgrad
    /// auf der Zeitachse 1.1. 00:00 bis 31.12. 23:00.
    ///
    /// Die Spaltenköpfe werden in der deutschen und der englischen Fassung erkannt; ein Einheitenzusatz in
    /// eckigen Klammern gehört nicht zum Namen. Ein Vorlauf aus Kommentarzeilen (#) vor dem Spaltenkopf wird
    /// als Dateikopf gedeutet. Spalten der Rohgrößen werden nebenbei als Rohreihe mitgenommen. Fehlt der
    /// Spaltenkopf, eine Pflichtspalte oder stimmt die Stundenzahl nicht, wird abgebrochen.
    /// </summary>
    public static class KlimaExportLeser
    {
        /// <summary>
        /// The file must hold exactly this many data rows, which is 365 × 24 with no leap day, and
        /// every hour number must lie in 1..8760.
        /// </summary>
        public const int STUNDEN = 8760;

        /// <summary>
        /// Header names are tried in both cultures, whatever the current UI culture is, so an
        /// export with German or English headers is recognised.
        /// </summary>
        private static readonly System.Globalization.CultureInfo[] KULTUREN = new System.Globalization.CultureInfo[]
            { new System.Globalization.CultureInfo("de-DE"), new System.Globalization.CultureInfo("en-US") };

        /// <summary>
        /// The order of these entries must match the G_ constants below, because those index both
        /// this array and each row's werte array. Pflicht means a missing column or an empty cell
        /// aborts; for optional entries a missing column is noted in kopf.Fehlend and an empty cell
        /// stays null.
        /// </summary>
        private static readonly (string Schluessel, bool Pflicht)[] GROESSEN = new (string, bool)[]
        {
            ("KEXP_G_TEMPERATUR", true),
            ("KEXP_G_LUFTFEUCHTE", false),
            ("KEXP_G_GLOBAL", true),
            ("KEXP_G_DIREKT_NORMAL", true),
            ("KEXP_G_DIFFUS", true),
            ("KEXP_G_GEGENSTRAHLUNG", false),
            ("KEXP_G_BEDECKUNG", false),
        };

        /// <summary>
        /// Position s here is position s in the Wert(s) calls of RohreiheBilden (0 temperature … 13
        /// radiation quality), so reordering breaks the mapping. Spalte is used only as a fallback
        /// display text in Rohanzeige.
        /// </summary>
        private static readonly (string Spalte, string Schluessel)[] ROHGROESSEN = new (string, string)[]
        {
            ("Temperatur_C", "KEXP_G_TEMPERATUR"),
            ("Luftfeuchte_Prozent", "KEXP_G_LUFTFEUCHTE"),
            ("Luftdruck_hPa", "KEXP_G_LUFTDRUCK"),
            ("Windgeschwindigkeit_m_s", "KEXP_G_WINDGESCHWINDIGKEIT"),
            ("Windrichtung_Grad", "KEXP_G_WINDRICHTUNG"),
            ("Bedeckungsgrad_Achtel", "KEXP_G_BEDECKUNG"),
            ("Wasserdampfgehalt_g_kg", "KEXP_G_WASSERDAMPF"),
            ("Global_Horizontal_W_m2", "KEXP_G_GLOBAL"),
            ("Direkt_Horizontal_W_m2", "KEXP_G_DIREKT_HORIZONTAL"),
            ("Direkt_Normal_W_m2", "KEXP_G_DIREKT_NORMAL"),
            ("Diffus_Horizontal_W_m2", "KEXP_G_DIFFUS"),
            ("Gegenstrahlung_W_m2", "KEXP_G_GEGENSTRAHLUNG"),
            ("Ausstrahlung_W_m2", "KEXP_G_AUSSTRAHLUNG"),
            ("Qualitaet_Strahlung", "KEXP_G_QUALITAET"),
        };

        /// <summary>
        /// Positions in GROESSEN and in each row's werte array.
        /// </summary>
        private const int G_TEMPERATUR = 0;
        private const int G_FEUCHTE = 1;
        private const int G_GLOBAL = 2;
        private const int G_DIREKT = 3;
        private const int G_DIFFUS = 4;
        private const int G_GEGEN = 5;
        private const int G_BEDECKUNG = 6;

        /// <summary>
        /// Prüft, ob eine Datei vollständig als Klimaexport lesbar ist, und liefert ihren Kopf; bei einem
        /// Lese- oder Formatfehler ist das Ergebnis false und der Kopf leer.
        /// </summary>
        public static bool KopfLesen(string pfad, out KlimaExportKopf kopf)
        {
            // Succeeds only if the whole file parses, all 8760 rows included, so a header is
            // reported only for a fully valid file. A missing file raises FileNotFoundException,
            // which is an IOException and is caught here; exception types not listed propagate.
            try
            {
                LesenDatei(pfad, out kopf);
                return true;
            }
            catch (Exception ex) when (ex is IOException or FormatException or UnauthorizedAccessException
                or ArgumentException or NotSupportedException)
            {
                kopf = new KlimaExportKopf();
                return false;
            }
        }

        /// <summary>
        /// Checks that the file exists up front, then hands the lines, read as UTF-8 one at a time,
        /// to Lesen.
        /// </summary>
        public static List<TmyHourlyData> LesenDatei(string pfad, out KlimaExportKopf kopf)
        {
            if (!File.Exists(pfad)) throw new FileNotFoundException(pfad);
            return Lesen(File.ReadLines(pfad, System.Text.Encoding.UTF8), out kopf);
        }

        public static List<TmyHourlyData> Lesen(IEnumerable<string> zeilen, out KlimaExportKopf kopf)
        {
            // index == null marks the state before the column header; after the header it holds
            // one column position per GROESSEN entry.
            if (zeilen == null) throw new ArgumentNullException(nameof(zeilen));
            kopf = new KlimaExportKopf();
            // Set once from the header line and reused for splitting every data row.
            char sep = '\0';
            int[] index = null;          // Spaltenindex je Größe, -1 fehlt
            int iIso = -1, iStunde = -1;
            bool? utc = null;            // aus der ersten Zeitmarke, soweit dort eine steht
            // Die Spalten der Rohgrößen; sie werden nebenbei mitgenommen und gehen in die Rohreihe.
            int[] rohIndex = null;
            // These three lists run in parallel, with one entry per data row at the same index:
            // the parsed quantities, the raw values and the hour number.
            var rasterKlar = new List<double?[]>(STUNDEN);
            var rasterRoh = new List<double?[]>(STUNDEN);
            var rasterStunde = new List<int>(STUNDEN);
            int zeilennr = 0;
            foreach (var roh in zeilen)
            {
                zeilennr++;
                // A null line counts as empty and is skipped like a blank one.
                string zeile = roh ?? "";
                // Ein UTF-8-Bytezeichen am Anfang wird entfernt, sonst misslingt der Abgleich des ersten Kopfnamens.
                zeile = zeile.TrimStart('\uFEFF').Trim();
                if (zeile.Length == 0) continue;
                if (zeile.StartsWith("#", StringComparison.Ordinal))
                {
                    // Nur Kommentarzeilen vor dem Spaltenkopf gehören zum Dateikopf; spätere werden übergangen.
                    if (index == null) KopfzeileDeuten(kopf, zeile.Substring(1).Trim());
                    continue;
                }
                // The first non-empty, non-comment line is taken as the column header; every later
                // line is data.
                if (index == null)
                {
                    // Kopfnamen können in Anführungszeichen stehen.
                    sep = Trennzeichen(zeile);
                    var teile = zeile.Split(sep);
                    index = Enumerable.Repeat(-1, GROESSEN.Length).ToArray();
                    rohIndex = Enumerable.Repeat(-1, ROHGROESSEN.Length).ToArray();
                    for (int i = 0; i < teile.Length; i++)
                    {
                        // Quotes and a trailing unit are removed, so "Name [W/m2]" is compared as
                        // "Name".
                        string name = OhneEinheit(teile[i]);
                        // The time columns are checked first, so they can never be taken as a
                        // quantity.
                        if (Passt(name, "KEXP_SP_ISO")) { iIso = i; continue; }
                        if (Passt(name, "KEXP_SP_STUNDE")) { iStunde = i; continue; }
                        int r = Rohgroesse(name);
                        // A column that matches a raw name goes only into the raw series and is
                        // not tested against GROESSEN. When a raw name repeats, the first column
                        // keeps it.
                        if (r >= 0) { if (rohIndex[r] < 0) rohIndex[r] = i; continue; }
                        // There is no break, so one header name fills every GROESSEN entry whose
                        // localized name it matches. Each entry keeps only the first matching
                        // column.
                        for (int g = 0; g < GROESSEN.Length; g++)
                        {
                            if (index[g] >= 0 || !Passt(name, GROESSEN[g].Schluessel)) continue;
                            index[g] = i;
                            kopf.Groessen.Add(name);
                        }
                    }
                    // After the header, each unmatched quantity is checked: a mandatory one aborts
                    // with its translated name, and an optional one is listed in kopf.Fehlend.
                    for (int g = 0; g < GROESSEN.Length; g++)
                    {
                        if (index[g] >= 0) continue;
                        string anzeige = MyResource.Resource.ResourceManager.GetString(GROESSEN[g].Schluessel,
                            System.Globalization.CultureInfo.CurrentUICulture) ?? GROESSEN[g].Schluessel;
                        if (GROESSEN[g].Pflicht)
                            throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                MyResource.Resource.KLIMA_EXPORT_SPALTE_FEHLT, anzeige));
                        kopf.Fehlend.Add(anzeige);
                    }
                    continue;
                }
                var f = zeile.Split(sep);
                // Ist das Komma nicht das Trennzeichen, darf es als Dezimalzeichen stehen.
                bool komma = sep != ',';
                var werte = new double?[GROESSEN.Length];
                for (int g = 0; g < GROESSEN.Length; g++)
                {
                    if (index[g] < 0) continue;
                    // A short row counts as an empty cell for the columns beyond its end.
                    string t = index[g] < f.Length ? f[index[g]].Trim() : "";
                    if (t.Length == 0)
                    {
                        if (GROESSEN[g].Pflicht)
                            throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                MyResource.Resource.KLIMA_EXPORT_ZAHL, (zeilennr).ToString(System.Globalization.CultureInfo.CurrentCulture), Anzeige(g), t));
                        continue;
                    }
                    // Parsing uses the invariant culture after the comma replacement. Text such as
                    // "NaN" parses, but IsFinite rejects it, so it aborts as well.
                    if (!double.TryParse(komma ? t.Replace(',', '.') : t,
                            NumberStyles.Float, CultureInfo.InvariantCulture, out double wert) || !double.IsFinite(wert))
                        throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            MyResource.Resource.KLIMA_EXPORT_ZAHL, (zeilennr).ToString(System.Globalization.CultureInfo.CurrentCulture), Anzeige(g), t));
                    werte[g] = wert;
                }
                // An empty raw cell is always allowed, even for raw temperature, but a non-numeric
                // or non-finite one aborts the whole read.
                var rohwerte = new double?[ROHGROESSEN.Length];
                for (int s = 0; s < ROHGROESSEN.Length; s++)
                {
                    if (rohIndex[s] < 0) continue;
                    string t = rohIndex[s] < f.Length ? f[rohIndex[s]].Trim() : "";
                    if (t.Length == 0) continue;
                    if (!double.TryParse(komma ? t.Replace(',', '.') : t,
                            NumberStyles.Float, CultureInfo.InvariantCulture, out double wert) || !double.IsFinite(wert))
                        throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            MyResource.Resource.KLIMA_EXPORT_ZAHL, (zeilennr).ToString(System.Globalization.CultureInfo.CurrentCulture), Rohanzeige(s), t));
                    rohwerte[s] = wert;
                }
                rasterRoh.Add(rohwerte);
                // By default the hour is the 1-based position among the data rows. A parsable hour
                // column overrides it, and an unparsable cell silently falls back to the position.
                int stunde = rasterStunde.Count + 1;
                if (iStunde >= 0 && iStunde < f.Length
                    && int.TryParse(f[iStunde].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int lfd))
                    stunde = lfd;
                // The time basis is taken from the first row whose ISO stamp decides it: a suffix
                // "Z" or "+00:00" means UTC, "+01:00" means not UTC. Any other suffix leaves utc
                // null, and the next row tries again.
                if (iIso >= 0 && iIso < f.Length && utc == null)
                {
                    string zm = f[iIso].Trim();
                    if (zm.EndsWith("Z", StringComparison.OrdinalIgnoreCase) || zm.EndsWith("+00:00", StringComparison.Ordinal))
                        utc = true;
                    else if (zm.EndsWith("+01:00", StringComparison.Ordinal))
                        utc = false;
                }
                rasterStunde.Add(stunde);
                rasterKlar.Add(werte);
            }
            // A file of only comments or blank lines never reaches a header and ends here.
            if (index == null) throw new FormatException(MyResource.Resource.KLIMA_EXPORT_KEIN_KOPF);
            kopf.Datenzeilen = rasterKlar.Count;
            if (rasterKlar.Count != STUNDEN)
                throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.KLIMA_EXPORT_ZEILENZAHL, rasterKlar.Count.ToString(System.Globalization.CultureInfo.CurrentCulture), STUNDEN.ToString(System.Globalization.CultureInfo.CurrentCulture)));
            // A basis found from an ISO stamp overrides the Zeitbezug line of the file header;
            // otherwise the value already in kopf stands.
            if (utc != null) kopf.Utc = utc.Value;
            // Jede Stunde des Jahres muss genau einmal vorkommen; eine Stundenzahl außerhalb des Jahres
            // oder eine Wiederholung bricht ab. Das Raster trägt auch die Rohspalten mit.
            var raster = new double?[STUNDEN][];
            var rasterR = new double?[STUNDEN][];
            for (int i = 0; i < rasterKlar.Count; i++)
            {
                int stunde = rasterStunde[i];
                if (stunde < 1 || stunde > STUNDEN || raster[stunde - 1] != null)
                    throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        MyResource.Resource.KLIMA_EXPORT_STUNDE, stunde.ToString(System.Globalization.CultureInfo.CurrentCulture)));
                raster[stunde - 1] = rasterKlar[i];
                rasterR[stunde - 1] = rasterRoh[i];
            }
            // kopf.Rohwerte is set only when at least one raw column was recognised; otherwise it
            // is left as it was.
            if (rohIndex.Any(i => i >= 0))
                kopf.Rohwerte = RohreiheBilden(kopf, rasterR, rohIndex);
            var daten = new List<TmyHourlyData>(STUNDEN);
            for (int i = 0; i < STUNDEN; i++)
            {
                // Outside UTC, output hour i takes file hour i+1, and the last one wraps around: i
                // = 0 uses raster[1], and i = 8759 uses raster[0].
                double?[] w = raster[kopf.Utc ? i : (i + 1) % STUNDEN];
                daten.Add(new TmyHourlyData
                {
                    TimeString = DwdTryLeser.Zeitstempel(i),
                    // leere Zellen der Pflichtgrößen werden als 0 übernommen
                    Temperature = w[G_TEMPERATUR] ?? 0,
                    Humidity = w[G_FEUCHTE],
                    GlobalIrradiance = w[G_GLOBAL] ?? 0,
                    DirectIrradiance = w[G_DIREKT] ?? 0,
                    DiffuseIrradiance = w[G_DIFFUS] ?? 0,
                    Gegenstrahlung = w[G_GEGEN],
                    Bedeckungsgrad = w[G_BEDECKUNG],
                });
            }
            return daten;
        }

        /// <summary>
        /// Welche Rohgröße ein Spaltenkopf nennt, über die deutsche und die englische Fassung; -1 bei keiner.
        /// </summary>
        private static int Rohgroesse(string kopf)
        {
            // Raw variables are checked in order and the first match wins. For each culture, the
            // expected header is the KEXP_ROH_NAME pattern filled with that culture's name,
            // compared ignoring case; a culture missing either text is skipped.
            for (int i = 0; i < ROHGROESSEN.Length; i++)
                foreach (var kultur in KULTUREN)
                {
                    string muster = MyResource.Resource.ResourceManager.GetString("KEXP_ROH_NAME", kultur);
                    string name = MyResource.Resource.ResourceManager.GetString(ROHGROESSEN[i].Schluessel, kultur);
                    if (string.IsNullOrEmpty(muster) || string.IsNullOrEmpty(name)) continue;
                    if (string.Equals(kopf,
                            string.Format(kultur, muster, name).Trim(), StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            return -1;
        }

        /// <summary>Die übersetzte Bezeichnung einer Rohgröße, für die Zahlenfehlermeldung.</summary>
        private static string Rohanzeige(int g) => string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.KEXP_ROH_NAME,
            MyResource.Resource.ResourceManager.GetString(ROHGROESSEN[g].Schluessel,
                System.Globalization.CultureInfo.CurrentUICulture)
                ?? ROHGROESSEN[g].Spalte);

        /// <summary>
        /// Each recognised raw column becomes a 8760-value array in which missing values are NaN.
        /// It is passed to KlimaCsv.Verschieben with the file's time basis and the source's basis.
        /// </summary>
        private static KlimaRohreihe RohreiheBilden(KlimaExportKopf kopf, double?[][] raster, int[] rohIndex)
        {
            // Die Rohspalten werden vom Zeitbezug der Datei in den Zeitbezug der angegebenen Quelle verschoben;
            // dieser wird an der Rohreihe vermerkt.
            var herkunft = kopf.Utc ? KlimaZeitbezug.Utc : KlimaZeitbezug.Meez;
            // PVGIS and EPW sources map to UTC, and both TRY sources to MEZ. An unknown or empty
            // source keeps the file's own basis, so both bases are then the same.
            var quelle = kopf.Quelle == "PVGIS" || kopf.Quelle == "EPW_DATEI" ? KlimaZeitbezug.Utc
                : kopf.Quelle == "TRY_DATEI" || kopf.Quelle == "TRY_REGIONAL" ? KlimaZeitbezug.Meez : herkunft;
            var spalte = new double[ROHGROESSEN.Length][];
            for (int s = 0; s < ROHGROESSEN.Length; s++)
            {
                if (rohIndex[s] < 0) continue;
                var reihe = new double[STUNDEN];
                for (int i = 0; i < STUNDEN; i++) reihe[i] = raster[i][s] ?? double.NaN;
                spalte[s] = KlimaCsv.Verschieben(reihe, herkunft, quelle);
            }
            var rohreihe = new KlimaRohreihe { Zeitbezug = quelle == KlimaZeitbezug.Utc ? "UTC" : "MEZ" };
            for (int i = 0; i < STUNDEN; i++)
            {
                // Reads shifted column s at hour i and gives null when the column was not
                // recognised or the value is not finite, which turns the NaN placeholders back
                // into null.
                double? Wert(int s) => spalte[s] == null || !double.IsFinite(spalte[s][i])
                    ? (double?)null : spalte[s][i];
                var stunde = new KlimaRohstunde
                {
                    Stunde = i + 1,
                    Temperatur = Wert(0),
                    Luftfeuchte_Prozent = Wert(1),
                    Luftdruck_hPa = Wert(2),
                    Windgeschwindigkeit_m_s = Wert(3),
                    Windrichtung_Grad = Wert(4),
                    Bedeckungsgrad_Achtel = Wert(5),
                    Wasserdampfgehalt_g_kg = Wert(6),
                    GlobalHorizontal = Wert(7),
                    DirektHorizontal = Wert(8),
                    DirektNormal = Wert(9),
                    DiffusHorizontal = Wert(10),
                    Gegenstrahlung = Wert(11),
                    Ausstrahlung = Wert(12),
                    QualitaetStrahlung = Wert(13) is double q ? (int)Math.Round(q) : null,
                };
                // Eine Stunde bleibt unberücksichtigt, wenn nicht ein einziger ihrer Werte vorhanden ist.
                if (ROHGROESSEN.Select((_, s) => Wert(s)).All(w => w == null)) continue;
                rohreihe.Stunden.Add(stunde);
            }
            return rohreihe;
        }

        /// <summary>Die übersetzte Anzeige einer Größe.</summary>
        private static string Anzeige(int g) =>
            MyResource.Resource.ResourceManager.GetString(GROESSEN[g].Schluessel,
                    System.Globalization.CultureInfo.CurrentUICulture)
                ?? GROESSEN[g].Schluessel;

        /// <summary>
        /// Trims the resource text of each culture and compares it to text ignoring case. A missing
        /// or empty resource never matches.
        /// </summary>
        private static bool Passt(string text, string schluessel)
        {
            foreach (var kultur in KULTUREN)
            {
                string muster = MyResource.Resource.ResourceManager.GetString(schluessel, kultur);
                if (!string.IsNullOrEmpty(muster) && string.Equals(text, muster.Trim(), StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Der Kopfname ohne Anführungszeichen und ohne einen Einheitenzusatz in eckigen Klammern am Ende.
        /// </summary>
        private static string OhneEinheit(string kopf)
        {
            // For example, "\"Name [m/s]\"" becomes "Name". The unit is cut only at the last " ["
            // with the text ending in "]" and d > 0, so a name that is just "[x]" stays whole.
            string text = (kopf ?? "").Trim().Trim('"').Trim();
            int d = text.LastIndexOf(" [", StringComparison.Ordinal);
            if (d > 0 && text.EndsWith("]", StringComparison.Ordinal))
                text = text.Substring(0, d);
            return text.Trim();
        }

        /// <summary>
        /// Semicolon wins over tab, and tab over comma, which is the fallback.
        /// </summary>
        private static char Trennzeichen(string kopfzeile)
        {
            if (kopfzeile.IndexOf(';') >= 0) return ';';
            if (kopfzeile.IndexOf('\t') >= 0) return '\t';
            return ',';
        }

        /// <summary>Eine Zeile des Vorlauf-Dateikopfs; eine Zeile, die keinem Eintrag entspricht, wird übergangen.</summary>
        private static void KopfzeileDeuten(KlimaExportKopf kopf, string text)
        {
            // A header line either matches the export marker or has the form "Name: value", split
            // at the first ": ". Lines without a name, or with an empty value, are ignored. For
            // the time basis, any value other than the UTC text sets Utc to false.
            if (Passt(text, "KEXP_KOPF_EXPORT")) { kopf.Kennzeile = true; return; }
            int d = text.IndexOf(": ", StringComparison.Ordinal);
            if (d <= 0) return;
            string name = text.Substring(0, d).Trim();
            string wert = text.Substring(d + 2).Trim();
            if (wert.Length == 0) return;
            if (Passt(name, "KEXP_KOPF_REGION")) { kopf.Region = wert; return; }
            if (Passt(name, "KEXP_KOPF_QUELLE")) { QuelleDeuten(kopf, wert); return; }
            if (Passt(name, "KEXP_KOPF_AUSFUEHRUNG")) { kopf.Ausfuehrung = wert; return; }
            if (Passt(name, "KEXP_KOPF_KOORDINATEN"))
            {
                if (Paar(wert, out double breite, out double laenge))
                { kopf.Breite = breite; kopf.Laenge = laenge; }
                return;
            }
            if (Passt(name, "KEXP_KOPF_HOEHE")) { kopf.HoeheM = Meter(wert); return; }
            if (Passt(name, "KEXP_KOPF_BEZUGSPUNKT")) { BezugspunktDeuten(kopf, wert); return; }
            if (Passt(name, "KEXP_KOPF_ZEITBEZUG")) { kopf.Utc = Passt(wert, "KEXP_ZB_UTC"); return; }
            if (Passt(name, "KEXP_KOPF_LIZENZ")) { kopf.Lizenz = wert; return; }
            if (Passt(name, "KEXP_KOPF_SOMMERKLIMA")) { SommerklimaDeuten(kopf, wert); return; }
        }

        private static void QuelleDeuten(KlimaExportKopf kopf, string wert)
        {
            // Tokens are separated by spaces and compared in upper case. When a kind appears more
            // than once, the last token wins. A four-digit token such as "2045" becomes
            // Bezugsjahr; NumberStyles.None rejects signs.
            foreach (var teil in wert.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var t = teil.Trim().ToUpperInvariant();
                if (t == "PVGIS" || t == "TRY_DATEI" || t == "TRY_REGIONAL" || t == "EPW_DATEI") kopf.Quelle = t;
                else if (t == "MITTEL" || t == "SOMMERWARM" || t == "WINTERKALT") kopf.Szenario = t;
                else if (t.Length == 4 && int.TryParse(t, NumberStyles.None,
                    System.Globalization.CultureInfo.InvariantCulture, out int jahr)) kopf.Bezugsjahr = jahr;
            }
        }

        private static void BezugspunktDeuten(KlimaExportKopf kopf, string wert)
        {
            // Expects "Name (lat/lon; height)". For example, "X (50.1/8.6; 112 m)" gives name X,
            // 50.1 / 8.6 and height 112. Without a trailing parenthesised part, the whole value is
            // the name.
            int m = wert.LastIndexOf(" (", StringComparison.Ordinal);
            if (m < 0 || !wert.EndsWith(")", StringComparison.Ordinal))
            { kopf.BezugspunktName = wert; return; }
            kopf.BezugspunktName = wert.Substring(0, m).Trim();
            // The content is split at the first ';' or ',' into at most two parts: the coordinate
            // pair, then the height.
            var inhalt = wert.Substring(m + 2, wert.Length - m - 3).Split(new[] { ';', ',' }, 2);
            if (Paar(inhalt[0], out double breite, out double laenge))
            { kopf.BezugspunktBreite = breite; kopf.BezugspunktLaenge = laenge; }
            if (inhalt.Length > 1) kopf.BezugspunktHoeheM = Meter(inhalt[1]);
        }

        private static void SommerklimaDeuten(KlimaExportKopf kopf, string wert)
        {
            // Eine Herkunftsangabe kann in runden Klammern hinter der Region stehen.
            string herkunft = "";
            // The text in parentheses counts only when '(' is not the first character and the
            // value ends in ')'.
            string teil = wert.Trim();
            int o = teil.IndexOf('(');
            if (o > 0 && teil.EndsWith(")", StringComparison.Ordinal))
            {
                herkunft = teil.Substring(o + 1, teil.Length - o - 2).Trim();
                teil = teil.Substring(0, o).Trim();
            }
            // An unknown region leaves kopf unchanged; an unknown origin is stored as empty.
            if (!KlimaregionSommerklimaSchema.IstRegion(teil)) return;
            kopf.Sommerklimaregion = teil;
            kopf.SommerklimaregionHerkunft = KlimaregionSommerklimaSchema.IstHerkunft(herkunft) ? herkunft : "";
        }

        /// <summary>
        /// Expects exactly one '/' between two invariant-culture numbers. On false the out values
        /// may be partly set, and the callers then discard them.
        /// </summary>
        private static bool Paar(string text, out double breite, out double laenge)
        {
            breite = laenge = 0;
            var teile = (text ?? "").Split('/');
            return teile.Length == 2
                && double.TryParse(teile[0].Trim(), NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out breite)
                && double.TryParse(teile[1].Trim(), NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out laenge);
        }

        /// <summary>
        /// A trailing lowercase "m" is dropped, so "112 m" gives 112; anything unparsable gives
        /// null.
        /// </summary>
        private static double? Meter(string text)
        {
            string t = (text ?? "").Trim();
            if (t.EndsWith("m", StringComparison.Ordinal)) t = t.Substring(0, t.Length - 1).Trim();
            return double.TryParse(t, NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out double wert) ? wert : (double?)null;
        }
    }

    /// <summary>
    /// Ausgang starts as Abgebrochen, so a result counts as successful only once it is set to
    /// Erfolg explicitly.
    /// </summary>
    public sealed class KlimaImportErgebnis
    {
        public int Id;
        public string Bezeichner = "";
        public string Meldung = "";
        public string Kennung = "";
        public int Stundenwerte;
        public int Tageswerte;
        public int Rohstunden;
        public KlimaImportAusgang Ausgang = KlimaImportAusgang.Abgebrochen;
        public bool Erfolgreich => Ausgang == KlimaImportAusgang.Erfolg;
    }

    /// <summary>
    /// Ergebnis einer Vorschau: das Prüfergebnis des Datensatzes, ohne ihn in die Datenbank zu schreiben.
    /// </summary>
    public sealed class KlimaVorschauErgebnis
    {
        /// <summary>
        /// Starts as Abgebrochen, like the import result, until a preview sets it.
        /// </summary>
        public KlimaImportAusgang Ausgang = KlimaImportAusgang.Abgebrochen;
        public string Meldung = "";
        public string Kennung = "";
        public TryRegion Region;
        public KlimaQuelle Quelle;
        public int? Bezugsjahr;
        public TrySzenario Szenario;
        public IReadOnlyList<TryAusfuehrung> Ausfuehrungen = new List<TryAusfuehrung>();
        public bool AusfuehrungGefunden;
        public string Grund = "";
        public KlimaStandort Standort;
        public KlimaBezugspunkt Bezugspunkt;
        public double? HoehenunterschiedM;
        public KlimaKennzahlen Kennzahlen;
        public IReadOnlyList<KlimaParameterEintrag> Parameterbestand = new List<KlimaParameterEintrag>();
        public IReadOnlyList<string> Hinweise = new List<string>();
        public bool RohwerteGespeichert;
        public bool Repraesentanzhinweis;
        public bool Ortshinweis;
        internal string Schluessel = "";
        internal KlimaImportAblauf.Lesesatz Satz;
        public bool Erfolgreich => Ausgang == KlimaImportAusgang.Erfolg;
        /// <summary>Die Vorschau ist gelungen, die Ausführung gefunden und der Lesesatz enthält Stunden.</summary>
        public bool Importierbar => Erfolgreich && AusfuehrungGefunden && Satz?.Stunden != null && Satz.Stunden.Count > 0;

        /// <summary>
        /// Das Ergebnis gehört zu diesem Auftrag: derselbe Vorschauschlüssel, oder bei einem Auftrag aus
        /// Koordinaten dieselbe Quelle und derselbe Ort.
        /// </summary>
        public bool PasstZu(KlimaImportAuftrag auftrag)
        {
            // A failed preview, or one without a key, never matches.
            if (auftrag == null || !Erfolgreich || Schluessel.Length == 0) return false;
            if (Schluessel == KlimaImportAblauf.Vorschauschluessel(auftrag)) return true;
            // The coordinate case needs a key ending in the order's source part and exact equality
            // of both coordinate doubles.
            return auftrag.Art == KlimaImportArt.AusKoordinaten && Standort != null
                && Schluessel.EndsWith(KlimaImportAblauf.Quellenteil(auftrag), StringComparison.Ordinal)
                && auftrag.Longitude == Standort.Longitude && auftrag.Latitude == Standort.Latitude;
        }
    }

    /// <summary>
    /// Der Auftrag einer Vorschau oder einer Übernahme: die Herkunft des Datensatzes.
    /// </summary>
    public sealed class KlimaImportAuftrag
    {
        /// <summary>
        /// TRY_JAHR_VORGABE is the default for TryJahr; TRY_JAHR_PROJEKTION is the other year the
        /// TryJahr comment names.
        /// </summary>
        public const int TRY_JAHR_VORGABE = 2015;
        public const int TRY_JAHR_PROJEKTION = 2045;

        public KlimaImportArt Art;
        public string Ortsname = "";
        /// <summary>Die Koordinaten des Standorts.</summary>
        public double Longitude;
        public double Latitude;
        /// <summary>Die angegebene Standorthöhe, leer, wenn keine angegeben ist.</summary>
        public double? StandortHoeheM;
        /// <summary>Die Bezeichnung, leer, wenn keine.</summary>
        public string Bezeichnung = "";
        /// <summary>Der Pfad eines Klimaexports.</summary>
        public string ExportPfad = "";
        /// <summary>Der Pfad einer TRY-Datei.</summary>
        public string TryPfad = "";
        /// <summary>Das Jahr des TRY-Datensatzes: 2015 Vorgabe, 2045 Projektion.</summary>
        public int TryJahr = TRY_JAHR_VORGABE;
        /// <summary>Der Pfad eines TRY-Paketes.</summary>
        public string TryPaketPfad = "";
        public KlimaQuelle Quelle;
        public TrySzenario Szenario;
        /// <summary>Der Pfad einer EPW-Datei.</summary>
        public string EpwPfad = "";
    }
}
