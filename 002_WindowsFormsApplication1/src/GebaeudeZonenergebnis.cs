namespace WindowsFormsApplication1;

/// <summary>Das Ergebnis einer Zone eines Mehrzonenlaufs.</summary>
/// <param name="ZonenId">Die Id der Zone.</param>
/// <param name="Bezeichnung">Der Name der Zone.</param>
/// <param name="IstBeheizt">Ob die Zone beheizt ist.</param>
/// <param name="Nutzflaeche_M2">Die Nutzfläche der Zone in m².</param>
/// <param name="Ergebnis">Der Lauf der Zone.</param>
internal sealed record GebaeudeZonenergebnis(
    int ZonenId,
    string Bezeichnung,
    bool IstBeheizt,
    double Nutzflaeche_M2,
    GebaeudeModellErgebnis Ergebnis);
