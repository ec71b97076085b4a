namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Der Arbeitspunkt einer Wärmepumpe bei einem Vorlauf, wie ihn der Gastgeber aus den
/// Projektkennlinien liest: Heizleistung und COP; <c>null</c>, wo die Kennlinie keinen Wert hat.
/// </summary>
public sealed record WaermepumpeArbeitspunkt(
    int VorlaufC,
    double? HeizleistungKw,
    double? Cop);
