namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Ein Eintrag einer Auswahl beim Gebäudeimport – eine Zonierungsregel, ein Geschoss, eine Nutzung
/// oder ein Typ: Schlüssel und angezeigter Text.
/// </summary>
/// <param name="Schluessel">Der Schlüssel des Eintrags.</param>
/// <param name="Text">Der angezeigte Text.</param>
public sealed record GebaeudeZonenregelDaten(string Schluessel, string Text)
{
    /// <summary>Warum die Regel gesperrt ist; <c>null</c>, wenn sie wählbar ist.</summary>
    public string? Gesperrt { get; init; }
}
