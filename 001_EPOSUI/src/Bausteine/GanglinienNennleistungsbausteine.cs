/*
 * Two immutable records: a suggested kWp with its peak and source flag, and a write outcome.
 */
namespace EPOS.UI.Bausteine;

public sealed record GanglinienNennleistungsvorschlag(
    double? VorschlagKwp,
    bool AusDateikopf,
    double SpitzeKw);

public sealed record GanglinienNennleistungsschrieb(
    bool Erfolgreich,
    string Meldung,
    string Hinweis);
