namespace WindowsFormsApplication1;

/// <summary>
/// Die Umrisse der Räume eines Gebäudes. Ein Raum mit Grundriss nimmt dessen Ringe; sonst bilden
/// seine Bodengrenzen den Umriss, ersatzweise seine Deckengrenzen.
/// </summary>
internal sealed class Zonengeometrie
{
    /// <summary>Neigung [°], ab der eine Raumgrenze nach unten weist (Boden).</summary>
    internal const double NEIGUNG_BODEN_GRAD = 135.0;

    /// <summary>Neigung [°], bis zu der eine Raumgrenze nach oben weist (Decke).</summary>
    internal const double NEIGUNG_DECKE_GRAD = 45.0;

    internal IReadOnlyList<Raumumriss> Raeume { get; init; } = Array.Empty<Raumumriss>();

    /// <summary>
    /// Bildet je Raum des Eingangs den Umriss; ein Raum ohne Grundriss und ohne brauchbare Boden-
    /// oder Deckengrenze bleibt ohne.
    /// </summary>
    internal static Zonengeometrie AusRaumgrenzen(Umrisseingang eingang)
    {
        var raeume = new List<Raumumriss>();
        foreach (Umrissraum raum in eingang?.Raeume ?? new List<Umrissraum>())
        {
            Raumumriss? umriss = raum == null ? null : AusGrundrissen(raum) ?? AusGrenzen(raum);
            if (umriss != null)
                raeume.Add(umriss);
        }
        return new Zonengeometrie { Raeume = raeume };
    }

    /// <summary>Der Umriss aus dem ersten Grundriss des Raumes mit Ringen; null ohne einen solchen.</summary>
    private static Raumumriss? AusGrundrissen(Umrissraum raum)
    {
        Raumgrundriss? g = raum.Grundrisse?.FirstOrDefault(x => x != null && x.Ringe.Count > 0);
        if (g == null)
            return null;
        return new Raumumriss
        {
            RaumKennung = raum.Kennung,
            Polygone = g.Ringe.Select(r => new Raumumriss.Polygon(null,
                r.PunkteM.Select(p => new[] { p[0], p[1], g.EbeneM }).ToList(), g.EbeneM)).ToList(),
            Herkunft = g.Herkunft,
            Herleitung = g.Herleitung,
            HoeheM = g.HoeheM > 0 ? g.HoeheM : null,
            AusGrundriss = true,
        };
    }

    /// <summary>
    /// Der Umriss aus den Raumgrenzen: die Bodengrenzen, ohne solche die Deckengrenzen. Die Höhe ist
    /// der Abstand von Boden- und Deckenebene, wo es beide gibt, sonst die Höhe des Raumes.
    /// </summary>
    private static Raumumriss? AusGrenzen(Umrissraum raum)
    {
        var flaechen = (raum.Grenzen ?? Array.Empty<AbbildGrenze>())
            .Where(g => g?.RandpunkteM != null && g.RandpunkteM.Count >= 3 && Neigung(g).HasValue)
            .ToList();
        var boden = flaechen.Where(g => Neigung(g) >= NEIGUNG_BODEN_GRAD).ToList();
        var decke = flaechen.Where(g => Neigung(g) <= NEIGUNG_DECKE_GRAD).ToList();
        if (boden.Count == 0 && decke.Count == 0)
            return null;
        double? hoehe = raum.HoeheM > 0 ? raum.HoeheM : null;
        // Floor at 0.2 and ceiling at 3.0 give 2.8, whatever height the room carries.
        if (boden.Count > 0 && decke.Count > 0 && decke.Max(Ebene) - boden.Min(Ebene) is double gemessen && gemessen > 0)
            hoehe = gemessen;
        var gewaehlt = boden.Count > 0 ? boden : decke;
        return new Raumumriss
        {
            RaumKennung = raum.Kennung,
            Polygone = gewaehlt.Select(g => new Raumumriss.Polygon(g, g.RandpunkteM!, Ebene(g))).ToList(),
            Herkunft = Geometrieherkunft.Raumgrenzen,
            Herleitung = boden.Count > 0 ? Umrissherleitung.KoerperBoden : Umrissherleitung.Decke,
            HoeheM = hoehe,
            AusGrundriss = false,
        };
    }

    /// <summary>Die Neigung der Grenze [°]: die angegebene, sonst aus der Normale; null ohne beide.</summary>
    private static double? Neigung(AbbildGrenze g)
    {
        if (g.NeigungGrad.HasValue)
            return g.NeigungGrad;
        if (g.Normale is not { Length: >= 3 } n)
            return null;
        double l = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
        return l > 1e-12 ? Math.Acos(Math.Clamp(n[2] / l, -1, 1)) * 180 / Math.PI : null;
    }

    /// <summary>Die Höhe der Ebene einer Grenze [m]: das Mittel der z-Werte ihrer Punkte.</summary>
    private static double Ebene(AbbildGrenze g) => g.RandpunkteM!.Average(p => p.Length > 2 ? p[2] : 0.0);
}
