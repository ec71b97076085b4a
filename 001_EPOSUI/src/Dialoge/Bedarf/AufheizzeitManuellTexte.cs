/*
 * Holds fifteen text properties for manual heat-up time entry: a range text, seven hints, a unit,
 * a placeholder, group and field labels, a suggestion text and two button texts.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von AufheizzeitManuell; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class AufheizzeitManuellTexte
{
    /// <summary>
    /// Because each default is read when the instance is created, a later change of the UI culture
    /// only reaches instances created afterwards.
    /// </summary>
    public string Spanne { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_SPANNE;
    public string HinweisAusserhalb { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_AUSSERHALB;
    public string HinweisOhneVorschlag { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_OHNE_VORSCHLAG;
    public string HinweisUnerreichbar { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_UNERREICHBAR;
    public string HinweisLeer { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_LEER;
    public string HinweisOhneSchalter { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_OHNE_SCHALTER;
    public string HinweisZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_ZONEN;
    /// <summary>
    /// This unit text uses a GEBB resource key rather than a KOND_AUFH_MANUELL one, so it matches
    /// wherever else that key is shown.
    /// </summary>
    public string EinheitH { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBB_EINHEIT_H;
    public string Platzhalter { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_PLATZHALTER;
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_GRP;
    public string Label { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_LBL;
    /// <summary>
    /// Replacing one hint keeps the others at their resource defaults, because every property is
    /// set on its own.
    /// </summary>
    public string HinweisVerfahren { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_HRL_VERFAHREN;
    public string VorschlagBemessen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_VORSCHLAG_BEMESSEN;
    public string KnopfTitel { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_BTN_TITEL;
    public string KnopfUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.KOND_AUFH_MANUELL_BTN_UEBERNEHMEN;
}
