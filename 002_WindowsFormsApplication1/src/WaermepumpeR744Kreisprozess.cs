/*
 * Models an R744 heat pump cycle for one device and turns it into a lookup map over source, flow
 * and return temperature. Construction validates the device, evaluates the nominal point and sizes
 * the swept volume from it; Laden then fills the map, while OhneKennfeld leaves it empty. For each
 * source and return pair, ZustandBilden builds a Zustand holding a high-pressure grid, the highest
 * reachable flow temperature at each grid pressure and the COP-optimal high pressure. PunktAus
 * uses that Zustand to pick the operating pressure for one flow temperature, and Punkt evaluates
 * enthalpies, COP and capacity there, passing parallel compressor and ejector balances to
 * R744Kreislaufkern. Lesen and HoechstvorlaufLesen interpolate the stored nodes and throw if no
 * map was built.
 */
using System.Diagnostics;
using static WindowsFormsApplication1.R744Kreislaufkern;

namespace WindowsFormsApplication1;

public sealed class WaermepumpeR744Kreisprozess
{
    /// <summary>Untere Grenze p_Hi/p_Lo des Verdichters (_docs/11_DIN_EN_12900.md §11.5).</summary>
    public const double DRUCKVERHAELTNIS_MIN = 1.2;

    /// <summary>
    /// Number of evenly spaced positions along the gas cooler that Engstelle checks; position 0 is
    /// the outlet itself.
    /// </summary>
    public const int PINCH_STELLEN = 20;
    /// <summary>
    /// Spacing of the coarse high-pressure grid in ZustandBilden; every bisection on high pressure
    /// stops once its interval is narrower than PINCH_GENAU_BAR.
    /// </summary>
    public const double PINCH_RASTER_BAR = 2;
    public const double PINCH_GENAU_BAR = 0.01;
    /// <summary>
    /// Distance kept below the critical temperature when capping the saturation temperature in
    /// ZustandBilden; it is also passed as the tolerance of the variant optimum search.
    /// </summary>
    public const double KRITISCH_ABSTAND_K = 0.05;
    /// <summary>
    /// Minimum flow-minus-return spread enforced by Lesen when clamping the return temperature.
    /// </summary>
    public const double SPREIZUNG_MIN_K = 3;

    /// <summary>
    /// Map axes: ranges and steps for source, flow and return; the flow axis is additionally passed
    /// through Verdichtet with VORLAUF_DICHT_K and VORLAUF_DICHT_SCHRITT_K.
    /// </summary>
    public const double QUELLE_MIN_C = -25;
    public const double QUELLE_MAX_C = 25;
    public const double QUELLE_SCHRITT_K = 2;
    public const double VORLAUF_MIN_C = 25;
    public const double VORLAUF_MAX_C = 90;
    public const double VORLAUF_SCHRITT_K = 5;
    public const double VORLAUF_DICHT_K = 10;
    public const double VORLAUF_DICHT_SCHRITT_K = 2.5;
    public const double RUECKLAUF_MIN_C = 5;
    public const double RUECKLAUF_MAX_C = 60;
    public const double RUECKLAUF_SCHRITT_K = 2.5;

    private readonly R744Stoffwerte _stoff;
    private readonly R744Verdichter _verdichter;
    /// <summary>
    /// Variant flags derived from the device's Systemvariante; _variante is true when either a
    /// parallel compressor or an ejector is present and switches on the mid-pressure balances.
    /// </summary>
    private readonly bool _parallel;
    private readonly bool _ejektor;
    private readonly bool _variante;
    private readonly double _mitteldruckMax;

    /// <summary>
    /// Map axes and node tables indexed [source, flow, return]; they stay null until KennfeldBauen
    /// runs, and HatKennfeld, Knoten and Lesen detect this through _kehr.
    /// </summary>
    private double[] _q = null!, _v = null!, _r = null!;
    private double[,,] _kehr = null!, _lf = null!, _p = null!;
    /// <summary>
    /// Highest reachable flow temperature per [source, return], taken from the last grid point,
    /// which is the maximum high pressure.
    /// </summary>
    private double[,] _hoechst = null!;
    /// <summary>
    /// Variant-only node tables, allocated only when _variante is set; Lesen uses _wk being null to
    /// skip them.
    /// </summary>
    private double[,,] _pm = null!, _x = null!, _hub = null!;
    private R744Variantenwirkung[,,] _wk = null!;

    public WaermepumpeR744Geraet Geraet { get; }

    /// <summary>
    /// Null when the device is accepted; otherwise a message, and no nominal values or map exist.
    /// </summary>
    public string? Pruefung { get; }

    public double NennVolumetrisch { get; }

    public double HubvolumenM3h { get; }

    /// <summary>
    /// Build statistics, filled by KennfeldBauen; a node is counted once for each source, flow and
    /// return combination.
    /// </summary>
    public double KennfeldMillisekunden { get; private set; }

    public int KennfeldKnoten { get; private set; }

    public int KnotenNichtErreichbar { get; private set; }

    public int KnotenGuetegradDeckel { get; private set; }

    private WaermepumpeR744Kreisprozess(WaermepumpeR744Geraet geraet, R744Stoffwerte? stoff)
    {
        Geraet = geraet ?? throw new ArgumentNullException(nameof(geraet));
        _stoff = stoff ?? R744Stoffwerte.Standard;
        _verdichter = new R744Verdichter(
            geraet.EtaIsA,
            geraet.EtaIsB,
            geraet.LambdaVA,
            geraet.LambdaVB,
            DRUCKVERHAELTNIS_MIN,
            geraet.DruckverhaeltnisMax);

        // The variant flags are set before the early return, so even a rejected device carries
        // them.
        Pruefung = geraet.Pruefen(_stoff);
        _parallel = R744SystemvarianteText.MitParallelverdichter(geraet.Systemvariante);
        _ejektor = R744SystemvarianteText.MitEjektor(geraet.Systemvariante);
        _variante = _parallel || _ejektor;
        _mitteldruckMax = R744SystemvarianteText.MitteldruckObergrenze(geraet.MitteldruckMaxBar, _stoff);

        if (Pruefung is not null)
            return;

        // NennVolumetrisch is still 0 during this call, so Punkt reports zero normalized capacity
        // for this point; only its flags and HeizVolumetrisch are read.
        var nenn = Rechnen(geraet.NennQuelleC, geraet.NennVorlaufC, geraet.NennRuecklaufC);
        if ((nenn.Grenzen & R744Grenze.VorlaufNichtErreichbar) != 0)
        {
            Pruefung = "NennVorlaufC: am Nennpunkt bis p_max nicht erreichbar";
            return;
        }
        // The negated comparison also rejects NaN, not only zero or negative values.
        if (!(nenn.HeizVolumetrisch > 0))
        {
            Pruefung = "NennheizleistungKw: am Nennpunkt keine Heizleistung";
            return;
        }

        NennVolumetrisch = nenn.HeizVolumetrisch;
        // Kilowatts times 3600 divided by heat per unit volume gives volume per hour; for example,
        // 10 kW and 5000 give 36000 / 5000 = 7.2.
        HubvolumenM3h = geraet.NennheizleistungKw * 3600.0 / NennVolumetrisch;
    }

    public static WaermepumpeR744Kreisprozess OhneKennfeld(
        WaermepumpeR744Geraet geraet,
        R744Stoffwerte? stoff = null) => new(geraet, stoff);

    public static WaermepumpeR744Kreisprozess Laden(
        WaermepumpeR744Geraet geraet,
        R744Stoffwerte? stoff = null)
    {
        // Validation happens in the constructor; the map is built only for accepted devices, so a
        // rejected one returns without tables.
        var k = new WaermepumpeR744Kreisprozess(geraet, stoff);
        if (k.Pruefung is null)
            k.KennfeldBauen();
        return k;
    }

    public bool HatKennfeld => _kehr is not null;

    /// <summary>
    /// Builds everything that depends only on source and return temperature, so one Zustand serves
    /// every flow temperature at that pair. The order matters: the evaluation grid is filled first
    /// and its mid-pressures stored in Pm only afterwards, so the grid pass itself searches
    /// mid-pressures from the previous point's hint.
    /// </summary>
    private WaermepumpeR744Kreisprozess.Zustand ZustandBilden(double quelleC, double ruecklaufC)
    {
        var geraet = Geraet;
        var z = new Zustand
        {
            Quelle = quelleC,
            Ruecklauf = ruecklaufC,
            T3 = ruecklaufC + geraet.ApproachK,
            E = Verdampfer(_stoff, quelleC - geraet.VerdampferAbstandWirksamK, geraet.UeberhitzungK),
        };
        // Gas cooler outlet temperature plus at least 0.1 K of subcooling, capped 0.05 K below the
        // critical temperature so that a saturation pressure exists; below the table range the
        // minimum saturation pressure is used instead.
        double t3 = Math.Min(z.T3 + Math.Max(geraet.UnterkuehlungK, 0.1), _stoff.KritischeTemperatur - KRITISCH_ABSTAND_K);
        double pt3 = t3 >= _stoff.SaettigungTemperaturMin
            ? _stoff.SaettigungBeiTemperatur(t3).Druck
            : _stoff.SaettigungDruckMin;
        // The lowest allowed high pressure is the larger of that saturation pressure and 1.2 times
        // the evaporating pressure (30 bar evaporating gives 36 bar); RpUntenBindet records that
        // the ratio limit wins.
        double pRp = DRUCKVERHAELTNIS_MIN * z.E.PEv;
        z.RpUntenBindet = pRp > pt3;
        z.PLo = Math.Max(pt3, pRp);
        double pHi = geraet.HochdruckMaxBar;

        // Example: PLo 35 and pHi 120 give n = ceil(85 / 2) = 43, so there are 44 points 35, 37,
        // …, 119 and then exactly 120; if PLo is at or above pHi, a single point at pHi remains.
        int n = z.PLo >= pHi ? 0 : (int)Math.Ceiling((pHi - z.PLo) / PINCH_RASTER_BAR);
        z.Gitter = new double[n + 1];
        z.VMax = new double[n + 1];
        var mitteldruck = _variante ? new double[n + 1] : null;
        var grenzen = R744Grenze.Keine;
        for (int i = 0; i <= n; i++)
        {
            double p = i == n ? pHi : z.PLo + i * PINCH_RASTER_BAR;
            z.Gitter[i] = p;
            // Seed: das beim Vorgänger gefundene Niveau.
            z.Hinweis = i > 0 && mitteldruck is not null ? mitteldruck[i - 1] : double.NaN;
            z.VMax[i] = VorlaufHoechst(z, p, ref grenzen, out double pm);
            if (mitteldruck is not null)
                mitteldruck[i] = pm;
        }
        z.GitterGrenzen = grenzen;
        z.Pm = mitteldruck;
        var ziel = new CopZiel(this, z.E, z.T3, z);
        // Variant and plain cycles use different search arguments; the result is the COP-optimal
        // high pressure within [PLo, pHi], plus whether it hit the upper cap.
        var such = _variante
            ? HochdruckSuchen(ref ziel, z.PLo, pHi, 4, KRITISCH_ABSTAND_K)
            : HochdruckSuchen(ref ziel, z.PLo, pHi, 1, PINCH_GENAU_BAR);
        z.PStern = such.HochdruckBar;
        z.SternAmDeckel = such.AmDeckel;
        return z;
    }

    /// <summary>
    /// Returns the lowest high pressure whose reachable flow temperature meets vorlaufC: PLo if the
    /// first grid point already does, NaN if no grid point does, otherwise the result of bisecting
    /// the first crossing interval.
    /// </summary>
    private double PinchUntergrenze(Zustand z, double vorlaufC)
    {
        if (z.VMax[0] >= vorlaufC)
            return z.Gitter[0];

        int i = 1;
        while (i < z.Gitter.Length && z.VMax[i] < vorlaufC)
            i++;
        if (i >= z.Gitter.Length)
            return double.NaN;

        double lo = z.Gitter[i - 1], hi = z.Gitter[i];
        var grenzen = R744Grenze.Keine;
        // hi always stays on the reaching side, so the returned pressure satisfies the flow
        // temperature within 0.01 bar.
        while (hi - lo > PINCH_GENAU_BAR)
        {
            double m = 0.5 * (lo + hi);
            if (VorlaufHoechst(z, m, ref grenzen) >= vorlaufC)
                hi = m;
            else
                lo = m;
        }
        return hi;
    }

    public WaermepumpeR744Kreispunkt Rechnen(double quelleC, double vorlaufC, double ruecklaufC)
        => PunktAus(ZustandBilden(quelleC, ruecklaufC), vorlaufC);

    public double HochdruckMin(double quelleC, double vorlaufC, double ruecklaufC)
        => PinchUntergrenze(ZustandBilden(quelleC, ruecklaufC), vorlaufC);

    public double HochdruckOhnePinch(double quelleC, double ruecklaufC)
        => ZustandBilden(quelleC, ruecklaufC).PStern;

    public double VorlaufHoechstBeiDruck(double quelleC, double ruecklaufC, double hochdruckBar)
    {
        var grenzen = R744Grenze.Keine;
        return VorlaufHoechst(ZustandBilden(quelleC, ruecklaufC), hochdruckBar, ref grenzen);
    }

    /// <summary>
    /// Finds the gas cooler position with the smallest refrigerant-to-water temperature difference
    /// at a given high pressure. Refrigerant enthalpy and water temperature are both taken as
    /// linear in the position x, which runs from the outlet (x = 0) to the inlet (x = 1).
    /// </summary>
    public WaermepumpeR744Engstelle Engstelle(double quelleC, double vorlaufC, double ruecklaufC, double hochdruckBar)
    {
        var z = ZustandBilden(quelleC, ruecklaufC);
        var grenzen = R744Grenze.Keine;
        double at = Austritt(hochdruckBar, z.T3);
        double ht = Gaskuehlereintritt(z, hochdruckBar, at, ref grenzen, out _);

        // The starting entry has an infinite distance, so the first sampled position always
        // replaces it.
        var best = new WaermepumpeR744Engstelle(0, z.T3, double.PositiveInfinity);
        for (int i = 1; i <= PINCH_STELLEN; i++)
        {
            double x = (double)i / PINCH_STELLEN;
            double tHd = TemperaturBei(hochdruckBar, at + x * (ht - at), ref grenzen);
            // Water temperature at x; for example, return 30 and flow 60 at x = 0.5 give 45 °C.
            double abstand = tHd - (ruecklaufC + x * (vorlaufC - ruecklaufC));
            if (abstand < best.AbstandK)
                best = new WaermepumpeR744Engstelle(x, tHd, abstand);
        }
        return best;
    }

    /// <summary>
    /// Chooses the operating pressure for one flow temperature. When the target is unreachable, the
    /// point is evaluated at maximum pressure with the highest reachable flow temperature as the
    /// effective value. Otherwise it takes the optimum or the pinch limit, whichever is higher, and
    /// rechecks the optimum for feasibility.
    /// </summary>
    private WaermepumpeR744Kreispunkt PunktAus(Zustand z, double vorlaufC)
    {
        double pHi = Geraet.HochdruckMaxBar;
        double[] vMax = z.VMax;
        double vHoechst = vMax[^1];
        double pMin = PinchUntergrenze(z, vorlaufC);
        // Of the flags gathered while probing grid pressures, only the hot-gas flag is carried
        // over; the rest describe pressures that may not be chosen.
        var gr = z.GitterGrenzen & R744Grenze.HeissgasRand;

        double p, vWirk;
        if (double.IsNaN(pMin))
        {
            p = pHi;
            vWirk = vHoechst;
            gr |= R744Grenze.VorlaufNichtErreichbar;
        }
        else
        {
            p = Math.Max(z.PStern, pMin);
            // Feasibility is only rechecked when the optimum lies above the pinch limit; at the
            // limit itself the flow temperature is met by construction.
            if (p > pMin)
                p = ZulaessigBeiOptimum(z, vorlaufC, p);
            vWirk = vorlaufC;
        }

        // The high-pressure cap flag is set only when the pressure sits within 0.02 bar of the
        // maximum and it came from the optimum, not from a pinch limit forced up there.
        if (p >= pHi - 0.02)
        {
            if (z.SternAmDeckel || p == z.PStern)
                gr |= R744Grenze.HochdruckDeckel;
        }
        if (z.RpUntenBindet && p <= z.PLo)
            gr |= R744Grenze.DruckverhaeltnisRand;

        return Punkt(z, vorlaufC, p, double.IsNaN(pMin) ? pHi : pMin, vWirk, vHoechst, gr);
    }

    /// <summary>
    /// Returns the feasible pressure closest to the optimum on each side and keeps the one with the
    /// better COP. Below, it searches down from the grid cell containing pStern and bisects for the
    /// highest pressure that still reaches vorlaufC (lo stays feasible). Above, it bisects for the
    /// lowest pressure that reaches it (hi stays feasible). It returns NaN if neither side has a
    /// feasible grid point.
    /// </summary>
    private double ZulaessigBeiOptimum(Zustand z, double vorlaufC, double pStern)
    {
        var scratch = R744Grenze.Keine;
        if (VorlaufHoechst(z, pStern, ref scratch) >= vorlaufC)
            return pStern;

        // star is the last grid index whose pressure does not exceed pStern.
        int star = 0;
        while (star + 1 < z.Gitter.Length && z.Gitter[star + 1] <= pStern)
            star++;

        double grob = double.NaN;
        double std = double.NaN;
        for (int i = star; i >= 0; i--)
        {
            if (z.VMax[i] >= vorlaufC)
            {
                double lo = z.Gitter[i];
                double hi = Math.Min(pStern, i + 1 < z.Gitter.Length ? z.Gitter[i + 1] : pStern);
                while (hi - lo > PINCH_GENAU_BAR)
                {
                    double m = 0.5 * (lo + hi);
                    if (VorlaufHoechst(z, m, ref scratch) >= vorlaufC)
                        lo = m;
                    else
                        hi = m;
                }
                grob = lo;
                break;
            }
        }
        for (int i = star + 1; i < z.Gitter.Length; i++)
        {
            if (z.VMax[i] >= vorlaufC)
            {
                double lo = Math.Max(pStern, z.Gitter[i - 1]);
                double hi = z.Gitter[i];
                while (hi - lo > PINCH_GENAU_BAR)
                {
                    double m = 0.5 * (lo + hi);
                    if (VorlaufHoechst(z, m, ref scratch) >= vorlaufC)
                        hi = m;
                    else
                        lo = m;
                }
                std = hi;
                break;
            }
        }
        if (double.IsNaN(grob))
            return std;
        if (double.IsNaN(std))
            return grob;

        var ziel = new CopZiel(this, z.E, z.T3, z);
        // On a COP tie the lower pressure is kept.
        return ziel.Wert(std) > ziel.Wert(grob) ? std : grob;
    }

    /// <summary>
    /// Evaluates a fixed high pressure without any pinch check: no pinch limit is reported (NaN),
    /// and the requested flow temperature counts as reached.
    /// </summary>
    public WaermepumpeR744Kreispunkt RechnenBeiDruck(
        double quelleC,
        double vorlaufC,
        double ruecklaufC,
        double hochdruckBar)
    {
        var z = ZustandBilden(quelleC, ruecklaufC);
        return Punkt(z, vorlaufC, hochdruckBar, double.NaN, vorlaufC, z.VMax[^1], z.GitterGrenzen & R744Grenze.HeissgasRand);
    }

    /// <summary>
    /// Evaluates one operating point: enthalpies, COP, discharge temperature and capacity relative
    /// to the nominal point; variant results are added only when the device has them.
    /// </summary>
    private WaermepumpeR744Kreispunkt Punkt(
        Zustand z,
        double vorlaufC,
        double p,
        double pMin,
        double vWirk,
        double vHoechst,
        R744Grenze gr)
    {
        var geraet = Geraet;
        var e = z.E;
        double h3 = Austritt(p, z.T3);
        double pr = p / e.PEv;
        // Efficiency and volumetric efficiency use the clamped ratio, while the reported ratio
        // stays unclamped and the edge is only flagged.
        double prEff = _verdichter.Geklemmt(pr);
        if (_verdichter.AmRand(pr))
            gr |= R744Grenze.DruckverhaeltnisRand;

        double etaIs = _verdichter.EtaIs(prEff);
        double lambdaV = _verdichter.LambdaV(prEff);

        double h2Misch = Verdichtungsende(in e, p, ref gr);
        var betriebsart = p < _stoff.KritischerDruck ? R744Betriebsart.Unterkritisch : R744Betriebsart.Transkritisch;

        double arbeit = h2Misch - e.H1;
        double heizung = h2Misch - h3;
        R744Parallelbilanz parallel = default;
        if (_variante)
        {
            // For variants, mixed compressor outlet enthalpy and work per kilogram come from the
            // balance, replacing the single-stage values.
            parallel = ParallelImZustand(z, p, h3, h2Misch);
            h2Misch = parallel.H2Misch;
            arbeit = parallel.ArbeitJeKg;
            heizung = h2Misch - h3;
        }

        double cop = heizung > 0 && arbeit > 0 ? heizung / arbeit : 0;
        // Variantenfaktor scales the COP only in transcritical operation.
        if (betriebsart == R744Betriebsart.Transkritisch)
            cop *= geraet.Variantenfaktor;

        // Obergrenze des Gütegrads: COP höchstens GuetegradMax mal Lorenz-COP
        double lorenz = Lorenz(z.Quelle, vWirk, z.Ruecklauf);
        // Example: GuetegradMax 0.5 and a Lorenz COP of 7.19 cap the COP at about 3.59.
        double deckel = geraet.GuetegradMax * lorenz;
        if (cop > deckel)
        {
            cop = deckel;
            gr |= R744Grenze.GuetegradDeckel;
        }

        double tAus = TemperaturBei(p, h2Misch, ref gr);
        if (tAus > _stoff.TemperaturMax)
            gr |= R744Grenze.HeissgasRand;

        // Volumetric heat uses suction density and volumetric efficiency; variants divide by the
        // evaporator mass share from the balance, and the capacity is this value relative to the
        // nominal one times the rated heating capacity.
        double qv = e.Rho1 * lambdaV * heizung;
        if (_variante)
            qv /= parallel.Verdampfermasse;
        double qvn = NennVolumetrisch > 0 ? qv / NennVolumetrisch : 0;
        double p1 = qvn * geraet.NennheizleistungKw;

        var punkt = new WaermepumpeR744Kreispunkt(
            betriebsart,
            z.Quelle,
            vorlaufC,
            z.Ruecklauf,
            e.TEv,
            e.PEv,
            p,
            pMin,
            tAus,
            z.T3,
            pr,
            etaIs,
            lambdaV,
            e.H1,
            h2Misch,
            h3,
            e.Rho1,
            cop,
            lorenz,
            qvn,
            p1,
            vWirk,
            vHoechst,
            gr);
        // Variant fields are added with record copies; the ejector fields only when an ejector is
        // present.
        if (!_variante)
            return punkt;
        punkt = punkt with
        {
            MitteldruckBar = parallel.Wirksam ? parallel.MitteldruckBar : null,
            Flashgasanteil = parallel.Flashgasanteil,
        };
        if (!_ejektor)
            return punkt;
        return punkt with
        {
            Verdampfermasse = parallel.Verdampfermasse,
            Saugverhaeltnis = parallel.MitEjektor ? parallel.Saugverhaeltnis : null,
            EjektorhubBar = parallel.MitEjektor ? parallel.EjektorhubBar : null,
        };
    }

    /// <summary>
    /// Lorenz COP from the log-mean heat-sink temperature; it falls back to the arithmetic mean
    /// when flow and return are equal, and returns infinity when the mean is not above the source.
    /// Example: flow 55, return 45 and source 5 give a mean of about 323.1 K and 323.1 / 45.0 ≈
    /// 7.19.
    /// </summary>
    public static double Lorenz(double quelleC, double vorlaufC, double ruecklaufC)
    {
        double wmtTh = vorlaufC + 273.15;
        double wmtTr = ruecklaufC + 273.15;
        double wmtTq = quelleC + 273.15;
        // Mittlere Temperatur der Wärmeabgabe, logarithmisch gemittelt.
        double tm = Math.Abs(wmtTh - wmtTr) < 1e-6 ? 0.5 * (wmtTh + wmtTr) : (wmtTh - wmtTr) / Math.Log(wmtTh / wmtTr);
        return tm > wmtTq ? tm / (tm - wmtTq) : double.PositiveInfinity;
    }

    private double VorlaufHoechst(Zustand z, double p, ref R744Grenze gr)
        => VorlaufHoechst(z, p, ref gr, out _);

    /// <summary>
    /// Highest flow temperature at pressure p: it takes the gas cooler outlet and inlet enthalpies
    /// (after variant mixing) and applies the pinch over that section; for variants it also reports
    /// the mid-pressure found.
    /// </summary>
    private double VorlaufHoechst(Zustand z, double p, ref R744Grenze gr, out double mitteldruck)
    {
        double hAus = Austritt(p, z.T3);
        double hEin = Gaskuehlereintritt(z, p, hAus, ref gr, out mitteldruck);
        return VorlaufHoechstTeilstrecke(_stoff, p, hAus, hEin, z.Ruecklauf, Geraet.PinchK, ref gr);
    }

    /// <summary>
    /// Below critical pressure, a t3 equal to the saturation temperature would leave the state
    /// undetermined by p and T, so saturated liquid enthalpy is used there.
    /// </summary>
    private double Austritt(double p, double t3)
    {
        if (p < _stoff.KritischerDruck && p >= _stoff.SaettigungDruckMin)
        {
            var sat = _stoff.SaettigungBeiDruck(p);
            if (Math.Abs(sat.Temperatur - t3) < 1e-6)
                return sat.EnthalpieFluessig;
        }
        return _stoff.Enthalpie(p, t3);
    }

    /// <summary>
    /// Compressor outlet enthalpy from the isentropic end state and the efficiency at the clamped
    /// pressure ratio.
    /// </summary>
    private double Verdichtungsende(in R744Verdampferzustand e, double p, ref R744Grenze gr)
    {
        double prEff = _verdichter.Geklemmt(p / e.PEv);
        double etaIs = _verdichter.EtaIs(prEff);
        double h2s;
        try
        {
            h2s = IsentropeEnthalpie(_stoff, in e, p);
        }
        catch (ArgumentOutOfRangeException)
        {
            // When the isentropic state lies outside the property range, the maximum enthalpy is
            // used and the point is flagged as a hot-gas edge.
            gr |= R744Grenze.HeissgasRand;
            h2s = _stoff.EnthalpieMax;
        }
        return R744Kreislaufkern.Verdichtungsende(in e, h2s, etaIs);
    }

    private double Gaskuehlereintritt(Zustand z, double p, double h3, ref R744Grenze gr, out double mitteldruck)
    {
        double h2 = Verdichtungsende(in z.E, p, ref gr);
        mitteldruck = double.NaN;
        if (!_variante)
            return h2;

        var bilanz = ParallelImZustand(z, p, h3, h2);
        if (bilanz.Wirksam)
            mitteldruck = bilanz.MitteldruckBar;
        return bilanz.H2Misch;
    }

    /// <summary>
    /// Picks the balance for a variant cycle. The ejector applies in transcritical operation, or
    /// always unless restricted to it; without a parallel compressor the bypass balance is used.
    /// Otherwise the grid mid-pressure is tried and compared against bypass, and only when none is
    /// available is a search run.
    /// </summary>
    private R744Parallelbilanz ParallelImZustand(Zustand z, double p, double h3, double h2)
    {
        if (_ejektor && (p >= _stoff.KritischerDruck || !Geraet.EjektorNurTranskritisch))
            return EjektorImZustand(z, p, h3, h2);
        if (!_parallel)
            return R744Kreislaufkern.Bypass(in z.E, h3, h2);

        double pm = MitteldruckImGitter(z, p);
        // During the grid pass Pm is still null, so the search is seeded with the previous grid
        // point's level; after that, a NaN interpolation searches unseeded.
        if (double.IsNaN(pm))
            return Parallel(in z.E, p, h3, h2, z.Pm is null ? z.Hinweis : double.NaN);

        var beiMitteldruck = R744Kreislaufkern.ParallelBeiMitteldruck(_stoff, in z.E, in _verdichter, p, h3, h2, pm);
        var bypass = R744Kreislaufkern.Bypass(in z.E, h3, h2);
        // The higher Verhaeltnis wins; on a tie the bypass is kept.
        return beiMitteldruck.Verhaeltnis > bypass.Verhaeltnis ? beiMitteldruck : bypass;
    }

    private R744Parallelbilanz EjektorImZustand(Zustand z, double p, double h3, double h2)
    {
        // Entropy at the gas cooler outlet, passed to the ejector balances.
        double s3 = _stoff.Entropie(p, h3);
        if (!_parallel)
            return EjektorAbscheider(
                _stoff, in z.E, in _verdichter, p, h3, s3, h2, _mitteldruckMax, Geraet.EjektorWirkungsgrad);

        double pm = MitteldruckImGitter(z, p);
        if (!double.IsNaN(pm))
        {
            var grund = EjektorParallelBeiMitteldruck(
                _stoff, in z.E, in _verdichter, p, h3, s3, h2, pm, Geraet.EjektorWirkungsgrad);
            // The grid-based ejector balance is accepted only if it beats bypass; otherwise the
            // full search runs.
            if (grund.Verhaeltnis > Bypass(in z.E, h3, h2).Verhaeltnis)
                return grund;
        }

        // The search is seeded with the grid value when one exists, or with the hint while the
        // grid is still being built.
        return EjektorParallelSuchen(
            _stoff,
            in z.E,
            in _verdichter,
            p,
            h3,
            h2,
            z.E.PEv + 1,
            _mitteldruckMax,
            Geraet.MitteldruckBar,
            Geraet.EjektorWirkungsgrad,
            z.Pm is null ? z.Hinweis : pm);
    }

    /// <summary>
    /// Linearly interpolates the stored mid-pressure at p; NaN outside the grid, with fewer than
    /// two points, or when either end of the segment is NaN. Example: grid 35 and 37 with levels 50
    /// and 52 give 51 at p = 36.
    /// </summary>
    private static double MitteldruckImGitter(Zustand z, double p)
    {
        double[] g = z.Gitter;
        double[]? m = z.Pm;
        if (m is null || g.Length < 2 || p < g[0] || p > g[^1])
            return double.NaN;

        int i = 0;
        while (i + 2 < g.Length && g[i + 1] < p)
            i++;
        return double.IsNaN(m[i]) || double.IsNaN(m[i + 1])
            ? double.NaN
            : m[i] + (p - g[i]) / (g[i + 1] - g[i]) * (m[i + 1] - m[i]);
    }

    /// <summary>
    /// Mid-pressure search between 1 bar above evaporating pressure and the upper bound, passing
    /// the device's mid-pressure setting and an optional seed.
    /// </summary>
    private R744Parallelbilanz Parallel(
        in R744Verdampferzustand e,
        double p,
        double h3,
        double h2Grund,
        double hinweis = double.NaN)
        => R744Kreislaufkern.ParallelSuchen(
            _stoff,
            in e,
            in _verdichter,
            p,
            h3,
            h2Grund,
            e.PEv + 1,
            _mitteldruckMax,
            Geraet.MitteldruckBar,
            hinweis);

    private double TemperaturBei(double p, double h, ref R744Grenze gr)
        => R744Kreislaufkern.TemperaturBei(_stoff, p, h, ref gr);

    /// <summary>
    /// Fills the map once. Source and return are the outer loops because a Zustand depends only on
    /// them and is reused for every flow temperature. The elapsed time is stored for reporting.
    /// </summary>
    private void KennfeldBauen()
    {
        var uhr = Stopwatch.StartNew();
        _q = Achse(QUELLE_MIN_C, QUELLE_MAX_C, QUELLE_SCHRITT_K);
        _v = Verdichtet(
            Achse(VORLAUF_MIN_C, VORLAUF_MAX_C, VORLAUF_SCHRITT_K),
            25,
            VORLAUF_DICHT_K,
            VORLAUF_DICHT_SCHRITT_K);
        _r = Achse(RUECKLAUF_MIN_C, RUECKLAUF_MAX_C, RUECKLAUF_SCHRITT_K);
        int nq = _q.Length, nv = _v.Length, nr = _r.Length;

        _kehr = new double[nq, nv, nr];
        _lf = new double[nq, nv, nr];
        _p = new double[nq, nv, nr];
        _gr = new R744Grenze[nq, nv, nr];
        _hoechst = new double[nq, nr];
        if (_variante)
        {
            _pm = new double[nq, nv, nr];
            _x = new double[nq, nv, nr];
            _hub = new double[nq, nv, nr];
            _wk = new R744Variantenwirkung[nq, nv, nr];
        }

        for (int qi = 0; qi < nq; qi++)
        {
            for (int ri = 0; ri < nr; ri++)
            {
                var z = ZustandBilden(_q[qi], _r[ri]);
                _hoechst[qi, ri] = z.VMax[^1];
                for (int vi = 0; vi < nv; vi++)
                {
                    var p = PunktAus(z, _v[vi]);
                    // Güteziffer als Kehrwert speichern
                    _kehr[qi, vi, ri] = p.Cop > 0 ? 1.0 / p.Cop : 0.0;
                    _lf[qi, vi, ri] = p.Leistungsfaktor;
                    _p[qi, vi, ri] = p.HochdruckBar;
                    _gr[qi, vi, ri] = p.Grenzen;
                    if (_variante)
                    {
                        _pm[qi, vi, ri] = p.MitteldruckBar ?? double.NaN;
                        // The flash gas share is stored only where a mid-pressure was effective;
                        // otherwise it is NaN.
                        _x[qi, vi, ri] = p.MitteldruckBar is null ? double.NaN : p.Flashgasanteil ?? double.NaN;
                        _hub[qi, vi, ri] = p.EjektorhubBar ?? double.NaN;
                        _wk[qi, vi, ri] = R744SystemvarianteText.Wirkung(
                            Geraet.Systemvariante,
                            p.MitteldruckBar,
                            p.EjektorhubBar);
                    }
                    // The counters are never reset, so they reflect a single build.
                    KennfeldKnoten++;
                    if ((p.Grenzen & R744Grenze.VorlaufNichtErreichbar) != 0)
                        KnotenNichtErreichbar++;
                    if ((p.Grenzen & R744Grenze.GuetegradDeckel) != 0)
                        KnotenGuetegradDeckel++;
                }
            }
        }

        uhr.Stop();
        KennfeldMillisekunden = uhr.Elapsed.TotalMilliseconds;
    }

    /// <summary>
    /// Nearest-node flags per [source, flow, return], filled alongside the other tables.
    /// </summary>
    private R744Grenze[,,] _gr = null!;

    /// <summary>Knotendaten des Kennfelds als flache Felder: 1/COP, Leistungsfaktor, Hochdruck und Grenzen.</summary>
    internal (double[] Kehrwert, double[] Lf, double[] HdDruck, R744Grenze[] Grenzen) Knoten()
    {
        // The tables are flattened with return fastest, then flow, then source, which matches the
        // row-major order of the three-dimensional arrays.
        if (_kehr is null)
            throw new InvalidOperationException("R744-WP: kein Kennfeld");
        int r = _kehr.Length;
        var ki = new double[r];
        var lf = new double[r];
        var hd = new double[r];
        var gr = new R744Grenze[r];
        int n = 0;
        for (int i = 0; i < _q.Length; i++)
            for (int j = 0; j < _v.Length; j++)
                for (int u = 0; u < _r.Length; u++)
                {
                    ki[n] = _kehr[i, j, u];
                    lf[n] = _lf[i, j, u];
                    hd[n] = _p[i, j, u];
                    gr[n] = _gr[i, j, u];
                    n++;
                }
        return (ki, lf, hd, gr);
    }

    /// <summary>
    /// Reads the map by trilinear interpolation. Inputs are clamped to the axis ranges and flagged
    /// when outside. The return upper limit follows the clamped flow; for example, flow 40 allows
    /// return up to 37.
    /// </summary>
    public WaermepumpeR744Kennwert Lesen(double quelleC, double vorlaufC, double ruecklaufC)
    {
        if (_kehr is null)
            throw new InvalidOperationException("R744-WP: kein Kennfeld (Gerät abgelehnt oder ohne Laden)");

        var grenzen = R744Grenze.Keine;
        if (quelleC < QUELLE_MIN_C)
            grenzen |= R744Grenze.QuelleUnten;
        if (quelleC > QUELLE_MAX_C)
            grenzen |= R744Grenze.QuelleOben;
        if (vorlaufC < VORLAUF_MIN_C || vorlaufC > VORLAUF_MAX_C)
            grenzen |= R744Grenze.VorlaufRand;
        double q = Klemme(quelleC, QUELLE_MIN_C, QUELLE_MAX_C);
        double v = Klemme(vorlaufC, VORLAUF_MIN_C, VORLAUF_MAX_C);
        // Rücklauf mindestens 3 K unter dem (geklemmten) Vorlauf.
        double rlObergrenze = Math.Min(RUECKLAUF_MAX_C, v - SPREIZUNG_MIN_K);
        if (ruecklaufC < RUECKLAUF_MIN_C || ruecklaufC > rlObergrenze)
            grenzen |= R744Grenze.RuecklaufRand;
        double rl = Klemme(ruecklaufC, RUECKLAUF_MIN_C, rlObergrenze);

        var (iq, u) = Stelle(_q, q);
        var (iv, w) = Stelle(_v, v);
        var (ir1, x) = Stelle(_r, rl);
        // 1/COP is interpolated and then inverted, so COP 3 and 4 halfway give 1 / 0.2917 ≈ 3.43,
        // not 3.5.
        double kehrwert = Trilinear(_kehr, iq, iv, ir1, u, w, x);
        double lf = Trilinear(_lf, iq, iv, ir1, u, w, x);
        double p = Trilinear(_p, iq, iv, ir1, u, w, x);

        int nq = Naechster(iq, u), nv = Naechster(iv, w), nr = Naechster(ir1, x);
        // Flags come from the nearest node, but reachability is decided afresh by comparing the
        // flow temperature with the interpolated highest flow temperature.
        grenzen |= _gr[nq, nv, nr] & ~R744Grenze.VorlaufNichtErreichbar;
        if (v > Bilinear(_hoechst, iq, ir1, u, x))
            grenzen |= R744Grenze.VorlaufNichtErreichbar;

        var betriebsart = p < _stoff.KritischerDruck
            ? R744Betriebsart.Unterkritisch
            : R744Betriebsart.Transkritisch;
        var kennwert = new WaermepumpeR744Kennwert(kehrwert > 0 ? 1.0 / kehrwert : 0.0, lf, p, betriebsart, grenzen);
        // _wk exists only for variant devices; the variant values are interpolated only when the
        // nearest node shows a parallel compressor or ejector effect.
        if (_wk is null)
            return kennwert;
        var wirkung = _wk[nq, nv, nr];
        bool variante = (wirkung & (R744Variantenwirkung.Parallelverdichter | R744Variantenwirkung.Ejektor)) != 0;
        return kennwert with
        {
            Wirkung = wirkung,
            MitteldruckBar = variante ? TrilinearWo(_pm, iq, iv, ir1, u, w, x) : null,
            Flashgasanteil = variante ? TrilinearWo(_x, iq, iv, ir1, u, w, x) : null,
            EjektorhubBar = (wirkung & R744Variantenwirkung.Ejektor) != 0 ? TrilinearWo(_hub, iq, iv, ir1, u, w, x) : null,
        };
    }

    /// <summary>
    /// Unlike Lesen, this does not clamp its inputs before locating them on the axes.
    /// </summary>
    public double HoechstvorlaufLesen(double quelleC, double ruecklaufC)
    {
        if (_hoechst is null)
            throw new InvalidOperationException("R744-WP: kein Kennfeld (Gerät abgelehnt oder ohne Laden)");
        var (iq, u) = Stelle(_q, quelleC);
        var (ir, x) = Stelle(_r, ruecklaufC);
        return Bilinear(_hoechst, iq, ir, u, x);
    }

    private static double Klemme(double x, double min, double max) => Math.Max(min, Math.Min(max, x));

    /// <summary>
    /// Per source and return data shared between the grid build, the pinch searches and the
    /// evaluation; Hinweis is rewritten at each grid step.
    /// </summary>
    private sealed class Zustand
    {
        public double Quelle, Ruecklauf, T3, PLo;
        public double PStern;
        public double Hinweis = double.NaN;
        public bool RpUntenBindet, SternAmDeckel;
        public R744Verdampferzustand E;
        public double[] Gitter = null!, VMax = null!;
        public double[]? Pm;
        public R744Grenze GitterGrenzen;
    }

    /// <summary>
    /// Objective for the high-pressure optimum search: the COP at a given high pressure, without
    /// Variantenfaktor or the Gütegrad cap, with flags discarded and 0 when heating or work is not
    /// positive.
    /// </summary>
    private readonly struct CopZiel : IR744Zielfunktion
    {
        private readonly WaermepumpeR744Kreisprozess _k;
        private readonly R744Verdampferzustand _e;
        private readonly double _t3;
        private readonly Zustand _z;

        public CopZiel(
            WaermepumpeR744Kreisprozess k,
            in R744Verdampferzustand e,
            double t3,
            Zustand z)
        {
            _k = k;
            _e = e;
            _t3 = t3;
            _z = z;
        }

        public double Wert(double hochdruckBar)
        {
            var unwichtig = R744Grenze.Keine;
            double h3 = _k.Austritt(hochdruckBar, _t3);
            double h2 = _k.Verdichtungsende(in _e, hochdruckBar, ref unwichtig);
            double arbeit = h2 - _e.H1;
            double heizung = h2 - h3;
            if (_k._variante)
            {
                var bilanz = _k.ParallelImZustand(_z, hochdruckBar, h3, h2);
                arbeit = bilanz.ArbeitJeKg;
                heizung = bilanz.HeizJeKg(h3);
            }
            return heizung > 0 && arbeit > 0 ? heizung / arbeit : 0;
        }
    }
}
