/*
 * Holds the user-visible strings as settable properties. Each property starts with a value from
 * the generated resource class, and that value is read once when an instance is constructed. A
 * caller can overwrite any single text afterwards without touching the others. The class only
 * stores strings: it does no formatting, validation or lookup of its own, so reading the texts
 * back returns exactly what was last assigned.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// The texts of the construction work area.
/// </summary>
public sealed class ArbeitsflaecheTexte
{
    /// <summary>Window title.</summary>
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_TITEL;
    /// <summary>Window banner.</summary>
    public string Kopf { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_KOPF;
    /// <summary>
    /// Stufen, Tabelle and NurUnvollstaendig have no summary. Like every property here, each gets
    /// its own copy of the resource value when the instance is created, so a later assignment
    /// changes only this instance.
    /// </summary>
    public string Stufen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_STUFEN;
    public string Tabelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_TABELLE;
    public string NurUnvollstaendig { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_NUR_UNVOLLSTAENDIG;
    /// <summary>Column header 'Type'.</summary>
    public string SpalteArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_ART;
    /// <summary>Column header 'Count'.</summary>
    public string SpalteAnzahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_ANZAHL;
    /// <summary>Column header 'Area'.</summary>
    public string SpalteFlaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_FLAECHE;
    /// <summary>Column header 'UStruct'.</summary>
    public string SpalteUAufbau { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_UAUFBAU;
    /// <summary>Column header 'UFile'.</summary>
    public string SpalteUDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_UDATEI;
    /// <summary>Column header 'Stage'.</summary>
    public string SpalteStufe { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_STUFE;
    /// <summary>Short column header 'Count'.</summary>
    public string SpalteAnzahlKurz { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_ANZAHL_KURZ;
    /// <summary>Short column header 'Area'.</summary>
    public string SpalteFlaecheKurz { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_FLAECHE_KURZ;
    /// <summary>Short column header 'UStruct'.</summary>
    public string SpalteUAufbauKurz { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_UAUFBAU_KURZ;
    /// <summary>Short column header 'UFile'.</summary>
    public string SpalteUDateiKurz { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_UDATEI_KURZ;
    /// <summary>
    /// OhneAufbau, ZeileZuordnen and VonHand keep the AFB_ key prefix used by the texts above.
    /// Replacing one leaves the rest at their resource defaults.
    /// </summary>
    public string OhneAufbau { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_OHNE_AUFBAU;
    public string ZeileZuordnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ZEILE_ZUORDNEN;
    public string VonHand { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_VON_HAND;
    /// <summary>
    /// StufeA through StufeOhne read GANS_ entries rather than AFB_ ones. Their defaults therefore
    /// follow whatever those entries hold, and editing those entries changes these texts too.
    /// </summary>
    public string StufeA { get; set; } = WindowsFormsApplication1.MyResource.Resource.GANS_STUFE_A;
    public string StufeB { get; set; } = WindowsFormsApplication1.MyResource.Resource.GANS_STUFE_B;
    public string StufeC { get; set; } = WindowsFormsApplication1.MyResource.Resource.GANS_STUFE_C;
    public string StufeTransparent { get; set; } = WindowsFormsApplication1.MyResource.Resource.GANS_STUFE_TRANSPARENT;
    public string StufeOhne { get; set; } = WindowsFormsApplication1.MyResource.Resource.GANS_STUFE_OHNE;
    /// <summary>
    /// StufeBeheben sits next to the GANS_ stage texts but reads an AFB_ entry like the surrounding
    /// properties.
    /// </summary>
    public string StufeBeheben { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_STUFE_BEHEBEN;
    public string Aufklappen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_AUFKLAPPEN;
    public string Leer { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_LEER;
    public string Mehrfach { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_MEHRFACH;
    public string Typ { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_TYP;
    /// <summary>Inspector text for an empty selection.</summary>
    public string InspektorLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_INSP_LEER;
    /// <summary>
    /// InspektorZahl, InspektorVerschieden, InspektorTransparent and InspektorOhneAufbau come from
    /// AFB_INSP_ entries. The class stores the text as is, so if a resource value holds
    /// placeholders, filling them is left to the code that reads the property.
    /// </summary>
    public string InspektorZahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_INSP_ZAHL;
    public string InspektorVerschieden { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_INSP_VERSCHIEDEN;
    public string InspektorTransparent { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_INSP_TRANSPARENT;
    public string InspektorOhneAufbau { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_INSP_OHNE_AUFBAU;
    /// <summary>Caption 'Type'.</summary>
    public string Art { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ART;
    /// <summary>Caption 'Edge'.</summary>
    public string Rand { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_RAND;
    /// <summary>Caption 'Area'.</summary>
    public string Flaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_FLAECHE;
    /// <summary>
    /// NeigungAzimut is one property backed by one resource entry. The class never splits or
    /// combines texts.
    /// </summary>
    public string NeigungAzimut { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_NEIGUNG_AZIMUT;
    /// <summary>Caption 'Zone'.</summary>
    public string Zone { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ZONE;
    /// <summary>
    /// Zonen has its own key, separate from Zone above, so setting one leaves the other unchanged.
    /// </summary>
    public string Zonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ZONEN;
    /// <summary>Caption 'Temperature factor'.</summary>
    public string Temperaturfaktor { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTSB_TEMPERATURFAKTOR;
    /// <summary>Caption 'Adjacent temperature'.</summary>
    public string Nachbartemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTSB_NACHBARTEMPERATUR;
    /// <summary>Caption 'Sun protection'.</summary>
    public string Sonnenschutz { get; set; } = WindowsFormsApplication1.MyResource.Resource.BTSB_SONNENSCHUTZ;
    /// <summary>
    /// Aufbau has no summary. Its default comes from AFB_AUFBAU like the neighbouring captions.
    /// </summary>
    public string Aufbau { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_AUFBAU;
    /// <summary>Caption 'U-value'.</summary>
    public string U { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_U;
    /// <summary>
    /// UDatei and Abweichung are independent of U above. Each keeps its own resource default until
    /// it is assigned.
    /// </summary>
    public string UDatei { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_U_DATEI;
    public string Abweichung { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ABWEICHUNG;
    /// <summary>Column header 'material'.</summary>
    public string SpalteBaustoff { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_BAUSTOFF;
    /// <summary>Column header 'thickness'.</summary>
    public string SpalteDicke { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_DICKE;
    /// <summary>Column header 'origin'.</summary>
    public string SpalteHerkunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_SP_HERKUNFT;
    /// <summary>
    /// Einheiten and Entfaellt read plain AFB_ keys, not the AFB_SP_ keys used by the column
    /// headers just before them.
    /// </summary>
    public string Einheiten { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_EINHEITEN;
    public string Entfaellt { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_ENTFAELLT;
    /// <summary>Section caption 'validity'.</summary>
    public string Geltung { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_GELTUNG;
    /// <summary>
    /// GeltungNur and GeltungAlle follow the Geltung caption but are separate properties. Nothing
    /// keeps the three in step when one is overwritten.
    /// </summary>
    public string GeltungNur { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_GELTUNG_NUR;
    public string GeltungAlle { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_GELTUNG_ALLE;
    /// <summary>Button 'select'.</summary>
    public string Waehlen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_BTN_WAEHLEN;
    /// <summary>Button 'edit'.</summary>
    public string Bearbeiten { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_BTN_BEARBEITEN;
    /// <summary>
    /// HerkunftProjekt reads AFB_HK_PROJEKT, outside the AFB_DLG_ group that the following dialog
    /// texts use.
    /// </summary>
    public string HerkunftProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_HK_PROJEKT;
    /// <summary>Title of the structure edit dialog.</summary>
    public string DialogTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_TITEL;
    /// <summary>Column header 'Share' in the structure edit dialog.</summary>
    public string SpalteAnteil { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_SP_ANTEIL;
    /// <summary>Column header 'Actions' in the structure edit dialog.</summary>
    public string SpalteAktionen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_SP_AKTIONEN;
    /// <summary>
    /// Belueftet, NachInnen and NachAussen read AFB_DLG_ keys, which groups them by key prefix with
    /// the other structure edit dialog texts.
    /// </summary>
    public string Belueftet { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_BELUEFTET;
    public string NachInnen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_NACH_INNEN;
    public string NachAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_NACH_AUSSEN;
    /// <summary>Button 'remove'.</summary>
    public string Entfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_ENTFERNEN;
    /// <summary>Search prompt.</summary>
    public string Suche { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_SUCHE;
    /// <summary>
    /// GruppeProjekt, Herleitung, Summe, UWert, Alle and Fuss also come from AFB_DLG_ entries. Each
    /// is read once per instance at construction.
    /// </summary>
    public string GruppeProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_GRUPPE_PROJEKT;
    public string Herleitung { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_HERLEITUNG;
    public string Summe { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_SUMME;
    public string UWert { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_UWERT;
    public string Alle { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_ALLE;
    public string Fuss { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_DLG_FUSS;
    /// <summary>
    /// SteckbriefHinweis is the last property and, unlike its AFB_DLG_ neighbours, reads a plain
    /// AFB_ key. No property in the class is read-only, so every text can be replaced after
    /// construction.
    /// </summary>
    public string SteckbriefHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.AFB_STECKBRIEF_HINWEIS;
}
