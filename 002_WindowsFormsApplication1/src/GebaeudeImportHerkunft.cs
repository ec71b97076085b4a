using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was der Import über seine Erkennung hinaus vorbereitet hat --
    /// der Quellsatz, die Paarung der Körper und Flächen, der eingelesene
    /// Bauteilvorschlag, die Baustoffzuordnung zu den erkannten
    /// Materialschichten, die Gebäude-Ansicht der Zonen, die Raumgrundrisse,
    /// das Gebäudeprofil und der gelesene Bauteilflächensatz.
    /// </summary>
    internal sealed record GebaeudeImportHerkunft(
        GebaeudeQuelle Quelle,
        IReadOnlyList<GebaeudeQuellzuordnung> Paarungen,
        GebaeudeBauteilvorschlag? Vorschlag = null,
        IReadOnlyDictionary<string, int?>? Baustoffzuordnungen = null,
        Zonenkonditionierung? Gebaeudekonditionierung = null,
        IReadOnlyList<Raumgrundriss>? Raumgrundrisse = null,
        Planprofil? Gebaeudeprofil = null,
        Bauteilflaechensatz? Bauteilflaechen = null);
}
