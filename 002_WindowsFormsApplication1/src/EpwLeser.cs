/*
 * Converts an EnergyPlus EPW weather file into an hourly series of 8760 records and fills a header
 * object with location data, missing-value counts, raw display values and the annual global
 * irradiance. Lesen does the work. The first line goes to Kopf. Data lines are checked and placed
 * into fixed day-of-year slots, and February-29 lines are dropped. After the loop it checks the
 * line count and the missing mandatory values, then rotates the series by the rounded time zone.
 * LesenDatei and KopfLesen wrap it for files, and Fehlwerttext and Hinweise turn the filled header
 * into display text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest EnergyPlus-Wetterdateien im EPW-Format in eine Jahresreihe.
    /// Erste Zeile ist der LOCATION-Kopf; Datenzeilen beginnen mit dem Jahr, gefolgt von
    /// Monat, Tag und Stunde 1–24 und den Messfeldern.
    /// Feldindizes sind 0-basiert; Felder können leer sein (Mindestfeldzahl 23 bis Bedeckungsgrad).
    /// Wetterwerte liegen in SI-Einheiten vor (Höhe in Meter).
    /// </summary>
    public static class EpwLeser
    {
        /// <summary>
        /// 365 × 24 hours; the returned series always has this length.
        /// </summary>
        public const int STUNDEN_JAHR = 8760;
        /// <summary>
        /// 366 × 24; accepted only when exactly 24 of these lines were February 29 and got dropped.
        /// </summary>
        public const int STUNDEN_SCHALTJAHR = 8784;
        /// <summary>Mindestzahl der Felder je Zeile.</summary>
        public const int FELDER_MIN = 23;
        /// <summary>
        /// Plausibility bounds for the annual global irradiance in kWh/m²; in this file they only
        /// appear as numbers in the note from Hinweise.
        /// </summary>
        public const double GLOBAL_MIN_KWH = 200, GLOBAL_MAX_KWH = 2800;

        // 0-basierte Feldindizes (EnergyPlus-Dokumentation: 1-basiert).
        private const int F_MONAT = 1, F_TAG = 2, F_STUNDE = 3;
        private const int F_TEMP = 6, F_FEUCHTE = 8, F_DRUCK = 9;
        /// <summary>
        /// The three irradiance fields are hourly values in Wh/m²; global irradiance is summed at
        /// the end into the annual total.
        /// </summary>
        private const int F_IR = 12, F_GLOBAL = 13, F_DNI = 14, F_DIFFUS = 15;
        private const int F_WINDRICHTUNG = 20, F_WIND = 21, F_BEDECKUNG = 22;

        /// <summary>
        /// A missing path throws FileNotFoundException. Lines are read lazily as UTF-8, so format
        /// errors from Lesen surface as FormatException while reading.
        /// </summary>
        public static List<TmyHourlyData> LesenDatei(string pfad, out EpwKopf kopf)
        {
            if (!File.Exists(pfad)) throw new FileNotFoundException(pfad, pfad);
            return Lesen(File.ReadLines(pfad, Encoding.UTF8), out kopf);
        }

        /// <summary>
        /// Liest nur den LOCATION-Kopf der ersten Zeile. Liefert false, falls
        /// die Datei fehlt oder die Kopfzeile kein gültiges LOCATION ist.
        /// </summary>
        public static bool KopfLesen(string pfad, out EpwKopf kopf)
        {
            kopf = null;
            // Any exception, including an empty file or a malformed first line rejected by Kopf,
            // becomes false with kopf reset to null, so callers can probe a file without
            // try/catch.
            try
            {
                if (!File.Exists(pfad)) return false;
                string erste = File.ReadLines(pfad, Encoding.UTF8).FirstOrDefault();
                // An empty file yields null here, which Kopf treats as an empty line and rejects.
                kopf = Kopf(erste);
                return true;
            }
            catch (Exception)
            {
                kopf = null;
                return false;
            }
        }

        /// <summary>
        /// The duplicate check and the count check after the loop ensure every slot of std and
        /// rohStd is filled exactly once, so the rotation loop never reads a null slot.
        /// </summary>
        public static List<TmyHourlyData> Lesen(IEnumerable<string> zeilen, out EpwKopf kopf)
        {
            kopf = null;
            var std = new TmyHourlyData[STUNDEN_JAHR];
            var rohStd = new KlimaRohstunde[STUNDEN_JAHR];
            // fehl keeps, per mandatory parameter, the miss count, the first line and the
            // missing-value marker; fehlDoppelt only counts misses of optional parameters.
            var fehl = new Dictionary<KlimaParameter, (int Anzahl, int ErsteZeile, string Text)>();
            var fehlDoppelt = new Dictionary<KlimaParameter, int>();
            // n is the 1-based position in the sequence, blank lines included, and appears in
            // every line error; gesehen counts data lines including February 29; schalt counts
            // February-29 lines.
            int n = 0, gesehen = 0, schalt = 0;

            foreach (string zeile in zeilen ?? Enumerable.Empty<string>())
            {
                n++;
                // The first line is always parsed as LOCATION, whatever it holds, and Kopf throws
                // if it is not one. kopf stays null only for an empty sequence, which the check
                // after the loop reports.
                if (n == 1) { kopf = Kopf(zeile); continue; }
                string t = (zeile ?? "").Trim();
                if (t.Length == 0) continue;

                // Split keeps empty fields, so ",," gives empty strings that Wert turns into null.
                string[] f = t.Split(',');
                // Nur Zeilen, die mit einem ganzzahligen Jahr beginnen, sind Datenzeilen.
                if (!int.TryParse(f[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture,
                    out _)) continue;
                gesehen++;
                if (f.Length < FELDER_MIN)
                    throw Zeilenfehler(n, string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.KLIMA_EPW_FELDER_FEHLEN, f.Length, FELDER_MIN));
                // Day limits come from TAGE_MONAT, except that February allows 29; for example, 31
                // April or hour 0 throws.
                if (!Ganz(f[F_MONAT], out int monat) || !Ganz(f[F_TAG], out int tag)
                    || !Ganz(f[F_STUNDE], out int stunde) || monat < 1 || monat > 12 || stunde < 1
                    || stunde > 24 || tag < 1 || tag > (monat == 2 ? 29 : TAGE_MONAT[monat - 1]))
                    throw Zeilenfehler(n, MyResource.Resource.KLIMA_EPW_DATUM_UNGUELTIG);
                // Leap-day hours are counted but never stored, so the slots always follow a
                // 365-day year.
                if (monat == 2 && tag == 29) { schalt++; continue; }  // 29.2. verwerfen

                // Example: day of year 32, hour 5 → 31 × 24 + 4 = 748.
                int idx = (DwdTryLeser.TagImJahr(monat, tag) - 1) * 24 + (stunde - 1);
                // A repeated month/day/hour would leave another slot empty later, so it is
                // rejected at once.
                if (std[idx] != null)
                    throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.KLIMA_EPW_DOPPELTE_STUNDE, n));

                // Wert returns null for an empty field or a value at or above the marker; for
                // example, temperature 99.9 or global 9999 becomes null.
                var temp = Wert(f[F_TEMP], 99.9, n);
                var global = Wert(f[F_GLOBAL], 9999, n);
                var dni = Wert(f[F_DNI], 9999, n);
                var diffus = Wert(f[F_DIFFUS], 9999, n);
                // Missing mandatory values don't throw here. They are tallied so that the error
                // after the loop can report the total count and the first line.
                Pflicht(fehl, KlimaParameter.Lufttemperatur, temp, n, "99.9");
                Pflicht(fehl, KlimaParameter.Globalstrahlung, global, n, "9999");
                Pflicht(fehl, KlimaParameter.DirektstrahlungNormal, dni, n, "9999");
                Pflicht(fehl, KlimaParameter.Diffusstrahlung, diffus, n, "9999");
                // Missing optional values stay null in the record and only raise the per-parameter
                // count that is later stored in kopf.Fehlwerte.
                var feucht = Kann(fehlDoppelt, KlimaParameter.Luftfeuchte, Wert(f[F_FEUCHTE], 999, n));
                var druck = Kann(fehlDoppelt, KlimaParameter.Luftdruck, Wert(f[F_DRUCK], 999999, n));
                // EnergyPlus: 9999 ist der Fehlwert der Gegenstrahlung.
                var ir = Kann(fehlDoppelt, KlimaParameter.Gegenstrahlung, Wert(f[F_IR], 9999, n));
                var windRi = Kann(fehlDoppelt, KlimaParameter.Windrichtung, Wert(f[F_WINDRICHTUNG], 999, n));
                var wind = Kann(fehlDoppelt, KlimaParameter.Windgeschwindigkeit, Wert(f[F_WIND], 999, n));
                var okt = Kann(fehlDoppelt, KlimaParameter.Bedeckungsgrad, Wert(f[F_BEDECKUNG], 99, n));
                // Example: 10 tenths → 8.0 eighths, 5 → 4.0; a missing 99 stays null.
                var bedeck = okt == null ? null : (double?)(okt.Value * 0.8);   // Zehntel → Achtel
                // The "?? 0" defaults of mandatory fields never reach the caller, because any null
                // among them makes the method throw after the loop. A missing wind speed, being
                // optional, does pass through as 0.
                std[idx] = new TmyHourlyData
                {
                    Temperature = temp ?? 0, Humidity = feucht, Luftdruck_Pa = druck,
                    Gegenstrahlung = ir, GlobalIrradiance = global ?? 0,
                    DirectIrradiance = dni ?? 0, DiffuseIrradiance = diffus ?? 0,
                    Windrichtung = windRi, WindSpeed = wind ?? 0, Bedeckungsgrad = bedeck
                };
                // Rohwerte derselben Stunde in Anzeigeeinheit.
                rohStd[idx] = new KlimaRohstunde
                {
                    Temperatur = temp,
                    Luftdruck_hPa = druck == null ? null : (double?)(druck.Value / 100.0),
                    Windrichtung_Grad = windRi, Windgeschwindigkeit_m_s = wind,
                    Bedeckungsgrad_Achtel = bedeck, Luftfeuchte_Prozent = feucht,
                    DirektNormal = dni, DiffusHorizontal = diffus,
                    GlobalHorizontal = global, Gegenstrahlung = ir
                };
            }
            if (kopf == null) throw new FormatException(MyResource.Resource.KLIMA_EPW_KEIN_LOCATION);
            // Accepted: 8760 data lines with no leap day, or 8784 with exactly 24 leap-day lines.
            // An 8760-line file containing leap-day lines, or any other count, throws.
            bool schaltVerworfen = (gesehen == STUNDEN_SCHALTJAHR && schalt == 24);
            if ((gesehen != STUNDEN_JAHR || schalt != 0) && !schaltVerworfen)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.KLIMA_EPW_ZEILENZAHL, gesehen));
            // Throws on the first entry enumerated, so one call reports at most one missing
            // mandatory parameter.
            foreach (var kv in fehl)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.KLIMA_EPW_FEHLWERT_PFLICHT,
                    KlimaParameterbestand.Name(kv.Key), kv.Value.Anzahl, kv.Value.Text,
                    kv.Value.ErsteZeile));
            // Both header fields are set only after every check has passed.
            kopf.SchaltjahrVerworfen = schaltVerworfen;
            kopf.Fehlwerte = fehlDoppelt;

            // Verschiebung um die gerundete Zeitzone.
            int verschieb = (int)Math.Round(kopf.Zeitzone, MidpointRounding.AwayFromZero);
            var merged = new List<TmyHourlyData>(STUNDEN_JAHR);
            double jahr = 0;
            for (int i = 0; i < STUNDEN_JAHR; i++)
            {
                // Output hour i takes slot i + shift. The double modulo keeps k in 0…8759: with
                // shift −5, i = 0 reads slot 8755; with shift +1, i = 8759 wraps to slot 0.
                int k = ((i + verschieb) % STUNDEN_JAHR + STUNDEN_JAHR) % STUNDEN_JAHR;
                var h = std[k];
                // Timestamps follow the output position i, not the source slot k.
                h.TimeString = DwdTryLeser.Zeitstempel(i);
                merged.Add(h);
                jahr += h.GlobalIrradiance;
                var r = rohStd[k];
                // 1-based output position, 1…8760.
                r.Stunde = i + 1;
                kopf.Rohwerte.Stunden.Add(r);
            }
            // Jahressumme der Globalstrahlung Wh/m² → kWh/m².
            kopf.GlobalstrahlungKwhM2 = jahr / 1000.0;
            return merged;
        }

        /// <summary>LOCATION-Kopf: LOCATION,Stadt,Region,Land,Quelle,WMO,Breite,Länge,
        /// Zeitzone,Höhe. Mindestens zehn Felder.</summary>
        internal static EpwKopf Kopf(string zeile)
        {
            // Removes a leading U+FEFF so that a byte-order mark left in the first string doesn't
            // break the LOCATION match.
            string[] f = (zeile ?? "").TrimStart('\uFEFF').Split(',');
            // Fields after the tenth are ignored. Text fields are only trimmed, and numeric ones
            // are range-checked by Kopfzahl.
            if (f.Length < 10 || !string.Equals(f[0].Trim(), "LOCATION",
                StringComparison.OrdinalIgnoreCase))
                throw new FormatException(MyResource.Resource.KLIMA_EPW_KEIN_LOCATION);
            return new EpwKopf
            {
                Ort = f[1].Trim(), Region = f[2].Trim(), Land = f[3].Trim(),
                Quelle = f[4].Trim(), Wmo = f[5].Trim(),
                Breite = Kopfzahl(f[6], "Latitude", -90, 90),
                Laenge = Kopfzahl(f[7], "Longitude", -180, 180),
                Zeitzone = Kopfzahl(f[8], "Time Zone", -12, 14),
                HoeheM = Kopfzahl(f[9], "Elevation", -500, 9000)
            };
        }

        /// <summary>Fehlwerte als Zeile für die Rohwert-Darstellung (leer wenn keine).</summary>
        public static string Fehlwerttext(EpwKopf kopf)
        {
            // Empty for a null header, a null map or no optional misses; otherwise entries are
            // sorted by parameter key, e.g. "Name 12 h, Name 3 h".
            if (kopf?.Fehlwerte == null || kopf.Fehlwerte.Count == 0) return "";
            return string.Join(", ", kopf.Fehlwerte.OrderBy(p => p.Key).Select(
                p => KlimaParameterbestand.Name(p.Key) + " "
                     + p.Value.ToString(CultureInfo.CurrentCulture) + " h"));
        }

        /// <summary>Umsetzungshinweise des EPW-Imports (Hinweise-Fläche).</summary>
        public static List<string> Hinweise(EpwKopf kopf)
        {
            // A null header gives an empty list. Notes are added in a fixed order: missing values,
            // dropped leap day, rounded time zone, implausible irradiance.
            var h = new List<string>();
            if (kopf == null) return h;
            string fehlw = Fehlwerttext(kopf);
            if (fehlw.Length > 0) h.Add(string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.KLIMA_EPW_FEHLWERTE, fehlw));
            if (kopf.SchaltjahrVerworfen) h.Add(MyResource.Resource.KLIMA_EPW_SCHALTJAHR);
            if (kopf.ZeitzoneGerundet) h.Add(string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.KLIMA_EPW_ZEITZONE,
                kopf.Zeitzone.ToString("+0.0;-0.0", CultureInfo.CurrentCulture)));
            if (kopf.StrahlungUnplausibel) h.Add(string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.KLIMA_EPW_STRAHLUNG_UNPLAUSIBEL,
                kopf.GlobalstrahlungKwhM2.ToString("N0", CultureInfo.CurrentCulture),
                GLOBAL_MIN_KWH.ToString("N0", CultureInfo.CurrentCulture),
                GLOBAL_MAX_KWH.ToString("N0", CultureInfo.CurrentCulture)));
            return h;
        }

        private static double Kopfzahl(string text, string feld, double min, double max)
        {
            string t = (text ?? "").Trim();
            // Bounds are inclusive: time zone 14 passes, 14.5 throws. The message names the field,
            // the trimmed text and "min … max".
            if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var w)
                || w < min || w > max)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.KLIMA_EPW_KOPF_UNGUELTIG, feld, t,
                    min.ToString(CultureInfo.InvariantCulture) + " … "
                    + max.ToString(CultureInfo.InvariantCulture)));
            return w;
        }

        /// <summary>
        /// Invariant integers only: " 07" → 7, while "7.0" fails.
        /// </summary>
        private static bool Ganz(string text, out int wert)
            => int.TryParse((text ?? "").Trim(), NumberStyles.Integer,
                CultureInfo.InvariantCulture, out wert);

        /// <summary>Liefert null bei leerem Feld oder EPW-Fehlwert (≥ fehlwert),
        /// wirft bei nicht numerischem Text.</summary>
        private static double? Wert(string text, double fehlwert, int nummer)
        {
            string t = (text ?? "").Trim();
            if (t.Length == 0) return null;
            if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var w))
                throw Zeilenfehler(nummer, t);
            // Any value at or above the marker counts as missing, so a temperature of 100 also
            // becomes null.
            return w >= fehlwert ? null : (double?)w;
        }

        private static void Pflicht(Dictionary<KlimaParameter, (int Anzahl, int ErsteZeile, string Text)> fehl,
            KlimaParameter p, double? w, int nummer, string fehlwert)
        {
            if (w != null) return;
            // Only the first line number and marker are kept; later misses only raise the count.
            fehl[p] = fehl.TryGetValue(p, out var e)
                ? (e.Anzahl + 1, e.ErsteZeile, e.Text) : (1, nummer, fehlwert);
        }

        private static double? Kann(Dictionary<KlimaParameter, int> fehl, KlimaParameter p, double? w)
        {
            // Returns w unchanged so that it can wrap the Wert call inline.
            if (w == null) fehl[p] = fehl.TryGetValue(p, out var e) ? e + 1 : 1;
            return w;
        }

        /// <summary>
        /// The reason is either a resource text or the offending field text.
        /// </summary>
        private static FormatException Zeilenfehler(int nummer, string grund)
            => new FormatException(string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.KLIMA_EPW_ZEILE_UNGUELTIG, nummer, grund));

        /// <summary>
        /// Month lengths of a non-leap year; February 29 is allowed separately in the date check.
        /// </summary>
        private static readonly int[] TAGE_MONAT = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    }
}
