/*
 * Simulates a fleet of storage units against load, PV and CHP output interval by interval over one
 * project year, then prices the resulting grid exchange. Rechnen builds a Lauf that holds each
 * unit's energy, charge and discharge series. For each interval it computes the residual load,
 * renews look-ahead thresholds every NeuplanungAlleIntervalle intervals, and turns the operating
 * goal into a signed power request. Lauf.Verteilen spreads that request over the units and rolls
 * their energy forward. The remaining grid exchange is split into import, battery, PV and CHP
 * export and curtailment, and the run ends with the bill and the end-of-year energy balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpeicherEngine
{
    /// <summary>
    /// Zeitschrittsimulation einer Speicherflotte gegen Last und Erzeugung eines Projektjahres.
    /// Leistungen sind wechselstromseitig: Laden mit p kW erhöht den Inhalt um p·Δt·η_Laden,
    /// Entladen mit p kW senkt ihn um p·Δt/η_Entladen, die Selbstentladung zehrt den Inhalt zu Beginn
    /// des Intervalls um ihren Anteil. Der Inhalt bleibt zwischen SocMin und SocMax der Kapazität; unter SocMin
    /// sinkt er nur durch die Selbstentladung.
    /// </summary>
    public static class FlottenSimulation
    {
        /// <summary>
        /// Tolerance for treating tiny powers as zero, for detecting an idle fleet, for raising the
        /// adaptive peak target and for the "everything fits" test in Wasserstand.
        /// </summary>
        private const double Eps = 1e-9;

        public static FlottenLaufergebnis Rechnen(FlottenStudieKonfiguration konfiguration, FlottenProjektjahr jahr,
            IReadOnlyList<FlottenPrognoseSnapshot> prognosen = null)
        {
            if (konfiguration == null) throw new ArgumentNullException(nameof(konfiguration));
            if (jahr == null) throw new ArgumentNullException(nameof(jahr));
            double dt = jahr.IntervallStunden;
            // The negated comparison also rejects NaN, which a plain "dt <= 0" check would let
            // through.
            if (!(dt > 0) || double.IsInfinity(dt)) throw new ArgumentException("Die Intervalllänge muss positiv sein.", nameof(jahr));
            // Missing options, tariff or unit list fall back to defaults; with no units every
            // Verteilen call returns 0, so the grid takes the whole residual.
            var o = konfiguration.Optionen ?? new FlottenSimulationOptionen();
            var tarif = konfiguration.Tarif ?? new FlottenTarif();
            var lauf = new Lauf(konfiguration.Einheiten ?? new List<FlottenEinheit>(), o, jahr, prognosen, dt);
            int n = jahr.Intervalle;

            var bezug = new double[n];
            var einspeisung = new double[n];
            var pvExport = new double[n];
            var bhkwExport = new double[n];
            var batterieExport = new double[n];
            var abregelung = new double[n];
            // The auxiliary draw of all units is added to the load in every interval; negative
            // values are ignored.
            double hilfs = lauf.Einheiten.Sum(e => Math.Max(0, e.HilfsverbrauchKw));
            // The economic target wins over the import limit; if both are null there is no peak
            // target.
            double? ziel = o.WirtschaftlicherPeakZielwertKw ?? o.NetzbezugGrenzeKw;
            bool spitzenziel = IstSpitzenziel(o.Betriebsziel);
            // The two arbitrage goals always allow charging from the grid, whatever the option
            // says.
            bool netzladung = o.NetzladungErlaubt || IstArbitrage(o.Betriebsziel);
            int verletzt = 0;
            double? planLade = null, planEntlade = null, planZiel = null, planL = null, planH = null;
            // Values below 1 become 1, which means replanning in every interval.
            int neuplanung = Math.Max(1, o.NeuplanungAlleIntervalle);

            for (int t = 0; t < n; t++)
            {
                double pv = Math.Max(0, FlottenProjektjahr.Wert(jahr.PvKw, t));
                double bhkw = Math.Max(0, FlottenProjektjahr.Wert(jahr.BhkwKw, t));
                double last = FlottenProjektjahr.Wert(jahr.LastKw, t) + hilfs;
                // Positive is a deficit the fleet may cover, negative a surplus it may absorb; for
                // example load 80 + aux 5 − PV 30 − CHP 10 gives 45 kW.
                double rest = last - pv - bhkw;
                double preis = FlottenProjektjahr.Wert(jahr.BezugspreisEuroProKWh, t);
                // Since 0 % k is 0, interval 0 always builds a plan; in between, the plans from
                // the last replanning interval stay in force.
                if (t % neuplanung == 0)
                {
                    // Plans of the look-ahead goals are renewed every NeuplanungAlleIntervalle intervals.
                    planLade = planEntlade = planZiel = planL = planH = null;
                    switch (o.Betriebsziel)
                    {
                        case FlottenBetriebsziel.PvPlanung:
                        case FlottenBetriebsziel.WetterSolarVorausschauend:
                            planLade = lauf.Ladeschwelle(t);
                            break;
                        case FlottenBetriebsziel.NetzOptimal:
                            planLade = lauf.Ladeschwelle(t);
                            planEntlade = lauf.Entladeschwelle(t);
                            break;
                        case FlottenBetriebsziel.PeakMinimalEnergiegleich:
                            planZiel = lauf.Entladeschwelle(t);
                            break;
                        case FlottenBetriebsziel.PreisgebundenVorausschauend:
                            (planL, planH) = lauf.Preisschwellen(t);
                            break;
                    }
                }

                double ist;
                switch (o.Betriebsziel)
                {
                    case FlottenBetriebsziel.Peakshaving:
                    case FlottenBetriebsziel.PeakMinimalEnergiegleich:
                    {
                        // The planned threshold can only raise the fixed target, never lower it;
                        // if only one of the two exists, that one is used.
                        double? z = o.Betriebsziel == FlottenBetriebsziel.PeakMinimalEnergiegleich
                            ? (ziel.HasValue && planZiel.HasValue ? Math.Max(ziel.Value, planZiel.Value) : planZiel ?? ziel)
                            : ziel;
                        double soll;
                        // With target 100: rest 130 asks for 30 kW discharge, rest −20 asks for 20
                        // kW charge, and rest 60 with grid charging asks for 40 kW charge, filling
                        // up to the target; otherwise the fleet idles.
                        if (z.HasValue && rest > z.Value) soll = rest - z.Value;
                        else if (rest < 0) soll = rest;
                        else if (netzladung && z.HasValue) soll = -(z.Value - rest);
                        else soll = 0;
                        ist = lauf.Verteilen(t, soll, false);
                        break;
                    }
                    case FlottenBetriebsziel.MultiUse:
                    {
                        // Example with target 100 and rest 150: 50 kW may go down to SocMin, then
                        // 100 kW only down to SocMin plus the reserve. Only discharging is
                        // affected by the reserve flag.
                        if (rest > 0 && ziel.HasValue && rest > ziel.Value)
                        {
                            // The part above the peak target may use the reserve, the rest may not.
                            ist = lauf.Verteilen(t, rest - ziel.Value, false);
                            // This second call sees the first call's discharge, because Verteilen
                            // counts power already scheduled in interval t both in the energy
                            // projection and in the power limit.
                            ist += lauf.Verteilen(t, ziel.Value, true);
                        }
                        else ist = lauf.Verteilen(t, rest, true);
                        break;
                    }
                    case FlottenBetriebsziel.Arbitrage:
                    case FlottenBetriebsziel.PreisgebundenVorausschauend:
                    {
                        // Fixed thresholds from the options take precedence over the quartiles
                        // planned from the horizon.
                        double? l = o.ArbitrageLadepreisSchwelle ?? planL;
                        double? h = o.ArbitrageEntladepreisSchwelle ?? planH;
                        double soll;
                        // −MaxValue means charge as hard as the units allow; Verteilen caps the
                        // request at the sum of the unit limits. The low-price test comes first,
                        // so charging wins when the two thresholds overlap.
                        if (l.HasValue && preis <= l.Value) soll = -double.MaxValue;
                        else if (h.HasValue && preis >= h.Value) soll = o.BatterieexportErlaubt ? double.MaxValue : Math.Max(0, rest);
                        else soll = Math.Min(0, rest);
                        if (!netzladung && soll < 0) soll = Math.Max(soll, Math.Min(0, rest));
                        ist = lauf.Verteilen(t, soll, false);
                        break;
                    }
                    case FlottenBetriebsziel.PvPlanung:
                    case FlottenBetriebsziel.WetterSolarVorausschauend:
                    case FlottenBetriebsziel.NetzOptimal:
                    {
                        double soll;
                        // Only the part above the thresholds is stored or covered; e.g. surplus 50
                        // with a charge threshold of 30 charges 20 kW. A missing plan means
                        // threshold 0, so everything is stored or covered. For the two PV goals
                        // planEntlade stays null, so deficits are always covered in full.
                        if (rest < 0) soll = -Math.Max(0, -rest - (planLade ?? 0));
                        else soll = Math.Max(0, rest - (planEntlade ?? 0));
                        ist = lauf.Verteilen(t, soll, false);
                        break;
                    }
                    case FlottenBetriebsziel.Verbrauchsoptimiert:
                    {
                        double soll = rest;
                        // At or below the charge price threshold the fleet charges at full power
                        // from the grid; otherwise it simply follows the residual.
                        if (netzladung && o.ArbitrageLadepreisSchwelle.HasValue && preis <= o.ArbitrageLadepreisSchwelle.Value)
                            soll = -double.MaxValue;
                        ist = lauf.Verteilen(t, soll, false);
                        break;
                    }
                    default:
                        ist = lauf.Verteilen(t, rest, false);
                        break;
                }

                // What the grid still has to supply after the fleet: positive is import, negative
                // is feed-in.
                double netz = rest - ist;
                bezug[t] = Math.Max(0, netz);
                double einsp = Math.Max(0, -netz);
                // Battery export is what the fleet discharges beyond the local deficit; the rest of
                // the feed-in comes from the generators, the one without priority first.
                double bat = ist > 0 ? Math.Min(einsp, Math.Max(0, ist - Math.Max(0, rest))) : 0;
                double erzeuger = einsp - bat;
                double pvAnteil, bhkwAnteil;
                // With PvVorBhkw the CHP is exported first, so PV stays local first; e.g.
                // generator feed-in 40 with CHP 25 splits into CHP 25 and PV 15.
                if (o.ErzeugerPrioritaet == FlottenErzeugerPrioritaet.PvVorBhkw)
                {
                    bhkwAnteil = Math.Min(erzeuger, bhkw);
                    pvAnteil = erzeuger - bhkwAnteil;
                }
                else
                {
                    pvAnteil = Math.Min(erzeuger, pv);
                    bhkwAnteil = erzeuger - pvAnteil;
                }
                if (o.NetzeinspeisungGrenzeKw.HasValue && einsp > o.NetzeinspeisungGrenzeKw.Value)
                {
                    // Feed-in above the limit is curtailed from PV.
                    double ab = Math.Min(einsp - Math.Max(0, o.NetzeinspeisungGrenzeKw.Value), pvAnteil);
                    abregelung[t] = ab;
                    pvAnteil -= ab;
                    einsp -= ab;
                }
                einspeisung[t] = einsp;
                pvExport[t] = pvAnteil;
                bhkwExport[t] = bhkwAnteil;
                batterieExport[t] = bat;

                // Each interval over the import limit by more than 1e-6 kW counts and makes the
                // run inadmissible.
                if (o.NetzbezugGrenzeKw.HasValue && bezug[t] > o.NetzbezugGrenzeKw.Value + 1e-6) verletzt++;
                // When import exceeds the target, the target is raised to that import for all
                // later intervals. The bill charges only the maximum import, so shaving below a
                // peak already reached does not lower it.
                if (spitzenziel && o.PeakZielAdaptiv && ziel.HasValue && bezug[t] > ziel.Value + Eps)
                    ziel = bezug[t];
            }

            // Uses the PV export after curtailment, so curtailed energy earns nothing.
            var rechnung = Rechnung(jahr, tarif, bezug, pvExport, bhkwExport, batterieExport);
            // Called after the loop because it reads each unit's energy at the end of the last
            // interval.
            double ausgleich = lauf.Endausgleich(o);
            return new FlottenLaufergebnis
            {
                IntervallStunden = dt,
                NetzbezugKw = bezug,
                NetzeinspeisungKw = einspeisung,
                PvNetzeinspeisungKw = pvExport,
                BhkwNetzeinspeisungKw = bhkwExport,
                BatterieNetzeinspeisungKw = batterieExport,
                PvAbregelungKw = abregelung,
                LadungKw = lauf.Laden,
                EntladungKw = lauf.Entladen,
                EnergieKWh = lauf.Energie,
                GeladenKWh = lauf.Laden.Sum(r => r.Sum()) * dt,
                EntladenKWh = lauf.Entladen.Sum(r => r.Sum()) * dt,
                PeakZielKw = spitzenziel ? ziel : o.WirtschaftlicherPeakZielwertKw,
                Rechnung = rechnung,
                EndenergieAusgleichEuro = ausgleich,
                Zulaessig = verletzt == 0,
                Diagnose = new FlottenDiagnose
                {
                    Arbeitslos = lauf.Laden.All(r => r.All(x => x <= Eps)) && lauf.Entladen.All(r => r.All(x => x <= Eps)),
                    BezugsgrenzeVerletzt = verletzt,
                    FehlendePrognosen = lauf.FehlendePrognosen
                }
            };
        }

        internal static bool IstSpitzenziel(FlottenBetriebsziel z) =>
            z is FlottenBetriebsziel.Peakshaving or FlottenBetriebsziel.PeakMinimalEnergiegleich;

        internal static bool IstArbitrage(FlottenBetriebsziel z) =>
            z is FlottenBetriebsziel.Arbitrage or FlottenBetriebsziel.PreisgebundenVorausschauend;

        /// <summary>Die Stromrechnung: Bezug zum Bezugspreis, Einspeisung zu den Vergütungen, Leistungspreis auf die Spitze.</summary>
        internal static FlottenRechnung Rechnung(FlottenProjektjahr jahr, FlottenTarif tarif, double[] bezug,
            double[] pvExport, double[] bhkwExport, double[] batterieExport)
        {
            double dt = jahr.IntervallStunden;
            // A non-empty battery price series replaces the tariff's flat battery selling price
            // for every interval.
            bool batteriereihe = jahr.BatteriePreisEuroProKWh != null && jahr.BatteriePreisEuroProKWh.Length > 0;
            double energie = 0;
            for (int t = 0; t < bezug.Length; t++)
            {
                double batteriepreis = batteriereihe ? FlottenProjektjahr.Wert(jahr.BatteriePreisEuroProKWh, t) : tarif.BatterieVerkaufspreisEuroProKWh;
                // Export revenues are subtracted, so the energy cost can be negative when they
                // exceed the import cost.
                energie += dt * (bezug[t] * FlottenProjektjahr.Wert(jahr.BezugspreisEuroProKWh, t)
                    - pvExport[t] * FlottenProjektjahr.Wert(jahr.PvPreisEuroProKWh, t)
                    - bhkwExport[t] * FlottenProjektjahr.Wert(jahr.BhkwPreisEuroProKWh, t)
                    - batterieExport[t] * batteriepreis);
            }
            // The demand charge applies to the single highest import interval; an empty year
            // yields 0.
            double spitze = bezug.Length == 0 ? 0 : bezug.Max();
            double leistung = spitze * tarif.LeistungspreisEuroProKw;
            return new FlottenRechnung
            {
                EnergiekostenEuro = energie,
                LeistungskostenEuro = leistung,
                FixkostenEuro = tarif.FixkostenEuro,
                PeakKw = spitze,
                GesamtEuro = energie + leistung + tarif.FixkostenEuro
            };
        }

        /// <summary>Zustand der Einheiten während eines Laufs und die Vorausschau.</summary>
        private sealed class Lauf
        {
            public readonly List<FlottenEinheit> Einheiten;
            /// <summary>
            /// Energie has n+1 entries per unit: index t is the content at the start of interval t
            /// and t+1 the content at its end. Laden and Entladen hold AC power per interval and
            /// add up over repeated Verteilen calls in the same interval.
            /// </summary>
            public readonly double[][] Energie, Laden, Entladen;
            public int FehlendePrognosen;
            /// <summary>
            /// Per unit: the energy floor and ceiling in kWh, the reserve kept above the floor, and
            /// the fraction of content left after one interval of self-discharge.
            /// </summary>
            private readonly double[] _min, _max, _reserve, _halt;
            /// <summary>
            /// Order in which units are filled unless shares follow capacity.
            /// </summary>
            private readonly int[] _reihenfolge;
            private readonly FlottenSimulationOptionen _o;
            private readonly FlottenProjektjahr _jahr;
            private readonly double _dt;
            /// <summary>
            /// Forecast snapshots sorted by the time they became known, each mapping an interval
            /// timestamp to its forecast value.
            /// </summary>
            private readonly List<(DateTimeOffset Seit, Dictionary<DateTimeOffset, FlottenPrognosewert> Werte)> _staende;
            /// <summary>
            /// Planning intervals that already lacked a forecast, so each one is counted only once.
            /// </summary>
            private readonly HashSet<int> _ohnePrognose = new HashSet<int>();

            public Lauf(List<FlottenEinheit> einheiten, FlottenSimulationOptionen o, FlottenProjektjahr jahr,
                IReadOnlyList<FlottenPrognoseSnapshot> prognosen, double dt)
            {
                Einheiten = einheiten;
                _o = o;
                _jahr = jahr;
                _dt = dt;
                int m = einheiten.Count, n = jahr.Intervalle;
                Energie = new double[m][];
                Laden = new double[m][];
                Entladen = new double[m][];
                _min = new double[m];
                _max = new double[m];
                _reserve = new double[m];
                _halt = new double[m];
                for (int u = 0; u < m; u++)
                {
                    var e = einheiten[u];
                    // Negative capacity counts as 0, and the SoC bounds are clamped to 0..1 with
                    // the ceiling never below the floor.
                    double c = Math.Max(0, e.KapazitaetKWh);
                    _min[u] = c * Math.Clamp(e.SocMin, 0, 1);
                    _max[u] = Math.Max(_min[u], c * Math.Clamp(e.SocMax, 0, 1));
                    _reserve[u] = Math.Max(0, e.PeakReserveKWh);
                    // Was der Inhalt nach der Selbstentladung eines Intervalls behält: (1 − Anteil je Monat) hoch Δt / 730 h.
                    _halt[u] = Math.Pow(1 - Math.Clamp(e.SelbstentladungJeMonat, 0, 1), dt * 12 / 8760);
                    Energie[u] = new double[n + 1];
                    // The starting content is forced into the floor..ceiling range.
                    Energie[u][0] = Math.Clamp(c * e.SocStart, _min[u], _max[u]);
                    Laden[u] = new double[n];
                    Entladen[u] = new double[n];
                }
                var ordnung = Enumerable.Range(0, m);
                // Cheapest discharge wear plus throughput cost comes first, and the same order is
                // also used for charging; OrderBy is stable, so ties keep list order.
                if (o.Verteilung == FlottenVerteilung.Grenzkosten)
                    ordnung = ordnung.OrderBy(u => einheiten[u].GrenzverschleissEuroProKWhEntladung + einheiten[u].DurchsatzkostenEuroProKWhEntladung);
                _reihenfolge = ordnung.ToArray();
                // When a snapshot lists a timestamp more than once, the last entry wins.
                _staende = (prognosen ?? Array.Empty<FlottenPrognoseSnapshot>())
                    .OrderBy(s => s.BekanntSeit)
                    .Select(s => (s.BekanntSeit, (s.Intervalle ?? new List<FlottenPrognosewert>())
                        .GroupBy(w => w.ZeitpunktUtc).ToDictionary(g => g.Key, g => g.Last())))
                    .ToList();
            }

            /// <summary>
            /// Verteilt die Sollleistung (positiv entladen, negativ laden) auf die Einheiten und gibt
            /// die erreichte Leistung zurück. Mit Reserve bleibt PeakReserveKWh über SocMin stehen.
            /// </summary>
            public double Verteilen(int t, double soll, bool reserve)
            {
                int m = Einheiten.Count;
                // Even a zero request rolls the energy forward, because Energie[t + 1] is written
                // only by Fortschreiben; every interval must pass through Verteilen at least once.
                if (m == 0 || Math.Abs(soll) <= Eps) { Fortschreiben(t); return 0; }
                bool entladen = soll > 0;
                var grenze = new double[m];
                for (int u = 0; u < m; u++)
                {
                    var e = Einheiten[u];
                    // Projects the content to the end of interval t including power already
                    // scheduled for t, so a second call cannot overdraw what the first one used.
                    double jetzt = Energie[u][t] * _halt[u] + Laden[u][t] * _dt * Wirkung(e.Ladewirkungsgrad) - Entladen[u][t] * _dt / Wirkung(e.Entladewirkungsgrad);
                    if (entladen)
                    {
                        double unten = _min[u] + (reserve ? _reserve[u] : 0);
                        // Converts stored energy above the floor into AC power; e.g. 10 kWh,
                        // efficiency 0.9 and 0.25 h give 36 kW. A unit with zero efficiency cannot
                        // discharge.
                        double frei = e.Entladewirkungsgrad > 0 ? Math.Max(0, jetzt - unten) * e.Entladewirkungsgrad / _dt : 0;
                        grenze[u] = Math.Max(0, Math.Min(Math.Max(0, e.EntladeleistungKw) - Entladen[u][t], frei));
                    }
                    else
                    {
                        // Converts free room below the ceiling into AC charging power; e.g. 5 kWh
                        // free, efficiency 0.95 and 0.25 h give about 21 kW.
                        double frei = e.Ladewirkungsgrad > 0 ? Math.Max(0, _max[u] - jetzt) / (e.Ladewirkungsgrad * _dt) : 0;
                        grenze[u] = Math.Max(0, Math.Min(Math.Max(0, e.LadeleistungKw) - Laden[u][t], frei));
                    }
                }
                // The fleet never delivers more than requested or more than its combined limits,
                // which is why ±double.MaxValue serves as "as much as possible".
                double gesamt = Math.Min(Math.Abs(soll), grenze.Sum());
                var anteil = new double[m];
                if (_o.Verteilung == FlottenVerteilung.Kapazitaet)
                {
                    // Shares follow the capacities; a unit at its limit keeps the limit and the rest is
                    // shared again among the others.
                    var offen = Enumerable.Range(0, m).Where(u => grenze[u] > Eps).ToList();
                    double rest = gesamt;
                    while (rest > Eps && offen.Count > 0)
                    {
                        double summe = offen.Sum(u => Math.Max(0, Einheiten[u].KapazitaetKWh));
                        var voll = new List<int>();
                        foreach (int u in offen)
                        {
                            double s = summe > 0 ? rest * Math.Max(0, Einheiten[u].KapazitaetKWh) / summe : rest / offen.Count;
                            if (s >= grenze[u] - anteil[u]) voll.Add(u);
                        }
                        if (voll.Count == 0)
                        {
                            foreach (int u in offen)
                                anteil[u] += summe > 0 ? rest * Math.Max(0, Einheiten[u].KapazitaetKWh) / summe : rest / offen.Count;
                            rest = 0;
                        }
                        else
                        {
                            foreach (int u in voll) { rest -= grenze[u] - anteil[u]; anteil[u] = grenze[u]; offen.Remove(u); }
                        }
                    }
                }
                else
                {
                    double rest = gesamt;
                    // Merit order: each unit takes as much as its limit allows before the next
                    // gets anything.
                    foreach (int u in _reihenfolge)
                    {
                        double a = Math.Min(rest, grenze[u]);
                        anteil[u] = a;
                        rest -= a;
                    }
                }
                for (int u = 0; u < m; u++)
                {
                    if (entladen) Entladen[u][t] += anteil[u];
                    else Laden[u][t] += anteil[u];
                }
                Fortschreiben(t);
                // Returns the achieved power with the request's sign: positive for discharge,
                // negative for charge.
                return entladen ? gesamt : -gesamt;
            }

            private static double Wirkung(double eta) => eta > 0 ? eta : 1;

            /// <summary>Der Inhalt am Ende des Intervalls t aus dem Inhalt am Anfang nach der Selbstentladung und den Leistungen.</summary>
            private void Fortschreiben(int t)
            {
                // Recomputes the end content from everything scheduled for t, so repeated calls in
                // one interval simply overwrite Energie[t + 1] with the accumulated result.
                for (int u = 0; u < Einheiten.Count; u++)
                {
                    var e = Einheiten[u];
                    double ende = Energie[u][t] * _halt[u] + Laden[u][t] * _dt * Wirkung(e.Ladewirkungsgrad)
                        - Entladen[u][t] * _dt / Wirkung(e.Entladewirkungsgrad);
                    // Unter SocMin sinkt der Inhalt nur durch die Selbstentladung.
                    Energie[u][t + 1] = Math.Clamp(ende, Math.Min(_min[u], Energie[u][t] * _halt[u]), _max[u]);
                }
            }

            /// <summary>Rest (Last minus Erzeugung) und Preis des Intervalls k, wie er zur Zeit t bekannt ist.</summary>
            private (double Saldo, double Preis) Bekannt(int t, int k)
            {
                // The auxiliary draw is added to the forecast load just as it is to the actual
                // load.
                double hilfs = Einheiten.Sum(e => Math.Max(0, e.HilfsverbrauchKw));
                double Ist() => FlottenProjektjahr.Wert(_jahr.LastKw, k) + hilfs
                    - Math.Max(0, FlottenProjektjahr.Wert(_jahr.PvKw, k)) - Math.Max(0, FlottenProjektjahr.Wert(_jahr.BhkwKw, k));
                // With perfect knowledge, and always for the current interval itself, the actual
                // values are used.
                if (_o.PrognoseArt == PrognoseArt.Idealwissen || k == t)
                    return (Ist(), FlottenProjektjahr.Wert(_jahr.BezugspreisEuroProKWh, k));
                FlottenPrognosewert w = null;
                // A forecast can be looked up only if timestamps cover both the planning interval
                // and the target interval.
                if (_jahr.ZeitstempelUtc != null && k < _jahr.ZeitstempelUtc.Length && t < _jahr.ZeitstempelUtc.Length)
                {
                    DateTimeOffset jetzt = _jahr.ZeitstempelUtc[t];
                    // Walks from the newest snapshot back; the newest one already known at time t
                    // that holds a value for interval k wins, and older ones fill the gaps.
                    for (int i = _staende.Count - 1; i >= 0 && w == null; i--)
                        if (_staende[i].Seit <= jetzt) _staende[i].Werte.TryGetValue(_jahr.ZeitstempelUtc[k], out w);
                }
                if (w != null) return (w.LastKw + hilfs - w.PvKw - w.BhkwKw, w.BezugspreisEuroProKWh);
                // FehlendePrognosen counts planning intervals with at least one gap, not
                // individual missing lookups.
                if (_ohnePrognose.Add(t)) FehlendePrognosen++;
                // Without a fallback, a missing interval counts as neither surplus nor deficit and
                // gets the current interval's price.
                return _o.PrognoseFallbackErlaubt
                    ? (Ist(), FlottenProjektjahr.Wert(_jahr.BezugspreisEuroProKWh, k))
                    : (0, FlottenProjektjahr.Wert(_jahr.BezugspreisEuroProKWh, t));
            }

            private IEnumerable<int> Horizont(int t)
            {
                int h = Math.Max(1, _o.PlanungshorizontIntervalle);
                // Starts at t and is cut at the end of the year; e.g. horizon 96 with 100
                // intervals and t = 10 covers intervals 10 to 99.
                return Enumerable.Range(t, Math.Max(0, Math.Min(h, _jahr.Intervalle - t)));
            }

            /// <summary>
            /// Die Überschussleistung, über der geladen wird, damit der im Horizont erwartete
            /// Überschuss die freie Kapazität gerade füllt (0: alles laden).
            /// </summary>
            public double Ladeschwelle(int t)
            {
                var ueberschuss = Horizont(t).Select(k => Math.Max(0, -Bekannt(t, k).Saldo)).ToArray();
                double frei = 0;
                for (int u = 0; u < Einheiten.Count; u++)
                    if (Einheiten[u].Ladewirkungsgrad > 0) frei += (_max[u] - Energie[u][t]) / Einheiten[u].Ladewirkungsgrad;
                return Wasserstand(ueberschuss, frei);
            }

            /// <summary>Die Bezugsleistung, über der entladen wird, damit die verfügbare Energie im Horizont gerade reicht.</summary>
            public double Entladeschwelle(int t)
            {
                var defizit = Horizont(t).Select(k => Math.Max(0, Bekannt(t, k).Saldo)).ToArray();
                double verfuegbar = 0;
                for (int u = 0; u < Einheiten.Count; u++)
                    verfuegbar += (Energie[u][t] - _min[u]) * Math.Max(0, Einheiten[u].Entladewirkungsgrad);
                return Wasserstand(defizit, verfuegbar);
            }

            /// <summary>Unteres und oberes Viertel der Preise im Horizont.</summary>
            public (double?, double?) Preisschwellen(int t)
            {
                var preise = Horizont(t).Select(k => Bekannt(t, k).Preis).OrderBy(x => x).ToArray();
                if (preise.Length < 2 || preise[0] == preise[^1]) return (null, null);
                // With 8 sorted prices the index is 7 / 4 = 1, so the result is prices[1] and
                // prices[6]. With fewer than 2 prices or all prices equal there are no thresholds,
                // and only the option thresholds apply.
                return (preise[(preise.Length - 1) / 4], preise[preise.Length - 1 - (preise.Length - 1) / 4]);
            }

            /// <summary>θ mit Σ max(0, w − θ)·Δt = energie; 0, wenn die Energie für alles reicht.</summary>
            private double Wasserstand(double[] werte, double energie)
            {
                if (werte.Length == 0) return 0;
                // If the whole series fits into the energy, the threshold is 0, meaning everything
                // is handled.
                if (werte.Sum() * _dt <= energie + Eps) return 0;
                double unten = 0, oben = werte.Max();
                // Bisection between 0 and the maximum; 60 halvings narrow the interval far below
                // any useful precision. Returning the upper end keeps the energy above the
                // threshold at or just under the budget. Example: values 10, 30 and 50 with 1 h
                // and 30 kWh give 25, since 5 + 25 = 30.
                for (int i = 0; i < 60; i++)
                {
                    double mitte = (unten + oben) / 2;
                    double ueber = werte.Sum(w => Math.Max(0, w - mitte)) * _dt;
                    if (ueber > energie) unten = mitte; else oben = mitte;
                }
                return oben;
            }

            /// <summary>Wert der Abweichung vom Zielinhalt am Ende.</summary>
            public double Endausgleich(FlottenSimulationOptionen o)
            {
                if (o.Endbedingung == FlottenEndbedingung.Frei) return 0;
                double preis = o.EnergieAusgleichEuroProKWh ?? 0;
                double summe = 0;
                for (int u = 0; u < Einheiten.Count; u++)
                {
                    // The target is the per-unit entry when that mode is set and the list is long
                    // enough; otherwise it is the unit's starting content.
                    double ziel = o.Endbedingung == FlottenEndbedingung.ZielenergieJeSpeicher && o.EndenergieZielKWh != null && u < o.EndenergieZielKWh.Count
                        ? o.EndenergieZielKWh[u]
                        : Energie[u][0];
                    // Ending above the target gives a positive value and ending below it a
                    // negative one; with no price set the balance is 0.
                    summe += (Energie[u][^1] - ziel) * preis;
                }
                return summe;
            }
        }
    }
}
