/*
 * Immutable record holding a name and two optional numbers, each possibly null.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

public sealed record KaeltemaschineAuskunftEingabe(string Name, double? AussenC, double? LastgradProzent);
