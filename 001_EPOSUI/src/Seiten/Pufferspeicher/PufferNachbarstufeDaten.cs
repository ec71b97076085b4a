/*
 * Immutable record of one size stage next to the recommendation; Abstand 0 marks the
 * recommendation itself.
 */
namespace EPOS.UI.Seiten.Pufferspeicher;

public sealed record PufferNachbarstufeDaten(
    int Abstand,
    double VolumenL,
    double MehrvolumenL,
    double? Deckungsgrad,
    double? StartsJeTag,
    int? StartsHeizperiode,
    double VerlustKwhJeJahr,
    string JazHinweis)
{
    public bool Empfehlung => Abstand == 0;
}
