/*
 * Declares the parameters and working state of a Blazor dialog component that edits a building
 * catalog entry, plus one-line handlers that route child callbacks into shared methods. Every
 * [Parameter] property is set by the parent component. When the parent passes nothing, it falls
 * back to its German default text or list, so labels, messages and option lists can be replaced
 * without touching the markup. The private fields are state shared by the class's methods: markers
 * and message lists keyed by section name, a stack of zone lists, and renaming and assignment
 * tables.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Set of integers: adding a value that is already present changes nothing, so marking the same
    /// number twice is harmless.
    /// </summary>
    private readonly HashSet<int> _kopieGeschrieben = new();
    private string _kopieFrageText = "";

    /// <summary>
    /// Both write helpers are created once per component instance and kept for its lifetime;
    /// readonly fixes the reference, not their contents.
    /// </summary>
    private readonly AnlageSchreibweg _anlWeg = new();
    private readonly BrauchwasserSchreibweg _bwWeg = new();

    /// <summary>
    /// Starts as an empty GebaeudeKatalogDaten, so reads made before the parent supplies data do
    /// not meet null.
    /// </summary>
    [Parameter]
    public GebaeudeKatalogDaten Daten { get; set; } = new();

    [Parameter]
    public string Vorbelegung { get; set; } = "";

    /// <summary>
    /// Default text explaining the read-only state; a parent may pass its own wording.
    /// </summary>
    [Parameter]
    public string SperrGrund { get; set; }
        = "Dieser Katalogsatz gehört zur Auslieferung und ist nur lesbar. „Speichern unter“ legt eine bearbeitbare Kopie an.";

    private bool _ersterAufbau = true;
    private string _meldung = "";
    private string _listeFehler = "";
    /// <summary>
    /// Message level defaults to Warnung; HinweisGemeldet shows that callers can pass Hinweis
    /// instead.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;

    private readonly GebaeudeArbeitsstand _arbeit = new();

    private GebaeudePrueftexte _prueftexte = new();

    private IReadOnlyList<string> _typen = Array.Empty<string>();
    private IReadOnlyList<string> _arten = Array.Empty<string>();

    private string _frageTitel = "";
    private string _frageText = "";

    /// <summary>
    /// Fixed order of section keys. The initial _bereich value "uebersicht" is the first entry, and
    /// ZuPruefenWechseln selects "pruefen" by the same spelling, so keys must match character for
    /// character.
    /// </summary>
    private static readonly string[] BEREICHSFOLGE =
        { "uebersicht", "huelle", "nutzung", "anlage", "pruefen", "simulation" };

    /// <summary>
    /// Message keys in order: walked front to back, "huelle:zonen" comes before "huelle", then
    /// "nutzung" and "anlage".
    /// </summary>
    private static readonly string[] MELDUNGSFOLGE =
        { "huelle:zonen", "huelle", "nutzung", "anlage" };

    /// <summary>
    /// Stores the element reference handed back by the markup so later code can address that
    /// element.
    /// </summary>
    private void WurzelMerken(ElementReference wert) => _wurzel = wert;

    private void InhaltMerken(ElementReference wert) => _inhaltRef = wert;

    /// <summary>
    /// Binds the child's marker callback to the fixed key "uebersicht", so the child need not know
    /// which key it reports under.
    /// </summary>
    private void UebersichtMarkeGemeldet(GebaeudebereichMarke marke) => MarkeSetzen("uebersicht", marke);

    /// <summary>
    /// Opening clears the closed flag; AblaufSchliessen sets it again.
    /// </summary>
    private void AblaufOeffnen() => _ablaufZu = false;

    private void AblaufSchliessen() => _ablaufZu = true;

    /// <summary>
    /// Same forwarding as the overview marker, but under the key "huelle".
    /// </summary>
    private void HuelleMarkeGemeldet(GebaeudebereichMarke marke) => MarkeSetzen("huelle", marke);

    private void HuelleMeldungenGemeldet(IReadOnlyList<GebaeudeMeldung> liste) => MeldungenSetzen("huelle", liste);

    /// <summary>
    /// Switches sections by key rather than by index into BEREICHSFOLGE.
    /// </summary>
    private void ZuPruefenWechseln() => BereichWaehlen("pruefen");

    /// <summary>
    /// Unpacks the (Von, Nach) tuple from the event, e.g. (2, 0) becomes ZoneVerschieben(2, 0).
    /// </summary>
    private void ZoneVerschobenGemeldet((int Von, int Nach) zug) => ZoneVerschieben(zug.Von, zug.Nach);

    /// <summary>
    /// Forwards the text with level Hinweis instead of the default Warnung.
    /// </summary>
    private void HinweisGemeldet(string text) => Melden(text, WarnStufe.Hinweis);

    /// <summary>
    /// Zone messages are stored under the MELDUNGEN_ZONEN key rather than the literal "huelle" used
    /// by HuelleMeldungenGemeldet.
    /// </summary>
    private void ZonenMeldungenGemeldet(IReadOnlyList<GebaeudeMeldung> liste) => MeldungenSetzen(MELDUNGEN_ZONEN, liste);

    private List<AufbauWahl> _projektaufbauten = new();

    private string _ursprungsname = "";

    private string _mehrzonenPfad = "";

    /// <summary>
    /// Ordinal comparison: keys match only with identical characters and case, independent of the
    /// current culture.
    /// </summary>
    private readonly Dictionary<string, Flaechenzuordnung> _flaechenzuordnung =
        new(StringComparer.Ordinal);

    /// <summary>
    /// Stack of whole zone lists, so the most recently pushed list is the first to come back out.
    /// </summary>
    private readonly Stack<List<ZoneDaten>> _blattCSchritte = new();

    private readonly Dictionary<string, BauteilDaten> _blattBAlt = new(StringComparer.Ordinal);

    private readonly List<string> _herkunftHinweise = new();

    private readonly Dictionary<int, string> _umbenannt = new();

    /// <summary>
    /// Starts at -1, a value below any non-negative version number.
    /// </summary>
    private int _gelesenePruefFassung = -1;

    private readonly GebaeudeSimulationslauf _simLauf = new();
    private readonly GebaeudebereichTexte _bereichTexte = new();
    /// <summary>
    /// Active section key; starts on the first entry of BEREICHSFOLGE.
    /// </summary>
    private string _bereich = "uebersicht";

    /// <summary>
    /// One marker per section key, compared ordinally like the other string-keyed tables.
    /// </summary>
    private readonly Dictionary<string, GebaeudebereichMarke> _gemeldeteMarken =
        new(StringComparer.Ordinal);

    private readonly Zonenebenenzustand _zonenebene = new();
    private string _sprungBereich = "";

    /// <summary>
    /// One message list per key, such as "huelle" or the MELDUNGEN_ZONEN key.
    /// </summary>
    private readonly Dictionary<string, IReadOnlyList<GebaeudeMeldung>> _meldungen =
        new(StringComparer.Ordinal);

    private readonly GebaeudeRaumzuordnung _raumzuordnung = new();

    [Parameter]
    public bool StillAnlegenErlaubt { get; set; } = true;

    /// <summary>
    /// String keys compared ordinally, each mapped to an int.
    /// </summary>
    private readonly Dictionary<string, int> _blattCZuordnung = new(StringComparer.Ordinal);

    /// <summary>
    /// Set of strings: a duplicate add leaves one entry, and lookups are case-sensitive.
    /// </summary>
    private readonly HashSet<string> _blattCAngelegte = new(StringComparer.Ordinal);

    private readonly RaumnutzungKiZugang _raumnutzungKi = new();

    private IReadOnlyList<string> _aufhHerleitungszeilen = Array.Empty<string>();

    /// <summary>
    /// Defaults to 400 milliseconds when the parent sets no value.
    /// </summary>
    [Parameter]
    public int EntprellungMs { get; set; } = 400;

    [Parameter]
    public string StartReiter { get; set; } = "";

    [Parameter]
    public string StartAnker { get; set; } = "";

    [Parameter]
    public string Sprungziel { get; set; } = "";
    /// <summary>
    /// Each text bundle defaults to a new instance, so member access does not meet null unless the
    /// parent passes null explicitly.
    /// </summary>
    [Parameter]
    public KonditionierungTexte KonditionierungTexte { get; set; } = new();
    [Parameter]
    public KonditionierungFragetexte KonditionierungFragen { get; set; } = new();
    [Parameter]
    public RaumnutzungTexte RaumnutzungTexte { get; set; } = new();
    [Parameter]
    public GebaeudeZonenTexte ZonenTexte { get; set; } = new();

    [Parameter]
    public ZonenDialogTexte ZonenDialogTexte { get; set; } = new();
    [Parameter]
    public BauteilDialogTexte BauteilDialogTexte { get; set; } = new();

    [Parameter]
    public LuftaustauschTexte LuftaustauschTexte { get; set; } = new();
    [Parameter]
    public GebaeudeHuelleTexte Texte { get; set; } = new();

    [Parameter]
    public string TitelText { get; set; } = "Gebäudedaten: Flächen, U-Werte";

    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    [Parameter]
    public string GruppeKopf { get; set; } = "Rechengrößen";

    [Parameter]
    public string GruppeEinordnung { get; set; } = "Beschreibung und Einordnung";

    [Parameter]
    public string GruppeRaumtemperaturen { get; set; } = "Raumtemperaturen";

    [Parameter]
    public string GruppeFerienAnfang { get; set; } = "Ferien Anfang";

    [Parameter]
    public string GruppeFerienEnde { get; set; } = "Ferien Ende";

    [Parameter]
    public string GruppeSonstiges { get; set; } = "Sonstiges";

    [Parameter]
    public string LabelName { get; set; } = "Name :";

    [Parameter]
    public string LabelGebaeudetyp { get; set; } = "Gebäudetyp :";

    [Parameter]
    public string LabelBeschreibung { get; set; } = "Beschreibung :";

    [Parameter]
    public string LabelGebaeudeart { get; set; } = "Gebäudeart :";

    [Parameter]
    public string LabelBaualtersklasse { get; set; } = "Baualtersklasse :";

    [Parameter]
    public string LabelBaujahr { get; set; } = "Baujahr :";

    [Parameter]
    public string LabelEnergiestandard { get; set; } = "Energiestandard :";

    [Parameter]
    public string LabelVerwendung { get; set; } = "Verwendung :";

    [Parameter]
    public string LabelBauart { get; set; } = "Bauart :";

    [Parameter]
    public string LabelWohnflaeche { get; set; } = "Nutzfläche :";

    [Parameter]
    public string LabelFlaecheNutzer { get; set; } = "Fläche / Nutzer :";

    [Parameter]
    public string LabelWaermegewinne { get; set; } = "Interne Wärmegewinne :";

    [Parameter]
    public string LabelFensterdurchlassgrad { get; set; } = "Fensterdurchlaßgrad :";

    /// <summary>
    /// Example value written with a decimal comma.
    /// </summary>
    [Parameter]
    public string HinweisFensterdurchlassgrad { get; set; } = "(z.B. 0,4)";

    [Parameter]
    public string LabelRaumhoehe { get; set; } = "Raumhöhe :";

    [Parameter]
    public string LabelLuftwechsel { get; set; } = "Luftwechselrate :";

    [Parameter]
    public string LabelFFNord { get; set; } = "Fensterfläche Nord :";

    [Parameter]
    public string LabelFFSued { get; set; } = "Fensterfläche Süd :";

    [Parameter]
    public string LabelFFOstWest { get; set; } = "Fensterfläche Ost + West :";

    [Parameter]
    public string LabelSollTag { get; set; } = "Soll am Tag :";

    [Parameter]
    public string LabelNachtAbsenkung { get; set; } = "Nachtabsenkung auf :";

    [Parameter]
    public string LabelNachtBeginn { get; set; } = "Nachtabsenkung von :";

    [Parameter]
    public string LabelNachtEnde { get; set; } = "Nachtabsenkung bis :";

    [Parameter]
    public string LabelMaxTemperatur { get; set; } = "Maximalraumtemperatur :";

    [Parameter]
    public string LabelWEAbsenkung { get; set; } = "Soll am Wochenende (ganztägig) :";

    [Parameter]
    public string LabelSollFerien { get; set; } = "Soll in Ferien (ganztägig) :";

    [Parameter]
    public string LabelTag { get; set; } = "Tag :";

    [Parameter]
    public string LabelMonat { get; set; } = "Monat :";

    [Parameter]
    public string LabelBrauchwasserprofile { get; set; } = "Brauchwasserprofile :";

    /// <summary>
    /// Four holiday period labels in the order Winter, Ostern, Sommer, Herbst, the same order as
    /// the four MeldungFerien texts.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Ferienzeitraeume { get; set; } = new[]
    {
        "Winter :", "Ostern :", "Sommer :", "Herbst :"
    };

    [Parameter]
    public IReadOnlyList<string> Bauarten { get; set; } = new[]
    {
        "Leichte Bauart", "Schwere Bauart", "Sehr schwere Bauart"
    };

    [Parameter]
    public IReadOnlyList<string> Verwendungen { get; set; } = new[]
    {
        "Wohngebäude", "Nicht Wohngebäude"
    };
    /// <summary>
    /// Same count and order as the Verwendungen default, spelled with ae for ä; replacing one list
    /// does not change the other.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Verwendungswerte { get; set; } = new[]
    {
        "Wohngebaeude", "Nicht Wohngebaeude"
    };
    /// <summary>
    /// Empty by default, so no age classes are offered unless the parent supplies them.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Baualtersklassen { get; set; } = Array.Empty<string>();

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter]
    public string BtnSpeichernUnterText { get; set; } = "Speichern unter";

    [Parameter]
    public string BtnBrauchwasserText { get; set; } = "Brauchwasser...";

    /// <summary>
    /// {0} is a composite-format slot for a field name; filled with FeldRaumhoehe, the text reads
    /// "Bitte Raumhöhe als Zahl eingeben."
    /// </summary>
    [Parameter]
    public string MeldungZahlFehlt { get; set; } = "Bitte {0} als Zahl eingeben.";

    [Parameter]
    public string MeldungNameFehlt { get; set; } = "Gebäudenamen eingeben!";

    /// <summary>
    /// Two slots, for the first and the second bound of the allowed year range.
    /// </summary>
    [Parameter]
    public string MeldungBaujahr { get; set; } = "Das Baujahr muss zwischen {0} und {1} liegen.";

    [Parameter]
    public string MeldungEnergiestandardWohnen { get; set; }
        = "Der Energiestandard „{0}“ gilt nur für Wohngebäude – bitte einen anderen wählen oder die Verwendung ändern.";

    /// <summary>
    /// The two slots show the times that apply when both fields stay empty.
    /// </summary>
    [Parameter]
    public string MeldungNachtzeitNurEine { get; set; }
        = "Bitte Beginn und Ende der Nachtabsenkung beide eingeben oder beide leer lassen (leer = {0} bis {1} Uhr).";

    [Parameter]
    public string MeldungNachtzeitGleich { get; set; } = "Beginn und Ende der Nachtabsenkung dürfen nicht gleich sein.";

    /// <summary>
    /// The slots give the range within which both full hours must lie.
    /// </summary>
    [Parameter]
    public string MeldungNachtzeitBereich { get; set; } = "Die Nachtabsenkung beginnt und endet zu einer vollen Stunde von {0} bis {1}.";

    /// <summary>
    /// Winter holidays must cross the year boundary; the other three periods have their own error
    /// texts.
    /// </summary>
    [Parameter]
    public string MeldungFerienWinter { get; set; } = "Die Ferien müssen über die Jahresgrenze gehen!";

    [Parameter]
    public string MeldungFerienOstern { get; set; } = "Fehler: Bei der Eingabe der Osterferien!";

    [Parameter]
    public string MeldungFerienSommer { get; set; } = "Fehler: Bei der Eingabe der Sommerferien!";

    [Parameter]
    public string MeldungFerienHerbst { get; set; } = "Fehler: Bei der Eingabe der Herbstferien!";

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Gebaeude1.btn_Help";

    // Feldnamen für die Meldungen („Bitte {0} als Zahl eingeben.“).
    [Parameter]
    public string FeldWohnflaeche { get; set; } = "Nutzfläche";

    [Parameter]
    public string FeldFlaecheNutzer { get; set; } = "Fläche / Nutzer";

    [Parameter]
    public string FeldWaermegewinne { get; set; } = "Interne Wärmegewinne";

    [Parameter]
    public string FeldFensterdurchlassgrad { get; set; } = "Fensterdurchlaßgrad";

    [Parameter]
    public string FeldRaumhoehe { get; set; } = "Raumhöhe";

    [Parameter]
    public string FeldFFSued { get; set; } = "Fensterfläche Süd";

    [Parameter]
    public string FeldFFNord { get; set; } = "Fensterfläche Nord";

    /// <summary>
    /// Area field names for the building envelope: wall, roof, base and other areas.
    /// </summary>
    [Parameter]
    public string FeldFlaecheAussenwand { get; set; } = "Fläche Außenwand";

    [Parameter]
    public string FeldDachflaeche { get; set; } = "Gebäude Dachfläche";

    [Parameter]
    public string FeldGrundflaeche { get; set; } = "Gebäude Grundfläche";

    [Parameter]
    public string FeldSonstigeFlaechen { get; set; } = "sonstige Flächen";

    /// <summary>
    /// U-value field names matching the area names above, plus one for windows.
    /// </summary>
    [Parameter]
    public string FeldUAussenwand { get; set; } = "U-Wert Außenwand";

    [Parameter]
    public string FeldUFenster { get; set; } = "U-Wert Fenster";

    [Parameter]
    public string FeldUDachflaeche { get; set; } = "U-Wert Dachfläche";

    [Parameter]
    public string FeldUGrundflaeche { get; set; } = "U-Wert Grundfläche";

    [Parameter]
    public string FeldUSonstiges { get; set; } = "U-Wert Sonstiges";
}
