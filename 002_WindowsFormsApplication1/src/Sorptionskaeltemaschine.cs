/*
 * Evaluates a sorption chiller hour by hour from characteristic-curve parameters, operating limits
 * and temperature spreads. Configuration is held in init-only properties, and missing values get
 * their defaults in Spreizungen, Grenzen and the …Wirksam properties. Pruefen and PruefeParameter
 * check the configuration and return a resource message or null. Stunde refuses the hour unless
 * Pruefen returns null. Stunde then rejects or clamps the supply temperatures against Grenzen,
 * turns them into mean temperatures and reads the capacity from Parameter. It plans continuous or
 * cycling operation, first led by cooling demand and, in heat-led mode, planned again within the
 * offered drive heat.
 */
using System;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Sorptionskälteanlage mit stündlicher Bilanz aus Kennlinienparametern,
    /// Einsatzgrenzen und Spreizungen.
    ///
    /// Eingabe sind die Vorlauf- bzw. Eintrittstemperaturen; die mittleren
    /// Temperaturen ergeben sich als
    /// `TH0' = TH0 − ΔTH/2`, `TK0' = TK0 + ΔTK/2`, `T00' = T00 + ΔT0/2`.
    /// Adsorptionsgeräte rechnen mit der Zyklusmittelung (konstantes ζ am Betriebspunkt).
    /// Siehe `Antrieb`, `Kaelte`, `DdtZuAntrieb`, `DdtZuKaelte`.
    /// </summary>
    public sealed class Sorptionskaeltemaschine {

        public const double SOLEKREIS_GRENZE_C = 0.0;

        public SorptionsBauart Bauart { get; init; }

        public SorptionsAntriebsmedium Antriebsmedium { get; init; }

        public double NennkaelteleistungKw { get; init; }

        public SorptionsParameter Parameter { get; init; }

        /// <summary>Spreizung ΔTH des Antriebskreises (K). Umrechnung: TH0' = TH0 − ΔTH/2.</summary>
        public double? SpreizungAntriebK { get; init; }

        /// <summary>Spreizung ΔTK des Kühlwassers (K). Umrechnung: TK0' = TK0 + ΔTK/2.</summary>
        public double? SpreizungKuehlwasserK { get; init; }

        /// <summary>Spreizung ΔT0 des Kaltwassers (K). Umrechnung: T00' = T00 + ΔT0/2.</summary>
        public double? SpreizungKaltwasserK { get; init; }

        /// <summary>Untere Einsatzgrenze des Antriebs TH0 (°C).</summary>
        public double? AntriebMinC { get; init; }

        /// <summary>Obere Einsatzgrenze des Antriebs (°C).</summary>
        public double? AntriebMaxC { get; init; }

        /// <summary>Untere Einsatzgrenze des Kühlwassereintritts TK0 (°C).</summary>
        public double? KuehlwasserMinC { get; init; }

        /// <summary>Obere Einsatzgrenze des Kühlwassereintritts (°C).</summary>
        public double? KuehlwasserMaxC { get; init; }

        /// <summary>Untere Einsatzgrenze des Kaltwasservorlaufs T00 (°C).</summary>
        public double? KaltwasserMinC { get; init; }

        /// <summary>Fester Kaltwasservorlauf (°C). Übersteuert den Eingabewert und KaltwasserMinC.</summary>
        public double? KaltwasserFestC { get; init; }

        /// <summary>Untere Einsatzgrenze am Sole-Punkt TSP0 (°C, nur NH₃); die Kaltwasser-Untergrenze liegt dann mindestens bei TSP0 − 2 K.</summary>
        public double? SoleMinPunktC { get; init; }

        /// <summary>Überlastfaktor f₁: das Aggregat deckt eine Kälteleistung bis zu f₁ · Nennkälteleistung.</summary>
        public double? UeberlastFaktor { get; init; }

        /// <summary>Mindestteillast xjmin: unterhalb von xjmin · Kälteleistung taktet das Aggregat.</summary>
        public double? Mindestteillast { get; init; }

        /// <summary>Hilfsstrom, konstanter Anteil (kW).</summary>
        public double HilfsstromKw { get; init; }

        /// <summary>Hilfsstrom, lastabhängiger Anteil (kW bei Lastgrad 1; 0 = konstant).</summary>
        public double HilfsstromLastKw { get; init; }

        /// <summary>Energie je Start (kWh).</summary>
        public double? AnfahrverlustKwh { get; init; }

        /// <summary>Mindestlaufzeit nach einem Start, in Minuten.</summary>
        public int? MindestlaufzeitMin { get; init; }

        /// <summary>Brennerwirkungsgrad bei Direktbeheizung (0,5 … 1).</summary>
        public double? BrennerWirkungsgrad { get; init; }

        /// <summary>Direkt beheiztes Aggregat.</summary>
        public bool Direkt => Antriebsmedium is SorptionsAntriebsmedium.Direkt;

        /// <summary>Wie die Kennlinie entstanden ist (Standard: Datenblatt).</summary>
        public SorptionsKennlinienherkunft Herkunft { get; init; } = SorptionsKennlinienherkunft.Datenblatt;

        public static bool IstAdsorption(SorptionsBauart b) => b is SorptionsBauart.AdsorptionSilikagel or SorptionsBauart.AdsorptionZeolith;

        public static bool IstNh3(SorptionsBauart b) => b is SorptionsBauart.Nh3Wasser;

        /// <summary>
        /// Maps the design to the key that PruefeParameter puts into the ζ message; every value
        /// other than the four named cases falls to ADSORPTION_ZEOLITH.
        /// </summary>
        public static string Schluessel(SorptionsBauart b) => b switch {
            SorptionsBauart.LibrEinstufig => "LIBR_EINSTUFIG",
            SorptionsBauart.LibrZweistufig => "LIBR_ZWEISTUFIG",
            SorptionsBauart.Nh3Wasser => "NH3_WASSER",
            SorptionsBauart.AdsorptionSilikagel => "ADSORPTION_SILIKAGEL",
            _ => "ADSORPTION_ZEOLITH"
        };

        /// <summary>Zulässiges Band der Nenn-Kältezahl ζ (Kälteleistung je Antriebswärme) je Bauart.</summary>
        public static (double Min, double Max) ZetaBand(SorptionsBauart b) => b switch {
            SorptionsBauart.LibrEinstufig => (0.4, 0.85),
            SorptionsBauart.LibrZweistufig => (0.9, 1.5),
            SorptionsBauart.Nh3Wasser => (0.3, 0.7),
            _ => (0.2, 0.7)
        };

        /// <summary>Spreizungen (ΔTH, ΔTK, ΔT0); fehlende Angaben gelten als 10 / 5 / 5 K.</summary>
        public (double Antrieb, double Kuehlwasser, double Kaltwasser) Spreizungen
            => (SpreizungAntriebK ?? 10.0, SpreizungKuehlwasserK ?? 5.0, SpreizungKaltwasserK ?? 5.0);

        /// <summary>Grenzen (Antrieb min/max, Kühlwasser min/max, Kaltwasservorlauf min). Unbesetzt: NH₃ Antrieb 80–150 °C, Kühlwasser 15–45 °C, Kaltwasser −30 °C; sonst Antrieb 70–120 °C (zweistufig 140–190 °C), Kühlwasser 20–40 °C, Kaltwasser 5 °C; Adsorption ohne Default für Antrieb und Kühlwasser (NaN).</summary>
        public (double AntriebMin, double AntriebMax, double KuehlwasserMin, double KuehlwasserMax, double KaltwasserMin) Grenzen {
            get {
                // NH₃ has its own defaults, and a set SoleMinPunktC can only raise the
                // chilled-water floor. For example, with KaltwasserMinC unset and SoleMinPunktC
                // −10, the floor is max(−30, −12) = −12 °C.
                if (IstNh3(Bauart)) {
                    var kaltMin = KaltwasserMinC ?? -30.0;
                    if (SoleMinPunktC is double soleMin) kaltMin = Math.Max(kaltMin, soleMin - 2.0);
                    return (AntriebMinC ?? 80.0, AntriebMaxC ?? 150.0, KuehlwasserMinC ?? 15.0, KuehlwasserMaxC ?? 45.0, kaltMin);
                }
                // SoleMinPunktC is ignored outside NH₃. The NaN defaults for adsorption make every
                // comparison against them false, which is why Pruefen requires all four limits for
                // adsorption.
                var dampfKern = Bauart == SorptionsBauart.LibrZweistufig;
                return (
                    AntriebMinC ?? (IstAdsorption(Bauart) ? double.NaN : (dampfKern ? 140.0 : 70.0)),
                    AntriebMaxC ?? (IstAdsorption(Bauart) ? double.NaN : (dampfKern ? 190.0 : 120.0)),
                    KuehlwasserMinC ?? (IstAdsorption(Bauart) ? double.NaN : 20.0),
                    KuehlwasserMaxC ?? (IstAdsorption(Bauart) ? double.NaN : 40.0),
                    KaltwasserMinC ?? 5.0);
            }
        }

        /// <summary>Überlastfaktor f₁ (Default 1.0).</summary>
        public double UeberlastWirksam => UeberlastFaktor ?? 1.0;

        /// <summary>Mindestteillast xjmin (Default 0.3).</summary>
        public double MindestteillastWirksam => Mindestteillast ?? 0.3;

        /// <summary>Mindestlaufzeit nach einem Start, in Minuten (Default 30).</summary>
        public int MindestlaufzeitWirksam => MindestlaufzeitMin ?? 30;

        /// <summary>Kennlinien-Temperaturdifferenz bei Nennkälteleistung.</summary>
        public double DdtNenn => Parameter.DdtZuKaelte(NennkaelteleistungKw);

        /// <summary>Antriebswärme im Nennzustand.</summary>
        public double NennAntriebKw => Parameter.Antrieb(DdtNenn);

        /// <summary>Wärmeverhältnis ζ im Nennzustand (NaN ohne positiven Nennantrieb).</summary>
        public double NennWaermeverhaeltnis
            => NennAntriebKw > 0 ? NennkaelteleistungKw / NennAntriebKw : double.NaN;

        /// <summary>Anfahrverlust je Start; Default 0,25 h · Nennantrieb, bei Adsorption 0.</summary>
        public double AnfahrverlustWirksam
            => AnfahrverlustKwh is double e ? e : NennAntriebKw * (IstAdsorption(Bauart) ? 0.0 : 0.25);

        /// <summary>Mittlere Temperaturen aus Eingabewerten und Spreizungen: TH0′ = TH0 − ΔTH/2, TK0′ = TK0 + ΔTK/2, T00′ = T00 + ΔT0/2.</summary>
        public (double Antrieb, double Kuehlwasser, double Kaltwasser) MittlereTemperaturen(double tH, double tK, double t0)
        {
            var (dH, dK, d0) = Spreizungen;
            // With the 10/5/5 K defaults, supplies of 90 / 30 / 7 °C give means of 85 / 32.5 / 9.5
            // °C.
            return (tH - dH / 2.0, tK + dK / 2.0, t0 + d0 / 2.0);
        }

        /// <summary>Mindest-Antriebstemperatur für gegebene Kühlwasser- und Kaltwassertemperatur; ohne gültige Parameter NaN.</summary>
        public double MindestantriebC(double kuehlwasserC, double kaltwasserC) {
            var p = Parameter;
            // The division by SE needs a positive slope; otherwise NaN reports that no value can
            // be computed.
            if (!(p.SE > 0 && p.Endlich)) return double.NaN;
            // Only the cooling-water and chilled-water means are used, so the drive argument is
            // passed as 0 and its mean is discarded.
            var (_, mk, m0) = MittlereTemperaturen(0, kuehlwasserC, kaltwasserC);
            // The mean-temperature expression A·TK0′ − E·T00′ − RE/SE becomes a supply temperature
            // by adding ΔTH/2, the inverse of TH0′ = TH0 − ΔTH/2.
            return p.A * mk - p.E * m0 - p.RE / p.SE + Spreizungen.Antrieb / 2.0;
        }

        /// <summary>Ob der Kaltwasservorlauf zulässig ist: unter 0 °C nur bei NH₃ bis zur Kaltwasser-Untergrenze.</summary>
        public bool ErreichtProzessvorlauf(double vorlaufC) {
            // NaN and supplies at or above 0 °C pass.
            if (double.IsNaN(vorlaufC) || vorlaufC >= 0) return true;
            // Below 0 °C only NH₃ passes, down to Grenzen.KaltwasserMin with a 1e-9 tolerance. For
            // example, a floor of −12 °C accepts −12 but not −12.5.
            return IstNh3(Bauart) && Grenzen.KaltwasserMin <= vorlaufC + 1e-9;
        }

        public static bool IstLibr(SorptionsBauart b) => b is SorptionsBauart.LibrEinstufig or SorptionsBauart.LibrZweistufig;

        /// <summary>Routing-Diagnose: warum bleibt die Maschine außen vor. null heißt bewertbar.</summary>
        public string? Pruefen() {
            // Accepted drive media are Sonst for any design, or Direkt only for LiBr and NH₃.
            // Anything else yields SOK_RK_MEDIUM with the medium name in upper case.
            if (Antriebsmedium != SorptionsAntriebsmedium.Sonst && !(Direkt && (IstLibr(Bauart) || IstNh3(Bauart))))
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SOK_RK_MEDIUM, Antriebsmedium.ToString().ToUpperInvariant());
            // The pattern also fails on null, so a direct-fired unit must have a burner efficiency
            // within 0.5 … 1.
            if (Direkt && BrennerWirkungsgrad is not (>= 0.5 and <= 1))
                return MyResource.Resource.SOK_RK_BRENNER_WIRKUNGSGRAD;
            // The negated comparison also rejects NaN.
            if (!(NennkaelteleistungKw > 0) || !Endlich(NennkaelteleistungKw)) return MyResource.Resource.SOK_RK_NENNLEISTUNG;
            // Adsorption units are refused with typical-map origins. They need all four drive and
            // cooling-water limits, since Grenzen has no defaults for them, and accept a fixed
            // chilled-water supply only when Parameter.E is 0.
            if (IstAdsorption(Bauart)) {
                if (Herkunft is SorptionsKennlinienherkunft.Tabelle_45_Bild_12_14 or SorptionsKennlinienherkunft.Kurven)
                    return MyResource.Resource.SOK_RK_ADSORPTION_TYPKENNFELD;
                if (!(AntriebMinC is not null && AntriebMaxC is not null && KuehlwasserMinC is not null && KuehlwasserMaxC is not null))
                    return MyResource.Resource.SOK_RK_ADSORPTION_GRENZEN;
                if (KaltwasserFestC is not null && Parameter.E != 0)
                    return MyResource.Resource.SOK_RK_ADSORPTION_KALTWASSER_E;
            } else if (KaltwasserFestC is not null) {
                // Designs other than adsorption never accept a fixed chilled-water supply.
                return MyResource.Resource.SOK_RK_KALTWASSER_FEST;
            }
            // NH₃ likewise refuses the typical-map origins.
            if (IstNh3(Bauart) && Herkunft is SorptionsKennlinienherkunft.Tabelle_45_Bild_12_14 or SorptionsKennlinienherkunft.Kurven)
                return MyResource.Resource.SOK_RK_NH3_TYPKENNFELD;
            if (PruefeParameter(Bauart, Parameter, NennkaelteleistungKw) is { } pr) return pr;
            var g = Grenzen;
            // Each minimum must lie strictly below its maximum; a NaN limit also fails here.
            if (!(g.AntriebMin < g.AntriebMax && g.KuehlwasserMin < g.KuehlwasserMax)) return MyResource.Resource.SOK_RK_GRENZEN_ORDNUNG;
            var xjmin = MindestteillastWirksam;
            var fk = UeberlastWirksam;
            // xjmin must lie in [0, 1) and f₁ must be at least 1; the negated comparisons also
            // reject NaN.
            if (!(xjmin >= 0 && xjmin < 1)) return MyResource.Resource.SOK_RK_MINDESTTEILLAST;
            if (!(fk >= 1.0)) return MyResource.Resource.SOK_RK_UEBERLAST;
            // The part-load point is floored at 1 % of nominal, so xjmin = 0 still tests a
            // non-zero load; the curve must give positive drive heat there.
            if (!(Parameter.Antrieb(Parameter.DdtZuKaelte(Math.Max(xjmin, 0.01) * NennkaelteleistungKw)) > 0)) return MyResource.Resource.SOK_RK_MINDESTTEILLAST_ANTRIEB;
            // An unset minimum run time counts as 1 and passes.
            if (HilfsstromKw < 0 || HilfsstromLastKw < 0 || AnfahrverlustKwh is < 0 || (MindestlaufzeitMin ?? 1) < 1) return MyResource.Resource.SOK_RK_NEGATIV;
            return null;
        }

        /// <summary>Kennlinienparameter gegen ihre Bauart prüfen; null heißt gültig.</summary>
        public static string? PruefeParameter(SorptionsBauart bauart, SorptionsParameter p, double nennKw) {
            // Finiteness is checked first, then positive SE and SG, and only then is the curve
            // evaluated.
            if (!p.Endlich) return MyResource.Resource.SOK_RK_PARAMETER_UNVOLLSTAENDIG;
            if (!(p.SE > 0 && p.SG > 0)) return MyResource.Resource.SOK_RK_STEIGUNG;
            // ζ is checked at nominal cooling. For example, nennKw 100 with 140 kW of drive heat
            // gives ζ 0.714, which is inside the single-stage LiBr band 0.40–0.85 but above the
            // NH₃ maximum of 0.70.
            var ddt = p.DdtZuKaelte(nennKw);
            var qh = p.Antrieb(ddt);
            if (!(qh > 0)) return MyResource.Resource.SOK_RK_NENN_ANTRIEB;
            var zeta = nennKw / qh;
            var (min, max) = ZetaBand(bauart);
            if (zeta < min || zeta > max)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SOK_RK_ZETA_NENN,
                    zeta.ToString("0.000", System.Globalization.CultureInfo.CurrentCulture), min.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture), max.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture), Schluessel(bauart));
            return null;
        }

        /// <summary>Eine Stunde.</summary>
        public SorptionsStunde Stunde(SorptionsEingabe e) {
            // Offered drive heat counts only in heat-led mode; otherwise it is 0, and no result
            // then reports unused heat.
            var angebot = e.Fuehrung == SorptionsFuehrung.Waermegefuehrt && e.AntriebAngebotKwh > 0 ? e.AntriebAngebotKwh : 0.0;
            if (Pruefen() != null) return Leer(SorptionsGrund.Abgelehnt, angebot);
            // Non-finite demand counts as no demand.
            var bedarf = Endlich(e.KaeltebedarfKwh) ? e.KaeltebedarfKwh : 0.0;
            if (bedarf < 1e-9) return Leer(SorptionsGrund.KeinBedarf, angebot);
            // The time share is capped at 1; a non-finite share counts as 0 and the hour is
            // blocked.
            var zeit = Endlich(e.Zeitanteil) ? Math.Min(1.0, e.Zeitanteil) : 0.0;
            if (!(zeit > 1e-9)) return Leer(SorptionsGrund.Gesperrt, angebot);

            var g = Grenzen;
            double tH = e.AntriebVorlaufC, tK = e.KuehlwasserEintrittC, t0 = e.KaltwasserVorlaufC;
            // A drive that is too cold or cooling water that is too warm rejects the hour, whereas
            // the opposite deviations are clamped further down.
            if (tH < g.AntriebMin) return Leer(SorptionsGrund.EinsatzgrenzeAntrieb, angebot);
            if (tK > g.KuehlwasserMax) return Leer(SorptionsGrund.Kuehlwasser, angebot);
            var fest = false;
            // A fixed supply replaces the input and skips the KaltwasserMin check;
            // KaltwasserGeklemmt only reports whether the input differed.
            if (KaltwasserFestC is double t0fest) {
                fest = Math.Abs(t0 - t0fest) > 1e-9;
                t0 = t0fest;
            } else if (t0 < g.KaltwasserMin) return Leer(SorptionsGrund.Kaltwasser, angebot);

            // Cooling water below its minimum is raised to it, and a drive above its maximum is
            // mixed down to it; both flags go into the result.
            var kuehlAngehoben = tK < g.KuehlwasserMin;
            var antriebAbgemischt = tH > g.AntriebMax;
            if (kuehlAngehoben) tK = g.KuehlwasserMin;
            if (antriebAbgemischt) tH = g.AntriebMax;

            var (mH, mK, m0) = MittlereTemperaturen(tH, tK, t0);
            var p = Parameter;
            var ddt = p.Ddt(mH, mK, m0);
            // The capacity from the curve is capped at f₁ times nominal. For example, a curve
            // value of 130 kW with f₁ 1.1 and a nominal 100 kW gives 110 kW.
            var kaelte = Math.Min(p.Kaelte(ddt), UeberlastWirksam * NennkaelteleistungKw);
            // No positive capacity means the drive is too weak; the result still carries the flags
            // and Ddt.
            if (!(kaelte > 1e-9)) return Leer(SorptionsGrund.Mindestantrieb, angebot) with { KuehlwasserAngehoben = kuehlAngehoben, AntriebAbgemischt = antriebAbgemischt, KaltwasserGeklemmt = fest, Ddt = ddt };
            bool zyklus = IstAdsorption(Bauart);
            // Zyklusmittelung: ζ aus der Kennlinie am Betriebspunkt.
            double zetaB = double.NaN;
            // For adsorption, ζ is fixed at the operating point as capacity over the drive heat
            // the curve needs for it. Later conversions scale linearly with this ζ instead of
            // using the curve.
            if (zyklus) {
                var qh = p.Antrieb(p.DdtZuKaelte(kaelte));
                zetaB = qh > 1e-9 ? kaelte / qh : double.NaN;
                if (!(zetaB > 0) || !Endlich(zetaB)) return Leer(SorptionsGrund.Mindestantrieb, angebot) with { KuehlwasserAngehoben = kuehlAngehoben, AntriebAbgemischt = antriebAbgemischt, KaltwasserGeklemmt = fest, Ddt = ddt };
            }
            // Cooling possible in this hour, for example 110 kW · 0.5 = 55 kWh.
            var kapazitaet = kaelte * zeit;

            var tLauf = MindestlaufzeitWirksam;
            var eAnfahr = AnfahrverlustWirksam;
            var xMin = MindestteillastWirksam;
            // Lowest continuous output, for example 0.3 · 110 kW = 33 kW; qhMin is the drive heat
            // it needs.
            var q0Min = xMin * kaelte;
            // Converts between cooling and drive heat, either by a round trip through Ddt on the
            // curve or with the fixed ζ for adsorption.
            double AntriebAusKaelte(double q0) => zyklus ? q0 / zetaB : p.Antrieb(p.DdtZuKaelte(q0));
            double KaelteAusAntrieb(double qh) => zyklus ? qh * zetaB : p.Kaelte(p.DdtZuAntrieb(qh));
            var qhMin = AntriebAusKaelte(q0Min);
            // In continuous operation, a start loss and one start are charged only if the unit was
            // paused before this hour.
            var eDauer = e.NachPause ? eAnfahr : 0.0;
            var startDauer = e.NachPause ? 1 : 0;
            // Unless Rechenrand.SchwelleErreicht(w, q0Min·zeit) holds, the unit cycles at minimum
            // load for the fraction x = w/q0Min and pays every start counted by
            // Kesselkennlinie.StartsImTakt. For example, w 11 kWh with q0Min 33 kW gives x = 1/3
            // and drive heat x·qhMin + s·eAnfahr.
            Lauf Kaeltegefuehrt(double w) {
                if (q0Min > 0 && !Rechenrand.SchwelleErreicht(w, q0Min * zeit)) {
                    var s = Kesselkennlinie.StartsImTakt(w, q0Min, tLauf);
                    var x = w / q0Min;
                    return new(w, x * qhMin + s * eAnfahr, s * eAnfahr, x, xMin, true, s);
                }
                // Otherwise the unit runs through the whole time share at the mean rate w/zeit,
                // with Laufanteil zeit and LastgradLauf w/kapazitaet.
                var volllast = AntriebAusKaelte(w / zeit) * zeit;
                return new(w, volllast + eDauer, eDauer, zeit, w / kapazitaet, false, startDauer);
            }
            // Plans again within the usable drive heat nutz and returns null when no cooling
            // results. planTaktet keeps the cycling branch whenever the demand-led plan was
            // cycling.
            Lauf? Waermegefuehrt(double nutz, bool planTaktet) {
                var sH = nutz - eDauer;                        // Antriebswärme für den Kältebetrieb
                // Continuous branch: the drive heat left after any start loss becomes cooling at
                // the rate sH/zeit. Adsorption output is capped at capacity, and drive heat is
                // then limited to what that output needs.
                if (q0Min <= 0 || (!planTaktet && Rechenrand.SchwelleErreicht(sH, qhMin * zeit))) {
                    if (!(sH > 1e-9)) return null;
                    var q0p = KaelteAusAntrieb(sH / zeit) * zeit;
                    if (zyklus) q0p = Math.Min(q0p, kapazitaet);
                    if (!(q0p > 1e-9)) return null;
                    return new(q0p, (zyklus ? Math.Min(sH, q0p / zetaB) : sH) + eDauer, eDauer, zeit, q0p / kapazitaet, false, startDauer);
                }
                // Cooling from one minimum run of tLauf minutes clamped to 1…60. For example, 30
                // min at 33 kW gives 16.5 kWh per start.
                var pausenFaehig = q0Min * Math.Max(1, Math.Min(tLauf, 60)) / 60.0;
                for (var s = Kesselkennlinie.StartsHoechstens(tLauf); s >= 1; s--) {
                    // Start counts are tried from the highest down, and the first s is taken whose
                    // cooling after s start losses still needs at least s starts. For example,
                    // nutz 20, eAnfahr 2, qhMin 50, q0Min 30 and s = 2 give (20 − 4)/50·30 = 9.6
                    // kWh, capped at s·pausenFaehig.
                    var q0 = (nutz - s * eAnfahr) / qhMin * q0Min;
                    if (!(q0 > 1e-9)) continue;
                    if (Kesselkennlinie.StartsImTakt(q0, q0Min, tLauf) >= s) {
                        var w = Math.Min(q0, s * pausenFaehig);
                        var x = w / q0Min;
                        return new(w, x * qhMin + s * eAnfahr, s * eAnfahr, x, xMin, true, s);
                    }
                }
                return null;
            }

            // The demand-led plan comes first, limited to the hour's capacity.
            var lauf = Kaeltegefuehrt(Math.Min(bedarf, kapazitaet));
            var ungenutzt = 0.0;
            if (e.Fuehrung == SorptionsFuehrung.Waermegefuehrt) {
                // The offer can cover at most the drive heat of that plan; any surplus is reported
                // as unused.
                var gen = Math.Min(angebot, lauf.Antrieb);
                ungenutzt = angebot - gen;
                // If the offer falls short of the plan, the hour is planned again within the offer
                // and the unused heat is recalculated from the new drive heat. If no plan fits,
                // the hour ends as AntriebZuKlein.
                if (!Rechenrand.SchwelleErreicht(gen, lauf.Antrieb)) {
                    var w = Waermegefuehrt(gen, lauf.Takt);
                    if (w is null) return Leer(SorptionsGrund.AntriebZuKlein, angebot) with { KuehlwasserAngehoben = kuehlAngehoben, AntriebAbgemischt = antriebAbgemischt, KaltwasserGeklemmt = fest, Ddt = ddt, KaelteMoeglichKwh = kapazitaet };
                    lauf = w.Value; ungenutzt = angebot - lauf.Antrieb;
                }
            }
            // Auxiliary power is the constant part plus the load part scaled by LastgradLauf,
            // counted only over the running fraction. For example, (2 + 3·0.5)·1 = 3.5 kWh.
            var hilf = (HilfsstromKw + HilfsstromLastKw * lauf.LastgradLauf) * lauf.Laufanteil;
            // Heat rejected is the sum of cooling, drive heat including start losses, and
            // auxiliary power.
            return new() {
                KaelteKwh = lauf.Kaelte, AntriebswaermeKwh = lauf.Antrieb, AnfahrverlustKwh = lauf.Anfahr,
                HilfsstromKwh = hilf, RueckkuehlwaermeKwh = lauf.Kaelte + lauf.Antrieb + hilf,
                KaelteMoeglichKwh = kapazitaet, Lastgrad = lauf.Kaelte / kapazitaet, Laufanteil = lauf.Laufanteil,
                Takt = lauf.Takt, Starts = lauf.Starts, Ddt = ddt, AntriebUngenutztKwh = ungenutzt,
                KuehlwasserAngehoben = kuehlAngehoben, AntriebAbgemischt = antriebAbgemischt, KaltwasserGeklemmt = fest
            };
        }

        /// <summary>
        /// An empty hour keeps only the reason and reports the whole offer as unused heat.
        /// </summary>
        private static SorptionsStunde Leer(SorptionsGrund grund, double angebot) =>
            new() { Grund = grund, AntriebUngenutztKwh = angebot };

        /// <summary>
        /// False for NaN and for both infinities.
        /// </summary>
        internal static bool Endlich(double v) => !double.IsNaN(v) && !double.IsInfinity(v);

        /// <summary>
        /// Laufanteil is the running fraction of the hour, LastgradLauf the load during running,
        /// and Antrieb includes the start losses given in Anfahr.
        /// </summary>
        private readonly record struct Lauf(double Kaelte, double Antrieb, double Anfahr, double Laufanteil, double LastgradLauf, bool Takt, int Starts);
    }
}
