/*
 * Builds the electricity-storage charts: demand coverage as a bar, charge to discharge as a
 * waterfall, and monthly and annual charts with discharge as columns and charge as the line. The
 * bar clamps its inputs; the waterfall takes them as given.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>Wie der Strombedarf gedeckt wird: direkt, aus dem Speicher und aus dem Netz.</summary>
        public static Zeichnung.Zeichenmodell SpeicherBedarfBilanz(Simulationsbildsprache s, double last, double netzbezugMitSpeicher, double entladung)
        {
            // Grid purchase is capped at the load, and discharge at what remains. Load 100, grid
            // 30 and discharge 50 give direct 20, storage 50 and grid 30.
            double l = Positiv(last);
            double netz = Math.Min(Positiv(netzbezugMitSpeicher), l);
            double entlad = Math.Min(Positiv(entladung), l - netz);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_DIREKT_ERZEUGUNG"), l - netz - entlad, Zeichnung.Farbrolle.STROM_PV),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_AUS_SPEICHER"), entlad, Zeichnung.Farbrolle.STROM_SPEICHER),
                new ChartRenderer.Bilanzsegment(s.T("SIMUEB_LEGENDE_NETZBEZUG"), netz, Zeichnung.Farbrolle.REST, bedenkentraeger: true),
            };
            // The bar total is the clamped load, which the three segments fill exactly.
            return ChartRenderer.BilanzbalkenModell(s.T("SIMUEB_LBL_STROMBEDARF"), s.Hundert(l), segmente, einheit: MWH_A);
        }

        /// <summary>Von der Ladung über die Verluste zur Entladung; was dazwischen nicht aufgeht, steht als eigener Schritt.</summary>
        public static Zeichnung.Zeichenmodell SpeicherHerleitung(Simulationsbildsprache s, double ladung, double verluste, double entladung)
        {
            // Whatever charge does not go to losses or discharge becomes its own step. Charge 100,
            // losses 10 and discharge 85 leave 5, drawn as a subtraction; discharge 95 leaves -5,
            // drawn as an addition.
            var rest = ladung - verluste - entladung;
            var schritte = new List<ChartRenderer.Wasserfallschritt>
            {
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_LADUNG"), ladung, ChartRenderer.Wasserfallart.Start, Zeichnung.Farbrolle.SPEICHERLADUNG),
                new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_VERLUSTE"), verluste, ChartRenderer.Wasserfallart.Abzug, Zeichnung.Farbrolle.VERLUST),
            };
            // Gaps of 0.0005 or less add no step.
            if (Math.Abs(rest) > 0.0005)
                schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_UEBRIGE"), Math.Abs(rest), rest > 0 ? ChartRenderer.Wasserfallart.Abzug : ChartRenderer.Wasserfallart.Zuwachs));
            schritte.Add(new ChartRenderer.Wasserfallschritt(s.T("SIMERG_SEGMENT_ENTLADUNG"), entladung, ChartRenderer.Wasserfallart.Ergebnis, Zeichnung.Farbrolle.STROM_SPEICHER));
            return ChartRenderer.WasserfallModell(s.T("SIMERG_BILD_SPEICHER_HERLEITUNG"), MWH_A, schritte);
        }

        public static Zeichnung.Zeichenmodell SpeicherMonate(Simulationsbildsprache s, double[] ladung, double[] entladung)
        {
            // With neither series there is no chart; a missing discharge only leaves out its
            // column.
            if (ladung == null && entladung == null) return null;
            var reihen = new List<ChartRenderer.Reihe>();
            Monatsreihe(reihen, s.T("SIMERG_SEGMENT_ENTLADUNG"), entladung, Zeichnung.Farbrolle.STROM_SPEICHER);
            var verbrauch = ladung == null ? null : new ChartRenderer.Reihe(s.T("SIMERG_SEGMENT_LADUNG"), ChartRenderer.MonatsSummenMWh(ladung), Zeichnung.Farbrolle.SPEICHERLADUNG);
            return ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_SPEICHER_MONATE"), "MWh", reihen, s.Monate.ToArray(), s.Monate.ToArray(), verbrauch);
        }

        /// <summary>Der Speicher im Jahresgang: Entladung als Säule, Ladung als Linie.</summary>
        public static Zeichnung.Zeichenmodell SpeicherJahr(Simulationsbildsprache s, double[] ladung, double[] entladung, bool sortiert = false, Jahreszusatz zusatz = null)
        {
            // Discharge is the ERZEUGER layer, and charge is the SUMME line.
            if (ladung == null && entladung == null) return null;
            var stapel = new List<Jahresreihe>();
            if (zusatz?.Steht(REIHE_ERZEUGER) ?? true) stapel.Add(new Jahresreihe(s.T("SIMERG_SEGMENT_ENTLADUNG"), entladung, Zeichnung.Farbrolle.STROM_SPEICHER));
            Jahresreihe verbrauch = zusatz?.Steht(REIHE_SUMME) ?? true ? new Jahresreihe(s.T("SIMERG_SEGMENT_LADUNG"), ladung, Zeichnung.Farbrolle.SPEICHERLADUNG) : null;
            return Jahresbild(s, stapel, verbrauch, s.T("SIMERG_BILD_SPEICHER_JAHR"), sortiert, zusatz);
        }
    }
}
