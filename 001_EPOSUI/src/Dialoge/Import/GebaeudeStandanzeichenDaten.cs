namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Anzeichen für die Standimport-Wahl: Schlüssel + Text.
/// </summary>
public sealed record GebaeudeStandanzeichenDaten(string Schluessel, string Text);
