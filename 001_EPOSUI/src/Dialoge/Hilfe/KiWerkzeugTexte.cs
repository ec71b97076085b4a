/*
 * Holds the texts of the assistant's tool list as settable strings. Each default reads its
 * resource text and falls back to an empty string when the resource yields null, so the list gets
 * no null text unless a caller assigns one.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Hilfe;

/// <summary>
/// Texte der Werkzeugliste des Assistenten (<see cref="KiWerkzeugliste"/>); Vorgabe sind die
/// Ressourcentexte <c>KI_AKT_WERKZEUGE_*</c>.
/// </summary>
public sealed class KiWerkzeugTexte
{
    /// <summary>
    /// Initialisers run once per instance at construction, so resource texts are read at that
    /// moment. An instance created earlier keeps the texts it read then.
    /// </summary>
    public string Hinweis { get; set; } = Resource.KI_AKT_WERKZEUGE_HINWEIS ?? "";
    public string Suche { get; set; } = Resource.KI_AKT_WERKZEUGE_SUCHE ?? "";
    public string KeinTreffer { get; set; } = Resource.KI_AKT_WERKZEUGE_KEIN_TREFFER ?? "";
    /// <summary>Zugänglicher Name der Auswahlliste.</summary>
    public string Liste { get; set; } = Resource.KI_AKT_WERKZEUGE_TITEL ?? "";
    public string GruppeLesend { get; set; } = Resource.KI_AKT_WERKZEUGE_GRUPPE_LESEND ?? "";
    public string GruppeAendernd { get; set; } = Resource.KI_AKT_WERKZEUGE_GRUPPE_AENDERND ?? "";
    public string LeerKopf { get; set; } = Resource.KI_AKT_WERKZEUGE_LEER_KOPF ?? "";
    public string LeerText { get; set; } = Resource.KI_AKT_WERKZEUGE_LEER_TEXT ?? "";
    public string Bestaetigungspflicht { get; set; } = Resource.KI_AKT_WERKZEUGE_BESTAETIGUNG ?? "";
    public string MerkmalLesend { get; set; } = Resource.KI_AKT_WERKZEUGE_MERKMAL_LESEND ?? "";
    public string MerkmalAendernd { get; set; } = Resource.KI_AKT_WERKZEUGE_MERKMAL_AENDERND ?? "";
    public string Wirkung { get; set; } = Resource.KI_AKT_WERKZEUGE_WIRKUNG ?? "";
    public string Beispiel { get; set; } = Resource.KI_AKT_WERKZEUGE_BEISPIEL ?? "";
    public string Angaben { get; set; } = Resource.KI_AKT_WERKZEUGE_ANGABEN ?? "";
    /// <summary>
    /// A missing resource and an empty resource both end up as an empty string here, so code
    /// reading these texts cannot tell the two apart.
    /// </summary>
    public string KeineAngaben { get; set; } = Resource.KI_AKT_WERKZEUGE_KEINE_ANGABEN ?? "";
    /// <summary>Tooltip des Andockpunkts; <c>{0}</c> nimmt den Andockpunkt.</summary>
    public string AndockpunktFormat { get; set; } = Resource.KI_AKT_WERKZEUGE_ANDOCKPUNKT ?? "";
    /// <summary>Tooltip am Etikett eines Pflichtparameters.</summary>
    public string Pflicht { get; set; } = Resource.KI_AKT_WERKZEUGE_PFLICHT ?? "";
}
