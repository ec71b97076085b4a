using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Berechnungsspalten einer gerechneten Einheit.
/// </summary>
internal sealed class AbbildErgebnis
{
    /// <summary>
    /// Jahres-Heizenergiebedarf in kWh (KENWJAHRHEIZ).
    /// </summary>
    public double? EnergieKWh { get; set; }

    /// <summary>
    /// Höchste maßgebende Heizlast in W (KENGLASTHEIZ).
    /// </summary>
    public double? HeizlastW { get; set; }

    /// <summary>
    /// Mitteltemperatur in °C (KENTEMPMITTEL).
    /// </summary>
    public double? MitteltemperaturC { get; set; }

    public double? KaeltebedarfKWh { get; set; }

    /// <summary>
    /// Höchste Kältelast in W.
    /// </summary>
    public double? KaeltelastW { get; set; }

    public DateTime Beginn { get; set; }

    /// <summary>
    /// Cooling counts as calculated when either cooling value is present, even if the other one is
    /// null.
    /// </summary>
    public bool MitKaelte => KaeltebedarfKWh.HasValue || KaeltelastW.HasValue;

    public DateTime? Rechenzeitpunkt { get; set; }

    public string? Wetterdatensatz { get; set; }
}
