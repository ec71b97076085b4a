namespace WindowsFormsApplication1;

/// <summary>
/// Eingangsgrößen der Wärmerückgewinnungsberechnung einer R744-Anlage.
/// </summary>
public sealed record R744WrgEingang
{
    /// <summary>Kältebedarf [kW].</summary>
    public double KaeltebedarfKw { get; init; }

    /// <summary>Wärmebedarf [kW].</summary>
    public double WaermebedarfKw { get; init; }

    /// <summary>Lufteintrittstemperatur [°C].</summary>
    public double LufteintrittC { get; init; }

    /// <summary>Kaltwassertemperatur [°C].</summary>
    public double KaltwasserC { get; init; }

    /// <summary>Rücklauftemperatur [°C].</summary>
    public double RuecklaufC { get; init; }

    /// <summary>Vorlauftemperatur [°C].</summary>
    public double VorlaufC { get; init; }

    /// <summary>Grenzleistungszahl; Vorgabe 3.</summary>
    public double Grenzleistungszahl { get; init; } = 3.0;

    /// <summary>Höchster zulässiger Hochdruck [bar], sofern vorgegeben.</summary>
    public double? HochdruckMaxBar { get; init; }

    /// <summary>Pinch [K]; Vorgabe 3.</summary>
    public double PinchK { get; init; } = 3.0;

    /// <summary>Höchste Wärmerückgewinnungsleistung [kW], sofern vorgegeben.</summary>
    public double? WrgLeistungMaxKw { get; init; }
}
