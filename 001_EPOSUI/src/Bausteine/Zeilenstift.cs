using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>Kleiner Stiftknopf neben einer Zeile, der ihre Bearbeitung öffnet; als Kopf zeigt er nur seine Beschriftung.</summary>
public class Zeilenstift : ComponentBase
{
    /// <summary>Die Beschriftung; Name des Knopfs für Hilfsmittel und, ohne Hinweis, sein Titel.</summary>
    [Parameter] public string Beschriftung { get; set; } = WindowsFormsApplication1.MyResource.Resource.AUSWAHL_ZEILE_BEARBEITEN;

    /// <summary>Zeigt statt des Knopfs die Beschriftung als Spaltenkopf.</summary>
    [Parameter] public bool Kopf { get; set; }

    /// <summary>Titel des Knopfs, falls er von der Beschriftung abweichen soll.</summary>
    [Parameter] public string Hinweis { get; set; }

    /// <summary>Wird beim Klick auf den Stift gerufen. Der Klick erreicht die Zeile selbst nicht.</summary>
    [Parameter] public EventCallback Geklickt { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Kopf)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-zeilenstift-kopf");
            builder.AddContent(2, Beschriftung);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(3, "button");
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "class", "epos-zeilenstift");
        // An empty hint counts as none, so the title falls back to the caption.
        builder.AddAttribute(6, "title", string.IsNullOrEmpty(Hinweis) ? Beschriftung : Hinweis);
        builder.AddAttribute(7, "aria-label", Beschriftung);
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
        // Stopping click, double-click and keydown at the button keeps a surrounding row from
        // reacting, for example by selecting or opening itself, when the pencil is used.
        builder.AddEventStopPropagationAttribute(9, "onclick", true);
        builder.AddEventStopPropagationAttribute(10, "ondblclick", true);
        builder.AddEventStopPropagationAttribute(11, "onkeydown", true);
        builder.AddMarkupContent(12, "<svg class=\"epos-zeilenstift-bild\" viewBox=\"0 0 16 16\" width=\"16\" height=\"16\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M11.3 1.6a1.5 1.5 0 0 1 2.1 0l1 1a1.5 1.5 0 0 1 0 2.1L5.6 13.5 1.8 14.2l.7-3.8z M10.2 2.7l3.1 3.1\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\" stroke-linejoin=\"round\"></path></svg>");
        builder.CloseElement();
    }

    /// <summary>
    /// Without a bound handler a click does nothing.
    /// </summary>
    private Task BeiKlick() => Geklickt.HasDelegate ? Geklickt.InvokeAsync() : Task.CompletedTask;
}
