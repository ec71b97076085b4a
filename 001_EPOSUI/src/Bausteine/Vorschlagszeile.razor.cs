using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Zeile mit einem Vorschlag und einem Knopf, der ihn übernimmt; übernommen wird
/// nur auf Klick, nie ungefragt.
/// </summary>
public class Vorschlagszeile : ComponentBase
{
    [Parameter] public string Text { get; set; } = "";
    [Parameter] public string Knopftext { get; set; } = "";
    [Parameter] public EventCallback Uebernommen { get; set; }

    /// <summary>Ob sich der Vorschlag übernehmen lässt; sonst bleibt
    /// der Knopf sichtbar, aber gesperrt — ein fehlender Schritt ist die kleinere Zumutung
    /// als einer, der wortlos nichts tut.</summary>
    [Parameter] public bool Erlaubt { get; set; } = true;

    /// <summary>Steht am gesperrten Knopf als Hinweis, weshalb er im Moment nicht geht;
    /// so wird aus einem totgrauen Schalter einer, den sich der Anwender erklären lässt.</summary>
    [Parameter] public string Sperrgrund { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-herleitung epos-vorschlagszeile");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "epos-herleitung-text");
        builder.AddContent(4, Text);
        builder.CloseElement();
        builder.AddMarkupContent(5, "\r\n    ");
        builder.OpenElement(6, "button");
        builder.AddAttribute(7, "type", "button");
        builder.AddAttribute(8, "class", "epos-knopf epos-vorschlag");
        // A null title drops the attribute, so the tooltip shows only while the button is blocked.
        builder.AddAttribute(9, "title", Erlaubt ? null : Sperrgrund);
        // aria-disabled instead of disabled keeps the button focusable and its tooltip reachable;
        // the block itself is enforced in Uebernehmen.
        builder.AddAttribute(10, "aria-disabled", Erlaubt ? "false" : "true");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
        builder.AddContent(12, Knopftext);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Clicks on a blocked button still arrive, because the element is not truly disabled, and are
    /// answered with a completed task.
    /// </summary>
    private Task Uebernehmen() => Erlaubt ? Uebernommen.InvokeAsync() : Task.CompletedTask;
}
