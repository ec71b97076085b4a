
namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Vereint die Daten eines Bauteils oder einer Baugruppe und Informationen zur berichteten Gegenseite.
/// </summary>
/// 
/// <param name="IdZone">
/// Der Schlüssel der Zone, von der aus die Hülle zu finden ist.
/// </param>
/// <param name="Zone">
/// Die Zeichnung der Zone.
/// </param>
/// <param name="Kennung">
/// Die Bezeichnung der Hülle vor Ort.
/// </param>
/// <param name="Bauteil">
/// Die Bauteildaten, ob nun von einem Bauteil oder einer Baugruppe.
/// </param>
/// <param name="Stufe">
/// Aufbaustufe des Bauteils oder der Baugruppe.
/// </param>
public sealed record HuelleGegenseite(int IdZone,
                                      string Zone,
                                      string Kennung,
                                      BauteilDaten Bauteil,
                                      Aufbaustufe Stufe);
