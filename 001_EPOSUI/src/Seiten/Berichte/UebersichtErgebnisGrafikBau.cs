using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Baut die Vergleichsgrafik der Übersicht: die Versionen mit ihrer Farbe und je Gruppe ein
/// Diagramm für jede Einheit ihrer Kennzahlen.
/// </summary>
public static class UebersichtErgebnisGrafikBau
{
    /// <summary>Die Farben der Versionen der Reihe nach; nach der letzten beginnt es von vorn.</summary>
    private static readonly Farbrolle[] FARBEN =
    [
        Farbrolle.SERIE_1, Farbrolle.SERIE_2, Farbrolle.SERIE_3, Farbrolle.SERIE_4,
        Farbrolle.SERIE_5, Farbrolle.SERIE_6, Farbrolle.SERIE_7, Farbrolle.SERIE_8,
    ];

    private static Farbrolle Rolle(int version) => FARBEN[version % FARBEN.Length];

    /// <summary>Je Spalte des Vergleichs eine Version mit ihrer Farbe; ohne Angabe gilt sie als nicht simuliert.</summary>
    public static IReadOnlyList<ErgebnisGrafikVersion> Versionen(UebersichtErgebnisStand stand) =>
        stand.Versionsspalten.Select((spalte, i) => new ErgebnisGrafikVersion(spalte.Name,
            Diagrammfarben.Hex(Farbpalette.Aktuell[Rolle(i)]), i < stand.Simuliert.Count && stand.Simuliert[i])).ToList();

    /// <summary>
    /// Je Einheit der Gruppe (in der Reihenfolge ihres ersten Auftretens) ein Diagramm ihrer Kennzahlen
    /// mit Wert; nicht simulierte Versionen tragen keine Säule. Zeilen ohne Wert fallen weg.
    /// </summary>
    public static IReadOnlyList<ErgebnisDiagramm> Diagramme(ErgebnisVergleichGruppe g, IReadOnlyList<ErgebnisGrafikVersion> versionen, int breite)
    {
        var zeilen = g.Zeilen.Where(z => !z.OhneWert).ToList();
        var diagramme = new List<ErgebnisDiagramm>();
        foreach (var einheit in zeilen.Select(z => z.Einheit ?? "").Distinct(StringComparer.Ordinal))
        {
            var teil = zeilen.Where(z => string.Equals(z.Einheit ?? "", einheit, StringComparison.Ordinal)).ToList();
            var werte = versionen.Select((v, i) => new ChartRenderer.Versionswerte(v.Name, Rolle(i),
                teil.Select(z => v.Simuliert && i < z.Zellen.Count && !z.Zellen[i].NichtSimuliert ? z.Zellen[i].Wert : null).ToList(),
                teil.Select(z => i < z.Zellen.Count && z.Zellen[i].WeichtAb).ToList(),
                teil.Select(z => i < z.Zellen.Count ? z.Zellen[i].Abweichung : "").ToList())).ToList();
            string bezeichnung = einheit.Length == 0 ? g.Titel : g.Titel + " [" + einheit + "]";
            var modell = ChartRenderer.VersionssaeulenModell(bezeichnung, einheit, teil.Select(z => z.Bezeichnung).ToList(), werte, breite);
            diagramme.Add(new ErgebnisDiagramm(g.Schluessel + "-" + diagramme.Count, bezeichnung, einheit, modell, teil));
        }
        return diagramme;
    }
}
