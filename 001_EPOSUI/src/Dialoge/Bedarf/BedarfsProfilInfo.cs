/*
 * Immutable value record holding three strings and two optional doubles that default to null.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record BedarfsProfilInfo(
    string Name,
    string Beschreibung,
    string Typ,
    double? Vorlauf = null,
    double? Ruecklauf = null);
