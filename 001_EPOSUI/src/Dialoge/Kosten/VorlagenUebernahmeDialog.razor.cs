/*
 * Shows a dialog for copying cost entries into a target project, either from a catalogue template
 * of operating or investment costs, or from a facility of a source project. The caller supplies
 * every list, every position row, the preview and the write step through delegate parameters; the
 * dialog only holds the current choice. Each handler changes one field of that choice and then
 * calls VorschauAktualisieren, which re-reads the positions and asks the caller whether the copy
 * is possible. OK passes the choice to Uebernehmen, and only a result without error closes the
 * dialog through Geschlossen. A second path lets the KI view registered in OnInitialized read and
 * set the same fields by name.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Dialog der <b>Übernahme ins Projekt</b>: Kosten aus einer Vorlage/Variante des
/// Katalogs oder aus einer Anlage eines Projekts in ein Zielprojekt übernehmen.
/// Bei Übernahme aus einer Vorlage zeigt die Sicht deren Positionen, bei
/// Investitionskosten zusätzlich mit Nutzungsdauer.
/// </summary>
/// <remarks>
/// Die Sicht hält selbst nichts vor: Vorlagen, Projekte, Anlagen, Positionen und
/// Vorschau liefert die abrufende Stelle über Rückrufe, das Schreiben führt
/// <see cref="Uebernehmen"/> aus. Nach erfolgreicher Übernahme meldet der Dialog
/// <see cref="Geschlossen"/> mit bestätigtem Ergebnis.
/// </remarks>
public class VorlagenUebernahmeDialog : ComponentBase, IDisposable
{
    /// <summary>Quellwahl „Aus Vorlage/Variante“.</summary>
    public const int QUELLE_VORLAGE = 0;
    /// <summary>Quellwahl „Aus Projekt/Anlage“.</summary>
    public const int QUELLE_PROJEKT = 1;
    /// <summary>Katalogkreis Betriebskosten.</summary>
    public const int KATEGORIE_BETRIEB = 0;
    /// <summary>Katalogkreis Investitionskosten.</summary>
    public const int KATEGORIE_INVEST = 1;
    /// <summary>
    /// Builds a new array on each access from the current text parameters, with operating costs
    /// first and investment costs second; the ids are the KATEGORIE_ constants.
    /// </summary>
    private (int Id, string Bezeichnung)[] KATEGORIEN => [(KATEGORIE_BETRIEB, KategorieBetriebText), (KATEGORIE_INVEST, KategorieInvestText)];

    // ----- Eingabe -----

    /// <summary>Einzutragendes Projekt — die abrufende Stelle setzt ihr aktives.</summary>
    [Parameter] public int? ZielProjektVorwahl { get; set; }

    /// <summary>Projektliste (Id, Bezeichnung) für das Zielprojekt.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Zielprojekte { get; set; } = Array.Empty<(int, string)>();

    /// <summary>Das Zielprojekt ist wählbar.</summary>
    [Parameter] public bool ZielWaehlbar { get; set; } = true;

    /// <param name="invest">Investitions- oder Betriebskosten.</param>
    /// <returns>Vorlagenliste je Art (Id, Bezeichnung).</returns>
    [Parameter] public Func<bool, IReadOnlyList<(int Id, string Bezeichnung)>>? VorlagenZu { get; set; }

    /// <summary>Vorgewählte Art: Investitionskosten (true) oder Betriebskosten.</summary>
    [Parameter] public bool InvestVorwahl { get; set; } = true;

    /// <param name="wahl">Aktuelle Wahl.</param>
    /// <returns>Positionszeilen der gewählten Quelle.</returns>
    [Parameter] public Func<VorlagenUebernahmeWahl, IReadOnlyList<VorlagenPositionZeile>>? PositionenZu { get; set; }

    /// <summary>Vorgewählte Quellvorlage.</summary>
    [Parameter] public int? QuellVorlageVorwahl { get; set; }

    /// <summary>Standard-Quellprojekt.</summary>
    [Parameter] public int? QuellProjektVorwahl { get; set; }

    /// <summary>Projektliste für das Quellprojekt.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Quellprojekte { get; set; } = Array.Empty<(int, string)>();

    /// <param name="projekt">Quellprojekt.</param>
    /// <returns>Anlagenliste (Id, Bezeichnung).</returns>
    [Parameter] public Func<int, IReadOnlyList<(int Id, string Bezeichnung)>>? AnlagenZu { get; set; }

    /// <summary>Titel; leer blendet die Titelzeile aus.</summary>
    [Parameter] public string TitelText { get; set; } = "Übernahme ins Projekt";

    /// <summary>Kontextzeile unter dem Titel.</summary>
    [Parameter] public string KontextText { get; set; } = "";

    /// <summary>Feldbezeichnung Zielprojekt.</summary>
    [Parameter] public string LabelZielProjekt { get; set; } = "Zielprojekt:";

    /// <summary>Feldbezeichnung der Quellwahl.</summary>
    [Parameter] public string LabelQuelle { get; set; } = "";

    /// <summary>Feldbezeichnung der Quelle Vorlage.</summary>
    [Parameter] public string LabelQuelleVorlage { get; set; } = "Aus Vorlage/Variante:";

    /// <summary>Feldbezeichnung der Quelle Projekt.</summary>
    [Parameter] public string LabelQuelleProjekt { get; set; } = "Aus Projekt/Anlage:";

    /// <summary>Feldbezeichnung der festen Komponente (Kontext vorgegeben).</summary>
    [Parameter] public string LabelKomponente { get; set; } = "Komponente:";

    /// <summary>Komponentenname bei gesetztem Kontext — Nur-Lese-Wert.</summary>
    [Parameter] public string KomponenteText { get; set; } = "";

    /// <summary>Feldbezeichnung des Schalters Investitions-/Betriebskosten.</summary>
    [Parameter] public string LabelKategorie { get; set; } = "";

    /// <summary>Katalogkreis Investitionskosten.</summary>
    [Parameter] public string KategorieInvestText { get; set; } = "Investitionskosten";

    /// <summary>Katalogkreis Betriebskosten.</summary>
    [Parameter] public string KategorieBetriebText { get; set; } = "Betriebskosten";

    /// <summary>Feldbezeichnung Vorlage/Variante.</summary>
    [Parameter] public string LabelVariante { get; set; } = "Variante:";

    /// <summary>Abschnittstitel vor dem Positionsraster.</summary>
    [Parameter] public string LabelPositionen { get; set; } = "Positionen";

    /// <summary>Kopfzelle Position.</summary>
    [Parameter] public string SpaltePosition { get; set; } = "Position";

    /// <summary>Kopfzelle Bemessung.</summary>
    [Parameter] public string SpalteBemessung { get; set; } = "Bemessung";

    /// <summary>Kopfzelle Satz.</summary>
    [Parameter] public string SpalteSatz { get; set; } = "Satz";

    /// <summary>Kopfzelle Nutzungsdauer — nur bei Investitionskosten.</summary>
    [Parameter] public string SpalteNutzung { get; set; } = "Nutzungsdauer [a]";

    /// <summary>Kopfzelle Ziel.</summary>
    [Parameter] public string SpalteZiel { get; set; } = "Ziel";

    /// <summary>Leertext bei einer Vorlage ohne Positionen.</summary>
    [Parameter] public string VorlageLeerText { get; set; } = "Diese Vorlage führt keine Positionen.";

    /// <summary>Leertext bei einem Katalog ohne Vorlage der Komponente.</summary>
    [Parameter] public string KatalogLeerText { get; set; } = "Der Katalog führt für diese Komponente keine Vorlage — Administration › Kosten › Kostenverwaltung.";

    /// <summary>Feldbezeichnung Quellprojekt.</summary>
    [Parameter] public string LabelQuellProjekt { get; set; } = "Quellprojekt:";

    /// <summary>Feldbezeichnung Quellanlage.</summary>
    [Parameter] public string LabelQuellAnlage { get; set; } = "Quellanlage:";

    /// <summary>Bezeichnung der OK-Schaltfläche.</summary>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary>Bezeichnung der Abbrechen-Schaltfläche.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Nachschlageschlüssel der Hilfe.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_VorlagenUebernahme.btn_Help";

    /// <summary>Liefert zur Wahl den Vorschautext und ob die Übernahme möglich ist.</summary>
    [Parameter] public Func<VorlagenUebernahmeWahl, VorlagenUebernahmeVorschau>? Vorschau { get; set; }

    /// <summary>Führt die Übernahme in das Zielprojekt aus.</summary>
    [Parameter] public Func<VorlagenUebernahmeWahl, VorlagenUebernahmeAntwort>? Uebernehmen { get; set; }

    /// <summary>Meldet das Schließen des Dialogs — bestätigt oder abgebrochen.</summary>
    [Parameter] public EventCallback<VorlagenUebernahmeSchluss> Geschlossen { get; set; }

    // ----- Ablesen -----

    /// <summary>Quelle ist eine Vorlage/Variante.</summary>
    public bool AusVorlage => _ausVorlage;

    /// <summary>Gewählt sind Investitionskosten.</summary>
    public bool Invest => _invest;

    /// <summary>Gewählte Quellvorlage.</summary>
    public int? QuellVorlage => _quellVorlage;

    /// <summary>Gewählte Quellanlage.</summary>
    public int? QuellAnlage => _quellAnlage;

    /// <summary>Die aktuelle Wahl lässt sich übernehmen.</summary>
    public bool UebernahmeMoeglich => _uebernahmeMoeglich;

    // ----- Zustand -----

    private ElementReference _wurzel;
    /// <summary>
    /// Makes sure the focus moves to the root only once, even if the component renders again.
    /// </summary>
    private bool _ersterAufbau = true;
    private int? _zielProjekt;
    private bool _ausVorlage = true;
    private int? _quellVorlage;
    private int? _quellProjekt;
    private int? _quellAnlage;
    private bool _invest = true;
    private string _vorschau = "";
    private bool _uebernahmeMoeglich;
    private string _meldung = "";
    private bool _meldungIstFehler;
    /// <summary>
    /// Source option ids the option group shows as locked; null means no option is locked. Only
    /// OnInitialized sets this, when no template exists in either category.
    /// </summary>
    private int[]? _gesperrteQuellen;
    /// <summary>
    /// Explanation text for each source option id, shown beside the locked template option.
    /// </summary>
    private Dictionary<int, string>? _quellErklaerung;
    private KiMaskenanmeldung? _kiMaske;
    private VorlagenUebernahmeKiSicht? _kiSicht;
    /// <summary>
    /// Built once in OnInitialized from the two source labels, so later changes to those label
    /// parameters do not show here.
    /// </summary>
    private (int Id, string Bezeichnung)[] _quellen = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Id, string Bezeichnung)> _vorlagen = Array.Empty<(int, string)>();
    private IReadOnlyList<(int Id, string Bezeichnung)> _quellAnlagen = Array.Empty<(int, string)>();

    /// <summary>
    /// Rows of the positions grid; this stays empty whenever the source is a project, no template
    /// is chosen or PositionenZu is missing.
    /// </summary>
    private IReadOnlyList<VorlagenPositionZeile> _positionen = Array.Empty<VorlagenPositionZeile>();
    /// <summary>
    /// Column headers for the positions grid; the useful-life column appears only for investment
    /// costs, so there are five headers against four.
    /// </summary>
    private IReadOnlyList<string> Positionsspalten => _invest
        ? new[] { SpaltePosition, SpalteBemessung, SpalteSatz, SpalteNutzung, SpalteZiel }
        : new[] { SpaltePosition, SpalteBemessung, SpalteSatz, SpalteZiel };
    /// <summary>
    /// CSS grid track list that must match Positionsspalten in count: five tracks with a fixed 80px
    /// useful-life column for investment costs, otherwise four.
    /// </summary>
    private string Positionsmass => _invest
        ? "minmax(120px, 2fr) minmax(110px, 1.4fr) minmax(80px, 1fr) 80px minmax(80px, 1fr)"
        : "minmax(120px, 2fr) minmax(110px, 1.4fr) minmax(80px, 1fr) minmax(80px, 1fr)";

    // ----- Darstellung -----

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // An empty or null title hides the heading and the close cross, leaving only Escape and
        // the cancel button to close the dialog.
        bool mitTitel = !string.IsNullOrEmpty(TitelText);

        // Sequence numbers are fixed literals per call site so Blazor's diff can match frames
        // between renders; the gaps are left free for frames written inside Formularfelder and
        // Positionszeilen.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // Escape on the root cancels; this works only once the root has focus, which
        // OnAfterRenderAsync sets after the first render.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Captures the root element so OnAfterRenderAsync can focus it.
        builder.AddElementReferenceCapture(4, wurzel => _wurzel = wurzel);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(15, "p");
        builder.AddAttribute(16, "class", "epos-kontextzeile");
        builder.AddContent(17, KontextText);
        builder.CloseElement();

        // The form fields are passed as a child render fragment, so Formularfelder runs inside the
        // grid component's own render.
        builder.OpenComponent<Formularraster>(19);
        builder.AddComponentParameter(20, "Einspaltig", true);
        builder.AddComponentParameter(21, "KindInhalt", (RenderFragment)Formularfelder);
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(103);
        // Shows the preview text from the last VorschauAktualisieren call; it is empty when no
        // Vorschau delegate is set.
        builder.AddComponentParameter(104, "Text", _vorschau);
        builder.CloseComponent();

        // A message exists only after a failed copy in BeiOk, and it is then shown at error level.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(105);
            builder.AddComponentParameter(106, "Stufe", _meldungIstFehler ? WarnStufe.Fehler : WarnStufe.Info);
            builder.AddComponentParameter(107, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<SpeichernLeiste>(108);
        builder.AddComponentParameter(109, "OkText", OkText);
        builder.AddComponentParameter(110, "AbbrechenText", AbbrechenText);
        // OK is enabled only when the last preview reported the copy as possible.
        builder.AddComponentParameter(111, "OkErlaubt", _uebernahmeMoeglich);
        // The save bar reports true for OK and false for cancel; BeiErgebnis dispatches
        // accordingly.
        builder.AddComponentParameter(112, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Felder im Formularraster: Ziel, Quelle, Vorlagenteil und Projektteil.</summary>
    private void Formularfelder(RenderTreeBuilder builder)
    {
        // The target project list is disabled when ZielWaehlbar is false, but it still shows the
        // chosen project.
        builder.OpenComponent<Auswahlfeld>(22);
        builder.AddComponentParameter(23, "Bezeichnung", LabelZielProjekt);
        builder.AddComponentParameter(24, "Eintraege", Zielprojekte);
        builder.AddComponentParameter(25, "Auswahl", _zielProjekt);
        builder.AddComponentParameter(26, "Aktiv", ZielWaehlbar);
        builder.AddComponentParameter(27, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiZielProjekt));
        builder.CloseComponent();

        builder.OpenComponent<Optionsgruppe>(29);
        builder.AddComponentParameter(30, "Bezeichnung", LabelQuelle);
        builder.AddComponentParameter(31, "Eintraege", _quellen);
        // Maps the bool source state to an option id: true selects QUELLE_VORLAGE (0), false
        // selects QUELLE_PROJEKT (1).
        builder.AddComponentParameter(32, "Auswahl", (int?)(_ausVorlage ? QUELLE_VORLAGE : QUELLE_PROJEKT));
        builder.AddComponentParameter(33, "Gesperrt", _gesperrteQuellen);
        builder.AddComponentParameter(34, "Beschreibungen", _quellErklaerung);
        builder.AddComponentParameter(35, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuelle));
        builder.CloseComponent();

        // The component, category, template and positions fields appear only while the source is a
        // template.
        if (_ausVorlage)
        {
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "epos-feld");
            builder.OpenElement(38, "span");
            builder.AddAttribute(39, "class", "epos-feld-text");
            builder.AddContent(40, LabelKomponente);
            builder.CloseElement();
            builder.OpenElement(42, "span");
            builder.AddAttribute(43, "class", "epos-feld-zeile");
            builder.OpenElement(44, "span");
            builder.AddAttribute(45, "class", "epos-lesewert");
            builder.AddContent(46, KomponenteText);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Optionsgruppe>(47);
            builder.AddComponentParameter(48, "Bezeichnung", LabelKategorie);
            builder.AddComponentParameter(49, "Eintraege", KATEGORIEN);
            // Maps _invest to a category id: true gives KATEGORIE_INVEST (1), false gives
            // KATEGORIE_BETRIEB (0).
            builder.AddComponentParameter(50, "Auswahl", (int?)(_invest ? KATEGORIE_INVEST : KATEGORIE_BETRIEB));
            builder.AddComponentParameter(51, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKategorie));
            builder.CloseComponent();

            builder.OpenComponent<Auswahlfeld>(52);
            builder.AddComponentParameter(53, "Bezeichnung", LabelVariante);
            builder.AddComponentParameter(54, "Eintraege", _vorlagen);
            builder.AddComponentParameter(55, "Auswahl", _quellVorlage);
            builder.AddComponentParameter(56, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuellVorlage));
            builder.CloseComponent();

            // The empty text also appears when no template is chosen, because
            // VorschauAktualisieren then leaves the position list empty.
            if (_positionen.Count == 0)
            {
                builder.OpenComponent<Herleitungszeile>(57);
                builder.AddComponentParameter(58, "Text", VorlageLeerText);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<Zeilenraster>(59);
                builder.AddComponentParameter(60, "Bezeichnung", LabelPositionen);
                builder.AddComponentParameter(61, "Spalten", Positionsspalten);
                builder.AddComponentParameter(62, "Spaltenmass", Positionsmass);
                builder.AddComponentParameter(63, "KindInhalt", (RenderFragment)Positionszeilen);
                builder.CloseComponent();
            }
        }

        // The source project and facility fields are always rendered but are active only for the
        // project source, so the user sees the project choice while working with a template.
        builder.OpenComponent<Auswahlfeld>(89);
        builder.AddComponentParameter(90, "Bezeichnung", LabelQuellProjekt);
        builder.AddComponentParameter(91, "Eintraege", Quellprojekte);
        builder.AddComponentParameter(92, "Auswahl", _quellProjekt);
        builder.AddComponentParameter(93, "Aktiv", !_ausVorlage);
        builder.AddComponentParameter(94, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuellProjekt));
        builder.CloseComponent();

        builder.OpenComponent<Auswahlfeld>(96);
        builder.AddComponentParameter(97, "Bezeichnung", LabelQuellAnlage);
        builder.AddComponentParameter(98, "Eintraege", _quellAnlagen);
        builder.AddComponentParameter(99, "Auswahl", _quellAnlage);
        builder.AddComponentParameter(100, "Aktiv", !_ausVorlage);
        builder.AddComponentParameter(101, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuellAnlage));
        builder.CloseComponent();
    }

    /// <summary>Zeilen des Positionsrasters; die Nutzungsdauer nur bei Investitionskosten.</summary>
    private void Positionszeilen(RenderTreeBuilder builder)
    {
        // Each row becomes one div with cells of the same order as Positionsspalten, and the
        // useful-life cell is skipped exactly when that header is.
        foreach (VorlagenPositionZeile zeile in _positionen)
        {
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "epos-zr-zeile");
            builder.AddAttribute(66, "role", "row");
            // Each Zelle call uses four sequence numbers starting at the given one; for example 67
            // covers 67 to 70, so the starts 67, 72, 77, 81 and 85 do not overlap.
            Zelle(builder, 67, zeile.Bezeichnung);
            Zelle(builder, 72, zeile.Bemessung);
            Zelle(builder, 77, zeile.Satz);
            if (_invest)
                Zelle(builder, 81, zeile.Nutzungsdauer);
            Zelle(builder, 85, zeile.Zustand);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Writes one grid cell; AddContent renders the value as text, so non-string values such as the
    /// useful life are shown through their string form.
    /// </summary>
    private static void Zelle(RenderTreeBuilder builder, int sequenz, object? inhalt)
    {
        builder.OpenElement(sequenz, "div");
        builder.AddAttribute(sequenz + 1, "class", "epos-zr-zelle epos-zr-text");
        builder.AddAttribute(sequenz + 2, "role", "cell");
        builder.AddContent(sequenz + 3, inhalt);
        builder.CloseElement();
    }

    // ----- Aufbau -----

    protected override void OnInitialized()
    {
        // Option ids match the QUELLE_ constants, so the option group's selection maps straight
        // back through BeiQuelle.
        _quellen = [(QUELLE_VORLAGE, LabelQuelleVorlage), (QUELLE_PROJEKT, LabelQuelleProjekt)];
        // An explicit preselection wins; otherwise the first list entry is taken, or null when the
        // list is empty.
        _zielProjekt = ZielProjektVorwahl ?? ErsteId(Zielprojekte);
        _quellProjekt = QuellProjektVorwahl ?? ErsteId(Quellprojekte);
        _invest = InvestVorwahl;
        _vorlagen = VorlagenFuer(_invest);
        // If the preselected category has no templates, the other category is used when it has
        // some. For example, with InvestVorwahl true, no investment templates and two operating
        // ones, the dialog opens on operating costs.
        if (_vorlagen.Count == 0)
        {
            IReadOnlyList<(int Id, string Bezeichnung)> andere = VorlagenFuer(!_invest);
            if (andere.Count > 0) { _invest = !_invest; _vorlagen = andere; }
        }
        // The template preselection is kept only if it exists in the list that is finally shown,
        // which may be the other category after the switch above.
        _quellVorlage = Enthalten(_vorlagen, QuellVorlageVorwahl) ? QuellVorlageVorwahl : ErsteId(_vorlagen);
        // Ohne jede Vorlage gibt es die Übernahme aus einer Vorlage nicht:
        // die Quelle wechselt auf Projekt, die Vorlagen-Option wird gesperrt und erklärt.
        if (_vorlagen.Count == 0)
        {
            // The locked option still appears in the option group, but KiWahl leaves it out of the
            // choices offered to the KI view.
            _gesperrteQuellen = [QUELLE_VORLAGE];
            _ausVorlage = false;
            _quellErklaerung = new Dictionary<int, string> { [QUELLE_VORLAGE] = KatalogLeerText };
        }
        // Facilities must be loaded before the preview, because Wahl reads _quellAnlage.
        AnlagenNachziehen();
        VorschauAktualisieren();
        // The KI view gets read, write, choice and lock-reason delegates for the same fields the
        // user edits. It is registered under the mask key with a getter lambda, and Dispose
        // releases that registration.
        _kiSicht = new VorlagenUebernahmeKiSicht(KiLesen, KiSetzen, KiWahl, KiSperrgrund);
        _kiMaske = KiMaskenanmeldung.Fuer<VorlagenUebernahmeKiSicht>(
            "Form_VorlagenUebernahme",
            () => _kiSicht,
            KiHaken(),
            []);
    }

    /// <summary>
    /// Auffrischen re-renders through InvokeAsync so it runs on the component's dispatcher. Pruefen
    /// returns an empty string when the copy is possible; otherwise it returns the preview text, or
    /// a resource text when the preview is empty.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => _uebernahmeMoeglich
            ? ""
            : _vorschau.Length > 0 ? _vorschau : Resource.KI_KUEB_NICHT_MOEGLICH,
        Sperrgrund = feld => _kiSicht?.Sperrgrund(feld),
    };

    /// <summary>
    /// Reports field values as ids in the same coding the option groups use; any unknown field name
    /// throws.
    /// </summary>
    private int? KiLesen(string feld) => feld switch
    {
        "Zielprojekt" => _zielProjekt,
        "Quelle" => _ausVorlage ? QUELLE_VORLAGE : QUELLE_PROJEKT,
        "Kategorie" => _invest ? KATEGORIE_INVEST : KATEGORIE_BETRIEB,
        "Variante" => _quellVorlage,
        "Quellprojekt" => _quellProjekt,
        "Quellanlage" => _quellAnlage,
        _ => throw new InvalidOperationException(feld),
    };

    /// <summary>
    /// The cast gives the switch arms a common type. For the source field, locked options are
    /// removed; for example, with no templates at all only the project option remains. Any field
    /// name not listed falls through to the facility list.
    /// </summary>
    private IReadOnlyList<KiKern.KiWahleintrag> KiWahl(string feld) => KiMaskenanmeldung.Eintraege((IEnumerable<(int Id, string Bezeichnung)>)(feld switch
    {
        "Zielprojekt" => Zielprojekte,
        "Quelle" => _quellen.Where(q => _gesperrteQuellen is null || !_gesperrteQuellen.Contains(q.Id)),
        "Kategorie" => KATEGORIEN,
        "Variante" => _vorlagen,
        "Quellprojekt" => Quellprojekte,
        _ => _quellAnlagen,
    }), z => z.Id, z => z.Bezeichnung);

    /// <summary>
    /// Returns a text explaining why a field cannot be set in the current state, or null when it
    /// can. The target project is fixed when ZielWaehlbar is false, category and template need the
    /// template source, and project and facility need the project source.
    /// </summary>
    private string? KiSperrgrund(string feld) => feld switch
    {
        "zielprojekt" when !ZielWaehlbar => Resource.KI_KUEB_ZIEL_FEST,
        "kategorie" or "variante" when !_ausVorlage => Resource.KI_KUEB_NUR_VORLAGE,
        "quellprojekt" or "quellanlage" when _ausVorlage => Resource.KI_KUEB_NUR_PROJEKT,
        _ => null,
    };

    /// <summary>
    /// Routes a value set by the KI view through the same handlers as user input, so dependent
    /// state such as the template list or the facility list follows as it would for a click.
    /// </summary>
    private void KiSetzen(string feld, object? wert)
    {
        // Any value that is not a boxed int becomes null, which each handler treats as no
        // selection; for example BeiQuelle(null) selects the template source.
        int? id = wert as int?;
        switch (feld)
        {
            case "Zielprojekt": BeiZielProjekt(id); break;
            case "Quelle": BeiQuelle(id); break;
            case "Kategorie": BeiKategorie(id); break;
            case "Variante": BeiQuellVorlage(id); break;
            case "Quellprojekt": BeiQuellProjekt(id); break;
            case "Quellanlage": BeiQuellAnlage(id); break;
            default: throw new InvalidOperationException(feld);
        }
        // Requests a render explicitly, since this call does not arrive through an EventCallback
        // that would re-render on its own; the returned task is not awaited.
        _ = InvokeAsync(StateHasChanged);
    }

    /// <summary>Löst die Maskenanmeldung am Dialoggrund ab.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <param name="invest">Investitions- oder Betriebskosten.</param>
    /// <returns>Vorlagenliste (Id, Bezeichnung) je Art.</returns>
    private IReadOnlyList<(int Id, string Bezeichnung)> VorlagenFuer(bool invest)
        => VorlagenZu?.Invoke(invest) ?? Array.Empty<(int, string)>();

    /// <summary>
    /// Linear search by id; a null id is never contained.
    /// </summary>
    private static bool Enthalten(IReadOnlyList<(int Id, string Bezeichnung)> liste, int? id)
    {
        if (id is null) return false;
        foreach ((int Id, string _) in liste)
            if (Id == id.Value) return true;
        return false;
    }

    /// <summary>
    /// The element reference is valid only after the first render, and the _ersterAufbau flag keeps
    /// the focus from being set again on later renders.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Der Elementverweis gilt erst nach dem ersten Rendern — der Fokus geht
        // dann einmalig auf die Dialogwurzel, damit die Tastatur (Esc) wirkt.
        if (firstRender && _ersterAufbau) { _ersterAufbau = false; await _wurzel.FocusAsync(preventScroll: true); }
    }

    /// <returns>Id des ersten Eintrags, bei leerer Liste null.</returns>
    private static int? ErsteId(IReadOnlyList<(int Id, string Bezeichnung)> liste)
    {
        // Used wherever a list is reloaded, so a new list always starts on its first entry, or on
        // null when it is empty.
        return liste.Count > 0 ? liste[0].Id : null;
    }

    // ----- Bedienung -----

    private void BeiZielProjekt(int? id)
    {
        // Changing the target project affects only the preview; the source fields stay as they
        // are.
        _zielProjekt = id;
        VorschauAktualisieren();
    }

    private void BeiQuelle(int? id)
    {
        // Any id other than QUELLE_PROJEKT, including null, selects the template source. The
        // template list and the facility list are kept, so switching back restores the previous
        // choice.
        _ausVorlage = id != QUELLE_PROJEKT;
        VorschauAktualisieren();
    }

    private void BeiKategorie(int? id)
    {
        // A null or unknown id counts as operating costs.
        _invest = id == KATEGORIE_INVEST;
        _vorlagen = VorlagenFuer(_invest);
        // A new category always resets the template to the first entry of its list, dropping any
        // earlier template choice.
        _quellVorlage = ErsteId(_vorlagen);
        VorschauAktualisieren();
    }

    private void BeiQuellVorlage(int? id)
    {
        _quellVorlage = id;
        VorschauAktualisieren();
    }

    private void BeiQuellProjekt(int? id)
    {
        // A new source project reloads its facilities and selects the first one before the preview
        // is read.
        _quellProjekt = id;
        AnlagenNachziehen();
        VorschauAktualisieren();
    }

    private void BeiQuellAnlage(int? id)
    {
        _quellAnlage = id;
        VorschauAktualisieren();
    }

    /// <summary>Lädt die Anlagen des Quellprojekts und wählt die erste.</summary>
    private void AnlagenNachziehen()
    {
        // Without a chosen project or without the AnlagenZu delegate, the facility list is empty
        // and the selected facility becomes null.
        _quellAnlagen = _quellProjekt is { } p && AnlagenZu is not null
            ? AnlagenZu(p)
            : Array.Empty<(int, string)>();
        _quellAnlage = ErsteId(_quellAnlagen);
    }

    /// <summary>Liest Positionen und Vorschau zur aktuellen Wahl neu.</summary>
    private void VorschauAktualisieren()
    {
        VorlagenUebernahmeWahl wahl = Wahl();
        // Positions are requested only for the template source with a chosen template. The preview
        // below is asked for every choice, including project copies.
        _positionen = PositionenZu is not null && _ausVorlage && _quellVorlage is not null
            ? PositionenZu(wahl)
            : Array.Empty<VorlagenPositionZeile>();
        // Without a Vorschau delegate the copy never counts as possible, so OK stays disabled.
        if (Vorschau is null) { _vorschau = ""; _uebernahmeMoeglich = false; return; }
        VorlagenUebernahmeVorschau vorschau = Vorschau(wahl);
        _vorschau = vorschau.Text;
        _uebernahmeMoeglich = vorschau.UebernahmeMoeglich;
    }

    /// <summary>
    /// Null selections are passed as 0; for example, a source project without facilities gives a
    /// choice with facility id 0, and the caller must treat 0 as no selection.
    /// </summary>
    private VorlagenUebernahmeWahl Wahl() => new(_ausVorlage, _zielProjekt ?? 0,
                                                 _quellVorlage ?? 0, _quellProjekt ?? 0, _quellAnlage ?? 0,
                                                 _invest);

    private Task BeiOk()
    {
        // Checks the preview result again here, so that OK raised without the enabled button still
        // writes nothing.
        if (!_uebernahmeMoeglich || Uebernehmen is null) return Task.CompletedTask;

        // The write runs synchronously through the caller's delegate; on error the dialog stays
        // open, shows the message as an error and reads the preview again, since the data may have
        // changed.
        VorlagenUebernahmeAntwort antwort = Uebernehmen(Wahl());
        if (antwort.Fehler)
        {
            _meldung = antwort.Meldung;
            _meldungIstFehler = true;
            VorschauAktualisieren();
            return Task.CompletedTask;
        }
        // The closing result carries the category in use, so the caller knows which cost kind was
        // copied.
        return Geschlossen.InvokeAsync(new VorlagenUebernahmeSchluss(true, _invest));
    }

    private Task BeiAbbrechen() => Geschlossen.InvokeAsync(new VorlagenUebernahmeSchluss(false, _invest));

    /// <param name="ok">Ergebnis der Speichernleiste: OK oder Abbrechen.</param>
    private Task BeiErgebnis(bool ok) => ok ? BeiOk() : BeiAbbrechen();

    /// <summary>
    /// Only Escape is handled; any other key does nothing.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e)
        => e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;

}
