/*
 * Holds a set of settable display strings for the cooling-transfer section, plus a lookup that
 * turns a transfer-type key into its display name. Each string is read from a resource entry when
 * an instance is created and can be replaced afterwards. In the lookup, null, an empty string and
 * IDEAL all give the ideal-transfer text, and the three known keys give their own texts. Any other
 * key comes back unchanged, so a key such as XYZ is shown as the bare key.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von Kuehluebergabe; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class KuehluebergabeTexte
{
    /// <summary>
    /// Initializers run for each instance, in declaration order, when the object is created. A
    /// value assigned later replaces the resource text only for that instance; a new instance reads
    /// the resources again.
    /// </summary>
    public string ZeileGrenze { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_KUEHL_GRENZE;
    public string ZeileSensibel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_KUEHL_SENSIBEL;
    public string ZeileProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_KUEHL_PROJEKT;
    public string LabelAktiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLUEBERGABE_AKTIV;
    public string LabelArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_ART;
    public string LabelExponent { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_EXPONENT;
    public string LabelNennleistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_UEBERGABE_NENNLEISTUNG;
    public string LabelAuslegungVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_AUSLEGUNG_VORLAUF;
    public string LabelAuslegungRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_AUSLEGUNG_RUECKLAUF;
    public string LabelAuslegungRaum { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_AUSLEGUNG_RAUM;
    public string LabelVorlaufgrenze { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHL_VORLAUFGRENZE;
    public string LabelKuehlkurve { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLKURVE_AKTIV;
    public string LabelKuehlkurveFusspunkt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLKURVE_FUSSPUNKT;
    public string LabelKuehlkurveRaumeinfluss { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLKURVE_RAUMEINFLUSS;
    public string LabelKuehlkurveWeg { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLKURVE_WEG;
    public string LabelKuehlkurveAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_KUEHLKURVE_AUSSEN;
    /// <summary>
    /// Unterabschnitt is initialised like the labels above. Artname, by contrast, reads its
    /// resources on every call, so assigning any of these properties does not change what it
    /// returns.
    /// </summary>
    public string Unterabschnitt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_UABS_KUEHLUEBERGABE;

    /// <summary>
    /// Der Name einer Kälteübergabeart (KUEHLDECKE, FLAECHENKUEHLUNG, GEBLAESEKONVEKTOR);
    /// ohne Art die ideale Übergabe, eine unbekannte Art erscheint mit ihrem Schlüssel.
    /// </summary>
    public string Artname(string? art) => art switch
    {
        null or "" or "IDEAL" => WindowsFormsApplication1.MyResource.Resource.GEBK_KUEHLUEBERGABE_IDEAL,
        "KUEHLDECKE" => WindowsFormsApplication1.MyResource.Resource.GEBK_KUEHLUEBERGABE_KUEHLDECKE,
        "FLAECHENKUEHLUNG" => WindowsFormsApplication1.MyResource.Resource.GEBK_KUEHLUEBERGABE_FLAECHENKUEHLUNG,
        "GEBLAESEKONVEKTOR" => WindowsFormsApplication1.MyResource.Resource.GEBK_KUEHLUEBERGABE_GEBLAESEKONVEKTOR,
        _ => art,
    };
}
