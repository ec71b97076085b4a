/*
 * Hand-built Blazor component for a five-step storage-fleet wizard: fleet, data sources,
 * operation, optimisation and result. All state lives in private fields. Every edit goes through
 * Geaendert, which bumps the version counter, marks the draft unsaved and any result stale, runs
 * the fast pre-check and schedules a debounced thorough one. Long jobs (fleet run, peak target,
 * simulation run) share the _laeuft guard, report progress through Melden and can be cancelled
 * through Dienste.Abbrechen; the assistant registered in OnInitialized drives the same methods
 * through KiLaufKlammer. Confirmation dialogs are Rueckfrage components whose Offen state is
 * derived from fields that their answer handlers clear, and most outside capabilities are optional
 * Dienste delegates whose absence hides a button or returns early.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using EPOS.UI.Seiten.Simulation;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Strom;

/// <summary>Der Speicherflotten-Assistent im Browser: Flotte, Datenquellen, Betriebsführung, Optimierung und Ergebnis.
/// Der Nutzer stellt eine Flotte zusammen, lässt sie über die Dienste des Aufrufers rechnen und übernimmt Ergebnis oder Kandidaten.</summary>
public class StromspeicherAuslegungSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// Step keys. They are passed to Ablaufleiste, compared in SchrittGewaehlt and BuildRenderTree,
    /// and mapped to labels by SchrittText; _schritt only ever receives one of these five values.
    /// </summary>
    private const string SCHRITT_SPEICHER = "SPEICHER";
    private const string SCHRITT_DATEN = "DATEN";
    private const string SCHRITT_BETRIEB = "BETRIEB";
    private const string SCHRITT_OPTIMIERUNG = "OPTIMIERUNG";
    private const string SCHRITT_ERGEBNIS = "ERGEBNIS";

    /// <summary>
    /// Current step. It starts on the fleet editor and is switched by the step bar, by a successful
    /// run (to the result) and by candidate or best-fleet adoption (back to the fleet).
    /// </summary>
    private string _schritt = SCHRITT_SPEICHER;
    /// <summary>
    /// Defaults from Dienste.Vorgaben. They supply profiles, price sources and the replacement
    /// interval to the editors, are reloaded after a successful simulation run and are replaced by
    /// whatever ProfilSichern gets back from the service.
    /// </summary>
    private SpeicherOptimierungVorgaben _vorgaben = new();
    /// <summary>
    /// The edited draft. OnInitialized takes it from Kopie() of the defaults' inputs, and every
    /// run, save and check receives it or a Kopie() of it.
    /// </summary>
    private SpeicherOptimierungEingaben _eingaben = new();
    /// <summary>
    /// Set only by a successful FlotteStarten. A failed or cancelled run leaves the previous result
    /// in place, and its presence alone unlocks the result step through ErgebnisDa.
    /// </summary>
    private SpeicherFlottenErgebnis? _flottenErgebnis;
    /// <summary>
    /// Search method captured when the run that produced _flottenErgebnis started. Changing the
    /// method afterwards does not alter how KandidatAnwenden treats candidates of that run, nor
    /// what the result block is told.
    /// </summary>
    private FlottenSuchmethode _laufMethode;
    /// <summary>
    /// Current pre-check findings. Both the fast and the thorough check overwrite this list, and a
    /// null answer or an exception from either leaves it empty.
    /// </summary>
    private IReadOnlyList<FlottenHinweis> _vorpruefung = [];
    /// <summary>
    /// Peak-target suggestion for the current inputs. PeakVorschlagHolen refreshes it and sets it
    /// to null when the service is missing or throws.
    /// </summary>
    private FlottenPeakZielVorschlag? _peakVorschlag;
    /// <summary>
    /// Pending peak-target result. While it is non-null the peak confirmation dialog is open, and
    /// PeakBeantwortet clears it on any answer.
    /// </summary>
    private FlottenPeakZielErgebnis? _peakErgebnis;
    /// <summary>
    /// Copy of the last determined peak result. It stays after the dialog has cleared
    /// _peakErgebnis, so the result view can still show its peak target.
    /// </summary>
    private FlottenPeakZielErgebnis? _peakVorausschau;
    /// <summary>
    /// _laeuft blocks overlapping jobs and disables buttons. _veraltet is set by Geaendert only
    /// while a result exists and is cleared only by a successful fleet run.
    /// </summary>
    private bool _laeuft, _veraltet;
    private bool _projektAktiv;
    /// <summary>
    /// Set by every change. It is cleared by a successful save, a successful fleet run or a
    /// successful best-variant adoption.
    /// </summary>
    private bool _ungespeichert;
    private bool _prognosenOffen;
    /// <summary>
    /// Token source of the pending debounced thorough check. Each new change cancels and disposes
    /// the previous one before creating its own.
    /// </summary>
    private CancellationTokenSource? _entprellung;
    /// <summary>
    /// Change counter, incremented once per Geaendert call and handed to the editors as their
    /// Fassung parameter.
    /// </summary>
    private int _fassung;
    /// <summary>
    /// Progress share of the running job. Null means no share is known, and each job start resets
    /// it to null.
    /// </summary>
    private double? _anteil;
    private bool _meldungErfolg;
    private bool _anlageFrage;
    /// <summary>
    /// A non-null value opens the CSV overlay for this file. _csvPrognosen decides whether its
    /// content is taken as forecast snapshots or as project years.
    /// </summary>
    private SpeicherImportDatei? _csvDatei;
    private bool _csvPrognosen;
    /// <summary>
    /// _frageOffen opens the leave dialog. FrageVerlassen awaits _frageWartet until
    /// VerlassenBeantwortet completes it with the user's answer.
    /// </summary>
    private bool _frageOffen;
    private TaskCompletionSource<bool?>? _frageWartet;
    /// <summary>
    /// Candidate waiting for the save-first question. The candidate dialog is open exactly while
    /// this is non-null.
    /// </summary>
    private FlottenKandidatZusammenfassung? _kandidat;
    /// <summary>
    /// Assistant view over this page. _kiMaske is its registration, and _kiLauf is the environment
    /// of an assistant-driven job while one runs.
    /// </summary>
    private StromspeicherKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;
    private KiLaufumgebung? _kiLauf;
    /// <summary>
    /// An empty string means "nothing to show": BuildRenderTree draws the progress text, error
    /// banner and message banner only for non-empty values.
    /// </summary>
    private string _fortschritt = "";
    private string _fehler = "";
    private string _meldung = "";
    private string _anlageFrageText = "";
    /// <summary>
    /// Result display state. It is cascaded to both result sections, and the assistant view reads
    /// its Schalter.
    /// </summary>
    private readonly Ergebnisanzeige _anzeige = new();

    /// <summary>
    /// Resource texts shown by the page and its dialogs.
    /// </summary>
    private static string TitelText => FLOTTE_SEITE_TITEL;
    private static string ZurueckText => FLOTTE_SEITE_ZURUECK;
    private static string AblaufText => FLOTTE_SEITE_ABLAUF;
    private static string Schritt1Text => FLOTTE_SEITE_SCHRITT1;
    private static string Schritt2Text => FLOTTE_SEITE_SCHRITT2;
    private static string Schritt3Text => FLOTTE_SEITE_SCHRITT3;
    private static string Schritt4Text => FLOTTE_SEITE_SCHRITT4;
    private static string Schritt5Text => FLOTTE_SEITE_SCHRITT5;
    private static string RechnenFlotteText => FLOTTE_SEITE_BTN_FLOTTE;
    private static string RechnenGroessenText => FLOTTE_SEITE_BTN_GROESSEN;
    private static string ErgebnisGesperrtText => FLOTTE_SEITE_ERGEBNIS_GESPERRT;
    private static string VeraltetText => FLOTTE_SEITE_VERALTET;
    private static string KeinLaufText => FLOTTE_SEITE_KEIN_LAUF;
    private static string LaufStartenText => FLOTTE_SEITE_BTN_LAUF;
    private static string PrognosenText => FLOTTE_SEITE_BTN_PROGNOSEN;
    private static string PrognosenTitelText => FLOTTE_SEITE_PROGNOSEN_TITEL;
    private static string ArbeitslosText => FLOTTE_BANNER_ARBEITSLOS;
    private static string HinweiseText => FLOTTE_BANNER_HINWEISE;
    private static string PeakBestimmenText => FLOTTE_BANNER_BTN_PEAKZIEL;
    private static string NetzladungText => FLOTTE_BANNER_BTN_NETZLADUNG;
    private static string ZuBetriebText => FLOTTE_BANNER_BTN_BETRIEB;
    private static string IdealwissenText => FLOTTE_ABHILFE_IDEALWISSEN;
    private static string PeakTitelText => FLOTTE_PEAK_TITEL;
    private static string PeakFrageFormat => FLOTTE_PEAK_FRAGE;
    private static string PeakGesperrtText => FLOTTE_PEAK_GESPERRT;
    private static string AnlageBtnText => FLOTTE_SEITE_BTN_ANLAGE;
    private static string AnlageFrageFormat => OPT_MSG_UEBERNAHME_FRAGE;
    private static string KandidatTitelText => FLOTTE_SEITE_KANDIDAT_TITEL;
    private static string KandidatFrageText => FLOTTE_SEITE_KANDIDAT_FRAGE;
    private static string KandidatBannerFormat => FLOTTE_SEITE_KANDIDAT_BANNER;
    private static string ErgebnisKandidatFormat => FLOTTE_SEITE_ERGEBNIS_KANDIDAT;
    private static string VerlassenTitelText => FLOTTE_SEITE_VERLASSEN_TITEL;
    private static string VerlassenFrageText => FLOTTE_SEITE_VERLASSEN_FRAGE;
    private static string SpeichernText => FLOTTE_SEITE_BTN_SPEICHERN;
    private static string VerwerfenText => FLOTTE_SEITE_BTN_VERWERFEN;
    private static string BleibenText => FLOTTE_SEITE_BTN_BLEIBEN;

    /// <summary>Zahlenformat in der Sitzungskultur.</summary>
    private static System.Globalization.CultureInfo Kultur => System.Globalization.CultureInfo.CurrentCulture;

    /// <summary>Die Dienste des Aufrufers; fehlende Wege blenden die zugehörigen Knöpfe aus.</summary>
    [Parameter] public StromspeicherAuslegungDienste? Dienste { get; set; }
    /// <summary>
    /// Invoked by Verlassen once the leave question has not resolved to Bleiben.
    /// </summary>
    [Parameter] public EventCallback Geschlossen { get; set; }
    /// <summary>Verfügbarkeit des Planers; null nimmt die Lage des Planers selbst.</summary>
    [Parameter] public bool? PlanerVerfuegbar { get; set; }
    /// <summary>Projekttext im Kopfband.</summary>
    [Parameter] public string ProjektText { get; set; } = "";

    /// <summary>Entprellspanne der gründlichen Vorprüfung in Millisekunden (0 schaltet sie ab).</summary>
    [Parameter] public int EntprellungMs { get; set; } = 400;

    /// <summary>
    /// Help key. It also selects the assistant through AssistentSteht and is passed to the hint
    /// rows and the diagnosis banner.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_SpeicherOptimierung.btn_Help";

    /// <summary>
    /// When true, the header band shows the help pill and the page draws no InfoKnopf of its own.
    /// </summary>
    [CascadingParameter(Name = nameof(KopfbandNachrichten.HilfePilleImKopfband))]
    public bool HilfePilleImKopfband { get; set; }

    /// <summary>Nimmt den Hilfekontext der Seite entgegen.</summary>
    [CascadingParameter] public Hilfekontextmelder? Hilfemelder { get; set; }

    /// <summary>Hilfekontext mit dem Namen des aktuellen Schritts.</summary>
    public Hilfekontext Kontext => new(HilfeSchluessel, TitelText, SchrittText);

    /// <summary>
    /// Label of the current step for the help context. An unknown key gives an empty label.
    /// </summary>
    private string SchrittText => _schritt switch
    {
        SCHRITT_SPEICHER => Schritt1Text,
        SCHRITT_DATEN => Schritt2Text,
        SCHRITT_BETRIEB => Schritt3Text,
        SCHRITT_OPTIMIERUNG => Schritt4Text,
        SCHRITT_ERGEBNIS => Schritt5Text,
        _ => "",
    };

    /// <summary>
    /// Passed as Aktiv to the page's own InfoKnopf.
    /// </summary>
    public bool AssistentSteht => KiChatKontext.AssistentStehtFuer(HilfeSchluessel);

    /// <summary>Meldet den Hilfekontext, sobald er sich ändert.</summary>
    protected override void OnAfterRender(bool firstRender)
    {
        // Without a cascaded reporter nothing is reported.
        var melder = Hilfemelder;
        if (melder is null) return;
        var kontext = Kontext;
        // Equals on Hilfekontext decides whether the context changed, because Kontext builds a new
        // instance on every access. On the first render _gemeldet is null, so the context is
        // always reported then.
        if (_gemeldet is not null && _gemeldet.Equals(kontext)) return;
        _gemeldet = kontext;
        melder.Melden(kontext);
    }
    /// <summary>
    /// The last context handed to the reporter.
    /// </summary>
    private Hilfekontext? _gemeldet;

    /// <summary>Der Schlüssel des aktuellen Schritts.</summary>
    public string Schritt => _schritt;

    /// <summary>Die bearbeiteten Eingaben.</summary>
    public SpeicherOptimierungEingaben Eingaben => _eingaben;

    /// <summary>Das zuletzt gerechnete Flottenergebnis, sonst null.</summary>
    public SpeicherFlottenErgebnis? Flottenergebnis => _flottenErgebnis;

    /// <summary>Ob gerade ein Lauf läuft.</summary>
    public bool Laeuft => _laeuft;

    /// <summary>Die Vorprüfungsbefunde des laufenden Entwurfs.</summary>
    public IReadOnlyList<FlottenHinweis> Vorpruefung => _vorpruefung;

    /// <summary>Zähler der Änderungen am Entwurf.</summary>
    public int Fassung => _fassung;
    /// <summary>
    /// Text of the first finding with the PrognoseRichtungUnbelegt code, or an empty string. It is
    /// shown as a hint in the grid block of the operation step.
    /// </summary>
    private string PrognoseHinweis =>
        _vorpruefung.FirstOrDefault(x => x.Kennung == FlottenHinweisKennung.PrognoseRichtungUnbelegt)?.Text ?? "";

    /// <summary>Die sperrenden Vorprüfungsbefunde, zeilenweise.</summary>
    private string Vorpruefungssperre =>
        string.Join(Environment.NewLine, _vorpruefung.Where(x => x.Stufe == FlottenHinweisStufe.Sperre).Select(x => x.Text));
    /// <summary>
    /// Combined run lock. Input errors and blocking findings are joined by a newline only when both
    /// exist; for example errors "A" and no findings give "A", while "A" and "B" give "A", newline,
    /// "B". An empty result is what RechnenFrei and the assistant pre-check need.
    /// </summary>
    private string Laufsperre
    {
        get
        {
            // Eingabefehler recomputes FlotteEingabenPruefen on every access, so the lock always
            // reflects the current draft.
            var fehler = Eingabefehler;
            var vorpruefung = Vorpruefungssperre;
            return fehler.Length == 0 ? vorpruefung : vorpruefung.Length == 0 ? fehler : fehler + Environment.NewLine + vorpruefung;
        }
    }

    /// <summary>
    /// Read-only views of the stale and unsaved flags.
    /// </summary>
    public bool Veraltet => _veraltet;
    public bool Ungespeichert => _ungespeichert;

    // ---- eigene Flottenvorlage -------------------------------------------------------------

    /// <summary>Die Auslegung der Eingaben, bei Bedarf angelegt.</summary>
    private SpeicherAuslegungKonfiguration Auslegung =>
        _eingaben.Auslegung ?? (_eingaben.Auslegung = new SpeicherAuslegungKonfiguration());
    /// <summary>
    /// Reading Flotte or Auslegung fills missing configuration objects into _eingaben. Even
    /// rendering therefore creates them on a draft that lacks them.
    /// </summary>
    private FlottenStudieKonfiguration Flotte =>
        Auslegung.Flotte ?? (Auslegung.Flotte = new FlottenStudieKonfiguration());
    /// <summary>
    /// True once any run has succeeded; it enables the result entry in the step bar.
    /// </summary>
    private bool ErgebnisDa => _flottenErgebnis is not null;

    /// <summary>Die einzige Einheit mit Anlage oder, ohne solche, die einzige Einheit; sonst null.</summary>
    private FlottenEinheit? Anlageneinheit
    {
        // For example, units A with a plant and B without give A; A and B both with plants give
        // null; a single unit C without a plant gives C; two units without plants give null.
        get
        {
            var einheiten = Flotte.Einheiten;
            var gesetzt = einheiten.Where(e => !string.IsNullOrWhiteSpace(e.AnlageId)).ToList();
            if (gesetzt.Count == 1) return gesetzt[0];
            return gesetzt.Count == 0 && einheiten.Count == 1 ? einheiten[0] : null;
        }
    }

    /// <summary>Die Leistungspreisquellen der Vorgaben.</summary>
    private IReadOnlyList<SpeicherOptimierungLeistungspreisQuelle> Leistungspreisquellen
        => _vorgaben.Leistungspreisquellen ?? [];

    /// <summary>
    /// The editor gets EinstellungenSichern rather than the raw delegate, so its saves also clear
    /// _fehler and _ungespeichert. ProfilWeg likewise routes through ProfilSichern so that
    /// _vorgaben is updated. A missing service delegate passes null to the editor.
    /// </summary>
    private Func<SpeicherOptimierungEingaben, Task<string>>? SpeicherWeg =>
        Dienste?.EinstellungenSpeichern is not null ? EinstellungenSichern : null;
    private Func<SpeicherOptimierungEingaben, string, Task<SpeicherOptimierungVorgaben>>? ProfilWeg =>
        Dienste?.ProfilSpeichern is not null ? ProfilSichern : null;

    /// <summary>
    /// The first four steps are always passed with true and no stale flag.
    /// </summary>
    private IReadOnlyList<Ablaufeintrag> Vorne => new[]
    {
        new Ablaufeintrag(SCHRITT_SPEICHER, Schritt1Text, true, false, ""),
        new Ablaufeintrag(SCHRITT_DATEN, Schritt2Text, true, false, ""),
        new Ablaufeintrag(SCHRITT_BETRIEB, Schritt3Text, true, false, ""),
        new Ablaufeintrag(SCHRITT_OPTIMIERUNG, Schritt4Text, true, false, ""),
    };

    /// <summary>
    /// The result step receives ErgebnisDa and _veraltet as its flags and ErgebnisGesperrtText as
    /// its lock text.
    /// </summary>
    private IReadOnlyList<Ablaufeintrag> Hinten => new[]
    {
        new Ablaufeintrag(SCHRITT_ERGEBNIS, Schritt5Text, ErgebnisDa, _veraltet, ErgebnisGesperrtText),
    };

    /// <summary>
    /// Button label: plain fleet evaluation when no search runs, size search otherwise.
    /// </summary>
    private string RechnenText =>
        Suchmethode == FlottenSuchmethode.Keine ? RechnenFlotteText : RechnenGroessenText;

    /// <summary>
    /// The calculate button is free only when no job runs, the fleet service exists and Laufsperre
    /// is empty.
    /// </summary>
    private bool RechnenFrei => !_laeuft && Rechendelegat is not null && Laufsperre.Length == 0;

    private string Eingabefehler => FlotteEingabenPruefen();

    private object? Rechendelegat => Dienste?.FlotteRechnen;

    // ---- Ablaufschritte ---------------------------------------------------------------------

    private void SchrittGewaehlt(string schluessel)
    {
        // Changing step runs the thorough check at once, which also cancels a pending debounced
        // one. Entering the operation step refreshes the peak suggestion.
        _schritt = schluessel;
        Vorpruefen();
        if (schluessel == SCHRITT_BETRIEB) PeakVorschlagHolen();
    }

    private void SchrittVerweigert(string schluessel)
    {
        // The success flag is reset to false only for a refused result step. Any other refused key
        // keeps the previous flag but still shows the locked text.
        if (schluessel == SCHRITT_ERGEBNIS) _meldungErfolg = false;
        _meldung = ErgebnisGesperrtText;
    }

    /// <summary>
    /// An exception from any service delegate used during setup lands in _fehler. The assistant
    /// view and registration below are still created.
    /// </summary>
    protected override void OnInitialized()
    {
        try
        {
            // Missing services fall back to empty defaults, and project-fleet state defaults to
            // inactive.
            _vorgaben = Dienste?.Vorgaben?.Invoke() ?? new SpeicherOptimierungVorgaben();
            _eingaben = _vorgaben.Eingaben.Kopie();
            _projektAktiv = Dienste?.ProjektflotteAktiv?.Invoke() ?? false;
            Vorpruefen();
            PeakVorschlagHolen();
        }
        catch (Exception ex) { _fehler = ex.Message; }
        // The view reads fields through lambdas, so it always sees the current draft, result,
        // findings and step. Its callbacks go through InvokeAsync so the changes run on the
        // component's dispatcher.
        _kiSicht = new StromspeicherKiSicht(() => _eingaben, () => _flottenErgebnis, () => _vorpruefung, () => SchrittText)
        {
            Gemeldet = () => InvokeAsync(Geaendert),
            BetriebGemeldet = (ziel, ratsche) => InvokeAsync(() => BetriebsfolgenZiehen(ziel, ratsche)),
            ErgebnisschalterLesen = () => _anzeige.Schalter,
        };
        // Registration under the mask name with the hooks below; Dispose releases it.
        _kiMaske = KiMaskenanmeldung.Fuer("StromspeicherAuslegung", () => _kiSicht, KiHaken());
    }

    private KiMaskenhaken KiHaken()
    {
        // Hooks the assistant uses to refresh the page, query the run lock, save and ask for a
        // block reason.
        var haken = new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Pruefen = KiVorpruefung,
            Speichern = KiSpeichern,
            Sperrgrund = f => _kiSicht?.Sperrgrund(f),
        };
        // Named compute routes the assistant can call; each wraps the same method a button uses.
        return haken
            .Rechenweg("flotte_bewerten", KiBewerten)
            .Rechenweg("peak_ziel_bestimmen", KiPeakZiel);
    }

    private string KiVorpruefung() => Laufsperre;

    /// <summary>
    /// Saving through the assistant uses EinstellungenSichern, so a success also clears the unsaved
    /// flag.
    /// </summary>
    private async Task<KiErgebnis> KiSpeichern()
    {
        if (Dienste?.EinstellungenSpeichern is null) return KiErgebnis.Abgelehnt(FLOTTE_DLG_MSG_KEINE_ABLAGE);
        var fehler = await EinstellungenSichern(_eingaben);
        return fehler.Length == 0 ? KiErgebnis.Ok(KI_AKTION_SIM_FERTIG) : KiErgebnis.Fehlgeschlagen(fehler);
    }

    // Derselbe Flottenlauf wie der Rechnen-Knopf.
    private async Task<KiErgebnis> KiBewerten(KiLaufumgebung umgebung)
    {
        // _laeuft is tested first to give the specific "already running" refusal; RechnenFrei
        // would refuse as well. Whether the run succeeded is read from _fehler, which
        // FlotteStarten sets on failure or cancellation.
        if (_laeuft) return KiErgebnis.Abgelehnt(KI_AUS_LAEUFT_BEREITS);
        if (!RechnenFrei) return KiErgebnis.Abgelehnt(Laufsperre);
        await KiLaufKlammer(umgebung, Starten);
        await InvokeAsync(StateHasChanged);
        if (umgebung.Abbruch.IsCancellationRequested) return KiErgebnis.Abgebrochen(KI_AUS_ABGEBROCHEN);
        return _fehler.Length == 0 ? KiErgebnis.Ok(string.Format(Kultur, KI_AKTION_FLOTTE_LAEUFT)) : KiErgebnis.Fehlgeschlagen(_fehler);
    }

    // Dieselbe Peakziel-Bestimmung wie im Betriebsschritt; die Rückfrage bleibt dem Nutzer.
    private async Task<KiErgebnis> KiPeakZiel(KiLaufumgebung umgebung)
    {
        // The result is offered to the user through the peak dialog. The assistant only gets the
        // question text back. A planning-mode refusal inside PeakZielBestimmen leaves _fehler
        // empty and _peakErgebnis null, so that case reports "no result".
        if (_laeuft) return KiErgebnis.Abgelehnt(KI_AUS_LAEUFT_BEREITS);
        if (Dienste?.PeakZielBestimmen is null) return KiErgebnis.Abgelehnt(FLOTTE_DLG_MSG_KEINE_ABLAGE);
        await KiLaufKlammer(umgebung, PeakZielBestimmen);
        await InvokeAsync(StateHasChanged);
        if (umgebung.Abbruch.IsCancellationRequested) return KiErgebnis.Abgebrochen(KI_AUS_ABGEBROCHEN);
        if (_fehler.Length > 0) return KiErgebnis.Fehlgeschlagen(_fehler);
        return _peakErgebnis is null
            ? KiErgebnis.Fehlgeschlagen(OPT_MSG_KEIN_ERGEBNIS)
            : KiErgebnis.Ok(PeakFrageText);
    }

    /// <summary>
    /// While the job runs, Melden forwards progress to this environment, and cancelling its token
    /// calls Abbrechen and so the service's cancel delegate. The registration is disposed and
    /// _kiLauf cleared even when the job throws.
    /// </summary>
    private async Task KiLaufKlammer(KiLaufumgebung umgebung, Func<Task> lauf)
    {
        _kiLauf = umgebung;
        using var anker = umgebung.Abbruch.Register(Abbrechen);
        try { await lauf(); }
        finally { _kiLauf = null; }
    }

    /// <summary>
    /// A pending debounced check is cancelled first so that no check runs after disposal.
    /// Afterwards the assistant registration is released and an empty help context is reported.
    /// </summary>
    public void Dispose()
    {
        EntprellungAbbrechen();
        _kiMaske?.Dispose();
        Hilfemelder?.Melden(null);
    }

    // ---- Eingaben und Vorprüfung -------------------------------------------------------------

    private void Geaendert()
    {
        // Every edit ends here. Old error and message banners disappear, the draft counts as
        // unsaved, and an existing result becomes stale. The fast check updates findings at once,
        // and the debounced thorough check later overwrites them.
        _fassung++;
        _fehler = "";
        _meldung = "";
        _ungespeichert = true;
        if (ErgebnisDa) _veraltet = true;
        VorpruefenSchnell();
        VorpruefungEntprellen();
        StateHasChanged();
    }

    private void FlotteGeaendert(FlottenStudieKonfiguration f)
    {
        // A null configuration from the editor is replaced by a fresh empty one.
        Auslegung.Flotte = f ?? new FlottenStudieKonfiguration();
        Geaendert();
    }

    private void EingabenGeaendert(SpeicherOptimierungEingaben e)
    {
        // A null value keeps the current inputs but still counts as a change.
        if (e is not null) _eingaben = e;
        Geaendert();
    }

    private void BetriebsoptionenGeaendert(FlottenSimulationOptionen optionen)
    {
        // The old goal and adaptive flag are read before the options are replaced, so
        // BetriebsfolgenZiehen can compare against them.
        var vorher = Flotte.Optionen.Betriebsziel;
        var ratscheVorher = Flotte.Optionen.PeakZielAdaptiv;
        Flotte.Optionen = optionen ?? new FlottenSimulationOptionen();
        BetriebsfolgenZiehen(vorher, ratscheVorher);
    }

    /// <summary>Folgewerte nach einer Änderung der Betriebsführung: bei neuem Betriebsziel nehmen Netzladung
    /// und adaptives Peakziel dessen Vorgaben; wird das adaptive Peakziel eingeschaltet und stammt der Vorschlag
    /// aus der Reihe, gilt dessen Tagesminimum-Maximum als Peakziel.</summary>
    private void BetriebsfolgenZiehen(FlottenBetriebsziel vorher, bool ratscheVorher)
    {
        // Only an actual goal change resets grid charging and the adaptive peak target to the
        // defaults for the new goal. Picking the same goal again keeps the user's choices.
        if (Flotte.Optionen.Betriebsziel != vorher)
        {
            Flotte.Optionen.NetzladungErlaubt = FlottenVorgaben.NetzladungFuer(Flotte.Optionen.Betriebsziel);
            Flotte.Optionen.PeakZielAdaptiv = FlottenVorgaben.PeakZielAdaptivFuer(Flotte.Optionen.Betriebsziel);
        }
        // Applies only on a switch from off to on, including a switch caused by the goal defaults
        // above, and only when the suggestion comes from the series.
        if (!ratscheVorher && Flotte.Optionen.PeakZielAdaptiv && _peakVorschlag is { AusReihe: true })
            Flotte.Optionen.WirtschaftlicherPeakZielwertKw = _peakVorschlag.TagesminimumMaxKw;
        // The change is recorded first; the suggestion is then fetched for the updated inputs.
        Geaendert();
        PeakVorschlagHolen();
    }
    /// <summary>
    /// Effective method. With size optimisation off it is always Keine, whatever is stored; with it
    /// on and Keine stored, HookeJeeves is used.
    /// </summary>
    public FlottenSuchmethode Suchmethode =>
        !Auslegung.FlottenGroessenOptimieren
            ? FlottenSuchmethode.Keine
            : Flotte.Auslegung.Suchmethode == FlottenSuchmethode.Keine
                ? FlottenSuchmethode.HookeJeeves
                : Flotte.Auslegung.Suchmethode;

    private void SuchmethodeSetzen(FlottenSuchmethode wert)
    {
        // The stored method and the optimisation flag are set together, so choosing Keine also
        // switches size optimisation off.
        Flotte.Auslegung.Suchmethode = wert;
        Auslegung.FlottenGroessenOptimieren = wert != FlottenSuchmethode.Keine;
        FlotteGeschrieben();
    }

    /// <summary>Zeigt die Sperrbegründung der Methodenwahl im Banner.</summary>
    private void MethodeVerweigert(string grund)
    {
        // A null reason shows an empty, and therefore hidden, banner.
        _meldungErfolg = false;
        _meldung = grund ?? "";
    }

    /// <summary>Zeigt die Rückmeldung der Übernahme; als Erfolg, sobald eine Einheit eine Anlage trägt.</summary>
    private void UebernahmeGemeldet(string text)
    {
        // For example, if no unit carries a plant id after the transfer, the text is shown as a
        // plain hint rather than a success.
        _meldung = text ?? "";
        _meldungErfolg = Flotte.Einheiten.Any(e => !string.IsNullOrWhiteSpace(e.AnlageId));
        StateHasChanged();
    }

    /// <summary>
    /// Change callback for blocks that edit Flotte in place and report only that something changed.
    /// </summary>
    private void FlotteGeschrieben()
    {
        Geaendert();
    }

    /// <summary>Die gründliche Vorprüfung, sofort.</summary>
    private void Vorpruefen()
    {
        // Cancels a pending debounced check so it does not repeat this one. A missing service, a
        // null answer or an exception all give an empty findings list.
        EntprellungAbbrechen();
        if (Dienste?.Vorpruefen is null) { _vorpruefung = []; return; }
        try { _vorpruefung = Dienste.Vorpruefen(_eingaben) ?? []; }
        catch (Exception) { _vorpruefung = []; }
    }

    /// <summary>Die schnelle Vorprüfung direkt nach einer Änderung.</summary>
    private void VorpruefenSchnell()
    {
        // Without a fast-check service the previous findings stay as they are until the thorough
        // check replaces them.
        if (Dienste?.VorpruefenSchnell is null) return;
        try { _vorpruefung = Dienste.VorpruefenSchnell(_eingaben) ?? []; }
        catch (Exception) { _vorpruefung = []; }
    }

    /// <summary>Nach der letzten Änderung läuft das Wartefenster, dann die gründliche Prüfung.</summary>
    private void VorpruefungEntprellen()
    {
        // Each change cancels the previous wait and starts a new one, so only the last change in a
        // burst reaches the thorough check. The task is not awaited.
        EntprellungAbbrechen();
        if (Dienste?.Vorpruefen is null) return;
        var quelle = new CancellationTokenSource();
        _entprellung = quelle;
        _ = EntprellungAbwarten(quelle);
    }

    private async Task EntprellungAbwarten(CancellationTokenSource quelle)
    {
        try
        {
            // With a zero delay there is no wait. The token test also covers a cancellation that
            // arrives just as the delay ends. ObjectDisposedException covers a source disposed by
            // EntprellungAbbrechen meanwhile.
            if (EntprellungMs > 0) await Task.Delay(EntprellungMs, quelle.Token);
            if (quelle.IsCancellationRequested) return;
            // Vorpruefen calls EntprellungAbbrechen, which cancels and disposes this same source
            // because it is still the current one.
            Vorpruefen();
            await InvokeAsync(StateHasChanged);
        }
        catch (OperationCanceledException) { }
        catch (ObjectDisposedException) { }
    }

    private void EntprellungAbbrechen()
    {
        // The field is cleared before cancelling, so the source is detached at once. A source that
        // is already disposed is tolerated on Cancel.
        var quelle = _entprellung;
        _entprellung = null;
        if (quelle is null) return;
        try { quelle.Cancel(); } catch (ObjectDisposedException) { }
        quelle.Dispose();
    }

    /// <summary>Holt den Peakziel-Vorschlag zu den aktuellen Eingaben.</summary>
    private void PeakVorschlagHolen()
    {
        // Without a service, or when it throws, there is no suggestion. The peak block then gets a
        // default callback for adopting it.
        if (Dienste?.PeakZielVorschlag is null) { _peakVorschlag = null; return; }
        try { _peakVorschlag = Dienste.PeakZielVorschlag(_eingaben); }
        catch (Exception) { _peakVorschlag = null; }
    }

    private async Task<string> EinstellungenSichern(SpeicherOptimierungEingaben e)
    {
        // Returns an error text instead of throwing; an empty string means success, and a null
        // answer from the service counts as success. The page re-renders with the old error
        // cleared before the save, and only success clears the unsaved flag.
        if (Dienste?.EinstellungenSpeichern is null) return FLOTTE_DLG_MSG_KEINE_ABLAGE;
        _fehler = "";
        await InvokeAsync(StateHasChanged);
        var fehler = await Dienste.EinstellungenSpeichern(e.Kopie()) ?? "";
        if (fehler.Length == 0) _ungespeichert = false;
        return fehler;
    }

    private async Task<SpeicherOptimierungVorgaben> ProfilSichern(SpeicherOptimierungEingaben e, string name)
    {
        // Unlike EinstellungenSichern this throws when no profile store exists, and it returns the
        // service's new defaults after storing them in _vorgaben.
        if (Dienste?.ProfilSpeichern is null) throw new InvalidOperationException(FLOTTE_DLG_MSG_KEINE_PROFILABLAGE);
        _fehler = "";
        await InvokeAsync(StateHasChanged);
        _vorgaben = await Dienste.ProfilSpeichern(e.Kopie(), name);
        return _vorgaben;
    }

    // ---- Aktionen ---------------------------------------------------------------------------

    /// <summary>Fortschrittsmeldung eines Laufs, auch an einen laufenden Assistentenauftrag.</summary>
    private void Melden(double? anteil, string text)
    {
        // The assistant gets progress directly. Field updates and the re-render are marshalled
        // through InvokeAsync, which is not awaited, so a run's callback never waits for the UI.
        _kiLauf?.Melde(anteil, text);
        InvokeAsync(() =>
        {
            _anteil = anteil;
            _fortschritt = text ?? "";
            StateHasChanged();
        });
    }

    private void Abbrechen()
    {
        // Cancellation is entirely up to the service; the page only forwards the request.
        Dienste?.Abbrechen?.Invoke();
    }

    /// <summary>
    /// Null when the service cannot cancel, so progress displays get no cancel callback.
    /// </summary>
    private EventCallback? Abbruchweg =>
        Dienste?.Abbrechen is not null ? EventCallback.Factory.Create(this, Abbrechen) : null;

    /// <summary>
    /// The optimisation block shows its own progress, so the page-level progress bar is hidden on
    /// that step.
    /// </summary>
    private bool FortschrittInStation4 => _schritt == SCHRITT_OPTIMIERUNG;

    private async Task SimulationslaufStarten()
    {
        // Ignored while a job runs or when no simulation service exists.
        if (_laeuft || Dienste?.Simulationslauf is null) return;
        _laeuft = true;
        _fehler = "";
        _meldung = "";
        _anteil = null;
        _fortschritt = LaufStartenText;
        try
        {
            var nachricht = await Dienste.Simulationslauf(Melden);
            // Only a failed message with non-empty text becomes an error. A null message, a
            // success, or a failure without text reloads the defaults and refreshes the findings
            // and the suggestion.
            if (nachricht is not null && !nachricht.Erfolg && !string.IsNullOrEmpty(nachricht.Text)) _fehler = nachricht.Text;
            else { _vorgaben = Dienste.Vorgaben?.Invoke() ?? _vorgaben; Vorpruefen(); PeakVorschlagHolen(); }
        }
        catch (Exception ex) { _fehler = ex.Message; }
        finally { _laeuft = false; }
    }

    /// <summary>Der Rechnen-Knopf der Optimierungsstation.</summary>
    private async Task Starten()
    {
        // Clears an old banner message before the run; FlotteStarten itself keeps _meldung.
        if (_laeuft) return;
        _meldung = "";
        await FlotteStarten();
    }

    /// <summary>Rechnet die Flotte; ein Erfolg wechselt zum Ergebnis, Abbruch und Fehler erscheinen im Banner.</summary>
    private async Task FlotteStarten()
    {
        // Returns silently without a service or with input errors. The button is only enabled when
        // both are fine.
        if (Dienste?.FlotteRechnen is null) return;
        if (FlotteEingabenPruefen().Length > 0) return;
        // Vor dem Start frisch vorprüfen, die letzten Befunde können veraltet sein.
        Vorpruefen();
        if (Vorpruefungssperre.Length > 0) return;
        // The method is captured before the await, so the stored run method belongs to this run
        // even if the user switches method meanwhile.
        var gefahren = Suchmethode;
        _laeuft = true;
        _fehler = "";
        _anteil = null;
        _fortschritt = FLOTTE_DLG_STATUS_PRUEFEN;
        try
        {
            // The service receives a Kopie() of the draft. On failure, a cancelled run shows the
            // cancel text and any other failure shows the service message, while the previous
            // result and its stale flag stay unchanged.
            var ergebnis = await Dienste.FlotteRechnen(_eingaben.Kopie(), Melden);
            if (!ergebnis.Erfolg)
            {
                _fehler = ergebnis.Abgebrochen ? FLOTTE_DLG_MSG_ABGEBROCHEN : ergebnis.Meldung;
                return;
            }
            // Success stores the result, marks it current and saved, and switches to the result
            // step.
            _flottenErgebnis = ergebnis;
            _laufMethode = gefahren;
            _veraltet = false;
            _ungespeichert = false;
            _schritt = SCHRITT_ERGEBNIS;
        }
        catch (Exception ex) { _fehler = ex.Message; }
        finally { _laeuft = false; }
    }

    /// <summary>Prüft die Eingaben, die einen Lauf sperren.</summary>
    private string FlotteEingabenPruefen()
    {
        // Collects every input error and joins them with spaces; an empty string means the run is
        // allowed.
        var f = new List<string>();
        // A null PlanerVerfuegbar uses FlottenPlanerLage.Verfuegbar. The run is blocked when the
        // planner is unavailable and the operating goal, or any goal in the search set, needs it.
        if (!(PlanerVerfuegbar ?? FlottenPlanerLage.Verfuegbar)
            && (FlottenPlanerLage.IstPlanend(Flotte.Optionen.Betriebsziel)
                || Flotte.Auslegung.Betriebsziele.Any(FlottenPlanerLage.IstPlanend)))
            f.Add(FLOTTE_PLANER_LAUF_GESPERRT);
        // The project duration for repetition must be at least one year.
        if (Flotte.Wirtschaftlichkeit.ProjektjahreBeiWiederholung <= 0) f.Add(FLOTTE_DLG_PRUEF_LAUFZEIT);
        // The target-state end condition needs an energy price for balancing, but only when the
        // fleet has units.
        if (Flotte.Einheiten.Count > 0 && Flotte.Optionen.Endbedingung == FlottenEndbedingung.BatterienZielwert
            && Flotte.Optionen.EnergieAusgleichEuroProKWh is null)
            f.Add(FLOTTE_DLG_PRUEF_AUSGLEICH);
        // Each unit needs finite values with 0 ≤ SocMin ≤ SocStart ≤ SocMax ≤ 1. For example
        // 0.1/0.5/0.9 passes, while 0.2/0.1/0.9 fails and names the unit, or its Id when it has no
        // name.
        foreach (var einheit in Flotte.Einheiten)
            if (!double.IsFinite(einheit.SocMin) || !double.IsFinite(einheit.SocStart) || !double.IsFinite(einheit.SocMax)
                || einheit.SocMin < 0 || einheit.SocMin > einheit.SocStart || einheit.SocStart > einheit.SocMax || einheit.SocMax > 1)
                f.Add(string.Format(Kultur, FLOTTE_DLG_PRUEF_SOC, string.IsNullOrWhiteSpace(einheit.Name) ? einheit.Id : einheit.Name));
        var suchmethode = Suchmethode;
        // Search-specific checks run only when a search method is active. The capacity and power
        // ranges are only checked for HookeJeeves.
        if (suchmethode != FlottenSuchmethode.Keine)
        {
            // Candidate-count result: its findings and its validity but inadmissibility each add
            // their own message.
            var kandidaten = FlottenOptimierer.Kandidatenzahl(Flotte);
            if (kandidaten.Befund == FlottenSuchbefund.HilfsdateiKulturfehler) f.Add(FLOTTE_OPT_ABHILFE);
            if (kandidaten.Befund == FlottenSuchbefund.KeineGeraeteVorhanden) f.Add(FLOTTE_OPT_KEINE_GERAETE);
            if (kandidaten.Gueltig && !kandidaten.Zulaessig) f.Add(FLOTTE_OPT_RASTER_ZUVIEL);
            foreach (var achse in Flotte.Auslegung.Achsen.Where(x => x.Aktiv))
            {
                var name = string.IsNullOrWhiteSpace(achse.Vorlage.Name) ? achse.Vorlage.Id : achse.Vorlage.Name;
                // For example, a count range of 3 to 3 is accepted, while 2 to 1 or a start of -1
                // names the axis.
                if (achse.AnzahlVon < 0 || achse.AnzahlBis < achse.AnzahlVon) f.Add(string.Format(Kultur, FLOTTE_DLG_PRUEF_ANZAHL, name));
                if (suchmethode == FlottenSuchmethode.HookeJeeves)
                {
                    if (UngueltigerBereich(achse.KapazitaetVonKWh, achse.KapazitaetBisKWh)) f.Add(string.Format(Kultur, FLOTTE_DLG_PRUEF_KAPAZITAET, name));
                    if (UngueltigerBereich(achse.LeistungVonKw, achse.LeistungBisKw)) f.Add(string.Format(Kultur, FLOTTE_DLG_PRUEF_LEISTUNG, name));
                }
            }
        }
        return string.Join(" ", f);
    }

    /// <summary>
    /// For example, 0 to 100 is invalid because the start must be positive; 50 to 50 is valid, and
    /// so is 20 to 80.
    /// </summary>
    private static bool UngueltigerBereich(double von, double bis) =>
        !double.IsFinite(von) || !double.IsFinite(bis) || von <= 0 || bis < von;

    /// <summary>Übernimmt den Vorschlag als Peakziel; bei adaptivem Peakziel und Vorschlag aus der Reihe dessen Tagesminimum-Maximum.</summary>
    private void PeakVorschlagUebernehmen()
    {
        // For example, with adaptive peak on and a series-based suggestion, the series' maximum
        // daily minimum becomes the target; otherwise the suggested peak target is used.
        if (_peakVorschlag is null) return;
        Flotte.Optionen.WirtschaftlicherPeakZielwertKw = Flotte.Optionen.PeakZielAdaptiv && _peakVorschlag.AusReihe
            ? _peakVorschlag.TagesminimumMaxKw
            : _peakVorschlag.PeakZielKw;
        Geaendert();
    }

    /// <summary>Zeigt im Banner, warum das Peakziel nicht bestimmt werden kann.</summary>
    private void PeakZielVerweigert()
    {
        _meldungErfolg = false;
        _meldung = PeakGesperrtText;
    }

    /// <summary>Bestimmt das Peakziel; bei planender Betriebsführung gesperrt. Das Ergebnis wird danach in einer Rückfrage angeboten.</summary>
    private async Task PeakZielBestimmen()
    {
        // Ignored while a job runs or without a service. A planning operating goal only shows the
        // refusal banner.
        if (_laeuft || Dienste?.PeakZielBestimmen is null) return;
        if (FlottenPlanerLage.IstPlanend(Flotte.Optionen.Betriebsziel)) { PeakZielVerweigert(); return; }
        _laeuft = true;
        _fehler = "";
        _meldung = "";
        _anteil = null;
        _fortschritt = PeakTitelText;
        try
        {
            // The result is stored both as the pending question, which opens the dialog, and as
            // the preview for the result view. Errors land in _fehler and leave both unchanged.
            var ergebnis = await Dienste.PeakZielBestimmen(_eingaben.Kopie(), Melden);
            _peakErgebnis = ergebnis;
            _peakVorausschau = ergebnis;
        }
        catch (Exception ex) { _fehler = ex.Message; }
        finally { _laeuft = false; }
    }

    /// <summary>
    /// Numbers use one optional decimal in the session culture; for example 12.34 gives "12.3" and
    /// 12.0 gives "12".
    /// </summary>
    private string PeakFrageText =>
        _peakErgebnis is null ? "" : string.Format(Kultur, PeakFrageFormat,
            _peakErgebnis.PeakZielKw.ToString("0.#", Kultur),
            _peakErgebnis.VerbleibendeSpitzeKw.ToString("0.#", Kultur),
            _peakErgebnis.Laeufe.ToString(Kultur));

    /// <summary>
    /// The pending result is cleared before anything else, so the dialog closes on any answer. Only
    /// a clear yes applies the value.
    /// </summary>
    private void PeakBeantwortet(bool? antwort)
    {
        var ergebnis = _peakErgebnis;
        _peakErgebnis = null;
        if (antwort != true || ergebnis is null) return;
        Flotte.Optionen.WirtschaftlicherPeakZielwertKw = ergebnis.PeakZielKw;
        _schritt = SCHRITT_BETRIEB;
        // Geaendert clears _meldung, so the success banner with the derivation has to be set after
        // it.
        Geaendert();
        _meldungErfolg = true;
        _meldung = ergebnis.Herleitung;
    }

    /// <summary>Erlaubt die Netzladung.</summary>
    private void NetzladungErlauben()
    {
        // Change callback from the diagnosis banner; it is recorded like any edit.
        Flotte.Optionen.NetzladungErlaubt = true;
        Geaendert();
    }

    /// <summary>
    /// Unlike SchrittGewaehlt this skips the thorough check and only refreshes the peak suggestion.
    /// </summary>
    private void ZurBetriebsfuehrung()
    {
        _schritt = SCHRITT_BETRIEB;
        PeakVorschlagHolen();
    }

    private void IdealwissenSetzen()
    {
        // Switches the forecast kind to project data and records the change.
        Flotte.Optionen.PrognoseArt = PrognoseArt.Projektdaten;
        Geaendert();
    }

    /// <summary>Schaltet die gerechnete Flotte als Projektflotte ein; nicht bei veraltetem Ergebnis.</summary>
    private async Task ProjektflotteUebernehmen()
    {
        // Refused for a stale or missing result or without a service. A non-empty answer is shown
        // as an error and keeps the project state.
        if (_veraltet || _flottenErgebnis is null || Dienste?.ProjektflotteAktivieren is null) return;
        try
        {
            var fehler = await Dienste.ProjektflotteAktivieren(_flottenErgebnis);
            if (fehler.Length > 0) { _fehler = fehler; return; }
            _projektAktiv = true;
            _meldungErfolg = true;
            _meldung = FLOTTE_DLG_MSG_AKTIVIERT;
        }
        catch (Exception ex) { _fehler = ex.Message; }
    }

    /// <summary>Schaltet die Projektflotte aus; die Konfiguration bleibt im Blatt.</summary>
    private async Task ProjektflotteDeaktivieren()
    {
        // The project flag is cleared only when the service reports no error.
        if (Dienste?.ProjektflotteDeaktivieren is null) return;
        try
        {
            var fehler = await Dienste.ProjektflotteDeaktivieren();
            if (fehler.Length > 0) { _fehler = fehler; return; }
            _projektAktiv = false;
            _meldungErfolg = true;
            _meldung = FLOTTE_DLG_MSG_DEAKTIVIERT;
        }
        catch (Exception ex) { _fehler = ex.Message; }
    }

    /// <summary>Übernimmt die beste Variante über den Dienst, setzt sie ins Blatt und schaltet die Projektflotte ein.</summary>
    private async Task BesteVarianteUebernehmen()
    {
        // The service goes first; the sheet changes only after it succeeds. Unsaved is cleared
        // after FlotteSetzen because Geaendert inside it had set the flag again.
        var beste = _flottenErgebnis?.Auslegung?.BesteKonfiguration;
        if (_veraltet || _laeuft || beste is null || Dienste?.BesteVarianteUebernehmen is null) return;
        try
        {
            var fehler = await Dienste.BesteVarianteUebernehmen(_flottenErgebnis!);
            if (fehler.Length > 0) { _fehler = fehler; return; }
            FlotteSetzen(beste);
            _ungespeichert = false;
            _projektAktiv = true;
            _meldungErfolg = true;
            _meldung = FLOTTE_BESTE_MSG_UEBERNOMMEN;
        }
        catch (Exception ex) { _fehler = ex.Message; }
    }

    /// <summary>Setzt die beste Konfiguration ins Blatt, speichert, wo möglich, und wechselt zum Speicherschritt.</summary>
    private async Task BesteFlotteUebernehmen()
    {
        // The best configuration goes into the sheet before saving. A failed save leaves it there
        // with an error and stays on the step; without a save service the page simply switches to
        // the fleet step.
        if (_veraltet || _flottenErgebnis?.Auslegung?.BesteKonfiguration is null) return;
        FlotteSetzen(_flottenErgebnis.Auslegung.BesteKonfiguration);
        try
        {
            if (Dienste?.EinstellungenSpeichern is not null)
            {
                var fehler = await EinstellungenSichern(_eingaben);
                if (fehler.Length > 0) { _fehler = fehler; return; }
            }
            _schritt = SCHRITT_SPEICHER;
        }
        catch (Exception ex) { _fehler = ex.Message; }
    }

    /// <summary>
    /// The adopted fleet becomes a fixed fleet: axes cleared, method Keine and size optimisation
    /// off, so Suchmethode reports Keine. Geaendert then marks the existing result stale.
    /// </summary>
    private void FlotteSetzen(FlottenStudieKonfiguration konfiguration)
    {
        Auslegung.Flotte = SpeicherAuslegungKopie.Von(konfiguration);
        Auslegung.Flotte.Auslegung.Achsen.Clear();
        Auslegung.Flotte.Auslegung.Suchmethode = FlottenSuchmethode.Keine;
        Auslegung.FlottenGroessenOptimieren = false;
        Geaendert();
    }

    /// <summary>Anzahl der Einheiten des gerechneten Ergebnisses, sonst die der Flotte.</summary>
    private int Einheitenzahl =>
        _flottenErgebnis?.Konfiguration?.Einheiten?.Count ?? Flotte.Einheiten.Count;

    /// <summary>Übernimmt einen Kandidaten; bei ungespeichertem Entwurf erst nach Rückfrage.</summary>
    private Task KandidatUebernehmen(FlottenKandidatZusammenfassung kandidat)
    {
        // A candidate is ignored while a job runs. With an unsaved draft it is parked in
        // _kandidat, which opens the question; otherwise it is applied at once.
        if (_laeuft || kandidat is null) return Task.CompletedTask;
        if (_ungespeichert) { _kandidat = kandidat; return Task.CompletedTask; }
        return KandidatAnwenden(kandidat);
    }

    /// <summary>Antwort der Kandidaten-Rückfrage: erst speichern und übernehmen, ohne Speichern übernehmen oder abbrechen.</summary>
    private async Task KandidatBeantwortet(bool? antwort)
    {
        // Null is Cancel. True saves first and stops with an error if saving fails; false applies
        // the candidate without saving.
        var kandidat = _kandidat;
        _kandidat = null;
        if (antwort is null || kandidat is null) return;
        if (antwort == true)
        {
            var fehler = await EinstellungenSichern(_eingaben);
            if (fehler.Length > 0) { _fehler = fehler; return; }
        }
        await KandidatAnwenden(kandidat);
    }

    /// <summary>
    /// For a count-based run with counts present, only the axis ranges are fixed. Otherwise a full
    /// configuration is built from the result and set as a fixed fleet, and a null configuration
    /// changes nothing.
    /// </summary>
    private Task KandidatAnwenden(FlottenKandidatZusammenfassung kandidat)
    {
        try
        {
            if (_laufMethode == FlottenSuchmethode.Stueckzahlen)
            {
                var zahlen = kandidat.Stueckzahlen;
                if (zahlen is not null && zahlen.Count > 0)
                {
                    // FlotteGeschrieben clears _meldung, so the candidate banner is set after it.
                    StueckzahlenUebernehmen(zahlen);
                    _schritt = SCHRITT_SPEICHER;
                    _meldungErfolg = true;
                    _meldung = string.Format(Kultur, KandidatBannerFormat, kandidat.KandidatId);
                    return Task.CompletedTask;
                }
            }
            var konfiguration = SpeicherFlottenAnzeigeCtrl.KandidatKonfiguration(_flottenErgebnis?.Auslegung, Flotte, kandidat);
            if (konfiguration is null) return Task.CompletedTask;
            FlotteSetzen(konfiguration);
            _schritt = SCHRITT_SPEICHER;
            _meldungErfolg = true;
            _meldung = string.Format(Kultur, KandidatBannerFormat, kandidat.KandidatId);
        }
        catch (Exception ex) { _fehler = ex.Message; }
        return Task.CompletedTask;
    }

    /// <summary>Setzt die Stückzahlen je aktiver Achse als festen Bereich.</summary>
    private void StueckzahlenUebernehmen(IReadOnlyList<int> zahlen)
    {
        // Counts pair with active axes by position, and extras on either side are ignored. For
        // example, active axes A, B, C with counts 2, 0 give A 2..2 and B 0..0, while C keeps its
        // range.
        var achsen = Flotte.Auslegung.Achsen.Where(a => a.Aktiv).ToList();
        for (var i = 0; i < achsen.Count && i < zahlen.Count; i++)
        {
            achsen[i].AnzahlVon = zahlen[i];
            achsen[i].AnzahlBis = zahlen[i];
        }
        FlotteGeschrieben();
    }

    /// <summary>
    /// Without a result nothing is written; otherwise the comparison table goes through
    /// CsvSchreiben.
    /// </summary>
    private Task KandidatenCsv()
    {
        return _flottenErgebnis is null
            ? Task.CompletedTask
            : CsvSchreiben(SpeicherFlottenAnzeigeCtrl.VergleichCsv(_flottenErgebnis));
    }

    /// <summary>
    /// For example, 50 kW charging and 80 kW discharging give 80 kW.
    /// </summary>
    private static double LeistungDerEinheit(FlottenEinheit einheit) =>
        Math.Max(einheit.LadeleistungKw, einheit.EntladeleistungKw);

    /// <summary>Fragt, ob Kapazität und Leistung der Einheit in die Anlage übernommen werden.</summary>
    private void AnlageUebernehmenFragen()
    {
        // Without a transfer service, while running, or without a clear plant unit, no question is
        // opened.
        if (_laeuft || Dienste?.AuslegungUebernehmen is null) return;
        var einheit = Anlageneinheit;
        if (einheit is null) return;
        _anlageFrageText = string.Format(Kultur, AnlageFrageFormat,
            einheit.KapazitaetKWh.ToString("0.#", Kultur),
            LeistungDerEinheit(einheit).ToString("0.#", Kultur));
        _anlageFrage = true;
    }

    private void AnlageBeantwortet(bool? antwort)
    {
        // The unit is looked up again, because the fleet can have changed while the question was
        // open.
        _anlageFrage = false;
        if (antwort != true || Dienste?.AuslegungUebernehmen is null) return;
        var einheit = Anlageneinheit;
        if (einheit is null) return;
        var rueckmeldung = Dienste.AuslegungUebernehmen(einheit.KapazitaetKWh, LeistungDerEinheit(einheit));
        _meldungErfolg = rueckmeldung.Erfolg;
        _meldung = rueckmeldung.Text ?? "";
    }

    /// <summary>Setzt den Leistungspreis in Eingaben und Tarif und schreibt ihn, wo möglich, zurück.</summary>
    private void LeistungspreisGesetzt(double wert)
    {
        // The price is written to both the inputs and the fleet tariff before the change is
        // recorded, and only then is it passed to the optional write-back.
        _eingaben.LeistungspreisEurProKwA = wert;
        Flotte.Tarif.LeistungspreisEuroProKw = wert;
        Geaendert();
        Dienste?.LeistungspreisSchreiben?.Invoke(wert);
    }

    private async Task CsvSchreiben(string csv)
    {
        // The export result appears as a success or hint banner; without a CSV service nothing
        // happens.
        if (Dienste?.Csv is null) return;
        var ergebnis = await Dienste.Csv(csv);
        _meldungErfolg = ergebnis.Erfolg;
        _meldung = ergebnis.Text ?? "";
    }

    /// <summary>Öffnet den Prognosendialog.</summary>
    private void PrognosenOeffnen()
    {
        // Opens the forecasts overlay, which offers both CSV imports.
        _prognosenOffen = true;
    }

    private void PrognosenSchliessen()
    {
        _prognosenOffen = false;
    }

    /// <summary>Lässt eine Datei wählen und öffnet den CSV-Dialog für Prognosen oder Jahresdaten.</summary>
    private async Task CsvOeffnen(bool prognosen)
    {
        // A cancelled choice or an empty file changes nothing. Otherwise the forecasts overlay
        // closes so the CSV dialog replaces it, and old errors are cleared.
        if (Dienste?.DateiWaehlen is null) return;
        try
        {
            var datei = await Dienste.DateiWaehlen();
            if (datei is null || datei.Inhalt.Length == 0) return;
            _csvPrognosen = prognosen;
            _csvDatei = datei;
            _prognosenOffen = false;
            _fehler = "";
        }
        catch (Exception ex) { _fehler = ex.Message; }
    }

    /// <summary>
    /// Closing the CSV dialog discards the chosen file without importing it.
    /// </summary>
    private void CsvSchliessen()
    {
        _csvDatei = null;
    }

    private void Uebernommen()
    {
        // Rebinds _eingaben to the result of Kopie() of the current draft, which now holds the
        // imported data, and records the change.
        _eingaben = _eingaben.Kopie();
        Geaendert();
    }

    /// <summary>Übernimmt die eingelesenen Snapshots samt Dateiname und CSV-Optionen.</summary>
    private Task PrognosenUebernehmen(List<FlottenPrognoseSnapshot> snapshots, SpeicherFlottenCsvOptionen optionen)
    {
        // The file name is read from _csvDatei before it is cleared; the reverse order would store
        // an empty name.
        Auslegung.FlottenPrognosen = snapshots;
        Auslegung.FlottenPrognoseDatei = _csvDatei?.Dateiname ?? "";
        Auslegung.FlottenPrognoseCsvOptionen = SpeicherAuslegungKopie.Von(optionen);
        _csvDatei = null;
        Uebernommen();
        return Task.CompletedTask;
    }

    /// <summary>Übernimmt die eingelesenen Projektjahre samt Dateiname und CSV-Optionen.</summary>
    private Task JahresdatenUebernehmen(List<FlottenProjektjahr> jahre, SpeicherFlottenCsvOptionen optionen)
    {
        // Same order as for forecasts: file name and options first, then the dialog state is
        // cleared.
        Auslegung.FlottenProjektjahre = jahre;
        Auslegung.FlottenJahresdatenDatei = _csvDatei?.Dateiname ?? "";
        Auslegung.FlottenJahresCsvOptionen = SpeicherAuslegungKopie.Von(optionen);
        _csvDatei = null;
        Uebernommen();
        return Task.CompletedTask;
    }

    /// <summary>Fragt bei ungespeichertem Entwurf nach und schließt dann die Seite.</summary>
    private async Task Verlassen()
    {
        // Only an answer other than Bleiben closes the page.
        if (await FrageVerlassen() == AssistentVerlassen.Bleiben) return;
        await Geschlossen.InvokeAsync();
    }

    public async Task<AssistentVerlassen> FrageVerlassen()
    {
        // A second call while the question is open stays. A saved draft leaves without asking.
        if (_frageOffen) return AssistentVerlassen.Bleiben;
        if (!_ungespeichert) return AssistentVerlassen.Verwerfen;
        _frageWartet = new TaskCompletionSource<bool?>();
        _frageOffen = true;
        await InvokeAsync(StateHasChanged);
        // Waits until VerlassenBeantwortet completes the task source.
        var antwort = await _frageWartet.Task;
        _frageWartet = null;
        _frageOffen = false;
        // Null means stay and false means discard. True saves, and a failed save stays with the
        // error shown.
        if (antwort is null) { await InvokeAsync(StateHasChanged); return AssistentVerlassen.Bleiben; }
        if (antwort == false) { await InvokeAsync(StateHasChanged); return AssistentVerlassen.Verwerfen; }
        var fehler = await EinstellungenSichern(_eingaben);
        if (fehler.Length > 0) { _fehler = fehler; await InvokeAsync(StateHasChanged); return AssistentVerlassen.Bleiben; }
        await InvokeAsync(StateHasChanged);
        return AssistentVerlassen.Gespeichert;
    }

    /// <summary>Beantwortet die Verlassen-Rückfrage.</summary>
    private void VerlassenBeantwortet(bool? antwort)
    {
        // TrySetResult tolerates an answer arriving when no question is waiting or one that was
        // already answered.
        _frageOffen = false;
        _frageWartet?.TrySetResult(antwort);
    }

    // ---- Darstellung ------------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Render tree with fixed sequence numbers per call site. Conditional blocks and lambdas
        // keep their own numbers, so the diff stays stable when parts appear or vanish.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-seite epos-spauslegung");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-seite-kopf epos-spauslegung-kopf");
        builder.OpenElement(4, "h1");
        builder.AddAttribute(5, "class", "epos-seite-titel");
        builder.AddContent(6, TitelText);
        builder.CloseElement();
        // The project text is drawn only when it has visible content.
        if (!string.IsNullOrWhiteSpace(ProjektText))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-spauslegung-kontext");
            builder.AddContent(9, ProjektText);
            builder.CloseElement();
        }
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-spauslegung-kopfaktionen");
        // The page's own help button appears only when the header band does not show the help
        // pill.
        if (!HilfePilleImKopfband)
        {
            builder.OpenComponent<InfoKnopf>(12);
            builder.AddComponentParameter(13, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(14, "Dialogname", Kontext.Dialogname);
            builder.AddComponentParameter(15, "Aktiv", AssistentSteht);
            builder.CloseComponent();
        }
        // Both the back button and the close cross go through Verlassen, and both are disabled
        // while a job runs.
        builder.OpenElement(16, "button");
        builder.AddAttribute(17, "type", "button");
        builder.AddAttribute(18, "class", "epos-knopf");
        builder.AddAttribute(19, "disabled", _laeuft);
        builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verlassen));
        builder.AddContent(21, ZurueckText);
        builder.CloseElement();
        builder.OpenComponent<Schliesskreuz>(23);
        builder.AddComponentParameter(24, "Geschlossen", EventCallback.Factory.Create(this, Verlassen));
        builder.AddComponentParameter(25, "Gesperrt", _laeuft);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The project-fleet banner is shown while _projektAktiv holds; its switch-off button needs
        // the deactivate service.
        if (_projektAktiv)
        {
            builder.OpenElement(26, "p");
            builder.AddAttribute(27, "role", "status");
            builder.AddAttribute(28, "class", "epos-spauslegung-projektflotte");
            builder.OpenElement(29, "strong");
            builder.AddContent(30, FLOTTE_DLG_PROJEKT_AKTIV);
            builder.CloseElement();
            builder.AddContent(31, " ");
            builder.AddContent(32, FLOTTE_DLG_PROJEKT_AKTIV_TEXT);
            if (Dienste?.ProjektflotteDeaktivieren is not null)
            {
                builder.OpenElement(33, "button");
                builder.AddAttribute(34, "type", "button");
                builder.AddAttribute(35, "class", "epos-knopf");
                builder.AddAttribute(36, "disabled", _laeuft);
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProjektflotteDeaktivieren));
                builder.AddContent(38, FLOTTE_DLG_BTN_PROJEKT_AUS);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // Pre-check findings appear as hint rows on every step.
        builder.OpenComponent<Hinweiszeilen>(39);
        builder.AddComponentParameter(40, "Hinweise", _vorpruefung);
        builder.AddComponentParameter(41, "Hilfeschluessel", HilfeSchluessel);
        builder.AddComponentParameter(42, "Dialogname", TitelText);
        builder.CloseComponent();

        // The step bar reports choices to SchrittGewaehlt and refused choices to
        // SchrittVerweigert.
        builder.OpenComponent<Ablaufleiste>(44);
        builder.AddComponentParameter(45, "Vorne", Vorne);
        builder.AddComponentParameter(46, "Hinten", Hinten);
        builder.AddComponentParameter(47, "Aktiv", _schritt);
        builder.AddComponentParameter(48, "Gewaehlt", EventCallback.Factory.Create<string>(this, SchrittGewaehlt));
        builder.AddComponentParameter(49, "Verweigert", EventCallback.Factory.Create<string>(this, SchrittVerweigert));
        builder.AddComponentParameter(50, "MitAktion", false);
        builder.AddComponentParameter(51, "Bezeichnung", AblaufText);
        builder.AddComponentParameter(52, "VeraltetText", VeraltetText);
        builder.AddComponentParameter(53, "Buendig", true);
        builder.CloseComponent();

        // Input errors appear as a warning and _fehler as an error. _meldung appears as a success
        // or plain hint depending on _meldungErfolg.
        if (Eingabefehler.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(54);
            builder.AddComponentParameter(55, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(56, "Text", Eingabefehler);
            builder.CloseComponent();
        }
        if (_fehler.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(57);
            builder.AddComponentParameter(58, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(59, "Text", _fehler);
            builder.CloseComponent();
        }
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(60);
            builder.AddComponentParameter(61, "Stufe", _meldungErfolg ? WarnStufe.Erfolg : WarnStufe.Hinweis);
            builder.AddComponentParameter(62, "Text", _meldung);
            builder.CloseComponent();
        }

        // The simulation-run prompt appears only when the host can tell that no run exists and can
        // start one.
        if (Dienste?.LaufVorhanden is not null && !Dienste.LaufVorhanden() && Dienste.Simulationslauf is not null)
        {
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "epos-spauslegung-lauf");
            builder.OpenComponent<Warnbanner>(65);
            builder.AddComponentParameter(66, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(67, "Text", KeinLaufText);
            builder.CloseComponent();
            builder.OpenElement(69, "button");
            builder.AddAttribute(70, "type", "button");
            builder.AddAttribute(71, "class", "epos-knopf");
            builder.AddAttribute(72, "disabled", _laeuft);
            builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SimulationslaufStarten));
            builder.AddContent(74, LaufStartenText);
            builder.CloseElement();
            builder.CloseElement();
        }

        // Page-level progress is hidden on the optimisation step, which has its own.
        builder.OpenComponent<Fortschritt>(75);
        builder.AddComponentParameter(76, "Sichtbar", _laeuft && !FortschrittInStation4);
        builder.AddComponentParameter(77, "Anteil", _anteil);
        builder.AddComponentParameter(78, "Text", _fortschritt);
        builder.AddComponentParameter(79, "Abbrechen", Abbruchweg);
        builder.AddComponentParameter(80, "AbbrechenText", FLOTTE_DLG_BTN_ABBRECHEN);
        builder.CloseComponent();

        // Exactly one step block is drawn, chosen by _schritt.
        builder.OpenElement(82, "div");
        builder.AddAttribute(83, "class", "epos-spauslegung-blatt");
        if (_schritt == SCHRITT_SPEICHER)
        {
            // The fleet editor edits Flotte and reports back through FlotteGeaendert. The Fassung
            // parameter lets it notice outside changes.
            builder.OpenComponent<SpeicherFlottenEditor>(84);
            builder.AddComponentParameter(85, "Wert", Flotte);
            builder.AddComponentParameter(86, "Fassung", _fassung);
            builder.AddComponentParameter(87, "WertChanged", EventCallback.Factory.Create<FlottenStudieKonfiguration>(this, FlotteGeaendert));
            builder.AddComponentParameter(88, "Aktiv", !_laeuft);
            builder.AddComponentParameter(89, "BetriebZeigen", false);
            builder.AddComponentParameter(90, "PlanerVerfuegbar", PlanerVerfuegbar);
            builder.AddComponentParameter(91, "Projektanlagen", Dienste?.Projektanlagen);
            builder.AddComponentParameter(92, "EinheitAusProjektanlage", Dienste?.EinheitAusProjektanlage);
            builder.AddComponentParameter(93, "Katalogzeilen", Dienste?.Katalogzeilen);
            builder.AddComponentParameter(94, "Katalogprofil", Dienste?.Katalogprofil);
            builder.AddComponentParameter(95, "EinheitAusKatalog", Dienste?.EinheitAusKatalog);
            builder.AddComponentParameter(96, "EinheitenUebernehmen", Dienste?.EinheitenUebernehmen);
            // A missing read-only query counts as writable.
            builder.AddComponentParameter(97, "Schreibgeschuetzt", Dienste?.Schreibgeschuetzt?.Invoke() ?? false);
            builder.AddComponentParameter(98, "ErsatzintervallVorgabeJahre", _vorgaben.ErsatzintervallVorgabeJahre);
            builder.AddComponentParameter(99, "Uebernommen", EventCallback.Factory.Create<string>(this, UebernahmeGemeldet));
            builder.CloseComponent();
        }
        else if (_schritt == SCHRITT_DATEN)
        {
            // Data step: the cost hint and input editor, then the demand-charge block, the
            // forecasts button and the economics block.
            builder.OpenElement(100, "p");
            builder.AddAttribute(101, "class", "epos-herleitung");
            builder.AddContent(102, FLOTTE_DLG_HINWEIS_KOSTENSAETZE);
            builder.CloseElement();
            builder.OpenComponent<SpeicherAuslegungEditor>(104);
            builder.AddComponentParameter(105, "Wert", _eingaben);
            builder.AddComponentParameter(106, "Fassung", _fassung);
            builder.AddComponentParameter(107, "WertChanged", EventCallback.Factory.Create<SpeicherOptimierungEingaben>(this, EingabenGeaendert));
            builder.AddComponentParameter(108, "Aktiv", !_laeuft);
            builder.AddComponentParameter(109, "Auslegungsprofile", _vorgaben.Auslegungsprofile);
            builder.AddComponentParameter(110, "Strompreisprofile", _vorgaben.Strompreisprofile);
            builder.AddComponentParameter(111, "Modulkosten", _vorgaben.Modulkosten);
            // Save routes wrap the services, or are null when the host lacks them.
            builder.AddComponentParameter(112, "EinstellungenSpeichern", SpeicherWeg);
            builder.AddComponentParameter(113, "ProfilSpeichern", ProfilWeg);
            builder.AddComponentParameter(114, "DateiWaehlen", Dienste?.DateiWaehlen);
            builder.AddComponentParameter(115, "ZeitreiheVorschau", Dienste?.ZeitreiheVorschau);
            builder.AddComponentParameter(116, "CsvSpeichern", Dienste?.CsvSpeichern);
            builder.CloseComponent();
            // The demand charge can only be written back when the host offers
            // LeistungspreisSchreiben.
            builder.OpenComponent<LeistungspreisBlock>(117);
            builder.AddComponentParameter(118, "Wert", _eingaben.LeistungspreisEurProKwA);
            builder.AddComponentParameter(119, "Aktiv", !_laeuft);
            builder.AddComponentParameter(120, "Quellen", Leistungspreisquellen);
            builder.AddComponentParameter(121, "Schreibbar", Dienste?.LeistungspreisSchreiben is not null);
            builder.AddComponentParameter(122, "Gewaehlt", EventCallback.Factory.Create<double>(this, LeistungspreisGesetzt));
            builder.CloseComponent();
            // The forecasts button needs a file picker, because both imports start with one.
            if (Dienste?.DateiWaehlen is not null)
            {
                builder.OpenElement(123, "button");
                builder.AddAttribute(124, "type", "button");
                builder.AddAttribute(125, "class", "epos-knopf");
                builder.AddAttribute(126, "disabled", _laeuft);
                builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PrognosenOeffnen));
                builder.AddContent(128, PrognosenText);
                builder.CloseElement();
            }
            builder.OpenComponent<SpeicherFlottenWirtschaftBlock>(129);
            builder.AddComponentParameter(130, "Wert", Flotte);
            builder.AddComponentParameter(131, "Aktiv", !_laeuft);
            builder.AddComponentParameter(132, "Geaendert", EventCallback.Factory.Create(this, FlotteGeschrieben));
            builder.CloseComponent();
        }
        else if (_schritt == SCHRITT_BETRIEB)
        {
            // Operation step: peak target block, then grid block. Missing delegates are passed as
            // default callbacks.
            builder.OpenComponent<PeakZielBlock>(133);
            builder.AddComponentParameter(134, "Wert", Flotte.Optionen);
            builder.AddComponentParameter(135, "Fassung", _fassung);
            builder.AddComponentParameter(136, "WertChanged", EventCallback.Factory.Create<FlottenSimulationOptionen>(this, BetriebsoptionenGeaendert));
            builder.AddComponentParameter(137, "Aktiv", !_laeuft);
            builder.AddComponentParameter(138, "PlanerVerfuegbar", PlanerVerfuegbar);
            // Distribution settings are offered only for fleets of two or more units.
            builder.AddComponentParameter(139, "VerteilungZeigen", Flotte.Einheiten.Count >= 2);
            builder.AddComponentParameter(140, "Vorschlag", _peakVorschlag);
            builder.AddComponentParameter(141, "VorschlagUebernehmen", _peakVorschlag is not null
                ? EventCallback.Factory.Create(this, PeakVorschlagUebernehmen)
                : default(EventCallback));
            builder.AddComponentParameter(142, "Bestimmen", Dienste?.PeakZielBestimmen is not null
                ? EventCallback.Factory.Create(this, PeakZielBestimmen)
                : default(EventCallback));
            builder.AddComponentParameter(143, "Verweigert", EventCallback.Factory.Create(this, PeakZielVerweigert));
            builder.AddComponentParameter(144, "VorschlagText", FLOTTE_PEAK_BTN_VORSCHLAG);
            builder.AddComponentParameter(145, "BestimmenText", FLOTTE_PEAK_BTN_BESTIMMEN);
            builder.AddComponentParameter(146, "GrundlastText", FLOTTE_PEAK_BTN_GRUNDLAST);
            builder.AddComponentParameter(147, "VorausschauText", FLOTTE_PEAK_BTN_VORAUSSCHAU);
            builder.AddComponentParameter(148, "StartwertHerleitung", FLOTTE_PEAK_STARTWERT_HERLEITUNG);
            builder.AddComponentParameter(149, "GesperrtText", FLOTTE_PEAK_GESPERRT);
            builder.AddComponentParameter(150, "NetzladungErlaubtText", FLOTTE_PEAK_NETZLADUNG_JA);
            builder.AddComponentParameter(151, "NetzladungVerbotenText", FLOTTE_PEAK_NETZLADUNG_NEIN);
            builder.CloseComponent();
            builder.OpenComponent<SpeicherFlottenNetzBlock>(152);
            builder.AddComponentParameter(153, "Wert", Flotte.Optionen);
            builder.AddComponentParameter(154, "Einheiten", Flotte.Einheiten);
            builder.AddComponentParameter(155, "Aktiv", !_laeuft);
            builder.AddComponentParameter(156, "Geaendert", EventCallback.Factory.Create(this, FlotteGeschrieben));
            builder.AddComponentParameter(157, "PrognoseHinweis", PrognoseHinweis);
            builder.AddComponentParameter(158, "ProjektEinspeisegrenzeKw", Dienste?.ProjektEinspeisegrenzeKw?.Invoke());
            builder.CloseComponent();
        }
        else if (_schritt == SCHRITT_OPTIMIERUNG)
        {
            // The optimisation block gets the lock text as RechnenGrund, so it can explain a
            // disabled calculate button.
            builder.OpenComponent<OptimierungBlock>(159);
            builder.AddComponentParameter(160, "Flotte", Flotte);
            builder.AddComponentParameter(161, "Methode", Suchmethode);
            builder.AddComponentParameter(162, "MethodeChanged", EventCallback.Factory.Create<FlottenSuchmethode>(this, SuchmethodeSetzen));
            builder.AddComponentParameter(163, "Aktiv", !_laeuft);
            builder.AddComponentParameter(164, "MethodeVerweigert", EventCallback.Factory.Create<string>(this, MethodeVerweigert));
            builder.AddComponentParameter(165, "Geaendert", EventCallback.Factory.Create(this, FlotteGeschrieben));
            builder.AddComponentParameter(166, "Geraetebestand", Dienste?.GeraetebestandAuffrischen);
            builder.AddComponentParameter(167, "Rechnen", EventCallback.Factory.Create(this, Starten));
            builder.AddComponentParameter(168, "RechnenFrei", RechnenFrei);
            builder.AddComponentParameter(169, "RechnenGrund", Laufsperre);
            builder.AddComponentParameter(170, "RechnenText", RechnenText);
            builder.AddComponentParameter(171, "Laeuft", _laeuft);
            builder.AddComponentParameter(172, "Anteil", _anteil);
            builder.AddComponentParameter(173, "Fortschrittstext", _fortschritt);
            builder.AddComponentParameter(174, "Abbrechen", Abbruchweg);
            builder.AddComponentParameter(175, "AbbrechenText", FLOTTE_DLG_BTN_ABBRECHEN);
            builder.CloseComponent();
        }
        else if (_schritt == SCHRITT_ERGEBNIS)
        {
            // Reached only when the step is selected without a result; the step bar normally locks
            // it.
            if (_flottenErgebnis is null)
            {
                builder.OpenElement(176, "p");
                builder.AddContent(177, FLOTTE_DLG_KEIN_VERGLEICH);
                builder.CloseElement();
            }
            else
            {
                // With search results the optimisation result block is shown; a plain evaluation
                // only shows a note.
                if (_flottenErgebnis.Auslegung is not null)
                {
                    builder.OpenComponent<CascadingValue<Ergebnisanzeige>>(178);
                    builder.AddComponentParameter(179, "Value", _anzeige);
                    builder.AddComponentParameter(180, "IsFixed", true);
                    builder.AddComponentParameter(181, "ChildContent", (RenderFragment)(inhalt =>
                    {
                        inhalt.OpenComponent<OptimierungsergebnisBlock>(182);
                        inhalt.AddComponentParameter(183, "Ergebnis", _flottenErgebnis.Auslegung);
                        inhalt.AddComponentParameter(184, "Flotte", Flotte);
                        inhalt.AddComponentParameter(185, "Methode", _laufMethode);
                        inhalt.AddComponentParameter(186, "Einheiten", Einheitenzahl);
                        inhalt.AddComponentParameter(187, "KandidatUebernehmen", EventCallback.Factory.Create<FlottenKandidatZusammenfassung>(this, KandidatUebernehmen));
                        inhalt.AddComponentParameter(188, "Csv", Dienste?.Csv is not null
                            ? EventCallback.Factory.Create(this, KandidatenCsv)
                            : default(EventCallback));
                        inhalt.AddComponentParameter(189, "BesteUebernehmen", Dienste?.BesteVarianteUebernehmen is not null
                            ? EventCallback.Factory.Create(this, BesteVarianteUebernehmen)
                            : default(EventCallback));
                        // Adopting the best variant is locked while the result is stale or a job
                        // runs.
                        inhalt.AddComponentParameter(190, "BesteGesperrt", _veraltet || _laeuft);
                        inhalt.AddComponentParameter(191, "BesteGesperrtGrund", FLOTTE_BESTE_GESPERRT);
                        inhalt.CloseComponent();
                    }));
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(192, "p");
                    builder.AddAttribute(193, "class", "epos-flotte-hinweis");
                    builder.AddContent(194, FLOTTE_ERG_NUR_BEWERTET);
                    builder.CloseElement();
                }

                builder.OpenComponent<Gruppenkopf>(195);
                builder.AddComponentParameter(196, "Titel", FLOTTE_ERG_SIMULATION);
                builder.CloseComponent();

                // The diagnosis banner offers follow-up actions: determine peak, allow grid
                // charging, go to operation, set ideal knowledge.
                builder.OpenComponent<FlottenDiagnosebanner>(197);
                builder.AddComponentParameter(198, "Diagnose", _flottenErgebnis.Studie?.Variante?.Diagnose);
                builder.AddComponentParameter(199, "Hinweise", _flottenErgebnis.Pruefhinweise);
                builder.AddComponentParameter(200, "NetzladungSchonErlaubt", Flotte.Optionen.NetzladungErlaubt);
                builder.AddComponentParameter(201, "Gesperrt", _laeuft);
                builder.AddComponentParameter(202, "PeakZielBestimmen", Dienste?.PeakZielBestimmen is not null
                    ? EventCallback.Factory.Create(this, PeakZielBestimmen)
                    : default(EventCallback));
                builder.AddComponentParameter(203, "NetzladungErlauben", EventCallback.Factory.Create(this, NetzladungErlauben));
                builder.AddComponentParameter(204, "ZurBetriebsfuehrung", EventCallback.Factory.Create(this, ZurBetriebsfuehrung));
                builder.AddComponentParameter(205, "IdealwissenSetzen", EventCallback.Factory.Create(this, IdealwissenSetzen));
                builder.AddComponentParameter(206, "ArbeitslosText", ArbeitslosText);
                builder.AddComponentParameter(207, "HinweiseText", HinweiseText);
                builder.AddComponentParameter(208, "Hilfeschluessel", HilfeSchluessel);
                builder.AddComponentParameter(209, "Dialogname", TitelText);
                builder.AddComponentParameter(210, "PeakZielText", PeakBestimmenText);
                builder.AddComponentParameter(211, "NetzladungText", NetzladungText);
                builder.AddComponentParameter(212, "BetriebsfuehrungText", ZuBetriebText);
                builder.AddComponentParameter(213, "IdealwissenText", IdealwissenText);
                builder.CloseComponent();

                // Names the best candidate when the search produced one.
                var bester = _flottenErgebnis.Auslegung?.BesterKandidat;
                if (bester is not null)
                {
                    builder.OpenElement(214, "p");
                    builder.AddAttribute(215, "class", "epos-flotte-hinweis");
                    builder.AddContent(216, string.Format(Kultur, ErgebnisKandidatFormat, bester.KandidatId));
                    builder.CloseElement();
                }

                // The simulation result view gets the stale flag and the peak-target preview.
                builder.OpenComponent<CascadingValue<Ergebnisanzeige>>(217);
                builder.AddComponentParameter(218, "Value", _anzeige);
                builder.AddComponentParameter(219, "IsFixed", true);
                builder.AddComponentParameter(220, "ChildContent", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<SpeicherFlottenErgebnisAnsicht>(221);
                    inhalt.AddComponentParameter(222, "Ergebnis", _flottenErgebnis);
                    inhalt.AddComponentParameter(223, "Veraltet", _veraltet);
                    inhalt.AddComponentParameter(224, "VorausschauPeakZielKw", _peakVorausschau?.PeakZielKw);
                    inhalt.AddComponentParameter(225, "Csv", Dienste?.Csv is not null
                        ? EventCallback.Factory.Create<string>(this, CsvSchreiben)
                        : default(EventCallback<string>));
                    inhalt.AddComponentParameter(226, "BetriebsfuehrungAendern", EventCallback.Factory.Create(this, ZurBetriebsfuehrung));
                    inhalt.AddComponentParameter(227, "FarbeSetzen", Dienste?.FarbeSetzen);
                    inhalt.AddComponentParameter(228, "FarbeZuruecksetzen", Dienste?.FarbeZuruecksetzen);
                    inhalt.CloseComponent();
                }));
                builder.CloseComponent();

                builder.OpenElement(229, "div");
                builder.AddAttribute(230, "class", "epos-simerg-fuss");
                // The project button needs the service, a permissible variant and at least one
                // unit.
                if (Dienste?.ProjektflotteAktivieren is not null
                    && (_flottenErgebnis.Studie?.Variante.Zulaessig ?? false) && _flottenErgebnis.Konfiguration.Einheiten.Count > 0)
                {
                    builder.OpenElement(231, "button");
                    builder.AddAttribute(232, "type", "button");
                    builder.AddAttribute(233, "class", "epos-knopf");
                    builder.AddAttribute(234, "disabled", _veraltet || _laeuft);
                    builder.AddAttribute(235, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProjektflotteUebernehmen));
                    builder.AddContent(236, FLOTTE_DLG_BTN_PROJEKT_AN);
                    builder.CloseElement();
                }
                // The best-fleet button is hidden when there is no best configuration or the null
                // variant won.
                if (_flottenErgebnis.Auslegung?.BesteKonfiguration is not null && !_flottenErgebnis.Auslegung.NullvarianteGewonnen)
                {
                    builder.OpenElement(237, "button");
                    builder.AddAttribute(238, "type", "button");
                    builder.AddAttribute(239, "class", "epos-knopf");
                    builder.AddAttribute(240, "disabled", _veraltet || _laeuft);
                    builder.AddAttribute(241, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BesteFlotteUebernehmen));
                    builder.AddContent(242, FLOTTE_DLG_BTN_BESTE);
                    builder.CloseElement();
                }
                // The plant transfer needs the service and a clear plant unit, see Anlageneinheit.
                if (Dienste?.AuslegungUebernehmen is not null && Anlageneinheit is not null)
                {
                    builder.OpenElement(243, "button");
                    builder.AddAttribute(244, "type", "button");
                    builder.AddAttribute(245, "class", "epos-knopf");
                    builder.AddAttribute(246, "disabled", _laeuft);
                    builder.AddAttribute(247, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AnlageUebernehmenFragen));
                    builder.AddContent(248, AnlageBtnText);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        // The CSV overlay opens while a file is chosen. Its options follow the import mode, and
        // the two callbacks write the data into Auslegung.
        if (_csvDatei is not null)
        {
            builder.OpenComponent<Ueberlagerung>(249);
            builder.AddComponentParameter(250, "Offen", true);
            builder.AddComponentParameter(251, "Titel", _csvDatei.Dateiname);
            builder.AddComponentParameter(252, "Zusatzklasse", "epos-ueberlagerung--breit");
            builder.AddComponentParameter(253, "Geschlossen", EventCallback.Factory.Create(this, CsvSchliessen));
            builder.AddComponentParameter(254, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<SpeicherFlottenCsvDialog>(255);
                inhalt.AddComponentParameter(256, "Datei", _csvDatei);
                inhalt.AddComponentParameter(257, "Prognosen", _csvPrognosen);
                inhalt.AddComponentParameter(258, "Optionen", _csvPrognosen ? Auslegung.FlottenPrognoseCsvOptionen : Auslegung.FlottenJahresCsvOptionen);
                inhalt.AddComponentParameter(259, "PrognosenUebernommen", (Func<List<FlottenPrognoseSnapshot>, SpeicherFlottenCsvOptionen, Task>)PrognosenUebernehmen);
                inhalt.AddComponentParameter(260, "JahresdatenUebernommen", (Func<List<FlottenProjektjahr>, SpeicherFlottenCsvOptionen, Task>)JahresdatenUebernehmen);
                inhalt.AddComponentParameter(261, "Geschlossen", EventCallback.Factory.Create(this, CsvSchliessen));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // The forecasts overlay lists both imports with their file name and count. The table shows
        // at most the first 20 snapshots, with times in the "u" universal sortable format.
        if (_prognosenOffen)
        {
            builder.OpenComponent<Ueberlagerung>(262);
            builder.AddComponentParameter(263, "Offen", true);
            builder.AddComponentParameter(264, "Titel", PrognosenTitelText);
            builder.AddComponentParameter(265, "Zusatzklasse", "epos-ueberlagerung--breit");
            builder.AddComponentParameter(266, "Geschlossen", EventCallback.Factory.Create(this, PrognosenSchliessen));
            builder.AddComponentParameter(267, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenElement(268, "div");
                inhalt.AddAttribute(269, "class", "epos-flotte-prognosen");
                inhalt.OpenElement(270, "p");
                inhalt.AddContent(271, FLOTTE_DLG_PROG_IDEALWISSEN);
                inhalt.CloseElement();
                inhalt.OpenElement(273, "p");
                inhalt.AddContent(274, FLOTTE_DLG_PROG_ARCHIV);
                inhalt.CloseElement();
                inhalt.OpenElement(276, "button");
                inhalt.AddAttribute(277, "type", "button");
                inhalt.AddAttribute(278, "class", "epos-knopf");
                inhalt.AddAttribute(279, "disabled", _laeuft || Dienste?.DateiWaehlen is null);
                inhalt.AddAttribute(280, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CsvOeffnen(true)));
                inhalt.AddContent(281, FLOTTE_DLG_BTN_PROGNOSE_CSV);
                inhalt.CloseElement();
                inhalt.OpenElement(283, "p");
                inhalt.AddContent(284, string.Format(Kultur, FLOTTE_DLG_PROG_SNAPSHOTS, Auslegung.FlottenPrognoseDatei, Auslegung.FlottenPrognosen.Count));
                inhalt.CloseElement();
                inhalt.OpenElement(286, "p");
                inhalt.AddContent(287, FLOTTE_DLG_PROG_JAHRE);
                inhalt.CloseElement();
                inhalt.OpenElement(289, "button");
                inhalt.AddAttribute(290, "type", "button");
                inhalt.AddAttribute(291, "class", "epos-knopf");
                inhalt.AddAttribute(292, "disabled", _laeuft || Dienste?.DateiWaehlen is null);
                inhalt.AddAttribute(293, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CsvOeffnen(false)));
                inhalt.AddContent(294, FLOTTE_DLG_BTN_JAHRE_CSV);
                inhalt.CloseElement();
                inhalt.OpenElement(296, "p");
                inhalt.AddContent(297, string.Format(Kultur, FLOTTE_DLG_PROG_JAHRESREIHEN, Auslegung.FlottenJahresdatenDatei, Auslegung.FlottenProjektjahre.Count));
                inhalt.CloseElement();
                if (Auslegung.FlottenPrognosen.Count > 0)
                {
                    inhalt.OpenElement(298, "div");
                    inhalt.AddAttribute(299, "class", "epos-raster-huelle");
                    inhalt.OpenElement(300, "table");
                    inhalt.AddAttribute(301, "class", "epos-tabelle");
                    inhalt.OpenElement(302, "thead");
                    inhalt.OpenElement(303, "tr");
                    inhalt.OpenElement(304, "th");
                    inhalt.AddContent(305, FLOTTE_DLG_PROG_SP_SNAPSHOT);
                    inhalt.CloseElement();
                    inhalt.OpenElement(307, "th");
                    inhalt.AddContent(308, FLOTTE_DLG_PROG_SP_BEKANNT);
                    inhalt.CloseElement();
                    inhalt.OpenElement(310, "th");
                    inhalt.AddContent(311, FLOTTE_DLG_PROG_SP_ENTSCHEIDUNG);
                    inhalt.CloseElement();
                    inhalt.OpenElement(313, "th");
                    inhalt.AddContent(314, FLOTTE_DLG_PROG_SP_INTERVALLE);
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.OpenElement(316, "tbody");
                    foreach (var snapshot in Auslegung.FlottenPrognosen.Take(20))
                    {
                        inhalt.OpenElement(317, "tr");
                        inhalt.OpenElement(318, "td");
                        inhalt.AddContent(319, snapshot.Id);
                        inhalt.CloseElement();
                        inhalt.OpenElement(321, "td");
                        inhalt.AddContent(322, snapshot.BekanntSeit.ToString("u"));
                        inhalt.CloseElement();
                        inhalt.OpenElement(324, "td");
                        inhalt.AddContent(325, snapshot.Entscheidungszeitpunkt.ToString("u"));
                        inhalt.CloseElement();
                        inhalt.OpenElement(327, "td");
                        inhalt.AddContent(328, snapshot.Intervalle.Count);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                }
                inhalt.CloseElement();
            }));
            builder.CloseComponent();
        }

        // Leave question with three answers: Speichern maps to true, Verwerfen to false and
        // Bleiben to null.
        builder.OpenComponent<Rueckfrage>(329);
        builder.AddComponentParameter(330, "Offen", _frageOffen);
        builder.AddComponentParameter(331, "TitelText", VerlassenTitelText);
        builder.AddComponentParameter(332, "Frage", VerlassenFrageText);
        builder.AddComponentParameter(333, "MitAbbrechen", true);
        builder.AddComponentParameter(334, "JaText", SpeichernText);
        builder.AddComponentParameter(335, "NeinText", VerwerfenText);
        builder.AddComponentParameter(336, "AbbrechenText", BleibenText);
        builder.AddComponentParameter(337, "Beantwortet", EventCallback.Factory.Create<bool?>(this, VerlassenBeantwortet));
        builder.CloseComponent();

        // Candidate question, open while a candidate waits; same three answers as the leave
        // question.
        builder.OpenComponent<Rueckfrage>(339);
        builder.AddComponentParameter(340, "Offen", _kandidat is not null);
        builder.AddComponentParameter(341, "TitelText", KandidatTitelText);
        builder.AddComponentParameter(342, "Frage", KandidatFrageText);
        builder.AddComponentParameter(343, "MitAbbrechen", true);
        builder.AddComponentParameter(344, "JaText", SpeichernText);
        builder.AddComponentParameter(345, "NeinText", VerwerfenText);
        builder.AddComponentParameter(346, "AbbrechenText", BleibenText);
        builder.AddComponentParameter(347, "Beantwortet", EventCallback.Factory.Create<bool?>(this, KandidatBeantwortet));
        builder.CloseComponent();

        // Peak question without a cancel option, open while a peak result is pending.
        builder.OpenComponent<Rueckfrage>(349);
        builder.AddComponentParameter(350, "Offen", _peakErgebnis is not null);
        builder.AddComponentParameter(351, "TitelText", PeakTitelText);
        builder.AddComponentParameter(352, "Frage", PeakFrageText);
        builder.AddComponentParameter(353, "Beantwortet", EventCallback.Factory.Create<bool?>(this, PeakBeantwortet));
        builder.CloseComponent();

        // Plant-transfer question, with the text prepared by AnlageUebernehmenFragen.
        builder.OpenComponent<Rueckfrage>(355);
        builder.AddComponentParameter(356, "Offen", _anlageFrage);
        builder.AddComponentParameter(357, "TitelText", TitelText);
        builder.AddComponentParameter(358, "Frage", _anlageFrageText);
        builder.AddComponentParameter(359, "Beantwortet", EventCallback.Factory.Create<bool?>(this, AnlageBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }
}
