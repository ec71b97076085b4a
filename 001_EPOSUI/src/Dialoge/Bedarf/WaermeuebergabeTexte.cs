/*
 * Provides the labels and row texts of the heat-transfer section and turns a transfer-type key
 * into a display name. Most texts come from the typed Resource properties when an instance is
 * created. The two heating-curve room-influence texts are fetched by key through Text, which falls
 * back to the key itself when the resources have no such entry. Raster bundles the weekly-grid
 * texts for the setpoint profile as an object of its own.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von Waermeuebergabe; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class WaermeuebergabeTexte
{
    /// <summary>
    /// Each text is read once per instance; reassigning one changes only this instance.
    /// </summary>
    public string ZeileProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_UEBERGABE_PROJEKT;
    public string ZeileBestandsweg { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_UEBERGABE_BESTANDSWEG;
    public string LabelSollwertprofil { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_SOLLWERTPROFIL;
    public string LabelHeizkreisAktiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZKREIS_AKTIV;
    public string LabelArt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_ART;
    public string LabelExponent { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_EXPONENT;
    public string LabelAuslegungVorlauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_VORLAUF;
    public string LabelAuslegungRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_RUECKLAUF;
    public string LabelAuslegungRaum { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_RAUM;
    public string LabelAuslegungAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_AUSLEGUNG_AUSSEN;
    public string LabelNennleistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_UEBERGABE_NENNLEISTUNG;
    public string LabelHeizkurveAktiv { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZKURVE_AKTIV;
    public string LabelHeizkurveNiveau { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZKURVE_NIVEAU;
    public string LabelHeizkurveSteilheit { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_HEIZKURVE_STEILHEIT;
    public string LabelProportionalband { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_PROPORTIONALBAND;
    public string LabelBandFrei { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_BAND_FREI;
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_WAERMEUEBERGABE;
    /// <summary>
    /// Looked up by key string rather than through a typed property, so a missing entry shows the
    /// key GEBK_LBL_HEIZKURVE_RAUMEINFLUSS itself instead of failing.
    /// </summary>
    public string LabelHeizkurveRaumeinfluss { get; set; } = Text("GEBK_LBL_HEIZKURVE_RAUMEINFLUSS");
    /// <summary>Die Herleitung des Raumeinflusses; {0} ist der Vorgabewert in K/K.</summary>
    public string ZeileRaumeinfluss { get; set; } = Text("GEBK_ZEILE_HEIZKURVE_RAUMEINFLUSS");

    /// <summary>Die Texte des Wochenrasters für das Sollwertprofil.</summary>
    public EPOS.UI.Bausteine.WochenrasterTexte Raster { get; set; } = new();

    /// <summary>
    /// Der Name einer Wärmeübergabeart (RADIATOR, FLAECHE, KONVEKTOR); ohne Art die ideale
    /// Übergabe, eine unbekannte Art erscheint mit ihrem Schlüssel.
    /// </summary>
    public string Artname(string? art) => art switch
    {
        null or "" or "IDEAL" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_IDEAL,
        "RADIATOR" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_RADIATOR,
        "FLAECHE" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_FLAECHE,
        "KONVEKTOR" => WindowsFormsApplication1.MyResource.Resource.GEBK_UEBERGABE_KONVEKTOR,
        _ => art,
    };

    /// <summary>
    /// Asks the ResourceManager for the key in Resource.Culture. GetString returns null for a key
    /// it does not know, and the ?? then returns the key, so callers always get a non-null string.
    /// </summary>
    private static string Text(string schluessel) =>
        WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel, WindowsFormsApplication1.MyResource.Resource.Culture) ?? schluessel;
}
