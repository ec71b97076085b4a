using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>Der senkrechte Trenngriff zwischen zwei Spalten: zieht sich mit der Maus
/// (über das Skriptmodul), ist per Tastatur stellbar (Pfeil links/rechts, Pos1, Ende);
/// Doppelklick führt zur Vorgabe. Die Breite kann unter einem Schlüssel in den
/// Einstellungen gemerkt werden; das Aussehen ist aufrufergetragen</summary>
public class Spaltentrenner : ComponentBase, IAsyncDisposable
{
    /// <summary>Die Obergrenze der Breite, solange nichts gemessen ist</summary>
    public const int OBERGRENZE_OHNE_MASS = 2000;

    /// <summary>
    /// Default minimum width of the right column in pixels.
    /// </summary>
    public const int MIN_RECHTS = 300;
    /// <summary>
    /// Default minimum width of the left column, passed to the script module as data-min-links.
    /// </summary>
    public const int MIN_LINKS = 420;

    /// <summary>Ein Pfeilschritt des Griffs</summary>
    public const int SCHRITT = 16;

    /// <summary>
    /// Arrow step while Shift is held.
    /// </summary>
    public const int GROSSSCHRITT = 64;

    /// <summary>Das Skriptmodul des Bausteins (wwwroot/epos-trennlinie.js)</summary>
    public const string MODUL = "./_content/EPOS.UI/epos-trennlinie.js";

    /// <summary>Der Laufzeitdienst für das Skriptmodul</summary>
    [Inject]
    private IJSRuntime Js { get; set; } = null!;

    /// <summary>Die Vorgabe des Griffs (380 Pixel)</summary>
    [Parameter]
    public int Vorgabebreite { get; set; } = 380;

    /// <summary>Die kleinste rechte Spalte (300 Pixel)</summary>
    [Parameter]
    public int MinRechts { get; set; } = MIN_RECHTS;

    /// <summary>Die kleinste linke Spalte (420 Pixel)</summary>
    [Parameter]
    public int MinLinks { get; set; } = MIN_LINKS;

    /// <summary>Der CSS-Variablenname des Gitters (--epos-spaltentrenner-breite)</summary>
    [Parameter]
    public string Variable { get; set; } = "--epos-spaltentrenner-breite";

    /// <summary>Die Aria-Bezeichnung des Griffs (SPALTENTRENNER).</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = Resource.SPALTENTRENNER;

    /// <summary>Der Hinweis auf dem Griff selbst (SPALTENTRENNER_HINWEIS).</summary>
    [Parameter]
    public string Hinweis { get; set; } = Resource.SPALTENTRENNER_HINWEIS;

    /// <summary>Die zuletzt gemessene größte Breite der rechten Spalte</summary>
    private int _max = OBERGRENZE_OHNE_MASS;
    private ElementReference _griff;
    private IJSObjectReference? _modul;
    private DotNetObjectReference<Spaltentrenner>? _selbst;
    /// <summary>
    /// Ensures the module is imported and registered only once, even though this runs after every
    /// render; a failed attempt is not retried.
    /// </summary>
    private bool _angemeldet;

    /// <summary>Die Breite der rechten Spalte (0 = Vorgabe)</summary>
    [Parameter]
    public int Breite { get; set; }

    /// <summary>
    /// Receives 0 on double-click, meaning back to the default width.
    /// </summary>
    [Parameter]
    public EventCallback<int> BreiteChanged { get; set; }

    /// <summary>Der Schlüssel der Breite in den Einstellungen; leer – sie gilt nur
    /// für den Auftritt</summary>
    [Parameter]
    public string? Schluessel { get; set; }

    /// <summary>Die Maße der rechten Spalte, wie sie das Skriptmodul meldet</summary>
    public sealed record Spaltenmasse(int Breite, int Min, int Max);

    /// <summary>Die gemerkte Breite je nach Schlüssel – 0, wenn nichts gemerkt ist</summary>
    public static int Gemerkt(string? schluessel, int min = MIN_RECHTS)
        => Trennlinie.Gemerkt(schluessel, 0, min, OBERGRENZE_OHNE_MASS);

    /// <summary>Der Griff als Trennelement mit seinen Grenzen als Aria- und
    /// Datenattribute für das Skriptmodul</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A width of 0 or less stands for the default width.
        int jetzt = Breite > 0 ? Breite : Vorgabebreite;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-spaltentrenner");
        builder.AddAttribute(2, "role", "separator");
        builder.AddAttribute(3, "aria-orientation", "vertical");
        builder.AddAttribute(4, "tabindex", "0");
        builder.AddAttribute(5, "aria-label", Bezeichnung);
        builder.AddAttribute(6, "title", Hinweis);
        builder.AddAttribute(7, "aria-valuenow", jetzt);
        builder.AddAttribute(8, "aria-valuemin", MinRechts);
        // Stays at 2000 until the first measurement or drag reports a real maximum.
        builder.AddAttribute(9, "aria-valuemax", _max);
        builder.AddAttribute(10, "data-variable", Variable);
        builder.AddAttribute(11, "data-min-links", MinLinks);
        builder.AddAttribute(12, "data-min-rechts", MinRechts);
        builder.AddAttribute(13, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddAttribute(14, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiDoppelklick));
        builder.AddElementReferenceCapture(15, griff => _griff = griff);
        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_angemeldet)
            return;
        _angemeldet = true;
        try
        {
            _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            _selbst = DotNetObjectReference.Create(this);
            // Hands this instance to the script so drags can call Gezogen.
            if (_modul is not null)
                await _modul.InvokeVoidAsync("spalteAnmelden", _griff, _selbst);
        }
        catch (Exception)
        {
            // ohne das Skriptmodul blockiert der Griff den Auftritt nicht
        }
    }

    /// <summary>Die gemessenen Maße der rechten Spalte; ohne Messung die aktuelle
    /// Breite zwischen der Untergrenze und der Obergrenze ohne Maß</summary>
    private async Task<Spaltenmasse> MessenAsync()
    {
        try
        {
            if (_modul is not null)
            {
                var erwischt = await _modul.InvokeAsync<Spaltenmasse?>("spaltenmasse", _griff);
                // A missing or non-positive maximum counts as no measurement. The minimum is
                // raised to MinRechts and the maximum to at least that, so Clamp never receives
                // min above max: a measurement of (500, 200, 250) with MinRechts 300 becomes (500,
                // 300, 300).
                if (erwischt is not null && erwischt.Max > 0)
                    return erwischt with
                    {
                        Min = Math.Max(erwischt.Min, MinRechts),
                        Max = Math.Max(erwischt.Max, Math.Max(erwischt.Min, MinRechts))
                    };
            }
        }
        catch (Exception)
        {
            // die Messung ist ein Vorteil, sie trägt den Vorgang nicht
        }
        return new Spaltenmasse(Breite > 0 ? Breite : Vorgabebreite, MinRechts, OBERGRENZE_OHNE_MASS);
    }

    /// <summary>Pfeiltasten, Pos1 und Ende: Pfeil verändert die Breite je Schritt (16),
    /// mit Umschalt je 64, Pos1 und Ende an den Rand; die Grenzen sind die gemessenen</summary>
    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key is not ("ArrowLeft" or "ArrowRight" or "Home" or "End"))
            return;
        var masse = await MessenAsync();
        // Stores the measured maximum so aria-valuemax shows it on the next render.
        _max = masse.Max;
        var schritt = e.ShiftKey ? GROSSSCHRITT : SCHRITT;
        // The grip sits to the left of the right column, so ArrowLeft widens it and ArrowRight
        // narrows it; from 380, Shift+ArrowLeft gives 444.
        int neu = e.Key switch
        {
            "ArrowLeft" => masse.Breite + schritt,
            "ArrowRight" => masse.Breite - schritt,
            "Home" => masse.Min,
            _ => masse.Max
        };
        await SetzenAsync(Math.Clamp(neu, masse.Min, masse.Max));
    }

    private async Task BeiDoppelklick(MouseEventArgs e)
    {
        // zurück zur Vorgabe – auch die gemerkte Breite entfällt
        if (BreiteChanged.HasDelegate)
            await BreiteChanged.InvokeAsync(0);
        // Without a key nothing was saved, so nothing needs to be removed.
        if (string.IsNullOrEmpty(Schluessel))
            return;
        try
        {
            var einstellung = WindowsFormsApplication1.Dienste.Einstellungen;
            if (einstellung is null)
                return;
            einstellung.Loesche(Schluessel);
        }
        catch (Exception)
        {
            // die Merkung ist ein Vorteil, nicht der Vorgang
        }
    }

    /// <summary>
    /// The width is saved before the caller is told; a failure while saving does not stop the
    /// notification.
    /// </summary>
    private async Task SetzenAsync(int breite)
    {
        if (!string.IsNullOrEmpty(Schluessel))
        {
            try
            {
                var einstellung = WindowsFormsApplication1.Dienste.Einstellungen;
                if (einstellung is not null)
                    einstellung.SchreibZahl(Schluessel, breite);
            }
            catch (Exception)
            {
                // die Merkung ist ein Vorteil
            }
        }
        if (BreiteChanged.HasDelegate)
            await BreiteChanged.InvokeAsync(breite);
    }

    /// <summary>Der Ziehrückgang vom Skriptmodul; ein gemeldetes größtes Maß ersetzt
    /// die bisherige Obergrenze</summary>
    [JSInvokable]
    public async Task Gezogen(int breite, int max)
    {
        // A reported maximum below MinRechts is lifted to it, which keeps the following Clamp
        // valid; 0 keeps the previous limit.
        if (max > 0)
            _max = Math.Max(max, MinRechts);
        await SetzenAsync(Math.Clamp(breite, MinRechts, _max));
    }

    public async ValueTask DisposeAsync()
    {
        if (_modul is not null)
        {
            try
            {
                // Unregisters before disposing the module, since the call needs the live module
                // reference.
                await _modul.InvokeVoidAsync("spalteAbmelden", _griff);
                await _modul.DisposeAsync();
            }
            catch (Exception)
            {
                // die Verbindung zum Skript ist schon fort; das Abmelden hat nichts zu erfüllen
            }
        }
        // Released last, after the script no longer holds the reference.
        _selbst?.Dispose();
    }
}
