/*
 * Holds the editable fields of one buffer-storage record in the catalogue dialog as a plain
 * mutable object with no logic.
 */
namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Felder eines Pufferspeichersatzes im Katalogdialog.
/// </summary>
public sealed class PufferSpKatalogDaten
{
    public string Name { get; set; } = "";
    public string Firma { get; set; } = "";
    /// <summary>
    /// The nullable numbers start as null, so an unset field stays distinct from zero.
    /// </summary>
    public int? SpeichertypIndex { get; set; } = null;
    public double? Bereitschaftsverluste { get; set; } = null;
    public int? Gesamtvolumen { get; set; } = null;
    public double? WaermetauscherLeistung { get; set; } = null;
    public double? WaermetauscherVorlauf { get; set; } = null;
    public double? WaermetauscherWarmwasser { get; set; } = null;
    public string Beschreibung { get; set; } = "";
    public bool NurLesen { get; set; } = false;
}
