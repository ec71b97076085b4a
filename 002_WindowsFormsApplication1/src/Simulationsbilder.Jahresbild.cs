/*
 * Builds the shared annual chart and the demand charts per heat channel, cold origin and
 * electricity. Every annual builder in the class hands its stacked layers, demand line and
 * Jahreszusatz to Jahresbild. Jahresbild turns them into stacked columns, lines on the main axis
 * and, only in the unsorted chart, temperature lines on a second axis. The channel charts take
 * their hourly values through a delegate per channel index, and the cold charts leave out the
 * "davon" items, which only break down another item.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das gemeinsame Jahresbild der Simulationen und die Bilder des Bedarfs je Kanal,
    /// Kälteherkunft und Strom.
    /// </summary>
    public static partial class Simulationsbilder
    {
        /// <summary>
        /// Das Jahresbild: der Stapel als Säulen, der Bedarf und weitere Linien darüber,
        /// Temperaturen im ungeordneten Bild auf einer zweiten Achse.
        /// </summary>
        public static Zeichnung.Zeichenmodell Jahresbild(Simulationsbildsprache s, IEnumerable<Jahresreihe> stapel, Jahresreihe bedarf, string titel = null, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            // Layers without values are skipped; the rest keep their DarfNegativBeitragen flag as
            // columns.
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var r in stapel ?? Enumerable.Empty<Jahresreihe>())
            {
                var w = r?.Werte;
                if (w == null || w.Length == 0) continue;
                reihen.Add(new ChartRenderer.Reihe(r.Name, r.Werte, r.Rolle, ChartRenderer.Stapelart.Saeule)
                {
                    DarfNegativBeitragen = r.DarfNegativBeitragen,
                });
            }
            // Extra columns from the Jahreszusatz follow the stack; they never carry the
            // negative-contribution flag.
            foreach (var r in zusatz?.Ueber ?? Array.Empty<Jahresreihe>())
            {
                var w = r?.Werte;
                if (w != null && w.Length > 0) reihen.Add(new ChartRenderer.Reihe(r.Name, r.Werte, r.Rolle, ChartRenderer.Stapelart.Saeule));
            }
            var ueber = new List<ChartRenderer.Reihe>();
            // The demand becomes a solid line of width 2. Its band setting is looked up under its
            // own key, or under SUMME when it has none.
            var verbrauch = bedarf?.Werte;
            if (verbrauch != null && verbrauch.Length > 0)
                ueber.Add(new ChartRenderer.Reihe(bedarf.Name, bedarf.Werte, bedarf.Rolle, ChartRenderer.Stapelart.Keine, ChartRenderer.Strichart.Durchgezogen, 2)
                {
                    OhneBand = zusatz?.SpanneAus(bedarf.Schluessel ?? REIHE_SUMME) ?? false,
                });
            // Further lines follow the demand and may be dashed; each asks SpanneAus under its own
            // key.
            foreach (var r in zusatz?.Linien ?? Array.Empty<Jahresreihe>())
                if (r?.Werte != null && r.Werte.Length > 0) ueber.Add(Linie(r, zusatz));
            // Temperaturen bekommen nur im ungeordneten Bild eine zweite Achse.
            List<ChartRenderer.Reihe> zweiteAchse = null;
            // In the sorted chart temperatures are dropped entirely; in the unsorted chart empty
            // temperature series are filtered out.
            if (!sortiert && zusatz?.Temperaturen is { Count: > 0 } temperaturen)
                zweiteAchse = temperaturen.Where(t => { var w = t?.Werte; return w != null && w.Length > 0; }).Select(t => Linie(t, zusatz)).ToList();
            // The second axis and its title are passed only when at least one temperature line
            // remains. The axis title is zusatz.Achse or the temperature text.
            bool zweiteMitteilen = zweiteAchse != null && zweiteAchse.Count > 0;
            // A null title falls back to the general annual title, and the sorted flag picks the
            // sorted axis.
            return ChartRenderer.ErzeugerStapelModell(titel ?? s.T("SIMERG_BILD_JAHR"), reihen, ueber,
                null, s.T("CHART_ACHSE_LEISTUNG"),
                sortiert ? ChartRenderer.Achse.Sortiert : ChartRenderer.Achse.Grundachse,
                sortiert,
                zweiteMitteilen ? zweiteAchse : null,
                zweiteMitteilen ? zusatz.Achse ?? s.T("CHART_ACHSE_TEMPERATUR") : null,
                null, null);
        }

        /// <summary>Eine Linie über dem Stapel, gestrichelt oder durchgezogen, auf Wunsch ohne Band.</summary>
        private static ChartRenderer.Reihe Linie(Jahresreihe r, Jahreszusatz zusatz = null) =>
            new ChartRenderer.Reihe(r.Name, r.Werte, r.Rolle, ChartRenderer.Stapelart.Keine, r.Gestrichelt ? ChartRenderer.Strichart.Gestrichelt : ChartRenderer.Strichart.Durchgezogen, 2)
            {
                OhneBand = zusatz?.SpanneAus(r.Schluessel) ?? false,
            };

        /// <summary>Der Wärmebedarf je Bedarfsart (Kanal) als Hundert-Prozent-Balken.</summary>
        public static Zeichnung.Zeichenmodell BedarfKanalBilanz(Simulationsbildsprache s, IReadOnlyList<double> kanalMwh, IReadOnlyList<string> kanalnamen)
        {
            // Walks the heat channels in Kanal.KANAELE_WAERME order. Missing or non-positive
            // channel values give no segment.
            var segmente = new List<ChartRenderer.Bilanzsegment>();
            foreach (int k in Kanal.KANAELE_WAERME)
            {
                double v = kanalMwh != null && k < kanalMwh.Count ? Positiv(kanalMwh[k]) : 0;
                // The channel color cycles through three entries by index modulo 3, so channel 3
                // reuses the color of channel 0.
                if (v > 0) segmente.Add(new ChartRenderer.Bilanzsegment(Kanalname(kanalnamen, k), v, R_KANAL[k % R_KANAL.Length]));
            }
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_WAERME_JE_BEDARFSART"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>Die Stundenreihe je Wärmekanal als Monatssäule, die Summe als Linie.</summary>
        public static Zeichnung.Zeichenmodell BedarfKanalMonate(Simulationsbildsprache s, Func<int, double[]> kanalStunden, IReadOnlyList<string> kanalnamen, double[] summe)
        {
            // Channels whose hourly sum is not positive are left out; a null delegate gives only
            // the total line.
            var reihen = new List<ChartRenderer.Reihe>();
            if (kanalStunden != null)
                foreach (int k in Kanal.KANAELE_WAERME)
                {
                    var std = kanalStunden(k);
                    if (std != null && std.Sum() > 0) Monatsreihe(reihen, Kanalname(kanalnamen, k), std, R_KANAL[k % R_KANAL.Length]);
                }
            // The total line appears only for a non-empty series.
            var bedarf = summe == null || summe.Length == 0 ? null : new ChartRenderer.Reihe(s.T("CHART_LEGENDE_SUMME_WAERMEBEDARF"), ChartRenderer.MonatsSummenMWh(summe), Zeichnung.Farbrolle.BEDARF);
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_MONATE_BEDARFSART"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), bedarf);
        }

        /// <summary>Die Stunden je Wärmekanal im Jahresgang, die Summe als Bedarf.</summary>
        public static Zeichnung.Zeichenmodell BedarfKanalJahr(Simulationsbildsprache s, Func<int, double[]> kanalStunden, IReadOnlyList<string> kanalnamen, double[] summe, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            // A channel enters the stack only if its hourly sum is positive and its KANAL_ key is
            // selected, e.g. "KANAL_2".
            var stapel = new List<Jahresreihe>();
            if (kanalStunden != null)
                foreach (int k in Kanal.KANAELE_WAERME)
                {
                    var std = kanalStunden(k);
                    if (std != null && std.Sum() > 0 && (zusatz?.Steht(REIHE_KANAL + k.ToString()) ?? true)) stapel.Add(new Jahresreihe(Kanalname(kanalnamen, k), std, R_KANAL[k % R_KANAL.Length]));
                }
            // The total is passed even when empty; Jahresbild then draws no line.
            Jahresreihe bedarf = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_SUMME_WAERMEBEDARF"), summe, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarf, s.T("SIMERG_BILD_JAHR_BEDARFSART"), sortiert, zusatz);
        }

        /// <summary>Der Kältebedarf aufgeschlüsselt: Gebäude, Lastgang, Profil und was übrig bleibt.</summary>
        public static Zeichnung.Zeichenmodell BedarfKaelteBilanz(Simulationsbildsprache s, double gebaeude, double lastgang, double profil, double gesamt)
        {
            // The three known parts come first; whatever the total exceeds them by becomes the
            // other part.
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_KAELTE_GEBAEUDE"), Positiv(gebaeude), Zeichnung.Farbrolle.SERIE_3),
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_KAELTE_LASTGANG"), Positiv(lastgang), Zeichnung.Farbrolle.SERIE_6),
                new ChartRenderer.Bilanzsegment(s.T("CHART_LEGENDE_KAELTE_PROFIL"), Positiv(profil), Zeichnung.Farbrolle.SERIE_5),
            };
            // Total 100 with parts 40, 30 and 20 leaves 10 as other; a gap of 0.0005 or less adds
            // no segment.
            double rest = Positiv(gesamt) - Summe(segmente);
            if (rest > 0.0005) segmente.Add(new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UEBRIGE"), rest, Zeichnung.Farbrolle.KAELTE));
            // Zero parts are removed after the rest is formed, so the bar total is the sum of the
            // positive parts.
            segmente.RemoveAll(x => !(x.Wert > 0));
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_KAELTE_JE_BEDARFSART"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>Der Anzeigename einer Kältebedarfs-Herkunft nach ihrem Schlüssel.</summary>
        public static string KaelteherkunftName(Simulationsbildsprache s, string schluessel) => schluessel switch
        {
            "GEBAEUDE" => s.T("CHART_LEGENDE_KAELTE_GEBAEUDE"),
            "LASTGANG" => s.T("CHART_LEGENDE_KAELTE_LASTGANG"),
            "PROFIL" => s.T("CHART_LEGENDE_KAELTE_PROFIL"),
            "UEBRIGE" => s.T("SIMERG_SEGMENT_UEBRIGE"),
            "DEZENTRAL" => s.T("SIMERG_LBL_KAELTE_DAVON_DEZENTRAL"),
            "RAUM" => s.T("SIMERG_LBL_KAELTE_DAVON_RAUM"),
            "PROZESS" => s.T("SIMERG_LBL_KAELTE_DAVON_PROZESS"),
            _ => schluessel ?? "",
        };

        /// <summary>
        /// Only the three origin keys have their own colors; every other key draws in the cold
        /// color.
        /// </summary>
        private static Zeichnung.Farbrolle KaelteherkunftRolle(string schluessel) => schluessel switch
        {
            "GEBAEUDE" => Zeichnung.Farbrolle.SERIE_3,
            "LASTGANG" => Zeichnung.Farbrolle.SERIE_6,
            "PROFIL" => Zeichnung.Farbrolle.SERIE_5,
            _ => Zeichnung.Farbrolle.KAELTE,
        };

        /// <summary>Der Kältebedarf nach Herkunft als Hundert-Prozent-Balken; „davon“-Posten zählen nicht mit.</summary>
        public static Zeichnung.Zeichenmodell BedarfKaelteHerkunft(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteherkunftPosten> posten)
        {
            // Items marked Davon are skipped, since they break down another item and would
            // otherwise be counted twice; non-positive items are skipped as well.
            var segmente = new List<ChartRenderer.Bilanzsegment>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteherkunftPosten>())
                if (p != null && !p.Davon && p.Mwh > 0) segmente.Add(new ChartRenderer.Bilanzsegment(KaelteherkunftName(s, p.Schluessel), p.Mwh, KaelteherkunftRolle(p.Schluessel)));
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_KAELTE_JE_HERKUNFT"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }

        /// <summary>Wie <see cref="BedarfKaelteHerkunft"/>, aufgelöst nach Monaten.</summary>
        public static Zeichnung.Zeichenmodell BedarfKaelteMonate(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteherkunftPosten> posten, double[] summe)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteherkunftPosten>())
                if (p != null && !p.Davon && p.Mwh > 0) Monatsreihe(reihen, KaelteherkunftName(s, p.Schluessel), p.Kwh, KaelteherkunftRolle(p.Schluessel));
            ChartRenderer.Reihe bedarf = summe == null || summe.Length == 0 ? null : new ChartRenderer.Reihe(s.T("CHART_LEGENDE_SUMME_KAELTEBEDARF"), ChartRenderer.MonatsSummenMWh(summe), Zeichnung.Farbrolle.BEDARF);
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_KAELTE_MONATE_HERKUNFT"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), bedarf);
        }

        /// <summary>Wie <see cref="BedarfKaelteHerkunft"/>, im Jahresgang – eine Reihe je Posten, die Summe als Bedarf.</summary>
        public static Zeichnung.Zeichenmodell BedarfKaelteJahr(Simulationsbildsprache s, IEnumerable<SimulationErgebnisCtrl.KaelteherkunftPosten> posten, double[] summe, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            // Same filter as the bar, plus the item's own key as selection key.
            var stapel = new List<Jahresreihe>();
            foreach (var p in posten ?? Enumerable.Empty<SimulationErgebnisCtrl.KaelteherkunftPosten>())
                if (p != null && !p.Davon && p.Mwh > 0 && (zusatz?.Steht(p.Schluessel) ?? true)) stapel.Add(new Jahresreihe(KaelteherkunftName(s, p.Schluessel), p.Kwh, KaelteherkunftRolle(p.Schluessel)));
            Jahresreihe bedarf = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_SUMME_KAELTEBEDARF"), summe, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarf, s.T("SIMERG_BILD_KAELTE_JAHR_HERKUNFT"), sortiert, zusatz);
        }

        /// <summary>
        /// Der Strombedarf je Monat aus dem Viertelstundenverlauf, der zuvor zu Stunden gemittelt
        /// wird; eine Ladung steht als weitere Säule im Stapel.
        /// </summary>
        public static Zeichnung.Zeichenmodell BedarfStromMonate(Simulationsbildsprache s, double[] viertelstundenKw, double[] ladungKw = null)
        {
            // The charging column appears only next to a non-empty demand; both series are
            // averaged from quarter-hours to hours first.
            var reihen = new List<ChartRenderer.Reihe>();
            if (viertelstundenKw != null && viertelstundenKw.Length > 0)
            {
                var std = ViertelZuStunden(viertelstundenKw);
                Monatsreihe(reihen, s.T("SIMUEB_LBL_STROMBEDARF"), std, Zeichnung.Farbrolle.BEDARF);
                if (ladungKw != null && ladungKw.Length > 0) Monatsreihe(reihen, s.T("LAD_ERG_REIHE_LADUNG"), ViertelZuStunden(ladungKw), ROLLE_LADUNG);
            }
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_STROM_MONATE"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), null);
        }

        /// <summary>Der Strombedarf im Jahresgang.</summary>
        public static Zeichnung.Zeichenmodell BedarfStromJahr(Simulationsbildsprache s, double[] viertelstundenKw, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            // The quarter-hour demand is passed as is and stands as the only stacked layer, under
            // the SUMME key; there is no separate demand line.
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_SUMME) ?? true) stapel.Add(new Jahresreihe(s.T("SIMUEB_LBL_STROMBEDARF"), viertelstundenKw, Zeichnung.Farbrolle.BEDARF));
            return Jahresbild(s, stapel, null, s.T("SIMERG_BILD_STROM_JAHR"), sortiert, zusatz);
        }
    }
}
