namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Ein Befund an einem Feld des Gebäudedialogs: der Anker des Felds, die Meldung, woher der Wert
/// stammt, der Ort (Bereich wie „gebaeude“, „zone“, „luft“) und die Zone, an der er steht.
/// </summary>
public sealed record AnlageFeldbefund(string Anker, string Meldung, string Woher, string Ort, int? ZoneId = null);
