/*
 * Reads a type-day package in two passes over its lines. The first pass collects the Quelle and
 * Ausgabe entries and finds the header row. The second checks each data row, rejects duplicate
 * keys and parses the daily profile. The first failure sets Abbruch through Ab and ends the read.
 * On success, the returned check carries counts, sorted summaries and notices, and typtage holds
 * the rows in file order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Typtag des Pakets: Klimazone, Gebäudeart, Name und sein Tagesgang (ohne Tagesgang Auflösung und Werte null).</summary>
    internal sealed record TwwTyptagzeile(int Klimazone, string Gebaeudeart, string Typtag, int? AufloesungMin, double[]? Werte);

    /// <summary>
    /// Liest das Paket der Typtage des Trinkwarmwassers: eine Textdatei, Trenner Semikolon oder
    /// Tabulator (Dezimalzeichen Punkt oder Komma). Vor der Tabelle stehen die Angaben
    /// <c>Quelle;…</c> und <c>Ausgabe;…</c>; die Tabelle beginnt mit der Kopfzeile
    /// <c>Klimazone;Gebaeudeart;Typtag;AufloesungMin</c>, je Zeile danach ein Typtag: Klimazone (ganze
    /// Zahl), Gebäudeart, Name des Typtags, Auflösung in Minuten (ein Teiler von 1440) und in den
    /// folgenden Spalten der Tagesgang, ein Wert je Zeitschritt (1440 / Auflösung Werte, nicht
    /// negativ). Ohne Auflösung und Werte hat der Typtag keinen Tagesgang. Leerzeilen und Zeilen mit
    /// <c>#</c> zählen nicht.
    /// </summary>
    internal static class TwwTyptagleser
    {
        /// <summary>Größte Datei in Bytes.</summary>
        internal const long BYTES_HOECHSTENS = 16L * 1024 * 1024;

        /// <summary>Höchstens so viele Typtage hat ein Paket.</summary>
        internal const int ZEILEN_HOECHSTENS = 100_000;

        /// <summary>
        /// The first four header columns must appear in exactly this order; any further columns are
        /// the daily-profile values.
        /// </summary>
        private static readonly string[] KOPF = { "Klimazone", "Gebaeudeart", "Typtag", "AufloesungMin" };

        /// <summary>Liest und prüft die Datei; die Typtage nur, wenn die Prüfung durchlief.</summary>
        internal static TwwTyptagpruefung Lesen(string pfad, out List<TwwTyptagzeile> typtage)
        {
            // The out list is assigned before any check, so it is set on every return; after an
            // abort it may still hold the rows read before the failing one.
            typtage = new List<TwwTyptagzeile>();
            var p = new TwwTyptagpruefung();
            if (string.IsNullOrEmpty(pfad) || !File.Exists(pfad)) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_PFAD_UNZULAESSIG"));
            // The size is checked before ReadAllLines loads the whole file into memory.
            long bytes = new FileInfo(pfad).Length;
            if (bytes > BYTES_HOECHSTENS) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_DATEI_ZU_GROSS", 1, bytes));
            string[] zeilen;
            try { zeilen = File.ReadAllLines(pfad); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_DATEI_UNLESBAR", 1, ex.Message)); }

            string quelle = "", ausgabe = "";
            int kopf = -1;
            char trenner = ';';
            // Preamble lines may come in any order; a repeated Quelle or Ausgabe overwrites the
            // earlier value.
            for (int i = 0; i < zeilen.Length && kopf < 0; i++)
            {
                string z = zeilen[i].Trim();
                if (z.Length == 0 || z.StartsWith('#')) continue;
                // The separator is chosen anew for each line; because the loop breaks at the
                // header, the header line's choice also applies to every data row.
                trenner = z.Contains(';') ? ';' : '\t';
                string[] f = Felder(z, trenner);
                if (Gleich(f[0], KOPF[0])) { kopf = i; break; }
                if (Gleich(f[0], "Quelle")) quelle = f.Length > 1 ? f[1] : "";
                else if (Gleich(f[0], "Ausgabe")) ausgabe = f.Length > 1 ? f[1] : "";
            }
            if (kopf < 0) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_TABELLE_FEHLT"));
            string[] spalten = Felder(zeilen[kopf].Trim(), trenner);
            // A header with fewer than four columns or a wrong name reports the first mismatching
            // column, counted from 1.
            for (int s = 0; s < KOPF.Length; s++)
                if (s >= spalten.Length || !Gleich(spalten[s], KOPF[s]))
                    return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_SPALTE_FEHLT", KOPF[s], s + 1));

            var schluessel = new HashSet<(int, string, string)>();
            for (int i = kopf + 1; i < zeilen.Length; i++)
            {
                string z = zeilen[i].Trim();
                if (z.Length == 0 || z.StartsWith('#')) continue;
                // The limit is checked before a row is added, so 100,000 rows pass and the
                // 100,001st aborts.
                if (typtage.Count >= ZEILEN_HOECHSTENS) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_ZU_GROSS", ZEILEN_HOECHSTENS));
                string[] f = Felder(z, trenner);
                int nr = i + 1;
                // A row with exactly three fields is valid and becomes a type day without a daily
                // profile.
                if (f.Length < 3) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_FELDZAHL", nr, f.Length));
                if (!int.TryParse(f[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int zone) || zone <= 0)
                    return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_KLIMAZONE", nr, f[0]));
                if (f[1].Length == 0) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_GEBAEUDEART_LEER", nr));
                if (f[2].Length == 0) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_TYPTAG_LEER", nr));
                // The key is checked before the values are parsed; it compares the texts
                // case-sensitively.
                if (!schluessel.Add((zone, f[1], f[2]))) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_DOPPELT", nr, zone, f[1], f[2]));
                // Empty fields are dropped, so trailing separators do not count as values.
                string[] werteFelder = f.Skip(4).Where(w => w.Length > 0).ToArray();
                string aufloesung = f.Length > 3 ? f[3] : "";
                if (aufloesung.Length == 0)
                {
                    if (werteFelder.Length > 0) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_AUFLOESUNG", nr, ""));
                    typtage.Add(new TwwTyptagzeile(zone, f[1], f[2], null, null));
                    continue;
                }
                // The resolution must divide 1440: 15 gives 96 values and 60 gives 24, while 7 is
                // rejected.
                if (!int.TryParse(aufloesung, NumberStyles.Integer, CultureInfo.InvariantCulture, out int minuten)
                    || minuten <= 0 || minuten > 1440 || 1440 % minuten != 0)
                    return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_AUFLOESUNG", nr, aufloesung));
                if (werteFelder.Length != 1440 / minuten)
                    return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_WERTEZAHL", nr, 1440 / minuten, werteFelder.Length));
                var werte = new double[werteFelder.Length];
                // Commas become points, so either decimal sign works; a negative value aborts the
                // same way as text that is not a number.
                for (int w = 0; w < werte.Length; w++)
                    if (!double.TryParse(werteFelder[w].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out werte[w]) || werte[w] < 0)
                        return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_WERT", nr, werteFelder[w]));
                typtage.Add(new TwwTyptagzeile(zone, f[1], f[2], minuten, werte));
            }
            // A header with no data rows under it counts as a missing table.
            if (typtage.Count == 0) return Ab(p, ZapfSatz.Neu("TYPTAGIMPORT_TABELLE_FEHLT"));

            p.Zeilen = typtage.Count;
            // Without a Quelle entry, the file name including its extension serves as the source.
            p.Quelle = quelle.Length > 0 ? quelle : Path.GetFileName(pfad);
            p.Ausgabe = ausgabe;
            // The summaries are distinct and sorted; texts are sorted ordinally.
            p.Klimazonen = typtage.Select(t => t.Klimazone).Distinct().Order().ToList();
            p.Gebaeudearten = typtage.Select(t => t.Gebaeudeart).Distinct().Order(StringComparer.Ordinal).ToList();
            p.Typtage = typtage.Select(t => t.Typtag).Distinct().Order(StringComparer.Ordinal).ToList();
            p.AufloesungenMin = typtage.Where(t => t.AufloesungMin != null).Select(t => t.AufloesungMin!.Value).Distinct().Order().ToList();
            // Type days without a daily profile give a notice, not an abort.
            int ohne = typtage.Count(t => t.Werte == null);
            if (ohne > 0) p.Hinweise.Add(ZapfSatz.Neu("TYPTAGIMPORT_OHNE_TAGESGANG", ohne));
            return p;
        }

        private static TwwTyptagpruefung Ab(TwwTyptagpruefung p, ZapfSatz grund)
        {
            p.Abbruch = grund;
            return p;
        }

        /// <summary>
        /// The text is trimmed before and after the quotes are stripped, so a field written as a
        /// space, a quote, x, a quote and a space becomes x.
        /// </summary>
        private static string[] Felder(string zeile, char trenner) => zeile.Split(trenner).Select(s => s.Trim().Trim('"').Trim()).ToArray();

        /// <summary>
        /// Lowercase ä and ö are spelled out before a case-insensitive comparison, so Gebäudeart in
        /// the header matches Gebaeudeart.
        /// </summary>
        private static bool Gleich(string feld, string name) =>
            string.Equals(feld.Replace("ä", "ae").Replace("ö", "oe"), name, StringComparison.OrdinalIgnoreCase);
    }
}
