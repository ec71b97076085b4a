using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kopf eines Projektpakets, wie er vor dem Import gelesen wird: die Datei, das
    /// Quellprojekt, Exportdatum und Schemastand, die Kennung des Projekts in der Quelle (0, wenn
    /// unbekannt), die mitgeführten Varianten, das Quellprojekt des Stammes (bei einer Variante)
    /// und ein Lesefehler.
    /// </summary>
    public sealed record Paketkopf(
        string Datei,
        string Quellprojekt,
        string Exportdatum,
        int Schemastand,
        int QuellId,
        IReadOnlyList<string> Varianten,
        string StammQuelle,
        string Fehler);
}
