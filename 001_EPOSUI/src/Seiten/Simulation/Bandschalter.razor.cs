using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Der Schalter einer Bandlinie im Diagramm; er erscheint nur, wenn die
/// Bandwahl die Linie fuehrt.
/// </summary>
public class Bandschalter : ComponentBase
{
    /// <summary>Die geteilte Bandwahl.</summary>
    [Parameter] public Bandwahl? Wahl { get; set; }

    /// <summary>Die eigene Linie der Reihe innerhalb des Bandes.</summary>
    [Parameter] public string Linie { get; set; } = "";

    /// <summary>Wird nach jedem Umschalten gerufen.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders nothing without a shared selection or when the selection does not carry this
        // line. This lets the switch sit beside every series.
        if (Wahl is null || !Wahl.Hat(Linie)) return;

        string name = Spannenband.Name(Linie);
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-diagramm-reihe epos-diagramm-reihe--spanne");
        builder.AddAttribute(2, "data-reihe", name);
        builder.AddAttribute(3, "data-band-linie", Linie);
        builder.OpenComponent<Schalter>(4);
        builder.AddComponentParameter(5, "Bezeichnung", name);
        builder.AddComponentParameter(6, "Wert", Wahl.An(Linie));
        builder.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<bool>(this, Schalten));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private Task Schalten(bool an)
    {
        // Writes into the shared selection before notifying, so the parent already sees the new
        // state when Geaendert runs.
        Wahl?.LinieSetzen(Linie, an);
        return Geaendert.InvokeAsync();
    }
}
