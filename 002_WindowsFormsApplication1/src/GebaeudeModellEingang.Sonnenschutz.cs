namespace WindowsFormsApplication1;

internal sealed partial class GebaeudeModellEingang
{
    /// <summary>Je Stunde die Zahl der Fenster, deren Sonnenschutz geschlossen ist.</summary>
    internal int[]? SonnenschutzGeschlossen { get; init; }

    /// <summary>Der nach Ausrichtung und Gebäudeangaben aufgelöste Sonnenschutz des Fensters; <c>null</c> ohne.</summary>
    private static FensterSonnenschutz? Schutz(ProjektGebaeudeModel g, BauteilEingang b)
        => b.Sonnenschutz is not { } s ? null
            : s.Aufgeloest ? s
            : s.Aufloesen(b.AzimutGrad, b.NeigungGrad, g.Sonnenschutz_Heiztag_Offen,
                GebaeudeFestwerte.Nichtwohngebaeude(g.Wohngebaeude_Nicht_Wohngebaeude));

    /// <summary>
    /// Die Einstrahlung der Stunde auf die Richtung in W/m², gemindert, wo der Sonnenschutz wirkt
    /// (dann zählt die Stunde in <paramref name="geschlossen"/> ein Fenster mehr). Der direkte
    /// Anteil auf der Fläche folgt dem Anteil der Direktstrahlung an der Globalstrahlung.
    /// </summary>
    private static double Besonnt(GebaeudeKlima klima, int h, GebaeudeBilanz.Orientierung o,
        FensterSonnenschutz? schutz, int[] geschlossen)
    {
        SolardatenModel s = klima.Stunden[h];
        double e = Einstrahlung(s, o);
        if (schutz == null) return e;
        bool wochenendtag = klima.Wochenende != null && h / 24 < klima.Wochenende.Length && klima.Wochenende[h / 24];
        if (!schutz.Aktiv(e, wochenendtag)) return e;
        geschlossen[h]++;
        double direkt = s.Globalstrahlung > 0 ? e * Math.Clamp(s.Direktstrahlung / s.Globalstrahlung, 0.0, 1.0) : 0.0;
        return schutz.Abgemindert(e, direkt, wochenendtag);
    }
}
