using WindowsFormsApplication1;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dienste;

/// <summary>
/// Ein Ort in der App, an dem ein Platzhalter zu sehen ist: das Element, ob er dort lesend steht
/// und ob der Ort im Assistenten liegt.
/// </summary>
public sealed record Vorlagenfeldort(string Element, bool Lesend = true, bool Assistent = false);

/// <summary>
/// Die Platzhalter der Bilder, die die Oberfläche selbst benennt, und ihre Orte in der App: die
/// Simulationsbilder des Berichts (an den Bildkarten der Ergebnisreiter) und die Bilder des
/// Energievergleichs (je Gruppe an der Ergebnisgrafik der Übersicht).
/// </summary>
public static class Vorlagenfeldorte
{
    /// <summary>Vorsatz der Platzhalter der Simulationsbilder (wie <see cref="Simulationsberichtsbild.Katalogschluessel"/>).</summary>
    private const string SIMULATIONSBILD = "stand.bild.simulation.";

    /// <summary>Vorsatz der Platzhalter der Energievergleichsbilder, je Gruppe.</summary>
    private const string ENERGIEVERGLEICHSBILD = "bild.energievergleich.";

    /// <summary>Der Platzhalter des Simulationsbilds zum Bildschlüssel; leer, wenn der Bericht keines führt.</summary>
    public static string Simulationsbild(string? bild) =>
        Berichtsbilder.SimulationsbildZu(bild)?.Katalogschluessel ?? "";

    /// <summary>Der Platzhalter des Energievergleichsbilds einer Gruppe; leer ohne Gruppe.</summary>
    public static string Energievergleichsbild(string? gruppe) =>
        string.IsNullOrWhiteSpace(gruppe) ? "" : ENERGIEVERGLEICHSBILD + gruppe.Trim().ToLowerInvariant();

    /// <summary>
    /// Die Orte eines Platzhalters (ohne oder mit Klammern): ein Simulationsbild, das der Bericht
    /// führt, steht an seiner Bildkarte, ein Energievergleichsbild an der Ergebnisgrafik; jeder
    /// andere Platzhalter hat hier keinen Ort.
    /// </summary>
    public static IReadOnlyList<Vorlagenfeldort> Finde(string? schluessel)
    {
        var s = (schluessel ?? "").Trim();
        if (s.StartsWith("{{", StringComparison.Ordinal) && s.EndsWith("}}", StringComparison.Ordinal) && s.Length > 4)
            s = s[2..^2].Trim();
        if (s.StartsWith(SIMULATIONSBILD, StringComparison.OrdinalIgnoreCase)
            && Berichtsbilder.SimulationsbildZu(s[SIMULATIONSBILD.Length..]) != null)
            return new[] { new Vorlagenfeldort(R.VF_ORT_SIMULATIONSBILD) };
        if (s.StartsWith(ENERGIEVERGLEICHSBILD, StringComparison.OrdinalIgnoreCase) && s.Length > ENERGIEVERGLEICHSBILD.Length)
            return new[] { new Vorlagenfeldort(R.VF_ORT_ENERGIEVERGLEICH) };
        return Array.Empty<Vorlagenfeldort>();
    }
}
