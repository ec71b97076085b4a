namespace WindowsFormsApplication1;

/// <summary>
/// Der Umriss eines Raumes in der <see cref="Zonengeometrie"/>: seine Polygone auf ihrer Ebene, wie
/// er hergeleitet ist und woher die Geometrie stammt.
/// </summary>
internal sealed class Raumumriss
{
    /// <summary>Ein Polygon des Umrisses: die Punkte (x, y, z) in m, die Raumgrenze, aus der es
    /// stammt (null aus einem Grundriss), und die Höhe seiner Ebene [m].</summary>
    internal sealed record Polygon(AbbildGrenze? Quelle, IReadOnlyList<double[]> Punkte, double? EbeneM);

    internal string RaumKennung { get; init; } = "";

    internal IReadOnlyList<Polygon> Polygone { get; init; } = Array.Empty<Polygon>();

    internal Geometrieherkunft Herkunft { get; init; }

    internal Umrissherleitung Herleitung { get; init; }

    /// <summary>Lichte Höhe [m]; null, wo sie sich nicht bestimmen lässt.</summary>
    internal double? HoeheM { get; init; }

    /// <summary>Der Umriss stammt aus einem gespeicherten Grundriss, nicht aus den Raumgrenzen.</summary>
    internal bool AusGrundriss { get; init; }
}
