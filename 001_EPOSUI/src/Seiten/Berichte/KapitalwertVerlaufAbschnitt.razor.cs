/*
 * Shows how the capital value develops over time as a panel on the history page: a year-range
 * field, a button that computes or cancels, an export button, toggles for stands and scenarios, a
 * chart and several explanation lines. The work itself comes from the page through the delegates
 * on Dienste: Zeichnen builds a view from a selection without computing, Berechnen runs a
 * cancellable computation, and NachExcel exports. The current view in _ansicht also holds the
 * selected ids, so each toggle copies them, changes one id and asks Zeichnen for a new view. When
 * Fassung changes, the view is drawn again, and Abgleichen keeps earlier stand choices while
 * taking in newly offered stands. The Ki members let outside code read and set the range and the
 * toggles, and they throw while a run is in progress or Gesperrt is set.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Verlauf des Kapitalwerts, als Kasten für die Verlaufsseite.
/// </summary>
public class KapitalwertVerlaufAbschnitt : ComponentBase, IDisposable
{
    /// <summary>Kürzester und längster Zeitraum.</summary>
    public const int MIN_JAHRE = 2;

    /// <summary>
    /// Begrenzt clamps any requested range into MIN_JAHRE..MAX_JAHRE, while the KiZeitraum setter
    /// throws for values outside it instead of clamping.
    /// </summary>
    public const int MAX_JAHRE = 60;

    /// <summary>Die auf der Seite ausgeführte Verlaufsrechnung — siehe VerlaufDienste.</summary>
    [Parameter] public VerlaufDienste? Dienste { get; set; }

    /// <summary>Wortlaut der Oberfläche.</summary>
    [Parameter] public VerlaufTexte Texte { get; set; } = new();

    /// <summary>Zählt mit, wie oft die Seite die Vorlagen neu geholt hat — ändert er sich, richtet
    /// der Kasten die Wahl der Stände und der Szenarien nach der Seite der Vorlagen.</summary>
    [Parameter] public int Fassung { get; set; }

    /// <summary>Ein Rechnungsblatt zeigt das Ergebnis eines früheren Laufs — solange bleiben die
    /// Schalter stehen.</summary>
    [Parameter] public bool Gesperrt { get; set; }

    /// <summary>Ein neuer Verlauf liegt vor.</summary>
    [Parameter] public EventCallback<VerlaufAnsicht> Gerechnet { get; set; }

    /// <summary>
    /// Starts at 20 and is replaced by the view's Jahre when that is positive, or on the first
    /// parameter pass by the clamped JahreVorgabe.
    /// </summary>
    private int _jahre = 20;
    private VerlaufAnsicht? _ansicht;
    private string _status = "";
    private string _fehler = "";
    /// <summary>
    /// Stays null until the first OnParametersSet, so that first pass never matches Fassung and
    /// always draws.
    /// </summary>
    private int? _fassung;
    /// <summary>
    /// True only while Berechnen is awaited; it disables the inputs and turns the compute button
    /// into a cancel button.
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// Created fresh for each run and disposed and cleared in its finally block, so it is non-null
    /// only during a run.
    /// </summary>
    private CancellationTokenSource? _abbruch;

    /// <summary>Der zuletzt gezeichnete Verlauf.</summary>
    public VerlaufAnsicht? Ansicht => _ansicht;

    public bool Laeuft => _laeuft;

    public string Status => _status;

    // ------------------------------------------------------------- Darstellung

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pellabex-wirt-verlauf-teil");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pellabex-vorlagenfeld-zeile");
        builder.OpenElement(4, "p");
        builder.AddAttribute(5, "class", "pellabex-untergruppe");
        builder.AddContent(6, Texte.Titel);
        builder.CloseElement();
        builder.OpenComponent<Vorlagenfeldknopf>(8);
        builder.AddComponentParameter(9, "Vorlagenfeld", "tabelle.wirtschaft.verlauf");
        builder.AddComponentParameter(10, "Stufe", Vorlagenfeldstufe.Aehnlich);
        builder.AddComponentParameter(11, "StufenHinweis", VF_ORT_NUR_EXCEL_VERLAUF);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "pellabex-seite-zeile pellabex-wirt-verlauf-leiste");
        builder.OpenComponent<Ganzzahlfeld>(15);
        builder.AddComponentParameter(16, "Bezeichnung", Texte.LabelZeitraum);
        // The field takes a nullable value, so the minimum and maximum are passed as int? too.
        builder.AddComponentParameter(17, "Wert", (int?)_jahre);
        builder.AddComponentParameter(18, "Min", (int?)MIN_JAHRE);
        builder.AddComponentParameter(19, "Max", (int?)MAX_JAHRE);
        builder.AddComponentParameter(20, "Aktiv", !_laeuft && !Gesperrt);
        builder.AddComponentParameter(21, "WertChanged",
            EventCallback.Factory.Create<int?>(this, w => _jahre = w ?? _jahre));
        builder.CloseComponent();

        if (Dienste?.Berechnen is not null)
        {
            builder.OpenElement(22, "button");
            builder.AddAttribute(23, "type", "button");
            builder.AddAttribute(24, "class", "pellabex-knopf pellabex-wirt-verlauf-rechnen");
            // While a run is active the button stays enabled even when Gesperrt is set, because it
            // then serves to cancel.
            builder.AddAttribute(25, "disabled", Gesperrt && !_laeuft);
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AktualisierenOderAbbrechen));
            builder.AddContent(27, _laeuft ? Texte.Abbrechen : Texte.Aktualisieren);
            builder.CloseElement();
        }

        if (Dienste?.NachExcel is not null)
        {
            builder.OpenElement(28, "button");
            builder.AddAttribute(29, "type", "button");
            builder.AddAttribute(30, "class", "pellabex-knopf pellabex-wirt-verlauf-excel");
            // Export is offered only once a view with a chart model exists and nothing is running
            // or locked.
            builder.AddAttribute(31, "disabled", _laeuft || Gesperrt || _ansicht?.Modell is null);
            builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NachExcel));
            builder.AddContent(33, Texte.NachExcel);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Both toggle groups, scenarios included, appear only when the view offers at least one
        // stand.
        if (_ansicht is not null && _ansicht.Staende.Count > 0)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "pellabex-seite-zeile pellabex-wirt-verlauf-wahl");
            builder.AddAttribute(36, "role", "group");
            builder.AddAttribute(37, "aria-label", Texte.LabelVarianten);
            builder.OpenElement(38, "span");
            builder.AddAttribute(39, "class", "pellabex-feld-text");
            builder.AddContent(40, Texte.LabelVarianten);
            builder.CloseElement();
            foreach (var (id, bezeichnung) in _ansicht.Staende)
            {
                builder.OpenComponent<Schalter>(41);
                builder.AddComponentParameter(42, "Bezeichnung", bezeichnung);
                builder.AddComponentParameter(43, "Wert", _ansicht.GewaehlteStaende.Contains(id));
                builder.AddComponentParameter(44, "Aktiv", !_laeuft && !Gesperrt);
                builder.AddComponentParameter(45, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, w => StandUmschalten(id, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "pellabex-seite-zeile pellabex-wirt-verlauf-wahl");
            builder.AddAttribute(49, "role", "group");
            builder.AddAttribute(50, "aria-label", Texte.LabelSzenarien);
            builder.OpenElement(51, "span");
            builder.AddAttribute(52, "class", "pellabex-feld-text");
            builder.AddContent(53, Texte.LabelSzenarien);
            builder.CloseElement();
            foreach (var (id, bezeichnung) in _ansicht.Szenarien)
            {
                builder.OpenComponent<Schalter>(54);
                builder.AddComponentParameter(55, "Bezeichnung", bezeichnung);
                builder.AddComponentParameter(56, "Wert", _ansicht.GewaehlteSzenarien.Contains(id));
                builder.AddComponentParameter(57, "Aktiv", !_laeuft && !Gesperrt);
                builder.AddComponentParameter(58, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, w => SzenarioUmschalten(id, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        builder.OpenComponent<Herleitungszeile>(59);
        builder.AddComponentParameter(60, "Text", Texte.Erklaerung);
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_fehler))
        {
            builder.OpenComponent<Warnbanner>(61);
            builder.AddComponentParameter(62, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(63, "Text", _fehler);
            builder.CloseComponent();
        }

        builder.OpenComponent<DiagrammSvg>(64);
        builder.AddComponentParameter(65, "Modell", _ansicht?.Modell);
        builder.AddComponentParameter(66, "Kennung", "kapitalwert-szenarien");
        builder.AddComponentParameter(67, "Bezeichnung", Texte.Bild);
        builder.AddComponentParameter(68, "PlatzhalterText", Texte.Platzhalter);
        builder.AddComponentParameter(69, "LegendeSchaltbar", false);
        builder.AddComponentParameter(70, "Vorlagenfeld", "bild.wirtschaft.kapitalwert_szenarien");
        builder.CloseComponent();

        // The zero-crossing, residual-value and hint lines are each drawn only when the view
        // carries non-empty text for them.
        if (!string.IsNullOrEmpty(_ansicht?.Nulldurchgangszeile))
        {
            builder.OpenComponent<Herleitungszeile>(71);
            builder.AddComponentParameter(72, "Text", _ansicht!.Nulldurchgangszeile);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_ansicht?.Restwertzeile))
        {
            builder.OpenComponent<Herleitungszeile>(73);
            builder.AddComponentParameter(74, "Text", _ansicht!.Restwertzeile);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_ansicht?.Hinweis))
        {
            builder.OpenComponent<Herleitungszeile>(75);
            builder.AddComponentParameter(76, "Text", _ansicht!.Hinweis);
            builder.CloseComponent();
        }

        if (!string.IsNullOrEmpty(_status))
        {
            builder.OpenElement(77, "p");
            builder.AddAttribute(78, "class", "pellabex-status pellabex-wirt-verlauf-status");
            builder.AddContent(79, _status);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // An unchanged Fassung means the page has not fetched its templates again, so other
        // parameter updates leave the view alone.
        if (_fassung == Fassung)
            return;

        bool erstmals = _fassung is null;
        _fassung = Fassung;

        // The new Fassung is already recorded, so a change that arrives during a run is not
        // applied later; the run's own result replaces the view instead.
        if (_laeuft)
            return;
        var alt = _ansicht;
        // Draws with the current selection, or with VerlaufWahl.Alle when there is no view yet,
        // and then reconciles the stand choice against the previous view.
        _ansicht = Abgleichen(Dienste?.Zeichnen?.Invoke(Wahl()), alt);

        // A view's positive Jahre wins; otherwise only the very first pass takes the page default,
        // e.g. JahreVorgabe 80 becomes 60 and 0 becomes 2.
        if (_ansicht is { Jahre: > 0 } ansicht)
            _jahre = ansicht.Jahre;
        else if (erstmals && Dienste is not null)
            _jahre = Begrenzt(Dienste.JahreVorgabe);                 // zum ersten Mal: die Vorgabe
    }

    private VerlaufWahl Wahl() => _ansicht is null
        ? VerlaufWahl.Alle
        : new VerlaufWahl(_ansicht.GewaehlteStaende, _ansicht.GewaehlteSzenarien);

    /// <summary>
    /// Clamps into the allowed range: 1 gives 2, 75 gives 60, 30 stays 30.
    /// </summary>
    private static int Begrenzt(int jahre) => Math.Min(MAX_JAHRE, Math.Max(MIN_JAHRE, jahre));

    /// <summary>Die Wahl bleibt, wo sie unverändert sein darf; gestrichene Vorlagen fallen weg.</summary>
    private VerlaufAnsicht? Abgleichen(VerlaufAnsicht? neu, VerlaufAnsicht? alt)
    {
        // With no earlier view, or no stands in the new one, there is nothing to carry over, so
        // the new view is returned as is.
        if (neu is null || neu.Staende.Count == 0 || alt is null)
            return neu;

        var vorherAngeboten = new HashSet<int>(alt.Staende.Select(s => s.Id));
        var vorherGewaehlt = new HashSet<int>(alt.GewaehlteStaende);

        // Was schon gewählt war, bleibt, was dazugekommen ist, wird genommen; nur wenn nichts
        // bleibt, gelten alle Stände der eben abgerufenen Fassung.
        var auswahl = neu.Staende.Select(s => s.Id)
                         .Where(id => vorherGewaehlt.Contains(id) || !vorherAngeboten.Contains(id)).ToList();
        // Example: before, stands 1, 2 and 3 were offered and only 1 was chosen; now 1, 3 and 4
        // are offered, so 1 stays, 3 stays off and 4 is new, giving 1 and 4. If only 2 was chosen
        // and now only 1 and 3 are offered, nothing remains and both are taken.
        if (auswahl.Count == 0)
            auswahl = neu.Staende.Select(s => s.Id).ToList();

        // When the reconciled set already matches the new view's own selection, there is no second
        // Zeichnen call.
        if (auswahl.ToHashSet().SetEquals(neu.GewaehlteStaende))
            return neu;
        // The scenario choice is taken from the new view unchanged; if Zeichnen is missing or
        // returns null, the unreconciled view is kept.
        return Dienste?.Zeichnen?.Invoke(new VerlaufWahl(auswahl, neu.GewaehlteSzenarien)) ?? neu;
    }

    // ---------------------------------------------------------- KI-Anschlussstellen

    /// <summary>Der Zeitraum des Verlaufs.</summary>
    public int? KiZeitraum
    {
        get => _jahre;
        set
        {
            // The lock check comes first, so a locked panel throws its own message even for a
            // valid range.
            KiFrei();
            // A null value fails the pattern and is rejected like an out-of-range one.
            if (value is not int wert || wert is < MIN_JAHRE or > MAX_JAHRE)
                throw new InvalidOperationException(KI_DLG_WIRT_VERLAUF_ZEITRAUM_ERL);
            _jahre = wert;
            // Only stores the range and schedules a rerender on the component's dispatcher; no
            // computation is started.
            InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>Stände und Szenarien — je ein Schalter, der nach der Wahl des Kastens schaltet.</summary>
    public IReadOnlyList<Anzeigeschalter> KiSchalter
    {
        get
        {
            // The getter and setter of each switch read _ansicht when they are called, not this
            // snapshot, so they follow later redraws.
            var ansicht = _ansicht;
            if (ansicht is null || ansicht.Staende.Count == 0)
                return [];
            var liste = new List<Anzeigeschalter>();
            foreach (var (id, bezeichnung) in ansicht.Staende)
                liste.Add(new Anzeigeschalter(bezeichnung,
                    () => _ansicht?.GewaehlteStaende.Contains(id) == true,
                    an => KiUmschalten(() => StandUmschalten(id, an))));
            foreach (var (id, bezeichnung) in ansicht.Szenarien)
                liste.Add(new Anzeigeschalter(bezeichnung,
                    () => _ansicht?.GewaehlteSzenarien.Contains(id) == true,
                    an => KiUmschalten(() => SzenarioUmschalten(id, an))));
            return liste;
        }
    }

    private void KiFrei()
    {
        if (_laeuft || Gesperrt)
            throw new InvalidOperationException(KI_DLG_WIRT_VERLAUF_GESPERRT);
    }

    private void KiUmschalten(Action weg)
    {
        // Checks synchronously so the caller gets the exception, then checks again inside the
        // dispatched action because a run may have started before it executes, in which case it
        // quietly does nothing.
        KiFrei();
        InvokeAsync(() =>
        {
            if (_laeuft || Gesperrt)
                return;
            weg();
            StateHasChanged();
        });
    }

    // ---------------------------------------------------------- Wahl der Kurven

    private void StandUmschalten(int id, bool an)
    {
        // Without a view or a Zeichnen delegate a toggle does nothing, and the Schalter keeps
        // showing the old view's state after the next render.
        if (_ansicht is null || Dienste?.Zeichnen is null)
            return;
        // Works on a copy so the current view's list is not changed if the redraw fails.
        var staende = new List<int>(_ansicht.GewaehlteStaende);
        if (an)
        {
            // Checking first keeps ids unique when a switch reports on twice.
            if (!staende.Contains(id))
                staende.Add(id);
        }
        else
            staende.Remove(id);

        // Toggling only redraws from existing results; it does not call Berechnen.
        NeuZeichnen(new VerlaufWahl(staende, _ansicht.GewaehlteSzenarien));
    }

    private void SzenarioUmschalten(int id, bool an)
    {
        if (_ansicht is null || Dienste?.Zeichnen is null)
            return;
        var szenarien = new List<int>(_ansicht.GewaehlteSzenarien);
        if (an)
        {
            if (!szenarien.Contains(id))
                szenarien.Add(id);
        }
        else
            szenarien.Remove(id);

        NeuZeichnen(new VerlaufWahl(_ansicht.GewaehlteStaende, szenarien));
    }

    private void NeuZeichnen(VerlaufWahl wahl)
    {
        var ansicht = Dienste?.Zeichnen?.Invoke(wahl);
        // A null result from Zeichnen keeps the previous view rather than clearing the chart.
        if (ansicht is not null)
            _ansicht = ansicht;
    }

    // ---------------------------------------------------------------- rechnen

    private async Task AktualisierenOderAbbrechen()
    {
        // A second click while running requests cancellation and returns; any exception from
        // Cancel is swallowed.
        if (_laeuft)
        {
            try { _abbruch?.Cancel(); } catch { }
            return;
        }
        if (Dienste?.Berechnen is null || Gesperrt)
            return;

        // The running state is set and rendered before the await, so the button already shows the
        // cancel text during the computation.
        _laeuft = true;
        _fehler = "";
        _status = Texte.Laeuft;
        _abbruch = new CancellationTokenSource();
        StateHasChanged();
        try
        {
            var jahre = Begrenzt(_jahre);
            var ansicht = await Dienste.Berechnen(jahre, Wahl(), _abbruch.Token);
            // If reconciling redrew through Zeichnen, the returned object is a different one, so
            // NeuSimuliert and Meldung are copied onto it from the computed result.
            var angepasst = Abgleichen(ansicht, _ansicht);
            if (angepasst is not null && !ReferenceEquals(angepasst, ansicht))
            {
                angepasst.NeuSimuliert = ansicht.NeuSimuliert;
                angepasst.Meldung = ansicht.Meldung;
                ansicht = angepasst;
            }
            _ansicht = ansicht;
            // A computed view with Jahre of zero or less leaves the chosen range as it was.
            if (ansicht.Jahre > 0)
                _jahre = ansicht.Jahre;
            _status = ansicht.Statuszeile ?? "";
            // The parent is told only after the view and status are updated, and only when the run
            // succeeds.
            await Gerechnet.InvokeAsync(ansicht);
        }
        catch (OperationCanceledException)
        {
            // A cancelled run keeps the previous view and only changes the status text.
            _status = Texte.Abgebrochen;
        }
        catch (Exception ausnahme)
        {
            // Any other failure clears the status and shows the exception message inserted into
            // the VorlageFehler template.
            _fehler = string.Format(Texte.VorlageFehler, ausnahme.Message);
            _status = "";
        }
        finally
        {
            // Runs in every case, so the controls are released and the token source is disposed
            // even after an error or cancellation.
            _abbruch?.Dispose();
            _abbruch = null;
            _laeuft = false;
            StateHasChanged();
        }
    }

    // ----------------------------------------------------------------- Excel

    private async Task NachExcel()
    {
        // Uses the same selection as the chart via Wahl(); a failed export fills the error banner,
        // and a successful one with text replaces the status line.
        if (Dienste?.NachExcel is null || _laeuft || Gesperrt)
            return;
        _fehler = "";
        // No explicit StateHasChanged is needed because the handler was created with
        // EventCallback.Factory and this component as receiver, which rerenders the component
        // after the task completes.
        Rueckmeldung rueckmeldung = await Dienste.NachExcel(Wahl());
        if (!rueckmeldung.Erfolg)
            _fehler = rueckmeldung.Text;
        else if (!string.IsNullOrEmpty(rueckmeldung.Text))
            _status = rueckmeldung.Text;
    }

    public void Dispose()
    {
        // Cancels a computation that may still be running when the component is removed; the
        // finally block of that run then finds _abbruch already null.
        try { _abbruch?.Cancel(); } catch { }
        _abbruch?.Dispose();
        _abbruch = null;
    }
}
