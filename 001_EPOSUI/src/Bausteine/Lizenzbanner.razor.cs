/*
 * Wraps a Warnbanner in a div and, after the first render, imports a script module and registers
 * that div with it; on disposal it unregisters the div and releases the module. Import and call
 * failures are swallowed, so the banner renders with or without script.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

public class Lizenzbanner : ComponentBase, IAsyncDisposable
{
    public const string TOKEN = "--epos-banner-oben";

    public const string MODUL = "./_content/EPOS.UI/epos-lizenzbanner.js";
    private ElementReference _wirt;
    private IJSObjectReference? _modul;
    /// <summary>
    /// Set before the import, so import and registration are attempted once per instance, even when
    /// they fail.
    /// </summary>
    private bool _angemeldet;
    [Inject] private IJSRuntime Js { get; set; } = null!;

    /// <summary>Text des Banners.</summary>
    [Parameter] public string Text { get; set; } = "";
    [Parameter] public WarnStufe Stufe { get; set; }
    [Parameter] public TimeSpan? Verfaellt { get; set; }

    /// <summary>
    /// Stufe, Text and Verfaellt are passed to Warnbanner unchanged.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-lizenzbanner");
        builder.AddElementReferenceCapture(2, referenz => _wirt = referenz);
        builder.OpenComponent<Warnbanner>(3);
        builder.AddComponentParameter(4, "Stufe", Stufe);
        builder.AddComponentParameter(5, "Text", Text);
        builder.AddComponentParameter(6, "Verfaellt", Verfaellt);
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_angemeldet) return;
        _angemeldet = true;
        try
        {
            _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            if (_modul is not null) await _modul.InvokeVoidAsync("anmelden", _wirt);
        }
        catch
        {
            // Ohne JavaScript bleibt der Banner trotzdem sichtbar.
        }
    }

    public async ValueTask DisposeAsync()
    {
        // Without a module, for example when the import failed or never ran, there is nothing to
        // unregister.
        if (_modul is null) return;
        try
        {
            await _modul.InvokeVoidAsync("abmelden", _wirt);
            await _modul.DisposeAsync();
        }
        catch
        {
            // Verbindung weg oder schon geschlossen.
        }
    }
}
