/*
 * Draws two SVG charts from a list of moisture points: pressure over the cumulative s_d value, and
 * temperature over position in the wall. Both charts share one plot area inside a 520 by 200
 * viewBox. XSd, XD, YP and YT scale values into that area using SdMax, PMax, XMaxMm, TMin and
 * TMax, which are recomputed from Punkte on each access. Achsen returns a fragment that draws the
 * axes and their end values for either chart, and Linie turns every point into the coordinate
 * string of a polyline. Nothing is rendered with fewer than two points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Der Feuchteverlauf als zwei SVG-Bildchen. Oben der Druck über dem
    /// s<sub>d</sub>-Wert: die Schichtgrenzen und Ebenen als senkrechte Linien,
    /// <c>p<sub>sat</sub></c> und <c>p</c> als Linienzüge. Darunter die
    /// Temperatur über der Wanddicke. Gezeichnet wird erst ab zwei Punkten.
    /// </summary>
    public class Feuchteverlauf : ComponentBase
    {
        /// <summary>Die Bildchenpunkte in der Reihenfolge durch die Wand.</summary>
        [Parameter]
        public IReadOnlyList<FeuchtepunktDaten> Punkte { get; set; } = Array.Empty<FeuchtepunktDaten>();

        /// <summary>Die s<sub>d</sub>-Werte der Ebenen, als Linien eingezeichnet.</summary>
        [Parameter]
        public IReadOnlyList<double> EbenenSd { get; set; } = Array.Empty<double>();

        // Der Zeichenbereich der Bildchen in viewBox-Einheiten: viewBox = 0 0 BREITE HOEHE.
        public const double BREITE = 520, HOEHE = 200;
        /// <summary>
        /// The plot spans x 52 to 508 and y 24 to 166. The margins hold the y end values on the
        /// left, the titles above, and the x end values and axis name below at y 180 and 194.
        /// </summary>
        private const double LINKS = 52, OBEN = 24, ZEICHENBREITE = 456, ZEICHENHOEHE = 142;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // With fewer than two points no line can be drawn. Returning here also keeps the
            // extreme properties, which call Max and Min on Punkte, from running on an empty list.
            if (Punkte.Count < 2) return;

            __builder.OpenElement(0, "figure");
            __builder.AddAttribute(1, "class", "epos-feuchteverlauf");
            __builder.AddAttribute(2, "data-punkte", Punkte.Count);
            __builder.AddAttribute(3, "data-ebenen", EbenenSd.Count);

            // Druck über s_d.
            __builder.OpenElement(4, "svg");
            __builder.AddAttribute(5, "class", "epos-feuchteverlauf-svg");
            __builder.AddAttribute(6, "viewBox", $"0 0 {Z(BREITE)} {Z(HOEHE)}");
            __builder.AddAttribute(7, "width", "100%");
            __builder.AddAttribute(8, "role", "img");
            __builder.AddAttribute(9, "aria-label", Resource.FEU_DIAGRAMM_ARIA);
            __builder.AddAttribute(10, "preserveAspectRatio", "xMidYMid meet");
            __builder.AddAttribute(11, "data-bild", "druck");
            __builder.OpenElement(12, "text");
            __builder.AddAttribute(13, "x", Z(LINKS));
            __builder.AddAttribute(14, "y", "14");
            __builder.AddAttribute(15, "class", "epos-feuchteverlauf-titel");
            __builder.AddContent(16, Resource.FEU_DIAGRAMM_DRUCK);
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n            ");
            // PMax is at least 1, so Achsen takes its pressure branch here, with the y axis
            // running from 0 to PMax.
            __builder.AddContent(18, Achsen(SdMax, PMax, "s_d [m]", "p [Pa]", "0.##", "0"));
            // Points marked Teilgrenze get no vertical line, but they still appear in the
            // polylines, which use every point.
            foreach (var punkt in Punkte.Where(q => !q.Teilgrenze))
            {
                __builder.OpenElement(19, "line");
                __builder.AddAttribute(20, "x1", Z(XSd(punkt.Sd_M)));
                __builder.AddAttribute(21, "y1", Z(OBEN));
                __builder.AddAttribute(22, "x2", Z(XSd(punkt.Sd_M)));
                __builder.AddAttribute(23, "y2", Z(OBEN + ZEICHENHOEHE));
                __builder.AddAttribute(24, "class", "epos-feuchteverlauf-schichtgrenze");
                __builder.CloseElement();
            }
            // Each plane is drawn at its s_d value with a tooltip. data-sd uses invariant
            // formatting while the tooltip uses the current culture, so 0.125 becomes "0.125" in
            // the attribute and "0,125" in the tooltip under a German culture.
            foreach (var sd in EbenenSd)
            {
                __builder.OpenElement(25, "line");
                __builder.AddAttribute(26, "x1", Z(XSd(sd)));
                __builder.AddAttribute(27, "y1", Z(OBEN));
                __builder.AddAttribute(28, "x2", Z(XSd(sd)));
                __builder.AddAttribute(29, "y2", Z(OBEN + ZEICHENHOEHE));
                __builder.AddAttribute(30, "class", "epos-feuchteverlauf-ebene");
                __builder.AddAttribute(31, "data-sd", Z(sd, "0.###"));
                __builder.OpenElement(32, "title");
                __builder.AddContent(33, Resource.FEU_DIAGRAMM_EBENE);
                __builder.AddContent(34, " s_d = ");
                __builder.AddContent(35, sd.ToString("0.###", CultureInfo.CurrentCulture));
                __builder.AddContent(36, " m");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.OpenElement(37, "polyline");
            // Both pressure polylines share the same x positions, so p and p_sat line up point by
            // point.
            __builder.AddAttribute(38, "points", Linie(q => XSd(q.Sd_M), q => YP(q.PSat_Pa)));
            __builder.AddAttribute(39, "class", "epos-feuchteverlauf-psat");
            __builder.AddAttribute(40, "data-linie", "psat");
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n            ");
            __builder.OpenElement(42, "polyline");
            __builder.AddAttribute(43, "points", Linie(q => XSd(q.Sd_M), q => YP(q.P_Pa)));
            __builder.AddAttribute(44, "class", "epos-feuchteverlauf-p");
            __builder.AddAttribute(45, "data-linie", "p");
            __builder.CloseElement();
            __builder.AddMarkupContent(46, "\r\n            ");
            __builder.OpenElement(47, "text");
            // The legend is anchored at the right edge of the plot, so it ends at x 508 whatever
            // its text length.
            __builder.AddAttribute(48, "x", Z(LINKS + ZEICHENBREITE));
            __builder.AddAttribute(49, "y", "14");
            __builder.AddAttribute(50, "text-anchor", "end");
            __builder.AddAttribute(51, "class", "epos-feuchteverlauf-legende");
            __builder.OpenElement(52, "tspan");
            __builder.AddAttribute(53, "class", "epos-feuchteverlauf-legende-psat");
            __builder.AddMarkupContent(54, "— ");
            __builder.AddContent(55, Resource.FEU_DIAGRAMM_PSAT);
            __builder.CloseElement();
            __builder.AddMarkupContent(56, "\r\n                ");
            __builder.OpenElement(57, "tspan");
            __builder.AddAttribute(58, "dx", "10");
            __builder.AddAttribute(59, "class", "epos-feuchteverlauf-legende-p");
            __builder.AddMarkupContent(60, "— ");
            __builder.AddContent(61, Resource.FEU_DIAGRAMM_P);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(62, "\r\n        ");

            // Temperatur über der Wanddicke.
            __builder.OpenElement(63, "svg");
            __builder.AddAttribute(64, "class", "epos-feuchteverlauf-svg");
            __builder.AddAttribute(65, "viewBox", $"0 0 {Z(BREITE)} {Z(HOEHE)}");
            __builder.AddAttribute(66, "width", "100%");
            __builder.AddAttribute(67, "role", "img");
            __builder.AddAttribute(68, "aria-label", Resource.FEU_DIAGRAMM_TEMPERATUR);
            __builder.AddAttribute(69, "preserveAspectRatio", "xMidYMid meet");
            __builder.AddAttribute(70, "data-bild", "temperatur");
            __builder.OpenElement(71, "text");
            __builder.AddAttribute(72, "x", Z(LINKS));
            __builder.AddAttribute(73, "y", "14");
            __builder.AddAttribute(74, "class", "epos-feuchteverlauf-titel");
            __builder.AddContent(75, Resource.FEU_DIAGRAMM_TEMPERATUR);
            __builder.CloseElement();
            __builder.AddMarkupContent(76, "\r\n            ");
            // A y maximum of 0 selects the temperature branch of Achsen, which labels the y axis
            // with TMin and TMax instead of 0 and a maximum.
            __builder.AddContent(77, Achsen(XMaxMm, 0, "d [mm]", "θ [°C]", "0", "0.#"));
            foreach (var punkt in Punkte.Where(q => !q.Teilgrenze))
            {
                __builder.OpenElement(78, "line");
                __builder.AddAttribute(79, "x1", Z(XD(punkt.X_M)));
                __builder.AddAttribute(80, "y1", Z(OBEN));
                __builder.AddAttribute(81, "x2", Z(XD(punkt.X_M)));
                __builder.AddAttribute(82, "y2", Z(OBEN + ZEICHENHOEHE));
                __builder.AddAttribute(83, "class", "epos-feuchteverlauf-schichtgrenze");
                __builder.CloseElement();
            }
            __builder.OpenElement(84, "polyline");
            __builder.AddAttribute(85, "points", Linie(q => XD(q.X_M), q => YT(q.Theta_C)));
            __builder.AddAttribute(86, "class", "epos-feuchteverlauf-theta");
            __builder.AddAttribute(87, "data-linie", "theta");
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.CloseElement();
        }

        /// <summary>
        /// The lower bounds keep the divisions in XSd, YP and XD finite when every s_d, pressure or
        /// position value is zero.
        /// </summary>
        private double SdMax => Math.Max(1e-6, Punkte.Max(q => q.Sd_M));
        private double PMax => Math.Max(1.0, Punkte.Max(q => Math.Max(q.PSat_Pa, q.P_Pa)));
        private double XMaxMm => Math.Max(1e-6, Punkte.Max(q => q.X_M) * 1000.0);
        /// <summary>
        /// Rounding outward to whole degrees keeps the curve inside the plot: values from -5.3 to
        /// 19.6 give an axis from -6 to 20.
        /// </summary>
        private double TMin => Math.Floor(Punkte.Min(q => q.Theta_C));
        private double TMax => Math.Ceiling(Punkte.Max(q => q.Theta_C));

        /// <summary>
        /// Values are clamped to the plot. With SdMax 2 m, an s_d of 0.5 m maps to 52 + 456 × 0.25
        /// = 166.
        /// </summary>
        private double XSd(double sd) => LINKS + ZEICHENBREITE * Math.Clamp(sd / SdMax, 0, 1);
        /// <summary>
        /// Positions arrive in metres but the maximum is in millimetres, hence the factor 1000
        /// before dividing.
        /// </summary>
        private double XD(double xM) => LINKS + ZEICHENBREITE * Math.Clamp(xM * 1000.0 / XMaxMm, 0, 1);
        /// <summary>
        /// SVG y grows downward, so the fraction is inverted. With PMax 2000 Pa, 1000 Pa lies at 24
        /// + 142 × 0.5 = 95 and 0 Pa lies on the bottom edge at 166.
        /// </summary>
        private double YP(double p) => OBEN + ZEICHENHOEHE * (1 - Math.Clamp(p / PMax, 0, 1));
        /// <summary>
        /// If every temperature is the same whole number, TMin equals TMax and the curve sits at
        /// mid height instead of dividing by zero. With the axis -6 to 20, 7 °C gives 13 / 26 = 0.5
        /// and y 95.
        /// </summary>
        private double YT(double t) => OBEN + ZEICHENHOEHE * (1 - (TMax > TMin
            ? Math.Clamp((t - TMin) / (TMax - TMin), 0, 1) : 0.5));

        /// <summary>
        /// Produces "x,y" pairs separated by spaces, in point order, for example "52,95 166,120".
        /// </summary>
        private string Linie(Func<FeuchtepunktDaten, double> x, Func<FeuchtepunktDaten, double> y)
            => string.Join(" ", Punkte.Select(q => $"{Z(x(q))},{Z(y(q))}"));

        /// <summary>
        /// Achsen und Maße eines der zwei Bildchen. <paramref name="yMax"/> 0 heißt:
        /// die Temperatur, die y-Achse reicht dann von TMin bis TMax.
        /// </summary>
        private RenderFragment Achsen(double xMax, double yMax, string xText, string yText,
                                      string xFormat, string yFormat) => __b =>
        {
            // Pressure runs from 0 to yMax and temperature from TMin to TMax, matching the scaling
            // in YP and YT.
            var yAchse = yMax > 0 ? 0 : TMin;
            var yObergrenze = yMax > 0 ? yMax : TMax;
            // k numbers the frames of this fragment consecutively and restarts at 0 on each call.
            // The last text uses k without incrementing because nothing follows it.
            var k = 0;

            // x-Achse unten und y-Achse links.
            __b.OpenElement(k++, "line");
            __b.AddAttribute(k++, "x1", Z(LINKS)); __b.AddAttribute(k++, "y1", Z(OBEN + ZEICHENHOEHE));
            __b.AddAttribute(k++, "x2", Z(LINKS + ZEICHENBREITE)); __b.AddAttribute(k++, "y2", Z(OBEN + ZEICHENHOEHE));
            __b.AddAttribute(k++, "class", "epos-feuchteverlauf-achse");
            __b.CloseElement();
            __b.OpenElement(k++, "line");
            __b.AddAttribute(k++, "x1", Z(LINKS)); __b.AddAttribute(k++, "y1", Z(OBEN));
            __b.AddAttribute(k++, "x2", Z(LINKS)); __b.AddAttribute(k++, "y2", Z(OBEN + ZEICHENHOEHE));
            __b.AddAttribute(k++, "class", "epos-feuchteverlauf-achse");
            __b.CloseElement();

            // y-Achsenmaße: Minimal links unten, Maximal links oben.
            foreach (var (wert, hoehe) in new[] { (yAchse, OBEN + ZEICHENHOEHE), (yObergrenze, OBEN) })
            {
                __b.OpenElement(k++, "text");
                // End values are right-aligned 4 units left of the y axis, with the baseline 4
                // units below the tick height.
                __b.AddAttribute(k++, "x", Z(LINKS - 4));
                __b.AddAttribute(k++, "y", Z(hoehe + 4));
                __b.AddAttribute(k++, "text-anchor", "end");
                __b.AddAttribute(k++, "class", "epos-feuchteverlauf-mass");
                __b.AddContent(k++, wert.ToString(yFormat, CultureInfo.CurrentCulture));
                __b.CloseElement();
            }
            // x-Achsenmaße: links der Nullpunkt, rechts das Maximum.
            foreach (var (wert, x, anker) in new[] { (0.0, LINKS, "start"),
                                                     (xMax, LINKS + ZEICHENBREITE, "end") })
            {
                // The minimum starts at the left axis and the maximum ends at the right edge, so
                // neither label runs past the plot.
                __b.OpenElement(k++, "text");
                __b.AddAttribute(k++, "x", Z(x));
                __b.AddAttribute(k++, "y", Z(OBEN + ZEICHENHOEHE + 14));
                __b.AddAttribute(k++, "text-anchor", anker);
                __b.AddAttribute(k++, "class", "epos-feuchteverlauf-mass");
                // Labels use the current culture, unlike coordinates, so their decimals follow the
                // user's number format.
                __b.AddContent(k++, wert.ToString(xFormat, CultureInfo.CurrentCulture));
                __b.CloseElement();
            }
            // x-Achsenname und y-Achsenname.
            __b.OpenElement(k++, "text");
            __b.AddAttribute(k++, "x", Z(LINKS + ZEICHENBREITE / 2));
            __b.AddAttribute(k++, "y", Z(OBEN + ZEICHENHOEHE + 28));
            __b.AddAttribute(k++, "text-anchor", "middle");
            __b.AddAttribute(k++, "class", "epos-feuchteverlauf-mass");
            __b.AddContent(k++, xText);
            __b.CloseElement();
            __b.OpenElement(k++, "text");
            // The y axis name sits at x 4, left of the end values, at half the plot height.
            __b.AddAttribute(k++, "x", "4");
            __b.AddAttribute(k++, "y", Z(OBEN + ZEICHENHOEHE / 2));
            __b.AddAttribute(k++, "class", "epos-feuchteverlauf-mass");
            __b.AddContent(k, yText);
            __b.CloseElement();
        };

        /// <summary>
        /// Coordinates use the invariant culture so that SVG gets a decimal point even under a
        /// German culture. "0.##" keeps at most two decimals, so 166.666 becomes "166.67".
        /// </summary>
        private static string Z(double w) => w.ToString("0.##", CultureInfo.InvariantCulture);
        private static string Z(double w, string format) => w.ToString(format, CultureInfo.InvariantCulture);
    }
}
