using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Zwei oder drei kleine Knöpfe in einer Zeile, von denen einer als gewählt gilt.
/// </summary>
public class Leistenschalter : ComponentBase
{
    /// <summary>
    /// Die gewählte Stelle, gezählt ab 0.
    /// </summary>
    [Parameter] public int Gewaehlt { get; set; }

    /// <summary>
    /// Wird ausgelöst, sobald der Nutzer eine Stelle anklickt; übergibt deren Nummer.
    /// </summary>
    [Parameter] public EventCallback<int> GewaehltGeaendert { get; set; }

    /// <summary>
    /// Text für Hilfstechnik und Mauszeiger.
    /// </summary>
    [Parameter] public string Hinweis { get; set; } = "";

    /// <summary>
    /// Name des Attributs, das jeder Knopf mit dem Wert seiner Stelle trägt.
    /// </summary>
    [Parameter] public string Merkmal { get; set; } = "data-wahl";

    /// <summary>
    /// Wert der ersten Stelle.
    /// </summary>
    [Parameter] public string ErsterWert { get; set; } = "";

    /// <summary>
    /// Wert der zweiten Stelle.
    /// </summary>
    [Parameter] public string ZweiterWert { get; set; } = "";

    /// <summary>
    /// Text des ersten Knopfs.
    /// </summary>
    [Parameter] public string ErsterText { get; set; } = "";

    /// <summary>
    /// Text des zweiten Knopfs.
    /// </summary>
    [Parameter] public string ZweiterText { get; set; } = "";

    /// <summary>
    /// Wert der dritten Stelle.
    /// </summary>
    [Parameter] public string DritterWert { get; set; } = "";

    /// <summary>
    /// Text des dritten Knopfs; bleibt er leer, gibt es nur zwei Stellen.
    /// </summary>
    [Parameter] public string DritterText { get; set; } = "";

    /// <summary>
    /// Only DritterText decides whether a third button exists. DritterWert alone does not add one.
    /// </summary>
    private int Stellen => string.IsNullOrEmpty(DritterText) ? 2 : 3;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-diagramm-einheiten");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", Hinweis);
        for (int i = 0; i < Stellen; i++)
        {
            // The lambda captures this copy because the loop variable i is shared across
            // iterations. Without the copy, every click would report the value of i after the loop
            // ended.
            int stelle = i;
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "epos-diagramm-knopf");
            builder.AddMultipleAttributes(7, Attribute(stelle));
            // If Gewaehlt is outside the range of buttons, no button is marked as pressed.
            builder.AddAttribute(8, "aria-pressed", Gewaehlt == stelle ? "true" : "false");
            builder.AddAttribute(9, "title", Hinweis);
            // A click only reports the position. The parent has to pass the new value back through
            // Gewaehlt before the pressed state changes.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(stelle)));
            builder.AddContent(11, stelle switch { 0 => ErsterText, 1 => ZweiterText, _ => DritterText });
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// The attribute name comes from Merkmal, so each button carries the value of its own position
    /// under that name. Any position other than 0 or 1 maps to the third value.
    /// </summary>
    private Dictionary<string, object?> Attribute(int stelle)
    {
        Dictionary<string, object?> attribute = new()
        {
            [Merkmal] = stelle switch { 0 => ErsterWert, 1 => ZweiterWert, _ => DritterWert },
        };
        return attribute;
    }

    private Task Waehlen(int stelle) => GewaehltGeaendert.InvokeAsync(stelle);
}
