using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

// Die Gruppe im Stammblatt: Titel am Kopf mit den Knöpfen daneben,
// darunter im Lesemodus die Werte samt Nachsatz, sonst der Inhalt des
// Editors.
public class Stammblattgruppe : ComponentBase
{
    // Die Knöpfe im Kopf neben dem Titel.
    [Parameter] public RenderFragment Kopf { get; set; }

    // Die Inhalte im Editor.
    [Parameter] public RenderFragment KindInhalt { get; set; }

    // Im Lesemodus stehen die Werte anstelle von `KindInhalt`.
    [Parameter] public bool Lesemodus { get; set; }

    // Die fertigen Zeilen für den Lesemodus.
    [Parameter] public IReadOnlyList<Stammblattwert> Werte { get; set; }

    // Der Satz unter den Werten in dieser Gruppe.
    [Parameter] public RenderFragment Nachsatz { get; set; }

    /// <summary>
    /// Read mode without a value list falls back to the editor content, even if that content is
    /// null.
    /// </summary>
    public bool ZeigtWerte => Lesemodus && Werte != null;
    [Parameter] public string Titel { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        // The read modifier class follows ZeigtWerte rather than Lesemodus alone, so a group
        // without values is styled like the editor.
        builder.AddAttribute(1, "class", ZeigtWerte ? "epos-stammblattgruppe epos-stammblattgruppe--lesen" : "epos-stammblattgruppe");
        builder.AddAttribute(2, "aria-label", Titel);

        builder.OpenElement(3, "h3");
        builder.AddAttribute(4, "class", "epos-stammblattgruppe-kopf");
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-stammblattgruppe-titel");
        builder.AddContent(7, Titel);
        builder.CloseElement();
        if (Kopf != null)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "epos-stammblattgruppe-knoepfe");
            builder.AddContent(10, Kopf);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (ZeigtWerte)
        {
            builder.OpenComponent<Stammblattwerte>(11);
            builder.AddComponentParameter(12, "Werte", Werte);
            builder.CloseComponent();
            // The closing note belongs to the values and is shown only in read mode.
            builder.AddContent(13, Nachsatz);
        }
        else
        {
            builder.AddContent(14, KindInhalt);
        }

        builder.CloseElement();
    }
}
