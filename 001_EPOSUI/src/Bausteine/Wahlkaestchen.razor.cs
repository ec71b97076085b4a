using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Kästchen neben einer Zeile oder neben der Kopfzeile eines Bereichs: gehakt, entgehakt
/// oder — nur am Kopf — im Mischstand. Ein Klick schaltet die Zeile um, ob dabei die
/// Umschalttaste gedrückt war, wird an den Baustein weitergegeben.
/// 
/// Ohne Schlüssel ist das Kästchen der Kopf des Bereichs; sein Stand richtet sich nach den
/// Zeilen, die gerade sichtbar sind.
/// </summary>
public class Wahlkaestchen : ComponentBase, IDisposable
{
    /// <summary>Der Zweispaltenbaustein, in dem das Kästchen sitzt. Ohne ihn wird
    /// nichts gezeigt.</summary>
    [CascadingParameter] public Zweispaltenauswahl? Baustein { get; set; }

    [Parameter] public Auswahlbereich Bereich { get; set; }

    /// <summary>Der Schlüssel der Zeile. Fehlt er, ist das Kästchen der Bereichskopf.</summary>
    [Parameter] public string? Schluessel { get; set; }

    [Parameter] public string Kurztext { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var wahl = Baustein?.WahlVon(Bereich);
        // Without a cascading picker, or without a selection for this area, nothing is rendered at
        // all.
        if (wahl is null) return;

        // Only the header asks for the head state, and it counts just the visible rows, so a
        // filter changes whether the header reads as full.
        Kopfwahl? kopf = Schluessel is null ? wahl.Kopfstand(Baustein!.SichtbarVon(Bereich)) : null;
        var gemischt = kopf == Kopfwahl.Teil;
        // A mixed header counts as not checked; aria-checked still reports mixed because it is
        // tested first.
        var gehakt = kopf is null ? wahl.IstGewaehlt(Schluessel!) : kopf == Kopfwahl.Alle;

        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "role", "checkbox");
        builder.AddAttribute(3, "class", "epos-wahlkaestchen " + (Schluessel is null ? "epos-wahlkaestchen--kopf" : ""));
        builder.AddAttribute(4, "aria-checked", gemischt ? "mixed" : gehakt ? "true" : "false");
        builder.AddAttribute(5, "aria-label", Kurztext);
        builder.AddAttribute(6, "title", Kurztext);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKlick));
        // Stops the click from reaching the surrounding row, which would otherwise react to it as
        // a second click.
        builder.AddEventStopPropagationAttribute(8, "onclick", true);
        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "aria-hidden", "true");
        builder.AddContent(11, gemischt ? "▣" : gehakt ? "☑" : "☐");
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        if (Baustein is not null) Baustein.Wahlgewechselt += Neuzeichnen;
    }

    /// <summary>
    /// The event may come from outside the render context, so the re-render is dispatched through
    /// InvokeAsync.
    /// </summary>
    private void Neuzeichnen() => InvokeAsync(StateHasChanged);

    public void Dispose()
    {
        if (Baustein is not null) Baustein.Wahlgewechselt -= Neuzeichnen;
    }

    protected override void OnParametersSet()
    {
        // Only an empty short text is replaced; the default differs between the header and a row.
        if (string.IsNullOrEmpty(Kurztext))
            Kurztext = Schluessel is null ? Resource.AUSWAHL_WAHL_ALLE : Resource.AUSWAHL_WAHL_ZEILE;
    }

    private async Task BeiKlick(MouseEventArgs e)
    {
        if (Baustein is null) return;
        if (Schluessel is null)
        {
            // Ein Kopfklick spiegelt den Bereich: steht er voll, wird entgehakt, alles andere
            // wird voll gehakt. Ob er voll steht, gilt für die sichtbaren Zeilen.
            var wahl = Baustein.WahlVon(Bereich);
            // With no selection the area counts as not full, so a header click then checks
            // everything.
            var voll = wahl is not null && wahl.Kopfstand(Baustein.SichtbarVon(Bereich)) == Kopfwahl.Alle;
            await Baustein.AlleWaehlenAsync(Bereich, !voll);
        }
        else
        {
            // The Shift state is passed on so the picker can decide what to do with it.
            await Baustein.KaestchenAsync(Bereich, Schluessel, e.ShiftKey);
        }
    }
}
