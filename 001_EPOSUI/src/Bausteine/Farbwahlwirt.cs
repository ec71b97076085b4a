using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Grundlage der Ansichten, deren Diagramme die Farben ihrer Reihen wählen lassen: die Wahl geht
/// nur, solange ein Speicher für die Farben am <see cref="Farbwahlkanal"/> angemeldet ist.
/// </summary>
public abstract class Farbwahlwirt : ComponentBase
{
    /// <summary>Ob die Diagramme dieser Ansicht die Farbwahl anbieten.</summary>
    protected bool Farbwahl => Farbwahlkanal.Angemeldet;
}
