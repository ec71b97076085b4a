namespace WindowsFormsApplication1;

/// <summary>
/// Fensterkennwerte: der g-Wert ist der solare Gesamtenergiedurchlassgrad,
/// der Rahmenanteil der Anteil des Rahmens am Fenster (je <c>null</c>, wenn
/// nicht vorgegeben).
/// </summary>
public readonly record struct Fensterwerte(double? GWert, double? Rahmenanteil);
