using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>Die Regeln, die Zonen eines Gebäudes miteinander koppeln.</summary>
internal static class Zonenkopplungsregeln
{
    /// <summary>Ein Luftstrom zwischen zwei Zonen (Volumenstrom in m³/h).</summary>
    internal sealed record Luftstromangabe(int IdZoneA, int IdZoneB, double Volumenstrom);

    /// <summary>
    /// Prüft die Luftströme gegen die Zonen des Gebäudes: jeder Strom verbindet zwei verschiedene
    /// bekannte Zonen und trägt einen endlichen Volumenstrom über 0. Die Meldung nennt den ersten
    /// Strom mit Einwand (von 1 an gezählt); <c>null</c> heißt ohne Einwand.
    /// </summary>
    internal static string? LuftstroemePruefen(IReadOnlyList<(int Id, string Bezeichner)> zonen, IEnumerable<Luftstromangabe> stroeme)
    {
        var bekannt = new HashSet<int>((zonen ?? Array.Empty<(int, string)>()).Select(z => z.Id));
        int nummer = 0;
        foreach (Luftstromangabe s in stroeme ?? Enumerable.Empty<Luftstromangabe>())
        {
            nummer++;
            if (s.IdZoneA == s.IdZoneB || !bekannt.Contains(s.IdZoneA) || !bekannt.Contains(s.IdZoneB))
                return string.Format(CultureInfo.CurrentCulture, Resource.SIMENG_G6_LUFTSTROM_ZONE, nummer);
            if (!(s.Volumenstrom > 0) || double.IsInfinity(s.Volumenstrom))
                return string.Format(CultureInfo.CurrentCulture, Resource.SIMENG_G6_LUFTSTROM_WERT, nummer, s.Volumenstrom);
        }
        return null;
    }
}
