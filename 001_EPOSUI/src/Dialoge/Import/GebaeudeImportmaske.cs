/*
 * Immutable records that describe a building import: the source file's header, the progress band's
 * counts, and the read result that bundles the header with building names and messages.
 */
using EPOS.UI.Dialoge.Bedarf;
namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Weg defaults to Datei, so callers pass it only for other import routes.
/// </summary>
public sealed record GebaeudeImportKopf(string Dateiname, string Format, string Schema, string Groesse, string Zonenregel, GebaeudeImportWeg Weg = GebaeudeImportWeg.Datei, string? Modellansicht = null, string? Pruefsumme = null);

public sealed record GebaeudeImportband(bool Gelesen, string Datei, string Projektdatei, int Raeume, int Flaechen, int Luecken, bool Laeuft = false, string? Sperre = null, int Lesung = 0, Lueckenzaehler? Lueckenzahl = null);

public sealed record GebaeudeLesestand(bool Gelesen, GebaeudeImportKopf Kopf, IReadOnlyList<string> Gebaeude, IReadOnlyList<GebaeudeImportMeldung> Meldungen, string SchonImportiert = "");
