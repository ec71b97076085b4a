using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Knopf, der Szenarien anfordert. Der Knopf selbst tut nichts; er meldet nur die
/// Betätigung, und er erscheint nur, wenn jemand sie empfängt.
///
/// Das Zeichen steht links der Beschriftung. Ein Kennzeichen zeigt an, dass Szenarien gepflegt
/// sind, ein weiteres warnt. Der zugängliche Name nennt diese Zustände in Worten.
/// </summary>
public class SzenarioKnopf : ComponentBase
{
    /// <summary>Ob Szenarien angelegt sind; ein Hinweis am Knopf, kein Befund.</summary>
    [Parameter]
    public bool Gepflegt { get; set; }

    /// <summary>Ob der Knopf ein Warnzeichen trägt.</summary>
    [Parameter]
    public bool Warnung { get; set; }

    /// <summary>Die Beschriftung neben dem Zeichen.</summary>
    [Parameter]
    public string Text { get; set; } = "";

    /// <summary>Der kurze Text für den Tooltip; leer gilt die Beschriftung.</summary>
    [Parameter]
    public string Kurztext { get; set; } = "";

    /// <summary>Der Zusatz im zugänglichen Namen, wenn Szenarien gepflegt sind.</summary>
    [Parameter]
    public string GepflegtText { get; set; } = "gepflegt";

    /// <summary>Der Zusatz im zugänglichen Namen, wenn der Knopf warnt.</summary>
    [Parameter]
    public string WarnungText { get; set; } = "ohne Erwartet-Wert";

    /// <summary>Ob der Knopf zu betätigen ist.</summary>
    [Parameter]
    public bool Aktiv { get; set; } = true;

    /// <summary>Meldet die Betätigung; ohne Empfänger wird der Knopf nicht gezeichnet.</summary>
    [Parameter]
    public EventCallback Angefordert { get; set; }

    /// <summary>Der Tooltip: der Kurztext, sonst die Beschriftung.</summary>
    private string Titel
    {
        get
        {
            if (!String.IsNullOrEmpty(Kurztext))
            {
                return Kurztext;
            }
            return Text;
        }
    }

    /// <summary>
    /// Der zugängliche Name: die Beschriftung und die Zustände, die ein Bildschirmleser sonst nur
    /// am Kennzeichen läse.
    /// </summary>
    public string AriaText
    {
        get
        {
            // The ± sign is shown with aria-hidden, so it is written into the accessible name
            // here.
            string aria = "± " + Text;
            if (Gepflegt)
            {
                aria += " (" + GepflegtText + ")";
            }
            // Both additions can be present together, in the order maintained then warning.
            if (Warnung)
            {
                aria += " (" + WarnungText + ")";
            }
            return aria;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a receiver nothing is drawn at all, not even a disabled button.
        if (!Angefordert.HasDelegate)
        {
            return;
        }

        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        // Only the maintained state changes the class; the warning shows as its own sign only.
        builder.AddAttribute(2, "class", "epos-knopf epos-szenarioknopf" + (Gepflegt ? " epos-szenarioknopf--gepflegt" : ""));
        builder.AddAttribute(3, "title", Titel);
        builder.AddAttribute(4, "aria-label", AriaText);
        builder.AddAttribute(5, "disabled", !Aktiv);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Angefordert.InvokeAsync()));
        builder.AddMarkupContent(7, "<span class=\"epos-szenarioknopf-zeichen\" aria-hidden=\"true\">±</span>\n");
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "epos-szenarioknopf-text");
        builder.AddContent(10, Text);
        builder.CloseElement();
        if (Gepflegt)
        {
            // The sign is hidden from screen readers because AriaText already says it in words.
            builder.AddMarkupContent(11, "<span class=\"epos-szenarioknopf-kennzeichen\" aria-hidden=\"true\">●</span>");
        }
        if (Warnung)
        {
            builder.AddMarkupContent(12, "<span class=\"epos-szenarioknopf-warnung\" aria-hidden=\"true\">⚠</span>");
        }
        builder.CloseElement();
    }
}
