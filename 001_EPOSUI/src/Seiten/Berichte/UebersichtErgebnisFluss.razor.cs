/*
 * Renders the energy flow of one selected version. The flow is drawn as two diagrams, wide and
 * narrow, inside one figure, with a text list beside it that the figure points to for screen
 * readers. `OnParametersSet` picks the version and calls `Laden`, which fetches the state through
 * `FlussLaden`. `BildWaehlen` then derives the picture from that state and the current display and
 * filter choices. Version, display and filter changes are reported back through the `…Gewechselt`
 * callbacks. Keyboard handling stores a pending focus group, and `OnAfterRenderAsync` consumes it
 * before it lazily imports the JS module and binds it to the figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Seiten.Berichte;

/// Wie die Energie in einer Version der Anlage fließt. Die Grafik gibt es in zwei Abmessungen, breit und schmal, und
/// daneben dasselbe in Textform für die Sprachausgabe. Den Stand liest `FlussLaden`, und welche Versionen es gibt,
/// kommt über `Versionen`.
///
/// Darstellung und Filter werden über zwei Knopfgruppen gewählt. Die Knöpfe sitzen zusammen über dem Bild und gelten
/// für beide Abmessungen.
///
/// `Gruppe` ist eine Methode, die einen `RenderFragment` baut, kein eigener Baustein.
public class UebersichtErgebnisFluss : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Path of the JS module; `OnAfterRenderAsync` imports it through `import` only on its first
    /// attempt.
    /// </summary>
    private const string MODUL = "./_content/EPOS.UI/epos-energiefluss.js";
    /// <summary>
    /// Group key; it is written as `data-gruppe` and compared in `Setzen`, `BeiTaste` and
    /// `OnAfterRenderAsync`, where every key other than this one is treated as the filter group.
    /// </summary>
    private const string GRUPPE_DARSTELLUNG = "darstellung";
    private const string GRUPPE_FILTER = "filter";

    /// <summary>
    /// The `Versionen` and `FlussLaden` instances seen last; `OnParametersSet` compares against
    /// them by reference only.
    /// </summary>
    private IReadOnlyList<ErgebnisFlussVersion> _versionenFuer = Array.Empty<ErgebnisFlussVersion>();
    private Func<int, ErgebnisFlussStand>? _ladenMit;

    /// <summary>
    /// Project id of the version shown in the selection field; null only when there is no version
    /// to choose.
    /// </summary>
    private int? _gewaehlt;
    private ErgebnisFlussStand? _stand;
    private ErgebnisFlussBild? _bild;
    private string? _darstellung;
    private string? _filter;
    /// <summary>
    /// Set by `BeiTaste` when the selection moved by keyboard; `OnAfterRenderAsync` reads it once
    /// and clears it.
    /// </summary>
    private string? _fokusGruppe;

    /// Die Figur, an die das Modul gebunden wird.
    private ElementReference _figur;
    /// <summary>
    /// Null both before the import and after any failed JS call, so one failure stops all later
    /// module calls.
    /// </summary>
    private IJSObjectReference? _modul;
    private bool _modulVersucht;
    /// <summary>
    /// Element id of the figure the module was last bound to; a different id means a new figure
    /// element.
    /// </summary>
    private string? _figurGebunden;
    /// <summary>
    /// Picture instance last handed to the module, compared by reference to detect a new picture.
    /// </summary>
    private ErgebnisFlussBild? _bildGebunden;

    [Inject]
    private IJSRuntime Js { get; set; } = default!;

    /// Die Versionen, unter denen gewählt werden kann.
    [Parameter]
    public IReadOnlyList<ErgebnisFlussVersion> Versionen { get; set; } = Array.Empty<ErgebnisFlussVersion>();

    /// Die angezeigten Texte.
    [Parameter]
    public ErgebnisFlussTexte Texte { get; set; } = new ErgebnisFlussTexte();

    /// Liest den Stand einer Version.
    [Parameter]
    public Func<int, ErgebnisFlussStand>? FlussLaden { get; set; }

    /// Welche Version gemerkt ist.
    [Parameter] public Func<int?>? FlussVersionLesen { get; set; }

    /// Teilt die gewählte Version mit.
    [Parameter] public Action<int>? FlussVersionGewechselt { get; set; }

    /// Welche Darstellung der Nutzer zuletzt gewählt hat.
    [Parameter] public Func<string?>? FlussDarstellungLesen { get; set; }

    /// Teilt die gewählte Darstellung mit.
    [Parameter] public Action<string>? FlussDarstellungGewechselt { get; set; }

    /// Welchen Filter der Nutzer zuletzt gewählt hat.
    [Parameter] public Func<string?>? FlussFilterLesen { get; set; }

    /// Teilt den gewählten Filter mit.
    [Parameter] public Action<string>? FlussFilterGewechselt { get; set; }

    /// <summary>
    /// Id/label pairs for `Auswahlfeld`, rebuilt only when the parameters change.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> _eintraege = Array.Empty<(int, string)>();
    /// <summary>
    /// One slot per button, filled by the element capture in `Gruppe` at the button's index.
    /// </summary>
    private readonly ElementReference[] _darstellungKnoepfe = new ElementReference[ErgebnisFlussWahl.DARSTELLUNGEN.Count];
    private readonly ElementReference[] _filterKnoepfe = new ElementReference[4];

    /// <summary>
    /// The output depends on the state: with no state or an unsimulated one, a message; without a
    /// picture, the state's reason; otherwise the hint, the figure, the text list and the notes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without versions nothing is rendered at all, not even the wrapper.
        if (Versionen.Count == 0) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ergebnis-fluss");
        builder.AddAttribute(2, "data-version", _gewaehlt);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-ergebnis-fluss-kopf");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-ergebnis-fluss-version");
        builder.OpenComponent<Auswahlfeld>(7);
        builder.AddComponentParameter(8, "Bezeichnung", Texte.Version);
        builder.AddComponentParameter(9, "Eintraege", _eintraege);
        builder.AddComponentParameter(10, "Auswahl", _gewaehlt);
        builder.AddComponentParameter(11, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVersion));
        builder.CloseComponent();
        builder.CloseElement();
        // The display and filter groups appear only when there is a picture to switch.
        if (_stand is not null && _stand.HatBild)
        {
            builder.AddContent(12, Gruppe(GRUPPE_DARSTELLUNG, Texte.Darstellung, ErgebnisFlussWahl.DARSTELLUNGEN, Darstellung, Texte.Darstellungen, _darstellungKnoepfe));
            builder.AddContent(13, Gruppe(GRUPPE_FILTER, Texte.Filter, ErgebnisFlussWahl.FILTER, Filter, Texte.Filterknoepfe, _filterKnoepfe));
        }
        builder.CloseElement();

        if (_stand is null || _stand.NichtSimuliert)
        {
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "epos-komponenten-leer epos-ergebnis-fluss-leer");
            builder.AddContent(16, Texte.NichtSimuliert);
            builder.CloseElement();
        }
        else if (!_stand.HatBild)
        {
            builder.OpenElement(17, "p");
            builder.AddAttribute(18, "class", "epos-komponenten-leer epos-ergebnis-fluss-leer");
            builder.AddContent(19, _stand.Grund);
            builder.CloseElement();
        }
        else
        {
            // The filter hint appears only when the chosen picture carries a non-empty one.
            if (!string.IsNullOrEmpty(_bild?.Hinweis))
            {
                builder.OpenElement(20, "p");
                builder.AddAttribute(21, "class", "epos-leisezeile epos-ergebnis-fluss-filterhinweis");
                builder.AddAttribute(22, "role", "status");
                builder.AddContent(23, _bild.Hinweis);
                builder.CloseElement();
            }

            builder.OpenElement(24, "figure");
            builder.AddAttribute(25, "class", "epos-ergebnis-fluss-bild");
            builder.AddAttribute(26, "aria-label", Bildtext);
            builder.AddAttribute(27, "aria-describedby", TextId);
            builder.AddAttribute(28, "data-darstellung", Darstellung);
            builder.AddAttribute(29, "data-filter", Filter);
            // The edge and bus data fall back to the state's own JSON when no picture was derived.
            builder.AddAttribute(30, "data-kanten", _bild?.KantenJson ?? _stand.KantenJson);
            builder.AddAttribute(31, "data-busse", _bild?.BusseJson ?? _stand.BusseJson);
            // The captured reference supplies the figure id that `OnAfterRenderAsync` uses to
            // decide whether to bind the module.
            builder.AddElementReferenceCapture(32, knoten => _figur = knoten);

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "epos-ergebnis-fluss-mass epos-ergebnis-fluss-mass--breit");
            builder.OpenComponent<DiagrammSvg>(35);
            builder.AddComponentParameter(36, "Modell", _bild?.Breit);
            // The id contains both the project id and the size, so the two diagrams never share an
            // id.
            builder.AddComponentParameter(37, "Kennung", $"ergebnis-fluss-{_stand.IdProjekt}-breit");
            builder.AddComponentParameter(38, "Vorlagenfeld", "stand.bild.energiefluss");
            builder.AddComponentParameter(39, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(40, "VorlagenfeldHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_ENERGIEFLUSS);
            builder.AddComponentParameter(41, "Bezeichnung", Bildtext);
            builder.AddComponentParameter(42, "OhneZoom", true);
            builder.AddComponentParameter(43, "LegendeSchaltbar", false);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "epos-ergebnis-fluss-mass epos-ergebnis-fluss-mass--schmal");
            builder.OpenComponent<DiagrammSvg>(47);
            builder.AddComponentParameter(48, "Modell", _bild?.Schmal);
            builder.AddComponentParameter(49, "Kennung", $"ergebnis-fluss-{_stand.IdProjekt}-schmal");
            builder.AddComponentParameter(50, "Vorlagenfeld", "stand.bild.energiefluss");
            builder.AddComponentParameter(51, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(52, "VorlagenfeldHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_ENERGIEFLUSS);
            builder.AddComponentParameter(53, "Bezeichnung", Bildtext);
            builder.AddComponentParameter(54, "OhneZoom", true);
            builder.AddComponentParameter(55, "LegendeSchaltbar", false);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(57, "div");
            // Same id as `TextId`, which the figure names in `aria-describedby`.
            builder.AddAttribute(58, "id", TextId);
            builder.AddAttribute(59, "class", "epos-komponenten-sprachausgabe epos-ergebnis-fluss-text");
            builder.OpenElement(60, "p");
            builder.AddContent(61, Texte.TextFluesse);
            builder.CloseElement();
            builder.OpenElement(63, "ul");
            // Each flow fills `Texte.Zeile` in this argument order: from, to, value, share,
            // origin.
            foreach (var zeile in _bild?.Fluesse ?? _stand.Fluesse)
            {
                builder.OpenElement(64, "li");
                builder.AddContent(65, string.Format(Texte.Zeile, zeile.Von, zeile.Nach, zeile.Wert, zeile.Anteil, zeile.Herkunft));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(67, "p");
            builder.AddContent(68, Texte.TextKnoten);
            builder.CloseElement();
            builder.OpenElement(70, "ul");
            foreach (var knoten in _bild?.Knoten ?? _stand.Knoten)
            {
                builder.OpenElement(71, "li");
                builder.AddContent(72, string.Format(Texte.Knoten, knoten.Name, knoten.Zufluss, knoten.Abfluss, knoten.Rest));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(74, "p");
            builder.AddAttribute(75, "class", "epos-leisezeile epos-ergebnis-fluss-zeiger");
            builder.AddContent(76, Texte.Zeiger);
            builder.CloseElement();
            // These notes come from the state, not from the picture, so they stay the same when
            // the display or filter changes.
            foreach (var hinweis in _stand.Hinweise)
            {
                builder.OpenElement(77, "p");
                builder.AddAttribute(78, "class", "epos-leisezeile epos-ergebnis-fluss-hinweis");
                builder.AddContent(79, hinweis);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Reloads only when a new list or a new delegate instance arrives. A parent render with the
    /// same instances keeps the selection, while a new list with equal content reloads. Display and
    /// filter stay cached across reloads.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ReferenceEquals(Versionen, _versionenFuer) && ReferenceEquals(FlussLaden, _ladenMit)) return;
        _versionenFuer = Versionen;
        _ladenMit = FlussLaden;

        // Example: an unsimulated version "A" gets the label "A (" + `Texte.NichtSimuliertZusatz`
        // + ")".
        _eintraege = Versionen.Select(v => (v.IdProjekt, v.Simuliert ? v.Name : $"{v.Name} ({Texte.NichtSimuliertZusatz})")).ToList();

        var gemerkt = FlussVersionLesen?.Invoke();
        // The remembered id is used only if it is still in the list. Example: ids [3, 7] with
        // remembered 9 select 3; an empty list selects null.
        _gewaehlt = gemerkt is not null && Versionen.Any(v => v.IdProjekt == gemerkt) ? gemerkt : Versionen.FirstOrDefault()?.IdProjekt;
        Laden();
    }

    private void Laden()
    {
        // With no selection or no `FlussLaden`, the state becomes null and the unsimulated message
        // is shown.
        _stand = _gewaehlt is { } id && FlussLaden is not null ? FlussLaden(id) : null;
        BildWaehlen();
    }

    /// <summary>
    /// The picture depends on the state plus the current `Darstellung` and `Filter`, so it must be
    /// recomputed after any of them changes.
    /// </summary>
    private void BildWaehlen() => _bild = _stand?.HatBild == true ? _stand.Bild(Darstellung, Filter) : null;

    /// Die gewählte Darstellung; solange der Nutzer keine gewählt hat, die gemerkte.
    public string Darstellung => _darstellung ??= ErgebnisFlussWahl.Darstellung(FlussDarstellungLesen?.Invoke());

    /// Der gewählte Filter; solange der Nutzer keinen gewählt hat, der gemerkte.
    public string Filter => _filter ??= ErgebnisFlussWahl.Filter(FlussFilterLesen?.Invoke());

    /// Das gerade gezeichnete Bild.
    public ErgebnisFlussBild? Bild => _bild;

    /// Die Bezeichnung der gewählten Darstellung.
    public string DarstellungName => Texte.Darstellungen.TryGetValue(Darstellung, out var name) ? name : Darstellung;

    /// Die Bezeichnung des gewählten Filters.
    public string FilterName => Texte.Filterknoepfe.TryGetValue(Filter, out var name) ? name : Filter;

    /// Der im Auswahlfeld angezeigte Schlüssel.
    public int? Gewaehlt => _gewaehlt;

    /// Der Stand der gewählten Version.
    public ErgebnisFlussStand? Stand => _stand;

    /// Der Name der gewählten Version, leer, wenn keine gewählt ist.
    public string VersionName => Versionen.FirstOrDefault(v => v.IdProjekt == _gewaehlt)?.Name ?? "";

    /// Der barrierefreie Name der Grafik.
    private string Bildtext => string.Format(Texte.Bild, VersionName);

    /// Kennung des Textes, der die Grafik beschreibt.
    private string TextId => $"ergebnis-fluss-text-{_stand?.IdProjekt ?? 0}";

    /// <summary>
    /// Called by the selection field. The callback is bound to this component, so the component
    /// re-renders after the handler runs.
    /// </summary>
    private void BeiVersion(int? id)
    {
        // Ignores null, the id already shown, and ids that are not in `Versionen`.
        if (id is null || id == _gewaehlt || !Versionen.Any(v => v.IdProjekt == id)) return;
        _gewaehlt = id;
        // The parent is notified before the new state is loaded.
        FlussVersionGewechselt?.Invoke(id.Value);
        Laden();
    }

    /// Baut eine Knopfgruppe, die sich wie eine Gruppe von Radioknöpfen verhält.
    private RenderFragment Gruppe(string gruppe, string bezeichnung, IReadOnlyList<string> stellungen, string gewaehlt,
        IReadOnlyDictionary<string, string> texte, ElementReference[] knoepfe) => builder =>
    {
        builder.OpenElement(80, "span");
        builder.AddAttribute(81, "class", "epos-ergebnis-ansicht epos-ergebnis-fluss-wahl");
        builder.AddAttribute(82, "role", "radiogroup");
        builder.AddAttribute(83, "aria-label", bezeichnung);
        builder.AddAttribute(84, "title", bezeichnung);
        builder.AddAttribute(85, "data-gruppe", gruppe);
        // One keydown handler serves the whole group; it receives the group key and its positions.
        builder.AddAttribute(86, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => BeiTaste(gruppe, stellungen, e)));
        for (var k = 0; k < stellungen.Count; k++)
        {
            // The loop variable is copied because the lambdas below would otherwise all see the
            // final `k`.
            var index = k;
            var stellung = stellungen[index];
            var an = stellung == gewaehlt;
            builder.OpenElement(87, "button");
            builder.AddAttribute(88, "type", "button");
            builder.AddAttribute(89, "role", "radio");
            builder.AddAttribute(90, "aria-checked", an ? "true" : "false");
            // Only the checked button is in the tab order; the arrow keys move between the others.
            builder.AddAttribute(91, "tabindex", an ? 0 : -1);
            builder.AddAttribute(92, "class", an ? "epos-ergebnis-ansicht-stellung epos-ergebnis-ansicht-stellung--an" : "epos-ergebnis-ansicht-stellung");
            builder.AddAttribute(93, "data-wahl", stellung);
            builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Setzen(gruppe, stellung)));
            // Stores this button's reference at its position so focus can later be moved to it.
            builder.AddElementReferenceCapture(95, knopf => knoepfe[index] = knopf);
            builder.AddContent(96, texte.TryGetValue(stellung, out var text) ? text : stellung);
            builder.CloseElement();
        }
        builder.CloseElement();
    };

    /// Merkt die Wahl und wählt das Bild neu, wenn sie sich geändert hat.
    private void Setzen(string gruppe, string wert)
    {
        // The incoming value is compared raw against the current choice. Only the stored and
        // reported value passes through `ErgebnisFlussWahl`.
        if (gruppe == GRUPPE_DARSTELLUNG)
        {
            if (wert == Darstellung) return;
            _darstellung = ErgebnisFlussWahl.Darstellung(wert);
            FlussDarstellungGewechselt?.Invoke(_darstellung);
        }
        else
        {
            if (wert == Filter) return;
            _filter = ErgebnisFlussWahl.Filter(wert);
            FlussFilterGewechselt?.Invoke(_filter);
        }
        // Recomputes the picture; `OnAfterRenderAsync` then sees a new picture instance and
        // notifies the module.
        BildWaehlen();
    }

    /// Die Bedienung des Radios: die Pfeiltasten, *Pos1* und *Ende* bewegen die Auswahl und holen den Fokus mit sich.
    /// *Leertaste* oder *Enter* sind der `click` des Knopfs, den der Browser selbst zustellt.
    private void BeiTaste(string gruppe, IReadOnlyList<string> stellungen, KeyboardEventArgs e)
    {
        // Finds the current position; the last match wins, and 0 is used when nothing matches.
        var gewaehlt = gruppe == GRUPPE_DARSTELLUNG ? Darstellung : Filter;
        var i = 0;
        for (var k = 0; k < stellungen.Count; k++) if (stellungen[k] == gewaehlt) i = k;

        // The selection wraps at both ends. Example: with 3 positions at index 0, ArrowLeft gives
        // (0 + 3 − 1) % 3 = 2, the last one, and ArrowRight from 2 gives 0.
        var ziel = e.Key switch
        {
            "ArrowRight" or "ArrowDown" => stellungen[(i + 1) % stellungen.Count],
            "ArrowLeft" or "ArrowUp" => stellungen[(i + stellungen.Count - 1) % stellungen.Count],
            "Home" => stellungen[0],
            "End" => stellungen[^1],
            _ => null,
        };
        // Other keys, and moves that land on the current position, do nothing, so Space and Enter
        // reach the button's click.
        if (ziel is null || ziel == gewaehlt) return;

        Setzen(gruppe, ziel);
        // The buttons are rebuilt by the render, so focus can only move after it; this flag hands
        // the job to `OnAfterRenderAsync`.
        _fokusGruppe = gruppe;
    }

    /// <summary>
    /// Runs in two stages: first the pending keyboard focus, then the module binding, which runs
    /// only for a new figure element or a new picture instance.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_fokusGruppe is { } gruppe)
        {
            _fokusGruppe = null;
            // Recomputes the position of the current choice, using the same rule as `BeiTaste`.
            var stellungen = gruppe == GRUPPE_DARSTELLUNG ? ErgebnisFlussWahl.DARSTELLUNGEN : ErgebnisFlussWahl.FILTER;
            var knoepfe = gruppe == GRUPPE_DARSTELLUNG ? _darstellungKnoepfe : _filterKnoepfe;
            var gewaehlt = gruppe == GRUPPE_DARSTELLUNG ? Darstellung : Filter;

            var i = 0;
            for (var k = 0; k < stellungen.Count; k++) if (stellungen[k] == gewaehlt) i = k;

            // Knopf der eben gewählten Stellung; nach dem Rendern.
            try { await knoepfe[i].FocusAsync(true); }
            catch (Exception) { /* der Knopf ist noch nicht oder nicht mehr auf der Seite */ }
        }

        // There is nothing to bind without a picture or before the figure reference has an id.
        if (_bild is null || string.IsNullOrEmpty(_figur.Id)) return;

        // A new figure element leads to `binden`. A new picture on the same figure leads to
        // `aufheben` instead.
        var neueFigur = _figurGebunden != _figur.Id;
        var neuesBild = !ReferenceEquals(_bild, _bildGebunden);
        if (!neueFigur && !neuesBild) return;
        // Marked before the JS call, so a failing call is not repeated for the same picture.
        _bildGebunden = _bild;

        try
        {
            // The import is tried exactly once; after a failure `_modul` stays null for good.
            if (!_modulVersucht)
            {
                _modulVersucht = true;
                _modul = await Js.InvokeAsync<IJSObjectReference>("import", MODUL);
            }
            // Bails out when the import returned nothing or an earlier failure dropped the module.
            if (_modul is null) return;

            if (neueFigur)
            {
                _figurGebunden = _figur.Id;
                await _modul.InvokeVoidAsync("binden", _figur);
            }
            else await _modul.InvokeVoidAsync("aufheben", _figur);
        }
        catch (Exception)
        {
            // Die Grafik steht auch ohne das Modul auf dem Schirm.
            // Versucht wird es bei der nächsten Darstellung nicht erneut.
            if (_modul is not null)
            {
                try { await _modul.DisposeAsync(); } catch (Exception) { }
            }
            _modul = null;
        }
    }

    /// <summary>
    /// Releases the imported module, if any; errors during release are swallowed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (_modul is null) return;
        try { await _modul.DisposeAsync(); } catch (Exception) { }
    }
}
