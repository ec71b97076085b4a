using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Herleitung des U-Werts als Tabelle: je Zeile (Rsi, Schichten, Rse, Grenzwerte, RT, U) der
/// Text, die Herkunft, Dicke und Wärmeleitfähigkeit der Schicht, der Wert mit Einheit und der Grund.
/// Ohne Zeilen zeigt sie nichts.
/// </summary>
public class UHerleitung : ComponentBase
{
    /// <summary>Die Zeilen der Herleitung in ihrer Folge.</summary>
    [Parameter] public IReadOnlyList<HerleitungszeileDaten>? Zeilen { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Zeilen is not { Count: > 0 } zeilen)
            return;
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "epos-tabelle epos-uherleitung");
        builder.OpenElement(2, "thead");
        builder.OpenElement(3, "tr");
        foreach (var kopf in new[] { Resource.BTE_SP_ZEILE, Resource.BTE_SP_HERKUNFT, Resource.BTE_SP_DICKE,
                     Resource.BTE_SP_LAMBDA, Resource.BTE_SP_WERT, Resource.BTE_SP_GRUND })
        {
            builder.OpenElement(4, "th");
            builder.AddContent(5, kopf);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(6, "tbody");
        foreach (var z in zeilen)
        {
            builder.OpenElement(7, "tr");
            builder.AddAttribute(8, "data-art", z.Art);
            // Only layer rows carry a layer number; it links the row to the layer list.
            builder.AddAttribute(9, "data-schicht", z.Schicht?.ToString(CultureInfo.InvariantCulture));
            Zelle(builder, z.Text ?? "", false);
            Zelle(builder, z.Herkunft ?? "", false);
            Zelle(builder, Zahl(z.DickeMm, "0.#"), true);
            Zelle(builder, Zahl(z.Lambda, "0.000"), true);
            Zelle(builder, z.Wert is null ? "—" : Zahl(z.Wert, "0.000") + (string.IsNullOrEmpty(z.Einheit) ? "" : " " + z.Einheit), true);
            Zelle(builder, z.Grund ?? "", false);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private static void Zelle(RenderTreeBuilder builder, string text, bool zahl)
    {
        builder.OpenElement(10, "td");
        builder.AddAttribute(11, "class", zahl ? "epos-gebimport-zahl" : null);
        builder.AddContent(12, text);
        builder.CloseElement();
    }

    /// <summary>Eine Zahl im Muster der Kultur; ohne Wert leer.</summary>
    private static string Zahl(double? wert, string muster) =>
        wert is double w ? w.ToString(muster, CultureInfo.CurrentCulture) : "";
}
