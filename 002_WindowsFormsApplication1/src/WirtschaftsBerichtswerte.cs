namespace WindowsFormsApplication1;

/// <summary>
/// Energieträger- und Betriebskosten eines Berichts, im Projektbezug einmal geladen
/// (<c>BerichtsDaten.Wirtschaft</c>).
/// </summary>
public class WirtschaftsBerichtswerte
{
}
