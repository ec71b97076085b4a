namespace WindowsFormsApplication1;

/// <summary>Eine Zone eines Projektgebäudes mit ihren Bauteilen und Eingaben.</summary>
/// <param name="ZonenId">Die Id der Zone (<c>Tab_Zone.ID</c>).</param>
/// <param name="Bezeichnung">Der Name der Zone.</param>
/// <param name="Bauteile">Die Bauteile der Zone.</param>
/// <param name="Nutzflaeche_M2">Die Nutzfläche der Zone in m²; NaN ohne eigene Angabe.</param>
/// <param name="Eingaben">Die Eingaben der Zone; <c>null</c>: die Vorgaben des Gebäudes.</param>
/// <param name="Rang">Die Stelle der Zone in der Reihenfolge des Gebäudes.</param>
internal sealed record GebaeudeZonensatz(
    int ZonenId,
    string Bezeichnung,
    IReadOnlyList<BauteilEingang> Bauteile,
    double Nutzflaeche_M2,
    Zoneneingaben? Eingaben,
    int Rang);
