using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Eine <strong>Raumgruppe</strong> der Profilliste als ein Eintrag: Gruppenschlüssel, Stand, Vorschlag, Kandidaten,
/// Begründung und Prozentsatz.
/// </summary>
internal sealed record Raumprofilgruppe(string Gruppenschluessel, Raumprofilstand Stand, string? Vorschlag, IReadOnlyList<string> Kandidaten, IReadOnlyList<Raumprofilgrund> Begruendung, int Prozent = 100)
{
    /// <summary>Bildet die Gruppe aus einem Befund, mit 100 Prozent.</summary>
    internal static Raumprofilgruppe Aus(Raumprofilbefund b) => new(b.Gruppenschluessel, b.Stand, b.Vorschlag, b.Kandidaten, b.Begruendung);
}
