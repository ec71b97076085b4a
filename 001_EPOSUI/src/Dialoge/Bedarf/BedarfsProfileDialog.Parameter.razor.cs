/*
 * Declares this dialog's inputs and working state: [Parameter] properties for the kind of demand,
 * the project rows, units, lock reasons and every display text, mostly defaulting to resource
 * strings or fixed German wording, followed by private fields that hold catalog, selection,
 * message and delete-list state. The nested Satzmerker record captures a project row's editable
 * values with Von and later restores them onto the same row with Zurueckschreiben, reporting
 * whether the restore changed anything.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using WindowsFormsApplication1;
using EPOS.UI.Bausteine;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{

    // ---------------------------------------------------------------------
    //  Parameter
    // ---------------------------------------------------------------------

    [Parameter]
    public BedarfsArt Art { get; set; } = BedarfsArt.Prozesswaerme;

    /// <summary>
    /// The project rows the dialog works on; it starts as an empty list so the component has a list
    /// to read before a caller supplies one.
    /// </summary>
    [Parameter]
    public List<BedarfsProfilZeile> Zeilen { get; set; } = new();

    /// <summary>Die Filter-Zeile des Katalogs.</summary>
    [Parameter]
    public Katalogfiltertexte Filtertexte { get; set; } = new();

    /// <summary>
    /// Heading of the temperature group; the three properties after it label the temperature level
    /// and the supply and return fields.
    /// </summary>
    [Parameter]
    public string GruppeTemperatur { get; set; } = MyResource.PW_GRP_TEMPERATUR;

    [Parameter]
    public string LabelTemperaturniveau { get; set; } = MyResource.PW_LBL_TEMPERATURNIVEAU;

    [Parameter]
    public string LabelVorlauf { get; set; } = MyResource.PW_LBL_VORLAUF;

    [Parameter]
    public string LabelRuecklauf { get; set; } = MyResource.PW_LBL_RUECKLAUF;

    /// <summary>Der Hinweis unter den Eingabekästchen.</summary>
    [Parameter]
    public string HinweisTemperatur { get; set; } = MyResource.PW_HINW_TEMPERATUR;

    /// <summary>
    /// Caption of the button that goes with the temperature inputs.
    /// </summary>
    [Parameter]
    public string BtnTemperaturText { get; set; } = MyResource.PW_BTN_TEMPERATUR;

    /// <summary>Der Text der Meldung, die nach der Übernahme steht.</summary>
    [Parameter]
    public string MeldungTemperaturUebernommen { get; set; } = MyResource.PW_MSG_TEMPERATUR_UEBERNOMMEN;

    /// <summary>
    /// Heading of the calendar group, taken from the resource like the other defaults here.
    /// </summary>
    [Parameter]
    public string GruppeKalender { get; set; } = MyResource.BPF_GRP_KALENDER;

    /// <summary>
    /// Pairs of numeric id and display text for the choice list, empty by default.
    /// </summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Text)> Stromtraeger { get; set; } = Array.Empty<(int Id, string Text)>();

    /// <summary>
    /// Text shown when coverage is given without the value this resource names.
    /// </summary>
    [Parameter]
    public string MeldungDeckungOhneEer { get; set; } = MyResource.DECK_MSG_OHNE_EER;

    /// <summary>
    /// The properties from here to PlatzhalterKaeltespeicher hold heading, label and hint texts for
    /// the cooling-type and cold-storage inputs.
    /// </summary>
    [Parameter]
    public string GruppeKaelteArt { get; set; } = MyResource.KAELTE_ART_GRUPPE;

    [Parameter]
    public string LabelKaelteArt { get; set; } = MyResource.KAELTE_ART_LABEL;

    [Parameter]
    public string HinweisKaelteArt { get; set; } = MyResource.KAELTE_ART_HINWEIS;

    /// <summary>
    /// Cold stores offered as id/text pairs; with the default empty array only the placeholder
    /// texts below have anything to show.
    /// </summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Text)> Kaeltespeicher { get; set; } = Array.Empty<(int Id, string Text)>();

    [Parameter]
    public string LabelKaeltespeicher { get; set; } = MyResource.KAELTE_SPEICHERBINDUNG_LABEL;

    [Parameter]
    public string HinweisKaeltespeicher { get; set; } = MyResource.KAELTE_SPEICHERBINDUNG_HINWEIS;

    /// <summary>
    /// Placeholder text for the general cold-storage choice, next to the separate text for no store
    /// selected.
    /// </summary>
    [Parameter]
    public string PlatzhalterKaeltespeicher { get; set; } = MyResource.KAELTE_SPEICHERBINDUNG_ALLGEMEIN;

    /// <summary>Was der Kasten zeigt, wenn kein Kältespeicher ausgewählt ist.</summary>
    [Parameter]
    public string PlatzhalterKeinKaeltespeicher { get; set; } = MyResource.KAELTE_SPEICHERBINDUNG_KEINER;

    /// <summary>
    /// Label, no-calendar text and hint for the calendar input.
    /// </summary>
    [Parameter]
    public string LabelKalender { get; set; } = MyResource.BPF_LBL_KALENDER;

    [Parameter]
    public string TextOhneKalender { get; set; } = MyResource.BPF_KALENDER_KEINER;

    [Parameter]
    public string HinweisKalender { get; set; } = MyResource.BPF_HINW_KALENDER;

    /// <summary>
    /// Text used where a row has no temperature.
    /// </summary>
    [Parameter]
    public string TextOhneTemperatur { get; set; } = MyResource.PW_TEMPERATUR_OHNE;

    /// <summary>Die für die Anzeige gewählte Einheit.</summary>
    [Parameter]
    public Energieeinheit Einheit { get; set; } = Energieeinheit.MWh;

    /// <summary>'' = nichts ist nachgesehen; jeder andere Text = der Grund, der unter der Leiste steht.</summary>
    [Parameter]
    public string ZapfprofilSperrgrund { get; set; } = "";

    /// <summary>
    /// Bundle of texts for the tap-profile entry, created empty by default.
    /// </summary>
    [Parameter]
    public ZapfprofilEinstiegTexte ZapfprofilEinstiegTexte { get; set; } = new();

    /// <summary>Die Überschrift des Fensters.</summary>
    [Parameter]
    public string TitelText { get; set; } = "Prozesswärme";

    /// <summary>Der Kopf über der Bedarfsliste.</summary>
    [Parameter]
    public string KopfbandText { get; set; } = "";

    /// <summary>
    /// The defaults from here to SpalteTyp are fixed German texts for process heat, not resource
    /// lookups, so other demand kinds must pass their own wording.
    /// </summary>
    [Parameter]
    public string LabelProjektliste { get; set; } = "Ausgewählte Prozesse im Projekt";

    [Parameter]
    public string LabelKatalog { get; set; } = "Datenbank Prozesswärme";

    [Parameter]
    public string GruppeInfo { get; set; } = "Profil";

    [Parameter]
    public string GruppeVerbrauch { get; set; } = "Ändern des Jahresverbrauchs";

    [Parameter]
    public string LabelName { get; set; } = "Name:";

    [Parameter]
    public string LabelTyp { get; set; } = "Typ:";

    [Parameter]
    public string LabelBeschreibung { get; set; } = "Beschreibung:";

    [Parameter]
    public string LabelJahresverbrauch { get; set; } = "jährlicher Prozesswärmebedarf:";

    [Parameter]
    public string LabelSumme { get; set; } = "Summe aller ausgew. Prozesse:";

    [Parameter]
    public string LabelNeuerWert { get; set; } = "neuer Wert";

    [Parameter]
    public string LabelEinheit { get; set; } = "Einheit:";

    /// <summary>
    /// Column headers of the selection table: choice, name and type.
    /// </summary>
    [Parameter]
    public string SpalteWahl { get; set; } = "Wahl";

    [Parameter]
    public string SpalteName { get; set; } = "Name";

    [Parameter]
    public string SpalteTyp { get; set; } = "Typ";

    /// <summary>
    /// Captions for adding and removing rows and for the catalog actions change, new, delete,
    /// change type and simulation.
    /// </summary>
    [Parameter]
    public string BtnHinzuText { get; set; } = MyResource.AUSWAHL_BTN_UEBERNEHMEN;

    [Parameter]
    public string BtnEntfernenText { get; set; } = MyResource.AUSWAHL_BTN_ENTFERNEN;

    [Parameter]
    public string BtnDbAendernText { get; set; } = MyResource.BPF_BTN_KAT_DB_AENDERN;
    [Parameter]
    public string BtnDbNeuText { get; set; } = MyResource.BPF_BTN_KAT_NEU;
    [Parameter]
    public string BtnDbLoeschenText { get; set; } = MyResource.BPF_BTN_KAT_LOESCHEN;

    [Parameter]
    public string BtnTypAendernText { get; set; } = MyResource.BPF_BTN_KAT_TYP_AENDERN;

    [Parameter]
    public string BtnSimulationText { get; set; } = MyResource.BPF_BTN_SIMULATION_LEISTE;
    /// <summary>
    /// Titles of the catalog sub-dialogs; they default to empty strings.
    /// </summary>
    [Parameter]
    public string TitelDbAendern { get; set; } = "";
    [Parameter]
    public string TitelDbNeu { get; set; } = "";
    [Parameter]
    public string TitelDbLoeschen { get; set; } = "";
    [Parameter]
    public string TitelTypAendern { get; set; } = "";

    /// <summary>
    /// Captions of the general buttons apply, OK, cancel, yes and no.
    /// </summary>
    [Parameter]
    public string BtnUebernehmenText { get; set; } = "Übernehmen";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    [Parameter]
    public string JaText { get; set; } = "Ja";

    [Parameter]
    public string NeinText { get; set; } = "Nein";
    /// <summary>
    /// Message for an action that needs a list entry selected first.
    /// </summary>
    [Parameter]
    public string MeldungKeineAuswahl { get; set; } = "Bitte einen Eintrag aus der Liste auswählen!";

    /// <summary>
    /// Same as above, but also asks for a value to be entered.
    /// </summary>
    [Parameter]
    public string MeldungKeineZeile { get; set; } = "Bitte einen Eintrag aus der Liste auswählen und einen Wert eingeben!";

    /// <summary>Die Meldung bei ungültigem Jahresverbrauch; {0} ist die Einheit.</summary>
    [Parameter]
    public string MeldungWertUngueltig { get; set; } = "Bitte den Jahresverbrauch als Zahl in {0} eingeben, z. B. 12,5.";

    /// <summary>
    /// Confirmation shown after the annual consumption has been applied.
    /// </summary>
    [Parameter]
    public string MeldungUebernommen { get; set; } = "Jahresverbrauch übernommen.";

    /// <summary>
    /// Question asked before handing the result over, taken from the resource.
    /// </summary>
    [Parameter]
    public string UebergabeFrage { get; set; } = MyResource.BPD_UEBERGABE_FRAGE;

    /// <summary>Die Frage vor dem Löschen — der Zeilenname wird eingesetzt.</summary>
    [Parameter]
    public string MeldungLoeschfrage { get; set; } = "Soll {0} wirklich gelöscht werden ?";

    /// <summary>
    /// Message shown after a deletion.
    /// </summary>
    [Parameter]
    public string MeldungGeloescht { get; set; } = MyResource.BPF_MSG_GELOESCHT;

    /// <summary>
    /// Message shown when a name is required but empty.
    /// </summary>
    [Parameter]
    public string MeldungNameFehlt { get; set; } = "Bitte einen Namen eingeben!";

    /// <summary>
    /// Help keys and short text; the defaults point at the process-heat help entries.
    /// </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Prozesswaerme.btn_Help";

    [Parameter]
    public string HilfeSchluesselBerechnung { get; set; } = "Form_Prozesswaerme.Berechnung";

    [Parameter]
    public string HilfeKurztextBerechnung { get; set; } = "Berechnungsweg dieses Bedarfs";
    /// <summary>
    /// Four keys in the same order as the numbers 0 to 3 in EingabeartEintraege, so index 2 yields
    /// "woche" and lines up with KBP_EINGABE_WOCHE.
    /// </summary>
    private static readonly string[] EINGABEARTEN = { "jahr", "monat", "woche", "typtag" };

    /// <summary>Die vier Eingabearten und ihre Nummern.</summary>
    private static readonly IReadOnlyList<(int Nummer, string Text)> EingabeartEintraege =
    new[]
    {
        ( 0, MyResource.KBP_EINGABE_JAHR ),
        ( 1, MyResource.KBP_EINGABE_MONAT ),
        ( 2, MyResource.KBP_EINGABE_WOCHE ),
        ( 3, MyResource.KBP_EINGABE_TYPTAG ),
    };



    // ---------------------------------------------------------------------
    //  Zustand
    // ---------------------------------------------------------------------

    private bool _ersterAufbau = true;

    /// <summary>
    /// Catalog rows and the current filter state, both empty until filled.
    /// </summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();
    private Katalogfilterstand _filterstand = new Katalogfilterstand();

    /// <summary>
    /// Text fields describing the selected catalog entry; each starts as an empty string.
    /// </summary>
    private string _katalogGewaehlt = "";
    private string _infoName        = "";
    private string _infoBeschreibung = "";
    private string _infoTyp         = "";
    private string _infoTemperatur  = "";
    /// <summary>
    /// Working unit, kept apart from the Einheit parameter; both start at MWh.
    /// </summary>
    private Energieeinheit _einheit = Energieeinheit.MWh;
    /// <summary>
    /// Message text and two separate error texts, one for the list and one for the record.
    /// </summary>
    private string _meldung      = "";
    private string _listeFehler  = "";
    private string _satzFehler   = "";
    /// <summary>
    /// Severity of the current message, starting at Warnung.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Two distinct selection objects, one for the project list and one for the catalog; readonly
    /// keeps each instance fixed for the life of the component.
    /// </summary>
    private readonly Bereichswahl _projektWahl = new Bereichswahl();
    private readonly Bereichswahl _katalogWahl = new Bereichswahl();

    /// <summary>
    /// Texts for the catalog checkboxes, starting as an empty list.
    /// </summary>
    private IReadOnlyList<string> _katalogKaestchen = new List<string>();

    /// <summary>
    /// Wo eine Projektzeile aus der Datenbank kommt — je Zeile der Schlüssel
    /// im Katalog.
    /// </summary>
    private readonly Dictionary<BedarfsProfilZeile, string> _schluessel
        = new(ReferenceEqualityComparer.Instance);

    /// <summary>
    /// Rows targeted for deletion, kept apart from the blocked list below and from the assigned
    /// list.
    /// </summary>
    private List<Katalogfilterzeile> _loeschziele = new();
    /// <summary>Die Liste unter der Überschrift 'gesperrt'.</summary>
    private List<Katalogfilterzeile> _loeschGesperrt = new();
    /// <summary>
    /// Rows listed as assigned in the delete view.
    /// </summary>
    private List<Katalogfilterzeile> _loeschZugeordnet = new();

    /// <summary>Die Typen des 'Typ ändern'-Dialogs.</summary>
    private IReadOnlyList<string> _typliste = Array.Empty<string>();

    /// <summary>Der Name im Ladeparameter-Kasten.</summary>
    private string _ladevorlageName = "";
    /// <summary>
    /// Reason that blocks the load profile; empty by default.
    /// </summary>
    [Parameter]
    public string LadeprofilSperrgrund { get; set; } = "";
    /// <summary>
    /// Integer ids recorded for saved load profiles; readonly fixes the list instance, not its
    /// contents.
    /// </summary>
    private readonly List<int> _ladeprofilGespeichert = new();
    /// <summary>
    /// Texts describing whether going back keeps or overwrites values; both empty by default.
    /// </summary>
    [Parameter]
    public string RueckwegBleibtText { get; set; } = "";
    [Parameter]
    public string RueckwegUeberschreibtText { get; set; } = "";

    /// <summary>
    /// Reason that blocks the simulation; empty by default.
    /// </summary>
    [Parameter]
    public string SimulationSperrgrund { get; set; } = "";

    /// <summary>
    /// Integer entries for project rows tied to the tap profile; the list instance is fixed while
    /// its contents can change.
    /// </summary>
    private readonly List<int> _zapfprofilProjektzeilen = new();

    /// <summary>Merkt sich die Werte einer Projektzeile, um sie später zurückzuschreiben.</summary>
    private sealed record Satzmerker(
        BedarfsProfilZeile Zeile,
        double Summe,
        double? Vorlauf,
        double? Ruecklauf,
        bool TemperaturGeaendert,
        int? KalenderId,
        string? KaelteArt,
        int? IdKaeltespeicher,
        int? GebaeudeFerienId,
        Bedarfsinhalt? Inhalt = null,
        bool InhaltGeaendert = false,
        bool LadeprofilErneuern = false)
    {
        /// <summary>
        /// Reads all eleven editable values of the row at the moment of the call, so a later
        /// Zurueckschreiben returns the row to exactly that state.
        /// </summary>
        public static Satzmerker Von(BedarfsProfilZeile z) =>
            new(z, z.Summe, z.Vorlauf, z.Ruecklauf, z.TemperaturGeaendert, z.KalenderId,
                z.KaelteArt, z.IdKaeltespeicher, z.GebaeudeFerienId, z.Inhalt,
                z.InhaltGeaendert, z.LadeprofilErneuern);

        /// <summary>Schreibt die gemerkten Werte in die Zeile; wahr, wenn sich dabei etwas geändert hat.</summary>
        public bool Zurueckschreiben()
        {
            // The comparison runs before any assignment, because after writing every field would
            // equal the snapshot and the result would always be false. Example: the row now has
            // Summe 12.5 and the snapshot holds 10, so geaendert is true and Summe is then reset
            // to 10. Inhalt is compared with ReferenceEquals, so another object with equal
            // contents still counts as a change.
            bool geaendert =
                Zeile.Summe != Summe
                || Zeile.Vorlauf != Vorlauf
                || Zeile.Ruecklauf != Ruecklauf
                || Zeile.TemperaturGeaendert != TemperaturGeaendert
                || Zeile.KalenderId != KalenderId
                || Zeile.KaelteArt != KaelteArt
                || Zeile.IdKaeltespeicher != IdKaeltespeicher
                || Zeile.GebaeudeFerienId != GebaeudeFerienId
                || !ReferenceEquals(Zeile.Inhalt, Inhalt)
                || Zeile.InhaltGeaendert != InhaltGeaendert
                || Zeile.LadeprofilErneuern != LadeprofilErneuern;

            // All eleven fields are written whether or not anything differed, so the row ends up
            // matching the snapshot in every case.
            Zeile.Inhalt = Inhalt;
            Zeile.InhaltGeaendert = InhaltGeaendert;
            Zeile.LadeprofilErneuern = LadeprofilErneuern;
            Zeile.Summe = Summe;
            Zeile.Vorlauf = Vorlauf;
            Zeile.Ruecklauf = Ruecklauf;
            Zeile.TemperaturGeaendert = TemperaturGeaendert;
            Zeile.KalenderId = KalenderId;
            Zeile.GebaeudeFerienId = GebaeudeFerienId;
            Zeile.KaelteArt = KaelteArt;
            Zeile.IdKaeltespeicher = IdKaeltespeicher;
            // Reports whether at least one field held a different value before the restore.
            return geaendert;
        }
    }
}
