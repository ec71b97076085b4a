/*
 * Renders the child content inside a div that carries the key as a data attribute and an extra
 * class when the supplied predicate reports the key as deviating; without a predicate the content
 * is rendered bare.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

public class Abweichungsrahmen : ComponentBase
{
    [Parameter] public string Schluessel { get; set; } = "";

    /// <summary>Liefert <c>true</c>, wenn das Feld (mit diesem Schlüssel) vom System abweicht.</summary>
    [Parameter] public Func<string, bool>? Abweichend { get; set; }

    /// <summary>Der Feldinhalt (Text oder Eingabesteuerelement).</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Abweichend == null)
        {
            // Sequence 0 is kept apart from 1 to 4 so that Blazor's diffing treats the bare and
            // the wrapped output as different frames.
            builder.AddContent(0, ChildContent);
            return;
        }

        builder.OpenElement(1, "div");
        // The predicate is called with the key on every render, so the class follows the current
        // state.
        builder.AddAttribute(2, "class", Abweichend(Schluessel)
            ? "epos-katalogabweichung-feld epos-katalogabweichung-feld--abweichend"
            : "epos-katalogabweichung-feld");
        builder.AddAttribute(3, "data-feld", Schluessel);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}
