using System;

namespace WindowsFormsApplication1;

/// <summary>Auslegungsparameter eines R744-Verbundkaltwassersatzes.</summary>
public sealed record R744Geraet
{
    /// <summary>Nennkälteleistung Q̇0 in kW.</summary>
    public double NennkaelteleistungKw { get; init; }
    /// <summary>Trockenkugeltemperatur der Nennauslegung in °C (Prüfbedingung EN 14511).</summary>
    public double NennLufteintrittC { get; init; } = 35;
    /// <summary>Kaltwasser-Vorlauftemperatur der Nennauslegung in °C (Prüfbedingung EN 14511).</summary>
    public double NennKaltwasserC { get; init; } = 7;
    /// <summary>Temperaturabstand am Lamellen-Verdampfer in K.</summary>
    public double VerdampferAbstandK { get; init; } = 5;
    /// <summary>Überhitzung ΔT_h in K (0 = überfluteter Verdampfer).</summary>
    public double UeberhitzungK { get; init; } = 5;
    /// <summary>Annäherung am CO₂-Verflüssiger in K.</summary>
    public double ApproachK { get; init; } = 3;
    /// <summary>Umschaltgrenze beim Ventilator-Hochdruck in °C.</summary>
    public double UmschaltgrenzeC { get; init; } = 25;
    /// <summary>Obergrenze der gleitenden Hochdruck-Umschaltgrenze in bar.</summary>
    public double HochdruckMaxBar { get; init; } = 120;
    /// <summary>Kondensationstemperatur im subkritischen Umluftbetrieb in °C.</summary>
    public double VerfluessigungMinC { get; init; } = 10;
    /// <summary>Mindest-Kompressionshub ΔT_lift in K.</summary>
    public double HubMinK { get; init; } = 6;
    /// <summary>Unterkühlung am Ausgang des Hauptverdichters in K.</summary>
    public double UnterkuehlungK { get; init; } = 3;
    /// <summary>Gasseitige Überschreitung des kritischen Drucks am Gaskühler in K.</summary>
    public double VerfluessigerGraedigkeitK { get; init; } = 6;
    /// <summary>Obergrenze des Güteverhältnisses im Gaskühler.</summary>
    public double GuetegradMax { get; init; } = 0.45;
    /// <summary>η_is,HD(p) = A − B·p über dem Druckverhältnis p.</summary>
    public double EtaIsA { get; init; } = 0.744;
    /// <summary>Steigung des isentropen Wirkungsgrads über dem Druckverhältnis.</summary>
    public double EtaIsB { get; init; } = 0.0505;
    /// <summary>λ_v,HD(p) = A − B·p über dem Druckverhältnis p.</summary>
    public double LambdaVA { get; init; } = 0.95;
    /// <summary>Steigung des volumetrischen Wirkungsgrads über dem Druckverhältnis.</summary>
    public double LambdaVB { get; init; } = 0.03;
    /// <summary>Untergrenze des Druckverhältnisses cp,2/cp,1.</summary>
    public double DruckverhaeltnisMin { get; init; } = 1.2;
    /// <summary>Obergrenze des Druckverhältnisses cp,2/cp,1.</summary>
    public double DruckverhaeltnisMax { get; init; } = 4.5;
    /// <summary>Faktor der Simulationsvariante (0,5 … 2).</summary>
    public double FaktorVariante { get; init; } = 1;
    /// <summary>Gewählte Systemtechnik der Nennauslegung. Standard Haupt/Parallel: keine Wirkung.</summary>
    public R744Systemvariante Systemvariante { get; init; }
    /// <summary>Wirkungsgrad des Treibstrahl-Druckerhöhers im LMS-Prinzip (flache Drucklogarithmus-Annäherung).</summary>
    public double EjektorWirkungsgrad { get; init; } = 0.25;
    /// <summary>Mitteldruckniveau der CO₂-Mitteldrucksammlung/-verdichter im Nennlastpunkt in bar.</summary>
    public double? MitteldruckBar { get; init; }
    /// <summary>Obergrenze des Mitteldruckniveaus in bar.</summary>
    public double? MitteldruckMaxBar { get; init; }
    /// <summary>Der CO₂-Treibstrahl-Druckerhöher wird nur bei transkritischem Hochdruck gewählt.</summary>
    public bool EjektorNurTranskritisch { get; init; } = true;

    // Einsatzgrenzen der Wärmeabfuhr: Lufteintritt −20 … 50 °C, Kaltwasser-Vorlauf bis 20 °C.
    /// <summary>Untergrenze der Lufteintrittstemperatur in °C.</summary>
    public double LufteintrittMinC { get; init; } = -20;
    /// <summary>Obergrenze der Lufteintrittstemperatur in °C.</summary>
    public double LufteintrittMaxC { get; init; } = 50;
    /// <summary>Untergrenze der Kaltwasser-Vorlauftemperatur in °C.</summary>
    public double KaltwasserMinC { get; init; }
    /// <summary>Obergrenze der Kaltwasser-Vorlauftemperatur in °C.</summary>
    public double KaltwasserMaxC { get; init; } = 20;

    /// <summary>Untergrenze des Systemteillast-Anteils (0 … 1).</summary>
    public double Mindestteillast { get; init; } = 0;
    /// <summary>Zuschlag für Hilfsantriebe in kW.</summary>
    public double HilfsstromKw { get; init; } = 0;

    /// <summary>Prüfung der Eingaben. Null bei zulässiger Parameterkombination.</summary>
    public string? Pruefen(R744Stoffwerte? stoff = null)
    {
        var s = stoff ?? R744Stoffwerte.Standard;
        double tkrit = s.KritischeTemperatur;
        // The negated comparison also rejects NaN, because every comparison with NaN is false.
        if (!(NennkaelteleistungKw > 0) || !Endlich(NennkaelteleistungKw)) return "NennkaelteleistungKw: muss größer 0 sein";
        if (!Im(ApproachK, 0, 15)) return "ApproachK: 0 … 15 K";
        if (!Im(VerdampferAbstandK, 0.5, 20)) return "VerdampferAbstandK: 0,5 … 20 K";
        // Zero is a separate allowed value (flooded evaporator), so only non-zero superheat must
        // lie in 0.5 … 30 K.
        if (UeberhitzungK != 0 && !Im(UeberhitzungK, 0.5, 30)) return "UeberhitzungK: 0 oder 0,5 … 30 K";
        if (UnterkuehlungK != 0 && !Im(UnterkuehlungK, 0.5, 20)) return "UnterkuehlungK: 0 oder 0,5 … 20 K";
        if (!Im(HubMinK, 1, 30)) return "HubMinK: 1 … 30 K";
        // The upper high-pressure limit must lie at least 5 bar above the critical pressure and
        // within the table's pressure range.
        if (!Im(HochdruckMaxBar, s.KritischerDruck + 5, s.DruckMax)) return "HochdruckMaxBar: p_krit + 5 bar … Tabellengrenze";
        // The upper bound must be at least 1 K above the lower bound, so the map range is never
        // empty.
        if (!Im(KaltwasserMinC, -30, 30) || !Im(KaltwasserMaxC, KaltwasserMinC + 1, 30)) return "KaltwasserMaxC: Bereich −30 … 30 °C, mindestens 1 K weit";
        // The lowest evaporation temperature is the minimum chilled-water flow temperature minus
        // the evaporator difference; with 0 °C and 5 K it is −5 °C, which must stay at least 10 K
        // above the lowest saturation temperature of the property table.
        if (KaltwasserMinC - VerdampferAbstandK < s.SaettigungTemperaturMin + 10) return "KaltwasserMinC: Verdampfung unter der Stofftabelle";
        if (!Im(LufteintrittMinC, -40, 60) || !Im(LufteintrittMaxC, LufteintrittMinC + 1, 60)) return "LufteintrittMaxC: Bereich −40 … 60 °C, mindestens 1 K weit";
        if (!Endlich(UmschaltgrenzeC)) return "UmschaltgrenzeC: keine Zahl";
        // The band lets the gas-cooler excess lie between the approach and approach plus
        // subcooling; the 1e-9 slack keeps the exact endpoints valid despite rounding, e.g.
        // approach 3 K and subcooling 3 K accept 3 … 6 K.
        if (!Im(VerfluessigerGraedigkeitK, ApproachK - 1e-9, ApproachK + UnterkuehlungK + 1e-9)) return "VerfluessigerGraedigkeitK: ΔT_A … ΔT_A + ΔT_u (sonst Sprung an der Umschaltgrenze)";
        if (!Im(GuetegradMax, 0.1, 1)) return "GuetegradMax: 0,1 … 1";
        double maxH = tkrit - 0.5;
        // The subcritical condensing temperature is the larger of the configured minimum and the
        // warmest evaporation plus the minimum lift; with defaults max(10, 20 − 5 + 6) = 21 °C,
        // which must stay below T_krit − 0.5 K.
        double vDruck = Math.Max(VerfluessigungMinC, KaltwasserMaxC - VerdampferAbstandK + HubMinK);
        if (vDruck >= maxH) return "VerfluessigungMinC: Verflüssigung subkritisch zu nah am kritischen Punkt";
        // The switchover temperature is capped at the maximum air inlet, because the switchover
        // can never occur above it; adding the approach gives the condensing temperature at
        // switchover.
        if (Math.Min(UmschaltgrenzeC, LufteintrittMaxC) + ApproachK > maxH) return "UmschaltgrenzeC: Umschaltgrenze + Annäherung über T_krit − 0,5 K";
        if (!Im(VerfluessigungMinC, -20, tkrit - 1)) return "VerfluessigungMinC: −20 °C … T_krit − 1 K";
        if (!Im(DruckverhaeltnisMin, 1, 10) || !Im(DruckverhaeltnisMax, DruckverhaeltnisMin, 10)) return "DruckverhaeltnisMax: 1 … 10, Min ≤ Max";
        // The efficiency lines are linear in the pressure ratio, so checking both ends of the
        // ratio range covers every ratio in between; with defaults η_is is 0.744 − 0.0505·4.5 ≈
        // 0.517 at the upper end.
        foreach (double r in new[] { DruckverhaeltnisMin, DruckverhaeltnisMax })
        {
            if (!Im(EtaIsA - EtaIsB * r, 0.2, 0.95)) return "EtaIsB: η_is im Gültigkeitsbereich außerhalb 0,2 … 0,95";
            if (!Im(LambdaVA - LambdaVB * r, 0.2, 1)) return "LambdaVB: λ_v im Gültigkeitsbereich außerhalb 0,2 … 1";
        }
        if (!Im(FaktorVariante, 0.5, 2)) return "FaktorVariante: 0,5 … 2";
        if (!Im(Mindestteillast, 0, 1)) return "Mindestteillast: 0 … 1";
        if (!Im(HilfsstromKw, 0, 1e6)) return "HilfsstromKw: nicht negativ";
        // The rated point must lie inside the operating envelope checked above, so the envelope
        // limits are validated first.
        if (!Im(NennLufteintrittC, LufteintrittMinC, LufteintrittMaxC)) return "NennLufteintrittC: außerhalb des Kennfeldbereichs";
        if (!Im(NennKaltwasserC, KaltwasserMinC, KaltwasserMaxC)) return "NennKaltwasserC: außerhalb des Kennfeldbereichs";
        // The default variant needs no further fields, so the check ends here with success.
        if (Systemvariante == default(R744Systemvariante)) return null;
        // Saturation pressure at the rated evaporation temperature, e.g. 7 − 5 = 2 °C with
        // defaults, passed on as the suction pressure for the variant-specific checks.
        double ejPe = s.SaettigungBeiTemperatur(NennKaltwasserC - VerdampferAbstandK).Druck;
        return R744SystemvarianteText.PruefenFelder(Systemvariante, EjektorWirkungsgrad, MitteldruckBar, MitteldruckMaxBar, ejPe);
    }

    /// <summary>
    /// Both bounds are inclusive; non-finite values always fail.
    /// </summary>
    private static bool Im(double v, double min, double max) => Endlich(v) && v >= min && v <= max;
    private static bool Endlich(double v) => !double.IsNaN(v) && !double.IsInfinity(v);
}
