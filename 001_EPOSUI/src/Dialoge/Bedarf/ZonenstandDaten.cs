using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Stand der Zonen, den der Gebäudekatalog zum Prüfen und Sichern weitergibt: die Zonen in
/// ihrer Reihenfolge und die Luftströme zwischen ihnen.
/// </summary>
public sealed record ZonenstandDaten(
    IReadOnlyList<ZoneDaten> Zonen,
    IReadOnlyList<ZonenluftstromDaten> Luftstroeme);
