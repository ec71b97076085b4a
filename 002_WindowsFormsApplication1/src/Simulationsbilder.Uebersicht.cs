/*
 * Builds the heat overview as monthly columns and as an annual course. Each known generator
 * appears with its sorption drive taken out, while the drives of all generators are added into one
 * extra layer. Generators without a color in ROLLEN_WAERMEERZEUGER are skipped.
 */
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Die Wärmeerzeuger als Monatssäulen, farbig nach dem Erzeuger, der Antrieb der Sorption als eigene Säule.</summary>
        public static Zeichnung.Zeichenmodell UebersichtWaermeMonate(Simulationsbildsprache s, IEnumerable<Erzeugerreihe> erzeuger, double[] gesamtbedarf)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            double[] antrieb = null;
            foreach (var e in erzeuger ?? Enumerable.Empty<Erzeugerreihe>())
            {
                // Unknown keys are skipped; an empty name falls back to the key's display name.
                if (e == null || !ROLLEN_WAERMEERZEUGER.TryGetValue(e.Schluessel, out var rolle)) continue;
                Monatsreihe(reihen, string.IsNullOrEmpty(e.Name) ? Erzeugername(e.Schluessel, s) : e.Name, OhneAntrieb(e.Stunden, e.Antrieb), rolle);
                antrieb = AntriebAddieren(antrieb, e.Antrieb);
            }
            // Added after all generators so the summed drive stacks on top; without any drive
            // Monatsreihe adds nothing.
            Monatsreihe(reihen, AntriebSorptionName(s), antrieb, ROLLE_ANTRIEB_SORPTION);
            return Monatsbild(s, reihen, s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf);
        }

        /// <summary>Wie <see cref="UebersichtWaermeMonate"/>, im Jahresgang.</summary>
        public static Zeichnung.Zeichenmodell UebersichtWaermeJahr(Simulationsbildsprache s, IEnumerable<Erzeugerreihe> erzeuger, double[] gesamtbedarf, bool sortiert = false)
        {
            var stapel = new List<Jahresreihe>();
            double[] antrieb = null;
            foreach (var e in erzeuger ?? Enumerable.Empty<Erzeugerreihe>())
            {
                if (e == null || !ROLLEN_WAERMEERZEUGER.TryGetValue(e.Schluessel, out var rolle)) continue;
                stapel.Add(new Jahresreihe(string.IsNullOrEmpty(e.Name) ? Erzeugername(e.Schluessel, s) : e.Name, OhneAntrieb(e.Stunden, e.Antrieb), rolle));
                antrieb = AntriebAddieren(antrieb, e.Antrieb);
            }
            // The drive layer appears only when at least one generator carried a drive series.
            if (antrieb != null) stapel.Add(new Jahresreihe(AntriebSorptionName(s), antrieb, ROLLE_ANTRIEB_SORPTION));
            var bedarf = gesamtbedarf == null || gesamtbedarf.Length == 0 ? null : new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf, Zeichnung.Farbrolle.BEDARF);
            return Jahresbild(s, stapel, bedarf: bedarf, sortiert: sortiert);
        }
    }
}
