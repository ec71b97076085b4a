/*
 * Builds one heat generator's monthly and annual chart. The generator's series, with its sorption
 * drive taken out, is stacked against the other generators, whose drive is taken out as well. Both
 * drives are then added up into a drive column of their own, with the total demand as the line.
 */
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <param name="eigenAntrieb">Der im Erzeuger enthaltene Antrieb der Sorption; er steht als eigene Säule.</param>
        public static Zeichnung.Zeichenmodell ErzeugerMonate(Simulationsbildsprache s, string schluessel, double[] eigen, double[] andere, double[] gesamtbedarf, double[] eigenAntrieb = null, double[] andereAntrieb = null)
        {
            var reihen = new List<ChartRenderer.Reihe>();
            // schluessel must be a key of ROLLEN_WAERMEERZEUGER; the indexer throws for any other
            // key.
            Monatsreihe(reihen, Erzeugername(schluessel, s), OhneAntrieb(eigen, eigenAntrieb), ROLLEN_WAERMEERZEUGER[schluessel]);
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_ANDERE_ERZEUGER"), OhneAntrieb(andere, andereAntrieb), Zeichnung.Farbrolle.WAERME);
            // Der gesamte Antrieb steht gesammelt als eigene Säule.
            Monatsreihe(reihen, AntriebSorptionName(s), AntriebAddieren(eigenAntrieb, andereAntrieb), ROLLE_ANTRIEB_SORPTION);
            return Monatsbild(s, reihen, s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf);
        }

        public static Zeichnung.Zeichenmodell ErzeugerJahr(Simulationsbildsprache s, string schluessel, double[] eigen, double[] andere, double[] gesamtbedarf, double[] eigenAntrieb = null, double[] andereAntrieb = null, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            var stapel = new List<Jahresreihe>();
            // Same layers as the monthly chart. The drive layer has no selection key and appears
            // whenever one drive series exists.
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(Erzeugername(schluessel, s), OhneAntrieb(eigen, eigenAntrieb), ROLLEN_WAERMEERZEUGER[schluessel]));
            if (zusatz?.Steht(REIHE_ZWEITER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_ANDERE_ERZEUGER"), OhneAntrieb(andere, andereAntrieb), Zeichnung.Farbrolle.WAERME));
            var antrieb = AntriebAddieren(eigenAntrieb, andereAntrieb);
            if (antrieb != null) stapel.Add(new Jahresreihe(AntriebSorptionName(s), antrieb, ROLLE_ANTRIEB_SORPTION));
            Jahresreihe bedarf = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("CHART_LEGENDE_WAERMEBEDARF_GESAMT"), gesamtbedarf, Zeichnung.Farbrolle.BEDARF) : null;
            return Jahresbild(s, stapel, bedarf, sortiert: sortiert, zusatz: zusatz);
        }
    }
}
