/*
 * Shows a sheet over a list page, with a back button, a title, optional help and content, while
 * the list stays behind it. A hidden anchor span is always rendered, so the page's scroll position
 * can be read and restored through the JS module at MODUL. OnParametersSet detects opening and
 * closing and only sets flags and starts the scroll read. OnAfterRenderAsync then acts on those
 * flags once the DOM exists. On opening, the header gets focus and scrolling goes to the top. On
 * closing, the remembered position is restored. While open, the sheet registers with a cascading
 * Blattstapel, and it unregisters when closed or disposed.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

public class Blattwechsel : ComponentBase, IAsyncDisposable
{
    public const string MODUL = "./_content/EPOS.UI/epos-blatt.js";

    [Parameter] public bool Offen { get; set; }
    [Parameter] public string WirtTitel { get; set; } = "";
    [Parameter] public string Titel { get; set; } = "";
    [Parameter] public EventCallback Zurueck { get; set; }
    [Parameter] public RenderFragment? KindInhalt { get; set; }
    [Parameter] public string HilfeSchluessel { get; set; } = "";
    [Parameter] public bool HilfeMitAssistent { get; set; } = true;
    [Parameter] public string ZusatzKlasse { get; set; } = "";

    [Parameter]
    public string ZurueckText { get; set; } = Text("BLATT_ZURUECK", "‹ {0}");
    [Inject] private IJSRuntime Js { get; set; } = default!;
    [CascadingParameter] public Blattstapel? Stapel { get; set; }

    private ElementReference _wurzel;          // das Blatt – es bekommt den Fokus
    private ElementReference _anker;           // Merkstelle in der Liste, an die zurückgekehrt wird
    private IJSObjectReference? _modul;
    /// <summary>
    /// Kept as a running task, so the read started on opening is only awaited when the sheet
    /// closes.
    /// </summary>
    private Task<double>? _merken;             // der Rollstand – ein vergangener: gelesen, sobald das Blatt offen ist
    private double? _stand;
    private bool _warOffen;
    private bool _fokusNoetig, _obenNoetig, _rueckwegNoetig;

    private string Rueckweg => string.Format(CultureInfo.CurrentCulture, ZurueckText, WirtTitel);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The anchor is rendered even while closed, because reading and restoring the scroll
        // position both go through it.
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-blatt-anker");
        builder.AddAttribute(2, "hidden");
        builder.AddElementReferenceCapture(3, r => _anker = r);
        builder.CloseElement();

        if (!Offen) return;

        builder.OpenElement(4, "section");
        builder.AddAttribute(5, "class", "epos-blatt " + ZusatzKlasse);
        builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Stops keydown from bubbling past the sheet, so Escape and other keys handled here do not
        // also reach handlers on the page behind.
        builder.AddEventStopPropagationAttribute(7, "onkeydown", true);

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-blatt-kopf");
        // tabindex -1 makes the header focusable by code without adding it to the tab order.
        builder.AddAttribute(10, "tabindex", "-1");
        builder.AddElementReferenceCapture(11, r => _wurzel = r);

        builder.OpenElement(12, "button");
        builder.AddAttribute(13, "type", "button");
        builder.AddAttribute(14, "class", "epos-textknopf epos-blatt-zurueck");
        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zurueck));
        builder.AddContent(16, Rueckweg);
        builder.CloseElement();

        builder.OpenElement(18, "h2");
        builder.AddAttribute(19, "class", "epos-blatt-titel");
        builder.AddContent(20, Titel);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(HilfeSchluessel))
        {
            builder.OpenComponent<InfoKnopf>(21);
            builder.AddComponentParameter(22, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(23, "MitAssistent", HilfeMitAssistent);
            builder.CloseComponent();
        }

        builder.CloseElement();   // Kopf

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "epos-blatt-inhalt");
        builder.AddContent(27, KindInhalt);
        builder.CloseElement();

        builder.CloseElement();   // section
    }

    protected override void OnParametersSet()
    {
        // Only the closed-to-open and open-to-closed transitions set work. Repeated parameter
        // passes in the same state do nothing here.
        if (Offen && !_warOffen)
        {
            _fokusNoetig = true;
            _obenNoetig = true;
            // Started before the sheet renders, so the position is taken from the page as it stood
            // when the sheet was opened.
            _merken = StandMerken();
        }
        else if (!Offen && _warOffen)
        {
            _rueckwegNoetig = true;
        }
        _warOffen = Offen;

        // While open, the stack holds a callback that invokes Zurueck, so Escape handled by the
        // stack can also close this sheet.
        if (Offen) Stapel?.Anmelden(this, () => Zurueck.InvokeAsync());   // Escape auch vom Blatt her
        else Stapel?.Abmelden(this);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (Offen && _fokusNoetig)
        {
            _fokusNoetig = false;
            await _wurzel.FocusAsync(preventScroll: true);   // nicht hinunter zum Blatt springen lassen
        }
        if (Offen && _obenNoetig)
        {
            // Jedes Blatt beginnt oben – auch in einer Seite, die zugleich die Liste der nächsten Ebene trägt
            // (§ 2.10: die ausgewählte Zeile muss vollständig zu lesen sein).
            _obenNoetig = false;
            await Rollen(0);
        }
        else if (!Offen && _rueckwegNoetig)
        {
            // Weiter, wo die Liste war – und zwar dann, wenn sie wieder da ist. Nicht gleich: würde eine
            // Nachlade-Seite sie ersetzen, wäre der Rollstand hinfällig.
            _rueckwegNoetig = false;
            if (_merken is not null)
            {
                // A failed read leaves no value, so no restore happens. StandMerken itself already
                // turns script errors into 0, which means a restore to the top.
                try { _stand = await _merken; } catch (Exception) { _stand = null; }
                _merken = null;
            }
            // When no new read was pending, _stand still holds the value from an earlier opening
            // and is restored again.
            if (_stand is double s) await Rollen(s);
        }
    }

    /// <summary>Liest den Rollstand der aufrufenden Seite (§ 2.8 / § 2.10). 0, wenn nicht zu lesen ist.</summary>
    private async Task<double> StandMerken()
    {
        try
        {
            // The module is imported once and then shared by StandMerken and Rollen.
            _modul ??= await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            return await _modul.InvokeAsync<double>("rollstand", _anker);
        }
        catch (Exception) { return 0; }
    }

    private async Task Rollen(double stand)
    {
        try
        {
            _modul ??= await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            await _modul.InvokeVoidAsync("stelleRollstand", _anker, stand);
        }
        catch (Exception) { /* ohne Script keine Rollstand-Wiederherstellung – das Blatt öffnet sich trotzdem */ }
    }

    public async ValueTask DisposeAsync()
    {
        Stapel?.Abmelden(this);
        // Disposal errors are ignored so that unregistering from the stack still counts as done.
        if (_modul is not null) { try { await _modul.DisposeAsync(); } catch (Exception) { } }
    }

    private Task BeiTaste(KeyboardEventArgs e)
        => e.Key == "Escape" ? Zurueck.InvokeAsync() : Task.CompletedTask;

    /// <summary>Ein Text aus den Ressourcen; fehlt der Schlüssel, der Vorgabetext (§ 2.4, § 2.5).</summary>
    private static string Text(string schluessel, string rueckfall)
    {
        // GetString returns null for an unknown key, which also leads to the fallback. Any
        // exception from the resource lookup leads there as well.
        try { return WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel) ?? rueckfall; }
        catch (Exception) { return rueckfall; }
    }
}
