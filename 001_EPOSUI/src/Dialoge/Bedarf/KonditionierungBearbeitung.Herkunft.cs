using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung: die Zählung der übernommenen Herkunft (aus der Vorlage gesetzt,
/// seither von Hand geändert) und ob hier gekühlt wird.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Wie viele der von der Vorlage gesetzten Werte noch aus ihr stammen; 0 ohne übernommene Vorlage.</summary>
    public int HerkunftGesetzt => Herkunftsstand is { } h ? h.Gesetzt.Count(a => !_vonHand.Contains(a)) : 0;

    /// <summary>Wie viele der von der Vorlage gesetzten Werte seither von Hand geändert sind (die Abweichungen
    /// von der Vorlage); 0 ohne übernommene Vorlage.</summary>
    public int HerkunftVonHand => Herkunftsstand is { } h ? h.Gesetzt.Count(_vonHand.Contains) : 0;

    /// <summary>Ob hier gekühlt wird: in der Zone ihr eigener Schalter, ohne ihn (und am Gebäude) der des Gebäudes.</summary>
    public bool KuehlungAktivHier => Zone?.KuehlungAktiv ?? Arbeit.Stand.KuehlungAktiv;
}
