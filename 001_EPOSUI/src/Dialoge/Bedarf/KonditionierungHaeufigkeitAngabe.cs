using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Angabe zur Häufigkeit unter einer Größenkarte: die Werte gelten je Stunde der Standardwoche und
/// über das Jahr nach dem Kalender des Gebäudes, in einer Zone nach ihrem eigenen, ohne ihn nach dem
/// des Gebäudes.
/// </summary>
public sealed class KonditionierungHaeufigkeitAngabe : ComponentBase
{
    /// <summary>Ob das Gebäude oder eine Zone bearbeitet wird.</summary>
    [Parameter] public KonditionierungArt Art { get; set; }

    [Parameter] public string TextGebaeude { get; set; } =
        "Stundenwerte der Standardwoche, über das Jahr nach dem Kalender des Gebäudes.";

    [Parameter] public string TextZone { get; set; } =
        "Stundenwerte der Standardwoche, über das Jahr nach dem Kalender der Zone, ohne eigenen nach dem des Gebäudes.";

    /// <summary>Der Text zur Art.</summary>
    internal string Text => Art == KonditionierungArt.Zone ? TextZone : TextGebaeude;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-kond-haeufigkeit");
        builder.AddAttribute(2, "data-art", Art == KonditionierungArt.Zone ? "zone" : "gebaeude");
        builder.AddContent(3, Text);
        builder.CloseElement();
    }
}
