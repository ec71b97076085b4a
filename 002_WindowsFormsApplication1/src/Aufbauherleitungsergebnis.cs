/*
 * An immutable record of one derivation result, set through init-only properties, whose two
 * computed properties read from Kennwerte.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Ergebnis der Herleitung für einen Aufbau: Kennwerte, U-Werte, Vergleichswert, Abweichung und Bewertung.</summary>
public sealed record Aufbauherleitungsergebnis
{
    public BauteilaufbauKennwerte? Kennwerte{get;init;}
    /// <summary>
    /// Defaults to an empty array, so a result built without rows still gives a list to iterate.
    /// </summary>
    public IReadOnlyList<Aufbauherleitungszeile> Zeilen{get;init;}=Array.Empty<Aufbauherleitungszeile>();
    public string? Randbedingung{get;init;}
    public string? Bauteilart{get;init;}
    public bool Hinterlueftet{get;init;}
    public double? Kapazitaet_KJM2K{get;init;}
    public double? KapazitaetRaumseitig_KJM2K{get;init;}
    public Daemmlage Daemmlage{get;init;}
    public double? RSiQuelle_M2KW{get;init;}
    public double? RSeQuelle_M2KW{get;init;}
    public double? UMitQuellUebergaengen_WM2K{get;init;}
    public double? UVergleich_WM2K{get;init;}
    public Vergleichsquelle Vergleichsquelle{get;init;}
    public double? Abweichung{get;init;}
    public Herleitungsampel Ampel{get;init;}
    /// <summary>
    /// Is false when Kennwerte is null or its U_WM2K is null.
    /// </summary>
    public bool Gerechnet=>Kennwerte?.U_WM2K!=null;
    /// <summary>
    /// Falls back to an empty string when Kennwerte or its Grund is null.
    /// </summary>
    public string Grund=>Kennwerte?.Grund??"";
}
