/*
 * Renders a three-button radio group that shows and changes the shared template-field view (Aus,
 * Marken, Schluessel). In OnInitialized it takes its Vorlagenfeldansicht from the service provider
 * and subscribes to Geaendert, so a change made elsewhere also redraws this control. Dispose
 * removes that subscription. Clicks and arrow keys both go through _ansicht.Setzen. The component
 * keeps no position of its own and reads _ansicht.Stellung on every render.
 */
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Umschalter für die Anzeige der Vorlagenfelder: aus, als Marken oder als Schlüssel.
/// Er ist als Radiogruppe ausgezeichnet und lässt sich mit der Tastatur bedienen.
/// </summary>
public class Vorlagenfeldumschalter : ComponentBase, IDisposable
{
    [Inject] private IServiceProvider Dienstverzeichnis { get; set; } = default!;

    /// <summary>Wo der Umschalter steht.</summary>
    [Parameter] public string Ort { get; set; } = "";

    [Parameter] public VorlagenfeldTexte Texte { get; set; } = new();

    /// <summary>
    /// Rueckfall stands until OnInitialized replaces it, so the render code never meets a null
    /// view.
    /// </summary>
    private Vorlagenfeldansicht _ansicht = Vorlagenfeldansicht.Rueckfall;
    /// <summary>
    /// Set in Dispose and checked by BeiAenderung both before and inside the queued render, so an
    /// event that arrives after disposal does not call StateHasChanged.
    /// </summary>
    private bool _verworfen;

    /// <summary>
    /// The tuple order is the button order. BeiTaste counts 0 to 2 modulo 3, so it relies on these
    /// three positions having those underlying values.
    /// </summary>
    private IEnumerable<(Vorlagenfeldstellung Stellung, string Bezeichnung)> Stellungen =>
    [
        (Vorlagenfeldstellung.Aus, Texte.StellungAus),
        (Vorlagenfeldstellung.Marken, Texte.StellungMarken),
        (Vorlagenfeldstellung.Schluessel, Texte.StellungSchluessel),
    ];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-vorlagenfeld-umschalter");
        builder.AddAttribute(2, "role", "radiogroup");
        builder.AddAttribute(3, "aria-label", Texte.Umschalter);
        builder.AddAttribute(4, "title", Texte.Umschalter);
        // The key handler sits on the group, so a key pressed while any button inside has focus
        // reaches BeiTaste.
        builder.AddAttribute(5, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddMarkupContent(6, "<span class=\"epos-vorlagenfeld-umschalter-titel\" aria-hidden=\"true\">{ }</span>");
        foreach (var (stellung, bezeichnung) in Stellungen)
        {
            var an = _ansicht.Stellung == stellung;
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "role", "radio");
            builder.AddAttribute(10, "aria-checked", an ? "true" : "false");
            // Only the checked button takes a Tab stop (0); the others get -1 and are reached with
            // the arrow keys.
            builder.AddAttribute(11, "tabindex", an ? 0 : -1);
            builder.AddAttribute(12, "class", an
                ? "epos-vorlagenfeld-stellung epos-vorlagenfeld-stellung--an"
                : "epos-vorlagenfeld-stellung");
            builder.AddAttribute(13, "data-stellung", stellung.ToString());
            // Each foreach pass has its own stellung variable, so each lambda sets its own
            // button's value.
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Setzen(stellung)));
            builder.AddContent(15, bezeichnung);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        _ansicht = Vorlagenfeldansicht.Aus(Dienstverzeichnis);
        _ansicht.Geaendert += BeiAenderung;
    }

    public void Dispose()
    {
        _verworfen = true;
        _ansicht.Geaendert -= BeiAenderung;
    }

    private void BeiAenderung()
    {
        if (_verworfen) return;
        // InvokeAsync moves the redraw onto the renderer's context, since the event may come from
        // elsewhere. The inner check covers a disposal between queuing and running. The empty
        // catch keeps a failing dispatch away from whoever raised the event.
        try { InvokeAsync(() => { if (!_verworfen) StateHasChanged(); }); }
        catch { }
    }

    private void Setzen(Vorlagenfeldstellung stellung) => _ansicht.Setzen(stellung);

    /// Die Pfeiltasten wechseln die Stellung — das Radio-Muster wird bedient, nicht nur ausgezeichnet.
    private void BeiTaste(KeyboardEventArgs e)
    {
        // Worked example: from 2, ArrowRight gives (2+1)%3 = 0 and wraps to the first button. From
        // 0, ArrowLeft gives (0+2)%3 = 2. Adding 2 instead of subtracting 1 keeps the remainder
        // from going negative.
        var zahl = (int)_ansicht.Stellung;
        var neu = e.Key switch
        {
            "ArrowRight" or "ArrowDown" => (zahl + 1) % 3,
            "ArrowLeft" or "ArrowUp" => (zahl + 2) % 3,
            "Home" => 0,
            "End" => 2,
            _ => -1
        };
        // Keys not in the table map to -1 and leave the position unchanged.
        if (neu >= 0) _ansicht.Setzen((Vorlagenfeldstellung)neu);
    }
}
