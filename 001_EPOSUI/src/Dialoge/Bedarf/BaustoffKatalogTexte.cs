/*
 * Every property here is filled by its own initializer, so each text is fetched from the resource
 * class exactly once, when the instance is constructed. A later switch of the resource culture
 * leaves an existing instance unchanged, and a new instance must be created to get other texts.
 * The class holds no logic beyond these stored strings.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von BaustoffKatalog; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class BaustoffKatalogTexte
{
    /// <summary>
    /// Assigning a property replaces the text only in this instance. The resource entry and every
    /// other instance keep their values.
    /// </summary>
    public string KnopfLoeschen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_BTN_LOESCHEN;
    public string LoeschenVerwendet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_AW_LOESCHEN_VERWENDET;
    public string FrageLoeschen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_FRAGE_LOESCHEN;
    public string LoeschenBleibenVerwendet { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LOESCHEN_BLEIBEN_VERWENDET;
    public string Fehler { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_MSG_FEHLER;
    public string Geloescht { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_MSG_GELOESCHT;
    public string NameBelegt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_MSG_NAME_BELEGT;
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_TITEL;
    public string LeerKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LEER;
    public string SchalterNeutral { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_SCHALTER_NEUTRAL;
    /// <summary>
    /// From here on the keys do not always match the property names, and they use other prefixes
    /// such as ADM_, ALLG_, BKAT_ and BAUSTOFF_. To trace where a text comes from, follow the key
    /// and not the property name.
    /// </summary>
    public string GruppeKenndaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SB_KENNDATEN;
    public string GruppeHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SB_HERKUNFT;
    public string SpeichernGesperrt { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SPEICHERN_GESPERRT;
    public string KnopfSpeichern { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_SPEICHERN;
    public string KnopfVerwerfen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_VERWERFEN;
    public string KnopfNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_NEU;
    public string KnopfBeenden { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_BEENDEN;
    public string TitelNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_TITEL_NEU;
    /// <summary>
    /// Ok and Abbrechen read the same ALLG_ keys as the properties of the same name in
    /// BaustoffzuordnungenTexte. Each class stores its own copy, so an override in one does not
    /// reach the other.
    /// </summary>
    public string Ok { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;
    public string KnopfDuplizieren { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_BTN_DUPLIZIEREN;
    public string LabelBezeichner { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_BEZEICHNER;
    /// <summary>
    /// NameLeer is the only key here with the BAUSTOFF_ prefix. Renaming or removing any referenced
    /// resource member stops this class from compiling.
    /// </summary>
    public string NameLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.BAUSTOFF_MSG_NAME_LEER;
    public string Ja { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_JA;
    public string Nein { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_NEIN;
    public string LabelGruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_GRUPPE;
    public string GruppeKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_GRUPPE_KEINE;
    public string LabelKlasse { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_LBL_KLASSE;
    public string KlasseKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_KLASSE_KEINE;
    public string LabelHersteller { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_HERSTELLER;
    public string Herstellerneutral { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_NEUTRAL;
    /// <summary>
    /// Labels and units come in pairs, such as LabelLambda with EinheitLambda. Each half can be
    /// overridden on its own, and changing one does not adjust its partner.
    /// </summary>
    public string LabelLambda { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_LAMBDA;
    public string EinheitLambda { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_EINHEIT_LAMBDA;
    public string LabelRho { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_RHO;
    public string EinheitRho { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_EINHEIT_RHO;
    public string LabelCp { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_CP;
    public string EinheitCp { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_EINHEIT_CP;
    public string LabelQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_QUELLE;
    public string ImportQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_IMPORT_QUELLE;
    public string GruppeFreiEintrag { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_GRUPPE_FREI_EINTRAG;
    public string MarkeImport { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKAT_HERKUNFT_IMPORT;
    public string LabelHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_HERKUNFT;
    public string LabelQuellkennung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_QUELLKENNUNG;
    public string LabelVerwendung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_LBL_VERWENDUNG;
    /// <summary>
    /// Verwendung and VerwendungKeine are separate texts. This class only stores both and never
    /// chooses between them.
    /// </summary>
    public string Verwendung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_VERWENDUNG;
    public string VerwendungKeine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_VERWENDUNG_KEINE;
    public string Angelegt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BST_MSG_ANGELEGT;
}
