/*
 * Gathers the display strings of the chiller plant dialog and its configuration into one object of
 * settable string properties. Each property starts with a value read from Resource when the
 * instance is created, except the three unit strings, which are fixed literals. A caller may
 * overwrite any text afterwards, and the change stays on that instance. The last five properties
 * hold separate text objects for the subsections, and each instance creates its own.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Texte des Kältemaschinen-Anlagendialogs und seiner Konfiguration. Sprachanschluss: alle
/// Texte sind Standardwerte aus den Ressourcen mit überschreibbaren Eigenschaften; die
/// Unterabschnitte (Freikühlung, R744, Sorption, Kopplung, Wärmerückgewinnung) bringen ihre
/// eigenen Textklassen mit.
/// </summary>
public sealed class KaeltemaschineAnlageTexte
{
    /// <summary>
    /// The initialisers run once per construction, so a text changed in the resources later does
    /// not reach an instance that already exists.
    /// </summary>
    public string Titel { get; set; } = Resource.KMA_TITEL;
    public string TitelEditor { get; set; } = Resource.KMA_TITEL_EDITOR;
    /// <summary>
    /// Same resource as SpalteTraeger and LabelTraeger, but these are three separate properties, so
    /// overriding one leaves the other two unchanged.
    /// </summary>
    public string TitelEnergietraeger { get; set; } = Resource.KMA_LBL_TRAEGER;
    public string Kopfband { get; set; } = Resource.KMA_KOPFBAND;

    /// <summary>
    /// Generic button captions from the shared ALLG entries, not from the dialog's own KMA entries.
    /// </summary>
    public string Ok { get; set; } = Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    public string Ja { get; set; } = Resource.ALLG_BTN_JA;
    public string Nein { get; set; } = Resource.ALLG_BTN_NEIN;

    /// <summary>
    /// Literal units, not resource lookups, so they do not follow the language unless a caller sets
    /// them.
    /// </summary>
    public string EinheitKw { get; set; } = "kW";
    public string EinheitGradC { get; set; } = "°C";
    public string EinheitProzent { get; set; } = "%";

    /// <summary>
    /// Headings of the project and catalogue lists, followed by their column headers and the sum
    /// label.
    /// </summary>
    public string ListeProjekt { get; set; } = Resource.KMA_LISTE_PROJEKT;
    public string ListeKatalog { get; set; } = Resource.KMA_LISTE_KATALOG;
    public string SpalteName { get; set; } = Resource.KMA_SP_NAME;
    public string SpalteAnzahl { get; set; } = Resource.KMA_SP_ANZAHL;
    public string SpalteLeistung { get; set; } = Resource.KMA_SP_LEISTUNG;
    public string SpalteEer { get; set; } = Resource.KMA_SP_EER;
    /// <summary>
    /// Shares KM_LBL_RUECKKUEHLART with LabelRueckkuehlart, just as SpalteTraeger and SpalteZaehler
    /// share their entries with the matching labels, so overriding a column header does not rename
    /// the label.
    /// </summary>
    public string SpalteRueckkuehlart { get; set; } = Resource.KM_LBL_RUECKKUEHLART;
    public string SpalteTraeger { get; set; } = Resource.KMA_LBL_TRAEGER;
    public string SpalteZaehler { get; set; } = Resource.KMA_LBL_ZAEHLER;
    public string Summe { get; set; } = Resource.KMA_SUMME;

    /// <summary>
    /// Group box captions; GruppeRueckkuehlung reads KMK_RKW_GRUPPE instead of a KMA entry, like
    /// the other recooling texts.
    /// </summary>
    public string GruppeGeraet { get; set; } = Resource.KMA_GRUPPE_GERAET;
    public string GruppeKenndaten { get; set; } = Resource.KMA_GRUPPE_KENNDATEN;
    public string GruppeBetrieb { get; set; } = Resource.KMA_GRUPPE_BETRIEB;
    public string GruppeRueckkuehlung { get; set; } = Resource.KMK_RKW_GRUPPE;

    /// <summary>
    /// Field labels: those up to LabelInbetriebnahmejahr use KMA entries, the device data from
    /// LabelBezeichner on use KM entries, and LabelRueckkuehlwerk uses KMK_RKW_LABEL.
    /// </summary>
    public string LabelName { get; set; } = Resource.KMA_LBL_NAME;
    public string LabelAnzahl { get; set; } = Resource.KMA_LBL_ANZAHL;
    public string LabelTraeger { get; set; } = Resource.KMA_LBL_TRAEGER;
    public string LabelZaehler { get; set; } = Resource.KMA_LBL_ZAEHLER;
    public string LabelHilfsstrom { get; set; } = Resource.KMA_LBL_HILFSSTROM;
    public string LabelVorlauf { get; set; } = Resource.KMA_LBL_VORLAUF;
    public string LabelInbetriebnahmejahr { get; set; } = Resource.KMA_LBL_INBETRIEBNAHMEJAHR;
    public string LabelBezeichner { get; set; } = Resource.KM_LBL_BEZEICHNER;
    public string LabelFirma { get; set; } = Resource.KM_LBL_FIRMA;
    public string LabelTyp { get; set; } = Resource.KM_LBL_TYP;
    public string LabelNennkaelteleistung { get; set; } = Resource.KM_LBL_NENNKAELTELEISTUNG;
    public string LabelNennEer { get; set; } = Resource.KM_LBL_NENN_EER;
    public string LabelKaltwasserMin { get; set; } = Resource.KM_LBL_KALTWASSER_MIN;
    public string LabelMindestteillast { get; set; } = Resource.KM_LBL_MINDESTTEILLAST;
    public string LabelVerdichterregelung { get; set; } = Resource.KM_LBL_VERDICHTERREGELUNG;
    public string LabelTeillastWeg { get; set; } = Resource.KM_LBL_TEILLAST_WEG;
    public string LabelTaktverlust { get; set; } = Resource.KM_LBL_TAKTVERLUST_CD;
    public string LabelKennfeldrand { get; set; } = Resource.KM_LBL_KENNFELD_RANDWEG;
    public string LabelRueckkuehlart { get; set; } = Resource.KM_LBL_RUECKKUEHLART;
    public string LabelRueckkuehlwerk { get; set; } = Resource.KMK_RKW_LABEL;

    public string PlatzhalterTraeger { get; set; } = Resource.KMA_PLATZHALTER_TRAEGER;
    public string PlatzhalterVorlauf { get; set; } = Resource.KMA_PLATZHALTER_VORLAUF;
    public string PlatzhalterInbetriebnahmejahr { get; set; } = Resource.KMA_INBETRIEBNAHMEJAHR_PLATZHALTER;
    public string PlatzhalterKennlinienbild { get; set; } = Resource.KM_KL_PLATZHALTER;
    public string HilfeInbetriebnahmejahr { get; set; } = Resource.KMA_INBETRIEBNAHMEJAHR_HILFE;

    public string HinweisKatalog { get; set; } = Resource.KMA_HINWEIS_KATALOG;
    public string HinweisReihenfolge { get; set; } = Resource.KMA_HINWEIS_REIHENFOLGE;
    public string HinweisFolgeschaltung { get; set; } = Resource.KMA_HINWEIS_FOLGESCHALTUNG;
    public string HinweisHilfsstrom { get; set; } = Resource.KMA_HINWEIS_HILFSSTROM;
    public string HinweisVorlaufMin { get; set; } = Resource.KMA_HINWEIS_VORLAUF_MIN;
    public string HinweisZaehler { get; set; } = Resource.KMA_HINWEIS_ZAEHLER;

    /// <summary>
    /// Hint texts for the KWN section and the button that switches it off, all from the KMK_KWN
    /// resource group.
    /// </summary>
    public string HinweisKwnZiele { get; set; } = Resource.KMK_KWN_HINWEIS_ZIELE;
    public string HinweisKwnAus { get; set; } = Resource.KMK_KWN_HINWEIS_AUS;
    public string HinweisKwnLuft { get; set; } = Resource.KMK_KWN_HINWEIS_LUFT;
    public string HinweisKwnAk3 { get; set; } = Resource.KMK_KWN_HINWEIS_AK3;
    public string HinweisKwnSorption { get; set; } = Resource.KMK_KWN_HINWEIS_SORPTION;
    public string HinweisKwnSorptionAktiv { get; set; } = Resource.KMK_KWN_HINWEIS_SORPTION_AKTIV;
    public string HinweisKwnTemperaturpaar { get; set; } = Resource.KMK_KWN_HINWEIS_TEMPERATURPAAR;
    public string KnopfKwnAbschalten { get; set; } = Resource.KMK_KWN_KNOPF_ABSCHALTEN;

    public string HinweisRkwWahl { get; set; } = Resource.KMK_RKW_HINWEIS_WAHL;
    public string HinweisRkwKeins { get; set; } = Resource.KMK_RKW_HINWEIS_KEINS;
    public string HinweisRkwLuft { get; set; } = Resource.KMK_RKW_HINWEIS_LUFT;
    public string HinweisRkwFeuchte { get; set; } = Resource.KMK_RKW_HINWEIS_FEUCHTE;
    public string HinweisRkwVentilator { get; set; } = Resource.KMK_RKW_HINWEIS_VENTILATOR;
    /// <summary>
    /// The only hint in this group read from an RKW entry instead of a KMK_RKW one.
    /// </summary>
    public string HinweisRkwBimschv { get; set; } = Resource.RKW_HINWEIS_BIMSCHV;
    public string HinweisRkwR744Keins { get; set; } = Resource.KMK_RKW_HINWEIS_R744_KEINS;
    public string HinweisRkwR744Trocken { get; set; } = Resource.KMK_RKW_HINWEIS_R744_TROCKEN;
    public string HinweisRkwR744Adiabat { get; set; } = Resource.KMK_RKW_HINWEIS_R744_ADIABAT;
    public string HinweisRkwR744Kuehlturm { get; set; } = Resource.KMK_RKW_HINWEIS_R744_KUEHLTURM;
    public string RueckkuehlwerkKeins { get; set; } = Resource.KMK_RKW_KEINS;
    public string RueckkuehlwerkKatalogLeer { get; set; } = Resource.KMK_RKW_KATALOG_LEER;
    public string RueckkuehlwerkProjektkopie { get; set; } = Resource.KMK_RKW_PROJEKTKOPIE;
    public string RueckkuehlwerkeNicht { get; set; } = Resource.KMK_RKW_MSG_VERWALTUNG_NICHT;
    public string RueckkuehlwerkeUngespeichert { get; set; } = Resource.KMK_RKW_MSG_UNGESPEICHERT;
    public string KnopfRueckkuehlwerkNeu { get; set; } = Resource.KMK_RKW_KNOPF_NEU;
    /// <summary>
    /// The button caption reuses RKW_TITEL, an entry named as a title.
    /// </summary>
    public string KnopfRueckkuehlwerke { get; set; } = Resource.RKW_TITEL;

    public string KnopfInsProjekt { get; set; } = Resource.KMA_BTN_UEBERNEHMEN;
    /// <summary>
    /// Removing reuses the AUSWAHL resource, while deleting at KnopfLoeschen has its own KMA entry,
    /// so the two buttons can carry different wording.
    /// </summary>
    public string KnopfEntfernen { get; set; } = Resource.AUSWAHL_BTN_ENTFERNEN;
    public string KnopfLoeschen { get; set; } = Resource.KMA_BTN_LOESCHEN;
    public string KnopfVerwaltung { get; set; } = Resource.KM_ANL_BTN_VERWALTUNG;
    public string KnopfTypkennfelder { get; set; } = Resource.KM_BTN_TYPKENNFELDER;
    public string FrageKatalogLoeschen { get; set; } = Resource.KMA_FRAGE_KATALOG_LOESCHEN;

    /// <summary>
    /// Cost labels come from the BK resource group.
    /// </summary>
    public string KostenInvest { get; set; } = Resource.BK_KOSTEN_INVEST;
    public string KostenBetrieb { get; set; } = Resource.BK_KOSTEN_BETRIEB;
    public string KostenEnergie { get; set; } = Resource.BK_KOSTEN_ENERGIE;

    /// <summary>
    /// Tab captions for the EER and capacity curves, then the curve caption and the partial-load
    /// image text.
    /// </summary>
    public string ReiterEer { get; set; } = Resource.KM_KL_REITER_EER;
    public string ReiterLeistung { get; set; } = Resource.KM_KL_REITER_LEISTUNG;
    public string KennlinienbildBezeichnung { get; set; } = Resource.KM_KL_BEZEICHNUNG;
    public string BildTeillast { get; set; } = Resource.KM_BILD_TEILLAST;

    /// <summary>Zwei Platzhalter: neu geladene und übersprungene Typkennfelder.</summary>
    public string TypkennfelderStatus { get; set; } = Resource.KM_ANL_TYPKENNFELDER_STATUS;
    /// <summary>
    /// Defaults to the same resource as TypkennfelderStatus, so it carries the same two
    /// placeholders; overriding one of the two properties does not change the other.
    /// </summary>
    public string TypkennfelderGeladen { get; set; } = Resource.KM_ANL_TYPKENNFELDER_STATUS;
    /// <summary>
    /// Read from its own entry, unlike the two status texts above, which share one.
    /// </summary>
    public string TypkennfelderAlleGeladen { get; set; } = Resource.KM_ANL_TYPKENNFELDER_ALLE;
    public string TypkennfelderFehler { get; set; } = Resource.KM_MSG_TYPKENNFELDER;

    /// <summary>
    /// Messages, each read from its own entry; JahrAusserhalb below reuses a WZP entry, while
    /// JahrNichtGeschrieben uses a KMA one.
    /// </summary>
    public string AnlegenFehlt { get; set; } = Resource.KMA_MSG_ANLEGEN_FEHLT;
    public string LadenFehler { get; set; } = Resource.KMA_LADEN_FEHLER;
    public string VerwaltungNicht { get; set; } = Resource.KM_ANL_MSG_VERWALTUNG_NICHT;
    public string VerwaltungUngespeichert { get; set; } = Resource.KM_ANL_MSG_UNGESPEICHERT;
    public string WaermepumpenFehler { get; set; } = Resource.KMA_WP_FEHLER;
    /// <summary>Ein Platzhalter: die Meldung des Ladefehlers.</summary>
    public string WaermepumpenLadenFehler { get; set; } = Resource.KMA_WP_LADEN_FEHLER;
    /// <summary>Zwei Platzhalter: erstes und letztes zulässiges Jahr.</summary>
    public string JahrAusserhalb { get; set; } = Resource.WZP_JAHR_AUSSERHALB;
    public string JahrNichtGeschrieben { get; set; } = Resource.KMA_JAHR_NICHT_GESCHRIEBEN;

    /// <summary>
    /// Each subsection text object is created with new() per instance, so two instances share one
    /// only if a caller assigns the same object to both. Because the property is settable,
    /// assigning it replaces all texts of that subsection at once.
    /// </summary>
    public KaeltemaschineFreikuehlungTexte Freikuehlung { get; set; } = new();
    public KaeltemaschineR744Texte R744 { get; set; } = new();
    public KaeltemaschineSorptionTexte Sorption { get; set; } = new();
    /// <summary>
    /// Kopplung and Wrg use the general coupling text classes rather than chiller-specific ones, so
    /// their defaults come from those classes.
    /// </summary>
    public KopplungTexte Kopplung { get; set; } = new();
    public KopplungWrgTexte Wrg { get; set; } = new();
}
