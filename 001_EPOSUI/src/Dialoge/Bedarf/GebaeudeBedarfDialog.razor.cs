/*
 * A dialog frame around GebaeudeSimulationInhalt. It has a title bar with help and close buttons,
 * a scrolling body that hosts the content component, and a save bar that offers OK only.
 * Attributes the dialog does not declare are forwarded to the content through Gaben, and a
 * reference to the created content is kept for the key handler. After the first render the root
 * div takes focus so that key presses reach BeiTaste. Every close path reports true through
 * Geschlossen.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Dialog „Simulation des Gebäudes" — die 8760-Stunden-Simulation am Bildschirm
/// (Spiegel des Reiters).
/// </summary>
public class GebaeudeBedarfDialog : ComponentBase
{
    /// <summary>
    /// Filled by the element reference capture during rendering. It is usable only after a render,
    /// which is why focusing happens in OnAfterRenderAsync.
    /// </summary>
    private Microsoft.AspNetCore.Components.ElementReference _wurzel;
    private GebaeudeSimulationInhalt? _inhalt;
    /// <summary>
    /// Ensures the dialog focuses itself once, not after every later render.
    /// </summary>
    private bool _ersterAufbau = true;

    [Parameter]
    public string TitelText { get; set; } = "Simulation des Gebäudes";

    [Parameter]
    public string OkText { get; set; } = "Schließen";

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Gebaeude.btn_Help";

    /// <summary>
    /// Collects every attribute that matches no declared parameter and passes them on unchanged to
    /// the content component.
    /// </summary>
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object>? Gaben { get; set; }

    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Stays null until the content has rendered and its reference has been captured.
    /// </summary>
    public GebaeudeSimulationInhalt? Inhalt => _inhalt;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog gebb-dialog");
        // A tabindex of -1 makes the div focusable from code without putting it in the tab order.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // An empty title drops the whole header, including the help and close buttons.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-dialog-kopf");
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, (Func<Task>)Schliessen));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "epos-dialog-rollkoerper");
        builder.OpenComponent<GebaeudeSimulationInhalt>(16);
        builder.AddMultipleAttributes(17, Gaben);
        builder.AddComponentReferenceCapture(18, wert => _inhalt = (GebaeudeSimulationInhalt)wert);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<SpeichernLeiste>(19);
        builder.AddComponentParameter(20, "OkText", OkText);
        // No cancel button is offered, since the dialog only shows results and has nothing to
        // discard.
        builder.AddComponentParameter(21, "MitAbbrechen", false);
        builder.AddComponentParameter(22, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(preventScroll: true);
        }
    }

    /// <summary>
    /// The ok value is ignored, and closing always reports true.
    /// </summary>
    private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(true);

    private Task Schliessen() => Geschlossen.InvokeAsync(true);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Solange im Inhalt ein Nachweis offen ist, schließen Escape und Enter
        // den Dialog nicht.
        if ((e.Key == "Escape" || e.Key == "Enter") && _inhalt?.NachweisOffen != true)
        {
            // A missing content reference counts as no open proof, so the keys close the dialog
            // then.
            return Schliessen();
        }
        return Task.CompletedTask;
    }
}
