namespace WindowsFormsApplication1;

/// <summary>
/// Der Grundriss eines Gebäudes aus seinen Raumgrenzen: je Raum seine Grenzen, Grundrisse und
/// Höhe, zu Raumumrissen gebildet (<see cref="Zonengeometrie.AusRaumgrenzen"/>).
/// </summary>
internal static class GebaeudeGrundriss
{
    /// <summary>
    /// Die Zonengeometrie des Gebäudes an <paramref name="index"/>. Gespeicherte
    /// <paramref name="grundrisse"/> (nach Quellkennung) gehen den Raumgrenzen ihres Raumes vor;
    /// <paramref name="koerper"/> (nach Raumkennung) ersetzen die Körper der Datei. Ein ungültiger
    /// Index gibt eine leere Geometrie.
    /// </summary>
    internal static Zonengeometrie Bilden(GebaeudeAbbild abbild, int index, IReadOnlyList<Raumgrundriss>? grundrisse,
        IReadOnlyDictionary<string, Dateikoerper>? koerper)
    {
        var eingang = new Umrisseingang();
        if (abbild == null || index < 0 || index >= abbild.Gebaeude.Count)
            return Zonengeometrie.AusRaumgrenzen(eingang);
        AbbildGebaeude gebaeude = abbild.Gebaeude[index];
        // Boundaries of every component and opening, grouped by the room they bound.
        var grenzen = gebaeude.Bauteile.Where(b => b != null)
            .SelectMany(b => b.Grenzen.Concat(b.Oeffnungen.Where(o => o != null).SelectMany(o => o.Grenzen)))
            .Where(x => x?.RaumKennung != null)
            .GroupBy(x => x.RaumKennung, StringComparer.Ordinal)
            .ToDictionary(x => x.Key, x => (IReadOnlyList<AbbildGrenze>)x.ToList(), StringComparer.Ordinal);
        var plaene = (grundrisse ?? Array.Empty<Raumgrundriss>()).Where(g => g != null && !string.IsNullOrEmpty(g.Quellkennung))
            .GroupBy(g => g.Quellkennung, StringComparer.Ordinal)
            .ToDictionary(x => x.Key, x => (IReadOnlyList<Raumgrundriss>)x.ToList(), StringComparer.Ordinal);
        var gesehen = new HashSet<string>(StringComparer.Ordinal);
        foreach (AbbildRaum raum in gebaeude.Raeume)
        {
            // A repeated room id keeps only the first room.
            if (raum == null || string.IsNullOrEmpty(raum.Kennung) || !gesehen.Add(raum.Kennung))
                continue;
            eingang.Raeume.Add(new Umrissraum
            {
                Kennung = raum.Kennung,
                Name = string.IsNullOrWhiteSpace(raum.Name) ? raum.Kennung : raum.Name.Trim(),
                GeschossKennung = raum.GeschossKennung ?? "",
                FlaecheM2 = raum.FlaecheM2,
                VolumenM3 = raum.VolumenM3,
                HoeheM = raum.RechenhoeheM ?? 0,
                Grundrisse = plaene.TryGetValue(Quellkennung.Kuerzen(raum.Kennung), out var plan) ? plan : Array.Empty<Raumgrundriss>(),
                Grenzen = grenzen.TryGetValue(raum.Kennung, out var eigene) ? eigene : Array.Empty<AbbildGrenze>(),
                Koerper = koerper != null && koerper.TryGetValue(raum.Kennung, out Dateikoerper? k) ? k : raum.Koerper,
            });
        }
        return Zonengeometrie.AusRaumgrenzen(eingang);
    }
}
