/*
 * Shows a status line with Abweichung.Hinweis whenever the Abweichung reports Weicht, and nothing
 * otherwise. When an Erneuern callback is bound and Gesperrt is false, it adds either an
 * "Erneuern…" button or a yes/no question. Two fields keep this state between renders: _frage
 * marks the open question, and _sperre holds the last reason returned by Sperrgrund. The button
 * calls Gefragt, which checks Sperrgrund before opening the question. The yes button calls
 * Bestaetigt, which checks Sperrgrund again before invoking Erneuern, so a reason arising after
 * the question opened still blocks.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Leiste zur Katalogabweichung: ein Hinweis und, wenn die Aufrufseite
/// das Erneuern anbietet und nicht gesperrt ist, ein Knopf "Erneuern…" mit
/// anschließender Rückfrage. Liefert <see cref="Sperrgrund"/> einen Grund,
/// bleibt die Rückfrage aus bzw. wird nicht erneuert, und der Grund erscheint.
/// </summary>
public class Katalogabweichungsleiste : ComponentBase
{
    /// <summary>
    /// True while the question row replaces the button; Nein, Bestaetigt, or the deviation
    /// disappearing set it back to false.
    /// </summary>
    private bool _frage;
    /// <summary>
    /// Reason shown as a note above the action row; it is only refreshed by a click and only
    /// cleared in OnParametersSet.
    /// </summary>
    private string? _sperre;

    /// <summary>Der Befund zum Datenträger und zum Mandanten.</summary>
    [Parameter] public Katalogabweichung Abweichung { get; set; } = null!;

    /// <summary>Der Satzname im Fragetext.</summary>
    [Parameter] public string SatzName { get; set; } = "";

    /// <summary>Die Bedienung "Erneuern"; leer, fällt ihre Zeile weg.</summary>
    [Parameter] public EventCallback Erneuern { get; set; }

    /// <summary>Hat die Aufrufseite einen Grund, nicht zu erneuern.</summary>
    [Parameter] public bool Gesperrt { get; set; }

    /// <summary>Der aktuelle Grund gegen das Erneuern; null, wenn nichts entgegensteht.</summary>
    [Parameter] public Func<string?>? Sperrgrund { get; set; }

    /// <summary>Die Bezeichnung der Zustimmung in der Rückfrage; Vorgabe "Ja".</summary>
    [Parameter] public string JaText { get; set; } = "Ja";

    /// <summary>Die Bezeichnung der Ablehnung im Fragetext; Vorgabe "Nein".</summary>
    [Parameter] public string NeinText { get; set; } = "Nein";

    /// <summary>
    /// Passes SatzName and the display names joined with ", " as the two format arguments; for
    /// example names A and B become "A, B", and a null list becomes an empty string.
    /// </summary>
    private string FrageText => string.Format(CultureInfo.CurrentCulture,
        MyResource.Resource.KATAB_FRAGE_ERNEUERN, SatzName, string.Join(", ", Abweichung?.Anzeigenamen ?? Array.Empty<string>()));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The property pattern matches only a non-null Abweichung with Weicht true; null or false
        // renders nothing.
        if (Abweichung is not { Weicht: true }) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-katalogabweichungsleiste");

        builder.OpenElement(2, "p");
        builder.AddAttribute(3, "class", "epos-leisezeile epos-katalogabweichungszeile");
        builder.AddAttribute(4, "role", "status");
        builder.AddMarkupContent(5, "⚠ ");
        builder.AddContent(6, Abweichung.Hinweis);
        builder.CloseElement();

        // Without a bound callback, or while Gesperrt is set, the whole action part is hidden,
        // including any stored reason.
        if (Erneuern.HasDelegate && !Gesperrt)
        {
            if (_sperre is not null)
            {
                builder.OpenElement(7, "p");
                builder.AddAttribute(8, "class", "epos-leisezeile epos-katalogabweichung-sperre");
                builder.AddAttribute(9, "role", "note");
                builder.AddContent(10, _sperre);
                builder.CloseElement();
            }

            // The question and the Erneuern button are mutually exclusive; _frage selects which
            // one appears.
            if (_frage)
            {
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "epos-leiste epos-katalogabweichung-frage");
                builder.AddAttribute(13, "role", "group");
                builder.OpenElement(14, "span");
                builder.AddContent(15, FrageText);
                builder.CloseElement();
                builder.AddMarkupContent(16,
                    "\r\n                    <span class=\"epos-leiste-fueller\"></span>\r\n                    ");
                builder.OpenElement(17, "button");
                builder.AddAttribute(18, "type", "button");
                builder.AddAttribute(19, "class", "epos-knopf epos-katalogabweichung-ja");
                builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Bestaetigt));
                builder.AddContent(21, JaText);
                builder.CloseElement();
                builder.AddMarkupContent(22, "\r\n                    ");
                builder.OpenElement(23, "button");
                builder.AddAttribute(24, "type", "button");
                builder.AddAttribute(25, "class", "epos-knopf epos-katalogabweichung-nein");
                // Nein only closes the question; no callback runs and _sperre is left as it was.
                builder.AddAttribute(26, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => { _frage = false; }));
                builder.AddContent(27, NeinText);
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "epos-leiste");
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", "epos-knopf epos-katalogabweichung-erneuern");
                builder.AddAttribute(33, "title", MyResource.Resource.KATAB_HINW_ERNEUERN_GERAET);
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Gefragt));
                builder.AddContent(35, MyResource.Resource.KATAB_BTN_ERNEUERN + "…");
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Closes an open question when the deviation is gone, so a returning deviation starts
        // again at the button.
        if (Abweichung is not { Weicht: true }) _frage = false;
        // Sperrgrund is called only while a reason is displayed; once it returns null the note is
        // removed, but a changed non-null reason keeps the old text until the next click.
        if (_sperre is not null && Sperrgrund?.Invoke() is null) _sperre = null;
    }

    private void Gefragt()
    {
        // Example: Sperrgrund returns "x", so _sperre becomes "x", _frage stays false and only the
        // note appears; with no Sperrgrund at all the question opens.
        _sperre = Sperrgrund?.Invoke();
        _frage = _sperre is null;
    }

    private async Task Bestaetigt()
    {
        // Closing first means the row returns to the Erneuern button whether or not the renewal
        // goes ahead.
        _frage = false;
        _sperre = Sperrgrund?.Invoke();
        if (_sperre is not null) return;
        // Runs only when Sperrgrund reports no reason at the moment of confirmation.
        await Erneuern.InvokeAsync();
    }
}
