/*
 * Defines immutable records for curve points, text lines and per-Lader rows, plus one mutable
 * class that gathers them into a single result. Its list properties default to empty arrays, so it
 * can be enumerated without null checks.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Pufferspeicher;

public sealed record PufferKurvenpunktDaten(double LeistungKw, double VolumenL);
public sealed record PufferLadersatzDaten(string Text, bool Bemessend, bool Pruefzeile);

/// <summary>
/// One row per Lader, where each of the three Kk values and EmpfehlungL may be null independently.
/// </summary>
public sealed record PufferKaelteSatzDaten(
    string Lader,
    double? Kk1L,
    double? Kk2L,
    double? Kk3L,
    double? EmpfehlungL,
    string Bemessend,
    bool IstBemessend,
    IReadOnlyList<string> Wege,
    IReadOnlyList<string> Hinweise)
;

public sealed class PufferKaelteDaten
{
    public string Zustand { get; set; } = "";
    public string Reihenherkunft { get; set; } = "";
    public string Schwellenherkunft { get; set; } = "";
    public double SpitzeKw { get; set; }
    public double MittlereLastKw { get; set; }
    public int Kuehltage { get; set; }
    public int SperrdauerH { get; set; }
    public double FreieLadeleistungKw { get; set; }
    public double EntladeleistungMinKw { get; set; }
    /// <summary>
    /// The two window hours are separate nullables, and the class sets no rule tying them together.
    /// </summary>
    public int? LadefensterVonH { get; set; }
    public int? LadefensterBisH { get; set; }
    /// <summary>
    /// These results stay null until set, while the plain doubles above default to zero.
    /// </summary>
    public double? VolumenL { get; set; }
    public double? KapazitaetKwh { get; set; }
    public double? StundenMittlererLast { get; set; }
    public IReadOnlyList<PufferKaelteSatzDaten> Saetze { get; set; } = Array.Empty<PufferKaelteSatzDaten>();
    public string Spreizung { get; set; } = "";
    public string Waermeeintrag { get; set; } = "";
    public string Leistungen { get; set; } = "";
    public string Betrieb { get; set; } = "";
    public IReadOnlyList<string> Nachbarstufen { get; set; } = Array.Empty<string>();
    /// <summary>
    /// Each point pairs a power in kW with a volume in litres.
    /// </summary>
    public IReadOnlyList<PufferKurvenpunktDaten> Kurve { get; set; } = Array.Empty<PufferKurvenpunktDaten>();
    public string Katalog { get; set; } = "";
    public IReadOnlyList<string> Hinweise { get; set; } = Array.Empty<string>();
}
