/*
 * Renders a comparison grid as a Blazor component built by hand in BuildRenderTree. A checkbox on
 * top toggles a private filter flag, Sichtbar applies that flag to the rows, and the table below
 * draws one header cell per head and one row per visible line. The parent supplies heads, rows and
 * texts, while the choice to hide matching rows stays local to this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Tabelle des Stammblatt-Vergleichs: je Satz eine Spalte, je Feld eine Zeile; abweichende
/// Zeilen sind markiert, und auf Wunsch stehen nur sie da.
/// </summary>
public class Vergleichstabelle : ComponentBase
{
    /// <summary>Die Köpfe der verglichenen Sätze, links bis rechts.</summary>
    [Parameter] public IReadOnlyList<string> Koepfe { get; set; } = Array.Empty<string>();

    /// <summary>Die Zeilen; jede trägt so viele Werte, wie es Köpfe gibt.</summary>
    [Parameter] public IReadOnlyList<Vergleichszeile> Zeilen { get; set; } = Array.Empty<Vergleichszeile>();

    /// <summary>
    /// Supplies the checkbox label and the message shown when the filter leaves no rows.
    /// </summary>
    [Parameter] public Stammblatttexte Texte { get; set; } = new();

    /// <summary>
    /// Starts false, so every non-null row shows until the checkbox is ticked; as a field rather
    /// than a parameter, it keeps its value when the parent re-renders.
    /// </summary>
    private bool _nurAbweichende;

    /// <summary>Die Zeilen, die gerade stehen.</summary>
    public IReadOnlyList<Vergleichszeile> Sichtbar => (Zeilen ?? Array.Empty<Vergleichszeile>())
        .Where(z => z != null && (!_nurAbweichende || z.Abweichend)).ToList();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var koepfe = Koepfe ?? Array.Empty<string>();
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-vergleich");

        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "epos-vergleich-filter");
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "type", "checkbox");
        builder.AddAttribute(6, "checked", _nurAbweichende);
        // The event value may arrive as a bool or as text; only a bool true or the text "true" in
        // any case turns the filter on. The callback is bound to this component, so it re-renders
        // after the flag changes.
        builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => _nurAbweichende = e.Value is bool an ? an : string.Equals(e.Value?.ToString(), "true", StringComparison.OrdinalIgnoreCase)));
        builder.CloseElement();
        builder.AddContent(8, " " + Texte.VergleichNurAbweichende);
        builder.CloseElement();

        var zeilen = Sichtbar;
        // Only a filtered empty result gets the status message; with the filter off and no rows,
        // the table still renders with its header.
        if (zeilen.Count == 0 && _nurAbweichende)
        {
            builder.OpenElement(9, "p");
            builder.AddAttribute(10, "class", "epos-vergleich-leer");
            builder.AddAttribute(11, "role", "status");
            builder.AddContent(12, Texte.VergleichKeineAbweichung);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(13, "table");
            builder.AddAttribute(14, "class", "epos-vergleich-tabelle");
            builder.OpenElement(15, "thead");
            builder.OpenElement(16, "tr");
            // Empty corner cell above the column of row names.
            builder.AddMarkupContent(17, "<th scope=\"col\"></th>");
            foreach (var kopf in koepfe)
            {
                builder.OpenElement(18, "th");
                builder.AddAttribute(19, "scope", "col");
                builder.AddContent(20, kopf);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(21, "tbody");
            foreach (var zeile in zeilen)
            {
                builder.OpenElement(22, "tr");
                builder.AddAttribute(23, "class", zeile.Abweichend ? "epos-vergleich-zeile epos-vergleich-zeile--abweichend" : "epos-vergleich-zeile");
                builder.OpenElement(24, "th");
                builder.AddAttribute(25, "scope", "row");
                builder.AddContent(26, zeile.Name);
                builder.CloseElement();
                // Cells follow the head count, not the row's value count: with three heads and two
                // values the third cell is empty, and extra values are not shown.
                for (var i = 0; i < koepfe.Count; i++)
                {
                    builder.OpenElement(27, "td");
                    builder.AddContent(28, zeile.Werte != null && i < zeile.Werte.Count ? zeile.Werte[i] : "");
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
