/*
 * Renders a device card as a section with an optional heading. Each row becomes a dt label and a
 * dd holding the value and an optional derivation. When there are no rows, only an optional
 * empty-state paragraph is shown.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine;

/// <summary>Eine Karte mit den Werten eines Geräts: je Zeile die Beschriftung, der angezeigte
/// Wert und, falls vorhanden, die Herleitung.</summary>
public class Geraetesteckbrief : ComponentBase
{
    /// <summary>
    /// For example, Klasse "schmal" gives "epos-geraetesteckbrief schmal", and an empty Klasse
    /// leaves only the base class.
    /// </summary>
    private string Klassen => "epos-geraetesteckbrief" + (string.IsNullOrEmpty(Klasse) ? "" : " " + Klasse);

    /// <summary>Der Titel der Karte; leer = ohne Kopfzeile.</summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>Titel anzeigen.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    [Parameter] public IReadOnlyList<Steckbriefzeile> Zeilen { get; set; } = Array.Empty<Steckbriefzeile>();

    /// <summary>Text ohne Zeilen; ohne Eintrag bleibt die Karte leer.</summary>
    [Parameter] public string Leertext { get; set; } = "";

    /// <summary>Zusätzliche CSS-Klasse der Karte.</summary>
    [Parameter] public string Klasse { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", Klassen);
        // The aria-label is set from the title even when TitelAnzeigen hides the heading, so the
        // section keeps its accessible name.
        builder.AddAttribute(2, "aria-label", string.IsNullOrEmpty(Titel) ? null : Titel);
        if (!string.IsNullOrEmpty(Titel) && TitelAnzeigen)
        {
            builder.OpenElement(3, "h4");
            builder.AddAttribute(4, "class", "epos-geraetesteckbrief-titel");
            builder.AddContent(5, Titel);
            builder.CloseElement();
        }
        if (Zeilen.Count > 0)
        {
            builder.OpenElement(6, "dl");
            builder.AddAttribute(7, "class", "epos-steckbrief-werte epos-geraetesteckbrief-werte");
            foreach (var zeile in Zeilen)
            {
                builder.OpenElement(8, "dt");
                builder.AddContent(9, zeile.Beschriftung);
                builder.CloseElement();
                builder.AddMarkupContent(10, "\r\n");
                builder.OpenElement(11, "dd");
                // Null drops the attribute, so rows with an empty Kennung get no data-zeile.
                builder.AddAttribute(12, "data-zeile", zeile.Kennung.Length > 0 ? zeile.Kennung : null);
                // Rows without a value get the marker class. Rows with a value get no class
                // attribute.
                builder.AddAttribute(13, "class", zeile.HatWert ? null : "epos-geraetesteckbrief-fehlt");
                builder.OpenElement(14, "span");
                builder.AddAttribute(15, "class", "epos-geraetesteckbrief-wert");
                builder.AddContent(16, zeile.Anzeige);
                builder.CloseElement();
                // The derivation span is left out entirely when the text is empty.
                if (zeile.Herleitung.Length > 0)
                {
                    builder.OpenElement(17, "span");
                    builder.AddAttribute(18, "class", "epos-geraetesteckbrief-herleitung");
                    builder.AddContent(19, zeile.Herleitung);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        else if (!string.IsNullOrEmpty(Leertext))
        {
            // Reached only when Zeilen is empty. If Leertext is also empty, the section stays
            // empty apart from a possible heading.
            builder.OpenElement(20, "p");
            builder.AddAttribute(21, "class", "epos-leisezeile epos-geraetesteckbrief-leer");
            builder.AddContent(22, Leertext);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
