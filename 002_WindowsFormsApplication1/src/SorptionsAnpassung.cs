/*
 * Fits a sorption chiller to datasheet points and returns either the fitted parameters or a
 * rejection text. It first checks the points and decides from the number of distinct cooling-water
 * and chilled-water temperatures whether a and e are fitted. It then converts every point to mean
 * temperatures through the given machine. Two linear least-squares fits of the capacities give
 * start values, which a damped Gauss-Newton loop refines; for each trial a and e, Residuen fits
 * both straight lines in closed form, so only a and e are iterated. The result is then checked
 * against several deviation and plausibility limits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Teil 1.4.1 – Anpassung einer Sorptionskältemaschine an die Punkte eines Datenblatts
    /// per Methode der kleinsten Fehlerquadrate.
    ///
    /// Kälteleistung und Antriebswärme werden je als Gerade über der Rechengröße
    /// TH − a·TAC + e·TE angesetzt. Der Parameter a wird nur bei mehreren
    /// Kühlwassertemperaturen angepasst, e nur bei mehreren Kaltwassertemperaturen. Die
    /// Startwerte stammen aus einer linearen Ausgleichsrechnung; danach wird mit einem
    /// gedämpften Gauß-Newton-Verfahren (Levenberg-Marquardt) verbessert. Wird ein Parameter
    /// nicht angepasst, gilt bei LiBr/H2O der Wert des zur Kälteleistung passenden
    /// Typkennfelds, sonst 0.
    ///
    ///   Adsorptionsmaschinen (Gl. 1.4-29): mindestens 5 Punkte mit je mindestens 2
    ///       unterschiedlichen Antriebs- und Kühlwassertemperaturen.
    ///   NH3/H2O-Absorptionsmaschinen (Gl. 1.4-32): mindestens 6 Punkte mit je mindestens 2
    ///       unterschiedlichen Antriebs-, Kühlwasser- und Kaltwassertemperaturen.
    ///   LiBr/H2O-Absorptionsmaschinen (Gl. 1.5-3): mindestens 2 Punkte.
    ///
    /// Abgelehnt wird bei mehr als 5 % Abweichung im Nennpunkt (erster Punkt), bei mehr
    /// als 10 % Abweichung in einem Punkt oder wenn das Wärmeverhältnis eines Punkts
    /// außerhalb des Bands der Bauart liegt.
    /// </summary>
    public static class SorptionsAnpassung
    {
        /// <summary>
        /// Mindestzahl der Vorgabewerte für eine LiBr/H2O-Absorptionsmaschine (Gl. 1.5-3).</summary>
        public const int LIBR_MINDESTPUNKTE = 2;                 // Gl. 1.5-3

        /// <summary>
        /// Temperaturen, die sich um höchstens diesen Betrag unterscheiden, gelten als gleich
        /// (Rundungsabweichungen der Datenblätter).
        /// </summary>
        public const double TEMPERATUR_UNTERSCHIED_K = 0.05;

        /// <summary>Ergebnis der Anpassung zu einem Datenblatt.</summary>
        public static SorptionsAnpassungsergebnis Anpassen(SorptionsBauart bauart,
            IReadOnlyList<SorptionsDatenblattpunkt> punkte,
            Sorptionskaeltemaschine? geraet = null)
        {
            // Ausgangsmaschine für die mittleren Temperaturen je Datenblattpunkt.
            geraet ??= new Sorptionskaeltemaschine();

            // The machine type decides which minimum-point rule applies below and where unfitted a
            // and e come from.
            bool isAdsorption = Sorptionskaeltemaschine.IstAdsorption(bauart);
            bool isNh3 = Sorptionskaeltemaschine.IstNh3(bauart);

            // A null or empty list is rejected before any indexing of punkte[0] further down.
            if (punkte == null || punkte.Count == 0)
                return Ab(Resource.SOK_RK_KEINE_PUNKTE);

            // Vollständigkeit der Vorgabewerte je Punkt.
            foreach (var p in punkte)
                if (!Endl(p.AntriebC) || !Endl(p.KuehlwasserC) || !Endl(p.KaltwasserC)
                    || !(p.KaelteKw > 0) || !(p.AntriebswaermeKw > 0))
                    return Ab(Resource.SOK_RK_PUNKT_UNVOLLSTAENDIG);

            // These counts drive both the minimum-point rules and the choice of fitted parameters,
            // so temperatures within 0.05 K count as one.
            int verschiedeneA = Verschiedene(punkte.Select(p => p.AntriebC));
            int verschiedeneK = Verschiedene(punkte.Select(p => p.KuehlwasserC));
            int verschiedeneE = Verschiedene(punkte.Select(p => p.KaltwasserC));

            if (isAdsorption)
            {
                // The adsorption branch requires two distinct cooling-water temperatures, so it
                // always fits a.
                if (punkte.Count < 5 || verschiedeneA < 2 || verschiedeneK < 2)              // Gl. 1.4-29
                    return Ab(Resource.SOK_MSG_ADSORPTION_PUNKTE);
            }
            else if (isNh3)
            {
                // The NH3 branch requires two distinct cooling-water and two distinct
                // chilled-water temperatures, so it always fits both a and e.
                if (punkte.Count < 6 || verschiedeneA < 2 || verschiedeneK < 2               // Gl. 1.4-32
                                     || verschiedeneE < 2)
                    return Ab(Resource.SOK_MSG_NH3_PUNKTE);
            }
            else if (punkte.Count < LIBR_MINDESTPUNKTE)                                      // Gl. 1.5-3
                return Ab(Resource.SOK_RK_LIBR_MINDESTPUNKTE);

            // Unfitted parameters stay 0 for adsorption and NH3 machines; only LiBr/H2O takes them
            // from a type map.
            double a = 0, e = 0;
            bool aAngepasst = verschiedeneK >= 2;
            bool eAngepasst = verschiedeneE >= 2;
            double? kaltwasserFest = null;
            if (isAdsorption)
            {
                // An adsorption fit without a fitted e records the chilled-water temperature of
                // point 0 in the result.
                if (!eAngepasst)
                    kaltwasserFest = punkte[0].KaltwasserC;
            }
            else if (!isNh3)
            {
                // The type map is chosen by the nominal cooling capacity of point 0; without one,
                // LiBr/H2O has no value for an unfitted a or e and is rejected.
                var kennfeld = SorptionsTypkennfelder.Waehlen(bauart, punkte[0].KaelteKw);
                if (kennfeld == null)
                    return Ab(Resource.SOK_RK_KEINE_VORGABE_AE);
                a = kennfeld.QuellParameter.A;
                e = kennfeld.QuellParameter.E;
            }

            // Mittlere Temperaturen (Antrieb, Kühlwasser, Kaltwasser) je Datenblattpunkt.
            int anzahl = punkte.Count;
            // These arrays hold the mean drive, cooling-water and chilled-water temperatures that
            // Residuen and the final check use.
            var tH = new double[anzahl];
            var tAC = new double[anzahl];
            var tE = new double[anzahl];
            for (int i = 0; i < anzahl; i++)
                (tH[i], tAC[i], tE[i]) = geraet.MittlereTemperaturen(punkte[i].AntriebC,
                    punkte[i].KuehlwasserC, punkte[i].KaltwasserC);

            // Each fitted line needs a slope and an intercept, and every fitted parameter adds one
            // unknown. For example, LiBr with a and e both fitted needs 4 points.
            int nebenbedingungen = 2 + (aAngepasst ? 1 : 0) + (eAngepasst ? 1 : 0);
            if (anzahl < nebenbedingungen)
                return Ab(string.Format(CultureInfo.CurrentCulture,
                    Resource.SOK_RK_ZU_WENIG_PUNKTE, nebenbedingungen, anzahl));

            // Each design row reads [combined temperature, tAC if a fitted, tE if e fitted, 1].
            double[][] x = new double[anzahl][];
            for (int i = 0; i < anzahl; i++)
            {
                // Fixed a and e are folded into the first column, so the linear model only carries
                // columns for fitted parameters.
                var zeile = new List<double> { tH[i] - (aAngepasst ? 0 : a * tAC[i])
                    + (eAngepasst ? 0 : e * tE[i]) };
                if (aAngepasst)
                    zeile.Add(tAC[i]);
                if (eAngepasst)
                    zeile.Add(tE[i]);
                zeile.Add(1);
                x[i] = zeile.ToArray();
            }

            // Target vectors for the two fits: cooling capacity and drive heat per point.
            double[] q0 = punkte.Select(p => p.KaelteKw).ToArray();
            double[] qh = punkte.Select(p => p.AntriebswaermeKw).ToArray();

            // Lineare Ausgleichsrechnung mit spaltenweise normierten Komponenten.
            var lsg1 = KleinsteQuadrate(x, q0);
            // Each fit needs full column rank; a null from either fit rejects the datasheet.
            var lsg2 = KleinsteQuadrate(x, qh);
            if (lsg1 == null || lsg2 == null)
                return Ab(Resource.SOK_RK_RANG);

            // Against s·(tH − a·tAC + e·tE) + c, the tAC coefficient equals −s·a and the tE
            // coefficient equals s·e. Dividing each by the first coefficient recovers a and e, and
            // the values from both fits are averaged.
            double q = a, el = e;
            int index = 1;
            if (aAngepasst)
            {
                q = 0.5 * (-lsg1[index] / lsg1[0] + -lsg2[index] / lsg2[0]);
                index++;
            }
            if (eAngepasst)
                el = 0.5 * (lsg1[index] / lsg1[0] + lsg2[index] / lsg2[0]);

            // A ratio that is not finite, for example because the first coefficient is 0, falls
            // back to the fixed start value.
            if (!Endl(q))
                q = a;
            if (!Endl(el))
                el = e;

            // The bundle is passed by ref to Residuen; qN and qhN (point 0) scale the residuals so
            // that both capacities weigh alike.
            var daten = new Anpassungsdaten
            {
                n = anzahl, tH = tH, tAC = tAC, tE = tE,
                q0 = q0, qh = qh, qN = q0[0], qhN = qh[0],
            };
            // With nothing to fit, as for LiBr with one cooling-water and one chilled-water
            // temperature, the iteration is skipped and only the lines are fitted.
            int aktive = (aAngepasst ? 1 : 0) + (eAngepasst ? 1 : 0);
            if (aktive > 0)
            {
                // Damping starts small, so a first trial is close to a Gauss-Newton step.
                double lambda = 1e-3;
                // Residuen am Startwert.
                double[] r = Residuen(q, el, out _, ref daten);
                double kosten = Summe(r);

                // At most 200 outer steps run; each rebuilds the Jacobian around the current q and
                // el.
                for (int schritt = 0; schritt < 200; schritt++)
                {
                    // The Jacobian has one row per residual (cooling-capacity rows first, then
                    // drive-heat rows) and one column per fitted parameter, in the order a, then
                    // e.
                    double[,] J = new double[2 * anzahl, aktive];
                    int spalte = 0;
                    if (aAngepasst)
                    {
                        // The forward-difference step is scaled to the parameter size, with a
                        // floor of 1e-6 for values near zero.
                        double h = 1e-6 * Math.Max(1, Math.Abs(q));
                        double[] d = Residuen(q + h, el, out _, ref daten);
                        for (int k = 0; k < 2 * anzahl; k++)
                            J[k, spalte] = (d[k] - r[k]) / h;
                        spalte++;
                    }
                    if (eAngepasst)
                    {
                        double h = 1e-6 * Math.Max(1, Math.Abs(el));
                        double[] d = Residuen(q, el + h, out _, ref daten);
                        for (int k = 0; k < 2 * anzahl; k++)
                            J[k, spalte] = (d[k] - r[k]) / h;
                    }

                    // Builds the normal equations JᵀJ and Jᵀr for the step.
                    var mat = new double[aktive, aktive];
                    var rhs = new double[aktive];
                    for (int i = 0; i < 2 * anzahl; i++)
                        for (int j = 0; j < aktive; j++)
                        {
                            rhs[j] += J[i, j] * r[i];
                            for (int k = 0; k < aktive; k++)
                                mat[j, k] += J[i, j] * J[i, k];
                        }

                    bool besser = false;
                    // Up to 30 trials raise lambda tenfold after each failure, which shortens the
                    // step toward gradient descent until the cost drops.
                    for (int versuch = 0; versuch < 30 && !besser; versuch++)
                    {
                        // Marquardtdaempfung: Diagonale je um (1+lambda) erhoeht.
                        var A = (double[,])mat.Clone();
                        for (int k = 0; k < aktive; k++)
                            A[k, k] *= 1 + lambda;
                        // The step d solves (JᵀJ with damped diagonal)·d = −Jᵀr; a singular system
                        // counts as a failed trial.
                        var d = Loese(A, rhs.Select(v => -v).ToArray());
                        if (d == null) { lambda *= 10; continue; }

                        double qN2 = q, eN2 = el;
                        int k2 = 0;
                        if (aAngepasst) qN2 += d[k2++];
                        if (eAngepasst) eN2 += d[k2];

                        double[] r2 = Residuen(qN2, eN2, out _, ref daten);
                        double k2Summe = Summe(r2);
                        // A NaN cost never compares smaller, so such a trial also counts as a
                        // failure.
                        if (k2Summe < kosten)
                        {
                            // Konvergiert, wenn die Verbesserung relativ nicht mehr über 1e-15 liegt.
                            bool vertretbarKonvergiert = kosten - k2Summe <= 1e-15 * Math.Max(1, kosten);
                            q = qN2; el = eN2; r = r2; kosten = k2Summe;
                            // Damping is relaxed after a success but held at 1e-12 or above.
                            lambda = Math.Max(lambda / 10, 1e-12);
                            besser = true;
                            // Setting the counter to int.MaxValue − 1 makes the loop increment
                            // yield int.MaxValue, which ends the outer loop.
                            if (vertretbarKonvergiert)
                                schritt = int.MaxValue - 1;      // beendet die äußere Schleife
                        }
                        else lambda *= 10;
                    }
                    // If 30 trials bring no improvement, the current q and el are kept as the
                    // result.
                    if (!besser) break;
                }
            }

            // Parameter zu den angepassten Werten.
            Residuen(q, el, out var par, ref daten);
            var ergebnis = new SorptionsAnpassungsergebnis
            {
                Parameter = par,
                AAngepasst = aAngepasst,
                EAngepasst = eAngepasst,
                KaltwasserFestC = kaltwasserFest,
            };

            // The negated test also rejects NaN values of SE or SG.
            if (!(par.SE > 0) || !(par.SG > 0))
                return ergebnis with { Ablehnung = Resource.SAN_S_POSITIV };

            // Checks every point with the parameter object's own evaluation. Example: 105 kW
            // against a datasheet 100 kW gives 0.05, and 118 kW against 120 kW gives 0.0167, so
            // rel is 0.05.
            double groesste = 0, nenn = 0;
            var (minS, maxS) = Sorptionskaeltemaschine.ZetaBand(bauart);
            for (int i = 0; i < anzahl; i++)
            {
                double txk = par.Ddt(tH[i], tAC[i], tE[i]);
                double ksiK = par.Kaelte(txk), ksiH = par.Antrieb(txk);
                // Each point is scored by the larger of its two relative deviations.
                double rel = Math.Max(Math.Abs(ksiK - q0[i]) / q0[i],
                                      Math.Abs(ksiH - qh[i]) / qh[i]);
                groesste = Math.Max(groesste, rel);
                // Point 0 is the nominal point, so its deviation is also kept separately.
                if (i == 0)
                    nenn = rel;

                // Wärmeverhältnis je Punkt muss im Band der Bauart liegen.
                double zeta = ksiH > 0 ? ksiK / ksiH : double.NaN;
                // The heat ratio is NaN when ksiH is not positive, and the negated range test
                // rejects it. The first point outside the band returns with the deviations
                // gathered so far.
                if (!(zeta >= minS && zeta <= maxS))
                    return ergebnis with
                    {
                        GroessteAbweichung = groesste,
                        NennAbweichung = nenn,
                        Ablehnung = string.Format(CultureInfo.CurrentCulture, Resource.SOK_RK_ZETA_PUNKT,
                            Zahl(zeta, "0.000"), i + 1, Zahl(minS, "0.00"), Zahl(maxS, "0.00"),
                            Sorptionskaeltemaschine.Schluessel(bauart)),
                    };
            }

            // Deviations are stored on the result before the limit checks, so rejected results
            // still report them.
            ergebnis = ergebnis with { GroessteAbweichung = groesste, NennAbweichung = nenn };

            // The nominal-point deviation is compared with 0.05, which the message reports as 5 %.
            if (nenn > TEMPERATUR_UNTERSCHIED_K)
                return ergebnis with
                {
                    Ablehnung = string.Format(CultureInfo.CurrentCulture, Resource.SOK_RK_ABWEICHUNG_NENNPUNKT,
                        Zahl(100 * nenn, "0.0"), Zahl(5, "0")),
                };
            // Any point deviating by more than 0.10 rejects the fit.
            if (groesste > 0.10)    // je Punkt enger als 10 %
                return ergebnis with
                {
                    Ablehnung = string.Format(CultureInfo.CurrentCulture, Resource.SOK_RK_ABWEICHUNG_PUNKT,
                        Zahl(100 * groesste, "0.0"), Zahl(10, "0")),
                };

            // The last check uses the machine's own parameter rules at the nominal cooling
            // capacity; a non-null text becomes the rejection.
            string? grund = Sorptionskaeltemaschine.PruefeParameter(bauart, par, daten.qN);
            return grund == null ? ergebnis : ergebnis with { Ablehnung = grund };
        }

        /// <summary>
        /// Kältemaschine an ein Datenblatt anpassen. Bei Erfolg wird mit
        /// <see cref="SorptionsTypkennfelder.Kopie"/> eine Kopie der Vorlage mit den
        /// angepassten Parametern gebildet; bei Ablehnung ist das Ergebnis null.
        /// </summary>
        public static Sorptionskaeltemaschine? Geraet(SorptionsBauart bauart,
            IReadOnlyList<SorptionsDatenblattpunkt> punkte,
            Sorptionskaeltemaschine? vorlage, out SorptionsAnpassungsergebnis ergebnis)
        {
            // Anpassen receives the template itself, possibly null, and creates its own default
            // machine when it is null.
            ergebnis = Anpassen(bauart, punkte, vorlage);
            if (!ergebnis.Ok)
                return null;
            // On success a missing template is replaced by a default machine. Only NH3 machines
            // pass on the lowest chilled-water temperature.
            vorlage ??= new Sorptionskaeltemaschine();
            return SorptionsTypkennfelder.Kopie(vorlage, bauart, punkte[0].KaelteKw,
                ergebnis.Parameter, SorptionsKennlinienherkunft.AngepassteMaschine,
                ergebnis.KaltwasserFestC, Sorptionskaeltemaschine.IstNh3(bauart) ? SoleMin(punkte) : null);
        }

        /// <summary>Niedrigste Kaltwassertemperatur einer Vorgabe.</summary>
        public static double? SoleMin(IReadOnlyList<SorptionsDatenblattpunkt> punkte)
            => punkte == null || punkte.Count == 0 ? null : punkte.Min(p => p.KaltwasserC);

        /// <summary>
        /// Builds a result that carries only a rejection reason.
        /// </summary>
        private static SorptionsAnpassungsergebnis Ab(string grund)
            => new() { Ablehnung = grund };

        /// <summary>Anzahl der unterschiedlichen Temperaturen (gleiche innerhalb von 0,05 K).</summary>
        private static int Verschiedene(IEnumerable<double> werte)
        {
            // Values are sorted, and a value opens a new group only when it lies more than 0.05 K
            // above the last kept value. Example: 80.00, 80.03 and 80.08 give 2, because 80.03 is
            // within 0.05 K of 80.00.
            var gesehen = new List<double>();
            foreach (double wert in werte.OrderBy(x => x))
                if (gesehen.Count == 0 || wert - gesehen[^1] > TEMPERATUR_UNTERSCHIED_K)
                    gesehen.Add(wert);
            return gesehen.Count;
        }

        /// <summary>Gerade y = m x + c durch kleinste Fehlerquadrate (x kann konstant sein).</summary>
        private static (double Steigung, double Achsenabschnitt) Gerade(double[] x, double[] y)
        {
            // Closed-form regression through the means.
            int n = x.Length;
            double xm = x.Average(), ym = y.Average();
            double sxx = 0, sxy = 0;
            for (int i = 0; i < n; i++)
            {
                sxx += (x[i] - xm) * (x[i] - xm);
                sxy += (x[i] - xm) * (y[i] - ym);
            }
            // If all x values are equal, sxx is 0 and the slope and intercept are NaN; the NaN
            // then carries into the residuals and the cost.
            double m = sxx > 0 ? sxy / sxx : double.NaN;
            return (m, ym - m * xm);
        }


        /// <summary>
        /// Kleinste Fehlerquadrate über die Normalgleichungen mit spaltenweise normierten
        /// Komponenten; null bei Rangmangel.
        /// </summary>
        private static double[]? KleinsteQuadrate(double[][] X, double[] y)
        {
            // Each column is divided by its Euclidean norm so the normal equations are better
            // conditioned; a zero column means rank deficiency and returns null.
            int messungen = X.Length, parameter = X[0].Length;
            var maximum = new double[parameter];
            for (int j = 0; j < parameter; j++)
            {
                double summe = 0;
                for (int i = 0; i < messungen; i++)
                    summe += X[i][j] * X[i][j];
                maximum[j] = Math.Sqrt(summe);
                if (!(maximum[j] > 0)) return null;
            }

            // Normal equations of the scaled matrix.
            var q = new double[parameter, parameter];
            var rhs = new double[parameter];
            for (int i = 0; i < messungen; i++)
            {
                for (int j = 0; j < parameter; j++)
                {
                    rhs[j] += X[i][j] / maximum[j] * y[i];
                    for (int k = 0; k < parameter; k++)
                        q[j, k] += X[i][j] / maximum[j] * X[i][k] / maximum[k];
                }
            }

            // A looser pivot tolerance of 1e-10 is used here than the default of Loese.
            var loesung = Loese(q, rhs, 1e-10);
            if (loesung == null) return null;
            // Undoes the column scaling, so the coefficients apply to the unscaled columns.
            for (int j = 0; j < parameter; j++)
                loesung[j] /= maximum[j];
            return loesung;
        }

        /// <summary>Gleichungssystem A x = b durch Gauß'sche Elimination mit Spaltenpivotierung.</summary>
        private static double[]? Loese(double[,] A0, double[] b0, double rang = 1e-14)
        {
            // Works on copies, so the caller's matrix and vector stay unchanged.
            int n = b0.Length;
            var A = (double[,])A0.Clone();
            var rhs = (double[])b0.Clone();

            double maximum = 0;
            // The pivot tolerance is relative to the largest diagonal magnitude of the input; the
            // 1e-300 floor keeps it above zero when all diagonal entries are 0.
            for (int i = 0; i < n; i++) maximum = Math.Max(maximum, Math.Abs(A[i, i]));

            for (int k = 0; k < n; k++)
            {
                // Partial pivoting picks the row with the largest magnitude in column k.
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(A[i, k]) > Math.Abs(A[p, k])) p = i;
                // A pivot not above the tolerance (NaN included) returns null as rank deficiency.
                if (!(Math.Abs(A[p, k]) > rang * Math.Max(maximum, 1e-300))) return null;
                if (p != k)
                {
                    for (int j = 0; j < n; j++) (A[k, j], A[p, j]) = (A[p, j], A[k, j]);
                    (rhs[k], rhs[p]) = (rhs[p], rhs[k]);
                }
                for (int i = k + 1; i < n; i++)
                {
                    double f = A[i, k] / A[k, k];
                    for (int j = k; j < n; j++) A[i, j] -= f * A[k, j];
                    rhs[i] -= f * rhs[k];
                }
            }

            var x = new double[n];
            // Back substitution on the upper-triangular system.
            for (int i = n - 1; i >= 0; i--)
            {
                double s = rhs[i];
                for (int j = i + 1; j < n; j++) s -= A[i, j] * x[j];
                x[i] = s / A[i, i];
            }
            return x;
        }

        /// <summary>
        /// The sum of squared residuals is the cost that the iteration minimises.
        /// </summary>
        private static double Summe(double[] r)
        {
            double summe = 0;
            foreach (double wert in r)
                summe += wert * wert;
            return summe;
        }

        /// <summary>
        /// True only for values that are neither NaN nor infinite.
        /// </summary>
        private static bool Endl(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        private static string Zahl(double x, string format)
            => x.ToString(format, CultureInfo.CurrentCulture);

        /// <summary>
        /// Residuen der beiden Ausgleichsgeraden für Kälteleistung (q_0) und Antriebswärme (qh)
        /// über der Rechengröße TH − aa·TAC + e·TE, bezogen auf die Nennwerte.
        /// </summary>
        private static double[] Residuen(double aa, double e, out SorptionsParameter par,
            ref Anpassungsdaten a)
        {
            // The combined temperature for each point at the trial a and e.
            var k = new double[a.n];
            for (int i = 0; i < a.n; i++)
                k[i] = a.tH[i] - aa * a.tAC[i] + e * a.tE[i];

            // The best lines for given a and e follow in closed form, so the outer iteration only
            // searches over a and e.
            var (sq0, iq0) = Gerade(k, a.q0);
            var (sqh, iqh) = Gerade(k, a.qh);
            par = new SorptionsParameter(aa, e, sq0, iq0, sqh, iqh);

            var ret = new double[2 * a.n];
            for (int i = 0; i < a.n; i++)
            {
                // Residuals are relative to the nominal values; entries 0..n−1 are cooling
                // capacity and n..2n−1 are drive heat.
                ret[i] = (sq0 * k[i] + iq0 - a.q0[i]) / a.qN;
                ret[a.n + i] = (sqh * k[i] + iqh - a.qh[i]) / a.qhN;
            }
            return ret;
        }

        /// <summary>
        /// Auto layout lets the runtime choose the field order, because the struct is only used
        /// inside this class.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct Anpassungsdaten
        {
            public int n;                                       // Anzahl Datenblattpunkte
            public double[] tH, tAC, tE;                        // mittlere Temperaturen
            public double[] q0, qh;                             // Vorgabewerte der Leistungen
            public double qN, qhN;                              // Nennwerte (Punkt 0)
        }
    }
}
