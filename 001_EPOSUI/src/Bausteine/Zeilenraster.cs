/*
 * Lays out a table as a CSS grid: a header row of column heads, then the caller's rows, then an
 * optional closing row and a sum row. The column widths come from Spaltenmass. All rows, including
 * the caller's fragments, share one role=table container, so its grid template governs them.
 * Header and sum cells are rendered only from the string lists passed in.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>Tabelle aus Rasterzeilen unter einer Kopfzeile, wahlweise mit einer Wahlspalte vorn und einer Summenzeile am Ende.</summary>
public class Zeilenraster : ComponentBase
{
    /// <summary>Stellt den Spalten einen Kopf für die Zeilenwahl voran.</summary>
    [Parameter] public bool MitZeilenwahl { get; set; }

    /// <summary>Die Zeilen des Rasters.</summary>
    [Parameter] public RenderFragment KindInhalt { get; set; }

    /// <summary>Eine Zeile nach allen anderen, vor der Summenzeile.</summary>
    [Parameter] public RenderFragment AbschlussZeile { get; set; }

    [Parameter] public string Bezeichnung { get; set; } = "";

    /// <summary>Die Spaltenköpfe.</summary>
    [Parameter] public IReadOnlyList<string> Spalten { get; set; } = Array.Empty<string>();

    /// <summary>Die Spaltenbreiten als grid-template-columns.</summary>
    [Parameter] public string Spaltenmass { get; set; } = "1fr";

    [Parameter] public string WahlKopf { get; set; } = "Wahl";

    /// <summary>Die Zellen der Summenzeile, jede mit der Angabe, ob sie hervorgehoben wird. Ohne Zellen entfällt die Zeile.</summary>
    [Parameter] public IReadOnlyList<(string Text, bool Stark)> Summen { get; set; } = Array.Empty<(string, bool)>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-zeilenraster");
        builder.AddAttribute(2, "role", "table");
        builder.AddAttribute(3, "aria-label", Bezeichnung);
        // The value goes into the style attribute as given, so "3rem 1fr 2fr" yields
        // grid-template-columns: 3rem 1fr 2fr.
        builder.AddAttribute(4, "style", "grid-template-columns: " + Spaltenmass);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-zr-kopf");
        builder.AddAttribute(7, "role", "row");

        // The selection head comes before all other column heads, so it sits in the first
        // position.
        if (MitZeilenwahl)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "epos-zr-kopfzelle");
            builder.AddAttribute(10, "role", "columnheader");
            builder.AddContent(11, WahlKopf);
            builder.CloseElement();
        }

        foreach (var spalte in Spalten)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "epos-zr-kopfzelle");
            builder.AddAttribute(14, "role", "columnheader");
            builder.AddContent(15, spalte);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n\r\n    ");
        builder.AddContent(17, KindInhalt);

        // The closing row comes after the caller's rows and before the sum row.
        if (AbschlussZeile is not null)
            builder.AddContent(18, AbschlussZeile);

        // An empty Summen list leaves out the whole sum row, including its container.
        if (Summen.Count > 0)
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "epos-zr-summe");
            builder.AddAttribute(21, "role", "row");

            foreach (var (text, stark) in Summen)
            {
                builder.OpenElement(22, "div");
                // Stark adds the modifier class that highlights the cell; other cells keep only
                // the base class.
                builder.AddAttribute(23, "class", stark ? "epos-zr-summenzelle epos-zr-summenzelle--stark" : "epos-zr-summenzelle");
                builder.AddAttribute(24, "role", "cell");
                builder.AddContent(25, text);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
