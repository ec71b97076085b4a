using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Die Schließen-Schaltfläche der Dialoge: Kreuz-Zeichen, Tooltip und
/// Aria-Bezeichnung aus dem Kurztext. Der Aufrufer versorgt den Vorgang – der
/// Baustein erledigt weiter nichts; Gesperrt löst nichts aus</summary>
public class Schliesskreuz : ComponentBase
{
    /// <summary>Der Vorgang des Aufrufers; darf den Dialog auch schließen</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>Gesperrt: Bedienung ohne Wirkung</summary>
    [Parameter]
    public bool Gesperrt { get; set; }

    /// <summary>Die Kurzerklärung – der Platzhalter SCHLIESSKREUZ_TOOLTIP</summary>
    [Parameter]
    public string Kurztext { get; set; } = Text("SCHLIESSKREUZ_TOOLTIP", "Schließen");

    /// <summary>Die Schaltfläche mit dem Kreuz-Zeichen (✕); ein Tastendruck wird
    /// nicht an die umgebenden Elemente weitergereicht</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-dialog-zu");
        builder.AddAttribute(3, "title", Kurztext);
        builder.AddAttribute(4, "aria-label", Kurztext);
        builder.AddAttribute(5, "disabled", Gesperrt);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
        builder.AddAttribute(7, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Keeps Escape and other keys from reaching the surrounding dialog, so one key press
        // cannot close it twice.
        builder.AddEventStopPropagationAttribute(8, "onkeydown", true);
        builder.AddMarkupContent(9, "✕");
        builder.CloseElement();
    }

    /// <summary>
    /// A locked button still receives clicks if the browser ignores disabled; the check here keeps
    /// the callback silent either way.
    /// </summary>
    private Task BeiKlick() => Gesperrt ? Task.CompletedTask : Geschlossen.InvokeAsync();

    /// <summary>
    /// Only Escape triggers the callback; every other key is ignored, and nothing fires while
    /// locked.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => Gesperrt
        ? Task.CompletedTask
        : e.Key == "Escape" ? Geschlossen.InvokeAsync() : Task.CompletedTask;

    /// <summary>Die Zeichenfolge der Anwendung aus der Ressource</summary>
    private static string Text(string schluessel, string rueckfall)
    {
        // Any failure or a missing key falls back to the given text, so the default never throws
        // during construction.
        try { return WindowsFormsApplication1.MyResource.Resource.ResourceManager
                .GetString(schluessel) ?? rueckfall; }
        catch (Exception) { return rueckfall; }
    }
}
