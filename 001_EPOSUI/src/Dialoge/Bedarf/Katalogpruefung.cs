/*
 * Immutable records for catalog check results; each rule record holds its list of
 * KatalogpruefsatzDaten entries alongside its counts and labels.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record KatalogpruefsatzDaten(
    string Art,
    int Id,
    string Name,
    string Ampel,
    string Text);

public sealed record KatalogpruefregelDaten(
    string Code,
    string Bereich,
    string Titel,
    int Treffer,
    int Grundmenge,
    string Ampel,
    IReadOnlyList<KatalogpruefsatzDaten> Saetze);
