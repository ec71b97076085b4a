using System;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Probelauf einer Gangliniendatei mit den eingestellten Optionen: die gelesenen Werte, ob die
/// Probe gelang (sonst mit Grund), eine Kurzzeile, die Kennzahlen als Text und das Bild der Reihe.
/// </summary>
public sealed class GanglinienProbe
{
    /// <summary>Die Probe lieferte eine brauchbare Reihe.</summary>
    public bool Erfolgreich { get; init; }

    /// <summary>Warum die Probe abgelehnt wurde; leer, wenn sie gelang oder kein eigener Grund vorliegt.</summary>
    public string Grund { get; init; } = "";

    /// <summary>Die gelesenen Werte der Reihe.</summary>
    public double[] Werte { get; init; } = Array.Empty<double>();

    /// <summary>Wie viele Datenzeilen ab der Startzeile gelesen wurden.</summary>
    public int ZeilenAbStart { get; init; }

    /// <summary>Kurzzeile zur Probe (Zeilen, Werte, Zeitraum).</summary>
    public string Zeile { get; init; } = "";

    /// <summary>Die Kennzahlen der Reihe als Text; leer, wenn keine vorliegen.</summary>
    public string Kennzahlen { get; init; } = "";

    /// <summary>Das Bild der Reihe; null ohne Werte.</summary>
    public Zeichenmodell? Modell { get; init; }
}
