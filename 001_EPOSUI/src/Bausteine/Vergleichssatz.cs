using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Satz im Vergleich der Zweispaltenauswahl: woher er kommt, sein Name und seine Werte als
/// Paare aus Feldname (mit Einheit) und Anzeigewert, in der Reihenfolge des Blatts.
/// </summary>
public sealed partial record Vergleichssatz(Satzmarke Marke, string Name, IReadOnlyList<(string Feld, string Wert)> Werte)
{
    /// <summary>Die Herkunft im Wortlaut des Spaltenkopfs.</summary>
    public string Herkunftstext => Marke switch
    {
        Satzmarke.Projektsatz => R.AUSWAHL_VERGLEICH_HERKUNFT_PROJEKT,
        Satzmarke.Katalogsatz => R.AUSWAHL_VERGLEICH_HERKUNFT_KATALOG,
        _ => "",
    };
}
