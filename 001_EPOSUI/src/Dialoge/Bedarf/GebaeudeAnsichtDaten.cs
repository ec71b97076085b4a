namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Punkt des 3D-Baukörpers in seiner X/Y-Lage.
/// </summary>
/// <param name="X">X-Koordinate.</param>
/// <param name="Y">Y-Koordinate.</param>
public readonly record struct GebaeudeAnsichtPunkt(double X, double Y);

/// <summary>
/// Ein Raum der 3D-Ansicht.
/// </summary>
/// <param name="Kennung">Schlüssel des Raumes.</param>
/// <param name="Name">Bezeichnung des Raumes.</param>
/// <param name="Zone">Zone des Raumes.</param>
/// <param name="Beheizt">Gibt an, ob der Raum beheizt ist.</param>
/// <param name="Schematisch">Gibt an, ob der Raum nur schematisch dargestellt wird.</param>
/// <param name="Flaeche">Fläche des Raumes als Text.</param>
/// <param name="Polygone">X/Y-Umläufe des Raumes.</param>
public sealed record GebaeudeAnsichtRaum(string Kennung, string Name, string Zone,
    bool Beheizt, bool Schematisch, string Flaeche,
    IReadOnlyList<IReadOnlyList<GebaeudeAnsichtPunkt>> Polygone)
{
    public bool AusDateikoerper { get; init; }
    /// <summary>Höhe des Raumes in m; <c>null</c>, wenn nicht bekannt.</summary>
    public double? HoeheM { get; init; }
    /// <summary>
    /// Area in m² as a number, unlike the text in Flaeche; null when not known.
    /// </summary>
    public double? FlaecheM2 { get; init; }
}

/// <summary>
/// MinX to MaxY give the bounding box of the storey in the same X/Y coordinates as the room
/// polygons.
/// </summary>
public sealed record GebaeudeAnsichtGeschoss(string Kennung, string Name, bool Schematisch,
    double MinX, double MinY, double MaxX, double MaxY,
    IReadOnlyList<GebaeudeAnsichtRaum> Raeume);
