using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Standards;

/// <summary>
/// Hülle um das QuickGrid.
/// </summary>
public class Raster<TZeile> : ComponentBase
{
    /// <summary>
    /// Raster passes these rows to QuickGrid, adds a wrapper that can handle keys, sets a
    /// row-height variable for virtualisation, and adds a row count so the grid redraws when that
    /// count changes.
    /// </summary>
    [Parameter] public IQueryable<TZeile> Zeilen { get; set; } = default!;
    [Parameter] public RenderFragment KindInhalt { get; set; } = default!;

    /// <summary>CSS-Klasse je Zeile; null setzt keine.</summary>
    [Parameter] public Func<TZeile, string?>? Zeilenklasse { get; set; }

    /// <summary>Markiert das Raster als bearbeitbar.</summary>
    [Parameter] public bool Bearbeitbar { get; set; }

    /// <summary>Bezeichnung der Hülle, wenn sie Tasten führt.</summary>
    [Parameter] public string Tastenbeschriftung { get; set; } = "";

    [Parameter] public EventCallback<KeyboardEventArgs> Tastenfuehrung { get; set; }

    /// <summary>Verweis auf das Element der Hülle.</summary>
    public ElementReference Huelle => _huelle;

    /// <summary>Tabindex, Bezeichnung und Taste nur mit Auftrag; sonst bleibt die Hülle ruhig.</summary>
    private IReadOnlyDictionary<string, object>? Tastenattribute => Tastenfuehrung.HasDelegate
        ? new Dictionary<string, object>
            { ["tabindex"] = "0", ["aria-label"] = Tastenbeschriftung, ["onkeydown"] = Tastenfuehrung }
        : null;

    /// <summary>
    /// Virtualisiert die Zeilen. Nur mit fester Zeilenhöhe, die als
    /// CSS-Variable an der Hülle steht.
    /// </summary>
    [Parameter] public bool Virtualisiert { get; set; }

    /// <summary>
    /// Zeilenhöhe zum Rechnen: Anleseabstand und letzte Zeile.
    /// 53 px sind Marge (50,41 px gemessen); die ausgelegten 50 px
    /// divergieren hinter der letzten Zeile.
    /// </summary>
    public const float ZEILENHOEHE = 53f;

    [Parameter] public float Zeilenhoehe { get; set; } = ZEILENHOEHE;

    /// <summary>
    /// Invariant culture keeps a decimal point in the CSS value; with a German culture 53.5 would
    /// become "53,5px".
    /// </summary>
    private string? Hoehenstil => Virtualisiert
        ? "--epos-rasterzeile: " + Zeilenhoehe.ToString(CultureInfo.InvariantCulture) + "px"
        : null;

    /// <summary>
    /// Virtualisierung und Zeilenzahl; das Grid erhält beides, damit es bei
    /// einer Änderung neu zeichnet.
    /// </summary>
    public (bool Virtualisiert, int Zeilen) Rasterstand => (Virtualisiert, Zeilenzahl);

    /// <summary>Zeilenzahl; neu gezählt nur, wenn sich die Zeilenmenge ändert.</summary>
    private int Zeilenzahl
    {
        get
        {
            // Counted again only when a different IQueryable instance is passed; changes inside
            // the same instance are not seen.
            if (!ReferenceEquals(Zeilen, _gezaehlteMenge))
            {
                _gezaehlteMenge = Zeilen;
                _zeilenzahl     = Zaehlen(Zeilen);
            }
            return _zeilenzahl;
        }
    }

    private IQueryable<TZeile>? _gezaehlteMenge;
    private int _zeilenzahl;

    private static int Zaehlen(IEnumerable<TZeile>? folge) =>
        folge switch { null => 0, ICollection<TZeile> eilig => eilig.Count, _ => folge.Count() };

    /// <summary>CSS-Klasse des Grids; bearbeitbar mit Zusatz.</summary>
    private string Klasse => Bearbeitbar ? "epos-raster epos-raster--bearbeitbar" : "epos-raster";

    /// <summary>Begrenzte Höhe der Hülle; sonst frei.</summary>
    [Parameter] public bool Begrenzt { get; set; } = true;

    /// <summary>
    /// Virtualisation takes precedence over Begrenzt.
    /// </summary>
    private string HuellenKlasse => Virtualisiert ? "epos-raster-huelle epos-raster-huelle--hoch"
        : Begrenzt ? "epos-raster-huelle" : "epos-raster-huelle epos-raster-huelle--frei";

    private ElementReference _huelle;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", HuellenKlasse);
        builder.AddAttribute(2, "style", Hoehenstil);
        builder.AddMultipleAttributes(3, Tastenattribute);
        builder.AddElementReferenceCapture(4, verweis => _huelle = verweis);

        builder.OpenComponent<QuickGrid<TZeile>>(5);
        // QuickGrid loads its plain rows only while it holds no Virtualize part; a switch of
        // virtualisation therefore builds a new grid, which loads the rows of the new mode.
        builder.SetKey(Virtualisiert);
        builder.AddComponentParameter(6, "Items", Zeilen);
        builder.AddComponentParameter(7, "Class", Klasse);
        builder.AddComponentParameter(8, "Virtualize", Virtualisiert);
        builder.AddComponentParameter(9, "ItemSize", Zeilenhoehe);
        builder.AddComponentParameter(10, "RowClass", Zeilenklasse);
        builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(inhalt => inhalt.AddContent(12, KindInhalt)));
        // Passing the state as a parameter changes the grid's parameters when the row count or
        // virtualisation changes, which makes it render again.
        builder.AddComponentParameter(13, "data-rasterstand", Rasterstand);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
