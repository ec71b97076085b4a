namespace WindowsFormsApplication1;

/// <summary>
/// Bemessungsfall für die Aufheizanforderung. Gibt an, mit welcher
/// Außentemperatur und welchen Temperaturen geheizt wird sowie ob die
/// geforderte Aufheizzeit erreicht wird.
/// </summary>
internal sealed record Aufheizbemessungsfall
{

    /// <summary> Außentemperatur des Bemessungsfalls in °C.</summary>
    internal double AussenC
    {
        // NaN marks an unset value. Any comparison with NaN is false, so test with double.IsNaN.
        // Record equality uses double.Equals, which treats two NaN values as equal.
        get;
        // Init lets values be set only in an object initializer or a with expression, so a case
        // never changes afterwards.
        init => field = value;
    } = double.NaN;

    /// <summary> Gibt an, ob die geforderte Aufheizzeit erreicht wird. </summary>
    internal bool Erreichbar
    {
        get;
        // An unset case therefore reads as not reachable.
        init => field = value;
    } = false;

    /// <summary> Maximale Aufheizzeit in Stunden. </summary>
    internal int? AufheizzeitMaxH
    {
        // With no initializer, null means no maximum was set.
        get;
        init => field = value;
    }

    /// <summary> Stunde des Sprungs; -1, wenn nicht gesetzt.</summary>
    internal int Sprungstunde
    {
        get;
        init => field = value;
    } = -1;

    /// <summary> Temperatur ThetaN in °C.</summary>
    internal double ThetaNC
    {
        get;
        init => field = value;
    } = double.NaN;

    /// <summary> Temperatur ThetaT in °C.</summary>
    internal double ThetaTC
    {
        get;
        init => field = value;
    } = double.NaN;

    /// <summary> Statische Leistung in W. </summary>
    internal double PhiStatW
    {
        get;
        init => field = value;
    } = double.NaN;

    /// <summary> Anzahl der unerreichbaren Paare.</summary>
    internal int PaareUnerreichbar
    {
        // Defaults to 0 rather than -1, so an unset count looks like no unreachable pairs.
        get;
        init => field = value;
    }

    /// <summary> Zeitkonstante Tau2 in s.</summary>
    internal double Tau2S
    {
        get;
        init => field = value;
    } = double.NaN;
}
