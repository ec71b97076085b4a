/*
 * Turns a building energy balance into chart models and comfort figures for display. Each balance
 * type (Bilanzart) maps to a fixed list of balance items (Posten), and the sums of those items
 * give the annual, monthly or hourly values. JahrModell, MonatModell, TagModell and
 * UebertemperaturModell collect these values as labelled, coloured series and hand them to
 * ChartRenderer. They return null when the balance lacks the data they need. The remaining helpers
 * compute envelope rows, operating hours and comfort statistics from model results, and hold no
 * state apart from the static lookup tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Auswertungsgänge der Gebäudebilanz-Auskunft: Bilanzarten → Postenmengen, Messgrößen, Reihen.
    /// Reine Funktionen über <see cref="GebaeudeBilanz"/> — keine Ansicht, keine Zeichnerei.
    /// </summary>
    internal static class GebaeudebilanzAuskunft
    {
        /// <summary>
        /// Used in two places: as the band width KomfortbandGrenze falls back to for NaN or
        /// infinite input, and as the default band of Komfortstunden.
        /// </summary>
        internal const double KOMFORTBAND_VORGABE_K = 1.0;
        /// <summary>
        /// Upper bound that KomfortbandGrenze clamps a comfort band to.
        /// </summary>
        internal const double KOMFORTBAND_MAX_K = 10.0;

        /// <summary>
        /// Enum.GetValues returns the values sorted by their numeric value, so this array follows
        /// the declaration order Solar … Speicher. Every chart model loops over it, so this order
        /// is also the series order.
        /// </summary>
        internal static readonly Bilanzart[] ARTEN = (Bilanzart[])Enum.GetValues(typeof(Bilanzart));

        /// <summary>
        /// Indexed by the numeric value of an orientation in Solarposten and assigned there to
        /// Deckung. It needs at least as many entries as the largest orientation value plus one, or
        /// the indexing throws.
        /// </summary>
        private static readonly byte[] DECKUNG_ORIENTIERUNG = { 90, 140, 255, 190, 60 };

        /// <summary>Reihenfolge der Orientierungen wie in GebaeudeBilanz; Index = Zahlenwert.</summary>
        internal static readonly GebaeudeBilanz.Orientierung[] ORIENTIERUNGEN =
            (GebaeudeBilanz.Orientierung[])Enum.GetValues(typeof(GebaeudeBilanz.Orientierung));

        /// <summary>Welcher Bilanzart entspricht welcher Liste von Gebäudebilanz-Posten — die Reihenfolge der Serien in den Diagrammen?</summary>
        internal static GebaeudeBilanz.Posten[] PostenVon(Bilanzart art)
        {
            // Returns a new array on each call. Any value not listed, Speicher included, falls to
            // the default branch, so the method never returns an empty list.
            switch (art)
            {
                case Bilanzart.Solar:
                    return new[] { GebaeudeBilanz.Posten.Solar };
                case Bilanzart.Intern:
                    return new[] { GebaeudeBilanz.Posten.Personen, GebaeudeBilanz.Posten.Geraete, GebaeudeBilanz.Posten.InnereKonstant };
                case Bilanzart.Heizwaerme:
                    return new[] { GebaeudeBilanz.Posten.Heizung };
                case Bilanzart.Transmission:
                    return new[] { GebaeudeBilanz.Posten.TransAussenwand, GebaeudeBilanz.Posten.TransDach,
                                   GebaeudeBilanz.Posten.TransFensterTueren, GebaeudeBilanz.Posten.TransErdreichUnbeheizt,
                                   GebaeudeBilanz.Posten.TransSonstiges, GebaeudeBilanz.Posten.AustauschNachbarzonen,
                                   GebaeudeBilanz.Posten.Waermebruecken };
                case Bilanzart.Lueftung:
                    return new[] { GebaeudeBilanz.Posten.LueftungGrund, GebaeudeBilanz.Posten.LueftungKalender,
                                   GebaeudeBilanz.Posten.LueftungZonen };
                case Bilanzart.Nachtauskuehlung:
                    return new[] { GebaeudeBilanz.Posten.LueftungSommerNacht };
                case Bilanzart.Kuehlung:
                    return new[] { GebaeudeBilanz.Posten.Kuehlung };
                default:
                    return new[] { GebaeudeBilanz.Posten.Speicher };
            }
        }

        /// <summary>
        /// The declaration order matters: IstGewinn treats every value up to Heizwaerme as a gain,
        /// so moving a member changes which side of the chart it lands on.
        /// </summary>
        internal enum Bilanzart { Solar, Intern, Heizwaerme, Transmission, Lueftung, Nachtauskuehlung, Kuehlung, Speicher }

        /// <summary>Gewinnseite oder Verlustseite?</summary>
        internal static bool IstGewinn(Bilanzart art)
        {
            // Solar, Intern and Heizwaerme give true. Transmission has a larger numeric value than
            // Heizwaerme, so it gives false and is drawn as a loss.
            return art <= Bilanzart.Heizwaerme;
        }

        /// <summary>
        /// Picks the colour role for each balance type. Speicher and any unlisted value share the
        /// storage role.
        /// </summary>
        internal static Farbrolle Rolle(Bilanzart art)
        {
            switch (art)
            {
                case Bilanzart.Solar: return Farbrolle.GEB_SOLAR;
                case Bilanzart.Intern: return Farbrolle.GEB_INTERN;
                case Bilanzart.Heizwaerme: return Farbrolle.GEB_HEIZWAERME;
                case Bilanzart.Transmission: return Farbrolle.GEB_TRANSMISSION;
                case Bilanzart.Lueftung: return Farbrolle.GEB_LUEFTUNG;
                case Bilanzart.Nachtauskuehlung: return Farbrolle.GEB_NACHTAUSKUEHLUNG;
                case Bilanzart.Kuehlung: return Farbrolle.GEB_KUEHLUNG;
                default: return Farbrolle.GEB_SPEICHER;
            }
        }

        /// <summary>
        /// Returns the localized display name from the resource file. The fallthrough is the same
        /// as in Rolle.
        /// </summary>
        internal static string Name(Bilanzart art)
        {
            switch (art)
            {
                case Bilanzart.Solar: return MyResource.Resource.GBB_W8_ART_SOLAR;
                case Bilanzart.Intern: return MyResource.Resource.GBB_W8_ART_INTERN;
                case Bilanzart.Heizwaerme: return MyResource.Resource.GBB_W8_ART_HEIZ;
                case Bilanzart.Transmission: return MyResource.Resource.GBB_W8_ART_TRANS;
                case Bilanzart.Lueftung: return MyResource.Resource.GBB_W8_ART_LUEFT;
                case Bilanzart.Nachtauskuehlung: return MyResource.Resource.GBB_W8_ART_NACHT;
                case Bilanzart.Kuehlung: return MyResource.Resource.GBB_W8_ART_KUEHL;
                default: return MyResource.Resource.GBB_W8_ART_SPEICHER;
            }
        }

        /// <summary>
        /// Any orientation other than the four named ones is labelled with the horizontal resource
        /// text.
        /// </summary>
        internal static string Orientierungsname(GebaeudeBilanz.Orientierung o)
        {
            switch (o)
            {
                case GebaeudeBilanz.Orientierung.Nord: return MyResource.Resource.GBB_W8_ORI_NORD;
                case GebaeudeBilanz.Orientierung.Ost: return MyResource.Resource.GBB_W8_ORI_OST;
                case GebaeudeBilanz.Orientierung.Sued: return MyResource.Resource.GBB_W8_ORI_SUED;
                case GebaeudeBilanz.Orientierung.West: return MyResource.Resource.GBB_W8_ORI_WEST;
                default: return MyResource.Resource.GBB_W8_ORI_HORIZONTAL;
            }
        }

        /// <summary>
        /// The resource text is a format string whose first placeholder receives the localized
        /// orientation name.
        /// </summary>
        internal static string SolarName(GebaeudeBilanz.Orientierung o)
        {
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_W8_SOLAR_ORI, Orientierungsname(o));
        }

        internal static bool HatOrientierungen(GebaeudeBilanz b)
        {
            // A null balance gives false. Values whose magnitude is at most 1e-9 count as zero, so
            // rounding noise does not trigger the split of solar gains by orientation.
            return b != null && ORIENTIERUNGEN.Any(o => Math.Abs(b.JahrKwh(o)) > 1e-9);
        }

        /// <summary>Monatswerte je Orientierung — in kWh oder, bei „je m²", in kWh/m².</summary>
        internal static double[] Monate(GebaeudeBilanz b, GebaeudeBilanz.Orientierung o, bool jeM2)
        {
            // The balance is not null-checked here. Each month is read and, if needed, converted
            // on its own.
            return Enumerable.Range(0, 12).Select(m => jeM2 ? b.JeM2(b.MonatKwh(o, m)) : b.MonatKwh(o, m)).ToArray();
        }

        internal static double Jahr(GebaeudeBilanz b, GebaeudeBilanz.Orientierung o, bool jeM2)
        {
            return jeM2 ? b.JeM2(b.JahrKwh(o)) : b.JahrKwh(o);
        }

        /// <summary>
        /// Because of params, this takes either one annual value (JahrModell) or twelve monthly
        /// values (MonatModell).
        /// </summary>
        private static ChartRenderer.Gebaeudeposten Solarposten(GebaeudeBilanz.Orientierung o, params double[] werte)
        {
            return new ChartRenderer.Gebaeudeposten(SolarName(o), Farbrolle.GEB_SOLAR, werte) { Deckung = DECKUNG_ORIENTIERUNG[(int)o] };
        }

        /// <summary>
        /// Adds up the monthly kWh of every item of the type first, then converts the twelve sums
        /// to per-m² values.
        /// </summary>
        internal static double[] Monate(GebaeudeBilanz b, Bilanzart art, bool jeM2)
        {
            var s = new double[12];
            foreach (GebaeudeBilanz.Posten p in PostenVon(art))
            {
                for (int m = 0; m < 12; m++)
                    s[m] += b.MonatKwh(p, m);
            }
            if (jeM2)
            {
                for (int m = 0; m < 12; m++)
                    s[m] = b.JeM2(s[m]);
            }
            return s;
        }

        /// <summary>Summe über das Jahr — in kWh oder, bei „je m²", in kWh/m².</summary>
        internal static double Jahr(GebaeudeBilanz b, Bilanzart art, bool jeM2)
        {
            // The method group picks the JahrKwh overload that takes a Posten, because the
            // sequence holds Posten values.
            double s = PostenVon(art).Sum(b.JahrKwh);
            return jeM2 ? b.JeM2(s) : s;
        }

        /// <summary>
        /// Returns 24 hourly values in kW for one day of the year. A negative day, meaning there is
        /// no design day, yields 24 zeros.
        /// </summary>
        internal static double[] TagKw(GebaeudeBilanz b, Bilanzart art, int tag)
        {
            var r = new double[24];
            if (tag < 0)
                return r;
            foreach (GebaeudeBilanz.Posten p in PostenVon(art))
            {
                // Reihe holds hourly values in W for the whole period. Day 2, for example, reads
                // indices 48 to 71.
                double[] st = b.Reihe(p);
                for (int s = 0; s < 24; s++)
                    r[s] += st[tag * 24 + s] / 1000.0; // W → kW
            }
            return r;
        }

        internal static bool HatFlaeche(GebaeudeBilanz b)
        {
            // A null balance or a floor area of zero or less means per-m² charts cannot be built.
            return b != null && b.Nutzflaeche_M2 > 0;
        }

        internal static ChartRenderer.GebaeudebilanzTexte Texte()
        {
            // Builds a new set of localized axis and legend labels on each call, and every
            // ChartRenderer model receives one.
            return new ChartRenderer.GebaeudebilanzTexte
            {
                Gewinne = MyResource.Resource.GBB_W8_GEWINNE,
                Verluste = MyResource.Resource.GBB_W8_VERLUSTE,
                Oben = MyResource.Resource.GBB_W8_OBEN,
                Unten = MyResource.Resource.GBB_W8_UNTEN,
                Stunde = MyResource.Resource.GBB_W8_STUNDE,
                Kumuliert = MyResource.Resource.GBB_W8_KUMULIERT,
                Grenzwert = MyResource.Resource.GBB_W8_GRENZWERT
            };
        }

        internal static string[] Monatsnamen(CultureInfo kultur)
        {
            // Takes the culture's abbreviated month names January to December and strips the
            // trailing dot that some cultures add to abbreviations.
            return Enumerable.Range(0, 12).Select(m => kultur.DateTimeFormat.AbbreviatedMonthNames[m].TrimEnd('.')).ToArray();
        }

        private static string Einheit(bool jeM2)
        {
            return jeM2 ? "kWh/m²" : "kWh";
        }

        internal static Zeichenmodell JahrModell(GebaeudeBilanz b, bool jeM2, string titel = "")
        {
            // Without a balance, or when per-m² values are asked for but there is no floor area,
            // there is no chart and callers get null.
            if (b == null || (jeM2 && !HatFlaeche(b)))
                return null;
            var net = new List<ChartRenderer.Gebaeudeposten>();
            var ver = new List<ChartRenderer.Gebaeudeposten>();
            // When any orientation has solar gains, solar is shown as one entry per orientation
            // instead of a single total.
            bool od = HatOrientierungen(b);
            foreach (Bilanzart a in ARTEN)
            {
                if (a == Bilanzart.Solar && od)
                {
                    foreach (GebaeudeBilanz.Orientierung o in ORIENTIERUNGEN)
                    {
                        double s = Jahr(b, o, jeM2);
                        // Orientations with no gain are left out so the chart gets no empty
                        // entries.
                        if (Math.Abs(s) < 1e-9)
                            continue;
                        net.Add(Solarposten(o, s));
                    }
                    continue;
                }
                double w = Jahr(b, a, jeM2);
                // Types whose annual sum is zero are dropped. Gains go to the gain list, losses to
                // the loss list, both with the sign they have in the balance.
                if (Math.Abs(w) < 1e-9)
                    continue;
                (IstGewinn(a) ? net : ver).Add(
                    new ChartRenderer.Gebaeudeposten(Name(a), Rolle(a), w));
            }
            return ChartRenderer.GebaeudebilanzJahrModell(titel, Einheit(jeM2), net, ver, Texte());
        }

        internal static Zeichenmodell MonatModell(GebaeudeBilanz b, bool jeM2, double[] aussen,
            CultureInfo kultur, string titel = "", Energieeinheit einheit = null, bool ohneTitel = false)
        {
            if (b == null || (jeM2 && !HatFlaeche(b)))
                return null;
            // The factor is the value of 1 kWh in the target unit, and it is multiplied into every
            // month. Per-m² charts ignore einheit and stay in kWh/m².
            double f = jeM2 || einheit == null ? 1.0 : einheit.AusKWh(1.0);
            // When the factor is 1 the array is returned as is. Monate always builds a new array,
            // so the in-place negation below changes no shared data.
            double[] anpassen(double[] w) => f == 1.0 ? w : Array.ConvertAll(w, x => x * f);
            var net = new List<ChartRenderer.Gebaeudeposten>();
            bool od = HatOrientierungen(b);
            foreach (Bilanzart a in ARTEN)
            {
                if (a == Bilanzart.Solar && od)
                {
                    foreach (GebaeudeBilanz.Orientierung o in ORIENTIERUNGEN)
                    {
                        double[] s = anpassen(Monate(b, o, jeM2));
                        if (s.All(x => Math.Abs(x) < 1e-9))
                            continue;
                        net.Add(Solarposten(o, s));
                    }
                    continue;
                }
                double[] w = anpassen(Monate(b, a, jeM2));
                if (w.All(x => Math.Abs(x) < 1e-9))
                    continue;
                // Losses are negated so they stack below the zero line. A Transmission value of
                // 500 in January, for example, is plotted as −500.
                if (!IstGewinn(a))
                {
                    for (int m = 0; m < 12; m++)
                        w[m] = -w[m];
                }
                net.Add(new ChartRenderer.Gebaeudeposten(Name(a), Rolle(a), w));
            }
            // The net line is heating minus cooling, both already scaled. For example, January
            // with 300 heating and 0 cooling gives 300, and July with 0 heating and 120 cooling
            // gives −120.
            double[] heiz = anpassen(Monate(b, Bilanzart.Heizwaerme, jeM2));
            double[] kuehl = anpassen(Monate(b, Bilanzart.Kuehlung, jeM2));
            var netto = new ChartRenderer.Gebaeudeposten(MyResource.Resource.GBB_W8_NETTO,
                Farbrolle.GEB_NETTO, Enumerable.Range(0, 12).Select(m => heiz[m] - kuehl[m]).ToArray());
            // The outdoor temperature line is added only when at least 8760 hourly values are
            // present (365 days × 24 hours). Monatsmittel then reads the whole year.
            var temp = aussen != null && aussen.Length >= 8760
                ? new ChartRenderer.Gebaeudeposten(MyResource.Resource.GBB_W8_AUSSEN,
                    Farbrolle.GEB_TEMPERATUR, Monatsmittel(aussen))
                : null;
            string[] namen = Monatsnamen(kultur);
            // The unit label follows the same rule as the factor: per-m² or no given unit uses kWh
            // or kWh/m², otherwise the unit's own text.
            string einheitText = jeM2 || einheit == null ? Einheit(jeM2) : einheit.Text;
            return ChartRenderer.VorzeichenstapelModell(titel, einheitText,
                net, namen, namen, netto, temp, "°C", Texte(), ohneTitel);
        }

        /// <summary>Das Auslegungstagbild — <c>AuslegungstagModell</c>.</summary>
        internal static Zeichenmodell TagModell(GebaeudeBilanz b, bool kuehllast, double[] aussen,
            CultureInfo kultur, string titel = null)
        {
            if (b == null)
                return null;
            // A negative design day means the balance has none for this case, so no chart is
            // produced.
            int tag = kuehllast ? b.AuslegungstagKuehlen : b.AuslegungstagHeizen;
            if (tag < 0)
                return null;
            var net = new List<ChartRenderer.Gebaeudeposten>();
            foreach (Bilanzart a in ARTEN)
            {
                // Unlike the annual and monthly charts, solar is not split by orientation here.
                // Every type, solar included, gives at most one 24-hour series.
                double[] w = TagKw(b, a, tag);
                if (w.All(x => Math.Abs(x) < 1e-9))
                    continue;
                // Losses are negated as in MonatModell so they stack below zero.
                if (!IstGewinn(a))
                {
                    for (int s = 0; s < 24; s++)
                        w[s] = -w[s];
                }
                net.Add(new ChartRenderer.Gebaeudeposten(Name(a), Rolle(a), w));
            }
            // The temperature slice needs the series to reach the end of the design day. Day 10,
            // for example, needs 264 values and takes hours 240 to 263.
            var temp = aussen != null && aussen.Length >= (tag + 1) * 24
                ? new ChartRenderer.Gebaeudeposten(MyResource.Resource.GBB_W8_AUSSEN,
                    Farbrolle.GEB_TEMPERATUR, aussen.Skip(tag * 24).Take(24).ToArray())
                : null;
            // Only null triggers the generated title. An empty string is passed on unchanged.
            if (titel == null)
                titel = Tagtitel(b, kuehllast, aussen, kultur);
            return ChartRenderer.AuslegungstagModell(titel, "kW", net, temp, "°C", Texte());
        }

        /// <summary>
        /// Der Untertitel des Tagesdiagramms: Zeitpunkt der Spitze und die Außentemperatur zu diesem Zeitpunkt.
        /// </summary>
        internal static string Tagtitel(GebaeudeBilanz b, bool kuehllast, double[] aussen, CultureInfo kultur)
        {
            // The peak hour is an hour index into the year. A negative index means there is no
            // peak, and the subtitle is empty.
            int stunde = kuehllast ? b.SpitzeKuehlenStunde : b.SpitzeHeizenStunde;
            if (stunde < 0)
                return "";
            // Adding the hour index to 1 January of a fixed non-leap base year turns it into a
            // calendar day and clock hour. Hour 4000 is 166 days and 16 hours, which gives 16.06.
            // at 16 o'clock.
            var zeit = new DateTime(2001, 1, 1).AddHours(stunde);
            // The temperature is rounded to whole degrees and the hyphen is replaced by the
            // typographic minus sign. An em dash stands in when there is no value for that hour.
            string temp = aussen != null && stunde < aussen.Length
                ? aussen[stunde].ToString("0", kultur).Replace("-", "−")
                : "—";
            // The resource format receives the day as "dd.MM.", then the hour, then the
            // temperature.
            return string.Format(kultur,
                kuehllast ? MyResource.Resource.GBB_W8_T_TAG_KUEHL : MyResource.Resource.GBB_W8_T_TAG_HEIZ,
                zeit.ToString("dd.MM.", kultur), zeit.Hour, temp);
        }

        internal static Zeichenmodell UebertemperaturModell(GebaeudeBilanz b, CultureInfo kultur,
            string titel = "")
        {
            // Needs at least twelve monthly figures, none of them null. This is the same test
            // HatUebertemperatur uses.
            Uebertemperaturkennzahlen[] mon = b?.UebertemperaturMonate;
            if (mon == null || mon.Length < 12 || mon.Any(x => x == null))
                return null;
            var temp = new ChartRenderer.Gebaeudeposten(MyResource.Resource.GBB_W8_UEBER_KH,
                Farbrolle.GEB_UEBERTEMPERATUR, mon.Select(x => x.Kelvinstunden).ToArray());
            // The hour counts are read as cumulative. Stunden0 counts hours above 0 K, Stunden2
            // hours above 2 K, and so on, so differences give the bands. Stunden0 = 50, Stunden2 =
            // 20 and Stunden4 = 5 give 30, 15 and 5 hours.
            var stufen = new List<ChartRenderer.Gebaeudeposten>
            {
                new ChartRenderer.Gebaeudeposten("0–2 K", Farbrolle.GEB_STUFE_0_2, mon.Select(x => (double)(x.Stunden0 - x.Stunden2)).ToArray()),
                new ChartRenderer.Gebaeudeposten("2–4 K", Farbrolle.GEB_STUFE_2_4, mon.Select(x => (double)(x.Stunden2 - x.Stunden4)).ToArray()),
                new ChartRenderer.Gebaeudeposten(MyResource.Resource.GBB_W8_STUFE_UEBER4,
                    Farbrolle.GEB_STUFE_UEBER_4, mon.Select(x => (double)x.Stunden4).ToArray()),
            };
            // The limit line is taken from the first month's figures.
            return ChartRenderer.UebertemperaturModell(titel, temp, stufen, Monatsnamen(kultur),
                mon[0].GrenzwertKh, Texte());
        }

        /// <summary>Gibt es Übertemperaturmonate (zwölf Monatswerte der Zone)?</summary>
        internal static bool HatUebertemperatur(GebaeudeBilanz b)
        {
            Uebertemperaturkennzahlen[] mon = b?.UebertemperaturMonate;
            return mon != null && mon.Length >= 12 && mon.All(x => x != null);
        }

        internal static IReadOnlyList<Huellzeile> Huelle(GebaeudeBilanz b)
        {
            var ergebnis = new List<Huellzeile>();
            // Returns an empty list when either per-type array is missing.
            if (b?.UaJeArt_WK == null || b.FlaecheJeArt_M2 == null)
                return ergebnis;
            // The rows come in a fixed order. The "sonstiges" row is skipped when both its area
            // and its UA value are zero or less.
            HuellzeileAnfuegen("fenster", GebaeudeBilanz.Transmissionsart.FensterTueren);
            HuellzeileAnfuegen("dach", GebaeudeBilanz.Transmissionsart.Dach);
            HuellzeileAnfuegen("wand", GebaeudeBilanz.Transmissionsart.Aussenwand);
            HuellzeileAnfuegen("erdreich", GebaeudeBilanz.Transmissionsart.ErdreichUnbeheizt);
            HuellzeileAnfuegen("sonstiges", GebaeudeBilanz.Transmissionsart.Sonstiges, nurMitFlaeche: true);
            return ergebnis;

            void HuellzeileAnfuegen(string art, GebaeudeBilanz.Transmissionsart t, bool nurMitFlaeche = false)
            {
                // Both arrays are indexed by the numeric value of the transmission type.
                double a = b.FlaecheJeArt_M2[(int)t];
                double ua = b.UaJeArt_WK[(int)t];
                if (nurMitFlaeche && a <= 0 && ua <= 0)
                    return;
                // The mean U-value is UA divided by area. For example, 120 W/K over 400 m² gives
                // 0.3 W/(m²K). With no area it is null rather than a division by zero.
                ergebnis.Add(new Huellzeile(art, a, a > 0 ? ua / a : (double?)null, ua));
            }
        }

        internal sealed record Huellzeile(string Art, double FlaecheM2, double? UMittel, double HtWk);

        /// <summary>Betriebsstunden: Anzahl der Stunden mit einer Last größer null.</summary>
        internal static int Betriebsstunden(double[] lastKw)
        {
            // A null series gives 0. Only strictly positive loads count, so zero and negative
            // hours are excluded.
            return lastKw?.Count(x => x > 0) ?? 0;
        }

        internal static double KomfortbandGrenze(double k)
        {
            // NaN and infinite inputs fall back to the default band. Everything else is clamped to
            // 0…10 K, so −3 becomes 0 and 12 becomes 10.
            return double.IsNaN(k) || double.IsInfinity(k) ? KOMFORTBAND_VORGABE_K
                : Math.Min(Math.Max(k, 0.0), KOMFORTBAND_MAX_K);
        }

        /// <summary>
        /// Anteil der Nutzungszeitstunden innerhalb des thermischen Komfortbandes in Prozent.
        /// </summary>
        internal static double? KomfortProzent(GebaeudeModellErgebnis r, double untenK = 1, double obenK = 1)
        {
            // Without room temperatures or heating setpoints there is no percentage.
            if (r?.Raumtemperatur == null || r.Heizsollwert == null)
                return null;
            untenK = KomfortbandGrenze(untenK);
            obenK = KomfortbandGrenze(obenK);
            // The upper limit is the scalar cooling setpoint, or ThetaMax when there is none. If
            // that limit is NaN, the band has no upper edge.
            double ziel = r.KuehlSollwert ?? r.ThetaMax;
            int n = 0, ok = 0;
            for (int i = 0; i < r.Raumtemperatur.Length && i < r.Heizsollwert.Length; i++)
            {
                // Only occupied hours count. Hours where the temperature or the setpoint is NaN
                // are skipped and do not enter the total.
                if (!r.NutzungBei(i))
                    continue;
                double te = r.Raumtemperatur[i], soll = r.Heizsollwert[i];
                if (double.IsNaN(te) || double.IsNaN(soll))
                    continue;
                n++;
                // With setpoint 20 °C, a lower band of 1 K, an upper limit of 26 °C and an upper
                // band of 1 K, hours from 19 to 27 °C count as comfortable.
                if (te >= soll - untenK && (double.IsNaN(ziel) || te <= ziel + obenK))
                    ok++;
            }
            // When no hour qualifies, the result is null instead of a division by zero.
            return n > 0 ? 100.0 * ok / n : null;
        }

        /// <summary>
        /// Die Komfortstunden der Nutzungszeit: Stunden mehr als das Band <paramref name="bandK"/> unter dem
        /// Heizsollwert, ihre Kelvinstunden unter dem Sollwert und die längste Folge solcher Stunden; mit Kühlsollwert
        /// ebenso die Stunden mehr als das Band über ihm und ihre Kelvinstunden (sonst <c>null</c>). <c>null</c> ohne Reihen.
        /// </summary>
        internal static (int Unter, double UnterKh, int Strecke, int? Ueber, double? UeberKh)? Komfortstunden(
            GebaeudeModellErgebnis r, double bandK = KOMFORTBAND_VORGABE_K)
        {
            if (r?.Raumtemperatur == null || r.Heizsollwert == null)
                return null;
            int unter = 0, folge = 0, strecke = 0, ueber = 0;
            double unterKh = 0, ueberKh = 0;
            // Cooling figures are reported when either a cooling setpoint series or a scalar
            // cooling setpoint exists.
            bool kuehlung = r.Kuehlsollwertreihe != null || r.KuehlSollwert.HasValue;
            for (int i = 0; i < r.Raumtemperatur.Length && i < r.Heizsollwert.Length; i++)
            {
                double te = r.Raumtemperatur[i], soll = r.Heizsollwert[i];
                // Uses the hourly cooling setpoint first, then the scalar one. With neither, NaN
                // makes the comparison below always false.
                double kuehlSoll = r.Kuehlsollwertreihe?[i] ?? r.KuehlSollwert ?? double.NaN;
                bool nutzung = r.NutzungBei(i), kalt = nutzung && te < soll - bandK;
                // The run counter resets on every hour that is not cold, unoccupied hours
                // included. Cold hours 5, 6 and 7 followed by a warm hour 8 give runs of 1, 2, 3
                // and 0, so the longest run is 3.
                folge = kalt ? folge + 1 : 0;
                strecke = Math.Max(strecke, folge);
                // Kelvin hours are measured from the setpoint, not from the band edge. With
                // setpoint 20 °C, a band of 1 K and 18.5 °C in the room, the hour counts and adds
                // 1.5 Kh.
                if (kalt) { unter++; unterKh += soll - te; }
                if (nutzung && te > kuehlSoll + bandK) { ueber++; ueberKh += te - kuehlSoll; }
            }
            // Without any cooling setpoint, the over-temperature fields are null rather than zero.
            return (unter, unterKh, strecke, kuehlung ? ueber : null, kuehlung ? ueberKh : null);
        }

        /// <summary>Mittelwert einer Stundenreihe je Monat.</summary>
        internal static double[] Monatsmittel(double[] reihe)
        {
            // Each month averages TAGE_JE_MONAT[m] × 24 consecutive values, starting at the index
            // from Monatsbeginn(m). The series must reach the end of December, which MonatModell
            // ensures by requiring 8760 values.
            var r = new double[12];
            for (int m = 0; m < 12; m++)
            {
                int d0 = GebaeudeBilanz.Monatsbeginn(m);
                int n = GebaeudeBilanz.TAGE_JE_MONAT[m] * 24;
                double s = 0;
                for (int i = d0; i < d0 + n; i++)
                    s += reihe[i];
                r[m] = s / n;
            }
            return r;
        }
    }
}
