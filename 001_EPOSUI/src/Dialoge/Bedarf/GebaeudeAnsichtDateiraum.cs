namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Raum, wie die Gebäudeansicht seinen Körper zeigt: der Raum, woher sein Körper stammt, der
/// Dateikörper (nur im Dateimodus) und das Prisma aus den Daten der Ansicht.
/// </summary>
public sealed partial record GebaeudeAnsichtDateiraum(
    GebaeudeAnsichtRaum Raum,
    Koerperherkunft Herkunft,
    GebaeudeAnsichtDateikoerper? Datei,
    GebaeudeAnsichtKoerper? Prisma);
