namespace WindowsFormsApplication1;

/// <summary>
/// Die Sollwerte, mit denen eine Kalenderübertragung von Kühlen nach Heizen die Stunden belegt:
/// der Komfortsollwert für die genutzten Stunden und der Absenksollwert für die übrigen (NaN heißt
/// dort abgeschaltet), jeweils in °C.
/// </summary>
public sealed record Uebertragungswerte(double? Komfort, double? Absenkung);
