/*
 * Reads the fleet study's CSV files using the generic time-series helpers. Vorbelegung guesses a
 * column mapping from the first two nonblank lines, and JahresdatenLesen and PrognosenLesen turn a
 * file into yearly series or forecast snapshots. Both readers go through Zeilen, which parses each
 * data row's timestamp to UTC and checks for one even time grid. Zeilen also converts up to seven
 * value columns into kW or €/kWh and shifts end-stamped rows to their interval start. Each row's
 * Werte array keeps the fixed order load, PV, BHKW, purchase price, PV price, BHKW price, battery
 * price.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;

namespace SpeicherEngine
{
    /// <summary>
    /// Zuordnung einer CSV-Datei der Flottenstudie: die gemeinsame Zeitbasis und je Reihe die
    /// Spalte (0-basiert, −1 = nicht vorhanden). Jahresdaten brauchen Last und Bezugspreis,
    /// Prognosen zusätzlich Prognosestand, Bekanntwerden und Entscheidungszeitpunkt.
    /// </summary>
    public sealed class SpeicherFlottenCsvOptionen
    {
        public SpeicherZeitreihenOptionen Zeitbasis { get; set; } = new SpeicherZeitreihenOptionen();
        /// <summary>
        /// A headerless file keeps these defaults: load is read from the second column, and every
        /// other series is absent and reads as 0.
        /// </summary>
        public int LastSpalte { get; set; } = 1;
        public int PvSpalte { get; set; } = -1;
        public int BhkwSpalte { get; set; } = -1;
        public int BezugSpalte { get; set; } = -1;
        public int PvPreisSpalte { get; set; } = -1;
        public int BhkwPreisSpalte { get; set; } = -1;
        public int BatteriePreisSpalte { get; set; } = -1;
        public int SnapshotIdSpalte { get; set; } = -1;
        public int BekanntSeitSpalte { get; set; } = -1;
        public int EntscheidungSpalte { get; set; } = -1;
        public SpeicherZeitreihenEinheit LeistungEinheit { get; set; } = SpeicherZeitreihenEinheit.Kw;
        public SpeicherZeitreihenEinheit PreisEinheit { get; set; } = SpeicherZeitreihenEinheit.EuroJeKwh;
    }

    /// <summary>Liest Jahresdaten und Prognosestände der Flottenstudie aus CSV-Dateien.</summary>
    public static class SpeicherFlottenCsvImport
    {
        /// <summary>
        /// Eine Zuordnung aus dem Dateianfang: Trennzeichen nach Häufigkeit in der ersten Zeile,
        /// Dezimaltrenner nach den Zahlen der zweiten, Spalten nach den Namen der Kopfzeile.
        /// </summary>
        public static SpeicherFlottenCsvOptionen Vorbelegung(byte[] inhalt, bool prognosen)
        {
            var o = new SpeicherFlottenCsvOptionen();
            // Always decoded as UTF-8 here, whatever encoding is later used to read the file; only
            // the first two nonblank lines are examined.
            var zeilen = SpeicherZeitreihenImport.Text(inhalt ?? Array.Empty<byte>(), SpeicherZeitreihenEncoding.Utf8)
                .Split('\n').Select(z => z.TrimEnd('\r')).Where(z => z.Trim().Length > 0).Take(2).ToList();
            if (zeilen.Count == 0) return o;
            // The character seen most often in the first line wins; on a tie the array order
            // decides, so a line with no separator at all gets ';'.
            char trenner = new[] { ';', ',', '\t' }.OrderByDescending(c => zeilen[0].Count(x => x == c)).First();
            o.Zeitbasis.Trennzeichen = trenner;
            if (zeilen.Count > 1)
            {
                var zellen = zeilen[1].Split(trenner).Skip(1);
                // The first cell is skipped because it holds the timestamp. A comma separator
                // forces '.' as the decimal separator; otherwise a comma in any value cell means
                // ',' and none means '.'. Example: '01.01.2024 00:00;1,5;0' gives ','.
                o.Zeitbasis.Dezimaltrenner = zellen.Any(z => z.Contains(',')) || trenner == ',' ? (trenner == ',' ? '.' : ',') : '.';
            }
            var kopf = zeilen[0].Split(trenner).Select(x => x.Trim().Trim('"').ToLowerInvariant()).ToArray();
            // A header is assumed as soon as one cell is neither a number nor starts with a digit;
            // without a header, the column defaults stay.
            o.Zeitbasis.Kopfzeile = kopf.Any(k => k.Length > 0 && !double.TryParse(k, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && !char.IsDigit(k[0]));
            if (!o.Zeitbasis.Kopfzeile) return o;
            // Returns the index of the first header cell that contains any of the names, or −1;
            // matching is by substring, so 'pv preis' matches both 'pv' and 'preis'.
            int Spalte(params string[] namen) => Array.FindIndex(kopf, k => namen.Any(n => k.Contains(n)));
            o.LastSpalte = Spalte("last", "verbrauch");
            o.PvSpalte = Spalte("pv", "solar");
            o.BhkwSpalte = Spalte("bhkw", "kwk");
            o.BezugSpalte = Spalte("bezug", "preis");
            // A column matched by both the PV names and the price names is taken as the price
            // column, not PV.
            if (o.BezugSpalte >= 0 && o.BezugSpalte == o.PvSpalte) o.PvSpalte = -1;
            // Forecast columns are only looked for in forecast files.
            o.SnapshotIdSpalte = prognosen ? Spalte("snapshot", "stand") : -1;
            o.BekanntSeitSpalte = prognosen ? Spalte("bekannt") : -1;
            o.EntscheidungSpalte = prognosen ? Spalte("entscheid") : -1;
            return o;
        }

        /// <summary>Die Jahresreihen der Datei, je Kalenderjahr (UTC) des Intervallanfangs ein Projektjahr.</summary>
        public static List<FlottenProjektjahr> JahresdatenLesen(SpeicherImportDatei datei, SpeicherFlottenCsvOptionen optionen)
        {
            if (optionen.LastSpalte < 0) throw new FormatException("Die Lastspalte fehlt.");
            if (optionen.BezugSpalte < 0) throw new FormatException("Die Spalte des Bezugspreises fehlt.");
            var zeilen = Zeilen(datei, optionen);
            var jahre = new List<FlottenProjektjahr>();
            // Rows are grouped by the UTC year of their interval start, so with hourly end-stamped
            // rows the stamp 1 January 00:00 UTC falls into the previous year.
            foreach (var gruppe in zeilen.GroupBy(z => z.Zeit.Year))
            {
                var liste = gruppe.ToList();
                // IntervallStunden is the single grid step of the whole file, shared by every
                // year; the battery price series stays empty unless its column is set, rather than
                // holding zeros.
                jahre.Add(new FlottenProjektjahr
                {
                    Jahr = gruppe.Key,
                    ZeitstempelUtc = liste.Select(z => z.Zeit).ToArray(),
                    IntervallStunden = zeilen.Stunden,
                    LastKw = liste.Select(z => z.Werte[0]).ToArray(),
                    PvKw = liste.Select(z => z.Werte[1]).ToArray(),
                    BhkwKw = liste.Select(z => z.Werte[2]).ToArray(),
                    BezugspreisEuroProKWh = liste.Select(z => z.Werte[3]).ToArray(),
                    PvPreisEuroProKWh = liste.Select(z => z.Werte[4]).ToArray(),
                    BhkwPreisEuroProKWh = liste.Select(z => z.Werte[5]).ToArray(),
                    BatteriePreisEuroProKWh = optionen.BatteriePreisSpalte >= 0 ? liste.Select(z => z.Werte[6]).ToArray() : Array.Empty<double>()
                });
            }
            return jahre;
        }

        /// <summary>Die Prognosestände der Datei: Zeilen mit gleicher Stand-Kennung bilden einen Stand.</summary>
        public static List<FlottenPrognoseSnapshot> PrognosenLesen(SpeicherImportDatei datei, SpeicherFlottenCsvOptionen optionen)
        {
            if (optionen.SnapshotIdSpalte < 0 || optionen.BekanntSeitSpalte < 0 || optionen.EntscheidungSpalte < 0)
                throw new FormatException("Prognosestand, Bekanntwerden und Entscheidungszeitpunkt brauchen je eine Spalte.");
            var zb = optionen.Zeitbasis;
            var zone = SpeicherZeitreihenImport.Zone(zb.ZeitzoneId);
            // Repeated timestamps are allowed because several snapshots cover the same intervals;
            // the grid is checked on their distinct sorted values.
            var zeilen = Zeilen(datei, optionen, erlaubeWiederholung: true);
            var staende = new Dictionary<string, FlottenPrognoseSnapshot>(StringComparer.Ordinal);
            foreach (var z in zeilen)
            {
                string id = SpeicherZeitreihenImport.Zelle(z.Zellen, optionen.SnapshotIdSpalte, z.Nummer);
                // Known time and decision time come only from the first row of each snapshot id;
                // later rows with the same id just add intervals.
                if (!staende.TryGetValue(id, out var stand))
                {
                    stand = new FlottenPrognoseSnapshot
                    {
                        Id = id,
                        BekanntSeit = Zeitpunkt(z, optionen.BekanntSeitSpalte, zb, zone),
                        Entscheidungszeitpunkt = Zeitpunkt(z, optionen.EntscheidungSpalte, zb, zone)
                    };
                    staende[id] = stand;
                }
                stand.Intervalle.Add(new FlottenPrognosewert
                {
                    ZeitpunktUtc = z.Zeit, LastKw = z.Werte[0], PvKw = z.Werte[1], BhkwKw = z.Werte[2], BezugspreisEuroProKWh = z.Werte[3]
                });
            }
            // Snapshots are returned ordered by known time, not in file order.
            return staende.Values.OrderBy(s => s.BekanntSeit).ToList();
        }

        private static DateTimeOffset Zeitpunkt(Zeile z, int spalte, SpeicherZeitreihenOptionen zb, TimeZoneInfo zone)
        {
            // A throwaway option set reads a single cell. If the main timestamp sits in one
            // column, its format is used; otherwise the date and time formats are joined by a
            // space, matching how Zeitpunkt joins the two cells.
            var eine = new SpeicherZeitreihenOptionen { ZeitstempelSpalte = spalte, ZeitstempelFormat = zb.ZeitstempelSpalte >= 0 ? zb.ZeitstempelFormat : zb.DatumFormat + " " + zb.UhrzeitFormat };
            // No previous time is passed, so an ambiguous local time at the end of daylight saving
            // takes the earlier UTC instant.
            return SpeicherZeitreihenImport.Zeitpunkt(z.Zellen, eine, zone, null, z.Nummer);
        }

        private sealed record Zeile(int Nummer, string[] Zellen, DateTimeOffset Zeit, double[] Werte);

        /// <summary>
        /// Stunden carries the grid step in hours from Zeilen to the callers; 1 is only the default
        /// before Zeilen sets it.
        /// </summary>
        private sealed class Zeilenliste : List<Zeile> { public double Stunden = 1; }

        /// <summary>
        /// Die Datenzeilen mit Intervallanfang (UTC) und den Werten Last, PV, BHKW (kW) sowie
        /// Bezugs-, PV-, BHKW- und Batteriepreis (€/kWh); fehlende Spalten geben 0.
        /// </summary>
        private static Zeilenliste Zeilen(SpeicherImportDatei datei, SpeicherFlottenCsvOptionen o, bool erlaubeWiederholung = false)
        {
            var zb = o.Zeitbasis;
            var zone = SpeicherZeitreihenImport.Zone(zb.ZeitzoneId);
            var roh = new List<(int Nummer, string[] Zellen, DateTimeOffset Zeit)>();
            // Row numbers for error messages start after the skipped and header lines and count
            // only nonblank data rows.
            int nummer = zb.ZuUeberspringendeZeilen + (zb.Kopfzeile ? 1 : 0);
            foreach (var zellen in SpeicherZeitreihenImport.Datenzeilen(datei?.Inhalt ?? Array.Empty<byte>(), zb))
            {
                nummer++;
                // The previous row's time resolves doubled local times at the change back to
                // standard time.
                var vorher = roh.Count > 0 ? roh[^1].Zeit : (DateTimeOffset?)null;
                roh.Add((nummer, zellen, SpeicherZeitreihenImport.Zeitpunkt(zellen, zb, zone, vorher, nummer)));
            }
            if (roh.Count == 0) throw new FormatException("Die Datei enthält keine Datenzeile.");
            var zeiten = erlaubeWiederholung ? roh.Select(r => r.Zeit).Distinct().OrderBy(x => x).ToList() : roh.Select(r => r.Zeit).ToList();
            // Throws unless all steps are equal; a single row counts as an hourly step.
            TimeSpan intervall = SpeicherZeitreihenImport.Intervall(zeiten);
            var liste = new Zeilenliste { Stunden = intervall.TotalHours };
            // The order of this array fixes the index of each value in Zeile.Werte, which the
            // readers access by position.
            int[] spalten = { o.LastSpalte, o.PvSpalte, o.BhkwSpalte, o.BezugSpalte, o.PvPreisSpalte, o.BhkwPreisSpalte, o.BatteriePreisSpalte };
            foreach (var r in roh)
            {
                var werte = new double[spalten.Length];
                for (int i = 0; i < spalten.Length; i++)
                {
                    // For an absent column the value stays 0.
                    if (spalten[i] < 0) continue;
                    double w = SpeicherZeitreihenImport.Zahl(SpeicherZeitreihenImport.Zelle(r.Zellen, spalten[i], r.Nummer), zb.Dezimaltrenner, r.Nummer);
                    // Indices 0 to 2 are powers and the rest are prices. Example: 2.5 kWh per
                    // interval on a 15-minute grid gives 2.5 / 0.25 = 10 kW.
                    werte[i] = SpeicherZeitreihenImport.Umrechnen(w, i < 3 ? o.LeistungEinheit : o.PreisEinheit, liste.Stunden);
                }
                // An end stamp moves back one interval, so 00:15 on a 15-minute grid becomes
                // 00:00.
                var anfang = zb.Konvention == IntervallKonvention.Ende ? r.Zeit - intervall : r.Zeit;
                liste.Add(new Zeile(r.Nummer, r.Zellen, anfang, werte));
            }
            return liste;
        }
    }
}
