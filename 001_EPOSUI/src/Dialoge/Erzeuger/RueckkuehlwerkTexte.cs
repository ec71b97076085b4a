/*
 * Holds every caption, group heading, label, unit, button and message text of the cooling-tower
 * dialog as a settable string. Each property is filled by its initializer when an instance is
 * constructed, so the values are whatever the resource class returns at that moment. A caller can
 * overwrite any property afterwards, which replaces that text for this one instance only. No
 * method reads these strings here; the class only carries them.
 */
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Texte je Sprache, vorbelegt aus den Ressourcen.
/// </summary>
public sealed class RueckkuehlwerkTexte
{
    /// <summary>
    /// Initializers run on every construction, so a new instance reflects the resource lookup
    /// current at that time, while an existing instance keeps its texts until they are set.
    /// </summary>
    public string Titel { get; set; } = MyResource.RKW_TITEL;

    public string LeerKatalog { get; set; } = MyResource.RKW_LEER;

    public string GruppeNennpunkt { get; set; } = MyResource.RKW_GRUPPE_NENNPUNKT;

    public string GruppeAnnaeherung { get; set; } = MyResource.RKW_GRUPPE_ANNAEHERUNG;

    public string GruppeVentilator { get; set; } = MyResource.RKW_GRUPPE_VENTILATOR;

    public string GruppeWasser { get; set; } = MyResource.RKW_GRUPPE_WASSER;

    public string GruppeFreikuehlung { get; set; } = MyResource.RKW_GRUPPE_FREIKUEHLUNG;

    /// <summary>
    /// Unlike the other group headings, this one reads an ADM_ key rather than an RKW_ key.
    /// </summary>
    public string GruppeHerkunft { get; set; } = MyResource.ADM_SB_HERKUNFT;

    public string LabelBezeichner { get; set; } = MyResource.RKW_LBL_BEZEICHNER;

    public string LabelBeschreibung { get; set; } = MyResource.RKW_LBL_BESCHREIBUNG;

    public string LabelBauart { get; set; } = MyResource.RKW_LBL_BAUART;

    public string LabelNennleistung { get; set; } = MyResource.RKW_LBL_NENNLEISTUNG;

    public string LabelAnnaeherungNenn { get; set; } = MyResource.RKW_LBL_ANNAEHERUNG_NENN;

    public string LabelAnnaeherungWeg { get; set; } = MyResource.RKW_LBL_ANNAEHERUNG_WEG;

    public string LabelVentilatorNenn { get; set; } = MyResource.RKW_LBL_VENTILATOR_NENN;

    public string LabelVentilatorRegelung { get; set; } = MyResource.RKW_LBL_VENTILATOR_REGELUNG;

    public string LabelVentilatorStufen { get; set; } = MyResource.RKW_LBL_VENTILATOR_STUFEN;

    /// <summary>
    /// The initializer is wrapped onto the next line only for length; it works like the one-line
    /// initializers around it.
    /// </summary>
    public string LabelVentilatorDrehzahlMin { get; set; } =
        MyResource.RKW_LBL_VENTILATOR_DREHZAHL_MIN;

    public string LabelBefeuchtungWirkungsgrad { get; set; } =
        MyResource.RKW_LBL_BEFEUCHTUNG_WIRKUNGSGRAD;

    public string LabelBefeuchtungAb { get; set; } = MyResource.RKW_LBL_BEFEUCHTUNG_AB;

    public string LabelVerdunstungFaktor { get; set; } = MyResource.RKW_LBL_VERDUNSTUNG_FAKTOR;

    public string LabelEindickung { get; set; } = MyResource.RKW_LBL_EINDICKUNG;

    public string LabelDriftAnteil { get; set; } = MyResource.RKW_LBL_DRIFT_ANTEIL;

    public string LabelFreikuehlungSchaltung { get; set; } =
        MyResource.RKW_LBL_FREIKUEHLUNG_SCHALTUNG;

    public string LabelModulkosten { get; set; } = MyResource.RKW_LBL_MODULKOSTEN;

    public string LabelVerwendung { get; set; } = MyResource.RKW_LBL_VERWENDUNG;

    /// <summary>
    /// Verwendung and VerwendungKeine are two separate texts, read from different keys, beside the
    /// label LabelVerwendung.
    /// </summary>
    public string Verwendung { get; set; } = MyResource.RKW_VERWENDUNG;

    public string VerwendungKeine { get; set; } = MyResource.RKW_VERWENDUNG_KEINE;

    public string Vorgabe { get; set; } = MyResource.RKW_VORGABE;

    public string VorgabeVentilator { get; set; } = MyResource.RKW_VORGABE_VENTILATOR;

    public string HinweisBimschv { get; set; } = MyResource.RKW_HINWEIS_BIMSCHV;

    public string HinweisKosten { get; set; } = MyResource.RKW_HINWEIS_KOSTEN;

    /// <summary>
    /// The four unit texts are fixed literals, not resource lookups, so they stay the same whatever
    /// the resources return unless a caller sets them.
    /// </summary>
    public string EinheitKw { get; set; } = "kW";

    public string EinheitK { get; set; } = "K";

    public string EinheitGradC { get; set; } = "°C";

    public string EinheitEuro { get; set; } = "€";

    /// <summary>
    /// Most button captions come from ADM_ keys; KnopfLoeschen below reads a BST_ key instead.
    /// </summary>
    public string KnopfSpeichern { get; set; } = MyResource.ADM_BTN_SPEICHERN;

    public string KnopfVerwerfen { get; set; } = MyResource.ADM_BTN_VERWERFEN;

    public string KnopfNeu { get; set; } = MyResource.ADM_BTN_NEU;

    public string KnopfBeenden { get; set; } = MyResource.ADM_BTN_BEENDEN;

    public string KnopfDuplizieren { get; set; } = MyResource.ADM_BTN_DUPLIZIEREN;

    public string KnopfLoeschen { get; set; } = MyResource.BST_BTN_LOESCHEN;

    // ----------------------------------------------------------------
    //  Bestätigen, Anlegen und Löschen

    public string Ok { get; set; } = MyResource.ALLG_BTN_OK;

    /// <summary>
    /// Ok, Abbrechen, Ja and Nein read ALLG_ keys rather than RKW_ keys.
    /// </summary>
    public string Abbrechen { get; set; } = MyResource.ALLG_BTN_ABBRECHEN;

    public string Ja { get; set; } = MyResource.ALLG_BTN_JA;

    public string Nein { get; set; } = MyResource.ALLG_BTN_NEIN;

    public string TitelNeu { get; set; } = MyResource.RKW_TITEL_NEU;

    public string FrageLoeschen { get; set; } = MyResource.RKW_FRAGE_LOESCHEN;

    /// <summary>
    /// There are two separate texts for deleting where use is involved, LoeschenVerwendet and
    /// LoeschenBleibenVerwendet, each with its own key.
    /// </summary>
    public string LoeschenVerwendet { get; set; } = MyResource.RKW_AW_LOESCHEN_VERWENDET;

    public string LoeschenBleibenVerwendet { get; set; } = MyResource.RKW_LOESCHEN_BLEIBEN_VERWENDET;

    public string Angelegt { get; set; } = MyResource.RKW_MSG_ANGELEGT;

    public string Geloescht { get; set; } = MyResource.RKW_MSG_GELOESCHT;

    public string Fehler { get; set; } = MyResource.RKW_MSG_FEHLER;

    /// <summary>
    /// SpeichernGesperrt reads an ADM_ key, unlike the surrounding RKW_ message texts.
    /// </summary>
    public string SpeichernGesperrt { get; set; } = MyResource.ADM_SPEICHERN_GESPERRT;

    /// <summary>
    /// NameBelegt and NameLeer are two separate name messages, one for a taken name and one for an
    /// empty name.
    /// </summary>
    public string NameBelegt { get; set; } = MyResource.RKW_MSG_NAME_BELEGT;

    public string NameLeer { get; set; } = MyResource.RKW_MSG_NAME_LEER;

    public string KnopfVorlage { get; set; } = MyResource.RKW_KNOPF_VORLAGE;

    public string KnopfImport { get; set; } = MyResource.RKW_KNOPF_IMPORT;

    public string TitelImport { get; set; } = MyResource.RKW_TITEL_IMPORT;

    /// <summary>
    /// ImportVorschau and ImportOhneMeldung read RKW_CSV_ keys, while the import button and title
    /// read RKW_KNOPF_ and RKW_TITEL_ keys.
    /// </summary>
    public string ImportVorschau { get; set; } = MyResource.RKW_CSV_VORSCHAU;

    public string ImportOhneMeldung { get; set; } = MyResource.RKW_CSV_KEINE_MELDUNG;

    public string KnopfUebernehmen { get; set; } = MyResource.RKW_KNOPF_UEBERNEHMEN;
}
