/*
 * Renders a colour field with a native colour picker, a hex text box and a swatch of the
 * application default, all inside one div. Picker and text box both end in Uebernehmen, which
 * keeps only values accepted by Diagrammfarben.IstHex, stores them trimmed and upper-cased in Wert
 * and raises WertChanged. Text that fails the check stays in the box and sets _ungueltig without a
 * callback, so the parent keeps its last accepted value. OnParametersSet uses Stand to decide
 * whether pending input is discarded or kept.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Standards;

public class Farbfeld : ComponentBase
{
    [Parameter] public string Wert { get; set; } = "#000000";
    [Parameter] public EventCallback<string> WertChanged { get; set; }

    /// <summary>Vorgabe der Anwendung, nie die Werkseinstellung.</summary>
    [Parameter] public string Vorgabe { get; set; } = "#000000";

    [Parameter] public string Bezeichnung { get; set; } = "";
    [Parameter] public string Kennung { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>Ein neuer Stand verwirft die laufende Eingabe.</summary>
    [Parameter] public int Stand { get; set; }

    [Parameter] public string FarbwertText { get; set; } = Resource.DGF_LBL_FARBWERT;
    [Parameter] public string VorgabeText  { get; set; } = Resource.DGF_LBL_VORGABE;
    [Parameter] public string FehlerText   { get; set; } = Resource.DGF_MSG_HEX_UNGUELTIG;

    /// <summary>Der Wert stimmt nicht; das Schlusswort hat die Anwendung.</summary>
    public bool Ungueltig => _ungueltig;

    private bool _ungueltig;

    /// <summary>Das Textfeld hält die Eingabe, bis sie gilt.</summary>
    private string _text = "";
    /// <summary>
    /// Starts at -1 so that, with Stand at its default of 0, the first OnParametersSet takes the
    /// reset branch and fills _text from Wert.
    /// </summary>
    private int _stand = -1;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-farbfeld " + (_ungueltig ? "epos-farbfeld--ungueltig" : ""));

        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "epos-farbfeld-name");
        builder.AddAttribute(4, "for", Kennung);
        builder.AddContent(5, Bezeichnung);
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n\r\n    ");

        // Farbwähler
        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "class", "epos-farbfeld-waehler");
        builder.AddAttribute(9, "type", "color");
        builder.AddAttribute(10, "id", Kennung);
        // The picker shows Wert, not _text, so after rejected text it keeps the last accepted
        // colour.
        builder.AddAttribute(11, "value", Wert);
        builder.AddAttribute(12, "disabled", !Aktiv);
        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiWaehler));
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n\r\n    ");

        // Hex-Eingabe
        builder.OpenElement(15, "input");
        builder.AddAttribute(16, "class", "epos-farbfeld-hex");
        builder.AddAttribute(17, "type", "text");
        builder.AddAttribute(18, "value", _text);
        builder.AddAttribute(19, "maxlength", "7");
        builder.AddAttribute(20, "spellcheck", "false");
        builder.AddAttribute(21, "autocomplete", "off");
        builder.AddAttribute(22, "disabled", !Aktiv);
        builder.AddAttribute(23, "aria-label", Bezeichnung + " – " + FarbwertText);
        builder.AddAttribute(24, "aria-invalid", _ungueltig ? "true" : "false");
        // onchange fires when the text is committed, not on every keystroke, so the check runs
        // once per entry.
        builder.AddAttribute(25, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiText));
        builder.CloseElement();
        builder.AddMarkupContent(26, "\r\n\r\n    ");

        // Vorgabefläche
        builder.OpenElement(27, "span");
        builder.AddAttribute(28, "class", "epos-farbfeld-vorgabe");
        builder.AddAttribute(29, "style", "background-color: " + Vorgabe);
        builder.AddAttribute(30, "title", VorgabeText + ": " + Vorgabe);
        builder.AddAttribute(31, "aria-hidden", "true");
        builder.CloseElement();

        // The alert exists only while _ungueltig is set, so it goes away when a value is accepted
        // or Stand changes.
        if (_ungueltig)
        {
            builder.OpenElement(32, "span");
            builder.AddAttribute(33, "class", "epos-farbfeld-meldung");
            builder.AddAttribute(34, "role", "alert");
            builder.AddContent(35, FehlerText);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // neue Zufuhr hebt die alte Eingabe auf
        if (_stand != Stand)
        {
            _stand         = Stand;
            _ungueltig     = false;
            // A null Wert leaves the text box empty.
            _text          = Wert ?? "";
            return;
        }
        // sonst folgt das Textfeld dem Wert, solange die Eingabe gilt
        if (!_ungueltig) _text = Wert ?? "";
    }

    private Task BeiWaehler(ChangeEventArgs e) => Uebernehmen(e.Value?.ToString());

    private Task BeiText(ChangeEventArgs e)
    {
        string eingabe = e.Value?.ToString() ?? "";
        // A null event value becomes an empty string before the check.
        if (!Diagrammfarben.IstHex(eingabe))
        {
            _text       = eingabe;
            _ungueltig  = true;
            // kein Rückruf: die Anwendung behält, was gilt
            return Task.CompletedTask;
        }
        return Uebernehmen(eingabe);
    }

    private Task Uebernehmen(string hex)
    {
        // Picker values pass the same check; a value that fails it is dropped without a state
        // change or callback.
        if (!Diagrammfarben.IstHex(hex)) return Task.CompletedTask;
        // Wert is set here before the callback, so the next render shows the normalised value even
        // if the parent does not pass it back; for example " #a1b2c3 " would be stored as
        // "#A1B2C3" if IstHex accepts it.
        Wert       = hex.Trim().ToUpperInvariant();
        _text      = Wert;
        _ungueltig = false;
        return WertChanged.InvokeAsync(Wert);
    }
}
