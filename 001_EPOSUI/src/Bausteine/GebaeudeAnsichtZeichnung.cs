using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Zeichenmittel des Grundrisses der Gebäudeansicht: der Bildausschnitt eines Geschosses, die
/// Punktlisten, Strecken, Beschriftungslagen und Mitten der Räume als SVG-Koordinaten. Die Y-Achse
/// des Plans zeigt nach oben, die des Bildes nach unten; jede Koordinate wird hier gespiegelt.
/// </summary>
public static class GebaeudeAnsichtZeichnung
{
    /// <summary>Die Farben der Zonenstellen, in der Reihe der Klassen epos-gebansicht-zone--0 … --7.</summary>
    public static readonly IReadOnlyList<string> ZONENFARBEN =
        ["#4e79a7", "#f28e2b", "#59a14f", "#e15759", "#76b7b2", "#edc948", "#b07aa1", "#9c755f"];

    /// <summary>Der Bildausschnitt eines Geschosses: die viewBox und die Schriftgröße darin.</summary>
    public sealed record Ausschnitt(string ViewBox, double Schrift);

    /// <summary>Eine Strecke in Bildkoordinaten, als fertige Attributwerte.</summary>
    public sealed record Strecke(string X1, string Y1, string X2, string Y2);

    /// <summary>
    /// Der Ausschnitt um alle Umrisse des Geschosses mit einem Rand von 5 % der größeren Seite; die
    /// Schrift ist 2,5 % der größeren Seite. Ohne Punkte gilt die Hülle des Geschosses.
    /// </summary>
    public static Ausschnitt AusschnittVon(GebaeudeAnsichtGeschoss g)
    {
        var punkte = g.Raeume.SelectMany(r => r.Polygone).Where(p => p.Count >= 3).SelectMany(p => p).ToList();
        double minX = punkte.Count > 0 ? punkte.Min(p => p.X) : g.MinX;
        double maxX = punkte.Count > 0 ? punkte.Max(p => p.X) : g.MaxX;
        double minY = punkte.Count > 0 ? punkte.Min(p => p.Y) : g.MinY;
        double maxY = punkte.Count > 0 ? punkte.Max(p => p.Y) : g.MaxY;
        // A degenerate plan (a single point or a line) still gets a box of one unit.
        double seite = Math.Max(Math.Max(maxX - minX, maxY - minY), 1d);
        double rand = seite * 0.05;
        string box = string.Join(" ",
            Zahl(minX - rand), Zahl(-maxY - rand), Zahl(maxX - minX + 2 * rand), Zahl(maxY - minY + 2 * rand));
        return new Ausschnitt(box, seite * 0.025);
    }

    /// <summary>Die Punkte eines Umrisses als Wert des points-Attributs.</summary>
    public static string Punkte(IReadOnlyList<GebaeudeAnsichtPunkt> p) =>
        string.Join(" ", p.Select(q => Zahl(q.X) + "," + Zahl(-q.Y)));

    /// <summary>Eine Zahl für SVG: unabhängig von der Kultur, auf drei Stellen gerundet; -0 wird 0.</summary>
    public static string Zahl(double wert) =>
        (Math.Round(wert, 3) + 0d).ToString("0.###", CultureInfo.InvariantCulture);

    /// <summary>
    /// Der Abschnitt <paramref name="von"/> bis <paramref name="bis"/> (Anteile 0 … 1) der Kante
    /// <paramref name="kante"/>, die vom Punkt gleicher Stelle zum nächsten (nach dem letzten zum
    /// ersten) läuft.
    /// </summary>
    public static Strecke StreckeVon(IReadOnlyList<GebaeudeAnsichtPunkt> polygon, int kante, double von, double bis)
    {
        var a = polygon[kante];
        var b = polygon[(kante + 1) % polygon.Count];
        double x1 = a.X + (b.X - a.X) * von, y1 = a.Y + (b.Y - a.Y) * von;
        double x2 = a.X + (b.X - a.X) * bis, y2 = a.Y + (b.Y - a.Y) * bis;
        return new Strecke(Zahl(x1), Zahl(-y1), Zahl(x2), Zahl(-y2));
    }

    /// <summary>
    /// Die Lage der Beschriftung eines Raums: über der Mitte seines größten Umrisses der Name, eine
    /// Schrifthöhe tiefer die Fläche. Ist der Umriss schmaler als sechs oder niedriger als zwei
    /// Schrifthöhen, passt die Beschriftung nicht hinein: <c>null</c>.
    /// </summary>
    public static (double X, double NameY, double FlaecheY)? Beschriftung(GebaeudeAnsichtRaum r, double schrift)
    {
        var polygon = Groesster(r);
        if (polygon is null)
        {
            return null;
        }
        var m = Mitte(polygon);
        double breite = polygon.Max(p => p.X) - polygon.Min(p => p.X);
        double hoehe = polygon.Max(p => p.Y) - polygon.Min(p => p.Y);
        if (breite < schrift * 6 || hoehe < schrift * 2)
        {
            return null;
        }
        return (m.X, m.Y - schrift * 0.1, m.Y + schrift * 0.9);
    }

    /// <summary>Die Mitte des größten Umrisses eines Raums in Bildkoordinaten; ohne Umriss <c>null</c>.</summary>
    public static (double X, double Y)? Mitte(GebaeudeAnsichtRaum r) =>
        Groesster(r) is { } polygon ? Mitte(polygon) : null;

    /// <summary>Die Farbe einer Zonenstelle; Stellen über der Palette beginnen wieder vorn, ohne Stelle grau.</summary>
    public static string Farbe(int stelle) =>
        stelle < 0 ? "#9e9e9e" : ZONENFARBEN[stelle % ZONENFARBEN.Count];

    /// <summary>Der Umriss mit der größten Fläche unter denen mit mindestens drei Punkten.</summary>
    private static IReadOnlyList<GebaeudeAnsichtPunkt>? Groesster(GebaeudeAnsichtRaum r) =>
        r.Polygone.Where(p => p.Count >= 3).OrderByDescending(p => Math.Abs(Flaeche(p))).FirstOrDefault();

    /// <summary>Die vorzeichenbehaftete Fläche nach der Gaußschen Trapezformel.</summary>
    private static double Flaeche(IReadOnlyList<GebaeudeAnsichtPunkt> p)
    {
        double summe = 0;
        for (int i = 0; i < p.Count; i++)
        {
            var a = p[i];
            var b = p[(i + 1) % p.Count];
            summe += a.X * b.Y - b.X * a.Y;
        }
        return summe / 2;
    }

    /// <summary>
    /// Der Schwerpunkt des Umrisses (gespiegelt); ein Umriss ohne Fläche nimmt das Mittel seiner Punkte.
    /// </summary>
    private static (double X, double Y) Mitte(IReadOnlyList<GebaeudeAnsichtPunkt> p)
    {
        double a = Flaeche(p);
        if (Math.Abs(a) < 1e-12)
        {
            return (p.Average(q => q.X), -p.Average(q => q.Y));
        }
        double cx = 0, cy = 0;
        for (int i = 0; i < p.Count; i++)
        {
            var s = p[i];
            var t = p[(i + 1) % p.Count];
            double k = s.X * t.Y - t.X * s.Y;
            cx += (s.X + t.X) * k;
            cy += (s.Y + t.Y) * k;
        }
        return (cx / (6 * a), -cy / (6 * a));
    }
}
