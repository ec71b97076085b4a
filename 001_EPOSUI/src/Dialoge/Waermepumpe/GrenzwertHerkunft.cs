namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>Woher ein Grenzwert der Wärmepumpe stammt (<see cref="WaermepumpeBivalenzWerte.Grenzwerte"/>).</summary>
public enum GrenzwertHerkunft
{
    /// <summary>Vorgabe des gewählten Kältemittels.</summary>
    Vorgabe,
    /// <summary>Aus anderen Grenzwerten abgeleitet (Rücklauf aus Höchstvorlauf und kleinster Spreizung).</summary>
    Abgeleitet,
}
