/*
 * Draws one generator's share of the total heat demand as a hundred-percent bar: its own coverage,
 * the rest of the covered heat as other generators, and the uncovered part. A null share set gives
 * null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ChartRenderer = WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    public static partial class Simulationsbilder
    {
        /// <summary>
        /// Der Anteil eines Erzeugers am Wärmebedarf: seine Deckung gegen den Beitrag der
        /// anderen Erzeuger und gegen den ungedeckten Teil.
        /// </summary>
        private static Zeichnung.Zeichenmodell ErzeugerAnteilBilanz(Simulationsbildsprache s, Waermeanteile a, string name, double eigen, Zeichnung.Farbrolle rolle)
        {
            if (a == null) return null;
            // Covered heat includes both couplings, and the own value is capped at it. Covered 100
            // and own 150 give 100 and others 0.
            double gedeckt = Positiv(a.Waermepumpe) + Positiv(a.Solarthermie) + Positiv(a.Heizstab) + Positiv(a.Heizkessel) + Positiv(a.Bhkw) + Positiv(a.Kopplung) + Positiv(a.KopplungWaermepumpe);
            double eigenP = Math.Min(Positiv(eigen), gedeckt);
            var segmente = new List<ChartRenderer.Bilanzsegment>
            {
                new ChartRenderer.Bilanzsegment(name, eigenP, rolle),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_ANDERE_ERZEUGER"), gedeckt - eigenP, Zeichnung.Farbrolle.WAERME),
                new ChartRenderer.Bilanzsegment(s.T("SIMERG_SEGMENT_UNGEDECKT"), Positiv(a.Rest), Zeichnung.Farbrolle.UNGEDECKT, bedenkentraeger: true),
            };
            return ChartRenderer.BilanzbalkenModell(s.T("SIMERG_BILD_GESAMTWAERMEBEDARF"), s.Hundert(Summe(segmente)), segmente, einheit: MWH_A);
        }
    }
}
