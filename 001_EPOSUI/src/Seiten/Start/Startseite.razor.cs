/*
 * Renders the start page of the planning interface as a Blazor component whose render tree is
 * built by hand: a header with the climate region picker and the project selector, a message
 * banner, a tab bar with one sheet per work step, and a back/next footer. All data comes in
 * through delegate parameters, which Laden calls to refresh the cached fields. Laden runs on
 * start, when the shared page state raises Geaendert, when the project id parameter no longer
 * matches the cached selection, and after the page's own actions. The active tab lives in _reiter.
 * Without an open project Laden forces it back to the project tab, and Reiterwunsch and Marke can
 * move it only when their value changes. OnInitialized subscribes to the page state and creates
 * the Form_Start mask registration, and Dispose releases both.
 */
namespace EPOS.UI.Seiten.Start;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using EPOS.UI.Standards;
using WindowsFormsApplication1;
using KERN = WindowsFormsApplication1.MyResource.Resource;
using static WindowsFormsApplication1.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using KiKern;

/// <summary>
/// Implements IDisposable so that the event subscription taken in OnInitialized and the mask
/// registration are released when the renderer disposes the component.
/// </summary>
public class Startseite : ComponentBase, IDisposable
{
    /// <summary>
    /// Its Geaendert event triggers BeiZustand. It is also passed to the reports sheet unless
    /// BerichteGaben already carries a Zustand entry.
    /// </summary>
    [Parameter] public SeitenZustand? Zustand { get; set; }
    /// <summary>
    /// Tiles for all tabs in one list; KachelnVon splits them by each tile's Reiter key.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<StartKachel>>? Kacheln { get; set; }
    [Parameter] public Action<string>? Geklickt { get; set; }
    /// <summary>
    /// Option rows of the project selector; each Id becomes an option value and is compared against
    /// ProjektId in BeiVariante.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<(int Id, string Name)>>? Varianten { get; set; }
    /// <summary>
    /// A value above zero counts as an open project. It is invoked afresh on every ProjektOffen
    /// read, so it runs many times per render.
    /// </summary>
    [Parameter] public Func<int>? ProjektId { get; set; }
    /// <summary>
    /// Receives an id only when it is positive and differs from the currently open project id.
    /// </summary>
    [Parameter] public Action<int>? VarianteGewaehlt { get; set; }
    /// <summary>
    /// When set and a project is open, the selector gets an extra action row with the value
    /// AKTION_ANLEGEN.
    /// </summary>
    [Parameter] public Action? VarianteAnlegen { get; set; }
    [Parameter] public string VarianteAnlegenText { get; set; } = "➕ Neue Variante anlegen…";
    [Parameter] public Action? VarianteUmbenennen { get; set; }
    [Parameter] public string VarianteUmbenennenText { get; set; } = "✏\uFE0F Variante umbenennen…";
    /// <summary>
    /// Called with the current project id; only a true result lets the rename row appear, and a
    /// null delegate counts as false.
    /// </summary>
    [Parameter] public Func<int, bool>? IstVariante { get; set; }
    [Parameter] public Func<IReadOnlyList<(int Id, string Name)>>? Klimaregionen { get; set; }
    [Parameter] public Func<int>? KlimaregionId { get; set; }
    /// <summary>
    /// Receives the selected region id, which is 0 when nothing is chosen. A true error flag turns
    /// the banner into a warning and shows the text in the save marker.
    /// </summary>
    [Parameter] public Func<int, (bool Fehler, string Text)>? KlimaSpeichern { get; set; }
    /// <summary>
    /// Its result is cached in _klimaherkunft by Laden and turned into the provenance line by
    /// Herkunftszeile.
    /// </summary>
    [Parameter] public Func<KlimaHerkunftGaben?>? KlimaHerkunft { get; set; }
    /// <summary>
    /// A null result on entering the simulation tab sends the user back to the project tab with
    /// KeineKlimaregionText.
    /// </summary>
    [Parameter] public Func<Zusammenfassung?>? Bericht { get; set; }
    /// <summary>
    /// Converted into the simulation sheet's services by SimulationAnsichtDienste.Aus. Null
    /// delegates pass null into that conversion.
    /// </summary>
    [Parameter] public Func<IReadOnlyDictionary<string, object>>? SimulationGaben { get; set; }
    [Parameter] public Action<bool>? SolarartGewaehlt { get; set; }
    [Parameter] public Action<bool>? PvartGewaehlt { get; set; }
    [Parameter] public IReadOnlyDictionary<string, object>? BerichteGaben { get; set; }
    /// <summary>
    /// Read only in BeiZustand; a non-empty result shows as a success banner that lasts three
    /// seconds.
    /// </summary>
    [Parameter] public Func<string>? Kurzhinweis { get; set; }
    /// <summary>
    /// Read only in BeiZustand after Kurzhinweis, so a non-empty error replaces the hint in the
    /// single message slot.
    /// </summary>
    [Parameter] public Func<string>? Fehlerhinweis { get; set; }
    /// <summary>
    /// Forwarded unchanged to the Warnbanner as its Uhr parameter.
    /// </summary>
    [Parameter] public Func<TimeSpan, CancellationToken, Task>? Uhr { get; set; }
    /// <summary>
    /// Passed unchanged to the producer sheet.
    /// </summary>
    [Parameter] public Func<KuehlungKachelDaten>? Kuehlung { get; set; }
    /// <summary>
    /// Passed unchanged to the cooling demand sheet.
    /// </summary>
    [Parameter] public Func<GebaeudekuehlungDaten>? Gebaeudekuehlung { get; set; }

    /// <summary>Die Marke des Aufrufs — leer ohne. Gehört sie zur Startseite, öffnet sie
    /// bei offenem Projekt den Simulationsreiter auf seinem gewählten Blatt.</summary>
    [Parameter] public string Marke { get; set; } = "";

    /// <summary>Der gewünschte Reiter. Er greift nur, wenn er zu den Reitern der Startseite
    /// gehört und ohne offenes Projekt nur für den Projektreiter.</summary>
    [Parameter] public string Reiterwunsch { get; set; } = "";

    // Die Gattung im Kopfband und sein Ein-/Ausschalter.
    [Parameter] public string GattungText { get; set; } = "Energieplanungs-Software";
    /// <summary>
    /// False drops only the brand block; the header element and its boxes are still rendered.
    /// </summary>
    [Parameter] public bool KopfbandZeigen { get; set; } = true;

    // Die Projektwahl als Auswahlfeld mit Statuszeichen vorn; anlegen und umbenennen
    // stehen als Aktionszeilen im selben Feld.
    [Parameter] public string ProjektLabelText { get; set; } = "Projekt:";

    /// <summary>Der Satz im leeren Auswahlfeld.</summary>
    [Parameter] public string PlatzhalterText { get; set; } = "Bitte auswählen!";
    [Parameter] public string KlimaLabelText { get; set; } = "Klimaregion auswählen:";
    [Parameter] public string KlimaRegionText { get; set; } = "Region auswählen";
    [Parameter] public string KlimaPlatzhalterText { get; set; } = "Bitte zuerst ein Projekt auswählen.";
    [Parameter] public string KlimaHinweisText { get; set; } = "Gilt für alle Berechnungen im Projekt";
    [Parameter] public string KlimaSpeichernText { get; set; } = "Speichern";
    /// <summary>
    /// Format with four placeholders, handed together with the short two-placeholder form to
    /// KlimaHerkunftGaben.Zeile, which picks between them.
    /// </summary>
    [Parameter] public string KlimaHerkunftText { get; set; } = "Klimadaten: {0} · {1} · {2} · Import {3}";
    [Parameter] public string KlimaHerkunftKurzText { get; set; } = "Klimadaten: {0} · {1}";
    /// <summary>Die Statuszeichen vor der Projektwahl: offenes Projekt und kein Projekt.</summary>
    [Parameter] public string StatusOffenText { get; set; } = "✔";
    [Parameter] public string StatusKeinsText { get; set; } = "⚠";
    /// <summary>
    /// Joined with SperreText2 by one space into the three-second hint that SperreMelden shows.
    /// </summary>
    [Parameter] public string SperreText1 { get; set; } = "Bitte zuerst ein Projekt auswählen!";
    [Parameter] public string SperreText2 { get; set; } = "Projekt öffnen oder zuletzt geöffnet";
    /// <summary>Der Satz im abgeschalteten Mittelteil, solange kein Projekt aufgeschlagen ist.</summary>
    [Parameter] public string EinstiegText { get; set; } = "Wählen Sie oben ein Projekt aus oder legen Sie unten ein neues an — die übrigen Bereiche öffnen sich danach.";
    /// <summary>
    /// Serves both as the tooltip on the locked Next button and as the Sperrgrund of every sheet
    /// except the project sheet.
    /// </summary>
    [Parameter] public string SperreTippText { get; set; } = "Erst nach der Projektwahl";

    /// <summary>Die Bezeichnung der Reiterleiste.</summary>
    [Parameter] public string ReiterBezeichnung { get; set; } = "Arbeitsschritte";

    // Die Reiterbeschriftungen.
    [Parameter] public string ReiterProjektText { get; set; } = "Projekt";
    [Parameter] public string ReiterWaermeText { get; set; } = "Wärmebedarf";
    [Parameter] public string ReiterKaelteText { get; set; } = "Kältebedarf";
    [Parameter] public string ReiterStromText { get; set; } = "Strombedarf";
    [Parameter] public string ReiterErzeugerText { get; set; } = "Energieerzeuger";
    [Parameter] public string ReiterSimulationText { get; set; } = "Simulation";

    /// <summary>Die Beschriftung der Ansicht im Simulationsreiter.</summary>
    [Parameter] public string ReiterAnsichtText { get; set; } = "Startseite";

    // Die Kopfzeilen und Texte der Blätter.
    [Parameter] public string ReiterBerichteText { get; set; } = "Berichte & Kosten";
    /// <summary>Die Köpfe der Bedarfssummen in der Zusammenfassung des Simulationsreiters.</summary>
    [Parameter] public string ZusammenfassungWaermeText { get; set; } = "Wärmebedarf";
    [Parameter] public string ZusammenfassungStromText { get; set; } = "Strombedarf";
    [Parameter] public string ProjektKopfText { get; set; } = "Projekt einrichten";
    [Parameter] public string ProjektText { get; set; } = "Erstellen Sie ein neues Projekt oder öffnen Sie ein bestehendes.";
    [Parameter] public string WaermeKopfText { get; set; } = "Wärmebedarf definieren";
    [Parameter] public string WaermeText { get; set; } = "Erfassen Sie den Wärmebedarf Ihres Projekts.";
    [Parameter] public string WaermeHinweisTitelText { get; set; } = "Hinweis";
    [Parameter] public string WaermeHinweisText { get; set; } = "Sie können Gebäudedaten manuell eingeben oder aus einer Datei importieren.";
    [Parameter] public string StromKopfText { get; set; } = "Strombedarf definieren";
    [Parameter] public string StromText { get; set; } = "Erfassen Sie den elektrischen Energiebedarf";
    [Parameter] public string ErzeugerKopfText { get; set; } = "Energieerzeuger auswählen";
    [Parameter] public string ErzeugerText { get; set; } = "Wählen Sie die Energieerzeugungstechnologien für Ihr System.";
    [Parameter] public string ErzeugerTippTitelText { get; set; } = "Tipp";
    [Parameter] public string ErzeugerTippText { get; set; } = "Sie können mehrere Energieerzeuger kombinieren. Wählen Sie alle gewünschten Technologien aus.";
    [Parameter] public string SolarProfilText { get; set; } = "Profil";
    [Parameter] public string SolarGanglinieText { get; set; } = "Ganglinie";
    [Parameter] public string SimulationKopfText { get; set; } = "Simulation durchführen";
    [Parameter] public string SimulationText { get; set; } = "Berechnen Sie die Energieflüsse und Systemleistung.";
    [Parameter] public string SimulationKonfigText { get; set; } = "Simulation Konfiguration...";
    /// <summary>
    /// Warning shown by BeiSimulationBetreten when the summary delegate returns null.
    /// </summary>
    [Parameter] public string KeineKlimaregionText { get; set; } = "Die Klimaregion ist nicht gesetzt! Bitte setzen Sie die Klimaregion im Projekt!";

    // Die Beschriftungen von Zurück und Weiter.
    [Parameter] public string ZurueckText { get; set; } = "◀ Zurück";
    [Parameter] public string WeiterText { get; set; } = "Weiter ▶";

    /// <summary>
    /// Key of the active tab. It is changed by the tab bar's AktivChanged callback, by Weiter and
    /// Zurueck, by Reiterwunsch and Marke, by Laden when no project is open, and by
    /// BeiSimulationBetreten.
    /// </summary>
    private string _reiter = "PROJEKT";
    /// <summary>
    /// Cached tile list; it starts empty so that KachelnVon works before the first Laden.
    /// </summary>
    private IReadOnlyList<StartKachel> _kacheln = Array.Empty<StartKachel>();
    private IReadOnlyList<(int Id, string Name)> _varianten = Array.Empty<(int, string)>();
    /// <summary>
    /// The negative values mark the action rows so they cannot collide with the placeholder value 0
    /// or with the positive ids that BeiVariante accepts as projects.
    /// </summary>
    private const int AKTION_ANLEGEN = -1;
    private const int AKTION_UMBENENNEN = -2;
    /// <summary>
    /// Copy of ProjektId from the last Laden, bound as the select's value. OnParametersSet compares
    /// it with the current id to detect outside project changes.
    /// </summary>
    private int _varianteGewaehlt;
    /// <summary>
    /// Key of the select element. Incrementing it makes Blazor discard and rebuild the select, so
    /// an action row the browser shows as picked snaps back to the bound project value.
    /// </summary>
    private int _wahlfeldSchluessel;
    private int _klimaregionId;
    private IReadOnlyList<(int Id, string Name)> _klimaregionen = Array.Empty<(int, string)>();
    /// <summary>
    /// Reference captured during rendering; it is null before the first render, which is why every
    /// call on it uses ?..
    /// </summary>
    private Speichervermerk? _klimaVermerk;
    // Die zuletzt geladene Klimaregion — weicht die Wahl davon ab, gilt sie als geändert.
    private int _klimaregionGeladen;
    private KlimaHerkunftGaben? _klimaherkunft;
    /// <summary>
    /// Summary shown under the simulation sheet. It is cleared when no project is open and
    /// refetched when the simulation tab is entered or reloaded.
    /// </summary>
    private Zusammenfassung? _bericht;
    // Die gewählte Solar- und PV-Art: Ganglinie statt Profil.
    private bool _solarGanglinie;
    private bool _pvGanglinie;
    /// <summary>
    /// Reset to null on every Laden and rebuilt only when the simulation tab is active or being
    /// entered, so other tabs never hold services from an older project.
    /// </summary>
    private EPOS.UI.Seiten.Simulation.SimulationAnsichtDienste? _simulationDienste;
    /// <summary>
    /// Captured reference to the rendered simulation sheet; AktuelleMarke reads its result state
    /// and active sheet.
    /// </summary>
    private SimulationReiter? _simulationReiter;
    /// <summary>
    /// Sheet named by the last applied Marke, passed as StartBlatt to the simulation sheet.
    /// </summary>
    private string _simulationBlatt = "";
    /// <summary>
    /// Starts as "\0" so that the first OnParametersSet sees a change even for an empty wish and
    /// records it.
    /// </summary>
    private string _reiterwunschAngewandt = "\0";
    /// <summary>
    /// Same "\0" start as the tab wish, so MarkeAnwenden runs once on the first parameter set, even
    /// with an empty Marke.
    /// </summary>
    private string _markeAngewandt = "\0";
    /// <summary>
    /// Banner text; an empty string hides the banner.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungsstufe = WarnStufe.Fehler;
    /// <summary>
    /// Passed as Verfaellt. Null is set for saves and errors, and three seconds for hints and
    /// project-opened notices.
    /// </summary>
    private TimeSpan? _meldungsfrist;
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Created on first request by KiSicht and reused afterwards, so the registration always sees
    /// the same delegates.
    /// </summary>
    private StartseiteKiSicht? _kiSicht;

    /// <summary>
    /// Null delegate, 0 or a negative id all mean no project.
    /// </summary>
    public bool ProjektOffen => (ProjektId?.Invoke() ?? 0) > 0;

    /// <summary>Der gewählte Reiter — der Marken-Spiegel des Programms liest ihn.</summary>
    public string AktiverReiter => _reiter;
    private string Statuszeichen => ProjektOffen ? StatusOffenText : StatusKeinsText;
    private string Statusklasse => ProjektOffen
        ? "epos-startseite-status epos-startseite-status--offen"
        : "epos-startseite-status epos-startseite-status--keins";

    /// <summary>
    /// Linear search of the tab keys. An unknown key yields 0, so Back is then disabled and Next
    /// moves to the second tab.
    /// </summary>
    private int Reiterindex
    {
        get
        {
            for (var i = 0; i < Reiterschluessel.Alle.Length; i++)
                if (Reiterschluessel.Alle[i] == _reiter) return i;
            return 0;
        }
    }

    /// <summary>
    /// True on every tab except the last; this alone decides whether Next is disabled.
    /// </summary>
    private bool GibtNaechsten => Reiterindex < Reiterschluessel.Alle.Length - 1;
    private bool KannWeiter => GibtNaechsten && ProjektOffen;
    /// <summary>
    /// Next still exists but no project is open. The button stays clickable but is marked
    /// aria-disabled with a tooltip, and a click shows the lock message.
    /// </summary>
    private bool WeiterGesperrt => GibtNaechsten && !ProjektOffen;

    /// <summary>Der Grund für die ausgegraute Leiste — leer, wenn sie bedienbar ist.</summary>
    private string Sperrgrund => ProjektOffen ? "" : SperreTippText;

    /// <summary>Der Einstiegssatz im abgeschalteten Mittelteil — leer bei offenem Projekt.</summary>
    private string Einstiegszeile => ProjektOffen ? "" : EinstiegText;

    /// <summary>Zurück bleibt bedienbar — so wird ein zur Unzeit geöffneter Reiter wieder verlassen.</summary>
    private bool KannZurueck => Reiterindex > 0;

    /// <summary>
    /// Builds a new list on each call. The SIMULATION_KONFIGURATION tile is never shown as a tile;
    /// the cooling sheet's KonfigurationOeffnen callback sends the same key to BeiKachel instead.
    /// </summary>
    private IReadOnlyList<StartKachel> KachelnVon(string reiter)
    {
        var ergebnis = new List<StartKachel>();
        foreach (var kachel in _kacheln)
            if (kachel.Reiter == reiter
                && kachel.Schluessel != "SIMULATION_KONFIGURATION") ergebnis.Add(kachel);
        return ergebnis;
    }

    /// <summary>
    /// Sequence numbers are hard-coded literals that Blazor's diffing relies on to match frames
    /// between renders. A new frame needs its own unused number, and existing numbers must not be
    /// reused for different content.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-startseite");

        builder.OpenElement(2, "header");
        builder.AddAttribute(3, "class", "epos-startseite-kopf");
        if (KopfbandZeigen)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-startseite-marke");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "epos-startseite-gattung");
            builder.AddContent(8, GattungText);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "epos-startseite-kaesten");

        // Der Kasten der Klimaregion.
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "epos-startseite-klima");
        builder.AddMarkupContent(13, "<img class=\"epos-startseite-globus\" alt src=\"_content/EPOS.UI/bilder/start/globe.png\"> ");
        builder.OpenElement(14, "span");
        builder.AddAttribute(15, "class", "epos-startseite-feldtitel");
        builder.AddContent(16, KlimaLabelText);
        builder.CloseElement();
        builder.AddMarkupContent(17, " ");

        // Auswahl is null while _klimaregionId is 0 so the placeholder shows. The picker is
        // inactive and shows the "select a project first" placeholder while no project is open.
        builder.OpenComponent<Suchauswahl>(18);
        builder.AddComponentParameter(19, "Bezeichnung", "");
        builder.AddComponentParameter(20, "Kurzname", KlimaLabelText);
        builder.AddComponentParameter(21, "Eintraege", _klimaregionen);
        builder.AddComponentParameter(22, "Auswahl", _klimaregionId > 0 ? _klimaregionId : (int?)null);
        builder.AddComponentParameter(23, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKlima));
        builder.AddComponentParameter(24, "Platzhalter", ProjektOffen ? KlimaRegionText : KlimaPlatzhalterText);
        builder.AddComponentParameter(25, "Aktiv", ProjektOffen);
        builder.CloseComponent();
        builder.AddMarkupContent(26, " ");

        // Geaendert compares the current choice with the value Laden last read. Satz carries the
        // project id as invariant text, or null when ProjektId is not set.
        builder.OpenComponent<Speichervermerk>(27);
        builder.AddComponentParameter(28, "Text", KlimaSpeichernText);
        builder.AddComponentParameter(29, "Gesperrt", !ProjektOffen);
        builder.AddComponentParameter(30, "Geaendert", _klimaregionId != _klimaregionGeladen);
        builder.AddComponentParameter(31, "Satz", ProjektId?.Invoke().ToString(CultureInfo.InvariantCulture));
        builder.AddComponentParameter(32, "Speichern", EventCallback.Factory.Create(this, KlimaSpeichernJetzt));
        builder.AddComponentReferenceCapture(33, wert => _klimaVermerk = (Speichervermerk)wert);
        builder.CloseComponent();
        builder.AddMarkupContent(34, " ");

        builder.OpenElement(35, "span");
        builder.AddAttribute(36, "class", "epos-startseite-klimahinweis");
        builder.AddContent(37, KlimaHinweisText);
        builder.CloseElement();
        // Herkunftszeile recomputes the line through KlimaHerkunftGaben.Zeile on each read, so it
        // is evaluated twice here.
        if (Herkunftszeile.Length > 0)
        {
            builder.OpenElement(38, "p");
            builder.AddAttribute(39, "class", "epos-startseite-klimaherkunft");
            builder.AddContent(40, Herkunftszeile);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Der Kasten der Projektwahl.
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "epos-startseite-projekt");
        builder.OpenElement(44, "span");
        builder.AddAttribute(45, "class", Statusklasse);
        builder.AddAttribute(46, "aria-label", ProjektLabelText);
        builder.AddContent(47, Statuszeichen);
        builder.CloseElement();
        builder.AddMarkupContent(48, " ");
        builder.OpenElement(49, "label");
        builder.AddAttribute(50, "for", "epos-start-variante");
        builder.AddContent(51, ProjektLabelText);
        builder.CloseElement();
        builder.AddMarkupContent(52, " ");

        // The value comes from _varianteGewaehlt. With no options at all, the placeholder's value
        // "0" matches the 0 that Laden stores without a project.
        builder.OpenElement(53, "select");
        builder.AddAttribute(54, "id", "epos-start-variante");
        builder.AddAttribute(55, "class", "epos-eingabe");
        builder.AddAttribute(56, "value", _varianteGewaehlt.ToString(CultureInfo.InvariantCulture));
        builder.AddAttribute(57, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiVariante));
        // Changing the key forces a fresh select element after an action row has been picked; see
        // BeiVariante.
        builder.SetKey(_wahlfeldSchluessel);
        // The placeholder appears only for an empty list; with entries, the bound project id
        // selects among them.
        if (_varianten.Count == 0)
        {
            builder.OpenElement(58, "option");
            builder.AddAttribute(59, "value", "0");
            builder.AddContent(60, PlatzhalterText);
            builder.CloseElement();
        }
        foreach (var (id, name) in _varianten)
        {
            builder.OpenElement(61, "option");
            builder.AddAttribute(62, "value", id.ToString(CultureInfo.InvariantCulture));
            builder.AddContent(63, name);
            builder.CloseElement();
        }
        // The separator has an empty value and is disabled, so the browser does not offer it for
        // selection. If an empty value ever arrived, BeiVariante's parse would reject it.
        if (MitAktionen)
        {
            builder.OpenElement(64, "option");
            builder.AddAttribute(65, "disabled");
            builder.AddAttribute(66, "value");
            builder.AddContent(67, "──────────");
            builder.CloseElement();
        }
        if (ProjektOffen && VarianteAnlegen is not null)
        {
            builder.OpenElement(68, "option");
            // The int is rendered as "-1", which BeiVariante parses back and recognizes as the
            // create action.
            builder.AddAttribute(69, "value", AKTION_ANLEGEN);
            builder.AddContent(70, VarianteAnlegenText);
            builder.CloseElement();
        }
        // UmbenennenMoeglich already contains the ProjektOffen test, so the repetition here only
        // mirrors the create row.
        if (ProjektOffen && VarianteUmbenennen is not null && UmbenennenMoeglich)
        {
            builder.OpenElement(71, "option");
            builder.AddAttribute(72, "value", AKTION_UMBENENNEN);
            builder.AddContent(73, VarianteUmbenennenText);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // One message slot: a later Melden replaces any banner that is still showing.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(74);
            builder.AddComponentParameter(75, "Stufe", _meldungsstufe);
            builder.AddComponentParameter(76, "Text", _meldung);
            builder.AddComponentParameter(77, "Verfaellt", _meldungsfrist);
            builder.AddComponentParameter(78, "Uhr", Uhr);
            // MeldungVergessen runs through an EventCallback bound to this component, so Blazor
            // re-renders afterwards and the banner disappears.
            builder.AddComponentParameter(79, "Verfallen", EventCallback.Factory.Create(this, MeldungVergessen));
            builder.CloseComponent();
        }

        // The active tab is bound two ways: Aktiv reads _reiter and AktivChanged writes it back.
        // Verweigert routes to BeiSperre.
        builder.OpenComponent<Reiter>(80);
        builder.AddComponentParameter(81, "Bezeichnung", ReiterBezeichnung);
        builder.AddComponentParameter(82, "Verweigert", EventCallback.Factory.Create<string>(this, BeiSperre));
        builder.AddComponentParameter(83, "Aktiv", _reiter);
        builder.AddComponentParameter(84, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => { _reiter = wert; }));
        builder.AddAttribute(85, "KindInhalt", (RenderFragment)(blaetter =>
        {
            // The project sheet gets no Bedienbar or Sperrgrund, unlike every other sheet.
            blaetter.OpenComponent<Reiterblatt>(86);
            blaetter.AddComponentParameter(87, "Schluessel", "PROJEKT");
            blaetter.AddComponentParameter(88, "Titel", ReiterProjektText);
            blaetter.AddAttribute(89, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<ProjektReiter>(90);
                inhalt.AddComponentParameter(91, "Kacheln", KachelnVon("PROJEKT"));
                inhalt.AddComponentParameter(92, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                inhalt.AddComponentParameter(93, "KopfText", ProjektKopfText);
                inhalt.AddComponentParameter(94, "Text", ProjektText);
                // Einstiegszeile is empty while a project is open, so the intro sentence shows
                // only without a project.
                inhalt.AddComponentParameter(95, "HinweisText", Einstiegszeile);
                inhalt.AddComponentParameter(96, "HinweisZeichen", StatusKeinsText);
                inhalt.CloseComponent();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(98);
            blaetter.AddComponentParameter(99, "Schluessel", "WAERMEBEDARF");
            blaetter.AddComponentParameter(100, "Titel", ReiterWaermeText);
            blaetter.AddComponentParameter(101, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(102, "Sperrgrund", Sperrgrund);
            blaetter.AddAttribute(103, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<WaermebedarfReiter>(104);
                inhalt.AddComponentParameter(105, "Kacheln", KachelnVon("WAERMEBEDARF"));
                inhalt.AddComponentParameter(106, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                inhalt.AddComponentParameter(107, "KopfText", WaermeKopfText);
                inhalt.AddComponentParameter(108, "Text", WaermeText);
                inhalt.AddComponentParameter(109, "HinweisTitelText", WaermeHinweisTitelText);
                inhalt.AddComponentParameter(110, "HinweisText", WaermeHinweisText);
                inhalt.CloseComponent();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(112);
            blaetter.AddComponentParameter(113, "Schluessel", "KAELTEBEDARF");
            blaetter.AddComponentParameter(114, "Titel", ReiterKaelteText);
            blaetter.AddComponentParameter(115, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(116, "Sperrgrund", Sperrgrund);
            blaetter.AddAttribute(117, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<KaeltebedarfReiter>(118);
                inhalt.AddComponentParameter(119, "Kacheln", KachelnVon("KAELTEBEDARF"));
                inhalt.AddComponentParameter(120, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                inhalt.AddComponentParameter(121, "Gebaeudekuehlung", Gebaeudekuehlung);
                inhalt.AddComponentParameter(122, "HinweisZeichen", StatusKeinsText);
                // This button reuses the tile path, so it tries to open the simulation mask at the
                // configuration step before falling back to Geklickt.
                inhalt.AddComponentParameter(123, "KonfigurationOeffnen",
                    EventCallback.Factory.Create(this, () => BeiKachel("SIMULATION_KONFIGURATION")));
                inhalt.CloseComponent();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(125);
            blaetter.AddComponentParameter(126, "Schluessel", "STROMBEDARF");
            blaetter.AddComponentParameter(127, "Titel", ReiterStromText);
            blaetter.AddComponentParameter(128, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(129, "Sperrgrund", Sperrgrund);
            blaetter.AddAttribute(130, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<StrombedarfReiter>(131);
                inhalt.AddComponentParameter(132, "Kacheln", KachelnVon("STROMBEDARF"));
                inhalt.AddComponentParameter(133, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                inhalt.AddComponentParameter(134, "KopfText", StromKopfText);
                inhalt.AddComponentParameter(135, "Text", StromText);
                inhalt.CloseComponent();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(137);
            blaetter.AddComponentParameter(138, "Schluessel", "ERZEUGER");
            blaetter.AddComponentParameter(139, "Titel", ReiterErzeugerText);
            blaetter.AddComponentParameter(140, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(141, "Sperrgrund", Sperrgrund);
            blaetter.AddAttribute(142, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<ErzeugerReiter>(143);
                inhalt.AddComponentParameter(144, "Kacheln", KachelnVon("ERZEUGER"));
                inhalt.AddComponentParameter(145, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                // Both kinds of Ganglinie are two-way: the sheet reports changes through
                // BeiSolarart and BeiPvart, which store them and forward them to the host.
                inhalt.AddComponentParameter(146, "Ganglinie", _solarGanglinie);
                inhalt.AddComponentParameter(147, "GanglinieChanged", EventCallback.Factory.Create<bool>(this, BeiSolarart));
                inhalt.AddComponentParameter(148, "PvGanglinie", _pvGanglinie);
                inhalt.AddComponentParameter(149, "PvGanglinieChanged", EventCallback.Factory.Create<bool>(this, BeiPvart));
                inhalt.AddComponentParameter(150, "KopfText", ErzeugerKopfText);
                inhalt.AddComponentParameter(151, "Text", ErzeugerText);
                inhalt.AddComponentParameter(152, "TippTitelText", ErzeugerTippTitelText);
                inhalt.AddComponentParameter(153, "TippText", ErzeugerTippText);
                inhalt.AddComponentParameter(154, "ProfilText", SolarProfilText);
                inhalt.AddComponentParameter(155, "GanglinieText", SolarGanglinieText);
                inhalt.AddComponentParameter(156, "Kuehlung", Kuehlung);
                inhalt.CloseComponent();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(158);
            blaetter.AddComponentParameter(159, "Schluessel", "SIMULATION");
            blaetter.AddComponentParameter(160, "Titel", ReiterSimulationText);
            blaetter.AddComponentParameter(161, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(162, "Sperrgrund", Sperrgrund);
            // Entering this sheet fetches services and the summary, and may bounce back to the
            // project tab; see BeiSimulationBetreten.
            blaetter.AddComponentParameter(163, "Betreten", EventCallback.Factory.Create(this, BeiSimulationBetreten));
            blaetter.AddAttribute(164, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<SimulationReiter>(165);
                inhalt.AddComponentParameter(166, "Kacheln", KachelnVon("SIMULATION"));
                inhalt.AddComponentParameter(167, "Geklickt", EventCallback.Factory.Create<string>(this, BeiKachel));
                // Null until the tab has been entered or reloaded while active.
                inhalt.AddComponentParameter(168, "Dienste", _simulationDienste);
                inhalt.AddComponentParameter(169, "StartBlatt", _simulationBlatt);
                inhalt.AddComponentParameter(170, "AnsichtText", ReiterAnsichtText);
                inhalt.AddComponentParameter(171, "ReiterText", ReiterSimulationText);
                inhalt.AddComponentParameter(172, "KopfText", SimulationKopfText);
                inhalt.AddComponentParameter(173, "Text", SimulationText);
                inhalt.AddComponentParameter(174, "KonfigText", SimulationKonfigText);
                inhalt.AddComponentReferenceCapture(175, wert => _simulationReiter = (SimulationReiter)wert);
                inhalt.CloseComponent();
                // Rendered after the sheet inside its own region, so its internal sequence numbers
                // start again at 0.
                Zusammenfassungszeile(inhalt, 176);
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(177);
            blaetter.AddComponentParameter(178, "Schluessel", "BERICHTE_KOSTEN");
            blaetter.AddComponentParameter(179, "Titel", ReiterBerichteText);
            blaetter.AddComponentParameter(180, "Bedienbar", ProjektOffen);
            blaetter.AddComponentParameter(181, "Sperrgrund", Sperrgrund);
            blaetter.AddAttribute(182, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // Without BerichteGaben the reports sheet stays empty.
                if (BerichteGaben is not null)
                {
                    inhalt.OpenComponent<BerichteKostenSeite>(183);
                    // Each dictionary entry becomes a parameter of the reports page.
                    inhalt.AddMultipleAttributes(184, BerichteGaben);
                    // The page state reaches the tab too, so it refetches its Gaben when the project
                    // changes in the header.
                    if (!BerichteGaben.ContainsKey("Zustand")) inhalt.AddComponentParameter(185, "Zustand", Zustand);
                    inhalt.CloseComponent();
                }
            }));
            blaetter.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenElement(186, "footer");
        builder.AddAttribute(187, "class", "epos-startseite-fuss");
        builder.OpenElement(188, "button");
        builder.AddAttribute(189, "type", "button");
        builder.AddAttribute(190, "class", "epos-knopf");
        // Back stays enabled even without a project; it is disabled only on the first tab.
        builder.AddAttribute(191, "disabled", !KannZurueck);
        builder.AddAttribute(192, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zurueck));
        builder.AddContent(193, ZurueckText);
        builder.CloseElement();
        builder.AddMarkupContent(194, " ");
        builder.OpenElement(195, "button");
        builder.AddAttribute(196, "type", "button");
        builder.AddAttribute(197, "class", "epos-knopf");
        // Next is disabled only on the last tab. Without a project it stays clickable so that
        // Weiter can explain the lock.
        builder.AddAttribute(198, "disabled", !GibtNaechsten);
        // A null value makes Blazor leave the attribute out entirely instead of rendering it as
        // false.
        builder.AddAttribute(199, "aria-disabled", WeiterGesperrt ? "true" : null);
        builder.AddAttribute(200, "title", WeiterGesperrt ? SperreTippText : null);
        builder.AddAttribute(201, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Weiter));
        builder.AddContent(202, WeiterText);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Subscribes before the first Laden so that a state change arriving during setup is not lost.
    /// The mask registration gets the view and hooks as factories.
    /// </summary>
    protected override void OnInitialized()
    {
        if (Zustand is not null) Zustand.Geaendert += BeiZustand;
        Laden();
        _kiMaske = KiMaskenanmeldung.Fuer<StartseiteKiSicht>(
            "Form_Start", KiSicht, KiHaken());
    }

    /// <summary>
    /// Unsubscribes so that the page state no longer keeps this component alive or calls into it
    /// after removal.
    /// </summary>
    public void Dispose()
    {
        if (Zustand is not null) Zustand.Geaendert -= BeiZustand;
        _kiMaske?.Dispose();
    }

    /// <summary>Die KI-Sicht der Maske Form_Start — Klimaregion und Ganglinie der Solarart.</summary>
    private StartseiteKiSicht KiSicht() => _kiSicht ??= new StartseiteKiSicht
    {
        KlimaLesen = () => _klimaregionId > 0 ? _klimaregionId : null,
        KlimaSetzen = BeiKlima,
        Klimaregionen = () => _klimaregionen,
        GanglinieLesen = () => _solarGanglinie,
        GanglinieSetzen = BeiSolarart,
        Solararten = () => new[] { SolarProfilText, SolarGanglinieText },
    };

    /// <summary>Die Haken der Maske Form_Start: Auffrischen, Schreibschutz ohne Projekt und
    /// Speichern der Klimaregion wie ein Klick auf Speichern.</summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => !ProjektOffen,
        Schreibschutzgrund = () => KERN.KI_DLG_START_KEIN_PROJEKT,
        Speichern = () => Task.FromResult(KiKlimaSpeichern()),
    };

    /// <summary>
    /// Same save as the Speichern button, but called outside a UI event. It therefore sets the
    /// message fields directly and schedules the re-render through InvokeAsync. An error returns a
    /// rejection carrying the message text.
    /// </summary>
    private KiErgebnis KiKlimaSpeichern()
    {
        // Without a save delegate the result is a rejection whose text has "{0}" replaced by the
        // start mask's name.
        if (KlimaSpeichern is null) return KiErgebnis.Abgelehnt(KERN.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", KERN.KI_DLG_MASKE_START));
        var (fehler, text) = KlimaSpeichern(_klimaregionId);
        _meldung = text ?? "";
        _meldungsstufe = fehler ? WarnStufe.Warnung : WarnStufe.Erfolg;
        _meldungsfrist = null;
        // Laden re-reads the stored region. After a failed save the choice reverts to the stored
        // value, and after a successful one Geaendert turns false.
        Laden();
        KlimaVermerken((fehler, text));
        InvokeAsync(StateHasChanged);
        return fehler ? KiErgebnis.Abgelehnt(_meldung) : KiErgebnis.Ok(_meldung, null, 1);
    }

    /// <summary>
    /// Runs on whatever thread raises Geaendert. InvokeAsync moves the reload and the banners onto
    /// the renderer's context, in this order.
    /// </summary>
    private void BeiZustand()
    {
        // Der Bus meldet nicht aus dem UI-Thread; Lesen und Anzeige laufen aufgereiht.
        InvokeAsync(() =>
        {
            Laden();

            // Hinweis und Fehler des Zustands erscheinen als Banner.
            var kurz = Kurzhinweis?.Invoke() ?? "";
            if (!string.IsNullOrEmpty(kurz)) HinweisProjektGeoeffnet(kurz);

            var fehlt = Fehlerhinweis?.Invoke() ?? "";
            // Errors show without an expiry, in contrast to the three-second hint above.
            if (!string.IsNullOrEmpty(fehlt)) Melden(fehlt, WarnStufe.Fehler, null);

            StateHasChanged();
        });
    }

    /// <summary>
    /// Liest Kacheln, Varianten, Klimaregionen und Ansichtsstand neu — bei jedem
    /// Zustandswechsel und beim Auftauchen nach einem Bereichswechsel.
    /// </summary>
    public void Laden()
    {
        _kacheln = Kacheln?.Invoke() ?? Array.Empty<StartKachel>();
        _varianten = Varianten?.Invoke() ?? Array.Empty<(int, string)>();
        _klimaregionen = Klimaregionen?.Invoke() ?? Array.Empty<(int, string)>();
        _klimaregionId = KlimaregionId?.Invoke() ?? 0;
        // Marks the freshly read region as the saved one, which clears the marker's changed state.
        _klimaregionGeladen = _klimaregionId;
        _klimaherkunft = KlimaHerkunft?.Invoke();
        _varianteGewaehlt = ProjektId?.Invoke() ?? 0;

        // Ohne Projekt gilt der Projektreiter.
        if (!ProjektOffen)
        {
            _bericht = null;
            _reiter = "PROJEKT";
        }

        // Die Simulationsgaben und die Bedarfssummen hängen am Projekt — nach einem Wechsel frischholen.
        _simulationDienste = null;
        if (_reiter != "SIMULATION") return;
        // Only while the simulation tab is open are services and summary fetched here; otherwise
        // _bericht keeps its previous value until the next entry.
        SimulationDiensteHolen();
        _bericht = Bericht?.Invoke();
    }

    /// <summary>Anlegen braucht nur ein offenes Projekt; Umbenennen greift nur an der Variante selbst.</summary>
    private bool UmbenennenMoeglich => ProjektOffen && IstVariante?.Invoke(ProjektId?.Invoke() ?? 0) == true;

    /// <summary>
    /// &amp;&amp; binds tighter than ||: a create delegate alone is enough, while a rename delegate
    /// counts only if renaming is possible.
    /// </summary>
    private bool MitAktionen => ProjektOffen && (VarianteAnlegen is not null || VarianteUmbenennen is not null && UmbenennenMoeglich);

    /// <summary>
    /// Action values are checked before the project guard, so "-2" opens the rename dialog even
    /// though it is not a valid id. A value that does not parse, such as the separator's empty
    /// value, is ignored.
    /// </summary>
    private void BeiVariante(Microsoft.AspNetCore.Components.ChangeEventArgs e)
    {
        if (!int.TryParse(e.Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var id)) return;

        // Die Aktionszeilen wählen keine Variante: die Auswahl springt zurück,
        // der Dialog öffnet sich.
        if (id is AKTION_ANLEGEN or AKTION_UMBENENNEN)
        {
            // Rebuilds the select so the picked action row does not stay displayed.
            _wahlfeldSchluessel++;
            if (id == AKTION_ANLEGEN) VarianteAnlegen?.Invoke();
            else VarianteUmbenennen?.Invoke();
            return;
        }
        // Ignores the placeholder 0 and reselection of the already open project, so the host is
        // not asked to reopen it.
        if (id <= 0 || id == (ProjektId?.Invoke() ?? 0)) return;
        VarianteGewaehlt?.Invoke(id);

        // Der Zustandswechsel kommt gleich über den Bus —
        // das Feld holt sich die neuen Gaben aber auch gleich selbst.
        Laden();
    }

    /// <summary>
    /// Changes only the local choice. Nothing is saved until Speichern, and the marker's previous
    /// saved or error state is cleared. A null id becomes 0.
    /// </summary>
    private void BeiKlima(int? id)
    {
        _klimaregionId = id ?? 0;
        _klimaVermerk?.Leeren();
    }

    /// <summary>
    /// Maps the save result onto the marker: an error shows its text, success shows the saved
    /// state.
    /// </summary>
    private void KlimaVermerken((bool Fehler, string Text) ergebnis)
    {
        if (ergebnis.Fehler) _klimaVermerk?.Fehler(ergebnis.Text);
        else _klimaVermerk?.Gespeichert();
    }

    /// <summary>
    /// A failed save shows as a warning, not an error. Melden renders first, then Laden re-reads
    /// the stored region, then the marker reflects the result.
    /// </summary>
    private void KlimaSpeichernJetzt()
    {
        if (KlimaSpeichern is null) return;
        var ergebnis = KlimaSpeichern(_klimaregionId);
        Melden(ergebnis.Text, ergebnis.Fehler ? WarnStufe.Warnung : WarnStufe.Erfolg, null);
        Laden();
        KlimaVermerken(ergebnis);
    }

    /// <summary>Die Herkunftszeile der Klimadaten — leer, wo es keine zu nennen gibt.</summary>
    private string Herkunftszeile => KlimaHerkunftGaben.Zeile(
        _klimaherkunft, KlimaHerkunftText, KlimaHerkunftKurzText);

    /// <summary>
    /// Three keys first try to open the simulation mask at a fixed mark. Only when that call
    /// returns false does the key go to Geklickt. Example: GEBAEUDEKUEHLUNG opens the cooling plant
    /// sheet at step 1; if the mask cannot be opened, the host receives the key instead.
    /// </summary>
    private void BeiKachel(string schluessel)
    {
        if (string.IsNullOrEmpty(schluessel)) return;

        // Die Simulations-Konfigurations-Kachel öffnet die Maske Simulation am Schritt „Konfiguration".
        if (schluessel == "SIMULATION_KONFIGURATION" && SimulationOeffnen("schritt=1")) return;

        // Die Ergebnis-Kachel öffnet den Schritt „Ergebnis".
        if (schluessel == "SIMULATION_ERGEBNIS" && SimulationOeffnen("schritt=2")) return;

        // Die Gebäudekühlung öffnet die Simulation am Blatt der Kühlanlage.
        if (schluessel == "GEBAEUDEKUEHLUNG"
            && SimulationOeffnen("schritt=1;blatt=ANLAGE_KUEHLUNG")) return;

        Geklickt?.Invoke(schluessel);

        // Ein per Kachel geöffnetes Projekt kommt mit seinem Zustandswechsel auch über den Bus.
        Laden();
    }

    /// <summary>Die Simulation offen am gemeldeten Schritt, falls das Programm sie kennt.</summary>
    private static bool SimulationOeffnen(string marke)
    {
        // The returned flag decides whether BeiKachel treats the tile as handled.
        return Navigation.OeffneMaske("SIMULATION", marke);
    }

    /// <summary>
    /// Stores the choice for the next render and forwards it to the host.
    /// </summary>
    private void BeiSolarart(bool ganglinie)
    {
        _solarGanglinie = ganglinie;
        SolarartGewaehlt?.Invoke(ganglinie);
    }

    private void BeiPvart(bool ganglinie)
    {
        _pvGanglinie = ganglinie;
        PvartGewaehlt?.Invoke(ganglinie);
    }

    /// <summary>
    /// Services and summary are fetched on every entry. Only a null summary leads back to the
    /// project tab.
    /// </summary>
    private void BeiSimulationBetreten()
    {
        SimulationDiensteHolen();
        _bericht = Bericht?.Invoke();
        if (_bericht is not null) return;

        // Die Simulation lehnt ohne eingestellte Klimaregion ab.
        _reiter = "PROJEKT";
        Melden(KeineKlimaregionText, WarnStufe.Warnung, null);
    }

    /// <summary>
    /// Die Zusammenfassung vor der Simulation (<see cref="Bericht"/>) als Zeile unter dem Reiter:
    /// Wärme- und Strombedarf des Projekts; ohne Zusammenfassung keine.
    /// </summary>
    private void Zusammenfassungszeile(RenderTreeBuilder b, int folge)
    {
        b.OpenRegion(folge);
        if (_bericht is { } z)
        {
            b.OpenElement(0, "p");
            b.AddAttribute(1, "class", "epos-leisezeile epos-start-zusammenfassung");
            b.AddAttribute(2, "role", "status");
            b.AddContent(3, ZusammenfassungWaermeText + ": " + z.Waermebedarf + " · " + ZusammenfassungStromText + ": " + z.Strombedarf);
            b.CloseElement();
        }
        b.CloseRegion();
    }

    /// <summary>
    /// A null SimulationGaben delegate hands null to SimulationAnsichtDienste.Aus.
    /// </summary>
    private void SimulationDiensteHolen()
    {
        _simulationDienste = SimulationAnsichtDienste.Aus(SimulationGaben?.Invoke());
    }

    /// <summary>
    /// Die Marke der Ansicht — leer außerhalb des Simulationsreiters, sonst die Startseite
    /// mit dem gewählten Simulationsblatt, sobald ein Ergebnis steht.
    /// </summary>
    public string AktuelleMarke
    {
        // Empty outside the simulation tab or before the sheet reference is captured. The sheet
        // name is included only once the sheet reports a finished result, otherwise an empty sheet
        // name is written.
        get
        {
            if (_reiter != "SIMULATION") return "";
            var ansicht = _simulationReiter;
            if (ansicht is null) return "";
            return SimulationMarke.Schreiben("START", 3, ansicht.ErgebnisSteht ? ansicht.AktivesBlatt : "");
        }
    }

    /// <summary>
    /// Laden runs first because it may reset the tab to PROJEKT; the tab wish and the Marke then
    /// get the last word, with Marke winning when both apply.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Ein Projekt, das das Programm geöffnet hat (Menü, Löschen), bringt neue Gaben: neu lesen.
        if ((ProjektId?.Invoke() ?? 0) != _varianteGewaehlt) Laden();
        ReiterwunschAnwenden();
        var marke = Marke;
        if (string.Equals(marke, _markeAngewandt, StringComparison.Ordinal)) return;
        // Stored before MarkeAnwenden's checks, so a START mark that arrives without an open
        // project is dropped and not retried when a project opens later.
        _markeAngewandt = marke;
        MarkeAnwenden(marke);
    }

    /// <summary>
    /// Der gewünschte Reiter greift nur, solange sich der Wunsch ändert — die Startseite
    /// wählt danach ihren eigenen Reiter.
    /// </summary>
    private void ReiterwunschAnwenden()
    {
        // Only a changed wish is considered. The stored value is updated even when the wish is
        // rejected below, so a wish refused for lack of a project needs a new value to take
        // effect.
        if (string.Equals(Reiterwunsch, _reiterwunschAngewandt, StringComparison.Ordinal)) return;
        _reiterwunschAngewandt = Reiterwunsch;
        if (string.IsNullOrEmpty(Reiterwunsch)) return;

        // Einen unbekannten Reiter schluckt die Ansicht still.
        if (Array.IndexOf(Reiterschluessel.Alle, Reiterwunsch) < 0) return;

        // Ohne Projekt bleibt nur der Projektreiter.
        if (!ProjektOffen && Reiterwunsch != "PROJEKT") return;
        _reiter = Reiterwunsch;
    }

    /// <summary>
    /// Die Marke des Programms öffnet den Simulationsreiter und dort das gewählte Blatt.
    /// </summary>
    /// <param name="marke">Die Marke des Aufrufs.</param>
    private void MarkeAnwenden(string marke)
    {
        // Eine Marke an einem anderen Wirt geht die Ansicht nichts an.
        if (!string.Equals(SimulationMarke.WirtLesen(marke), "START", StringComparison.Ordinal))
            return;

        // Das Simulationsblatt verlangt ein Projekt.
        if (!ProjektOffen) return;

        // Only the sheet part of the mark is used; the tab is always SIMULATION.
        var (_, blatt) = SimulationMarke.Lesen(marke);
        _simulationBlatt = blatt;
        _reiter = "SIMULATION";
    }

    /// <summary>
    /// Without a project, the lock message is shown instead of moving on.
    /// </summary>
    private void Weiter()
    {
        if (!GibtNaechsten) return;
        if (!ProjektOffen) { SperreMelden(); return; }
        _reiter = Reiterschluessel.Alle[Reiterindex + 1];
    }

    /// <summary>
    /// The key of the refused sheet is not used; every refusal shows the same message.
    /// </summary>
    private void BeiSperre(string schluessel)
    {
        // Ein gesperrter Reiter antwortet wie die Vorwärtsleiste: das Wort des Fensters als Meldung.
        SperreMelden();
    }

    private void SperreMelden()
    {
        // Appears at hint level and expires after three seconds.
        Melden($"{SperreText1} {SperreText2}", WarnStufe.Hinweis, TimeSpan.FromSeconds(3));
    }

    /// <summary>
    /// Works without a project, so a tab opened while locked can still be left.
    /// </summary>
    private void Zurueck()
    {
        if (!KannZurueck) return;
        _reiter = Reiterschluessel.Alle[Reiterindex - 1];
    }

    /// <summary>
    /// Null text becomes "", which hides the banner. StateHasChanged must run on the renderer's
    /// context, which BeiZustand's InvokeAsync provides.
    /// </summary>
    public void Melden(string text, WarnStufe stufe, TimeSpan? frist)
    {
        _meldung = text ?? "";
        _meldungsstufe = stufe;
        _meldungsfrist = frist;
        StateHasChanged();
    }

    /// <summary>
    /// Der Hinweis nach dem Öffnen eines Projekts — ein Erfolgsband, das nach drei Sekunden verfällt.
    /// </summary>
    /// <param name="satz">Der Satz, den das Programm erzeugt.</param>
    public void HinweisProjektGeoeffnet(string satz)
    {
        Melden(satz, WarnStufe.Erfolg, TimeSpan.FromSeconds(3));
    }

    /// <summary>
    /// Keeps the last level; the next Melden sets a new one anyway.
    /// </summary>
    private void MeldungVergessen()
    {
        _meldung = "";
        _meldungsfrist = null;
    }

}
