using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Das Dreieckszeichen zur Katalogabweichung. Der Hinweis steht als
/// Tooltip und als Bezeichnung für die Bedienungshilfe bereit; ohne
/// Abweichung wird nichts gezeichnet.
/// </summary>
public class Katalogabweichungszeichen : ComponentBase
{
    /// <summary>Der Befund zum Datenträger und zum Mandanten.</summary>
    [Parameter] public Katalogabweichung Abweichung { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null Abweichung, or one that does not deviate, draws nothing.
        if (Abweichung is not { Weicht: true }) return;

        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-katalogabweichung");
        // role img with aria-label lets screen readers read the hint instead of the bare warning
        // symbol.
        builder.AddAttribute(2, "role", "img");
        builder.AddAttribute(3, "title", Abweichung.Hinweis);
        builder.AddAttribute(4, "aria-label", Abweichung.Hinweis);
        builder.AddMarkupContent(5, "⚠");
        builder.CloseElement();
    }
}
