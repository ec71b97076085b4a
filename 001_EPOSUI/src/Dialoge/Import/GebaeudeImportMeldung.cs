using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Import;

/// <summary>Eine Meldung des Gebäudeimports.</summary>
/// <param name="Stufe">Wie laut die Meldung ist.</param>
/// <param name="Stufentext">Die Stufe als Text.</param>
/// <param name="Text">Der Meldungstext.</param>
/// <param name="Kennung">Die Art der Meldung; Meldungen gleicher Kennung werden zusammengefasst.</param>
/// <param name="Werte">Die Werte, die in den Text eingesetzt sind; <c>null</c> ohne Werte.</param>
public sealed record GebaeudeImportMeldung(WarnStufe Stufe, string Stufentext, string Text,
    string? Kennung = null, IReadOnlyList<string>? Werte = null)
{
    /// <summary>Ob die Meldung eine Fundstelle im Modell trägt.</summary>
    public bool FundVorhanden { get; init; }
}
