/*
 * Computes operating points of an R744 (CO2) chiller cycle and turns them into a lookup map for
 * hourly energy balances. The constructor checks the machine first. If the check passes, it
 * computes the design point, whose volumetric capacity scales every later capacity factor. Laden
 * then builds the map: a subcritical region indexed by condensing and evaporating temperature, and
 * a transcritical region indexed by air inlet and chilled-water temperature, each using an
 * optimum-high-pressure search. Lesen interpolates the map, and Stunde/StundeBeiKennwert turn a
 * reading into energy through a part-load model. NennVolumetrisch must be set before the map is
 * built, because Eintragen divides by it.
 */
using System;
using System.Diagnostics;

namespace WindowsFormsApplication1
{
    /// <summary>R744 — der transkritische Kreisprozess vor Ort</summary>
    public sealed class KreisprozessR744
    {
        /// <summary>Schrittweite der Kennfeldachsen in Kelvin</summary>
        public const double KENNFELD_SCHRITT_K = 1.0;
        /// <summary>Schrittweite der Suche nach dem Hochdruck-Optimum</summary>
        public const double SUCHE_GROB_BAR = 1.0;
        /// <summary>Feinste Schrittweite der verfeinerten Suche</summary>
        public const double SUCHE_FEIN_BAR = 0.01;
        /// <summary>Mindest-Grädigkeit des transkritischen Austretenden —
        /// abgebildete Annahme</summary>
        private const double SUCHE_UNTEN_K = 0.5;
        /// <summary>Abstand der Verfluessigung unter der Kritischen, Kelvin</summary>
        public const double VERFLUESSIGUNG_KRITISCH_ABSTAND_K = 0.5;
        /// <summary>Vorgabewert des Gueteverhaeltnis-Deckels</summary>
        public const double GUETEGRAD_MAX_VORGABE = 0.45;
        /// <summary>Breite der verdichteten Kennfeldachse hinter der Umschaltgrenze, Kelvin</summary>
        public const double UEBERGANG_DICHT_K = 4.0;

        /// <summary>
        /// Thermodynamic table used by every enthalpy, entropy and saturation lookup; the
        /// constructor falls back to R744Stoffwerte.Standard when none is passed.
        /// </summary>
        private readonly R744Stoffwerte _stoff;
        private readonly R744Verdichter _verdichter;
        private readonly bool _parallel;
        private readonly bool _ejektor;
        /// <summary>
        /// True when a parallel compressor or an ejector is present; every branch between the plain
        /// single-stage balance and the variant balance tests this flag.
        /// </summary>
        private readonly bool _variante;
        private readonly double _mitteldruckMax;
        /// <summary>
        /// The two map regions and the shared chilled-water axis are written only by KennfeldBauen;
        /// _kw staying null is the marker for "no map", and either region may stay null when the
        /// switch limit lies at or beyond the air range.
        /// </summary>
        private Bereich _sub;
        private Bereich _trans;
        private double[] _kw;

        /// <summary>Die Geräteschicht, aus der der Kreislauf gerechnet wird</summary>
        public R744Geraet Geraet { get; }
        /// <summary>Anlasse für die Ablehnung des Geräts, oder <c>null</c></summary>
        public string Pruefung { get; }
        /// <summary>Volumetrische Kälteleistung am Auslegungspunkt — die
        /// Brücke zum Hubvolumen</summary>
        public double NennVolumetrisch { get; }
        /// <summary>Hubvolumen in m³/h aus Nennkälteleistung und Auslegung —
        /// Formel P_ref · 3600 / q_ref</summary>
        public double HubvolumenM3h { get; }
        /// <summary>Milliseconds dedicated to building the characteristic map — diagnostic only</summary>
        public double KennfeldMillisekunden { get; private set; }
        /// <summary>Points on the characteristic map</summary>
        public int KennfeldKnoten { get; private set; }
        /// <summary>Punkte, die am Hochdruck-Deckel hängen — Prüfgröße</summary>
        public int KnotenAmDeckel { get; private set; }
        /// <summary>Punkte am Rand des Druckverhältnisses im Kennfeld — Prüfgröße</summary>
        public int KnotenDruckverhaeltnisRand { get; private set; }

        /// <summary>
        /// If the check fails, no design point is computed, so NennVolumetrisch and HubvolumenM3h
        /// keep 0 and the map can never be built.
        /// </summary>
        private KreisprozessR744(R744Geraet geraet, R744Stoffwerte stoff)
        {
            Geraet = geraet ?? throw new ArgumentNullException(nameof(geraet));
            _stoff = stoff ?? R744Stoffwerte.Standard;
            _verdichter = new R744Verdichter(geraet.EtaIsA, geraet.EtaIsB,
                geraet.LambdaVA, geraet.LambdaVB,
                geraet.DruckverhaeltnisMin, geraet.DruckverhaeltnisMax);
            Pruefung = geraet.Pruefen(_stoff);
            _parallel = R744SystemvarianteText.MitParallelverdichter(geraet.Systemvariante);
            _ejektor = R744SystemvarianteText.MitEjektor(geraet.Systemvariante);
            _variante = _parallel || _ejektor;
            _mitteldruckMax = R744SystemvarianteText.MitteldruckObergrenze(geraet.MitteldruckMaxBar, _stoff);
            if (Pruefung is null)
            {
                // The design point goes through the public Rechnen, so it is capped and picks the
                // subcritical or transcritical path by the switch limit like any other point.
                R744Kreispunkt nenn = Rechnen(geraet.NennLufteintrittC, geraet.NennKaltwasserC);
                NennVolumetrisch = nenn.KaelteVolumetrisch;
                // Example: nominal 100 with volumetric capacity 3600 gives 100 · 3600 / 3600 =
                // 100; a nonpositive volumetric capacity yields 0 rather than a division by zero.
                HubvolumenM3h = NennVolumetrisch > 0.0
                    ? geraet.NennkaelteleistungKw * 3600.0 / NennVolumetrisch : 0.0;
            }
        }

        /// <summary>Entwurfsmodell: das Gerät wird durchrechenbar gemacht, das
        /// Kennfeld bleibt ungebaut</summary>
        public static KreisprozessR744 OhneKennfeld(R744Geraet geraet,
            R744Stoffwerte stoff = null)
        {
            // Without a map, Lesen throws and Stunde returns a blocked hour, so this instance only
            // serves direct cycle calculations.
            return new KreisprozessR744(geraet, stoff);
        }

        /// <summary>Joining the two: the machine is computable, the map is built
        /// when the machine passes its check.</summary>
        public static KreisprozessR744 Laden(R744Geraet geraet, R744Stoffwerte stoff = null)
        {
            KreisprozessR744 kreis = new KreisprozessR744(geraet, stoff);
            // The map is built only after a passed check, because its capacity factors need the
            // design volumetric capacity set in the constructor.
            if (kreis.Pruefung is null) kreis.KennfeldBauen();
            return kreis;
        }

        /// <summary>Whether the characteristic map has been built.</summary>
        public bool HatKennfeld => _kw != null;

        /// <summary>Berechnet den Kreisprozess — die Art wählt sich nach der
        /// Lufttemperatur</summary>
        public R744Kreispunkt Rechnen(double lufteintrittC, double kaltwasserC)
        {
            // The comparison is strict: air exactly at the switch limit (e.g. 25 with a limit of
            // 25) takes the transcritical path with the high-pressure search.
            return lufteintrittC < Geraet.UmschaltgrenzeC
                ? Subkritisch(lufteintrittC, kaltwasserC)
                : Transkritisch(lufteintrittC, kaltwasserC, null);
        }

        /// <summary>Der transkritische Kreislauf bei festem Hochdruck</summary>
        public R744Kreispunkt TranskritischBeiDruck(double lufteintrittC,
            double kaltwasserC, double hochdruckBar)
        {
            return Transkritisch(lufteintrittC, kaltwasserC, hochdruckBar);
        }

        /// <summary>Der subkritische Kreislauf</summary>
        public R744Kreispunkt Subkritisch(double lufteintrittC, double kaltwasserC)
        {
            // The evaporator state comes from the chilled water, and the condensing temperature is
            // raised by air and by the minimum lift over that evaporating temperature, then capped
            // below the critical point.
            R744Verdampferzustand e = Verdampfer(kaltwasserC);
            return BeiVerfluessigung(lufteintrittC, kaltwasserC, in e,
                Verfluessigung(lufteintrittC, e.TEv));
        }

        /// <summary>Kern-Rechnung mit wählbarem Gueteverhaeltnis-Deckel.</summary>
        internal R744Kreispunkt Rechnen(double lufteintrittC, double kaltwasserC, bool deckeln)
        {
            // Same routing as the public Rechnen, but the caller chooses whether the efficiency
            // cap applies; the public overloads always cap through the default parameter.
            if (lufteintrittC < Geraet.UmschaltgrenzeC)
            {
                R744Verdampferzustand e = Verdampfer(kaltwasserC);
                return BeiVerfluessigung(lufteintrittC, kaltwasserC, in e,
                    Verfluessigung(lufteintrittC, e.TEv), deckeln);
            }
            return Transkritisch(lufteintrittC, kaltwasserC, null, deckeln);
        }

        /// <summary>Abgleichpunkt für die Karte: subkritisch der Hochdruck auf
        /// der Sättigungslinie, transkritisch ein freier Wert</summary>
        internal R744Kreispunkt BeiHochdruck(double lufteintrittC, double kaltwasserC, double hochdruckBar, bool deckeln)
        {
            // A point counts as subcritical only if both the air is below the switch limit and the
            // pressure does not exceed saturation at the condensing cap; otherwise it is evaluated
            // transcritically at that fixed pressure, even for cold air.
            if (lufteintrittC < Geraet.UmschaltgrenzeC && hochdruckBar <= SubkritischDruckMax)
            {
                R744Verdampferzustand e = Verdampfer(kaltwasserC);
                // Math.Min keeps the saturation temperature at or below the condensing cap,
                // matching the subcritical map axis.
                double tc = Math.Min(_stoff.SaettigungBeiDruck(hochdruckBar).Temperatur, VerfluessigungDeckel);
                return BeiVerfluessigung(lufteintrittC, kaltwasserC, in e, tc, deckeln);
            }
            return Transkritisch(lufteintrittC, kaltwasserC, hochdruckBar, deckeln);
        }

        /// <summary>Der höchste Hochdruck, der als subkritischer Punkt gilt —
        /// die Sättigung am Verflüssigungsdeckel.</summary>
        internal double SubkritischDruckMax =>
            _stoff.SaettigungBeiTemperatur(VerfluessigungDeckel).Druck;

        /// <summary>The refrigerant table used by the running cycle.</summary>
        internal R744Stoffwerte Stoff => _stoff;

        /// <summary>Die Verflüssigungstemperatur, am Deckel begrenzt:
        /// Tc ≤ Tk − 0,5 K.</summary>
        public double Verfluessigung(double lufteintrittC, double verdampfungC)
        {
            // Example with a critical temperature of 31.0: the cap is 30.5, so a raw value of 35
            // becomes 30.5 while 28 passes unchanged.
            return Math.Min(VerfluessigungRoh(lufteintrittC, verdampfungC), VerfluessigungDeckel);
        }

        /// <summary>Ungedeckelte Verflüssigungstemperatur: Luft plus Grädigkeit,
        /// mindestens die Mindestverflüssigung und der Mindesthub über der Verdampfung</summary>
        private double VerfluessigungRoh(double lufteintrittC, double verdampfungC)
        {
            // Takes the largest of three floors. Example: air 20 with approach 8 gives 28, minimum
            // condensing 15, evaporation 5 with minimum lift 10 gives 15, so the result is 28.
            return Math.Max(Math.Max(lufteintrittC + Geraet.VerfluessigerGraedigkeitK,
                Geraet.VerfluessigungMinC), verdampfungC + Geraet.HubMinK);
        }

        private double VerfluessigungDeckel =>
            _stoff.KritischeTemperatur - VERFLUESSIGUNG_KRITISCH_ABSTAND_K;

        /// <summary>Der subkritische Punkt bei gegebener Verflüssigung.
        /// <paramref name="deckeln"/>: mit oder ohne Gueteverhaeltnis-Deckel.</summary>
        private R744Kreispunkt BeiVerfluessigung(double lufteintrittC, double kaltwasserC,
            in R744Verdampferzustand e, double tc, bool deckeln = true)
        {
            R744Geraet geraet = Geraet;
            R744Saettigung si = _stoff.SaettigungBeiTemperatur(tc);
            // Der Austretende liegt um die Unterkühlung unter der Verflüssigung,
            // aber nie unter Luft plus Approach und nie über der Verflüssigung.
            double tg = Math.Max(tc - geraet.UnterkuehlungK, Math.Min(lufteintrittC + geraet.ApproachK, tc));
            // At tg equal to tc the state sits exactly on saturation, so the saturated-liquid
            // enthalpy is used instead of a pressure–temperature lookup; the 1e-9 margin absorbs
            // rounding.
            double h3 = tg < tc - 1e-9 ? _stoff.Enthalpie(si.Druck, tg) : si.EnthalpieFluessig;
            // Subcritical points use factor 1.0 instead of the device's variant factor and carry
            // no boundary flags from here.
            return Punkt(R744Betriebsart.Subkritisch, lufteintrittC, kaltwasserC, in e,
                si.Druck, tc, h3, 1.0, R744Grenze.Keine, deckeln);
        }

        /// <summary>Der Kreisprozess mit dem ungedeckelten Punkt daneben.</summary>
        internal R744Kreispunkt RechnenMitRoh(double lufteintrittC, double kaltwasserC, out R744Kreispunkt roh)
        {
            // For subcritical air the uncapped point is a separate calculation; for transcritical
            // air it comes from the same search, so both points share the optimum pressure.
            if (lufteintrittC < Geraet.UmschaltgrenzeC)
            {
                roh = Rechnen(lufteintrittC, kaltwasserC, false);
                return Rechnen(lufteintrittC, kaltwasserC);
            }
            return Transkritisch(lufteintrittC, kaltwasserC, null, true, out roh);
        }

        /// <summary>Der transkritische Kreislauf ohne den ungedeckelten Punkt.</summary>
        private R744Kreispunkt Transkritisch(double lufteintrittC, double kaltwasserC,
            double? festerDruck, bool deckeln = true)
        {
            // Passing mitRoh false skips building the discarded uncapped point.
            return Transkritisch(lufteintrittC, kaltwasserC, festerDruck, deckeln, out _, false);
        }

        /// <summary>Der transkritische Kreislauf, bei festem Druck oder mit der
        /// Suche nach dem Hochdruck-Optimum.</summary>
        private R744Kreispunkt Transkritisch(double lufteintrittC, double kaltwasserC,
            double? festerDruck, bool deckeln, out R744Kreispunkt roh, bool mitRoh = true)
        {
            roh = default;
            R744Geraet geraet = Geraet;
            R744Verdampferzustand e = Verdampfer(kaltwasserC);
            // Here tc is the gas-cooler outlet temperature, air plus approach, not a condensing
            // temperature.
            double tc = lufteintrittC + geraet.ApproachK;
            // With a fixed pressure there is no search, so the HochdruckDeckel flag can never be
            // set on this path.
            if (festerDruck is { } fest)
            {
                return Punkt(R744Betriebsart.Transkritisch, lufteintrittC, kaltwasserC, in e,
                    fest, tc, _stoff.Enthalpie(fest, tc), geraet.FaktorVariante, R744Grenze.Keine, deckeln);
            }
            // The lower bound uses both the gas-cooler outlet and the capped condensing
            // temperature of the same air and evaporator state.
            double suchunten = Suchunten(tc, Verfluessigung(lufteintrittC, e.TEv));
            EerZiel ziel = new EerZiel(this, in e, tc);
            // Variant machines search with steps of 4 and 0.05 bar instead of 1 and 0.01, since
            // each objective evaluation runs a full intermediate-pressure balance.
            R744Suchergebnis ii = R744Kreislaufkern.HochdruckSuchen(
                ref ziel, suchunten, geraet.HochdruckMaxBar,
                _variante ? 4.0 : SUCHE_GROB_BAR, _variante ? 0.05 : SUCHE_FEIN_BAR);
            double pOpt = ii.HochdruckBar;
            double? pNoDeckel = null;
            // For capped variant points, a second single-stage search finds the reference pressure
            // that VarianteGedeckelt uses to judge whether the efficiency cap applies.
            if (_variante && deckeln)
            {
                EerZiel einstufig = new EerZiel(this, in e, tc, true);
                pNoDeckel = R744Kreislaufkern.HochdruckSuchen(
                    ref einstufig, suchunten, geraet.HochdruckMaxBar,
                    SUCHE_GROB_BAR, SUCHE_FEIN_BAR).HochdruckBar;
            }
            // A search result at the upper limit marks the point, and Eintragen later counts such
            // nodes in KnotenAmDeckel.
            R744Grenze drGr = ii.AmDeckel ? R744Grenze.HochdruckDeckel : R744Grenze.Keine;
            if (mitRoh)
            {
                // The uncapped companion uses the same optimum pressure, so it differs from the
                // returned point only by the cap.
                roh = Punkt(R744Betriebsart.Transkritisch, lufteintrittC, kaltwasserC, in e,
                    pOpt, tc, _stoff.Enthalpie(pOpt, tc), geraet.FaktorVariante, drGr, false);
            }
            return Punkt(R744Betriebsart.Transkritisch, lufteintrittC, kaltwasserC, in e, pOpt, tc,
                _stoff.Enthalpie(pOpt, tc), geraet.FaktorVariante, drGr, deckeln, pNoDeckel);
        }

        /// <summary>Untere Grenze der Hochdruck-Suche: über der Kritischen knapp
        /// über dem kritischen Druck, sonst die Sättigung bei der grösseren aus
        /// Gaskühleraustritt plus Mindest-Grädigkeit und Verflüssigung.</summary>
        private double Suchunten(double tgc, double tc)
        {
            // Example with a critical temperature of 31: tgc 28 and tc 27 give tgr 28.5, below
            // 30.95, so the bound is saturation pressure at 28.5; tgc 35 gives 35.5, so the bound
            // becomes critical pressure plus 0.2.
            double TC = _stoff.KritischeTemperatur;
            double tgr = Math.Max(tgc + SUCHE_UNTEN_K, tc);
            return tgr < TC - 0.05
                ? _stoff.SaettigungBeiTemperatur(tgr).Druck
                : _stoff.KritischerDruck + 0.2;
        }

        /// <summary>Die Kälteeffizienz des einstufigen Transkritischen bei festem
        /// Druck, ohne Deckel.</summary>
        private double EerBeiDruck(in R744Verdampferzustand e, double tgc, double p)
        {
            // Objective for single-stage searches: no variant balance and no cap, just
            // refrigeration effect over compressor work per kg.
            double h3 = _stoff.Enthalpie(p, tgc);
            double verhaeltnis = p / e.PEv;
            // Efficiency uses the clamped pressure ratio, so pressures beyond the compressor's
            // ratio range reuse the edge efficiency.
            double eta = _verdichter.EtaIs(_verdichter.Geklemmt(verhaeltnis));
            double h2 = R744Kreislaufkern.IsentropeEnthalpie(_stoff, in e, p);
            double wKompr = R744Kreislaufkern.Hubarbeit(in e, h2, eta);
            double qKompr = e.H1 - R744Kreislaufkern.Drossel(h3);
            // A nonpositive refrigeration effect or work returns 0, which the search sees as the
            // worst value rather than as a negative or infinite one.
            return qKompr > 0.0 && wKompr > 0.0 ? qKompr / wKompr : 0.0;
        }

        // Parallelverdichter: Suche des Mitteldrucks.
        private R744Parallelbilanz Parallel(in R744Verdampferzustand e, double p, double h3,
            double h2Grund, double hinweis = double.NaN)
        {
            // The intermediate-pressure range runs from 1 bar above evaporation up to
            // _mitteldruckMax; hinweis passes the last effective intermediate pressure from the
            // objective as a start value.
            return R744Kreislaufkern.ParallelSuchen(_stoff, in e, in _verdichter, p, h3,
                h2Grund, e.PEv + 1.0, _mitteldruckMax, Geraet.MitteldruckBar, hinweis);
        }

        // Variantenauswertung (Parallelverdichter und/oder Ejektor); unterhalb der
        // Umschaltgrenze wird der Ejektor über eine Übergangszone eingeblendet.
        private R744Parallelbilanz Variante(R744Betriebsart art, in R744Verdampferzustand e, double p,
            double h3, double h2Grund, double hinweis = double.NaN, double lufteintrittC = double.NaN)
        {
            // The ejector takes full effect for every transcritical point, and for subcritical
            // points too unless the device restricts it to transcritical operation.
            if (_ejektor && (art == R744Betriebsart.Transkritisch || !Geraet.EjektorNurTranskritisch))
                return MitEjektor(in e, p, h3, h2Grund, hinweis);
            R744Parallelbilanz ohne = _parallel
                ? Parallel(in e, p, h3, h2Grund, hinweis)
                : R744Kreislaufkern.Bypass(in e, h3, h2Grund);
            // Only subcritical points of an ejector machine restricted to transcritical can reach
            // a fraction above 0 here.
            double anteil = _ejektor ? EjektorUebergang(lufteintrittC) : 0.0;
            // The negated comparison also returns the plain balance for a NaN fraction.
            if (!(anteil > 0.0)) return ohne;
            R744Parallelbilanz mit = MitEjektor(in e, p, h3, h2Grund, hinweis);
            // Fractions between 0 and 1 blend the plain and ejector balances through
            // R744Parallelbilanz.Ueberblenden.
            return anteil >= 1.0 ? mit : R744Parallelbilanz.Ueberblenden(in ohne, in mit, anteil);
        }

        // Anteil des Ejektors in der Übergangszone unterhalb der Umschaltgrenze.
        internal double EjektorUebergang(double lufteintrittC)
        {
            // Example with switch limit 25: air 22 or below gives 0, 23.5 gives 0.5, and 25 or
            // above gives 1. A missing air value (NaN, the default in Variante) gives 0.
            double BREITE = 3.0;
            if (BREITE <= 0.0 || Double.IsNaN(lufteintrittC)) return 0.0;
            double anteil = (lufteintrittC - (Geraet.UmschaltgrenzeC - BREITE)) / BREITE;
            return anteil <= 0.0 ? 0.0 : Math.Min(1.0, anteil);
        }

        private R744Parallelbilanz MitEjektor(in R744Verdampferzustand e, double p, double h3,
            double h2Grund, double hinweis)
        {
            // With a parallel compressor the ejector and intermediate pressure are searched
            // together; without one, the separator pressure follows from the ejector balance,
            // seeded with the entropy of the gas-cooler outlet state.
            if (_parallel)
            {
                return R744Kreislaufkern.EjektorParallelSuchen(_stoff, in e, in _verdichter, p, h3, h2Grund,
                    e.PEv + 1.0, _mitteldruckMax, Geraet.MitteldruckBar,
                    Geraet.EjektorWirkungsgrad, hinweis);
            }
            // Kein Parallelzweig: der Abscheidedruck ergibt sich aus dem Ejektor selbst.
            return R744Kreislaufkern.EjektorAbscheider(_stoff, in e, in _verdichter, p, h3,
                _stoff.Entropie(p, h3), h2Grund, _mitteldruckMax, Geraet.EjektorWirkungsgrad);
        }

        /// <summary>Die Varianten-Bilanz bei festem Hochdruck, für die
        /// Hochdruck-Suche.</summary>
        private R744Parallelbilanz VarianteBeiDruck(in R744Verdampferzustand e, double tgc, double p,
            double hinweis)
        {
            // Mirrors the compressor part of Punkt (clamped ratio, efficiency, actual discharge
            // enthalpy), so search and final point use the same balance; it always evaluates as
            // transcritical and passes no air temperature.
            double h3 = _stoff.Enthalpie(p, tgc);
            double eta = _verdichter.EtaIs(_verdichter.Geklemmt(p / e.PEv));
            double h2Grund = R744Kreislaufkern.Verdichtungsende(in e,
                R744Kreislaufkern.IsentropeEnthalpie(_stoff, in e, p), eta);
            return Variante(R744Betriebsart.Transkritisch, in e, p, h3, h2Grund, hinweis);
        }

        /// <summary>
        /// Assembles a cycle point: pressure ratio, efficiencies, per-kg cooling and work,
        /// optionally replaced by the variant balance, then EER, then the cap. The uncapped ratio
        /// is stored in the result, while efficiency and volumetric efficiency use the clamped one.
        /// </summary>
        private R744Kreispunkt Punkt(R744Betriebsart art, double tl, double tkw,
            in R744Verdampferzustand e, double p, double t3, double h3,
            double faktor, R744Grenze grenzen, bool deckeln = true, double? pBezug = null)
        {
            R744Geraet geraet = Geraet;
            double verhaeltnis = p / e.PEv;
            double verhaeltnisG = _verdichter.Geklemmt(verhaeltnis);
            // Das Druckverhältnis am Rand: der Punkt wird vermerkt, wenn das
            // geklemmte Verhältnis vom ursprünglichen abweicht.
            if (_verdichter.AmRand(verhaeltnis))
                grenzen |= R744Grenze.DruckverhaeltnisRand;
            double eta = _verdichter.EtaIs(verhaeltnisG);
            double lambdaV = _verdichter.LambdaV(verhaeltnisG);
            double h2 = R744Kreislaufkern.IsentropeEnthalpie(_stoff, in e, p);
            double h2v = R744Kreislaufkern.Verdichtungsende(in e, h2, eta);
            double qKaelte = e.H1 - R744Kreislaufkern.Drossel(h3);
            double wKompr = h2v - e.H1;
            // Variante: Kälte und Arbeit je kg aus der Varianten-Bilanz.
            R744Parallelbilanz bilanz = default;
            if (_variante)
            {
                // The air temperature is passed so that subcritical ejector machines can blend in
                // the ejector through the transition zone.
                bilanz = Variante(art, in e, p, h3, h2v, lufteintrittC: tl);
                qKaelte = bilanz.KaelteJeKg;
                wKompr = bilanz.ArbeitJeKg;
            }
            // Example: cooling 150 per kg over work 40 with factor 1.0 gives an EER of 3.75; a
            // nonpositive cooling or work gives 0.
            double eer = qKaelte > 0.0 && wKompr > 0.0 ? qKaelte / wKompr * faktor : 0.0;
            if (_variante)
            {
                if (deckeln) eer = VarianteGedeckelt(art, in e, p, h3, pBezug, t3, faktor, eer, ref grenzen);
            }
            else
            {
                // Bezugstemperatur des Gueteverhaeltnis-Deckels: transkritisch mindestens
                // die Sättigung beim Hochdruck bzw. die kritische Temperatur.
                double tcRef = art != R744Betriebsart.Subkritisch
                    ? Math.Max(t3, p < _stoff.KritischerDruck
                        ? _stoff.SaettigungBeiDruck(p).Temperatur : _stoff.KritischeTemperatur)
                    : t3;
                // Carnot COP in Kelvin: evaporation 5 and reference 35 give 278.15 / 30 = 9.27,
                // and with GuetegradMax 0.45 the cap is 4.17. A reference at or below evaporation
                // gives infinity, so no cap applies.
                double carnot = tcRef - e.TEv > 0.0
                    ? (e.TEv + 273.15) / (tcRef - e.TEv) : double.PositiveInfinity;
                double deckel = geraet.GuetegradMax * carnot;
                if (deckeln && eer > deckel) { eer = deckel; grenzen |= R744Grenze.GuetegradDeckel; }
            }
            R744Kreispunkt kp = new R744Kreispunkt(art, tl, tkw, e.TEv, e.PEv, p, t3,
                verhaeltnis, eta, lambdaV, e.H1, h2v, h3, e.Rho1, eer, grenzen);
            // Non-variant points end here; variant points copy intermediate pressure, flash-gas
            // fraction and mixed discharge enthalpy from the balance, with no intermediate
            // pressure when the balance is not effective.
            if (!_variante) return kp;
            kp = kp with
            {
                VerdampfereintrittH = bilanz.HVerdampfereintritt,
                MitteldruckBar = bilanz.Wirksam ? bilanz.MitteldruckBar : (double?)null,
                Flashgasanteil = bilanz.Flashgasanteil,
                GaskuehlereintrittH = bilanz.H2Misch,
                KaelteJeKgGaskuehler = bilanz.KaelteJeKg,
            };
            // For ejector machines the mixed enthalpy also replaces H2, and suction ratio and lift
            // are set only where the ejector is active.
            if (!_ejektor) return kp;
            return kp with
            {
                H2 = bilanz.H2Misch,
                Saugverhaeltnis = bilanz.MitEjektor ? bilanz.Saugverhaeltnis : (double?)null,
                EjektorhubBar = bilanz.MitEjektor ? bilanz.EjektorhubBar : (double?)null,
            };
        }

        /// <summary>Gueteverhältnis-Deckel der Variante: greift der Deckel am
        /// einstufigen Punkt beim Bezugsdruck, wird die Variante um ihren Vorteil
        /// gegenüber dem einstufigen Punkt über den Deckel gesetzt.
        ///
        /// <paramref name="pBezug"/> ist der Hochdruck der einstufigen Suche, sonst
        /// gilt der eigene Hochdruck.</summary>
        private double VarianteGedeckelt(R744Betriebsart art, in R744Verdampferzustand e,
            double p, double h3, double? pBezug, double t3, double faktor,
            double eerVariante, ref R744Grenze grenzen)
        {
            // Zero, negative or NaN variant values pass through uncapped.
            if (!(eerVariante > 0.0)) return eerVariante;
            double p0 = pBezug ?? p;
            // The enthalpy at the reference pressure is recomputed only when it differs from the
            // point's own pressure.
            double eerE = EinstufigBeiDruck(art, in e, p0, t3,
                p0 == p ? h3 : _stoff.Enthalpie(p0, t3), faktor, out double deckel);
            // If the single-stage point at the reference pressure stays within its cap, the
            // variant remains uncapped even when it exceeds that cap itself.
            if (!(eerE > deckel)) return eerVariante;
            grenzen |= R744Grenze.GuetegradDeckel;
            // Equal values return the cap directly, which the reciprocal formula would only reach
            // up to rounding.
            if (eerVariante == eerE) return deckel;
            // Works on reciprocal EER: the variant's gain in 1/EER is added to 1/cap. Example: cap
            // 4, single-stage 5, variant 5.5 gives 0.25 + (0.1818 − 0.2) = 0.2318, so the result
            // is 4.31. A variant worse than single-stage lands below the cap.
            return 1.0 / (1.0 / deckel + (1.0 / eerVariante - 1.0 / eerE));
        }

        /// <summary>Der einstufige Transkritische bei festem Druck, mit seinem
        /// Gueteverhaeltnis-Deckel.</summary>
        private double EinstufigBeiDruck(R744Betriebsart art, in R744Verdampferzustand e,
            double p, double t3, double h3, double faktor, out double deckel)
        {
            // Repeats the non-variant EER and cap calculation of Punkt; both must stay in step so
            // the reference matches what a plain machine would get.
            double eta = _verdichter.EtaIs(_verdichter.Geklemmt(p / e.PEv));
            double h2 = R744Kreislaufkern.Verdichtungsende(in e,
                R744Kreislaufkern.IsentropeEnthalpie(_stoff, in e, p), eta);
            double qKaelte = e.H1 - R744Kreislaufkern.Drossel(h3);
            double wKompr = h2 - e.H1;
            double eer = qKaelte > 0.0 && wKompr > 0.0 ? qKaelte / wKompr * faktor : 0.0;
            double tcRef = art != R744Betriebsart.Subkritisch
                ? Math.Max(t3, p < _stoff.KritischerDruck
                    ? _stoff.SaettigungBeiDruck(p).Temperatur : _stoff.KritischeTemperatur)
                : t3;
            double carnot = tcRef - e.TEv > 0.0
                ? (e.TEv + 273.15) / (tcRef - e.TEv) : double.PositiveInfinity;
            deckel = Geraet.GuetegradMax * carnot;
            return eer;
        }

        private R744Verdampferzustand Verdampfer(double kaltwasserC)
        {
            // Evaporation sits VerdampferAbstandK below the chilled water; SubBauen and Lesen
            // subtract the same distance to build and read the subcritical axis.
            return R744Kreislaufkern.Verdampfer(_stoff, kaltwasserC - Geraet.VerdampferAbstandK, Geraet.UeberhitzungK);
        }

        private void KennfeldBauen()
        {
            // Timing covers the whole map build and is kept only for diagnostics.
            Stopwatch sw = Stopwatch.StartNew();
            R744Geraet geraet = Geraet;
            _kw = Achse(geraet.KaltwasserMinC, geraet.KaltwasserMaxC);
            // Subkritischer Teil bis zur Umschaltgrenze, in den Lufteintrittsbereich geklemmt.
            double u = Math.Max(geraet.LufteintrittMinC, Math.Min(geraet.LufteintrittMaxC, geraet.UmschaltgrenzeC));
            _sub = u > geraet.LufteintrittMinC ? SubBauen(u) : null;
            _trans = u < geraet.LufteintrittMaxC
                ? BereichBauen(Verdichtet(Achse(u, geraet.LufteintrittMaxC), u, UEBERGANG_DICHT_K),
                    R744Betriebsart.Transkritisch)
                : null;
            sw.Stop();
            KennfeldMillisekunden = sw.Elapsed.TotalMilliseconds;
        }

        private Bereich SubBauen(double u)
        {
            R744Geraet geraet = Geraet;
            // The subcritical region uses its own evaporating-temperature axis instead of _kw, so
            // its columns are water temperature minus the evaporator distance.
            double tkw0 = geraet.KaltwasserMinC - geraet.VerdampferAbstandK;
            double tkw1 = geraet.KaltwasserMaxC - geraet.VerdampferAbstandK;
            // Die Knoten liegen auf der Verflüssigungstemperatur, nicht auf der Lufttemperatur.
            double l0 = VerfluessigungRoh(geraet.LufteintrittMinC, tkw0);
            double l1 = VerfluessigungRoh(u, tkw1);
            // Am Verflüssigungsdeckel ein eigener Knoten.
            double[] l = MitKnoten(Achse(l0, l1), VerfluessigungDeckel);
            double[] w = Achse(tkw0, tkw1);
            Bereich b = new Bereich
            {
                L = l, W = w, Art = R744Betriebsart.Subkritisch,
                Eer = new double[l.Length, w.Length], Lf = new double[l.Length, w.Length],
                P = new double[l.Length, w.Length], Gr = new R744Grenze[l.Length, w.Length],
            };
            for (int i = 0; i < l.Length; i++)
            {
                for (int j = 0; j < w.Length; j++)
                {
                    // The axis value is turned back into a water temperature because Verdampfer
                    // subtracts the distance again.
                    double tgc = w[j] + geraet.VerdampferAbstandK;
                    R744Verdampferzustand e = Verdampfer(tgc);
                    // l[i] ist die Verflüssigungstemperatur, am Deckel geklemmt und
                    // mindestens 1 K über der Verdampfung.
                    R744Kreispunkt k = BeiVerfluessigung(l[i] - geraet.VerfluessigerGraedigkeitK, tgc,
                        in e, Math.Max(Math.Min(l[i], VerfluessigungDeckel), w[j] + 1.0));
                    Eintragen(b, i, j, in k);
                }
            }
            return b;
        }

        private void Eintragen(Bereich b, int i, int j, in R744Kreispunkt k)
        {
            // Reciprocal EER is stored so interpolation runs over power per unit of cooling; Lesen
            // inverts it back, and nonpositive EER is stored as 0.
            b.Eer[i, j] = k.Eer > 0.0 ? 1.0 / k.Eer : 0.0;
            // Capacity factor relative to the design point; it stays 0 when the design volumetric
            // capacity is not positive.
            b.Lf[i, j] = NennVolumetrisch > 0.0 ? k.KaelteVolumetrisch / NennVolumetrisch : 0.0;
            b.P[i, j] = k.HochdruckBar;
            b.Gr[i, j] = k.Grenzen;
            if (_variante)
            {
                // Variant arrays are created at the first node with the same shape as Eer; NaN
                // marks nodes without an intermediate pressure or ejector lift.
                if (b.Wk is null)
                {
                    int ii = b.Eer.GetLength(0), jj = b.Eer.GetLength(1);
                    b.Pm = new double[ii, jj];
                    b.X = new double[ii, jj];
                    b.Hub = new double[ii, jj];
                    b.Wk = new R744Variantenwirkung[ii, jj];
                }
                b.Pm[i, j] = k.MitteldruckBar ?? Double.NaN;
                // Flash-gas fraction is only meaningful together with an intermediate pressure, so
                // it is NaN whenever that pressure is absent.
                b.X[i, j] = k.MitteldruckBar is null ? Double.NaN : k.Flashgasanteil ?? Double.NaN;
                b.Hub[i, j] = k.EjektorhubBar ?? Double.NaN;
                b.Wk[i, j] = R744SystemvarianteText.Wirkung(Geraet.Systemvariante,
                    k.MitteldruckBar, k.EjektorhubBar);
            }
            // Counters only ever increase; they stay correct because KennfeldBauen is called only
            // once, from Laden.
            KennfeldKnoten++;
            if ((k.Grenzen & R744Grenze.HochdruckDeckel) != 0) KnotenAmDeckel++;
            if ((k.Grenzen & R744Grenze.DruckverhaeltnisRand) != 0) KnotenDruckverhaeltnisRand++;
        }

        private Bereich BereichBauen(double[] l, R744Betriebsart art)
        {
            Bereich b = new Bereich
            {
                L = l, W = _kw, Art = art,
                Eer = new double[l.Length, _kw.Length], Lf = new double[l.Length, _kw.Length],
                P = new double[l.Length, _kw.Length], Gr = new R744Grenze[l.Length, _kw.Length],
            };
            // Each node runs a full cycle calculation; in this class it is called only for the
            // transcritical region, so each node runs the high-pressure search.
            for (int i = 0; i < l.Length; i++)
            {
                for (int j = 0; j < _kw.Length; j++)
                {
                    R744Kreispunkt k = art == R744Betriebsart.Subkritisch
                        ? Subkritisch(l[i], _kw[j])
                        : Transkritisch(l[i], _kw[j], null);
                    Eintragen(b, i, j, in k);
                }
            }
            return b;
        }

        private static double[] Verdichtet(double[] a, double von, double breite)
        {
            return R744Kreislaufkern.Verdichtet(a, von, breite, 0.25);
        }

        private static double[] MitKnoten(double[] a, double x)
        {
            return R744Kreislaufkern.MitKnoten(a, x);
        }

        private static double[] Achse(double von, double bis)
        {
            return R744Kreislaufkern.Achse(von, bis, KENNFELD_SCHRITT_K);
        }

        private static (int, double) Stelle(double[] a, double x)
        {
            return R744Kreislaufkern.Stelle(a, x);
        }

        /// <summary>Bilineare Interpolation im Kennfeld, am Feldrand geklemmt</summary>
        public R744Kennwert Lesen(double lufteintrittC, double kaltwasserC)
        {
            // Raised for rejected machines and for instances from OhneKennfeld.
            if (_kw == null) throw new InvalidOperationException("R744: kein Kennfeld (Gerät abgelehnt oder ohne Laden)");
            R744Geraet geraet = Geraet;
            R744Grenze g = R744Grenze.Keine;
            // Out-of-range inputs are flagged but still read, with the position clamped to the map
            // edge.
            if (lufteintrittC < geraet.LufteintrittMinC) g |= R744Grenze.LufteintrittUnten;
            if (lufteintrittC > geraet.LufteintrittMaxC) g |= R744Grenze.LufteintrittOben;
            if (kaltwasserC < geraet.KaltwasserMinC || kaltwasserC > geraet.KaltwasserMaxC)
                g |= R744Grenze.KaltwasserRand;
            // Auf den Bereich schalten, in dem der Punkt liegt
            Bereich bb = lufteintrittC < geraet.UmschaltgrenzeC ? _sub : _trans;
            if (bb == null) bb = _sub ?? _trans;
            double[] l = bb.L;
            double[] w = bb.W;
            double bL = lufteintrittC, bW = kaltwasserC;
            // Subcritical reads convert to the region's axes: air and water are clamped, then
            // turned into evaporating temperature and raw condensing temperature, exactly as
            // SubBauen placed its nodes.
            if (bb.Art == R744Betriebsart.Subkritisch)
            {
                double luftMes = Math.Max(geraet.LufteintrittMinC, Math.Min(geraet.UmschaltgrenzeC, lufteintrittC));
                double kwMes = Math.Max(geraet.KaltwasserMinC, Math.Min(geraet.KaltwasserMaxC, kaltwasserC));
                bW = kwMes - geraet.VerdampferAbstandK;
                // Die subkritische Achse ist die Verflüssigungstemperatur.
                bL = VerfluessigungRoh(luftMes, bW);
            }
            (int i, double ti) = Stelle(l, bL);
            (int j, double tj) = Stelle(w, bW);
            double eer = Bilinear(bb.Eer, i, j, ti, tj);
            double lf = Bilinear(bb.Lf, i, j, ti, tj);
            double p = Bilinear(bb.P, i, j, ti, tj);
            // Grenzvermerk und Variantenwirkung am nächsten Knoten, nicht bilinear.
            int ni = R744Kreislaufkern.Naechster(i, ti), nj = R744Kreislaufkern.Naechster(j, tj);
            g |= bb.Gr[ni, nj];
            // The interpolated reciprocal EER is inverted back; a value of 0 stays 0.
            R744Kennwert kw = new R744Kennwert(eer > 0.0 ? 1.0 / eer : 0.0, lf, p, bb.Art, g);
            if (bb.Wk is null) return kw;
            R744Variantenwirkung wk = bb.Wk[ni, nj];
            // Intermediate pressure and flash fraction are read when the nearest node has a
            // parallel compressor or ejector effect; ejector lift only when the ejector acts.
            bool parallel = (wk & (R744Variantenwirkung.Parallelverdichter
                | R744Variantenwirkung.Ejektor)) != 0;
            return kw with
            {
                Wirkung = wk,
                MitteldruckBar = parallel ? R744Kreislaufkern.BilinearWo(bb.Pm, i, j, ti, tj) : (double?)null,
                Flashgasanteil = parallel ? R744Kreislaufkern.BilinearWo(bb.X, i, j, ti, tj) : (double?)null,
                EjektorhubBar = (wk & R744Variantenwirkung.Ejektor) != 0
                    ? R744Kreislaufkern.BilinearWo(bb.Hub, i, j, ti, tj) : (double?)null,
            };
        }

        /// <summary>Shared bilinear cut with edge clamp.</summary>
        private static double Bilinear(double[,] f, int i, int j, double ti, double tj)
        {
            return R744Kreislaufkern.Bilinear(f, i, j, ti, tj);
        }

        /// <summary>Eine Stunde aus dem Kennfeld; ohne Kennfeld gesperrt.</summary>
        /// <param name="teillast">Die Teillast-Laufart des Geräts; fehlt sie, wird
        /// linear gerechnet.</param>
        public R744Stunde Stunde(double lastKwh, double lufteintrittC, double kaltwasserC,
            Kaeltemaschinenteillast teillast = null)
        {
            // An instance without a map returns a blocked hour even if its check passed.
            if (_kw == null)
                return new R744Stunde { Gesperrt = true, Grenzen = R744Grenze.Abgelehnt };
            return StundeBeiKennwert(lastKwh, Lesen(lufteintrittC, kaltwasserC), teillast);
        }

        /// <summary>Die Stundenbilanz aus einem bereits gelesenen Kennwert — für die
        /// Kette, die die Sperren vor dem Lesen prüft und das Lesen einmal nutzt.</summary>
        public R744Stunde StundeBeiKennwert(double lastKwh, R744Kennwert k,
            Kaeltemaschinenteillast teillast = null)
        {
            // Rejected machines are blocked here as well, since a reading can be passed in
            // directly.
            if (Pruefung != null)
                return new R744Stunde { Gesperrt = true, Grenzen = R744Grenze.Abgelehnt };
            // Über dem Lufteintrittsbereich ist das Gerät gesperrt.
            if ((k.Grenzen & R744Grenze.LufteintrittOben) != 0)
                return new R744Stunde { Gesperrt = true, Betriebsart = k.Betriebsart,
                    Grenzen = k.Grenzen & (R744Grenze.LufteintrittOben | R744Grenze.KaltwasserRand) };
            // Available capacity is nominal capacity times the interpolated capacity factor.
            double p = Geraet.NennkaelteleistungKw * k.Leistungsfaktor;
            R744Stunde bilanz = new R744Stunde
            {
                LeistungKw = p, EerVolllast = k.Eer, HochdruckBar = k.HochdruckBar,
                Betriebsart = k.Betriebsart, Grenzen = k.Grenzen,
            };
            // No load, no capacity or no EER (also NaN) returns the balance with all energy fields
            // at their defaults.
            if (!(lastKwh > 0.0) || !(p > 0.0) || !(k.Eer > 0.0))
                return bilanz;
            Kaeltemaschinenteillast laufart = teillast ?? Linear;
            // The chosen part-load model gets load, available capacity, EER, nominal capacity and
            // minimum part load. Auxiliary power then scales with run time: 2 kW auxiliary, 50 kWh
            // cooling and 100 kW capacity give 1 kWh.
            KaeltemaschinenTeillaststunde laufen =
                laufart.Stunde(lastKwh, p, k.Eer, Geraet.NennkaelteleistungKw, Geraet.Mindestteillast);
            // Der Hilfsstrom wird nach der erzeugten Kälte verteilt.
            return bilanz with
            {
                KaelteKwh = laufen.KaelteKwh,
                VerdichterKwh = laufen.VerdichterKwh,
                MehrstromKwh = laufen.MehrstromKwh,
                HilfsstromKwh = Geraet.HilfsstromKw * laufen.KaelteKwh / p,
                Lastgrad = laufen.Lastgrad,
                Takt = laufen.Takt,
                Starts = laufen.Starts,
            };
        }

        /// <summary>
        /// Fallback part-load model whenever the caller passes none.
        /// </summary>
        private static readonly Kaeltemaschinenteillast Linear =
            Kaeltemaschinenteillast.Bilden("LINEAR", default, default, default, default, default,
                null, null, 0.0);

        /// <summary>
        /// Objective for the high-pressure search. Because the struct is passed by ref, _hinweis
        /// persists between evaluations of one search, so each variant balance starts from the last
        /// effective intermediate pressure.
        /// </summary>
        private struct EerZiel : IR744Zielfunktion
        {
            private readonly KreisprozessR744 _k;
            private readonly R744Verdampferzustand _e;
            private readonly double _tgc;
            private readonly bool _einstufig;
            private double _hinweis;
            public EerZiel(KreisprozessR744 k, in R744Verdampferzustand e, double tgc, bool einstufig = false)
            {
                _k = k; _e = e; _tgc = tgc; _hinweis = double.NaN; _einstufig = einstufig;
            }
            public double Wert(double hochdruckBar)
            {
                // Einstufig oder ohne Variante die einfache Kälteeffizienz, sonst die
                // Varianten-Bilanz mit dem letzten wirksamen Mitteldruck als Startwert.
                if (!_k._variante || _einstufig) return _k.EerBeiDruck(in _e, _tgc, hochdruckBar);
                R744Parallelbilanz b = _k.VarianteBeiDruck(in _e, _tgc, hochdruckBar, _hinweis);
                // Only effective balances update the start value, so an ineffective evaluation
                // does not reset the hint.
                if (b.Wirksam) _hinweis = b.MitteldruckBar;
                return b.Verhaeltnis;
            }
        }

        /// <summary>
        /// One map region: L holds row values, W column values, and every field array is sized
        /// [L.Length, W.Length]; Pm, X, Hub and Wk stay null for machines without variants.
        /// </summary>
        private sealed class Bereich
        {
            public double[] L, W;
            public double[,] Eer, Lf, P;
            public R744Grenze[,] Gr;
            public R744Betriebsart Art;
            public double[,] Pm, X, Hub;
            public R744Variantenwirkung[,] Wk;
        }
    }
}
