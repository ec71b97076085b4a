/*
 * Holds the labels, group headings and hints of the building master sheet, each read from the
 * resources when an instance is created and replaceable afterwards. It also holds two ordered
 * lists. Bauarten gives the construction types light, heavy and very heavy, indexed by stored
 * construction number. Ferienzeitraeume gives the four holiday periods in calendar order.
 * Reordering either list changes what a stored number or a period position points to.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von GebaeudeStammblatt; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class GebaeudeStammblattTexte
{
    /// <summary>
    /// Each initialiser reads its resource text once, at construction. Assigning a property
    /// afterwards changes only this instance and not the resource or other instances.
    /// </summary>
    public string GruppeFerienAnfang { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_FERIEN_ANFANG;
    public string GruppeFerienEnde { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_FERIEN_ENDE;
    public string LabelTag { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_TAG;
    public string LabelMonat { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_MONAT;
    public string LabelMaxTemperatur { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_MAXTEMPERATUR;
    public string LabelBauart { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_BAUART;
    public string LabelFensterdurchlassgrad { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FENSTERDURCHLASS;
    /// <summary>
    /// These labels for the night period are separate from FeldNachtBeginn and FeldNachtEnde in
    /// GebaeudePrueftexte. Changing one set of texts does not change the other.
    /// </summary>
    public string LabelNachtBeginn { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_NACHT_BEGINN;
    public string LabelNachtEnde { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_NACHT_ENDE;
    public string LabelFlaecheNutzer { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FLAECHE_NUTZER;
    public string LabelRaumhoehe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_RAUMHOEHE;
    /// <summary>
    /// This hint is a separate property from LabelFensterdurchlassgrad above. The window
    /// transmittance label and its hint can each be replaced without affecting the other.
    /// </summary>
    public string HinweisFensterdurchlassgrad { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_FENSTERDURCHLASS;
    public string LabelLuftwechsel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_LUFTWECHSEL;
    public string AlleDaten { get; set; } = WindowsFormsApplication1.MyResource.Resource.ADM_SB_ALLE_DATEN;
    /// <summary>
    /// These three group headings and the hint below are independent strings. Nothing here ties a
    /// heading to the fields it groups.
    /// </summary>
    public string GruppeHuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_HUELLE;
    public string GruppeFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_FENSTER_ORIENTIERUNG;
    public string GruppeKenngroessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_GRP_KENNGROESSEN;
    public string HinweisHuelle { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_HINWEIS_EINORDNUNG;
    /// <summary>
    /// The north and south window labels are separate from the FeldFFNord and FeldFFSued names that
    /// the input check uses.
    /// </summary>
    public string LabelFFNord { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_NORD;
    public string LabelFFSued { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_SUED;

    /// <summary>Die Bauarten der Auswahl, in der Reihenfolge der gespeicherten Bauartnummern.</summary>
    public IReadOnlyList<string> Bauarten { get; set; } =
        [WindowsFormsApplication1.MyResource.Resource.GEBK_BAUART_LEICHT, WindowsFormsApplication1.MyResource.Resource.GEBK_BAUART_SCHWER, WindowsFormsApplication1.MyResource.Resource.GEBK_BAUART_SEHRSCHWER];

    /// <summary>Die Namen der vier Ferienzeiträume, im Lauf des Jahres.</summary>
    public IReadOnlyList<string> Ferienzeitraeume { get; set; } =
        [WindowsFormsApplication1.MyResource.Resource.GEBK_FERIEN_WINTER, WindowsFormsApplication1.MyResource.Resource.GEBK_FERIEN_OSTERN, WindowsFormsApplication1.MyResource.Resource.GEBK_FERIEN_SOMMER, WindowsFormsApplication1.MyResource.Resource.GEBK_FERIEN_HERBST];
}
