namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Hält die Anteile für die Aufbaustufen eines Gebäudecharakters.
/// </summary>
public sealed record GebaeudeStufenanteile(double A,
                                           double B,
                                           double C);
