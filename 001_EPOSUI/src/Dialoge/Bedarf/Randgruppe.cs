namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Randgruppen der Gebäudeansicht, R0 bis R7; der Wert ist die Gruppennummer, die die Dreiecke
/// der Szene tragen (<see cref="GebaeudeAnsichtDaten.KEINE_GRUPPE"/> für keine).
/// </summary>
public enum Randgruppe : byte
{
    R0 = 0,
    R1 = 1,
    R2 = 2,
    R3 = 3,
    R4 = 4,
    R5 = 5,
    R6 = 6,
    R7 = 7,
}
