/*
 * Holds the display strings for the heat-up section of the demand result, each initialised from
 * the application's resource strings when an instance is created. Because the initialisers run at
 * construction, the texts reflect the resource culture in effect at that moment; an existing
 * instance does not follow a later culture change. Every property has a public setter, so a caller
 * can replace single texts on one instance without touching other instances or the resources.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von GebaeudeBedarfAufheiz; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class GebaeudeBedarfAufheizTexte
{
    public string LabelAuslegung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_AUSLEGUNG;
    public string LabelAuslegungsheizlast { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_AUSLEGUNGSHEIZLAST;
    public string LabelZuschlag { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_ZUSCHLAG;
    public string LabelSpitzeIdeal { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_SPITZE_IDEAL;
    /// <summary>
    /// Reads a GEBB_LBL_ key rather than a GEBB_AUFH_ one, so its text comes from a different
    /// resource entry than its neighbours.
    /// </summary>
    public string LabelTagesmittel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_LBL_SPITZE_TAGESMITTEL;
    public string LabelLeistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_LEISTUNG;
    public string LabelQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_QUELLE;
    /// <summary>
    /// The hint texts are plain strings as well; this class decides nothing about showing or hiding
    /// them and holds no state beyond the strings themselves.
    /// </summary>
    public string HinweisSpitze { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_HRL_SPITZE;
    public string HinweisAuskunft { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_HRL_AUSKUNFT;
    public string HinweisFaktorLauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_HRL_FAKTOR_LAUF;
    public string HinweisManuell { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_HRL_MANUELL;
    /// <summary>
    /// Column headers for the per-zone table: these eight headers run in the same order as the
    /// eight fields of GebaeudeBedarfAufheizZone, from Name to KappungsstundenH. SpalteZone alone
    /// draws on a GEBZ_ key.
    /// </summary>
    public string SpalteZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_ZONE;
    public string SpalteZustand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_ZUSTAND;
    public string SpalteZeit { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_ZEIT;
    public string SpalteLeistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_LEISTUNG;
    public string SpalteQuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_QUELLE;
    public string SpalteTage { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_TAGE;
    public string SpalteLaengste { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_LAENGSTE;
    public string SpalteKappung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_SP_KAPPUNG;
    public string HinweisZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_HRL_ZONEN;
    /// <summary>
    /// This class does no formatting and only stores strings, so placing numbers around ZeitBei is
    /// up to the code that reads it.
    /// </summary>
    public string ZeitBei { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_ZEIT_BEI;
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_GRP;
    /// <summary>
    /// Labels for the building-level heat-up values; EinheitH, an hour unit string, sits in this
    /// run and is read from the GEBB_EINHEIT_H key rather than a GEBB_AUFH_ one.
    /// </summary>
    public string LabelZustand { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_ZUSTAND;
    public string LabelZeitMax { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_ZEIT_MAX;
    public string LabelArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_ART;
    public string LabelTage { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_TAGE;
    public string EinheitH { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_EINHEIT_H;
    public string LabelStunden { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_STUNDEN;
    public string LabelLaengste { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_LAENGSTE;
    public string LabelBegrenzt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_BEGRENZT;
    public string LabelUnerreichbar { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_UNERREICHBAR;
    public string LabelNachweisband { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_NACHWEISBAND;
    public string LabelSpruengeAus { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_SPRUENGE_AUS;
    public string LabelKappung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_AUFH_LBL_KAPPUNG;
}
