namespace WindowsFormsApplication1;

/// <summary>Punkt einer Bivalenzkurve: Leistung über der Außentemperatur.</summary>
public readonly record struct BivalenzKurvenpunkt(double AussenC, double Leistung);
