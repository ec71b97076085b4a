/*
 * Turns an hourly cooling-demand series in kWh for a 365-day year into key figures, monthly sums,
 * a default calendar week and four chart models. Bilder is the entry point: it replaces a null
 * series by 8760 zeros, classifies the days from the weekday of 1 January and the optional
 * calendar types, and picks the week that holds the highest hour. It then builds the yearly,
 * monthly, weekly and duration-curve models. The week helpers share one convention: weekdays run
 * from 0 (Monday) to 6 (Sunday), and week 1 starts on the Monday of the week containing the first
 * Thursday, so it can begin up to three days before 1 January. Non-finite hourly values are
 * skipped or counted as 0 throughout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;
using Farbrolle = WindowsFormsApplication1.Zeichnung.Farbrolle;
using Zeichenbefehl = WindowsFormsApplication1.Zeichnung.Zeichenbefehl;
using Zeichenmodell = WindowsFormsApplication1.Zeichnung.Zeichenmodell;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    /// <summary>Die Grafiken und Kennzahlen zum Kühlbedarf eines Kühlnetzes:
    ///   (1) Jahresgang der 8760 Stunden;
    ///   (2) Monatssummen, je Lastfall als Stapelsäule;
    ///   (3) Wochengang einer Kalenderwoche mit ihren Tagesarten, Vorgabe die Woche mit der höchsten Last;
    ///   (4) Dauerlinie, die Stundenwerte der Größe nach absteigend.</summary>
    public static class Kaelteprofilgrafik
    {
        /// <summary>
        /// Day-type codes written into the array from Tagesklassen; TAGESARTEN is their count.
        /// </summary>
        public const byte WERKTAG = 0;
        public const byte SAMSTAG = 1;
        public const byte SONNTAG = 2;
        public const byte FERIEN = 3;
        public const int TAGESARTEN = 4;
        /// <summary>
        /// Marks days of a displayed week that lie before day 0 or after day 364; only
        /// Wochentagesarten writes it.
        /// </summary>
        public const byte AUSSERHALB = 255;
        /// <summary>
        /// The year is fixed at 365 days and 8760 hours; Vorgabewoche and Wochenwerte ignore hours
        /// of a longer series beyond STUNDEN.
        /// </summary>
        private const int TAGE = 365;
        private const int STUNDEN = 8760;

        public static readonly Farbrolle ROLLE = Farbrolle.BEDARF;

        /// <summary>
        /// Colours for the stacked monthly rows after the first; the ninth such row wraps back to
        /// SERIE_1.
        /// </summary>
        private static readonly Farbrolle[] ROLLEN_STAPEL = {
            Farbrolle.SERIE_1, Farbrolle.SERIE_2, Farbrolle.SERIE_3, Farbrolle.SERIE_4,
            Farbrolle.SERIE_5, Farbrolle.SERIE_6, Farbrolle.SERIE_7, Farbrolle.SERIE_8,
        };

        /// <summary>Die Kennzahlen des Profils: Jahressumme in MWh, Spitzenlast, Vollaststunden, Grundlast
        /// und Grundlastanteil in Prozent.</summary>
        public static Kaelteprofilkennzahlen Kennzahlen(double[] stundeKwh)
        {
            double summe = 0;
            // max starts at 0, so a series of only negative hours reports a peak of 0; min starts
            // at infinity so the first finite hour replaces it.
            double max = 0;
            double min = double.PositiveInfinity;
            int anzahl = 0;
            foreach (var w in stundeKwh ?? Array.Empty<double>()) {
                // NaN and infinite hours are left out of the sum, the extremes and the count
                // alike.
                if (double.IsNaN(w) || double.IsInfinity(w)) continue;
                summe += w;
                if (w > max) max = w;
                if (w < min) min = w;
                anzahl++;
            }

            // With no finite hour at all, null or empty input included, every figure is 0.
            if (anzahl == 0)
                return new Kaelteprofilkennzahlen(0, 0, 0, 0, 0);
            // The base load is the smallest hour, floored at 0.
            var grundlast = Math.Max(0, min);
            // kWh divided by peak kW gives full-load hours: 8760 hours at 10 kW give 87600 / 10 =
            // 8760 h.
            double auslastung = max > 0 ? summe / max : 0;
            // Share of the annual energy that the base load alone would supply over all counted
            // hours; for the constant 10 kW example, 10 * 8760 / 87600 * 100 = 100 %.
            double grundlastanteil = summe > 0 ? grundlast * anzahl / summe * 100 : 0;
            // Only the annual sum is converted to MWh; peak and base load stay in kW.
            return new Kaelteprofilkennzahlen(summe / 1000, max, auslastung, grundlast, grundlastanteil);
        }

        /// <summary>Die Summen der Stundenwerte je Monat in MWh.</summary>
        public static double[] Monatssummen(double[] stundeKwh)
        {
            var ergebnis = new double[12];
            if (stundeKwh == null) return ergebnis;
            // The hour cursor runs on across months, so each month starts where the previous one
            // ended.
            var stunde = 0;
            for (var monat = 0; monat < 12; monat++) {
                // A month's end hour comes from its day count in Feiertage.TageJeMonat times 24.
                var ende = stunde + Feiertage.TageJeMonat[monat] * 24;
                double summe = 0;
                // A series shorter than the year leaves the remaining months at 0, and hours past
                // the twelfth month are never read.
                for (; stunde < ende && stunde < stundeKwh.Length; stunde++) {
                    var w = stundeKwh[stunde];
                    if (!double.IsNaN(w) && !double.IsInfinity(w)) summe += w;
                }

                ergebnis[monat] = summe / 1000;
            }

            return ergebnis;
        }

        /// <summary>Die Tagesarten der 365 Tage, Werktag 0, Samstag 1, Sonntag 2, Ferien 3.</summary>
        public static byte[] Tagesklassen(int wochentagJan1, byte[] kalenderarten)
        {
            // Every day gets a class even when kalenderarten is null or short; missing entries
            // count as type 0 and fall back to the weekday.
            var klassen = new byte[TAGE];
            // Brings any integer into 0..6, so -1 becomes 6 and 9 becomes 2.
            var jan1 = ((wochentagJan1 % 7) + 7) % 7;
            for (var t = 0; t < TAGE; t++) {
                var art = kalenderarten != null && t < kalenderarten.Length ? kalenderarten[t] : (byte)0;
                // Calendar type 2 makes a holiday and type 1 is treated as a Sunday; both take
                // precedence over the weekday.
                if (art == 2) klassen[t] = FERIEN;
                else if (art == 1) klassen[t] = SONNTAG;
                else {
                    // With 1 January on weekday 3, day 2 has weekday 5 and becomes SAMSTAG.
                    var wochentag = (jan1 + t) % 7;
                    klassen[t] = wochentag == 6 ? SONNTAG : wochentag == 5 ? SAMSTAG : WERKTAG;
                }
            }

            return klassen;
        }

        /// <summary>Die Anzahl der Kalenderwochen des Jahres, 53 wenn der 1. Januar auf den Wochentag 3 fällt,
        /// sonst 52.</summary>
        public static int Wochenzahl(int wochentagJan1) => ((wochentagJan1 % 7) + 7) % 7 == 3 ? 53 : 52;


        /// <summary>Der erste Tag der Kalenderwoche, Tag 0 gleich der 1. Januar; er kann vor Jahresbeginn
        /// liegen.</summary>
        public static int ErsterTag(int kalenderwoche, int wochentagJan1)
        {
            var jan1 = ((wochentagJan1 % 7) + 7) % 7;
            // (3 - jan1 + 7) % 7 is the offset of the first Thursday, minus 3 gives its Monday,
            // and whole weeks are added. With 1 January on weekday 3, week 1 starts at day -3; on
            // weekday 4 it starts at day 3, and WocheDesTags clamps days 0 to 2 into week 1.
            return (3 - jan1 + 7) % 7 - 3 + 7 * (kalenderwoche - 1);
        }

        /// <summary>Die Kalenderwoche, zu der ein Tag des Jahres gehört.</summary>
        public static int WocheDesTags(int tag, int wochentagJan1) => Math.Clamp(
            (int)Math.Floor((tag - ErsterTag(1, wochentagJan1)) / 7d) + 1, 1, Wochenzahl(wochentagJan1));

        /// <summary>Die Kalenderwoche mit der höchsten Stundenlast, als Vorgabe für die Anzeige.</summary>
        public static int Vorgabewoche(double[] stundeKwh, int wochentagJan1)
        {
            // -1 means that no hour above 0 has been found.
            var stunde = -1;
            double maximum = 0;
            for (var index = 0; stundeKwh != null && index < stundeKwh.Length && index < STUNDEN; index++) {
                var w = stundeKwh[index];
                // Only strictly greater values replace the maximum, so the earliest of equal peaks
                // wins and hours at or below 0 never qualify.
                if (double.IsNaN(w) || double.IsInfinity(w) || w <= maximum) continue;
                maximum = w;
                stunde = index;
            }

            // The peak hour's day decides the week. Without a positive hour, week 2 is chosen when
            // week 1 starts before 1 January; week 2 then starts at day 4 to 6 and lies wholly
            // inside the year.
            return stunde >= 0 ? WocheDesTags(stunde / 24, wochentagJan1)
                : ErsterTag(1, wochentagJan1) < 0 ? 2 : 1;
        }

        /// <summary>Die Beschriftung der Kalenderwoche mit Nummer, erstem und letztem Datum im Jahr.</summary>
        public static string Wochentext(int kalenderwoche, int wochentagJan1)
        {
            var erster = ErsterTag(kalenderwoche, wochentagJan1);
            // Both ends are clamped to days 0 and 364, so a week reaching into a neighbouring year
            // shows only its part inside this year.
            return string.Format(Resource.KBP_WOCHE_EINTRAG, kalenderwoche,
                Datum(Math.Max(0, erster)), Datum(Math.Min(364, erster + 6)));
        }

        /// <summary>
        /// Turns a day index of the year into a two-digit day.month. text with a trailing dot, such
        /// as 05.03., formatted with the invariant culture.
        /// </summary>
        private static string Datum(int tag)
        {
            var monat = 0;
            // Subtracts whole months while the day is at least the current month's length; the
            // loop stops at December, so a too-large index stays in month 12.
            for (; monat < 11 && tag >= Feiertage.TageJeMonat[monat]; tag -= Feiertage.TageJeMonat[monat++])
                ;
            return (tag + 1).ToString("00", CultureInfo.InvariantCulture) + "."
                   + (monat + 1).ToString("00", CultureInfo.InvariantCulture) + ".";
        }

        /// <summary>Die 168 Stundenwerte einer Kalenderwoche, außerhalb des Jahres mit 0.</summary>
        public static double[] Wochenwerte(double[] stundeKwh, int kalenderwoche, int wochentagJan1)
        {
            var werte = new double[168];
            // Start hour of the week; it is negative when week 1 begins before 1 January, and
            // those hours stay 0.
            var stunde = ErsterTag(kalenderwoche, wochentagJan1) * 24;
            for (var index = 0; index < 168; index++) {
                var j = stunde + index;
                // Hours outside the series, beyond STUNDEN or non-finite become 0, so the result
                // always has 168 entries.
                if (stundeKwh != null && j >= 0 && j < stundeKwh.Length && j < STUNDEN) {
                    var w = stundeKwh[j];
                    werte[index] = double.IsNaN(w) || double.IsInfinity(w) ? 0 : w;
                }
            }

            return werte;
        }

        /// <summary>Die sieben Tagesarten einer Kalenderwoche, außerhalb des Jahres mit <see cref="AUSSERHALB"/>.</summary>
        public static byte[] Wochentagesarten(byte[] tagesklassen, int kalenderwoche, int wochentagJan1)
        {
            var arten = new byte[7];
            var erster = ErsterTag(kalenderwoche, wochentagJan1);
            for (var im = 0; im < 7; im++) {
                var t = erster + im;
                // Days before 0, from day 365 on, or beyond the given array get AUSSERHALB.
                arten[im] = tagesklassen != null && t >= 0 && t < TAGE && t < tagesklassen.Length
                    ? tagesklassen[t] : AUSSERHALB;
            }

            return arten;
        }

        /// <summary>Die gültigen Stundenwerte der Größe nach absteigend.</summary>
        public static double[] Dauerlinie(double[] stundeKwh) => (stundeKwh ?? Array.Empty<double>())
            .Where(w => !double.IsNaN(w) && !double.IsInfinity(w)).OrderByDescending(w => w).ToArray();

        /// <summary>Alle Ansichten des Kälteprofils samt Kennzahlen und der vorgegebenen Kalenderwoche.</summary>
        public static Kaelteprofilbilder Bilder(double[] stundeKwh,
            IReadOnlyList<(string, double[])> zeilen, int wochentagJan1, byte[] kalenderarten)
        {
            // A null series becomes 8760 zeros, so the key figures and every model are still
            // built.
            var w = stundeKwh ?? new double[STUNDEN];
            var klassen = Tagesklassen(wochentagJan1, kalenderarten);
            // The default week must be known first because it becomes the week of the week image.
            var vorgabe = Vorgabewoche(w, wochentagJan1);
            var wochenbild = Wochenbild(w, klassen, wochentagJan1, vorgabe);
            var bilder = new Kaelteprofilbilder(Kennzahlen(w),
                JahresgangModell(w),
                MonateModell(w, zeilen),
                wochenbild.Modell,
                DauerlinieModell(w))
            {
                StundeKwh = w, Tagesklassen = klassen, WochentagJan1 = wochentagJan1,
                Vorgabewoche = vorgabe,
            };
            // The separately built week image is handed to the result through Vormerken after
            // construction.
            bilder.Vormerken(wochenbild);
            return bilder;
        }

        /// <summary>Die Jahreskältelinie, die Stundenwerte des Jahres gegen seine Zeit.</summary>
        public static Zeichenmodell JahresgangModell(double[] stundeKwh) => ChartRenderer.JahresverlaufModell(
            Resource.KBP_TITEL_JAHRESGANG, stundeKwh ?? new double[STUNDEN],
            Resource.KBP_ACHSE_LEISTUNG, ROLLE);

        /// <summary>Je Monat die Stapelsäule aus Lastfällen, bleibt der Kühlbedarf allein, eine Säule.</summary>
        public static Zeichenmodell MonateModell(double[] stundeKwh,
            IReadOnlyList<(string Bezeichnung, double[] Werte)> zeilen)
        {
            var titel = Resource.KBP_TITEL_MONATE;
            // Stacking needs more than one row; with zero or one row the monthly columns come from
            // stundeKwh, not from zeilen.
            if (zeilen != null && zeilen.Count > 1) {
                var reihen = new List<ChartRenderer.Reihe>(zeilen.Count);
                for (var index = 0; index < zeilen.Count; index++) {
                    // Row 0 always takes the demand colour and row i takes ROLLEN_STAPEL[(i - 1) %
                    // 8], so row 9 reuses SERIE_1.
                    var rolle = index == 0 ? ROLLE : ROLLEN_STAPEL[(index - 1) % ROLLEN_STAPEL.Length];
                    // Each row's hourly values are reduced to monthly MWh by Monatssummen; a null
                    // label becomes an empty string.
                    reihen.Add(new ChartRenderer.Reihe(zeilen[index].Bezeichnung ?? "", Monatssummen(zeilen[index].Werte),
                        rolle, ChartRenderer.Stapelart.Saeule, ChartRenderer.Strichart.Durchgezogen));
                }

                return ChartRenderer.MonatsStapelModell(titel, Energieeinheit.MWh.Text, reihen);
            }

            var namen = (Resource.CHART_ACHSE_MONATSKUERZEL ?? "").Split('|');
            // The month names from the '|'-separated resource are passed only when exactly twelve
            // come out; otherwise null is passed.
            return ChartRenderer.MonatsSaeulenModell(titel, Monatssummen(stundeKwh), ROLLE, Energieeinheit.MWh.Text,
                namen.Length == 12 ? namen : null);
        }

        /// <summary>Die Stundenlinie einer Kalenderwoche mit den Tagesarten ihrer sieben Tage.</summary>
        public static Kaeltewochenbild Wochenbild(double[] stundeKwh, byte[] tagesklassen,
            int wochentagJan1, int kalenderwoche)
        {
            // Week 0 becomes 1 and week 60 becomes the last week; the clamped number drives the
            // title, values and day types alike.
            var kw = Math.Clamp(kalenderwoche, 1, Wochenzahl(wochentagJan1));
            var erster = ErsterTag(kw, wochentagJan1);
            var titel = string.Format(Resource.KBP_TITEL_KALENDERWOCHE, Wochentext(kw, wochentagJan1));
            var reihen = new List<ChartRenderer.Reihe> {
                new ChartRenderer.Reihe(Resource.KBP_REIHE_KAELTE, Wochenwerte(stundeKwh, kw,
                    wochentagJan1),
                    ROLLE, ChartRenderer.Stapelart.Flaeche, ChartRenderer.Strichart.Durchgezogen),
            };
            var grafik = ChartRenderer.StundenprofileModell(titel, reihen, 24,
                Resource.KBP_ACHSE_WOCHENSTUNDE, Resource.KBP_ACHSE_LEISTUNG);
            // The image carries the clamped week, its possibly negative first day, the seven day
            // types and the chart copied onto a transparent background.
            return new Kaeltewochenbild(kw, erster, Wochentagesarten(tagesklassen, kw,
                wochentagJan1), Durchsichtig(grafik));
        }

        /// <summary>Die Wochengrafik mit durchsichtigem Hintergrund.</summary>
        private static Zeichenmodell Durchsichtig(Zeichenmodell m)
        {
            // Builds a model of the same size with a HINTERGRUND fill and copies the display
            // settings from the original.
            var ergebnis = new Zeichenmodell(m.Breite, m.Hoehe,
                new WindowsFormsApplication1.Zeichnung.Farbton(WindowsFormsApplication1.Zeichnung.Farbrolle.HINTERGRUND, null, 0))
            {
                Flaeche = m.Flaeche, Darstellung = m.Darstellung, Tafel = m.Tafel,
                Schriftmassstab = m.Schriftmassstab,
            };
            // Drawing commands and series are added again in their original order.
            foreach (var b in m.Befehle) ergebnis.Fuege(b);
            foreach (var r in m.Reihen) ergebnis.FuegeReihe(r);
            return ergebnis;
        }

        /// <summary>Die Dauerlinie der Stundenwerte gegen ihren Rang.</summary>
        public static Zeichenmodell DauerlinieModell(double[] stundeKwh)
        {
            var werte = Dauerlinie(stundeKwh);
            // Ranks run 1..n alongside the sorted values, so the third-largest hour sits at rank
            // 3.
            var raenge = new double[werte.Length];
            for (var index = 0; index < raenge.Length; index++)
                raenge[index] = index + 1;
            var reihen = new List<ChartRenderer.Reihe>();
            // Without finite values no series is added and the rank array is empty.
            if (werte.Length > 0)
                reihen.Add(new ChartRenderer.Reihe(Resource.KBP_REIHE_KAELTE, werte, ROLLE,
                             ChartRenderer.Stapelart.Flaeche, ChartRenderer.Strichart.Durchgezogen));
            return ChartRenderer.SummenlinieModell(Resource.KBP_TITEL_DAUERLINIE, reihen, raenge,
                1000, 1, Resource.KBP_ACHSE_RANG, Resource.KBP_ACHSE_LEISTUNG);
        }

    }

}
