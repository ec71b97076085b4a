/*
 * Renders a Blazor cost-maintenance dialog for one selected entry, cost category and variant, and
 * reaches all data only through its delegate parameters. KontextLaden fetches a
 * KostenKomponenteStand through Laden into _stand, which every render fragment reads. Row edits
 * pass through Feld, which marks the view unsaved, lets Nachziehen update the row and refreshes
 * the sums. Entry, category and variant switches go through Wechseln, which can raise the shared
 * question (_frage with its _frageJa and _frageNein actions) that FrageBeantwortet resolves.
 * Sub-dialogs open as overlays when their argument dictionary is set, and close through a matching
 * FertigMachen method that clears it and mostly reloads, keeping or dropping pending edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Kosten;

public class KostenKomponenteDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// CSS grid track list with seven tracks, one for each header that Spaltenkopf returns and in
    /// the same order. It is passed to Zeilenraster as Spaltenmass, and Neuzeile puts it into its
    /// own inline grid style, so the new-position row uses the same column widths as the position
    /// rows.
    /// </summary>
    private const string SPALTENMASS =
        "104px minmax(160px, 2fr) minmax(140px, 1.4fr) minmax(110px, 1fr) minmax(110px, 1fr) " +
        "90px 60px";

    /// <summary>
    /// Root div captured during rendering. OnAfterRenderAsync focuses it once, so the onkeydown
    /// handler on this div receives Escape without a click first; the tabindex of -1 set in
    /// BuildRenderTree is what makes the div focusable from code.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus in OnAfterRenderAsync so later renders do not steal focus back to
    /// the root.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Id of the selected entry, passed into every Laden call; it is null when nothing was
    /// preselected and Eintraege was empty.
    /// </summary>
    private int? _eintragId;

    /// <summary>
    /// (Id, Name) pairs for the entry picker. When EintragVorwahl is null, OnInitialized selects
    /// the first Id of this list.
    /// </summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Name)> Eintraege { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Vorgewählter Eintrag; ohne Vorwahl gilt der erste der Liste.</summary>
    [Parameter]
    public int? EintragVorwahl { get; set; }

    /// <summary>Vorgewählte Kostenkategorie: <c>true</c> für Investitionskosten.</summary>
    [Parameter]
    public bool InvestVorwahl { get; set; } = true;

    /// <summary>
    /// Loads the complete dialog state for the entry, category and variant in the given context.
    /// Without it KontextLaden returns at once, so the dialog keeps its empty initial state and the
    /// unsaved flag is not touched.
    /// </summary>
    [Parameter]
    public Func<KostenKomponenteKontext, KostenKomponenteStand>? Laden { get; set; }

    /// <summary>
    /// Called with a row after one of its editable fields changed and before the sums are
    /// recomputed, so the row's derived values can follow the new input; EingabenUebertragen calls
    /// it as well for rows whose pending values it restored.
    /// </summary>
    [Parameter]
    public Action<KostenPositionZeile>? Nachziehen { get; set; }

    /// <summary>
    /// Invoked from VorlageUebernehmen, inside the Feld change, only when the row carries a
    /// non-empty template cost type.
    /// </summary>
    [Parameter]
    public Action<KostenPositionZeile>? VorlageAnwenden { get; set; }

    /// <summary>
    /// Writes the pending input and returns false on failure, which is shown as the error status
    /// while the dialog stays as it is. A null delegate counts as success in Wechseln, BeiOk and
    /// BeiSpeichern, but KiSpeichern refuses to save without it.
    /// </summary>
    [Parameter]
    public Func<bool>? Speichern { get; set; }

    /// <summary>
    /// Receives the rate key of a rate template, the same value rendered as data-satz. A null
    /// result or a PositionId of 0 or less counts as failure, and the result's Meldung is shown as
    /// a warning.
    /// </summary>
    [Parameter]
    public Func<string, SatzvorlageUebernahme>? SatzvorlageUebernehmen { get; set; }

    /// <summary>Rechnet die Summenzeilen neu.</summary>
    [Parameter]
    public Func<IReadOnlyList<(string Bezeichnung, bool Faehig)>>? Summen { get; set; }

    /// <summary>Legt eine neue Position mit dem Namen an; liefert ihre Kennung oder 0.</summary>
    [Parameter]
    public Func<string, int>? PositionNeu { get; set; }

    /// <summary>
    /// Returns true when the row was deleted; only then is the state reloaded, with the pending
    /// edits of the other rows carried over.
    /// </summary>
    [Parameter]
    public Func<KostenPositionZeile, bool>? PositionLoeschen { get; set; }

    /// <summary>
    /// Builds the parameter dictionary that is splatted onto CaseEingabeDialog for the given row
    /// when its Worst/Best overlay opens.
    /// </summary>
    [Parameter]
    public Func<KostenPositionZeile, IReadOnlyDictionary<string, object?>>? CaseGaben { get; set; }

    /// <summary>
    /// Receives the row and the result when the Worst/Best dialog closes with a result; no reload
    /// follows this call.
    /// </summary>
    [Parameter]
    public Action<KostenPositionZeile, CaseEingabeErgebnis>? CaseFertig { get; set; }

    /// <summary>
    /// Builds the parameter dictionary for VorlagenPositionDialog; the editor opens only when this
    /// delegate is set.
    /// </summary>
    [Parameter]
    public Func<KostenPositionZeile, IReadOnlyDictionary<string, object?>>? EditorGaben { get; set; }

    /// <summary>
    /// Receives the row and the editor result before the reload that carries pending edits over; a
    /// cancelled editor does not call it.
    /// </summary>
    [Parameter]
    public Action<KostenPositionZeile, VorlagenPositionErgebnis>? EditorFertig { get; set; }

    /// <summary>
    /// Called with true for Speichern unter, a copy of the current variant, and with false for a
    /// new variant; the result parameterizes NamensDialog.
    /// </summary>
    [Parameter]
    public Func<bool, IReadOnlyDictionary<string, object?>>? VariantenGaben { get; set; }

    /// <summary>
    /// Creates the variant from the copy flag and the entered name and returns its id. A return of
    /// 0 is reported with MeldungNameBelegt and nothing is reloaded.
    /// </summary>
    [Parameter]
    public Func<bool, string, int>? VarianteNeu { get; set; }

    /// <summary>
    /// Deletes the current variant; true makes KontextLaden run again with no variant id.
    /// </summary>
    [Parameter]
    public Func<bool>? VarianteLoeschen { get; set; }

    /// <summary>
    /// Checked before the delete question is raised; true stops the deletion with
    /// MeldungStandardLoeschen as a hint.
    /// </summary>
    [Parameter]
    public Func<bool>? VarianteIstStandard { get; set; }

    [Parameter]
    public Func<IReadOnlyDictionary<string, object?>>? UebernahmeGaben { get; set; }

    [Parameter]
    public Func<IReadOnlyDictionary<string, object?>>? KatalogGaben { get; set; }

    /// <summary>
    /// Raised with true after a successful OK and with false on cancel, on the close cross and on
    /// Escape; the unsaved flag is cleared before it is raised in both cases.
    /// </summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Called with false to obtain the counts, the preview and any refusal for the question, and
    /// with true once the user agrees; the second result carries the created and set counts and an
    /// error flag.
    /// </summary>
    [Parameter]
    public Func<bool, KatalogAbgleichStand>? KatalogAbgleich { get; set; }

    [Parameter]
    public Func<IReadOnlyDictionary<string, object?>>? GesetzeGaben { get; set; }

    /// <summary>
    /// Receives the project id from the PvOeffnen callback of ErtragBonus; the id is also kept in
    /// _pvProjekt for the tariff dialog that may follow.
    /// </summary>
    [Parameter]
    public Func<int, IReadOnlyDictionary<string, object?>>? PvGaben { get; set; }

    /// <summary>
    /// Receives the project id stored by PvOeffnen; it is consulted only after the PV dialog closed
    /// with a Sprung other than Keiner.
    /// </summary>
    [Parameter]
    public Func<int, IReadOnlyDictionary<string, object?>>? TarifGaben { get; set; }

    [Parameter]
    public string KatalogAbgleichText { get; set; } = "Mit dem Kostenkatalog abgleichen…";

    [Parameter]
    public string KatalogAbgleichKeine { get; set; } =
        "Die Kostenpositionen dieser Anlage stimmen mit dem Kostenkatalog überein.";

    /// <summary>
    /// {0} is the missing count, {1} the deviating count and {2} the preview text, all three taken
    /// from the KatalogAbgleich call with false.
    /// </summary>
    [Parameter]
    public string KatalogAbgleichFrage { get; set; } =
        "{0} fehlen, {1} weichen ab:\n{2}\nAbgleichen?";

    /// <summary>
    /// {0} is the number of created positions and {1} the number set to the catalog value, both
    /// from the KatalogAbgleich call with true.
    /// </summary>
    [Parameter]
    public string KatalogAbgleichStatus { get; set; } =
        "Abgleich: {0} Position(en) angelegt, {1} auf den Katalogwert gesetzt.";

    [Parameter]
    public string KatalogAbgleichFehler { get; set; } =
        "Mindestens eine Position konnte nicht geschrieben werden; der Abgleich ist unvollständig.";

    /// <summary>
    /// Fills usage durations or rates; called with false first and with true only after the
    /// overwrite question is confirmed. It also gates the Vorbelegen button in AktionsKnoepfe
    /// together with the two state flags.
    /// </summary>
    [Parameter]
    public Func<bool, NutzungsdauerVorbelegung>? NutzungsdauerVorbelegen { get; set; }

    [Parameter]
    public string VorbelegenText { get; set; } = "Nutzungsdauern vorbelegen…";

    /// <summary>
    /// {0} is the filled count of the first pass, or after a confirmed overwrite the sum of both
    /// passes.
    /// </summary>
    [Parameter]
    public string VorbelegenStatus { get; set; } =
        "{0} Nutzungsdauer(n) aus der AfA-Tabelle vorbelegt.";

    [Parameter]
    public string VorbelegenKeine { get; set; } =
        "Es gibt nichts vorzubelegen: Jede Position trägt eine Nutzungsdauer, oder die Technik hat keine Vorgabe.";

    /// <summary>Folgefrage, wenn schon ausgefülltes zu überschreiben ist; die Zahl ist die der Positionen.</summary>
    [Parameter]
    public string VorbelegenFrage { get; set; } =
        "{0} Position(en) tragen bereits eine Nutzungsdauer. Sollen auch diese aus der AfA-Tabelle überschrieben werden?";

    [Parameter]
    public string SaetzeVorbelegenText { get; set; } = "Sätze vorbelegen…";

    /// <summary>
    /// Used instead of VorbelegenStatus while the state reports rates as fillable; {0} gets the
    /// same count.
    /// </summary>
    [Parameter]
    public string SaetzeVorbelegenStatus { get; set; } =
        "{0} Satz/Sätze (Instandsetzung, Wartung) aus der Nutzungsdauertabelle vorbelegt.";

    [Parameter]
    public string SaetzeVorbelegenKeine { get; set; } =
        "Es gibt nichts vorzubelegen: Jede Position „Instandhaltung …“ oder „Wartung …“ mit „% der Investition“ trägt bereits den Satz " +
        "der Nutzungsdauertabelle, oder die Tabelle führt für diese Technik keinen.";

    [Parameter]
    public string SaetzeVorbelegenFrage { get; set; } =
        "{0} Position(en) tragen bereits einen anderen Satz oder einen erfassten Betrag. " +
        "Sollen auch diese mit dem Satz der Nutzungsdauertabelle überschrieben werden?";

    /// <summary>
    /// False hides both the heading and the close cross and adds the ohnetitel header class;
    /// closing then goes through the button bar or Escape.
    /// </summary>
    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Hinweistext oben im Fenster; wird er leer gelassen, entfällt das Banner.</summary>
    [Parameter]
    public string BannerText { get; set; } = "Alle Beträge und alle Bezugsgrößen sind NETTO.";

    [Parameter]
    public string BannerZuKurztext { get; set; } = "Hinweis ausblenden";

    [Parameter]
    public string LabelKomponente { get; set; } = "Komponente:";

    [Parameter]
    public string LabelKategorie { get; set; } = "";

    /// <summary>
    /// Kennung 1 stands for investment costs and 0 for operating costs; the Optionsgruppe selection
    /// and BeiKategorie map _invest onto these two ids. The array is rebuilt on each read, so
    /// changed label parameters show at once.
    /// </summary>
    private (int Kennung, string Bezeichnung)[] KATEGORIEN =>
        [(0, KategorieBetriebText), (1, KategorieInvestText)];

    [Parameter]
    public string KategorieInvestText { get; set; } = "Investitionskosten";

    [Parameter]
    public string KategorieBetriebText { get; set; } = "Betriebskosten";

    [Parameter]
    public string LabelVariante { get; set; } = "Variante:";

    [Parameter]
    public string VarianteNeuText { get; set; } = "Neu…";

    [Parameter]
    public string SpeichernUnterText { get; set; } = "Speichern unter…";

    [Parameter]
    public string VarianteLoeschenKurztext { get; set; } = "Variante löschen";

    [Parameter]
    public string ReadOnlyHinweis { get; set; } =
        "Auslieferungsvorlage (schreibgeschützt) — zum Ändern „Speichern unter…\" verwenden.";

    [Parameter]
    public string LabelRaster { get; set; } = "Positionen";

    [Parameter]
    public string TitelReiterKosten { get; set; } = "Kosten Invest/Betrieb";

    [Parameter]
    public string TitelReiterErtrag { get; set; } = "Ertrag/Bonus";

    [Parameter]
    public string ReiterBezeichnung { get; set; } = "Kostenverwaltung";

    [Parameter]
    public string SpalteAktionen { get; set; } = "Aktionen";

    [Parameter]
    public string SpaltePosition { get; set; } = "Position";

    [Parameter]
    public string SpalteBemessung { get; set; } = "Bemessung";

    [Parameter]
    public string SpalteSatz { get; set; } = "Satz";

    [Parameter]
    public string SpalteNutzung { get; set; } = "Nutzung [a]";

    [Parameter]
    public string SpalteWorstBest { get; set; } = "Worst/Best";

    [Parameter]
    public string NeuPlatzhalter { get; set; } = "+ Neue Position…";

    [Parameter]
    public string PositionNeuText { get; set; } = "+ Position hinzufügen";

    /// <summary>Name der Position, die der Knopf „Position hinzufügen" anlegt.</summary>
    [Parameter]
    public string PositionNeuVorgabe { get; set; } = "Neue Position";

    [Parameter]
    public string UebernahmeText { get; set; } = "In Projekt übernehmen…";

    [Parameter]
    public string KatalogText { get; set; } = "Positionskatalog…";

    [Parameter]
    public string EditorKurztext { get; set; } = "Position bearbeiten";

    /// <summary>
    /// When it returns true for a row, the row is rendered as mandatory and LoeschenFragen refuses
    /// to delete it; a null delegate means no row is mandatory.
    /// </summary>
    [Parameter]
    public Func<KostenPositionZeile, bool>? IstPflicht { get; set; }

    [Parameter]
    public string ZeileLoeschenKurztext { get; set; } = "Position löschen";

    [Parameter]
    public string PflichtKurztext { get; set; } = "Pflichtposition, kann nicht gelöscht werden";

    [Parameter]
    public string VorlageUebernehmenText { get; set; } = "übernehmen";

    [Parameter]
    public string VorlageUebernehmenKurztext { get; set; } = "";

    [Parameter]
    public string GruppeEndenergieTitel { get; set; } = "Endenergie je Komponente";

    [Parameter]
    public string SpalteEndenergieKomponente { get; set; } = "Komponente";

    [Parameter]
    public string SpalteEndenergieKwh { get; set; } = "Endenergiebedarf [kWh/a]";

    [Parameter]
    public string SpalteEndenergieEuro { get; set; } = "Endenergiekosten [€/a]";

    [Parameter]
    public string SpalteEndenergieBasis { get; set; } = "Herkunft";

    [Parameter]
    public string GruppeErsatzTitel { get; set; } = "Ersatz und Restwert";

    [Parameter]
    public string SpalteErsatzPosition { get; set; } = "Komponente / Position";

    [Parameter]
    public string SpalteErsatzBetrag { get; set; } = "Betrag [€]";

    [Parameter]
    public string SpalteErsatzDauer { get; set; } = "Nutzungsdauer n";

    [Parameter]
    public string SpalteErsatzErsatz { get; set; } = "Ersatzbeschaffung";

    [Parameter]
    public string SpalteErsatzHerkunft { get; set; } = "Herkunft der Dauer";

    [Parameter]
    public string HinweisEndenergie { get; set; } =
        "Diese Mengen sind die Bezugsgrößen der Bemessungen „% des Endenergiebedarfs\" und „% der Endenergiekosten\".";

    [Parameter]
    public string WorstBestKurztext { get; set; } =
        "Worst/Best wird je Projektposition gepflegt, nicht in der Stammvorlage.";

    [Parameter]
    public string KetteKurztext { get; set; } = "Satz und Betrag netto sind verknüpft und werden bei Eingabe umgerechnet.";

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_KostenKomponente.btn_Help";

    [Parameter]
    public string SpeichernText { get; set; } = "Speichern";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter]
    public string AbbrechenKurztext { get; set; } = "Verwirft nur die ungespeicherten Eingaben; angelegte Positionen bleiben.";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string JaText { get; set; } = "Ja";

    [Parameter]
    public string NeinText { get; set; } = "Nein";

    [Parameter]
    public string VerwerfenText { get; set; } = "Verwerfen";

    /// <summary>
    /// Shown by Wechseln together with a cancel button; the yes and no buttons of that question
    /// read SpeichernText and VerwerfenText.
    /// </summary>
    [Parameter]
    public string UngespeichertFrage { get; set; } =
        "Die Eingaben dieser Ansicht sind noch nicht gespeichert. Vor dem Wechsel speichern?";

    [Parameter]
    public string FrageTitel { get; set; } = "Kostenverwaltung";

    [Parameter]
    public string CaseTitel { get; set; } = "Eingabe Worst/Best Case";

    [Parameter]
    public string EditorTitel { get; set; } = "Position bearbeiten";

    [Parameter]
    public string VarianteTitel { get; set; } = "Neue Variante";

    [Parameter]
    public string UebernahmeTitel { get; set; } = "Übernahme ins Projekt";

    [Parameter]
    public string KatalogTitel { get; set; } = "Administration Kostenfaktoren";

    [Parameter]
    public string GesetzeTitel { get; set; } = Resource.GESETZ_TITEL;

    [Parameter]
    public string PvTitel { get; set; } = Resource.PVW_TITEL;

    [Parameter]
    public string TarifTitel { get; set; } = Resource.TARIF_TITEL_PV;

    /// <summary><c>{0}</c> Bezeichnung, <c>{1}</c> Betrag.</summary>
    [Parameter]
    public string VorlageOhneBasis { get; set; } = "„{0}\": {1}";

    /// <summary>Rückfrage vor dem Löschen; <c>{0}</c> die Bezeichnung.</summary>
    [Parameter]
    public string VorlagePositionLoeschen { get; set; } = "Position „{0}\" löschen?";

    /// <summary>
    /// {0} is the row name; shown as a hint instead of the delete question for mandatory rows.
    /// </summary>
    [Parameter]
    public string VorlagePflichtLoeschen { get; set; } = "„{0}\" ist eine Pflichtposition dieser Komponente und kann nicht gelöscht werden. Zum Deaktivieren den Satz bzw. Betrag auf 0 setzen.";

    [Parameter]
    public string VorlageVarianteLoeschen { get; set; } = "Variante „{0}\" wirklich löschen?";

    [Parameter]
    public string MeldungStandardLoeschen { get; set; } = "Die Standardvorlage kann nicht gelöscht werden — Varianten schon.";

    [Parameter]
    public string MeldungNameBelegt { get; set; } = "Der Name ist bereits vergeben oder leer.";

    /// <summary>
    /// {0} receives the local time formatted as HH:mm by GespeichertMelden.
    /// </summary>
    [Parameter]
    public string VorlageGespeichert { get; set; } = "gespeichert {0} Uhr";

    [Parameter]
    public string MeldungUebernommen { get; set; } = "Die fehlenden Positionen der Quelle wurden angelegt.";

    /// <summary>
    /// Once the banner is dismissed it stays hidden for the lifetime of this component; no code
    /// sets it back to true.
    /// </summary>
    private bool _bannerOffen = true;
    /// <summary>
    /// Current category; true selects investment costs, which the option group shows as Kennung 1.
    /// </summary>
    private bool _invest = true;
    /// <summary>
    /// Current loaded state, replaced wholesale by every Laden call; row objects from before a
    /// reload are therefore not necessarily the ones rendered after it, which is why
    /// EingabenUebertragen matches rows by Id.
    /// </summary>
    private KostenKomponenteStand _stand = new();
    /// <summary>
    /// Text typed into the new-position row; every reload clears it.
    /// </summary>
    private string _neuerName = "";
    private string _status = "";
    /// <summary>
    /// Key of the active tab, KOSTEN or ERTRAG; AktionsKnoepfe renders nothing while ERTRAG is
    /// active.
    /// </summary>
    private string _reiter = "KOSTEN";
    /// <summary>
    /// This and the overlay fields below follow one rule: a non-null value means its overlay is
    /// open, and the matching FertigMachen method nulls it before acting on the result.
    /// </summary>
    private KostenPositionZeile? _caseZeile;
    private IReadOnlyDictionary<string, object?>? _caseGaben;
    private KostenPositionZeile? _editorZeile;
    private IReadOnlyDictionary<string, object?>? _editorGaben;
    /// <summary>
    /// Remembers whether the open name dialog was asked for a copy, because NamensDialog hands back
    /// only the name.
    /// </summary>
    private bool _variantenKopie;
    private IReadOnlyDictionary<string, object?>? _variantenGaben;
    private IReadOnlyDictionary<string, object?>? _uebernahmeGaben;
    private IReadOnlyDictionary<string, object?>? _katalogGaben;
    private IReadOnlyDictionary<string, object?>? _gesetzeGaben;
    private IReadOnlyDictionary<string, object?>? _pvGaben;
    private IReadOnlyDictionary<string, object?>? _tarifGaben;
    /// <summary>
    /// Project id of the PV dialog, reused by PvFertigMachen to open the tariff dialog for the same
    /// project.
    /// </summary>
    private int _pvProjekt;
    /// <summary>
    /// Captured after the first render; before that it is null and StatusSetzen only stores the
    /// text.
    /// </summary>
    private SpeichernLeiste? _leiste;
    /// <summary>
    /// Banner message under the header with its level in _meldungStufe; an empty text hides the
    /// banner.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Fehler;
    /// <summary>
    /// Pending question text; a non-empty value opens the Rueckfrage. FrageBeantwortet runs
    /// _frageJa for yes and _frageNein for no; a null action makes that answer just close the
    /// question.
    /// </summary>
    private string _frage = "";
    private Func<Task>? _frageJa;
    private Func<Task>? _frageNein;
    /// <summary>
    /// Set only by Wechseln; it adds the cancel button and relabels yes and no to save and discard.
    /// </summary>
    private bool _frageMitAbbrechen;
    /// <summary>
    /// Set by Feld and by the filling passes; cleared by reloads that do not carry edits, by
    /// switches that were answered, and by OK and cancel.
    /// </summary>
    private bool _ungespeichert;
    /// <summary>
    /// True while the status shows the saved-at note from GespeichertMelden, so the next Feld call
    /// knows to clear it.
    /// </summary>
    private bool _vermerkGespeichert;
    /// <summary>
    /// Registration created in OnInitialized; Dispose releases it.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Reference to the ErtragBonus child, null until the income tab has been rendered; KiSicht
    /// reads through it with null checks.
    /// </summary>
    private ErtragBonus? _ertrag;
    /// <summary>
    /// Cache for KiSicht so repeated calls hand out the same instance.
    /// </summary>
    private KostenKomponenteKiSicht? _kiSicht;

    /// <summary>Ob ungespeicherte Eingaben vorliegen.</summary>
    public bool Ungespeichert => _ungespeichert;

    /// <summary>Die Positionen ohne ermittelte Basis, je mit Bezeichnung und Betragskurztext.</summary>
    public string OhneBasisText
    {
        get
        {
            // One formatted fragment is collected for each row flagged OhneBasis that also has a
            // non-empty short amount text; flagged rows without such text are left out. Two rows,
            // Pumpe with 120 € and Filter with 80 €, give „Pumpe": 120 € · „Filter": 80 €. No
            // matching row gives an empty string, which KostenBlatt takes as the signal to render
            // no note.
            List<string> teile = [];
            foreach (KostenPositionZeile zeile in _stand.Zeilen)
            {
                if (zeile.OhneBasis)
                {
                    // A null short text is treated like an empty one and skips the row.
                    string betrag = zeile.BetragKurztext ?? "";
                    if (betrag.Length > 0)
                    {
                        teile.Add(string.Format(VorlageOhneBasis, zeile.Bezeichnung, betrag));
                    }
                }
            }

            return string.Join(" · ", teile);
        }
    }

    public KostenKomponenteStand Stand => _stand;

    public string Meldung => _meldung;

    public string Status => _status;

    /// <summary>Ob eine Überlagerung oder eine Rückfrage offen ist.</summary>
    public bool UeberlagerungOffen => _caseZeile != null || _editorZeile != null || _variantenGaben != null || _uebernahmeGaben != null || _katalogGaben != null || _gesetzeGaben != null || _pvGaben != null || _tarifGaben != null || _frage.Length > 0;

    /// <summary>
    /// Builds the whole dialog tree by hand. The sequence numbers are fixed literals per source
    /// position, which Blazor's diffing uses to match frames between renders; gaps in the numbering
    /// are allowed, but a number must not change meaning between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pellabex-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // The key handler sits on the root, so key presses bubbling up from any focused child
        // reach BeiTaste.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // Without a title the header keeps its element and gets the ohnetitel modifier class; the
        // help button is rendered in both cases.
        builder.AddAttribute(6, "class", "pellabex-dialog-kopf " + (TitelAnzeigen ? "" : "pellabex-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "pellabex-dialog-titel");
            builder.AddContent(9, _stand.Titel);
            builder.CloseElement();
        }

        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // The close cross appears only together with the title and cancels through BeiAbbrechen,
        // like the cancel button.
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
            builder.CloseComponent();
        }

        builder.CloseElement();

        builder.OpenElement(15, "p");
        builder.AddAttribute(16, "class", "pellabex-kontextzeile");
        builder.AddContent(17, _stand.Untertitel);
        builder.CloseElement();

        // The hint banner needs a non-empty BannerText and must not have been dismissed; its ✕
        // button sets _bannerOffen to false.
        if (_bannerOffen && !string.IsNullOrEmpty(BannerText))
        {
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "pellabex-bannerzeile");
            builder.OpenComponent<Warnbanner>(20);
            builder.AddComponentParameter(21, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(22, "Text", BannerText);
            builder.CloseComponent();
            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "type", "button");
            builder.AddAttribute(26, "class", "pellabex-knopf pellabex-zr-knopf");
            builder.AddAttribute(27, "title", BannerZuKurztext);
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _bannerOffen = false));
            builder.AddMarkupContent(29, "✕");
            builder.CloseElement();
            builder.CloseElement();
        }

        // Messages set through Melden appear here with their level; Melden called without text
        // removes the banner.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(30);
            builder.AddComponentParameter(31, "Stufe", _meldungStufe);
            builder.AddComponentParameter(32, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "pellabex-kontextleiste");
        builder.OpenComponent<Auswahlfeld>(35);
        builder.AddComponentParameter(36, "Bezeichnung", LabelKomponente);
        builder.AddComponentParameter(37, "Eintraege", Eintraege);
        builder.AddComponentParameter(38, "Auswahl", _eintragId);
        builder.AddComponentParameter(39, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiEintrag));
        builder.CloseComponent();
        builder.OpenComponent<Optionsgruppe>(41);
        builder.AddComponentParameter(42, "Bezeichnung", LabelKategorie);
        builder.AddComponentParameter(43, "Eintraege", KATEGORIEN);
        // The selection is 1 for investment and 0 for operating costs, matching the ids in
        // KATEGORIEN.
        builder.AddComponentParameter(44, "Auswahl", (int?)(_invest ? 1 : 0));
        builder.AddComponentParameter(45, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKategorie));
        builder.CloseComponent();
        builder.CloseElement();

        // The variant row appears only when the loaded state allows variant maintenance; the
        // delete button is disabled unless the state reports the variant as deletable.
        if (_stand.VariantePflegbar)
        {
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "pellabex-kontextleiste");
            builder.OpenComponent<Auswahlfeld>(48);
            builder.AddComponentParameter(49, "Bezeichnung", LabelVariante);
            builder.AddComponentParameter(50, "Eintraege", _stand.Varianten);
            builder.AddComponentParameter(51, "Auswahl", _stand.VarianteId);
            builder.AddComponentParameter(52, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVariante));
            builder.CloseComponent();
            builder.OpenElement(54, "button");
            builder.AddAttribute(55, "type", "button");
            builder.AddAttribute(56, "class", "pellabex-knopf");
            // Both buttons open the name dialog through VarianteFragen: false asks for a new
            // variant, true for a copy of the current one.
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VarianteFragen(false)));
            builder.AddContent(58, VarianteNeuText);
            builder.CloseElement();
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "type", "button");
            builder.AddAttribute(62, "class", "pellabex-knopf");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VarianteFragen(true)));
            builder.AddContent(64, SpeichernUnterText);
            builder.CloseElement();
            builder.OpenElement(66, "button");
            builder.AddAttribute(67, "type", "button");
            builder.AddAttribute(68, "class", "pellabex-knopf pellabex-zr-knopf");
            builder.AddAttribute(69, "title", VarianteLoeschenKurztext);
            builder.AddAttribute(70, "disabled", !_stand.VarianteLoeschbar);
            builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VarianteLoeschenFragen));
            builder.AddMarkupContent(72, "🗑\uFE0F");
            builder.CloseElement();
            builder.CloseElement();
        }

        // A read-only state shows its specific reason when one is given and the generic
        // ReadOnlyHinweis otherwise, so at most one of the two appears.
        if (_stand.NurLesen && !string.IsNullOrEmpty(_stand.NurLesenGrund))
        {
            builder.OpenElement(73, "p");
            builder.AddAttribute(74, "class", "pellabex-herleitung pellabex-kdlg-satzvorlage-grund pellabex-kdlg-nurlesen-grund");
            builder.AddContent(75, _stand.NurLesenGrund);
            builder.CloseElement();
        }
        else if (_stand.NurLesen)
        {
            builder.OpenComponent<Warnbanner>(76);
            builder.AddComponentParameter(77, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(78, "Text", ReadOnlyHinweis);
            builder.CloseComponent();
        }

        // Reiter keeps the active tab in _reiter through AktivChanged; AktionsKnoepfe reads that
        // value to hide the cost actions on the income tab.
        builder.OpenComponent<Reiter>(79);
        builder.AddComponentParameter(80, "Bezeichnung", ReiterBezeichnung);
        builder.AddComponentParameter(81, "Aktiv", _reiter);
        builder.AddComponentParameter(82, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => _reiter = wert));
        builder.AddAttribute(83, "KindInhalt", (RenderFragment)ReiterInhalt);
        builder.CloseComponent();

        // Save, OK and cancel go through this bar: Gespeichertwerden runs BeiSpeichern, and
        // Ergebnis routes to BeiOk or BeiAbbrechen. The captured reference lets StatusSetzen push
        // status texts into the bar.
        builder.OpenComponent<SpeichernLeiste>(300);
        builder.AddComponentParameter(301, "MitSpeichern", true);
        builder.AddComponentParameter(302, "SatzMarkiert", true);
        builder.AddComponentParameter(303, "Geaendert", true);
        builder.AddComponentParameter(304, "SpeichernText", SpeichernText);
        builder.AddComponentParameter(305, "Gespeichertwerden", EventCallback.Factory.Create(this, BeiSpeichern));
        builder.AddComponentParameter(306, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(307, "AbbrechenKurztext", AbbrechenKurztext);
        builder.AddComponentParameter(308, "OkText", OkText);
        builder.AddComponentParameter(309, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.AddAttribute(310, "Aktionen", (RenderFragment)AktionsKnoepfe);
        builder.AddComponentReferenceCapture(339, wert => _leiste = (SpeichernLeiste)wert);
        builder.CloseComponent();

        // Each overlay below is open while its state field is non-null. Its child is rendered only
        // when the argument dictionary exists, and closing through the overlay frame calls the
        // FertigMachen method with a null or false result, or with none. The children get an empty
        // title because the overlay frame shows it.
        builder.OpenComponent<Ueberlagerung>(341);
        builder.AddComponentParameter(342, "Offen", _caseZeile != null);
        builder.AddComponentParameter(343, "Titel", CaseTitel);
        builder.AddComponentParameter(344, "Geschlossen", EventCallback.Factory.Create(this, () => CaseFertigMachen(null)));
        builder.AddAttribute(345, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_caseGaben != null)
            {
                inhalt.OpenComponent<CaseEingabeDialog>(346);
                // AddMultipleAttributes passes the dictionary entries as the child's parameters;
                // the explicit parameters after it then set TitelText and Geschlossen.
                inhalt.AddMultipleAttributes(347, _caseGaben);
                inhalt.AddComponentParameter(348, "TitelText", "");
                inhalt.AddComponentParameter(349, "Geschlossen", EventCallback.Factory.Create<CaseEingabeErgebnis>(this, CaseFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(351);
        builder.AddComponentParameter(352, "Offen", _editorZeile != null);
        builder.AddComponentParameter(353, "Titel", EditorTitel);
        builder.AddComponentParameter(354, "Geschlossen", EventCallback.Factory.Create(this, () => EditorFertigMachen(null)));
        builder.AddAttribute(355, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_editorGaben != null)
            {
                inhalt.OpenComponent<VorlagenPositionDialog>(356);
                inhalt.AddMultipleAttributes(357, _editorGaben);
                inhalt.AddComponentParameter(358, "TitelText", "");
                inhalt.AddComponentParameter(359, "Geschlossen", EventCallback.Factory.Create<VorlagenPositionErgebnis>(this, EditorFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(361);
        builder.AddComponentParameter(362, "Offen", _variantenGaben != null);
        builder.AddComponentParameter(363, "Titel", VarianteTitel);
        builder.AddComponentParameter(364, "Geschlossen", EventCallback.Factory.Create(this, () => VarianteFertigMachen(null)));
        builder.AddAttribute(365, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_variantenGaben != null)
            {
                inhalt.OpenComponent<NamensDialog>(366);
                inhalt.AddMultipleAttributes(367, _variantenGaben);
                inhalt.AddComponentParameter(368, "TitelText", "");
                inhalt.AddComponentParameter(369, "Geschlossen", EventCallback.Factory.Create<string>(this, VarianteFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(371);
        builder.AddComponentParameter(372, "Offen", _uebernahmeGaben != null);
        builder.AddComponentParameter(373, "Titel", UebernahmeTitel);
        // Closing the frame reports nothing written together with the current category, so
        // UebernahmeFertigMachen only reloads with pending edits carried over.
        builder.AddComponentParameter(374, "Geschlossen", EventCallback.Factory.Create(this,
            () => UebernahmeFertigMachen(new VorlagenUebernahmeSchluss(false, _invest))));
        builder.AddAttribute(375, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_uebernahmeGaben != null)
            {
                inhalt.OpenComponent<VorlagenUebernahmeDialog>(376);
                inhalt.AddMultipleAttributes(377, _uebernahmeGaben);
                inhalt.AddComponentParameter(378, "TitelText", "");
                inhalt.AddComponentParameter(379, "Geschlossen", EventCallback.Factory.Create<VorlagenUebernahmeSchluss>(this, UebernahmeFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(381);
        builder.AddComponentParameter(382, "Offen", _katalogGaben != null);
        builder.AddComponentParameter(383, "Titel", KatalogTitel);
        builder.AddComponentParameter(384, "Geschlossen", EventCallback.Factory.Create(this, KatalogFertigMachen));
        builder.AddAttribute(385, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_katalogGaben != null)
            {
                inhalt.OpenComponent<KostenfaktorKatalogDialog>(386);
                inhalt.AddMultipleAttributes(387, _katalogGaben);
                inhalt.AddComponentParameter(388, "TitelText", "");
                inhalt.AddComponentParameter(389, "Geschlossen", EventCallback.Factory.Create(this, KatalogFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(391);
        builder.AddComponentParameter(392, "Offen", _gesetzeGaben != null);
        builder.AddComponentParameter(393, "Titel", GesetzeTitel);
        builder.AddComponentParameter(394, "Geschlossen", EventCallback.Factory.Create(this, () => GesetzeFertigMachen(false)));
        builder.AddAttribute(395, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_gesetzeGaben != null)
            {
                inhalt.OpenComponent<GesetzeskatalogDialog>(396);
                inhalt.AddMultipleAttributes(397, _gesetzeGaben);
                inhalt.AddComponentParameter(398, "TitelText", "");
                inhalt.AddComponentParameter(399, "Geschlossen", EventCallback.Factory.Create<bool>(this, GesetzeFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(401);
        builder.AddComponentParameter(402, "Offen", _pvGaben != null);
        builder.AddComponentParameter(403, "Titel", PvTitel);
        builder.AddComponentParameter(404, "Geschlossen", EventCallback.Factory.Create(this, () => PvFertigMachen(null)));
        builder.AddAttribute(405, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_pvGaben != null)
            {
                // The PV and tariff children hide their own title through TitelAnzeigen instead of
                // getting an empty TitelText.
                inhalt.OpenComponent<PhotovoltaikVerguetungDialog>(406);
                inhalt.AddMultipleAttributes(407, _pvGaben);
                inhalt.AddComponentParameter(408, "TitelAnzeigen", false);
                inhalt.AddComponentParameter(409, "Geschlossen", EventCallback.Factory.Create<PvVerguetungErgebnis>(this, PvFertigMachen));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Ueberlagerung>(411);
        builder.AddComponentParameter(412, "Offen", _tarifGaben != null);
        builder.AddComponentParameter(413, "Titel", TarifTitel);
        builder.AddComponentParameter(414, "Geschlossen", EventCallback.Factory.Create(this, TarifFertigMachen));
        builder.AddAttribute(415, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_tarifGaben != null)
            {
                inhalt.OpenComponent<TarifstrukturDialog>(416);
                inhalt.AddMultipleAttributes(417, _tarifGaben);
                inhalt.AddComponentParameter(418, "TitelAnzeigen", false);
                // The tariff dialog's result is not passed on; any close runs TarifFertigMachen,
                // which reloads without carrying edits.
                inhalt.AddComponentParameter(419, "Geschlossen", EventCallback.Factory.Create<bool>(this, ok => TarifFertigMachen()));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // One question at a time is shown from _frage, and the answer reaches FrageBeantwortet as
        // true, false or null for cancel. For Wechseln questions the buttons read save, discard
        // and cancel; for the others yes and no.
        builder.OpenComponent<Rueckfrage>(421);
        builder.AddComponentParameter(422, "Offen", _frage.Length > 0);
        builder.AddComponentParameter(423, "Frage", _frage);
        builder.AddComponentParameter(424, "TitelText", FrageTitel);
        builder.AddComponentParameter(425, "MitAbbrechen", _frageMitAbbrechen);
        builder.AddComponentParameter(426, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(427, "JaText", _frageMitAbbrechen ? SpeichernText : JaText);
        builder.AddComponentParameter(428, "NeinText", _frageMitAbbrechen ? VerwerfenText : NeinText);
        builder.AddComponentParameter(429, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// The cost tab is always present; the income tab is added only when the state marks it visible
    /// and supplies its arguments, since ErtragBlatt splats those onto ErtragBonus.
    /// </summary>
    private void ReiterInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Reiterblatt>(84);
        builder.AddComponentParameter(85, "Schluessel", "KOSTEN");
        builder.AddComponentParameter(86, "Titel", TitelReiterKosten);
        builder.AddAttribute(87, "KindInhalt", (RenderFragment)KostenBlatt);
        builder.CloseComponent();

        if (_stand.ErtragSichtbar && _stand.ErtragGaben != null)
        {
            builder.OpenComponent<Reiterblatt>(289);
            builder.AddComponentParameter(290, "Schluessel", "ERTRAG");
            builder.AddComponentParameter(291, "Titel", TitelReiterErtrag);
            builder.AddAttribute(292, "KindInhalt", (RenderFragment)ErtragBlatt);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Stacks the cost tab from top to bottom: warning and run-state lines, rate templates, the
    /// position grid with its new-position row, the note on rows without basis, then the final
    /// energy and replacement groups, each group only when it has rows.
    /// </summary>
    private void KostenBlatt(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(_stand.DoppelpflegeWarnung))
        {
            builder.OpenComponent<Warnbanner>(88);
            builder.AddComponentParameter(89, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(90, "Text", _stand.DoppelpflegeWarnung);
            builder.CloseComponent();
        }

        if (!string.IsNullOrEmpty(_stand.Laufstand))
        {
            builder.OpenElement(91, "p");
            builder.AddAttribute(92, "class", "pellabex-herleitung pellabex-kdlg-laufstand");
            builder.AddContent(93, _stand.Laufstand);
            builder.CloseElement();
        }

        if (!string.IsNullOrEmpty(_stand.CVerLesezeile))
        {
            builder.OpenElement(94, "p");
            builder.AddAttribute(95, "class", "pellabex-herleitung pellabex-kdlg-laufstand pellabex-kdlg-cver");
            builder.AddContent(96, _stand.CVerLesezeile);
            builder.CloseElement();
        }

        // Rate templates show their text; a take-over button is added per template only when that
        // template is takeable and the SatzvorlageUebernehmen delegate is set.
        if (_stand.Satzvorlagen.Count > 0)
        {
            builder.OpenElement(97, "div");
            builder.AddAttribute(98, "class", "pellabex-kdlg-satzvorlagen");
            foreach (SatzvorlageZeile vorlage in _stand.Satzvorlagen)
            {
                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "pellabex-kdlg-satzvorlage");
                // data-satz carries the same rate key that SatzvorlageUebernehmenAngefordert hands
                // to the delegate.
                builder.AddAttribute(101, "data-satz", vorlage.Satz);
                builder.OpenElement(102, "span");
                builder.AddAttribute(103, "class", "pellabex-herleitung");
                builder.AddContent(104, vorlage.Text);
                builder.CloseElement();
                if (vorlage.Uebernehmbar && SatzvorlageUebernehmen != null)
                {
                    builder.OpenElement(105, "button");
                    builder.AddAttribute(106, "type", "button");
                    builder.AddAttribute(107, "class", "pellabex-knopf pellabex-kdlg-satzvorlage-knopf");
                    builder.AddAttribute(108, "title", Resource.KOSTEN_SATZVORLAGE_UEBERNEHMEN_KURZ);
                    builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SatzvorlageUebernehmenAngefordert(vorlage)));
                    builder.AddContent(110, Resource.KOSTEN_SATZVORLAGE_UEBERNEHMEN);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            // The explanation line depends only on whether any template is takeable, not on
            // whether the delegate is set.
            if (_stand.Satzvorlagen.Any(v => v.Uebernehmbar))
            {
                builder.OpenElement(111, "p");
                builder.AddAttribute(112, "class", "pellabex-herleitung pellabex-kdlg-satzvorlage-grund");
                builder.AddContent(113, Resource.KOSTEN_SATZVORLAGE_GRUNDZEILE);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.OpenComponent<Zeilenraster>(114);
        builder.AddComponentParameter(115, "Bezeichnung", LabelRaster);
        builder.AddComponentParameter(116, "Spaltenmass", SPALTENMASS);
        // Spaltenkopf is rebuilt per render because its amount header comes from the current
        // state.
        builder.AddComponentParameter(117, "Spalten", Spaltenkopf());
        builder.AddComponentParameter(118, "Summen", _stand.Summen);
        builder.AddAttribute(119, "KindInhalt", (RenderFragment)Positionszeilen);
        builder.AddAttribute(160, "AbschlussZeile", (RenderFragment)Neuzeile);
        builder.CloseComponent();

        // OhneBasisText walks the rows again on each access, once for this check and once for the
        // content.
        if (OhneBasisText.Length > 0)
        {
            builder.OpenElement(175, "p");
            builder.AddAttribute(176, "class", "pellabex-zr-ohnebasis-zeile");
            builder.AddMarkupContent(177, "<span class=\"pellabex-zr-ohnebasis\" role=\"img\" aria-hidden=\"true\">⚠</span> ");
            builder.AddContent(178, OhneBasisText);
            builder.CloseElement();
        }

        if (_stand.Endenergie.Count > 0)
        {
            builder.OpenComponent<Gruppenkopf>(179);
            builder.AddComponentParameter(180, "Titel", GruppeEndenergieTitel);
            builder.AddAttribute(181, "KindInhalt", (RenderFragment)EndenergieTabelle);
            builder.CloseComponent();
        }

        if (_stand.ErsatzRestwert.Count > 0)
        {
            builder.OpenComponent<Gruppenkopf>(223);
            builder.AddComponentParameter(224, "Titel", GruppeErsatzTitel);
            builder.AddAttribute(225, "KindInhalt", (RenderFragment)ErsatzTabelle);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Renders one VorlagenZeile per loaded row. The four editable values, name, measure, rate and
    /// duration, report back through closures that capture that row and route through Feld, so each
    /// edit lands on the row object and triggers Nachziehen and the sum refresh.
    /// </summary>
    private void Positionszeilen(RenderTreeBuilder builder)
    {
        foreach (KostenPositionZeile zeile in _stand.Zeilen)
        {
            builder.OpenComponent<VorlagenZeile>(120);
            builder.AddComponentParameter(121, "Bezeichnung", zeile.Bezeichnung);
            builder.AddComponentParameter(122, "BezeichnungChanged",
                EventCallback.Factory.Create<string>(this, w => Feld(zeile, () => zeile.Bezeichnung = w)));
            builder.AddComponentParameter(123, "Bemessungen", _stand.Bemessungen);
            builder.AddComponentParameter(124, "BemessungId", zeile.BemessungId);
            builder.AddComponentParameter(125, "BemessungIdChanged",
                EventCallback.Factory.Create<int?>(this, w => Feld(zeile, () => zeile.BemessungId = w)));
            builder.AddComponentParameter(126, "Satz", zeile.Satz);
            builder.AddComponentParameter(127, "SatzChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(zeile, () => zeile.Satz = w)));
            builder.AddComponentParameter(128, "Einheit", zeile.Einheit);
            builder.AddComponentParameter(129, "BetragText", zeile.BetragText);
            builder.AddComponentParameter(130, "Kette", zeile.Kette);
            builder.AddComponentParameter(131, "BetragKurztext", zeile.BetragKurztext);
            builder.AddComponentParameter(132, "OhneBasis", zeile.OhneBasis);
            builder.AddComponentParameter(133, "BasisHerleitung", zeile.BasisHerleitung);
            builder.AddComponentParameter(134, "Herleitung", zeile.Herleitung);
            builder.AddComponentParameter(135, "EmpfehlungKurztext", zeile.EmpfehlungKurztext);
            builder.AddComponentParameter(136, "EmpfehlungZeile", zeile.EmpfehlungZeile);
            builder.AddComponentParameter(137, "SatzHerleitung", zeile.SatzHerleitung);
            builder.AddComponentParameter(138, "SatzGesperrt", zeile.SatzGesperrt);
            builder.AddComponentParameter(139, "VorlagenHinweis", zeile.VorlagenHinweis);
            builder.AddComponentParameter(140, "VorlagenUebernehmenText", VorlageUebernehmenText);
            builder.AddComponentParameter(141, "VorlagenUebernehmenKurztext", VorlageUebernehmenKurztext);
            // A default EventCallback has no delegate, which leaves the child without a take-over
            // action for rows where VorlageUebernehmbar is false.
            builder.AddComponentParameter(142, "VorlagenUebernahme", VorlageUebernehmbar(zeile)
                ? EventCallback.Factory.Create(this, () => VorlageUebernehmen(zeile))
                : default(EventCallback));
            // IstPflicht is evaluated for each row on each render; without the delegate no row is
            // marked mandatory.
            builder.AddComponentParameter(143, "IstPflicht", IstPflicht != null && IstPflicht(zeile));
            builder.AddComponentParameter(144, "PflichtKurztext", PflichtKurztext);
            builder.AddComponentParameter(145, "Nutzungsdauer", zeile.Nutzungsdauer);
            builder.AddComponentParameter(146, "NutzungsdauerChanged",
                EventCallback.Factory.Create<double?>(this, w => Feld(zeile, () => zeile.Nutzungsdauer = w)));
            builder.AddComponentParameter(147, "NutzungsdauerHerleitung", zeile.NutzungsdauerHerleitung);
            builder.AddComponentParameter(148, "MitNutzungsdauer", _stand.MitNutzungsdauer);
            builder.AddComponentParameter(149, "MitWorstBest", _stand.MitWorstBest);
            builder.AddComponentParameter(150, "Schreibbar", zeile.Schreibbar);
            builder.AddComponentParameter(151, "EditorKurztext", EditorKurztext);
            builder.AddComponentParameter(152, "LoeschenKurztext", ZeileLoeschenKurztext);
            builder.AddComponentParameter(153, "WorstBestKurztext", WorstBestKurztext);
            builder.AddComponentParameter(154, "KetteKurztext", KetteKurztext);
            builder.AddComponentParameter(155, "EditorAngefordert", EventCallback.Factory.Create(this, () => EditorOeffnen(zeile)));
            builder.AddComponentParameter(156, "LoeschenAngefordert", EventCallback.Factory.Create(this, () => LoeschenFragen(zeile)));
            builder.AddComponentParameter(157, "WorstBestAngefordert", EventCallback.Factory.Create(this, () => CaseOeffnen(zeile)));
            builder.AddComponentParameter(158, "WorstBestSperrgrund", zeile.LaufSperrgrund);
            // A click on a blocked Worst/Best cell shows the row's run block reason as a hint;
            // CaseOeffnen checks the same reason before opening.
            builder.AddComponentParameter(159, "WorstBestGesperrtVersucht",
                EventCallback.Factory.Create(this, () => Melden(zeile.LaufSperrgrund, WarnStufe.Hinweis)));
            // Keys the component by row id, so Blazor keeps each row's component instance with its
            // row across reloads and reorderings instead of matching by position.
            builder.SetKey(zeile.Id);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Renders the blank entry row only when the state allows new positions. Its name is bound to
    /// _neuerName, and its create action calls PositionAnlegen with that text.
    /// </summary>
    private void Neuzeile(RenderTreeBuilder builder)
    {
        if (!_stand.PositionNeuMoeglich)
        {
            return;
        }

        builder.OpenElement(161, "div");
        builder.AddAttribute(162, "class", "pellabex-zr-neuzeile");
        builder.OpenElement(163, "div");
        builder.AddAttribute(164, "class", "pellabex-zr-neuraster");
        // The inline grid uses SPALTENMASS so this row lines up with the position grid above.
        builder.AddAttribute(165, "style", "grid-template-columns: " + SPALTENMASS);
        builder.OpenComponent<VorlagenZeile>(166);
        builder.AddComponentParameter(167, "Neuzeile", true);
        builder.AddComponentParameter(168, "Bezeichnung", _neuerName);
        builder.AddComponentParameter(169, "BezeichnungChanged", EventCallback.Factory.Create<string>(this, w => _neuerName = w));
        builder.AddComponentParameter(170, "Bemessungen", _stand.Bemessungen);
        builder.AddComponentParameter(171, "MitNutzungsdauer", _stand.MitNutzungsdauer);
        builder.AddComponentParameter(172, "Platzhalter", NeuPlatzhalter);
        builder.AddComponentParameter(173, "AnlegenKurztext", PositionNeuText);
        builder.AddComponentParameter(174, "AnlegenAngefordert", EventCallback.Factory.Create(this, PositionAnlegen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Read-only table of final energy demand and cost per component, followed by the hint that
    /// names these amounts as the reference quantities of the two energy-based measures; the values
    /// are output as the state supplies them.
    /// </summary>
    private void EndenergieTabelle(RenderTreeBuilder builder)
    {
        builder.OpenElement(182, "table");
        builder.AddAttribute(183, "class", "pellabex-kdlg-endenergie");
        builder.OpenElement(184, "thead");
        builder.OpenElement(185, "tr");
        builder.OpenElement(186, "th");
        builder.AddAttribute(187, "scope", "col");
        builder.AddContent(188, SpalteEndenergieKomponente);
        builder.CloseElement();
        builder.OpenElement(190, "th");
        builder.AddAttribute(191, "scope", "col");
        builder.AddAttribute(192, "class", "pellabex-kdlg-endenergie--zahl");
        builder.AddContent(193, SpalteEndenergieKwh);
        builder.CloseElement();
        builder.OpenElement(195, "th");
        builder.AddAttribute(196, "scope", "col");
        builder.AddAttribute(197, "class", "pellabex-kdlg-endenergie--zahl");
        builder.AddContent(198, SpalteEndenergieEuro);
        builder.CloseElement();
        builder.OpenElement(200, "th");
        builder.AddAttribute(201, "scope", "col");
        builder.AddContent(202, SpalteEndenergieBasis);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(204, "tbody");
        foreach (EndenergieZeile eintrag in _stand.Endenergie)
        {
            builder.OpenElement(205, "tr");
            builder.OpenElement(206, "td");
            builder.AddContent(207, eintrag.Komponente);
            builder.CloseElement();
            builder.OpenElement(209, "td");
            builder.AddAttribute(210, "class", "pellabex-kdlg-endenergie--zahl");
            builder.AddContent(211, eintrag.Bedarf);
            builder.CloseElement();
            builder.OpenElement(213, "td");
            builder.AddAttribute(214, "class", "pellabex-kdlg-endenergie--zahl");
            builder.AddContent(215, eintrag.Kosten);
            builder.CloseElement();
            builder.OpenElement(217, "td");
            builder.AddContent(218, eintrag.Basis);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(220, "p");
        builder.AddAttribute(221, "class", "pellabex-herleitung");
        builder.AddContent(222, HinweisEndenergie);
        builder.CloseElement();
    }

    /// <summary>
    /// Read-only replacement and residual value table, preceded by the state's hint banner when
    /// there is one. The residual column header comes from the state, and present-value texts are
    /// added inside the replacement and residual cells only when non-empty.
    /// </summary>
    private void ErsatzTabelle(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(_stand.ErsatzRestwertHinweis))
        {
            builder.OpenComponent<Warnbanner>(226);
            builder.AddComponentParameter(227, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(228, "Text", _stand.ErsatzRestwertHinweis);
            builder.CloseComponent();
        }

        builder.OpenElement(229, "table");
        builder.AddAttribute(230, "class", "pellabex-kdlg-ersatz");
        builder.OpenElement(231, "thead");
        builder.OpenElement(232, "tr");
        builder.OpenElement(233, "th");
        builder.AddAttribute(234, "scope", "col");
        builder.AddContent(235, SpalteErsatzPosition);
        builder.CloseElement();
        builder.OpenElement(237, "th");
        builder.AddAttribute(238, "scope", "col");
        builder.AddAttribute(239, "class", "pellabex-kdlg-ersatz--zahl");
        builder.AddContent(240, SpalteErsatzBetrag);
        builder.CloseElement();
        builder.OpenElement(242, "th");
        builder.AddAttribute(243, "scope", "col");
        builder.AddAttribute(244, "class", "pellabex-kdlg-ersatz--zahl");
        builder.AddContent(245, SpalteErsatzDauer);
        builder.CloseElement();
        builder.OpenElement(247, "th");
        builder.AddAttribute(248, "scope", "col");
        builder.AddContent(249, SpalteErsatzErsatz);
        builder.CloseElement();
        builder.OpenElement(251, "th");
        builder.AddAttribute(252, "scope", "col");
        builder.AddAttribute(253, "class", "pellabex-kdlg-ersatz--zahl");
        builder.AddContent(254, _stand.SpalteRestwert);
        builder.CloseElement();
        builder.OpenElement(256, "th");
        builder.AddAttribute(257, "scope", "col");
        builder.AddContent(258, SpalteErsatzHerkunft);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(260, "tbody");
        foreach (ErsatzRestwertZeile eintrag in _stand.ErsatzRestwert)
        {
            builder.OpenElement(261, "tr");
            // Sum rows get their own class; other rows get an empty class attribute.
            builder.AddAttribute(262, "class", eintrag.IstSumme ? "pellabex-kdlg-ersatz--summe" : "");
            builder.OpenElement(263, "td");
            builder.AddContent(264, eintrag.Position);
            builder.CloseElement();
            builder.OpenElement(266, "td");
            builder.AddAttribute(267, "class", "pellabex-kdlg-ersatz--zahl");
            builder.AddContent(268, eintrag.Betrag);
            builder.CloseElement();
            builder.OpenElement(270, "td");
            builder.AddAttribute(271, "class", "pellabex-kdlg-ersatz--zahl");
            builder.AddContent(272, eintrag.Dauer);
            builder.CloseElement();
            builder.OpenElement(274, "td");
            builder.AddContent(275, eintrag.Ersatz);
            if (!string.IsNullOrEmpty(eintrag.ErsatzBarwert))
            {
                builder.OpenElement(276, "span");
                builder.AddAttribute(277, "class", "pellabex-herleitung");
                builder.AddContent(278, eintrag.ErsatzBarwert);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.OpenElement(280, "td");
            builder.AddAttribute(281, "class", "pellabex-kdlg-ersatz--zahl");
            builder.AddContent(282, eintrag.Restwert);
            if (!string.IsNullOrEmpty(eintrag.RestwertBarwert))
            {
                builder.OpenElement(283, "span");
                builder.AddAttribute(284, "class", "pellabex-herleitung");
                builder.AddContent(285, eintrag.RestwertBarwert);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.OpenElement(287, "td");
            builder.AddContent(288, eintrag.Herkunft);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Splats the state's income arguments onto ErtragBonus and then adds the three callbacks; the
    /// captured reference feeds the PV delegates of KiSicht.
    /// </summary>
    private void ErtragBlatt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ErtragBonus>(293);
        builder.AddMultipleAttributes(294, _stand.ErtragGaben);
        // GesetzeRueckruf and PvRueckruf are default callbacks without a delegate when no argument
        // provider is set.
        builder.AddComponentParameter(295, "GesetzeGewuenscht", GesetzeRueckruf);
        builder.AddComponentParameter(296, "PvOeffnen", PvRueckruf);
        builder.AddComponentParameter(297, "NeuLaden", ErtragNeuLaden);
        builder.AddComponentReferenceCapture(298, wert => _ertrag = (ErtragBonus)wert);
        builder.CloseComponent();
    }

    /// <summary>
    /// Cost-tab actions in the button bar; nothing is rendered while the income tab is active.
    /// </summary>
    private void AktionsKnoepfe(RenderTreeBuilder builder)
    {
        if (_reiter == "ERTRAG")
        {
            return;
        }

        builder.OpenElement(311, "button");
        builder.AddAttribute(312, "type", "button");
        builder.AddAttribute(313, "class", "pellabex-knopf");
        builder.AddAttribute(314, "disabled", !_stand.PositionNeuMoeglich);
        builder.AddAttribute(315, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PositionAnlegenMitVorgabe));
        builder.AddContent(316, PositionNeuText);
        builder.CloseElement();

        builder.OpenElement(318, "button");
        builder.AddAttribute(319, "type", "button");
        builder.AddAttribute(320, "class", "pellabex-knopf");
        builder.AddAttribute(321, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeOeffnen));
        builder.AddContent(322, UebernahmeText);
        builder.CloseElement();

        builder.OpenElement(324, "button");
        builder.AddAttribute(325, "type", "button");
        builder.AddAttribute(326, "class", "pellabex-knopf");
        builder.AddAttribute(327, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogOeffnen));
        builder.AddContent(328, KatalogText);
        builder.CloseElement();

        // One button serves both filling modes: it needs the callback and either state flag, and
        // rate filling wins the label when both flags are set, matching the choice made in
        // VorbelegenAngefordert.
        if (NutzungsdauerVorbelegen != null && (_stand.NutzungsdauerVorbelegbar || _stand.SaetzeVorbelegbar))
        {
            builder.OpenElement(329, "button");
            builder.AddAttribute(330, "type", "button");
            builder.AddAttribute(331, "class", "pellabex-knopf");
            builder.AddAttribute(332, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorbelegenAngefordert));
            builder.AddContent(333, _stand.SaetzeVorbelegbar ? SaetzeVorbelegenText : VorbelegenText);
            builder.CloseElement();
        }

        if (KatalogAbgleich != null && _stand.KatalogAbgleichbar)
        {
            builder.OpenElement(334, "button");
            builder.AddAttribute(335, "type", "button");
            builder.AddAttribute(336, "class", "pellabex-knopf");
            builder.AddAttribute(337, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogAbgleichAngefordert));
            builder.AddContent(338, KatalogAbgleichText);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Builds the hook object for the registration. Its delegates read _stand at call time, and
    /// Auffrischen re-renders through InvokeAsync so it can be called from outside the renderer's
    /// context.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Schreibgeschuetzt = () => _stand.NurLesen,
        Schreibschutzgrund = () => _stand.NurLesenGrund ?? "",
        Speichern = KiSpeichern,
    };

    /// <summary>
    /// Save path used by the registration. A missing Speichern delegate and a read-only state are
    /// refused with a message; a failed save is reported with the error status; success reloads the
    /// same variant without carried edits and sets the saved-at note, whose text goes into the Ok
    /// result.
    /// </summary>
    private Task<KiKern.KiErgebnis> KiSpeichern()
    {
        if (Speichern == null)
        {
            // The title is inserted with Replace rather than string.Format, so only the literal
            // {0} in the resource text is touched.
            return Task.FromResult(KiKern.KiErgebnis.Abgelehnt(
                Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", _stand.Titel)));
        }

        if (_stand.NurLesen)
        {
            // Without a specific reason the resource text for read-only state is used.
            return Task.FromResult(KiKern.KiErgebnis.Abgelehnt(
                string.IsNullOrEmpty(_stand.NurLesenGrund) ? Resource.KI_DLG_KV_NURLESEN_ERL : _stand.NurLesenGrund));
        }

        if (!Speichern())
        {
            StatusSetzen(Resource.ADM_STATUS_FEHLER, true);
            return Task.FromResult(KiKern.KiErgebnis.Fehlgeschlagen(_status));
        }

        KontextLaden(_stand.VarianteId, false);
        GespeichertMelden();
        return Task.FromResult(KiKern.KiErgebnis.Ok(_status, null, 1));
    }

    protected override void OnInitialized()
    {
        // The entry and category must be set before the first KontextLaden, because Laden receives
        // both. With EintragVorwahl null and Eintraege holding ids 5 and 9, the selection becomes
        // 5; with an empty list it stays null.
        _eintragId = EintragVorwahl ?? (Eintraege.Count > 0 ? (int?)Eintraege[0].Id : null);
        _invest = InvestVorwahl;
        KontextLaden();
        // Registers under the name Kostenverwaltung with the view factory, the hooks and a
        // variante choice list that is built from _stand.Varianten each time it is asked for.
        _kiMaske = KiMaskenanmeldung.Fuer("Kostenverwaltung", KiSicht, KiHaken(),
            ("variante", () => KiMaskenanmeldung.Eintraege(_stand.Varianten, z => z.Item1, z => z.Item2)));
    }

    /// <summary>
    /// Created once and cached; its delegates read the current fields on each call. The PV
    /// delegates tolerate a missing ErtragBonus, and the project entries stay empty unless
    /// ErtragBonus shows its project list.
    /// </summary>
    private KostenKomponenteKiSicht KiSicht() => _kiSicht ??= new()
    {
        Standquelle = () => _stand,
        KomponenteLesen = () => _eintragId,
        KomponenteEintraege = () => KiMaskenanmeldung.Eintraege(Eintraege, z => z.Item1, z => z.Item2),
        PvVerguetungLesen = () => _ertrag?.Verguetungswahl,
        PvVerguetungEintraege = () => KiMaskenanmeldung.Eintraege(_ertrag?.Verguetungswahlen, z => z.Item1, z => z.Item2),
        PvProjektLesen = () => _ertrag?.GewaehltesProjekt,
        PvProjektSetzen = id => _ertrag?.ProjektWaehlen(id),
        PvProjektEintraege = () => _ertrag is { ProjektlisteZeigen: true }
            ? KiMaskenanmeldung.Eintraege(_ertrag.Projekte, z => z.Item1, z => z.Item2) : Array.Empty<KiKern.KiWahleintrag>(),
    };

    public void Dispose()
    {
        // Releases the registration made in OnInitialized; nothing else is held.
        _kiMaske?.Dispose();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            // Passes true, which asks the browser not to scroll while focusing the root.
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// Central reload. With eingabenUebernehmen the old rows are set aside, the new state is loaded
    /// and their pending values are copied onto the matching new rows; without it pending edits are
    /// dropped and the unsaved flag is cleared. A null varianteId is passed on to Laden as it is.
    /// </summary>
    private void KontextLaden(int? varianteId = null, bool eingabenUebernehmen = false)
    {
        if (Laden == null)
        {
            return;
        }

        // The old rows must be taken before the next line replaces _stand; without carrying an
        // empty list makes EingabenUebertragen return at once.
        IReadOnlyList<KostenPositionZeile> vorher = eingabenUebernehmen ? _stand.Zeilen : Array.Empty<KostenPositionZeile>();
        _stand = Laden(new(_eintragId, _invest, varianteId));
        _neuerName = "";
        if (!eingabenUebernehmen)
        {
            _ungespeichert = false;
        }

        EingabenUebertragen(vorher);
    }

    /// <summary>
    ///     Überträgt die noch ungespeicherten Werte je Kennung auf die neu geladenen Positionen.
    /// </summary>
    private void EingabenUebertragen(IReadOnlyList<KostenPositionZeile> vorher)
    {
        // Nothing to copy when no rows were carried or the reload returned none.
        if (vorher.Count == 0 || _stand.Zeilen.Count == 0)
        {
            return;
        }

        // Rows are indexed by Id; if two old rows shared an Id, the later one wins.
        Dictionary<int, KostenPositionZeile> je = new();
        foreach (KostenPositionZeile zeile in vorher)
        {
            je[zeile.Id] = zeile;
        }

        bool auszurechnen = false;
        foreach (KostenPositionZeile zeile in _stand.Zeilen)
        {
            // Rows new to the reload have nothing to copy, and when Laden hands back the very same
            // row object its values already are the pending ones.
            if (!je.TryGetValue(zeile.Id, out KostenPositionZeile? vor) || ReferenceEquals(vor, zeile))
            {
                continue;
            }

            // Only the four editable fields are copied, and only those that differ. Example: row 7
            // was edited from Satz 2.0 to 2.5 and the reload returns 2.0, so 2.5 is put back,
            // Nachziehen runs for row 7, and the sums are recomputed once after the loop.
            bool geaendert = false;
            if (!string.Equals(vor.Bezeichnung, zeile.Bezeichnung, StringComparison.Ordinal))
            {
                zeile.Bezeichnung = vor.Bezeichnung;
                geaendert = true;
            }

            if (vor.BemessungId != zeile.BemessungId)
            {
                zeile.BemessungId = vor.BemessungId;
                geaendert = true;
            }

            if (vor.Satz != zeile.Satz)
            {
                zeile.Satz = vor.Satz;
                geaendert = true;
            }

            if (vor.Nutzungsdauer != zeile.Nutzungsdauer)
            {
                zeile.Nutzungsdauer = vor.Nutzungsdauer;
                geaendert = true;
            }

            if (geaendert)
            {
                Nachziehen?.Invoke(zeile);
                auszurechnen = true;
            }
        }

        if (auszurechnen)
        {
            SummenNachziehen();
        }
    }

    /// <summary>
    /// Seven headers in the order of the SPALTENMASS tracks; the amount header comes from the
    /// state, so it can differ between loads.
    /// </summary>
    private string[] Spaltenkopf() => [SpalteAktionen, SpaltePosition, SpalteBemessung, SpalteSatz, _stand.SpalteBetrag, SpalteNutzung, SpalteWorstBest];

    /// <summary>
    /// Choosing the current entry again does nothing; otherwise the switch runs through Wechseln,
    /// clears the banner message and reloads without variant id and without carried edits.
    /// </summary>
    private void BeiEintrag(int? id)
    {
        if (id == _eintragId)
        {
            return;
        }

        Wechseln(() =>
        {
            _eintragId = id;
            Melden();
            KontextLaden();
        });
    }

    private void BeiKategorie(int? id)
    {
        // Example: with _invest true, a selection of 1 gives true == true and is ignored, while 0
        // switches to operating costs through Wechseln.
        if ((id == 1) == _invest)
        {
            return;
        }

        Wechseln(() =>
        {
            _invest = id == 1;
            Melden();
            KontextLaden();
        });
    }

    private void BeiVariante(int? id)
    {
        // The chosen variant id is passed to KontextLaden; pending edits are settled by Wechseln
        // before that.
        if (id == _stand.VarianteId)
        {
            return;
        }

        Wechseln(() =>
        {
            Melden();
            KontextLaden(id);
        });
    }

    /// <summary>Bei ungespeicherten Eingaben erst nachfragen, sonst gleich wechseln.</summary>
    private void Wechseln(Action wechsel)
    {
        // Without pending edits, or in a read-only state, the switch runs at once and nothing is
        // asked.
        if (!_ungespeichert || _stand.NurLesen)
        {
            wechsel();
            return;
        }

        // Otherwise the question is only armed here, and the switch runs later from
        // FrageBeantwortet. Yes saves first and abandons the switch if saving fails, keeping the
        // edits; No clears the flag and runs the switch without saving; cancel runs neither.
        _frage = UngespeichertFrage;
        _frageMitAbbrechen = true;
        _frageJa = () =>
        {
            if (Speichern != null && !Speichern())
            {
                StatusSetzen(Resource.ADM_STATUS_FEHLER, true);
                return Task.CompletedTask;
            }

            // The flag is cleared before the switch, and the saved-at note is set only after the
            // switch has run.
            _ungespeichert = false;
            wechsel();
            GespeichertMelden();
            return Task.CompletedTask;
        };
        _frageNein = () =>
        {
            _ungespeichert = false;
            wechsel();
            return Task.CompletedTask;
        };
    }

    /// <summary>
    /// Common path for row edits: a visible saved-at note is cleared first, then the flag is set,
    /// the change applied, the row updated by Nachziehen and the sums refreshed.
    /// </summary>
    private void Feld(KostenPositionZeile zeile, Action aendern)
    {
        if (_vermerkGespeichert)
        {
            StatusSetzen("");
        }

        _ungespeichert = true;
        aendern();
        Nachziehen?.Invoke(zeile);
        SummenNachziehen();
    }

    /// <summary>
    /// Applies the row's template values as one edit through Feld and then saves at once through
    /// BeiSpeichern, which also writes any other pending edits and reloads. The template rate is
    /// skipped while the rate is locked; the cost type is handed to VorlageAnwenden rather than set
    /// here.
    /// </summary>
    private void VorlageUebernehmen(KostenPositionZeile zeile)
    {
        if (!VorlageUebernehmbar(zeile))
        {
            return;
        }

        Feld(zeile, () =>
        {
            if (zeile.VorlagenBemessungId is { } b)
            {
                zeile.BemessungId = b;
            }

            if (zeile.VorlagenSatz is { } s && !zeile.SatzGesperrt)
            {
                zeile.Satz = s;
            }

            if (!string.IsNullOrEmpty(zeile.VorlagenKostenart))
            {
                VorlageAnwenden?.Invoke(zeile);
            }
        });
        BeiSpeichern();
    }

    /// <summary>
    /// Requires a template hint. When the template differs in measure, only a template measure id
    /// makes it takeable; otherwise any of rate, cost type or measure id does. Example: a row with
    /// hint, no measure difference and only VorlagenSatz 3.0 gives true; the same row with
    /// VorlagenBemessungAnders and no measure id gives false.
    /// </summary>
    private static bool VorlageUebernehmbar(KostenPositionZeile zeile)
    {
        if (string.IsNullOrEmpty(zeile.VorlagenHinweis))
        {
            return false;
        }

        return zeile.VorlagenBemessungAnders
            ? zeile.VorlagenBemessungId is not null
            : zeile.VorlagenSatz.HasValue || !string.IsNullOrEmpty(zeile.VorlagenKostenart) ||
              zeile.VorlagenBemessungId is not null;
    }

    private void SummenNachziehen()
    {
        // Replaces the state's sum rows; without the Summen delegate the previously loaded sums
        // stay.
        if (Summen != null)
        {
            _stand.Summen = Summen();
        }
    }

    private void PositionAnlegen() => PositionAnlegenMit(_neuerName);

    /// <summary>
    /// Asks the delegate to apply a rate template and, on success, opens the editor on the position
    /// it reports.
    /// </summary>
    private void SatzvorlageUebernehmenAngefordert(SatzvorlageZeile? vorlage)
    {
        if (SatzvorlageUebernehmen == null || vorlage == null || !vorlage.Uebernehmbar)
        {
            return;
        }

        SatzvorlageUebernahme ergebnis = SatzvorlageUebernehmen(vorlage.Satz);
        // A null result shows an empty message, which clears the banner rather than showing a
        // warning.
        if (ergebnis == null || ergebnis.PositionId <= 0)
        {
            Melden(ergebnis?.Meldung ?? "", WarnStufe.Warnung);
            return;
        }

        Melden(ergebnis.Meldung, WarnStufe.Hinweis);
        // The reload carries pending edits over; the new row is then looked up by the reported id,
        // and if it is not in the loaded rows no editor opens.
        KontextLaden(_stand.VarianteId, true);
        KostenPositionZeile? zeile = _stand.Zeilen.FirstOrDefault(z => z.Id == ergebnis.PositionId);
        if (zeile != null)
        {
            EditorOeffnen(zeile);
        }
    }

    private void PositionAnlegenMitVorgabe() => PositionAnlegenMit(PositionNeuVorgabe);

    /// <summary>
    /// Creates a position from the trimmed name, so "  Pumpe " is sent as "Pumpe". A blank name or
    /// a returned id of 0 ends without a message. On success the banner is cleared and the state
    /// reloaded with pending edits carried over, so other rows' inputs survive the creation.
    /// </summary>
    private void PositionAnlegenMit(string name)
    {
        if (PositionNeu == null)
        {
            return;
        }

        string trimmt = (name ?? "").Trim();
        if (trimmt.Length == 0)
        {
            return;
        }

        if (PositionNeu(trimmt) == 0)
        {
            return;
        }

        Melden();
        KontextLaden(_stand.VarianteId, true);
    }

    private void VorbelegenAngefordert()
    {
        if (NutzungsdauerVorbelegen == null)
        {
            return;
        }

        // The mode and its three texts are fixed here, so the follow-up question and its status
        // use the same mode as the first pass.
        bool saetze = _stand.SaetzeVorbelegbar;
        string status = saetze ? SaetzeVorbelegenStatus : VorbelegenStatus;
        string keine = saetze ? SaetzeVorbelegenKeine : VorbelegenKeine;
        string frage = saetze ? SaetzeVorbelegenFrage : VorbelegenFrage;
        // Example: the first pass reports Gefuellt 3 and Belegt 2, so the status shows 3, the view
        // becomes unsaved and the question names 2. If confirmed, a second pass with true
        // reporting Gefuellt 2 makes the status show 5.
        NutzungsdauerVorbelegung ergebnis = NutzungsdauerVorbelegen(false);
        SummenNachziehen();
        // With nothing filled and nothing already occupied only the matching hint is shown.
        if (ergebnis.Gefuellt == 0 && ergebnis.Belegt == 0)
        {
            Melden(keine, WarnStufe.Hinweis);
            return;
        }

        Melden();
        if (ergebnis.Gefuellt > 0)
        {
            StatusSetzen(string.Format(status, ergebnis.Gefuellt), false);
            _ungespeichert = true;
        }

        if (ergebnis.Belegt == 0)
        {
            return;
        }

        _frage = string.Format(frage, ergebnis.Belegt);
        // No _frageNein is set and _frageMitAbbrechen stays false, so the question shows yes and
        // no, and declining keeps the first pass's results.
        _frageJa = () =>
        {
            if (NutzungsdauerVorbelegen != null)
            {
                NutzungsdauerVorbelegung nach = NutzungsdauerVorbelegen(true);
                SummenNachziehen();
                if (nach.Gefuellt > 0)
                {
                    _ungespeichert = true;
                }

                StatusSetzen(string.Format(status, ergebnis.Gefuellt + nach.Gefuellt), false);
            }

            return Task.CompletedTask;
        };
    }

    private void KatalogAbgleichAngefordert()
    {
        if (KatalogAbgleich == null)
        {
            return;
        }

        // With pending edits in an editable state the comparison runs through Wechseln, so the
        // user saves or discards first; for both answers the state is reloaded without carried
        // edits before the counts are fetched, and cancel stops everything.
        if (_ungespeichert && !_stand.NurLesen)
        {
            Wechseln(() =>
            {
                KontextLaden(_stand.VarianteId, false);
                KatalogAbgleichFragen();
            });
            return;
        }

        KatalogAbgleichFragen();
    }

    private void KatalogAbgleichFragen()
    {
        if (KatalogAbgleich == null)
        {
            return;
        }

        // A refusal text takes precedence over the counts; zero missing and zero deviating
        // positions give only the hint.
        KatalogAbgleichStand ergebnis = KatalogAbgleich(false);
        if (!string.IsNullOrEmpty(ergebnis.Absage))
        {
            Melden(ergebnis.Absage, WarnStufe.Hinweis);
            return;
        }

        if (ergebnis.Fehlt + ergebnis.WeichtAb == 0)
        {
            Melden(KatalogAbgleichKeine, WarnStufe.Hinweis);
            return;
        }

        Melden();
        // Example: Fehlt 2 and WeichtAb 1 produce a question starting with the two counts,
        // followed by the preview text and the closing question.
        _frage = string.Format(KatalogAbgleichFrage, ergebnis.Fehlt, ergebnis.WeichtAb, ergebnis.Vorschau);
        _frageJa = () =>
        {
            if (KatalogAbgleich != null)
            {
                // After agreement an error flag adds a warning, but the status with both counts is
                // set in every case and the state is reloaded without carried edits.
                KatalogAbgleichStand nach = KatalogAbgleich(true);
                if (nach.Fehler)
                {
                    Melden(KatalogAbgleichFehler, WarnStufe.Warnung);
                }

                StatusSetzen(string.Format(KatalogAbgleichStatus, nach.Angelegt, nach.Gesetzt), false);
                KontextLaden(_stand.VarianteId, false);
            }

            return Task.CompletedTask;
        };
    }

    private void LoeschenFragen(KostenPositionZeile zeile)
    {
        // Mandatory rows get a hint naming them instead of a question; the check uses the same
        // IstPflicht delegate as the row marking.
        if (IstPflicht != null && IstPflicht(zeile))
        {
            Melden(string.Format(VorlagePflichtLoeschen, zeile.Bezeichnung), WarnStufe.Hinweis);
            return;
        }

        _frage = string.Format(VorlagePositionLoeschen, zeile.Bezeichnung);
        _frageJa = () =>
        {
            // On success the reload carries the pending edits of the remaining rows over; a failed
            // delete changes nothing.
            if (PositionLoeschen != null && PositionLoeschen(zeile))
            {
                KontextLaden(_stand.VarianteId, true);
            }

            return Task.CompletedTask;
        };
    }

    private async Task FrageBeantwortet(bool? antwort)
    {
        // The question state is cleared before the chosen action runs, so an action may arm a new
        // question. In VarianteLoeschenFragen the save or discard answer runs a switch that sets
        // the delete question, which then stays open. A null answer runs neither action.
        Func<Task>? aktion = _frageJa;
        Func<Task>? sonst = _frageNein;
        _frage = "";
        _frageJa = null;
        _frageNein = null;
        _frageMitAbbrechen = false;
        if (antwort == true && aktion != null)
        {
            await aktion();
        }
        else if (antwort == false && sonst != null)
        {
            await sonst();
        }
    }

    private void CaseOeffnen(KostenPositionZeile zeile)
    {
        if (CaseGaben == null)
        {
            return;
        }

        // A row with a run block reason gets the reason as a hint and no overlay.
        if (!string.IsNullOrEmpty(zeile.LaufSperrgrund))
        {
            Melden(zeile.LaufSperrgrund, WarnStufe.Hinweis);
            return;
        }

        _caseZeile = zeile;
        _caseGaben = CaseGaben(zeile);
    }

    private void CaseFertigMachen(CaseEingabeErgebnis? ergebnis)
    {
        // The overlay state is cleared before anything else, so the overlay closes even for a null
        // result, which means it was closed without one.
        KostenPositionZeile? zeile = _caseZeile;
        _caseZeile = null;
        _caseGaben = null;
        if (ergebnis == null || zeile == null)
        {
            return;
        }

        CaseFertig?.Invoke(zeile, ergebnis);
    }

    private void EditorOeffnen(KostenPositionZeile zeile)
    {
        if (EditorGaben == null)
        {
            return;
        }

        _editorZeile = zeile;
        _editorGaben = EditorGaben(zeile);
    }

    private void EditorFertigMachen(VorlagenPositionErgebnis? ergebnis)
    {
        // The overlay state is cleared first; a null result means the editor was closed without
        // saving and nothing else happens.
        KostenPositionZeile? zeile = _editorZeile;
        _editorZeile = null;
        _editorGaben = null;
        if (ergebnis == null || zeile == null)
        {
            return;
        }

        EditorFertig?.Invoke(zeile, ergebnis);
        // The reload keeps the pending edits of all rows, the edited one too; its name is the one
        // the editor returned.
        if (!string.IsNullOrWhiteSpace(ergebnis.Bezeichnung))
        {
            zeile.Bezeichnung = ergebnis.Bezeichnung.Trim();
        }

        KontextLaden(_stand.VarianteId, true);
    }

    private void VarianteFragen(bool kopie)
    {
        if (VariantenGaben == null)
        {
            return;
        }

        // A copy needs a current variant; without one the request is ignored.
        if (kopie && _stand.VarianteId is null)
        {
            return;
        }

        // The name dialog opens through Wechseln, so pending edits are saved or dropped before the
        // name is asked; _variantenKopie keeps the mode for VarianteFertigMachen.
        Wechseln(() =>
        {
            _variantenKopie = kopie;
            _variantenGaben = VariantenGaben(kopie);
        });
    }

    private void VarianteFertigMachen(string? name)
    {
        bool kopie = _variantenKopie;
        _variantenGaben = null;
        // A null name means the name dialog was cancelled; then only the overlay closes.
        if (name != null && VarianteNeu != null)
        {
            int neu = VarianteNeu(kopie, name);
            if (neu == 0)
            {
                Melden(MeldungNameBelegt, WarnStufe.Warnung);
                return;
            }

            Melden();
            // The new variant is loaded without carried edits, which clears the unsaved flag; for
            // a copy the saved-at note is shown as well.
            KontextLaden(neu);
            if (kopie)
            {
                GespeichertMelden();
            }
        }
    }

    private void VarianteLoeschenFragen()
    {
        if (_stand.VarianteId == null)
        {
            return;
        }

        if (VarianteIstStandard != null && VarianteIstStandard())
        {
            Melden(MeldungStandardLoeschen, WarnStufe.Hinweis);
            return;
        }

        // The display name is looked up in the variant list by the current id; if the id is not
        // listed the question shows an empty name.
        string name = "";
        foreach ((int, string) varianteEintrag in _stand.Varianten)
        {
            int id = varianteEintrag.Item1;
            string inhalt = varianteEintrag.Item2;
            if (id == _stand.VarianteId)
            {
                name = inhalt;
                break;
            }
        }

        Wechseln(() =>
        {
            _frage = string.Format(VorlageVarianteLoeschen, name);
            _frageJa = () =>
            {
                if (VarianteLoeschen != null && VarianteLoeschen())
                {
                    // After a delete the state is reloaded without a variant id.
                    KontextLaden();
                }

                return Task.CompletedTask;
            };
        });
    }

    private void UebernahmeOeffnen()
    {
        if (UebernahmeGaben == null)
        {
            return;
        }

        // The overlay opens only when an argument provider exists.
        _uebernahmeGaben = UebernahmeGaben();
    }

    private void UebernahmeFertigMachen(VorlagenUebernahmeSchluss schluss)
    {
        _uebernahmeGaben = null;
        if (schluss.Geschrieben)
        {
            // Example: opened on investment costs, a transfer that wrote into operating costs sets
            // _invest to false, shows the hint and loads that category fresh. When nothing was
            // written or the category is unchanged, the state is reloaded with pending edits
            // carried over.
            bool wechsel = _invest != schluss.Invest;
            _invest = schluss.Invest;
            Melden(MeldungUebernommen, WarnStufe.Hinweis);
            if (wechsel)
            {
                KontextLaden();
                return;
            }
        }

        KontextLaden(_stand.VarianteId, true);
    }

    private void KatalogOeffnen()
    {
        if (KatalogGaben == null)
        {
            return;
        }

        _katalogGaben = KatalogGaben();
    }

    private void KatalogFertigMachen()
    {
        // Only closes; no reload follows the catalog dialog.
        _katalogGaben = null;
    }

    private EventCallback GesetzeRueckruf => GesetzeGaben != null
        ? EventCallback.Factory.Create(this, GesetzeOeffnen)
        : default;

    private void GesetzeOeffnen()
    {
        if (GesetzeGaben == null)
        {
            return;
        }

        _gesetzeGaben = GesetzeGaben();
    }

    private void GesetzeFertigMachen(bool ok)
    {
        // Reloads with pending edits carried over whether or not ok is true.
        _gesetzeGaben = null;
        KontextLaden(_stand.VarianteId, true);
    }

    private EventCallback<int> PvRueckruf => PvGaben != null
        ? EventCallback.Factory.Create<int>(this, PvOeffnen)
        : default;

    private void PvOeffnen(int idProjekt)
    {
        if (PvGaben == null)
        {
            return;
        }

        _pvProjekt = idProjekt;
        _pvGaben = PvGaben(idProjekt);
    }

    private void PvFertigMachen(PvVerguetungErgebnis? ergebnis)
    {
        // The PV overlay closes and the state reloads without carried edits. A Sprung other than
        // Keiner then opens the tariff overlay for the same project when TarifGaben is set, so one
        // overlay replaces the other.
        _pvGaben = null;
        KontextLaden(_stand.VarianteId, false);
        if (ergebnis == null || ergebnis.Sprung == PvSprung.Keiner)
        {
            return;
        }

        if (TarifGaben == null)
        {
            return;
        }

        _tarifGaben = TarifGaben(_pvProjekt);
    }

    private void TarifFertigMachen()
    {
        _tarifGaben = null;
        KontextLaden(_stand.VarianteId, false);
    }

    /// <summary>
    /// A new callback is created on each access; it reloads the current variant without carried
    /// edits.
    /// </summary>
    private EventCallback ErtragNeuLaden => EventCallback.Factory.Create(this, () => KontextLaden(_stand.VarianteId, false));

    /// <summary>
    /// If saving fails, the error is shown and the dialog stays open; otherwise it closes as
    /// confirmed.
    /// </summary>
    private Task BeiOk()
    {
        if (Speichern != null && !Speichern())
        {
            StatusSetzen(Resource.ADM_STATUS_FEHLER, true);
            return Task.CompletedTask;
        }
        // Clearing the flag before raising Geschlossen lets the host read Ungespeichert as false
        // while it handles the close.
        _ungespeichert = false;
        return Geschlossen.InvokeAsync(true);
    }

    /// <summary>
    /// Saves in place. A failure shows the error and keeps the edits; success reloads the same
    /// variant without carrying edits, which clears the unsaved flag, and then shows the saved-at
    /// note.
    /// </summary>
    private void BeiSpeichern()
    {
        if (Speichern != null && !Speichern())
        {
            StatusSetzen(Resource.ADM_STATUS_FEHLER, true);
            return;
        }

        KontextLaden(_stand.VarianteId);
        GespeichertMelden();
    }

    private void GespeichertMelden()
    {
        // StatusSetzen resets _vermerkGespeichert, so the flag has to be set after it; in this
        // order the note stays marked and the next Feld call clears it.
        StatusSetzen(string.Format(VorlageGespeichert, DateTime.Now.ToString("HH:mm")), false);
        _vermerkGespeichert = true;
    }

    private Task BeiAbbrechen()
    {
        // Pending inputs are not written; only the flag is dropped before the host is told the
        // dialog was cancelled.
        _ungespeichert = false;
        return Geschlossen.InvokeAsync(false);
    }

    private Task BeiErgebnis(bool ok) => ok ? BeiOk() : BeiAbbrechen();

    private void StatusSetzen(string text, bool fehler = false)
    {
        // Any status text replaces the saved-at marker. The bar is updated through InvokeAsync,
        // and only once its reference has been captured.
        _status = text;
        _vermerkGespeichert = false;
        if (_leiste is { } leiste)
        {
            InvokeAsync(() => leiste.Zeigen(text, fehler));
        }
    }

    private void Melden(string text = "", WarnStufe stufe = WarnStufe.Fehler)
    {
        // Called without arguments it clears the banner; the default level is Fehler, so milder
        // messages pass Hinweis or Warnung explicitly.
        _meldung = text;
        _meldungStufe = stufe;
    }

    /// <summary>Escape bricht ab, solange keine Überlagerung offen ist.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Keys other than Escape are ignored here and leave the dialog as it is.
        if (e.Key != "Escape" || UeberlagerungOffen)
        {
            return Task.CompletedTask;
        }

        return BeiAbbrechen();
    }
}
