using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Einlesen und Pflegen des Katalogs der Sonnenschutzvorrichtungen. Die Vorrichtungen selbst legt
    /// <see cref="SonnenschutzvorrichtungKatalogSchema"/> an, hier werden ihre f_c-Werte und Quellen gepflegt.
    /// </summary>
    public static class SonnenschutzvorrichtungCtrl
    {
        public const string CSV_LAGE = "Lage";
        public const string CSV_VORRICHTUNG = "Vorrichtung";
        public const string CSV_LICHT = "Lichttransmission";
        public const string CSV_GLAS = "Glas";
        public const string CSV_G_KLASSE = "g_Klasse";
        public const string CSV_FC = "Fc";
        public const string CSV_QUELLE = "Quelle";
        public const string CSV_BEZEICHNUNG = "Bezeichnung";

        // Höchstlänge der Quelle
        private const int Q_MAX = 200;

        private static string Q(string s) => "\"" + s + "\"";
        private static string T => Q("Tab_Sonnenschutzvorrichtung_STAMM");

        /// <summary>
        /// A missing resource falls back to the key itself, so an unknown code shows as its key,
        /// for example "SSV_LAGE_" plus the code.
        /// </summary>
        private static string R(string schluessel) => Resource.ResourceManager.GetString(schluessel, Resource.Culture) ?? schluessel;

        private static string F(string format, params object[] werte) => string.Format(CultureInfo.CurrentCulture, format, werte);

        /// <summary>True, wenn der Tabellensatz vorhanden ist. Ohne ihn gibt es nichts zu lesen und zu schreiben.</summary>
        public static bool Lesbar() => SonnenschutzvorrichtungKatalogSchema.Lesbar();

        private static string Schemafehlt() => F(Resource.SSV_MSG_SCHEMA_FEHLT, 292);

        /// <summary>
        /// Der Schlüssel einer Vorrichtung aus ihren fünf bestimmenden Feldern.
        /// </summary>
        public static string SchluesselAus(string lage, string vorrichtung, string licht, string glas, string gKlasse)
            => string.Join("|", new[] { lage, vorrichtung, licht, glas, gKlasse }.Select(s => (s ?? "").Trim().ToUpperInvariant()));

        // ------------------------------------------------------------ Lesen

        /// <summary>Alle Vorrichtungen in der Reihenfolge der Sortierung.</summary>
        public static IReadOnlyList<Vorrichtung> Lesen()
        {
            var ausgabe = new List<Vorrichtung>();
            // Without the table an empty list is returned, not an error. Callers cannot tell this
            // apart from an empty catalogue.
            if (!Lesbar()) return ausgabe;

            var tabelle = DataRepository.GetDataTable(SQL_LESEN);
            if (tabelle == null) return ausgabe;

            foreach (DataRow zeile in tabelle.Rows)
            {
                // A NULL f_c stays null. ReadOnly counts as delivered only if it is non-zero, and
                // a NULL Sortierung becomes 0.
                ausgabe.Add(new Vorrichtung(
                    Id: Convert.ToInt64(zeile[0], CultureInfo.InvariantCulture),
                    Lage: Convert.ToString(zeile[1], CultureInfo.InvariantCulture),
                    Kennung: Convert.ToString(zeile[2], CultureInfo.InvariantCulture),
                    Lichttransmission: Convert.ToString(zeile[3], CultureInfo.InvariantCulture),
                    Glas: Convert.ToString(zeile[4], CultureInfo.InvariantCulture),
                    GKlasse: Convert.ToString(zeile[5], CultureInfo.InvariantCulture),
                    Fc: zeile[6] != DBNull.Value ? Convert.ToDouble(zeile[6], CultureInfo.InvariantCulture) : (double?)null,
                    Quelle: zeile[7] == DBNull.Value ? null : Convert.ToString(zeile[7], CultureInfo.InvariantCulture),
                    Ausgeliefert: zeile[8] != DBNull.Value && Convert.ToInt64(zeile[8], CultureInfo.InvariantCulture) != 0,
                    Sortierung: zeile[9] == DBNull.Value ? 0 : Convert.ToInt32(zeile[9], CultureInfo.InvariantCulture)));
            }
            return ausgabe;
        }

        /// <summary>Die Vorrichtungen mit f_c-Wert.</summary>
        public static IReadOnlyList<Vorrichtung> MitWert() => Lesen().Where(v => v.Fc.HasValue).ToList();

        // --------------------------------------------------------- Anzeige
        // Die Texte der Nachschlagewerte liegen im Resource-System, so können Lage, Vorrichtung,
        // Lichttransmission, Glas und g-Klasse übersetzt werden wie der Rest der Oberfläche.

        /// <summary>Der angezeigte Text zu einem Code der Spalte Lage.</summary>
        public static string LageText(string lage) => R("SSV_LAGE_" + lage);

        /// <summary>Der angezeigte Text zu einem Code der Spalte Vorrichtung.</summary>
        public static string VorrichtungText(string kennung) => R("SSV_VORRICHTUNG_" + kennung);

        /// <summary>Der angezeigte Text zu einem Code der Spalte Lichttransmission.</summary>
        public static string LichtText(string licht) => R("SSV_LICHT_" + licht);

        /// <summary>Der angezeigte Text zu einem Code der Spalte Glas.</summary>
        public static string GlasText(string glas) => R("SSV_GLAS_" + glas);

        /// <summary>Der angezeigte Text zu einem Code der Spalte g_Klasse.</summary>
        public static string GKlasseText(string gKlasse) => R("SSV_GKLASSE_" + gKlasse);

        // Lesbares Trennzeichen zwischen den Bestimmungsstücken
        private const string TRENNER = " · ";

        /// <summary>Die fünf Bestimmungsstücke einer Vorrichtung als lesbare Zeile.</summary>
        public static string Anzeige(string lage, string vorrichtung, string licht, string glas, string gKlasse)
            => string.Join(
                TRENNER,
                LageText(lage),
                VorrichtungText(vorrichtung),
                LichtText(licht),
                GlasText(glas),
                GKlasseText(gKlasse));

        /// <summary>Die lesbare Zeile einer Vorrichtung.</summary>
        public static string Anzeige(Vorrichtung v)
            => Anzeige(v.Lage, v.Kennung, v.Lichttransmission, v.Glas, v.GKlasse);

        /// <summary>
        /// Ordnet einen g-Wert seiner g-Klasse zu – der Trennwert ist g = 0,400.
        /// </summary>
        public static string GKlasseAus(double? g)
        {
            if (g is not { } wert || !double.IsFinite(wert)) return null;
            // The small tolerance above 0.400 keeps a g value of 0.400 in the lower class even
            // when the stored double carries rounding noise. Only values more than about 1e-12
            // above 0.400 move to the upper class.
            return wert <= 0.400000000001
                ? SonnenschutzvorrichtungKatalogSchema.G_KLASSEN[0]
                : SonnenschutzvorrichtungKatalogSchema.G_KLASSEN[1];
        }

        /// <summary>Prüft einen f_c-Wert und seine Quelle. Liefert null, wenn beide in Ordnung sind, sonst die Meldung.</summary>
        public static string Pruefen(double? fc, string quelle)
        {
            // A null f_c is allowed and clears the value. NaN, infinity and anything outside 0..1
            // are rejected.
            if (fc != null && (!double.IsFinite(fc.Value) || fc.Value < 0 || fc.Value > 1))
                return F(Resource.SSV_MSG_FC_BEREICH, fc.Value);
            // The length is measured after trimming, because Leer stores the trimmed text.
            if (quelle != null && quelle.Trim().Length > Q_MAX)
                return F(Resource.SSV_MSG_QUELLE_LANG, Q_MAX);
            return null;
        }

        /// <summary>Leerfeld ↔ NULL, alle anderen Texte getrimmt.</summary>
        private static object Leer(string s) => string.IsNullOrWhiteSpace(s) ? (object)DBNull.Value : s.Trim();

        /// <summary>
        /// Setzt f_c-Wert und Quelle einzelner Vorrichtungen. Zuerst werden alle Einträge geprüft,
        /// danach wird in einem Vorgang geschrieben.
        /// </summary>
        public static Ergebnis WerteSetzen(IEnumerable<(long Id, double? Fc, string Quelle)> werte)
        {
            if (!Lesbar()) return new Ergebnis(false, Schemafehlt());

            // The input is materialised once because it is enumerated twice, once for the checks
            // and once for writing. A null sequence counts as empty and succeeds with zero writes.
            var liste = (werte ?? Enumerable.Empty<(long Id, double? Fc, string Quelle)>()).ToList();
            var bekannt = new HashSet<long>(Lesen().Select(v => v.Id));
            // Every entry is checked before anything is written. The first unknown ID or invalid
            // value aborts the call, and nothing is changed.
            foreach (var (id, fc, quelle) in liste)
            {
                if (!bekannt.Contains(id))
                    return new Ergebnis(false, F(Resource.SSV_MSG_UNBEKANNT_ID, id));
                var fehler = Pruefen(fc, quelle);
                if (fehler != null)
                    return new Ergebnis(false, fehler);
            }

            var geschrieben = 0;
            // All updates run in one transaction. If any statement fails, everything is rolled
            // back and only the error text is returned.
            using (var tx = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var (id, fc, quelle) in liste)
                    {
                        // The parameters are bound by position, not by name, because SQL_WERT uses
                        // plain "?" placeholders. Keep the order f_c, source, ID in step with the
                        // SET and WHERE clauses.
                        geschrieben += tx.Ausfuehren(SQL_WERT,
                            new DbParam("@f", DbParamTyp.Double) { Wert = fc.HasValue ? (object)fc.Value : DBNull.Value },
                            new DbParam("@q", Leer(quelle)),
                            new DbParam("@id", id));
                    }
                    tx.Commit();
                }
                catch (Exception ex)
                {
                    tx.Rollback();
                    return new Ergebnis(false, ex.Message);
                }
            }
            // The count is the number of affected rows. It can be lower than the number of entries
            // if a row disappeared after the check.
            return new Ergebnis(true, F(Resource.SSV_MSG_GESPEICHERT, geschrieben), geschrieben);
        }

        // ----------------------------------------------------- Pflegedatei (CSV)
        // Die Spalten der Pflegedatei heißen Lage, Vorrichtung, Lichttransmission, Glas, g_Klasse und Fc,
        // dazu wahlweise Quelle und Bezeichnung, 1. Zeile Überschrift. Andere Spalten werden gemeldet und
        // ignoriert, die Bezeichnung wird stillschweigend ignoriert. Das Trennzeichen wird erkannt
        // (Semikolon, Tabulator, Komma), die Zeichenkodierung ebenfalls (UTF-8, sonst Latin-1).

        /// <summary>Die Pflichtspalten der Pflegedatei: die fünf Schlüsselspalten und der f_c-Wert.</summary>
        public static readonly IReadOnlyList<string> CSV_PFLICHT = new[]
        {
            CSV_LAGE, CSV_VORRICHTUNG, CSV_LICHT,
            CSV_GLAS, CSV_G_KLASSE, CSV_FC,
        };

        /// <summary>
        /// Die Gründe, aus denen eine Zeile oder Spalte der Pflegedatei nichts ändert:
        /// <list type="bullet">
        /// <item><description><see cref="CsvArt.Wertfehler"/> - der f_c-Wert ist keine Zahl oder liegt nicht im Bereich 0..1</description></item>
        /// <item><description><see cref="CsvArt.Unbekannt"/> - kein Satz mit diesem Schlüssel im Katalog</description></item>
        /// <item><description><see cref="CsvArt.Doppelt"/> - der Schlüssel kam schon in einer früheren Zeile vor</description></item>
        /// <item><description><see cref="CsvArt.OhneWert"/> - der Satz ist bekannt, die Datei trägt aber keinen f_c-Wert</description></item>
        /// <item><description><see cref="CsvArt.Ignoriert"/> - eine unbekannte Spalte wurde nicht eingelesen</description></item>
        /// </list>
        /// </summary>
        public enum CsvArt
        {
            Wertfehler = 0,
            Unbekannt = 1,
            Doppelt = 2,
            OhneWert = 3,
            Ignoriert = 4,
        }

        /// <summary>
        /// Only semicolon, quote and line breaks trigger quoting. This matches the semicolon
        /// separator of the template and the quote handling in Zerlegen.
        /// </summary>
        private static string Feld(string s) => s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0
            ? s
            : "\"" + s.Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Erzeugt eine Vorlage der Pflegedatei als CSV (UTF-8, Semikolon, mit Byte Order Mark) mit allen
        /// Vorrichtungen des Katalogs, ohne f_c-Wert und Quelle. Die Bezeichnung dient nur der Lesbarkeit
        /// und wird beim Einlesen ignoriert.
        /// </summary>
        public static byte[] Vorlage()
        {
            var sb = new StringBuilder();
            sb.Append(string.Join(";", CSV_LAGE, CSV_VORRICHTUNG, CSV_LICHT,
                                     CSV_GLAS, CSV_G_KLASSE, CSV_FC,
                                     CSV_QUELLE, CSV_BEZEICHNUNG)).Append("\r\n");
            foreach (var zeile in SonnenschutzvorrichtungKatalogSchema.Saat())
            {
                // The f_c and source cells stay empty in the template. A template read back
                // unchanged therefore produces only OhneWert messages.
                sb.Append(string.Join(";", zeile.Lage, zeile.Vorrichtung, zeile.Lichttransmission, zeile.Glas, zeile.GKlasse, "", "",
                    Feld(Anzeige(zeile.Lage, zeile.Vorrichtung, zeile.Lichttransmission, zeile.Glas, zeile.GKlasse)))).Append("\r\n");
            }
            // The BOM is written so that spreadsheet programs recognise UTF-8. Text strips it
            // again when the file is read.
            return new UTF8Encoding(encoderShouldEmitUTF8Identifier: true).GetPreamble()
                .Concat(Encoding.UTF8.GetBytes(sb.ToString())).ToArray();
        }

        /// <summary>Der Dateiname ohne Pfad, auf die Höchstlänge der Quelle gekürzt.</summary>
        internal static string Quellname(string datei)
        {
            var name = (datei ?? "").Trim();
            // Both slash kinds are treated as separators, so Windows and Unix paths both reduce to
            // the bare name.
            var p = Math.Max(name.LastIndexOf('/'), name.LastIndexOf('\\'));
            if (p >= 0) name = name[(p + 1)..];
            return name.Length <= Q_MAX ? name : name[..Q_MAX];
        }

        /// <summary>Erkennt die Kodierung: Byte Order Mark, dann UTF-8, sonst Latin-1.</summary>
        internal static string Text(byte[] inhalt)
        {
            // A byte order mark is tested first, because the strict decoder below would keep it as
            // a leading character and spoil the first header name.
            if (inhalt.Length >= 3 && inhalt[0] == 0xEF && inhalt[1] == 0xBB && inhalt[2] == 0xBF)
                return Encoding.UTF8.GetString(inhalt, 3, inhalt.Length - 3);

            try
            {
                var utf8 = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false, throwOnInvalidBytes: true);
                return utf8.GetString(inhalt);
            }
            catch (DecoderFallbackException)
            {
                // Latin-1 maps every byte to a character, so this fallback never fails. Bytes that
                // are not valid UTF-8 still yield text, possibly with wrong characters.
                return Encoding.Latin1.GetString(inhalt);
            }
        }

        /// <summary>
        /// Zerlegt eine Zeile am angegebenen Trennzeichen – Anführungszeichen werden berücksichtigt, das
        /// Trennzeichen innerhalb eines Feldes ebenfalls.
        /// </summary>
        internal static List<string> Zerlegen(string zeile, char trenner)
        {
            var felder = new List<string>();
            var feld = new StringBuilder();
            var inStr = false;
            for (var i = 0; i < zeile.Length; i++)
            {
                var c = zeile[i];
                if (inStr)
                {
                    // Inside quotes, a doubled quote stands for one literal quote. The second
                    // quote is consumed so that it does not close the field.
                    if (c == '"' && i + 1 < zeile.Length && zeile[i + 1] == '"')
                    {
                        feld.Append('"');
                        i++;
                    }
                    else if (c == '"')
                        inStr = false;
                    else
                        feld.Append(c);
                    continue;
                }
                // A quote opens quoted mode anywhere in a field, not only at its start. Any text
                // after the closing quote is simply appended to the same field.
                if (c == '"')
                {
                    inStr = true;
                    continue;
                }
                if (c == trenner)
                {
                    // Each field is trimmed after it is unquoted. Spaces at the edges are lost
                    // even when they were inside the quotes.
                    felder.Add(feld.ToString().Trim());
                    feld.Clear();
                    continue;
                }
                feld.Append(c);
            }
            felder.Add(feld.ToString().Trim());
            return felder;
        }

        /// <summary>Die Zahl einer Pflegedatei (Punkt oder Komma als Dezimaltrennzeichen, unabhängig von der Landeskultur).</summary>
        internal static double? Zahl(string s)
        {
            // The comma becomes a dot before parsing, so "0,75" and "0.75" both give 0.75.
            // Thousands separators are not accepted: "1.000,5" turns into "1.000.5" and fails. NaN
            // and infinity are returned as null.
            if (!double.TryParse((s ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var z) || !double.IsFinite(z))
                return null;
            return z;
        }

        /// <summary>
        /// Prüft die Pflegedatei und bildet die Vorgänge. Je Zeile wird der Schlüssel aus den fünf
        /// Schlüsselspalten gebildet und im Katalog gesucht (<see cref="Vorrichtung.Schluessel"/>).
        /// Bei doppelten Zeilen gewinnt die erste. Geschrieben wird noch nichts.
        /// </summary>
        public static CsvVorschau AusCsv(byte[] inhalt, string datei)
        {
            var quelle = Quellname(datei);
            if (!Lesbar()) return CsvVorschau.Fehler(quelle, Schemafehlt());

            // Line endings are reduced to "\n" so that CRLF, LF and lone CR files all split the
            // same way. Blank lines stay in the list, so line numbers match the file.
            var text = Text(inhalt ?? Array.Empty<byte>()).Replace("\r\n", "\n").Replace('\r', '\n');
            var zeilen = text.Split('\n').ToList();
            // Leading blank lines are skipped, and the first non-blank line is the header.
            var kopf = zeilen.FindIndex(z => z.Trim().Length > 0);
            if (kopf < 0) return CsvVorschau.Fehler(quelle, Resource.SSV_CSV_LEER);

            var erste = zeilen[kopf];
            // The separator is guessed from the header line only. Semicolon wins over tab, and tab
            // wins over comma. A header with a semicolon inside a quoted name therefore forces
            // semicolon for the whole file.
            var trenner = erste.Contains(';') ? ';' : (erste.Contains('\t') ? '\t' : ',');
            var spalten = Zerlegen(erste, trenner);

            var index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var meldungen = new List<CsvMeldung>();

            // Spalten, die weder Pflicht noch Quelle oder Bezeichnung sind, werden gemeldet, der Import läuft aber weiter
            var bekannt = new HashSet<string>(CSV_PFLICHT.Concat(new[] { CSV_QUELLE, CSV_BEZEICHNUNG }), StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < spalten.Count; i++)
            {
                var name = spalten[i];
                // Empty header cells are skipped without a message.
                if (name.Length == 0) continue;
                if (!bekannt.Contains(name))
                {
                    meldungen.Add(new CsvMeldung(0, CsvArt.Ignoriert, F(Resource.SSV_CSV_SPALTE_IGNORIERT, name)));
                    continue;
                }
                // If a known column name appears twice in the header, only its first position is
                // used.
                if (!index.ContainsKey(name)) index[name] = i;
            }

            foreach (var pflicht in CSV_PFLICHT)
            {
                if (!index.ContainsKey(pflicht))
                    return CsvVorschau.Fehler(quelle, F(Resource.SSV_CSV_SPALTE_FEHLT, pflicht), meldungen);
            }

            // If several catalogue rows share a key, the first one in Sortierung/ID order is the
            // one matched.
            var katalog = Lesen().GroupBy(v => v.Schluessel)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.Ordinal);

            var gesehen = new Dictionary<string, int>(StringComparer.Ordinal);
            var treffer = new List<CsvTreffer>();

            for (var n = kopf + 1; n < zeilen.Count; n++)
            {
                if (zeilen[n].Trim().Length == 0) continue;
                // The reported line number is 1-based and counts blank lines as well, so it
                // matches what an editor shows.
                var zeileNr = n + 1;
                var felder = Zerlegen(zeilen[n], trenner);

                // A row with fewer fields than the header reads the missing columns as empty text
                // instead of failing.
                string Wert(string spalte) => index.TryGetValue(spalte, out var i) && i < felder.Count
                    ? felder[i]
                    : "";

                var schluessel = SchluesselAus(Wert(CSV_LAGE), Wert(CSV_VORRICHTUNG),
                                               Wert(CSV_LICHT), Wert(CSV_GLAS), Wert(CSV_G_KLASSE));
                var kennung = string.Join(" / ", Wert(CSV_LAGE), Wert(CSV_VORRICHTUNG), Wert(CSV_LICHT), Wert(CSV_GLAS), Wert(CSV_G_KLASSE));

                if (!katalog.TryGetValue(schluessel, out var vorrichtung))
                {
                    meldungen.Add(new CsvMeldung(zeileNr, CsvArt.Unbekannt, F(Resource.SSV_CSV_ZEILE_UNBEKANNT, zeileNr, kennung)));
                    continue;
                }
                // Only accepted lines are recorded in gesehen. A row rejected for an unknown key,
                // a missing value or a bad value therefore does not block a later row with the
                // same key, and the later row can still be accepted.
                if (gesehen.TryGetValue(schluessel, out var erstezeile))
                {
                    meldungen.Add(new CsvMeldung(zeileNr, CsvArt.Doppelt, F(Resource.SSV_CSV_ZEILE_DOPPELT, zeileNr, Anzeige(vorrichtung), erstezeile)));
                    continue;
                }

                var wert = Wert(CSV_FC);
                if (wert.Length == 0)
                {
                    meldungen.Add(new CsvMeldung(zeileNr, CsvArt.OhneWert, F(Resource.SSV_CSV_ZEILE_OHNE_WERT, zeileNr, Anzeige(vorrichtung))));
                    continue;
                }
                if (Zahl(wert) is not { } fc || fc < 0 || fc > 1)
                {
                    meldungen.Add(new CsvMeldung(zeileNr, CsvArt.Wertfehler, F(Resource.SSV_CSV_ZEILE_WERT, zeileNr, wert)));
                    continue;
                }

                var quellenwert = Wert(CSV_QUELLE);
                // Without a source column, or with an empty cell, the file name stands as the
                // source.
                if (quellenwert.Length == 0) quellenwert = quelle;
                // The source is cut to Q_MAX here, so these rows never fail the length rule on
                // writing.
                if (quellenwert.Length > Q_MAX) quellenwert = quellenwert[..Q_MAX];

                // The key is recorded only after every check has passed. "The first one wins"
                // means the first valid line, and the line number reported for a duplicate is that
                // line.
                gesehen[schluessel] = zeileNr;
                treffer.Add(new CsvTreffer(zeileNr, vorrichtung, fc, quellenwert));
            }

            // With no hit the preview is not Ok, and Einlesen refuses it. The messages are still
            // returned for display.
            if (treffer.Count == 0)
                return new CsvVorschau(false, Resource.SSV_CSV_KEIN_TREFFER, quelle, treffer, meldungen);
            return new CsvVorschau(true, null, quelle, treffer, meldungen);
        }

        /// <summary>
        /// Spielt die Vorschau ein. Ohne ueberschreiben bleiben Vorrichtungen, die bereits einen f_c-Wert
        /// tragen, unverändert und werden als übersprungen gezählt.
        /// </summary>
        public static Ergebnis Einlesen(CsvVorschau vorschau, bool ueberschreiben)
        {
            if (vorschau == null) throw new ArgumentNullException(nameof(vorschau));
            if (!vorschau.Ok) return new Ergebnis(false, vorschau.Meldung);
            if (!Lesbar()) return new Ergebnis(false, Schemafehlt());

            var geschrieben = 0;
            var uebersprungen = 0;
            using (var tx = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var t in vorschau.Treffer)
                    {
                        // HatWert reflects the catalogue as it was read when the preview was
                        // built. A value written after that point is not seen here, so it can be
                        // overwritten even without ueberschreiben.
                        if (t.HatWert && !ueberschreiben)
                        {
                            uebersprungen++;
                            continue;
                        }
                        geschrieben += tx.Ausfuehren(SQL_WERT,
                            new DbParam("@f", DbParamTyp.Double) { Wert = t.Fc },
                            new DbParam("@q", Leer(t.Quelle)),
                            new DbParam("@id", t.Ziel.Id));
                    }
                    tx.Commit();
                }
                catch (Exception ex)
                {
                    tx.Rollback();
                    return new Ergebnis(false, ex.Message);
                }
            }
            // Abgelehnt leaves out ignored columns, so it counts only rejected rows.
            return new Ergebnis(true, F(Resource.SSV_CSV_ERGEBNIS, geschrieben, uebersprungen, vorschau.Abgelehnt), geschrieben, uebersprungen);
        }

        /// <summary>
        /// Entfernt alle f_c-Werte und Quellen – die Vorrichtungen selbst bleiben erhalten.
        /// </summary>
        public static Ergebnis Entfernen()
        {
            if (!Lesbar()) return new Ergebnis(false, Schemafehlt());
            try
            {
                // The WHERE clause limits the update to rows that had a value or a source. The
                // returned count therefore reports only rows that actually changed.
                var geloescht = DataRepository.ExecuteNonQuery("UPDATE " + T + " SET "
                    + Q(CSV_FC) + " = NULL, " + Q(CSV_QUELLE) + " = NULL"
                    + " WHERE " + Q(CSV_FC) + " IS NOT NULL OR " + Q(CSV_QUELLE) + " IS NOT NULL");

                SonnenschutzvorrichtungKatalogSchema.Ausfuehren(null);
                return new Ergebnis(true, F(Resource.SSV_MSG_ENTFERNT, geloescht), geloescht);
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, ex.Message);
            }
        }

        // ------------------------------------------------------ Datentypen
        public sealed record Vorrichtung(long Id, string Lage, string Kennung, string Lichttransmission, string Glas, string GKlasse,
                                double? Fc, string Quelle, bool Ausgeliefert, int Sortierung)
        {
            /// <summary>Der Schlüssel der Vorrichtung aus ihren fünf bestimmenden Feldern.</summary>
            public string Schluessel => SchluesselAus(Lage, Kennung, Lichttransmission, Glas, GKlasse);
        }

        /// <summary>Ergebnis eines Schreibvorgangs.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung, int Geschrieben = 0, int Uebersprungen = 0);

        /// <summary>Was beim Einlesen aus einer Zeile oder Spalte wurde.</summary>
        public sealed record CsvMeldung(int Zeile, CsvArt Art, string Text);

        /// <summary>Ein eingelesener (und noch nicht geschriebener) Treffer.</summary>
        public sealed record CsvTreffer(int Zeile, Vorrichtung Ziel, double Fc, string Quelle)
        {
            public bool HatWert => Ziel.Fc.HasValue;
            /// <summary>
            /// A difference of at most 1e-9 counts as the same value, so rounding in the file does
            /// not mark an unchanged value as different.
            /// </summary>
            public bool Abweichend => Ziel.Fc.HasValue && Math.Abs(Ziel.Fc.Value - Fc) > 1e-9;
        }

        /// <summary>Vorschau einer eingelesenen Pflegedatei.</summary>
        public sealed record CsvVorschau(bool Ok, string Meldung, string Datei, IReadOnlyList<CsvTreffer> Treffer, IReadOnlyList<CsvMeldung> Meldungen)
        {
            /// <summary>Die Treffer, deren Vorrichtung bereits einen f_c-Wert trägt (werden nur mit ueberschreiben geändert).</summary>
            public int MitWert => Treffer.Count(t => t.HatWert);

            /// <summary>Die Zeilen, die aus irgendeinem Grund nichts ändern.</summary>
            public int Abgelehnt => Meldungen.Count(m => m.Art != CsvArt.Ignoriert);

            /// <summary>
            /// Null arguments become empty values, so a failed preview still has non-null lists and
            /// texts.
            /// </summary>
            internal static CsvVorschau Fehler(string datei, string meldung, IReadOnlyList<CsvMeldung> meldungen = null)
                => new(false, meldung ?? "", datei ?? "", Array.Empty<CsvTreffer>(), meldungen ?? Array.Empty<CsvMeldung>());
        }

        // ---------------------------------------------------------------- SQL
        private static readonly string SQL_LESEN =
            "SELECT " + string.Join(", ", new[]
            {
                "ID",
                CSV_LAGE, CSV_VORRICHTUNG, CSV_LICHT,
                CSV_GLAS, CSV_G_KLASSE, CSV_FC,
                CSV_QUELLE,
                "ReadOnly", "Sortierung",
            }.Select(Q)) +
            " FROM " + T +
            " ORDER BY " + Q("Sortierung") + ", " + Q("ID");

        /// <summary>
        /// The three placeholders are filled in order: f_c value, source, ID. Every caller must
        /// pass its DbParams in exactly this order.
        /// </summary>
        private static readonly string SQL_WERT =
            "UPDATE " + T + " SET " + Q(CSV_FC) + " = ?, " + Q(CSV_QUELLE) + " = ?"
            + " WHERE " + Q("ID") + " = ?";
    }
}
