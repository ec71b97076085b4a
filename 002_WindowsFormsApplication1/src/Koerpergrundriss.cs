using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Rechnungen am Grundriss eines Raumkörpers in Millimeterpunkten.
/// </summary>
internal static class Koerpergrundriss
{
    /// <summary>
    /// Die doppelte vorzeichenbehaftete Fläche einer Kantenschleife (Gaußsche Trapezformel) in mm²:
    /// positiv gegen den Uhrzeigersinn, negativ im Uhrzeigersinn, 0 für weniger als drei Punkte.
    /// </summary>
    internal static long DoppelteFlaeche(IReadOnlyList<long[]> punkteMm)
    {
        if (punkteMm == null || punkteMm.Count < 3) return 0;
        long summe = 0;
        for (int i = 0; i < punkteMm.Count; i++)
        {
            long[] a = punkteMm[i];
            long[] b = punkteMm[(i + 1) % punkteMm.Count];
            summe += a[0] * b[1] - b[0] * a[1];
        }
        return summe;
    }

    /// <summary>Toleranz [m], in der ein Punkt auf der Boden- oder Deckenebene liegt.</summary>
    internal const double EBENE_TOLERANZ_M = 0.005;

    /// <summary>Mindestbetrag der z-Komponente der Einheitsnormale, ab dem ein Dreieck waagerecht liegt.</summary>
    internal const double WAAGERECHT_COS = 0.999;

    /// <summary>
    /// Der aus einem Körper hergeleitete Grundriss: ob er trägt, wie er hergeleitet ist, seine Ringe
    /// (Löcher im Uhrzeigersinn), Bodenebene und Höhe [m] und Vermerke.
    /// </summary>
    internal sealed record Ergebnis(bool Traegt, Umrissherleitung? Herleitung, IReadOnlyList<Grundrissring> Ringe,
        double BodenM, double HoeheM, IReadOnlyList<Grundrissvermerk> Vermerke);

    private static readonly Ergebnis Nichts = new(false, null, Array.Empty<Grundrissring>(), 0, 0, Array.Empty<Grundrissvermerk>());

    /// <summary>
    /// Leitet den Grundriss eines Raumkörpers her: die waagerechten Dreiecke auf seiner tiefsten
    /// Ebene (Boden), ohne solche die auf seiner höchsten (Decke), sonst die konvexe Hülle aller
    /// Punkte (Hülle). Bodenebene ist der tiefste Punkt, Höhe der Abstand zum höchsten. Trägt nicht
    /// ohne Höhe oder ohne Ring mit Fläche.
    /// </summary>
    internal static Ergebnis Ableiten(Dateikoerper k)
    {
        if (k == null || k.PunkteM.Count == 0 || k.DreieckZahl == 0)
            return Nichts;
        double boden = k.PunkteM.Min(p => p[2]);
        double hoehe = k.PunkteM.Max(p => p[2]) - boden;
        if (!(hoehe > 0))
            return Nichts;
        foreach ((Umrissherleitung herleitung, double ebene) in new[] { (Umrissherleitung.KoerperBoden, boden), (Umrissherleitung.KoerperDecke, boden + hoehe) })
        {
            var ringe = Randringe(k, ebene);
            if (ringe.Count > 0)
                return new Ergebnis(true, herleitung, ringe, boden, hoehe, Array.Empty<Grundrissvermerk>());
        }
        Grundrissring? huelle = Huelle(k.PunkteM.Select(Mm).ToList());
        return huelle == null ? Nichts
            : new Ergebnis(true, Umrissherleitung.KoerperHuelle, new[] { huelle }, boden, hoehe, Array.Empty<Grundrissvermerk>());
    }

    /// <summary>
    /// Die Randringe der waagerechten Dreiecke auf der Ebene: jedes Dreieck gegen den Uhrzeigersinn
    /// gelegt, bleiben die Kanten ohne Gegenkante; ihre Schleifen sind die Ringe, Löcher laufen im
    /// Uhrzeigersinn. Doppelt genannte Dreiecke zählen einmal.
    /// </summary>
    private static List<Grundrissring> Randringe(Dateikoerper k, double ebene)
    {
        var dreiecke = new HashSet<(long, long, long, long, long, long)>();
        var kanten = new Dictionary<(long, long), List<(long, long)>>();
        foreach (int[] d in k.Dreiecke)
        {
            if (d == null || d.Length < 3 || d.Any(i => i < 0 || i >= k.PunkteM.Count))
                continue;
            double[] a = k.PunkteM[d[0]], b = k.PunkteM[d[1]], c = k.PunkteM[d[2]];
            if (!Waagerecht(a, b, c) || new[] { a, b, c }.Any(p => Math.Abs(p[2] - ebene) > EBENE_TOLERANZ_M))
                continue;
            var ecken = new List<long[]> { Mm(a), Mm(b), Mm(c) };
            long doppelt = DoppelteFlaeche(ecken);
            if (doppelt == 0)
                continue;
            if (doppelt < 0)
                ecken.Reverse();
            var sortiert = ecken.OrderBy(p => p[0]).ThenBy(p => p[1]).ToList();
            if (!dreiecke.Add((sortiert[0][0], sortiert[0][1], sortiert[1][0], sortiert[1][1], sortiert[2][0], sortiert[2][1])))
                continue;
            for (int i = 0; i < 3; i++)
            {
                var von = (ecken[i][0], ecken[i][1]);
                var nach = (ecken[(i + 1) % 3][0], ecken[(i + 1) % 3][1]);
                // An edge met in the opposite direction is shared by two triangles and is inner.
                if (kanten.TryGetValue(nach, out var zurueck) && zurueck.Remove(von))
                    continue;
                if (!kanten.TryGetValue(von, out var weiter))
                    kanten[von] = weiter = new List<(long, long)>();
                weiter.Add(nach);
            }
        }
        var ringe = new List<Grundrissring>();
        foreach (var start in kanten.Keys.ToList())
        {
            while (kanten[start].Count > 0)
            {
                var punkte = new List<long[]>();
                var hier = start;
                // Follow the boundary edges until the loop closes or breaks off.
                while (kanten.TryGetValue(hier, out var naechste) && naechste.Count > 0)
                {
                    punkte.Add(new[] { hier.Item1, hier.Item2 });
                    var nach = naechste[0];
                    naechste.RemoveAt(0);
                    hier = nach;
                    if (hier == start)
                        break;
                }
                if (hier == start && punkte.Count >= 3 && DoppelteFlaeche(punkte) != 0)
                    ringe.Add(new Grundrissring(punkte));
            }
        }
        return ringe;
    }

    /// <summary>Die konvexe Hülle der Punkte gegen den Uhrzeigersinn (monotone Kette); null unter drei Ecken.</summary>
    private static Grundrissring? Huelle(List<long[]> punkte)
    {
        var p = punkte.GroupBy(x => (x[0], x[1])).Select(g => g.First()).OrderBy(x => x[0]).ThenBy(x => x[1]).ToList();
        if (p.Count < 3)
            return null;
        static long Kreuz(long[] o, long[] a, long[] b) => (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]);
        var h = new List<long[]>();
        foreach (var reihe in new[] { p, Enumerable.Reverse(p).ToList() })
        {
            int anfang = h.Count;
            foreach (long[] q in reihe)
            {
                while (h.Count >= anfang + 2 && Kreuz(h[h.Count - 2], h[h.Count - 1], q) <= 0)
                    h.RemoveAt(h.Count - 1);
                h.Add(q);
            }
            h.RemoveAt(h.Count - 1);
        }
        return h.Count >= 3 && DoppelteFlaeche(h) > 0 ? new Grundrissring(h) : null;
    }

    /// <summary>Ob das Dreieck waagerecht liegt (Normale nach oben oder unten).</summary>
    private static bool Waagerecht(double[] a, double[] b, double[] c)
    {
        double ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2];
        double vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
        double nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
        double l = Math.Sqrt(nx * nx + ny * ny + nz * nz);
        return l > 1e-12 && Math.Abs(nz) / l >= WAAGERECHT_COS;
    }

    /// <summary>Ein Punkt in Metern als Millimeterpunkt im Grundriss, z. B. 2.3456 als 2346.</summary>
    private static long[] Mm(double[] p) => new[] { (long)Math.Round(p[0] * 1000, MidpointRounding.AwayFromZero),
        (long)Math.Round(p[1] * 1000, MidpointRounding.AwayFromZero) };
}
