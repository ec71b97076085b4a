/*
 * Immutable record pairing an Id and Name with an integer Zeitraeume.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record FeriengebaeudeEintrag(int Id, string Name, int Zeitraeume);
