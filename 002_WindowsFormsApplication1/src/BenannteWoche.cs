namespace WindowsFormsApplication1;

/// <summary>
/// Eine benannte Woche einer Konditionierungsgröße mit ihren 168 Stundenwerten (7 × 24, Montag 0 Uhr zuerst);
/// NaN steht für eine Stunde ohne Vorgabe.
/// </summary>
internal sealed record BenannteWoche(long Id, Konditionierungsgroesse Groesse, string Name, double[] Werte);
