/*
 * Renders a labelled checkbox bound to Wert through WertChanged. There are three states: active;
 * hard-disabled when Aktiv is false and there is no Grund; and soft-locked when Aktiv is false and
 * Grund is set. In the soft-locked state the box stays focusable, shows Grund as its title,
 * carries aria-disabled, and its clicks are prevented. BeiAenderung takes the change, ignores it
 * while inactive and otherwise stores the new state and reports it.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Standards;

public class Schalter : ComponentBase
{
    [Parameter] public string Pruefanker  { get; set; } = "";
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public bool   Wert        { get; set; }
    [Parameter] public EventCallback<bool> WertChanged { get; set; }

    [Parameter] public bool    Aktiv      { get; set; } = true;

    /// <summary>
    /// Grund der Sperre; erscheint als Hinweis am Schalter.
    /// </summary>
    [Parameter] public string? Grund { get; set; }

    /// <summary>Sperre mit Grund: der Schalter bleibt fokussierbar und zeigt
    /// seinen Hinweis, Klicks werden unterdrückt.</summary>
    private bool WeichGesperrt => !Aktiv && !string.IsNullOrEmpty(Grund);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-schalter");
        builder.AddAttribute(2, "title", string.IsNullOrEmpty(Grund) ? null : Grund);

        builder.OpenElement(3, "input");
        builder.AddAttribute(4, "data-pruefanker", string.IsNullOrEmpty(Pruefanker) ? null : Pruefanker);
        builder.AddAttribute(5, "class", "epos-schalter-kasten");
        builder.AddAttribute(6, "type", "checkbox");
        builder.AddAttribute(7, "checked", Wert);
        // Only a lock without Grund uses the disabled attribute; with a Grund the element stays
        // enabled so it can be focused and show its title.
        builder.AddAttribute(8, "disabled", !Aktiv && !WeichGesperrt);
        builder.AddAttribute(9, "aria-disabled", WeichGesperrt ? "true" : null);
        // preventDefault on click applies only in the soft lock and keeps the browser from
        // toggling the box.
        builder.AddEventPreventDefaultAttribute(10, "onclick", WeichGesperrt);
        builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiAenderung));
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n    ");

        builder.OpenElement(13, "span");
        builder.AddAttribute(14, "class", "epos-feld-text");
        builder.AddContent(15, Bezeichnung);
        builder.CloseElement();

        builder.CloseElement();
    }

    private Task BeiAenderung(ChangeEventArgs e)
    {
        // If a change event still arrives while the field is inactive, it is dropped without
        // calling WertChanged.
        if (!Aktiv) return Task.CompletedTask;
        // Any event value that is not a bool counts as false.
        Wert = e.Value is bool gesetzt && gesetzt;
        return WertChanged.InvokeAsync(Wert);
    }
}
