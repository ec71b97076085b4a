using System;
using System.Collections.Generic;

/// <summary>
/// Der reine Rechenkern der R744-Verdampferkonsole, ohne jede Bildschirmarbeit.
///
/// Keine Bildschirm-Abhaengigkeit: dieses Herzstueck ruft kein Steuerelement, keinen
/// Zeichenflaechen- und kein Maus-Ereignis auf. Es ist ohne Fenster pruefbar.
/// </summary>
namespace WindowsFormsApplication1 {

    /// <summary>
    /// Die Zahlen eines parallel geschalteten Verdichters, der Kaelteleistung traegt.
    ///
    /// Der Mitteldruck ist Ergebnis, nicht Eingabe. Ohne wirksame Parallelstufe ist er NaN.
    /// </summary>
    internal readonly struct R744Parallelbilanz
    {
        public readonly bool  Wirksam;
        public readonly double MitteldruckBar;
        public readonly double Flashgasanteil;
        public readonly double HVerdampfereintritt;
        public readonly double KaelteJeKg;
        public readonly double ArbeitGrundJeKg;
        public readonly double ArbeitParallelJeKg;

        /// <summary>
        /// Enthalpie nach dem Verdichter des Grundkreislaufes. NaN, wenn er im
        /// Ejektorbetrieb keinen Dampf verdichtet.
        /// </summary>
        public readonly double H2Grund;

        /// <summary>
        /// Enthalpie nach dem Verdichter der Parallelstufe. NaN ohne wirksame Parallelstufe.
        /// </summary>
        public readonly double H2Parallel;
        public readonly double H2Misch;

        /// <summary>
        /// Saugverhaeltnis des Ejektors. Null ohne Ejektor.
        /// </summary>
        public readonly double Saugverhaeltnis;

        /// <summary>
        /// Hub des Ejektors ueber den Verdampferdruck in bar. NaN ohne Ejektor.
        /// </summary>
        public readonly double EjektorhubBar;

        /// <summary>
        /// Massenanteil, der durch den Verdampfer geht. Ohne Ejektor ist er <c>1 - x</c>.
        /// </summary>
        public readonly double Verdampfermasse;

        public R744Parallelbilanz(bool wirksam, double pm, double x, double h4,
                                  double q, double wGrund, double wPar, double h2Grund,
                                  double h2Par, double h2Misch)
        {
            Wirksam = wirksam; MitteldruckBar = pm; Flashgasanteil = x;
            HVerdampfereintritt = h4; KaelteJeKg = q;
            ArbeitGrundJeKg = wGrund; ArbeitParallelJeKg = wPar;
            H2Grund = h2Grund; H2Parallel = h2Par; H2Misch = h2Misch;
            // Without an ejector, the suction ratio is zero, which makes MitEjektor false. The
            // lift is NaN.
            Saugverhaeltnis = 0; EjektorhubBar = double.NaN;
            Verdampfermasse = 1 - x;
        }

        /// <summary>Bilanz mit Ejektor.</summary>
        public R744Parallelbilanz(double pd, double xd, double h4, double q,
                                  double wGrund, double wPar, double h2Grund,
                                  double h2Par, double h2Misch, double phi, double hub,
                                  double mVerdampfer)
            : this(true, pd, xd, h4, q, wGrund, wPar, h2Grund, h2Par, h2Misch)
        {
            Saugverhaeltnis = phi; EjektorhubBar = hub;
            Verdampfermasse = mVerdampfer;
        }

        /// <summary>
        /// This full constructor is needed for blending, since the public ejector constructor
        /// always marks the balance as active.
        /// </summary>
        private R744Parallelbilanz(bool wirksam, double pm, double x, double h4,
                                   double q, double wGrund, double wPar, double h2Grund,
                                   double h2Par, double h2Misch, double phi, double hub,
                                   double mVerdampfer)
        {
            Wirksam = wirksam; MitteldruckBar = pm; Flashgasanteil = x;
            HVerdampfereintritt = h4; KaelteJeKg = q;
            ArbeitGrundJeKg = wGrund; ArbeitParallelJeKg = wPar;
            H2Grund = h2Grund; H2Parallel = h2Par; H2Misch = h2Misch;
            Saugverhaeltnis = phi; EjektorhubBar = hub;
            Verdampfermasse = mVerdampfer;
        }

        /// <summary>
        /// Blendet zwischen zwei Bilanzen; <c>t = 0</c> ist <c>ohne</c>, <c>t = 1</c> ist
        /// <c>mit</c>.
        ///
        /// Ist eine Begleitzahl auf einer Seite NaN, bleibt die der anderen Seite erhalten.
        /// </summary>
        public static R744Parallelbilanz Ueberblenden(in R744Parallelbilanz ohne,
                                                      in R744Parallelbilanz mit, double t)
        {
            double L(double a, double b, double s, double e)
                => !double.IsNaN(a) ? (!double.IsNaN(b) ? s * a + e * b : a)
                                    : b;

            double u = 1 - t;
            // The intermediate pressure is blended only when both sides are active. Otherwise the
            // active side's value is kept, since NaN would poison the blend.
            double pm = ohne.Wirksam && mit.Wirksam
                ? u * ohne.MitteldruckBar + t * mit.MitteldruckBar
                : (mit.Wirksam ? mit.MitteldruckBar : ohne.MitteldruckBar);
            return new R744Parallelbilanz(
                ohne.Wirksam || mit.Wirksam, pm,
                u * ohne.Flashgasanteil + t * mit.Flashgasanteil,
                u * ohne.HVerdampfereintritt + t * mit.HVerdampfereintritt,
                u * ohne.KaelteJeKg + t * mit.KaelteJeKg,
                u * ohne.ArbeitGrundJeKg + t * mit.ArbeitGrundJeKg,
                u * ohne.ArbeitParallelJeKg + t * mit.ArbeitParallelJeKg,
                L(ohne.H2Grund, mit.H2Grund, u, t),
                L(ohne.H2Parallel, mit.H2Parallel, u, t),
                u * ohne.H2Misch + t * mit.H2Misch,
                t * mit.Saugverhaeltnis,
                mit.MitEjektor ? mit.EjektorhubBar : double.NaN,
                u * ohne.Verdampfermasse + t * mit.Verdampfermasse);
        }

        /// <summary>Trifft Dampf aus dem Verdampfer die Verdichtung (Ejektor).</summary>
        public bool MitEjektor => Saugverhaeltnis > 0;

        public double ArbeitJeKg => ArbeitGrundJeKg + ArbeitParallelJeKg;

        /// <summary>
        /// A zero is returned instead of a negative or undefined ratio, so comparisons of
        /// Verhaeltnis always prefer a real gain.
        /// </summary>
        public double Verhaeltnis => KaelteJeKg > 0 && ArbeitJeKg > 0
            ? KaelteJeKg / ArbeitJeKg : 0;

        /// <summary>
        /// The heat per kg comes from the mixed outlet enthalpy, so parallel and ejector variants
        /// are covered.
        /// </summary>
        public double HeizJeKg(double h3) => H2Misch - h3;
    }

    internal static class R744Kreislaufkern
    {
        /// <summary>Grobschritt der Druckkurve in bar.</summary>
        public const double SUCHE_GROB_BAR = 1.0;

        /// <summary>Fein-Schrittgenauigkeit der Druckkurve in bar.</summary>
        public const double SUCHE_FEIN_BAR = 0.01;

        /// <summary>Schritt der Kennfeldachsen in K.</summary>
        public const double KENNFELD_SCHRITT_K = 1.0;

        /// <summary>Schritt der verdichteten Kennfeldachse in K.</summary>
        public const double VERDICHTET_SCHRITT_K = 0.25;

        /// <summary>Stellen, die je Teilstrecke der Pinchgrenze abgetastet werden.</summary>
        public const int PINCH_STELLEN = 20;

        /// <summary>Grobschritt des Mitteldrucks in bar.</summary>
        public const double MITTELDRUCK_GROB_BAR = 4.0;

        /// <summary>Fein-Schrittgenauigkeit des Mitteldrucks in bar.</summary>
        public const double MITTELDRUCK_FEIN_BAR = 0.25;
        public const double SUCHE_GROB_VARIANTE_BAR = 4.0;
        public const double SUCHE_FEIN_VARIANTE_BAR = 0.05;

        /// <summary>Halbe Breite des Suchfensters um einen Mitteldruck-Hinweis in bar.</summary>
        public const double MITTELDRUCK_FENSTER_BAR = 3.0;
        private const double MITTELDRUCK_KRITISCH_ABSTAND_BAR = 0.05;

        /// <summary>Mindesthub des Ejektors ueber den Verdampferdruck in bar.</summary>
        public const double EJEKTOR_HUB_GENAU_BAR = 0.01;

        /// <summary>Kleinste Intervallbreite der Hubsuche in bar.</summary>
        public const double EJEKTOR_HUB_MIN_BAR = 0.01;

        /// <summary>
        /// Verdampferzustand (Eintritt) aus der Verdampfungstemperatur und der
        /// Sauggas-Ueberhitzung, beides wie im Menue gesetzt.
        /// </summary>
        public static R744Verdampferzustand Verdampfer(R744Stoffwerte stoff,
                                                       double verdampfungC, double ueberhitzungK)
        {
            R744Saettigung s = stoff.SaettigungBeiTemperatur(verdampfungC);
            // At zero or negative superheat, saturated vapour is taken, not a state below
            // saturation.
            double h1 = ueberhitzungK > 0
                ? stoff.Enthalpie(s.Druck, verdampfungC + ueberhitzungK)
                : s.EnthalpieDampf;
            return new R744Verdampferzustand(
                verdampfungC, s.Druck, h1,
                stoff.Entropie(s.Druck, h1), stoff.Dichte(s.Druck, h1));
        }

        /// <summary>Enthalpie am Ende der Isentrope beim Hochdruck.</summary>
        public static double IsentropeEnthalpie(R744Stoffwerte stoff, in R744Verdampferzustand e,
                                                double hochdruckBar)
            => stoff.EnthalpieAusEntropie(hochdruckBar, e.S1);

        /// <summary>Hubarbeit bei isentropem Wirkungsgrad: (h2s - h1) / eta.</summary>
        public static double Hubarbeit(in R744Verdampferzustand e, double h2s, double etaIs)
            => (h2s - e.H1) / etaIs;

        /// <summary>Enthalpie nach der Verdichtung: <c>h1 + (h2s - h1) / eta</c>.</summary>
        public static double Verdichtungsende(in R744Verdampferzustand e, double h2s, double etaIs)
            => e.H1 + (h2s - e.H1) / etaIs;

        /// <summary>Drossel: isenthalp, h4 = h3.</summary>
        public static double Drossel(double h3) => h3;

        /// <summary>
        /// Temperatur bei (p, h). Wird dabei die Heisszweig-Grenze <c>EnthalpieMax</c>
        /// ueberschritten, wird am letzten zulaessigen Wert gehalten und
        /// <paramref name="gr"/> um <see cref="R744Grenze.HeissgasRand"/> erweitert.
        /// </summary>
        public static double TemperaturBei(R744Stoffwerte stoff, double p, double h,
                                           ref R744Grenze gr)
        {
            // Beyond the table's upper enthalpy limit, the temperature is taken at the limit, and
            // the flag marks that the value is clamped.
            if (h > stoff.EnthalpieMax)
            { gr |= R744Grenze.HeissgasRand; h = stoff.EnthalpieMax; }
            return stoff.Temperatur(p, h);
        }

        /// <summary>
        /// Hoechster Vorlauf einer Austauschstrecke zwischen Enthalpie <paramref name="hx"/>
        /// und <paramref name="h2"/>, an der schlimmsten ihrer 20 Stellen.
        ///
        /// In jedem Punkt der Strecke muss der Kaeltemittelstrom noch den Pinch gegen den
        /// kalten Strom halten, deshalb zaehlt das kleinste Temperaturgefaelle ueber die ganze
        /// Strecke.
        /// </summary>
        public static double VorlaufHoechstTeilstrecke(R744Stoffwerte stoff, double p, double hx,
                                                       double h2, double ruecklaufC,
                                                       double pinchK, ref R744Grenze gr)
        {
            double breite = h2 - hx;
            // An empty or reversed section gives negative infinity, so any caller taking a maximum
            // over sections ignores it. The negated comparison also catches NaN.
            if (!(breite > 0)) return double.NegativeInfinity;
            double min = double.PositiveInfinity;
            // The loop starts at i = 1 because t = 0 would divide by zero. The entry point adds no
            // limit, since there the cold stream is just the return temperature.
            double sperre = ruecklaufC + pinchK;
            for (int i = 1; i <= PINCH_STELLEN; i++)
            {
                double t = i / (double)PINCH_STELLEN;
                // The cold stream rises linearly from the return to the supply, so at fraction t
                // it stands at return + t * (supply - return). Keeping the refrigerant a pinch
                // above it gives supply - return <= (T(t) - return - pinch) / t. For example, with
                // T = 60 °C at t = 0.5, a 30 °C return and a 5 K pinch, the rise is at most (60 -
                // 35) / 0.5 = 50 K, so the supply is at most 80 °C.
                double v = (TemperaturBei(stoff, p, hx + t * breite, ref gr) - sperre) / t;
                if (v < min) min = v;
            }
            // The smallest allowed rise over all points limits the whole section, so the return
            // temperature is added back only once, after the loop.
            return ruecklaufC + min;
        }

        /// <summary>
        /// Pinchabstand einer Austauschstrecke zwischen Enthalpie <paramref name="hx"/> und
        /// <paramref name="h2"/> an der schlimmsten ihrer 20 Stellen.
        ///
        /// Der Gegenstrom steigt linear mit der Enthalpie vom Ruecklauf zum Vorlauf; an
        /// jeder Stelle wird der Abstand des Kaeltemittels zu ihm geprueft.
        /// </summary>
        public static double PinchAbstandTeilstrecke(R744Stoffwerte stoff, double p, double hx,
                                                     double h2, double ruecklaufC,
                                                     double vorlaufC)
        {
            // Range hits at the hot edge are not reported from here. The flags only feed this
            // local variable.
            R744Grenze dummy = R744Grenze.Keine;
            double breite = h2 - hx;
            // The entry point (t = 0) is measured against the return temperature. It is the result
            // when the section has no width.
            double gefunden = TemperaturBei(stoff, p, hx, ref dummy) - ruecklaufC;
            if (!(breite > 0)) return gefunden;
            for (int i = 1; i <= PINCH_STELLEN; i++)
            {
                double t = i / (double)PINCH_STELLEN;
                double thx = TemperaturBei(stoff, p, hx + t * breite, ref dummy);
                double sperre = ruecklaufC + t * (vorlaufC - ruecklaufC);
                if (thx - sperre < gefunden)
                    gefunden = thx - sperre;
            }
            return gefunden;
        }

        /// <summary>
        /// Saettigungszustand bei einem Mitteldruck.
        /// </summary>
        public static R744Mitteldruckzustand Mitteldruck(R744Stoffwerte stoff, double pm)
        {
            R744Saettigung s = stoff.SaettigungBeiDruck(pm);
            return new R744Mitteldruckzustand(pm, s.EnthalpieFluessig, s.EnthalpieDampf,
                                              s.EntropieDampf, s.DichteDampf,
                                              s.EntropieFluessig);
        }

        /// <summary>
        /// Ohne Parallelstufe: der Verdampfer wird isenthalp mit h3 beschickt,
        /// und nur der Grundverdichter verdichtet.
        /// </summary>
        public static R744Parallelbilanz Bypass(in R744Verdampferzustand e, double h3,
                                                double h2Grund)
            => new R744Parallelbilanz(false, double.NaN, 0, h3, e.H1 - h3, h2Grund - e.H1,
                                      0, h2Grund, double.NaN, h2Grund);

        /// <summary>
        /// Die Parallelstufe bei einem gegebenen Mitteldruck.
        /// </summary>
        public static R744Parallelbilanz ParallelBeiMitteldruck(
            R744Stoffwerte stoff, in R744Verdampferzustand e, in R744Verdichter par,
            double p, double h3, double h2Grund, double pm)
        {
            R744Mitteldruckzustand m = Mitteldruck(stoff, pm);
            double x = m.Dampfanteil(h3);
            // A vapour share of exactly 0 or 1, or NaN, leaves no flash gas to compress or no
            // liquid to feed. The parallel stage then brings nothing, and the bypass is returned.
            if (!(x > 0 && x < 1))
                return Bypass(in e, h3, h2Grund);

            double h2sPar;
            try
            {
                h2sPar = stoff.EnthalpieAusEntropie(p, m.SDampf);
            }
            catch (ArgumentOutOfRangeException)
            {
                return Bypass(in e, h3, h2Grund);
            }

            // The efficiency comes from the pressure ratio clamped by the compressor's own range,
            // so a ratio outside its map still yields a finite value.
            double etaPar = par.EtaIs(par.Geklemmt(p / pm));
            // The parallel compressor draws saturated vapour at pm, so its isentropic efficiency
            // is applied from HDampf, not from the evaporator exit state.
            double h2Par = m.HDampf + (h2sPar - m.HDampf) / etaPar;
            double wPar = x * (h2Par - m.HDampf);
            double wGrund = (1 - x) * (h2Grund - e.H1);
            // Only the liquid share 1 - x reaches the evaporator, entering at the liquid enthalpy
            // at pm.
            double q = (1 - x) * (e.H1 - m.HFluessig);
            double hMisch = (1 - x) * h2Grund + x * h2Par;
            return new R744Parallelbilanz(true, pm, x, m.HFluessig, q, wGrund, wPar,
                                          h2Grund, h2Par, hMisch);
        }

        /// <summary>
        /// Sucht den Mitteldruck der Parallelstufe mit der besten Leistungszahl. Nur was
        /// guenstiger rechnet als die Durchgangsschaltung, wird vorgezogen.
        /// </summary>
        public static R744Parallelbilanz ParallelSuchen(
            R744Stoffwerte stoff, in R744Verdampferzustand e, in R744Verdichter par,
            double p, double h3, double h2Grund,
            double pmMin, double pmMax, double? pmFest, double hinweis = double.NaN)
        {
            // The intermediate pressure is kept at least 1 bar below the high pressure and 0.05
            // bar below the critical pressure, so a saturation state at pm exists.
            double pmHoechst = Math.Min(Math.Min(pmMax, p - 1.0),
                                          stoff.KritischerDruck - MITTELDRUCK_KRITISCH_ABSTAND_BAR);
            if (pmFest is double feste)
            {
                // A fixed intermediate pressure outside the allowed range falls back to the bypass
                // instead of being clamped.
                if (!(feste >= pmMin && feste <= pmHoechst))
                    return Bypass(in e, h3, h2Grund);
                return ParallelBeiMitteldruck(stoff, in e, par, p, h3, h2Grund, feste);
            }
            R744Parallelbilanz aus = Bypass(in e, h3, h2Grund);
            if (!(pmMin < pmHoechst))
                return aus;
            MitteldruckZiel ziel = new MitteldruckZiel(
                stoff, in e, par, p, h3, h2Grund);
            double optimum = MitteldruckOptimum(ref ziel, pmMin, pmHoechst, hinweis);
            R744Parallelbilanz ein = ParallelBeiMitteldruck(
                stoff, in e, par, p, h3, h2Grund, optimum);
            // The found optimum is taken only if it beats the bypass strictly. A tie keeps the
            // bypass.
            return ein.Verhaeltnis > aus.Verhaeltnis ? ein : aus;
        }

        /// <summary>Enthalpie bei (p, s); im Zwei-Phasen-Gebiet ueber die Saettigungswerte.</summary>
        public static double EnthalpieIsentrop(R744Stoffwerte stoff, double p, double s)
        {
            // unter dem kritischen Druck reicht die Zwei-Phasen-Tabelle bis zum Sattdampf
            if (p < stoff.KritischerDruck - MITTELDRUCK_KRITISCH_ABSTAND_BAR)
            {
                R744Saettigung q = stoff.SaettigungBeiDruck(p);
                if (s >= q.EntropieFluessig && s <= q.EntropieDampf)
                    return q.EnthalpieFluessig + (s - q.EntropieFluessig) /
                        (q.EntropieDampf - q.EntropieFluessig) *
                        (q.EnthalpieDampf - q.EnthalpieFluessig);
            }
            return stoff.EnthalpieAusEntropie(p, s);
        }

        /// <summary>
        /// Enthalpie des isentrop auf den Mitteldruck entspannten Treibstrahles.
        /// </summary>
        private static double Treibstrahlende(
            R744Stoffwerte stoff, in R744Mitteldruckzustand m, double s3)
        {
            // Outside the two-phase range at the intermediate pressure, the end state comes from
            // the table. Inside it, the enthalpy is interpolated linearly in entropy between the
            // liquid and vapour lines.
            if (!(s3 >= m.SFluessig && s3 <= m.SDampf))
                return stoff.EnthalpieAusEntropie(m.P, s3);
            return m.HFluessig + (s3 - m.SFluessig) / (m.SDampf - m.SFluessig) *
                   (m.HDampf - m.HFluessig);
        }

        /// <summary>
        /// Saugverhaeltnis aus dem Gefaelle des isentropen Treibstrahls.
        ///
        /// Der vom Treibstrahl geleistete Anteil ist <c>eta * (h3 - hD(s3))</c>, und die
        /// Saugstromverdichtung von <c>e.H1</c> auf den Mitteldruck kostet <c>h_s - e.H1</c>.
        /// </summary>
        public static double SaugverhaeltnisEta(R744Stoffwerte stoff, in R744Verdampferzustand e,
                                                double h3, double s3, double pd, double eta)
        {
            R744Mitteldruckzustand m = Mitteldruck(stoff, pd);
            return SaugverhaeltnisEta(
                stoff, in e, h3, s3, in m, eta);
        }

        /// <summary>Saugverhaeltnis mit bereits berechnetem Mitteldruckzustand.</summary>
        public static double SaugverhaeltnisEta(R744Stoffwerte stoff, in R744Verdampferzustand e,
                                                double h3, double s3,
                                                in R744Mitteldruckzustand m, double eta)
        {
            double pd = m.P;
            double hTreib = Treibstrahlende(stoff, in m, s3);
            double impuls = h3 - hTreib;
            // If the expansion gains no enthalpy, the jet cannot drive suction, and the ratio is
            // zero.
            if (!(impuls > 0)) return 0.0;
            double hSaug;
            try
            {
                double hs = IsentropeVerdichtung(stoff, e.PEv, e.H1, e.S1,
                                                 e.Rho1, pd);
                hSaug = (hs - e.H1);
            }
            catch (ArgumentOutOfRangeException)
            {
                return 0.0;
            }
            // If the suction gas needs no lift, any suction ratio is possible, which is signalled
            // by infinity. Callers compare it against the balance value, which caps it.
            if (!(hSaug > 0)) return double.PositiveInfinity;
            return eta * impuls / hSaug;
        }

        /// <summary>
        /// Saugverhaeltnis aus dem Massenerhalt des Mitteldruckgemisches.
        /// </summary>
        public static double SaugverhaeltnisBilanz(in R744Mitteldruckzustand m,
                                                   in R744Verdampferzustand e, double h3)
        {
            double numerator = m.HDampf - h3;
            double denom = e.H1 - m.HFluessig;
            return numerator / denom;
        }

        /// <summary>
        /// Ueberschuss von Treibstrahl und Saugstromverdichtung ueber den Hub bei
        /// Mitteldruck <paramref name="pd"/>, zur Vorzeichenbestimmung der Suche.
        /// </summary>
        private static double Ueberschuss(R744Stoffwerte stoff,
                                          in R744Verdampferzustand e, double h3, double s3,
                                          double pd, double eta)
        {
            R744Mitteldruckzustand m = Mitteldruck(stoff, pd);
            double numerator = SaugverhaeltnisBilanz(in m, in e, h3);
            // A mixing balance with no vapour to separate counts as a failure (-1), which keeps
            // the root search on the lower side.
            if (!(numerator > 0)) return -1.0;
            double impuls = h3 - Treibstrahlende(stoff, in m, s3);
            double hSaug;
            try
            {
                hSaug = IsentropeVerdichtung(stoff, e.PEv, e.H1, e.S1,
                                             e.Rho1, pd) - e.H1;
            }
            catch (ArgumentOutOfRangeException) { return -1.0; }
            // A positive result means the work the driving jet can supply, eta * (h3 - hD),
            // exceeds what the balanced suction ratio needs to lift the suction gas to pd.
            // Negative parts of either term are cut to zero so the sign stays meaningful.
            return eta * Math.Max(impuls, 0.0) - numerator * Math.Max(hSaug, 0.0);
        }

        /// <summary>
        /// Bilanz von Ejektor und Parallelverdichtung bei gegebenem Saugverhaeltnis.
        ///
        /// Mit Abscheider wird der Fluessiganteil nicht verdampft, sondern in den Verdampfer
        /// rueckgefuehrt.
        /// </summary>
        public static R744Parallelbilanz EjektorBilanz(R744Stoffwerte stoff,
                                                       in R744Verdampferzustand e, in R744Verdichter par,
                                                       double p, double h3, double h2Grund,
                                                       in R744Mitteldruckzustand m, double phi,
                                                       bool abscheider)
        {
            if (!(phi > 0)) return Bypass(in e, h3, h2Grund);
            // Per unit of driving mass, the suction stream adds phi. The mixed enthalpy is the
            // mass-weighted mean. For example, with phi = 0.5, hf = (h3 + 0.5 * H1) / 1.5.
            double hf = (h3 + phi * e.H1) / (1 + phi);
            double x = m.Dampfanteil(hf);
            if (!(x > 0 && x < 1)) return Bypass(in e, h3, h2Grund);
            double behälterMasse, verdampferMasse, dampfMasse;
            // With a separator, the liquid of the mixture goes back into the evaporator. The
            // vessel then passes exactly the driving mass, 1, as vapour to the parallel
            // compressor, the evaporator passes phi, and the base compressor gets nothing.
            if (abscheider)
            {
                behälterMasse = 1;
                verdampferMasse = phi;
                dampfMasse = 0;
            }
            else
            {
                // Without a separator, the vapour share x of the 1 + phi mixture goes to the
                // parallel compressor. Of the liquid share, phi feeds the ejector suction again,
                // and the remainder is vapour for the base compressor.
                behälterMasse = (1 + phi) * x;
                verdampferMasse = (1 + phi) * (1 - x);
                dampfMasse = verdampferMasse - phi;
                // A negative remainder means the ejector sucks more than the liquid supplies. This
                // state cannot exist, so the bypass is returned.
                if (!(dampfMasse >= 0))
                    return Bypass(in e, h3, h2Grund);
            }
            double h2s;
            try
            {
                h2s = IsentropeVerdichtung(stoff, m.P, m.HDampf, m.SDampf,
                                           m.RhoDampf, p);
            }
            catch (ArgumentOutOfRangeException) { return Bypass(in e, h3, h2Grund); }

            double eta = par.EtaIs(par.Geklemmt(p / m.P));
            double h2Par = m.HDampf + (h2s - m.HDampf) / eta;
            return new R744Parallelbilanz(
                m.P, x, m.HFluessig,
                verdampferMasse * (e.H1 - m.HFluessig),
                dampfMasse * (h2Grund - e.H1),
                behälterMasse * (h2Par - m.HDampf),
                dampfMasse > 0 ? h2Grund : double.NaN, h2Par,
                behälterMasse * h2Par + dampfMasse * h2Grund,
                phi, m.P - e.PEv, verdampferMasse);
        }

        /// <summary>
        /// Ejektor und Verdichtung bei einem gegebenen Mitteldruck.
        /// </summary>
        public static R744Parallelbilanz EjektorParallelBeiMitteldruck(
            R744Stoffwerte stoff,
            in R744Verdampferzustand e, in R744Verdichter par,
            double p, double h3, double s3, double h2Grund,
            double pm, double eta)
        {
            R744Mitteldruckzustand m = Mitteldruck(stoff, pm);
            double phi = SaugverhaeltnisEta(
                stoff, in e, h3, s3, in m, eta);
            // This is a suction ratio, not a mass. A non-positive value means the mixture at this
            // pressure leaves no liquid to recirculate.
            double behälterMasse = SaugverhaeltnisBilanz(in m, in e, h3);
            if (!(behälterMasse > 0))
                return Bypass(in e, h3, h2Grund);
            // While the momentum allows less suction than the mixing balance, the ejector runs
            // below balance, without a separator. Otherwise the suction ratio is capped at the
            // balance value, and the separator is used.
            if (!(phi >= behälterMasse))
                return EjektorBilanz(stoff, in e, par, p, h3, h2Grund, m,
                    phi, false);
            return EjektorBilanz(
                stoff, in e, par, p, h3, h2Grund, m, behälterMasse, true);
        }

        /// <summary>
        /// Sucht den hoechsten Mitteldruck, den der Ejektor mit Abscheider noch erreicht,
        /// ueber die Nullstelle des Ueberschusses, und nimmt ihn, wenn er besser rechnet als
        /// ohne Ejektor.
        /// </summary>
        public static R744Parallelbilanz EjektorAbscheider(R744Stoffwerte stoff,
                                                          in R744Verdampferzustand e, in R744Verdichter par,
                                                          double p, double h3, double s3, double h2Grund,
                                                          double pmMax, double eta)
        {
            R744Parallelbilanz aus = Bypass(in e, h3, h2Grund);
            double abscheideMin = e.PEv + EJEKTOR_HUB_GENAU_BAR;
            double pmHoechst = Math.Min(Math.Min(pmMax, p - 1.0),
                                         stoff.KritischerDruck - MITTELDRUCK_KRITISCH_ABSTAND_BAR);
            if (!(abscheideMin < pmHoechst))
                return aus;
            double bbm = Ueberschuss(
                stoff, in e, h3, s3, abscheideMin, eta);
            // If even the smallest lift of 0.01 bar gives no positive surplus, the ejector with
            // separator cannot work at all, and the bypass is kept.
            if (!(bbm > 0))
                return aus;
            double bbp = Ueberschuss(
                stoff, in e, h3, s3, pmHoechst, eta);
            double bestMax = pmHoechst;
            // A non-negative surplus at the top of the range means the ejector reaches it, so the
            // upper limit itself is taken without searching.
            if (bbp < 0)
            {
                // This uses the same false-position scheme with halving of the stale end as the
                // isentrope search. It finds where the surplus changes sign between a positive
                // value at the low end and a negative one at the high end.
                int letzteBewegung = 0;
                double vorigeGrenze = double.NaN;
                bestMax = 0.5 * (abscheideMin + pmHoechst);
                for (int iter = 0; iter < 60 && pmHoechst - abscheideMin > EJEKTOR_HUB_MIN_BAR; iter++)
                {
                    double n = (abscheideMin * bbp - pmHoechst * bbm) / (bbp - bbm);
                    if (!(n > abscheideMin && n < pmHoechst))
                        n = 0.5 * (abscheideMin + pmHoechst);
                    double bbNeu = Ueberschuss(
                        stoff, in e, h3, s3, n, eta);
                    bestMax = n;
                    // The search stops once the estimate moves by less than 0.001 bar, even if the
                    // bracket is still wider than EJEKTOR_HUB_MIN_BAR.
                    if (Math.Abs(n - vorigeGrenze) < 0.001) break;
                    vorigeGrenze = n;
                    if (bbNeu > 0)
                    {
                        abscheideMin = n; bbm = bbNeu;
                        if (letzteBewegung == 1) bbp *= 0.5;
                        letzteBewegung = 1;
                    }
                    else
                    {
                        pmHoechst = n; bbp = bbNeu;
                        if (letzteBewegung == -1) bbm *= 0.5;
                        letzteBewegung = -1;
                    }
                }
            }
            R744Mitteldruckzustand m = Mitteldruck(stoff, bestMax);
            // The suction ratio is set from the mixing balance, not from the momentum term. At the
            // found pressure, both are roughly equal by construction of the surplus.
            double hf = SaugverhaeltnisBilanz(in m, in e, h3);
            R744Parallelbilanz ein = EjektorBilanz(
                stoff, in e, par, p, h3, h2Grund, m, hf, true);
            return ein.Verhaeltnis > aus.Verhaeltnis ? ein : aus;
        }

        /// <summary>
        /// Gemeinsamer Anlauf der Mitteldruck-Suchen. Liegt ein Hinweis vor, wird zuerst im
        /// Fenster von drei bar um ihn gesucht; landet das Ergebnis an einem Rand des
        /// Fensters, der nicht der Rand der Spanne ist, gilt die Suche ueber die gesamte Spanne.
        /// </summary>
        private static double MitteldruckOptimum<TZiel>(ref TZiel ziel, double pmMin, double oben, double hinweis)
            where TZiel : struct, IR744Zielfunktion
        {
            if (!double.IsNaN(hinweis))
            {
                double tief = Math.Max(pmMin, hinweis - MITTELDRUCK_FENSTER_BAR);
                double hoch = Math.Min(oben, hinweis + MITTELDRUCK_FENSTER_BAR);
                if (tief < hoch)
                {
                    double beischlag = HochdruckSuchen(
                        ref ziel, tief, hoch, SUCHE_GROB_VARIANTE_BAR, MITTELDRUCK_FEIN_BAR).HochdruckBar;
                    // A result within half a bar of a window edge that is not also an edge of the
                    // full range suggests the optimum lies outside the window. Only then is the
                    // full range searched.
                    if (!(beischlag <= tief + MITTELDRUCK_FENSTER_BAR / 6 && tief > pmMin)
                     && !(beischlag >= hoch - MITTELDRUCK_FENSTER_BAR / 6 && hoch < oben))
                        return beischlag;
                }
            }
            return HochdruckSuchen(
                ref ziel, pmMin, oben, MITTELDRUCK_GROB_BAR, MITTELDRUCK_FEIN_BAR).HochdruckBar;
        }

        /// <summary>
        /// Sucht das Maximum der Zielfunktion zwischen <paramref name="pMin"/> und
        /// <paramref name="pMax"/>: erst im Grobschritt, dann mit dem Goldenen Schnitt um
        /// den besten Grobpunkt bis auf <paramref name="fein"/>. Liegt das Ergebnis am
        /// oberen Rand, wird der Anschlag gemeldet.
        /// </summary>
        public static R744Suchergebnis HochdruckSuchen<TZiel>(ref TZiel ziel, double pMin, double pMax,
                                                              double grob = SUCHE_GROB_BAR,
                                                              double fein = SUCHE_FEIN_BAR)
            where TZiel : struct, IR744Zielfunktion
        {
            // An empty range reports the upper limit as a stop.
            if (pMin >= pMax) return new R744Suchergebnis(pMax, true);
            const double Gold = 0.6180339887498949;
            // The coarse grid covers pMin to pMax inclusive. The last step is clamped to pMax, so
            // the upper edge is always sampled.
            int schritte = (int)Math.Ceiling((pMax - pMin) / grob);
            double bestP = pMin;
            double bestWert = double.NegativeInfinity;
            int bestI = 0;
            for (int i = 0; i <= schritte; i++)
            {
                double pStelle = Math.Min(pMax, pMin + i * grob);
                double w = ziel.Wert(pStelle);
                if (w > bestWert) { bestWert = w; bestP = pStelle; bestI = i; }
            }
            // Golden-section refinement works only within one coarse step on either side of the
            // best coarse point, so a second, separate peak is not followed.
            double unten = Math.Max(pMin, pMin + (bestI - 1) * grob);
            double oben = Math.Min(pMax, pMin + (bestI + 1) * grob);
            double x1 = oben - Gold * (oben - unten);
            double x2 = unten + Gold * (oben - unten);
            double w1 = ziel.Wert(x1);
            double w2 = ziel.Wert(x2);
            while (oben - unten > fein)
            {
                if (w1 >= w2)
                {
                    // Each step reuses one interior point with its value and needs a single new
                    // evaluation, because 0.618 squared equals 1 - 0.618.
                    oben = x2; x2 = x1; w2 = w1;
                    x1 = oben - Gold * (oben - unten);
                    w1 = ziel.Wert(x1);
                }
                else
                {
                    unten = x1; x1 = x2; w1 = w2;
                    x2 = unten + Gold * (oben - unten);
                    w2 = ziel.Wert(x2);
                }
            }
            double ergebnis = 0.5 * (unten + oben);
            // If the refined middle is worse than the best coarse point, as on a non-unimodal
            // curve, the coarse point wins.
            if (ziel.Wert(ergebnis) < bestWert) ergebnis = bestP;
            // Results within two fine steps of pMax are reported as a stop at pMax.
            return ergebnis >= pMax - 2 * fein
                ? new R744Suchergebnis(pMax, true)
                : new R744Suchergebnis(ergebnis, false);
        }

        public static R744Parallelbilanz EjektorParallelSuchen(
            R744Stoffwerte stoff, in R744Verdampferzustand e, in R744Verdichter par,
            double p, double h3, double h2Grund,
            double pmMin, double pmMax, double? pmFest,
            double eta, double hinweis = double.NaN)
        {
            double s3 = stoff.Entropie(p, h3);
            double pmHoechst = Math.Min(Math.Min(pmMax,
                p - 1.0),
                stoff.KritischerDruck - MITTELDRUCK_KRITISCH_ABSTAND_BAR);
            R744Parallelbilanz aus = Bypass(in e, h3, h2Grund);
            R744Parallelbilanz bestMax = aus;
            if (pmFest is double feste)
                bestMax = feste >= pmMin && feste <= pmHoechst
                    ? EjektorParallelBeiMitteldruck(stoff, in e,
                        par, p, h3, s3, h2Grund, feste, eta)
                    : Bypass(in e, h3, h2Grund);
            else if (pmMin < pmHoechst)
            {
                EjektorZiel ziel = new EjektorZiel(
                    stoff, in e, par, p, h3, s3, h2Grund, eta);
                double pmOptimum = MitteldruckOptimum(ref ziel, pmMin, pmHoechst, hinweis);
                bestMax = EjektorParallelBeiMitteldruck(
                    stoff, in e, par, p, h3, s3, h2Grund, pmOptimum, eta);
            }
            return bestMax.Verhaeltnis > aus.Verhaeltnis ? bestMax : aus;
        }

        /// <summary>
        /// Enthalpie auf der Isentrope durch (<paramref name="p0"/>, <paramref name="h0"/>,
        /// <paramref name="s0"/>) beim Druck <paramref name="p"/>.
        ///
        /// Die Obergrenze der Suche kommt aus der Kurzformel <c>h0 + dp / rho0</c>; passt
        /// sie nicht, rechnet die Stofftabelle.
        /// </summary>
        public static double IsentropeVerdichtung(R744Stoffwerte stoff, double p0, double h0,
                                                   double s0, double rho0, double p)
        {
            double liquid = h0;
            double hMax = stoff.EnthalpieMax;
            // Along an isentrope dh = v dp, and v falls as pressure rises, so h0 + (p - p0) / rho0
            // bounds the end enthalpy from above. The factor 100 turns bar into kPa. This bound
            // and h0 bracket the root, with the entropy difference at or below zero at h0 and at
            // or above zero at the bound.
            double lowerRho = h0 + (p - p0) * 1e+2 / rho0;
            // If the bound is not above h0 or lies past the table limit, the bracket is unusable,
            // and the table inversion is used instead.
            if (!(lowerRho > liquid) || !(lowerRho <= hMax))
                return stoff.EnthalpieAusEntropie(p, s0);

            double sLow = stoff.Entropie(p, liquid) - s0;
            double sHigh = stoff.Entropie(p, lowerRho) - s0;
            // Without a sign change between the ends, regula falsi cannot run, so the table
            // inversion is used.
            if (!(sLow <= 0 && sHigh >= 0))
                return stoff.EnthalpieAusEntropie(p, s0);
            int letzteBewegung = 0;
            for (int i = 0; i < 60; i++)
            {
                if (lowerRho - liquid < 1e-9) break;
                double mid = sHigh > sLow
                    ? (liquid * sHigh - lowerRho * sLow) / (sHigh - sLow)
                    : 0.5 * (liquid + lowerRho);
                // The secant point can fall outside the bracket through rounding or a zero slope.
                // Bisection then keeps the bracket valid.
                if (!(mid >= liquid && mid <= lowerRho))
                    mid = 0.5 * (liquid + lowerRho);
                double v = stoff.Entropie(p, mid) - s0;
                if (Math.Abs(v) < 1e-13)
                    return mid;
                if (v < 0)
                {
                    liquid = mid; sLow = v;
                    // When the same end moves twice in a row, the stale end's value is halved.
                    // This keeps false position from creeping in from one side only, and the
                    // bracket still shrinks on both sides.
                    if (letzteBewegung == -1) sHigh *= 0.5;
                    letzteBewegung = -1;
                }
                else
                {
                    lowerRho = mid; sHigh = v;
                    if (letzteBewegung == 1) sLow *= 0.5;
                    letzteBewegung = 1;
                }
            }
            // After 60 steps without a hit within 1e-13, the middle of the last bracket is
            // returned.
            return 0.5 * (liquid + lowerRho);
        }

        /// <summary>Zielfunktion der Mitteldrucksuche der Parallelstufe.</summary>
        private readonly struct MitteldruckZiel : IR744Zielfunktion
        {
            private readonly R744Stoffwerte _stoff;
            private readonly R744Verdampferzustand _e;
            private readonly R744Verdichter _par;
            private readonly double _p;
            private readonly double _h3;
            private readonly double _h2Grund;

            public MitteldruckZiel(R744Stoffwerte stoff, in R744Verdampferzustand e,
                                    in R744Verdichter par,
                                    double p, double h3, double h2Grund)
            {
                _stoff = stoff; _e = e; _par = par;
                _p = p; _h3 = h3; _h2Grund = h2Grund;
            }

            public double Wert(double pm)
                => R744Kreislaufkern.ParallelBeiMitteldruck(
                    _stoff, _e, _par, _p, _h3, _h2Grund, pm).Verhaeltnis;
        }

        /// <summary>Zielfunktion der Mitteldrucksuche mit Ejektor.</summary>
        private readonly struct EjektorZiel : IR744Zielfunktion
        {
            private readonly R744Stoffwerte _stoff;
            private readonly R744Verdampferzustand _e;
            private readonly R744Verdichter _par;
            private readonly double _p;
            private readonly double _h3;
            private readonly double _s3;
            private readonly double _h2Grund;
            private readonly double _eta;

            public EjektorZiel(R744Stoffwerte stoff, in R744Verdampferzustand e,
                                in R744Verdichter par,
                                double p, double h3, double s3, double h2Grund, double eta)
            {
                _stoff = stoff; _e = e; _par = par;
                _p = p; _h3 = h3; _s3 = s3; _h2Grund = h2Grund; _eta = eta;
            }

            public double Wert(double pm)
                => R744Kreislaufkern.EjektorParallelBeiMitteldruck(
                    _stoff, _e, _par, _p, _h3, _s3, _h2Grund, pm, _eta).Verhaeltnis;
        }

        /// <summary>
        /// Achsenwerte von <c>von</c> bis einschliesslich <c>bis</c> im Abstand
        /// <c>schritt</c>.
        ///
        /// Jeder Wert wird aus seiner Schrittzahl gerechnet statt durch fortlaufende
        /// Addition, damit sich keine Rundungsfehler aufsummieren.
        /// </summary>
        public static double[] Achse(double von, double bis, double schritt = 1.0)
        {
            List<double> gen = new List<double>();
            // The count comes from the step number with a small tolerance, so 0 to 3 in steps of 1
            // gives four values despite rounding. For example, 0 to 2.5 in steps of 1 gives 0, 1,
            // 2 and then the end 2.5.
            int n = (int)Math.Floor((bis - von) / schritt + 1e-9);
            for (int i = 0; i <= n; i++) gen.Add(von + i * schritt);
            if (bis - gen[gen.Count - 1] > 1e-9) gen.Add(bis);
            // A single node would leave Stelle without a cell. A second node 1e-6 above is added
            // so that a[Length - 2] exists.
            if (gen.Count == 1) gen.Add(bis + 0.000001);
            return gen.ToArray();
        }

        /// <summary>
        /// Fuegt <paramref name="x"/> als Knoten in eine aufsteigende Achse ein; Werte
        /// ausserhalb oder schon vorhandene Knoten lassen die Achse unveraendert.
        /// </summary>
        public static double[] MitKnoten(double[] a, double x)
        {
            // Nodes closer than 1e-6 to an edge or to an existing node are skipped, so no cell
            // gets a near-zero width and divides by it in Stelle.
            if (!(x > a[0] + 1e-6 && x < a[a.Length - 1] - 1e-6)) return a;
            foreach (double v in a) if (Math.Abs(v - x) < 1e-6) return a;
            List<double> liste = new List<double>(a) { x };
            liste.Sort();
            return liste.ToArray();
        }

        /// <summary>
        /// Fuegt im Bereich <c>von</c> bis <c>von + breite</c> Knoten im Schritt
        /// <paramref name="schritt"/> ein.
        /// </summary>
        public static double[] Verdichtet(double[] a, double von, double breite, double schritt = 0.25)
        {
            double[] r = a;
            // Only nodes strictly inside the range are added. The upper end von + breite is left
            // to the existing axis.
            for (double t = von + schritt; t < von + breite - 1e-9; t += schritt) r = MitKnoten(r, t);
            return r;
        }

        /// <summary>
        /// Zelle und Anteil innerhalb der Zelle fuer einen Achsenwert.
        ///
        /// Werte ausserhalb werden auf die Randzelle geklemmt.
        /// </summary>
        public static (int i, double ti) Stelle(double[] a, double x)
        {
            if (x <= a[0]) return (0, 0.0);
            if (x >= a[a.Length - 1]) return (a.Length - 2, 1.0);
            int i = Array.BinarySearch(a, x);
            // For a value between nodes, BinarySearch returns the complement of the next larger
            // index. Subtracting one gives the lower node of the cell.
            if (i < 0) i = ~i - 1;
            // An exact hit on the last node would name a cell past the end, so the index is held
            // at the last cell.
            i = Math.Min(i, a.Length - 2);
            return (i, (x - a[i]) / (a[i + 1] - a[i]));
        }

        /// <summary>Bilineare Interpolation in der Zelle ab <c>i, j</c>.</summary>
        public static double Bilinear(double[,] f, int i, int j, double ti, double tj)
            => (1 - ti) * ((1 - tj) * f[i, j] + tj * f[i, j + 1])
             + ti * ((1 - tj) * f[i + 1, j] + tj * f[i + 1, j + 1]);

        /// <summary>
        /// Dreiachsige Kennfeld-Interpolation ab <c>i, j, k</c>.
        /// </summary>
        public static double Trilinear(double[,,] f, int i, int j, int k, double ti, double tj, double tk)
        {
            double Ebene(int ii) => (1 - tj) * ((1 - tk) * f[ii, j, k] + tk * f[ii, j, k + 1])
                                  + tj * ((1 - tk) * f[ii, j + 1, k] + tk * f[ii, j + 1, k + 1]);
            return (1 - ti) * Ebene(i) + ti * Ebene(i + 1);
        }

        /// <summary>
        /// Bilineare Interpolation in der Zelle <c>i, j</c>.
        ///
        /// Enthaelt die Zelle einen NaN-Wert, wird die naechstgelegene Feldstelle genommen;
        /// ohne gueltigen Wert wird null zurueckgegeben.
        /// </summary>
        public static double? BilinearWo(double[,] f, int i, int j, double ti, double tj)
        {
            // If any of the four corners is NaN, no blending takes place, and the nearest corner's
            // value is used alone.
            double v = double.IsNaN(f[i, j]) || double.IsNaN(f[i, j + 1]) || double.IsNaN(f[i + 1, j]) || double.IsNaN(f[i + 1, j + 1])
                ? f[Naechster(i, ti), Naechster(j, tj)] : Bilinear(f, i, j, ti, tj);
            return double.IsNaN(v) ? (double?)null : v;
        }

        /// <summary>
        /// Dreiachsige Interpolation; enthaelt die Zelle einen NaN-Wert, wird die naechstgelegene Feldstelle genommen; ohne gueltigen Wert wird null zurueckgegeben.
        /// </summary>
        public static double? TrilinearWo(double[,,] f, int i, int j, int k, double ti, double tj, double tk)
        {
            for (int a = 0; a <= 1; a++)
                for (int b = 0; b <= 1; b++)
                    for (int c = 0; c <= 1; c++)
                    {
                        double fw = f[i + a, j + b, k + c];
                        if (!double.IsNaN(fw)) continue;
                        // The first NaN corner found triggers the nearest-corner value. A NaN
                        // there turns into null.
                        double v = f[Naechster(i, ti), Naechster(j, tj), Naechster(k, tk)];
                        return double.IsNaN(v) ? (double?)null : v;
                    }
            return Trilinear(f, i, j, k, ti, tj, tk);
        }

        /// <summary>Naechstgelegene Feldstelle: <c>i + 1</c>, sofern <c>t</c> nicht unter 0,5 liegt, sonst <c>i</c>.</summary>
        public static int Naechster(int i, double t) => !(t < 0.5) ? i + 1 : i;
    }
}
