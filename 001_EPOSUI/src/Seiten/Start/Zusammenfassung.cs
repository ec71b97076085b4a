/*
 * Carries a project's summary as four plain text values.
 */
namespace EPOS.UI.Seiten.Start;

public sealed record Zusammenfassung(string Projektname, string Waermebedarf, string Strombedarf, string Komponenten);
