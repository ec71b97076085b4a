namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein in der Gebäudedatei benannter Teil eines Körpers: zu welcher Körperart er gehört, seine Nummer
/// und Bezeichnung, dazu das Bauteil seiner Dreiecke mit Titel und Nummer.
/// </summary>
public sealed record GebaeudeAnsichtKoerpernennung(
    string Koerperart,
    int Nr,
    string Bezeichnung,
    string DreiecksbauteilTitel,
    int Dreiecksbauteilnummer);
