/*
 * Renders a clickable tile as a single button element whose clicks go to Geklickt, and Aktiv set
 * to false disables it. Image and description appear only for non-empty strings. A status span
 * with a dot follows when Zustand has any value or Status is non-empty, and only Kachelstand.Aus
 * gives the dot an extra modifier class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine anklickbare Kachel als Knopf: Bild, Titel und Beschreibung, darunter
/// ein Zustandspunkt mit dem Status im Klartext. Bild und Beschreibung
/// erscheinen nur, wenn sie angegeben sind; der Zustandspunkt nur, wenn ein
/// Zustand oder ein Status vorliegt.
/// </summary>
public class Kachel : ComponentBase
{
    /// <summary>Die Anzeige zum Zustandspunkt.</summary>
    [Parameter] public Kachelstand? Zustand { get; set; }
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public string Beschreibung { get; set; } = "";
    [Parameter] public string Status { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;
    [Parameter] public string? Bild { get; set; }
    [Parameter] public string? Bildklasse { get; set; }
    [Parameter] public string? Zusatzklasse { get; set; }
    [Parameter] public EventCallback Geklickt { get; set; }

    private string Bildklassen
        => string.IsNullOrEmpty(Bildklasse) ? "epos-kachel-bild"
                                            : "epos-kachel-bild " + Bildklasse;
    /// <summary>
    /// Example: Zustand null and Status "" gives no dot at all, while Zustand set and Status ""
    /// gives a dot with no text beside it.
    /// </summary>
    private bool PunktSichtbar => Zustand.HasValue || !string.IsNullOrEmpty(Status);
    /// <summary>
    /// A null result concatenates as empty, so the dot keeps only its base class plus a trailing
    /// space.
    /// </summary>
    private string? Punktklasse
        => Zustand == Kachelstand.Aus ? "epos-kachel-statuspunkt--aus" : null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        // A null Zusatzklasse concatenates as empty, leaving the base class with a trailing space.
        builder.AddAttribute(2, "class", "epos-kachel " + Zusatzklasse);
        // Blazor omits a boolean attribute whose value is false and renders it bare when true.
        builder.AddAttribute(3, "disabled", !Aktiv);
        // Wraps Geklickt so the MouseEventArgs are dropped and the parent callback is invoked
        // without arguments.
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Geklickt));

        if (!string.IsNullOrEmpty(Bild))
        {
            builder.OpenElement(5, "img");
            builder.AddAttribute(6, "class", Bildklassen);
            builder.AddAttribute(7, "src", Bild);
            // Adds alt without a value, so the image carries an empty alternative text.
            builder.AddAttribute(8, "alt");
            builder.CloseElement();
        }

        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "epos-kachel-titel");
        builder.AddContent(11, Titel);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Beschreibung))
        {
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "epos-kachel-beschreibung");
            builder.AddContent(14, Beschreibung);
            builder.CloseElement();
        }

        if (PunktSichtbar)
        {
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "epos-kachel-status");
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", "epos-kachel-statuspunkt " + Punktklasse);
            builder.AddAttribute(19, "aria-hidden", "true");
            builder.CloseElement();
            builder.AddContent(20, Status);
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
