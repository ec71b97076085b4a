namespace WindowsFormsApplication1;

/// <summary>
/// Der Stundenschritt des Gebäudemodells: zwei Knoten (Raumluft und Speicher der
/// Außenwandgruppe), implizit über eine Stunde gerechnet. Die Luft hängt über
/// <see cref="ErsatzparameterRC.R_ext_KW"/> und den Zusatzleitwert der Stunde an der Außenluft,
/// über <see cref="ErsatzparameterRC.R_Rest_AWGruppe_KW"/> am Speicher; der Speicher über
/// <see cref="ErsatzparameterRC.R_AW_KW"/> an der Außenluft (oder an ihrer Ersatztemperatur θ_eq). Heizung und Kühlung halten die
/// Raumluft (oder die operative Temperatur) auf ihrem Sollwert, soweit ihre Leistung reicht.
/// </summary>
internal sealed class GebaeudeStepper
{
    private readonly double _gR, _gExt, _gAW, _cL, _cM;

    /// <summary>Der Stepper einer Zone mit den Parametern <paramref name="p"/>, beide Knoten auf <paramref name="startC"/>.</summary>
    internal GebaeudeStepper(ErsatzparameterRC p, double startC)
    {
        if (p == null) throw new ArgumentNullException(nameof(p));
        _gR = ErsatzparameterRC.Leitwert(p.R_Rest_AWGruppe_KW);
        _gExt = ErsatzparameterRC.Leitwert(p.R_ext_KW);
        _gAW = ErsatzparameterRC.Leitwert(p.R_AW_KW);
        // With a one-hour step a capacity in Wh/K is directly the conductance C/Δt in W/K.
        _cL = Math.Max(p.C_Luft_WhK, 0);
        _cM = Math.Max(p.C_AW_WhK, 0);
        LuftC = startC;
        SpeicherC = startC;
    }

    /// <summary>Raumlufttemperatur am Ende des letzten Schritts in °C.</summary>
    internal double LuftC { get; private set; }

    /// <summary>Speichertemperatur am Ende des letzten Schritts in °C.</summary>
    internal double SpeicherC { get; private set; }

    /// <summary>
    /// Rechnet eine Stunde und übernimmt den neuen Zustand. Ohne Bedarf schwebt die Raumluft
    /// frei; liegt sie unter <paramref name="heizSollC"/>, wird geheizt, über
    /// <paramref name="kuehlSollC"/> (NaN: keine Kühlung) gekühlt, jeweils höchstens mit der
    /// gegebenen Leistung. Der Speicher hängt an <paramref name="speicherAussenC"/> (NaN: an der Außenluft).
    /// Mit Proportionalband <paramref name="bandK"/> und Nennleistung <paramref name="nennW"/> der
    /// Übergabe heizt ein P-Regler: Φ = Φ_N·(Soll − θ)/X_p, die Raumluft bleibt unter dem Soll.
    /// Von den Gewinnen geht <paramref name="gewinnSpeicherW"/> an den Speicher (die Flächen), von der Heizleistung
    /// der Strahlungsanteil <paramref name="strahlungsanteil"/>; <paramref name="operativ"/> regelt auf die operative
    /// Temperatur (Mittel von Luft und Speicher) statt auf die Raumluft, in einer Zone mit Speicher.
    /// </summary>
    internal Stundenergebnis Schritt(double aussenC, double gewinnW, double zusatzleitwertWK,
        double heizSollC, double kuehlSollC, double heizMaxW, double kuehlMaxW, double speicherAussenC = double.NaN,
        double bandK = 0, double nennW = double.PositiveInfinity, double gewinnSpeicherW = 0, double strahlungsanteil = 0, bool operativ = false)
    {
        double gL = _gExt + Math.Max(zusatzleitwertWK, 0);
        double eqC = double.IsNaN(speicherAussenC) ? aussenC : speicherAussenC;
        operativ = operativ && _cM + _gR + _gAW > 0;
        var (luftAnfang, speicherAnfang, steigung) = Loesen(aussenC, gewinnW - gewinnSpeicherW, eqC, gL, gewinnSpeicherW, strahlungsanteil, operativ);
        double luft0 = operativ ? 0.5 * (luftAnfang + speicherAnfang) : luftAnfang;
        double anforderungHeizen = 0, anforderungKuehlen = 0, phi = 0;
        // The air temperature is linear in the supplied power, so the power that reaches a
        // setpoint is the gap divided by the slope dθ/dΦ. Without a slope nothing can be reached.
        if (steigung > 0 && !double.IsNaN(heizSollC) && luft0 < heizSollC)
        {
            anforderungHeizen = (heizSollC - luft0) / steigung;
            // Der P-Regler bei θ = θ0 + s·Φ: Φ = Φ_N·(Soll − θ0)/(X_p + Φ_N·s).
            if (bandK > 0 && nennW > 0 && !double.IsPositiveInfinity(nennW))
                anforderungHeizen = nennW * (heizSollC - luft0) / (bandK + nennW * steigung);
            phi = Math.Min(anforderungHeizen, Math.Max(heizMaxW, 0));
        }
        else if (steigung > 0 && !double.IsNaN(kuehlSollC) && luft0 > kuehlSollC)
        {
            anforderungKuehlen = (luft0 - kuehlSollC) / steigung;
            phi = -Math.Min(anforderungKuehlen, Math.Max(kuehlMaxW, 0));
        }
        var (luft, speicher, _) = Loesen(aussenC, gewinnW - gewinnSpeicherW + (1 - strahlungsanteil) * phi, eqC, gL, gewinnSpeicherW + strahlungsanteil * phi, strahlungsanteil, operativ);
        var s = new Stundenergebnis
        {
            MitBilanz = true,
            RaumtemperaturC = luft,
            ThetaMAwMittel = speicher,
            LastenGewinnW = gewinnW,
            HeizleistungW = phi > 0 ? phi : 0,
            KuehlleistungW = phi < 0 ? -phi : 0,
            HeizanforderungW = anforderungHeizen,
            KuehlanforderungW = anforderungKuehlen,
            TransmissionVerlustW = _gR * (luft - speicher),
            LueftungVerlustW = gL * (luft - aussenC),
            SpeicherW = _cL * (luft - LuftC),
            RandZusatzleitwertWK = gL - _gExt,
            Begrenzt = Math.Abs(phi) < Math.Max(anforderungHeizen, anforderungKuehlen),
        };
        LuftC = luft;
        SpeicherC = speicher;
        return s;
    }

    /// <summary>
    /// Die Knotentemperaturen am Ende der Stunde bei der Leistung <paramref name="phiW"/> an der
    /// Luft und <paramref name="phiSpeicherW"/> am Speicher, und die Steigung der geregelten Temperatur
    /// (Luft, <paramref name="operativ"/> das Mittel von Luft und Speicher) je W Heizleistung mit dem
    /// Strahlungsanteil <paramref name="strahlungsanteil"/> am Speicher. Das System (implizites Euler-Verfahren):
    /// <c>(cL+gL+gR)·θa − gR·θm = cL·θa0 + Φ + gL·θe</c> und
    /// <c>−gR·θa + (cM+gR+gAW)·θm = cM·θm0 + Φm + gAW·θeq</c>.
    /// </summary>
    private (double Luft, double Speicher, double Steigung) Loesen(double aussenC, double phiW, double eqC, double gL,
        double phiSpeicherW, double strahlungsanteil, bool operativ)
    {
        double a11 = _cL + gL + _gR, a22 = _cM + _gR + _gAW;
        double det = a11 * a22 - _gR * _gR;
        double b1 = _cL * LuftC + phiW + gL * aussenC;
        // A store without capacity and without any conductance (a zone without components) has no
        // defined temperature and keeps it; the air is then solved alone and takes the store's share
        // too. Without any conductance at all the state is kept.
        if (!(a22 > 0)) return a11 > 0 ? ((b1 + phiSpeicherW) / a11, SpeicherC, 1 / a11) : (LuftC, SpeicherC, 0);
        if (!(det > 0)) return (LuftC, SpeicherC, 0);
        double b2 = _cM * SpeicherC + phiSpeicherW + _gAW * eqC;
        double luft = (b1 * a22 + _gR * b2) / det;
        double speicher = (a11 * b2 + _gR * b1) / det;
        double steigungLuft = ((1 - strahlungsanteil) * a22 + strahlungsanteil * _gR) / det;
        return (luft, speicher, operativ ? 0.5 * (steigungLuft + (strahlungsanteil * a11 + (1 - strahlungsanteil) * _gR) / det) : steigungLuft);
    }
}
