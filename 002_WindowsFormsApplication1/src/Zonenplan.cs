using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Zonenplan eines Gebäudes: die Zonen als Arbeitsinstanzen (<see cref="Planzone"/>) und die
/// Räume mit der Zone, der sie zugeordnet sind. Die <see cref="Bilanz"/> fasst je Zone Räume,
/// Fläche und Beheizung zusammen.
/// </summary>
internal sealed class Zonenplan
{
    /// <summary>Die Zonen in ihrer Reihenfolge.</summary>
    internal List<Planzone> Zonen { get; } = new();

    /// <summary>Die Räume mit ihrer Zuordnung.</summary>
    internal List<Planraum> Raeume { get; } = new();

    /// <summary>Die Vorbelegung, deren Katalog die Profile der Zonen auflöst; ohne sie gilt die Vorgabe.</summary>
    internal Raumnutzungsvorbelegung Vorbelegung { get; set; }

    /// <summary>
    /// Je Zone (in der Reihenfolge der Zonen) die Zahl ihrer Räume und deren Fläche. Beheizt ist
    /// die Zone, wenn alle ihre Räume beheizt sind, unbeheizt, wenn keiner es ist; ohne Räume oder
    /// bei gemischten Räumen bleibt die Angabe leer.
    /// </summary>
    internal IReadOnlyList<Planbilanzzeile> Bilanz()
    {
        var liste = new List<Planbilanzzeile>(Zonen.Count);
        foreach (var zone in Zonen)
        {
            var raeume = Raeume.Where(r => string.Equals(r.Zone, zone.Schluessel, StringComparison.Ordinal)).ToList();
            bool? beheizt = raeume.Count == 0 ? null
                : raeume.All(r => r.Beheizt) ? true
                : raeume.Any(r => r.Beheizt) ? null
                : false;
            liste.Add(new Planbilanzzeile(zone.Schluessel, zone.Name, zone.Nutzung, beheizt,
                raeume.Count, raeume.Sum(r => r.FlaecheM2)));
        }
        return liste;
    }
}

/// <summary>Ein Raum im <see cref="Zonenplan"/>: Kennung, Schlüssel seiner Zone (leer ohne
/// Zuordnung), Fläche in m² und Heizungshaken.</summary>
internal sealed record Planraum(string Kennung, string Zone, double FlaecheM2, bool Beheizt);
