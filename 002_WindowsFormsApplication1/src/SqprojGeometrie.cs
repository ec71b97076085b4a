namespace WindowsFormsApplication1;

/// <summary>Geometrie der Räume aus einer Projektdatei (SQPROJ).</summary>
internal static class SqprojGeometrie
{
    /// <summary>
    /// Der Grundriss eines Raumes aus seinem eigenen Umriss (<see cref="AbbildRaum.GrundrissM"/>) auf
    /// der tiefsten Höhe seiner Punkte, mit der Rechenhöhe des Raumes; null ohne brauchbaren Umriss
    /// oder ohne positive Höhe.
    /// </summary>
    internal static Raumgrundriss? Grundriss(SqprojGebaeudeAbbild abbild, AbbildRaum raum, string? geschossName, double? geschossM)
    {
        if (abbild == null || raum?.GrundrissM == null || raum.RechenhoeheM is not > 0)
            return null;
        Grundrissring ring = GebaeudeRaumgrundrisse.Ring(raum.GrundrissM);
        if (ring == null)
            return null;
        // Points without a height lie on the storey level, else on 0.
        double ebene = raum.GrundrissM.Min(p => p.Length > 2 ? p[2] : geschossM ?? 0.0);
        return Raumgrundriss.Bilden(raum.Kennung, string.IsNullOrWhiteSpace(raum.Name) ? null : raum.Name, geschossName, geschossM,
            raum.FlaecheM2, raum.VolumenM3, Umrissherleitung.KoerperBoden, new[] { ring }, ebene, raum.RechenhoeheM.Value,
            Array.Empty<Grundrissvermerk>(), false);
    }
}
