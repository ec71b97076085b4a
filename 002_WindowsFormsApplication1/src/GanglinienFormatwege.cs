using System;
using System.Threading.Tasks;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Wege einer Gangliniendatei je Format: Erkennen und Vorschau.
/// </summary>
public sealed class GanglinienFormatwege
{
    /// <summary>Erkunden: Kopf, Wertezahl, Jahrvorschlag.</summary>
    public Func<string, GanglinienImportFormat, Task<GanglinienVorschau>> Erkennen { get; init; } = null!;

    /// <summary>Vorschau mit Werten und Prüfbericht.</summary>
    public Func<string, GanglinienImportOptionen, GanglinienImportFormat, Task<GanglinienVorschau>> Vorschau { get; init; } = null!;

    /// <summary>Der Kernweg auf die Datei (<see cref="GanglinienDatei"/>).</summary>
    public static GanglinienFormatwege Kern() => new()
    {
        Erkennen = (pfad, format) => Task.FromResult(GanglinienDatei.Erkenne(pfad, format)),
        Vorschau = (pfad, o, format) => Task.FromResult(GanglinienDatei.Vorschau(pfad, o, format))
    };
}

/// <summary>
/// Das Ergebnis einer formatgeführten Wertereihendatei: die Reiheoptionen, die Probe und ihr
/// Prüfungsgrund. Hat die Prüfung abgelehnt, ist es nicht erfolgreich und <see cref="Werte"/> ist leer.
/// </summary>
public sealed record GanglinienFormatErgebnis(GanglinienImportOptionen Optionen, GanglinienProbe Probe, string Grund)
{
    /// <summary>
    /// A non-empty reason rejects even a successful probe, and a null probe also counts as failure.
    /// </summary>
    public bool Erfolgreich => Probe is { Erfolgreich: true } && string.IsNullOrEmpty(Grund);
    /// <summary>
    /// A rejected result exposes an empty array, never the probe's values.
    /// </summary>
    public double[] Werte => Erfolgreich ? Probe.Werte : Array.Empty<double>();
}
