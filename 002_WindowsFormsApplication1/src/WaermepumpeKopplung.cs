/*
 * Models a heat pump that draws its source heat from the chilled-water circuit, so that one run of
 * the machine covers cold and heat demand in the same hour. The constructor keeps only datasheet
 * curves that have points and sorts them by flow temperature. PunktBei reads COP and heat output
 * at a flow and source temperature by interpolating between two neighbouring curves, each read
 * through WaermepumpenKopplungskurve.Lesen. Stunde first tests the hour against a chain of refusal
 * reasons. It then splits the output with KaelteWaermeKopplung.Aufteilen, optionally tops up heat
 * from outdoor air, adds cycling electricity, and divides the electricity between heat and cold.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace WindowsFormsApplication1
{
/// <summary>
/// All settings are fixed in the constructor, apart from the init-only ExtrapolationErlaubt, so one
/// instance can evaluate any number of hours.
/// </summary>
public sealed class WaermepumpeKopplung : IKopplungsgeraet
{
    public System.Collections.Generic.IReadOnlyList<WaermepumpenKopplungskurve> Kurven { get; }
    public KopplungsFuehrung Fuehrung { get; }
    public double KondensatorVorlaufMaxC { get; }
    public double GraedigkeitK { get; }
    public bool LuftWasser { get; }
    public bool Mehrleiter { get; }
    // Luft-Wasser-Wärmepumpe im Mehrleiterbetrieb unter Wärmeführung mit
    // Quellenüberschuss: fehlende Wärme darf mit der Aussenluft als Quelle
    // nachgeliefert werden.
    public bool MitAussenluftanteil => LuftWasser && Mehrleiter
        && Fuehrung == KopplungsFuehrung.Waermegefuehrt && QuelleUeberschuss;
    // Erlaubt, die Kurve unter die kleinste Quellentemperatur zu verlängern.
    public bool ExtrapolationErlaubt { get; init; }
    // Taktbarkeit wie an der Heizgrenze: unter der Mindestleistung takten sie,
    // und der Strom auf die erzeugte Wärme steigt.
    public double TaktMindestleistungKw { get; }
    /// <summary>
    /// The default is 0.9; Waermepumpentakt.Mehrstrom adds nothing unless the value lies strictly
    /// between 0 and 1.
    /// </summary>
    public double TaktCd { get; }
    // Unter Wärmeführung darf Kälte über den Bedarf hinaus anfallen.
    public bool QuelleUeberschuss { get; }
    // Unter Kälteführung darf Wärme über den Bedarf hinaus an die Umwelt gehen.
    public bool WaermeAnUmwelt { get; }
    public WaermepumpeKopplung(System.Collections.Generic.IEnumerable<WaermepumpenKopplungskurve> kurven,
        KopplungsFuehrung fuehrung, double? kondVorlaufMaxC, double? graedigkeitK,
        bool luftWasser = false, double taktMindestleistungKw = 0, double taktCd = 0.9,
        bool quelleUeberschuss = true, bool waermeAnUmwelt = false,
        bool mehrleiter = false)
    {
        Mehrleiter = mehrleiter;
        QuelleUeberschuss = quelleUeberschuss;
        WaermeAnUmwelt = waermeAnUmwelt;
        // Kurven ohne Messwerte fallen weg, der Rest nach Vorlauftemperatur geordnet.
        Kurven = (kurven ?? System.Linq.Enumerable.Empty<WaermepumpenKopplungskurve>())
            .Where(k => k is not null && k.QuelleC.Length > 0).OrderBy(k => k.VorlaufC).ToArray();
        Fuehrung = fuehrung;
        KondensatorVorlaufMaxC = kondVorlaufMaxC is { } vm && !double.IsNaN(vm) ? vm : double.NaN;
        // A missing or negative approach temperature becomes 3 K, while 0 is kept as given.
        GraedigkeitK = graedigkeitK is { } g && g >= 0 ? g : 3.0;
        LuftWasser = luftWasser;
        // A zero or negative minimum output switches cycling off, because Stunde only tests it
        // when it is above 0.
        TaktMindestleistungKw = taktMindestleistungKw > 0 ? taktMindestleistungKw : 0;
        TaktCd = taktCd;
    }
    public bool Leer => Kurven.Count == 0;
    // Verdampfereintritt: Kaltwasserrücklauf, höchstens drei Kelvin über dem
    // Vorlauf, abzüglich der Grädigkeit des Austausches.
    internal double VerdampfereintrittC(double kaltwasserVorlaufC, double kaltwasserRuecklaufC)
    {
        // The source is capped at chilled-water supply plus 3 K; a finite lower return replaces
        // it. Example: supply 6, return 12 gives 9, minus 3 K approach is 6 °C; with return 8 it
        // is 8 − 3 = 5 °C.
        double quelle = kaltwasserVorlaufC + 3.0;
        if (!double.IsNaN(kaltwasserRuecklaufC) && !double.IsInfinity(kaltwasserRuecklaufC)
            && kaltwasserRuecklaufC < quelle)
            quelle = kaltwasserRuecklaufC;
        return quelle - GraedigkeitK;
    }
    // COP und Heizleistung zwischen den Vorlaufkurven: unter der niedrigsten
    // wie bei der Wärmepumpe, über der höchsten nur innerhalb des Rechenrands.
    public bool PunktBei(double vorlaufC, double quelleC, out double cop,
        out double leistungKw, out bool rand, bool unterVerlaengern = false)
    {
        cop = 0;
        leistungKw = 0;
        rand = false;
        int n = Kurven.Count;
        if (n == 0 || double.IsNaN(vorlaufC) || double.IsInfinity(vorlaufC)) return false;
        // A flow above the hottest curve is refused unless Rechenrand.SchwelleErreicht accepts it
        // against that curve's temperature.
        if (vorlaufC > Kurven[n - 1].VorlaufC && !Rechenrand.SchwelleErreicht(Kurven[n - 1].VorlaufC, vorlaufC)) return false;
        // With a single curve, every flow temperature reads that curve.
        if (vorlaufC <= Kurven[0].VorlaufC || n == 1)
        {
            bool ok = Kurven[0].Lesen(quelleC, out cop, out leistungKw, out rand, unterVerlaengern);
            // A flow below the lowest curve still uses the lowest curve but is marked as an edge
            // value.
            rand |= vorlaufC < Kurven[0].VorlaufC;
            return ok;
        }
        // The loop stops at the first curve whose flow temperature is not below the request,
        // capped at the last curve. An accepted flow above the top curve therefore lands on the
        // last pair, and t is clamped to 1.
        int r = 1;
        while (r < n - 1 && Kurven[r].VorlaufC < vorlaufC) r++;
        var unten = Kurven[r - 1];
        var oben = Kurven[r];
        if (!unten.Lesen(quelleC, out double copU, out double pU, out bool ru, unterVerlaengern)) return false;
        if (!oben.Lesen(quelleC, out double copO, out double pO, out bool ro, unterVerlaengern)) return false;
        double span = oben.VorlaufC - unten.VorlaufC;
        // Curves with equal flow temperature give span 0, so the lower one is used. Example:
        // curves at 35 and 55 °C with COP 4 and 3 give COP 3.5 at 45 °C.
        double t = span > 0 ? Math.Min(1, Math.Max(0, (vorlaufC - unten.VorlaufC) / span)) : 0;
        cop = copU + t * (copO - copU);
        leistungKw = pU + t * (pO - pU);
        rand = ru || ro;
        return true;
    }
    KopplungsStunde IKopplungsgeraet.Stunde(in KopplungsEingabe e) => Stunde(e);
    public KopplungsStunde Stunde(in KopplungsEingabe e)
    {
        double kAnf = Positiv(e.KaeltebedarfKwh), wAnf = Positiv(e.WaermebedarfKwh);
        // Verdampfereintritt und Hub aus Kaltwasser und Kondensator.
        double vorlauf = e.WaermeVorlaufC;
        double quelle = VerdampfereintrittC(e.KaltwasserVorlaufC, e.KaltwasserRuecklaufC);
        double hub = vorlauf - quelle;
        // Reasons are tested in order and the first match wins. Any reason set here or later
        // zeroes all energy results.
        string grund = null;
        double cop = 0, leistungKw = 0;
        bool rand = false;
        // Luft-Wasser ohne Mehrleiter: keine Kopplung mit dem Kaltwasser.
        if (LuftWasser && !Mehrleiter) grund = "LUFTGERAET";
        else if (!(kAnf > 1e-9) || !(wAnf > 1e-9)) grund = "KEIN_BEDARF";
        else if (double.IsNaN(vorlauf) || double.IsInfinity(vorlauf)
                 || double.IsNaN(quelle) || double.IsInfinity(quelle) || !(hub > 0)) grund = "HUB";
        else if (Leer) grund = "GRENZE";
        else if (!double.IsNaN(KondensatorVorlaufMaxC)
                 && !Rechenrand.SchwelleErreicht(KondensatorVorlaufMaxC, vorlauf)) grund = "HUB";
        else if (!PunktBei(vorlauf, quelle, out cop, out leistungKw, out rand)) grund = "HUB";
        else if (!(leistungKw > 0) || !(cop > 1)) grund = "GRENZE";
        double faktor = e.LeistungsfaktorWirksam;
        // The factor reduces only; because it is applied before the cold capacity is derived, it
        // scales both sides.
        if (grund is null && faktor < 1) leistungKw *= faktor;
        double waermeKwh = 0, stromKwh = 0, kaelteKwh = 0, kaelteGekoppeltKwh = 0, ueberschussKaelteKwh = 0;
        double mehr = 0, kaelteLeistungKw = 0, waermeGenutztKwh = 0, ueberschussWaermeKwh = 0;
        double zeitanteil = 0, kaelteErzeugtKwh = 0;
        bool takt = false, grenzKpl = false, reduUe = false;
        if (grund is null)
        {
            double pAbgabe = cop - 1;
            // Cold capacity is heat minus drive power. Example: 100 kW at COP 4 gives 100 · 3 / 4
            // = 75 kW.
            kaelteLeistungKw = leistungKw * pAbgabe / cop;
            // Ohne erlaubten Überschuss der nicht führenden Seite gilt die Schnittmenge.
            var fuehrung = Fuehrung;
            bool kaelteBegrenzt = Fuehrung == KopplungsFuehrung.Kaeltegefuehrt && !WaermeAnUmwelt;
            bool waermeBegrenzt = Fuehrung == KopplungsFuehrung.Waermegefuehrt && !QuelleUeberschuss;
            bool aussenluft = MitAussenluftanteil;
            // When the non-leading side may not produce a surplus, or outdoor air is allowed, the
            // split is made as the intersection of both demands.
            if (kaelteBegrenzt || waermeBegrenzt || aussenluft)
                fuehrung = KopplungsFuehrung.Schnittmenge;
            var auf = KaelteWaermeKopplung.Aufteilen(fuehrung, kAnf, wAnf, pAbgabe, kaelteLeistungKw);
            // Marks that the split fell short of the smaller of demand and capacity. The heat
            // capacity is rebuilt from cold: 75 + 75 / 3 = 100 kW.
            if (kaelteBegrenzt)
                reduUe = !Rechenrand.SchwelleErreicht(auf.KaelteErzeugtKwh, Math.Min(kAnf, kaelteLeistungKw));
            else if (waermeBegrenzt)
                reduUe = !Rechenrand.SchwelleErreicht(auf.WaermeErzeugtKwh,
                    Math.Min(wAnf, kaelteLeistungKw + kaelteLeistungKw / pAbgabe));
            grenzKpl = auf.AnGrenze;
            waermeKwh = auf.WaermeErzeugtKwh;
            stromKwh = auf.StromKwh;
            // This is the fraction of the hour at full output. Example: 50 kWh of heat from 100 kW
            // gives 0.5.
            zeitanteil = leistungKw > 0 ? waermeKwh / leistungKw : 0;
            // Taken before the outdoor-air top-up, so it counts only cold actually withdrawn from
            // the chilled water.
            double kaelteWasserKwh = Math.Max(0, waermeKwh - stromKwh);
            // Aussenluftanteil: die restliche Wärme holt die Wärmepumpe in der
            // übrigen Zeit mit der Aussenluft als Quelle.
            if (aussenluft)
            {
                double rest = wAnf - waermeKwh;
                double ae = e.AussenluftC;
                if (rest > 1e-9 && zeitanteil < 1
                    && PunktBei(vorlauf, ae, out double copAl, out double pAl, out bool randAl, ExtrapolationErlaubt)
                    && pAl > 0 && copAl > 1)
                {
                    if (faktor < 1) pAl *= faktor;
                    // The top-up is limited by both the missing heat and the remaining time.
                    // Example: a share of 0.5 at 80 kW allows at most 40 kWh.
                    double wZu = Math.Min(rest, (1 - zeitanteil) * pAl);
                    waermeKwh += wZu;
                    stromKwh += wZu / copAl;
                    zeitanteil += wZu / pAl;
                    rand |= randAl;
                }
                // Only this branch sets the flag when outdoor air is on, because that case
                // requires heat-led operation with source surplus, so neither limited case
                // applies.
                reduUe = !Rechenrand.SchwelleErreicht(waermeKwh, wAnf);
            }
            // Mindestleistung Wärme und Strom: die Zunge hält unter der
            // beherrschten Teilleistung den Takt, der Strom liegt höher.
            if (TaktMindestleistungKw > 0 && Waermepumpentakt.Taktet(waermeKwh, TaktMindestleistungKw))
            {
                takt = true;
                mehr = Waermepumpentakt.Mehrstrom(stromKwh, waermeKwh,
                    TaktMindestleistungKw, TaktCd);
                // The extra electricity is capped so that electricity never exceeds heat, which
                // keeps the cold result non-negative.
                if (mehr > waermeKwh - stromKwh) mehr = Math.Max(0, waermeKwh - stromKwh);
                stromKwh += mehr;
            }
            kaelteKwh = Math.Max(0, waermeKwh - stromKwh);
            kaelteErzeugtKwh = kaelteKwh;
            // Mit Aussenluftanteil deckt nur die dem Kaltwasser entzogene Kälte den Bedarf.
            if (aussenluft)
            {
                double gesamt = kaelteKwh;
                // Cold gained from outdoor air is not credited to the chilled water and is
                // reported as surplus.
                kaelteKwh = Math.Min(kaelteWasserKwh, gesamt);
                kaelteGekoppeltKwh = Math.Min(kaelteKwh, kAnf);
                ueberschussKaelteKwh = gesamt - kaelteGekoppeltKwh;
            }
            else
            {
                kaelteGekoppeltKwh = Math.Min(kaelteKwh, kAnf);
                ueberschussKaelteKwh = kaelteKwh - kaelteGekoppeltKwh;
            }
            waermeGenutztKwh = Math.Min(waermeKwh, wAnf);
            ueberschussWaermeKwh = waermeKwh - waermeGenutztKwh;
            // An hour that ends with no heat or no electricity is refused after all.
            if (!(waermeKwh > 0) || !(stromKwh > 0)) grund = "GRENZE";
        }
        // KapazitaetKw and HubK keep their computed values even for a refused hour.
        if (grund is not null)
        {
            waermeKwh = 0;
            stromKwh = 0;
            kaelteKwh = 0;
            kaelteErzeugtKwh = 0;
            kaelteGekoppeltKwh = 0;
            ueberschussKaelteKwh = 0;
            mehr = 0;
            waermeGenutztKwh = 0;
            ueberschussWaermeKwh = 0;
            takt = false;
            grenzKpl = false;
            reduUe = false;
        }
        zeitanteil = grund is null && leistungKw > 0 ? Math.Min(1, zeitanteil) : 0;
        double genutzt = waermeGenutztKwh + kaelteGekoppeltKwh;
        // Electricity is shared in proportion to useful heat and cold. Example: 25 kWh with 100
        // kWh heat and 75 kWh cold gives 25 · 100 / 175 ≈ 14.3 kWh to heat.
        double stromWaerme = genutzt > 0 ? stromKwh * waermeGenutztKwh / genutzt : 0;
        return new KopplungsStunde
        {
            KaelteGekoppeltKwh = kaelteGekoppeltKwh,
            WaermeGenutztKwh = waermeGenutztKwh,
            StromGekoppeltKwh = stromKwh,
            WaermeverlustKwh = 0,
            UeberschussWaermeKwh = ueberschussWaermeKwh,
            UeberschussKaelteKwh = ueberschussKaelteKwh,
            StromAnteilWaermeKwh = stromWaerme,
            StromAnteilKaelteKwh = stromKwh - stromWaerme,
            RestkaelteKwh = Rest(kAnf - kaelteGekoppeltKwh),
            RestwaermeKwh = Rest(wAnf - waermeGenutztKwh),
            ZeitanteilKopplung = zeitanteil,
            KapazitaetKw = kaelteLeistungKw,
            Eer = stromKwh > 0 ? kaelteErzeugtKwh / stromKwh : 0,
            KondensatorC = vorlauf,
            KondensatorEintrittC = double.NaN,
            HubK = hub,
            Grund = grund,
            Randwert = grund is null && rand,
            Takt = takt,
            MehrstromKwh = mehr,
            AnGrenze = grund is null && grenzKpl,
            UeberschussBegrenzt = reduUe,
        };
    }
    /// <summary>
    /// NaN, negative and infinite demands all count as 0.
    /// </summary>
    static double Positiv(double x) => x > 0 && !double.IsInfinity(x) ? x : 0;
    /// <summary>
    /// Residuals of 1e-9 kWh or less are reported as 0.
    /// </summary>
    static double Rest(double x) => x > 1e-9 ? x : 0;
}
}
