/*
 * Runs a dialog component that pairs the caller's list of project rows (Zeilen, which it changes
 * in place) with a filterable catalog list, and shows the details of whichever single row is
 * currently open. Opening a project row clears the catalog selection and opening a catalog row
 * clears the project row, so SatzArt, the detail pane, the full field list (_felder) and the cost
 * figures all follow that one open row. Every read and write goes through delegate parameters. A
 * missing delegate hides or switches off its feature instead of failing. Adding catalog entries to
 * the project walks a queue of catalog Ids and asks for an energy-carrier choice once per carrier
 * group. Sub-dialogs are modelled as nullable state fields or flags; each is cleared in its own
 * finish handler, and each one blocks Escape while open. All outcomes end in one message slot
 * written by Melden.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class BhkwDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Root element reference, captured through WurzelMerken and focused once after the first
    /// render.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// The open project row. Whenever it is set, _katalogZeile is null; it decides SatzArt, the
    /// detail source, the cost lookup and whether the project-only inputs are rendered.
    /// </summary>
    private ErzeugerZeile? _projektZeile;
    /// <summary>
    /// The open catalog row. It is re-resolved by name from _katalog on every reload, so it becomes
    /// null when the reloaded catalog no longer contains _katalogGewaehlt.
    /// </summary>
    private Katalogfilterzeile? _katalogZeile;
    /// <summary>
    /// Full field list of the open record. It is loaded only while _parameterOffen is true, and it
    /// is null when nothing is open or no read route exists. The Katalogfelder component edits
    /// these objects in place, and FelderSpeichern saves them.
    /// </summary>
    private IReadOnlyList<BrowserFeldwert>? _felder;
    /// <summary>
    /// Set by any field edit (FeldGeaendert or the KI Gesetzt hook) and cleared by a reload or a
    /// successful save. Because a failed or impossible save leaves it true, KiSpeichern reads it
    /// after FelderSpeichern to tell whether the save went through.
    /// </summary>
    private bool _felderGeaendert;
    /// <summary>
    /// Mirrors the error flag last reported by the field editor; reset whenever the fields are
    /// reloaded or dropped.
    /// </summary>
    private bool _feldFehler;
    /// <summary>
    /// Parameters for the carrier-choice dialog; non-null means that dialog is open and the add
    /// queue is paused.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _traegerGaben;
    /// <summary>
    /// Parameters for the catalog editor dialog; non-null means the editor is open (see EditorOffen
    /// and Katalogeditor).
    /// </summary>
    private IReadOnlyDictionary<string, object>? _editorGaben;
    private bool _namensfrage;
    private bool _loeschfrage;
    /// <summary>
    /// Severity of _meldung. Melden maps an error to Warnung and anything else to Hinweis.
    /// </summary>
    private WarnStufe _meldungStufe;
    /// <summary>
    /// Captured catalog list component; KatalogSichtbar prefers its displayed, filtered rows over
    /// the full _katalog.
    /// </summary>
    private Katalogliste? _katalogliste;
    /// <summary>
    /// Non-null while the bulk edit dialog is open. Art chooses which Satzbearbeitungswege the
    /// dialog receives and what BearbeitungFertig reloads afterwards.
    /// </summary>
    private (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? _bearbeitung;
    /// <summary>
    /// Proposals shown by the Rueckweg question; non-null means that question is open.
    /// </summary>
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
    /// <summary>
    /// Remembers the Vergleichsparameter delegate that _vergleichsgabe was built from, so
    /// OnParametersSet only rebuilds the wrapper when the parameter reference changes, not on every
    /// render.
    /// </summary>
    private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabeQuelle;
    private Func<string, IReadOnlyList<Parameterwert>>? _vergleichsgabe;
    /// <summary>
    /// Created on first use by KiSicht and reused afterwards; its lambdas read the current fields
    /// on each call, so one instance stays valid across row changes.
    /// </summary>
    private ErzeugerProjektKiSicht? _kiSicht;
    /// <summary>
    /// Registration created in OnInitialized and released in Dispose.
    /// </summary>
    private Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Catalog Id whose carrier choice is currently pending; TraegerFertig uses it once the dialog
    /// returns.
    /// </summary>
    private int _aufnahmeId;
    /// <summary>
    /// Error text of the most recent FelderSpeichern run. It is null after a success or when
    /// nothing was saved, and BeiSatzUebernommen uses it to keep the overlay open.
    /// </summary>
    private string? _letzterSpeicherfehler;
    /// <summary>
    /// Two-column host captured through ZweispaltenMerken. It is null until then, which is why
    /// every path that opens the overlay or forwards keys checks it.
    /// </summary>
    private Zweispaltenauswahl? _zweispalten;
    /// <summary>
    /// True while the record overlay is enlarged. It switches the layout class, moves the project
    /// inputs into the left column and makes Escape do nothing.
    /// </summary>
    private bool _satzGross;
    private string? _satzUeberlagerungFehler;
    /// <summary>
    /// Snapshot of the open project row taken when the overlay opens; BeiSatzVerworfen writes it
    /// back.
    /// </summary>
    private Anlagenmerker? _anlagenmerker;
    /// <summary>
    /// Electric and thermal cost pair for the open project row. It is null in wizard mode, without
    /// Kostensumme, without an open project row, or when the lookup fails.
    /// </summary>
    private (double pel, double pth)? _kosten;
    /// <summary>
    /// Captured lock component; only its FrageOffen state is read here.
    /// </summary>
    private Katalogschloss? _katalogschloss;

    /// <summary>
    /// Guards the single focus call in OnAfterRenderAsync.
    /// </summary>
    private bool _ersterAufbau = true;
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    /// <summary>
    /// Name of the selected catalog row; "" means no catalog row is selected.
    /// </summary>
    private string _katalogGewaehlt = "";
    private Katalogfilterstand _filterstand = new Katalogfilterstand();
    /// <summary>
    /// Carrier variants (id, text) for the open project row; catalog rows always get an empty list.
    /// </summary>
    private IReadOnlyList<(int, string)> _varianten = Array.Empty<(int, string)>();
    /// <summary>
    /// Empty placeholder so the detail pane never has to handle null.
    /// </summary>
    private ErzeugerDetail _detail = new("", "", Array.Empty<(string, string)>(), null, null);
    /// <summary>
    /// Starts open, so selecting a row loads its full field list straight away through
    /// FelderNachziehen.
    /// </summary>
    private bool _parameterOffen = true;
    /// <summary>
    /// Success text of the last save, handed back to the KI path as its result.
    /// </summary>
    private string _felderErfolg = "";
    /// <summary>
    /// Displayed thermal sum; it only changes when SummePtherm is supplied.
    /// </summary>
    private string _summeText = "0";
    private string _meldung = "";
    private readonly Bereichswahl _projektWahl = new();
    private readonly Bereichswahl _katalogWahl = new();
    /// <summary>
    /// Checked catalog keys as passed back to Katalogliste; kept in step with _katalogWahl by
    /// BeiKatalogKaestchen and KatalogKaestchenLeeren.
    /// </summary>
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();
    /// <summary>
    /// Delete targets and skipped protected rows are captured when the confirmation opens, so the
    /// question text and the later deletion work on the same list even if the checks change in
    /// between.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    private List<Katalogfilterzeile> _loeschUebersprungen = new();
    /// <summary>
    /// Load error texts filled through out and ref arguments of the Katalogladung helpers.
    /// </summary>
    private string _listeFehler = "";
    private string _satzFehler = "";
    /// <summary>
    /// Catalog Ids still waiting to be added in the current batch, processed in check order.
    /// </summary>
    private readonly Queue<int> _aufnahmen = new();
    /// <summary>
    /// Carrier choice remembered per carrier group key (the carrier ids joined with commas),
    /// compared ordinally and cleared at the start of every add batch.
    /// </summary>
    private readonly Dictionary<string, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis> _traegerJeGruppe = new(StringComparer.Ordinal);
    private string _aufnahmeGruppe = "";
    /// <summary>
    /// Deviation tracker between project records and the catalog; reach it through Abw so its Wege
    /// are refreshed first.
    /// </summary>
    private readonly Katalogabweichungsmerker _abweichung = new();
    /// <summary>
    /// Texts for the operating-time check in BeiErgebnis and for the operating-time group.
    /// </summary>
    private readonly BetriebszeitenTexte _bzTexte = BetriebszeitenTexte.FuerErzeuger();

    /// <summary>
    /// Project rows. This list is changed in place: Aufnahme appends to it, BeiEntfernen removes
    /// from it, and the field handlers set properties on its rows directly.
    /// </summary>
    [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new();
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public BhkwSteckbriefTexte SteckbriefTexte { get; set; } = new();
    [Parameter] public string RueckwegBleibtText { get; set; } = "";
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";
    [Parameter] public string TitelText { get; set; } = "Verwaltung BHKW";
    [Parameter] public string KopfbandText { get; set; } = "Geben Sie Daten zu BHKW ein";
    [Parameter] public string LabelProjektliste { get; set; } = "Ausgewählte Module:";
    [Parameter] public string LabelKatalogliste { get; set; } = "Module in Datenbank:";
    [Parameter] public string SpalteWahl { get; set; } = "Wahl";
    [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
    [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
    [Parameter] public string LabelSumme { get; set; } = "Summe aller ausgewählten Module [kWth]:";
    [Parameter] public string BtnBearbeitenText { get; set; } = "Bearbeiten...";
    [Parameter] public string BtnNeuText { get; set; } = "Neu..";
    [Parameter] public string BtnLoeschenText { get; set; } = "Löschen";
    [Parameter] public string GruppeModul { get; set; } = "Modul";
    [Parameter] public string LabelAlleParameter { get; set; } = "Alle Daten anzeigen";
    [Parameter] public string LabelName { get; set; } = "Modul-Name:";
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
    [Parameter] public string LabelBrennstofftyp { get; set; } = "Brennstoff Typ:";
    [Parameter] public string LabelTraeger { get; set; } = "Brennstoff Variante:";
    [Parameter] public string LabelGrenzleistung { get; set; } = "Untere Grenzleistung des ausgewählten Moduls:";
    [Parameter] public string HerleitungVorgabe { get; set; } = "0 = Projektvorgabe ({0} %)";
    [Parameter] public string HerleitungKeine { get; set; } = "0 = Projektvorgabe (0 %) — keine Untergrenze, das Modul moduliert bis 0.";
    [Parameter] public string LabelVorlauf { get; set; } = "Vorlauf";
    [Parameter] public string LabelRuecklauf { get; set; } = "Rücklauf";
    [Parameter] public string TraegerTitel { get; set; } = "Energieträger Variante";
    [Parameter] public string EditorTitel { get; set; } = "BHKW Eigenschaften";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string FrageLoeschen { get; set; } = "Der Katalogeintrag \"{0}\" wird für ALLE Projekte gelöscht. Fortfahren?";
    [Parameter] public string TitelLoeschen { get; set; } = "Löschen";
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Namen eingeben!";
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_BHKWEing.btn_Help";

    /// <summary>
    /// Data routes follow. Each feature checks its delegate for null and then does nothing or hides
    /// its control instead of throwing.
    /// </summary>
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Vergleichsparameter { get; set; }
    [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? VergleichsparameterProjekt { get; set; }
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>>? Katalogzeilen { get; set; }
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    [Parameter] public Func<string, ErzeugerDetail>? KatalogDetail { get; set; }
    [Parameter] public Func<string, ErzeugerDetail>? ProjektDetail { get; set; }
    [Parameter] public Func<int, IReadOnlyList<(int, string)>>? Varianten { get; set; }
    [Parameter] public Func<int, TraegerVorbereitung>? Vorbereiten { get; set; }
    [Parameter] public Func<int, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis, AufnahmeErgebnis>? Aufnehmen { get; set; }
    [Parameter] public Action<ErzeugerZeile>? Entfernen { get; set; }
    [Parameter] public Action<ErzeugerZeile, int>? TraegerWechseln { get; set; }
    [Parameter] public Action<ErzeugerZeile>? Uebernehmen { get; set; }
    [Parameter] public Func<string>? SummePtherm { get; set; }
    [Parameter] public Func<string, IReadOnlyDictionary<string, object>>? EditorGaben { get; set; }
    [Parameter] public Func<string, IReadOnlyDictionary<string, object>>? EditorGabenNeu { get; set; }
    [Parameter] public Func<TraegerVorbereitung, IReadOnlyDictionary<string, object>>? TraegerGaben { get; set; }
    [Parameter] public Func<int, string?>? KatalogLoeschen { get; set; }
    [Parameter] public Satzbearbeitungswege? ProjektsatzWege { get; set; }
    [Parameter] public Satzbearbeitungswege? KatalogsatzWege { get; set; }
    [Parameter] public Rueckwegwege? RueckwegWege { get; set; }
    [Parameter] public EPOS.UI.Bausteine.Zusatzspalte? Zusatzspalte { get; set; }
    [Parameter] public bool Wizard { get; set; }
    /// <summary>
    /// Receives true only after OK passes the operating-time check, and false on cancel or Escape.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public Func<ErzeugerZeile, bool, Task>? KostenOeffnen { get; set; }
    [Parameter] public Func<ErzeugerZeile, Task>? EnergiekostenOeffnen { get; set; }
    [Parameter] public Func<ErzeugerZeile, (double, double)>? Kostensumme { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>>? Katalogfelder { get; set; }
    [Parameter] public Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis>? KatalogfelderSpeichern { get; set; }
    /// <summary>
    /// Project-wide default for the lower power limit. It only feeds the explanatory text under the
    /// limit field.
    /// </summary>
    [Parameter] public int? Projektvorgabe { get; set; }
    [Parameter] public Katalogabweichungswege? KatalogabweichungWege { get; set; }
    [Parameter] public Schlossweg? Schloss { get; set; }

    /// <summary>
    /// Read-only views of internal state; none of them has a setter.
    /// </summary>
    public bool ParameterOffen => _parameterOffen;
    public Bereichswahl ProjektWahl => _projektWahl;
    public Bereichswahl KatalogWahl => _katalogWahl;
    public (Satzmarke Art, IReadOnlyList<Bearbeitungssatz> Saetze)? Bearbeitung => _bearbeitung;
    public bool EditorOffen => _editorGaben != null;
    public IReadOnlyList<Rueckwegvorschlag>? Rueckweg => _rueckweg;

    /// <summary>
    /// The key is Schluessel formatted with the invariant culture, so check-box keys and lookups
    /// produce the same text whatever the user's culture is.
    /// </summary>
    private static string Projektschluessel(ErzeugerZeile z)
        => z.Schluessel.ToString(CultureInfo.InvariantCulture);

    private IReadOnlyList<string> ProjektSchluessel()
        => Zeilen.Select(Projektschluessel).ToList();

    /// <summary>
    /// Uses the rows the list currently displays when its reference has been captured, otherwise
    /// the whole catalog.
    /// </summary>
    private IReadOnlyList<string> KatalogSichtbar()
        => (_katalogliste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();

    /// <summary>Die Projektzeilen, auf die die Knöpfe wirken: alle gehakten, sonst die eine Zeile.</summary>
    private List<ErzeugerZeile> ProjektZiele()
    {
        // Checked keys are mapped back to rows. Keys without a matching row give null and are
        // dropped by OfType. Example: checked {"3","7"} with only row 3 present gives one target.
        if (_projektWahl.Anzahl > 0)
            return _projektWahl.Gewaehlte
                .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                .OfType<ErzeugerZeile>().ToList();
        // With nothing checked, the open row is the only target. With no open row the list is
        // empty, which disables the buttons that depend on it.
        return _projektZeile != null ? new List<ErzeugerZeile> { _projektZeile } : new();
    }

    /// <summary>Die Katalogzeilen, auf die die Knöpfe wirken: alle gehakten, sonst die eine Zeile.</summary>
    private List<Katalogfilterzeile> KatalogZiele()
    {
        // Lookup runs against the full _katalog, so checked rows hidden by the filter still count
        // as targets.
        if (_katalogWahl.Anzahl > 0)
            return _katalogWahl.Gewaehlte.Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<Katalogfilterzeile>().ToList();
        return _katalogZeile != null ? new List<Katalogfilterzeile> { _katalogZeile } : new();
    }

    /// <summary>
    /// A project row wins; a catalog row counts only when no project row is open.
    /// </summary>
    private Satzmarke SatzArt => _projektZeile != null
        ? Satzmarke.Projektsatz
        : _katalogZeile != null ? Satzmarke.Katalogsatz : Satzmarke.Keiner;

    /// <summary>Die Anlagenüberschrift: Projektsatz vor Katalogsatz.</summary>
    private string? SatzName => _projektZeile?.Bezeichner ?? _katalogZeile?.Bezeichner;

    /// <summary>Die Kenndaten der Kopfleiste: die ersten Angaben des offenen Satzes.</summary>
    private string? SatzKenndaten
    {
        get
        {
            // Takes the first three detail fields that have a value and trims trailing colons and
            // spaces from each label. Example: ("Leistung:", "50") becomes "Leistung 50". A
            // protected catalog row adds a read-only note, and the parts are joined with " · ".
            if (SatzArt == Satzmarke.Keiner) return null;
            var t = _detail.Felder.Where(f => !string.IsNullOrWhiteSpace(f.Item2))
                .Take(3).Select(f => f.Item1.TrimEnd(':', ' ') + " " + f.Item2).ToList();
            if (KatalogsatzGesperrt)
                t.Add(WindowsFormsApplication1.MyResource.Resource.AUSWAHL_SATZ_NUR_LESEN);
            return string.Join(" · ", t);
        }
    }

    private RenderFragment MarkeProjektsatz => (__builder2) => {
        __builder2.OpenElement(378, "span");
        __builder2.AddAttribute(379, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        __builder2.AddContent(380, WindowsFormsApplication1.MyResource.Resource.AUSWAHL_MARKE_PROJEKTSATZ);
        __builder2.CloseElement();
    };

    private RenderFragment MarkeKatalogsatz => (__builder2) => {
        __builder2.OpenElement(381, "span");
        __builder2.AddAttribute(382, "class", "epos-zweispalten-marke epos-zweispalten-marke--satz");
        __builder2.AddContent(383, WindowsFormsApplication1.MyResource.Resource.AUSWAHL_MARKE_KATALOGSATZ);
        __builder2.CloseElement();
    };

    /// <summary>
    /// Decides whether the parameters toggle is rendered. Catalog rows need the Katalogfelder
    /// delegate; project rows need ProjektsatzWege.
    /// </summary>
    private bool AlleDatenDa => _projektZeile == null
        ? _katalogZeile != null && Katalogfelder != null
        : ProjektsatzWege != null;

    /// <summary>
    /// Catalog fields can be saved only with a save delegate and an unprotected row; project fields
    /// only when ProjektsatzWege offers Speichern. This also sets the field editor's read-only
    /// flag.
    /// </summary>
    private bool FelderSpeicherbar => _projektZeile == null
        ? KatalogfelderSpeichern != null && !KatalogsatzGesperrt
        : ProjektsatzWege?.Speichern != null;

    private void SummeNachziehen()
    {
        if (SummePtherm != null) _summeText = SummePtherm();
    }

    private void ProjektZeileKlick(ErzeugerZeile zeile)
    {
        // Clicking the row that is already open does nothing, so its detail and any unsaved field
        // edits are not reloaded.
        if (_projektZeile != zeile) ProjektZeileWaehlen(zeile);
    }

    /// <summary>
    /// Highlight uses reference equality with the open row.
    /// </summary>
    private string? ProjektZeilenklasse(ErzeugerZeile zeile)
        => !ReferenceEquals(zeile, _projektZeile) ? null : "epos-zeile--gewaehlt";

    /// <summary>
    /// Key navigation is handed to the two-column host; keys are ignored until that host has been
    /// captured.
    /// </summary>
    private Task BeiProjektTaste(KeyboardEventArgs e)
        => _zweispalten != null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

    private void BeiProjektTastenwahl(string schluessel)
    {
        // Maps a key chosen by keyboard navigation back to its row; unknown keys are ignored.
        var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
        if (zeile != null) ProjektZeileKlick(zeile);
    }

    /// <summary>
    /// While a project record is open, catalog deletion is shown as blocked with this reason
    /// instead of being offered.
    /// </summary>
    private string? KatalogSperrgrund => SatzArt != Satzmarke.Projektsatz
        ? null : WindowsFormsApplication1.MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ;

    private void BeiWahlGeaendert(Auswahlbereich bereich) { }

    private void BeiKatalogKaestchen(IReadOnlyList<string> gewaehlt)
    {
        // Stores the list's check state and mirrors it into the selection model used by
        // KatalogZiele.
        _katalogKaestchen = gewaehlt;
        _katalogWahl.Setzen(gewaehlt);
    }

    private void BeiGefiltert()
    {
    }

    private void KatalogKaestchenLeeren()
    {
        // Clears both the selection model and the copy handed back to the list, so the list's
        // check boxes empty as well.
        _katalogWahl.Leeren();
        _katalogKaestchen = new List<string>();
    }

    /// <summary>
    /// Matches detail labels against the LabelBrennstofftyp text. When no field carries that label,
    /// Satzbereich places the carrier picker after the description instead of next to the fuel
    /// field.
    /// </summary>
    private bool BrennstofftypImDetail => _detail.Felder.Any(f => f.Item1 == LabelBrennstofftyp);

    /// <summary>
    /// The picker shows a selection only for a positive CarrierId; 0 or a negative id shows it
    /// empty.
    /// </summary>
    private RenderFragment TraegerwahlFeld => (__builder2) => {
        __builder2.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(384);
        __builder2.AddComponentParameter(385, "Bezeichnung", LabelTraeger);
        __builder2.AddComponentParameter(386, "Eintraege", _varianten);
        __builder2.AddComponentParameter(387, "Auswahl",
            _projektZeile == null || _projektZeile.CarrierId <= 0 ? (int?)null : _projektZeile.CarrierId);
        __builder2.AddComponentParameter(388, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTraegerwechsel));
        __builder2.CloseComponent();
    };

    public ErzeugerZeile? Projektzeile => _projektZeile;
    public Katalogfilterzeile? Katalogzeile => _katalogZeile;
    public IReadOnlyList<Katalogfilterzeile> Katalog => _katalog;
    public Katalogfilterstand Filterstand => _filterstand;
    public bool Traegerwahl => _traegerGaben != null;
    public bool Katalogeditor => _editorGaben != null;
    public string Summe => _summeText;
    public string Meldung => _meldung;

    /// <summary>
    /// A null delegate makes the cost bar leave out the matching button.
    /// </summary>
    private Func<bool, Task>? KostenLeiste => KostenOeffnen != null ? BeiKosten : null;
    private Func<Task>? EnergieLeiste => EnergiekostenOeffnen != null ? BeiEnergiekosten : null;

    /// <summary>
    /// The null-forgiving row is safe to use here because Satzbereich renders the cost bar only
    /// while _projektZeile is set.
    /// </summary>
    private Task BeiKosten(bool betrieb)
        => KostenwegGefangen(KostenOeffnen == null ? null : () => KostenOeffnen(_projektZeile!, betrieb));

    private Task BeiEnergiekosten() => KostenwegGefangen(
        EnergiekostenOeffnen == null ? null : () => EnergiekostenOeffnen(_projektZeile!));

    private void VergleichsfehlerMelden(string grund)
    {
        // Requests a re-render through InvokeAsync so the message also appears when the comparison
        // wrapper calls this outside an event handler.
        Melden(grund, fehler: true);
        InvokeAsync(StateHasChanged);
    }

    protected override void OnParametersSet()
    {
        // Reference comparison keeps the wrapped comparison delegate stable across renders while
        // the parameter stays the same instance.
        if (!ReferenceEquals(_vergleichsgabeQuelle, Vergleichsparameter))
        {
            _vergleichsgabeQuelle = Vergleichsparameter;
            _vergleichsgabe = Bausteine.Katalogladung.Vergleichsgabe(Vergleichsparameter, VergleichsfehlerMelden);
        }
        // Copies the column title into the shared Filtertexte object on every parameter set.
        Filtertexte.SpalteWahl = SpalteWahl;
    }

    protected override void OnInitialized()
    {
        // An explicit Filterstandvorgabe wins; otherwise the registry state for the profile's Art
        // is used, falling back to Bhkw when there is no profile.
        _filterstand = Filterstandvorgabe ?? Katalogfilterregister.Stand(Katalogprofil?.Art ?? Anlagenart.Bhkw);
        // Order matters: the catalog is loaded before a row is opened, so usage stamps and the
        // catalog lookup exist. The sum is computed before the first project row (if any) is
        // opened.
        KatalogNeuLaden();
        SummeNachziehen();
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
        // Registers the KI mask with the lazily built view, the hooks and the carrier entries as
        // the choice list for "energietraeger".
        _kiMaske = Dienste.KiMaskenanmeldung.Fuer<ErzeugerProjektKiSicht>("Form_BHKWEing", () => KiSicht(), KiHaken(),
            ("energietraeger", Traegereintraege));
    }

    /// <summary>
    /// Einzelwahl opens the only project row when none is open. The AlleDaten table exposes fields
    /// only while the panel is open, and its lock reason combines the fields, the save route for
    /// the open kind of record and catalog protection.
    /// </summary>
    private ErzeugerProjektKiSicht KiSicht() => _kiSicht ??= new ErzeugerProjektKiSicht
    {
        Zeilenquelle = () => _projektZeile,
        Zeilenzahl = () => Zeilen.Count,
        Einzelwahl = () => { if (_projektZeile == null && Zeilen.Count == 1) ProjektZeileWaehlen(Zeilen[0]); return _projektZeile; },
        Uebernommen = UebernahmeWegKi,
        AlleDaten = new AlleDatenTafel
        {
            Felder = () => _parameterOffen ? _felder : null,
            Sperrgrund = () => AlleDatenTafel.Grund(_parameterOffen ? _felder : null,
                _projektZeile != null ? ProjektsatzWege?.Speichern != null : KatalogfelderSpeichern != null,
                _katalogZeile?.Geschuetzt ?? false),
            Gesetzt = () => _felderGeaendert = true,
        },
    };

    /// <summary>Die Energieträger-Varianten als Wahleinträge: der Merkmal-Text ist der Anzeigetext.</summary>
    private IReadOnlyList<KiKern.KiWahleintrag> Traegereintraege()
        => Dienste.KiMaskenanmeldung.Eintraege(_varianten, v => v.Item1, v => v.Item2);

    /// <summary>
    /// Hooks the KI mask uses: re-render, read-only state of the open project row, lock reason per
    /// field, and saving through KiSpeichern.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _projektZeile?.NurLesen == true,
        Sperrgrund = feld => KiSicht().Sperrgrund(feld),
        Speichern = () => Task.FromResult(KiSpeichern()),
    };

    /// <summary>
    /// Without pending edits, saving means taking over the project row. Otherwise it saves the
    /// fields, and if _felderGeaendert is still true afterwards the save failed or had no route. It
    /// then rejects with the current message or, when that is empty, the fallback text with {0}
    /// replaced by TitelText.
    /// </summary>
    private KiKern.KiErgebnis KiSpeichern()
    {
        if (!_felderGeaendert) return KiUebernehmen();
        FelderSpeichern();
        return _felderGeaendert
            ? KiKern.KiErgebnis.Abgelehnt(_meldung.Length > 0 ? _meldung
                : WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText))
            : KiKern.KiErgebnis.Ok(_felderErfolg, null, 1);
    }

    /// <summary>
    /// Needs both an open project row and the Uebernehmen delegate; success reports the row name
    /// with a count of 1.
    /// </summary>
    private KiKern.KiErgebnis KiUebernehmen()
    {
        if (_projektZeile == null || Uebernehmen == null)
            return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG
                    .Replace("{0}", TitelText));
        var fehler = ZeileUebernehmen(_projektZeile);
        return fehler.Length > 0 ? KiKern.KiErgebnis.Abgelehnt(fehler) : KiKern.KiErgebnis.Ok(_projektZeile.Bezeichner, null, 1);
    }

    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the very first render, moving focus to the root without scrolling.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// Reload order: read rows (error text into _listeFehler), stamp usage, re-resolve the selected
    /// name, then drop checked keys that no longer exist. A selection whose name vanished is reset
    /// to "".
    /// </summary>
    private void KatalogNeuLaden()
    {
        _katalog = Bausteine.Katalogladung.Lesen(Katalogzeilen, TitelText, out _listeFehler);
        VerwendungStempeln();
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        if (_katalogZeile == null) _katalogGewaehlt = "";
        _katalogWahl.Bereinigen(_katalog.Select(z => z.Schluessel));
    }

    /// <summary>
    /// Marks catalog rows by the names of the current project rows; called after every change to
    /// Zeilen or _katalog.
    /// </summary>
    private void VerwendungStempeln()
        => Katalogverwendung.Stempeln(_katalog, Zeilen.Select(z => z.Bezeichner));

    private Katalogfilterzeile? Katalogsatz(string bezeichner)
    {
        // An empty name means no selection; otherwise the first row with an equal name is
        // returned.
        if (string.IsNullOrEmpty(bezeichner)) return null;
        foreach (var z in _katalog) if (z.Bezeichner == bezeichner) return z;
        return null;
    }

    /// <summary>
    /// Opening a project row clears the catalog selection, loads the variants for the row's current
    /// carrier, loads the detail (a blank detail with the row name if loading fails), then
    /// refreshes costs and fields. Fields come last because FelderHolen branches on _projektZeile.
    /// </summary>
    private void ProjektZeileWaehlen(ErzeugerZeile zeile)
    {
        _projektZeile = zeile;
        _katalogZeile = null;
        _katalogGewaehlt = "";
        _varianten = Varianten?.Invoke(zeile.CarrierId) ?? Array.Empty<(int, string)>();
        _detail = Bausteine.Katalogladung.Satz(() => ProjektDetail?.Invoke(zeile.Bezeichner), zeile.Bezeichner, out _satzFehler)
            ?? Leer(zeile.Bezeichner);
        KostenNachziehen();
        FelderNachziehen();
    }

    private void KatalogZeileWaehlen(string bezeichner)
    {
        // A null name from the list is stored as "", which leaves _katalogZeile null. Catalog rows
        // never offer carrier variants.
        _katalogGewaehlt = bezeichner ?? "";
        _katalogZeile = Katalogsatz(_katalogGewaehlt);
        _projektZeile = null;
        _varianten = Array.Empty<(int, string)>();
        _detail = Bausteine.Katalogladung.Satz(() => KatalogDetail?.Invoke(_katalogGewaehlt), _katalogGewaehlt, out _satzFehler)
            ?? Leer(_katalogGewaehlt);
        FelderNachziehen();
    }

    private static ErzeugerDetail Leer(string name) => new(name, "", Array.Empty<(string, string)>(), null, null);

    private void BeiHinzu()
    {
        // Needs both the preparation and the dialog-parameter delegates. Targets are queued by Id
        // in check order, and group memory is cleared so choices from an earlier batch are not
        // reused.
        if (Vorbereiten == null || TraegerGaben == null) return;
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        _aufnahmen.Clear();
        _traegerJeGruppe.Clear();
        foreach (var z in ziele) _aufnahmen.Enqueue(z.Id);
        NaechsteAufnahme();
    }

    /// <summary>Bereitet die nächste Aufnahme vor oder öffnet deren Trägerwahl; die erste Wahl einer Trägergruppe gilt für die ganze Gruppe.</summary>
    private void NaechsteAufnahme()
    {
        // Each Id is prepared first. A preparation message is reported and that Id skipped. The
        // group key joins the carrier ids, for example "1,4". A group already decided is added at
        // once; otherwise the carrier dialog opens and the loop stops until TraegerFertig resumes
        // it. Example: Ids A and B both in group "1,4" ask only once.
        while (_aufnahmen.Count > 0)
        {
            var id = _aufnahmen.Dequeue();
            var vorb = Vorbereiten!(id);
            if (!string.IsNullOrEmpty(vorb.Meldung)) { Melden(vorb.Meldung, fehler: true); continue; }
            var gruppe = string.Join(",", vorb.Energietraeger.Select(e => e.Item1));
            if (_traegerJeGruppe.TryGetValue(gruppe, out var wahl)) Aufnahme(id, wahl);
            else { _aufnahmeId = id; _aufnahmeGruppe = gruppe; _traegerGaben = TraegerGaben!(vorb); return; }
        }
        // Check boxes are cleared only when the queue has been fully drained, not while a choice
        // is pending.
        if (_katalogWahl.Anzahl > 0) KatalogKaestchenLeeren();
    }

    private void TraegerFertig(EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis? ergebnis)
    {
        // Cancelling (null) or a missing Aufnehmen drops the rest of the queue and leaves the
        // check boxes set. Otherwise the choice is remembered for its group, that Id is added and
        // the queue continues.
        _traegerGaben = null;
        if (ergebnis == null || Aufnehmen == null) { _aufnahmen.Clear(); return; }
        _traegerJeGruppe[_aufnahmeGruppe] = ergebnis;
        Aufnahme(_aufnahmeId, ergebnis);
        NaechsteAufnahme();
    }

    private void Aufnahme(int stammId, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis ergebnis)
    {
        if (Aufnehmen == null) return;
        // Messages name the catalog row, or TitelText when the Id is no longer in the catalog. On
        // failure the lambda builds a result with no row, the message and a true error flag.
        var bezeichner = _katalog.FirstOrDefault(k => k.Id == stammId)?.Bezeichner ?? TitelText;
        var ergebnis2 = Bausteine.Katalogladung.Schreiben(() => Aufnehmen(stammId, ergebnis), bezeichner,
            g => new AufnahmeErgebnis(null, g, true));
        if (!string.IsNullOrEmpty(ergebnis2.Meldung)) Melden(ergebnis2.Meldung, ergebnis2.Fehler);
        // Each successful add appends the row, restamps usage, opens the new row and updates the
        // sum, so after a batch the last added row is the open one.
        if (ergebnis2.Zeile == null) return;
        Zeilen.Add(ergebnis2.Zeile);
        VerwendungStempeln();
        ProjektZeileWaehlen(ergebnis2.Zeile);
        SummeNachziehen();
    }

    private void BeiEntfernen()
    {
        var ziele = ProjektZiele();
        if (ziele.Count == 0) return;
        // Each target is removed locally before the caller is told, so Zeilen no longer holds it
        // when Entfernen runs.
        foreach (var z in ziele) { Zeilen.Remove(z); Entfernen?.Invoke(z); }
        VerwendungStempeln();
        _projektWahl.Leeren();
        _projektZeile = null;
        _detail = Leer("");
        _varianten = Array.Empty<(int, string)>();
        SummeNachziehen();
        // Afterwards the first remaining project row is opened, otherwise the first catalog row,
        // otherwise nothing.
        if (Zeilen.Count > 0) ProjektZeileWaehlen(Zeilen[0]);
        else if (_katalog.Count > 0) KatalogZeileWaehlen(_katalog[0].Bezeichner);
    }

    private void BeiTraegerwechsel(int? neu)
    {
        // Ignores a cleared picker and an unchanged choice. CarrierId changes only after the
        // change has been passed on without error, so a failure leaves the old carrier shown.
        if (_projektZeile == null || neu == null) return;
        if (neu.Value == _projektZeile.CarrierId) return;
        if (!TraegerUebernehmen(_projektZeile, neu.Value)) return;
        _projektZeile.CarrierId = neu.Value;
    }

    private void BeiGrenzleistung(double? wert)
    {
        // The value is set on the row first and then passed on; an error is reported but the row
        // keeps the new value.
        if (_projektZeile == null) return;
        _projektZeile.Grenzleistung = wert;
        ZeileUebernehmen(_projektZeile);
    }

    /// <summary>Die Herleitung des Feldes Grenzleistung: 0 heißt, den Projektwert zu nehmen.</summary>
    private string? Grenzleistungherleitung => _projektZeile is { } gz && Projektvorgabe is { } v && (gz.Grenzleistung ?? 0) == 0
        ? (v == 0 ? HerleitungKeine : string.Format(CultureInfo.CurrentCulture, HerleitungVorgabe, v)) : null;

    private void BeiVorlauf(int? wert)
    {
        if (_projektZeile == null) return;
        _projektZeile.Vorlauf = wert;
        ZeileUebernehmen(_projektZeile);
    }

    private void BeiRuecklauf(int? wert)
    {
        if (_projektZeile == null) return;
        _projektZeile.Ruecklauf = wert;
        ZeileUebernehmen(_projektZeile);
    }

    /// <summary>
    /// Returns "" when there is no Uebernehmen delegate, which callers treat as success. Otherwise
    /// it returns the error text of the write wrapper, which is also reported. The field setters
    /// ignore the return; the KI path throws on it.
    /// </summary>
    private string ZeileUebernehmen(ErzeugerZeile zeile)
    {
        if (Uebernehmen == null) return "";
        var fehler = Bausteine.Katalogladung.Schreiben(() => { Uebernehmen(zeile); return ""; }, zeile.Bezeichner, g => g);
        if (fehler.Length > 0) Melden(fehler, fehler: true);
        return fehler;
    }

    /// <summary>
    /// Handed to Anlagenmerker.Zurueckschreiben when the overlay is discarded; null when there is
    /// no takeover delegate.
    /// </summary>
    private Action<ErzeugerZeile>? UebernahmeWeg => Uebernehmen != null ? z => ZeileUebernehmen(z) : null;

    /// <summary>Der KI-Weg: schlägt das Übernehmen fehl, wird der Fehler geworfen.</summary>
    private Action<ErzeugerZeile>? UebernahmeWegKi => Uebernehmen != null
        ? z => { var f = ZeileUebernehmen(z); if (f.Length > 0) throw new InvalidOperationException(f); } : null;

    private void ParameterUmschalten()
    {
        // Opening reloads the fields, which discards unsaved edits. Closing only hides them, and
        // _felder stays until the next FelderNachziehen.
        _parameterOffen = !_parameterOffen;
        if (_parameterOffen) FelderHolen();
    }

    private void FelderHolen()
    {
        // Project records are read by GeraetId through ProjektsatzWege; catalog records by name,
        // and only when Katalogfelder and an open catalog row exist. Both paths record errors in
        // _satzFehler and can leave _felder null.
        _felder = _projektZeile != null
            ? Bausteine.Katalogladung.SatzDazu(() => ProjektsatzWege?.Lesen(_projektZeile.GeraetId), _projektZeile.Bezeichner, ref _satzFehler)
            : Katalogfelder == null || _katalogZeile == null ? null
                : Bausteine.Katalogladung.SatzDazu(() => Katalogfelder(_katalogZeile.Bezeichner), _katalogZeile.Bezeichner, ref _satzFehler);
        // A fresh load starts without pending edits or field errors.
        _felderGeaendert = false; _feldFehler = false;
    }

    private void FelderNachziehen()
    {
        // Loads fields only while the panel is open and a record is open; otherwise it drops them
        // and resets both flags.
        if (_parameterOffen && (_katalogZeile != null || _projektZeile != null)) FelderHolen();
        else { _felder = null; _felderGeaendert = false; _feldFehler = false; }
    }

    private void BeiFeldFehler((string Text, bool Fehler) meldung) => _feldFehler = meldung.Fehler;
    private void FeldGeaendert()
    {
        _felderGeaendert = true;
        // Der Gesamtwirkungsgrad folgt den beiden Teilen, wie im Stammblatt des Menüs.
        double? Teil(string s) => _felder?.FirstOrDefault(f => f.Schluessel == s) is { } f && EPOS.UI.Standards.Zahlen.ZahlParsen(f.Wert, out var z) ? z : null;
        // The total is recomputed only when the WIRKUNGSGRAD field exists and at least one part
        // parses as a number. Example: only WIRKUNGSGRAD_EL present and parsable means the total
        // is built from that part with no thermal part; neither part present leaves the total as
        // it was.
        if (_felder?.FirstOrDefault(f => f.Schluessel == "WIRKUNGSGRAD") is { } gesamt && (Teil("WIRKUNGSGRAD_EL") ?? Teil("WIRKUNGSGRAD_TH")) != null)
            gesamt.Wert = BhkwWirkungsgrad.GesamtAnzeige(Teil("WIRKUNGSGRAD_EL"), Teil("WIRKUNGSGRAD_TH"));
    }

    private void FelderSpeichern()
    {
        // Reset first, so a return without saving anything leaves no stale error.
        _letzterSpeicherfehler = null;
        if (_felder == null) return;
        KatalogSpeicherErgebnis ergebnis;
        if (_projektZeile != null)
        {
            // Without a save route it returns silently and _felderGeaendert stays true;
            // KiSpeichern reports that case with its fallback text.
            if (ProjektsatzWege?.Speichern == null) return;
            // Project records are saved as one (GeraetId, fields) pair; the failure lambda turns a
            // message into an unsuccessful result named after the row.
            ergebnis = Bausteine.Katalogladung.Schreiben(
                () => ProjektsatzWege.Speichern(new[] { (_projektZeile.GeraetId, _felder) }), _projektZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _projektZeile.Bezeichner));
        }
        else
        {
            if (KatalogfelderSpeichern == null || _katalogZeile == null) return;
            ergebnis = Bausteine.Katalogladung.Schreiben(
                () => KatalogfelderSpeichern(_katalogZeile.Bezeichner, _felder), _katalogZeile.Bezeichner,
                g => new KatalogSpeicherErgebnis(false, g, _katalogZeile.Bezeichner));
        }
        // On failure the edits stay pending and the message is kept for the overlay.
        if (!ergebnis.Ok)
        {
            Melden(ergebnis.Meldung, fehler: true);
            _letzterSpeicherfehler = ergebnis.Meldung;
            return;
        }
        _felderGeaendert = false; _meldung = ""; _felderErfolg = ergebnis.Meldung;
        // After a successful save the project path refreshes detail and sum but keeps _felder. The
        // catalog path reloads the list and reopens the row by name to refresh detail and fields.
        if (_projektZeile != null) ProjektNeuLesen();
        else
        {
            KatalogNeuLaden();
            if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        }
    }

    public bool SatzUeberlagerungOffen => _satzGross;

    private void BeiSatzVergroessert()
    {
        _satzGross = true;
        _satzUeberlagerungFehler = null;
        // Snapshot taken for project rows only, so discarding can restore the row's own values.
        _anlagenmerker = _projektZeile is { } zeile ? Anlagenmerker.Von(zeile) : null;
        // Enlarging forces the panel open and loads the fields when a read route exists but the
        // fields are hidden or missing.
        if (AlleDatenDa && (!_parameterOffen || _felder == null))
        {
            _parameterOffen = true;
            FelderHolen();
        }
    }

    private void BeiSatzUebernommen()
    {
        // Pending, savable edits are saved before closing. A failed save keeps the overlay open
        // through SatzOffenHalten and shows the error there.
        if (FelderSpeicherbar && _felder != null && _felderGeaendert)
        {
            FelderSpeichern();
            if (_letzterSpeicherfehler != null)
            {
                _satzUeberlagerungFehler = _letzterSpeicherfehler;
                _zweispalten?.SatzOffenHalten();
                return;
            }
        }
        // Successful close drops the snapshot and refreshes costs, since saved values can change
        // them.
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        _anlagenmerker = null;
        KostenNachziehen();
    }

    private void BeiSatzVerworfen()
    {
        _satzGross = false;
        _satzUeberlagerungFehler = null;
        // Restores the snapshot through the carrier and takeover routes, then reloads already
        // loaded fields so unsaved edits are discarded.
        if (_anlagenmerker is { } a && _projektZeile != null)
            a.Zurueckschreiben(_projektZeile, TraegerWeg, UebernahmeWeg);
        _anlagenmerker = null;
        if (_felder != null) FelderHolen();
        KostenNachziehen();
    }

    private Katalogabweichungsmerker Abw
    {
        // Assigns the current Wege before every use, so the tracker follows parameter changes
        // without a separate hook.
        get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; }
    }

    /// <summary>Der Hinweis der Abweichungsleiste.</summary>
    private string? SatzAbweichungstext => _projektZeile == null ? null : Abw.Hinweis(_projektZeile.GeraetId);

    /// <summary>Die Felder, die gegenüber dem Katalog geändert sind.</summary>
    private Func<string, bool>? FeldAbweichend => _projektZeile != null && KatalogabweichungWege != null
        ? s => _projektZeile != null && Abw.Betrifft(_projektZeile.GeraetId, s) : null;

    /// <summary>
    /// Renews the project record from the catalog, reloads loaded fields and detail, then reports
    /// success as a note or failure as a warning.
    /// </summary>
    private void BeiKatalogErneuern()
    {
        if (_projektZeile == null) return;
        var erneuert = Abw.Erneuern(_projektZeile.GeraetId);
        if (_felder != null) FelderHolen();
        ProjektNeuLesen();
        Melden(erneuert
            ? WindowsFormsApplication1.MyResource.Resource.KATAB_MSG_ERNEUERT_GERAET
            : WindowsFormsApplication1.MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER, !erneuert);
    }

    private void ProjektNeuLesen()
    {
        // Deviation data is forgotten even when no project row is open. A failed reload keeps the
        // previous detail instead of blanking it.
        _abweichung.Vergessen();
        if (_projektZeile == null) return;
        _detail = Bausteine.Katalogladung.SatzDazu(() => ProjektDetail?.Invoke(_projektZeile.Bezeichner), _projektZeile.Bezeichner, ref _satzFehler)
            ?? _detail;
        SummeNachziehen();
    }

    /// <summary>
    /// Tried in order: one unprotected target with EditorGaben opens the editor; one protected
    /// target opens the overlay, read-only because FelderSpeicherbar is false; KatalogsatzWege
    /// opens bulk editing that flags protected rows; one target opens the overlay; all protected
    /// shows the lock reason. Otherwise nothing happens.
    /// </summary>
    private async Task BeiKatalogBearbeiten()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        if (ziele.Count == 1 && !ziele[0].Geschuetzt && EditorGaben != null)
        {
            _editorGaben = EditorGaben(ziele[0].Bezeichner);
            return;
        }
        if (ziele.Count == 1 && ziele[0].Geschuetzt && Katalogfelder != null && _zweispalten != null)
        {
            // The target row is opened first so the overlay shows its data.
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (KatalogsatzWege != null)
        {
            _bearbeitung = (Satzmarke.Katalogsatz,
                ziele.Select(z => new Bearbeitungssatz(z.Id, z.Bezeichner, z.Geschuetzt)).ToList());
            return;
        }
        if (ziele.Count == 1 && _zweispalten != null)
        {
            if (_katalogZeile?.Bezeichner != ziele[0].Bezeichner) KatalogZeileWaehlen(ziele[0].Bezeichner);
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (ziele.All(z => z.Geschuetzt))
            BeiSchlossAbgelehnt(WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }

    private async Task BeiProjektBearbeiten()
    {
        // Without ProjektsatzWege only the open row can be shown, in the overlay.
        if (ProjektsatzWege == null)
        {
            if (_projektZeile != null && _zweispalten != null) await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        var ziele = ProjektZiele();
        // Targets are grouped by GeraetId, so rows sharing a device become one record. Example:
        // rows with GeraetId 5, 5 and 8 give two records and open bulk editing; a single record
        // opens the overlay instead.
        var saetze = ziele.GroupBy(z => z.GeraetId)
            .Select(g => new Bearbeitungssatz(g.Key, g.First().Bezeichner, false)).ToList();
        if (saetze.Count == 0) return;
        if (saetze.Count == 1 && _zweispalten != null)
        {
            // Opens the first target row of that record if the open row belongs to another device.
            if (_projektZeile?.GeraetId != saetze[0].Id)
                ProjektZeileWaehlen(ziele.First(z => z.GeraetId == saetze[0].Id));
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        _bearbeitung = (Satzmarke.Projektsatz, saetze);
    }

    private async Task BeiProjektStift(ErzeugerZeile zeile)
    {
        // The row pencil exists only with ProjektsatzWege, and the overlay needs the captured
        // host.
        if (ProjektsatzWege == null || _zweispalten == null) return;
        if (_projektZeile != zeile) ProjektZeileWaehlen(zeile);
        await _zweispalten.SatzUeberlagerungOeffnen();
    }

    private async Task BeiKatalogStift(Katalogfilterzeile zeile)
    {
        // The clicked row is opened first. Then the editor is used for unprotected rows, the
        // overlay when fields can be read, and otherwise a protected row reports the lock reason.
        if (_katalogZeile?.Bezeichner != zeile.Bezeichner) KatalogZeileWaehlen(zeile.Bezeichner);
        if (!zeile.Geschuetzt && EditorGaben != null)
        {
            _editorGaben = EditorGaben(zeile.Bezeichner);
            return;
        }
        if (Katalogfelder != null && _zweispalten != null)
        {
            await _zweispalten.SatzUeberlagerungOeffnen();
            return;
        }
        if (zeile.Geschuetzt)
            BeiSchlossAbgelehnt(WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
    }

    private void KostenNachziehen()
    {
        _kosten = null;
        // No costs in wizard mode, without Kostensumme or without an open project row; _kosten was
        // already reset to null.
        if (Wizard || Kostensumme == null || _projektZeile == null) return;
        var summe = Kostensumme;
        // The delegate is copied to a local before the call; a failed lookup leaves null and
        // reports the error.
        _kosten = Bausteine.Katalogladung.Wert<(double, double)?>(() => summe(_projektZeile), _projektZeile.Bezeichner, null, out var fehler);
        if (fehler.Length > 0) Melden(fehler, fehler: true);
    }

    /// <summary>
    /// Builds the short summary for the open record. Project rows list power, fuel, carrier, lower
    /// limit, temperatures, costs and sinks, each only when present. Catalog rows need a profile
    /// and use four fixed columns.
    /// </summary>
    internal IReadOnlyList<Satzangabe> Zusammenfassung()
    {
        var angaben = new List<Satzangabe>();
        var kultur = CultureInfo.CurrentCulture;
        var p = _projektZeile;
        if (p != null)
        {
            var leistung = new List<string>();
            // Either power value may be missing. Example: 50 kWel and 80 kWth give the two figures
            // joined with " / ".
            if (_detail.Kennwerte?.PelKw is double pel) leistung.Add(Satzangaben.Zahl(pel, "kWel"));
            if (_detail.Kennwerte?.PthermKw is double pth) leistung.Add(Satzangaben.Zahl(pth, "kWth"));
            if (leistung.Count > 0)
                angaben.Add(new Satzangabe(WindowsFormsApplication1.MyResource.Resource.AUSWAHL_ZF_LEISTUNG, string.Join(" / ", leistung)));
            var brennstoff = _detail.Felder
                .Where(f => f.Item1 == LabelBrennstofftyp && !string.IsNullOrWhiteSpace(f.Item2))
                .Select(f => f.Item2).FirstOrDefault();
            if (brennstoff != null)
                angaben.Add(new Satzangabe(WindowsFormsApplication1.MyResource.Resource.AUSWAHL_ZF_BRENNSTOFF, brennstoff));
            // The carrier text is looked up from the variants by the row's CarrierId; no match
            // leaves it out.
            var traeger = _varianten.Where(v => v.Item1 == p.CarrierId).Select(v => v.Item2).FirstOrDefault() ?? "";
            if (traeger.Length > 0)
                angaben.Add(new Satzangabe(WindowsFormsApplication1.MyResource.Resource.AUSWAHL_ZF_TRAEGER, traeger));
            // Two decimals at most in the current culture. Example: 12.5 shows as "12,5 %" under a
            // German culture.
            if (p.Grenzleistung is double grenze)
                angaben.Add(new Satzangabe(WindowsFormsApplication1.MyResource.Resource.AUSWAHL_ZF_GRENZLEISTUNG,
                    grenze.ToString("0.##", kultur) + " %"));
            Satzangaben.Temperaturpaar(angaben, p.Vorlauf, p.Ruecklauf);
            Satzangaben.Kosten(angaben, _kosten);
            Satzangaben.Senken(angaben, p.Senken);
        }
        else if (_katalogZeile is { } zeile && Katalogprofil != null)
        {
            Satzangaben.Katalog(angaben, zeile, Katalogprofil, new[] { "HERSTELLER", "PEL", "PTHERM", "BRENNSTOFF" });
        }
        return angaben;
    }

    private void BearbeitungFertig(bool gespeichert)
    {
        // The kind is read before the field is cleared. A cancelled edit reloads nothing.
        var art = _bearbeitung?.Art;
        _bearbeitung = null;
        if (!gespeichert) return;
        // Catalog edits reload the list and reopen the row by name; otherwise an open project row
        // is reopened to refresh variants, detail, costs and fields. The sum is refreshed in both
        // cases.
        if (art == Satzmarke.Katalogsatz)
        {
            KatalogNeuLaden();
            if (_katalogZeile != null) KatalogZeileWaehlen(_katalogZeile.Bezeichner);
        }
        else if (_projektZeile != null)
        {
            ProjektZeileWaehlen(_projektZeile);
        }
        SummeNachziehen();
    }

    private void BeiRueckweg()
    {
        if (RueckwegWege == null) return;
        // Distinct positive GeraetIds only. Example: rows with GeraetId 0, 3 and 3 give [3]. With
        // no Ids or no proposals the question does not open.
        var ids = ProjektZiele().Select(z => z.GeraetId).Where(id => id > 0).Distinct().ToList();
        if (ids.Count == 0) return;
        var vorschlaege = RueckwegWege.Vorschau(ids);
        if (vorschlaege.Count == 0) return;
        _rueckweg = vorschlaege;
    }

    private void RueckwegFertig(string? meldung)
    {
        _rueckweg = null;
        // A null message means cancelled; otherwise the note is shown and the catalog reloaded.
        if (meldung == null) return;
        Melden(meldung, fehler: false);
        KatalogNeuLaden();
    }

    private Vergleichssatz? VergleichProjektsatz(string schluessel)
    {
        // Unknown keys give no comparison record.
        var z = Zeilen.FirstOrDefault(r => Projektschluessel(r) == schluessel);
        if (z == null) return null;
        // VergleichsparameterProjekt is preferred. A read error is reported, yet whatever was read
        // is still turned into a record.
        if (VergleichsparameterProjekt != null)
        {
            var fehler = "";
            var werte = Bausteine.Katalogladung.SatzDazu(() => VergleichsparameterProjekt(z.GeraetId), z.Bezeichner, ref fehler);
            if (fehler.Length > 0) VergleichsfehlerMelden(fehler);
            return Vergleichssatz.AusParametern(Satzmarke.Projektsatz, z.Bezeichner, werte);
        }
        if (ProjektsatzWege == null) return null;
        var felder = Bausteine.Katalogladung.Satz(() => ProjektsatzWege.Lesen(z.GeraetId), z.Bezeichner, out var lesefehler);
        if (lesefehler.Length > 0) VergleichsfehlerMelden(lesefehler);
        if (felder == null) return null;
        // Falls back to the record's fields, labelling each "name [unit]" when a unit exists, for
        // example "Leistung [kW]", and the plain name otherwise.
        return new Vergleichssatz(Satzmarke.Projektsatz, z.Bezeichner,
            felder.Select(f => (f.Einheit.Length > 0 ? f.Feldname + " [" + f.Einheit + "]" : f.Feldname, f.Wert)).ToList());
    }

    private Vergleichssatz? VergleichKatalogsatz(string schluessel)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Schluessel == schluessel);
        if (zeile == null) return null;
        // Without the wrapped comparison delegate the record is built from the profile's list
        // columns.
        var gabe = _vergleichsgabe;
        return gabe == null
            ? Vergleichssatz.AusSpalten(Satzmarke.Katalogsatz, Katalogprofil, zeile)
            : Vergleichssatz.AusParametern(Satzmarke.Katalogsatz, zeile.Bezeichner, gabe(zeile.Bezeichner));
    }

    private void BeiNeuemNamen(string? name)
    {
        _namensfrage = false;
        // The prompt closes in every case; the editor opens only for a given name and when
        // EditorGabenNeu exists.
        if (name == null || EditorGabenNeu == null) return;
        _editorGaben = EditorGabenNeu(name);
    }

    private void EditorFertig(string? name)
    {
        _editorGaben = null;
        // A null name means cancelled. Otherwise the catalog is reloaded, success reported, and
        // the saved row opened when its name is found.
        if (name == null) return;
        KatalogNeuLaden();
        Melden(string.Format(CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name), fehler: false);
        foreach (var z in _katalog)
        {
            if (z.Bezeichner == name)
            {
                KatalogZeileWaehlen(z.Bezeichner);
                return;
            }
        }
    }

    private void BeiLoeschenGefragt()
    {
        var ziele = KatalogZiele();
        if (ziele.Count == 0) return;
        // A single target is kept even when protected, so the confirmation still opens for it.
        if (ziele.Count == 1)
        {
            _loeschziele = ziele;
            _loeschUebersprungen = new List<Katalogfilterzeile>();
        }
        else
        {
            // With several targets, protected rows are set aside as skipped; if all are protected,
            // the lock reason is shown and no question opens.
            _loeschziele = ziele.Where(z => !z.Geschuetzt).ToList();
            _loeschUebersprungen = ziele.Where(z => z.Geschuetzt).ToList();
            if (_loeschziele.Count == 0)
            {
                BeiSchlossAbgelehnt(WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                return;
            }
        }
        _loeschfrage = true;
    }

    private string LoeschfrageText
    {
        get
        {
            // A single target uses FrageLoeschen with its name; several use the resource text with
            // the count and a list of quoted names, for example 2 and „A“, „B“.
            var text = _loeschziele.Count <= 1
                ? string.Format(FrageLoeschen, _loeschziele.FirstOrDefault()?.Bezeichner ?? "")
                : string.Format(WindowsFormsApplication1.MyResource.Resource.Culture,
                    WindowsFormsApplication1.MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N, _loeschziele.Count,
                    string.Join(", ", _loeschziele.Select(z => "„" + z.Bezeichner + "“")));
            // Skipped protected rows are appended as one extra sentence.
            if (_loeschUebersprungen.Count > 0)
                text += " " + string.Format(WindowsFormsApplication1.MyResource.Resource.Culture,
                    WindowsFormsApplication1.MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                    string.Join(", ", _loeschUebersprungen.Select(z => "„" + z.Bezeichner + "“")));
            return text;
        }
    }

    private void BeiLoeschfrage(bool? antwort)
    {
        // The targets are taken and the field cleared before anything else; any answer other than
        // true, including null, deletes nothing.
        _loeschfrage = false;
        var ziele = _loeschziele;
        _loeschziele = new List<Katalogfilterzeile>();
        if (antwort != true || KatalogLoeschen == null || ziele.Count == 0) return;
        var fehler = "";
        var gewaehltGeloescht = false;
        var geloescht = 0;
        // Each row is deleted separately. Only the last error text is kept, and the count of
        // successful deletions decides what follows.
        foreach (var z in ziele)
        {
            var f = Bausteine.Katalogladung.Loeschen(() => KatalogLoeschen(z.Id) ?? "", z.Bezeichner, g => g);
            if (f.Length > 0) fehler = f;
            else
            {
                geloescht++;
                if (z.Bezeichner == _katalogGewaehlt) gewaehltGeloescht = true;
            }
        }
        if (fehler.Length > 0) Melden(fehler, fehler: true);
        // With nothing deleted the check boxes stay as they were. Otherwise they are cleared, the
        // selection is dropped if the open row was deleted, and the catalog reloads.
        if (geloescht == 0) return;
        KatalogKaestchenLeeren();
        if (gewaehltGeloescht)
        {
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _detail = Leer("");
        }
        KatalogNeuLaden();
    }

    private bool TraegerUebernehmen(ErzeugerZeile zeile, int traeger)
    {
        // Without TraegerWechseln the change counts as accepted and only the row is updated.
        if (TraegerWechseln == null) return true;
        var fehler = Bausteine.Katalogladung.Schreiben(() => { TraegerWechseln(zeile, traeger); return ""; }, zeile.Bezeichner, g => g);
        if (fehler.Length > 0) Melden(fehler, fehler: true);
        return fehler.Length == 0;
    }

    /// <summary>
    /// Carrier route handed to Anlagenmerker.Zurueckschreiben; null without TraegerWechseln.
    /// </summary>
    private Action<ErzeugerZeile, int>? TraegerWeg => TraegerWechseln != null ? (z, t) => TraegerUebernehmen(z, t) : null;

    /// <summary>Eine geworfene Ausnahme des Kostenwegs wird gemeldet, nicht verschluckt.</summary>
    private async Task KostenwegGefangen(Func<Task>? weg)
    {
        // No cost delegate, nothing to open.
        if (weg == null) return;
        var fehler = await Bausteine.Katalogladung.SchreibenAsync<string>(async () => { await weg(); return ""; },
            _projektZeile?.Bezeichner, g => g);
        // The message is set after an await, so a re-render is requested explicitly.
        if (fehler.Length > 0)
        {
            Melden(fehler, fehler: true);
            StateHasChanged();
        }
    }

    private void Melden(string text, bool fehler)
    {
        // Overwrites any earlier message; only the latest one is shown.
        _meldung = text;
        _meldungStufe = fehler ? WarnStufe.Warnung : WarnStufe.Hinweis;
    }

    private Task BeiErgebnis(bool ok)
    {
        if (ok)
        {
            // Only OK runs the operating-time check shared with HeizkesselDialog. A message keeps
            // the dialog open; cancel closes without checking.
            var fehler = HeizkesselDialog.Betriebszeitenfehler(Zeilen, _bzTexte);
            if (fehler != null)
            {
                Melden(fehler, fehler: true);
                return Task.CompletedTask;
            }
        }
        return Geschlossen.InvokeAsync(ok);
    }

    private void BeiBetriebszeiten()
    {
        // Operating-time edits change the row in place and are passed on like the other project
        // inputs.
        if (_projektZeile != null) ZeileUebernehmen(_projektZeile);
    }

    private Task Abbrechen() => BeiErgebnis(false);

    /// <summary>Esc schließt den Dialog nur, wenn keine Frage und kein Unterdialog offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled, and not while the lock component has its question open.
        if (e.Key != "Escape" || _katalogschloss?.FrageOffen == true) return Task.CompletedTask;
        // Any open sub-dialog, prompt or enlarged overlay absorbs Escape, so it closes only the
        // dialog in front.
        if (_traegerGaben != null || _editorGaben != null || _bearbeitung != null || _rueckweg != null
            || _namensfrage || _loeschfrage || _satzGross)
            return Task.CompletedTask;
        return Abbrechen();
    }

    private bool KatalogsatzGesperrt => _katalogZeile?.Geschuetzt ?? false;

    public bool Schlossfrage => _katalogschloss?.FrageOffen == true;

    /// <summary>
    /// Switching the lock changes protection flags, so the catalog and fields reload before the
    /// status is shown as a note.
    /// </summary>
    private void BeiSchlossGeschaltet(string status)
    {
        KatalogNeuLaden();
        FelderNachziehen();
        _meldung = status ?? "";
        _meldungStufe = WarnStufe.Hinweis;
    }

    private void BeiSchlossAbgelehnt(string grund) { _meldung = grund ?? ""; _meldungStufe = WarnStufe.Warnung; }

    private string SatzAufbauKlasse => _satzGross ? "epos-satz-zweispaltig" : "epos-satz-einspaltig";

    internal IReadOnlyList<Steckbriefzeile> Steckbriefzeilen
        => BhkwSteckbrief.Zeilen(_felder, _detail, SteckbriefTexte, _projektZeile == null ? null : _kosten, null);

    private RenderFragment Projektfelder => (__builder) => {
        // Project-only inputs render nothing without an open project row.
        if (_projektZeile == null) return;
        __builder.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(389);
        __builder.AddComponentParameter(390, "Bezeichnung", LabelGrenzleistung);
        __builder.AddComponentParameter(391, "Einheit", "%");
        __builder.AddComponentParameter(392, "Wert", _projektZeile.Grenzleistung);
        __builder.AddComponentParameter(393, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiGrenzleistung));
        __builder.CloseComponent();
        // Example: Projektvorgabe 30 and a limit of null or 0 show "0 = Projektvorgabe (30 %)";
        // Projektvorgabe 0 shows HerleitungKeine; any non-zero limit, or no Projektvorgabe, shows
        // no line.
        if (Grenzleistungherleitung != null)
        {
            __builder.OpenComponent<Herleitungszeile>(394);
            __builder.AddComponentParameter(395, "Text", Grenzleistungherleitung);
            __builder.CloseComponent();
        }
        __builder.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(396);
        __builder.AddComponentParameter(397, "Bezeichnung", LabelVorlauf);
        __builder.AddComponentParameter(398, "Einheit", "°C");
        __builder.AddComponentParameter(399, "Wert", _projektZeile.Vorlauf);
        __builder.AddComponentParameter(400, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiVorlauf));
        __builder.CloseComponent();
        __builder.AddMarkupContent(401, "\r\n        ");
        __builder.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(402);
        __builder.AddComponentParameter(403, "Bezeichnung", LabelRuecklauf);
        __builder.AddComponentParameter(404, "Einheit", "°C");
        __builder.AddComponentParameter(405, "Wert", _projektZeile.Ruecklauf);
        __builder.AddComponentParameter(406, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiRuecklauf));
        __builder.CloseComponent();
        // The sinks text is shown only when non-empty.
        if (!string.IsNullOrEmpty(_projektZeile.Senken))
        {
            __builder.OpenComponent<Herleitungszeile>(407);
            __builder.AddComponentParameter(408, "Text", _projektZeile.Senken);
            __builder.CloseComponent();
        }
        // The key ties the operating-time component to the row, so switching rows creates a fresh
        // instance instead of reusing state.
        if (_projektZeile.Betriebszeiten)
        {
            __builder.OpenComponent<BetriebszeitenGruppe>(409);
            __builder.AddComponentParameter(410, "Satz", (IBetriebszeitenSatz)_projektZeile);
            __builder.AddComponentParameter(411, "Texte", _bzTexte);
            __builder.AddComponentParameter(412, "Kennung", "bhkw-zeitprogramm");
            __builder.AddComponentParameter(413, "Geaendert", EventCallback.Factory.Create(this, BeiBetriebszeiten));
            __builder.SetKey(_projektZeile);
            __builder.CloseComponent();
        }
    };

    private void WurzelMerken(ElementReference wert) => _wurzel = wert;

    private void SummeZeigen(RenderTreeBuilder __builder2)
    {
        // The sum appears only when SummePtherm is supplied, matching SummeNachziehen.
        if (SummePtherm != null)
        {
            __builder2.OpenElement(66, "span");
            __builder2.AddAttribute(67, "class", "epos-zweispalten-summe");
            __builder2.AddContent(68, LabelSumme);
            __builder2.AddContent(69, " ");
            __builder2.OpenElement(70, "b");
            __builder2.AddContent(71, _summeText);
            __builder2.CloseElement();
            __builder2.CloseElement();
        }
    }

    private void RueckwegKnopf(RenderTreeBuilder __builder2)
    {
        if (RueckwegWege != null)
        {
            __builder2.OpenElement(73, "button");
            __builder2.AddAttribute(74, "type", "button");
            __builder2.AddAttribute(75, "class", "epos-knopf epos-zweispalten-knopf epos-knopf--rueckweg");
            __builder2.AddAttribute(76, "title", WindowsFormsApplication1.MyResource.Resource.KATRUECK_BTN_HINWEIS);
            // Disabled when there is no checked or open project row, the same target set
            // BeiRueckweg uses.
            __builder2.AddAttribute(77, "disabled", ProjektZiele().Count == 0);
            __builder2.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiRueckweg));
            __builder2.AddContent(79, WindowsFormsApplication1.MyResource.Resource.KATRUECK_BTN);
            __builder2.CloseElement();
        }
    }

    private void Projektliste(RenderTreeBuilder __builder2)
    {
        __builder2.OpenComponent<EPOS.UI.Standards.Raster<ErzeugerZeile>>(81);
        // The grid reads Zeilen live through AsQueryable, so rows added or removed in place appear
        // on the next render.
        __builder2.AddComponentParameter(82, "Zeilen", Zeilen.AsQueryable());
        __builder2.AddComponentParameter(83, "Zeilenklasse", (Func<ErzeugerZeile, string?>)ProjektZeilenklasse);
        __builder2.AddComponentParameter(84, "Tastenfuehrung", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
        __builder2.AddComponentParameter(85, "Tastenbeschriftung", LabelProjektliste);
        __builder2.AddAttribute(86, "KindInhalt", (RenderFragment)((__builder3) => {
            __builder3.OpenComponent<TemplateColumn<ErzeugerZeile>>(87);
            __builder3.AddComponentParameter(88, "Class", "epos-spalte-kaestchen");
            __builder3.AddAttribute(89, "HeaderTemplate", (RenderFragment<ColumnBase<ErzeugerZeile>>)((context) => (__builder4) => {
                __builder4.OpenComponent<Wahlkaestchen>(90);
                __builder4.AddComponentParameter(91, "Bereich", Auswahlbereich.Projekt);
                __builder4.CloseComponent();
            }));
            __builder3.AddAttribute(92, "ChildContent", (RenderFragment<ErzeugerZeile>)((context) => (__builder4) => {
                __builder4.OpenComponent<Wahlkaestchen>(93);
                __builder4.AddComponentParameter(94, "Bereich", Auswahlbereich.Projekt);
                __builder4.AddComponentParameter(95, "Schluessel", Projektschluessel(context));
                __builder4.AddComponentParameter(96, "Kurztext", context.Bezeichner);
                __builder4.CloseComponent();
            }));
            __builder3.CloseComponent();
            __builder3.AddMarkupContent(97, "\r\n                    ");
            __builder3.OpenComponent<TemplateColumn<ErzeugerZeile>>(98);
            __builder3.AddComponentParameter(99, "Title", LabelProjektliste);
            __builder3.AddComponentParameter(100, "Class", "epos-spalte-zeilenzelle");
            __builder3.AddAttribute(101, "ChildContent", (RenderFragment<ErzeugerZeile>)((context) => (__builder4) => {
                __builder4.OpenElement(102, "span");
                __builder4.AddAttribute(103, "class", "epos-zeilenzelle epos-projektzeile");
                __builder4.AddAttribute(104, "title", context.Bezeichner);
                // Marks the open row for assistive technology; other rows get no attribute.
                __builder4.AddAttribute(105, "aria-current", _projektZeile == context ? "true" : null);
                __builder4.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(context)));
                __builder4.AddContent(107, context.Bezeichner);
                __builder4.CloseElement();
                __builder4.AddMarkupContent(108, "\r\n                        ");
                __builder4.OpenComponent<Katalogabweichungszeichen>(109);
                // Shows each row's deviation marker by its GeraetId.
                __builder4.AddComponentParameter(110, "Abweichung", Abw.Von(context.GeraetId));
                __builder4.CloseComponent();
            }));
            __builder3.CloseComponent();
            // Optional extra column supplied by the caller.
            if (Zusatzspalte != null)
            {
                __builder3.OpenComponent<TemplateColumn<ErzeugerZeile>>(111);
                __builder3.AddComponentParameter(112, "Title", Zusatzspalte.Titel);
                __builder3.AddComponentParameter(113, "Class", "epos-spalte-zusatz");
                __builder3.AddAttribute(114, "ChildContent", (RenderFragment<ErzeugerZeile>)((context) => (__builder4) => {
                    __builder4.OpenComponent<ZusatzspalteZelle>(115);
                    __builder4.AddComponentParameter(116, "Spalte", Zusatzspalte);
                    __builder4.AddComponentParameter(117, "Zeile", context);
                    __builder4.AddComponentParameter(118, "Kurztext", context.Bezeichner);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }
            // The pencil column appears only with ProjektsatzWege, the same condition
            // BeiProjektStift checks.
            if (ProjektsatzWege != null)
            {
                __builder3.OpenComponent<TemplateColumn<ErzeugerZeile>>(119);
                __builder3.AddComponentParameter(120, "Class", "epos-spalte-stift");
                __builder3.AddAttribute(121, "HeaderTemplate", (RenderFragment<ColumnBase<ErzeugerZeile>>)((context) => (__builder4) => {
                    __builder4.OpenComponent<Zeilenstift>(122);
                    __builder4.AddComponentParameter(123, "Kopf", true);
                    __builder4.CloseComponent();
                }));
                __builder3.AddAttribute(124, "ChildContent", (RenderFragment<ErzeugerZeile>)((context) => (__builder4) => {
                    __builder4.OpenComponent<Zeilenstift>(125);
                    __builder4.AddComponentParameter(126, "Hinweis", WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS);
                    __builder4.AddComponentParameter(127, "Geklickt", EventCallback.Factory.Create(this, () => BeiProjektStift(context)));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }
        }));
        __builder2.CloseComponent();
    }

    private void KatalogRaster(RenderTreeBuilder __builder2)
    {
        __builder2.OpenComponent<Katalogliste>(129);
        __builder2.AddComponentParameter(130, "Profil", Katalogprofil);
        __builder2.AddComponentParameter(131, "Zeilen", _katalog);
        __builder2.AddComponentParameter(132, "Filterstand", _filterstand);
        __builder2.AddComponentParameter(133, "Texte", Filtertexte);
        __builder2.AddComponentParameter(134, "Gewaehlt", _katalogGewaehlt);
        // Selection changes in the list go through KatalogZeileWaehlen, which closes the open
        // project row.
        __builder2.AddComponentParameter(135, "GewaehltChanged", EventCallback.Factory.Create<string>(this, KatalogZeileWaehlen));
        __builder2.AddComponentParameter(136, "Vergleichsparameter", _vergleichsgabe);
        __builder2.AddComponentParameter(137, "ZeileIstWahl", true);
        __builder2.AddComponentParameter(138, "Kaestchen", true);
        __builder2.AddComponentParameter(139, "Gewaehlte", _katalogKaestchen);
        __builder2.AddComponentParameter(140, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKatalogKaestchen));
        __builder2.AddComponentParameter(141, "Gefiltert", EventCallback.Factory.Create(this, BeiGefiltert));
        __builder2.AddComponentParameter(142, "Bearbeiten", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogStift));
        __builder2.AddComponentParameter(143, "BearbeitenHinweis", WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
        // Captures the list so KatalogSichtbar can use its displayed rows.
        __builder2.AddComponentReferenceCapture(144, (__value) => {
            _katalogliste = (Katalogliste)__value;
        });
        __builder2.CloseComponent();
    }

    private void Schlossleiste(RenderTreeBuilder __builder2)
    {
        __builder2.OpenComponent<Katalogschloss>(146);
        __builder2.AddComponentParameter(147, "Weg", Schloss);
        __builder2.AddComponentParameter(148, "Zeile", _katalogZeile);
        __builder2.AddComponentParameter(149, "Sperrgrund", KatalogSperrgrund);
        __builder2.AddComponentParameter(150, "Ungespeichert", _felderGeaendert);
        __builder2.AddComponentParameter(151, "JaText", JaText);
        __builder2.AddComponentParameter(152, "NeinText", NeinText);
        __builder2.AddComponentParameter(153, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
        __builder2.AddComponentParameter(154, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
        __builder2.AddComponentReferenceCapture(155, (__value) => {
            _katalogschloss = (Katalogschloss)__value;
        });
        __builder2.CloseComponent();
        // While a project record is open, delete is aria-disabled but still clickable, and a click
        // shows the blocking reason as a warning.
        var loeschgrund = KatalogSperrgrund;
        if (loeschgrund != null)
        {
            __builder2.OpenElement(156, "button");
            __builder2.AddAttribute(157, "type", "button");
            __builder2.AddAttribute(158, "class", "epos-knopf epos-knopf--loeschen");
            __builder2.AddAttribute(159, "aria-disabled", "true");
            __builder2.AddAttribute(160, "title", loeschgrund);
            __builder2.AddAttribute(161, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchlossAbgelehnt(loeschgrund)));
            __builder2.AddContent(162, BtnLoeschenText);
            __builder2.CloseElement();
        }
        else
        {
            __builder2.OpenElement(163, "button");
            __builder2.AddAttribute(164, "type", "button");
            __builder2.AddAttribute(165, "class", "epos-knopf epos-knopf--loeschen");
            // Otherwise delete is disabled when there are no catalog targets.
            __builder2.AddAttribute(166, "disabled", KatalogZiele().Count == 0);
            __builder2.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschenGefragt));
            __builder2.AddContent(168, BtnLoeschenText);
            __builder2.CloseElement();
        }
        // The edit button works on project records when one is open, and on catalog targets
        // otherwise.
        if (SatzArt == Satzmarke.Projektsatz)
        {
            __builder2.OpenElement(169, "button");
            __builder2.AddAttribute(170, "type", "button");
            __builder2.AddAttribute(171, "class", "epos-knopf epos-knopf--bearbeiten-projekt");
            __builder2.AddAttribute(172, "title", WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS);
            __builder2.AddAttribute(173, "disabled", ProjektZiele().Count == 0);
            __builder2.AddAttribute(174, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiProjektBearbeiten));
            __builder2.AddContent(175, BtnBearbeitenText);
            __builder2.CloseElement();
        }
        else
        {
            __builder2.OpenElement(176, "button");
            __builder2.AddAttribute(177, "type", "button");
            __builder2.AddAttribute(178, "class", "epos-knopf epos-knopf--bearbeiten-katalog");
            // The tooltip names the lock when every catalog target is protected.
            __builder2.AddAttribute(179, "title", KatalogZiele().Count > 0 && KatalogZiele().All(z => z.Geschuetzt)
                                       ? WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN
                                       : WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
            __builder2.AddAttribute(180, "disabled", KatalogZiele().Count == 0);
            __builder2.AddAttribute(181, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten));
            __builder2.AddContent(182, BtnBearbeitenText);
            __builder2.CloseElement();
        }
    }

    private void NeuKnopf(RenderTreeBuilder __builder2)
    {
        // New entries start with the name prompt; BeiNeuemNamen then opens the editor.
        if (EditorGabenNeu != null)
        {
            __builder2.OpenElement(184, "button");
            __builder2.AddAttribute(185, "type", "button");
            __builder2.AddAttribute(186, "class", "epos-knopf epos-knopf--neu");
            __builder2.AddAttribute(187, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _namensfrage = true));
            __builder2.AddContent(188, BtnNeuText);
            __builder2.CloseElement();
        }
    }

    /// <summary>
    /// Renders the pair of help buttons for basics and calculation.
    /// </summary>
    private static void Berechnungshilfe(RenderTreeBuilder __builder2)
    {
        __builder2.OpenElement(190, "span");
        __builder2.AddAttribute(191, "class", "epos-berechnungshilfe");
        __builder2.OpenComponent<InfoKnopf>(192);
        __builder2.AddComponentParameter(193, "Schluessel", "Form_BHKWEing.Grundlagen");
        __builder2.AddComponentParameter(194, "StandardKurztext", WindowsFormsApplication1.MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        __builder2.AddComponentParameter(195, "MitAssistent", false);
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(196, "\r\n                ");
        __builder2.OpenComponent<InfoKnopf>(197);
        __builder2.AddComponentParameter(198, "Schluessel", "Form_BHKWEing.Berechnung");
        __builder2.AddComponentParameter(199, "StandardKurztext", "Berechnungsweg BHKW");
        __builder2.AddComponentParameter(200, "MitAssistent", false);
        __builder2.CloseComponent();
        __builder2.CloseElement();
    }

    private void Satzbereich(RenderTreeBuilder __builder2)
    {
        __builder2.OpenElement(202, "div");
        __builder2.AddAttribute(203, "class", "epos-leiste");
        // The cost bar is hidden in wizard mode and for catalog rows.
        if (!Wizard && _projektZeile != null)
        {
            __builder2.OpenComponent<EPOS.UI.Dialoge.Kosten.KostenKnoepfeLeiste>(204);
            __builder2.AddComponentParameter(205, "KostenOeffnen", KostenLeiste);
            __builder2.AddComponentParameter(206, "EnergiekostenOeffnen", EnergieLeiste);
            __builder2.AddComponentParameter(207, "InvestText", KostenInvestText);
            __builder2.AddComponentParameter(208, "BetriebText", KostenBetriebText);
            __builder2.AddComponentParameter(209, "EnergieText", KostenEnergieText);
            __builder2.CloseComponent();
        }
        __builder2.AddMarkupContent(210, "<span class=\"epos-leiste-fueller\"></span>\r\n            ");
        __builder2.OpenElement(211, "span");
        __builder2.AddAttribute(212, "class", "epos-berechnungshilfe");
        __builder2.OpenComponent<InfoKnopf>(213);
        __builder2.AddComponentParameter(214, "Schluessel", "Form_BHKWEing.Grundlagen");
        __builder2.AddComponentParameter(215, "StandardKurztext", WindowsFormsApplication1.MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        __builder2.AddComponentParameter(216, "MitAssistent", false);
        __builder2.CloseComponent();
        __builder2.AddMarkupContent(217, "\r\n                ");
        __builder2.OpenComponent<InfoKnopf>(218);
        __builder2.AddComponentParameter(219, "Schluessel", "Form_BHKWEing.Berechnung");
        __builder2.AddComponentParameter(220, "StandardKurztext", "Berechnungsweg BHKW");
        __builder2.AddComponentParameter(221, "MitAssistent", false);
        __builder2.CloseComponent();
        __builder2.CloseElement();
        __builder2.CloseElement();
        // With no open record, a placeholder replaces the detail area and rendering stops here.
        if (_projektZeile == null && _katalogZeile == null)
        {
            __builder2.OpenElement(222, "p");
            __builder2.AddAttribute(223, "class", "epos-zweispalten-satzleer");
            __builder2.AddContent(224, WindowsFormsApplication1.MyResource.Resource.AUSWAHL_SATZ_LEER);
            __builder2.CloseElement();
            return;
        }
        __builder2.OpenElement(225, "div");
        __builder2.AddAttribute(226, "class", SatzAufbauKlasse);
        // The enlarged layout adds a left column: project inputs in their own group for project
        // rows, then the device profile sheet.
        if (_satzGross)
        {
            __builder2.OpenElement(227, "section");
            __builder2.AddAttribute(228, "class", "epos-satz-zweispaltig-links");
            if (_projektZeile != null)
            {
                __builder2.OpenComponent<Gruppenkopf>(229);
                __builder2.AddComponentParameter(230, "Titel", SteckbriefTexte.GruppeProjekt);
                __builder2.AddAttribute(231, "KindInhalt", (RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<Formularraster>(232);
                    __builder3.AddComponentParameter(233, "Einspaltig", true);
                    __builder3.AddAttribute(234, "KindInhalt", (RenderFragment)((__builder4) => {
                        __builder4.AddContent(235, TraegerwahlFeld);
                        __builder4.AddMarkupContent(236, "\r\n                                        ");
                        __builder4.AddContent(237, Projektfelder);
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }
            __builder2.OpenComponent<Gruppenkopf>(238);
            __builder2.AddComponentParameter(239, "Titel", SteckbriefTexte.GruppeGeraet);
            __builder2.AddAttribute(240, "KindInhalt", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<Geraetesteckbrief>(241);
                __builder3.AddComponentParameter(242, "Titel", SteckbriefTexte.GruppeGeraet);
                __builder3.AddComponentParameter(243, "TitelAnzeigen", false);
                __builder3.AddComponentParameter(244, "Klasse", "epos-satz-steckbrief epos-bhkw-steckbrief");
                __builder3.AddComponentParameter(245, "Zeilen", Steckbriefzeilen);
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }
        __builder2.OpenElement(246, "section");
        __builder2.AddAttribute(247, "class", "epos-satz-zweispaltig-rechts");
        __builder2.OpenComponent<Formularraster>(248);
        __builder2.AddAttribute(249, "KindInhalt", (RenderFragment)((__builder3) => {
            __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(250);
            __builder3.AddComponentParameter(251, "Bezeichnung", LabelName);
            __builder3.AddComponentParameter(252, "Wert", _detail.Bezeichner);
            __builder3.AddComponentParameter(253, "NurLesen", true);
            __builder3.CloseComponent();
            // Detail fields are read-only text fields in the order given.
            foreach (var (label, wert) in _detail.Felder)
            {
                // In the normal layout a project row's fuel field is paired with the carrier
                // picker.
                if (_projektZeile != null && label == LabelBrennstofftyp && !_satzGross)
                {
                    __builder3.OpenElement(254, "div");
                    __builder3.AddAttribute(255, "class", "epos-feld--breit");
                    __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(256);
                    __builder3.AddComponentParameter(257, "Bezeichnung", label);
                    __builder3.AddComponentParameter(258, "Wert", wert);
                    __builder3.AddComponentParameter(259, "NurLesen", true);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(260, "\r\n                            ");
                    __builder3.AddContent(261, TraegerwahlFeld);
                    __builder3.CloseElement();
                }
                else
                {
                    __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(262);
                    __builder3.AddComponentParameter(263, "Bezeichnung", label);
                    __builder3.AddComponentParameter(264, "Wert", wert);
                    __builder3.AddComponentParameter(265, "NurLesen", true);
                    // Numeric values get a short field.
                    __builder3.AddComponentParameter(266, "Kurz", ErzeugerDetail.IstZahl(wert));
                    __builder3.CloseComponent();
                }
            }
            __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(267);
            __builder3.AddComponentParameter(268, "Bezeichnung", LabelBeschreibung);
            __builder3.AddComponentParameter(269, "Wert", _detail.Beschreibung);
            __builder3.AddComponentParameter(270, "NurLesen", true);
            __builder3.AddComponentParameter(271, "Mehrzeilig", true);
            __builder3.AddComponentParameter(272, "Zeilen", 2);
            __builder3.CloseComponent();
            // In the normal layout the picker is added after the description only when no fuel
            // field was found, so it appears exactly once.
            if (_projektZeile != null && !_satzGross)
            {
                if (!BrennstofftypImDetail)
                {
                    __builder3.AddContent(273, TraegerwahlFeld);
                }
                __builder3.AddContent(274, Projektfelder);
            }
        }));
        __builder2.CloseComponent();
        // The deviation bar appears for project rows; renewing is locked when the tracker refuses
        // it or the fields cannot be saved.
        if (_projektZeile != null)
        {
            __builder2.OpenComponent<Katalogabweichungsleiste>(275);
            __builder2.AddComponentParameter(276, "Abweichung", Abw.Von(_projektZeile.GeraetId));
            __builder2.AddComponentParameter(277, "SatzName", _projektZeile.Bezeichner);
            __builder2.AddComponentParameter(278, "Erneuern", EventCallback.Factory.Create(this, BeiKatalogErneuern));
            __builder2.AddComponentParameter(279, "Gesperrt", !Abw.KannErneuern || !FelderSpeicherbar);
            __builder2.AddComponentParameter(280, "JaText", JaText);
            __builder2.AddComponentParameter(281, "NeinText", NeinText);
            __builder2.CloseComponent();
        }
        // The parameters section exists only when a read route exists for the open kind of record.
        if (AlleDatenDa)
        {
            __builder2.OpenElement(282, "div");
            __builder2.AddAttribute(283, "class", "epos-modulparameter");
            __builder2.OpenElement(284, "button");
            __builder2.AddAttribute(285, "type", "button");
            __builder2.AddAttribute(286, "class", "epos-modulparameter-knopf");
            __builder2.AddAttribute(287, "aria-expanded", _parameterOffen ? "true" : "false");
            __builder2.AddAttribute(288, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ParameterUmschalten));
            __builder2.OpenElement(289, "span");
            __builder2.AddAttribute(290, "class", "epos-modulparameter-pfeil");
            __builder2.AddAttribute(291, "aria-hidden", "true");
            __builder2.AddContent(292, _parameterOffen ? "▾" : "▸");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(293, "\r\n                        ");
            __builder2.OpenElement(294, "span");
            __builder2.AddContent(295, LabelAlleParameter);
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Fields render only while the panel is open and they were loaded.
            if (_parameterOffen && _felder != null)
            {
                if (KatalogsatzGesperrt)
                {
                    __builder2.OpenElement(296, "p");
                    __builder2.AddAttribute(297, "class", "epos-satzbearbeitung-hinweis");
                    __builder2.AddAttribute(298, "role", "note");
                    __builder2.AddContent(299, WindowsFormsApplication1.MyResource.Resource.SATZBEARB_NUR_LESEN);
                    __builder2.AddContent(300, " ");
                    __builder2.AddContent(301, WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
                    __builder2.CloseElement();
                }
                __builder2.OpenComponent<EPOS.UI.Bausteine.Katalogfelder>(302);
                __builder2.AddComponentParameter(303, "Felder", _felder);
                // Read-only whenever FelderSpeicherbar is false, including protected catalog rows.
                __builder2.AddComponentParameter(304, "NurLesen", !FelderSpeicherbar);
                __builder2.AddComponentParameter(305, "Abweichend", FeldAbweichend);
                __builder2.AddComponentParameter(306, "Geaendert", EventCallback.Factory.Create(this, FeldGeaendert));
                __builder2.AddComponentParameter(307, "FehlerZustand", EventCallback.Factory.Create<(string Text, bool Fehler)>(this, BeiFeldFehler));
                __builder2.CloseComponent();
            }
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        __builder2.CloseElement();
    }

    private void ZweispaltenMerken(object wert)
    {
        // Stores the host component passed in; the cast expects a Zweispaltenauswahl.
        _zweispalten = (Zweispaltenauswahl)wert;
    }

    private void TraegerAbgebrochen()
    {
        // Cancelling counts as a null choice, which drops the rest of the add queue.
        TraegerFertig(null);
    }

    private void TraegerDialog(RenderTreeBuilder __builder2)
    {
        // Renders the carrier dialog only while its parameters are set, spreading them as
        // attributes.
        if (_traegerGaben != null)
        {
            __builder2.OpenComponent<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteDialog>(318);
            __builder2.AddMultipleAttributes(319, _traegerGaben!);
            __builder2.AddComponentParameter(320, "TitelText", "");
            __builder2.AddComponentParameter(321, "Geschlossen",
                EventCallback.Factory.Create<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis?>(this, TraegerFertig));
            __builder2.CloseComponent();
        }
    }

    private void EditorAbgebrochen()
    {
        // Cancelling the editor counts as no saved name, so nothing reloads.
        EditorFertig(null);
    }

    private void EditorDialog(RenderTreeBuilder __builder2)
    {
        // Renders the editor only while its parameters are set.
        if (_editorGaben != null)
        {
            __builder2.OpenComponent<BhkwKatalogDialog>(329);
            __builder2.AddMultipleAttributes(330, _editorGaben!);
            __builder2.AddComponentParameter(331, "TitelText", "");
            __builder2.AddComponentParameter(332, "Geschlossen", EventCallback.Factory.Create<string?>(this, EditorFertig));
            __builder2.CloseComponent();
        }
    }

    private void NamensfrageAbgebrochen()
    {
        // Cancelling closes the prompt without opening the editor.
        BeiNeuemNamen(null);
    }

    private void NamensfrageZeigen(RenderTreeBuilder __builder2)
    {
        // The name prompt rejects empty input with MeldungNameFehlt.
        __builder2.OpenComponent<EPOS.UI.Dialoge.Allgemein.NamensDialog>(339);
        __builder2.AddComponentParameter(340, "TitelText", "");
        __builder2.AddComponentParameter(341, "FrageText", LabelName);
        __builder2.AddComponentParameter(342, "MeldungLeer", MeldungNameFehlt);
        __builder2.AddComponentParameter(343, "OkText", OkText);
        __builder2.AddComponentParameter(344, "AbbrechenText", AbbrechenText);
        __builder2.AddComponentParameter(345, "Geschlossen", EventCallback.Factory.Create<string?>(this, BeiNeuemNamen));
        __builder2.CloseComponent();
    }

    private void BearbeitungAbgebrochen()
    {
        // Cancelling bulk editing counts as not saved, so nothing reloads.
        BearbeitungFertig(false);
    }

    private void BearbeitungZeigen(RenderTreeBuilder __builder2)
    {
        if (_bearbeitung is { } ba)
        {
            __builder2.OpenComponent<Satzbearbeitung>(353);
            __builder2.AddComponentParameter(354, "Art", ba.Art);
            __builder2.AddComponentParameter(355, "Saetze", ba.Saetze);
            // Passes the routes that match the kind of record being edited.
            __builder2.AddComponentParameter(356, "Wege", ba.Art == Satzmarke.Projektsatz ? ProjektsatzWege : KatalogsatzWege);
            __builder2.AddComponentParameter(357, "Geschlossen", EventCallback.Factory.Create<bool>(this, BearbeitungFertig));
            __builder2.CloseComponent();
        }
    }

    private void RueckwegAbgebrochen()
    {
        // Cancelling counts as a null message, so the catalog is not reloaded.
        RueckwegFertig(null);
    }

    private void RueckwegfrageZeigen(RenderTreeBuilder __builder2)
    {
        // Needs both the proposals and the route object.
        if (_rueckweg != null && RueckwegWege != null)
        {
            __builder2.OpenComponent<Rueckwegfrage>(365);
            __builder2.AddComponentParameter(366, "Zeilen", _rueckweg);
            __builder2.AddComponentParameter(367, "Wege", RueckwegWege);
            __builder2.AddComponentParameter(368, "BleibtText", RueckwegBleibtText);
            __builder2.AddComponentParameter(369, "Geschlossen", EventCallback.Factory.Create<string?>(this, RueckwegFertig));
            __builder2.CloseComponent();
        }
    }
}
