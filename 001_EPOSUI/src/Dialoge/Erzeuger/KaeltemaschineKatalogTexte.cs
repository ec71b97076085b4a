/*
 * Holds every display text of the chiller catalogue dialog as a settable property whose initial
 * value comes from the resources, or for most units from a literal. Overriding a property changes
 * only that instance; the resource stays untouched. The selection lists are read by position, with
 * the stored record index naming a slot in the list, so reordering or inserting entries changes
 * the meaning of saved data. The "none" texts are separate properties outside the lists and shift
 * no positions. Texts for free cooling, R744 and sorption are grouped in nested objects.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Texte des Kältemaschinenkatalogs. Sprachanschluss: alle Texte sind Standardwerte aus den
/// Ressourcen mit überschreibbaren Eigenschaften. Die Auswahllisten werden nach Platz gelesen
/// (der Index steht im Satz), ihre Reihenfolge trägt also die Bedeutung.
/// </summary>
public sealed class KaeltemaschineKatalogTexte
{
    /// <summary>
    /// Two headings, one for an existing record and one for a new record.
    /// </summary>
    public string Titel { get; set; } = Resource.KM_TITEL;
    public string TitelNeu { get; set; } = Resource.KM_TITEL_NEU;

    /// <summary>
    /// These general button texts share resource keys with other dialogs, so editing the resource
    /// affects all of them.
    /// </summary>
    public string Ok { get; set; } = Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    public string Ja { get; set; } = Resource.ALLG_BTN_JA;
    public string Nein { get; set; } = Resource.ALLG_BTN_NEIN;

    /// <summary>
    /// Four of the five units are literals and are not translated unless overridden; only the
    /// kilogram unit comes from the resources.
    /// </summary>
    public string EinheitKw { get; set; } = "kW";
    public string EinheitGradC { get; set; } = "°C";
    public string EinheitProzent { get; set; } = "%";
    public string EinheitEuro { get; set; } = "€";
    public string EinheitKg { get; set; } = Resource.KM_EINHEIT_KG;

    /// <summary>
    /// Mostly shared administration button texts; deletion uses its own resource key.
    /// </summary>
    public string KnopfNeu { get; set; } = Resource.ADM_BTN_NEU;
    public string KnopfSpeichern { get; set; } = Resource.ADM_BTN_SPEICHERN;
    public string KnopfVerwerfen { get; set; } = Resource.ADM_BTN_VERWERFEN;
    public string KnopfLoeschen { get; set; } = Resource.KMA_BTN_LOESCHEN;
    public string KnopfDuplizieren { get; set; } = Resource.ADM_BTN_DUPLIZIEREN;
    public string KnopfImport { get; set; } = Resource.ADM_BTN_IMPORT;
    public string KnopfBeenden { get; set; } = Resource.ADM_BTN_BEENDEN;
    public string KnopfTypkennfelder { get; set; } = Resource.KM_BTN_TYPKENNFELDER;
    public string KnopfKurveTypkennfeld { get; set; } = Resource.KM_BTN_KURVE_TYPKENNFELD;
    public string KnopfSkalieren { get; set; } = Resource.KM_BTN_SKALIEREN;
    public string KnopfTeillastpunkte { get; set; } = Resource.KM_BTN_TEILLASTPUNKTE;

    /// <summary>
    /// The message texts below are used as given; the ones with placeholders are marked by their
    /// own comments.
    /// </summary>
    public string LeerKatalog { get; set; } = Resource.KM_LEER;
    public string Fehler { get; set; } = Resource.KM_MSG_FEHLER;
    public string NameLeer { get; set; } = Resource.KM_MSG_NAME_LEER;
    /// <summary>
    /// Both name messages are fixed texts without placeholders.
    /// </summary>
    public string NameBelegt { get; set; } = Resource.KM_MSG_NAME_BELEGT;
    /// <summary>Ein Platzhalter: der Name des angelegten Satzes.</summary>
    public string Angelegt { get; set; } = Resource.KM_MSG_ANGELEGT;
    /// <summary>Ein Platzhalter: der Name des zuletzt gelöschten Satzes.</summary>
    public string Geloescht { get; set; } = Resource.KM_MSG_GELOESCHT;
    /// <summary>
    /// A question without placeholders, unlike the type map question below.
    /// </summary>
    public string FrageLoeschen { get; set; } = Resource.KM_FRAGE_LOESCHEN;
    /// <summary>Ein Platzhalter: die Zahl der ladbaren Typkennfelder.</summary>
    public string FrageTypkennfelder { get; set; } = Resource.KM_FRAGE_TYPKENNFELDER;
    /// <summary>Zwei Platzhalter: neu geladene und übersprungene Typkennfelder.</summary>
    public string TypkennfelderGeladen { get; set; } = Resource.KM_MSG_TYPKENNFELDER;
    /// <summary>
    /// The import and save-lock messages follow; the lock text uses the resource for delivered
    /// records.
    /// </summary>
    public string ImportPlattform { get; set; } = Resource.KM_MSG_IMPORT_PLATTFORM;
    public string SpeichernGesperrt { get; set; } = Resource.KM_MSG_AUSGELIEFERT;
    public string HinweisKostenverwaltung { get; set; } = Resource.KMA_HINWEIS_KATALOG;
    /// <summary>
    /// Result and hint texts for the curve and scaling actions.
    /// </summary>
    public string KurveUebernommen { get; set; } = Resource.KM_MSG_KURVE_UEBERNOMMEN;
    public string SkalierenHinweis { get; set; } = Resource.KM_SKAL_HINWEIS;
    public string MeldungTypkennfeldWaehlen { get; set; } = Resource.KM_MSG_TYPKENNFELD_WAEHLEN;

    /// <summary>
    /// The group headings follow; GruppeTeillast reads the same resource as LabelTeillastWeg.
    /// </summary>
    public string GruppeKenndaten { get; set; } = Resource.KMA_GRUPPE_KENNDATEN;
    public string GruppeKennlinie { get; set; } = Resource.KM_GRUPPE_KENNLINIE;
    /// <summary>
    /// Because it shares the resource key with LabelTeillastWeg, editing that resource changes
    /// both, while overriding one property leaves the other as it was.
    /// </summary>
    public string GruppeTeillast { get; set; } = Resource.KM_LBL_TEILLAST_WEG;
    public string GruppeTypkennfeld { get; set; } = Resource.KM_TK_GRUPPE;

    /// <summary>
    /// Field labels follow, one per field of the record.
    /// </summary>
    public string LabelBezeichner { get; set; } = Resource.KM_LBL_BEZEICHNER;
    public string LabelFirma { get; set; } = Resource.KM_LBL_FIRMA;
    public string LabelTyp { get; set; } = Resource.KM_LBL_TYP;
    public string LabelBeschreibung { get; set; } = Resource.KM_LBL_BESCHREIBUNG;
    public string LabelNennkaelteleistung { get; set; } = Resource.KM_LBL_NENNKAELTELEISTUNG;
    public string LabelNennEer { get; set; } = Resource.KM_LBL_NENN_EER;
    public string LabelRueckkuehlart { get; set; } = Resource.KM_LBL_RUECKKUEHLART;
    public string LabelMindestteillast { get; set; } = Resource.KM_LBL_MINDESTTEILLAST;
    public string LabelHilfsstrom { get; set; } = Resource.KM_LBL_HILFSSTROM;
    public string LabelKaltwasserMin { get; set; } = Resource.KM_LBL_KALTWASSER_MIN;
    public string LabelGeraeteart { get; set; } = Resource.KM_LBL_GERAETEART;
    public string LabelKaeltemittel { get; set; } = Resource.KM_LBL_KAELTEMITTEL;
    public string LabelGwp { get; set; } = Resource.KM_LBL_GWP;
    public string LabelFuellmenge { get; set; } = Resource.KM_LBL_FUELLMENGE;
    public string LabelSaisonArt { get; set; } = Resource.KM_LBL_SAISON_ART;
    public string LabelSaisonkennzahl { get; set; } = Resource.KM_LBL_SAISONKENNZAHL;
    /// <summary>
    /// Taken from a different resource family than the other labels.
    /// </summary>
    public string LabelGeraetekosten { get; set; } = Resource.KBROW_LBL_GERAETEKOSTEN;
    public string LabelTeillastWeg { get; set; } = Resource.KM_LBL_TEILLAST_WEG;
    public string LabelVerdichterregelung { get; set; } = Resource.KM_LBL_VERDICHTERREGELUNG;
    public string LabelKurveA { get; set; } = Resource.KM_LBL_TEILLASTKURVE_A;
    public string LabelKurveB { get; set; } = Resource.KM_LBL_TEILLASTKURVE_B;
    public string LabelKurveC { get; set; } = Resource.KM_LBL_TEILLASTKURVE_C;
    public string LabelKurveLastgradMin { get; set; } = Resource.KM_LBL_TEILLASTKURVE_LASTGRAD_MIN;
    /// <summary>
    /// The label for the Cd value, paired with PlatzhalterCd further down.
    /// </summary>
    public string LabelCd { get; set; } = Resource.KM_LBL_TAKTVERLUST_CD;
    public string LabelRandweg { get; set; } = Resource.KM_LBL_KENNFELD_RANDWEG;
    public string LabelTypkennfeld { get; set; } = Resource.KM_LBL_TYPKENNFELD;
    /// <summary>
    /// Checkbox text, not a label.
    /// </summary>
    public string SchalterOhneTypkennfelder { get; set; } = Resource.KM_CHK_OHNE_TYPKENNFELDER;

    /// <summary>
    /// Input hint texts shown for empty fields, not format placeholders.
    /// </summary>
    public string PlatzhalterVorgabe { get; set; } = Resource.KM_PH_VORGABE;
    public string PlatzhalterCd { get; set; } = Resource.KM_PH_CD_VORGABE;
    public string PlatzhalterRandweg { get; set; } = Resource.KM_PH_RANDWEG_VORGABE;
    public string PlatzhalterKennlinienbild { get; set; } = Resource.KM_KL_PLATZHALTER;
    public string HilfsstromLeer { get; set; } = Resource.KM_HILFSSTROM_LEER;

    /// <summary>
    /// Stands outside Rueckkuehlarten so the list starts with a real option at position 0.
    /// </summary>
    public string RueckkuehlartKeine { get; set; } = Resource.KM_RUECKKUEHLART_KEINE;
    /// <summary>
    /// Stored index 0 means air, 1 water, 2 wet cooler and 3 dry cooler. A new entry belongs at the
    /// end.
    /// </summary>
    public IReadOnlyList<string> Rueckkuehlarten { get; set; } = [
        Resource.KM_RUECKKUEHLART_LUFT,
        Resource.KM_RUECKKUEHLART_WASSER,
        Resource.KM_RUECKKUEHLART_NASSKUEHLER,
        Resource.KM_RUECKKUEHLART_TROCKENKUEHLER];
    /// <summary>
    /// The Geraetearten list that follows has seven entries with absorption at index 6, and its
    /// order must match the referenced schema array.
    /// </summary>
    public string GeraeteartAusRueckkuehlung { get; set; } = Resource.KM_GERAETEART_AUS_RUECKKUEHLUNG;
    /// <summary>In der Folge von <see cref="WindowsFormsApplication1.KaelteKatalogfelderSchema.GERAETEARTEN"/>.</summary>
    public IReadOnlyList<string> Geraetearten { get; set; } = [
        Resource.KM_GERAETEART_KWS_LUFT,
        Resource.KM_GERAETEART_KWS_WASSER,
        Resource.KM_GERAETEART_KWS_FREIKUEHLUNG,
        Resource.KM_GERAETEART_SPLIT,
        Resource.KM_GERAETEART_MULTISPLIT,
        Resource.KM_GERAETEART_VRF,
        Resource.KM_GERAETEART_ABSORPTION];
    /// <summary>
    /// SaisonArten: index 0 SEER and index 1 the seasonal efficiency variant; the "none" text is
    /// kept separate.
    /// </summary>
    public string SaisonArtKeine { get; set; } = Resource.KM_SAISON_ART_KEINE;
    public IReadOnlyList<string> SaisonArten { get; set; } = [
        Resource.KM_SAISON_SEER,
        Resource.KM_SAISON_ETA_S_C];
    /// <summary>
    /// TeillastWege: index 0 linear and index 1 curve; the existing-data text stays outside the
    /// list.
    /// </summary>
    public string TeillastWegBestand { get; set; } = Resource.KM_TEILLAST_WEG_BESTAND;
    public IReadOnlyList<string> TeillastWege { get; set; } = [
        Resource.KM_TEILLAST_WEG_LINEAR,
        Resource.KM_TEILLAST_WEG_KURVE];
    /// <summary>
    /// Verdichterregelungen: index 0 on/off, 1 stages and 2 speed.
    /// </summary>
    public string RegelungKeine { get; set; } = Resource.KM_REGELUNG_KEINE;
    public IReadOnlyList<string> Verdichterregelungen { get; set; } = [
        Resource.KM_REGELUNG_EIN_AUS,
        Resource.KM_REGELUNG_STUFEN,
        Resource.KM_REGELUNG_DREHZAHL];
    /// <summary>
    /// Randwege has two entries, index 0 boundary value and index 1 quality grade, and no separate
    /// "none" text.
    /// </summary>
    public IReadOnlyList<string> Randwege { get; set; } = [
        Resource.KM_RANDWEG_RANDWERT,
        Resource.KM_RANDWEG_GUETEGRAD];
    /// <summary>
    /// The note shown when part load is locked for sorption machines.
    /// </summary>
    public string TeillastSorptionGesperrt { get; set; } = Resource.KM_TEILLAST_SORPTION_GESPERRT;
    /// <summary>
    /// The tooltip texts follow; only Lesezeile carries placeholders.
    /// </summary>
    public string VerweisMindestteillast { get; set; } = Resource.KM_TT_VERWEIS_MINDESTTEILLAST;
    /// <summary>Drei Platzhalter: die Teillastwerte bei 25, 50 und 75 %.</summary>
    public string Lesezeile { get; set; } = Resource.KM_TT_LESEZEILE;

    /// <summary>
    /// The refrigerant texts follow; several carry placeholders as marked.
    /// </summary>
    public string KaeltemittelKeins { get; set; } = Resource.KM_KMT_KEINS;
    public string KaeltemittelInfo { get; set; } = Resource.KM_KMT_GWP_UEBERNEHMEN_TIP;
    /// <summary>Ein Platzhalter: der nicht zugeordnete Kältemittelcode.</summary>
    public string KaeltemittelNichtZugeordnet { get; set; } = Resource.KM_KMT_NICHT_ZUGEORDNET;
    /// <summary>
    /// A fixed text without placeholders, unlike the "not assigned" message above it.
    /// </summary>
    public string KaeltemittelOhneZuordnung { get; set; } = Resource.KM_KMT_OHNE_ZUORDNUNG;
    /// <summary>Ein Platzhalter: der GWP aus der Kältemitteltabelle.</summary>
    public string GwpAusTabelle { get; set; } = Resource.KM_KMT_GWP_TABELLE;
    /// <summary>Ein Platzhalter: der GWP aus dem Gerätesatz.</summary>
    public string GwpAusGeraet { get; set; } = Resource.KM_KMT_GWP_GERAET;
    /// <summary>Zwei Platzhalter: GWP des Geräts und GWP der Tabelle.</summary>
    public string GwpAbweichung { get; set; } = Resource.KM_KMT_GWP_ABWEICHUNG;

    /// <summary>
    /// The tab and column texts of the characteristic curve view follow.
    /// </summary>
    public string ReiterEer { get; set; } = Resource.KM_KL_REITER_EER;
    public string ReiterLeistung { get; set; } = Resource.KM_KL_REITER_LEISTUNG;
    public string SpalteEer { get; set; } = Resource.KM_SP_EER;
    public string KennlinienbildBezeichnung { get; set; } = Resource.KM_KL_BEZEICHNUNG;
    /// <summary>Ein Platzhalter: die Zahl der Kennlinienpunkte.</summary>
    public string KennlinieAnzahl { get; set; } = Resource.KM_KENNLINIE_ANZAHL;
    /// <summary>
    /// Fixed texts for the part-load picture and for the empty and raster views.
    /// </summary>
    public string BildTeillast { get; set; } = Resource.KM_BILD_TEILLAST;
    public string KennlinieLeer { get; set; } = Resource.KM_KENNLINIE_LEER;
    public string KennlinieRaster { get; set; } = Resource.KM_KENNLINIE_RASTER;
    /// <summary>Ein Platzhalter: die laufende Nummer des Kennlinienpunkts.</summary>
    public string Punkt { get; set; } = Resource.KM_KENNLINIE_PUNKT;
    /// <summary>
    /// Button texts for adding and removing a curve point.
    /// </summary>
    public string PunktNeu { get; set; } = Resource.KM_KENNLINIE_NEU;
    public string PunktEntfernen { get; set; } = Resource.KM_KENNLINIE_ENTFERNEN;
    /// <summary>
    /// Column headers of the curve table.
    /// </summary>
    public string SpalteKaltwassertemperatur { get; set; } = Resource.KM_SP_KALTWASSERTEMPERATUR;
    public string SpalteRueckkuehltemperatur { get; set; } = Resource.KM_SP_RUECKKUEHLTEMPERATUR;
    public string SpalteAussenlufttemperatur { get; set; } = Resource.KM_SP_AUSSENLUFTTEMPERATUR;
    public string SpalteKaelteleistung { get; set; } = Resource.KM_SP_KAELTELEISTUNG;

    /// <summary>
    /// The type map selection texts follow.
    /// </summary>
    public string TypkennfeldWaehlen { get; set; } = Resource.KM_TYPKENNFELD_WAEHLEN;
    public string TypkennfeldVorschau { get; set; } = Resource.KM_TK_VORSCHAU;
    public string TypkennfeldBild { get; set; } = Resource.KM_TK_KENNFELDBILD;
    public string TypkennfeldStuetzstellen { get; set; } = Resource.KM_TK_STUETZSTELLEN;

    /// <summary>
    /// The texts of the query panel follow; only AuskunftPunkt carries a placeholder.
    /// </summary>
    public string AuskunftHinweis { get; set; } = Resource.KM_AUSK_HINWEIS;
    public string AuskunftAussen { get; set; } = Resource.KM_AUSK_AUSSEN;
    public string AuskunftLastgrad { get; set; } = Resource.KM_AUSK_LASTGRAD;
    public string AuskunftRechnen { get; set; } = Resource.KM_AUSK_RECHNEN;
    /// <summary>Ein Platzhalter: der Name des Betriebspunkts.</summary>
    public string AuskunftPunkt { get; set; } = Resource.KM_AUSK_PUNKT;
    /// <summary>
    /// Column headers of the query result.
    /// </summary>
    public string AuskunftRueckkuehl { get; set; } = Resource.KM_AUSK_SP_RUECKKUEHL;
    public string AuskunftKaelte { get; set; } = Resource.KM_AUSK_SP_KAELTE;
    public string AuskunftLastgradMaschine { get; set; } = Resource.KM_AUSK_SP_LASTGRAD_MASCHINE;
    public string AuskunftLeistungsaufnahme { get; set; } = Resource.KM_AUSK_SP_LEISTUNGSAUFNAHME;
    /// <summary>
    /// Texts for the cycling and boundary notes of the query.
    /// </summary>
    public string AuskunftTakt { get; set; } = Resource.KM_AUSK_TAKT;
    public string AuskunftRand { get; set; } = Resource.KM_AUSK_RAND;

    /// <summary>
    /// Each catalogue text instance creates its own nested text objects. The chiller view reads its
    /// R744 and sorption lists from separate static instances instead.
    /// </summary>
    public KaeltemaschineFreikuehlungTexte Freikuehlung { get; set; } = new();
    public KaeltemaschineR744Texte R744 { get; set; } = new();
    public KaeltemaschineSorptionTexte Sorption { get; set; } = new();
}
