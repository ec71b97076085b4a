using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die berechneten Kennwerte einer Zone: Nutzfläche in m², Volumen in m³ und
/// Transmissionsleitwert H_T in W/K; <c>null</c>, wo ein Wert fehlt.</summary>
public sealed record Zonenkennwerte(double? Nutzflaeche, double? Volumen, double? HT);

/// <summary>
/// Die Hülle des Mehrzonenmodells in der Form des Einzonenmodells: die Bauteile aller Zonen, die
/// zur Hülle zählen, je <see cref="Huellbauteil"/> zu einer Zeile zusammengefasst, dazu die
/// Summe der Wärmebrückenzuschläge und die Kennwerte je Zone.
/// </summary>
public static class Zonensummen
{
    /// <summary>Ob ein Bauteil zur Hülle zählt: Zonenränder nicht; ohne Randbedingung bestimmt
    /// die Bauteilart das Gegenüber (Innenwand und Decke grenzen dann an eine Zone).</summary>
    public static bool ZaehltZurHuelle(BauteilDaten b) => b.Randbedingung switch
    {
        "ZONE" => false,
        null or "" => !GebaeudeZonenCtrl.LeerHeisstInnen(b.Bauteilart ?? ""),
        _ => true,
    };

    /// <summary>Die Hüllzeile, in der eine Bauteilart zählt; Türen und alles Übrige unter
    /// „Sonstiges“.</summary>
    public static Huellbauteil Zeile(string? bauteilart) => bauteilart switch
    {
        "AUSSENWAND" => Huellbauteil.Aussenwand,
        "FENSTER" or "VORHANGFASSADE" => Huellbauteil.Fenster,
        "DACH" => Huellbauteil.Dach,
        "BODENPLATTE" => Huellbauteil.Grundflaeche,
        _ => Huellbauteil.Sonstiges,
    };

    private static IEnumerable<BauteilDaten> Huellbauteile(IEnumerable<ZoneDaten> zonen)
        => zonen.SelectMany(z => z.Bauteile).Where(ZaehltZurHuelle);

    /// <summary>
    /// Die Flächenzeilen der Hülle in der Reihenfolge von <see cref="Huellbauteil"/>, je Art
    /// höchstens eine; Arten ohne Bauteil fehlen. Die Größe ist die Summe der Flächen, der
    /// Kennwert der flächengewichtete U-Wert (ein fehlender U-Wert zählt null), ohne jeden
    /// U-Wert leer; so ist der Leitwert der Zeile die Summe U·A ihrer Bauteile.
    /// </summary>
    public static IReadOnlyList<Huellzeile> Zeilen(IEnumerable<ZoneDaten> zonen)
    {
        var zeilen = new List<Huellzeile>();
        foreach (var g in Huellbauteile(zonen).GroupBy(b => Zeile(b.Bauteilart)).OrderBy(g => g.Key))
        {
            var flaeche = g.Sum(b => b.Flaeche ?? 0);
            var ua = g.Sum(b => (b.UWirksam ?? 0) * (b.Flaeche ?? 0));
            double? u = g.Any(b => b.UWirksam is not null) && flaeche > 0 ? ua / flaeche : null;
            zeilen.Add(new Huellzeile(g.Key, u, flaeche));
        }
        return zeilen;
    }

    /// <summary>Die Summe der längenbezogenen Wärmebrückenzuschläge (W/K) der Hüllbauteile.</summary>
    public static double PsiL(IEnumerable<ZoneDaten> zonen)
        => Huellbauteile(zonen).Sum(b => b.PsiL ?? 0);

    /// <summary>Die Fensterfläche der Hülle aller Zonen in m².</summary>
    public static double Fensterflaeche(IEnumerable<ZoneDaten> zonen)
        => Huellbauteile(zonen).Where(b => Zeile(b.Bauteilart) == Huellbauteil.Fenster).Sum(b => b.Flaeche ?? 0);

    /// <summary>Die Fensterfläche der Hülle einer Zone in m².</summary>
    public static double Fensterflaeche(ZoneDaten zone) => Fensterflaeche(new[] { zone });

    /// <summary>
    /// Die Kennwerte einer Zone. Die Fläche ist die eigene; eine einzige Zone ohne eigene Fläche
    /// übernimmt die des Gebäudes. Das Volumen ist das eigene, sonst Fläche mal Raumhöhe (die
    /// der Zone, sonst die des Gebäudes). H_T ist die Summe U·A der Hüllbauteile und ihrer
    /// Wärmebrückenzuschläge.
    /// </summary>
    public static Zonenkennwerte Kennwerte(ZoneDaten zone, int zonenzahl, GebaeudeKatalogDaten gebaeude)
    {
        var flaeche = zone.Nutzflaeche ?? (zonenzahl == 1 ? gebaeude.WohnflaecheGesamt : null);
        var hoehe = zone.Raumhoehe ?? gebaeude.Raumhoehe;
        var volumen = zone.Volumen ?? (flaeche is { } a && hoehe is { } h ? a * h : null);
        var zonen = new[] { zone };
        var ht = Zeilen(zonen).Sum(z => z.LeitwertWK) + PsiL(zonen);
        return new Zonenkennwerte(flaeche, volumen, ht);
    }
}
