/*
 * Holds the outcome of a calculation run for one zone, plus two immutable records for a summary
 * row and a zone reference. The result's setters are internal, so only code in the same assembly
 * fills it. Numbers start as NaN, and arrays and strings start as null-forgiven placeholders.
 */
namespace WindowsFormsApplication1;

public sealed class Normlauf4108Ergebnis
{
    public bool Erfolgreich { get; internal set; }
    /// <summary>Warum die Rechnung nicht einmal anlief.</summary>
    public string? Abbruch { get; internal set; }
    public bool Nichtwohnen { get; internal set; }
    /// <summary>
    /// NaN rather than 0 marks a value not yet computed; arithmetic with NaN stays NaN, and every
    /// comparison with it is false.
    /// </summary>
    public double FlaecheM2 { get; internal set; } = double.NaN;
    public double VolumenM3 { get; internal set; } = double.NaN;
    public double HeizsollwertC { get; internal set; } = double.NaN;
    public double LastNennwertW { get; internal set; } = double.NaN;
    /// <summary>
    /// null! only silences nullable warnings; the array stays null until something assigns it.
    /// </summary>
    public double[] OperativeTemperaturC { get; internal set; } = null!;
    public double[] RaumlufttemperaturC { get; internal set; } = null!;
    public int IdKlimaregionNorm { get; internal set; }
    public string Region { get; internal set; } = null!;
    public string? Nachtlueftung { get; internal set; }
    public double? NachtluftwechselH { get; internal set; }
    public int SommerlueftungsstundenH { get; internal set; }
    public int? NachtauskuehlstundenH { get; internal set; }
    public IReadOnlyList<double> Lueftungswoche { get; internal set; } = null!;
    public string Zonenname { get; internal set; } = null!;
    public string Gebaeudename { get; internal set; } = null!;
    public int[] SonnenschutzJeStunde { get; internal set; } = null!;
    /// <summary>
    /// Both lists default to empty arrays, so callers can enumerate them even when they were never
    /// assigned.
    /// </summary>
    public IReadOnlyList<Normlauf4108Fenster> Fenster { get; internal set; } = Array.Empty<Normlauf4108Fenster>();
    public IReadOnlyList<Modellbefund> Befunde { get; internal set; } = Array.Empty<Modellbefund>();
    public Normlauf4108Zeile? Zeile { get; internal set; }
    public Normlauf4108Eingabe? Eingabe { get; internal set; }
}

/// <summary>
/// Positional record: equality compares all fields by value, and the init-only properties cannot be
/// reassigned after construction.
/// </summary>
public sealed record Normlauf4108Zeile(
    int IdProjekt, int IdZone, string Sommerklimaregion, double BezugswertC,
    double UebertemperaturKh, int Stunden0H, int Stunden2H, int Stunden4H, double GrenzwertKh,
    bool Bestanden, double LuftwechselGrundH, string Zeitstempel, string Programmfassung,
    long RechenzeitMs);

public sealed record Normlauf4108Zone(int IdZone, string Bezeichnung, int IdGebaeude, string Gebaeudename);
