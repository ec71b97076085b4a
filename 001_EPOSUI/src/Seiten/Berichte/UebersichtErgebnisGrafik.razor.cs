using EPOS.UI.Bausteine;

// Die Vergleichsgrafik der Übersicht: die Kennzahlen jeder Gruppe als
// Diagrammbild je Version, nach denselben Gruppen wie die Vergleichstafel —
// die Wertetabelle steht als Anhang daneben.
namespace EPOS.UI.Seiten.Berichte;

public partial class UebersichtErgebnisGrafik
{
    private readonly Dictionary<string, int> _breiten = new(StringComparer.Ordinal);
    private IReadOnlyList<ErgebnisGrafikVersion> _versionen = [];
    private readonly Dictionary<string, IReadOnlyList<ErgebnisDiagramm>> _diagramme = new(StringComparer.Ordinal);
    private UebersichtErgebnisStand? _gebautFuer;

    public IReadOnlyList<ErgebnisGrafikVersion> Versionen => _versionen;

    public IReadOnlyList<ErgebnisDiagramm> Diagramme(ErgebnisVergleichGruppe g)
    {
        // Charts are built once per group key and width, then reused until the result or that
        // group's width changes.
        if (!_diagramme.TryGetValue(g.Schluessel, out var diagramme))
        {
            diagramme = UebersichtErgebnisGrafikBau.Diagramme(g, _versionen, Breite(g.Schluessel));
            _diagramme[g.Schluessel] = diagramme;
        }
        return diagramme;
    }

    protected override void OnParametersSet()
    {
        // Parameters are compared by reference: a new result object rebuilds versions and clears
        // every cached chart, while re-renders with the same object keep the cache.
        if (ReferenceEquals(Ergebnis, _gebautFuer)) return;
        _gebautFuer = Ergebnis;
        _diagramme.Clear();
        _versionen = Ergebnis != null ? UebersichtErgebnisGrafikBau.Versionen(Ergebnis) : [];
    }

    /// <summary>Die gemessene Breite der Gruppen-Diagramme; ohne Messung 640.</summary>
    public int Breite(string gruppe) =>
        _breiten.TryGetValue(gruppe, out var w) ? w : 640;

    public void Gemessen(string gruppe, Flaechenmass mass)
    {
        // Widths below 280 are raised to 280; changes under 2 pixels are ignored so measurement
        // jitter does not redraw the group repeatedly.
        var breite = Math.Max(280, mass.Breite);
        if (Math.Abs(Breite(gruppe) - breite) < 2) return;
        _breiten[gruppe] = breite;
        _diagramme.Remove(gruppe);   // die Gruppe neu zu zeichnen
    }

    private string Zusatz(ErgebnisVergleichGruppe g) => ZusatzText?.Invoke(g) ?? "";
}
