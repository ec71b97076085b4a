using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Ergebnis der Prüfung einer einzelnen Regel.</summary>
public sealed record Regelpruefung(
    Regel4108 Regel, string Fundstelle, Regelstand Stand, Pruefgrund Grund,
    double? Wert, double? Grenze, int? Schicht, Fehlwert? Fehlwert, IReadOnlyList<Vorbehalt4108> Vorbehalte);
