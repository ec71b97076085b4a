using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Simulationsbilder, die der Bericht führt, nach ihrem Schlüssel. Der Bericht setzt sie; bis
/// dahin führt er keines, und die Bildkarten der Oberfläche tragen kein Vorlagenfeld.
/// </summary>
public static partial class Berichtsbilder
{
    private static Dictionary<string, Simulationsberichtsbild> _nachSchluessel =
        new Dictionary<string, Simulationsberichtsbild>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Setzt die Bilder des Berichts; gibt es einen Schlüssel zweimal (ohne Rücksicht auf Groß- und
    /// Kleinschreibung), gilt das erste. Bilder ohne Schlüssel fallen weg.
    /// </summary>
    public static void Setzen(IEnumerable<Simulationsberichtsbild> bilder)
    {
        var index = new Dictionary<string, Simulationsberichtsbild>(StringComparer.OrdinalIgnoreCase);
        foreach (var bild in bilder ?? Array.Empty<Simulationsberichtsbild>())
        {
            if (bild == null || string.IsNullOrWhiteSpace(bild.Schluessel)) continue;
            index.TryAdd(bild.Schluessel.Trim(), bild);
        }
        _nachSchluessel = index;
    }

    /// <summary>
    /// Das Simulationsbild des Berichts zum Bildschlüssel (Groß- und Kleinschreibung und Leerraum
    /// außen zählen nicht); <c>null</c>, wenn der Bericht keines dazu führt.
    /// </summary>
    public static Simulationsberichtsbild? SimulationsbildZu(string? bild)
    {
        if (string.IsNullOrWhiteSpace(bild)) return null;
        return _nachSchluessel.TryGetValue(bild.Trim(), out var sb) ? sb : null;
    }
}
