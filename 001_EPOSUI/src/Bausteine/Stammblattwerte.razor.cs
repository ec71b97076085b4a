/*
 * Renders read-only values as a definition list: each entry becomes either a section heading row
 * or a name and display pair, with the name passed through Stammblattwert.OhneDoppelpunkt. An
 * empty list renders nothing, not even the list element.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

// Die Zeilen im Lesemodus: links der Name ohne Doppelpunkt, rechts die
// Anzeige; Abschnittsüberschriften stehen als eigene Zeile dazwischen.
public class Stammblattwerte : ComponentBase
{
    [Parameter] public IReadOnlyList<Stammblattwert> Werte { get; set; } = Stammblattwert.Keine;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Werte.Count == 0) return;

        builder.OpenElement(0, "dl");
        builder.AddAttribute(1, "class", "epos-stammblattwerte");
        // Each pass reuses the same sequence numbers, so the renderer matches rows by their order;
        // a row inserted in the middle makes the rows after it re-render.
        foreach (Stammblattwert wert in Werte)
        {
            if (wert.IstAbschnitt)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "epos-stammblattwerte-abschnitt");
                builder.AddContent(4, wert.Name);
                builder.CloseElement();
                // A section row gets no dt/dd pair and no value cell.
                continue;
            }

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-stammblattwert");
            builder.OpenElement(7, "dt");
            builder.AddContent(8, Stammblattwert.OhneDoppelpunkt(wert.Name));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n");
            builder.OpenElement(10, "dd");
            builder.AddContent(11, wert.Anzeige);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
