using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Felder des Zeitprogramms eines Erzeugers: die Herleitungszeile zum Programm und ein
/// aufklappbares Wochenraster der 168 Stundenfaktoren (0 bis 1). Ohne Programm zeigt das Raster
/// durchgehenden Betrieb; erst eine Eingabe legt das Programm an.
/// </summary>
public class ZeitprogrammFelder : ComponentBase
{
    /// <summary>Der Satz, dessen Zeitprogramm die Felder bearbeiten.</summary>
    [Parameter] public IBetriebszeitenSatz? Satz { get; set; }

    [Parameter] public BetriebszeitenTexte Texte { get; set; } = BetriebszeitenTexte.FuerErzeuger();

    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Kennung des Rasters, damit mehrere auf derselben Seite stehen dürfen.</summary>
    [Parameter] public string? Kennung { get; set; } = "erz-zeitprogramm";

    /// <summary>Nach jeder Änderung des Programms.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Ob das Raster aufgeklappt ist; der Träger hält den Zustand.</summary>
    [Parameter] public bool RasterOffen { get; set; }

    [Parameter] public EventCallback<bool> RasterOffenChanged { get; set; }

    /// <summary>Die Faktoren ohne Programm: durchgehender Betrieb.</summary>
    private static readonly double[] IMMER = Enumerable.Repeat(1d, Wochenraster.WERTE).ToArray();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-erz-zeitprogramm");
        builder.AddAttribute(2, "data-feld", Kennung);

        builder.OpenElement(3, "span");
        builder.AddAttribute(4, "class", "epos-feldbeschriftung");
        builder.AddContent(5, Texte.LabelZeitprogramm);
        builder.CloseElement();

        builder.OpenElement(6, "button");
        builder.AddAttribute(7, "type", "button");
        builder.AddAttribute(8, "class", "epos-knopf");
        builder.AddAttribute(9, "data-aktion", "zeitprogramm-raster");
        builder.AddAttribute(10, "aria-expanded", RasterOffen ? "true" : "false");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RasterOffenChanged.InvokeAsync(!RasterOffen)));
        builder.AddContent(12, RasterOffen ? Texte.KnopfZeitprogrammSchliessen : Texte.KnopfZeitprogramm);
        builder.CloseElement();

        // A faulty program has no line; its error is shown by the group.
        if (Betriebszeitenregeln.ZeitprogrammZeile(Satz, Texte) is { } zeile)
        {
            builder.OpenComponent<Herleitungszeile>(13);
            builder.AddComponentParameter(14, "Text", zeile);
            builder.CloseComponent();
        }

        if (RasterOffen && Satz is not null)
        {
            builder.OpenComponent<Wochenraster>(15);
            builder.AddComponentParameter(16, "Wert", Betriebszeitenregeln.ZeitprogrammWerte(Satz.Zeitprogramm) ?? IMMER.ToArray());
            builder.AddComponentParameter(17, "WertChanged", EventCallback.Factory.Create<double[]>(this, BeiRaster));
            builder.AddComponentParameter(18, "Min", (double?)0d);
            builder.AddComponentParameter(19, "Max", (double?)1d);
            builder.AddComponentParameter(20, "Nachkommastellen", (int?)2);
            builder.AddComponentParameter(21, "Aktiv", Aktiv);
            builder.AddComponentParameter(22, "Kennung", Kennung ?? "erz-zeitprogramm");
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private Task BeiRaster(double[] werte)
    {
        // The grid's own validation keeps values it cannot read from arriving here; a wrong
        // length leaves the program as it is.
        if (Satz is not null && werte is { Length: Wochenraster.WERTE })
            Satz.Zeitprogramm = Betriebszeitenregeln.ZeitprogrammText(werte);
        return Geaendert.InvokeAsync();
    }
}
