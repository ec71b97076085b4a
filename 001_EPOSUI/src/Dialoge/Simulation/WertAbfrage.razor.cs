using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Modale Eingabe eines einzelnen Zahlenwertes innerhalb einer <see cref="Bausteine.Ueberlagerung"/>.
/// </summary>
public class WertAbfrage : ComponentBase
{
    /// <summary>
    /// Ob die Ueberlagerung offen ist.
    /// </summary>
    [Parameter] public bool Offen { get; set; }

    /// <summary>
    /// Titel des Fensters, z.B. "Sichtfund-Höhe".
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "";

    /// <summary>
    /// Beschriftung des Zahlenfelds, z.B. "Sichtfund-Höhe".
    /// </summary>
    [Parameter] public string Beschriftung { get; set; } = "";

    /// <summary>
    /// Einheit des Zahlenfelds, z.B. "mm".
    /// </summary>
    [Parameter] public string Einheit { get; set; } = "";

    /// <summary>
    /// Vorgabewert des Zahlenfelds. <c>null</c> = noch nicht belegt.
    /// </summary>
    [Parameter] public double? Vorgabe { get; set; }

    /// <summary>
    /// Beschriftung des Bestaetigen-Tasters.
    /// </summary>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary>
    /// Beschriftung des Abbrechen-Tasters.
    /// </summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>
    /// Wird mit dem eingegebenen Wert aufgerufen - oder mit <c>null</c>, wenn abgebrochen wurde.
    /// </summary>
    [Parameter] public EventCallback<double?> Beantwortet { get; set; }

    private double? _wert;

    /// <summary>
    /// Der aktuell eingegebene Wert; bei <c>null</c> ist (noch) nichts eingegeben.
    /// </summary>
    public double? Wert => _wert;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed literals, one per source position, so Blazor can match
        // frames when diffing. Keep them unique and unchanged, and never compute them at runtime.
        builder.OpenComponent<Bausteine.Ueberlagerung>(0);
        builder.AddComponentParameter(1, "Offen", Offen);
        builder.AddComponentParameter(2, "Titel", TitelText);
        builder.AddComponentParameter(3, "Schliessbar", false);
        builder.AddComponentParameter(4, "Geoeffnet", EventCallback.Factory.Create(this, BeimOeffnen));
        // When the overlay is closed, the caller gets null, exactly as with cancel, so closing
        // never counts as a confirmed value.
        builder.AddComponentParameter(5, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
        builder.AddAttribute(6, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(7, "div");
            inhalt.AddAttribute(8, "class", "epos-wertabfrage");

            inhalt.OpenComponent<Standards.Zahlenfeld>(9);
            inhalt.AddComponentParameter(10, "Bezeichnung", Beschriftung);
            inhalt.AddComponentParameter(11, "Einheit", Einheit);
            // The field shows _wert, not Vorgabe. Vorgabe only takes effect through the reset in
            // BeimOeffnen.
            inhalt.AddComponentParameter(12, "Wert", _wert);
            inhalt.AddComponentParameter(13, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => { _wert = w; }));
            inhalt.CloseComponent();

            inhalt.AddMarkupContent(14, "\r\n\r\n            ");

            inhalt.OpenElement(15, "div");
            inhalt.AddAttribute(16, "class", "epos-leiste");

            inhalt.OpenElement(17, "button");
            inhalt.AddAttribute(18, "type", "button");
            inhalt.AddAttribute(19, "class", "epos-knopf epos-knopf--primaer");
            // Confirming stays disabled until the field reports a non-null value. Clearing the
            // field disables it again.
            inhalt.AddAttribute(20, "disabled", _wert is null);
            inhalt.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
            inhalt.AddContent(22, OkText);
            inhalt.CloseElement();

            inhalt.AddMarkupContent(23, "\r\n                ");

            inhalt.OpenElement(24, "button");
            inhalt.AddAttribute(25, "type", "button");
            inhalt.AddAttribute(26, "class", "epos-knopf");
            inhalt.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Abbrechen));
            inhalt.AddContent(28, AbbrechenText);
            inhalt.CloseElement();

            inhalt.CloseElement();
            inhalt.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void BeimOeffnen()
    {
        // bei jedem Oeffnen mit der Vorgabe beginnen.
        _wert = Vorgabe;
    }

    private Task Uebernehmen()
    {
        // der Uebernehmen-Taster ist ohne Wert gesperrt; das hier ist derselbe Schutz nochmal.
        if (_wert is null)
            return Task.CompletedTask;

        // Only reached with a value, so null reaching Beantwortet always means the dialog was
        // cancelled or closed.
        return Beantwortet.InvokeAsync(_wert);
    }

    private Task Abbrechen()
        => Beantwortet.InvokeAsync(null);
}
