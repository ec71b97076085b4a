/*
 * Each text comes from its resource key once, when the instance is constructed, so a later change
 * of resource culture does not reach an existing instance. Values can still be replaced through
 * the setters afterwards.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von Baustoffzuordnungen; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class BaustoffzuordnungenTexte
{
    public string Titel { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_TITEL;
    public string Erklaerung { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_ERKLAERUNG;
    public string Keine { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_KEINE;
    public string SpalteMaterialname { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_SP_MATERIALNAME;
    public string SpalteBaustoff { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_SP_BAUSTOFF;
    public string SpalteZeitpunkt { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_SP_ZEITPUNKT;
    /// <summary>
    /// EntfernenHinweis and Entfernen are independent entries, so overriding one does not update
    /// the other.
    /// </summary>
    public string EntfernenHinweis { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_BTN_ENTFERNEN_HINWEIS;
    public string Entfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.BSZU_BTN_ENTFERNEN;
    public string Ok { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;
    public string Abbrechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;
}
