using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Kosten;

public partial class ErtragBonus
{
    [Parameter]
    public string EinspeisungText { get; set; } = "";

    [Parameter]
    public string SonderregelText { get; set; } = "";

    [Parameter]
    public string EigenText { get; set; } = "";

    [Parameter]
    public string DauerText { get; set; } = "";

    [Parameter]
    public string SteuernText { get; set; } = "";

    [Parameter]
    public string Fk7Text { get; set; } = "";

    /// <summary>Die verfügbaren Projekte — das Dropdown der PV-Vorwahl.</summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Bezeichnung)> Projekte { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Vorgewähltes Projekt; null = erstes Projekt der Liste.</summary>
    [Parameter]
    public int? ProjektVorwahl { get; set; }

    /// <summary>Der Klick der PV-Dialog-Öffnung je Projekt.</summary>
    [Parameter]
    public EventCallback<int> PvOeffnen { get; set; }

    /// <summary>Der Erklärungszeilentext der PV-Wahl.</summary>
    [Parameter]
    public string PvErklaerungText { get; set; } = "";

    /// <summary>True = die Vergütungswahl (übernehmen/eigene) wird angezeigt.</summary>
    [Parameter]
    public bool IstVariante { get; set; }

    /// <summary>True = die BHKW-Erträge (KWKG) werden angezeigt.</summary>
    [Parameter]
    public bool IstBhkw { get; set; }

    /// <summary>True = die PV-Vergütung wird angezeigt.</summary>
    [Parameter]
    public bool IstPv { get; set; }

    /// <summary>True = vom Stammprojekt übernommen; false = eigene Vergütung.</summary>
    [Parameter]
    public bool Uebernommen { get; set; } = true;

    /// <summary>Der Herkunftstext; leer = keine Herkunftszeile.</summary>
    [Parameter]
    public string HerkunftText { get; set; } = "";

    /// <summary>True = die Projektliste der PV-Wahl wird angezeigt.</summary>
    [Parameter]
    public bool ProjektlisteZeigen { get; set; } = true;

    /// <summary>Meldet die geänderte Vergütungswahl (true = übernehmen).</summary>
    [Parameter]
    public EventCallback<bool> WahlGeaendert { get; set; }

    /// <summary>Der Klick auf „Gesetzesparameter…"; der Knopf erscheint nur,
    /// wenn ein Empfänger gesetzt ist.</summary>
    [Parameter]
    public EventCallback GesetzeGewuenscht { get; set; }

    /// <summary>„Diese Seite neu laden" — nach einer Wahländerung.</summary>
    [Parameter]
    public EventCallback NeuLaden { get; set; }

    [Parameter]
    public string TitelKwkg { get; set; } = "KWKG-Zuschlag (§ 7 KWKG 2025) — Anzeige aus dem Gesetzeskatalog";

    [Parameter]
    public string TitelEinspeisung { get; set; } = "Eingespeister KWK-Strom (Tranchen):";

    [Parameter]
    public string TitelDauer { get; set; } = "Förderdauer und Jahresdeckel";

    [Parameter]
    public string TitelSteuern { get; set; } = "Steuervergünstigungen (HF6, Sätze aus dem Gesetzeskatalog)";

    [Parameter]
    public string TitelVerweise { get; set; } = "Pflegeorte (eine Wahrheit je Größe)";

    [Parameter]
    public string GesetzeText { get; set; } = "Gesetzesparameter…";

    [Parameter]
    public string TitelPv { get; set; } = "PV-Vergütung (EEG) — eine Vergütungswahrheit (V4/F7)";

    /// <summary>Bezeichnung der Projektliste.</summary>
    [Parameter]
    public string LabelPvProjekt { get; set; } = "Projekt:";

    /// <summary>Bezeichnung der Vergütungswahl.</summary>
    [Parameter]
    public string LabelPvWahl { get; set; } = "Vergütung:";

    [Parameter]
    public string UebernehmenText { get; set; } = "vom Stammprojekt übernehmen";

    [Parameter]
    public string EigeneText { get; set; } = "eigene Vergütung";

    [Parameter]
    public string PvOeffnenText { get; set; } = "PV-Vergütungsdialog öffnen…";

    /// <summary>Der Text, wenn weder BHKW noch PV vorliegt.</summary>
    [Parameter]
    public string LeerText { get; set; } = "Diese Komponente führt keine laufenden Erträge — Förderungen/Zuschüsse laufen als Zuschuss-Position in den Investitionskosten (FK5).";

    /// <summary>
    /// These numbers are the entry ids of the choice group and the values of Verguetungswahl, 0
    /// meaning keep and 1 meaning own.
    /// </summary>
    private const int _UEBERNEHMEN = 0;
    private const int _EIGENE = 1;

    /// <summary>
    /// The list is rebuilt on every read, so changed option labels show up on the next render.
    /// </summary>
    private IReadOnlyList<(int, string)> _wahlen => new[]
    {
        ( _UEBERNEHMEN, UebernehmenText ),
        ( _EIGENE,     EigeneText ),
    };

    /// <summary>Das gewählte Projekt; anfangs die Vorwahl, sonst das erste
    /// Projekt der Liste.</summary>
    private int? _projektId;

    /// <summary>
    /// Null means no project is selected: either none was chosen or the list was empty.
    /// </summary>
    public int? GewaehltesProjekt => _projektId;

    public IReadOnlyList<(int Id, string Bezeichnung)> Verguetungswahlen => _wahlen;

    /// <summary>0 = übernehmen, 1 = eigene Vergütung.</summary>
    public int Verguetungswahl => Uebernommen ? _UEBERNEHMEN : _EIGENE;

    /// <summary>Setzt die Projektwahl von außen.</summary>
    public void ProjektWaehlen(int? id) => BeiProjekt(id);

    protected override void OnParametersSet()
    {
        // The project is chosen only once. Later parameter updates keep the user's choice, even if
        // ProjektVorwahl or Projekte change.
        if (_projektId is not null)
        {
            return;
        }
        // An empty project list with no preselection leaves the value null, which disables the
        // open button.
        _projektId = ProjektVorwahl ?? (Projekte.Count > 0 ? Projekte[0].Id : null);
    }

    /// <summary>Übernimmt die Wahl aus der Projektliste.</summary>
    private void BeiProjekt(int? id) => _projektId = id;

    /// <summary>Ohne gewähltes Projekt ist der Öffnen-Knopf gesperrt.</summary>
    private bool KnopfGesperrt => _projektId is null;

    /// <summary>
    /// Without a selected project the click completes without calling the receiver.
    /// </summary>
    private Task BeiPvOeffnen() => _projektId is int id ? PvOeffnen.InvokeAsync(id) : Task.CompletedTask;

    /// <summary>Der Vergütungswahl-Klick: meldet die Wahl, öffnet bei eigener
    /// Vergütung den PV-Dialog des gewählten Projekts und lädt die Seite neu.</summary>
    private async Task BeiWahl(int? nummer)
    {
        // Any value other than the "own tariff" entry, including null, counts as keeping the
        // parent project's tariff.
        var uebernehmen = nummer != _EIGENE;
        // Choosing the option that is already active does nothing, so no change event fires, no
        // dialog opens and the page is not reloaded.
        if (uebernehmen == Uebernommen)
        {
            return;
        }
        // The project is captured before the callbacks run, so the dialog opens for the project
        // that was selected at the moment of the click.
        var ziel = _projektId;
        Uebernommen = uebernehmen;
        // Listeners hear about the new choice before the tariff dialog opens and before the
        // reload.
        await WahlGeaendert.InvokeAsync(uebernehmen);
        // The tariff dialog opens only when switching to an own tariff with a project selected and
        // a receiver bound; otherwise the reload still runs.
        if (!uebernehmen && ziel is int id && PvOeffnen.HasDelegate)
        {
            await PvOeffnen.InvokeAsync(id);
        }
        // The reload always runs last, after the change has been reported and the dialog, if any,
        // has been awaited.
        await NeuLaden.InvokeAsync();
    }

    /// <summary>
    /// The laws button is only rendered when a receiver is bound.
    /// </summary>
    private Task BeiGesetze() => GesetzeGewuenscht.InvokeAsync();
}
