/*
 * Renders the preview step of the single-zone defaults as a Blazor render tree. It shows a
 * derivation sentence from Herkunft, then a three-column table (field, current value, new value)
 * filled from Arbeit.Einzonenvorschau(), then a hint line, then a bar with two buttons. Row labels
 * and cell texts come from Feldtext and Wert in the other half of this partial class, so
 * Huelletexte, the two label parameters and Bauarten must be passed in for rows to read well.
 * LabelBauart and LabelFensterdurchlassgrad otherwise stay empty strings. The component keeps no
 * state of its own; both buttons only forward the click to the parent's callbacks.
 */
using EPOS.UI;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Vorschau-Schritt des Einzonen-Durchgriffs
/// (<see cref="GebaeudeArbeitsstand.Einzonenvorschau"/> als Tabelle): Pro Zeile
/// der Hülle der bisherige und der sich einstellende Wert; unveränderte Zeilen sind als
/// gleich markiert. Darunter ein Hinweis und die Leiste zum Übernehmen oder Abbrechen.
/// </summary>
public partial class EinzonenvorgabenVorschau : ComponentBase
{
    /// <summary>
    /// Der Arbeitsstand, aus dem die Vorschau gerechnet wird.
    /// </summary>
    [Parameter, EditorRequired] public GebaeudeArbeitsstand Arbeit { get; set; } = new();

    /// <summary>Die Zeilentexte der Hülle.</summary>
    [Parameter] public GebaeudeHuelleTexte Huelletexte { get; set; } = new();

    /// <summary>
    /// Die Beschriftung der Bauart-Zeile.
    /// </summary>
    [Parameter] public string LabelBauart { get; set; } = "";

    /// <summary>
    /// Die Beschriftung der Zeile des Fensterdurchlassgrads.
    /// </summary>
    [Parameter] public string LabelFensterdurchlassgrad { get; set; } = "";

    /// <summary>
    /// Die Bauartwörter: Die Tabelle zeigt die Werte der Bauartzeile als Wörter.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Kennung, string Text)> Bauarten { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Übernehmen: Die neuen Einzonen-Vorgaben greifen.</summary>
    [Parameter] public EventCallback Uebernehmen { get; set; }

    /// <summary>Abbrechen.</summary>
    [Parameter] public EventCallback Abbrechen { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed literals rather than a counter, because Blazor diffs the
        // tree by them. Each call site needs its own constant in ascending order, and the loop
        // body reuses 18 to 29 for every row.
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-herleitung");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "epos-herleitung-text epos-gebk-vorgaben-herkunft");
        // Herkunft returns an empty string when there is no Einzonenvorgabe, so the paragraph is
        // still emitted but stays empty.
        builder.AddContent(4, Herkunft(Arbeit));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(5, "table");
        builder.AddAttribute(6, "class", "epos-raster epos-gebk-vorgaben-tabelle");
        builder.OpenElement(7, "thead");
        builder.OpenElement(8, "tr");
        builder.OpenElement(9, "th");
        builder.AddContent(10, MyResource.Resource.GEBV_SP_FELD);
        builder.CloseElement();
        builder.OpenElement(11, "th");
        // The two value columns carry the numeric class in both header and body cells, so the
        // columns line up.
        builder.AddAttribute(12, "class", "epos-zahl");
        builder.AddContent(13, MyResource.Resource.GEBV_SP_JETZT);
        builder.CloseElement();
        builder.OpenElement(14, "th");
        builder.AddAttribute(15, "class", "epos-zahl");
        builder.AddContent(16, MyResource.Resource.GEBV_SP_NEU);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(17, "tbody");
        // The preview is computed anew on every render from the current Arbeit, and rows appear in
        // the order the method yields them.
        foreach (var posten in Arbeit.Einzonenvorschau())
        {
            builder.OpenElement(18, "tr");
            // Tags each row with its field and marks whether the value changes, so changed rows
            // can be told apart by class.
            builder.AddAttribute(19, "data-feld", posten.Feld);
            builder.AddAttribute(20, "class", posten.Aendert ? "epos-gebk-vorgaben-aendert" : "epos-gebk-vorgaben-gleich");
            builder.OpenElement(21, "th");
            builder.AddAttribute(22, "scope", "row");
            builder.AddContent(23, Feldtext(posten.Feld));
            builder.CloseElement();
            builder.OpenElement(24, "td");
            builder.AddAttribute(25, "class", "epos-zahl");
            builder.AddContent(26, Wert(posten.Feld, posten.Alt));
            builder.CloseElement();
            builder.OpenElement(27, "td");
            builder.AddAttribute(28, "class", "epos-zahl");
            // Unchanged rows show the resource text for "same" instead of repeating the value, so
            // Neu is only formatted when Aendert is true.
            builder.AddContent(29, posten.Aendert ? Wert(posten.Feld, posten.Neu) : MyResource.Resource.GEBV_TXT_GLEICH);
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes tbody, then the table itself.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(30);
        builder.AddComponentParameter(31, "Text", MyResource.Resource.GEBV_TXT_HINWEIS);
        builder.CloseComponent();

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "epos-gebk-vorgaben-leiste");
        builder.OpenElement(34, "button");
        // Type button keeps the click from submitting any enclosing form.
        builder.AddAttribute(35, "type", "button");
        builder.AddAttribute(36, "class", "epos-knopf epos-knopf--primaer epos-gebk-vorgaben-uebernehmen");
        // Creating the callback with this as receiver lets the component re-render after the
        // handler. The lambda only invokes the parent's Uebernehmen, which does nothing if none
        // was bound.
        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen.InvokeAsync()));
        builder.AddContent(38, MyResource.Resource.GEBV_BTN_UEBERNEHMEN);
        builder.CloseElement();
        builder.OpenElement(39, "button");
        builder.AddAttribute(40, "type", "button");
        builder.AddAttribute(41, "class", "epos-knopf");
        // Abbrechen is forwarded the same way, so cancelling leaves Arbeit untouched here.
        builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Abbrechen.InvokeAsync()));
        builder.AddContent(43, MyResource.Resource.GEBV_BTN_ABBRECHEN);
        builder.CloseElement();
        builder.CloseElement();
    }
}
