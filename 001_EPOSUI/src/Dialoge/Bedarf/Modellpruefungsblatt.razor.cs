using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Modellprüfungsblatt: zeigt die Pruefgruppen eines Gebaeudemodells mit Ampel, Befunden und
/// Vorschlaegen. Je Gruppe loest es Uebernehmen, Zuruecknehmen und den Sprung in die Ansicht aus
/// und oeffnet die Werkzeuge fuer fehlende Bauteile und die Schnellzuordnung.
/// </summary>
public partial class Modellpruefungsblatt : ComponentBase
{
    [Parameter, EditorRequired]
    public ModellpruefungWeg Weg { get; set; } = new();

    [Parameter]
    public EventCallback Geaendert { get; set; }

    [Parameter]
    public EventCallback Simulation { get; set; }

    /// <summary>
    /// Springt zum Sprungziel einer Gruppe.
    /// </summary>
    [Parameter]
    public EventCallback<Pruefsprungziel> Ansicht { get; set; }

    /// <summary>
    /// Oeffnet die Klimaregion; ohne Empfaenger erscheint nur ein Hinweis.
    /// </summary>
    [Parameter]
    public EventCallback Klimaregion { get; set; }

    [Parameter]
    public EventCallback<Pruefgruppe> Bearbeiten { get; set; }

    /// <summary>
    /// Gruppe, die beim Anzeigen eines neuen Wegs aufgeklappt wird, sofern sie Befunde hat.
    /// </summary>
    [Parameter]
    public Pruefgruppe? StartGruppe { get; set; }

    private string _meldung = "";
    private ModellpruefungWeg? _gezeigterWeg;
    private ModellpruefungStand? _stand;
    /// <summary>
    /// Set while a fix runs; Ausfuehren returns at once if it is already set, and the buttons bound
    /// to it are disabled.
    /// </summary>
    private bool _laeuft;
    private AufbauSchnellzuordnungWeg? _schnell;
    private FehlendeBauteileWeg? _fehlbt;
    /// <summary>
    /// Holds the expanded groups; cleared whenever a new Weg is shown.
    /// </summary>
    private readonly HashSet<Pruefgruppe> _offen = new();

    public ModellpruefungStand? Stand => _stand;

    public void Auffrischen()
    {
        // Re-runs the check on demand; unlike a new Weg, open groups and the message stay.
        _stand = Weg.Pruefen();
        StateHasChanged();
    }

    protected override void OnParametersSet()
    {
        // Prüfstand and open groups are rebuilt only when a different Weg instance arrives;
        // re-rendering with the same instance keeps the user's expanded groups and message.
        if (ReferenceEquals(_gezeigterWeg, Weg)) return;
        _gezeigterWeg = Weg;
        _offen.Clear();
        _meldung = "";
        _stand = Weg.Pruefen();
        // StartGruppe is expanded only if the fresh check lists findings for it, since a group
        // with Anzahl 0 has its expand button disabled.
        if (StartGruppe is { } start && _stand != null && _stand.Gruppen.Any(z => z.Gruppe == start && z.Anzahl > 0))
            _offen.Add(start);
    }

    /// <summary>
    /// Remove returns false when the group was closed, so one call toggles either way.
    /// </summary>
    private void Umschalten(Pruefgruppe g) { if (!_offen.Remove(g)) _offen.Add(g); }

    private Task Uebernehmen(Pruefgruppe g) => Ausfuehren(() => Weg.Uebernehmen(g));
    private Task Zuruecknehmen(Pruefgruppe g) => Ausfuehren(() => Weg.Zuruecknehmen(g));
    private Task AlleUebernehmen() => Ausfuehren(Weg.AlleUebernehmen);

    private async Task BeiNordrichtung()
    {
        // Without a confirmation path the button still shows, but only posts a notice instead of
        // running.
        if (Weg.NordrichtungBestaetigen == null) { Hinweisen(MPB_HINWEIS_NORD); return; }
        await Ausfuehren(Weg.NordrichtungBestaetigen);
    }

    /// <summary>
    /// Oeffnet die Klimaregion beim Aufrufer; ist keiner angeschlossen, erscheint ein Hinweis.
    /// </summary>
    private async Task BeiKlimaregion()
    {
        if (Klimaregion.HasDelegate) await Klimaregion.InvokeAsync();
        else Hinweisen(MPB_HINWEIS_KLIMA);
    }

    /// <summary>
    /// Eine Gruppe springt in ihre Ansicht: ueber <see cref="AnsichtGruppe"/>, wenn angeschlossen,
    /// sonst ueber ihr Sprungziel an <see cref="Ansicht"/>.
    /// </summary>
    private Task AnsichtOeffnen(ModellpruefungGruppenzeile g) =>
        AnsichtGruppe.HasDelegate ? AnsichtGruppe.InvokeAsync(g.Gruppe)
            : Ansicht.InvokeAsync(g.Sprungziel);

    /// <summary>
    /// Grund, warum der Ansichtsknopf gesperrt ist; der Knopf zeigt ihn an und meldet ihn beim Klick.
    /// </summary>
    [Parameter] public string? AnsichtSperre { get; set; }

    /// <summary>
    /// A null text clears the message line rather than leaving a null that would break the Length
    /// check in the markup.
    /// </summary>
    private void Hinweisen(string text) => _meldung = text ?? "";
}
