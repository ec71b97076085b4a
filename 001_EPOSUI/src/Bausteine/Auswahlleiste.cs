/*
 * Renders a bar for the current selection, which is either a counted multi-selection (Anzahl) or a
 * single focused item (Fokus). With neither, only the empty text appears. Otherwise it shows a
 * label, then one button per action that has a callback, a filler, a clear button or hint, and an
 * optional master-sheet button. For each action, Grund checks the effective count (Zielzahl)
 * against the action's limits. The result decides whether the button runs its action or only
 * reports its blocking reason through Gesperrt.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

public partial class Auswahlleiste : ComponentBase
{
    [Parameter] public int Anzahl { get; set; } = 0;
    [Parameter] public string Fokus { get; set; } = "";
    [Parameter] public IReadOnlyList<Auswahlhandlung> Handlungen { get; set; } = Array.Empty<Auswahlhandlung>();

    [Parameter] public string GewaehltText { get; set; } = Resource.ADM_AW_GEWAEHLT;
    [Parameter] public string AufhebenText { get; set; } = Resource.ADM_AW_AUFHEBEN;
    [Parameter] public string HinweisText { get; set; } = Resource.ADM_AW_HINWEIS;
    [Parameter] public string LeerText { get; set; } = Resource.ADM_AW_LEER;
    [Parameter] public string StammblattText { get; set; } = Resource.ADM_AW_STAMMBLATT;
    [Parameter] public string Beschriftung { get; set; } = Resource.ADM_AW_BESCHRIFTUNG;

    [Parameter] public EventCallback Aufheben { get; set; }
    [Parameter] public EventCallback<string> Gesperrt { get; set; }
    [Parameter] public EventCallback Stammblatt { get; set; }

    /// <summary>
    /// The number the actions are checked against: a focus without a counted selection counts as
    /// one item. Examples: Anzahl 3 gives 3; Anzahl 0 with Fokus "X" gives 1; Anzahl 0 with empty
    /// Fokus gives 0, as does a negative Anzahl.
    /// </summary>
    public int Zielzahl => Anzahl > 0 ? Anzahl : (!string.IsNullOrEmpty(Fokus) ? 1 : 0);

    /// <summary>
    /// GewaehltText is used as a composite format string, with Anzahl as its only argument and the
    /// current culture. With no counted selection, the focus text is shown unchanged.
    /// </summary>
    private string Wastext => Anzahl > 0
        ? string.Format(System.Globalization.CultureInfo.CurrentCulture, GewaehltText, Anzahl)
        : Fokus;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-auswahlleiste");
        __builder.AddAttribute(2, "role", "region");
        __builder.AddAttribute(3, "aria-label", Beschriftung);
        // Zielzahl 0 means there is nothing to act on, so no action buttons, clear button, hint or
        // master-sheet button are rendered.
        if (Zielzahl == 0)
        {
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", "epos-auswahlleiste-leise");
            __builder.AddContent(6, LeerText);
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(7, "span");
            __builder.AddAttribute(8, "class", "epos-auswahlleiste-was");
            __builder.AddAttribute(9, "title", Wastext);
            __builder.AddContent(10, Wastext);
            __builder.CloseElement();

            foreach (var h in Handlungen)
            {
                // Actions without a callback are left out entirely rather than shown disabled.
                if (!h.Ausfuehren.HasDelegate) continue;
                string grund = Grund(h);
                // Aus wins over any reason. The native disabled attribute removes the button from
                // clicks and focus, so it gets no title and no handler.
                if (h.Aus)
                {
                    __builder.OpenElement(11, "button");
                    __builder.AddAttribute(12, "type", "button");
                    __builder.AddAttribute(13, "class", Knopfklasse(h));
                    __builder.AddAttribute(14, "disabled");
                    __builder.AddContent(15, Knopftext(h));
                    __builder.CloseElement();
                }
                else if (grund.Length > 0)
                {
                    // A blocked action keeps a live button marked only with aria-disabled. It
                    // stays focusable and clickable, and a click forwards the reason to Gesperrt
                    // instead of running the action.
                    __builder.OpenElement(16, "button");
                    __builder.AddAttribute(17, "type", "button");
                    __builder.AddAttribute(18, "class", Knopfklasse(h));
                    __builder.AddAttribute(19, "aria-disabled", "true");
                    __builder.AddAttribute(20, "title", grund);
                    __builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Gesperrt.InvokeAsync(grund)));
                    __builder.AddContent(22, Knopftext(h));
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(23, "button");
                    __builder.AddAttribute(24, "type", "button");
                    // Only Gedrueckt == true adds the selected modifier; false and null look the
                    // same here.
                    __builder.AddAttribute(25, "class", Knopfklasse(h) + (h.Gedrueckt.GetValueOrDefault() ? " epos-knopf--gewaehlt" : ""));
                    // A null value makes Blazor omit the title attribute, so an empty Kurztext
                    // produces no empty tooltip.
                    __builder.AddAttribute(26, "title", h.Kurztext.Length > 0 ? h.Kurztext : null);
                    __builder.AddAttribute(27, "aria-pressed", Gedrueckt(h));
                    __builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, h.Ausfuehren));
                    __builder.AddContent(29, Knopftext(h));
                    __builder.CloseElement();
                }
            }

            __builder.AddMarkupContent(30, "<span class=\"epos-auswahlleiste-fueller\"></span>");

            // The clear button needs a counted selection; a focus alone cannot be cleared here. If
            // Anzahl > 0 but no Aufheben handler is bound, the hint is shown instead.
            if (Anzahl > 0 && Aufheben.HasDelegate)
            {
                __builder.OpenElement(31, "button");
                __builder.AddAttribute(32, "type", "button");
                __builder.AddAttribute(33, "class", "epos-textknopf epos-auswahlleiste-aufheben");
                __builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Aufheben));
                __builder.AddContent(35, AufhebenText);
                __builder.CloseElement();
            }
            else if (HinweisText.Length > 0)
            {
                __builder.OpenElement(36, "span");
                __builder.AddAttribute(37, "class", "epos-auswahlleiste-leise");
                __builder.AddAttribute(38, "title", HinweisText);
                __builder.AddContent(39, HinweisText);
                __builder.CloseElement();
            }

            // Shown whenever a handler is bound, whichever branch above applied.
            if (Stammblatt.HasDelegate)
            {
                __builder.OpenElement(40, "button");
                __builder.AddAttribute(41, "type", "button");
                __builder.AddAttribute(42, "class", "epos-knopf epos-auswahlleiste-knopf epos-nur-schmal");
                __builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Stammblatt));
                __builder.AddContent(44, StammblattText);
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
    }

    /// <summary>
    /// An empty string means the action is allowed. Example with Mindestens 2 and Hoechstens 5: a
    /// Zielzahl of 1 returns ZahlGrund, or Text if ZahlGrund is empty, and a Zielzahl of 3 returns
    /// Sperrgrund or "".
    /// </summary>
    private string Grund(Auswahlhandlung h)
    {
        int n = Zielzahl;
        if (n < h.Mindestens || n > h.Hoechstens)
            return h.ZahlGrund.Length > 0 ? h.ZahlGrund : h.Text;
        return h.Sperrgrund ?? "";
    }

    /// <summary>
    /// Maps the three states to aria-pressed: null drops the attribute, so the button is not
    /// exposed as a toggle.
    /// </summary>
    private static string? Gedrueckt(Auswahlhandlung h)
        => h.Gedrueckt == null ? null : (h.Gedrueckt.Value ? "true" : "false");

    /// <summary>
    /// The extra class is added exactly when Knopftext renders the two-span layout, so both
    /// decisions rest on the same Breitenvorlage test.
    /// </summary>
    private static string Knopfklasse(Auswahlhandlung h)
        => "epos-knopf epos-auswahlleiste-knopf" + (string.IsNullOrEmpty(h.Breitenvorlage) ? "" : " epos-auswahlleiste-knopf--zweitext");

    /// <summary>
    /// Without Breitenvorlage the text is written bare. With it, a second span holds the template
    /// text, hidden from assistive technology, so screen readers announce only Text.
    /// </summary>
    private static RenderFragment Knopftext(Auswahlhandlung h) => b =>
    {
        if (string.IsNullOrEmpty(h.Breitenvorlage))
        { b.AddContent(0, h.Text); return; }
        b.OpenElement(1, "span"); b.AddAttribute(2, "class", "epos-auswahlleiste-text"); b.AddContent(3, h.Text); b.CloseElement();
        b.OpenElement(4, "span"); b.AddAttribute(5, "class", "epos-auswahlleiste-vorlage"); b.AddAttribute(6, "aria-hidden", "true"); b.AddContent(7, h.Breitenvorlage); b.CloseElement();
    };
}
