/*
 * Blazor code-behind for a two-pane dialog that manages power storage units. The left pane shows
 * the project rows in Zeilen and the right pane shows catalog rows read through host delegates.
 * All reads and writes go through parameters the host supplies, mostly wrapped in Katalogladung
 * calls that return error texts. At most one project row or one catalog row is the current record,
 * and selecting one clears the other. The dialog reloads its detail, parameter fields and costs
 * whenever that record changes. Checkbox selections in the two Bereichswahl objects take
 * precedence over the single record whenever an action targets several rows. OnInitialized loads
 * the catalog, selects the first project row and registers the form with the assistant, and
 * Dispose releases that registration.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Dialog „Verwaltung Stromspeicher“: links die Stromspeicher des Projekts, rechts der Katalog aus der Datenbank.</summary>
public partial class StromspeicherDialog : ComponentBase, IDisposable
{
    // ------------------------------------------------------------ Vorgaben (Einbauten)

    [Parameter]
    public Katalogfilterprofil? Katalogprofil { get; set; }

    /// <summary>
    /// Called with a catalog row's name when that row is compared; when null, the comparison takes
    /// its values from the catalog profile's columns instead.
    /// </summary>
    [Parameter]
    public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }

    /// <summary>
    /// Called with a project row's GeraetId for comparison; takes precedence over reading fields
    /// through ProjektsatzWege.
    /// </summary>
    [Parameter]
    public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }

    /// <summary>
    /// Source of the catalog rows, read again on every KatalogNeuLaden.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }

    /// <summary>
    /// When set, this filter state is used as is instead of the state looked up from
    /// Katalogfilterregister.
    /// </summary>
    [Parameter]
    public Katalogfilterstand? Filterstandvorgabe { get; set; }

    /// <summary>
    /// Builds the detail of a catalog row from its name; also used to refresh the detail after a
    /// catalog save.
    /// </summary>
    [Parameter]
    public Func<string, ErzeugerDetail>? KatalogDetail { get; set; }

    /// <summary>
    /// Builds the detail of a project row; ProjektNeuLesen keeps the previous detail if this yields
    /// nothing.
    /// </summary>
    [Parameter]
    public Func<ErzeugerZeile, ErzeugerDetail>? ProjektDetail { get; set; }

    /// <summary>Das Einhängen in das laufende Projekt, genau eine Datenbank-Zeile je Aufruf.</summary>
    [Parameter]
    public Func<int, AufnahmeErgebnis>? Aufnehmen { get; set; }

    /// <summary>Das Herausnehmen aus dem laufenden Projekt, genau eine Projektzeile je Aufruf.</summary>
    [Parameter]
    public Action<ErzeugerZeile>? Entfernen { get; set; }

    /// <summary>
    /// Tells the host about a new energy carrier for a row; when null, carrier changes are only
    /// applied to the row object.
    /// </summary>
    [Parameter]
    public Action<ErzeugerZeile, int>? TraegerWechseln { get; set; }

    /// <summary>
    /// Returns the total capacity as display text; without it the sum stays at "0".
    /// </summary>
    [Parameter]
    public Func<string>? SummeKapazitaet { get; set; }

    /// <summary>
    /// Returns the editor parameters for an unprotected catalog row; a non-null result opens the
    /// editor until EditorFertig clears it.
    /// </summary>
    [Parameter]
    public Func<string, IReadOnlyDictionary<string, object>>? EditorGaben { get; set; }

    /// <summary>Löschen im Katalog: Rückgabe ist der Fehlergrund, leer heisst gelöscht.</summary>
    [Parameter]
    public Func<int, string>? KatalogLoeschen { get; set; }

    /// <summary>
    /// Read and save routes for project records, addressed by GeraetId.
    /// </summary>
    [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }

    /// <summary>
    /// When set, catalog editing that the single-row branches do not handle becomes a bulk edit
    /// through _bearbeitung.
    /// </summary>
    [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }

    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }

    /// <summary>
    /// In wizard mode no cost sums are loaded.
    /// </summary>
    [Parameter] public bool Wizard { get; set; }

    /// <summary>
    /// Receives true for OK and false for cancel.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }

    [Parameter] public Func<ErzeugerZeile, Task>? EnergiekostenOeffnen { get; set; }

    /// <summary>
    /// Cost pair for the current project row, stored in _kosten and passed to the summary and
    /// profile lines.
    /// </summary>
    [Parameter] public Func<ErzeugerZeile, (double, double)>? Kostensumme { get; set; }

    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>>? Katalogfelder { get; set; }

    /// <summary>
    /// Saves edited fields for a catalog row given by name; not used for protected rows.
    /// </summary>
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }

    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }

    [Parameter]
    public Schlossweg? Schloss { get; set; }

    /// <summary>
    /// The host's list of project rows; adding and removing rows changes it in place.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();

    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();

    [Parameter] public IReadOnlyList<EnergietraegerWahl.Eintrag> Traegerkatalog { get; set; } = Array.Empty<EnergietraegerWahl.Eintrag>();

    [Parameter] public string LabelTraegerGruppe { get; set; } = "Energieträger:";
    [Parameter] public string LabelTraegerArt { get; set; } = "Art:";
    [Parameter] public string RueckwegBleibtText { get; set; } = "";
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";
    [Parameter] public string TitelText { get; set; } = "Verwaltung Stromspeicher";
    [Parameter] public string KopfbandText { get; set; } = "Geben Sie Daten der Stromspeicher ein";
    [Parameter] public string LabelProjektliste { get; set; } = "ausgewählte Stromspeicher:";
    [Parameter] public string LabelKatalogliste { get; set; } = "Stromspeicher aus Datenbank:";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelSumme { get; set; } = "Summe aller ausgewählten Speicher [kWh]:";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
    [Parameter] public string LabelName { get; set; } = "Name:";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    /// <summary>
    /// {0} is replaced by the name of the single catalog row to be deleted.
    /// </summary>
    [Parameter] public string FrageLoeschen { get; set; } = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
    [Parameter] public string TitelLoeschen { get; set; } = "Löschen";
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Stromspeicher.btn_Help";

    [Parameter] public StromspeicherSteckbriefTexte SteckbriefTexte { get; set; } = new();

    public bool ParameterOffen => _parameterOffen;

    public Bereichswahl ProjektWahl => _projektWahl;
    public Bereichswahl KatalogWahl => _katalogWahl;

    /// <summary>
    /// Non-null while a bulk edit is open; the kind tells BearbeitungFertig which side to reload.
    /// </summary>
    public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;

    /// <summary>
    /// The catalog editor counts as open while its parameters are held.
    /// </summary>
    public bool EditorOffen => _editorGaben is not null;

    private System.Collections.Generic.IReadOnlyList<Rueckwegvorschlag>? _rueckweg;

    public bool SatzUeberlagerungOffen => _satzGross;

    // ------------------------------------------------------------ Maske

    private ElementReference _wurzel;
    /// <summary>
    /// Guards the initial focus so it happens at most once.
    /// </summary>
    private bool _ersterAufbau = true;

    /// <summary>
    /// Current project record; when it is set, _katalogZeile is null.
    /// </summary>
    private ErzeugerZeile? _projektZeile;

    /// <summary>
    /// Current catalog record, resolved by name from _katalog.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterzeile? _katalogZeile;

    private IReadOnlyList<BrowserFeldwert>? _felder;
    /// <summary>
    /// Set by edits in the parameter fields; reset by every reload and by a successful save, so a
    /// value still true after FelderSpeichern means nothing was stored.
    /// </summary>
    private bool _felderGeaendert;
    private WarnStufe _meldungStufe;
    private ErzeugerProjektKiSicht? _kiSicht;
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Error text of the last failed save, or null; read by BeiSatzUebernommen to keep the overlay
    /// open.
    /// </summary>
    private string? _letzterSpeicherfehler;
    private Zweispaltenauswahl? _zweispalten;
    /// <summary>
    /// True while the enlarged record overlay is shown; Escape does not close the dialog then.
    /// </summary>
    private bool _satzGross;
    private string? _satzUeberlagerungFehler;
    /// <summary>
    /// Snapshot of the project row taken when the overlay opens, used to roll back on discard.
    /// </summary>
    private Anlagenmerker? _anlagenmerker;
    /// <summary>
    /// Investment and running cost pair of the current project row; null when there is none or in
    /// wizard mode.
    /// </summary>
    private (double, double)? _kosten;
    private Katalogschloss? _katalogschloss;

    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Name of the selected catalog row, empty for none; kept so the selection can be found again
    /// after a reload.
    /// </summary>
    private string _katalogGewaehlt = "";
    private Katalogfilterstand _filterstand = new();
    /// <summary>
    /// Detail of the current record; starts as an empty unnamed detail.
    /// </summary>
    private ErzeugerDetail _detail = new("", "", Array.Empty<(string, string)>(), null, null);

    public Katalogfilterstand Filterstand => _filterstand;
    /// <summary>
    /// The parameter panel starts open, so the first selection loads its fields at once.
    /// </summary>
    private bool _parameterOffen = true;
    private string _felderErfolg = "";
    private string _summeText = "0";
    private string _meldung = "";

    private readonly Bereichswahl _projektWahl = new();
    private readonly Bereichswahl _katalogWahl = new();

    /// <summary>
    /// Checked catalog keys as reported by the list, kept in step with _katalogWahl.
    /// </summary>
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();

    /// <summary>
    /// Rows the pending delete question refers to; protected rows are moved to _loeschUebersprungen
    /// when several are chosen.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    private List<Katalogfilterzeile> _loeschUebersprungen = new();
    private string _listeFehler = "";
    private string _satzFehler = "";

    /// <summary>
    /// Deviation tracker between project rows and catalog records, always reached through Abw.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();

    /// <summary>
    /// Assigns the current deviation routes on every access, so the tracker follows changed
    /// parameters without needing a separate update.
    /// </summary>
    private Katalogabweichungsmerker Abw
    {
        get
        {
            _abweichung.Wege = KatalogabweichungWege;
            return _abweichung;
        }
    }

    // ------------------------------------------------------------ Ziele und Satzkopf

    private static string Projektschluessel(ErzeugerZeile z) =>
        z.Schluessel.ToString(System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Formats each key with the invariant culture so the string keys match the checkbox keys under
    /// any UI culture.
    /// </summary>
    private IReadOnlyList<string> ProjektSchluessel() => Zeilen.Select(Projektschluessel).ToList();

    /// <summary>
    /// Uses the rows the catalog list currently shows (for example after filtering) once its
    /// reference is known, and otherwise the whole catalog.
    /// </summary>
    private IReadOnlyList<string> KatalogSichtbar() =>
        (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>
    /// Targets of project actions: checked rows first, then the single current row, otherwise an
    /// empty list.
    /// </summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        if (_projektWahl.Anzahl > 0)
        {
            // Checked keys with no matching row in Zeilen are dropped by OfType.
            return _projektWahl.Gewaehlte
                .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<ErzeugerZeile>()
                .ToList();
        }

        if (_projektZeile is not null)
        {
            return new List<ErzeugerZeile> { _projektZeile };
        }

        return new List<ErzeugerZeile>();
    }

    /// <summary>
    /// Same precedence as ProjektZiele, applied to the catalog.
    /// </summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        if (_katalogWahl.Anzahl > 0)
        {
            return _katalogWahl.Gewaehlte
                .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>()
                .ToList();
        }

        if (_katalogZeile is not null)
        {
            return new List<Katalogfilterzeile> { _katalogZeile };
        }

        return new List<Katalogfilterzeile>();
    }

    /// <summary>
    /// Kind of the current record; the project row wins, and with neither selected the result is
    /// Keiner.
    /// </summary>
    private Satzmarke SatzArt => _projektZeile is not null
        ? Satzmarke.Projektsatz
        : _katalogZeile is not null ? Satzmarke.Katalogsatz : Satzmarke.Keiner;

    /// <summary>
    /// Name of the current record, or null when none is selected.
    /// </summary>
    private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

    private string? SatzKenndaten
    {
        get
        {
            if (SatzArt == Satzmarke.Keiner)
            {
                return null;
            }

            // Takes the first three fields with a value and strips a trailing colon and spaces
            // from the label, so ("Kapazität:", "10") becomes "Kapazität 10"; the parts are joined
            // with " · ".
            var teile = _detail.Felder
                .Where(f => !string.IsNullOrWhiteSpace(f.Item2))
                .Take(3)
                .Select(f => f.Item1.TrimEnd(':', ' ') + " " + f.Item2)
                .ToList();
            // Protected catalog records get the read-only note appended.
            if (KatalogsatzGesperrt)
            {
                teile.Add(MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
            }

            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Fixed sequence numbers 0 to 2 keep the render tree diff stable between renders.
    /// </summary>
    private RenderFragment MarkeProjektsatz => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        builder.AddContent(2, MyResource.Resource.AUSWAHL_MARKE_PROJEKTSATZ);
        builder.CloseElement();
    };

    private RenderFragment MarkeKatalogsatz => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        builder.AddContent(2, MyResource.Resource.AUSWAHL_MARKE_KATALOGSATZ);
        builder.CloseElement();
    };

    /// <summary>
    /// For a project row the read route must exist, for a catalog row the field delegate; with
    /// nothing selected the result is false.
    /// </summary>
    private bool AlleDatenDa => _projektZeile is null
        ? _katalogZeile is not null && Katalogfelder is not null
        : ProjektsatzWege is not null;

    /// <summary>
    /// A protected catalog row is never savable, even when a save delegate exists.
    /// </summary>
    private bool FelderSpeicherbar => _projektZeile is null
        ? KatalogfelderSpeichern is not null && !KatalogsatzGesperrt
        : ProjektsatzWege?.Speichern is not null;

    /// <summary>
    /// Without the delegate the last shown sum text is kept.
    /// </summary>
    private void SummeNachziehen()
    {
        if (SummeKapazitaet is not null)
        {
            _summeText = SummeKapazitaet();
        }
    }

    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        // Clicking the row that is already current does nothing, so unsaved field edits are not
        // reloaded.
        if (!ReferenceEquals(_projektZeile, zeile))
        {
            ProjektZeileWaehlen(zeile);
        }
    }

    private string? ProjektZeilenklasse(ErzeugerZeile zeile) =>
        ReferenceEquals(zeile, _projektZeile) ? "epos-zeile--gewaehlt" : null;

    /// <summary>
    /// Keys are handed to the two-column component, which reports the chosen row back through
    /// BeiProjektTastenwahl.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e) =>
        _zweispalten is not null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

    private void BeiProjektTastenwahl(string schluessel)
    {
        // Keys that match no row in Zeilen are ignored.
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile is not null)
        {
            ProjektZeileKlick(zeile);
        }
    }

    /// <summary>
    /// The catalog pane is locked while a project record is current; the resource text is the
    /// reason shown.
    /// </summary>
    private string? KatalogSperrgrund =>
        SatzArt == Satzmarke.Projektsatz ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

    private void BeiWahlGeaendert(Auswahlbereich bereich)
    {
    }

    /// <summary>
    /// The checked list and the selection object are updated together so KatalogZiele sees the same
    /// rows the boxes show.
    /// </summary>
    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    private void BeiGefiltert()
    {
    }

    private void KatalogKaestchenLeeren()
    {
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    // ----------------------------------------------------- Katalogabweichung

    private string? SatzAbweichungstext
        => _projektZeile is { } p ? Abw.Hinweis(p.GeraetId) : null;

    /// <summary>
    /// Null when there is no project row or no deviation routes; otherwise the returned check reads
    /// _projektZeile again at call time, so it follows later selection changes and answers false
    /// once no row is selected.
    /// </summary>
    private System.Func<string, bool>? FeldAbweichend
        => _projektZeile is { } p && KatalogabweichungWege is not null ? s => _projektZeile is { } q && Abw.Betrifft(q.GeraetId, s) : null;

    private void BeiKatalogErneuern()
    {
        // Renewing from the catalog applies only to project rows.
        if (_projektZeile is not { } p)
        {
            return;
        }
        var erfolg = Abw.Erneuern(p.GeraetId);
        // Fields are reloaded only when they are currently loaded, so a closed panel stays
        // unloaded.
        if (_felder is not null)
        {
            FelderHolen();
        }

        ProjektNeuLesen();
        Melden(erfolg ? MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER, !erfolg);
    }

    private void ProjektNeuLesen()
    {
        // The tracker is cleared before re-reading so the deviation notes are worked out again for
        // the new data.
        _abweichung.Vergessen();
        if (_projektZeile is null)
        {
            return;
        }

        // A failed or empty read keeps the previous detail and leaves its error text in
        // _satzFehler.
        _detail = Katalogladung.SatzDazu(() => ProjektDetail?.Invoke(_projektZeile), _projektZeile.Bezeichner, ref _satzFehler) ?? _detail;
        SummeNachziehen();
    }

    // ------------------------------------------------------------ Öffentliches

    public ErzeugerZeile? Projektzeile => _projektZeile;
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;

    public System.Collections.Generic.IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public string Summe => _summeText;
    public string Meldung => _meldung;

    /// <summary>
    /// Null when the host gives no cost route, so no handler is passed on.
    /// </summary>
    private Func<bool, Task>? KostenLeiste => KostenOeffnen is null ? null : BeiKosten;
    private Func<Task>? EnergieLeiste => EnergiekostenOeffnen is null ? null : BeiEnergiekosten;

    /// <summary>
    /// Assumes a project row is current whenever the cost bar is used.
    /// </summary>
    private Task BeiKosten(bool betrieb) => KostenwegGefangen(KostenOeffnen is null ? null : () => KostenOeffnen(_projektZeile!, betrieb));
    private Task BeiEnergiekosten() => KostenwegGefangen(EnergiekostenOeffnen is null ? null : () => EnergiekostenOeffnen(_projektZeile!));

    protected override void OnParametersSet()
    {
        // Copies the column caption into the shared filter texts each time parameters arrive.
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    protected override void OnInitialized()
    {
        // Falls back to the registered state for the profile's type, or for power storage when
        // there is no profile.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Stromspeicher);
        KatalogNeuLaden();
        SummeNachziehen();
        // With no project rows nothing is selected at the start.
        if (Zeilen.Count > 0)
        {
            ProjektZeileWaehlen(Zeilen[0]);
        }
        // Registers the form with the assistant together with its view, hooks and the energy
        // carrier choices; Dispose releases this registration.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_Stromspeicher", KiSicht, KiHaken(), ("energietraeger", Traegereintraege));
    }

    // ------------------------------------------------------------ Assistent

    private ErzeugerProjektKiSicht KiSicht() => _kiSicht ??= new ErzeugerProjektKiSicht
    {
        Zeilenquelle = () => _projektZeile,
        Zeilenzahl = () => Zeilen.Count,
        Einzelwahl = () =>
        {
            // When the assistant asks for a single row and exactly one exists, it is selected
            // first.
            if (_projektZeile is null && Zeilen.Count == 1)
            {
                ProjektZeileWaehlen(Zeilen[0]);
            }

            return _projektZeile;
        },
        AlleDaten = new AlleDatenTafel
        {
            Felder = () => _parameterOffen ? _felder : null,
            Sperrgrund = () => AlleDatenTafel.Grund(
                _parameterOffen ? _felder : null,
                _projektZeile is not null ? ProjektsatzWege?.Speichern is not null : KatalogfelderSpeichern is not null,
                _katalogZeile?.Geschuetzt ?? false),
            Gesetzt = () => _felderGeaendert = true,
        },
    };

    /// <summary>
    /// Offers each carrier to the assistant with its Id as value and its Name as text.
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Traegereintraege() =>
        KiMaskenanmeldung.Eintraege(Traegerkatalog, e => (object)e.Id, e => e.Name);

    /// <summary>
    /// Auffrischen goes through InvokeAsync so re-rendering runs on the renderer's context;
    /// read-only state comes from the current project row.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _projektZeile?.NurLesen ?? false,
        Sperrgrund = f => KiSicht().Sperrgrund(f),
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    private KiKern.KiErgebnis KiSpeichern()
    {
        // Saving without edits is refused with the dialog title in the message.
        if (!_felderGeaendert)
        {
            return KiKern.KiErgebnis.Abgelehnt(MyResource.Resource.KI_DLG_ALLE_DATEN_UNGEAENDERT.Replace("{0}", TitelText));
        }

        FelderSpeichern();
        // A flag still set after FelderSpeichern means nothing was stored, either because the save
        // failed or because no save route exists.
        return _felderGeaendert
            ? KiKern.KiErgebnis.Abgelehnt(_meldung.Length > 0 ? _meldung : MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText))
            : KiKern.KiErgebnis.Ok(_felderErfolg, null, 1);
    }

    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// Moves focus to the root element once after the first render so key presses reach BeiTaste.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    private IReadOnlyDictionary<string, object>? _editorGaben;
    private bool _feldFehler;
    private bool _loeschfrage;

    private void BeiLoeschenGefragt()
    {
        // With a single target even a protected row is asked about; with several, protected rows
        // are skipped and named in the question.
        var ziele = KatalogZiele();
        if (ziele.Count == 0)
        {
            return;
        }

        if (ziele.Count == 1)
        {
            _loeschziele = ziele;
            _loeschUebersprungen = new List<Katalogfilterzeile>();
        }
        else
        {
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            // If every chosen row is protected, the lock message is shown and no question opens.
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }

        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // One target uses FrageLoeschen with its name; several use the plural resource with
            // the count and the quoted names, for example 2 and „A“, „B“.
            var text = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(MyResource.Resource.Culture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N,
                    _loeschziele.Count, string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
            // Protected rows skipped from a multiple delete are named after the question.
            if (_loeschUebersprungen.Count > 0)
            {
                text += " " + string.Format(MyResource.Resource.Culture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
            }

            return text;
        }
    }

    private void BeiLoeschfrage(bool? antwort)
    {
        // The question and its targets are cleared before anything else, so the prompt closes even
        // on cancel.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = new List<Katalogfilterzeile>();
        if (antwort != true || KatalogLoeschen is null || ziele.Count == 0)
        {
            return;
        }

        var fehler = "";
        var entfernt = false;
        var geloeschte = 0;
        foreach (var z in ziele)
        {
            // A null result from the delegate counts as success; any non-empty text is a failure
            // reason.
            var grund = Katalogladung.Loeschen(() => KatalogLoeschen(z.Id) ?? "", z.Bezeichner, wert => wert);
            if (grund.Length > 0)
            {
                // Only the last failure text is kept and shown.
                fehler = grund;
            }
            else
            {
                geloeschte++;
                // Remembers whether the current catalog record itself was deleted, so its
                // selection and detail can be cleared.
                if (z.Bezeichner == _katalogGewaehlt)
                {
                    entfernt = true;
                }
            }
        }

        if (fehler.Length > 0)
        {
            Melden(fehler, true);
        }

        // Without a single successful delete the catalog is not reloaded.
        if (geloeschte == 0)
        {
            return;
        }

        KatalogKaestchenLeeren();
        if (entfernt)
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _detail = Leer("");
        }

        // Reloading also stamps usage again and removes deleted keys from the selection.
        KatalogNeuLaden();
    }

    // ------------------------------------------------------------ Laden

    private void KatalogNeuLaden()
    {
        // Errors while reading land in _listeFehler; the previous selection is looked up again by
        // name in the new rows.
        _katalog = Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        VerwendungStempeln();
        // Nach dem Neulesen noch am Leben?
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile is null)
        {
            _katalogGewaehlt = "";
        }

        // Keys no longer in the catalog are removed from the checked set.
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    /// <summary>
    /// Marks catalog rows whose names are used by project rows; called again after each add, remove
    /// and reload.
    /// </summary>
    private void VerwendungStempeln() =>
        Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));

    /// <summary>
    /// First row whose name matches exactly; an empty name yields null.
    /// </summary>
    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        if (string.IsNullOrEmpty(bezeichner))
        {
            return null;
        }

        foreach (var z in _katalog)
        {
            if (z.Bezeichner == bezeichner)
            {
                return z;
            }
        }

        return null;
    }

    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        // Selecting a project record clears the catalog selection; both must be set before the
        // costs and fields are refreshed, since those read them.
        _projektZeile = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        // If the detail cannot be built, an empty detail carrying the row's name is shown instead.
        _detail = Katalogladung.Satz(() => ProjektDetail?.Invoke(zeile), zeile.Bezeichner, out _satzFehler)
            ?? Leer(zeile.Bezeichner);
        KostenNachziehen();
        FelderNachziehen();
    }

    private void KatalogZeileWaehlen(string? bezeichner)
    {
        // A null name becomes empty, which selects no catalog row, and the project selection is
        // cleared.
        _katalogGewaehlt = bezeichner ?? "";
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _projektZeile = null;
        _detail = Katalogladung.Satz(() => KatalogDetail?.Invoke(_katalogGewaehlt), _katalogGewaehlt, out _satzFehler)
            ?? Leer(_katalogGewaehlt);
        // Costs are not refreshed here; the summary and profile lines ignore _kosten when no
        // project row is current.
        FelderNachziehen();
    }

    private static ErzeugerDetail Leer(string name) => new(name, "", Array.Empty<(string, string)>(), null, null);

    // ------------------------------------------------------------ Auswahl

    private void BeiHinzu()
    {
        // Without an add route nothing happens.
        if (Aufnehmen is null)
        {
            return;
        }

        var ziele = KatalogZiele();
        if (ziele.Count == 0)
        {
            return;
        }

        foreach (var z in ziele)
        {
            // Each chosen catalog row is added on its own; if the call gives no result, the
            // fallback result carries the text g and no row.
            var ergebnis = Katalogladung.Schreiben(
                () => Aufnehmen(z.Id),
                z.Bezeichner,
                g => new AufnahmeErgebnis(null, g, true));
            if (!string.IsNullOrEmpty(ergebnis.Meldung))
            {
                Melden(ergebnis.Meldung, ergebnis.Fehler);
            }

            // Each returned row is appended and selected, so after several adds the last one is
            // current.
            if (ergebnis.Zeile is not null)
            {
                Zeilen.Add(ergebnis.Zeile);
                ProjektZeileWaehlen(ergebnis.Zeile);
            }
        }

        VerwendungStempeln();
        SummeNachziehen();
        // Checkboxes are cleared only if the targets came from them.
        if (_katalogWahl.Anzahl > 0)
        {
            KatalogKaestchenLeeren();
        }
    }

    private void BeiEntfernen()
    {
        var ziele = ProjektZiele();
        if (ziele.Count == 0)
        {
            return;
        }

        foreach (var z in ziele)
        {
            // Each row is removed locally and then reported to the host.
            Zeilen.Remove(z);
            Entfernen?.Invoke(z);
        }

        VerwendungStempeln();
        _projektWahl.Leeren();
        _projektZeile = null;
        _detail = Leer("");
        SummeNachziehen();
        // After removal the first remaining project row is selected; failing that the first
        // catalog row; otherwise nothing stays selected.
        if (Zeilen.Count > 0)
        {
            ProjektZeileWaehlen(Zeilen[0]);
            return;
        }

        if (_katalog.Count > 0)
        {
            KatalogZeileWaehlen(_katalog[0].Bezeichner);
        }
    }

    private void BeiTraegerwechsel(int? neu)
    {
        // No change without a current row or a value, or when the carrier is unchanged.
        if (_projektZeile is null || neu is null)
        {
            return;
        }

        if (neu.Value == _projektZeile.CarrierId)
        {
            return;
        }

        // The row keeps its old carrier if the host rejects the change.
        if (!TraegerUebernehmen(_projektZeile, neu.Value))
        {
            return;
        }

        _projektZeile.CarrierId = neu.Value;
    }

    private void ParameterUmschalten()
    {
        // Opening reloads the fields; closing keeps _felder, although the assistant then sees no
        // fields.
        _parameterOffen = !_parameterOffen;
        if (_parameterOffen)
        {
            FelderHolen();
        }
    }

    private void FelderHolen()
    {
        // Project rows are read by GeraetId through the project routes and catalog rows by name
        // through Katalogfelder; with neither selected the result is null.
        _felder = _projektZeile is { } z
            ? Katalogladung.SatzDazu(() => ProjektsatzWege?.Lesen(z.GeraetId), z.Bezeichner, ref _satzFehler)
            : Katalogfelder is not null && _katalogZeile is { } k
                ? Katalogladung.SatzDazu(() => Katalogfelder(k.Bezeichner), k.Bezeichner, ref _satzFehler)
                : null;
        // Reloading discards unsaved edits and any field error.
        _felderGeaendert = false;
        _feldFehler = false;
    }

    /// <summary>Die Parameterfelder auf den Satz, in dem zuletzt etwas geschah.</summary>
    private void FelderNachziehen()
    {
        // With the panel closed or nothing selected the fields are dropped.
        if (_parameterOffen && (_katalogZeile is not null || _projektZeile is not null))
        {
            FelderHolen();
        }
        else
        {
            _felder = null;
            _felderGeaendert = false;
            _feldFehler = false;
        }
    }

    /// <summary>
    /// Keeps only whether the last field message was an error.
    /// </summary>
    private void BeiFeldFehler((string Meldung, bool Fehler) meldung) => _feldFehler = meldung.Fehler;

    private void FeldGeaendert() => _felderGeaendert = true;

    private void FelderSpeichern()
    {
        // Cleared first so callers can tell this attempt's result from an earlier one.
        _letzterSpeicherfehler = null;
        if (_felder is null)
        {
            return;
        }

        KatalogSpeicherErgebnis ergebnis;
        if (_projektZeile is not null)
        {
            if (ProjektsatzWege?.Speichern is null)
            {
                return;
            }

            // Project fields are saved as a one-element list of (GeraetId, fields).
            ergebnis = Katalogladung.Schreiben(
                () => ProjektsatzWege.Speichern([(_projektZeile.GeraetId, _felder)]),
                _projektZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
        }
        else
        {
            if (KatalogfelderSpeichern is null || _katalogZeile is null)
            {
                return;
            }

            ergebnis = Katalogladung.Schreiben(
                () => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder),
                _katalogZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
        }

        // On failure the edited fields and their changed flag stay as they are, so the user can
        // retry.
        if (!ergebnis.Ok)
        {
            Melden(ergebnis.Meldung, true);
            _letzterSpeicherfehler = ergebnis.Meldung;
            return;
        }

        _felderGeaendert = false;
        _meldung = "";
        _felderErfolg = ergebnis.Meldung;
        // After success the saved record is read again so the detail shows the stored values.
        if (_projektZeile is not null)
        {
            ProjektNeuLesen();
        }
        else
        {
            // The catalog is reloaded first, then the detail is refreshed if the row still exists
            // after the reload.
            KatalogNeuLaden();
            if (_katalogZeile is not null)
            {
                _detail = Katalogladung.SatzDazu(() => KatalogDetail?.Invoke(_katalogZeile.Bezeichner), _katalogZeile.Bezeichner, ref _satzFehler) ?? _detail;
            }
        }
    }

    // ------------------------------------------------------------ Satzüberlagerung

    private void BeiSatzVergroessert()
    {
        // Opening the overlay clears any old error and snapshots the project row so a discard can
        // roll back.
        _satzGross = true;
        _satzUeberlagerungFehler = null;
        _anlagenmerker = _projektZeile is null ? null : Anlagenmerker.Von(_projektZeile);
        // The overlay needs the fields, so a closed panel is opened and loaded.
        if (AlleDatenDa && (!_parameterOffen || _felder is null))
        {
            _parameterOffen = true;
            FelderHolen();
        }
    }

    private void BeiSatzUebernommen()
    {
        // Only edited, loaded and savable fields are stored; a failed save keeps the overlay open
        // and shows the error there.
        if (FelderSpeicherbar && _felder is not null && _felderGeaendert)
        {
            FelderSpeichern();
            if (_letzterSpeicherfehler is not null)
            {
                _satzUeberlagerungFehler = _letzterSpeicherfehler;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }

        // Closing refreshes the costs because the edit may have changed them.
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        _anlagenmerker = null;
        KostenNachziehen();
    }

    private void BeiSatzVerworfen()
    {
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        // Discarding restores the snapshot, passing changed carriers back through TraegerWeg.
        if (_anlagenmerker is { } merker && _projektZeile is not null)
        {
            merker.Zurueckschreiben(_projektZeile, TraegerWeg, null);
        }

        _anlagenmerker = null;
        // Loaded fields are read again so the discarded edits disappear.
        if (_felder is not null)
        {
            FelderHolen();
        }

        KostenNachziehen();
    }

    // ------------------------------------------------------------ Bearbeiten

    private async Task BeiKatalogBearbeiten()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0)
        {
            return;
        }

        // An unprotected single row opens the editor; a protected single row opens the read-only
        // overlay.
        if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben is not null)
        {
            _editorGaben = EditorGaben(ziele[0].Bezeichner);
            return;
        }

        if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder is not null && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
            {
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            }

            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }

        // Several rows, or a single row the earlier branches did not handle, go to bulk editing
        // when catalog routes exist.
        if (KatalogsatzWege is not null)
        {
            _bearbeitung = (Satzmarke.Katalogsatz, ziele.Select(z => new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
            return;
        }

        // Without bulk routes a single row still gets the overlay.
        if (ziele.Count == 1 && _zweispalten is not null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner)
            {
                KatalogZeileWaehlen(ziele[0].Bezeichner);
            }

            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }

        // When only protected rows remain and nothing else applies, the lock message is shown.
        if (ziele.All(z => z.Geschuetzt))
        {
            BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }
    }

    private async Task BeiProjektBearbeiten()
    {
        // Without project routes only the current row's overlay can open.
        if (ProjektsatzWege is null)
        {
            if (_projektZeile is not null && _zweispalten is not null)
            {
                await _zweispalten.SatzUeberlagerungOeffnen();
            }

            return;
        }

        var ziele = ProjektZiele();
        // Rows of the same device are grouped so each device is edited once; rows with GeraetId 5,
        // 5 and 7 give two sets.
        var saetze = ziele
            .GroupBy(z => z.GeraetId)
            .Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false))
            .ToList();
        if (saetze.Count == 0)
        {
            return;
        }

        // A single device opens the overlay, selecting one of its rows first if needed; several
        // devices go to bulk editing.
        if (saetze.Count == 1 && _zweispalten is not null)
        {
            if (_projektZeile?.GeraetId != saetze[0].Id)
            {
                ProjektZeileWaehlen(ziele.First(z => z.GeraetId == saetze[0].Id));
            }

            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }

        _bearbeitung = (Satzmarke.Projektsatz, saetze);
    }

    private async Task BeiProjektStift(ErzeugerZeile zeile)
    {
        // The pen icon needs both the project routes and the two-column component.
        if (ProjektsatzWege is null || _zweispalten is null)
        {
            return;
        }

        if (!ReferenceEquals(_projektZeile, zeile))
        {
            ProjektZeileWaehlen(zeile);
        }

        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // The clicked row becomes current first so the editor or overlay shows it.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner)
        {
            KatalogZeileWaehlen(zeile.Bezeichner);
        }

        // Unprotected rows with editor parameters open the editor; otherwise the overlay, and only
        // a protected row with no overlay gets the lock message.
        if (!zeile.Geschuetzt && EditorGaben is not null)
        {
            _editorGaben = EditorGaben(zeile.Bezeichner);
            return;
        }

        if (Katalogfelder is not null && _zweispalten is not null)
        {
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }

        if (zeile.Geschuetzt)
        {
            BeiSchlossAbgelehnt(MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
        }
    }

    private void KostenNachziehen()
    {
        // Costs are reset first so a skipped or failed load shows none.
        _kosten = null;
        if (Wizard || Kostensumme is null || _projektZeile is null)
        {
            return;
        }

        // The delegate is copied into a local before the call is passed to Katalogladung.Wert.
        var summe = Kostensumme;
        _kosten = Katalogladung.Wert<(double, double)?>(() => summe(_projektZeile), _projektZeile?.Bezeichner, null, out var fehler);
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
        }
    }

    /// <summary>
    /// Reference to the rendered catalog list; null until it is assigned, and KatalogSichtbar falls
    /// back to the whole catalog then.
    /// </summary>
    private EPOS.UI.Bausteine.Katalogliste? _katalogliste;

    // ------------------------------------------------------------ Rückweg

    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    private void BeiRueckweg()
    {
        if (RueckwegWege is not { } wege)
        {
            return;
        }

        // Only positive, distinct device ids are offered for the return path.
        var ziele = ProjektZiele().Select(z => z.GeraetId).Where(id => id > 0).Distinct().ToList();
        if (ziele.Count == 0)
        {
            return;
        }

        var vorschau = wege.Vorschau(ziele);
        // An empty preview leaves _rueckweg unset, so nothing opens.
        if (vorschau.Count == 0)
        {
            return;
        }

        _rueckweg = vorschau;
    }

    /// <summary>
    /// Builds the short summary of the current record; project rows show capacity, power, carrier,
    /// count and costs, while catalog rows use the profile columns.
    /// </summary>
    internal System.Collections.Generic.IReadOnlyList<EPOS.UI.Bausteine.Satzangabe> Zusammenfassung()
    {
        var angaben = new List<EPOS.UI.Bausteine.Satzangabe>();
        var kultur = System.Globalization.CultureInfo.CurrentCulture;
        if (_projektZeile is { } z)
        {
            // Kapazität 0 kWh und Leistung 0 kW sind auch etwas zu sagen.
            if (_detail.Kennwerte?.KapazitaetKwh is { } kap)
            {
                angaben.Add(new(MyResource.Resource.AUSWAHL_ZF_KAPAZITAET, EPOS.UI.Bausteine.Satzangaben.Zahl(kap, "kWh")));
            }

            if (_detail.Kennwerte?.LeistungKw is { } lei)
            {
                angaben.Add(new(MyResource.Resource.AUSWAHL_ZF_LEISTUNG, EPOS.UI.Bausteine.Satzangaben.Zahl(lei, "kW")));
            }

            // Carrier ids that are not in the catalog add no line.
            var traeger = Traegerkatalog.Where(t => t.Id == z.CarrierId).Select(t => t.Name).FirstOrDefault() ?? "";
            if (traeger.Length > 0)
            {
                angaben.Add(new(MyResource.Resource.AUSWAHL_ZF_TRAEGER, traeger));
            }

            // Counts project rows of the same device; with three such rows the line reads "3", and
            // a single row adds nothing.
            var anzahl = Zeilen.Count(r => r.GeraetId == z.GeraetId);
            if (anzahl >= 2)
            {
                angaben.Add(new(MyResource.Resource.AUSWAHL_ZF_ANZAHL, anzahl.ToString(kultur)));
            }

            EPOS.UI.Bausteine.Satzangaben.Kosten(angaben, _kosten);
        }
        else if (_katalogZeile is { } k && Katalogprofil is not null)
        {
            // Catalog rows are summarised only when a profile is given.
            EPOS.UI.Bausteine.Satzangaben.Katalog(angaben, k, Katalogprofil, "HERSTELLER", "ENERGIE", "LEISTUNG");
        }

        return angaben;
    }

    private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;

    // ------------------------------------------------------------ Bearbeitung

    private void BearbeitungFertig(bool gespeichert)
    {
        // The kind is read before clearing, because it decides what to reload.
        var art = _bearbeitung?.Art;
        _bearbeitung = null;
        if (!gespeichert)
        {
            return;
        }

        // After a catalog save the list is reloaded and the row selected again by name, which
        // refreshes its detail and fields.
        if (art == Satzmarke.Katalogsatz)
        {
            KatalogNeuLaden();
            if (_katalogZeile is not null)
            {
                KatalogZeileWaehlen(_katalogZeile.Bezeichner);
            }
        }
        else if (_projektZeile is not null)
        {
            ProjektZeileWaehlen(_projektZeile);
        }

        // The sum is refreshed after any saved bulk edit.
        SummeNachziehen();
    }

    private void RueckwegFertig(string? meldung)
    {
        // A null message means the return path was cancelled and nothing changed.
        _rueckweg = null;
        if (meldung is null)
        {
            return;
        }

        Melden(meldung, false);
        KatalogNeuLaden();
    }

    // ------------------------------------------------------------ Vergleich

    private Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        // A key that matches no project row yields no comparison.
        var zeile = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (zeile is null)
        {
            return null;
        }

        if (VergleichsparameterProjekt is not null)
        {
            var fehler = "";
            // Read errors are shown as a warning, but the comparison is still built from whatever
            // was returned.
            var werte = Katalogladung.SatzDazu(() => VergleichsparameterProjekt(zeile.GeraetId), zeile.Bezeichner, ref fehler);
            if (fehler.Length > 0)
            {
                BeiSchlossAbgelehnt(fehler);
            }

            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, zeile.Bezeichner, werte);
        }

        if (ProjektsatzWege is null)
        {
            return null;
        }

        // Without the parameter delegate, the record's fields are read through the project routes.
        var felder = Katalogladung.Satz(() => ProjektsatzWege.Lesen(zeile.GeraetId), zeile.Bezeichner, out var satzfehler);
        if (satzfehler.Length > 0)
        {
            BeiSchlossAbgelehnt(satzfehler);
        }

        if (felder is null)
        {
            return null;
        }

        // Units are added to labels, so "Kapazität" with "kWh" becomes "Kapazität [kWh]".
        return new Vergleichssatz(Satzmarke.Projektsatz, zeile.Bezeichner,
            felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname, f.Wert)).ToList());
    }

    private Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        if (zeile is null)
        {
            return null;
        }

        var parameter = Vergleichsparameter;
        // Without the parameter delegate, the values come from the profile's columns.
        return parameter is null
            ? Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, zeile)
            : Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, zeile.Bezeichner, parameter(zeile.Bezeichner));
    }

    private void EditorFertig(ModulErgebnis? ergebnis)
    {
        // Closing the editor always reloads the catalog, whether or not it returned a result.
        _editorGaben = null;
        KatalogNeuLaden();
        var bezeichner = ergebnis?.Bezeichner ?? "";
        // A returned name is selected only if it exists after the reload; otherwise the previous
        // row is selected again.
        if (bezeichner.Length > 0 && Katalogsatz(bezeichner) is not null)
        {
            KatalogZeileWaehlen(bezeichner);
            return;
        }

        if (_katalogZeile is not null)
        {
            KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        }
    }

    // ------------------------------------------------------------ Träger und Kosten

    private bool TraegerUebernehmen(ErzeugerZeile zeile, int traeger)
    {
        // Without a host route the change is accepted, so the caller updates the row alone.
        if (TraegerWechseln is null)
        {
            return true;
        }

        // The call is wrapped so any failure comes back as a text, which counts as rejection.
        var fehler = Katalogladung.Schreiben(() =>
        {
            TraegerWechseln(zeile, traeger);
            return "";
        }, zeile.Bezeichner, g => g);
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
        }

        return fehler.Length == 0;
    }

    /// <summary>
    /// Adapts TraegerUebernehmen to the Action shape the snapshot rollback expects, dropping its
    /// result.
    /// </summary>
    private Action<ErzeugerZeile, int>? TraegerWeg =>
        TraegerWechseln is null ? null : (z, t) => TraegerUebernehmen(z, t);

    private async Task KostenwegGefangen(Func<Task>? weg)
    {
        if (weg is null)
        {
            return;
        }

        // Runs the cost dialog and turns any failure into a text.
        var fehler = await Katalogladung.SchreibenAsync(async () =>
        {
            await weg();
            return "";
        }, _projektZeile?.Bezeichner, g => g);
        if (fehler.Length > 0)
        {
            Melden(fehler, true);
            // The error arrives after an await, so a re-render is requested explicitly.
            StateHasChanged();
        }
    }

    /// <summary>
    /// Errors are shown as warnings and all other messages as hints.
    /// </summary>
    private void Melden(string text, bool fehler)
    {
        _meldung = text;
        _meldungStufe = fehler ? WarnStufe.Warnung : WarnStufe.Hinweis;
    }

    // ------------------------------------------------------------ OK / Abbrechen

    private Task BeiErgebnis(bool ok) => Geschlossen.InvokeAsync(ok);

    private Task Abbrechen() => BeiErgebnis(false);

    // ------------------------------------------------------------ Taste

    private System.Threading.Tasks.Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while the lock question is open, leaving that prompt to handle it.
        if (e.Key == "Escape" && _katalogschloss?.FrageOffen == true)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        // Escape cancels the dialog only when no editor, bulk edit, return path, delete question
        // or overlay is open.
        return e.Key == "Escape" && _editorGaben is null && _bearbeitung is null && _rueckweg is null && !_loeschfrage && !_satzGross
            ? Abbrechen()
            : System.Threading.Tasks.Task.CompletedTask;
    }

    // ------------------------------------------------------------ Schloss

    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt == true;

    public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;

    private void BeiSchlossGeschaltet(string? status)
    {
        // Toggling a lock can change which rows are protected, so the catalog and fields are
        // reloaded.
        KatalogNeuLaden();
        FelderNachziehen();
        _meldung = status ?? "";
        _meldungStufe = WarnStufe.Hinweis;
    }

    private void BeiSchlossAbgelehnt(string? grund)
    {
        _meldung = grund ?? "";
        _meldungStufe = WarnStufe.Warnung;
    }

    /// <summary>
    /// The record area switches to two columns while the overlay is open.
    /// </summary>
    private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

    /// <summary>
    /// Costs are passed only for project rows.
    /// </summary>
    internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen =>
        StromspeicherSteckbrief.Zeilen(_felder, _detail, SteckbriefTexte, _projektZeile is null ? null : _kosten, null);
}
