using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Export;

/// <summary>
/// Eine Meldung des Gebäudelaufs, bereits auf ihre Darstellung gewandt: Stufe, Stufentext,
/// Text und Schlüssel.
/// </summary>
public sealed record GebaeudeExportMeldung(WarnStufe Stufe, string Stufentext, string Text, string Schluessel);

/// <summary>
/// Die Seite des Gebäudelauf-Dialogs: die Meldungen in ihrer Reihenfolge und der Grund
/// einer Ablehnung. Den Lauf selbst erledigt die Schicht darunter; dieser Dialog zeigt nur an.
/// </summary>
public sealed record GebaeudeExportAnsicht(IReadOnlyList<GebaeudeExportMeldung> Meldungen, string? Ablehnung)
{
    /// <summary>Ein Lauf mit Ablehnungsgrund gilt als abgelehnt.</summary>
    public bool Abgelehnt => Ablehnung is not null;
}
