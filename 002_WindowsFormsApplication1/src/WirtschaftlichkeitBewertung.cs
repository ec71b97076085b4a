namespace WindowsFormsApplication1;

/// <summary>
/// Bewertungsfälle je Strom- und Wirkungsgruppe, einheitlich für die Kosten- und die
/// Emissionskette des Berichts (WirtschaftBerechnungSpec §4.1.3, §4.4.2;
/// <c>BerichtsDaten.Bewertung</c>).
/// </summary>
public class WirtschaftlichkeitBewertung
{
}
