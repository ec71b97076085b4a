namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Fläche und Dreieckzahl einer Randgruppe in der Gebäudeansicht.</summary>
/// <param name="Gruppe">Die Randgruppe.</param>
/// <param name="FlaecheM2">Die Fläche der Gruppe in m².</param>
/// <param name="DreieckZahl">Die Zahl der Dateikörper-Dreiecke der Gruppe.</param>
public sealed record GebaeudeAnsichtFlaechengruppe(Randgruppe Gruppe, double FlaecheM2, int DreieckZahl);
