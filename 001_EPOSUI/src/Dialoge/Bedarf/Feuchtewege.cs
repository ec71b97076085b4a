/*
 * Holds the callbacks that supply the current selection and compute FeuchtereiterDaten; the
 * KlimadatenMitFeuchte check is optional.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed class Feuchtewege
{
    public required Func<FeuchtewahlDaten> Wahl { get; init; }
    public required Func<FeuchteanfrageDaten, FeuchtereiterDaten> Rechnen { get; init; }
    public Func<bool>? KlimadatenMitFeuchte { get; init; }
}
