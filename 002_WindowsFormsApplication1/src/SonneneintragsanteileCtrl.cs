/*
 * Reads the rows of Tab_Sonneneintragsanteil_STAMM, builds a Sonneneintragsanteile4108 set from
 * the rows that carry a Wert, and lets the value columns be set by hand, cleared, or filled from a
 * CSV delivery, and it also exports a CSV template. Lesen reads by column position in the fixed
 * order of SQL_LESEN. Satz caches SatzAus(Lesen()) per database path. The writers Entfernen,
 * Einlesen and WerteSetzen call Vergessen in finally, so the next Satz call rereads the table. A
 * CSV import has two steps: AusCsv only builds a preview against the stored rows, and Einlesen
 * then writes that preview's hits in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using static WindowsFormsApplication1.SonnenschutzvorrichtungCtrl;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zugriff auf den Stamm <c>Tab_Sonneneintragsanteil_STAMM</c>: Lesen,
    /// Werte von Hand setzen, CSV-Vorlage und CSV-Einspielung.
    /// Eine Zeile regelt den Anteil eines Bauteils oder lässt den Verzicht zu
    /// (<c>Art</c> VERZICHT). Nur dieses Modul redet mit
    /// <see cref="SonneneintragsanteileSchema"/> und
    /// <see cref="DataRepository"/>; die Auswertung erhält den Satz über
    /// <see cref="Satz"/>.
    /// </summary>
    public static class SonneneintragsanteileCtrl
    {
        /// <summary>Letzte Spalte der CSV-Vorlage: die lesbare Bezeichnung
        /// der Zeile.</summary>
        public const string CSV_BEZEICHNUNG = "Bezeichnung";
        /// <summary>Höchstlänge der Quellenangabe.</summary>
        private const int QUELLE_MAX = 200;
        /// <summary>
        /// Database path the cached set was read from; it is compared case-insensitively in Satz.
        /// </summary>
        private static string _satzPfad;
        /// <summary>
        /// Cached set, or null after Vergessen; it is read and written only under _sperre.
        /// </summary>
        private static Sonneneintragsanteile4108 _satz;
        private static readonly object _sperre = new object();
        /// <summary>
        /// Counter raised by every Vergessen, so that Satz can tell whether a write happened while
        /// it was reading outside the lock.
        /// </summary>
        private static int _stand;
        // ----------------- Zeilenmodell -------------------------------------
        /// <summary>Werte einer Zeile. <c>null</c> heißt: die Spalte ist leer.
        /// <c>Quelle</c> ist Herkunft, nie Auswertungswert.</summary>
        public sealed record Werte(
            double? Wert = null,
            double? Steigung = null,
            double? NeigungVon = null,
            double? NeigungBis = null,
            double? AzimutVon = null,
            double? AzimutBis = null,
            double? GBis = null,
            double? FcBis = null,
            string Bezug = null,
            string NachtlueftungMindestens = null,
            string Quelle = null)
        {
            /// <summary>Wert der Zahlenspalte <paramref name="spalte"/>.</summary>
            public double? Zahl(string spalte) => spalte switch
            {
                "Wert" => Wert,
                "Steigung" => Steigung,
                "Neigung_Von" => NeigungVon,
                "Neigung_Bis" => NeigungBis,
                "Azimut_Von" => AzimutVon,
                "Azimut_Bis" => AzimutBis,
                "G_Bis" => GBis,
                "Fc_Bis" => FcBis,
                _ => throw new ArgumentOutOfRangeException(nameof(spalte), spalte, null),
            };
            /// <summary>Wert der Textspalte <paramref name="spalte"/>.</summary>
            public string Text(string spalte) => spalte switch
            {
                "Bezug" => Bezug,
                "Nachtlueftung_Mindestens" => NachtlueftungMindestens,
                "Quelle" => Quelle,
                _ => throw new ArgumentOutOfRangeException(nameof(spalte), spalte, null),
            };
            /// <summary>Dasselbe mit neuem Wert (<c>null</c> leert die Zelle).</summary>
            public Werte MitZahl(string spalte, double? w) => spalte switch
            {
                "Wert" => this with { Wert = w },
                "Steigung" => this with { Steigung = w },
                "Neigung_Von" => this with { NeigungVon = w },
                "Neigung_Bis" => this with { NeigungBis = w },
                "Azimut_Von" => this with { AzimutVon = w },
                "Azimut_Bis" => this with { AzimutBis = w },
                "G_Bis" => this with { GBis = w },
                "Fc_Bis" => this with { FcBis = w },
                _ => throw new ArgumentOutOfRangeException(nameof(spalte), spalte, null),
            };
            /// <summary>Dasselbe mit neuem Wert (leer macht <c>null</c>).</summary>
            public Werte MitText(string spalte, string t)
            {
                // Blank or whitespace input becomes null, and anything else is trimmed. Bezug and
                // Nachtlueftung_Mindestens are upper-cased so that checks such as Bezug ==
                // "FENSTERFLAECHE" in SatzAus match. Quelle keeps its case.
                var k = string.IsNullOrWhiteSpace(t) ? null : t.Trim();
                return spalte switch
                {
                    "Bezug" => this with { Bezug = k?.ToUpperInvariant() },
                    "Nachtlueftung_Mindestens" => this with { NachtlueftungMindestens = k?.ToUpperInvariant() },
                    "Quelle" => this with { Quelle = k },
                    _ => throw new ArgumentOutOfRangeException(nameof(spalte), spalte, null),
                };
            }
        }
        /// <summary>Eine Zeile des Stamms; <see cref="Werte"/> sind die
        /// pflegbaren Spalten.</summary>
        public sealed record Zeile(
            long Id,
            string Kennung,
            string Art,
            string Region,
            string Bauart,
            string Nachtlueftung,
            string Nutzung,
            string Verglasung,
            string Bedingung,
            string Fundstelle,
            Werte Werte,
            bool Ausgeliefert,
            int Sortierung);
        // ----------------- Lesen ----------------------------------------------
        /// <summary>Sämtliche Wertspalten, in der Glossar-Folge.</summary>
        public static IReadOnlyList<string> Wertspalten() =>
            [.. SonneneintragsanteileSchema.ZAHLSPALTEN.Select(z => z.Item1),
             .. SonneneintragsanteileSchema.TEXTSPALTEN.Select(t => t.Item1),
             "Quelle"];
        /// <summary>
        /// Wraps an identifier in double quotes for the SQL text.
        /// </summary>
        private static string Q(string s) => "\"" + s + "\"";
        private static string T => Q("Tab_Sonneneintragsanteil_STAMM");
        /// <summary>
        /// Returns the resource key itself when no text exists, so a missing translation shows the
        /// key instead of null.
        /// </summary>
        private static string R(string schluessel) =>
            MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture) ?? schluessel;
        private static string F(string format, params object[] werte) =>
            string.Format(CultureInfo.CurrentCulture, format, werte);
        public static bool Lesbar() => SonneneintragsanteileSchema.Lesbar();
        private static string Schemafehlt() => F(MyResource.Resource.SEA_MSG_SCHEMA_FEHLT, 294);
        /// <summary>
        /// Null and DBNull both map to null, and other values are converted with the invariant
        /// culture; Dbl below follows the same rule.
        /// </summary>
        private static string Txt(object o) =>
            o != null && o != DBNull.Value ? Convert.ToString(o, CultureInfo.InvariantCulture) : null;
        private static double? Dbl(object o) =>
            o != null && o != DBNull.Value ? Convert.ToDouble(o, CultureInfo.InvariantCulture) : null;
        /// <summary>Feste Spalten vor den Wertspalten.</summary>
        private static readonly string[] LESESPALTEN =
            [.. new[] { "ID", "Kennung", "Art", "Sommerklimaregion", "Bauart", "Nachtlueftung", "Nutzung",
                "Verglasungsart", "Bedingung", "Fundstelle", "ReadOnly", "Sortierung" },
             .. Wertspalten()];
        /// <summary>
        /// Static fields initialize in textual order, so LESESPALTEN must stay above this line. The
        /// column order here is the one Lesen relies on when it reads r[0] to r[11] and then the
        /// value columns from index 12.
        /// </summary>
        private static readonly string SQL_LESEN =
            $"SELECT {string.Join(", ", LESESPALTEN.Select(Q))} FROM {T} ORDER BY {Q("Sortierung")}, {Q("ID")}";
        /// <summary>
        /// One placeholder per value column in Wertspalten order, then the ID last. Parameter must
        /// produce exactly this order, because the placeholders are positional.
        /// </summary>
        private static readonly string SQL_WERT =
            $"UPDATE {T} SET {string.Join(", ", Wertspalten().Select(s => Q(s) + " = ?"))} WHERE {Q("ID")} = ?";
        /// <summary>Alle Zeilen in der Sortierung; leer, wenn das Schema fehlt.</summary>
        public static IReadOnlyList<Zeile> Lesen()
        {
            var liste = new List<Zeile>();
            // A missing schema and a null table both give an empty list instead of an error.
            if (!Lesbar()) return liste;
            var tabelle = DataRepository.GetDataTable(SQL_LESEN, Array.Empty<DbParam>());
            if (tabelle == null) return liste;
            foreach (DataRow r in tabelle.Rows)
            {
                var werte = new Werte();
                // Die Wertspalten folgen auf die zwölf festen Spalten.
                var i = 12;
                // Reads the numeric columns in ZAHLSPALTEN order, then the text columns in
                // TEXTSPALTEN order, then Quelle. This matches Wertspalten and therefore
                // SQL_LESEN. Text goes through MitText, so blank cells become null and Bezug is
                // upper-cased.
                foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                    werte = werte.MitZahl(spalte, Dbl(r[i++]));
                foreach (var (spalte, _) in SonneneintragsanteileSchema.TEXTSPALTEN)
                    werte = werte.MitText(spalte, Txt(r[i++]));
                // After both loops, i points at Quelle, the last selected column.
                werte = werte.MitText("Quelle", Txt(r[i]));
                // ReadOnly counts as delivered when it is not null and not 0, and a null
                // Sortierung becomes 0.
                liste.Add(new Zeile(
                    Convert.ToInt64(r[0], CultureInfo.InvariantCulture),
                    Txt(r[1]), Txt(r[2]), Txt(r[3]), Txt(r[4]), Txt(r[5]),
                    Txt(r[6]), Txt(r[7]), Txt(r[8]), Txt(r[9]),
                    werte,
                    r[10] != DBNull.Value && Convert.ToInt64(r[10], CultureInfo.InvariantCulture) != 0L,
                    r[11] == DBNull.Value ? 0 : Convert.ToInt32(r[11], CultureInfo.InvariantCulture)));
            }
            return liste;
        }
        /// <summary>Verwirft den zwischengespeicherten Satz.</summary>
        public static void Vergessen()
        {
            // Bumping _stand under the lock makes a Satz call that is already reading discard its
            // result instead of caching it.
            lock (_sperre)
            {
                _satzPfad = null;
                _satz = null;
                _stand++;
            }
        }
        /// <summary>Der Satz aus dem Stamm der geöffneten Datenbank, je Pfad
        /// zwischengespeichert; bei Fehlern der hinterlegte Satz.</summary>
        public static Sonneneintragsanteile4108 Satz()
        {
            string pfad;
            int stand;
            // If the path cannot be determined, the built-in set is returned and nothing is
            // cached; a null path counts as "".
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { return Sonneneintragsanteile4108.Hinterlegt; }
            lock (_sperre)
            {
                // The counter is captured before reading. A cache hit needs both a set and the
                // same path, so switching databases forces a reread.
                stand = _stand;
                if (_satz != null && string.Equals(pfad, _satzPfad, StringComparison.OrdinalIgnoreCase))
                    return _satz;
            }
            Sonneneintragsanteile4108 satz;
            // The read runs outside the lock so other callers are not blocked by the database. On
            // any failure the built-in set is returned uncached, and the next call tries again.
            try { satz = SatzAus(Lesen()); }
            catch (Exception) { return Sonneneintragsanteile4108.Hinterlegt; }
            lock (_sperre)
            {
                // If Vergessen ran in between, for example the counter was 3 when captured and 4
                // now, the set may predate a write. It is handed back but not stored.
                if (stand != _stand) return satz;
                _satzPfad = pfad;
                _satz = satz;
            }
            return satz;
        }
        /// <summary>
        /// Matches the upper-case values exactly; any other value, including null, gives null.
        /// WohnenAus follows the same rule.
        /// </summary>
        private static Bauart4108? BauartAus(string b) => b switch
        {
            "LEICHT" => Bauart4108.Leicht,
            "MITTEL" => Bauart4108.Mittel,
            "SCHWER" => Bauart4108.Schwer,
            _ => null,
        };
        private static bool? WohnenAus(string n) => n switch
        {
            "WOHNEN" => true,
            "NICHTWOHNEN" => false,
            _ => null,
        };
        /// <summary>Baut den Satz aus den Zeilen mit Wert; ohne solche Zeilen
        /// gilt der hinterlegte Satz.</summary>
        public static Sonneneintragsanteile4108 SatzAus(IEnumerable<Zeile> zeilen)
        {
            var anteile = new List<Sonneneintragsanteilzeile>();
            var verzichte = new List<Sonneneintragsverzichtszeile>();
            var quellen = new List<string>();
            foreach (var z in zeilen ?? Enumerable.Empty<Zeile>())
            {
                // Rows without a Wert, as well as null rows or null Werte, contribute nothing, not
                // even their Quelle.
                if (z?.Werte?.Wert is not { } wert) continue;
                var w = z.Werte;
                // Collects distinct sources in the order they are first seen.
                if (!string.IsNullOrEmpty(w.Quelle) && !quellen.Contains(w.Quelle)) quellen.Add(w.Quelle);
                // Only Art VERZICHT gives a waiver row. Otherwise Art must parse as a
                // Sonneneintragsanteil name, and rows that do not parse are dropped silently. A
                // missing Steigung becomes 0. Any Bezug other than FENSTERFLAECHE, null included,
                // means Grundflaeche.
                if (z.Art == "VERZICHT")
                    verzichte.Add(new Sonneneintragsverzichtszeile(z.Fundstelle, wert, WohnenAus(z.Nutzung),
                        w.NeigungVon, w.NeigungBis, w.AzimutVon, w.AzimutBis, w.FcBis,
                        w.NachtlueftungMindestens, w.GBis));
                else if (Enum.TryParse<Sonneneintragsanteil>(z.Art, out var anteil))
                    anteile.Add(new Sonneneintragsanteilzeile(anteil, z.Fundstelle, wert, w.Steigung ?? 0,
                        z.Nachtlueftung, BauartAus(z.Bauart), z.Region, WohnenAus(z.Nutzung),
                        w.NeigungVon, w.NeigungBis, w.AzimutVon, w.AzimutBis, w.GBis,
                        w.Bezug == "FENSTERFLAECHE" ? Sonneneintragsbezug.Fensterflaeche : Sonneneintragsbezug.Grundflaeche));
            }
            // If no row is usable, the built-in set applies, just as when the table is empty.
            if (anteile.Count == 0 && verzichte.Count == 0) return Sonneneintragsanteile4108.Hinterlegt;
            // The origin text names the table and appends the sources, for example
            // Tab_Sonneneintragsanteil_STAMM (A, B), or the table alone when there are none.
            return new Sonneneintragsanteile4108(anteile, verzichte,
                "Tab_Sonneneintragsanteil_STAMM" + (quellen.Count > 0 ? " (" + string.Join(", ", quellen) + ")" : ""));
        }
        // ----------------- Texte ----------------------------------------------
        public static string ArtText(string art) =>
            art == "VERZICHT" ? R("SEA_ART_VERZICHT") : art ?? "";
        /// <summary>
        /// A null bedingung looks up the key SEA_BEDINGUNG_, which falls back to that key text.
        /// </summary>
        public static string BedingungText(string bedingung) => R("SEA_BEDINGUNG_" + bedingung);
        public static string AuswahlText(string spalte, string wert)
        {
            if (string.IsNullOrEmpty(wert)) return "";
            // Any column other than Bezug is looked up under the night-ventilation keys.
            return spalte == "Bezug" ? R("SEA_BEZUG_" + wert) : R("GBB_GEO_NACHTLUEFTUNG_" + wert);
        }
        public static string StrukturText(string bedingung, string region, string bauart, string nacht,
            string nutzung, string verglasung)
        {
            // Bedingung always comes first. The other parts are added only when they are not
            // empty, in the order night ventilation, construction, region, use, glazing, and all
            // parts are joined with " · ".
            var teile = new List<string> { BedingungText(bedingung) };
            if (!string.IsNullOrEmpty(nacht))
                teile.Add(R("GBB_GEO_NACHTLUEFTUNG") + " " + R("GBB_GEO_NACHTLUEFTUNG_" + nacht));
            if (!string.IsNullOrEmpty(bauart)) teile.Add(R("SEA_BAUART_" + bauart));
            if (!string.IsNullOrEmpty(region)) teile.Add(F(MyResource.Resource.SEA_REGION, region));
            if (!string.IsNullOrEmpty(nutzung)) teile.Add(R("SEA_NUTZUNG_" + nutzung));
            if (!string.IsNullOrEmpty(verglasung)) teile.Add(R("SEA_VERGLASUNG_" + verglasung));
            return string.Join(" · ", teile);
        }
        public static string StrukturText(Zeile z) =>
            StrukturText(z.Bedingung, z.Region, z.Bauart, z.Nachtlueftung, z.Nutzung, z.Verglasung);
        public static string Anzeige(Zeile z) => ArtText(z.Art) + " · " + StrukturText(z);
        /// <summary>
        /// The column name is upper-cased for the key, so Neigung_Von looks up SEA_SP_NEIGUNG_VON.
        /// </summary>
        public static string SpaltenText(string spalte) => R("SEA_SP_" + spalte.ToUpperInvariant());
        /// <summary>
        /// At most three decimals with the current culture's separator; for example 0.12345 shows
        /// as 0.123 and 2.5 as 2.5.
        /// </summary>
        private static string Zahltext(double w) => w.ToString("0.###", CultureInfo.CurrentCulture);
        // ----------------- Prüfen ---------------------------------------------
        /// <summary>Fehlertext, wenn <paramref name="w"/> außerhalb des
        /// Bereichs der Spalte liegt; sonst <c>null</c>.</summary>
        public static string PruefenZahl(string spalte, double? w)
        {
            // An empty cell (null) is always valid.
            if (w is not { } wert) return null;
            // First throws when spalte is not a numeric column of the schema.
            var (_, min, max) = SonneneintragsanteileSchema.ZAHLSPALTEN.First(z => z.Item1 == spalte);
            // Bounds are inclusive, and NaN or infinity always fail, even when the bounds would
            // otherwise admit them.
            if (double.IsFinite(wert) && wert >= min && wert <= max) return null;
            return F(MyResource.Resource.SEA_MSG_BEREICH, SpaltenText(spalte), Zahltext(min), Zahltext(max), Zahltext(wert));
        }
        /// <summary>Erster Fehler der Werte oder <c>null</c>.</summary>
        public static string Pruefen(Werte w)
        {
            if (w is null) return null;
            // Checks run in a fixed order: numeric ranges, then text choice lists, then the
            // Neigung order, then the Quelle length. Only the first error is reported.
            foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                if (PruefenZahl(spalte, w.Zahl(spalte)) is { } fehler) return fehler;
            foreach (var (spalte, auswahl) in SonneneintragsanteileSchema.TEXTSPALTEN)
            {
                var t = w.Text(spalte);
                if (t != null && !auswahl.Contains(t))
                    return F(MyResource.Resource.SEA_MSG_AUSWAHL, SpaltenText(spalte), t);
            }
            // The order check runs only when both ends are set; for example, Von 30 with Bis 10
            // fails.
            if (w.NeigungVon is { } von && w.NeigungBis is { } bis && von > bis)
                return MyResource.Resource.SEA_MSG_NEIGUNG_FOLGE;
            // A null Quelle counts as length 0.
            if ((w.Quelle ?? "").Length > QUELLE_MAX)
                return F(MyResource.Resource.SSV_MSG_QUELLE_LANG, QUELLE_MAX);
            return null;
        }
        // ----------------- Schreiben ------------------------------------------
        /// <summary>Leert alle Wertspalten in sämtlichen Zeilen.</summary>
        public static Ergebnis Entfernen()
        {
            if (!Lesbar()) return new(false, Schemafehlt());
            try
            {
                var spalten = Wertspalten().ToList();
                // Only rows with at least one non-null value column are updated, so the returned
                // count is the number of rows actually cleared.
                var anzahl = DataRepository.ExecuteNonQuery(
                    $"UPDATE {T} SET {string.Join(", ", spalten.Select(s => Q(s) + " = NULL"))} " +
                    $"WHERE {string.Join(" OR ", spalten.Select(s => Q(s) + " IS NOT NULL"))}");
                SonneneintragsanteileSchema.Ausfuehren(null);
                // Clearing leaves no row with a Wert, so Satz falls back to the built-in set
                // afterwards.
                return new(true, string.Format(MyResource.Resource.SEA_MSG_ENTFERNT, anzahl), anzahl);
            }
            catch (Exception ex) { return new(false, ex.Message); }
            finally { Vergessen(); }
        }

        // ----------------- CSV-Export der Vorlage ---------------------------
        /// <summary>Spalten der CSV-Vorlage: Kennung, Art, Bedingung,
        /// Fundstelle, je Wertspalte ein Feld, zuletzt die Bezeichnung.</summary>
        public static IReadOnlyList<string> Vorlagenspalten() =>
            [.. new[] { "Kennung", "Art", "Bedingung", "Fundstelle" }
                .Concat(Wertspalten())
                .Concat([CSV_BEZEICHNUNG])];
        /// <summary>Die Vorlage als CSV (UTF-8 mit BOM): Kopfzeile, dann je
        /// ausgelieferter Zeile Kennung;Art;Bedingung;Fundstelle; leere
        /// Wertspalten; Bezeichnung.</summary>
        public static byte[] Vorlage()
        {
            var sb = new StringBuilder();
            // Header line separated by ';' and ended with CRLF, in the order of Vorlagenspalten.
            sb.Append(string.Join(";", Vorlagenspalten())).Append("\r\n");
            // Number of empty value fields written per line, so each line has as many fields as
            // the header.
            var leer = Wertspalten().Count;
            foreach (var s in SonneneintragsanteileSchema.Saat())
            {
                // Kennung, Art and Bedingung are written unquoted, while Fundstelle and the
                // readable label go through Feld.
                var werte = new[] { s.Kennung, s.Art, s.Bedingung, Feld(s.Fundstelle) }
                    .Concat(Enumerable.Repeat("", leer))
                    .Concat([Feld(ArtText(s.Art) + " · " + StrukturText(s.Bedingung, s.Region,
                        s.Bauart, s.Nachtlueftung, s.Nutzung, s.Verglasung))]);
                sb.Append(string.Join(";", werte)).Append("\r\n");
            }
            // Prepends the UTF-8 byte order mark to the encoded text.
            return new UTF8Encoding(encoderShouldEmitUTF8Identifier: true).GetPreamble()
                .Concat(Encoding.UTF8.GetBytes(sb.ToString())).ToArray();
        }
        /// <summary>
        /// Quotes a field only when it contains ';', '"', a line break or ',', and doubles inner
        /// quotes; for example a "b" becomes "a ""b""".
        /// </summary>
        private static string Feld(string s) =>
            s.IndexOfAny(new[] { ';', '"', '\n', '\r', ',' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        // ----------------- CSV-Einspielung -------------------------------
        /// <summary>Spalten, ohne die eine Datei nicht eingespielt wird.</summary>
        public static readonly IReadOnlyList<string> CSV_PFLICHT = ["Kennung", "Wert"];
        /// <summary>Liest eine Lieferung und stellt sie gegen den Bestand,
        /// ohne zu schreiben; geschrieben wird erst mit
        /// <see cref="Einlesen"/>.</summary>
        public static CsvVorschau AusCsv(byte[] inhalt, string datei)
        {
            var quelle = Quellname(datei);
            if (!Lesbar()) return CsvVorschau.Fehler(quelle, Schemafehlt());
            // Textformat und Feldtrenner wie der Stamm der
            // Sonnenschutzvorrichtungen.
            var zeilen = Text(inhalt ?? []).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n').ToList();
            // The header is the first non-blank line. A file with only blank lines is rejected as
            // empty.
            var kopf = zeilen.FindIndex(z => z.Trim().Length > 0);
            if (kopf < 0) return CsvVorschau.Fehler(quelle, MyResource.Resource.SSV_CSV_LEER);
            // The separator comes from the header alone: ';' if present, else tab, else ','.
            var trenner = zeilen[kopf].Contains(';') ? ';' : zeilen[kopf].Contains('\t') ? '\t' : ',';
            var spaltenzeile = Zerlegen(zeilen[kopf], trenner);
            var index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var meldungen = new List<CsvMeldung>();
            // Spalten, die die Vorlage nicht kennt, bleiben unbeachtet und
            // werden gemeldet.
            var vorlagenspalten = new HashSet<string>(Vorlagenspalten(),
                StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < spaltenzeile.Count; i++)
            {
                var s = spaltenzeile[i];
                if (s.Length == 0) continue;
                if (!vorlagenspalten.Contains(s))
                { meldungen.Add(new(0, CsvArt.Ignoriert, string.Format(MyResource.Resource.SSV_CSV_SPALTE_IGNORIERT, s))); continue; }
                if (!index.ContainsKey(s)) index[s] = i;
            }
            // A missing Kennung or Wert column rejects the whole file but still returns the
            // messages collected so far.
            foreach (var p in CSV_PFLICHT)
                if (!index.ContainsKey(p))
                    return CsvVorschau.Fehler(quelle, string.Format(MyResource.Resource.SSV_CSV_SPALTE_FEHLT, p), meldungen);
            // Stored rows are keyed by upper-case Kennung. If two rows share a Kennung, the first
            // in Sortierung/ID order is the target.
            var vorhanden = Lesen().GroupBy(z => z.Kennung.ToUpperInvariant())
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);
            // Maps a target Kennung to the line number of its first accepted line.
            var gesehen = new Dictionary<string, int>(StringComparer.Ordinal);
            var treffer = new List<CsvTreffer>();
            for (var z = kopf + 1; z < zeilen.Count; z++)
            {
                if (zeilen[z].Trim().Length == 0) continue;
                var nr = z + 1;
                var feld = Zerlegen(zeilen[z], trenner);
                // A column missing from the header, or a line shorter than the header, reads as
                // "".
                string Feldwert(string spalte) =>
                    index.TryGetValue(spalte, out var i) && i < feld.Count ? feld[i] : "";
                var kennung = Feldwert("Kennung").Trim();
                // Lines whose Kennung matches no stored row are reported and skipped.
                if (!vorhanden.TryGetValue(kennung.ToUpperInvariant(), out var ziel))
                { meldungen.Add(new(nr, CsvArt.Unbekannt, string.Format(MyResource.Resource.SEA_CSV_ZEILE_UNBEKANNT, nr, kennung))); continue; }
                // Only accepted lines are recorded in gesehen, so a later line can still fill a
                // Kennung whose earlier line was rejected.
                if (gesehen.TryGetValue(ziel.Kennung, out var erst))
                { meldungen.Add(new(nr, CsvArt.Doppelt, string.Format(MyResource.Resource.SEA_CSV_ZEILE_DOPPELT, nr, ziel.Kennung, erst))); continue; }
                // A blank Wert is rejected, so an import can never clear the Wert itself.
                if (Feldwert("Wert").Trim().Length == 0)
                { meldungen.Add(new(nr, CsvArt.OhneWert, string.Format(MyResource.Resource.SEA_CSV_ZEILE_OHNE_WERT, nr, ziel.Kennung))); continue; }
                // Die Werte der Lieferung werden auf den Bestand gelegt und
                // wie von Hand geprüft.
                var neu = ziel.Werte;
                string fehler = null;
                foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                {
                    // Columns absent from the header keep the stored value from ziel.Werte.
                    if (!index.ContainsKey(spalte)) continue;
                    var roh = Feldwert(spalte).Trim();
                    if (roh.Length == 0)
                    {
                        // Ein leeres Feld leert die Zelle.
                        neu = neu.MitZahl(spalte, null);
                        continue;
                    }
                    // An unreadable number stops this line at the first bad column. The message
                    // shows the column's range and the raw text.
                    var wert = Zahl(roh);
                    if (wert is null)
                    {
                        var bereich = SonneneintragsanteileSchema.ZAHLSPALTEN.First(s => s.Item1 == spalte);
                        fehler = string.Format(MyResource.Resource.SEA_MSG_BEREICH, SpaltenText(spalte), Zahltext(bereich.Item2), Zahltext(bereich.Item3), roh);
                        break;
                    }
                    neu = neu.MitZahl(spalte, wert);
                }
                // Text columns present in the header are set through MitText, so they are trimmed
                // and upper-cased, and blank fields become null.
                if (fehler is null)
                    foreach (var (spalte, _) in SonneneintragsanteileSchema.TEXTSPALTEN)
                        if (index.ContainsKey(spalte)) neu = neu.MitText(spalte, Feldwert(spalte));
                if (fehler is null)
                {
                    // Ohne Quellenangabe gilt der Dateiname; zu lange Angaben
                    // werden gekürzt.
                    var quellenText = index.ContainsKey("Quelle") ? Feldwert("Quelle").Trim() : "";
                    // Truncating to QUELLE_MAX here means the Quelle length check in Pruefen
                    // cannot fail for imported lines.
                    if (quellenText.Length == 0) quellenText = quelle;
                    if (quellenText.Length > QUELLE_MAX)
                        quellenText = quellenText[..QUELLE_MAX];
                    neu = neu.MitText("Quelle", quellenText);
                    // The merged values pass the same checks as a manual entry.
                    fehler = Pruefen(neu);
                }
                if (fehler is not null)
                { meldungen.Add(new(nr, CsvArt.Wertfehler, string.Format(MyResource.Resource.SEA_CSV_ZEILE_WERT, nr, ziel.Kennung, fehler))); continue; }
                gesehen[ziel.Kennung] = nr;
                treffer.Add(new(nr, ziel, neu));
            }
            // If no line qualifies, the preview is not Ok but still carries its messages for
            // display.
            if (treffer.Count == 0)
                return new(false, MyResource.Resource.SSV_CSV_KEIN_TREFFER, quelle, treffer, meldungen);
            return new(true, null, quelle, treffer, meldungen);
        }
        /// <summary>Schreibt die Treffer einer <see cref="AusCsv"/>-Vorschau in
        /// einem Vorgang; Zeilen mit bestehendem Wert nur bei
        /// <paramref name="ueberschreiben"/>.</summary>
        public static Ergebnis Einlesen(CsvVorschau vorschau, bool ueberschreiben)
        {
            // A null preview throws; a failed preview is returned with its own message.
            ArgumentNullException.ThrowIfNull(vorschau);
            if (!vorschau.Ok) return new(false, vorschau.Meldung);
            if (!Lesbar()) return new(false, Schemafehlt());
            var geschrieben = 0;
            var uebersprungen = 0;
            // All updates share one transaction, so either every hit is written or none is.
            using var v = DataRepository.Vorgang();
            try
            {
                foreach (var t in vorschau.Treffer)
                {
                    // HatWert reflects the target row as read during AusCsv, not the row's current
                    // state.
                    if (t.HatWert && !ueberschreiben) { uebersprungen++; continue; }
                    geschrieben += v.Ausfuehren(SQL_WERT, Parameter(t.Neu, t.Ziel.Id));
                }
                // On an exception the transaction is rolled back. Vergessen runs in either case.
                v.Commit();
            }
            catch (Exception ex) { v.Rollback(); return new(false, ex.Message); }
            finally { Vergessen(); }
            // The rejected count is Abgelehnt, which counts every message except ignored columns.
            return new(true, string.Format(MyResource.Resource.SSV_CSV_ERGEBNIS,
                geschrieben, uebersprungen, vorschau.Abgelehnt), geschrieben, uebersprungen);
        }
        /// <summary>Parameter für <see cref="SQL_WERT"/>: die Wertspalten in
        /// ihrer Folge, zuletzt die ID.</summary>
        private static DbParam[] Parameter(Werte w, long id)
        {
            // The parameter order must match SQL_WERT: numeric columns, text columns, Quelle, then
            // the ID. Null values go in as DBNull.
            var p = new List<DbParam>();
            foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
            {
                var z = w.Zahl(spalte);
                p.Add(new DbParam("?", DbParamTyp.Double) { Wert = z is { } d ? d : DBNull.Value });
            }
            foreach (var (spalte, _) in SonneneintragsanteileSchema.TEXTSPALTEN)
                p.Add(new DbParam("?", w.Text(spalte) is { } t ? t : DBNull.Value));
            // Quelle is trimmed, and blank text is stored as NULL.
            p.Add(new DbParam("?", !string.IsNullOrWhiteSpace(w.Quelle) ? w.Quelle.Trim() : DBNull.Value));
            p.Add(new DbParam("?", id));
            return [.. p];
        }
        // ----------------- Zellen -------------------------------------------
        /// <summary>Schreibt Zellen. Jede Zeile wird zuerst geprüft, dann alles
        /// in einem Vorgang geschrieben; eine unbekannte ID oder ein Fehler
        /// bricht vor dem Schreiben ab.</summary>
        public static Ergebnis WerteSetzen(IEnumerable<(long, Werte)> werte)
        {
            if (!Lesbar()) return new(false, Schemafehlt());
            // A null or empty list writes nothing and reports success with 0 rows.
            var liste = (werte ?? Enumerable.Empty<(long, Werte)>()).ToList();
            var bekannt = new HashSet<long>(Lesen().Select(z => z.Id));
            // Every entry is checked before any write. The first unknown ID or invalid value
            // aborts with nothing written.
            foreach (var (id, w) in liste)
            {
                if (!bekannt.Contains(id))
                    return new(false, F(MyResource.Resource.SEA_MSG_UNBEKANNT_ID, id));
                // A null Werte counts as all-empty, so writing it clears every value column of
                // that row.
                var fehler = Pruefen(w ?? new Werte());
                if (fehler != null) return new(false, fehler);
            }
            var geschrieben = 0;
            using var v = DataRepository.Vorgang();
            try
            {
                // Entries are written in list order, so if an ID appears twice, its last values
                // remain.
                foreach (var (id, w) in liste)
                    geschrieben += v.Ausfuehren(SQL_WERT, Parameter(w ?? new Werte(), id));
                v.Commit();
            }
            catch (Exception ex) { v.Rollback(); return new(false, ex.Message); }
            finally { Vergessen(); }
            return new(true, F(MyResource.Resource.SEA_MSG_GESPEICHERT, geschrieben), geschrieben);
        }
        /// <summary>Antwort auf <see cref="AusCsv"/>: die Datei gegen diesen
        /// Stamm, vor der Einspielung sichtbar gemacht.</summary>
        public sealed record CsvVorschau(
            bool Ok,
            string Meldung,
            string Datei,
            IReadOnlyList<CsvTreffer> Treffer,
            IReadOnlyList<CsvMeldung> Meldungen)
        {
            /// <summary>Treffer, deren Zielzeile schon einen Wert hat.</summary>
            public int MitWert => Treffer.Count(t => t.HatWert);
            /// <summary>Zeilen und Spalten, die die Einspielung auslässt.</summary>
            public int Abgelehnt => Meldungen.Count(m => m.Art != CsvArt.Ignoriert);

            /// <summary>
            /// A rejected preview has no hits, and a null message or file name becomes "".
            /// </summary>
            internal static CsvVorschau Fehler(string datei, string meldung, IReadOnlyList<CsvMeldung> meldungen = null) =>
                new(false, meldung ?? "", datei ?? "", [], meldungen ?? []);
        }
        /// <summary>Eine Zeile der Lieferung, gegen den Bestand gestellt.</summary>
        public sealed record CsvTreffer(int Zeile, Zeile Ziel, Werte Neu)
        {
            /// <summary>Die Zielzeile hat schon einen Wert; er wird nur auf
            /// Wunsch ersetzt.</summary>
            public bool HatWert => Ziel.Werte.Wert is not null;
        }
        /// <summary>Eine Meldung zur Lieferung; Zeile 0 betrifft die Kopfzeile.</summary>
        public sealed record CsvMeldung(int Zeile, CsvArt Art, string Text);
        /// <summary>Antwort auf die schreibenden Aufrufe.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung, int Geschrieben = 0,
            int Uebersprungen = 0);
    }
}
