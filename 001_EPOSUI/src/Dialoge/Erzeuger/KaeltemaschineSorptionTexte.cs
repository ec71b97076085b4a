/*
 * Holds every caption, choice list and hint of the sorption chiller dialog as settable properties.
 * Each default is read from the generated resource class by a property initializer when an
 * instance is created. The texts therefore follow the resource culture in effect at that moment,
 * and an existing instance does not change if the culture switches later. Choice lists are plain
 * IReadOnlyList<string> values whose entries keep the order written here. Single options such as
 * TraegerKeiner, Unbegrenzt or Immer stay separate strings outside those lists. The unit strings
 * at the end are the only fixed literals.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Anzeigetexte des Dialogs für Sorptionskältemaschinen, in Gruppen
/// (Allgemeines, Technik, Antrieb, Die Wärme, Abwärmequellen, Einheiten).
/// Die Vorbesetzung stammt aus den Ressourcen; jeder Text lässt sich ersetzen.
/// </summary>
public sealed class KaeltemaschineSorptionTexte
{
    #region Allgemeines
    /// <summary>
    /// Gruppe is read once in its initializer, so assigning it later replaces the text of this
    /// instance only, and other instances keep the resource value.
    /// </summary>
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GRUPPE;
    public string LabelBauart { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART;
    /// <summary>
    /// Five entries by default, in the order listed; the property accepts any list, so a
    /// replacement is not held to five entries.
    /// </summary>
    public IReadOnlyList<string> Bauarten { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART_LIBR_EINSTUFIG,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART_LIBR_ZWEISTUFIG,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART_NH3_WASSER,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART_ADSORPTION_SILIKAGEL,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BAUART_ADSORPTION_ZEOLITH
    ];
    public string LabelMedium { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_MEDIUM;
    /// <summary>
    /// Four default entries; IReadOnlyList exposes no Add or Remove, so changing the choices means
    /// assigning a whole new list.
    /// </summary>
    public IReadOnlyList<string> Medien { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_MEDIUM_HEIZWASSER,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_MEDIUM_DAMPF,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_MEDIUM_ABGAS,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_MEDIUM_DIREKT
    ];
    public string LabelZeta { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ZETA;
    #endregion

    #region Technik
    /// <summary>
    /// Each nominal-point label is followed by its ...Spreizung counterpart, but they are
    /// independent properties, so overriding one leaves its partner unchanged.
    /// </summary>
    public string LabelNennAntrieb { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_ANTRIEB;
    public string LabelNennAntriebSpreizung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_ANTRIEB_SPREIZUNG;
    public string LabelNennKuehlwasser { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_KUEHLWASSER;
    public string LabelNennKuehlwasserSpreizung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_KUEHLWASSER_SPREIZUNG;
    public string LabelNennKaltwasser { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_KALTWASSER;
    public string LabelNennKaltwasserSpreizung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENN_KALTWASSER_SPREIZUNG;
    /// <summary>
    /// The Min and Max labels of each quantity are separate entries, so either can be reworded
    /// without the other.
    /// </summary>
    public string LabelAntriebMin { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ANTRIEB_MIN;
    public string LabelAntriebMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ANTRIEB_MAX;
    public string LabelKuehlwasserMin { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_KUEHLWASSER_MIN;
    public string LabelKuehlwasserMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_KUEHLWASSER_MAX;
    public string LabelHilfsstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HILFSSTROM;
    public string LabelAnfahrverlust { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ANFAHRVERLUST;
    public string LabelMindestlaufzeit { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_MINDESTLAUFZEIT;
    public string LabelHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HERKUNFT;
    /// <summary>
    /// The list is built in the initializer, so each instance owns its own default list, and
    /// swapping it on one instance leaves the others untouched.
    /// </summary>
    public IReadOnlyList<string> Herkuenfte { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_HERKUNFT_TYPKENNFELD,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_HERKUNFT_DATENBLATT,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_HERKUNFT_TABELLE,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_HERKUNFT_KURVEN
    ];
    /// <summary>
    /// Punkte and the Spalte... captions below are independent strings; none is derived from
    /// another, so a changed column header must be set on its own property.
    /// </summary>
    public string Punkte { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUNKTE;
    public string SpalteAntrieb { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_ANTRIEB;
    public string SpalteKuehlwasser { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_KUEHLWASSER;
    public string SpalteKaltwasser { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_KALTWASSER;
    public string SpalteKaelte { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_KAELTE;
    public string SpalteAntriebswaerme { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_ANTRIEBSWAERME;
    /// <summary>
    /// Punkt, PunktNeu, PunktEntfernen and PunkteLeer are ordinary texts, and this class holds no
    /// logic about when any of them is shown.
    /// </summary>
    public string Punkt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUNKT;
    public string PunktNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUNKT_NEU;
    public string PunktEntfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUNKT_ENTFERNEN;
    public string PunkteLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUNKTE_LEER;
    public string Guete { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GUETE;
    public string Parameter { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PARAMETER;
    public string AdsorptionZaehler { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ADSORPTION_ZAEHLER;
    public string Erfassen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ERFASSEN;
    public string Entfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ENTFERNEN;
    public string OhneDaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_OHNE_DATEN;
    public string HinweisEer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_EER;
    /// <summary>
    /// Unlike its neighbours, this default comes from an SOK_MSG_ entry rather than an SOK_UI_ one,
    /// and it is the only such entry in the class.
    /// </summary>
    public string NichtFreigegeben { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_MSG_BAUART_NICHT_FREIGEGEBEN;
    public string LabelBrenner { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_BRENNER;
    public string GueNenn { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GUE_NENN;
    public string GueOhneZeta { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GUE_OHNE_ZETA;
    public string LabelGueEingabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GUE_EINGABE;
    public string AusGue { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_AUS_GUE;
    public string HinweisZweistufig { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_ZWEISTUFIG;
    public string SpalteSole { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_SP_SOLE;
    public string Nh3Zaehler { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NH3_ZAEHLER;
    public string Nh3OhneTypkennfeld { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NH3_OHNE_TYPKENNFELD;
    public string Nh3Bindung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NH3_BINDUNG;
    #endregion

    #region Antrieb
    /// <summary>
    /// GruppeAntrieb opens the Antrieb texts; WegWaehlen below is a separate string and is not one
    /// of the two entries in Wege.
    /// </summary>
    public string GruppeAntrieb { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GRUPPE_ANTRIEB;
    public string LabelWeg { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_WEG;
    public string WegWaehlen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_WEG_WAEHLEN;
    public IReadOnlyList<string> Wege { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_WEG_EXTERN,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_WEG_GEKOPPELT
    ];
    /// <summary>
    /// TraegerKeiner stays outside every list in this class, so a caller that offers it as a choice
    /// has to combine it with its own entries.
    /// </summary>
    public string LabelTraeger { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_TRAEGER;
    public string TraegerKeiner { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_TRAEGER_KEINER;
    public string LabelLeistungMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_LEISTUNG_MAX;
    public string Unbegrenzt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_UNBEGRENZT;
    public string LabelVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_VORLAUF;
    public string Nennpunkt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_NENNPUNKT;
    public string LabelFuehrung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_FUEHRUNG;
    /// <summary>
    /// Fuehrungen holds two entries by default, in the order written.
    /// </summary>
    public IReadOnlyList<string> Fuehrungen { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_FUEHRUNG_KAELTE,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_FUEHRUNG_WAERME
    ];
    public string LabelFreigabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_FREIGABE;
    public string Immer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_IMMER;
    public string LabelBindung { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_BINDUNG;
    /// <summary>
    /// BindungBeide is kept apart from the two-entry Bindungen list and is not appended to it here.
    /// </summary>
    public string BindungBeide { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_BINDUNG_BEIDE;
    public IReadOnlyList<string> Bindungen { get; set; } = [
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BINDUNG_RAUM,
        WindowsFormsApplication1.MyResource.Resource.SOK_UI_BINDUNG_PROZESS
    ];
    #endregion
    #region Die Wärme
    /// <summary>
    /// Quellen and Quelle are two independent captions; nothing here builds one from the other.
    /// </summary>
    public string Quellen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLEN;
    public string Quelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLE;
    public string QuelleHinzu { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLE_HINZU;
    public string QuelleEntfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLE_ENTFERNEN;
    public string QuellenLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLEN_LEER;
    public string HinweisQuellen { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_QUELLEN;
    /// <summary>
    /// HinweisKessel reads an SOK_HINWEIS_ entry, the only resource key with that prefix in this
    /// class.
    /// </summary>
    public string HinweisKessel { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_HINWEIS_ANTRIEB_KESSEL;
    public string HinweisMitnahme { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_MITNAHME;
    /// <summary>
    /// GruppePuffer opens a second group inside this region; regions only arrange the source and
    /// have no effect at run time.
    /// </summary>
    public string GruppePuffer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GRUPPE_PUFFER;
    public string LabelPuffer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUFFER;
    public string PufferKeiner { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUFFER_KEINER;
    public string LabelLader { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUFFER_LADER;
    public string LaderLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PUFFER_LADER_LEER;
    public string HinweisPuffer { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_PUFFER;
    #endregion

    #region Abwärmequellen
    /// <summary>
    /// ProfilKeinesKw and ProfilKeinesTemp are separate texts for the two profile kinds, alongside
    /// the separate TitelProfilKw and TitelProfilTemp titles.
    /// </summary>
    public string GruppeAbwaerme { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GRUPPE_ABWAERME;
    public string LabelAbwaermeProfil { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_ABWAERME_PROFIL;
    public string LabelTemperaturProfil { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_TEMPERATUR_PROFIL;
    public string ProfilKeinesKw { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PROFIL_KEINES_KW;
    public string ProfilKeinesTemp { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PROFIL_KEINES_TEMP;
    public string ProfilNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PROFIL_NEU;
    public string ProfilBearbeiten { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_PROFIL_BEARBEITEN;
    public string HinweisAbwaerme { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_ABWAERME;
    public string TitelProfilKw { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLPROFIL_KW_TITEL;
    public string TitelProfilTemp { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_QUELLPROFIL_TEMP_TITEL;
    public string GiltNichtDirekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_GILT_NICHT_DIREKT;
    public string HinweisDirektAntrieb { get; set; } = WindowsFormsApplication1.MyResource.Resource.SOK_UI_HINWEIS_DIREKT_ANTRIEB;
    #endregion

    #region Einheiten
    /// <summary>
    /// The unit strings are literals, not resource entries, so they stay the same in every culture
    /// and no translation affects them.
    /// </summary>
    public string EinheitGradC { get; set; } = "°C";
    public string EinheitK { get; set; } = "K";
    public string EinheitKw { get; set; } = "kW";
    public string EinheitKwh { get; set; } = "kWh";
    /// <summary>
    /// No constructor sets any value, so a new text needs its own initialized property like these
    /// to get a default.
    /// </summary>
    public string EinheitMin { get; set; } = "min";
    #endregion
}
