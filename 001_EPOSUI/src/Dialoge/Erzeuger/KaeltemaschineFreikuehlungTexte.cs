/*
 * Holds the display texts for one dialog in a single object whose properties can each be set.
 * Every property except the two unit strings starts with a value read from the resource class when
 * an instance is constructed. Callers can overwrite any text afterwards. The class only carries
 * these strings and neither combines nor checks them.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Each initializer runs once per instance, so creating a new instance is the only way to read the
/// resource values again. Texts set on an existing instance stay as set.
/// </summary>
public sealed class KaeltemaschineFreikuehlungTexte
{
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_GRUPPE;
    public string Erklaerung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_ERKLAER;
    public string LabelLeistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_LBL_FK_LEISTUNG;
    public string LabelAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_LBL_FK_AUSSEN;
    public string LabelRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_LBL_FK_RUECKLAUF;
    public string LabelHilfsstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_LBL_FK_HILFSSTROM;
    public string HilfeLeistung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KI_DLG_KM_FK_LEISTUNG_ERL;
    public string HilfeAussen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KI_DLG_KM_FK_AUSSEN_ERL;
    public string HilfeRuecklauf { get; set; } = WindowsFormsApplication1.MyResource.Resource.KI_DLG_KM_FK_RUECKLAUF_ERL;
    public string HilfeHilfsstrom { get; set; } = WindowsFormsApplication1.MyResource.Resource.KI_DLG_KM_FK_HILFSSTROM_ERL;
    public string PlatzhalterVorgabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_PH_VORGABE;
    public string Vorschau { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_VORSCHAU;
    public string VorschauZeile { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_VORSCHAU_ZEILE;
    public string VorschauOhne { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_VORSCHAU_OHNE;
    public string HerkunftDatenblatt { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_HERKUNFT_DATENBLATT;
    public string HerkunftVorgabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_FK_HERKUNFT_VORGABE;
    public string HinweisLuft { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_MSG_GERAETEART_FREIKUEHLUNG_LUFT;
    /// <summary>
    /// The unit texts are literal strings rather than resource entries, so they don't change with
    /// the resource values used for the other texts.
    /// </summary>
    public string EinheitKw { get; set; } = "kW";
    public string EinheitGradC { get; set; } = "°C";
}
