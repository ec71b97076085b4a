/*
 * Renders a labelled HTML date input that is bound two-way to a nullable date. Wert, Min and Max
 * go out as ISO yyyy-MM-dd text, and each change event parses the text back and reports the result
 * through WertChanged.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace EPOS.UI.Standards;
/// <summary>
/// Ein Datumsfeld mit Bezeichnung.
/// </summary>
public class Datumsfeld : ComponentBase
{
    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public DateOnly? Wert { get; set; }
    [Parameter] public EventCallback<DateOnly?> WertChanged { get; set; }
    /// <summary>Das früheste zulässige Datum.</summary>
    [Parameter] public DateOnly? Min { get; set; }
    /// <summary>
    /// The latest allowed date; when null, no max attribute is rendered.
    /// </summary>
    [Parameter] public DateOnly? Max { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-feld");
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-feld-text");
            builder.AddContent(4, Bezeichnung);
            builder.CloseElement();
        }

        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-feld-zeile");
        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "class", "epos-eingabe");
        builder.AddAttribute(9, "type", "date");
        builder.AddAttribute(10, "value", Isotext(Wert));
        builder.AddAttribute(11, "min", Isotext(Min));
        builder.AddAttribute(12, "max", Isotext(Max));
        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Invariant culture keeps the digits and separators fixed whatever the user's culture is,
    /// matching the format a date input reads and sends.
    /// </summary>
    private static string? Isotext(DateOnly? datum) =>
        datum?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    private Task BeiEingabe(ChangeEventArgs e)
    {
        var neu = e.Value?.ToString() ?? "";
        // A cleared field sends empty text, which fails to parse, so Wert becomes null.
        Wert = DateOnly.TryParse(neu, CultureInfo.InvariantCulture, DateTimeStyles.None, out var datum)
            ? datum
            : null;
        // Wert is set first so that this component shows the new value even if the parent does not
        // rebind it.
        return WertChanged.InvokeAsync(Wert);
    }
}
