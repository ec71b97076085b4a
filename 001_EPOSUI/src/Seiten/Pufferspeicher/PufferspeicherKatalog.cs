/*
 * Declares immutable value records; PufferUebernahmeDaten needs only Neu and Bezeichner, and the
 * rest take defaults, for example Katalogsatz true and IdStamm null.
 */
namespace EPOS.UI.Seiten.Pufferspeicher;

public sealed record PufferKatalogkandidatDaten(
    int Id,
    string Bezeichner,
    double VolumenL,
    string Bauform,
    double? VerlustKwhJeTag,
    bool Vorschlag);
public sealed record PufferUebernahmeDaten(
    bool Neu,
    string Bezeichner,
    bool Katalogsatz = true,
    bool SperrprofilSchreiben = false,
    int? IdStamm = null,
    bool Nachrangschwelle = false,
    bool KaelteBetriebsfelder = false);

/// <summary>
/// Records compare by value, so two results with equal Erfolg, Text and IdPuffer count as equal.
/// </summary>
public sealed record PufferUebernahmeErgebnis(
    bool Erfolg,
    string Text,
    int IdPuffer);
