using System;

namespace PELLABEX.Kern;

/// <summary>Das Profil des Gebäude-Exports: wie Schlüssel und Muster verglichen werden.</summary>
internal static class GebaeudeExportProfil
{
    /// <summary>
    /// Der Text in Vergleichsform: ohne Rand, klein geschrieben (kulturunabhängig), Leerraum im
    /// Innern zu je einem Leerzeichen zusammengezogen; null wird leer.
    /// </summary>
    internal static string Normieren(string text)
        => string.Join(" ", (text ?? "").ToLowerInvariant()
            .Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
}
