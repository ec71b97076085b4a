using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Angabe zu den Maßen unter einer Größenkarte: in welcher Einheit die Leistung im Kopf steht und
/// worauf sie sich bezieht, das Gebäude oder die Zone.
/// </summary>
public sealed class KonditionierungMasseAngabe : ComponentBase
{
    /// <summary>Ob das Gebäude oder eine Zone bearbeitet wird.</summary>
    [Parameter] public KonditionierungArt Art { get; set; }

    [Parameter] public string TextGebaeude { get; set; } = "Leistungen in kW, bezogen auf das ganze Gebäude.";

    [Parameter] public string TextZone { get; set; } = "Leistungen in kW, bezogen auf diese Zone.";

    /// <summary>Der Text zur Art.</summary>
    internal string Text => Art == KonditionierungArt.Zone ? TextZone : TextGebaeude;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-kond-masse");
        builder.AddAttribute(2, "data-art", Art == KonditionierungArt.Zone ? "zone" : "gebaeude");
        builder.AddContent(3, Text);
        builder.CloseElement();
    }
}
