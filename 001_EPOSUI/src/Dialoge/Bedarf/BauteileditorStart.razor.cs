using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

// Funktion: Öffnet den Bauteileditor. Setzt den Einstieg (IdBauteil → Bauteil,
//           IdKatalogaufbau → Katalogaufbau, IdBaustoff → Baustoff) und lässt
//           die Daten im BauteileditorWirt von den Funktionen je Einstieg
//           liefern; Baustoff folgt BaustoffImKatalog. Startreiter wird an den
//           Editor weitergegeben. Das Ergebnis gibt er an den Aufrufer weiter
//           (Geschrieben/Geaendert/Geschlossen).
// Funktionsname: EPOS.UI.Dialoge.Bedarf.BauteileditorStart
// Programm-/Modulzugehörigkeit:
//   - UI: EPOS.UI
//       - Dialoge: EPOS.UI.Dialoge.Bedarf
//           - BauteileditorStart: Öffnet die Dialogtafeln (Oeffnen); Einstieg/Sichtbar.
//   - Wirt: BauteileditorWirt — die Funktionen je Einstieg

public class BauteileditorStart : ComponentBase
{
    [Parameter] public int? IdBauteil { get; set; }
    [Parameter] public int? IdKatalogaufbau { get; set; }
    [Parameter] public int? IdBaustoff { get; set; }
    [Parameter] public bool BaustoffImKatalog { get; set; } = true;

    // Wirt mit den Funktionen je Einstieg
    private BauteileditorWirt? Wirt =>
        Dienste.GetService(typeof(BauteileditorWirt)) as BauteileditorWirt;

    // Leer, wenn kein Einstieg (IdBauteil, IdKatalogaufbau oder IdBaustoff)
    // angegeben ist
    public string Einstieg => IdBauteil > 0 ? "bauteil"
        : IdKatalogaufbau > 0 ? "katalogaufbau"
        : IdBaustoff > 0 ? "baustoff"
        : "";

    // Der Öffner ist nur zu zeigen, wenn der Wirt für den Einstieg eine
    // Funktion hat
    private bool Sichtbar => (Wirt, Einstieg) switch
    {
        ({ Bauteil: not null }, "bauteil") => true,
        ({ Katalogaufbau: not null }, "katalogaufbau") => true,
        ({ Baustoff: not null }, "baustoff") => true,
        _ => false,
    };

    [Parameter] public string Klasse { get; set; } = "";
    [Parameter] public string Startreiter { get; set; } = "";
    [Parameter] public EventCallback Geaendert { get; set; }
    [Parameter] public EventCallback<BauteileditorDaten> Geschrieben { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    private bool _offen;

    // Funktion: Zeigt den Öffner und die Überlagerung mit dem Bauteileditor.
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered, not even the overlay, when there is no entry or the host lacks a
        // function for it.
        if (!Sichtbar)
            return;

        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        // TrimEnd drops the trailing space left when Klasse is empty.
        builder.AddAttribute(2, "class", ("epos-knopf epos-bauteileditor-oeffnen " + Klasse).TrimEnd());
        builder.AddAttribute(3, "data-einstieg", Einstieg);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Oeffnen));
        builder.AddContent(5, Resource.BTE_BTN_OEFFNEN);
        builder.CloseElement();
        // The literal line break keeps the whitespace between button and overlay in the output.
        builder.AddMarkupContent(6, "\r\n    ");
        builder.OpenComponent<Ueberlagerung>(7);
        builder.AddComponentParameter(8, "Offen", _offen);
        builder.AddComponentParameter(9, "Titel", Resource.BTE_TITEL);
        // Closing the overlay itself reports false to the caller, meaning nothing was written.
        builder.AddComponentParameter(10, "Geschlossen", EventCallback.Factory.Create(this, () => Fertig(false)));
        builder.AddAttribute(11, "KindInhalt", (RenderFragment)InhaltRendern);
        builder.CloseComponent();
    }

    // Funktion: Inhalt der Überlagerung; mit Gaben der Bauteil-Einstieg,
    //           sonst Katalogaufbau bzw. Baustoff.
    private void InhaltRendern(RenderTreeBuilder builder)
    {
        // The content fragment is passed to the overlay even while closed, so this guard keeps the
        // editor from being built, and from holding data, when the overlay is not open.
        if (!_offen)
            return;

        // Component data arrives as a ready set of parameters and is spread onto the editor; only
        // this path passes change and save events back to the caller.
        if (_gaben is not null)
        {
            builder.OpenComponent<BauteilEditor>(12);
            builder.AddMultipleAttributes(13, _gaben);
            builder.AddComponentParameter(14, "Startreiter", Startreiter);
            builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create<bool>(this, Fertig));
            builder.AddComponentParameter(16, "Geaendert", EventCallback.Factory.Create(this, () => Geaendert.InvokeAsync()));
            builder.AddComponentParameter(17, "Geschrieben", EventCallback.Factory.Create<BauteileditorDaten>(this, d => Geschrieben.InvokeAsync(d)));
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<BauteilEditor>(18);
        builder.AddComponentParameter(19, "KatalogaufbauDaten", _katalogaufbau);
        builder.AddComponentParameter(20, "BaustoffDaten", _baustoff);
        builder.AddComponentParameter(21, "Baustoffwege", Wirt?.Baustoffwege);
        // Moisture paths are passed only for a catalogue build-up; a material entry gets material
        // paths alone.
        builder.AddComponentParameter(22, "Feuchtewege", _katalogaufbau is not null ? Wirt?.Feuchtewege : null);
        builder.AddComponentParameter(23, "Startreiter", Startreiter);
        builder.AddComponentParameter(24, "Geschlossen", EventCallback.Factory.Create<bool>(this, Fertig));
        builder.CloseComponent();
    }

    // Funktion: Pro Einstieg sind die Daten von der Funktion des Wirts zu
    //           holen. Was keine Daten liefert, öffnet keine Tafel.
    // Transaktionsgrenzen: Nein
    // Berechtigung: außerhalb
    private void Oeffnen()
    {
        if (Wirt is not { } wirt)
            return;

        // All three data fields are cleared first, so data from an earlier opening cannot leak
        // into a different entry; without this a stale build-up could be shown after switching to
        // a material.
        _gaben = null;
        _katalogaufbau = null;
        _baustoff = null;
        switch (Einstieg)
        {
            case "bauteil":
                // The entry is "bauteil" only when IdBauteil is greater than zero, so the value is
                // present here; the same holds for the other two cases.
                _gaben = wirt.Bauteil(IdBauteil!.Value);
                break;
            case "katalogaufbau":
                _katalogaufbau = wirt.Katalogaufbau(IdKatalogaufbau!.Value);
                break;
            case "baustoff":
                _baustoff = wirt.Baustoff(IdBaustoff!.Value, BaustoffImKatalog);
                break;
            default:
                break;
        }
        // The overlay opens only when the host's function for the chosen entry returned data; a
        // null result leaves it closed without any message.
        _offen = _gaben is not null || _katalogaufbau is not null || _baustoff is not null;
    }

    // Funktion: Schließt den Dialog und meldet dem Aufrufer, ob geschrieben
    //           wurde.
    // Transaktionsgrenzen: Nein
    // Berechtigung: außerhalb
    private async Task Fertig(bool geschrieben)
    {
        // The closed state is set before the caller is notified, so a re-render triggered by the
        // callback already sees the overlay as closed.
        _offen = false;
        await Geschlossen.InvokeAsync(geschrieben);
    }

    /// <summary>
    /// Wirt is resolved through this provider on each access; with no registered host the result is
    /// null and the opener stays hidden.
    /// </summary>
    [Inject] private IServiceProvider Dienste { get; set; } = default!;

    private IReadOnlyDictionary<string, object?>? _gaben;
    private AufbaureiterDaten? _katalogaufbau;
    private BaustoffreiterDaten? _baustoff;
}
