using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest die Textdatei einer Trinkwasser-Messreihe: eine Kopfzeile mit den Spalten <c>Zeit</c> und
    /// <c>Wert</c> (die Einheit in Klammern, z. B. <c>Wert [kWh]</c>, <c>[Wh]</c>, <c>[m³]</c>, <c>[l]</c>,
    /// <c>[kW]</c>), getrennt mit Semikolon, Tabulator oder Komma, darunter je Zeile ein Zeitstempel
    /// (Beginn des Schritts) und die Menge des Schritts. Die Auflösung ist der kleinste Zeitschritt;
    /// fehlende Schritte sind Lücken (mit 0 gefüllt), bis zur Lückenschwelle. Leistung (kW) wird zur
    /// Energie je Schritt. In Ortszeit gestempelte Reihen werden auf Normalzeit (MEZ) gerückt.
    /// </summary>
    internal static class TwwMessreihenleser
    {
        private static readonly char[] TRENNER = { ';', '\t', ',' };
        private static readonly string[] FORMATE =
        {
            "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss",
            "dd.MM.yyyy HH:mm", "dd.MM.yyyy HH:mm:ss", "d.M.yyyy H:mm", "yyyy-MM-dd", "dd.MM.yyyy",
        };

        /// <summary>Höchstens so viele Tage umfasst eine Reihe.</summary>
        internal const int TAGE_HOECHSTENS = 366;

        /// <summary>
        /// Die Datei lesen; Abbruch und Hinweise als Sätze (<see cref="ZapfSatz"/>). Ist Leistung gewählt
        /// (<paramref name="leistungGewaehlt"/>), sind die Werte kW, auch ohne Einheit im Kopf.
        /// </summary>
        internal static TwwMessreihenimportBericht Lesen(string pfad, Messreihenoptionen o, bool ortszeit, bool leistungGewaehlt = false)
        {
            var bericht = new TwwMessreihenimportBericht();
            if (string.IsNullOrEmpty(pfad) || !File.Exists(pfad))
                return Ab(bericht, ZapfSatz.Neu("MESSREIHENIMPORT_NICHT_GEFUNDEN", pfad ?? ""));
            List<string> zeilen;
            try { zeilen = File.ReadAllLines(pfad).Where(z => z.Trim().Length > 0).ToList(); }
            catch (Exception ex) { return Ab(bericht, ZapfSatz.Neu("MESSREIHE_DATEI_UNLESBAR", ex.Message)); }
            if (zeilen.Count == 0) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_OHNE_WERTE"));

            char trenner = TRENNER.FirstOrDefault(t => zeilen[0].Contains(t));
            if (trenner == '\0') return Ab(bericht, ZapfSatz.Neu("MESSREIHE_TRENNER_UNBEKANNT", zeilen[0]));
            string[] kopf = zeilen[0].Split(trenner).Select(s => s.Trim().Trim('"')).ToArray();
            if (kopf.All(k => Zahl(k, trenner, out _))) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_KOPFZEILE_FEHLT"));
            int zeit = Array.FindIndex(kopf, k => k.StartsWith("Zeit", StringComparison.OrdinalIgnoreCase) || k.StartsWith("Datum", StringComparison.OrdinalIgnoreCase));
            if (zeit < 0) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_SPALTE_ZEIT_FEHLT"));
            int wert = Array.FindIndex(kopf, k => k.StartsWith("Wert", StringComparison.OrdinalIgnoreCase));
            if (wert < 0) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_SPALTE_WERT_FEHLT"));

            // Größe und Faktor auf kWh, m³ oder kW: aus der Wahl, sonst aus der Einheit im Kopf.
            (ZapfMessgroesse Groesse, double Faktor, bool Leistung)? einheit = Einheit(kopf[wert]);
            if (o.Groesse == null && einheit == null) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_EINHEIT_UNBEKANNT", kopf[wert]));
            bool leistung = leistungGewaehlt
                || (o.Groesse == null ? einheit!.Value.Leistung : einheit?.Leistung == true && o.Groesse == ZapfMessgroesse.Energie);
            ZapfMessgroesse groesse = o.Groesse ?? einheit!.Value.Groesse;
            double faktor = einheit is { } e && e.Groesse == groesse ? e.Faktor : 1.0;

            var zeiten = new List<DateTime>();
            var werte = new List<double>();
            TimeZoneInfo? zone = ortszeit ? Ortszone() : null;
            var gesehen = new HashSet<DateTime>();
            for (int i = 1; i < zeilen.Count; i++)
            {
                string[] felder = zeilen[i].Split(trenner).Select(s => s.Trim().Trim('"')).ToArray();
                if (felder.Length != kopf.Length)
                    return Ab(bericht, ZapfSatz.Neu("MESSREIHE_FELDZAHL", kopf.Length, felder.Length, i + 1));
                if (!DateTime.TryParseExact(felder[zeit], FORMATE, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t))
                    return Ab(bericht, ZapfSatz.Neu("MESSREIHE_ZEITSTEMPEL_UNGUELTIG", felder[zeit]));
                if (!Zahl(felder[wert], trenner, out double w))
                    return Ab(bericht, ZapfSatz.Neu("MESSREIHE_KEINE_ZAHL", felder[wert]));
                if (w < 0) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_WERT_NEGATIV", i + 1, felder[wert]));
                if (zone != null)
                {
                    // Die doppelte Stunde im Herbst: ihr erstes Auftreten gilt als Sommerzeit.
                    bool sommer = zone.IsAmbiguousTime(t) ? gesehen.Add(t) : zone.IsDaylightSavingTime(t);
                    if (sommer) t = t.AddHours(-1);
                }
                zeiten.Add(t);
                werte.Add(w * faktor);
            }
            if (werte.Count < 2) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_OHNE_WERTE"));

            double aufloesung = double.MaxValue;
            for (int i = 1; i < zeiten.Count; i++)
            {
                double schritt = (zeiten[i] - zeiten[i - 1]).TotalMinutes;
                if (schritt <= 0) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_ZEITSTEMPEL_FOLGE", zeiten[i].ToString("g", CultureInfo.CurrentCulture)));
                aufloesung = Math.Min(aufloesung, schritt);
            }
            int min = (int)aufloesung;
            if (min != aufloesung || min <= 0 || (min < 1440 ? 1440 % min != 0 : min != 1440))
                return Ab(bericht, ZapfSatz.Neu("MESSREIHE_AUFLOESUNG_UNBEKANNT", aufloesung));

            // Auf das Raster legen; ein Schritt, der kein Vielfaches ist, passt nicht ins Raster.
            DateTime beginn = zeiten[0];
            int schritte = (int)((zeiten[^1] - beginn).TotalMinutes / min) + 1;
            if (schritte * (double)min / 1440d > TAGE_HOECHSTENS)
                return Ab(bericht, ZapfSatz.Neu("MESSREIHE_UEBER_EIN_JAHR", schritte, TAGE_HOECHSTENS * 1440 / min));
            var menge = new double[schritte];
            var belegt = new bool[schritte];
            for (int i = 0; i < zeiten.Count; i++)
            {
                double pos = (zeiten[i] - beginn).TotalMinutes / min;
                if (pos != Math.Floor(pos))
                    return Ab(bericht, ZapfSatz.Neu("MESSREIHE_ZEITSCHRITT_UNGLEICH", zeiten[i].ToString("g", CultureInfo.CurrentCulture)));
                menge[(int)pos] = leistung ? werte[i] * min / 60d : werte[i];
                belegt[(int)pos] = true;
            }
            int luecken = belegt.Count(b => !b);
            if (luecken > 0)
            {
                if (luecken / (double)schritte > o.LueckenanteilHoechstens)
                    return Ab(bericht, ZapfSatz.Neu("MESSREIHE_LUECKEN_ZU_GROSS", luecken * min / 1440d, beginn.ToString("d", CultureInfo.CurrentCulture)));
                bericht.Hinweise.Add(ZapfSatz.Neu("MESSREIHE_LUECKEN", luecken, schritte, o.LueckenanteilHoechstens));
            }
            if (schritte * min < 1440) return Ab(bericht, ZapfSatz.Neu("MESSREIHE_ZU_KURZ", 1));
            if (menge.All(m => m == 0)) return Ab(bericht, ZapfSatz.Neu("MESSREIHENIMPORT_NULLLAEUFE"));
            if (beginn.Minute != 0 || beginn.Second != 0)
                bericht.Hinweise.Add(ZapfSatz.Neu("MESSREIHE_BEGINN_NICHT_STUNDE", beginn.ToString("g", CultureInfo.CurrentCulture)));

            bericht.Zeilen = zeilen.Count - 1;
            bericht.Reihe = new Messreihe
            {
                Bezeichnung = o.Bezeichnung.Trim().Length > 0 ? o.Bezeichnung.Trim() : Path.GetFileNameWithoutExtension(pfad),
                Groesse = groesse,
                Beginn = beginn,
                AufloesungMin = min,
                MengeJeSchritt = menge,
            };
            return bericht;
        }

        /// <summary>Größe, Faktor auf kWh/m³/kW und ob Leistung, aus der Klammer des Wertkopfs.</summary>
        private static (ZapfMessgroesse, double, bool)? Einheit(string kopf)
        {
            int a = kopf.IndexOfAny(new[] { '[', '(' }), b = kopf.IndexOfAny(new[] { ']', ')' });
            if (a < 0 || b <= a) return null;
            return kopf.Substring(a + 1, b - a - 1).Trim().ToLowerInvariant() switch
            {
                "kwh" => (ZapfMessgroesse.Energie, 1.0, false),
                "wh" => (ZapfMessgroesse.Energie, 0.001, false),
                "mwh" => (ZapfMessgroesse.Energie, 1000.0, false),
                "kw" => (ZapfMessgroesse.Energie, 1.0, true),
                "w" => (ZapfMessgroesse.Energie, 0.001, true),
                "m³" or "m3" => (ZapfMessgroesse.Volumen, 1.0, false),
                "l" => (ZapfMessgroesse.Volumen, 0.001, false),
                _ => null,
            };
        }

        /// <summary>Eine Zahl mit Punkt, oder mit Komma, wenn das Komma nicht trennt.</summary>
        private static bool Zahl(string text, char trenner, out double wert)
        {
            string s = trenner == ',' ? text : text.Replace(',', '.');
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out wert);
        }

        /// <summary>Die Ortszeit der Messreihen (Mitteleuropa); ohne Zeitzonendaten keine Umrechnung.</summary>
        private static TimeZoneInfo? Ortszone()
        {
            try { return TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin"); }
            catch (Exception) { return null; }
        }

        private static TwwMessreihenimportBericht Ab(TwwMessreihenimportBericht b, ZapfSatz grund)
        {
            b.Abbruch = grund;
            return b;
        }
    }
}
