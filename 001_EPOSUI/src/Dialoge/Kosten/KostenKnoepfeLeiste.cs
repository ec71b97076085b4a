using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Knöpfe zu den Kosten eines Satzes: Investitionskosten, Betriebskosten und Energiekosten.
/// Ein Knopf erscheint nur, wenn sein Weg gegeben ist; ist die Energie gesperrt, meldet ihr Knopf
/// den Grund, statt zu öffnen.
/// </summary>
public class KostenKnoepfeLeiste : ComponentBase
{
    /// <summary>Öffnet die Kosten; das Argument ist true für Betriebs-, false für Investitionskosten.</summary>
    [Parameter] public Func<bool, Task>? KostenOeffnen { get; set; }
    /// <summary>Öffnet die Energiekosten.</summary>
    [Parameter] public Func<Task>? EnergiekostenOeffnen { get; set; }
    /// <summary>Warum die Energiekosten nicht geöffnet werden können; leer, wenn sie es können.</summary>
    [Parameter] public string EnergieSperrgrund { get; set; } = "";
    /// <summary>Erhält den Sperrgrund, wenn der gesperrte Energieknopf gedrückt wird.</summary>
    [Parameter] public EventCallback<string> EnergieAbgelehnt { get; set; }
    /// <summary>Das Kurzwort des F8-Knopfs (Tastenhinweis); leer zeigt keinen.</summary>
    [Parameter] public string Fk8Kurz { get; set; } = "";
    /// <summary>Der Hinweis zum F8-Knopf, als Titel des Kurzworts.</summary>
    [Parameter] public string Fk8Hinweis { get; set; } = "";
    [Parameter] public string InvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string BetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string EnergieText { get; set; } = "Energiekosten…";

    private bool EnergieGesperrt => !string.IsNullOrEmpty(EnergieSperrgrund);

    private Task BeiEnergie() => EnergieGesperrt
        ? EnergieAbgelehnt.InvokeAsync(EnergieSperrgrund)
        : EnergiekostenOeffnen?.Invoke() ?? Task.CompletedTask;

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "epos-kostenknoepfe");
        if (KostenOeffnen is not null)
        {
            Knopf(b, 2, InvestText, null, () => KostenOeffnen(false));
            Knopf(b, 3, BetriebText, null, () => KostenOeffnen(true));
        }
        if (EnergiekostenOeffnen is not null || EnergieGesperrt)
            Knopf(b, 4, EnergieText, EnergieGesperrt ? EnergieSperrgrund : null, BeiEnergie);
        if (Fk8Kurz.Length > 0)
        {
            b.OpenElement(5, "span");
            b.AddAttribute(6, "class", "epos-kostenknoepfe-taste");
            if (Fk8Hinweis.Length > 0) b.AddAttribute(7, "title", Fk8Hinweis);
            b.AddContent(8, Fk8Kurz);
            b.CloseElement();
        }
        b.CloseElement();
    }

    private void Knopf(RenderTreeBuilder b, int folge, string text, string? sperrgrund, Func<Task> klick)
    {
        b.OpenRegion(folge);
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "epos-knopf");
        if (sperrgrund is not null)
        {
            // aria-disabled statt disabled: der Knopf bleibt klickbar und meldet den Grund.
            b.AddAttribute(3, "aria-disabled", "true");
            b.AddAttribute(4, "title", sperrgrund);
        }
        b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
        b.AddContent(6, text);
        b.CloseElement();
        b.CloseRegion();
    }
}
