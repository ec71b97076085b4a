using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KonditionierungReiter : ComponentBase
{
    /// <summary>
    /// Die Ansicht des Reiters aus seinen Teilen: in der Bereichsform (mit <see cref="Bereichstexte"/>)
    /// die Kalenderansicht mit der Tagtypkarte, wenn der Kalender gewählt und möglich ist
    /// (<see cref="ZeigtKalender"/>), sonst die Bereichsansicht; ohne Bereichstexte die Kalenderkarten
    /// je Größe mit den Ferienzeiträumen. Darunter das Übertragen, solange eine Größe dafür gewählt ist.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Der Rahmen trägt die Klasse, in der OnAfterRenderAsync den Sprung zum Anker rollt.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Bereichstexte != null ? "epos-kond epos-kond--bereich" : "epos-kond");
        if (Bereichstexte == null)
        {
            __builder.AddContent(2, KalenderInhalt);
            FerienKarteInhalt(__builder);
        }
        else if (ZeigtKalender)
        {
            __builder.AddContent(3, Kalenderansicht);
            new Tagtypkarte(this, Bereichstexte).Zeichnen(__builder);
        }
        else
        {
            __builder.AddContent(4, Bereichsansicht);
        }
        UebertragenInhalt(__builder);
        __builder.CloseElement();
    }
}
