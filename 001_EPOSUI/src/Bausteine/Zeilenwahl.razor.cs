using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Ein gewählter Zustand als Punkt oder Haken. Ohne Beschriftung steht das Zeichen allein,
/// mit einer ist es deren linkes Ende.</summary>
public class Zeilenwahl : ComponentBase
{
    /// <summary>Ein Klick mit den dabei gehaltenen Tasten.</summary>
    public readonly record struct Zeilenklick(bool Strg, bool Umschalt);

    /// <summary>
    /// The sequence numbers are fixed literals, so that Blazor's diffing can match elements between
    /// renders. Don't compute them or reuse them for another element.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", Klasse);
        // A null attribute value is left out, so in multiple mode the button is a checkbox with
        // aria-checked. Otherwise it is a toggle with aria-pressed, and never both.
        builder.AddAttribute(3, "role", Mehrfach ? "checkbox" : null);
        builder.AddAttribute(4, "aria-checked", Mehrfach ? Gewaehlt ? "true" : "false" : null);
        builder.AddAttribute(5, "aria-pressed", Mehrfach ? null : Gewaehlt ? "true" : "false");
        builder.AddAttribute(6, "title", Kurztext);
        // When the value is false, Blazor leaves the disabled attribute out entirely.
        builder.AddAttribute(7, "disabled", !Aktiv);
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
        builder.AddAttribute(9, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiDoppelklick));
        builder.AddContent(10, Zeichen);
        builder.AddContent(11, Etikett);
        builder.CloseElement();
    }

    [Parameter] public bool Gewaehlt { get; set; }
    [Parameter] public EventCallback Gewaehltwerden { get; set; }
    [Parameter] public bool Mehrfach { get; set; }
    [Parameter] public EventCallback<Zeilenklick> Tastenwahl { get; set; }

    // Den Haken an Stelle des Punktes: Auswahl hat eine Mehrzahl.
    private string Zeichen => Mehrfach ? Gewaehlt ? "☑" : "☐" : Gewaehlt ? "●" : "○";
    /// <summary>
    /// A null or empty label makes the button narrow and symbol-only. Klasse and Etikett both
    /// depend on this.
    /// </summary>
    private bool Breit => !string.IsNullOrEmpty(Beschriftung);

    // Die Beschriftung kommt aus einer eigenen geschachtelten Kinderspanne.
    private RenderFragment? Etikett => Breit
        ? builder =>
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "epos-zeilenwahl-text");
            builder.AddContent(2, Beschriftung);
            builder.CloseElement();
        }
        : null;

    private string Klasse
    {
        get
        {
            // Without a label the class set is different, not only a missing modifier. A narrow
            // button gets no epos-zeilenwahl class at all.
            var ergebnis = Breit ? "epos-knopf epos-zeilenwahl--breit" : "epos-knopf epos-anlagenwahl";
            if (Gewaehlt) ergebnis += " epos-knopf--primaer";
            if (!string.IsNullOrEmpty(Zusatzklasse)) ergebnis += " " + Zusatzklasse;
            return ergebnis;
        }
    }

    /// <summary>Wird beim Doppelklick auf den Knopf ausgelöst.</summary>
    [Parameter] public EventCallback Doppelklick { get; set; }

    private async Task BeiKlick(MouseEventArgs e)
    {
        // Erst werden, was angeklickt wird: ein danach ausgelöster Knopf hätte die Zeile sonst noch nicht gewählt.
        if (Tastenwahl.HasDelegate) await Tastenwahl.InvokeAsync(new Zeilenklick(e.CtrlKey, e.ShiftKey));
        // This runs only after the Tastenwahl callback has finished, because both calls are
        // awaited in turn. Either one is skipped when nobody is listening.
        if (Gewaehltwerden.HasDelegate) await Gewaehltwerden.InvokeAsync();
    }

    /// <summary>
    /// With no listener this returns a completed task, so a double click does nothing.
    /// </summary>
    private Task BeiDoppelklick(MouseEventArgs e)
        => Doppelklick.HasDelegate ? Doppelklick.InvokeAsync() : Task.CompletedTask;

    [Parameter] public string Kurztext { get; set; } = "Wahl";
    [Parameter] public string Beschriftung { get; set; } = "";
    [Parameter] public string Zusatzklasse { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;
}
