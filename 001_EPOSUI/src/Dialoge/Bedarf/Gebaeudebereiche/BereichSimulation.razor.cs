using System.Globalization;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der Bereich Simulation: der Lauf der Gebäudeberechnung und sein Ergebnis. Er zeigt die Marke, die Stand-Zeile, das Band
/// der Meldungen und den Inhalt des Ergebnisses.
/// </summary>
/// <remarks>
/// Gibt die Übersicht keinen eigenen <see cref="GebaeudeSimulationslauf"/>, hält der Bereich einen eigenen und rechnet beim
/// ersten Rendern selbst, solange noch kein Lauf vorliegt (<see cref="SofortRechnen"/>).
/// </remarks>
public class BereichSimulation : ComponentBase
{
    /// <summary>
    /// Die Namen der Parameter von <see cref="GebaeudeSimulationInhalt"/> — nur diese Gaben des Laufs werden an den Inhalt
    /// weitergereicht.
    /// </summary>
    private static readonly HashSet<string> INHALTPARAMETER = typeof(GebaeudeSimulationInhalt)
        .GetProperties(BindingFlags.Instance | BindingFlags.Public)
        .Where(p => p.GetCustomAttribute<ParameterAttribute>() is not null)
        .Select(p => p.Name)
        .ToHashSet(StringComparer.Ordinal);

    /// <summary>Die Projektnummer.</summary>
    [Parameter] public int IdProjekt { get; set; }

    /// <summary>Die Gebäudenummer.</summary>
    [Parameter] public int IdGebaeude { get; set; }

    /// <summary>Der Arbeitsstand des Fensters.</summary>
    [Parameter] public GebaeudeArbeitsstand? Stand { get; set; }

    /// <summary>Die Rückmeldung bei Änderungen des Standes.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Meldet die <see cref="GebaeudebereichMarke"/> des Bereichs, sobald sie sich ändert.</summary>
    [Parameter] public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }

    /// <summary>
    /// Die Rechnung: liefert die Gaben für den Inhalt oder <c>null</c>, wenn kein Ergebnis vorliegt. Fehlt sie, ist der Knopf
    /// »Neu rechnen« gesperrt.
    /// </summary>
    [Parameter] public Func<IReadOnlyDictionary<string, object>?>? Rechnen { get; set; }

    /// <summary>Der Grund, wenn die Rechnung kein Ergebnis liefert.</summary>
    [Parameter] public Func<string?>? Befund { get; set; }

    /// <summary>Der Lauf der Übersicht; ist er leer, hält der Bereich einen eigenen.</summary>
    [Parameter] public GebaeudeSimulationslauf? Lauf { get; set; }

    /// <summary>Der Sprung zum schwersten Punkt des Bandes.</summary>
    [Parameter] public EventCallback<GebaeudeBereichssprung> Springen { get; set; }

    /// <summary>Ob beim ersten Rendern gerechnet wird, wenn noch kein Lauf vorliegt.</summary>
    [Parameter] public bool SofortRechnen { get; set; } = true;

    /// <summary>Die Texte der Gebäudebereiche.</summary>
    [Parameter] public GebaeudebereichTexte Texte { get; set; } = new();

    /// <summary>Die Meldungen des Laufs.</summary>
    [Parameter] public IReadOnlyList<GebaeudeMeldung> Meldungen { get; set; } = Array.Empty<GebaeudeMeldung>();

    private readonly GebaeudeSimulationslauf _eigenerLauf = new();
    private GebaeudeSimulationslauf L => Lauf ?? _eigenerLauf;
    private GebaeudebereichMarke _marke = GebaeudebereichMarke.Keine;
    private GebaeudebereichMarke? _gemeldet;
    private bool _rechnet;

    /// <summary>Die Marke dieses Bereichs.</summary>
    public GebaeudebereichMarke Marke => _marke;

    /// <summary>Der Lauf (für die Übersicht).</summary>
    public GebaeudeSimulationslauf Laufstand => L;

    /// <summary>Der Zustand der Markierung, wie er am Bereich als <c>data-zustand</c> steht.</summary>
    private string Zustand => _rechnet ? "rechnet" : _marke.Art switch
    {
        Markenart.Gerechnet => "gerechnet",
        Markenart.Veraltet => "veraltet",
        Markenart.Fehler => "fehler",
        _ => "ohne"
    };

    /// <summary>Die Stand-Zeile im Kopf: Zeit + Programmfassung + Änderungszahl.</summary>
    private string Standzeile
    {
        get
        {
            // Before any run the status line shows only the no-run text.
            if (!L.Gelaufen) return Texte.StandOhneLauf;
            var kultur = CultureInfo.CurrentCulture;
            List<string> teile = [];
            if (L.Zeitpunkt is { } zeit)
                teile.Add(string.Format(kultur, Resource.GBB_SIM_ZUSATZ_LAUF, zeit.ToString("d", kultur) + " " + zeit.ToString("t", kultur)));
            if (L.Programmfassung.Length > 0)
                teile.Add(string.Format(kultur, Resource.GBB_SIM_ZUSATZ_FASSUNG, L.Programmfassung));
            // An outdated mark replaces the "current" note; with a change count of zero the
            // general outdated text is used instead of the count.
            if (_marke.Art == Markenart.Veraltet)
                teile.Add(L.Aenderungen > 0 ? string.Format(kultur, Resource.GBB_SIM_ZUSATZ_VERALTET, L.Aenderungen) : Texte.StandVeraltet);
            else if (L.Gerechnet)
                teile.Add(Resource.GBB_SIM_ZUSATZ_AKTUELL);
            return string.Join(" · ", teile);
        }
    }

    /// <summary>Das Band unter dem Kopf: die Anzahlen der Fehler und Lücken und der schwerste Punkt.</summary>
    private Simulationsband Band
    {
        get
        {
            var fehler = Meldungen.Count(m => m.Schwere == Markenart.Fehler);
            // Everything that is not an error counts as a gap, whatever its severity.
            var luecken = Meldungen.Count(m => m.Schwere != Markenart.Fehler);
            // der erste Fehler, sonst die erste Meldung
            var ziel = Meldungen.FirstOrDefault(m => m.Schwere == Markenart.Fehler) ?? Meldungen.FirstOrDefault();
            return new Simulationsband(fehler, luecken, ziel);
        }
    }

    /// <summary>Der Satz des Bandes: <c>null</c>, wenn es weder Fehler noch Lücken gibt.</summary>
    private string? Bandtext
    {
        get
        {
            var band = Band;
            var kultur = CultureInfo.CurrentCulture;
            // With both kinds present, the combined text takes the gaps first and the errors
            // second, e.g. 2 gaps and 1 error are formatted as (2, 1).
            if (band.Fehler > 0 && band.Luecken > 0)
                return string.Format(kultur, Resource.GBB_SIM_BAND_BEIDE, band.Luecken, band.Fehler);
            if (band.Fehler > 0) return string.Format(kultur, Resource.GBB_SIM_BAND_FEHLER, band.Fehler);
            if (band.Luecken > 0) return string.Format(kultur, Resource.GBB_SIM_BAND_LUECKEN, band.Luecken);
            return null;
        }
    }

    /// <summary>
    /// Die Vorbehaltstexte je Zonenname: eine Meldung gehört zur Zone über ihre Zonennummer oder, ohne Nummer, wenn ihr Ort
    /// den Zonennamen enthält. Zonen ohne Meldung erscheinen nicht.
    /// </summary>
    private IReadOnlyDictionary<string, string> Vorbehalte
    {
        get
        {
            Dictionary<string, string> vorbehalte = new(StringComparer.Ordinal);
            if (Stand is null || Meldungen.Count == 0) return vorbehalte;
            var kultur = CultureInfo.CurrentCulture;
            foreach (var z in Stand.Zonen)
            {
                var name = z.Bezeichner;
                // Zones with an empty name are skipped, since an empty name would match every
                // location and serves as the key.
                if (string.IsNullOrWhiteSpace(name)) continue;
                // A message with a zone number belongs only to the zone with that number; only
                // messages without a number are matched by the zone name appearing in their
                // location, ordinally and case-sensitively. So one message can count for several
                // zones whose names it contains.
                List<GebaeudeMeldung> ihre = [.. Meldungen.Where(m => m.IdZone is { } id ? id == z.Id : m.Wo.Contains(name, StringComparison.Ordinal))];
                if (ihre.Count == 0) continue;
                var fehler = ihre.Count(m => m.Schwere == Markenart.Fehler);
                // As soon as a zone has one error, only the error count is shown; otherwise the
                // count of all its messages is shown, e.g. 3 gaps and 0 errors gives the gaps text
                // with 3.
                vorbehalte[name] = fehler > 0
                    ? string.Format(kultur, Resource.GBB_SIM_VORBEHALT_FEHLER, fehler)
                    : string.Format(kultur, Resource.GBB_SIM_VORBEHALT_LUECKEN, ihre.Count);
            }
            return vorbehalte;
        }
    }

    /// <summary>Was ohne Ergebnis gesagt wird: der Grund des Laufs, sonst der allgemeine Satz.</summary>
    private string Befundtext
        => string.IsNullOrWhiteSpace(L.Befund) ? Texte.KeinBedarf : string.Format(CultureInfo.CurrentCulture, Texte.KeinBedarfGrund, L.Befund);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-gbb epos-gbb--simulation");
        builder.AddAttribute(2, "data-bereich", "simulation");
        builder.AddAttribute(3, "data-zustand", Zustand);
        builder.AddAttribute(4, "aria-label", Texte.TitelSimulation);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-gbb-kopf epos-gbb-sim-kopf");
        builder.OpenElement(7, "h2");
        builder.AddAttribute(8, "class", "epos-gbb-titel");
        builder.AddContent(9, Resource.GBB_SIM_KOPF_TITEL);
        builder.CloseElement();
        if (_marke.Art != Markenart.Keine)
        {
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "epos-gbb-marke");
            builder.AddAttribute(12, "data-art", _marke.Art.ToString().ToLowerInvariant());
            builder.AddContent(13, _marke.Text);
            builder.CloseElement();
        }
        builder.OpenElement(14, "span");
        builder.AddAttribute(15, "class", "epos-leisezeile epos-gbb-stand epos-gbb-sim-zusatz");
        builder.AddContent(16, Standzeile);
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n        ");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "epos-gbb-kopfaktionen");
        // The button is marked as blocked but keeps its click handler; NeuRechnen itself ignores
        // clicks without a calculation or while one runs.
        var sperre = Rechnen is null ? Texte.KeinWeg : _rechnet ? Texte.Rechnet : null;
        builder.OpenElement(20, "button");
        builder.AddAttribute(21, "type", "button");
        builder.AddAttribute(22, "class", "epos-knopf epos-knopf--primaer epos-gbb-neu-rechnen");
        // A null value leaves the aria-disabled attribute out altogether instead of writing
        // "false".
        builder.AddAttribute(23, "aria-disabled", sperre is null ? null : "true");
        builder.AddAttribute(24, "title", sperre ?? Texte.NeuRechnenHinweis);
        builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuRechnen));
        builder.AddContent(26, Texte.NeuRechnen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (Bandtext is { } bandtext)
        {
            var band = Band;
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "epos-gbb-sim-band");
            builder.AddAttribute(29, "role", "note");
            builder.AddAttribute(30, "data-fehler", band.Fehler);
            builder.AddAttribute(31, "data-luecken", band.Luecken);
            builder.OpenElement(32, "span");
            builder.AddAttribute(33, "class", "epos-gbb-sim-band-text");
            builder.AddContent(34, bandtext);
            builder.CloseElement();
            // The jump button appears only when there is a target and someone handles the jump;
            // its label follows the band, so it names errors as soon as there is at least one.
            if (band.Ziel is { } ziel && Springen.HasDelegate)
            {
                builder.OpenElement(35, "button");
                builder.AddAttribute(36, "type", "button");
                builder.AddAttribute(37, "class", "epos-knopf epos-gbb-sim-band-knopf");
                builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => Springen.InvokeAsync(new GebaeudeBereichssprung(ziel.Bereich, ziel.Anker))));
                builder.AddContent(39, band.Fehler > 0 ? Resource.GBB_SIM_BAND_FEHLER_KNOPF : Resource.GBB_SIM_BAND_LUECKEN_KNOPF);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        if (_rechnet)
        {
            builder.OpenElement(40, "p");
            builder.AddAttribute(41, "class", "epos-leisezeile epos-gbb-rechnet");
            builder.AddAttribute(42, "role", "status");
            builder.AddContent(43, Texte.Rechnet);
            builder.CloseElement();
        }

        // With results the content is shown; after a run without results the reason is shown;
        // before any run neither appears.
        if (L.Gaben is { } gaben)
        {
            builder.OpenComponent<GebaeudeSimulationInhalt>(44);
            builder.AddMultipleAttributes(45, InhaltGaben(gaben));
            builder.AddComponentParameter(46, "Vorbehalte", Vorbehalte);
            builder.AddComponentParameter(47, "WeitereZu", true);
            // Keying by the run's version makes Blazor build a new content component for each new
            // result instead of reusing the old one with stale inner state.
            builder.SetKey(L.Fassung);
            builder.CloseComponent();
        }
        else if (L.Gelaufen)
        {
            builder.OpenElement(48, "p");
            builder.AddAttribute(49, "class", "epos-hinweis epos-gbb-befund");
            builder.AddAttribute(50, "role", "status");
            builder.AddContent(51, Befundtext);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        L.Beobachten(Stand); // neuer Parametersatz — den Stand beobachten
        // The mark is recomputed for every new parameter set so that the next render already shows
        // it; reporting it to the overview happens after rendering.
        _marke = L.Marke(Stand, Texte);
    }

    /// <summary>
    /// On the first render, when no run exists yet and a calculation is available, this calculates
    /// once; NeuRechnen reports the mark itself, so it returns here to avoid reporting twice.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && SofortRechnen && !L.Gelaufen && Rechnen is not null)
        {
            await NeuRechnen();
            return;
        }
        await MarkeMelden();
    }

    /// <summary>Die Marke der Übersicht weitermelden — wenn sie sich geändert hat.</summary>
    private async Task MarkeMelden()
    {
        // While a calculation runs, the mark is neither recomputed nor reported, so the overview
        // never sees an intermediate state; NeuRechnen reports it once the run has finished.
        if (_rechnet) return;
        _marke = L.Marke(Stand, Texte);
        // The mark is reported only when it differs from the last reported one; _gemeldet starts
        // as null, so the first call always reports.
        if (_gemeldet == _marke) return;
        _gemeldet = _marke;
        if (MarkeGeaendert.HasDelegate) await MarkeGeaendert.InvokeAsync(_marke);
    }

    /// <summary>
    /// [Neu rechnen]-Knopf: zeigt während der Rechnung <c>Rechnet …</c>, danach die Marke des Ergebnisses.
    /// </summary>
    private async Task NeuRechnen()
    {
        if (Rechnen is null || _rechnet) return;
        _rechnet = true;
        StateHasChanged();
        // Yielding lets the "Rechnet" state render before the synchronous calculation blocks the
        // thread; without it, the button and status line would never show the running state.
        await Task.Yield();
        // The finally block always clears the running flag, so a throwing calculation still
        // re-enables the button and does not block MarkeMelden forever.
        try
        {
            var was = Rechnen();
            // The reason is asked for only when the calculation returned no result; with a result,
            // the run stores no reason.
            L.Merken(was, was is null ? Befund?.Invoke() : null, Stand);
        }
        finally
        {
            _rechnet = false;
        }
        await MarkeMelden();
        StateHasChanged();
    }

    /// <summary>
    /// Die Gaben des Laufs, auf die Parameter des Inhalts beschränkt — je Fassung des Laufs einmal gebildet.
    /// </summary>
    private IReadOnlyDictionary<string, object> InhaltGaben(IReadOnlyDictionary<string, object> gaben)
    {
        // The filtered gifts are cached per run version; _inhaltFassung starts at -1, so the first
        // call always builds them.
        if (_inhaltGaben is not null && _inhaltFassung == L.Fassung) return _inhaltGaben;
        // Only keys that are parameters of GebaeudeSimulationInhalt are passed on, because an
        // unknown attribute on a component without a catch-all parameter makes rendering fail.
        _inhaltGaben = gaben.Where(e => INHALTPARAMETER.Contains(e.Key)).ToDictionary(e => e.Key, e => e.Value);
        _inhaltFassung = L.Fassung;
        return _inhaltGaben;
    }

    private IReadOnlyDictionary<string, object>? _inhaltGaben;
    private int _inhaltFassung = -1;

    /// <summary>Das Band: die Anzahlen der Fehler und Lücken und der Zielsprung zum schwersten Punkt.</summary>
    private readonly record struct Simulationsband(int Fehler, int Luecken, GebaeudeMeldung? Ziel);
}
