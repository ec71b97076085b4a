/*
 * Fits three device parameters to manufacturer datasheet points of cooling capacity and EER over
 * air and chilled-water temperature: a shift of EtaIsA, the gas cooler approach and LambdaVB.
 * Points come from AusKennlinie and a starting device from Vorlage. Anpassen checks the points
 * with PunktePruefen, makes the first point the nominal point, and hands a Kaeltemodell to
 * Ausgleichen, a damped Gauss-Newton least-squares search over Residuen. Bewerten and
 * Ablehnungsgrund then judge the fitted device against the deviation and efficiency limits.
 * InsModell writes back only the quantities that were actually fitted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Anpassung der R744-Geräteparameter an Datenblattpunkte des Herstellers
    /// (Kälteleistung und EER je Luft- und Kaltwassertemperatur).
    /// </summary>
    public static class R744Anpassung
    {
        /// <summary>Größte zulässige relative Abweichung am Nennpunkt.</summary>
        public const double NENNPUNKT_MAX = 0.05;
        /// <summary>Größte zulässige relative Abweichung an einem Datenblattpunkt.</summary>
        public const double PUNKT_MAX = 0.1;
        /// <summary>Zulässiger Bereich des isentropen Wirkungsgrads.</summary>
        public const double ETAIS_MIN = 0.4;
        /// <summary>
        /// ETAIS_MIN and ETAIS_MAX bound the per-point efficiency checked in Bewerten; the fit box
        /// in Kaeltemodell uses its own limits of 0.3 and 0.95.
        /// </summary>
        public const double ETAIS_MAX = 0.8;
        /// <summary>Mindestzahl der Punkte, ab der LambdaV angepasst wird.</summary>
        public const int LAMBDAV_MINDESTPUNKTE = 4;
        /// <summary>Temperaturen, die weniger voneinander abweichen, gelten als gleich.</summary>
        public const double TEMPERATUR_UNTERSCHIED_K = 0.05;
        /// <summary>
        /// Kaeltemodell.Kasten clamps the approach to this range during the fit.
        /// </summary>
        public const double APPROACH_MIN_K = 0.5;
        public const double APPROACH_MAX_K = 12.0;
        private const double STRAFE = 10.0;

        /// <summary>Datenblattpunkte aus einer Kennlinie übernehmen.</summary>
        public static IReadOnlyList<R744Datenblattpunkt> AusKennlinie(
            IEnumerable<KaeltemaschineKenndatenModel> kennlinie)
        {
            // A null sequence yields an empty list. A missing capacity or EER becomes NaN, which
            // PunktePruefen later reports as an incomplete point.
            return (kennlinie ?? Enumerable.Empty<KaeltemaschineKenndatenModel>())
                .Select(k => new R744Datenblattpunkt(k.Rueckkuehltemperatur, k.Kaltwassertemperatur,
                                                     k.Kaelteleistung_kW ?? double.NaN,
                                                     k.EER ?? double.NaN))
                .ToList();
        }

        /// <summary>Geräteparameter aus den Kenndaten als Vorlage für die Anpassung.</summary>
        public static R744Geraet Vorlage(R744Kenndaten w, double nennKw = 0.0)
        {
            // The nominal capacity is set before the null check, so even a null w yields a device
            // carrying nennKw and otherwise default values.
            R744Geraet g = new R744Geraet { NennkaelteleistungKw = nennKw };
            if (w is null) return g;
            // EtaIsB is taken with the opposite sign to the Kenndaten value.
            g = g with
            {
                ApproachK = w.GaskuehlerApproachK,
                VerfluessigerGraedigkeitK = w.VerfluessigerGraedigkeitK,
                VerfluessigungMinC = w.VerfluessigungMinC,
                UnterkuehlungK = w.UnterkuehlungK,
                UmschaltgrenzeC = w.UmschaltC,
                VerdampferAbstandK = w.VerdampferGraedigkeitK,
                UeberhitzungK = w.UeberhitzungK,
                HochdruckMaxBar = w.HochdruckMaxBar,
                EtaIsA = w.EtaIsA,
                EtaIsB = -w.EtaIsB,
                FaktorVariante = w.Variantenfaktor
            };
            // Optional Kenndaten values replace the device values only when they are set;
            // otherwise the current value of g is kept. Systemvariante keeps its default when
            // AusText returns null.
            g = g with
            {
                Systemvariante = R744SystemvarianteText.AusText(w.Systemvariante)
                                 ?? g.Systemvariante,
                EjektorWirkungsgrad = w.EjektorWirkungsgrad
                                      ?? g.EjektorWirkungsgrad,
                MitteldruckBar = w.MitteldruckBar ?? g.MitteldruckBar,
                MitteldruckMaxBar = w.MitteldruckMaxBar
                                    ?? g.MitteldruckMaxBar,
                EjektorNurTranskritisch = w.EjektorNurTranskritisch
                                          ?? g.EjektorNurTranskritisch,
            };
            if (w.LambdaVA.HasValue) g = g with { LambdaVA = w.LambdaVA.Value };
            // LambdaVB is negated like EtaIsB. InsModell negates it again when it writes LambdaV_b
            // back.
            if (w.LambdaVB.HasValue) g = g with { LambdaVB = -w.LambdaVB.Value }; 
            return g;
        }

        // ------------------------------------------------------------------
        // PRÜFUNG der Stützwerte
        // ------------------------------------------------------------------

        /// <summary>
        /// Stützwerte auf ihre Verwendbarkeit prüfen: Vollständigkeit, Lage im
        /// Anwendungsbereich des Geräts, EER unter dem Carnot-Wert und keine
        /// doppelten Punkte. Null wenn verwendbar, sonst der Grund.
        /// </summary>
        public static string PunktePruefen(
            IReadOnlyList<R744Datenblattpunkt> punkte, R744Geraet g)
        {
            // Without a device, the default R744Geraet supplies the permitted temperature ranges.
            if (g is null) g = new R744Geraet();
            if (punkte == null || punkte.Count == 0)
                return WindowsFormsApplication1.MyResource.Resource.R744_ANP_KEINE_PUNKTE;
            // The checks run per point in a fixed order, and the first failure ends the whole
            // check. Reported point numbers are 1-based.
            for (int i = 0; i < punkte.Count; i++)
            {
                var p = punkte[i];
                // The negated comparisons also reject NaN, so a point converted from a curve entry
                // without capacity or EER fails here.
                if (!Endl(p.LufteintrittC) || !Endl(p.KaltwasserC) ||
                    !(p.KaelteKw > 0.0) || !Endl(p.KaelteKw) ||
                    !(p.Eer > 0.0) || !Endl(p.Eer))
                    return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_PUNKT_UNVOLLSTAENDIG,
                                i + 1);
                if (p.LufteintrittC < g.LufteintrittMinC
                    || p.LufteintrittC > g.LufteintrittMaxC
                    || p.KaltwasserC < g.KaltwasserMinC
                    || p.KaltwasserC > g.KaltwasserMaxC)
                    return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_PUNKT_BEREICH,
                                i + 1, Zahl(p.LufteintrittC, "0.##"),
                                Zahl(p.KaltwasserC, "0.##"), Zahl(g.LufteintrittMinC, "0.##"),
                                Zahl(g.LufteintrittMaxC, "0.##"), Zahl(g.KaltwasserMinC, "0.##"),
                                Zahl(g.KaltwasserMaxC, "0.##"));
                // Carnot-Leistungszahl zwischen Kaltwasser und Luft als obere Schranke der EER.
                double cIst = p.LufteintrittC > p.KaltwasserC
                    ? (p.KaltwasserC + 273.15) / (p.LufteintrittC - p.KaltwasserC)
                    : double.PositiveInfinity;
                // Example: air at 35 °C and chilled water at 7 °C give 280.15 / 28 ≈ 10.0, so an
                // EER of 10.0 or more is rejected. When the air is not warmer than the water, the
                // bound is infinite and never triggers.
                if (p.Eer >= cIst)
                    return Text(WindowsFormsApplication1.MyResource.Resource
                                    .R744_ANP_PUNKT_CARNOT, i + 1,
                                Zahl(p.Eer, "0.##"), Zahl(cIst, "0.##"));
                // Each point is compared only with earlier points, so a duplicate pair is reported
                // once, with the earlier point named first.
                for (int j = 0; j < i; j++)
                    if (Math.Abs(punkte[j].LufteintrittC - p.LufteintrittC) < TEMPERATUR_UNTERSCHIED_K
                        && Math.Abs(punkte[j].KaltwasserC - p.KaltwasserC) < TEMPERATUR_UNTERSCHIED_K)
                        return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_PUNKT_DOPPELT,
                                    j + 1, i + 1);
            }
            // Null means every point passed all checks.
            return null;
        }

        /// <summary>Geräteparameter an die Stützwerte anpassen. Der erste Punkt ist der Nennpunkt.</summary>
        /// <param name="punkte">Vorhandene Stützwerte.</param>
        /// <param name="vorlage">Geräteeigenschaften; NennkaelteleistungKw
        /// wird durch den Nennpunkt ersetzt.</param>
        /// <returns>Bei Ablehnung der Grund in Ablehnung; sonst das angepasste
        /// Gerät und die Abweichungen.</returns>
        public static R744Anpassungsergebnis Anpassen(
            IReadOnlyList<R744Datenblattpunkt> punkte, R744Geraet vorlage = null)
        {
            // The same default device is used both for checking the points and for fitting.
            if (vorlage == null) vorlage = new R744Geraet();
            string pruefung = PunktePruefen(punkte, vorlage);
            if (pruefung != null)
                return new R744Anpassungsergebnis { Ablehnung = pruefung };
            // Indexing punkte[0] cannot fail here, because PunktePruefen has already rejected a
            // null or empty list.
            R744Datenblattpunkt n = punkte[0];
            var g = vorlage with
            {
                NennkaelteleistungKw = n.KaelteKw,
                NennLufteintrittC = n.LufteintrittC,
                NennKaltwasserC = n.KaltwasserC,
            };
            // The device is checked with the nominal point already applied, before any fitting
            // work starts.
            var pruefen = g.Pruefen(null);
            if (pruefen != null)
                return new R744Anpassungsergebnis { Ablehnung = Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_GERAET,
                                              pruefen)};

            // Anzahl verschiedener Lufttemperaturen im Datensatz.
            int luftwerte = Verschiedene(punkte.Select(p => p.LufteintrittC));
            // The approach needs at least two distinct air temperatures, and LambdaVB also needs
            // LAMBDAV_MINDESTPUNKTE points. Example: three points at two air temperatures free the
            // approach but not LambdaVB.
            bool tLuftVerschieden = luftwerte >= 2;
            bool lambdaVFrei = luftwerte >= 2 && punkte.Count >= LAMBDAV_MINDESTPUNKTE;

            var modell = new Kaeltemodell(punkte, g);
            // The EtaIsA shift is always free. The indices are positions in the three-element
            // vector that Kasten and Bauen expect.
            var frei = new List<int> { 0 };                           // Verschiebung EtaIsA
            if (tLuftVerschieden) frei.Add(1);                        // Approach
            if (lambdaVFrei) frei.Add(2);                             // LambdaVB

            // The start vector has no EtaIsA shift and uses the template's approach and LambdaVB.
            // Parameters not listed in frei keep these start values.
            double[] v = Ausgleichen(modell, new double[] { 0.0,
                        g.ApproachK,
                        g.LambdaVB },
                        frei);
            // Bauen turns the fitted vector into a device and derives the condenser difference
            // from the approach.
            var geraet = modell.Bauen(v);
            var erg = new R744Anpassungsergebnis {
                Geraet = geraet, EtaIsAngepasst = true,
                ApproachAngepasst = tLuftVerschieden,
                LambdaVAngepasst = lambdaVFrei };
            // A fitted device that fails its own check is returned with the device but without
            // deviation figures.
            var pruefung2 = geraet.Pruefen(null);
            if (pruefung2 != null)
                return erg with { Ablehnung = Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_GERAET,
                                         pruefung2)};

            // Bewerten recomputes the residuals at the fitted vector. A non-null Ablehnungsgrund
            // marks the result as rejected, while the result still carries the device and the
            // deviations.
            var b = Bewerten(modell, v);
            return erg with
            {
                GroessteAbweichung = b.Groesste,
                NennAbweichung = b.Nenn,
                Ablehnung = Ablehnungsgrund(in b),
            };
        }

        // ------------------------------------------------------------------
        // AUSGLEICHSRECHNUNG (gedämpftes Gauß-Newton-Verfahren)
        // ------------------------------------------------------------------

        internal interface IR744Anpassungsmodell
        {
            /// <summary>Anzahl der Stützwerte.</summary>
            int Punktzahl { get; }
            /// <summary>Kälteleistung am Nennpunkt, Bezugsgröße der Leistungsresiduen.</summary>
            double NennLeistung { get; }
            /// <summary>Sollkälteleistung des i‑ten Stützwerts.</summary>
            double SollLeistung(int i);
            /// <summary>Soll‑EER des i‑ten Stützwerts.</summary>
            double SollKennzahl(int i);

            /// <summary>
            /// Rechnen in den Parametern <paramref name="v"/>. Je Stützwert die
            /// rechnerische Kälteleistung, die rechnerische EER und der
            /// isentrope Wirkungsgrad. False wenn die Rechnung nicht möglich ist.
            /// </summary>
            bool Rechnen(double[] v, double[] leistung, double[] kennzahl, double[] etaIs);

            /// <summary>Die Parameter <paramref name="v"/> in ihre Grenzen legen.</summary>
            double[] Kasten(double[] v);

            /// <summary>Schrittweite je Parameter für die numerische Ableitung.</summary>
            double Schritt(int parameter);
        }

        /// <summary>
        /// Minimises the sum of squared residuals over the free parameter indices. Each outer pass
        /// builds a finite-difference Jacobian, forms the normal equations and raises the damping
        /// until a step lowers the sum. The loop stops after 100 passes, when 20 damping tries
        /// bring no gain, or when the gain becomes negligible.
        /// </summary>
        internal static double[] Ausgleichen(IR744Anpassungsmodell modell,
                                             double[] x, IReadOnlyList<int> frei)
        {
            int p = modell.Punktzahl;
            double[] r = Residuen(modell, x, out _);
            double s = Summe(r);
            // mu is the damping factor. It shrinks by a factor of ten after each accepted step and
            // grows by ten after each rejected or unsolvable try.
            double mu = 0.001;
            for (int iter = 0; iter < 100; iter++)
            {
                int m = frei.Count;
                var J = new double[2 * p, m];
                for (int k = 0; k < m; k++)
                {
                    int q = frei[k];
                    // In Kaeltemodell the step is 0.01 for the approach and 0.0001 for the other
                    // parameters.
                    double wort = modell.Schritt(q);
                    // Am oberen Rand nach unten ableiten.
                    var vp = (double[])x.Clone();
                    vp[q] += wort;
                    vp = modell.Kasten(vp);
                    // h is the step actually taken after clamping. At the upper bound it is zero,
                    // so the derivative is taken downwards instead.
                    double h = vp[q] - x[q];
                    if (Math.Abs(h) < 1e-12)
                    {
                        vp = (double[])x.Clone(); vp[q] -= wort;
                        vp = modell.Kasten(vp);
                        h = vp[q] - x[q];
                    }
                    var rp = Residuen(modell, vp, out _);
                    // If clamping blocks both directions, the derivative column becomes zero.
                    for (int i = 0; i < 2 * p; i++)
                        J[i, k] = Math.Abs(h) > 1e-12
                                  ? (rp[i] - r[i]) / h : 0.0;
                }
                // Normalgleichungen: A = JᵀJ, b = Jᵀr
                var A = new double[m, m];
                var b = new double[m];
                for (int i = 0; i < 2 * p; i++)
                    for (int j = 0; j < m; j++)
                    {
                        b[j] += J[i, j] * r[i];
                        for (int q = 0; q < m; q++) A[j, q] += J[i, j] * J[i, q];
                    }
                bool angenommen = false;
                // Dämpfung erhöhen, bis ein Schritt die Summe verkleinert.
                for (int t = 0; t < 20 && !angenommen; t++)
                {
                    var Am = (double[,])A.Clone();
                    for (int k = 0; k < m; k++)
                        Am[k, k] = Am[k, k] * (1.0 + mu) + 1e-12;
                    var dx = Loese(Am, b.Select(z => -z).ToArray());
                    // A singular system counts as a failed try and only raises the damping.
                    if (dx == null) { mu *= 10.0; continue; }
                    var w = (double[])x.Clone();
                    // Only free entries move, and the trial is judged at its clamped position.
                    for (int k = 0; k < m; k++) w[frei[k]] += dx[k];
                    w = modell.Kasten(w);
                    var rr = Residuen(modell, w, out _);
                    double ss = Summe(rr);
                    if (ss < s)
                    {
                        // If the improvement is no more than 1e-14 of the sum (or of 1 for sums
                        // below 1), setting iter to 100 ends the outer loop once this step is
                        // kept.
                        bool ruhig = s - ss <= 1e-14 * Math.Max(1.0, s);
                        x = w; r = rr; s = ss;
                        mu = Math.Max(mu / 10.0, 1e-12);
                        angenommen = true;
                        if (ruhig) iter = 100;
                    }
                    else mu *= 10.0;
                }
                // When no step is accepted within 20 damping tries, the current vector is returned
                // as it is.
                if (!angenommen) break;
            }
            return x;
        }

        /// <summary>
        /// Fehlervektor: je Stützwert die relative Abweichung der rechnerischen
        /// EER und die auf die Nennleistung bezogene Abweichung der Kälteleistung.
        /// Ist die Rechnung nicht möglich, sind alle Residuen der Strafwert.
        /// </summary>
        internal static double[] Residuen(IR744Anpassungsmodell modell,
                                          double[] v, out double[] etaIs)
        {
            int p = modell.Punktzahl;
            var r = new double[2 * p];
            var leist = new double[p];
            var kennz = new double[p];
            var eta = new double[p];
            etaIs = null;
            // When the calculation fails, every residual becomes 10 and etaIs stays null. Example:
            // three points give six residuals and a sum of 600.
            if (!modell.Rechnen(v, leist, kennz, eta))
            {
                for (int i = 0; i < r.Length; i++) r[i] = 10.0;
                return r;
            }
            double leistNenn = modell.NennLeistung;
            for (int i = 0; i < p; i++)
            {
                // The first half holds the relative EER error. Example: a computed EER of 3.8
                // against a target of 4.0 gives −0.05.
                r[i] = kennz[i] / modell.SollKennzahl(i) - 1.0;
                // The second half holds the capacity error divided by the nominal capacity.
                // Bewerten converts it back to the point's own capacity.
                r[p + i] = (leist[i] - modell.SollLeistung(i)) / leistNenn;
            }
            etaIs = eta;
            return r;
        }

        /// <summary>
        /// Größte relative Abweichung von Leistung und EER an allen Stützwerten,
        /// die EER-Abweichung am Nennpunkt und der erste Stützwert, dessen
        /// isentroper Wirkungsgrad außerhalb des zulässigen Bereichs liegt.
        /// </summary>
        internal static Bewertung Bewerten(IR744Anpassungsmodell modell, double[] x)
        {
            int p = modell.Punktzahl;
            double[] r = Residuen(modell, x, out double[] eta);
            double groesste = 0.0;
            double leistNenn = modell.NennLeistung;
            // The capacity residual is rescaled to the point's own target. Example: nominal 100
            // kW, target 50 kW and computed 52 kW give r = 0.02, which becomes a relative
            // deviation of 0.04.
            for (int i = 0; i < p; i++)
                groesste = Math.Max(groesste, Math.Max(Math.Abs(r[i]),
                                    Math.Abs(r[p + i]) * leistNenn / modell.SollLeistung(i)));
            // Nenn covers only the EER deviation at the nominal point.
            double nenn = Math.Abs(r[0]);
            // When the calculation fails, point 0 is reported with NaN, so Ablehnungsgrund rejects
            // the fit with the efficiency message.
            if (eta == null)
                return new Bewertung(groesste, nenn, 0, double.NaN);
            for (int i = 0; i < p; i++)
                if (!(eta[i] >= ETAIS_MIN) || !(eta[i] <= ETAIS_MAX))
                    return new Bewertung(groesste, nenn, i, eta[i]);
            return new Bewertung(groesste, nenn, -1, double.NaN);
        }

        /// <summary>
        /// Ergebnis der Bewertung. EtaIsPunkt ist der Index des ersten
        /// Stützwerts mit unzulässigem isentropem Wirkungsgrad, −1 wenn keiner.
        /// </summary>
        internal readonly record struct Bewertung(double Groesste, double Nenn, int EtaIsPunkt, double EtaIs);

        /// <summary>Grund der Ablehnung nach der Bewertung, null wenn angenommen.</summary>
        internal static string Ablehnungsgrund(in Bewertung b)
            {
            // The reasons are checked in a fixed order, and only the first that applies is
            // returned: efficiency out of range, then the nominal-point deviation, then the
            // largest point deviation.
            if (b.EtaIsPunkt >= 0)
                return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_ETAIS,
                            Zahl(b.EtaIs, "0.000"),
                                b.EtaIsPunkt + 1, Zahl(ETAIS_MIN, "0.##"),
                                Zahl(ETAIS_MAX, "0.##"));
                // Deviations are shown as percentages. Example: 0.062 appears as 6.2 against the
                // limit 5.
                if (b.Nenn > NENNPUNKT_MAX)
                    return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_ABWEICHUNG_NENNPUNKT,
                                Zahl(100.0 * b.Nenn, "0.0"),
                                Zahl(100.0 * NENNPUNKT_MAX, "0"));
                if (b.Groesste > PUNKT_MAX)
                    return Text(WindowsFormsApplication1.MyResource.Resource.R744_ANP_ABWEICHUNG_PUNKT,
                                Zahl(100.0 * b.Groesste, "0.0"),
                                Zahl(100.0 * PUNKT_MAX, "0"));
            return null;
        }

        // ------------------------------------------------------------------
        // ÜBERNAHME IN DAS MODELL
        // ------------------------------------------------------------------

        /// <summary>
        /// Angepasste Geräteparameter ins Modell übernehmen; nur die Größen,
        /// die tatsächlich angepasst wurden.
        /// </summary>
        public static void InsModell(KaeltemaschineR744Model s,
                                     R744Anpassungsergebnis e)
        {
            // Nothing is written unless e.Ok is true and a device is present.
            if (s == null || e == null || !e.Ok || e.Geraet == null) return;
            var g = e.Geraet;
            // EtaIsA is always written, because its shift is always a free parameter in Anpassen.
            s.EtaIs_a = Math.Round(g.EtaIsA, 6);
            if (e.ApproachAngepasst)
            {
                // The condenser difference is written together with the approach, because Bauen
                // derives it from the approach.
                s.Gaskuehler_Approach_K = Math.Round(g.ApproachK, 4);
                s.Verfluessiger_Graedigkeit_K = Math.Round(g.VerfluessigerGraedigkeitK, 4);
            }
            if (e.LambdaVAngepasst)
            {
                s.LambdaV_a = Math.Round(g.LambdaVA, 6);
                // This sign flip mirrors the one in Vorlage.
                s.LambdaV_b = Math.Round(-g.LambdaVB, 6);
            }
            // The value is stored as a percentage rounded to three decimals. Example: 0.0431
            // becomes 4.31.
            s.Kennlinie_Guete = Math.Round(100.0 * e.GroessteAbweichung, 3);
            s.Anpassung_Herkunft = "DATENBLATT";
        }

        // ------------------------------------------------------------------
        // Hilfsrechnungen
        // ------------------------------------------------------------------

        /// <summary>Kälteleistung und EER eines Kreispunkts, auf die Nennkälteleistung
        /// bezogen und um den Hilfsstrom vermindert.</summary>
        internal static (double nl, double eer) Werte(KreisprozessR744 k, in R744Kreispunkt p)
        {
            // The point's capacity scales the nominal capacity by the ratio of volumetric cooling
            // at this point to the volumetric cooling at the nominal point.
            double nl = k.Geraet.NennkaelteleistungKw * p.KaelteVolumetrisch / k.NennVolumetrisch;
            double kz = p.Eer;
            if (k.Geraet.HilfsstromKw > 0.0 && nl > 0.0 && kz > 0.0)
                kz = nl / (nl / kz + k.Geraet.HilfsstromKw);
            return (nl, kz);
        }

        /// <summary>Anzahl verschiedener Werte; näher als 0,05 beieinander gilt als gleich.</summary>
        internal static int Verschiedene(IEnumerable<double> werte)
        {
            // After sorting, a value counts as new when it lies at least 0.05 above its neighbour,
            // so chains of close values collapse. Example: 20.00, 20.03 and 20.07 count as one
            // value, although the ends differ by 0.07. An empty sequence gives 0.
            var liste = werte.OrderBy(v => v).ToList();
            int anzahl = 0;
            for (int i = 0; i < liste.Count; i++)
                if (i == 0 || liste[i] - liste[i - 1] >= 0.05) anzahl++;
            return anzahl;
        }

        /// <summary>
        /// Returns the sum of squared residuals, the quantity that Ausgleichen minimises.
        /// </summary>
        private static double Summe(double[] r)
        {
            double s = 0.0;
            foreach (double x in r) s += x * x;
            return s;
        }

        // Löst a·x = b mit Gauß-Elimination und Spaltenpivotsuche.
        private static double[] Loese(double[,] a, double[] b)
        {
            // Works on copies, so the caller's matrix and vector stay unchanged. It returns null
            // when the largest remaining pivot is below 1e-18, which Ausgleichen treats as a
            // failed damping try.
            int n = b.Length;
            var m = (double[,])a.Clone();
            var y = (double[])b.Clone();
            for (int k = 0; k < n; k++)
            {
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(m[i, k]) > Math.Abs(m[p, k])) p = i;
                if (Math.Abs(m[p, k]) < 1e-18) return null;
                if (p != k)
                {
                    for (int j = 0; j < n; j++) { (m[k, j], m[p, j]) = (m[p, j], m[k, j]); }
                    (y[k], y[p]) = (y[p], y[k]);
                }
                for (int i = k + 1; i < n; i++)
                {
                    double f = m[i, k] / m[k, k];
                    for (int j = k; j < n; j++) m[i, j] -= f * m[k, j];
                    y[i] -= f * y[k];
                }
            }
            var lo = new double[n];
            // Back substitution runs on the upper triangle left by the elimination.
            for (int i = n - 1; i >= 0; i--)
            {
                double s = y[i];
                for (int j = i + 1; j < n; j++) s -= m[i, j] * lo[j];
                lo[i] = s / m[i, i];
            }
            return lo;
        }

        private static bool Endl(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        /// <summary>
        /// Zahl and Text both format with the current culture, so decimal separators follow the
        /// user's settings.
        /// </summary>
        private static string Zahl(double v, string format = "0.##")
        {
            return v.ToString(format, CultureInfo.CurrentCulture);
        }

        private static string Text(string vorlage, params object[] werte)
        {
            return string.Format(CultureInfo.CurrentCulture, vorlage, werte);
        }

        /// <summary>
        /// Modell der Anpassung: Parameter sind die Verschiebung von EtaIsA,
        /// der Gaskühler-Approach und LambdaVB.
        /// </summary>
        private sealed class Kaeltemodell : IR744Anpassungsmodell
        {
            private readonly IReadOnlyList<R744Datenblattpunkt> _punkte;
            private readonly R744Geraet _basis;
            private readonly double _gAbstand;
            private readonly double _aMin;
            private readonly double _aMax;
            private readonly double _bMin;
            private readonly double _bMax;

            public Kaeltemodell(IReadOnlyList<R744Datenblattpunkt> punkte, R744Geraet basis)
            {
                _punkte = punkte;
                _basis = basis;
                // _gAbstand is the fixed gap between the condenser difference and the approach,
                // kept constant while the approach moves. It is capped by the subcooling and never
                // negative. Example: subcooling 3, difference 5 and approach 1 give min(3, 4) = 3.
                _gAbstand = Math.Max(0.0, Math.Min(basis.UnterkuehlungK,
                                                   basis.VerfluessigerGraedigkeitK - basis.ApproachK));
                // By algebra, LambdaVA − b·DruckverhaeltnisMax stays just above 0.2 for any b ≤
                // _bMax, and LambdaVA − b·DruckverhaeltnisMin stays just below 1 for any b ≥
                // _bMin.
                _bMax = (basis.LambdaVA - 0.2) / basis.DruckverhaeltnisMax - 1e-6;
                _bMin = (basis.LambdaVA - 1.0) / basis.DruckverhaeltnisMin + 1e-6;
                // By algebra, (EtaIsA + shift) − EtaIsB·DruckverhaeltnisMax equals 0.3 at the
                // shift _aMin. At _aMax, the same expression taken at DruckverhaeltnisMin equals
                // 0.95.
                _aMin = 0.3 - basis.EtaIsA + basis.EtaIsB * basis.DruckverhaeltnisMax;
                _aMax = 0.95 - basis.EtaIsA + basis.EtaIsB * basis.DruckverhaeltnisMin;
            }

            public int Punktzahl => _punkte.Count;

            /// <summary>
            /// The first point is the nominal point.
            /// </summary>
            public double NennLeistung => _punkte[0].KaelteKw;

            public double SollLeistung(int i) => _punkte[i].KaelteKw;

            public double SollKennzahl(int i) => _punkte[i].Eer;

            public double Schritt(int parameter) => parameter == 1 ? 0.01 : 0.0001;

            /// <summary>
            /// Returns a new three-element vector clamped per parameter. The EtaIsA shift stays
            /// 1e-6 inside its bounds.
            /// </summary>
            public double[] Kasten(double[] v)
            {
                return new double[]
                {
                    Math.Max(_aMin + 1e-6, Math.Min(_aMax - 1e-6, v[0])),
                    Math.Max(APPROACH_MIN_K, Math.Min(APPROACH_MAX_K, v[1])),
                    Math.Max(_bMin, Math.Min(_bMax, v[2]))
                };
            }

            /// <summary>
            /// The EtaIsA shift is added to the template value, and the condenser difference
            /// follows the approach at the fixed gap.
            /// </summary>
            public R744Geraet Bauen(double[] v)
            {
                return _basis with
                {
                    EtaIsA = _basis.EtaIsA + v[0],
                    ApproachK = v[1],
                    VerfluessigerGraedigkeitK = v[1] + _gAbstand,
                    LambdaVB = v[2]
                };
            }

            public bool Rechnen(double[] v, double[] leistung, double[] kennzahl, double[] etaIs)
            {
                // A fresh cycle is built for every parameter vector. A failed check, or a nominal
                // volumetric value that is not positive (including NaN), makes the vector
                // unusable, and Residuen then applies the penalty.
                var k = KreisprozessR744.OhneKennfeld(Bauen(v), null);
                if (k.Pruefung != null || !(k.NennVolumetrisch > 0.0)) return false;
                for (int i = 0; i < _punkte.Count; i++)
                {
                    R744Datenblattpunkt p = _punkte[i];
                    R744Kreispunkt c = k.Rechnen(p.LufteintrittC, p.KaltwasserC);
                    (leistung[i], kennzahl[i]) = Werte(k, in c);
                    etaIs[i] = c.EtaIs;
                }
                return true;
            }
        }
    }
}
