namespace EPOS.UI.Seiten.Start;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

/// <summary>Die Startseiten-Reiterseite „Simulation" mit Hauptknopf, Konfigurationsknopf und Kopfband.</summary>
public class SimulationReiter : ComponentBase, IDisposable
{
    /// <summary>Die Startseiten-Kacheln; daraus kommen Titel und Beschreibung des Hauptknopfs.</summary>
    [Parameter] public IReadOnlyList<StartKachel> Kacheln { get; set; } = Array.Empty<StartKachel>();

    /// <summary>Meldet den Schlüssel eines geklickten Knopfs: Ergebnis (ohne eigenen Lauf) oder Konfiguration.</summary>
    [Parameter] public EventCallback<string> Geklickt { get; set; }

    /// <summary>Die Dienste der Simulationsansicht; ohne Ergebnis-Parameter reicht der Hauptknopf den Klick weiter.</summary>
    [Parameter] public SimulationAnsichtDienste? Dienste { get; set; }

    /// <summary>Das Blatt, mit dem die Ergebnisseite beginnt.</summary>
    [Parameter] public string StartBlatt { get; set; } = "";

    /// <summary>Die Beschriftung des Kopfbands.</summary>
    [Parameter] public string KopfText { get; set; } = "Simulation durchführen";

    /// <summary>Der Einleitungstext des Reiters.</summary>
    [Parameter] public string Text { get; set; } = "Berechnen Sie die Energieflüsse und Systemleistung.";

    /// <summary>Die Aufschrift des Konfigurationsknopfs.</summary>
    [Parameter] public string KonfigText { get; set; } = "Simulation Konfiguration...";

    /// <summary>Sitzt die Hilfepille im Kopfband, entfällt der eigene Info-Knopf.</summary>
    [CascadingParameter(Name = "HilfePilleImKopfband")]
    public bool HilfePilleImKopfband { get; set; }

    /// <summary>Nimmt den Hilfekontext des Reiters entgegen.</summary>
    [CascadingParameter] public Hilfekontextmelder? Hilfemelder { get; set; }

    /// <summary>Der Hilfekontext aus Schlüssel, Ansicht, Reiter und aktivem Blatt.</summary>
    public Hilfekontext Kontext => new(HilfeSchluessel, AnsichtText, ReiterText, Blattname);

    /// <summary>Der Name des eingeblendeten Ergebnis-Blatts; leer, solange keine Ergebnisfläche steht.</summary>
    private string Blattname => _ergebnisMontiert
        ? SimulationBlattnamen.Text(_ergebnisSeite?.AktivesBlatt ?? StartBlatt)
        : "";

    /// <summary>Die Laufsteuerung, beim ersten Zugriff angelegt.</summary>
    private SimulationLaufsteuerung? _steuerung;

    /// <summary>
    /// The controller is created lazily and receives getters rather than values, so it always sees
    /// the current services and result page, including a page captured after a later render.
    /// </summary>
    private SimulationLaufsteuerung Steuerung =>
        _steuerung ??= new SimulationLaufsteuerung(this, () => Dienste, () => false, () => _ergebnisSeite);

    /// <summary>Ist ein Ergebnis-Parameter angehängt; nur dann startet der Reiter selbst Läufe.</summary>
    private bool LaufWirt => Dienste?.Ergebnis is not null;

    /// <summary>Liegt bereits ein Ergebnis vor.</summary>
    private bool ErgebnisDa => Dienste?.ErgebnisVorhanden?.Invoke() == true;

    /// <summary>Der Grund, aus dem kein Lauf starten kann; leer, wenn er frei ist.</summary>
    private string Sperrgrund => Steuerung.Sperrgrund;

    /// <summary>Ein Lauf ist aktiv.</summary>
    private bool Laeuft => Steuerung.Laeuft;

    /// <summary>Der Simulation-Ergebnis-Eintrag der Startseitenliste mit seinen gepflegten Worten.</summary>
    private StartKachel? StartEintrag
    {
        get
        {
            foreach (StartKachel kachel in Kacheln)
            {
                // The result entry is found by its fixed key; if it is missing, the text falls
                // back to the resource words.
                if (kachel.Schluessel == "SIMULATION_ERGEBNIS") return kachel;
            }
            return null;
        }
    }

    /// <summary>Die Aufschrift des Hauptknopfs; ohne gepflegten Titel das Ressourcenwort.</summary>
    private string StartText
    {
        get
        {
            string? text = StartEintrag?.Titel;
            // Both null and an empty title fall back, because a null Length comparison yields
            // false.
            return text?.Length > 0 ? text : Resource.START_K_DETAILSIM_T;
        }
    }

    /// <summary>Der Erklärtext des Hauptknopfs; ohne gepflegte Beschreibung das Ressourcenwort.</summary>
    private string StartErklaerung
    {
        get
        {
            string? text = StartEintrag?.Beschreibung;
            return text?.Length > 0 ? text : Resource.START_K_DETAILSIM_B;
        }
    }

    /// <summary>Ob der Hauptknopf bedienbar ist: immer ohne Ergebnis-Parameter, sonst ohne Sperrgrund und außerhalb eines Laufs.</summary>
    private bool StartFrei => !LaufWirt || (Sperrgrund.Length == 0 && !Laeuft);

    /// <summary>
    /// Mit Ergebnis-Parameter stößt der Ergebnis-Schlüssel den Lauf an; sonst geht der Schlüssel an den Aufrufer.
    /// </summary>
    private async Task BeiKachel(string schluessel)
    {
        // The key only starts a run here when a result parameter is attached; otherwise the click
        // goes to the caller, as every other key does.
        if (LaufWirt && schluessel == "SIMULATION_ERGEBNIS")
        {
            LaufAnstossen();
            return;
        }
        await Geklickt.InvokeAsync(schluessel);
    }

    /// <summary>Montiert die Ergebnisfläche und merkt den Lauf für den nächsten Durchlauf vor, sofern die Steuerung frei ist.</summary>
    private void LaufAnstossen()
    {
        // A click while the controller is busy is ignored, so a double click cannot queue a second
        // run.
        if (!Steuerung.Frei) return;
        // Mounting first makes the result page render; the run itself can only start once the page
        // reference has been captured after that render.
        _ergebnisMontiert = true;
        _laufAnstossen = true;
    }

    /// <summary>Ob die Ergebnisfläche statt des Hinweisteils steht.</summary>
    private bool _ergebnisMontiert;

    /// <summary>Ob beim nächsten Durchlauf die Rechnung anläuft; einmalig nach dem Einsetzen der Ergebnisfläche.</summary>
    private bool _laufAnstossen;

    /// <summary>Die montierte Ergebnisseite.</summary>
    private SimulationErgebnisSeite? _ergebnisSeite;

    /// <summary>Liegt schon ein Ergebnis vor, steht die Ergebnisfläche sofort.</summary>
    protected override void OnParametersSet()
    {
        // This only ever sets the flag to true, so a mounted result area stays mounted even if the
        // result disappears later.
        if (LaufWirt && ErgebnisDa) _ergebnisMontiert = true;
    }

    /// <summary>Meldet den Hilfekontext und startet einen vorgemerkten Lauf, sobald die Ergebnisseite montiert ist.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The context is reported after every render because the active sheet of the result page
        // may have changed.
        KontextMelden();
        if (!_laufAnstossen) return;
        // The flag stays set until the reference capture has happened, so the run starts on the
        // first render that has the page.
        if (_ergebnisSeite is null) return;
        // The flag is cleared before awaiting so that a render during the run does not start it a
        // second time.
        _laufAnstossen = false;
        await Steuerung.Starten();
        // The run finished outside a normal event cycle, so a redraw is requested explicitly to
        // show its end state.
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>Bricht den laufenden Lauf ab.</summary>
    private void Abbrechen() => Steuerung.Abbrechen();

    /// <summary>Die Anzeigeseite hat einen neuen Ergebnisstand gemeldet; die Kachel-Fassung folgt.</summary>
    private void ErgebnisStandGemeldet() => StateHasChanged();

    /// <summary>Ob die montierte Ergebnisseite speichern kann.</summary>
    private bool SpeichernFrei =>
        _ergebnisMontiert && _ergebnisSeite is not null && _ergebnisSeite.SpeichernMoeglich;

    /// <summary>Der Tooltip des gesperrten Speicherknopfs: der Zustandstext der Seite oder der Hinweis auf fehlendes Ergebnis.</summary>
    private string SperrgrundSpeichern =>
        _ergebnisSeite?.Zustandstext is { Length: > 0 } text ? text : ErgebnisFehltText;

    /// <summary>Der Zustandstext der Ergebnisseite, solange kein Ergebnis steht.</summary>
    private string Zustandszeile
        => _ergebnisMontiert && _ergebnisSeite is { ErgebnisSteht: false }
            ? _ergebnisSeite.Zustandstext
            : "";

    /// <summary>Der Seitenkopf des Simulation-Ergebnisses stellt damit seine Zustandspille ein.</summary>
    public ErgebnisZustand Ergebniszustand => _ergebnisSeite?.Ergebniszustand ?? ErgebnisZustand.NichtGerechnet;

    /// <summary>Sichert das Ergebnis der montierten Ergebnisseite.</summary>
    private void ErgebnisSpeichern() => _ergebnisSeite?.ErgebnisSpeichern();

    /// <summary>Das eingeblendete Ergebnis-Blatt; leer ohne Ergebnisseite.</summary>
    public string AktivesBlatt => _ergebnisSeite?.AktivesBlatt ?? "";

    /// <summary>Ob die Ergebnisfläche montiert ist.</summary>
    public bool ErgebnisSteht => _ergebnisMontiert;

    /// <summary>
    /// Without a result parameter, the extra modifier class lays out the band without a result
    /// area.
    /// </summary>
    private string Rasterklasse =>
        LaufWirt ? "epos-simreiter" : "epos-simreiter epos-simreiter--allein";

    /// <summary>Die Beschriftung der Ergebnisfläche.</summary>
    private static string ErgebnisTitelText => Resource.START_SIM_ERGEBNIS;

    /// <summary>Der Hinweis der leeren Ergebnisfläche.</summary>
    private static string ErgebnisFehltText => Resource.START_SIM_KEIN_ERGEBNIS;

    /// <summary>Die Aufschrift des Speicherknopfs.</summary>
    private static string ErgebnisSpeichernText => Resource.SIM_TITEL_ERGEBNIS_SPEICHERN;

    private static string AbbruchText => Resource.OPT_BTN_ABBRUCH;

    /// <summary>Die Ansicht des Hilfekontexts.</summary>
    [Parameter] public string AnsichtText { get; set; } = "Startseite";

    /// <summary>Der Reiter des Hilfekontexts.</summary>
    [Parameter] public string ReiterText { get; set; } = "Simulation";

    /// <summary>Der Hilfeschlüssel des Reiters.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Simulation";

    /// <summary>Der zuletzt gemeldete Hilfekontext.</summary>
    private Hilfekontext? _gemeldet;

    /// <summary>Meldet den Hilfekontext, wenn er sich geändert hat.</summary>
    private void KontextMelden()
    {
        Hilfekontextmelder? melder = Hilfemelder;
        if (melder is null) return;
        Hilfekontext neu = Kontext;
        // Equal contexts are not reported again, so a render without a change does not trigger the
        // reporter.
        if (_gemeldet is not null && _gemeldet.Equals(neu)) return;
        _gemeldet = neu;
        melder.Melden(neu);
    }

    /// <summary>Nimmt beim Abbau einen gemeldeten Hilfekontext zurück.</summary>
    public void Dispose()
    {
        // Clears the context only if this tab reported one, so it does not clear a context that
        // another tab set.
        if (_gemeldet is not null) Hilfemelder?.Melden(null);
    }

    /// <summary>Zeichnet Kopfband, Sperrgrund, Laufanzeige, Zustandszeile und Ergebnisfläche.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-startreiter epos-simreiter-seite");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", Rasterklasse);

        KopfbandZeichnen(builder);

        // Sequence numbers in the helper methods follow on from this method's numbers, so the
        // whole tree uses unique numbers.
        if (Sperrgrund.Length > 0)
        {
            builder.OpenElement(45, "p");
            builder.AddAttribute(46, "class", "epos-simreiter-sperrgrund");
            builder.AddContent(47, Sperrgrund);
            builder.CloseElement();
        }

        // Passing null hides the cancel action of the progress display whenever the controller
        // cannot cancel.
        EventCallback? abbrechen = Steuerung.AbbruchMoeglich
            ? EventCallback.Factory.Create(this, Abbrechen)
            : null;
        builder.OpenComponent<Fortschritt>(48);
        // The progress component is always present and only switched visible, so its state is kept
        // between runs.
        builder.AddComponentParameter(49, "Sichtbar", Laeuft);
        builder.AddComponentParameter(50, "Anteil", Steuerung.Anteil);
        builder.AddComponentParameter(51, "Text", Steuerung.Fortschrittstext);
        builder.AddComponentParameter(52, "Abbrechen", abbrechen);
        builder.AddComponentParameter(53, "AbbrechenText", AbbruchText);
        builder.CloseComponent();

        if (Zustandszeile.Length > 0)
        {
            builder.OpenElement(54, "p");
            builder.AddAttribute(55, "class", "epos-simreiter-zustand");
            builder.AddContent(56, Zustandszeile);
            builder.CloseElement();
        }

        ErgebnisflaecheZeichnen(builder);

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Das Kopfband mit Hauptknopf, Konfigurationsknopf, Speicherknopf und Info-Knopf.</summary>
    private void KopfbandZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(4, "section");
        builder.AddAttribute(5, "class", "epos-simreiter-kopfband");
        builder.AddAttribute(6, "aria-label", KopfText);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "epos-simreiter-knoepfe");

        // A block reason takes priority as the tooltip; if neither a reason nor an explanation
        // exists, null omits the title attribute.
        string? hauptTitel = Sperrgrund.Length > 0
            ? Sperrgrund
            : StartErklaerung.Length > 0 ? StartErklaerung : null;
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "type", "button");
        builder.AddAttribute(11, "class", "epos-knopf epos-knopf--primaer epos-simreiter-hauptknopf");
        // Blazor omits a boolean attribute that is false, so the button is only disabled when the
        // start is blocked.
        builder.AddAttribute(12, "disabled", !StartFrei);
        builder.AddAttribute(13, "title", hauptTitel);
        builder.AddAttribute(14, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiKachel("SIMULATION_ERGEBNIS")));
        builder.OpenElement(15, "span");
        builder.AddContent(16, StartText);
        builder.CloseElement();
        builder.AddMarkupContent(17, " ");
        // Decorative arrow, hidden from assistive technology.
        builder.AddMarkupContent(18, "<span class=\"epos-simreiter-pfeil\" aria-hidden=\"true\">&#9654;</span>");
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "epos-startreiter-leiste");
        builder.OpenElement(22, "button");
        builder.AddAttribute(23, "type", "button");
        builder.AddAttribute(24, "class", "epos-knopf epos-knopf--mit-bild epos-simreiter-konfig");
        builder.AddAttribute(25, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => Geklickt.InvokeAsync("SIMULATION_KONFIGURATION")));
        builder.OpenElement(26, "img");
        builder.AddAttribute(27, "class",
            "epos-kachel-bild epos-kachel-bild--knopf " + Kachelbilder.Klasse("SIMULATION_KONFIGURATION"));
        builder.AddAttribute(28, "src", Kachelbilder.Quelle("SIMULATION_KONFIGURATION"));
        // An alt attribute with no value marks the image as decorative next to the visible label.
        builder.AddAttribute(29, "alt");
        builder.CloseElement();
        builder.AddMarkupContent(30, " ");
        builder.OpenElement(31, "span");
        builder.AddContent(32, KonfigText);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The save button exists only when this tab hosts runs itself.
        if (LaufWirt)
        {
            builder.OpenElement(33, "button");
            builder.AddAttribute(34, "type", "button");
            builder.AddAttribute(35, "class", "epos-knopf epos-simreiter-speichern");
            builder.AddAttribute(36, "disabled", !SpeichernFrei);
            // The tooltip only explains a disabled state; an enabled button shows none.
            builder.AddAttribute(37, "title", SpeichernFrei ? null : SperrgrundSpeichern);
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ErgebnisSpeichern));
            builder.AddContent(39, ErgebnisSpeichernText);
            builder.CloseElement();
        }

        builder.CloseElement();

        // When the help pill sits in the header band, a second info button here would duplicate
        // it.
        if (!HilfePilleImKopfband)
        {
            builder.OpenElement(40, "span");
            builder.AddAttribute(41, "class", "epos-simreiter-hilfe");
            builder.OpenComponent<InfoKnopf>(42);
            builder.AddComponentParameter(43, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(44, "Dialogname", Kontext.Dialogname);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>Die Ergebnisfläche: die Ergebnisseite, sobald montiert, sonst der Hinweisteil.</summary>
    private void ErgebnisflaecheZeichnen(RenderTreeBuilder builder)
    {
        IReadOnlyDictionary<string, object>? ergebnis = Dienste?.Ergebnis;
        // Without a result parameter the tab shows no result area at all, not even the empty hint.
        if (ergebnis is null) return;

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "epos-simreiter-ergebnis");
        builder.AddAttribute(59, "aria-label", ErgebnisTitelText);

        if (_ergebnisMontiert)
        {
            builder.OpenComponent<SimulationErgebnisSeite>(60);
            // The result parameters are passed through as they are; the fixed parameters after
            // them override any same-named entries.
            builder.AddMultipleAttributes(61, ergebnis);
            // Automatic start and progress display are turned off because this tab starts the run
            // and shows the progress itself.
            builder.AddComponentParameter(62, "Automatikstart", false);
            builder.AddComponentParameter(63, "FortschrittZeigen", false);
            builder.AddComponentParameter(64, "StartBlatt", StartBlatt);
            builder.AddComponentParameter(65, "StandGeaendert", EventCallback.Factory.Create(this, ErgebnisStandGemeldet));
            // The captured reference is what OnAfterRenderAsync waits for before starting a queued
            // run.
            builder.AddComponentReferenceCapture(66, seite => _ergebnisSeite = (SimulationErgebnisSeite)seite);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "epos-simreiter-leer");
            builder.OpenElement(69, "img");
            builder.AddAttribute(70, "class",
                "epos-kachel-bild epos-simreiter-leerbild " + Kachelbilder.Klasse("SIMULATION_ERGEBNIS"));
            builder.AddAttribute(71, "src", Kachelbilder.Quelle("SIMULATION_ERGEBNIS"));
            builder.AddAttribute(72, "alt");
            builder.CloseElement();
            builder.OpenElement(74, "p");
            builder.AddAttribute(75, "class", "epos-simreiter-leertext");
            builder.AddContent(76, ErgebnisFehltText);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
