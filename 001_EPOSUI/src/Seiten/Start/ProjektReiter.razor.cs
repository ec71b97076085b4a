/*
 * Renders the project tab of the start page: a header with a title, an intro text, an optional
 * hint line and an info button, followed by a tile grid. BuildRenderTree draws the header and
 * passes KachelnZeichnen to Kachelraster as its child content, so the grid places the tiles
 * itself. Each tile click is forwarded to the parent through Geklickt with that tile's key.
 */
namespace EPOS.UI.Seiten.Start;

using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>Die Startseiten-Reiterseite der Projektverwaltung.</summary>
public class ProjektReiter : ComponentBase
{
    /// <summary>Die vom Reiter gezeigten Kacheln.</summary>
    [Parameter] public IReadOnlyList<StartKachel> Kacheln { get; set; } = Array.Empty<StartKachel>();

    /// <summary>Meldet den Schlüssel der geklickten Kachel.</summary>
    [Parameter] public EventCallback<string> Geklickt { get; set; }

    /// <summary>Der Kopftext neben den Projektbefehlen.</summary>
    [Parameter] public string KopfText { get; set; } = "Projekt einrichten";

    /// <summary>Der Einleitungstext unter dem Kopftext.</summary>
    [Parameter] public string Text { get; set; } =
        "Erstellen Sie ein neues Projekt oder öffnen Sie ein bestehendes.";

    /// <summary>Der Hinweis unter dem Kopftext; ist er leer, entfällt die Zeile.</summary>
    [Parameter] public string HinweisText { get; set; } =
        "Wählen Sie oben ein Projekt aus oder legen Sie unten ein neues an — die übrigen Bereiche öffnen sich danach.";

    /// <summary>Das Kennzeichen vor dem Hinweis.</summary>
    [Parameter] public string HinweisZeichen { get; set; } = "⚠";

    /// <summary>Der Hilfeschlüssel des Info-Knopfs im Kopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Kurzanleitung";

    /// <summary>Zeichnet den Kopf mit Texten und Info-Knopf und darunter das Kachel-Raster.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed per source position. Blazor's diff relies on them staying the
        // same for each position across renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-startreiter");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-startreiter-kopf");
        // This inner div groups the title, the text and the hint, so the InfoKnopf can sit beside
        // them inside the header div.
        builder.OpenElement(4, "div");

        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "epos-startreiter-titel");
        builder.AddContent(7, KopfText);
        builder.CloseElement();

        builder.OpenElement(9, "p");
        builder.AddAttribute(10, "class", "epos-startreiter-text");
        builder.AddContent(11, Text);
        builder.CloseElement();

        // An empty or null HinweisText drops the whole paragraph, including the HinweisZeichen
        // symbol.
        if (!string.IsNullOrEmpty(HinweisText))
        {
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "epos-startreiter-hinweis");
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "epos-startseite-status epos-startseite-status--keins");
            // The symbol is hidden from screen readers, so only the hint text in the following
            // span is read out.
            builder.AddAttribute(16, "aria-hidden", "true");
            builder.AddContent(17, HinweisZeichen);
            builder.CloseElement();
            builder.AddMarkupContent(18, " ");
            builder.OpenElement(19, "span");
            builder.AddContent(20, HinweisText);
            builder.CloseElement();
            builder.CloseElement();
        }

        // This closes the inner text div; the next CloseElement after the InfoKnopf closes the
        // header.
        builder.CloseElement();

        builder.OpenComponent<InfoKnopf>(22);
        builder.AddComponentParameter(23, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<Kachelraster>(25);
        builder.AddComponentParameter(26, "Hoechstbreite", 404);
        // The tiles are passed as a RenderFragment and not rendered here. Kachelraster decides
        // where they appear and receives a fixed maximum width.
        builder.AddComponentParameter(27, "KindInhalt", (RenderFragment)KachelnZeichnen);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Zeichnet je Startkachel eine Kachel, deren Klick den Schlüssel weitergibt.</summary>
    private void KachelnZeichnen(RenderTreeBuilder builder)
    {
        // An empty Kacheln list produces an empty grid. Every tile reuses sequence 28 and has no
        // key set.
        foreach (StartKachel kachel in Kacheln)
        {
            builder.OpenComponent<Kachel>(28);
            builder.AddComponentParameter(29, "Titel", kachel.Titel);
            builder.AddComponentParameter(30, "Beschreibung", kachel.Beschreibung);
            builder.AddComponentParameter(31, "Zustand", kachel.Zustand);
            // The image source and CSS class both come from the tile's key through Kachelbilder.
            builder.AddComponentParameter(32, "Bild", Kachelbilder.Quelle(kachel.Schluessel));
            builder.AddComponentParameter(33, "Bildklasse", Kachelbilder.Klasse(kachel.Schluessel));
            // Every tile is rendered active, whatever its Zustand.
            builder.AddComponentParameter(34, "Aktiv", true);
            builder.AddComponentParameter(35, "Geklickt",
                EventCallback.Factory.Create(this, () => Geklickt.InvokeAsync(kachel.Schluessel)));
            builder.CloseComponent();
        }
    }
}
