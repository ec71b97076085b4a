using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Rahmen eines Assistenten: die Schrittleiste, das Seitenband, der Inhalt des
/// aktuellen Schritts und die Knöpfe Abbrechen, Zurück, Weiter und Speichern. Der Rahmen
/// wechselt den Schritt nicht selbst; er meldet den gewünschten über <see cref="SchrittChanged"/>.
/// </summary>
public class Assistent : ComponentBase
{
    [Parameter] public IReadOnlyList<AssistentSchritt> Seiten { get; set; } = Array.Empty<AssistentSchritt>();

    /// <summary>Der Index des aktuellen Schritts in <see cref="Seiten"/>.</summary>
    [Parameter] public int Schritt { get; set; }

    [Parameter] public EventCallback<int> SchrittChanged { get; set; }

    /// <summary>Was zwischen Schrittleiste und Inhalt steht; <c>null</c> lässt es weg.</summary>
    [Parameter] public RenderFragment? Seitenband { get; set; }

    /// <summary>Ob Weiter gedrückt werden darf.</summary>
    [Parameter] public bool WeiterFrei { get; set; } = true;

    [Parameter] public EventCallback Abgebrochen { get; set; }

    [Parameter] public EventCallback Gespeichert { get; set; }

    [Parameter] public bool ZurueckAnzeigen { get; set; } = true;

    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter] public string ZurueckText { get; set; } = "Zurück";

    [Parameter] public string WeiterText { get; set; } = "Weiter";

    [Parameter] public string SpeichernText { get; set; } = "Speichern";

    /// <summary>
    /// Der nächste aktive Schritt von <paramref name="von"/> aus in <paramref name="richtung"/>
    /// (+1 vor, -1 zurück); inaktive Schritte werden übersprungen. -1, wenn es keinen gibt.
    /// </summary>
    internal static int Nachbar(IReadOnlyList<AssistentSchritt> seiten, int von, int richtung)
    {
        for (int i = von + richtung; i >= 0 && i < seiten.Count; i += richtung)
            if (seiten[i].Aktiv) return i;
        return -1;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        int zurueck = ZurueckAnzeigen ? Nachbar(Seiten, Schritt, -1) : -1;
        int weiter = Nachbar(Seiten, Schritt, +1);

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-assistent");
        __builder.OpenElement(2, "ol");
        __builder.AddAttribute(3, "class", "epos-assistent-schritte");
        for (int i = 0; i < Seiten.Count; i++)
        {
            // Inactive steps are not listed; the current one carries aria-current.
            if (!Seiten[i].Aktiv) continue;
            __builder.OpenElement(4, "li");
            __builder.AddAttribute(5, "class", i == Schritt ? "epos-assistent-schritt epos-assistent-schritt--aktuell" : "epos-assistent-schritt");
            if (i == Schritt) __builder.AddAttribute(6, "aria-current", "step");
            __builder.AddContent(7, Seiten[i].Titel);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        if (Seitenband != null)
            __builder.AddContent(8, Seitenband);
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "epos-assistent-inhalt");
        if (Schritt >= 0 && Schritt < Seiten.Count)
            __builder.AddContent(11, Seiten[Schritt].Inhalt);
        __builder.CloseElement();

        __builder.OpenElement(12, "div");
        __builder.AddAttribute(13, "class", "epos-leiste");
        Knopf(__builder, 14, AbbrechenText, false, true, () => Abgebrochen.InvokeAsync());
        if (zurueck >= 0)
            Knopf(__builder, 20, ZurueckText, false, true, () => SchrittChanged.InvokeAsync(zurueck));
        if (weiter >= 0)
            Knopf(__builder, 26, WeiterText, false, WeiterFrei, () => SchrittChanged.InvokeAsync(weiter));
        Knopf(__builder, 32, SpeichernText, true, true, () => Gespeichert.InvokeAsync());
        __builder.CloseElement();
        __builder.CloseElement();
    }

    private void Knopf(RenderTreeBuilder b, int seq, string text, bool primaer, bool frei, Func<Task> klick)
    {
        b.OpenElement(seq, "button");
        b.AddAttribute(seq + 1, "type", "button");
        b.AddAttribute(seq + 2, "class", primaer ? "epos-knopf epos-knopf--primaer" : "epos-knopf");
        b.AddAttribute(seq + 3, "disabled", !frei);
        b.AddAttribute(seq + 4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
        b.AddContent(seq + 5, text);
        b.CloseElement();
    }
}
