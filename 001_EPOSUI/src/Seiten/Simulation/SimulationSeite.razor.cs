/*
 * Hosts a two-step simulation view, with a configuration page and a result page, and shows the
 * same state to the KI pop-up through SimulationKiSicht. SimulationSeite keeps the active step in
 * _schritt and uses mount flags to decide which page components exist. A mounted page that is not
 * active stays in the tree and is hidden by CSS. A mark string passed as Marke can jump to a step
 * and sheet, and AktuelleMarke writes the current one back. Rechnen only requests a run; the
 * lazily built SimulationLaufsteuerung starts it after the next render, once the result page
 * reference exists. SimulationKiSicht holds only delegates into the page, so each read or write
 * reaches whatever page, parameters or result exist at that moment, and a refused write comes back
 * as InvalidOperationException.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Assistent;
using EPOS.UI.Seiten.Strom;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using KiKern;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Blazor component without Razor markup: BuildRenderTree builds the whole tree by hand. Dispose
/// withdraws the KI mask registration and the reported help context when the component is removed.
/// </summary>
public class SimulationSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// Last help context sent to Hilfemelder. KontextMelden compares the new context against it, so
    /// an unchanged context is not reported again after every render.
    /// </summary>
    private EPOS.UI.Dienste.Hilfekontext? _gemeldet;

    [Parameter]
    public SimulationAnsichtDienste? Dienste { get; set; }

    [Parameter]
    public string ProjektText { get; set; } = "";

    [Parameter]
    public EventCallback Geschlossen { get; set; }

    /// <summary>
    /// Help keys per step. HilfeSchluessel picks the result key while _schritt is ERGEBNIS and the
    /// configuration key otherwise.
    /// </summary>
    [Parameter] public string HilfeSchluesselKonfiguration { get; set; } = "Form_Simulation_Config.btn_Help";
    [Parameter] public string HilfeSchluesselErgebnis { get; set; } = "Form_Simulation_Detail.btn_Help";

    [CascadingParameter(Name = "HilfePilleImKopfband")]
    public bool HilfePilleImKopfband { get; set; }

    [CascadingParameter] public EPOS.UI.Dienste.Hilfekontextmelder? Hilfemelder { get; set; }

    /// <summary>
    /// Built anew on each access from the current step and sheet, so it follows _schritt and the
    /// active result tab. KontextMelden relies on Equals, not identity, to detect a change.
    /// </summary>
    public EPOS.UI.Dienste.Hilfekontext Kontext =>
        new(HilfeSchluessel, TitelText, SchrittText, ReiterText);

    private string SchrittText => _schritt == "ERGEBNIS" ? Schritt3Text : Schritt1Text;

    /// <summary>
    /// On the result step the tab name comes from the result page's active sheet, or from
    /// _startBlatt while that page has not been captured yet. The configuration step has no tab and
    /// yields an empty string.
    /// </summary>
    private string ReiterText => _schritt == "ERGEBNIS" ? SimulationBlattnamen.Text(_ergebnisSeite?.AktivesBlatt ?? _startBlatt) : "";

    /// <summary>
    /// Asks KiChatKontext whether the assistant is available for the current step's help key. The
    /// answer feeds the info button's Aktiv parameter.
    /// </summary>
    public bool AssistentSteht => WindowsFormsApplication1.KiChatKontext.AssistentStehtFuer(HilfeSchluessel);

    /// <summary>
    /// Active step key. Only KONFIGURATION and ERGEBNIS are used, and the same strings are the keys
    /// of the step bar entries and the Blattklasse comparison.
    /// </summary>
    private string _schritt = "KONFIGURATION";
    /// <summary>
    /// A page component is rendered only while its flag is true, so switching steps keeps an
    /// already mounted page and its state instead of recreating it. The configuration page starts
    /// mounted; MarkeAnwenden clears this flag when the very first mark jumps straight to a run or
    /// a result.
    /// </summary>
    private bool _konfigMontiert = true;
    /// <summary>
    /// Set on the first visit to the result step and never cleared in this class, so the result
    /// page survives a return to the configuration step.
    /// </summary>
    private bool _ergebnisMontiert;
    /// <summary>
    /// Sheet the result page opens on, passed as its StartBlatt parameter and filled from a step-3
    /// mark.
    /// </summary>
    private string _startBlatt = "";
    /// <summary>
    /// Hint text shown in the second Warnbanner. Step changes, runs and applied marks clear it
    /// before possibly setting a new one.
    /// </summary>
    private string _hinweis = "";

    [Parameter]
    public string Marke { get; set; } = "";

    /// <summary>
    /// Sheet the configuration page opens on, taken from a step-1 mark.
    /// </summary>
    private string _konfigStartBlatt = "";

    /// <summary>
    /// Last mark applied. The initial "\0" makes the first OnParametersSet differ from any real
    /// Marke, including the empty default, and also tells MarkeAnwenden that this is the first
    /// application.
    /// </summary>
    private string _markeAngewandt = "\0";

    /// <summary>
    /// Unsaved-change flag reported by the configuration page. It decides whether leaving asks a
    /// question, and the run control reads it through a delegate.
    /// </summary>
    private bool _konfigUngespeichert;

    /// <summary>
    /// Registration of this page's KI view, created in OnInitialized and disposed in Dispose.
    /// </summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

    /// <summary>
    /// Display texts are read from the resource class on every access rather than stored in fields.
    /// </summary>
    private static string TitelText => MyResource.Resource.SIM_ANSICHT_TITEL;
    private static string ZurueckText => MyResource.Resource.FLOTTE_SEITE_ZURUECK;
    private static string AblaufText => MyResource.Resource.SIM_ANSICHT_ABLAUF;
    private static string Schritt1Text => MyResource.Resource.SIM_ANSICHT_SCHRITT1;
    private static string Schritt3Text => MyResource.Resource.SIM_ANSICHT_SCHRITT3;
    private static string RechnenText => MyResource.Resource.SIM_ANSICHT_BTN_LAUF;
    private static string ErgebnisGesperrtText => MyResource.Resource.SIM_ANSICHT_ERGEBNIS_GESPERRT;
    private static string ErgebnisFehltText => MyResource.Resource.SIM_ANSICHT_ERGEBNIS_FEHLT;
    private static string VerlassenTitelText => MyResource.Resource.SIM_ANSICHT_VERLASSEN_TITEL;
    private static string VerlassenFrageText => MyResource.Resource.SIM_ANSICHT_VERLASSEN_FRAGE;
    private static string SpeichernText => MyResource.Resource.SIM_ANSICHT_BTN_SPEICHERN;
    private static string ErgebnisSpeichernText => MyResource.Resource.SIM_TITEL_ERGEBNIS_SPEICHERN;
    private static string VerwerfenText => MyResource.Resource.SIM_ANSICHT_BTN_VERWERFEN;
    private static string BleibenText => MyResource.Resource.SIM_ANSICHT_BTN_BLEIBEN;

    /// <summary>
    /// Builds, in this order: the header with title, optional project text, step bar, save button
    /// and actions; then the warning banners; then the mounted pages; finally the leave question.
    /// Sequence numbers are fixed literals per source position, which Blazor uses to match old and
    /// new trees. A conditional block therefore keeps its numbers whether or not it is emitted.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-seite epos-simansicht");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-seite-kopf epos-simansicht-kopf");
        builder.OpenElement(4, "h1");
        builder.AddAttribute(5, "class", "epos-seite-titel");
        builder.AddContent(6, TitelText);
        builder.CloseElement();
        // The project context is shown only when it has visible characters.
        if (!string.IsNullOrWhiteSpace(ProjektText))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-simansicht-kontext");
            builder.AddContent(9, ProjektText);
            builder.CloseElement();
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-simansicht-werkzeugleiste");
        // The step bar receives both steps, the active key and three callbacks. Gewaehlt fires for
        // an allowed step change and Verweigert when a locked step is clicked. Rechnen is the run
        // button, whose enabled state and reason come from the run control.
        builder.OpenComponent<Ablaufleiste>(12);
        builder.AddComponentParameter(13, "Kompakt", true);
        builder.AddComponentParameter(14, "Vorne", Vorne);
        builder.AddComponentParameter(15, "Hinten", Hinten);
        builder.AddComponentParameter(16, "Aktiv", _schritt);
        builder.AddComponentParameter(17, "Gewaehlt", EventCallback.Factory.Create<string>(this, SchrittGewaehlt));
        builder.AddComponentParameter(18, "Verweigert", EventCallback.Factory.Create<string>(this, SchrittVerweigert));
        builder.AddComponentParameter(19, "RechnenText", RechnenText);
        builder.AddComponentParameter(20, "RechnenFrei", RechnenFrei);
        builder.AddComponentParameter(21, "RechnenGrund", Rechensperre);
        builder.AddComponentParameter(22, "Rechnen", EventCallback.Factory.Create(this, Rechnen));
        builder.AddComponentParameter(23, "Bezeichnung", AblaufText);
        builder.CloseComponent();

        builder.OpenElement(25, "button");
        builder.AddAttribute(26, "type", "button");
        builder.AddAttribute(27, "class", "epos-knopf epos-simansicht-speichern");
        // Enabled only on the result step, once the result page has been captured and reports that
        // saving is possible.
        builder.AddAttribute(28, "disabled", !SpeichernFrei);
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ErgebnisSpeichern));
        builder.AddContent(30, ErgebnisSpeichernText);
        builder.CloseElement();

        builder.OpenElement(32, "span");
        builder.AddAttribute(33, "class", "epos-simansicht-kopfaktionen");
        // The template field switcher, like the field row below the header, appears only on the
        // result step.
        if (_schritt == "ERGEBNIS")
        {
            builder.OpenComponent<Vorlagenfeldumschalter>(34);
            builder.AddComponentParameter(35, "Ort", "SIMULATION_ERGEBNIS");
            builder.CloseComponent();
        }
        // When an ancestor places the help pill in the header band, this page leaves out its own
        // info button.
        if (!HilfePilleImKopfband)
        {
            builder.OpenComponent<InfoKnopf>(36);
            builder.AddComponentParameter(37, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(38, "Dialogname", Kontext.Dialogname);
            builder.AddComponentParameter(39, "Aktiv", AssistentSteht);
            builder.CloseComponent();
        }
        builder.OpenElement(40, "button");
        builder.AddAttribute(41, "type", "button");
        builder.AddAttribute(42, "class", "epos-knopf");
        // The back button and the close cross both go through Verlassen, so each asks about
        // unsaved configuration before closing.
        builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verlassen));
        builder.AddContent(44, ZurueckText);
        builder.CloseElement();
        builder.OpenComponent<Schliesskreuz>(46);
        builder.AddComponentParameter(47, "Geschlossen", EventCallback.Factory.Create(this, Verlassen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (_schritt == "ERGEBNIS")
        {
            builder.OpenComponent<Vorlagenfeldzeile>(48);
            builder.CloseComponent();
        }
        // A non-empty run lock reason is passed to the step bar and also shown as a hint banner.
        if (Rechensperre.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(49);
            builder.AddComponentParameter(50, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(51, "Text", Rechensperre);
            builder.CloseComponent();
        }
        if (_hinweis.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(52);
            builder.AddComponentParameter(53, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(54, "Text", _hinweis);
            builder.CloseComponent();
        }

        // Each page is emitted only while it is mounted and while the services object supplies its
        // attribute set. Blattklasse hides the inactive page instead of removing it.
        if (_konfigMontiert && Dienste?.Konfiguration is { } konfiguration)
        {
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", Blattklasse("KONFIGURATION"));
            builder.OpenComponent<SimulationKonfigSeite>(57);
            // The entries of Dienste.Konfiguration are spread onto the component as attributes,
            // and the fixed parameters follow them.
            builder.AddMultipleAttributes(58, konfiguration);
            builder.AddComponentParameter(59, "Parameter", Dienste.Parameter);
            builder.AddComponentParameter(60, "StartBlatt", _konfigStartBlatt);
            builder.AddComponentParameter(61, "UngespeichertGeaendert", EventCallback.Factory.Create<bool>(this, KonfigStandGemeldet));
            // The reference is assigned while rendering, so _konfigSeite stays null until the
            // first render that includes the page.
            builder.AddComponentReferenceCapture(62, wert => _konfigSeite = (SimulationKonfigSeite)wert);
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (_ergebnisMontiert && Dienste?.Ergebnis is { } ergebnis)
        {
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", Blattklasse("ERGEBNIS"));
            builder.OpenComponent<SimulationErgebnisSeite>(65);
            builder.AddMultipleAttributes(66, ergebnis);
            // Automatikstart is false because this page starts runs itself, through the run
            // control after rendering.
            builder.AddComponentParameter(67, "Automatikstart", false);
            builder.AddComponentParameter(68, "StartBlatt", _startBlatt);
            builder.AddComponentParameter(69, "StandGeaendert", EventCallback.Factory.Create(this, ErgebnisStandGemeldet));
            // A card chosen on the result page leads back to the configuration step with that
            // plant highlighted.
            builder.AddComponentParameter(70, "ErzeugerAufnehmen", EventCallback.Factory.Create<int>(this, ZurKarteInSchritt1));
            builder.AddComponentReferenceCapture(71, wert => _ergebnisSeite = (SimulationErgebnisSeite)wert);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The leave question is always in the tree. _frageOffen controls whether it shows, and its
        // answer completes the task that FrageVerlassen awaits.
        builder.OpenComponent<Rueckfrage>(72);
        builder.AddComponentParameter(73, "Offen", _frageOffen);
        builder.AddComponentParameter(74, "TitelText", VerlassenTitelText);
        builder.AddComponentParameter(75, "Frage", VerlassenFrageText);
        builder.AddComponentParameter(76, "MitAbbrechen", true);
        builder.AddComponentParameter(77, "JaText", SpeichernText);
        builder.AddComponentParameter(78, "NeinText", VerwerfenText);
        builder.AddComponentParameter(79, "AbbrechenText", BleibenText);
        builder.AddComponentParameter(80, "Beantwortet", EventCallback.Factory.Create<bool?>(this, VerlassenBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Does nothing while the result page has not been captured; SpeichernFrei keeps the button
    /// disabled in that case.
    /// </summary>
    private void ErgebnisSpeichern() => _ergebnisSeite?.ErgebnisSpeichern();

    private bool SpeichernFrei =>
        _schritt == "ERGEBNIS" && _ergebnisSeite is not null && _ergebnisSeite.SpeichernMoeglich;

    /// <summary>
    /// Re-renders so that the save button and the other header state follow the result page's
    /// changes.
    /// </summary>
    private void ErgebnisStandGemeldet() => StateHasChanged();

    public string Schritt => _schritt;
    public bool Ungespeichert => _konfigUngespeichert;

    /// <summary>
    /// Writes the mark for the current view: step 3 with the active or start sheet on the result
    /// step, otherwise step 1 with no sheet. Step 2, the run request, is read by MarkeAnwenden but
    /// never written here.
    /// </summary>
    public string AktuelleMarke => _schritt == "ERGEBNIS"
        ? SimulationMarke.Schreiben(3, _ergebnisSeite?.AktivesBlatt ?? _startBlatt)
        : SimulationMarke.Schreiben(1, "");

    private string HilfeSchluessel => _schritt == "ERGEBNIS" ? HilfeSchluesselErgebnis : HilfeSchluesselKonfiguration;

    /// <summary>
    /// The configuration entry gets a constant true.
    /// </summary>
    private IReadOnlyList<Ablaufeintrag> Vorne =>
        [new("KONFIGURATION", Schritt1Text, true)];

    /// <summary>
    /// The result entry depends on ErgebnisDa and carries ErgebnisGesperrtText, the same text
    /// SchrittVerweigert shows when that step is refused.
    /// </summary>
    private IReadOnlyList<Ablaufeintrag> Hinten =>
        [new("ERGEBNIS", Schritt3Text, ErgebnisDa, false, ErgebnisGesperrtText)];

    /// <summary>
    /// A result counts as present once the result page has been mounted in this view, or when the
    /// services report a stored result. A missing callback counts as no result.
    /// </summary>
    private bool ErgebnisDa => _ergebnisMontiert || Dienste?.ErgebnisVorhanden?.Invoke() == true;

    private SimulationLaufsteuerung? _steuerung;

    /// <summary>
    /// Created on first use and then kept. It gets this page and delegates, so it sees the current
    /// services, unsaved flag and result page, not the values from when it was created.
    /// </summary>
    private SimulationLaufsteuerung Steuerung => _steuerung ??= new SimulationLaufsteuerung(this,
        () => Dienste, () => _konfigUngespeichert, () => _ergebnisSeite);

    private string Rechensperre => Steuerung.Sperrgrund;

    private bool RechnenFrei => Steuerung.Frei;

    /// <summary>
    /// Called by the step bar for an allowed step. It mounts the chosen page if needed, makes it
    /// active and clears a hint left by an earlier refusal.
    /// </summary>
    private void SchrittGewaehlt(string schluessel)
    {
        _hinweis = "";
        if (schluessel == "ERGEBNIS") _ergebnisMontiert = true;
        if (schluessel == "KONFIGURATION") _konfigMontiert = true;
        _schritt = schluessel;
    }

    /// <summary>
    /// Only a refused result step gets an explanation; any other refused key changes nothing.
    /// </summary>
    private void SchrittVerweigert(string schluessel)
    {
        if (schluessel == "ERGEBNIS") _hinweis = ErgebnisGesperrtText;
    }

    /// <summary>Kartenziel: zurück in den Aufbau, auf den Erzeuger der Karte.</summary>
    private void ZurKarteInSchritt1(int idAnlage)
    {
        // Clears the hint and returns to the configuration step, mounting that page again if a
        // first mark had unmounted it.
        _hinweis = "";
        _konfigMontiert = true;
        _schritt = "KONFIGURATION";
        _konfigSeite?.KarteHervorheben(idAnlage);
        // The configuration page is created by the next render; the card is highlighted then.
        if (_konfigSeite is null) _karteVorgemerkt = idAnlage;
    }

    /// <summary>
    /// Both mounted pages stay in the DOM; the inactive one gets the extra --aus modifier class.
    /// </summary>
    private string Blattklasse(string schritt) =>
        schritt == _schritt ? "epos-simansicht-blatt" : "epos-simansicht-blatt epos-simansicht-blatt--aus";

    /// <summary>
    /// Applies Marke only when it differs ordinally from the last applied value, so a parent that
    /// re-renders with the same mark does not reset the step. For example, a step-3 mark passed
    /// twice returns at once the second time.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (string.Equals(Marke, _markeAngewandt, StringComparison.Ordinal)) return;
        var erste = _markeAngewandt == "\0";
        _markeAngewandt = Marke;
        MarkeAnwenden(SimulationMarke.Lesen(Marke), erste);
    }

    /// <summary>
    /// Sets step and mounts from a parsed mark. Step 1 opens the configuration on the given sheet,
    /// step 2 asks for a run, and step 3 opens the result. Any other step number changes nothing
    /// beyond clearing the hint. On the first mark, a run or a result leaves the configuration page
    /// unmounted until the user goes back.
    /// </summary>
    private void MarkeAnwenden((int Schritt, string Blatt) marke, bool erste)
    {
        _hinweis = "";
        if (marke.Schritt == 1)
        {
            _schritt = "KONFIGURATION";
            _konfigMontiert = true;
            _konfigStartBlatt = marke.Blatt;
            return;
        }

        if (marke.Schritt == 2)
        {
            // When the run control does not allow a run, a run request falls back to the
            // configuration step without a hint; the lock reason already shows as a banner.
            if (RechnenFrei)
            {
                Rechnen();
                if (erste) _konfigMontiert = false;
                return;
            }
            _schritt = "KONFIGURATION";
            _konfigMontiert = true;
            return;
        }

        if (marke.Schritt != 3) return;
        // A result mark with no result falls back to the configuration step and shows
        // ErgebnisFehltText.
        if (!ErgebnisDa)
        {
            _schritt = "KONFIGURATION";
            _konfigMontiert = true;
            _hinweis = ErgebnisFehltText;
            return;
        }

        _schritt = "ERGEBNIS";
        _ergebnisMontiert = true;
        if (marke.Blatt.Length > 0)
        {
            // The sheet goes into _startBlatt for a result page not created yet, and is also
            // applied directly to an existing result page.
            _startBlatt = marke.Blatt;
            _ergebnisSeite?.BlattWaehlen(marke.Blatt);
        }
        if (erste) _konfigMontiert = false;
    }

    /// <summary>
    /// Only switches to the result step and marks a run as due. The run itself starts in
    /// OnAfterRenderAsync, because the result page it needs is captured only during that render.
    /// </summary>
    private void Rechnen()
    {
        if (!RechnenFrei) return;
        _hinweis = "";
        _schritt = "ERGEBNIS";
        _ergebnisMontiert = true;
        _laufAnstossen = true;
    }

    /// <summary>
    /// Set by Rechnen and cleared when OnAfterRenderAsync starts the run, so each request starts at
    /// most one run.
    /// </summary>
    private bool _laufAnstossen;

    /// <summary>
    /// Plant id waiting for the configuration page to exist; OnAfterRenderAsync uses it once and
    /// then clears it.
    /// </summary>
    private int? _karteVorgemerkt;

    /// <summary>
    /// After every render it reports the help context, delivers a pending card highlight and then
    /// starts a due run. A due run waits while the result page reference is still null and is tried
    /// again after the next render. After the awaited run, StateHasChanged goes through InvokeAsync
    /// so the view shows the new state.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        KontextMelden();
        if (_karteVorgemerkt is { } idAnlage && _konfigSeite is { } konfig)
        {
            _karteVorgemerkt = null;
            konfig.KarteHervorheben(idAnlage);
        }
        if (!_laufAnstossen) return;
        if (_ergebnisSeite is null) return;
        _laufAnstossen = false;
        await Steuerung.Starten();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Re-renders only when the reported flag actually changes, so repeated reports of the same
    /// state cause no extra render.
    /// </summary>
    private void KonfigStandGemeldet(bool ungespeichert)
    {
        if (_konfigUngespeichert == ungespeichert) return;
        _konfigUngespeichert = ungespeichert;
        StateHasChanged();
    }

    /// <summary>
    /// Closes the view unless the question ends in staying; discarding and saving both raise
    /// Geschlossen.
    /// </summary>
    private async Task Verlassen()
    {
        if (await FrageVerlassen() == AssistentVerlassen.Bleiben) return;
        await Geschlossen.InvokeAsync();
    }

    /// <summary>
    /// Returns what should happen when the view is left, asking the user only when there is unsaved
    /// configuration. The dialog's answer arrives through a TaskCompletionSource that
    /// VerlassenBeantwortet completes.
    /// </summary>
    public async Task<AssistentVerlassen> FrageVerlassen()
    {
        // A question already open answers Bleiben at once, so a second leave request cannot open a
        // second dialog.
        if (_frageOffen) return AssistentVerlassen.Bleiben;

        // Nothing unsaved: leave without asking.
        if (!_konfigUngespeichert) return AssistentVerlassen.Verwerfen;

        _frageWartet = new TaskCompletionSource<bool?>();
        _frageOffen = true;
        // The dialog must render before the wait begins, otherwise the user could never answer it.
        await InvokeAsync(StateHasChanged);

        // Waits until VerlassenBeantwortet supplies the dialog's answer; the fields are then reset
        // before the answer is evaluated.
        var antwort = await _frageWartet.Task;
        _frageWartet = null;
        _frageOffen = false;

        // Abbrechen und geschlossene Frage heißen gleichermaßen: bleiben.
        if (antwort is null)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Bleiben;
        }
        // No means leave without saving.
        if (antwort == false)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Verwerfen;
        }

        // Yes saves through the configuration page. With no page or a failed save, the user stays
        // on the page.
        if (_konfigSeite is not { } konfig || !konfig.Speichern())
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Bleiben;
        }

        await InvokeAsync(StateHasChanged);
        return AssistentVerlassen.Gespeichert;
    }

    /// <summary>
    /// Component references captured in BuildRenderTree; each stays null until its page has been
    /// rendered.
    /// </summary>
    private SimulationKonfigSeite? _konfigSeite;
    private SimulationErgebnisSeite? _ergebnisSeite;
    /// <summary>
    /// KI view built once in OnInitialized. It reads this page only through the delegates passed
    /// there.
    /// </summary>
    private SimulationKiSicht? _kiSicht;

    /// <summary>
    /// True while the leave question is shown; FrageVerlassen uses it to refuse a second concurrent
    /// question.
    /// </summary>
    private bool _frageOffen;
    /// <summary>
    /// Pending answer of the leave question; null when no question is waiting.
    /// </summary>
    private TaskCompletionSource<bool?>? _frageWartet;

    /// <summary>
    /// Answer from the dialog: true means save, false means discard, and null means cancel or
    /// dismissed. TrySetResult ignores a second answer, and the null-conditional ignores an answer
    /// with nothing waiting.
    /// </summary>
    private void VerlassenBeantwortet(bool? antwort)
    {
        _frageOffen = false;
        _frageWartet?.TrySetResult(antwort);
    }

    /// <summary>
    /// Sends the help context to a cascaded Hilfemelder, and only when it differs from the last one
    /// sent.
    /// </summary>
    private void KontextMelden()
    {
        if (Hilfemelder is not { } melder) return;
        var neu = Kontext;
        if (_gemeldet is not null && _gemeldet.Equals(neu)) return;
        _gemeldet = neu;
        melder.Melden(neu);
    }

    /// <summary>
    /// Wires the KI view to this page through delegates, so later KI reads and writes see the page
    /// state of that moment, including pages mounted after initialisation. The registration under
    /// "Simulation" gets hooks for checking values, the read-only state and refreshing.
    /// </summary>
    protected override void OnInitialized()
    {
        _kiSicht = new SimulationKiSicht(() => _konfigSeite?.Stand, KiLaufparameter,
            () => Dienste?.Parameter,
            () => Dienste?.Ergebnisstand?.Invoke(),
            () => SchrittText, () => ReiterText,
            () => _ergebnisSeite?.Dienste,
            () => _konfigSeite?.Dienste,
            kwh => _ergebnisSeite?.SpeicherkapazitaetSetzen(kwh),
            () => _konfigSeite)
        {
            ReiterEintraege = KiReiterEintraege,
            ReiterWaehlen = KiReiterWaehlen,
            ErgebnisschalterLesen = () => _schritt == "ERGEBNIS" && _ergebnisSeite is not null
                ? _ergebnisSeite.Anzeige.Schalter
                : Array.Empty<Anzeigeschalter>(),
        };
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer("Simulation", () => _kiSicht, KiHaken());
    }

    /// <summary>Die Reiter, die das Ergebnis gerade anbietet — in Reihenfolge. Im Aufbau keine.</summary>
    private IReadOnlyList<string> KiReiterEintraege() =>
        _schritt == "ERGEBNIS" && _ergebnisSeite is not null
            ? _ergebnisSeite.Blaetter.Select(b => b.Item2).ToList()
            : Array.Empty<string>();

    /// <summary>Schaltet auf den Reiter mit der gelösten Benennung. Im Aufbau kein Reiter.</summary>
    private void KiReiterWaehlen(string titel)
    {
        // The result page is kept in a local so that the deferred selection uses the same page
        // that was checked.
        var seite = _ergebnisSeite;
        if (_schritt != "ERGEBNIS" || seite is null)
            throw new InvalidOperationException(MyResource.Resource.KI_DLG_SIM_REITER_NICHT_VORN);
        // Tab titles are compared ignoring case in the current culture. The selection is
        // dispatched through InvokeAsync and not awaited. When no title matches, the method
        // returns without effect.
        foreach (var (schluessel, anflug) in seite.Blaetter)
            if (string.Equals(anflug, titel, StringComparison.CurrentCultureIgnoreCase))
            {
                _ = InvokeAsync(() => seite.BlattWaehlen(schluessel));
                return;
            }
    }

    /// <summary>
    /// Dispatched onto the renderer, so a refresh requested from the KI side reloads the
    /// configuration page and re-renders in the component's context.
    /// </summary>
    private void KiAuffrischen() => _ = InvokeAsync(() => { _konfigSeite?.Auffrischen(); StateHasChanged(); });

    /// <summary>
    /// Hooks for the KI mask: KiPruefung checks the values, the mask is read-only while the
    /// services offer no parameter set, and Auffrischen reloads the page.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Pruefen = KiPruefung,
        Schreibgeschuetzt = () => Dienste?.Parameter is null,
        Auffrischen = KiAuffrischen,
    };

    /// <summary>
    /// Run parameters loaded from the services while no configuration page exists. Loaded on first
    /// need and then kept; a null load is tried again on the next call.
    /// </summary>
    private ParameterDaten? _laufparameterErsatz;

    /// <summary>
    /// Uses the configuration page's own run parameters when the page exists, and the loaded
    /// fallback otherwise.
    /// </summary>
    private ParameterDaten? KiLaufparameter() => _konfigSeite is { } konfig
        ? konfig.Laufparameter
        : (_laufparameterErsatz ??= Dienste?.Parameter?.Laden?.Invoke());

    /// <summary>
    /// Returns an empty string when there is nothing to check or every value lies in range.
    /// Otherwise it returns the message for the first field out of range, in the order below.
    /// Example: Netzverluste 120 together with Betriebsart 5 reports only the Netzverluste bounds 0
    /// to 100.
    /// </summary>
    private string KiPruefung()
    {
        var l = KiLaufparameter();
        if (l is null) return "";
        if (l.Netzverluste < 0 || l.Netzverluste > 100)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_NETZVERLUSTE_NAME, 0, 100);
        if (l.Betriebsart < 0 || l.Betriebsart > 2)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_BETRIEBSART_NAME, 0, 2);
        if (l.UntersteLeistungsgrenze < 0 || l.UntersteLeistungsgrenze > 100)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_GRENZE_NAME, 0, 100);
        if (l.Bereitschaft < 0 || l.Bereitschaft > 8760)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_BEREITSCHAFT_NAME, 0, 8760);
        // SimulationSPK.HeizgrenzePlausibel decides the heating limit; the message quotes 0 to 30.
        if (!SimulationSPK.HeizgrenzePlausibel(l.Heizgrenze))
            return Grenzbefund(MyResource.Resource.SIMKONF_LBL_KESSEL_HEIZGRENZE, 0, 30);
        return "";
    }

    /// <summary>
    /// Fills the range message pattern with the field name and bounds, formatted in the current
    /// culture.
    /// </summary>
    private static string Grenzbefund(string feld, int von, int bis) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.KI_DLG_SIM_BEREICH, feld, von, bis);

    /// <summary>
    /// Withdraws the KI mask registration and clears the reported help context, so the ancestor no
    /// longer shows this page's help.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
        Hilfemelder?.Melden(null);
    }
}

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Simulationsansicht (Pfade
/// <c>SimulationKiSicht.&lt;Eigenschaft&gt;</c>): Schritt und Reiter, die Anzeige-Schalter des
/// Ergebnisses, die Laufparameter (gelesen aus <see cref="ParameterDaten"/>, geschrieben über die
/// Schreibwege der <see cref="SimulationParameterDienste"/>), die anvisierte Anlage der Konfiguration,
/// die Kennzahlen des Ergebnisstands und die Speicherfelder (geschrieben über
/// <see cref="SimulationErgebnisDienste.SpeicherfeldSchreiben"/>). Ohne Seite, Stand oder Schreibweg
/// lesen sich die Felder leer und ein Setzen bleibt ohne Wirkung; eine Absage der Seite kommt als
/// <see cref="InvalidOperationException"/> mit ihrer Meldung zurück.
/// </summary>
public sealed class SimulationKiSicht
{
    /// <summary>
    /// Each field is a delegate into the hosting page. Nothing is cached here, so every property
    /// access reads the current page state.
    /// </summary>
    private readonly Func<SimulationKonfigDaten?> _stand;
    private readonly Func<ParameterDaten?> _laufparameter;
    private readonly Func<SimulationParameterDienste?> _parameter;
    private readonly Func<SimulationErgebnisDaten?> _ergebnis;
    private readonly Func<string> _schritt;
    private readonly Func<string> _reiter;
    private readonly Func<SimulationErgebnisDienste?> _ergebnisDienste;
    private readonly Func<SimulationKonfigDienste?> _konfigDienste;
    private readonly Action<double> _speicherkapazitaetSetzen;
    private readonly Func<SimulationKonfigSeite?> _konfigSeite;

    /// <summary>
    /// Stores the delegates without calling any of them, so the view can be built before any page
    /// exists.
    /// </summary>
    public SimulationKiSicht(Func<SimulationKonfigDaten?> stand, Func<ParameterDaten?> laufparameter,
        Func<SimulationParameterDienste?> parameter, Func<SimulationErgebnisDaten?> ergebnis,
        Func<string> schritt, Func<string> reiter,
        Func<SimulationErgebnisDienste?> ergebnisDienste, Func<SimulationKonfigDienste?> konfigDienste,
        Action<double> speicherkapazitaetSetzen, Func<SimulationKonfigSeite?> konfigSeite)
    {
        _stand = stand;
        _laufparameter = laufparameter;
        _parameter = parameter;
        _ergebnis = ergebnis;
        _schritt = schritt;
        _reiter = reiter;
        _ergebnisDienste = ergebnisDienste;
        _konfigDienste = konfigDienste;
        _speicherkapazitaetSetzen = speicherkapazitaetSetzen;
        _konfigSeite = konfigSeite;
    }

    /// <summary>Die Reiter, die das Ergebnis gerade anbietet.</summary>
    public Func<IReadOnlyList<string>>? ReiterEintraege { get; init; }

    /// <summary>Schaltet auf den Reiter mit dieser Benennung.</summary>
    public Action<string>? ReiterWaehlen { get; init; }

    /// <summary>Die Anzeige-Schalter der gerade gezeigten Ergebnisansicht.</summary>
    public Func<IReadOnlyList<Anzeigeschalter>>? ErgebnisschalterLesen { get; init; }

    /// <summary>
    /// Shorthands that call their delegates on every use. The setters capture Lauf once in a
    /// pattern, so one write works on a single object.
    /// </summary>
    private ParameterDaten? Lauf => _laufparameter();
    private SimulationParameterDienste? Schreibwege => _parameter();
    private SimulationErgebnisDaten? Ergebnis => _ergebnis();
    private SimulationKonfigSeite? Konfig => _konfigSeite();

    /// <summary>Eine Absage (nicht leere Meldung) wird zur Ausnahme mit dieser Meldung.</summary>
    private static void Absage(string? meldung)
    {
        // A null or empty message means accepted.
        if (!string.IsNullOrEmpty(meldung)) throw new InvalidOperationException(meldung);
    }

    /// <summary>Ein Schreibweg, der den Wert nicht annimmt, wird zur Absage.</summary>
    private static void Angenommen(bool? angenommen)
    {
        // Only an explicit false counts as a refusal; null passes.
        if (angenommen == false) throw new InvalidOperationException(MyResource.Resource.KI_FELD_GESPERRT);
    }

    // ── Verfahrensschalter ──

    public string Ansichtsschritt => _schritt();

    /// <summary>
    /// Reading gives the hosting page's tab name. Writing passes the name, with null as empty, to
    /// ReiterWaehlen, and does nothing when that delegate was not given.
    /// </summary>
    public string Reiter
    {
        get => _reiter();
        set => ReiterWaehlen?.Invoke(value ?? "");
    }

    /// <summary>
    /// Both lists read as empty when their delegate was not given.
    /// </summary>
    public IReadOnlyList<string> ReiterWahl => ReiterEintraege?.Invoke() ?? Array.Empty<string>();

    public IReadOnlyList<Anzeigeschalter> Ergebnisschalter =>
        ErgebnisschalterLesen?.Invoke() ?? Array.Empty<Anzeigeschalter>();

    /// <summary>Die Kaskade der Erzeuger, wie das Ergebnis sie nennt.</summary>
    public string Kaskade => Ergebnis?.Uebersicht?.Kaskade ?? "";

    /// <summary>Die Kanäle, für die im Ergebnis kein Versorger Platz fand.</summary>
    public IReadOnlyList<string> NichtAufgenommen =>
        Ergebnis?.Uebersicht?.KanaeleOhneVersorger ?? Array.Empty<string>();

    /// <summary>Die Netzverluste in der Einheit des Laufs; geschrieben mit dieser Einheit.</summary>
    public double? Netzverluste
    {
        get => Lauf?.Netzverluste;
        // A null value or missing run parameters are ignored. The value is stored in the run
        // parameters first, then sent with the run's current unit to the optional write path,
        // whose outcome is not checked.
        set
        {
            if (Lauf is not { } l || value is not { } v) return;
            l.Netzverluste = v;
            Schreibwege?.NetzverlusteSchreiben?.Invoke(v, l.NetzverlusteEinheit);
        }
    }

    // ── BHKW und Kessel ──

    public int? BhkwBetriebsart
    {
        get => Lauf?.Betriebsart;
        // Same pattern as Netzverluste: the value is stored locally first, then forwarded when a
        // write path exists.
        set
        {
            if (Lauf is not { } l || value is not { } v) return;
            l.Betriebsart = v;
            Schreibwege?.BetriebsartSchreiben?.Invoke(v);
        }
    }

    public int? BhkwLeistungsgrenze
    {
        get => Lauf?.UntersteLeistungsgrenze;
        set
        {
            if (Lauf is not { } l || value is not { } v) return;
            l.UntersteLeistungsgrenze = v;
            Schreibwege?.LeistungsgrenzeSchreiben?.Invoke(v);
        }
    }

    public double? KesselBereitschaft
    {
        get => Lauf?.Bereitschaft;
        set
        {
            if (Lauf is not { } l || value is not { } v) return;
            l.Bereitschaft = v;
            Schreibwege?.BereitschaftSchreiben?.Invoke(v);
        }
    }

    /// <summary>Die Heizgrenze des Kessels; leer heißt: die Vorgabe gilt.</summary>
    public double? KesselHeizgrenze
    {
        get => Lauf?.Heizgrenze;
        // Unlike the other numbers here, null is stored and forwarded too, which per the summary
        // means the default applies.
        set
        {
            if (Lauf is not { } l) return;
            l.Heizgrenze = value;
            Schreibwege?.HeizgrenzeSchreiben?.Invoke(value);
        }
    }

    // ── Kühlung ──

    public bool Kuehlbetrieb
    {
        get => Lauf?.Kuehlbetrieb ?? false;
        // Needs both run parameters and a write path. The write path is asked first, and only an
        // accepted value reaches the run parameters, so a refusal leaves them unchanged.
        set
        {
            if (Lauf is not { } l || Schreibwege?.KuehlbetriebSchreiben is not { } schreiben) return;
            Angenommen(schreiben(value));
            l.Kuehlbetrieb = value;
        }
    }

    /// <summary>
    /// Cooling data comes from the configuration state, not the run parameters. Without a
    /// configuration state, every cooling list below is empty and the flag reads false.
    /// </summary>
    private KaeltebereichDaten? Kaeltebereich => _stand()?.Kaeltebereich;

    /// <summary>Die Stufen der Kälteversorgung in der Folge, in der sie die Kältelast decken.</summary>
    public IReadOnlyList<string> Kaeltefolge =>
        Kaeltebereich?.Folge.Select(f => f.ToString()).ToList() ?? (IReadOnlyList<string>)Array.Empty<string>();

    /// <summary>Ob die Folge im Projekt gepflegt ist (statt der Vorgabe).</summary>
    public bool KaeltefolgeGepflegt => Kaeltebereich?.FolgeGepflegt ?? false;

    /// <summary>Die Kälteerzeuger der Kältebereich-Karte.</summary>
    public IReadOnlyList<string> Kaelteerzeuger =>
        Kaeltebereich?.Erzeuger.Select(e => e.Bezeichner).ToList() ?? (IReadOnlyList<string>)Array.Empty<string>();

    /// <summary>Die Kältespeicher der Kältebereich-Karte.</summary>
    public IReadOnlyList<string> Kaeltespeicher =>
        Kaeltebereich?.Kaeltespeicher.Select(k => k.Bezeichner).ToList() ?? (IReadOnlyList<string>)Array.Empty<string>();

    /// <summary>Die dezentralen Kältezeilen mit Quelle und Jahressumme.</summary>
    public IReadOnlyList<KaelteDezentralAnzeige> KaelteDezentral =>
        Kaeltebereich?.Dezentral ?? (IReadOnlyList<KaelteDezentralAnzeige>)Array.Empty<KaelteDezentralAnzeige>();

    /// <summary>Die Wärmepumpen der Kälteversorgung mit ihrem Kühlbetrieb und Sperrgrund.</summary>
    public IReadOnlyList<(string Bezeichner, bool Kuehlbetrieb, string Sperrgrund)> KuehlbetriebWaermepumpen =>
        Kaeltebereich?.Erzeuger.Where(e => e.Art == KaelteStufe.Waermepumpe)
            .Select(e => (e.Bezeichner, e.Kuehlbetrieb, e.Sperrgrund)).ToList()
        ?? (IReadOnlyList<(string, bool, string)>)Array.Empty<(string, bool, string)>();

    // ── Netzverluste je Kanal ──

    private Netzverlustvorgabe Kanaele => Lauf?.Netzkanaele ?? Netzverlustvorgabe.Leer;

    /// <summary>
    /// Each channel setter copies the current record with one field changed and hands the copy
    /// here. A refused write throws before the local record is replaced.
    /// </summary>
    private void KanaeleSetzen(Netzverlustvorgabe neu)
    {
        if (Lauf is not { } l || Schreibwege?.NetzkanaeleSchreiben is not { } schreiben) return;
        Angenommen(schreiben(neu));
        l.Netzkanaele = neu;
    }

    /// <summary>
    /// Example: setting NetzverlustHeizung to 12 sends Kanaele with HeizungWert 12 and every other
    /// channel field unchanged. Null units read as empty.
    /// </summary>
    public double? NetzverlustHeizung { get => Kanaele.HeizungWert; set => KanaeleSetzen(Kanaele with { HeizungWert = value }); }
    public string NetzverlustHeizungEinheit { get => Kanaele.HeizungEinheit ?? ""; set => KanaeleSetzen(Kanaele with { HeizungEinheit = value }); }
    public double? NetzverlustBrauchwasser { get => Kanaele.BrauchwasserWert; set => KanaeleSetzen(Kanaele with { BrauchwasserWert = value }); }
    public string NetzverlustBrauchwasserEinheit { get => Kanaele.BrauchwasserEinheit ?? ""; set => KanaeleSetzen(Kanaele with { BrauchwasserEinheit = value }); }
    public double? NetzverlustProzess { get => Kanaele.ProzessWert; set => KanaeleSetzen(Kanaele with { ProzessWert = value }); }
    public string NetzverlustProzessEinheit { get => Kanaele.ProzessEinheit ?? ""; set => KanaeleSetzen(Kanaele with { ProzessEinheit = value }); }

    // ── Zirkulation des Brauchwassers ──

    private EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserBlattGaben? Brauchwasser => _konfigDienste()?.BrauchwasserGaben?.Invoke();

    /// <summary>
    /// Reloaded through StandLaden on every access; nothing is kept in this class.
    /// </summary>
    private EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten? Zirkulation =>
        Brauchwasser?.StandLaden?.Invoke()?.Konfig;

    /// <summary>
    /// Reads the current hot-water configuration, applies the change to a copy and writes it back.
    /// The writer returns a message, and a non-empty one becomes the exception. Without a
    /// configuration or a writer the call does nothing.
    /// </summary>
    private void ZirkulationSetzen(
        Func<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten,
            EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten> aendern)
    {
        if (Zirkulation is not { } konfig || Brauchwasser?.KonfigSchreiben is not { } schreiben) return;
        Absage(schreiben(aendern(konfig)));
    }

    public double? ZirkulationLeistung
    {
        get => Zirkulation?.ZirkulationLeistungKw;
        set => ZirkulationSetzen(k => k with { ZirkulationLeistungKw = value });
    }

    public double? ZirkulationLaufzeit
    {
        get => Zirkulation?.ZirkulationLaufzeitHd;
        set => ZirkulationSetzen(k => k with { ZirkulationLaufzeitHd = value });
    }

    // ── Aufheizoptimierung ──

    public string Anlagenkopplung
    {
        get => Lauf?.Anlagenkopplung ?? "";
        set
        {
            // A null value is treated as empty, both for the write path and locally.
            if (Lauf is not { } l || Schreibwege?.AnlagenkopplungSchreiben is not { } schreiben) return;
            Angenommen(schreiben(value ?? ""));
            l.Anlagenkopplung = value ?? "";
        }
    }

    /// <summary>
    /// Without run parameters, reads use Aufheizvorgabe.Aus and AufheizungSetzen returns without
    /// effect.
    /// </summary>
    private Aufheizvorgabe Aufheizung => Lauf?.Aufheizung ?? Aufheizvorgabe.Aus;

    private void AufheizungSetzen(Aufheizvorgabe neu)
    {
        if (Lauf is not { } l || Schreibwege?.AufheizvorgabeSchreiben is not { } schreiben) return;
        Angenommen(schreiben(neu));
        l.Aufheizung = neu;
    }

    /// <summary>
    /// Changes the nested Vorheizen part through AufheizungSetzen, so a refusal there also throws
    /// before the local value changes.
    /// </summary>
    private void VorheizenSetzen(Func<Vorheizvorgabe, Vorheizvorgabe> aendern) =>
        AufheizungSetzen(Aufheizung with { Vorheizen = aendern(Aufheizung.Vorheizen) });

    /// <summary>Liest einen Aufzählungswert aus seinem Namen; ein unbekannter Name wird zur Absage.</summary>
    private static T Wahlwert<T>(string? name) where T : struct, Enum =>
        Enum.TryParse<T>(name?.Trim(), true, out var wert) && Enum.IsDefined(wert)
            ? wert
            : throw new InvalidOperationException(MyResource.Resource.KI_FELD_GESPERRT);

    public bool Aufheizoptimierung { get => Aufheizung.An; set => AufheizungSetzen(Aufheizung with { An = value }); }
    public string AufheizBemessung { get => Aufheizung.Bemessung ?? ""; set => AufheizungSetzen(Aufheizung with { Bemessung = value }); }
    public double? AufheizAbzugK { get => Aufheizung.AbzugK; set => AufheizungSetzen(Aufheizung with { AbzugK = value }); }

    /// <summary>Die Reserve in Prozent; gespeichert wird der Anteil zwischen null und eins.</summary>
    public double? AufheizReserveProzent
    {
        // Stored as a fraction and shown as percent. Example: writing 15 stores 15 / 100 = 0.15,
        // and reading multiplies by 100 again; null stays null.
        get => Aufheizung.Reserve * 100;
        set => AufheizungSetzen(Aufheizung with { Reserve = value / 100 });
    }

    public string AufheizArt { get => Aufheizung.Art ?? ""; set => AufheizungSetzen(Aufheizung with { Art = value }); }
    public int? AufheizAufschlagH { get => Aufheizung.AufschlagH; set => AufheizungSetzen(Aufheizung with { AufschlagH = value }); }
    public double? AufheizAufschlagProzent { get => Aufheizung.AufschlagProzent; set => AufheizungSetzen(Aufheizung with { AufschlagProzent = value }); }

    public string AufheizVerfahren
    {
        get => Aufheizung.Vorheizen.Verfahren.ToString();
        // Wahlwert matches names ignoring case after trimming. Enum.IsDefined also rejects numeric
        // text that TryParse would accept for a number that is not a member.
        set => VorheizenSetzen(v => v.MitVerfahren(Wahlwert<Aufheizverfahren>(value)));
    }

    public int? AufheizVorheizzeitH { get => Aufheizung.Vorheizen.VorheizzeitH; set => VorheizenSetzen(v => v.MitVorheizzeit(value)); }

    public string AufheizToleranzArt
    {
        get => Aufheizung.Vorheizen.Toleranzart.ToString();
        // Changing the tolerance type keeps the current tolerance value, and changing the value
        // keeps the type.
        set => VorheizenSetzen(v => v.MitToleranz(Wahlwert<Vorheiztoleranzart>(value), v.ToleranzWert));
    }

    public double? AufheizToleranz
    {
        get => Aufheizung.Vorheizen.ToleranzWert;
        set => VorheizenSetzen(v => v.MitToleranz(v.Toleranzart, value));
    }

    public double? AufheizGenauigkeitK { get => Aufheizung.Vorheizen.GenauigkeitK; set => VorheizenSetzen(v => v.MitGenauigkeit(value)); }

    public string AufheizGeltung
    {
        get => Aufheizung.Vorheizen.Geltung.ToString();
        set => VorheizenSetzen(v => v.MitGeltung(Wahlwert<Vorheizgeltung>(value)));
    }

    public bool AufheizHeizkreis { get => Aufheizung.Vorheizen.HeizkreisEinbeziehen; set => VorheizenSetzen(v => v.MitHeizkreis(value)); }

    public bool AufheizSchnell
    {
        get => Aufheizung.Vorheizen.Schnellaufheizung;
        // Fast heating and its overshoot are set together through MitSchnellaufheizung; each
        // setter passes the other's current value.
        set => VorheizenSetzen(v => v.MitSchnellaufheizung(value, v.UeberhoehungK));
    }

    public double? AufheizUeberhoehungK
    {
        get => Aufheizung.Vorheizen.UeberhoehungK;
        set => VorheizenSetzen(v => v.MitSchnellaufheizung(v.Schnellaufheizung, value));
    }

    // ── Einspeisebegrenzung ──

    private Einspeisegrenze Einspeisung => Lauf?.Einspeisegrenze ?? WindowsFormsApplication1.Einspeisegrenze.Keine;

    /// <summary>
    /// The write path decides first, and only then do the run parameters take the new record.
    /// Without run parameters, reads use Einspeisegrenze.Keine.
    /// </summary>
    private void EinspeisungSetzen(Einspeisegrenze neu)
    {
        if (Lauf is not { } l || Schreibwege?.EinspeisegrenzeSchreiben is not { } schreiben) return;
        Angenommen(schreiben(neu));
        l.Einspeisegrenze = neu;
    }

    public double? Einspeisegrenze { get => Einspeisung.Wert; set => EinspeisungSetzen(Einspeisung with { Wert = value }); }
    /// <summary>
    /// A null unit is written as empty.
    /// </summary>
    public string EinspeisegrenzeEinheit { get => Einspeisung.Einheit; set => EinspeisungSetzen(Einspeisung with { Einheit = value ?? "" }); }

    // ── Desinfektion ──

    private Desinfektionsvorgabe Desinfektionsstand => Lauf?.Desinfektion ?? Desinfektionsvorgabe.Aus;

    /// <summary>
    /// Like the other records, a refused write throws before the run parameters change; without run
    /// parameters, reads use Desinfektionsvorgabe.Aus.
    /// </summary>
    private void DesinfektionSetzen(Desinfektionsvorgabe neu)
    {
        if (Lauf is not { } l || Schreibwege?.DesinfektionSchreiben is not { } schreiben) return;
        Angenommen(schreiben(neu));
        l.Desinfektion = neu;
    }

    public bool Desinfektion { get => Desinfektionsstand.An; set => DesinfektionSetzen(Desinfektionsstand with { An = value }); }
    public int? DesinfektionIntervall { get => Desinfektionsstand.IntervallTage; set => DesinfektionSetzen(Desinfektionsstand with { IntervallTage = value }); }
    public int? DesinfektionStunde { get => Desinfektionsstand.Stunde; set => DesinfektionSetzen(Desinfektionsstand with { Stunde = value }); }
    public double? DesinfektionZieltemperatur { get => Desinfektionsstand.ZielC; set => DesinfektionSetzen(Desinfektionsstand with { ZielC = value }); }
    public double? DesinfektionVolumen { get => Desinfektionsstand.VolumenL; set => DesinfektionSetzen(Desinfektionsstand with { VolumenL = value }); }

    // ── Anvisierte Anlage der Konfiguration ──

    /// <summary>Die anvisierte Anlage (Bezeichner); gesetzt wird die Anlage mit diesem Bezeichner.</summary>
    public string Quellanlage
    {
        get => Konfig?.KiAnlage?.Bezeichner ?? "";
        // Finds the plant among the page's candidates by trimmed name, ignoring case in the
        // current culture. An unknown name becomes a formatted refusal. A known one is selected by
        // its id, and the page's answer decides.
        set
        {
            if (Konfig is not { } seite) return;
            var zeile = seite.KiAnlagen.FirstOrDefault(z =>
                string.Equals(z.Bezeichner, value?.Trim(), StringComparison.CurrentCultureIgnoreCase));
            Absage(zeile is null
                ? string.Format(MyResource.Resource.KI_SIM_ANLAGE_UNBEKANNT, value)
                : seite.KiAnlageWaehlen(zeile.IdAnlage));
        }
    }

    public string Waermequelle
    {
        get => Konfig?.KiQuelle() ?? "";
        // The configuration page itself reads and writes plant-specific values; a non-empty
        // message it returns becomes the exception.
        set { if (Konfig is { } seite) Absage(seite.KiQuelleSetzen(value ?? "")); }
    }

    public double? QuelltemperaturKonstant
    {
        // Reads null unless a plant is targeted.
        get => Konfig is { } seite && seite.KiAnlage is not null ? seite.KiQuelltemperatur() : null;
        set { if (Konfig is { } seite && value is { } v) Absage(seite.KiQuelltemperaturSetzen(v)); }
    }

    public int? WpPrioritaet
    {
        get => Konfig?.KiAnlage?.Prioritaet;
        set { if (Konfig is { } seite && value is { } v) Absage(seite.KiPrioritaetSetzen(v)); }
    }

    public string WpBetriebsmodus
    {
        // The current mode is the second value returned by KiBetriebsmodi.
        get => Konfig?.KiBetriebsmodi().Item2 ?? "";
        set { if (Konfig is { } seite) Absage(seite.KiBetriebsmodusSetzen(value ?? "")); }
    }

    /// <summary>Ob der Lesepunkt (Booster) vor dem Speicher liegt; geschrieben über die Konfiguration.</summary>
    public bool LesepunktDavor
    {
        get => _stand()?.BoosterDavor ?? false;
        set
        {
            // The booster position lives in the configuration state. The write path is asked
            // before the state is changed.
            if (_stand() is not { } stand || _konfigDienste()?.LesepunktSchreiben is not { } schreiben) return;
            Angenommen(schreiben(value));
            stand.BoosterDavor = value;
        }
    }

    // ── Kennzahlen des Ergebnisstands ──

    public double? WaermebedarfMwh => Ergebnis?.Uebersicht?.WaermebedarfMwh;
    /// <summary>
    /// Every figure reads null, or empty for text, when no result state exists.
    /// </summary>
    public double? WaermedeckungProzent => Ergebnis?.Uebersicht?.WaermedeckungProzent;
    public double? RestwaermeMwh => Ergebnis?.Uebersicht?.RestwaermeMwh;
    public double? StrombedarfMwh => Ergebnis?.Uebersicht?.StrombedarfMwh;
    public double? StromdeckungProzent => Ergebnis?.Uebersicht?.StromdeckungProzent;
    public double? ReststromMwh => Ergebnis?.Uebersicht?.ReststromMwh;
    public double? SpeicherentladungMwh => Ergebnis?.Speicher.EntladungMwh;
    public string Laufhinweise => Ergebnis?.Laufmeldungen ?? "";

    /// <summary>Die vier Betriebsbereiche der Wärmepumpe mit Stunden und Wärme; ohne Ergebnis keine.</summary>
    public IReadOnlyList<(string Bereich, int? Stunden, double? Mwh)> WpBetriebsbereiche =>
        Ergebnis?.Waermepumpe?.Bereiche is { } b
            ? Enumerable.Range(0, Bereichskennzahlen.BEREICHE)
                .Select(i => (WaermepumpeReiter.Bereichsname(i), b.Stunden[i], b.Mwh[i])).ToList()
            : Array.Empty<(string, int?, double?)>();

    /// <summary>Die Teillastkennzahlen der Kältemaschinen.</summary>
    public IReadOnlyList<KaeltemaschineTeillastKachel> KmTeillast =>
        Ergebnis?.Bedarf.Kaelte?.Teillast ?? (IReadOnlyList<KaeltemaschineTeillastKachel>)Array.Empty<KaeltemaschineTeillastKachel>();

    /// <summary>Die Speichergröße der Autarkierechnung; ein neuer Wert rechnet die Autarkie neu.</summary>
    public double? AutarkieSpeicherKWh
    {
        // Reads the storage size of the autarky result. Writing hands the value to the result
        // page, which recomputes; null is ignored.
        get => Ergebnis?.Autarkie.SpeicherKwh;
        set { if (value is { } v) _speicherkapazitaetSetzen(v); }
    }

    // ── Speicherparameter ──

    private SpeicherParameterDaten? Speicher => Ergebnis?.Parameter.Speicher ?? Lauf?.Speicher;

    /// <summary>
    /// Storage parameters come from the result when one exists, otherwise from the run parameters.
    /// Each write goes to SpeicherfeldSchreiben with a field key and a text value, and an answer
    /// with Erfolg false becomes the exception with its text. Without that write path the call
    /// returns, and the callers still update the local data.
    /// </summary>
    private void Speicherfeld(string feld, string wert)
    {
        if (_ergebnisDienste()?.SpeicherfeldSchreiben is not { } schreiben) return;
        var rueckmeldung = schreiben(feld, wert);
        if (rueckmeldung is { Erfolg: false }) Absage(rueckmeldung.Text);
    }

    /// <summary>
    /// Numbers are sent in invariant culture, for example 12.5 as "12.5" whatever the user's
    /// decimal separator. Null values and missing storage parameters are ignored.
    /// </summary>
    private void Zahl(string feld, double? wert, Action<SpeicherParameterDaten, double> merken)
    {
        if (Speicher is not { } s || wert is not { } v) return;
        Speicherfeld(feld, v.ToString(System.Globalization.CultureInfo.InvariantCulture));
        merken(s, v);
    }

    /// <summary>
    /// Switches are sent as "1" or "0".
    /// </summary>
    private void Schalten(string feld, bool wert, Action<SpeicherParameterDaten, bool> merken)
    {
        if (Speicher is not { } s) return;
        Speicherfeld(feld, wert ? "1" : "0");
        merken(s, wert);
    }

    /// <summary>Wählt den Eintrag mit diesem Wert oder Text; ein unbekannter wird zur Absage.</summary>
    private void Wahl(string feld, string? eingabe, Func<SpeicherParameterDaten, IReadOnlyList<Steuerwahl>> liste,
        Action<SpeicherParameterDaten, string> merken)
    {
        // An entry matches by its value first, ordinally and ignoring case, then by its display
        // text, ignoring case in the current culture. The value sent and stored is always the
        // entry's Wert, so typing the display text selects that entry's Wert. No match is refused.
        if (Speicher is not { } s) return;
        var text = eingabe?.Trim() ?? "";
        var eintrag = liste(s).FirstOrDefault(w => string.Equals(w.Wert, text, StringComparison.OrdinalIgnoreCase))
            ?? liste(s).FirstOrDefault(w => string.Equals(w.Text, text, StringComparison.CurrentCultureIgnoreCase))
            ?? throw new InvalidOperationException(MyResource.Resource.KI_FELD_GESPERRT);
        Speicherfeld(feld, eintrag.Wert);
        merken(s, eintrag.Wert);
    }

    /// <summary>
    /// Shows the display text for a stored value, or the raw value when no entry has it.
    /// </summary>
    private static string Anzeige(IReadOnlyList<Steuerwahl> liste, string wert) =>
        liste.FirstOrDefault(w => string.Equals(w.Wert, wert, StringComparison.Ordinal))?.Text ?? wert;

    public double? SpeicherSocMin { get => Speicher?.SoCMinProzent; set => Zahl("SOC_MIN", value, (s, v) => s.SoCMinProzent = v); }
    public double? SpeicherSocMax { get => Speicher?.SoCMaxProzent; set => Zahl("SOC_MAX", value, (s, v) => s.SoCMaxProzent = v); }
    public double? SpeicherLadeleistung { get => Speicher?.LadeleistungKw; set => Zahl("LEISTUNG", value, (s, v) => s.LadeleistungKw = v); }

    /// <summary>Die Kapazität; ein neuer Wert rechnet auch die Autarkie zur neuen Größe.</summary>
    public double? SpeicherKapazitaet
    {
        get => Speicher?.KapazitaetKwh;
        set
        {
            // The capacity is written as a storage field and then handed to the autarky
            // calculation. A refused field write throws before that, and the autarky call still
            // runs when there are no storage parameters.
            Zahl("KAPAZITAET", value, (s, v) => s.KapazitaetKwh = v);
            if (value is { } v) _speicherkapazitaetSetzen(v);
        }
    }

    public double? SpeicherLadeschwelle { get => Speicher?.Ladeschwellwert; set => Zahl("LADESCHWELLE", value, (s, v) => s.Ladeschwellwert = v); }

    public string SpeicherBetriebsart
    {
        get => Speicher is { } s ? Anzeige(s.Betriebsarten, s.Betriebsart) : "";
        set => Wahl("BETRIEBSART", value, s => s.Betriebsarten, (s, v) => s.Betriebsart = v);
    }

    /// <summary>Die Berechnungsart schaltet mit: Kompatibilität nur bei Dauernutzung, PeakZiel nur bei Peak-Shaving.</summary>
    public string SpeicherBerechnungsart
    {
        get => Speicher is { } s ? Anzeige(s.Berechnungsarten, s.Berechnungsart) : "";
        set => Wahl("BERECHNUNGSART", value, s => s.Berechnungsarten, (s, v) =>
        {
            s.Berechnungsart = v;
            // Only the exact values Dauernutzung and Peak-Shaving enable their dependent option;
            // any other calculation type disables both.
            s.KompatibilitaetMoeglich = string.Equals(v, "Dauernutzung", StringComparison.Ordinal);
            s.PeakZielMoeglich = string.Equals(v, "Peak-Shaving", StringComparison.Ordinal);
        });
    }

    public double? SpeicherPeakZiel { get => Speicher?.PeakZiel; set => Zahl("PEAKZIEL", value, (s, v) => s.PeakZiel = v); }
    public bool SpeicherPeakZielAdaptiv { get => Speicher?.PeakZielAdaptiv ?? false; set => Schalten("PEAKZIEL_ADAPTIV", value, (s, v) => s.PeakZielAdaptiv = v); }
    public bool SpeicherKompatibilitaet { get => Speicher?.Kompatibilitaet ?? false; set => Schalten("KOMPATIBILITAET", value, (s, v) => s.Kompatibilitaet = v); }
    public bool SpeicherLadenAusPv { get => Speicher?.LadenAusPv ?? false; set => Schalten("LADEN_PV", value, (s, v) => s.LadenAusPv = v); }
    public bool SpeicherLadenAusBhkw { get => Speicher?.LadenAusBhkw ?? false; set => Schalten("LADEN_BHKW", value, (s, v) => s.LadenAusBhkw = v); }
    public bool SpeicherNetzentladung { get => Speicher?.Netzentladung ?? false; set => Schalten("NETZENTLADUNG", value, (s, v) => s.Netzentladung = v); }

    /// <summary>Nur zur Anzeige: die Maske schaltet diesen Wert nicht.</summary>
    public bool SpeicherBhkwStromgefuehrt => Speicher?.BhkwStromgefuehrt ?? false;

    /// <summary>Das Ladeband des Speichers: untere und obere Grenze in kWh.</summary>
    public IReadOnlyList<string> SpeicherSocBand =>
        Speicher is { } s ? new[] { s.SoCMinKwh, s.SoCMaxKwh } : Array.Empty<string>();

    public double? SpeicherKapitalzins { get => Speicher?.Kapitalzins; set => Zahl("KAPITALZINS", value, (s, v) => s.Kapitalzins = v); }
    public double? SpeicherNutzungsdauer { get => Speicher?.Nutzungsdauer; set => Zahl("NUTZUNGSDAUER", value, (s, v) => s.Nutzungsdauer = v); }
    public double? SpeicherLeistungspreis { get => Speicher?.Leistungspreis; set => Zahl("LEISTUNGSPREIS", value, (s, v) => s.Leistungspreis = v); }
    public double? SpeicherNetzladeaufschlag { get => Speicher?.Netzladeaufschlag; set => Zahl("NETZLADEAUFSCHLAG", value, (s, v) => s.Netzladeaufschlag = v); }

    /// <summary>Mit der Preisquelle ziehen die Preisreihen nach.</summary>
    public string SpeicherPreisquelle
    {
        get => Speicher is { } s ? Anzeige(s.Preisquellen, s.Preisquelle) : "";
        set => Wahl("PREISQUELLE", value, s => s.Preisquellen, (s, v) =>
        {
            s.Preisquelle = v;
            // After a new source is chosen, the price series for it are fetched. When none come
            // back, the previous series and selection stay in place.
            if (_ergebnisDienste()?.SpeicherPreisreihen?.Invoke(v) is not { } reihen) return;
            s.PreisreiheLabel = reihen.Label;
            s.PreisreiheMoeglich = reihen.Moeglich;
            s.Preisreihen = reihen.Reihen;
            s.PreisreiheId = reihen.Id;
        });
    }

    /// <summary>Die Preisreihe mit Namen; gesetzt wird die Reihe dieses Namens.</summary>
    public string SpeicherPreisreihe
    {
        // Reads the name of the series whose id is selected, or empty when none matches.
        get => Speicher is { } s ? s.Preisreihen.FirstOrDefault(r => r.Id == s.PreisreiheId).Name ?? "" : "";
        set
        {
            if (Speicher is not { } s) return;
            var reihe = s.Preisreihen.FirstOrDefault(r =>
                string.Equals(r.Name, value?.Trim(), StringComparison.CurrentCultureIgnoreCase));
            // An Id of 0 is taken as no series with that name and refused. Otherwise the id is
            // sent in invariant culture and stored locally.
            if (reihe.Id == 0) throw new InvalidOperationException(MyResource.Resource.KI_FELD_GESPERRT);
            Speicherfeld("PREISREIHE", reihe.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            s.PreisreiheId = reihe.Id;
        }
    }

    public bool SpeicherAufschlag { get => Speicher?.Aufschlag ?? false; set => Schalten("AUFSCHLAG", value, (s, v) => s.Aufschlag = v); }
}
