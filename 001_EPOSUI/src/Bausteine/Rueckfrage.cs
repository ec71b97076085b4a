/*
 * Shows a question inside an Ueberlagerung and reports the choice through Beantwortet as a
 * nullable bool: true for the yes button, false for no, null for cancel. The component keeps no
 * state of its own. Offen is only passed through, so the owner must reset it after an answer for
 * the overlay to close. The overlay's Geschlossen callback is routed to BeiEsc, so a close
 * reported there also arrives as an answer.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Rückfrage mit ihren Entscheidungen — «Ja», «Nein» und wahlweise
/// «Abbrechen»; <see cref="Ueberlagerung"/> legt sich darüber.
/// </summary>
public class Rueckfrage : ComponentBase
{
    [Parameter] public bool Offen { get; set; }

    /// <summary>Was über der Frage erscheint.</summary>
    [Parameter] public RenderFragment? Inhalt { get; set; }

    /// <summary>Ob der Abbrechen-Knopf erscheint; Escape meldet dann
    /// Abbruch statt Nein.</summary>
    [Parameter] public bool MitAbbrechen { get; set; }

    /// <summary>Nein statt Ja ist die vorbesetzte Entscheidung.</summary>
    [Parameter] public bool VorgabeNein { get; set; }

    /// <summary>
    /// Receives true, false or null. Null comes only from the cancel button or from BeiEsc, and
    /// both happen only when MitAbbrechen is set.
    /// </summary>
    [Parameter] public EventCallback<bool?> Beantwortet { get; set; }

    [Parameter] public string Frage { get; set; } = "";

    /// <summary>Titel der Überlagerung.</summary>
    [Parameter] public string TitelText { get; set; } = "";

    [Parameter] public string JaText { get; set; } = "Ja";

    [Parameter] public string NeinText { get; set; } = "Nein";

    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>
    /// Every answer path goes through here. If no Beantwortet handler is bound, the default
    /// EventCallback completes without doing anything.
    /// </summary>
    private Task Antworten(bool? antwort) => Beantwortet.InvokeAsync(antwort);

    /// <summary>
    /// With MitAbbrechen false, closing the overlay counts as a no. A caller that handles only true
    /// and false therefore never receives null.
    /// </summary>
    private Task BeiEsc() => Antworten(MitAbbrechen ? null : false);

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Ueberlagerung>(0);
        __builder.AddComponentParameter(1, "Offen", Offen);
        __builder.AddComponentParameter(2, "Titel", TitelText);
        __builder.AddComponentParameter(3, "Schliessbar", false);
        // A close reported by the overlay becomes an answer here, not a separate close event. The
        // owner learns of it only through Beantwortet.
        __builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create(this, BeiEsc));
        __builder.AddComponentParameter(5, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenElement(6, "div");
            inhalt.AddAttribute(7, "class", "epos-rueckfrage");
            inhalt.AddContent(8, Inhalt);
            inhalt.AddMarkupContent(9, " ");
            inhalt.OpenElement(10, "p");
            inhalt.AddAttribute(11, "class", "epos-rueckfrage-text");
            // The alert role makes assistive technology announce the question when the overlay's
            // content appears.
            inhalt.AddAttribute(12, "role", "alert");
            inhalt.AddContent(13, Frage);
            inhalt.CloseElement();
            inhalt.AddMarkupContent(14, " ");
            inhalt.OpenElement(15, "div");
            inhalt.AddAttribute(16, "class", "epos-leiste");
            inhalt.OpenElement(17, "button");
            inhalt.AddAttribute(18, "type", "button");
            // The primary class marks the preselected answer. It sits on yes by default and moves
            // to the no button when VorgabeNein is set, so exactly one of the two carries it.
            inhalt.AddAttribute(19, "class", "epos-knopf" + (VorgabeNein ? "" : " epos-knopf--primaer"));
            inhalt.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Antworten(true)));
            inhalt.AddContent(21, JaText);
            inhalt.CloseElement();
            inhalt.AddMarkupContent(22, " ");
            inhalt.OpenElement(23, "button");
            inhalt.AddAttribute(24, "type", "button");
            inhalt.AddAttribute(25, "class", "epos-knopf" + (VorgabeNein ? " epos-knopf--primaer" : ""));
            inhalt.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Antworten(false)));
            inhalt.AddContent(27, NeinText);
            inhalt.CloseElement();
            // The cancel button appears under the same condition that lets BeiEsc report null, so
            // both sources of null stay consistent.
            if (MitAbbrechen)
            {
                inhalt.OpenElement(28, "button");
                inhalt.AddAttribute(29, "type", "button");
                inhalt.AddAttribute(30, "class", "epos-knopf");
                inhalt.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Antworten(null)));
                inhalt.AddContent(32, AbbrechenText);
                inhalt.CloseElement();
            }

            inhalt.CloseElement();
            inhalt.CloseElement();
        }));
        __builder.CloseComponent();
    }
}
