using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Parameter eines R744-Geräts: Heizfall (Nennheizleistung, Temperaturen von Quelle und
/// Verbraucher) und Gerät (Prozessgrenzen, Verdichterkennlinien, Systemvariante).
/// </summary>
public sealed record WaermepumpeR744Geraet
{
    /// <summary>Nennheizleistung in kW.</summary>
    public double NennheizleistungKw { get; init; }

    /// <summary>Wärmequelle.</summary>
    public R744Quellart Quellart { get; init; } = R744Quellart.Luft;

    /// <summary>Wärmequellenseite: Eintrittstemperatur in °C.</summary>
    public double NennQuelleC { get; init; } = 7;

    /// <summary>Verbraucherseite: Vorlauftemperatur in °C.</summary>
    public double NennVorlaufC { get; init; } = 65;

    /// <summary>Verbraucherseite: Rücklauftemperatur in °C.</summary>
    public double NennRuecklaufC { get; init; } = 10;

    /// <summary>
    /// Abstand Verdampfungstemperatur unter Quelleneintritt in K (null: Vorgabe der Wärmequelle).
    /// </summary>
    public double? VerdampferAbstandK { get; init; }

    /// <summary>Überhitzung am Verdichtereintritt in K.</summary>
    public double UeberhitzungK { get; init; } = 5;

    /// <summary>Austrittsabstand am Gaskühler in K.</summary>
    public double ApproachK { get; init; } = 3;

    /// <summary>Pinch am Gaskühler in K.</summary>
    public double PinchK { get; init; } = 3;

    /// <summary>Unterkühlung nach dem Gaskühler in K.</summary>
    public double UnterkuehlungK { get; init; } = 3;

    /// <summary>Hochdruck-Obergrenze in bar.</summary>
    public double HochdruckMaxBar { get; init; } = 120;

    /// <summary>η_is-Fit a − b·(p_hd/p_nd): Konstante a.</summary>
    public double EtaIsA { get; init; } = 0.744;

    /// <summary>η_is-Fit a − b·(p_hd/p_nd): Steigung b.</summary>
    public double EtaIsB { get; init; } = 0.0505;

    /// <summary>λ_v-Fit a − b·(p_hd/p_nd): Konstante a.</summary>
    public double LambdaVA { get; init; } = 0.95;

    /// <summary>λ_v-Fit a − b·(p_hd/p_nd): Steigung b.</summary>
    public double LambdaVB { get; init; } = 0.030;

    /// <summary>Maximales Druckverhältnis je Verdichterstufe.</summary>
    public double DruckverhaeltnisMax { get; init; } = 7;

    /// <summary>Maximaler Gütegrad.</summary>
    public double GuetegradMax { get; init; } = 0.45;

    /// <summary>Wirkung der wählbaren Variante (→ <see cref="WaermepumpeR744Kennwert.Wirkung"/>).</summary>
    public double Variantenfaktor { get; init; } = 1.0;

    /// <summary>Systemvariante.</summary>
    public R744Systemvariante Systemvariante { get; init; } = R744Systemvariante.Basis;

    /// <summary>Ejektor <see cref="R744Systemvariante.Ejektor"/>: isentroper Wirkungsgrad.</summary>
    public double EjektorWirkungsgrad { get; init; } = 0.25;

    /// <summary>
    /// Mitteldruck der zweistufigen Anlage in bar; null optimiert ihn.
    /// </summary>
    public double? MitteldruckBar { get; init; }

    /// <summary>
    /// Mitteldruckgrenze in bar; null begrenzt nur mit <see cref="HochdruckMaxBar"/>.
    /// </summary>
    public double? MitteldruckMaxBar { get; init; }

    /// <summary>
    /// Ejektor <see cref="R744Systemvariante.Ejektor"/>: nur im transkritischen Betrieb wirksam.
    /// </summary>
    public bool EjektorNurTranskritisch { get; init; } = true;

    /// <summary>Wirksamer Verdampferabstand in K: Vorgabe oder Wärmequelle.</summary>
    public double VerdampferAbstandWirksamK =>
        VerdampferAbstandK ?? VerdampferAbstandVorgabe(Quellart);

    /// <summary>Verdampferabstand der Wärmequelle in K.</summary>
    public static double VerdampferAbstandVorgabe(R744Quellart quellart) => quellart switch
    {
        R744Quellart.Sole => 5,
        R744Quellart.Wasser => 4,
        _ => 8
    };

    /// <summary>
    /// Prüft die Wertebereiche gegen die Stoffwerte (null: alles in Ordnung, sonst Meldung).
    /// </summary>
    public string Pruefen(R744Stoffwerte stoff = null)
    {
        stoff ??= R744Stoffwerte.Standard;
        double dT = VerdampferAbstandWirksamK;

        // Written as !(x > 0) so that NaN fails the check as well, because every comparison with
        // NaN is false.
        if (!(NennheizleistungKw > 0) || !Endlich(NennheizleistungKw))
            return "NennheizleistungKw: muss größer 0 sein";
        if (!Im(ApproachK, 0, 15)) return "ApproachK: 0 … 15 K";
        // The upper bound is ApproachK, so ApproachK has to be validated on the line before.
        if (!Im(PinchK, 0, ApproachK)) return "PinchK: 0 … Approach";
        if (!Im(dT, 0.5, 20)) return "VerdampferAbstandK: 0,5 … 20 K";
        // Exactly 0 is allowed, meaning no superheat. Small nonzero values below 0.5 K are
        // rejected.
        if (UeberhitzungK != 0 && !Im(UeberhitzungK, 0.5, 30))
            return "UeberhitzungK: 0 oder 0,5 … 30 K";
        if (UnterkuehlungK != 0 && !Im(UnterkuehlungK, 0.5, 20))
            return "UnterkuehlungK: 0 oder 0,5 … 20 K";
        // The upper bound is whichever is lower, the fluid table limit or 160 bar.
        if (!Im(HochdruckMaxBar, stoff.KritischerDruck + 5, Math.Min(stoff.DruckMax, 160)))
            return "HochdruckMaxBar: p_krit + 5 bar … Tabellengrenze";
        if (!Im(EtaIsA, 0.3, 1)) return "EtaIsA: außerhalb des Wertebereichs";
        // The slope is negated, so the range allows b from −0.1 to 0.3. That means η_is may rise
        // slightly with pressure ratio.
        if (!Im(-EtaIsB, -0.3, 0.1)) return "EtaIsB: außerhalb des Wertebereichs";
        if (!Im(LambdaVA, 0.3, 1.2)) return "LambdaVA: außerhalb des Wertebereichs";
        if (!Im(-LambdaVB, -0.5, 0.1)) return "LambdaVB: außerhalb des Wertebereichs";
        const double pMin = 1.2;
        if (!Im(DruckverhaeltnisMax, pMin, 10)) return "DruckverhaeltnisMax: 1,2 … 10";
        // Both fits are linear in the ratio, so checking the two ends 1.2 and DruckverhaeltnisMax
        // covers the whole range. With the defaults, η_is is 0.744 − 0.0505·1.2 = 0.683 at the low
        // end and 0.744 − 0.0505·7 = 0.391 at the high end.
        foreach (double verhaeltnis in new[] { pMin, DruckverhaeltnisMax })
        {
            if (!Im(EtaIsA - EtaIsB * verhaeltnis, 0.2, 0.95))
                return "EtaIsB: η_is im Gültigkeitsbereich außerhalb 0,2 … 0,95";
            if (!Im(LambdaVA - LambdaVB * verhaeltnis, 0.2, 1))
                return "LambdaVB: λ_v im Gültigkeitsbereich außerhalb 0,2 … 1";
        }
        if (!Im(GuetegradMax, 0.1, 1)) return "GuetegradMax: 0,1 … 1";
        if (!Im(Variantenfaktor, 0.8, 1.3)) return "Variantenfaktor: 0,8 … 1,3";

        // Die Verdampfung muss auf der Stofftabelle und unterhalb des kritischen Punkts liegen.
        if (-25 - dT < stoff.SaettigungTemperaturMin + 10)
            return "VerdampferAbstandK: Verdampfung unter der Stofftabelle";
        // With a 5 K margin, evaporation at the warmest source must stay below the critical
        // temperature.
        if (25 - dT > stoff.KritischeTemperatur - 5)
            return "VerdampferAbstandK: Verdampfung zu nah am kritischen Punkt";

        if (!Im(NennQuelleC, -25, 25)) return "NennQuelleC: außerhalb des Kennfeldbereichs";
        if (!Im(NennVorlaufC, 25, 90)) return "NennVorlaufC: außerhalb des Kennfeldbereichs";
        // The lower bound of 5 °C plus the 3 K minimum spread means the supply temperature must be
        // at least 8 °C above the lower limit. The range therefore depends on NennVorlaufC, which
        // is checked first.
        if (!Im(NennRuecklaufC, 5, NennVorlaufC - 3))
            return "NennRuecklaufC: außerhalb des Kennfeldbereichs oder Spreizung unter σ_min";
        if (Systemvariante != R744Systemvariante.Basis)
        {
            // The saturation lookup uses the actual evaporation temperature. It runs only after
            // the source and dT checks have placed that temperature within the table.
            string varianteSt = R744SystemvarianteText.PruefenFelder(
                Systemvariante, EjektorWirkungsgrad, MitteldruckBar, MitteldruckMaxBar,
                stoff.SaettigungBeiTemperatur(NennQuelleC - dT).Druck);
            // A non-null message from the variant check is passed through unchanged.
            if (varianteSt != null) return varianteSt;
        }
        return null;
    }

    /// <summary>
    /// Non-finite values always fail, including NaN bounds taken from the fluid data.
    /// </summary>
    private static bool Im(double v, double min, double max) =>
        Endlich(v) && v >= min && v <= max;

    private static bool Endlich(double v) =>
        !double.IsNaN(v) && !double.IsInfinity(v);
}
