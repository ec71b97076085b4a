/*
 * Reads room usage profiles from a semicolon CSV. Zerlegen splits the text into numbered rows of
 * fields, and Lesen takes the first row as the header. For each later row, every non-empty cell
 * goes through the setter that SPALTEN holds for its header name. Each setter parses the cell with
 * one of the small parsers at the end and writes the value into a fresh profile, or returns false.
 * The first failing cell becomes the row's reason. After the cells, the lowering column may derive
 * the heating setpoint outside use, and the result keeps unusable rows next to usable ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>Eine gelesene Zeile der CSV: ihre Zeilennummer, das Profil daraus und warum es nicht übernehmbar ist.</summary>
    public sealed record RaumnutzungCsvZeile(int Nummer, Raumnutzungsprofil Profil, string Grund)
    {
        /// <summary>Die Zeile ist ohne Fehler gelesen und trägt eine Bezeichnung.</summary>
        public bool Uebernehmbar => Grund == null;
    }

    /// <summary>Das Ergebnis des Lesens: die Zeilen, oder ein Abbruch, der die ganze Datei verwirft.</summary>
    public sealed record RaumnutzungCsvLesung(IReadOnlyList<RaumnutzungCsvZeile> Zeilen, string Abbruch = null)
    {
        /// <summary>Die übernehmbaren Zeilen; keine bei einem Abbruch.</summary>
        public IEnumerable<RaumnutzungCsvZeile> Uebernehmbare => Abbruch == null ? Zeilen.Where(z => z.Uebernehmbar) : Enumerable.Empty<RaumnutzungCsvZeile>();
    }

    /// <summary>
    /// Liest Raumnutzungsprofile aus einer Semikolon-CSV mit Kopfzeile (UTF-8, Dezimalpunkt oder -komma,
    /// Texte wahlweise in doppelten Anführungszeichen). Die Spalten werden über ihren Namen
    /// zugeordnet, unbekannte Spalten bleiben unbeachtet; eine leere Zelle ist nicht belegt.
    /// Die Absenkung <see cref="SPALTE_ABSENKUNG"/> (in K) gibt den Heizsollwert außerhalb der
    /// Nutzung an, wo er selbst fehlt.
    /// </summary>
    public static class RaumnutzungCsv
    {
        /// <summary>Die angefügte Spalte der Heizabsenkung in K.</summary>
        public const string SPALTE_ABSENKUNG = "Heiz_Absenkung_K";

        /// <summary>
        /// Returns false when the cell cannot be read; in that case the parsers below never call
        /// their setter action, so the property keeps its default.
        /// </summary>
        private delegate bool Setzer(Raumnutzungsprofil p, string zelle);

        /// <summary>
        /// Header names are matched ordinally, so their case must match exactly. Heiz_Absenkung_K
        /// has no entry here and is handled separately in Lesen. The flag passed to Zahl is true
        /// for columns that must not be negative; setpoints may be negative.
        /// </summary>
        private static readonly Dictionary<string, Setzer> SPALTEN = new(StringComparer.Ordinal)
        {
            ["Nummer"] = (p, z) => { p.Nummer = z; return true; },
            ["Bezeichner"] = (p, z) => { p.Bezeichner = z; return true; },
            ["Beschreibung"] = (p, z) => { p.Beschreibung = z; return true; },
            ["Nutzung_Von"] = (p, z) => Stunde(z, v => p.Nutzung_Von = v),
            ["Nutzung_Bis"] = (p, z) => Stunde(z, v => p.Nutzung_Bis = v),
            ["Betrieb_Von"] = (p, z) => Stunde(z, v => p.Betrieb_Von = v),
            ["Betrieb_Bis"] = (p, z) => Stunde(z, v => p.Betrieb_Bis = v),
            ["Nutzungstage_Woche"] = (p, z) => Woche(z, v => p.Nutzungstage_Woche = v),
            ["Nutzungstage_Jahr"] = (p, z) => Ganz(z, 0, 366, v => p.Nutzungstage_Jahr = v),
            ["Feiertage_Wie_Sonntag"] = (p, z) => Schalter(z, v => p.Feiertage_Wie_Sonntag = v),
            ["Heiz_Soll"] = (p, z) => Zahl(z, false, v => p.Heiz_Soll = v),
            ["Heiz_Soll_Ausserhalb"] = (p, z) => Zahl(z, false, v => p.Heiz_Soll_Ausserhalb = v),
            ["Heiz_Aus_Ausserhalb"] = (p, z) => Schalter(z, v => p.Heiz_Aus_Ausserhalb = v),
            ["Kuehl_Soll"] = (p, z) => Zahl(z, false, v => p.Kuehl_Soll = v),
            ["Kuehl_Soll_Ausserhalb"] = (p, z) => Zahl(z, false, v => p.Kuehl_Soll_Ausserhalb = v),
            ["Kuehl_Aus_Ausserhalb"] = (p, z) => Schalter(z, v => p.Kuehl_Aus_Ausserhalb = v),
            ["Aussenluft"] = (p, z) => Zahl(z, true, v => p.Aussenluft = v),
            ["Aussenluft_Einheit"] = (p, z) => Einheit(z, v => p.Aussenluft_Einheit = v),
            ["Aussenluft_Ausserhalb"] = (p, z) => Zahl(z, true, v => p.Aussenluft_Ausserhalb = v),
            ["Aussenluft_Person"] = (p, z) => Zahl(z, true, v => p.Aussenluft_Person = v),
            ["Personen_Flaeche"] = (p, z) => Zahl(z, true, v => p.Personen_Flaeche = v),
            ["Personen_Waerme"] = (p, z) => Zahl(z, true, v => p.Personen_Waerme = v),
            ["Personen_Anteil"] = (p, z) => Anteil(z, v => p.Personen_Anteil = v),
            ["Personen_Anteil_Ausserhalb"] = (p, z) => Anteil(z, v => p.Personen_Anteil_Ausserhalb = v),
            ["Geraete_Leistung"] = (p, z) => Zahl(z, true, v => p.Geraete_Leistung = v),
            ["Geraete_Anteil"] = (p, z) => Anteil(z, v => p.Geraete_Anteil = v),
            ["Geraete_Anteil_Ausserhalb"] = (p, z) => Anteil(z, v => p.Geraete_Anteil_Ausserhalb = v),
            ["Beleuchtung_Leistung"] = (p, z) => Zahl(z, true, v => p.Beleuchtung_Leistung = v),
            ["Beleuchtung_Anteil"] = (p, z) => Anteil(z, v => p.Beleuchtung_Anteil = v),
        };

        /// <summary>Die Einheiten der Außenluft: flächenbezogen und als Luftwechsel.</summary>
        public static readonly IReadOnlyList<string> EINHEITEN = new[] { "m3/hm2", "1/h" };

        /// <summary>
        /// Liest die Datei. Abgebrochen wird ohne Kopfzeile, ohne Spalte <c>Bezeichner</c> oder bei
        /// einem doppelten Spaltennamen; eine Zeile mit einem unlesbaren Wert oder ohne
        /// Bezeichnung ist nicht übernehmbar. Leere Zeilen zählen nicht.
        /// </summary>
        public static RaumnutzungCsvLesung Lesen(string text)
        {
            // The BOM is stripped so the first header name still matches. Null text becomes empty,
            // which yields no rows and therefore the missing-header abort.
            List<(int Nummer, List<string> Felder)> zeilen = Zerlegen((text ?? "").TrimStart('\uFEFF'));
            if (zeilen.Count == 0)
                return new RaumnutzungCsvLesung(Array.Empty<RaumnutzungCsvZeile>(), "Die Datei hat keine Kopfzeile.");
            List<string> kopf = zeilen[0].Felder.Select(f => f.Trim()).ToList();
            // Blank header cells are ignored, so several unnamed columns do not abort. The
            // comparison is exact, so names differing only in case are not duplicates. Only the
            // first duplicated name is reported.
            string doppelt = kopf.Where(k => k.Length > 0).GroupBy(k => k, StringComparer.Ordinal)
                .FirstOrDefault(g => g.Count() > 1)?.Key;
            if (doppelt != null)
                return new RaumnutzungCsvLesung(Array.Empty<RaumnutzungCsvZeile>(), "Die Spalte " + doppelt + " steht doppelt.");
            if (!kopf.Contains("Bezeichner"))
                return new RaumnutzungCsvLesung(Array.Empty<RaumnutzungCsvZeile>(), "Die Spalte Bezeichner fehlt.");
            // The result is -1 when the column is absent, which disables the derivation below.
            int absenkung = kopf.IndexOf(SPALTE_ABSENKUNG);

            var ergebnis = new List<RaumnutzungCsvZeile>();
            // Nummer is the physical line on which the row starts, so it stays correct after
            // quoted fields that contain line breaks.
            foreach (var (nummer, felder) in zeilen.Skip(1))
            {
                // A row of only blanks or semicolons is dropped without any entry, although
                // Zerlegen keeps it.
                if (felder.All(f => f.Trim().Length == 0)) continue;
                var profil = new Raumnutzungsprofil();
                string grund = null;
                for (int i = 0; i < kopf.Count; i++)
                {
                    // Missing trailing cells of a short row count as empty. Cells beyond the
                    // header are never looked at.
                    string zelle = i < felder.Count ? felder[i].Trim() : "";
                    // Empty cells leave the property unset. Unknown columns, blank header names
                    // and the lowering column are skipped here.
                    if (zelle.Length == 0 || !SPALTEN.TryGetValue(kopf[i], out Setzer setzen)) continue;
                    // Only the first failing cell is kept as the reason, but the loop goes on, so
                    // the remaining valid cells are still set.
                    if (!setzen(profil, zelle)) grund ??= kopf[i] + ": " + zelle;
                }
                // The lowering must be a finite, non-negative number. An unreadable value sets the
                // reason and leaves k null, so nothing is derived from it.
                double? k = null;
                if (absenkung >= 0 && absenkung < felder.Count && felder[absenkung].Trim().Length > 0
                    && !Zahl(felder[absenkung].Trim(), true, v => k = v))
                    grund ??= SPALTE_ABSENKUNG + ": " + felder[absenkung].Trim();
                // Heiz_Soll_Ausserhalb is derived only when Heiz_Soll was read, no explicit
                // outside setpoint was given, and Heiz_Aus_Ausserhalb is not 1. For example,
                // Heiz_Soll 20 with a lowering of 4 gives 16.
                if (k is double kelvin && profil.Heiz_Soll is double soll && profil.Heiz_Soll_Ausserhalb == null
                    && profil.Heiz_Aus_Ausserhalb != true)
                    profil.Heiz_Soll_Ausserhalb = soll - kelvin;
                // This is checked last, so a row that already has a parse error keeps that reason.
                // The row is still listed with its partly filled profile.
                if (string.IsNullOrEmpty(profil.Bezeichner)) grund ??= "Bezeichner fehlt";
                ergebnis.Add(new RaumnutzungCsvZeile(nummer, profil, grund));
            }
            // Without an abort, Uebernehmbare filters the usable rows.
            return new RaumnutzungCsvLesung(ergebnis);
        }

        /// <summary>
        /// Zerlegt den Text in Zeilen und Felder; ein Feld in Anführungszeichen darf Semikolon und
        /// Zeilenumbruch enthalten, <c>""</c> steht darin für ein Anführungszeichen.
        /// </summary>
        private static List<(int, List<string>)> Zerlegen(string text)
        {
            var zeilen = new List<(int, List<string>)>();
            var felder = new List<string>();
            var feld = new StringBuilder();
            // zitiert means the scanner is inside quotes. inhalt records whether the current row
            // has seen any character, quote or separator.
            bool zitiert = false, inhalt = false;
            // zeile counts physical lines; beginn is the line on which the current row started.
            int zeile = 1, beginn = 1;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (zitiert)
                {
                    // A doubled quote inside quotes yields one literal quote; a single quote
                    // closes the quoting. A line break inside quotes is kept in the field but
                    // still counted, so later row numbers stay right. An unclosed quote takes the
                    // rest of the text into the field.
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { feld.Append('"'); i++; }
                    else if (c == '"') zitiert = false;
                    else { if (c == '\n') zeile++; feld.Append(c); }
                    continue;
                }
                // A quote may open anywhere in a field and text around it is kept. For example,
                // ab"c;d"e gives the single field abc;de.
                if (c == '"') { zitiert = true; inhalt = true; }
                else if (c == ';') { felder.Add(feld.ToString()); feld.Clear(); inhalt = true; }
                else if (c == '\r' || c == '\n')
                {
                    // CR LF counts as one line break; a lone CR or LF also ends a row.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    felder.Add(feld.ToString());
                    feld.Clear();
                    // Rows with no content at all are not added, so blank lines disappear while
                    // their line numbers are still counted.
                    if (inhalt || felder[0].Length > 0) zeilen.Add((beginn, felder));
                    felder = new List<string>();
                    inhalt = false;
                    // The next row starts on the following physical line.
                    beginn = ++zeile;
                }
                else { feld.Append(c); inhalt = true; }
            }
            // This adds the last row when the text does not end with a line break. After a final
            // break, the empty remainder is not added.
            felder.Add(feld.ToString());
            if (inhalt || felder[0].Length > 0) zeilen.Add((beginn, felder));
            return zeilen;
        }

        /// <summary>
        /// Hours from 0 to 24 are accepted, 24 included.
        /// </summary>
        private static bool Stunde(string z, Action<int?> setzen) => Ganz(z, 0, 24, setzen);

        private static bool Ganz(string z, int min, int max, Action<int?> setzen)
        {
            // Only a leading sign is allowed; thousands separators and decimals fail. The bounds
            // are inclusive.
            if (!int.TryParse(z, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v) || v < min || v > max)
                return false;
            setzen(v);
            return true;
        }

        private static bool Zahl(string z, bool nichtNegativ, Action<double?> setzen)
        {
            // Commas become points, so 1,5 and 1.5 both read as 1.5, while 1.000,5 fails. NaN and
            // infinity are rejected even though NumberStyles.Float parses them.
            if (!double.TryParse(z.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double v)
                || !double.IsFinite(v) || (nichtNegativ && v < 0))
                return false;
            setzen(v);
            return true;
        }

        private static bool Anteil(string z, Action<double?> setzen)
        {
            double? a = null;
            // A share must lie between 0 and 1, both included.
            if (!Zahl(z, true, v => a = v) || a > 1) return false;
            setzen(a);
            return true;
        }

        private static bool Schalter(string z, Action<bool?> setzen)
        {
            // Only exactly 0 or 1 is accepted, not true, false or yes.
            if (z != "0" && z != "1") return false;
            setzen(z == "1");
            return true;
        }

        private static bool Woche(string z, Action<string> setzen)
        {
            // The value must be exactly seven characters, each 0 or 1, for example 1111100.
            if (z.Length != 7 || z.Any(c => c != '0' && c != '1')) return false;
            setzen(z);
            return true;
        }

        private static bool Einheit(string z, Action<string> setzen)
        {
            // The unit must match an entry of EINHEITEN exactly, including case.
            if (!EINHEITEN.Contains(z)) return false;
            setzen(z);
            return true;
        }
    }
}
