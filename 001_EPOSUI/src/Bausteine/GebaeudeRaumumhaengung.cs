namespace EPOS.UI.Bausteine;

/// <summary>Der Wunsch aus der Gebäudeansicht, einen Raum in eine andere Zone zu hängen.</summary>
/// <param name="Raum">Die Kennung des Raumes.</param>
/// <param name="Zielzone">Der Schlüssel der gewählten Zielzone; <c>null</c> ohne Wahl.</param>
public sealed record GebaeudeRaumumhaengung(string Raum, string? Zielzone);
