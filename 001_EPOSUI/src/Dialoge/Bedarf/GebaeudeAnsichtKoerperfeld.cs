namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Körperfeld der Dateikörper für die 3D-Ansicht: die Punkte, Dreiecke und Kanten aller Räume
/// als ein Bytefeld, das neben der Szene an das Modul geht, dazu die Bereiche darin je Raum
/// (<paramref name="Verzeichnis"/>) und je benanntem Bauteilkern (<paramref name="Bauteile"/>).
/// </summary>
/// <param name="Bytes">Die Geometrie aller Räume hintereinander.</param>
/// <param name="Verzeichnis">Je Raum seine Bereiche im Bytefeld.</param>
/// <param name="Bauteile">Je Bauteilkern seine Bereiche, mit Bauteil, Gruppe und Stufe.</param>
public sealed record GebaeudeAnsichtKoerperfeld(
    byte[] Bytes,
    IReadOnlyList<GebaeudeAnsichtKoerperfeldEintrag> Verzeichnis,
    IReadOnlyList<GebaeudeAnsichtKoerperfeldEintrag> Bauteile);
