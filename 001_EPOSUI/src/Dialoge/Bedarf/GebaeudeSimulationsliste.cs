/*
 * Renders a table of buildings with one header row and one body row per entry, in list order. An
 * entry with Gaben set counts as computed and gets a button that raises Oeffnen with that entry.
 * An entry without Gaben shows its Grund and no button.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Simulationsliste mehrerer Gebäude: je Gebäude eine Zeile mit Namen und Befund. Ein Gebäude
/// mit Gaben ist gerechnet und lässt sich öffnen; eines ohne Gaben zeigt seinen Grund und hat
/// nichts zu öffnen.
/// </summary>
public class GebaeudeSimulationsliste : ComponentBase
{
    /// <summary>Die Einträge der Liste in ihrer Reihenfolge.</summary>
    [Parameter] public IReadOnlyList<GebaeudeSimulationseintrag> Eintraege { get; set; } = [];

    /// <summary>Öffnet den Bedarfsdialog eines Eintrags mit Gaben.</summary>
    [Parameter] public EventCallback<GebaeudeSimulationseintrag> Oeffnen { get; set; }

    /// <summary>
    /// The sequence numbers are fixed literals per source position. Each pass of the loop reuses
    /// numbers 10 to 22, so the renderer can match rows by position when the list changes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "epos-raster epos-gebsim-liste");
        builder.OpenElement(2, "thead");
        builder.OpenElement(3, "tr");
        builder.OpenElement(4, "th");
        builder.AddContent(5, MyResource.Resource.GEBSIM_SP_GEBAEUDE);
        builder.CloseElement();
        builder.OpenElement(6, "th");
        builder.AddContent(7, MyResource.Resource.GEBSIM_SP_BEFUND);
        builder.CloseElement();
        // The third header cell stays empty. It heads the column that holds the open button.
        builder.OpenElement(8, "th");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(9, "tbody");
        foreach (var eintrag in Eintraege)
        {
            builder.OpenElement(10, "tr");
            // The row carries the building name as data-gebaeude. Two entries with the same name
            // give two rows with the same attribute value.
            builder.AddAttribute(11, "data-gebaeude", eintrag.Name);
            builder.OpenElement(12, "td");
            builder.AddContent(13, eintrag.Name);
            builder.CloseElement();
            builder.OpenElement(14, "td");
            // Only Gaben decides the finding. Null shows the entry's Grund; anything else shows
            // the fixed computed text, so a Grund on a computed entry is not shown.
            builder.AddContent(15, eintrag.Gaben is null ? eintrag.Grund : MyResource.Resource.GEBSIM_BEFUND_GERECHNET);
            builder.CloseElement();
            builder.OpenElement(16, "td");
            if (eintrag.Gaben is not null)
            {
                builder.OpenElement(17, "button");
                builder.AddAttribute(18, "type", "button");
                builder.AddAttribute(19, "class", "epos-knopf");
                builder.AddAttribute(20, "title", MyResource.Resource.GEBSIM_BTN_OEFFNEN_HINWEIS);
                // The lambda captures eintrag, which a C# foreach creates fresh for each pass, so
                // each button opens its own entry. If no Oeffnen is bound, InvokeAsync completes
                // without doing anything.
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffnen.InvokeAsync(eintrag)));
                builder.AddContent(22, MyResource.Resource.GEBSIM_BTN_OEFFNEN);
                builder.CloseElement();
            }
            // The cell closes whether or not a button was added. Rows without Gaben therefore
            // still have three cells, matching the header.
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
