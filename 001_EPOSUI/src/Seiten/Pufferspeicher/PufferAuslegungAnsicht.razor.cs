/*
 * Switches one dialog between the overview of laid-out buffers and the layout page of a single
 * buffer, and renders only one of them at a time. The overview is shown only while no layout flow
 * is open and overview data exists. Opening a row asks UebersichtDienste.Oeffnen for a flow, and
 * storing that flow switches to the page. The page's AlleSpeicher callback goes back to the
 * overview, reloading it through Neu when Neu is given.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>Zeigt entweder die Übersicht der ausgelegten Puffer oder die Auslegung
/// eines einzelnen Puffers und wechselt zwischen beiden.</summary>
public class PufferAuslegungAnsicht : ComponentBase
{
    /// <summary>
    /// The overview to show while no flow is open. It is copied from the parameter once and is
    /// replaced only by a reload.
    /// </summary>
    private PufferUebersichtDaten? _uebersicht;
    /// <summary>
    /// The open layout flow, null while the overview is shown. Its record value also serves as the
    /// key of the page component.
    /// </summary>
    private PufferAuslegungAblauf? _ablauf;
    private EventCallback _alleSpeicher;

    /// <summary>Die Startdaten der Auslegung, wenn keine Übersicht gezeigt wird.</summary>
    [Parameter]
    public PufferAuslegungStartDaten? Daten { get; set; }

    /// <summary>Die Dienste der Auslegung.</summary>
    [Parameter]
    public PufferAuslegungDienste Dienste { get; set; } = default!;

    /// <summary>Die Übersicht — ist sie gesetzt, wird zuerst sie gezeigt.</summary>
    [Parameter]
    public PufferUebersichtDaten? Uebersicht { get; set; }

    /// <summary>Die Dienste der Übersicht.</summary>
    [Parameter]
    public PufferUebersichtDienste? UebersichtDienste { get; set; }

    /// <summary>Wird ausgelöst, wenn die Ansicht geschlossen wird.</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>Die Texte der Auslegung.</summary>
    [Parameter]
    public PufferAuslegungTexte Texte { get; set; } = new PufferAuslegungTexte();

    /// <summary>Der Schlüssel der Hilfe.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_PufferAuslegung.btn_Help";

    /// <summary>Die Texte der Übersicht.</summary>
    [Parameter]
    public PufferUebersichtTexte UebersichtTexte { get; set; } = new PufferUebersichtTexte();

    /// <summary>Ob gerade die Übersicht gezeigt wird.</summary>
    public bool ZeigtUebersicht => _ablauf is null && _uebersicht is not null;

    protected override void OnInitialized()
    {
        // Parameters are read only here, so later changes to Uebersicht or Daten do not switch the
        // view. Without an overview the page opens at once, with default start data if Daten is
        // null.
        _uebersicht = Uebersicht;
        if (Uebersicht is null)
            _ablauf = new PufferAuslegungAblauf(Daten ?? new PufferAuslegungStartDaten(), Dienste);
        // A way back is offered only if a flow can be opened again and there is an overview to
        // return to, either given now or obtainable through Neu.
        if (UebersichtDienste?.Oeffnen is not null && (Uebersicht is not null || UebersichtDienste.Neu is not null))
            _alleSpeicher = EventCallback.Factory.Create(this, ZurUebersicht);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (ZeigtUebersicht)
        {
            builder.OpenComponent<PufferUebersicht>(0);
            builder.AddComponentParameter(1, "Daten", _uebersicht);
            builder.AddComponentParameter(2, "Texte", UebersichtTexte);
            builder.AddComponentParameter(3, "Titel", Texte.Titel);
            builder.AddComponentParameter(4, "HilfeSchluessel", HilfeSchluessel);
            builder.AddComponentParameter(5, "Oeffnen", EventCallback.Factory.Create<int?>(this, SpeicherOeffnen));
            builder.AddComponentParameter(6, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
            return;
        }

        PufferAuslegungAblauf ablauf = _ablauf!;
        builder.OpenComponent<PufferAuslegungSeite>(7);
        builder.AddComponentParameter(8, "Daten", ablauf.Daten);
        builder.AddComponentParameter(9, "Dienste", ablauf.Dienste);
        builder.AddComponentParameter(10, "Texte", Texte);
        builder.AddComponentParameter(11, "HilfeSchluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
        builder.AddComponentParameter(13, "AlleSpeicher", EventCallback.Factory.Create(this, _alleSpeicher));
        // Because the key is the flow record, a flow that differs by record equality gets a new
        // page component instead of inheriting the old one's state.
        builder.SetKey(ablauf);
        builder.CloseComponent();
    }

    private void SpeicherOeffnen(int? idPuffer)
    {
        PufferAuslegungAblauf? ablauf = UebersichtDienste?.Oeffnen?.Invoke(idPuffer);
        // A null result keeps the current state, so the overview stays visible.
        if (ablauf is not null) _ablauf = ablauf;
    }

    private void ZurUebersicht()
    {
        PufferUebersichtDaten? neu = UebersichtDienste?.Neu?.Invoke();
        _uebersicht = neu ?? _uebersicht;
        // Falls back to the last overview if Neu is missing or returns null. Without any overview
        // the page stays open.
        if (_uebersicht is not null) _ablauf = null;
    }

    private Task Schliessen() => Geschlossen.InvokeAsync();
}
