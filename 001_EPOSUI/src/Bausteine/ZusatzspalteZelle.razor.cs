/*
 * Renders one cell of an optional column for a row: the column's text for that row, also shown as
 * a tooltip, and, if the column asks for one, a button that hands the row to the column's async
 * handler. Spalte and Zeile feed both the text and the handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Zeichnet den Inhalt einer wählbaren Spalte zu einer Zeile -- den Text und bei Bedarf den
/// Knopf.</summary>
public class ZusatzspalteZelle : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A null text becomes empty, so the tooltip and the content both show a string.
        var text = Spalte.Text(Zeile) ?? "";
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zusatzspalte");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "epos-zusatzspalte-text");
        builder.AddAttribute(4, "title", text);
        builder.AddContent(5, text);
        builder.CloseElement();
        if (Spalte.MitKnopf)
        {
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "class", "epos-knopf epos-zusatzspalte-knopf");
            // The accessible name joins the button label and Kurztext, e.g. "Open" and "order 7"
            // give "Open order 7".
            builder.AddAttribute(9, "aria-label", Spalte.KnopfText + " " + Kurztext);
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKnopf));
            // Keeps the click from bubbling to enclosing elements, so pressing the button does not
            // also count as a click on the row.
            builder.AddEventStopPropagationAttribute(11, "onclick", true);
            builder.AddContent(12, Spalte.KnopfText);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Was diese Zelle zeigt.</summary>
    [Parameter, EditorRequired] public Zusatzspalte Spalte { get; set; } = new();
    /// <summary>Die Zeile, zu der die Zelle gehört.</summary>
    [Parameter, EditorRequired] public object Zeile { get; set; } = new();
    /// <summary>Was der Knopf anspricht.</summary>
    [Parameter] public string Kurztext { get; set; } = "";

    /// <summary>
    /// With no handler set, the click completes without doing anything.
    /// </summary>
    private Task BeiKnopf()
        => Spalte.Knopf != null ? Spalte.Knopf(Zeile) : Task.CompletedTask;
}
