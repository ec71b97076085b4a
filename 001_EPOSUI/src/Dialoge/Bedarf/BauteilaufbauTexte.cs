/*
 * Holds every display text of the component-construction catalogue mask as a settable string
 * property, including labels, buttons, messages and group headings. Each property initializer
 * reads a generated resource property when an instance is created. After that the value is an
 * ordinary string that a caller may overwrite, and nothing reloads it. The nested Schichten object
 * is created the same way, by its own initializers, and carries the layer-table texts. Only
 * MeldungZahlUngueltig is a literal rather than a resource.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von Bauteilaufbau; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class BauteilaufbauTexte
{
    /// <summary>
    /// Each initializer names a generated resource property directly, so removing or renaming its
    /// key in the resources stops this class from compiling instead of failing at run time. The
    /// keys mix prefixes: BKAT, ADM and ALLG keys and one BAUTEIL key sit beside the BTA keys.
    /// </summary>
    public string Ungeeignet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_UNGEEIGNET;
    public string Geeignet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_GEEIGNET;
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_TITEL;
    public string SchichtenZahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SCHICHTEN_ZAHL;
    public string SchichtenEins { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_SCHICHTEN_EINS;
    public string MarkeImport { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_HERKUNFT_IMPORT;
    public string EinheitU { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_U;
    public string KennzahlU { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_KZ_U;
    public string KennzahlR { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_KZ_R;
    public string EinheitR { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_R;
    public string EinheitKapazitaet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_EINHEIT_KAPAZITAET;
    public string KennzahlC { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_KZ_C;
    public string LabelBezeichner { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_BEZEICHNER;
    public string LabelBauteilart { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_BAUTEILART;
    public string LabelGruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_LBL_GRUPPE;
    public string LabelKlasse { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_LBL_KLASSE;
    public string LabelQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_QUELLE;
    public string LabelBeschreibung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_BESCHREIBUNG;
    public string LabelEignung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_LBL_EIGNUNG;
    public string LabelHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_HERKUNFT;
    public string LabelQuellkennung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_QUELLKENNUNG;
    /// <summary>
    /// The initializers run once per instance, so a text reflects the resource lookup at
    /// construction. A later change of the UI culture does not update an instance that already
    /// exists.
    /// </summary>
    public string SpeichernGesperrt { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SPEICHERN_GESPERRT;
    public string Fehler { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_MSG_FEHLER;
    /// <summary>
    /// This is the only literal text in the class, so it stays German whatever the resource culture
    /// is. Its {0} placeholder needs one argument when the text is passed to string.Format;
    /// formatting it with no argument throws FormatException.
    /// </summary>
    public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";
    public string Angelegt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_MSG_ANGELEGT;
    public string KnopfDuplizieren { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_DUPLIZIEREN;
    public string KnopfLoeschen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_BTN_LOESCHEN;
    public string FrageLoeschen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_FRAGE_LOESCHEN;
    public string Geloescht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_MSG_GELOESCHT;
    public string NameBelegt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_MSG_NAME_BELEGT;
    /// <summary>
    /// LeerKatalog reads the same key, BTA_LEER, as BauteilschichtenTexte.Leer. The two start equal
    /// but are separate strings, so overwriting one leaves the other unchanged.
    /// </summary>
    public string LeerKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LEER;
    public string SchalterNurGeeignete { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_SCHALTER_NUR_GEEIGNETE;
    public string KnopfSpeichern { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_SPEICHERN;
    public string KnopfVerwerfen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_VERWERFEN;
    public string KnopfNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_NEU;
    public string KnopfBeenden { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_BEENDEN;
    public string TitelNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_TITEL_NEU;
    /// <summary>Die Texte der Schichtenfelder.</summary>
    public BauteilschichtenTexte Schichten { get; set; } = new();
    /// <summary>
    /// Ok, Abbrechen, Ja and Nein read ALLG keys. The Schichten object declared just above is
    /// replaced as a whole by its setter, which swaps all layer texts at once.
    /// </summary>
    public string Ok { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;
    public string NameLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.BAUTEIL_MSG_AUFBAU_NAME_LEER;
    public string Ja { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_JA;
    public string Nein { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_NEIN;
    /// <summary>
    /// GruppeKenndaten and GruppeHerkunft read ADM keys, while the Fenster, Schichten and Strahlung
    /// headings read BTA keys.
    /// </summary>
    public string GruppeKenndaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SB_KENNDATEN;
    public string GruppeFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_GRUPPE_FENSTER;
    public string GruppeSchichten { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_GRP_SCHICHTEN;
    public string GruppeStrahlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_GRUPPE_STRAHLUNG;
    public string GruppeHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SB_HERKUNFT;
    public string GruppeKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_GRUPPE_KEINE;
    public string KlasseKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_KLASSE_KEINE;
    public string ImportQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_IMPORT_QUELLE;
    public string LabelUg { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_UG;
    public string LabelGWert { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_GWERT;
    public string BauteilartJede { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_ART_JEDE;
    public string LabelRahmenanteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_RAHMENANTEIL;
    public string LabelUf { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_UF;
    public string LabelPsiGlasrand { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_PSI_GLASRAND;
    public string FensterHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_FENSTER_HINWEIS;
    public string PlatzhalterStrahlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_PLATZHALTER_STRAHLUNG;
    public string LabelAbsorption { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_ABSORPTION;
    public string LabelEmission { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_LBL_EMISSION;
    /// <summary>
    /// As with every property here, the setter replaces the text for this instance only; other
    /// instances keep the values they read from the resources.
    /// </summary>
    public string StrahlungHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTA_STRAHLUNG_HINWEIS;
}
