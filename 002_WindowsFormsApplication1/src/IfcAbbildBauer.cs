using System;

namespace WindowsFormsApplication1;

/// <summary>Hilfen beim Bilden eines Abbilds aus Modelldateien.</summary>
internal static class IfcAbbildBauer
{
    /// <summary>
    /// Die Normalform einer GUID (36 Zeichen mit Bindestrichen, klein geschrieben), gleich ob die
    /// Datei sie mit Klammern, ohne Bindestriche oder in anderer Schreibung nennt; <c>null</c>, wo
    /// der Text keine GUID ist.
    /// </summary>
    internal static string? GuidNormalform(string? text)
        => Guid.TryParse(text?.Trim(), out var g) ? g.ToString("D") : null;
}
