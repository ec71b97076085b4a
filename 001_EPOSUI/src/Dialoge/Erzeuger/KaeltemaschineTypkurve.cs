/*
 * Immutable record whose fields are all optional: one string, two integers and four doubles.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

public sealed record KaeltemaschineTypkurve(
    string? Typkennfeld, int? TeillastWegIndex,
    double? KurveA, double? KurveB, double? KurveC, double? KurveLastgradMin,
    int? VerdichterregelungIndex);
