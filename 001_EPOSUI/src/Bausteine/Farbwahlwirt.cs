using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Grundlage der Ansichten, deren Diagramme die Farben ihrer Reihen wählen lassen: die Wahl geht
/// nur, solange ein Speicher für die Farben am <see cref="Farbwahlkanal"/> angemeldet ist.
/// </summary>
public abstract class Farbwahlwirt : ComponentBase
{
    /// <summary>Ob die Diagramme dieser Ansicht die Farbwahl anbieten.</summary>
    protected bool Farbwahl => Farbwahlkanal.Angemeldet;

    /// <summary>
    /// Übernimmt die im Diagramm gewählte Farbe einer Rolle über den Farbwahlkanal und zeichnet
    /// die Ansicht neu. Meldet der Speicher, dass nichts gesichert wurde, wirft sie; das Diagramm
    /// zeigt dann seinen Hinweis „nicht gespeichert“.
    /// </summary>
    protected async Task FarbeUebernehmen((Farbrolle Rolle, Farbe Farbe) wahl)
    {
        bool gespeichert = await Farbwahlkanal.Setze(wahl.Rolle, wahl.Farbe);
        StateHasChanged();
        if (!gespeichert)
        {
            throw new InvalidOperationException(WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_FARBE_NICHT_GESPEICHERT);
        }
    }

    /// <summary>
    /// Setzt die Farbe einer Rolle über den Farbwahlkanal auf die Hausfarbe zurück und zeichnet
    /// die Ansicht neu; wirft wie <see cref="FarbeUebernehmen"/>, wenn nichts gesichert wurde.
    /// </summary>
    protected async Task FarbeVerwerfen(Farbrolle rolle)
    {
        bool gespeichert = await Farbwahlkanal.Zuruecksetzen(rolle);
        StateHasChanged();
        if (!gespeichert)
        {
            throw new InvalidOperationException(WindowsFormsApplication1.MyResource.Resource.DIAGRAMM_FARBE_NICHT_GESPEICHERT);
        }
    }
}
