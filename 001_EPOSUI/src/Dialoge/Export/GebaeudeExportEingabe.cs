namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Eingaben des Gebäudemodell-Exports: die zwei Felder der Oberfläche.
/// </summary>
public sealed record GebaeudeExportEingabe(
    string? Plz,
    string? Format);
