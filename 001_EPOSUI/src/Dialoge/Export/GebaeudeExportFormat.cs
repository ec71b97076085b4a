namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Ausgabe-Format des Gebäudemodell-Exports: Wert, Anzeigetext, Umfang und
/// die Angabe, ob das Format eine Zusage bzw. eine Anreicherung verlangt.
/// </summary>
public sealed record GebaeudeExportFormat(
    string Wert,
    string Text,
    string Umfang,
    bool MitZusage = false,
    bool MitAnreicherung = false);
