/*
 * Renders a titled section whose body can be folded away. Its open state is remembered under a key
 * in the settings service Dienste.Einstellungen. OnParametersSet reads the stored state whenever
 * Merkschluessel changes. Umschalten flips the state, writes it back and notifies the parent.
 * Oeffnen lets a caller force the section open. The stored value "1" means closed, and any other
 * value means open.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

public class Blattklappgruppe : ComponentBase
{
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public string Summe { get; set; } = "";
    [Parameter] public string Merkschluessel { get; set; } = "";
    [Parameter] public bool VorgabeZu { get; set; }
    [Parameter] public string Klasse { get; set; } = "";
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public EventCallback<bool> OffenGeaendert { get; set; }

    /// <summary>Ob die Gruppe aufgeklappt ist.</summary>
    public bool Offen { get; private set; } = true;

    /// <summary>
    /// Holds the last key that was read. It starts as null, which is how the first parameter pass
    /// is recognised.
    /// </summary>
    private string? _gelesen;
    /// <summary>
    /// Random eight-character id that links the button's aria-controls to the body div, so several
    /// groups on one page do not clash.
    /// </summary>
    private readonly string _inhaltId = "epos-blattklapp-" + Guid.NewGuid().ToString("N")[..8];

    private string Klassen => "epos-gruppenkopf epos-blattklapp"
                              + (Offen ? "" : " epos-blattklapp--zu")
                              + (string.IsNullOrEmpty(Klasse) ? "" : " " + Klasse);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", Klassen);
        builder.AddAttribute(2, "aria-label", Titel);

        builder.OpenElement(3, "header");
        builder.AddAttribute(4, "class", "epos-gruppenkopf-balken epos-blattklapp-balken");

        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "epos-gruppenkopf-titel epos-blattklapp-titel");

        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "type", "button");
        builder.AddAttribute(9, "class", "epos-blattklapp-knopf");
        builder.AddAttribute(10, "aria-expanded", Offen ? "true" : "false");
        builder.AddAttribute(11, "aria-controls", _inhaltId);
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Umschalten));

        builder.OpenElement(13, "span");
        builder.AddAttribute(14, "class", "epos-blattklapp-zeichen");
        builder.AddAttribute(15, "aria-hidden", "true");
        builder.AddContent(16, Offen ? "▾" : "▸");
        builder.CloseElement();

        builder.OpenElement(18, "span");
        builder.AddAttribute(19, "class", "epos-blattklapp-text");
        builder.AddContent(20, Titel);
        builder.CloseElement();

        builder.CloseElement();   // button
        builder.CloseElement();   // h2

        if (!string.IsNullOrEmpty(Summe))
        {
            builder.OpenElement(21, "span");
            builder.AddAttribute(22, "class", "epos-gruppenkopf-summe");
            builder.AddContent(23, Summe);
            builder.CloseElement();
        }

        builder.CloseElement();   // header

        // The body is only rendered while open, so collapsing removes the child components
        // entirely rather than hiding them.
        if (Offen)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "epos-gruppenkopf-koerper epos-blattklapp-inhalt");
            builder.AddAttribute(26, "id", _inhaltId);
            builder.AddContent(27, ChildContent);
            builder.CloseElement();
        }

        builder.CloseElement();   // section
    }

    /// <summary>
    /// E.g. "Kunden" becomes "Kunden.Zu", the settings entry that says whether the group is closed.
    /// </summary>
    public static string Schluessel(string merkschluessel) => merkschluessel + ".Zu";

    protected override void OnParametersSet()
    {
        // State is re-read only when the key changes. Later changes to VorgabeZu alone leave the
        // current state untouched.
        if (_gelesen == Merkschluessel) return;
        bool erstmals = _gelesen == null;
        _gelesen = Merkschluessel;

        if (string.IsNullOrEmpty(Merkschluessel))
        {
            // Without a key, the default applies only on the first pass. Switching to an empty key
            // later keeps whatever state the group had.
            if (erstmals) Offen = !VorgabeZu;   // ohne Schlüssel: nur dieser Vorgang
            return;
        }
        try
        {
            string? si = WindowsFormsApplication1.Dienste.Einstellungen?.Lies(Schluessel(Merkschluessel), VorgabeZu ? "1" : "0");
            // A missing value falls back to VorgabeZu; "1" closes the group, and anything else
            // opens it. A failing settings store also falls back to the default.
            Offen = si == null ? !VorgabeZu : si != "1";
        }
        catch { Offen = !VorgabeZu; }
    }

    /// <summary>Klappt die Gruppe auf – z. B. beim Suchen (Spezifikation §15.8 / §16.2 / §17.2).</summary>
    public void Oeffnen()
    {
        // Opening this way neither writes the setting nor raises OffenGeaendert, so the stored
        // state is kept.
        if (Offen) return;
        Offen = true;
        // Needed because this is called from outside the component's own event handling, which
        // would otherwise not trigger a re-render.
        StateHasChanged();
    }

    private async Task Umschalten()
    {
        Offen = !Offen;
        if (!string.IsNullOrEmpty(Merkschluessel))
        {
            // Writes "0" when open and "1" when closed, mirroring how OnParametersSet reads it.
            try { WindowsFormsApplication1.Dienste.Einstellungen?.Schreib(Schluessel(Merkschluessel), Offen ? "0" : "1"); }
            catch { /* Speichern ist nicht lebenswichtig */ }
        }
        // The parent is told after the state and the setting have changed, so it sees the new
        // value.
        await OffenGeaendert.InvokeAsync(Offen);
    }
}
