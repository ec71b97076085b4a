/*
 * Shows catalog comparison rows inside the general overlay component. BuildRenderTree passes the
 * open state, the title, a wide-layout class and the close callback to Ueberlagerung, and hands it
 * Inhalt as the child content. Inhalt draws a table with a parameter column, one column per
 * compared record and a trailing status column, followed by a bar with a close button. Both the
 * overlay's own close and that button end in the parent's Geschlossen callback, so the parent
 * decides whether Offen becomes false.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Vergleich markierter Katalogsätze in einer Überlagerung: je Satz eine Spalte, je Parameter
/// eine Zeile, und hinten, ob die Werte übereinstimmen.
/// </summary>
public class Vergleichsueberlagerung : ComponentBase
{
    /// <summary>
    /// One shared set of default texts; each text parameter starts with its entry and keeps it
    /// unless the parent passes another.
    /// </summary>
    private static readonly Katalogfiltertexte Vorgabe = new();

    [Parameter] public bool Offen { get; set; }
    [Parameter] public string Titel { get; set; } = Vorgabe.VergleichTitel;
    [Parameter] public string SchliessenText { get; set; } = Vorgabe.VergleichSchliessen;
    [Parameter] public string SpalteParameter { get; set; } = Vorgabe.VergleichSpalteParameter;
    [Parameter] public string StimmigText { get; set; } = Vorgabe.VergleichStimmig;
    [Parameter] public string AbweichendText { get; set; } = Vorgabe.VergleichAbweichend;
    [Parameter] public IReadOnlyList<Vergleichskopf> Koepfe { get; set; } = Array.Empty<Vergleichskopf>();
    [Parameter] public IReadOnlyList<Katalogliste.Vergleichzeile> Zeilen { get; set; } = Array.Empty<Katalogliste.Vergleichzeile>();

    /// <summary>Die Überlagerung wird geschlossen (Knopf, Escape, Schließkreuz).</summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(0);
        builder.AddComponentParameter(1, "Offen", Offen);
        builder.AddComponentParameter(2, "Titel", Titel);
        builder.AddComponentParameter(3, "Zusatzklasse", "epos-ueberlagerung--breit");
        // Wraps the parent's callback so that a close raised inside the overlay reaches the parent
        // of this component.
        builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync()));
        builder.AddAttribute(5, "KindInhalt", (RenderFragment)Inhalt);
        builder.CloseComponent();
    }

    private void Inhalt(RenderTreeBuilder b)
    {
        // While closed, the fragment renders nothing, so no table is built for a hidden overlay.
        if (!Offen) return;
        var koepfe = Koepfe ?? Array.Empty<Vergleichskopf>();
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", "epos-vergleich-tabelle");
        b.OpenElement(2, "thead");
        b.OpenElement(3, "tr");
        b.OpenElement(4, "th");
        b.AddAttribute(5, "scope", "col");
        b.AddContent(6, SpalteParameter);
        b.CloseElement();
        foreach (var kopf in koepfe)
        {
            b.OpenElement(7, "th");
            b.AddAttribute(8, "scope", "col");
            // An empty origin leaves out the span, so the head shows just the name.
            if (!string.IsNullOrEmpty(kopf.Herkunft))
            {
                b.OpenElement(9, "span");
                b.AddAttribute(10, "class", "epos-vergleich-herkunft");
                b.AddContent(11, kopf.Herkunft);
                b.CloseElement();
            }
            b.AddContent(12, kopf.Name);
            b.CloseElement();
        }
        // Empty header above the status column that ends each row.
        b.AddMarkupContent(13, "<th scope=\"col\"></th>");
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(14, "tbody");
        foreach (var zeile in Zeilen ?? Array.Empty<Katalogliste.Vergleichzeile>())
        {
            b.OpenElement(15, "tr");
            b.AddAttribute(16, "class", zeile.Abweichend ? "epos-vergleich-zeile epos-vergleich-zeile--abweichend" : "epos-vergleich-zeile");
            b.OpenElement(17, "th");
            b.AddAttribute(18, "scope", "row");
            b.AddContent(19, zeile.Name);
            b.CloseElement();
            // Value cells match the head count: with two heads and a row of three values only the
            // first two show, and missing values become empty cells.
            for (var i = 0; i < koepfe.Count; i++)
            {
                b.OpenElement(20, "td");
                b.AddContent(21, zeile.Werte != null && i < zeile.Werte.Count ? zeile.Werte[i] : "");
                b.CloseElement();
            }
            b.OpenElement(22, "td");
            b.AddAttribute(23, "class", "epos-vergleich-stand");
            // The deviation flag picks the status word, and the same flag sets the highlighting
            // class on the row.
            b.AddContent(24, zeile.Abweichend ? AbweichendText : StimmigText);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();

        b.OpenElement(25, "div");
        b.AddAttribute(26, "class", "epos-leiste");
        b.AddMarkupContent(27, "<span class=\"epos-leiste-fueller\"></span>");
        b.OpenElement(28, "button");
        b.AddAttribute(29, "type", "button");
        b.AddAttribute(30, "class", "epos-knopf");
        // Clicking here reports a close the same way as the overlay's own close.
        b.AddAttribute(31, "onclick", EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync()));
        b.AddContent(32, SchliessenText);
        b.CloseElement();
        b.CloseElement();
    }
}
