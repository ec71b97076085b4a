/*
 * Turns simulation results into chart models: hundred-percent bars through BilanzbalkenModell,
 * waterfall derivations through WasserfallModell, monthly stacked columns through Monatsreihe and
 * Monatsbild, and annual courses that all end in Jahresbild. Scalar inputs pass through Positiv
 * before they become bar segments, so NaN, infinite or negative values draw as zero, while
 * waterfall steps take their values as given. Jahreszusatz.Steht decides, using the REIHE_ keys,
 * which layers and lines an annual chart shows; a null Jahreszusatz shows every layer. Keyed item
 * lists are ordered by Deckungsfolge.Ordnen, and the uncovered or grid item is appended afterwards
 * so it stays last.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    /// <summary>Bildmodelle für die Simulationsauswertungen.</summary>
    /// <remarks>
    /// Stundenreihen werden zu Monatssäulen, Jahresgängen, Hundert-Prozent-Balken und
    /// Herleitungen der Wärme-, Strom- und Kälteseite zusammengestellt.
    /// </remarks>
    public static partial class Simulationsbilder
    {
        /// <summary>
        /// Twelve month abbreviations in calendar order, with index 0 for January. The German and
        /// English lists differ only where the spelling differs (Mär/Mar, Mai/May, Okt/Oct,
        /// Dez/Dec).
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList<string> MONATE_DE = new[] { "Jan", "Feb", "Mär", "Apr", "Mai", "Jun", "Jul", "Aug", "Sep", "Okt", "Nov", "Dez" };
        /// <summary>
        /// Same order and length as the German list, so a month index selects the same month in
        /// both.
        /// </summary>
        public static readonly System.Collections.Generic.IReadOnlyList<string> MONATE_EN = new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// Unit label passed as einheit to every hundred-percent bar and as the unit of every
        /// waterfall here; the monthly column charts pass the literal "MWh" instead.
        /// </summary>
        public const string MWH_A = "MWh/a";

        /// <summary>
        /// Generator keys. The same strings are keys of ROLLEN_WAERMEERZEUGER, cases in
        /// Erzeugername and tuple keys in WaermeBilanzposten, together with the literal keys
        /// "KOPPLUNG_KM" and "KOPPLUNG_WP".
        /// </summary>
        public const string WAERMEPUMPE = "WAERMEPUMPE";
        public const string HEIZSTAB = "HEIZSTAB";
        public const string HEIZKESSEL = "HEIZKESSEL";
        public const string SOLARTHERMIE = "SOLARTHERMIE";
        public const string BHKW_WAERME = "BHKW_WAERME";

        /// Hängt an einem Reihenschlüssel in der Auswahl an, dass die Linie dieser Reihe
        /// ohne Band gezeichnet wird – etwa „SUMME!SPANNE_AUS“.
        public const string SPANNE_AUS = "!SPANNE_AUS";

        /// <summary>
        /// Selection key for the first stacked layer of an annual chart (the generator itself, PV
        /// direct use or storage discharge), checked through Jahreszusatz.Steht.
        /// </summary>
        public const string REIHE_ERZEUGER = "ERZEUGER";
        /// <summary>
        /// Selection key for the second layer; in PvJahr it switches the storage layer and the
        /// other-coverage layer together.
        /// </summary>
        public const string REIHE_ZWEITER = "ZWEITER";
        /// <summary>
        /// Selection key for the demand or total line. Jahresbild also uses it as the fallback key
        /// when it asks SpanneAus about a demand line that has no Schluessel.
        /// </summary>
        public const string REIHE_SUMME = "SUMME";
        /// <summary>
        /// Prefix followed by the channel index, e.g. "KANAL_0" for channel 0 in BedarfKanalJahr.
        /// </summary>
        public const string REIHE_KANAL = "KANAL_";
        /// <summary>
        /// Selection key for the rest or uncovered layer.
        /// </summary>
        public const string REIHE_REST = "REST";
        /// <summary>
        /// Prefix followed by the position among non-empty items in StrombezugJahr, e.g. "POSTEN:1"
        /// for the second non-empty item.
        /// </summary>
        public const string REIHE_POSTEN = "POSTEN:";
        /// <summary>
        /// Also the row key of the uncovered item in the heat lists, and a cold-bar key that gets
        /// the uncovered name and color.
        /// </summary>
        public const string REIHE_UNGEDECKT = "UNGEDECKT";
        /// <summary>
        /// Row key of the summed sorption drive in UebersichtWaermePosten.
        /// </summary>
        public const string REIHE_ANTRIEB = "ANTRIEB";

        /// <summary>
        /// Keys that Deckungsfolge.Ordnen sorts by in the power lists. NETZ is the grid item.
        /// </summary>
        public const string STROMPOSTEN_PV = "PV";
        public const string STROMPOSTEN_BHKW = "BHKW";
        /// <summary>
        /// Also used as the cold-storage key in KaelteanlagePostenName and KaelteanlagePostenRolle.
        /// </summary>
        public const string STROMPOSTEN_SPEICHER = "SPEICHER";
        public const string STROMPOSTEN_NETZ = "NETZ";

        /// <summary>Nur endliche, positive Werte zählen; alles andere wird zu null.</summary>
        private static double Positiv(double wert) => double.IsFinite(wert) && wert > 0 ? wert : 0;

        // ---------------- Monatssäulen ----------------

        /// <summary>
        /// Der Bedarf der Kesselstufe als Hundert-Prozent-Balken: Kessel, übriger Puffer und
        /// ungedeckt.
        /// </summary>
        public static Zeichnung.Zeichenmodell KesselBilanz(Simulationsbildsprache s, double gedeckt, double ausPufferAndere, double rest, bool stufeneingangIstGesamtbedarf)
        {
            // Each input is clamped before summing, so the bar total equals the segments drawn.
            // For example, gedeckt 40, ausPufferAndere 10 and rest -2 give segments 40, 10 and 0,
            // with a total of 50.
            var gedecktP = Positiv(gedeckt);
            var ausPufferP = Positiv(ausPufferAndere);
            var restP = Positiv(rest);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_HEIZKESSEL"), gedecktP, Zeichnung.Farbrolle.WAERME_KESSEL),
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_PUFFER_ANDERE"), ausPufferP, Zeichnung.Farbrolle.SPEICHER_1),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UNGEDECKT"), restP, Zeichnung.Farbrolle.UNGEDECKT, bedenkentraeger: true),
            };
            var summe = gedecktP + ausPufferP + restP;
            // The title depends on whether the stage input is the whole heat demand or only what
            // reaches this stage.
            string titel = s.T(stufeneingangIstGesamtbedarf ? "SIMERG_BILD_GESAMTWAERMEBEDARF" : "SIMERG_BILD_STUFENEINGANG");
            return ChartRenderer.BilanzbalkenModell(titel, s.Hundert(summe), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Heat production is capped at the fuel input, so the conversion segment is never
        /// negative. Fuel 120 and heat 100 give 100 and 20; heat 130 is capped to 120, which leaves
        /// a conversion segment of 0.
        /// </summary>
        public static Zeichnung.Zeichenmodell KesselBrennstoff(Simulationsbildsprache s, double brennstoff, double waermeproduktion)
        {
            brennstoff = Positiv(brennstoff);
            double produktion = Math.Min(Positiv(waermeproduktion), brennstoff);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_WAERMEPRODUKTION"), produktion, Zeichnung.Farbrolle.WAERME_KESSEL),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UMWANDLUNG"), brennstoff - produktion, Zeichnung.Farbrolle.RASTER_SCHLECHT),
            };
            // The bar total is the clamped fuel, which is the sum of both segments.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_BRENNSTOFF_KESSEL"), s.Hundert(brennstoff), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Values go into the waterfall unclamped: production starts, storage losses are
        /// subtracted, and covered heat is the result. Whether the three add up is not checked
        /// here.
        /// </summary>
        public static Zeichnung.Zeichenmodell KesselHerleitung(Simulationsbildsprache s, double waermeproduktion, double speicherverluste, double gedeckt)
        {
            var schritte = new List<ChartRenderer.Wasserfallschritt>
            {
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_WAERMEPRODUKTION"), waermeproduktion, ChartRenderer.Wasserfallart.Start, Zeichnung.Farbrolle.WAERME_KESSEL),
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_SPEICHERVERLUSTE"), speicherverluste, ChartRenderer.Wasserfallart.Abzug),
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_NUTZWAERME"), gedeckt, ChartRenderer.Wasserfallart.Ergebnis),
            };
            return ChartRenderer.WasserfallModell(s.T("SIMERG_GRP_HERLEITUNG_NUTZWAERME"), MWH_A, schritte);
        }

        /// <summary>
        /// Monatsreihe skips null or empty series, so a missing buffer or rest series simply leaves
        /// out its column. The total demand becomes the line.
        /// </summary>
        public static Zeichnung.Zeichenmodell KesselMonate(Simulationsbildsprache s, double[] kessel, double[] ausPufferAndere, double[] rest, double[] gesamtbedarf)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIM_ERZEUGERNAME_HEIZKESSEL"), kessel, Zeichnung.Farbrolle.WAERME_KESSEL);
            Monatsreihe(reihen, s.T("CHART_LEGENDE_PUFFER_ANDERE"), ausPufferAndere, Zeichnung.Farbrolle.SPEICHER_1);
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_UNGEDECKT"), rest, Zeichnung.Farbrolle.UNGEDECKT);
            return Monatsbild(s, reihen, s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf);
        }

        /// <summary>
        /// With zusatz null every layer and the demand line appear. Otherwise ERZEUGER shows the
        /// boiler, ZWEITER the buffer, REST the uncovered part and SUMME the demand line.
        /// </summary>
        public static Zeichnung.Zeichenmodell KesselJahr(Simulationsbildsprache s, double[] kessel, double[] ausPufferAndere, double[] rest, double[] gesamtbedarf, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIM_ERZEUGERNAME_HEIZKESSEL"), kessel, Zeichnung.Farbrolle.WAERME_KESSEL));
            if (zusatz?.Steht(REIHE_ZWEITER) ?? true) stapel.Add(new Jahresreihe(s.T("CHART_LEGENDE_PUFFER_ANDERE"), ausPufferAndere, Zeichnung.Farbrolle.SPEICHER_1));
            if (zusatz?.Steht(REIHE_REST) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_UNGEDECKT"), rest, Zeichnung.Farbrolle.UNGEDECKT));
            Jahresreihe bedarf = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf, Zeichnung.Farbrolle.BEDARF) : null;
            // A null title lets Jahresbild use its default annual title.
            return Jahresbild(s, stapel, bedarf, null, sortiert, zusatz);
        }

        /// <summary>
        /// Two segments only; the bar total is the clamped covered part plus the clamped rest.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpBilanz(Simulationsbildsprache s, double gedeckt, double rest)
        {
            var gedecktP = Positiv(gedeckt);
            var restP = Positiv(rest);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_WAERMEPUMPE"), gedecktP, Zeichnung.Farbrolle.WAERME_WP),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UNGEDECKT"), restP, Zeichnung.Farbrolle.UNGEDECKT, bedenkentraeger: true),
            };
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_GESAMTWAERMEBEDARF"), s.Hundert(gedecktP + restP), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Die Wärmeproduktion der Wärmepumpe, geteilt in Umweltwärme und eingesetzten Strom.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpProduktionBilanz(Simulationsbildsprache s, double waermeproduktion, double stromverbrauch)
        {
            // Ambient heat is production minus electricity after capping. Production 300 and
            // electricity 100 give 200 and 100; electricity 350 is capped to 300, which leaves
            // ambient heat at 0.
            var produktion = Positiv(waermeproduktion);
            // Der Strom kann im Balken nicht mehr sein als die erzeugte Wärme.
            var strom = Math.Min(Positiv(stromverbrauch), produktion);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UMWELTWAERME"), produktion - strom, Zeichnung.Farbrolle.UMWELTWAERME),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_STROM"), strom, Zeichnung.Farbrolle.STROM),
            };
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_PRODUKTION_WP"), s.Hundert(produktion), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Builds the waterfall steps in order: production, the cascade source heat (only when
        /// mitKaskade), the heating rod as an addition, storage losses as a subtraction, and
        /// covered heat as the result. All values are taken unclamped.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpHerleitung(Simulationsbildsprache s, double waermeproduktion, bool mitKaskade, double quellwaermeKaskade, double heizstab, double speicherverluste, double gedeckt)
        {
            var schritte = new List<ChartRenderer.Wasserfallschritt>
            {
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_WAERMEPRODUKTION"), waermeproduktion, ChartRenderer.Wasserfallart.Start, Zeichnung.Farbrolle.WAERME_WP),
            };
            if (mitKaskade)
                schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_QUELLWAERME"), quellwaermeKaskade, ChartRenderer.Wasserfallart.Abzug));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("CHART_SEGMENT_HEIZSTAB"), heizstab, ChartRenderer.Wasserfallart.Zuwachs, Zeichnung.Farbrolle.HEIZSTAB));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_SPEICHERVERLUSTE"), speicherverluste, ChartRenderer.Wasserfallart.Abzug));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_NUTZWAERME"), gedeckt, ChartRenderer.Wasserfallart.Ergebnis));
            return ChartRenderer.WasserfallModell(s.T("SIMERG_GRP_HERLEITUNG_NUTZWAERME"), MWH_A, schritte);
        }

        /// <summary>
        /// The remainder is formed hour by hour before the monthly sums, so an hour that is
        /// over-covered does not offset an uncovered one.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpMonate(Simulationsbildsprache s, double[] bedarf, double[] wp, double[] heizstab)
        {
            var uebrig = WpUebrig(bedarf, wp, heizstab);
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIM_ERZEUGERNAME_WAERMEPUMPE"), wp, Zeichnung.Farbrolle.WAERME_WP);
            Monatsreihe(reihen, s.T("CHART_SEGMENT_HEIZSTAB"), heizstab, Zeichnung.Farbrolle.HEIZSTAB);
            // Der Rest gehört an die Spitze des Stapels.
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_UEBRIG"), uebrig, Zeichnung.Farbrolle.REST);
            return Monatsbild(s, reihen, s.T("CHART_LEGENDE_WAERMEBEDARF"), bedarf);
        }

        public static Zeichnung.Zeichenmodell WpJahr(Simulationsbildsprache s, double[] bedarf, double[] wp, double[] heizstab, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIM_ERZEUGERNAME_WAERMEPUMPE"), wp, Zeichnung.Farbrolle.WAERME_WP));
            if (zusatz?.Steht(REIHE_ZWEITER) ?? true) stapel.Add(new Jahresreihe(s.T("CHART_SEGMENT_HEIZSTAB"), heizstab, Zeichnung.Farbrolle.HEIZSTAB));
            // The remainder layer has no selection key and is always passed on. Jahresbild drops
            // it only when WpUebrig returns null, which happens when bedarf is null.
            stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_UEBRIG"), WpUebrig(bedarf, wp, heizstab), Zeichnung.Farbrolle.REST));
            Jahresreihe bedarfReihe = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF"), bedarf, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarfReihe, null, sortiert, zusatz);
        }

        /// <summary>
        /// Heat-pump and heating-rod electricity are stacked as columns, and their hourly sum
        /// becomes the total line.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpStromMonate(Simulationsbildsprache s, double[] wpStrom, double[] heizstabStrom)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIMERG_REIHE_STROM_WP"), wpStrom, Zeichnung.Farbrolle.WAERME_WP);
            Monatsreihe(reihen, s.T("SIMERG_REIHE_STROM_HEIZSTAB"), heizstabStrom, Zeichnung.Farbrolle.HEIZSTAB);
            // Die Stromsumme steht als Linie über dem Stapel.
            var summe = Stundensumme(wpStrom, heizstabStrom);
            // Stundensumme returns null only when both inputs are null; in that case no total line
            // is drawn.
            var gesamt = summe == null ? null : new ChartRenderer.Reihe(s.T("SIMERG_REIHE_STROMBEZUG_GESAMT"), ChartRenderer.MonatsSummenMWh(summe), Zeichnung.Farbrolle.VERBRAUCH_GESAMT);
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_MONATE_STROMBEZUG"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), gesamt);
        }

        /// <summary>
        /// Same layers as WpStromMonate, with the selection keys applied and the power-purchase
        /// title.
        /// </summary>
        public static Zeichnung.Zeichenmodell WpStromJahr(Simulationsbildsprache s, double[] wpStrom, double[] heizstabStrom, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_REIHE_STROM_WP"), wpStrom, Zeichnung.Farbrolle.WAERME_WP));
            if (zusatz?.Steht(REIHE_ZWEITER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_REIHE_STROM_HEIZSTAB"), heizstabStrom, Zeichnung.Farbrolle.HEIZSTAB));
            Jahresreihe gesamt = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("SIMERG_REIHE_STROMBEZUG_GESAMT"), Stundensumme(wpStrom, heizstabStrom), Zeichnung.Farbrolle.VERBRAUCH_GESAMT) : null;
            return Jahresbild(s, stapel, gesamt, s.T("SIMERG_BILD_JAHR_STROMBEZUG"), sortiert, zusatz);
        }

        /// <summary>Stundenweise Summe zweier Reihen; die kürzere zählt am Ende als null.</summary>
        private static double[] Stundensumme(double[] a, double[] b)
        {
            // The result covers the longer input, and missing hours count as zero. For a = [1,2,3]
            // and b = [10,20] it gives [11,22,3]. Whenever an input is present a new array is
            // returned, and neither input is changed.
            if (a == null && b == null) return null;
            int n = Math.Max(a?.Length ?? 0, b?.Length ?? 0);
            var saldo = new double[n];
            for (int i = 0; i < n; i++)
                saldo[i] = (a != null && i < a.Length ? a[i] : 0) + (b != null && i < b.Length ? b[i] : 0);
            return saldo;
        }

        /// <summary>
        /// Was vom Bedarf nach Wärmepumpe und Heizstab noch offen bleibt, je Stunde.
        /// </summary>
        private static double[] WpUebrig(double[] bedarf, double[] wp, double[] heizstab)
        {
            // The result length follows bedarf. Missing hours in wp or heizstab count as zero, and
            // over-coverage is clamped to 0. Demand 5, heat pump 3 and heating rod 1 leave 1; with
            // a heat pump of 6 they leave 0.
            if (bedarf == null) return null;
            var uebrig = new double[bedarf.Length];
            for (int i = 0; i < bedarf.Length; i++)
            {
                double genutzt = (wp != null && i < wp.Length ? wp[i] : 0) + (heizstab != null && i < heizstab.Length ? heizstab[i] : 0);
                uebrig[i] = Math.Max(0, bedarf[i] - genutzt);
            }
            return uebrig;
        }

        // ---------------- Übersicht ----------------

        /// <summary>
        /// Der Wärmebedarf aufgeschlüsselt: zuerst womit er gedeckt ist, der ungedeckte Rest
        /// zuletzt.
        /// </summary>
        public static Zeichnung.Zeichenmodell UebersichtWaermeBilanz(Simulationsbildsprache s, Waermeanteile a)
        {
            // Without shares there is no chart. The segments come from WaermeBilanzposten with
            // their keys dropped, so the bar and a click lookup on the keyed list share one order.
            if (a == null) return null;
            var segmente = WaermeBilanzposten(s, a).Select(p => p.Item2).ToList();
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_WAERMEDECKUNG"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Die Anteile am Wärmebedarf in Deckungsfolge, jedes mit seinem Schlüssel –
        /// damit der Balken bei einem Klick weiß, welcher Anteil getroffen ist.
        /// </summary>
        public static List<(string, ChartRenderer.Bilanzsegment)> WaermeBilanzposten(Simulationsbildsprache s, Waermeanteile a)
        {
            // An empty list, not null, lets callers iterate without a check.
            if (a == null) return new List<(string, ChartRenderer.Bilanzsegment)>();
            var liste = new List<(string, ChartRenderer.Bilanzsegment)>();
            // The generators each enter by their Mit flag, even when the value is zero, and then
            // draw as zero-width segments.
            if (a.MitWaermepumpe) liste.Add((WAERMEPUMPE, new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_WAERMEPUMPE"), Positiv(a.Waermepumpe), Zeichnung.Farbrolle.WAERME_WP)));
            if (a.MitSolarthermie) liste.Add((SOLARTHERMIE, new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_SOLARTHERMIE"), Positiv(a.Solarthermie), Zeichnung.Farbrolle.WAERME_SOLAR)));
            if (a.MitHeizstab) liste.Add((HEIZSTAB, new ChartRenderer.Bilanzsegment(s.T("CHART_SEGMENT_HEIZSTAB"), Positiv(a.Heizstab), Zeichnung.Farbrolle.HEIZSTAB)));
            if (a.MitHeizkessel) liste.Add((HEIZKESSEL, new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_HEIZKESSEL"), Positiv(a.Heizkessel), Zeichnung.Farbrolle.WAERME_KESSEL)));
            if (a.MitBhkw) liste.Add((BHKW_WAERME, new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_BHKW"), Positiv(a.Bhkw), Zeichnung.Farbrolle.WAERME_BHKW)));
            // The couplings have no flag and enter only with a positive value.
            if (a.Kopplung > 0) liste.Add(("KOPPLUNG_KM", new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_KM_ABWAERME"), Positiv(a.Kopplung), Zeichnung.Farbrolle.KAELTE)));
            if (a.KopplungWaermepumpe > 0) liste.Add(("KOPPLUNG_WP", new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_WP_KOPPLUNG"), Positiv(a.KopplungWaermepumpe), Zeichnung.Farbrolle.KAELTE)));
            // Sorting happens before the uncovered item is added, so it stays last whatever order
            // Deckungsfolge.Waerme gives for the cascade setting.
            liste = Deckungsfolge.Ordnen(liste, p => p.Item1, Deckungsfolge.Waerme(a.Kaskade));
            liste.Add((REIHE_UNGEDECKT, new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UNGEDECKT"), Positiv(a.Rest), Zeichnung.Farbrolle.UNGEDECKT, bedenkentraeger: true)));
            return liste;
        }

        /// <summary>
        /// Der Strombezug aufgeschlüsselt: zuerst die eigenen Quellen (PV, BHKW, Speicher),
        /// der Netzbezug zuletzt.
        /// </summary>
        public static Zeichnung.Zeichenmodell UebersichtStromBilanz(Simulationsbildsprache s, double? pv, double? bhkwEigenverbrauch, double? speicherEntladung, double netzbezug)
        {
            // Segments come from StromBilanzposten with their keys dropped; the total is the sum
            // of the clamped segment values.
            var segmente = StromBilanzposten(s, pv, bhkwEigenverbrauch, speicherEntladung, netzbezug).Select(p => p.Item2).ToList();
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_STROMDECKUNG"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>Die Strom-Anteile in Deckungsfolge, jedes mit seinem Schlüssel.</summary>
        public static List<(string, ChartRenderer.Bilanzsegment)> StromBilanzposten(Simulationsbildsprache s, double? pv, double? bhkwEigenverbrauch, double? speicherEntladung, double netzbezug)
        {
            var liste = new List<(string, ChartRenderer.Bilanzsegment)>();
            // A null source means the item is absent, while a present zero still gets a segment.
            // The grid item is always appended after sorting, so it ends the bar.
            if (pv != null) liste.Add((STROMPOSTEN_PV, new ChartRenderer.Bilanzsegment(s.T("SIM_PHOTOVOLTAIK"), Positiv(pv.Value), Zeichnung.Farbrolle.STROM_PV)));
            if (bhkwEigenverbrauch != null) liste.Add((STROMPOSTEN_BHKW, new ChartRenderer.Bilanzsegment(s.T("SIM_ERZEUGERNAME_BHKW"), Positiv(bhkwEigenverbrauch.Value), Zeichnung.Farbrolle.STROM_BHKW)));
            if (speicherEntladung != null) liste.Add((STROMPOSTEN_SPEICHER, new ChartRenderer.Bilanzsegment(s.T("SIM_STROMSPEICHER"), Positiv(speicherEntladung.Value), Zeichnung.Farbrolle.STROM_SPEICHER)));
            liste = Deckungsfolge.Ordnen(liste, p => p.Item1, Deckungsfolge.STROM);
            liste.Add((STROMPOSTEN_NETZ, new ChartRenderer.Bilanzsegment(s.T("SIMUEB_LEGENDE_NETZBEZUG"), Positiv(netzbezug), Zeichnung.Farbrolle.REST, bedenkentraeger: true)));
            return liste;
        }

        /// <summary>
        /// Der Anteil der Solarthermie am gesamten Wärmebedarf: ihre Erzeugung gegen alle
        /// anderen Erzeuger und gegen den ungedeckten Teil.
        /// </summary>
        public static Zeichnung.Zeichenmodell SolarBilanz(Simulationsbildsprache s, Waermeanteile a) =>
            ErzeugerAnteilBilanz(s, a, s.T("SIM_ERZEUGERNAME_SOLARTHERMIE"), a?.Solarthermie ?? 0, Zeichnung.Farbrolle.WAERME_SOLAR);

        /// <summary>Der Sonnenertrag, und ob er genutzt werden konnte.</summary>
        public static Zeichnung.Zeichenmodell SolarErtragBilanz(Simulationsbildsprache s, double genutzt, double ueberschuss)
        {
            // The bar total is the sum of both clamped parts, so the shares are of the whole solar
            // yield.
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_GENUTZT"), Positiv(genutzt), Zeichnung.Farbrolle.WAERME_SOLAR),
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_UEBERSCHUSS"), Positiv(ueberschuss), Zeichnung.Farbrolle.UEBERSCHUSS),
            };
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_SOLAR_ERTRAG"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Der Anteil der Solarthermie am gesamten Wärmebedarf, mit dem Anteil aus dem Puffer
        /// in einem eigenen Farbton.
        /// </summary>
        public static Zeichnung.Zeichenmodell SolarBilanz(Simulationsbildsprache s, Waermeanteile a, double ausPuffer)
        {
            // A value of ausPuffer that is not positive (including NaN) falls back to the
            // three-part bar without a buffer segment.
            if (a == null) return null;
            if (!(ausPuffer > 0)) return SolarBilanz(s, a);
            // Covered heat is the sum of the clamped shares listed here.
            double gedeckt = Positiv(a.Waermepumpe) + Positiv(a.Solarthermie) + Positiv(a.Heizstab) + Positiv(a.Heizkessel) + Positiv(a.Bhkw) + Positiv(a.Kopplung);
            // Solar is capped at covered heat, and the buffer part is capped at solar. Covered
            // 100, solar 40 and ausPuffer 15 give direct 25, buffer 15 and others 60; with
            // ausPuffer 50 the buffer part is 40 and direct is 0.
            double solar = Math.Min(Positiv(a.Solarthermie), gedeckt);
            double ausPufferSegment = Math.Min(ausPuffer, solar);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_SOLAR_BEDARF_DIREKT"), solar - ausPufferSegment, Zeichnung.Farbrolle.WAERME_SOLAR),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_SOLAR_BEDARF_AUS_PUFFER"), ausPufferSegment, Zeichnung.Farbrolle.SPEICHER_1),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_ANDERE_ERZEUGER"), gedeckt - solar, Zeichnung.Farbrolle.WAERME),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UNGEDECKT"), Positiv(a.Rest), Zeichnung.Farbrolle.UNGEDECKT, bedenkentraeger: true),
            };
            // The total is the sum of the four segments, so the uncovered part is included in the
            // hundred percent.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_GESAMTWAERMEBEDARF"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Der Ertrag, wenn ein Teil über den Puffer oder in den Sorptionsantrieb läuft: erst der
        /// direkte Anteil, dann die Ladung des Puffers, dann der Antrieb, dann der Überschuss.
        /// </summary>
        public static Zeichnung.Zeichenmodell SolarErtragBilanz(Simulationsbildsprache s, double direkt, double pufferladung, double ueberschuss, double antrieb = 0)
        {
            // The four-part bar is drawn only when the buffer charge or the drive is positive.
            // Otherwise the two-part bar is used, with the direct part as its used segment.
            if (!(pufferladung > 0) && !(antrieb > 0)) return SolarErtragBilanz(s, Positiv(direkt), ueberschuss);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_SOLAR_DIREKT"), Positiv(direkt), Zeichnung.Farbrolle.WAERME_SOLAR),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_SOLAR_UEBER_PUFFER"), pufferladung, Zeichnung.Farbrolle.SPEICHER_1),
                new ChartRenderer.Bilanzsegment(AntriebSorptionName(s), Positiv(antrieb), ROLLE_ANTRIEB_SORPTION),
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_UEBERSCHUSS"), Positiv(ueberschuss), Zeichnung.Farbrolle.UEBERSCHUSS),
            };
            // The total is the sum of the four segments.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_SOLAR_ERTRAG"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        public static Zeichnung.Zeichenmodell BhkwBilanz(Simulationsbildsprache s, Waermeanteile a)
        {
            // Shares its logic with SolarBilanz through ErzeugerAnteilBilanz. Only the name, own
            // value and color differ.
            return ErzeugerAnteilBilanz(s, a, s.T("SIM_ERZEUGERNAME_BHKW"), a?.Bhkw ?? 0, Zeichnung.Farbrolle.WAERME_BHKW);
        }

        /// <summary>Wie viel des erzeugten Stroms im Haus gebraucht wird und wie viel das Netz aufnimmt.</summary>
        public static Zeichnung.Zeichenmodell BhkwStromBilanz(Simulationsbildsprache s, double stromproduktion, double einspeisung)
        {
            // Feed-in is capped at production, so self-use is never negative. Production 80 and
            // feed-in 30 give self-use 50 and feed-in 30; feed-in 90 is capped to 80, which leaves
            // self-use at 0.
            double prod = Positiv(stromproduktion);
            double ein = Math.Min(Positiv(einspeisung), prod);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_EIGENVERBRAUCH"), prod - ein, Zeichnung.Farbrolle.STROM_BHKW),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_EINSPEISUNG"), ein, Zeichnung.Farbrolle.UEBERSCHUSS),
            };
            // The bar total is the clamped production.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_BHKW_STROM"), s.Hundert(prod), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Brennstoff in Strom, Verluste und Wärme. Ohne Brennstoff gibt es kein Bild.
        /// </summary>
        public static Zeichnung.Zeichenmodell BhkwUmwandlung(Simulationsbildsprache s, double brennstoff, double waermeproduktion, double stromproduktion)
        {
            // Fuel is clamped first; a zero or invalid fuel value returns null instead of a chart.
            brennstoff = Positiv(brennstoff);
            if (!(brennstoff > 0)) return null;
            double waerme = Positiv(waermeproduktion);
            double strom = Positiv(stromproduktion);
            // Whatever is left of the fuel after electricity and heat becomes losses. Fuel 100,
            // heat 55 and electricity 30 give losses of 15; heat 60 and electricity 45 give -5,
            // which is drawn as a step of 5.
            double rest = brennstoff - waerme - strom;
            var schritte = new List<ChartRenderer.Wasserfallschritt>
            {
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_BRENNSTOFF"), brennstoff, ChartRenderer.Wasserfallart.Start, Zeichnung.Farbrolle.BRENNSTOFF),
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_STROM"), strom, ChartRenderer.Wasserfallart.Abzug, Zeichnung.Farbrolle.STROM_BHKW),
            };
            // Liegen Wärme und Strom zusammen über dem Brennstoff, wird der Überhang als Zuwachs gezeigt statt als negativer Verlust.
            if (rest >= 0)
                schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_VERLUSTE"), rest, ChartRenderer.Wasserfallart.Abzug, Zeichnung.Farbrolle.VERLUST));
            else
                schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_UEBRIGE"), -rest, ChartRenderer.Wasserfallart.Zuwachs));
            // The waterfall ends at heat production as its result.
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_WAERMEPRODUKTION"), waerme, ChartRenderer.Wasserfallart.Ergebnis, Zeichnung.Farbrolle.WAERME_BHKW));
            return ChartRenderer.WasserfallModell(s.T("SIMERG_BILD_BHKW_UMWANDLUNG"), MWH_A, schritte);
        }

        /// <summary>Monatssäulen nach einer Strombezugsreihen-Liste: je Posten eine Farb-Säule, die Summe als Linie.</summary>
        public static Zeichnung.Zeichenmodell StrombezugMonate(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten) =>
            StrombezugMonate(s, posten, s.T("SIMERG_BILD_MONATE_STROMBEZUG"), s.T("SIMERG_REIHE_STROMBEZUG_GESAMT"));

        /// <summary>
        /// Same builder as StrombezugMonate, with the energy-purchase title and total name.
        /// </summary>
        public static Zeichnung.Zeichenmodell EnergiebezugMonate(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten) =>
            StrombezugMonate(s, posten, s.T("SIMERG_BILD_MONATE_ENERGIEBEZUG"), s.T("SIMERG_REIHE_ENERGIEBEZUG_GESAMT"));

        /// <summary>
        /// Null items are skipped, and Monatsreihe drops items without values. The total line
        /// appears only when at least two columns were added.
        /// </summary>
        private static Zeichnung.Zeichenmodell StrombezugMonate(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten, string titel, string summenname)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var p in posten ?? System.Array.Empty<Jahresreihe>())
            {
                if (p == null) continue;
                Monatsreihe(reihen, p.Name, p.Werte, p.Rolle);
            }
            // Postensumme adds every item that has values.
            var summe = Postensumme(posten);
            var gesamt = summe == null || reihen.Count < 2 ? null : new ChartRenderer.Reihe(summenname, ChartRenderer.MonatsSummenMWh(summe), Zeichnung.Farbrolle.VERBRAUCH_GESAMT);
            return ChartRenderer.SaeulenstapelModell(titel, "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), gesamt);
        }

        public static Zeichnung.Zeichenmodell StrombezugJahr(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten, bool sortiert = false, Jahreszusatz zusatz = null) =>
            StrombezugJahr(s, posten, sortiert, zusatz, s.T("SIMERG_BILD_JAHR_STROMBEZUG"), s.T("SIMERG_REIHE_STROMBEZUG_GESAMT"));

        /// <summary>
        /// Only non-empty items are kept. The selection key counts positions in that filtered list,
        /// so with items [A, empty, B] item B is "POSTEN:1".
        /// </summary>
        private static Zeichnung.Zeichenmodell StrombezugJahr(Simulationsbildsprache s, IReadOnlyList<Jahresreihe> posten, bool sortiert, Jahreszusatz zusatz, string titel, string summenname)
        {
            var voll = (posten ?? System.Array.Empty<Jahresreihe>()).Where(p => p?.Werte != null && p.Werte.Length > 0).ToList();
            var stapel = voll.Where((_, i) => zusatz?.Steht(REIHE_POSTEN + i) ?? true).ToList();
            // The total line needs at least two non-empty items, counted before the selection,
            // plus a selected SUMME. It sums every non-empty item, including deselected ones.
            var gesamt = voll.Count < 2 || !(zusatz?.Steht(REIHE_SUMME) ?? true) || Postensumme(voll) is not double[] summe
                ? null : new Jahresreihe(summenname, summe, Zeichnung.Farbrolle.VERBRAUCH_GESAMT);
            return Jahresbild(s, stapel, gesamt, titel, sortiert, zusatz);
        }

        /// <summary>
        /// Die Energiebezugsreihen bekommen Farben nach ihrer Art: Strom in der Stromfarbe,
        /// Brennstoffe in laufender Reihenfolge aus dem Brennstoff-Farbschema.
        /// </summary>
        public static List<Jahresreihe> EnergiebezugPosten(IEnumerable<SimulationErgebnisCtrl.EnergiebezugPosten> posten)
        {
            // The fuel counter advances only for fuel items that have values. Electricity always
            // takes the electricity color.
            var reihen = new List<Jahresreihe>();
            int brennstoff = 0;
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.EnergiebezugPosten>())
            {
                if ((p?.Kwh?.Length ?? 0) == 0) continue;
                // Fuels take the seven-entry palette in order; from the eighth fuel on the index
                // stays at the last entry, so they all share SERIE_6.
                var farbe = p.Strom ? Zeichnung.Farbrolle.STROM
                    : ROLLEN_BRENNSTOFF[Math.Min(brennstoff++, ROLLEN_BRENNSTOFF.Length - 1)];
                reihen.Add(new Jahresreihe(p.Name, p.Kwh, farbe));
            }
            return reihen;
        }

        /// <summary>
        /// Die Größenangabe zur Energiebezugstabelle: welche Brennstoffe im Zeitraum vorkamen.
        /// </summary>
        public static string EnergiebezugGroesse(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.EnergiebezugPosten> posten)
        {
            // Names are collected in first-seen order and without duplicates, so two kinds that
            // map to the same text appear once.
            var brennstoffe = new List<string>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.EnergiebezugPosten>())
            {
                if (p == null) continue;
                var name = BrennstoffName(s, p.Brennstoffart);
                if (name != null && !brennstoffe.Contains(name)) brennstoffe.Add(name);
            }
            // The format provider is s.Texte, or the current culture when that is null.
            return string.Format(s.Texte ?? System.Globalization.CultureInfo.CurrentCulture,
                s.T("SIMERG_GROESSE_ENERGIEBEZUG_BRENNSTOFF"), string.Join(", ", brennstoffe));
        }

        /// <summary>
        /// Sorption drive shares the cold color; ROLLE_LADUNG colors the charging column in
        /// BedarfStromMonate.
        /// </summary>
        public static readonly Zeichnung.Farbrolle ROLLE_ANTRIEB_SORPTION = Zeichnung.Farbrolle.KAELTE;
        public static readonly Zeichnung.Farbrolle ROLLE_LADUNG = Zeichnung.Farbrolle.SERIE_5;

        /// <summary>Die Farbe eines Wärmeerzeugers nach seinem Schlüssel.</summary>
        public static readonly IReadOnlyDictionary<string, Zeichnung.Farbrolle> ROLLEN_WAERMEERZEUGER =
            new Dictionary<string, Zeichnung.Farbrolle>
            {
                [WAERMEPUMPE] = Zeichnung.Farbrolle.WAERME_WP,
                [HEIZSTAB] = Zeichnung.Farbrolle.HEIZSTAB,
                [HEIZKESSEL] = Zeichnung.Farbrolle.WAERME_KESSEL,
                [SOLARTHERMIE] = Zeichnung.Farbrolle.WAERME_SOLAR,
                [BHKW_WAERME] = Zeichnung.Farbrolle.WAERME_BHKW,
                ["KOPPLUNG_KM"] = Zeichnung.Farbrolle.KAELTE,
                ["KOPPLUNG_WP"] = Zeichnung.Farbrolle.KAELTE,
            };
        /// <summary>Kanalbilanz: Heizung, Trinkwarmwasser, Prozesswärme.</summary>
        private static readonly Zeichnung.Farbrolle[] R_KANAL = { Zeichnung.Farbrolle.HEIZWAERME, Zeichnung.Farbrolle.WARMWASSER, Zeichnung.Farbrolle.PROZESSWAERME };

        /// <summary>Eine Erzeugerreihe mit ihren Stundenwerten und dem darin enthaltenen Antrieb.</summary>
        public sealed record Erzeugerreihe(string Schluessel, string Name, double[] Stunden, double[] Antrieb = null);

        /// <summary>Eine Jahresganglinie. <see cref="Gestrichelt"/>: gestrichelt gezeichnet statt durchgezogen.</summary>
        public sealed record Jahresreihe(string Name, double[] Werte, Zeichnung.Farbrolle Rolle, bool Gestrichelt = false)
        {
            /// <summary>Die Reihe darf im Stapel negativ beitragen.</summary>
            public bool DarfNegativBeitragen { get; init; }

            /// <summary>Der Schlüssel der Reihe in der Auswahl.</summary>
            public string Schluessel { get; init; }
        }

        /// <summary>
        /// Was ein Jahresbild zusätzlich mitbekommt: die gewählten Reihen, weitere Linien,
        /// Temperaturen für eine zweite Achse und Säulen über dem Stapel.
        /// </summary>
        public sealed record Jahreszusatz(
            IReadOnlyCollection<string> Gewaehlt = null,
            IReadOnlyList<Jahresreihe> Linien = null,
            IReadOnlyList<Jahresreihe> Temperaturen = null,
            IReadOnlyList<Jahresreihe> Ueber = null,
            string Achse = null)
        {
            /// <summary>Ohne Auswahl steht jede Reihe, sonst nur die gewählten.</summary>
            public bool Steht(string schluessel) => Gewaehlt == null || Gewaehlt.Contains(schluessel);

            /// <summary>
            /// Ob die Linie zu diesem Schlüssel ohne Band gezeichnet wird.
            /// </summary>
            public bool SpanneAus(string schluessel) => Gewaehlt != null && schluessel != null && Gewaehlt.Contains(schluessel + SPANNE_AUS);
        }

        /// <summary>Der Strombedarf zerlegt: direkt genutzt, aus dem Speicher, übrige Deckung, Rest.</summary>
        public sealed record PvBedarfsteile(double Bedarf, double DirektGenutzt, double AusSpeicher, double Uebrig, double Rest)
        {
            /// <summary>
            /// Threshold below which PvBedarfBilanz leaves out the storage and other-coverage
            /// segments.
            /// </summary>
            public const double SCHWELLE = 0.0005;

            /// <summary>
            /// Splits demand in a fixed order: direct use capped at demand, then rest capped at
            /// what remains, then storage from the remainder, and whatever is still left becomes
            /// other coverage. Demand 100, used 60, rest 25 and storage 30 give 60, 25, 15 and 0;
            /// with storage 10 they give 60, 25, 10 and 5.
            /// </summary>
            public static PvBedarfsteile Aus(double strombedarf, double genutzt, double ausSpeicher, double reststrombedarf)
            {
                double bedarf = Positiv(strombedarf);
                double direkt = Math.Min(Positiv(genutzt), bedarf);
                double rest = Math.Min(Positiv(reststrombedarf), bedarf - direkt);
                double speicher = Math.Min(Positiv(ausSpeicher), Positiv(bedarf - direkt - rest));
                return new PvBedarfsteile(bedarf, direkt, speicher, Positiv(bedarf - direkt - rest - speicher), Positiv(rest));
            }
        }

        /// <summary>Der PV-Ertrag zerlegt: direkt genutzt, in den Speicher, Überschuss, Abregelung.</summary>
        public sealed record PvErtragsteile(double Ertrag, double DirektGenutzt, double InSpeicher, double Ueberschuss, double Abregelung)
        {
            /// <summary>
            /// Delegates to PvTeile, so the parts always add up to the clamped yield.
            /// </summary>
            public static PvErtragsteile Aus(double stromproduktion, double genutzt, double abregelung, double inSpeicher)
            {
                PvTeile(stromproduktion, genutzt, abregelung, inSpeicher, out var ertrag, out var direkt, out var speicher, out var ueberschuss, out var abgeregelt);
                return new PvErtragsteile(ertrag, direkt, speicher, ueberschuss, abgeregelt);
            }
        }

        /// <summary>Eine Zeile der Übersichtsbilder: Schlüssel, Name, Stundenwerte und Farbe.</summary>
        public sealed record Uebersichtsposten(string Schluessel, string Name, double[] Kwh, Zeichnung.Farbrolle Rolle);

        /// <summary>
        /// Direct use and the remaining demand are always drawn. Storage and other coverage appear
        /// only above SCHWELLE.
        /// </summary>
        public static Zeichnung.Zeichenmodell PvBedarfBilanz(Simulationsbildsprache s, PvBedarfsteile t)
        {
            var mitSpeicher = t.AusSpeicher > PvBedarfsteile.SCHWELLE;
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_DIREKT_GENUTZT"), t.DirektGenutzt, Zeichnung.Farbrolle.STROM_PV),
            };
            if (mitSpeicher) segmente.Add(new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_AUS_STROMSPEICHER"), t.AusSpeicher, Zeichnung.Farbrolle.STROM_SPEICHER));
            // Other coverage takes SERIE_4 when the storage segment is shown, and the storage
            // color otherwise.
            if (t.Uebrig > PvBedarfsteile.SCHWELLE) segmente.Add(new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UEBRIGE_DECKUNG"), t.Uebrig, mitSpeicher ? Zeichnung.Farbrolle.SERIE_4 : Zeichnung.Farbrolle.STROM_SPEICHER));
            segmente.Add(new ChartRenderer.Bilanzsegment(s.T("UI.VerbleibenderBedarf"), t.Rest, Zeichnung.Farbrolle.REST, bedenkentraeger: true));
            // The total is the clamped demand, which Aus splits completely into the four parts.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMUEB_LBL_STROMBEDARF"), s.Hundert(t.Bedarf), segmente, einheit: MWH_A);
        }

        /// <summary>Der PV-Ertrag aufgeschlüsselt: erst was genutzt wird, dann Speicher, Überschuss und Abregelung.</summary>
        public static Zeichnung.Zeichenmodell PvErtragBilanz(Simulationsbildsprache s, PvErtragsteile t)
        {
            // Direct use and surplus are always drawn. Storage appears above 0.0005 and
            // curtailment when it is positive; the total is the yield.
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_DIREKT_GENUTZT"), t.DirektGenutzt, Zeichnung.Farbrolle.STROM_PV),
            };
            if (t.InSpeicher > 0.0005) segmente.Add(new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_IN_STROMSPEICHER"), t.InSpeicher, Zeichnung.Farbrolle.STROM_SPEICHER));
            segmente.Add(new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_UEBERSCHUSS"), t.Ueberschuss, Zeichnung.Farbrolle.UEBERSCHUSS));
            if (t.Abregelung > 0) segmente.Add(new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_PV_ABREGELUNG"), t.Abregelung, Zeichnung.Farbrolle.REST));
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_PV_ERTRAG"), s.Hundert(t.Ertrag), segmente, einheit: MWH_A);
        }

        /// <summary>
        /// Der PV-Ertrag herleitend: Erzeugung als ganze Säule, dann Abregelung, Speicher und
        /// Überschuss abgezogen; übrig bleibt, was direkt genutzt wird.
        /// </summary>
        public static Zeichnung.Zeichenmodell PvHerleitung(Simulationsbildsprache s, double stromproduktion, double genutzt, double abregelung) =>
            PvHerleitung(s, PvErtragsteile.Aus(stromproduktion, genutzt, abregelung, 0));

        /// <summary>
        /// Steps in order: yield, minus curtailment, minus storage (only above 0.0005), minus
        /// surplus, with direct use as the result. Because PvTeile splits the yield completely, the
        /// steps close on the result.
        /// </summary>
        public static Zeichnung.Zeichenmodell PvHerleitung(Simulationsbildsprache s, PvErtragsteile t)
        {
            var schritte = new List<ChartRenderer.Wasserfallschritt>
            {
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_KACHEL_PV_ERTRAG"), t.Ertrag, ChartRenderer.Wasserfallart.Start, Zeichnung.Farbrolle.STROM_PV),
                new ChartRenderer.Wasserfallschritt(s.T("CHART_LEGENDE_PV_ABREGELUNG"), t.Abregelung, ChartRenderer.Wasserfallart.Abzug),
            };
            if (t.InSpeicher > 0.0005) schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_IN_STROMSPEICHER"), t.InSpeicher, ChartRenderer.Wasserfallart.Abzug));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("CHART_LEGENDE_UEBERSCHUSS"), t.Ueberschuss, ChartRenderer.Wasserfallart.Abzug));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_DIREKT_GENUTZT"), t.DirektGenutzt, ChartRenderer.Wasserfallart.Ergebnis));
            return ChartRenderer.WasserfallModell(s.T("SIMERG_BILD_PV_HERLEITUNG"), MWH_A, schritte);
        }

        /// <summary>
        /// Storage and other coverage come from PvDeckungTeilen. A null split makes the lifted
        /// comparison false, so no storage column appears.
        /// </summary>
        public static Zeichnung.Zeichenmodell PvMonate(Simulationsbildsprache s, double[] bedarf, double[] genutzt, double[] rest, double[] ausSpeicher = null)
        {
            PvDeckungTeilen(bedarf, genutzt, rest, ausSpeicher, out var speicher, out var uebrig);
            var mitSpeicher = speicher?.Sum() > 0.5;
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_DIREKT_GENUTZT"), genutzt, Zeichnung.Farbrolle.STROM_PV);
            if (mitSpeicher) Monatsreihe(reihen, s.T("SIMERG_SEGMENT_AUS_STROMSPEICHER"), speicher, Zeichnung.Farbrolle.STROM_SPEICHER);
            // Other coverage appears only when its sum exceeds 0.5. Its color follows the same
            // storage rule as in PvBedarfBilanz.
            if (uebrig?.Sum() > 0.5) Monatsreihe(reihen, s.T("SIMERG_SEGMENT_UEBRIGE_DECKUNG"), uebrig, mitSpeicher ? Zeichnung.Farbrolle.SERIE_4 : Zeichnung.Farbrolle.STROM_SPEICHER);
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_DECKUNGSRUECKSTAND"), rest, Zeichnung.Farbrolle.REST);
            return Monatsbild(s, reihen, s.T("SIMUEB_LBL_STROMBEDARF"), bedarf);
        }

        /// <summary>Der Strombedarf im Jahresgang: direkt mit PV, aus dem Stromspeicher, übrige Deckung, Rest.</summary>
        public static Zeichnung.Zeichenmodell PvJahr(Simulationsbildsprache s, double[] bedarf, double[] genutzt, double[] rest, bool sortiert = false, Jahreszusatz zusatz = null, double[] ausSpeicher = null)
        {
            // Scales a series' sum to 8760 entries by its length before comparing it with 0.5. A
            // series of 35040 values thus counts a quarter of its sum, and one of 8760 values
            // counts its full sum.
            bool Menge(double[] r) => r != null && r.Sum() * 8760 / Math.Max(1, r.Length) > 0.5;
            PvDeckungTeilen(bedarf, genutzt, rest, ausSpeicher, out var speicher, out var uebrig);
            var mitSpeicher = Menge(speicher);
            // The ZWEITER selection key switches the storage layer and the other-coverage layer
            // together.
            var speicherWahr = zusatz?.Steht(REIHE_ZWEITER) ?? true;
            var stapel = new List<Jahresreihe>();
            // Only the direct-use layer may contribute negatively in the stack.
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_DIREKT_GENUTZT"), genutzt, Zeichnung.Farbrolle.STROM_PV) { DarfNegativBeitragen = true });
            if (mitSpeicher & speicherWahr) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_AUS_STROMSPEICHER"), speicher, Zeichnung.Farbrolle.STROM_SPEICHER));
            if (Menge(uebrig) & speicherWahr) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_UEBRIGE_DECKUNG"), uebrig, mitSpeicher ? Zeichnung.Farbrolle.SERIE_4 : Zeichnung.Farbrolle.STROM_SPEICHER));
            if (zusatz?.Steht(REIHE_REST) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_DECKUNGSRUECKSTAND"), rest, Zeichnung.Farbrolle.REST));
            Jahresreihe bedarfReihe = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("SIMUEB_LBL_STROMBEDARF"), bedarf, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarfReihe, s.T("SIMERG_BILD_PV_JAHR"), sortiert, zusatz);
        }

        /// <summary>Die Stromautarkie im Jahresgang: direkt aus PV, aus dem Speicher, verbleibende Lücke.</summary>
        public static Zeichnung.Zeichenmodell AutarkieJahr(Simulationsbildsprache s, double[] direkt, double[] ausSpeicher, double[] luecke, bool sortiert = false)
        {
            // Three fixed layers without a demand line or selection; Jahresbild drops any layer
            // that is null or empty.
            var stapel = new List<Jahresreihe>
            {
                new Jahresreihe(s.T("CHART_LEGENDE_EIGENVERBRAUCH_DIREKT"), direkt, Zeichnung.Farbrolle.STROM_PV),
                new Jahresreihe(s.T("CHART_LEGENDE_EIGENVERBRAUCH_SPEICHER"), ausSpeicher, Zeichnung.Farbrolle.STROM_SPEICHER),
                new Jahresreihe(s.T("CHART_LEGENDE_AUTARKIELUECKE"), luecke, Zeichnung.Farbrolle.REST),
            };
            return Jahresbild(s, stapel, null, s.T("SIMERG_BILD_AUTARKIE_STROM_JAHR"), sortiert);
        }

        /// <summary>Die Wärmeautarkie im Jahresgang, wie beim Strom: direkt solar, aus dem Speicher, Deckungslücke.</summary>
        public static Zeichnung.Zeichenmodell WaermeAutarkieJahr(Simulationsbildsprache s, SolarWaermeMonate w, bool sortiert = false)
        {
            // Hours beyond an array's end count as zero. The three hourly arrays of w are read
            // without their own null check.
            double Wert(double[] r, int h) => h < r.Length ? r[h] : 0;
            if (w == null) return null;
            var bedarf = w.BedarfStuendlichKwh;
            var direkt = w.DirektStuendlichKwh;
            var speicher = w.SpeicherStuendlichKwh;
            int n = Math.Max(bedarf.Length, Math.Max(direkt.Length, speicher.Length));
            var luecke = new double[n];
            // The gap is formed per hour over the longest array and clamped to 0. Demand 10,
            // direct 4 and storage 3 leave 3.
            for (int h = 0; h < n; h++) luecke[h] = Math.Max(0, Wert(bedarf, h) - Wert(direkt, h) - Wert(speicher, h));

            // Clones are passed so the chart does not share arrays with w.
            var stapel = new List<Jahresreihe> { new Jahresreihe(s.T("CHART_LEGENDE_SOLAR_DIREKT"), (double[])direkt.Clone(), Zeichnung.Farbrolle.WAERME_SOLAR) };
            // The storage layer depends on HatSpeicheranteil, but the gap above subtracts storage
            // values in either case.
            if (w.HatSpeicheranteil) stapel.Add(new Jahresreihe(s.T("CHART_LEGENDE_SOLAR_SPEICHER"), (double[])speicher.Clone(), Zeichnung.Farbrolle.SPEICHERLADUNG));
            stapel.Add(new Jahresreihe(s.T("CHART_LEGENDE_WAERME_DECKUNGSLUECKE"), luecke, Zeichnung.Farbrolle.UNGEDECKT));
            return Jahresbild(s, stapel, null, s.T("SIMERG_BILD_AUTARKIE_WAERME_JAHR"), sortiert);
        }

        /// <summary>
        /// Teilt je Stunde, was nach Direktnutzung und Rest vom Bedarf offen bleibt, in den
        /// Anteil aus dem Speicher und die übrige Deckung.
        /// </summary>
        private static void PvDeckungTeilen(double[] bedarf, double[] genutzt, double[] rest, double[] ausSpeicher, out double[] speicher, out double[] uebrig)
        {
            // Both outputs stay null without demand. Storage stays null when the storage series
            // cannot be averaged onto the demand grid, and then the whole gap goes to other
            // coverage.
            speicher = null;
            uebrig = null;
            if (bedarf == null) return;
            var spitze = Rastermittel(ausSpeicher, bedarf.Length);
            uebrig = new double[bedarf.Length];
            if (spitze != null) speicher = new double[bedarf.Length];
            for (int i = 0; i < bedarf.Length; i++)
            {
                double g = genutzt != null && i < genutzt.Length ? genutzt[i] : 0;
                double r = rest != null && i < rest.Length ? rest[i] : 0;
                // The open gap per hour is demand minus direct use minus rest, clamped to 0.
                // Demand 10, used 6 and rest 1 leave 3; storage 2 then gives storage 2 and other
                // 1, while storage 5 gives 3 and 0.
                double lücke = Math.Max(0, bedarf[i] - g - r);
                if (spitze != null)
                {
                    double s = Math.Min(Math.Max(0, spitze[i]), lücke);
                    speicher[i] = s;
                    lücke -= s;
                }
                uebrig[i] = lücke;
            }
        }

        /// <summary>Eine feinere Reihe aufs Bildraster gemittelt; passt sie nicht auf, gibt es keine.</summary>
        private static double[] Rastermittel(double[] quelle, int ziel)
        {
            // Returns null for a null source or a non-positive target length.
            if (quelle == null || ziel <= 0) return null;
            // For an equal length the source array itself is returned, not a copy.
            if (quelle.Length == ziel) return quelle;
            // A longer source must be a whole multiple of the target. For 35040 values onto 8760,
            // r is 4 and each target value is the mean of four consecutive values.
            if (quelle.Length < ziel || quelle.Length % ziel != 0) return null;
            int r = quelle.Length / ziel;
            var bild = new double[ziel];
            for (int i = 0; i < ziel; i++)
            {
                double s = 0;
                for (int j = 0; j < r; j++) s += quelle[i * r + j];
                bild[i] = s / r;
            }
            return bild;
        }

        /// <summary>
        /// Der Ertrag in seine Wege geteilt: genutzt, in den Speicher, abgeregelt, übrig.
        /// Alles ist auf den Ertrag begrenzt – Rundung erzeugt keine negativen Säulen.
        /// </summary>
        private static void PvTeile(double stromproduktion, double genutztRoh, double abregelungRoh, double inSpeicherRoh, out double ertrag, out double genutzt, out double inSpeicher, out double ueberschuss, out double abregelung)
        {
            // Parts are assigned in order: use capped at yield, curtailment at what remains,
            // storage at what remains after that, and the rest is surplus. Yield 100, use 50,
            // curtailment 30 and storage 40 give 50, 30, 20 and 0.
            ertrag = Positiv(stromproduktion);
            genutzt = Math.Min(Positiv(genutztRoh), ertrag);
            abregelung = Math.Min(Positiv(abregelungRoh), ertrag - genutzt);
            inSpeicher = Math.Min(Positiv(inSpeicherRoh), Positiv(ertrag - genutzt - abregelung));
            // Überschuss ist, was weder genutzt noch gespeichert noch abgeregelt wurde.
            ueberschuss = Math.Max(0, ertrag - genutzt - abregelung - inSpeicher);
        }

        // ---------------- Bausteine ----------------

        /// <summary>
        /// Zieht je Stunde den Überschuss anteilig von den positiven Schichten eines Stapels ab
        /// und gibt die abgezogenen Mengen mit zurück.
        /// </summary>
        public static System.ValueTuple<List<double[]>, double[]> UeberschussAusStapel(IReadOnlyList<double[]> schichten, double[] ueberschuss)
        {
            // Layers are cloned, so the caller's arrays stay unchanged. A null surplus returns
            // these copies with null removed amounts.
            var stapel = (schichten ?? Array.Empty<double[]>()).Select(x => x == null ? null : (double[])x.Clone()).ToList();
            if (ueberschuss == null) return (stapel, null);
            var anteile = new double[ueberschuss.Length];
            for (int h = 0; h < ueberschuss.Length; h++)
            {
                double gesamt = 0;
                foreach (var x in stapel)
                    if (x != null && h < x.Length && x[h] > 0) gesamt += x[h];
                // The removal is the surplus clamped to between 0 and the positive total, and it
                // is split in proportion. Layers 30 and 10 with surplus 20 lose 15 and 5 and keep
                // 15 and 5.
                double ab = Math.Min(Math.Max(ueberschuss[h], 0), gesamt);
                if (ab > 0)
                {
                    anteile[h] = ab;
                    foreach (var x in stapel)
                        if (x != null && h < x.Length && x[h] > 0) x[h] -= ab * x[h] / gesamt;
                }
            }
            // The removed amounts have the surplus length; hours past a layer's end leave that
            // layer untouched.
            return (stapel, anteile);
        }

        /// <summary>
        /// Reihen eines Übersichtsbildes der Wärmeseite: Kopplungen, Erzeuger, Antrieb der
        /// Sorption, zuletzt <see cref="REIHE_UNGEDECKT"/>. Leere Zeilen entfallen.
        /// </summary>
        public static System.Collections.Generic.List<Uebersichtsposten> UebersichtWaermePosten(Simulationsbildsprache s, IEnumerable<Erzeugerreihe> erzeuger, double[] ungedecktKwh, double[] kopplungKaeltemaschineKwh = null, double[] kopplungWaermepumpeKwh = null)
        {
            // Rows in order: the two couplings, then generators in input order with their drive
            // taken out, then the summed drive, then uncovered. Rows without a positive value are
            // left out.
            var posten = new System.Collections.Generic.List<Uebersichtsposten>();
            if (MitMenge(kopplungKaeltemaschineKwh))
                posten.Add(new Uebersichtsposten("KOPPLUNG_KM", s.T("SIM_ERZEUGERNAME_KM_ABWAERME"), kopplungKaeltemaschineKwh, Zeichnung.Farbrolle.KAELTE));
            if (MitMenge(kopplungWaermepumpeKwh))
                posten.Add(new Uebersichtsposten("KOPPLUNG_WP", s.T("SIM_ERZEUGERNAME_WP_KOPPLUNG"), kopplungWaermepumpeKwh, Zeichnung.Farbrolle.KAELTE));
            double[] antrieb = null;
            foreach (var e in erzeuger ?? Enumerable.Empty<Erzeugerreihe>())
            {
                // Generators whose key has no color in ROLLEN_WAERMEERZEUGER are skipped.
                if (e == null || !ROLLEN_WAERMEERZEUGER.TryGetValue(e.Schluessel, out var rolle)) continue;
                // An empty name falls back to the display name for the key.
                posten.Add(new Uebersichtsposten(e.Schluessel, string.IsNullOrEmpty(e.Name) ? Erzeugername(e.Schluessel, s) : e.Name, OhneAntrieb(e.Stunden, e.Antrieb), rolle));
                antrieb = AntriebAddieren(antrieb, e.Antrieb);
            }
            // Der gesamte Antrieb der Sorptionsanlage als eigene Zeile.
            if (MitMenge(antrieb)) posten.Add(new Uebersichtsposten(REIHE_ANTRIEB, AntriebSorptionName(s), antrieb, ROLLE_ANTRIEB_SORPTION));
            if (MitMenge(ungedecktKwh)) posten.Add(new Uebersichtsposten(REIHE_UNGEDECKT, s.T("SIMERG_SEGMENT_UNGEDECKT"), ungedecktKwh, Zeichnung.Farbrolle.UNGEDECKT));
            return posten;
        }

        /// <summary>
        /// Reihen der Strombilanz in Deckungsfolge – gemeinsame Quelle für Säulen,
        /// Gangbilder und Tabellen.
        /// </summary>
        public static System.Collections.Generic.List<Uebersichtsposten> UebersichtStromPosten(Simulationsbildsprache s, double[] pvKwh, double[] bhkwKwh, double[] speicherKwh, double[] netzKwh)
        {
            // A null series means the item is absent. The grid row is always present, with an
            // empty array in place of a null series.
            var posten = new System.Collections.Generic.List<Uebersichtsposten>();
            if (pvKwh != null) posten.Add(new Uebersichtsposten(STROMPOSTEN_PV, s.T("SIM_PHOTOVOLTAIK"), pvKwh, Zeichnung.Farbrolle.STROM_PV));
            if (bhkwKwh != null) posten.Add(new Uebersichtsposten(STROMPOSTEN_BHKW, s.T("SIM_ERZEUGERNAME_BHKW"), bhkwKwh, Zeichnung.Farbrolle.STROM_BHKW));
            if (speicherKwh != null) posten.Add(new Uebersichtsposten(STROMPOSTEN_SPEICHER, s.T("SIM_STROMSPEICHER"), speicherKwh, Zeichnung.Farbrolle.STROM_SPEICHER));
            posten.Add(new Uebersichtsposten(STROMPOSTEN_NETZ, s.T("SIMUEB_LEGENDE_NETZBEZUG"), netzKwh ?? Array.Empty<double>(), Zeichnung.Farbrolle.REST));
            // The whole list, grid row included, is ordered by Deckungsfolge.STROM.
            return Deckungsfolge.Ordnen(posten, p => p.Schluessel, Deckungsfolge.STROM);
        }

        /// <summary>Reihen der Kälteanlagen-Bilanz; leere Zeilen entfallen.</summary>
        public static System.Collections.Generic.List<Uebersichtsposten> UebersichtKaeltePosten(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten)
        {
            // Items whose MWh value is not positive, NaN included, are skipped. Name and color
            // come from the key-based overloads, not from Bezeichner or Folge.
            var liste = new System.Collections.Generic.List<Uebersichtsposten>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlagePosten>())
            {
                if (p == null || !(p.Mwh > 0)) continue;
                liste.Add(new Uebersichtsposten(p.Schluessel, KaelteanlagePostenName(s, p.Schluessel), p.Kwh, KaelteanlagePostenRolle(p.Schluessel)));
            }
            return liste;
        }

        /// <summary>
        /// Rows without a positive hourly value are skipped before their monthly sum is formed.
        /// </summary>
        public static Zeichnung.Zeichenmodell UebersichtMonate(Simulationsbildsprache s, IEnumerable<Uebersichtsposten> posten, string bedarfName, double[] bedarfKwh)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var p in posten ?? Enumerable.Empty<Uebersichtsposten>())
            {
                if (p == null || !MitMenge(p.Kwh)) continue;
                Monatsreihe(reihen, p.Name, p.Kwh, p.Rolle);
            }
            return Monatsbild(s, reihen, bedarfName, bedarfKwh);
        }

        /// <summary>
        /// Each row is switched by its own key; a row without a positive value never reaches the
        /// stack.
        /// </summary>
        public static Zeichnung.Zeichenmodell UebersichtJahr(Simulationsbildsprache s, IEnumerable<Uebersichtsposten> posten, string bedarfName, double[] bedarfKwh, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            foreach (var p in posten ?? Enumerable.Empty<Uebersichtsposten>())
            {
                if (p == null || !MitMenge(p.Kwh)) continue;
                if (zusatz?.Steht(p.Schluessel) ?? true)
                    // Nur die PV-Reihe darf im Stapel negativ beitragen.
                    stapel.Add(new Jahresreihe(p.Name, p.Kwh, p.Rolle) { DarfNegativBeitragen = p.Schluessel == STROMPOSTEN_PV });
            }
            // The demand line needs a non-empty series and a selected SUMME.
            Jahresreihe bedarfReihe = bedarfKwh is { Length: > 0 } && (zusatz?.Steht(REIHE_SUMME) ?? true) ? new Jahresreihe(bedarfName, bedarfKwh, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarfReihe, sortiert: sortiert, zusatz: zusatz);
        }

        /// <summary>Hat die Reihe einen positiven Wert? Leere Zeilen kommen nicht ins Bild.</summary>
        private static bool MitMenge(double[] werte)
        {
            // Returns true at the first strictly positive value; all-zero, negative or NaN series
            // give false.
            if (werte == null) return false;
            foreach (var x in werte) if (x > 0) return true;
            return false;
        }

        /// <summary>
        /// A non-null name at index k wins. Otherwise the display text comes from
        /// Warnkriterien.KanalAnzeige.
        /// </summary>
        private static string Kanalname(IReadOnlyList<string> namen, int k)
        {
            if (namen != null && k < namen.Count && namen[k] != null) return namen[k];
            return Warnkriterien.KanalAnzeige(k);
        }

        /// <summary>
        /// Monatssäulen aus Jahresreihen: der Stapel, darüber die weiteren Säulen, der Bedarf
        /// als Linie.
        /// </summary>
        public static Zeichnung.Zeichenmodell GangMonate(Simulationsbildsprache s, string titel, IEnumerable<Jahresreihe> stapel, Jahresreihe bedarf, IEnumerable<Jahresreihe> ueber = null)
        {
            // Stacked series come first and the extra series after them, both as columns in that
            // order.
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var p in stapel ?? Enumerable.Empty<Jahresreihe>()) if (p != null) Monatsreihe(reihen, p.Name, p.Werte, p.Rolle);
            foreach (var p in ueber ?? Enumerable.Empty<Jahresreihe>()) if (p != null) Monatsreihe(reihen, p.Name, p.Werte, p.Rolle);
            // The demand line appears only when it has values. A null title falls back to the
            // general monthly title.
            var verbrauch = bedarf?.Werte is { Length: > 0 } ? new ChartRenderer.Reihe(bedarf.Name, ChartRenderer.MonatsSummenMWh(bedarf.Werte), bedarf.Rolle) : null;
            return ChartRenderer.SaeulenstapelModell(titel ?? s.T("SIMERG_BILD_MONATE"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), verbrauch);
        }

        /// <summary>
        /// Eine feinere Reihe aus ganzen Vielfachen von 8760 Werten auf Stundenmittel gebracht;
        /// alles andere bleibt unverändert.
        /// </summary>
        public static double[] ZuStunden(double[] werte)
        {
            // Series that are null, of at most 8760 values, or not a whole multiple of 8760 come
            // back unchanged; an array of exactly 8760 is the same instance.
            if (werte == null || werte.Length <= 8760 || werte.Length % 8760 != 0) return werte;
            int f = werte.Length / 8760;
            var std = new double[8760];
            // Sums each group of f consecutive values into one hour and then divides by f. For
            // 35040 values, f is 4 and each hour holds the mean of four values.
            for (int i = 0; i < werte.Length; i++) std[i / f] += werte[i];
            for (int h = 0; h < 8760; h++) std[h] /= f;
            return std;
        }

        /// <summary>
        /// The demand line is drawn only for a non-empty series. Every chart built here uses the
        /// general monthly title.
        /// </summary>
        private static Zeichnung.Zeichenmodell Monatsbild(Simulationsbildsprache s, List<ChartRenderer.Reihe> reihen, string bedarfName, double[] bedarf)
        {
            var verbrauch = bedarf is { Length: > 0 } ? new ChartRenderer.Reihe(bedarfName, ChartRenderer.MonatsSummenMWh(bedarf), Zeichnung.Farbrolle.BEDARF) : null;
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_MONATE"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), verbrauch);
        }

        /// <summary>
        /// Alle übrigen Wärmeerzeuger stundenweise addiert – ohne den mit dem genannten Schlüssel.
        /// </summary>
        public static double[] Andere(IEnumerable<Erzeugerreihe> erzeuger, string schluessel)
        {
            // Sums the hourly series of every known generator except the named key. The first
            // non-null series sets the length.
            double[] andere = null;
            foreach (var e in erzeuger ?? Enumerable.Empty<Erzeugerreihe>())
            {
                if (e == null || e.Schluessel == schluessel || !ROLLEN_WAERMEERZEUGER.ContainsKey(e.Schluessel)) continue;
                var t = e.Stunden;
                if (t == null) continue;
                andere ??= new double[t.Length];
                // Later series add only up to that length: a longer one is cut, and a shorter one
                // fills only its first hours.
                for (int i = 0; i < Math.Min(t.Length, andere.Length); i++) andere[i] += t[i];
            }
            return andere;
        }

        /// <summary>
        /// Adds the raw segment values; callers have already clamped them.
        /// </summary>
        private static double Summe(List<ChartRenderer.Bilanzsegment> segmente)
        {
            double s = 0;
            foreach (var x in segmente) s += x.Wert;
            return s;
        }

        /// <summary>
        /// Null or empty series add no column, so callers can pass optional series straight in.
        /// </summary>
        private static void Monatsreihe(List<ChartRenderer.Reihe> reihen, string name, double[] stunden, Zeichnung.Farbrolle rolle)
        {
            if (stunden == null || stunden.Length == 0) return;
            reihen.Add(new ChartRenderer.Reihe(name, ChartRenderer.MonatsSummenMWh(stunden), rolle));
        }

        // ---------------- Strom aufgeschlüsselt ----------------

        /// <summary>Der Viertelstundenverlauf zu Stunden gemittelt.</summary>
        private static double[] ViertelZuStunden(double[] viertelstundenKw)
        {
            // Integer division drops one to three trailing values. 35040 values give 8760 hours,
            // and quarter-hours 4, 4, 8 and 8 give 6.
            int n = viertelstundenKw.Length / 4;
            var std = new double[n];
            for (int i = 0; i < n; i++) std[i] = (viertelstundenKw[4 * i] + viertelstundenKw[4 * i + 1] + viertelstundenKw[4 * i + 2] + viertelstundenKw[4 * i + 3]) / 4.0;
            return std;
        }

        // ---------------- Kälteseite ----------------

        /// <summary>Der Anzeigename einer Kältebalken-Reihe nach ihrem Schlüssel.</summary>
        public static string KaelteanlagePostenName(Simulationsbildsprache s, string schluessel)
        {
            // Unknown keys come back as they are, and null becomes an empty string.
            return schluessel switch
            {
                "KAELTEMASCHINE" => s.T("SIMERG_SEGMENT_KAELTEMASCHINEN"),
                "WP_KUEHLBETRIEB" => s.T("SIMERG_SEGMENT_WP_KUEHLBETRIEB"),
                "FREIE_KUEHLUNG" => s.T("SIMERG_SEGMENT_FREIE_KUEHLUNG"),
                STROMPOSTEN_SPEICHER => s.T("SIMERG_SEGMENT_KAELTESPEICHER"),
                "KOPPLUNG" => s.T("CHART_LEGENDE_KAELTE_KOPPLUNG"),
                "SORPTION" => s.T("SIMERG_SEGMENT_SORPTION"),
                "DEZENTRAL" => s.T("CHART_LEGENDE_KAELTE_DEZENTRAL"),
                REIHE_UNGEDECKT => s.T("SIMERG_SEGMENT_UNGEDECKT"),
                _ => schluessel ?? "",
            };
        }

        /// <summary>Die Farbe einer Kältebalken-Reihe nach ihrem Schlüssel.</summary>
        public static Zeichnung.Farbrolle KaelteanlagePostenRolle(string schluessel)
        {
            // Unknown keys fall back to the rest color.
            return schluessel switch
            {
                "KAELTEMASCHINE" => Zeichnung.Farbrolle.KAELTE,
                "WP_KUEHLBETRIEB" => Zeichnung.Farbrolle.WAERME_WP,
                "FREIE_KUEHLUNG" => Zeichnung.Farbrolle.UMWELTWAERME,
                STROMPOSTEN_SPEICHER => Zeichnung.Farbrolle.SPEICHER_1,
                "KOPPLUNG" => Zeichnung.Farbrolle.SERIE_4,
                "SORPTION" => Zeichnung.Farbrolle.SERIE_5,
                "DEZENTRAL" => Zeichnung.Farbrolle.KAELTE_DEZENTRAL,
                REIHE_UNGEDECKT => Zeichnung.Farbrolle.UNGEDECKT,
                _ => Zeichnung.Farbrolle.REST,
            };
        }

        /// <summary>Der Name eines Kältebalken-Postens: seine Bezeichnung, sonst der Name nach dem Schlüssel.</summary>
        public static string KaelteanlagePostenName(Simulationsbildsprache s, SimulationErgebnisCtrl.KaelteanlagePosten p) =>
            string.IsNullOrEmpty(p?.Bezeichner) ? KaelteanlagePostenName(s, p?.Schluessel) : p.Bezeichner;

        /// <summary>Die Farbe eines Kältebalken-Postens. Mehrere Anlagen derselben Art bekommen je eine eigene Farbe nach ihrer Folge.</summary>
        public static Zeichnung.Farbrolle KaelteanlagePostenRolle(SimulationErgebnisCtrl.KaelteanlagePosten p)
        {
            // A null item gets the rest color, and a negative Folge counts as 0.
            if (p == null) return Zeichnung.Farbrolle.REST;
            // Colors cycle through the palette of the key by Folge modulo its length; with five
            // entries, Folge 5 reuses the first color.
            int k = Math.Max(0, p.Folge);
            return p.Schluessel switch
            {
                "KAELTEMASCHINE" => ROLLEN_KAELTEMASCHINEN_STROM[k % ROLLEN_KAELTEMASCHINEN_STROM.Length],
                "WP_KUEHLBETRIEB" => ROLLEN_WP_KUEHLBETRIEB[k % ROLLEN_WP_KUEHLBETRIEB.Length],
                "KOPPLUNG" => ROLLEN_KOPPLUNG[k % ROLLEN_KOPPLUNG.Length],
                "SORPTION" => ROLLEN_SORPTION[k % ROLLEN_SORPTION.Length],
                _ => KaelteanlagePostenRolle(p.Schluessel),
            };
        }

        /// <summary>
        /// Five-color cycle for heat pumps in cooling mode, starting with the heat-pump color.
        /// </summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_WP_KUEHLBETRIEB =
        {
            Zeichnung.Farbrolle.WAERME_WP, Zeichnung.Farbrolle.SERIE_2, Zeichnung.Farbrolle.SERIE_3,
            Zeichnung.Farbrolle.SERIE_6, Zeichnung.Farbrolle.SERIE_1,
        };

        /// <summary>
        /// Five-color cycle for couplings, used both by Folge and by the running counter in
        /// KaeltestromPosten.
        /// </summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_KOPPLUNG =
        {
            Zeichnung.Farbrolle.SERIE_4, Zeichnung.Farbrolle.SERIE_6, Zeichnung.Farbrolle.SERIE_2,
            Zeichnung.Farbrolle.SERIE_3, Zeichnung.Farbrolle.SERIE_1,
        };

        /// <summary>
        /// Five-color cycle for sorption machines.
        /// </summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_SORPTION =
        {
            Zeichnung.Farbrolle.SERIE_5, Zeichnung.Farbrolle.SERIE_3, Zeichnung.Farbrolle.SERIE_1,
            Zeichnung.Farbrolle.SERIE_6, Zeichnung.Farbrolle.SERIE_2,
        };

        /// <summary>Mehrere Kältemaschinen auf dem Balken – die erste in der Kältefarbe.</summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_KAELTEMASCHINEN_STROM =
        {
            Zeichnung.Farbrolle.KAELTE, Zeichnung.Farbrolle.SERIE_1, Zeichnung.Farbrolle.SERIE_2,
            Zeichnung.Farbrolle.SERIE_3, Zeichnung.Farbrolle.SERIE_6,
        };
        /// <summary>Die Brennstoffe der zugeführten Energie, der erste in der Brennstofffarbe.</summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_BRENNSTOFF =
        {
            Zeichnung.Farbrolle.BRENNSTOFF, Zeichnung.Farbrolle.SERIE_1, Zeichnung.Farbrolle.SERIE_2,
            Zeichnung.Farbrolle.SERIE_3, Zeichnung.Farbrolle.SERIE_4, Zeichnung.Farbrolle.SERIE_5,
            Zeichnung.Farbrolle.SERIE_6,
        };
        /// <summary>
        /// Six storage colors, assigned by the position of each fill-level curve.
        /// </summary>
        private static readonly Zeichnung.Farbrolle[] ROLLEN_KAELTESPEICHER =
        {
            Zeichnung.Farbrolle.SPEICHER_1, Zeichnung.Farbrolle.SPEICHER_2, Zeichnung.Farbrolle.SPEICHER_3,
            Zeichnung.Farbrolle.SPEICHER_4, Zeichnung.Farbrolle.SPEICHER_5, Zeichnung.Farbrolle.SPEICHER_6,
        };

        /// <summary>Die Kälteanlagen-Bilanz aufgeschlüsselt: woher die Kälte kam und was ungedeckt blieb.</summary>
        public static Zeichnung.Zeichenmodell KaelteanlageBilanz(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten) =>
            Kaeltedeckungsbalken(s, posten, s.T("SIMERG_BILD_KAELTEDECKUNG_ERZEUGER"));

        /// <summary>Derselbe Hundert-Prozent-Balken mit dem Titel der Übersicht.</summary>
        public static Zeichnung.Zeichenmodell UebersichtKaelteBilanz(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten) =>
            Kaeltedeckungsbalken(s, posten, s.T("SIMERG_BILD_KAELTEDECKUNG"));

        /// <summary>
        /// Items whose MWh value is not positive are skipped. The uncovered item is flagged with
        /// bedenkentraeger, and the total is the sum of the drawn segments.
        /// </summary>
        private static Zeichnung.Zeichenmodell Kaeltedeckungsbalken(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten, string titel)
        {
            var segmente = new List<ChartRenderer.Bilanzsegment>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlagePosten>())
            {
                if (p == null || !(p.Mwh > 0)) continue;
                segmente.Add(new ChartRenderer.Bilanzsegment(KaelteanlagePostenName(s, p), p.Mwh, KaelteanlagePostenRolle(p), bedenkentraeger: p.Schluessel == REIHE_UNGEDECKT));
            }
            return ChartRenderer.BilanzbalkenModell(titel, s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>Die Kältemaschinen aufgeschlüsselt: erzeugte Kälte gegen Verdichter-, Hilfs- und Taktstrom.</summary>
        public static Zeichnung.Zeichenmodell KaelteanlageProduktion(Simulationsbildsprache s, double kaelteMwh, double verdichterMwh, double hilfsstromMwh, double taktstromMwh)
        {
            // Two categories, cold and electricity. Each series carries a value only in its own
            // column, so cold stands alone and the three electricity parts stack into the second
            // column.
            var reihen = new List<ChartRenderer.Reihe>
            {
                new ChartRenderer.Reihe(s.T("SIMERG_KACHEL_KAELTEERZEUGUNG"), new[] { Positiv(kaelteMwh), 0.0 }, Zeichnung.Farbrolle.KAELTE),
                new ChartRenderer.Reihe(s.T("SIMERG_SEGMENT_VERDICHTERSTROM"), new[] { 0.0, Positiv(verdichterMwh) }, Zeichnung.Farbrolle.STROM),
                new ChartRenderer.Reihe(Auswertungstexte.Sim.UebHilfsstrom, new[] { 0.0, Positiv(hilfsstromMwh) }, Zeichnung.Farbrolle.SERIE_6),
                new ChartRenderer.Reihe(Auswertungstexte.Sim.UebTaktstrom, new[] { 0.0, Positiv(taktstromMwh) }, Zeichnung.Farbrolle.VERLUST),
            };
            var posten = new[] { s.T("SIMUEB_KAELTE_SP_KAELTE"), s.T("SIMERG_GRP_STROM") };
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_KAELTE_STROM"), "MWh", reihen, posten, posten, null);
        }

        /// <summary>
        /// Items whose MWh value is not positive are skipped. The demand line appears only for a
        /// non-empty series.
        /// </summary>
        public static Zeichnung.Zeichenmodell KaelteanlageMonate(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten, double[] bedarfKwh)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlagePosten>())
            {
                if (p == null || !(p.Mwh > 0)) continue;
                Monatsreihe(reihen, KaelteanlagePostenName(s, p), p.Kwh, KaelteanlagePostenRolle(p));
            }
            ChartRenderer.Reihe bedarf = bedarfKwh == null || bedarfKwh.Length == 0 ? null : new ChartRenderer.Reihe(s.T("CHART_LEGENDE_KAELTEBEDARF"), ChartRenderer.MonatsSummenMWh(bedarfKwh), Zeichnung.Farbrolle.BEDARF);
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_KAELTE_MONATE_ERZEUGER"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), bedarf);
        }

        /// <summary>
        /// Layers are switched by each item's Reihe key. The demand series is passed even when
        /// empty, and Jahresbild drops it then.
        /// </summary>
        public static Zeichnung.Zeichenmodell KaelteanlageJahr(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlagePosten> posten, double[] bedarfKwh, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlagePosten>())
            {
                if (p == null || !(p.Mwh > 0)) continue;
                if (zusatz?.Steht(p.Reihe) ?? true) stapel.Add(new Jahresreihe(KaelteanlagePostenName(s, p), p.Kwh, KaelteanlagePostenRolle(p)));
            }
            Jahresreihe bedarfReihe = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_KAELTEBEDARF"), bedarfKwh, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarfReihe, s.T("SIMERG_BILD_KAELTEANLAGE_JAHR"), sortiert, zusatz);
        }

        /// <summary>Die Stromreihen der Kälteanlagen – gemeinsame Quelle für Bild und Tabelle.</summary>
        public static List<Jahresreihe> KaeltestromPosten(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlageStromPosten> posten)
        {
            // Machines and couplings each keep their own color counter, so machine, coupling,
            // machine gives KAELTE, SERIE_4 and SERIE_1. Only null items are skipped, so empty
            // ones still advance a counter.
            var reihen = new List<Jahresreihe>();
            int maschine = 0;
            int koppe = 0;
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlageStromPosten>())
            {
                if (p == null) continue;
                reihen.Add(new Jahresreihe(KaeltestromPostenName(s, p), p.Kwh, p.Schluessel == "KOPPLUNG" ? ROLLEN_KOPPLUNG[koppe++ % ROLLEN_KOPPLUNG.Length] : KaeltestromPostenRolle(p.Schluessel, ref maschine)));
            }
            return reihen;
        }

        /// <summary>
        /// Cycle current and decentral items always use fixed texts. A coupling without a label
        /// uses the coupling text, and any other item uses its label, or the key-based name when
        /// there is no label.
        /// </summary>
        public static string KaeltestromPostenName(Simulationsbildsprache s, SimulationErgebnisCtrl.KaelteanlageStromPosten p) =>
            p?.Schluessel switch
            {
                "TAKTSTROM" => s.T("UI.Taktstrom"),
                "DEZENTRAL" => s.T("CHART_LEGENDE_KAELTE_DEZENTRAL"),
                "KOPPLUNG" when string.IsNullOrEmpty(p.Bezeichner) => s.T("CHART_LEGENDE_KAELTE_KOPPLUNG"),
                _ => string.IsNullOrEmpty(p?.Bezeichner) ? KaelteanlagePostenName(s, p?.Schluessel) : p.Bezeichner,
            };

        /// <summary>
        /// Only machine keys advance the shared counter. Cycle current takes the loss color, and
        /// every other key uses its key-based color.
        /// </summary>
        private static Zeichnung.Farbrolle KaeltestromPostenRolle(string schluessel, ref int maschine)
        {
            switch (schluessel)
            {
                case "KAELTEMASCHINE":
                    return ROLLEN_KAELTEMASCHINEN_STROM[maschine++ % ROLLEN_KAELTEMASCHINEN_STROM.Length];
                case "TAKTSTROM":
                    return Zeichnung.Farbrolle.VERLUST;
                default:
                    return KaelteanlagePostenRolle(schluessel);
            }
        }

        /// <summary>Die Kältespeicher-Füllstände als Jahresgang – je Speicher eine Kurve.</summary>
        public static Zeichnung.Zeichenmodell KaelteanlageSpeicherFuellstand(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteanlageSpeicherZeile> speicher)
        {
            // Empty curves are skipped, and the color index counts only curves already added, so a
            // skipped storage uses no color. Curves are cloned; with none left the result is null.
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var sp in speicher ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteanlageSpeicherZeile>())
            {
                if (sp?.FuellstandKwh == null || sp.FuellstandKwh.Length == 0) continue;
                reihen.Add(new ChartRenderer.Reihe(sp.Bezeichner, (double[])sp.FuellstandKwh.Clone(), ROLLEN_KAELTESPEICHER[reihen.Count % ROLLEN_KAELTESPEICHER.Length]));
            }
            if (reihen.Count == 0) return null;
            return ChartRenderer.JahresgangModell(s.T("SIMERG_BILD_KAELTESPEICHER_FUELLSTAND"), reihen, s.T("CHART_ACHSE_MONAT"), s.T("CHART_ACHSE_SPEICHER_KWH"),
                true, null, null, null, null, null);
        }
    }
}
