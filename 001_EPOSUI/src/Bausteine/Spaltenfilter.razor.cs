using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>Das Suchfeld unter einer Kopfzeile: ein Textfeld mit einer
/// Löschschaltfläche; Übernahme geschieht bei Verlassen, bei Änderung oder mit
/// Eintritt, mit Escape fällt sie weg; Übernahme, Löschen und Escape schließen das
/// Filtermenü</summary>
public class Spaltenfilter : ComponentBase
{
    /// <summary>Der Spaltenname – Überschrift des Feldes und Bezeichnung</summary>
    [Parameter]
    public string Spaltenname { get; set; } = "";

    /// <summary>Das Suchmuster der Spalte</summary>
    [Parameter]
    public string Wert { get; set; } = "";

    /// <summary>Die rechtsbündige Abwandlung des Feldes</summary>
    [Parameter]
    public bool RechtsBuendig { get; set; }

    /// <summary>Der Anklang mit der neuen Zeichenfolge</summary>
    [Parameter]
    public EventCallback<string> WertChanged { get; set; }

    /// <summary>Anklang, wenn das Feld das Filtermenü schließt (Übernahme, Löschen,
    /// Escape)</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>Ein Platzhalter im leeren Feld</summary>
    [Parameter]
    public string Platzhalter { get; set; } = "";

    /// <summary>Der Hinweis am Fuß des Feldes; leer entfällt</summary>
    [Parameter]
    public string Hinweis { get; set; } = "";

    /// <summary>Die Aufschrift der Löschschaltfläche – vom Aufrufer aus den
    /// Platzhaltern der Anwendung herausgereicht</summary>
    [Parameter]
    public string TextLoeschen { get; set; } = "Filter löschen";

    /// <summary>
    /// Working copy of the field; it may differ from Wert until the caller accepts a change.
    /// </summary>
    private string _text = "";

    /// <summary>Die eingegebene Zeichenfolge (vom Filtermenü nach der Übernahme gelesen)</summary>
    public string Text => _text;

    /// <summary>Der Spaltenname als Überschrift, darunter das Eingabefeld und die
    /// Löschschaltfläche; deren Mausdruck nimmt dem Feld den Fokus nicht</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        string klasse = RechtsBuendig
            ? "epos-spaltenfilter epos-spaltenfilter--rechts"
            : "epos-spaltenfilter";

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", klasse);
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", Spaltenname);

        builder.OpenElement(4, "p");
        builder.AddAttribute(5, "class", "epos-spaltenfilter-name");
        builder.AddContent(6, Spaltenname);
        builder.CloseElement();
        builder.AddMarkupContent(7, "\r\n\r\n    ");

        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "text");
        builder.AddAttribute(10, "class", "epos-eingabe epos-spaltenfilter-feld");
        builder.AddAttribute(11, "placeholder", Platzhalter);
        builder.AddAttribute(12, "aria-label", Spaltenname);
        // Binds to the working copy, so typed text survives re-renders that happen before it is
        // accepted.
        builder.AddAttribute(13, "value", _text);
        // Typing only updates the working copy and triggers no callback, so the caller is not
        // notified per keystroke.
        builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiUebernahme));
        builder.AddAttribute(16, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddAttribute(17, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, BeiVerlassen));
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n\r\n    ");

        builder.OpenElement(19, "button");
        builder.AddAttribute(20, "type", "button");
        builder.AddAttribute(21, "class", "epos-knopf epos-spaltenfilter-loeschen");
        // Preventing the default on mousedown keeps focus in the input, so clicking delete does
        // not first fire focusout and accept the old text.
        builder.AddEventPreventDefaultAttribute(22, "onmousedown", true);
        builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
        builder.AddContent(24, TextLoeschen);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Hinweis))
        {
            builder.OpenElement(25, "p");
            builder.AddAttribute(26, "class", "epos-spaltenfilter-hinweis");
            builder.AddContent(27, Hinweis);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Each parameter update overwrites unaccepted typing with the caller's value; null becomes
        // empty.
        _text = Wert ?? "";
    }

    private void BeiEingabe(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
    }

    private Task BeiUebernahme(ChangeEventArgs e)
    {
        _text = e.Value?.ToString() ?? "";
        return Uebernehmen();
    }

    /// <summary>
    /// Escape closes without reporting the typed text, so the caller keeps its previous value.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key == "Enter")
            return Uebernehmen();
        if (e.Key == "Escape")
            return Geschlossen.InvokeAsync();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Leaving the field and a change event can both fire for one edit, so the caller may receive
    /// the same value twice.
    /// </summary>
    private Task BeiVerlassen(FocusEventArgs e) => Uebernehmen();

    /// <summary>
    /// The value is reported before closing so the caller holds the new text when the menu goes
    /// away.
    /// </summary>
    private async Task Uebernehmen()
    {
        await WertChanged.InvokeAsync(_text);
        await Geschlossen.InvokeAsync();
    }

    private async Task BeiLoeschen()
    {
        // Cleared locally first so the field is empty even if the caller does not hand back a new
        // Wert.
        _text = "";
        await WertChanged.InvokeAsync("");
        await Geschlossen.InvokeAsync();
    }
}
