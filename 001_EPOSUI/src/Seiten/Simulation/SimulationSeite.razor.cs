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

public class SimulationSeite : ComponentBase, IDisposable
{
    private EPOS.UI.Dienste.Hilfekontext? _gemeldet;

    [Parameter]
    public SimulationAnsichtDienste? Dienste { get; set; }

    [Parameter]
    public string ProjektText { get; set; } = "";

    [Parameter]
    public EventCallback Geschlossen { get; set; }

    [Parameter] public string HilfeSchluesselKonfiguration { get; set; } = "Form_Simulation_Config.btn_Help";
    [Parameter] public string HilfeSchluesselErgebnis { get; set; } = "Form_Simulation_Detail.btn_Help";

    [CascadingParameter(Name = "HilfePilleImKopfband")]
    public bool HilfePilleImKopfband { get; set; }

    [CascadingParameter] public EPOS.UI.Dienste.Hilfekontextmelder? Hilfemelder { get; set; }

    public EPOS.UI.Dienste.Hilfekontext Kontext =>
        new(HilfeSchluessel, TitelText, SchrittText, ReiterText);

    private string SchrittText => _schritt == "ERGEBNIS" ? Schritt3Text : Schritt1Text;

    /// <summary>
    /// The sheet name falls back to the start sheet until the result page exists. In the
    /// configuration step the tab text is empty.
    /// </summary>
    private string ReiterText => _schritt == "ERGEBNIS" ? SimulationBlattnamen.Text(_ergebnisSeite?.AktivesBlatt ?? _startBlatt) : "";

    public bool AssistentSteht => WindowsFormsApplication1.KiChatKontext.AssistentStehtFuer(HilfeSchluessel);

    private string _schritt = "KONFIGURATION";
    private bool _konfigMontiert = true;
    private bool _ergebnisMontiert;
    private string _startBlatt = "";
    private string _hinweis = "";

    [Parameter]
    public string Marke { get; set; } = "";

    private string _konfigStartBlatt = "";

    /// <summary>
    /// The sentinel "\0" never equals a real mark, so the first OnParametersSet always applies
    /// Marke, even when it is empty. It also lets line 274 recognise that first call.
    /// </summary>
    private string _markeAngewandt = "\0";

    private bool _konfigUngespeichert;

    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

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
        if (!string.IsNullOrWhiteSpace(ProjektText))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-simansicht-kontext");
            builder.AddContent(9, ProjektText);
            builder.CloseElement();
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "epos-simansicht-werkzeugleiste");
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
        // Saving is possible only in the result step, once that page exists and reports it can
        // save.
        builder.AddAttribute(28, "disabled", !SpeichernFrei);
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ErgebnisSpeichern));
        builder.AddContent(30, ErgebnisSpeichernText);
        builder.CloseElement();

        builder.OpenElement(32, "span");
        builder.AddAttribute(33, "class", "epos-simansicht-kopfaktionen");
        if (_schritt == "ERGEBNIS")
        {
            builder.OpenComponent<Vorlagenfeldumschalter>(34);
            builder.AddComponentParameter(35, "Ort", "SIMULATION_ERGEBNIS");
            builder.CloseComponent();
        }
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
        // The reason the run is blocked is shown as a banner as well as on the run button.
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

        // A mounted step stays in the render tree after the user switches away and is only hidden
        // by Blattklasse. Its component instance and any unsaved input therefore survive switching
        // steps.
        if (_konfigMontiert && Dienste?.Konfiguration is { } konfiguration)
        {
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", Blattklasse("KONFIGURATION"));
            builder.OpenComponent<SimulationKonfigSeite>(57);
            builder.AddMultipleAttributes(58, konfiguration);
            builder.AddComponentParameter(59, "Parameter", Dienste.Parameter);
            builder.AddComponentParameter(60, "StartBlatt", _konfigStartBlatt);
            builder.AddComponentParameter(61, "UngespeichertGeaendert", EventCallback.Factory.Create<bool>(this, KonfigStandGemeldet));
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
            builder.AddComponentParameter(67, "Automatikstart", false);
            builder.AddComponentParameter(68, "StartBlatt", _startBlatt);
            builder.AddComponentParameter(69, "StandGeaendert", EventCallback.Factory.Create(this, ErgebnisStandGemeldet));
            builder.AddComponentParameter(70, "ErzeugerAufnehmen", EventCallback.Factory.Create<int>(this, ZurKarteInSchritt1));
            builder.AddComponentReferenceCapture(71, wert => _ergebnisSeite = (SimulationErgebnisSeite)wert);
            builder.CloseComponent();
            builder.CloseElement();
        }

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

    private void ErgebnisSpeichern() => _ergebnisSeite?.ErgebnisSpeichern();

    private bool SpeichernFrei =>
        _schritt == "ERGEBNIS" && _ergebnisSeite is not null && _ergebnisSeite.SpeichernMoeglich;

    private void ErgebnisStandGemeldet() => StateHasChanged();

    public string Schritt => _schritt;
    public bool Ungespeichert => _konfigUngespeichert;

    public string AktuelleMarke => _schritt == "ERGEBNIS"
        ? SimulationMarke.Schreiben(3, _ergebnisSeite?.AktivesBlatt ?? _startBlatt)
        : SimulationMarke.Schreiben(1);

    private string HilfeSchluessel => _schritt == "ERGEBNIS" ? HilfeSchluesselErgebnis : HilfeSchluesselKonfiguration;

    private IReadOnlyList<Ablaufeintrag> Vorne =>
        [new("KONFIGURATION", Schritt1Text)];

    private IReadOnlyList<Ablaufeintrag> Hinten =>
        [new("ERGEBNIS", Schritt3Text, ErgebnisDa, false, ErgebnisGesperrtText)];

    /// <summary>
    /// Results count as available once the result step has been mounted in this page, or when the
    /// services report stored results. A missing delegate counts as none.
    /// </summary>
    private bool ErgebnisDa => _ergebnisMontiert || Dienste?.ErgebnisVorhanden?.Invoke() == true;

    private SimulationLaufsteuerung? _steuerung;

    /// <summary>
    /// Created lazily on first use. The delegates read the fields at call time, so later changes to
    /// Dienste or to the captured pages are seen.
    /// </summary>
    private SimulationLaufsteuerung Steuerung => _steuerung ??= new SimulationLaufsteuerung(this,
        () => Dienste, () => _konfigUngespeichert, () => _ergebnisSeite);

    private string Rechensperre => Steuerung.Sperrgrund;

    private bool RechnenFrei => Steuerung.Frei;

    private void SchrittGewaehlt(string schluessel)
    {
        // Switching steps clears any earlier hint, such as a blocked or missing result.
        _hinweis = "";
        if (schluessel == "ERGEBNIS") _ergebnisMontiert = true;
        if (schluessel == "KONFIGURATION") _konfigMontiert = true;
        _schritt = schluessel;
    }

    private void SchrittVerweigert(string schluessel)
    {
        // Only a refused result step produces a hint. Refusals for other keys are ignored.
        if (schluessel == "ERGEBNIS") _hinweis = ErgebnisGesperrtText;
    }

    /// <summary>Kartenziel: zurück in den Aufbau, auf den Erzeuger der Karte.</summary>
    private void ZurKarteInSchritt1(int idAnlage)
    {
        _hinweis = "";
        _konfigMontiert = true;
        _schritt = "KONFIGURATION";
        _konfigSeite?.KarteHervorheben(idAnlage);
    }

    private string Blattklasse(string schritt) =>
        schritt == _schritt ? "epos-simansicht-blatt" : "epos-simansicht-blatt epos-simansicht-blatt--aus";

    protected override void OnParametersSet()
    {
        if (string.Equals(Marke, _markeAngewandt, StringComparison.Ordinal)) return;
        // True only on the very first application. It decides whether the configuration may stay
        // unmounted when the page opens directly on a later step.
        var erste = _markeAngewandt == "\0";
        _markeAngewandt = Marke;
        MarkeAnwenden(SimulationMarke.Lesen(Marke), erste);
    }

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
            if (RechnenFrei)
            {
                Rechnen();
                // On a first visit that jumps straight to the run, the configuration is never
                // built. Selecting its step later mounts it through SchrittGewaehlt.
                if (erste) _konfigMontiert = false;
                return;
            }
            _schritt = "KONFIGURATION";
            _konfigMontiert = true;
            return;
        }

        // Marks with a step other than 1, 2 or 3 leave the page as it is, apart from the cleared
        // hint.
        if (marke.Schritt != 3) return;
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
            _startBlatt = marke.Blatt;
            // On the first render the result page does not exist yet. In that case _startBlatt
            // carries the sheet as its StartBlatt parameter instead.
            _ergebnisSeite?.BlattWaehlen(marke.Blatt);
        }
        // Same as for step 2: opening directly on results skips building the configuration. On
        // later mark changes it stays mounted, so its unsaved state is kept.
        if (erste) _konfigMontiert = false;
    }

    private void Rechnen()
    {
        if (!RechnenFrei) return;
        _hinweis = "";
        _schritt = "ERGEBNIS";
        _ergebnisMontiert = true;
        // The run is not started here because the result page is only created by the next render.
        // OnAfterRenderAsync starts it once the reference has been captured.
        _laufAnstossen = true;
    }

    private bool _laufAnstossen;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        KontextMelden();
        // The flag stays set while _ergebnisSeite is still null, so the start is retried after a
        // later render. It is cleared before awaiting, so a render during the run cannot start it
        // twice.
        if (!_laufAnstossen) return;
        if (_ergebnisSeite is null) return;
        _laufAnstossen = false;
        await Steuerung.Starten();
        await InvokeAsync(StateHasChanged);
    }

    private void KonfigStandGemeldet(bool ungespeichert)
    {
        // Ignores reports that do not change the state, to avoid needless re-renders on every
        // edit.
        if (_konfigUngespeichert == ungespeichert) return;
        _konfigUngespeichert = ungespeichert;
        StateHasChanged();
    }

    private async Task Verlassen()
    {
        if (await FrageVerlassen() == AssistentVerlassen.Bleiben) return;
        await Geschlossen.InvokeAsync();
    }

    public async Task<AssistentVerlassen> FrageVerlassen()
    {
        // A second leave request while the question is showing counts as staying. Without this
        // check, a new TaskCompletionSource would replace the pending one and the first caller
        // would wait forever.
        if (_frageOffen) return AssistentVerlassen.Bleiben;

        // With nothing unsaved, leaving needs no question and counts as discarding.
        if (!_konfigUngespeichert) return AssistentVerlassen.Verwerfen;

        _frageWartet = new TaskCompletionSource<bool?>();
        _frageOffen = true;
        await InvokeAsync(StateHasChanged);

        // Waits until the Rueckfrage dialog reports through VerlassenBeantwortet. The flag and the
        // source are reset afterwards, whatever the answer was.
        var antwort = await _frageWartet.Task;
        _frageWartet = null;
        _frageOffen = false;

        // Abbrechen und geschlossene Frage heißen gleichermaßen: bleiben.
        if (antwort is null)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Bleiben;
        }
        if (antwort == false)
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Verwerfen;
        }

        // Choosing save only counts as saved if the configuration page exists and reports success.
        // Otherwise the user stays on the page, so entered values are not lost.
        if (_konfigSeite is not { } konfig || !konfig.Speichern())
        {
            await InvokeAsync(StateHasChanged);
            return AssistentVerlassen.Bleiben;
        }

        await InvokeAsync(StateHasChanged);
        return AssistentVerlassen.Gespeichert;
    }

    private SimulationKonfigSeite? _konfigSeite;
    private SimulationErgebnisSeite? _ergebnisSeite;
    private SimulationKiSicht? _kiSicht;

    private bool _frageOffen;
    private TaskCompletionSource<bool?>? _frageWartet;

    private void VerlassenBeantwortet(bool? antwort)
    {
        _frageOffen = false;
        // TrySetResult ignores a second answer instead of throwing. When nothing is waiting, the
        // null check makes the answer only close the dialog.
        _frageWartet?.TrySetResult(antwort);
    }

    private void KontextMelden()
    {
        if (Hilfemelder is not { } melder) return;
        var neu = Kontext;
        // Reports only when the help context actually changes. This method runs after every
        // render, so reporting each time would repeat the same context.
        if (_gemeldet is not null && _gemeldet.Equals(neu)) return;
        _gemeldet = neu;
        melder.Melden(neu);
    }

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
        var seite = _ergebnisSeite;
        // Outside the result step there are no sheets. Callers get an exception carrying a
        // localized message instead of a silent no-op.
        if (_schritt != "ERGEBNIS" || seite is null)
            throw new InvalidOperationException(MyResource.Resource.KI_DLG_SIM_REITER_NICHT_VORN);
        foreach (var (schluessel, anflug) in seite.Blaetter)
            if (string.Equals(anflug, titel, StringComparison.CurrentCultureIgnoreCase))
            {
                // The sheet is switched on the renderer's dispatcher and not awaited. A title with
                // no matching sheet does nothing, without any error.
                _ = InvokeAsync(() => seite.BlattWaehlen(schluessel));
                return;
            }
    }

    /// <summary>
    /// Runs on the dispatcher because the assistant may call from outside the render context.
    /// </summary>
    private void KiAuffrischen() => _ = InvokeAsync(() => { _konfigSeite?.Auffrischen(); StateHasChanged(); });

    private KiMaskenhaken KiHaken() => new()
    {
        Pruefen = KiPruefung,
        Schreibgeschuetzt = () => Dienste?.Parameter is null,
        Auffrischen = KiAuffrischen,
    };

    private ParameterDaten? _laufparameterErsatz;

    /// <summary>
    /// Without a configuration page, parameters are loaded from the services once and then cached.
    /// Later calls reuse that object even if the stored data change.
    /// </summary>
    private ParameterDaten? KiLaufparameter() => _konfigSeite is { } konfig
        ? konfig.Laufparameter
        : (_laufparameterErsatz ??= Dienste?.Parameter?.Laden?.Invoke());

    private string KiPruefung()
    {
        var l = KiLaufparameter();
        // With no parameters there is nothing to check, and the empty string means no finding.
        if (l is null) return "";
        // Bounds are inclusive, and the fields are checked in this order. Only the first
        // out-of-range field is reported.
        if (l.Netzverluste < 0 || l.Netzverluste > 100)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_NETZVERLUSTE_NAME, 0, 100);
        if (l.Betriebsart < 0 || l.Betriebsart > 2)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_BETRIEBSART_NAME, 0, 2);
        if (l.UntersteLeistungsgrenze < 0 || l.UntersteLeistungsgrenze > 100)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_GRENZE_NAME, 0, 100);
        if (l.Bereitschaft < 0 || l.Bereitschaft > 8760)
            return Grenzbefund(MyResource.Resource.KI_DLG_SIM_BEREITSCHAFT_NAME, 0, 8760);
        // The allowed range comes from SimulationSPK. The 0 and 30 passed here only fill the
        // message.
        if (!SimulationSPK.HeizgrenzePlausibel(l.Heizgrenze))
            return Grenzbefund(MyResource.Resource.SIMKONF_LBL_KESSEL_HEIZGRENZE, 0, 30);
        return "";
    }

    private static string Grenzbefund(string feld, int von, int bis) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.KI_DLG_SIM_BEREICH, feld, von, bis);

    public void Dispose()
    {
        _kiMaske?.Dispose();
        // Clears the reported help context so the host does not keep pointing at a page that has
        // been removed.
        Hilfemelder?.Melden(null);
    }
}
