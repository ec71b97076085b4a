using System.Text.Json;

namespace WindowsFormsApplication1;

/// <summary>
/// Das Kantenbild eines Raumkörpers (<see cref="Raumkantenbild"/>): je Dreieck Flächengruppe,
/// Bauteil und Fläche aus den Flächengruppenzeilen, je Kante der Grundrisspolygone die Gruppe
/// und das Bauteil der Wanddreiecke, die an ihr stehen, die Öffnungen als Marken auf den Kanten,
/// die Bodengruppe und die Randkanten des Netzes. Dazu das Lesen des gespeicherten Netzes.
/// </summary>
internal static class Kantenregel
{
    /// <summary>Größter Abstand (m) eines Wanddreiecks von der Linie einer Grundrisskante.</summary>
    internal const double KANTE_TOLERANZ_M = 0.05;

    /// <summary>Größter Abstand (m) einer Öffnung von der Linie einer Grundrisskante (Wanddicke).</summary>
    internal const double OEFFNUNG_TOLERANZ_M = 0.6;

    /// <summary>Ein Dreieck gilt als Wand, wenn der Betrag der z-Komponente seiner Normale darunter liegt.</summary>
    internal const double WAND_NZ_MAX = 0.3;

    /// <summary>Ein Dreieck gilt als Boden, wenn die z-Komponente seiner Normale darunter liegt (nach unten).</summary>
    internal const double BODEN_NZ_MAX = -0.7;

    /// <summary>Die Polygone (x, y in m) der Ringe eines Grundrisses; leer ohne Grundriss.</summary>
    internal static IReadOnlyList<IReadOnlyList<double[]>> Polygone(Raumgrundriss? grundriss) =>
        grundriss is null
            ? Array.Empty<IReadOnlyList<double[]>>()
            : grundriss.Ringe.Select(r => (IReadOnlyList<double[]>)r.PunkteMm
                .Select(p => new[] { p[0] / 1000d, p[1] / 1000d }).ToList()).ToList();

    /// <summary>
    /// Die Flächengruppe eines Bauteils aus Art und (wirksamer) Randbedingung: Fenster, Türen und
    /// Vorhangfassaden gegen Außenluft R7, sonst Außenluft R1, Erdreich R3, unbeheizt R2 bei
    /// Innenwänden und R4 sonst, eine Zone R0; unbekannt <c>null</c>.
    /// </summary>
    internal static Flaechengruppe? Mengengruppe(AbbildBauteil? b)
    {
        if (b is null) return null;
        Randbedingung rand = b.RandbedingungWirksam ?? b.Randbedingung;
        if (rand == Randbedingung.Aussenluft && b.Art is Bauteilart.Fenster or Bauteilart.Tuer or Bauteilart.Vorhangfassade)
            return Flaechengruppe.R7;
        return rand switch
        {
            Randbedingung.Aussenluft => Flaechengruppe.R1,
            Randbedingung.Erdreich => Flaechengruppe.R3,
            Randbedingung.Unbeheizt => b.Art == Bauteilart.Innenwand ? Flaechengruppe.R2 : Flaechengruppe.R4,
            Randbedingung.Zone => Flaechengruppe.R0,
            _ => null,
        };
    }

    /// <summary>
    /// Das Kantenbild eines Körpers; <c>null</c> ohne Dreiecke. Ein Dreieck nimmt die erste
    /// Flächengruppenzeile, die es nennt. Eine Polygonkante erhält die Gruppe mit der größten
    /// Fläche unter den Wanddreiecken, deren Ecken höchstens <see cref="KANTE_TOLERANZ_M"/> von
    /// ihrer Linie liegen und die die Kante überdecken, und in dieser Gruppe das Bauteil mit der
    /// größten Fläche. Jede Öffnung wird als Marke (Anteil Von–Bis der Kante) der nächsten Kante
    /// zugeschlagen, an deren Linie alle ihre Punkte innerhalb <see cref="OEFFNUNG_TOLERANZ_M"/>
    /// liegen.
    /// </summary>
    internal static Raumkantenbild? Bilden(Dateikoerper koerper, IReadOnlyList<Flaechengruppenzeile>? familien,
        IReadOnlyList<IReadOnlyList<double[]>>? polygone, bool ohneBeschnitt,
        IReadOnlyList<(string Bauteilkennung, IReadOnlyList<double[]> RechteckM)>? oeffnungen,
        Func<Flaechengruppenzeile, string?>? flaecheVon)
    {
        if (koerper is null || koerper.DreieckZahl == 0) return null;
        int n = koerper.DreieckZahl;
        var gruppen = Enumerable.Repeat(Raumkantenbild.KEINE, n).ToArray();
        var bauteile = new string[n];
        var flaechen = new string[n];
        foreach (var f in familien ?? Array.Empty<Flaechengruppenzeile>())
        {
            string? flaeche = flaecheVon?.Invoke(f);
            foreach (int i in f.Dreiecksindizes ?? Array.Empty<int>())
                if (i >= 0 && i < n && gruppen[i] == Raumkantenbild.KEINE)
                { gruppen[i] = (byte)f.Gruppe; bauteile[i] = f.Bauteilkennung; flaechen[i] = flaeche!; }
        }

        var inhalt = new double[n];
        var normalen = new double[n][];
        for (int i = 0; i < n; i++)
        {
            var roh = Kreuz(koerper.PunkteM, koerper.Dreiecke[i]);
            inhalt[i] = 0.5 * Betrag(roh);
            normalen[i] = Einheit(i < koerper.Normalen.Count ? koerper.Normalen[i] : null) ?? Einheit(roh) ?? new double[] { 0, 0, 0 };
        }

        // Bodengruppe: die Gruppe mit der größten Fläche unter den nach unten weisenden Dreiecken.
        Flaechengruppe? boden = Enumerable.Range(0, n)
            .Where(i => gruppen[i] != Raumkantenbild.KEINE && normalen[i][2] < BODEN_NZ_MAX)
            .GroupBy(i => gruppen[i]).OrderByDescending(g => g.Sum(i => inhalt[i])).ThenBy(g => g.Key)
            .Select(g => (Flaechengruppe?)g.Key).FirstOrDefault();

        var polys = polygone ?? Array.Empty<IReadOnlyList<double[]>>();
        var kantengruppen = new List<IReadOnlyList<Flaechengruppe?>>();
        var kantenbauteile = new List<IReadOnlyList<string>>();
        var wand = Enumerable.Range(0, n)
            .Where(i => gruppen[i] != Raumkantenbild.KEINE && Math.Abs(normalen[i][2]) < WAND_NZ_MAX && inhalt[i] > 0).ToList();
        foreach (var poly in polys)
        {
            var gj = new List<Flaechengruppe?>();
            var bj = new List<string>();
            for (int k = 0; k < poly.Count; k++)
            {
                var (a, b) = (poly[k], poly[(k + 1) % poly.Count]);
                var auf = wand.Where(i => Lage(koerper.Dreiecke[i].Select(p => koerper.PunkteM[p]), a, b, KANTE_TOLERANZ_M) is not null).ToList();
                var beste = auf.GroupBy(i => gruppen[i]).OrderByDescending(g => g.Sum(i => inhalt[i])).ThenBy(g => g.Key).FirstOrDefault();
                gj.Add(beste is null ? null : (Flaechengruppe)beste.Key);
                bj.Add(beste?.Where(i => !string.IsNullOrEmpty(bauteile[i])).GroupBy(i => bauteile[i], StringComparer.Ordinal)
                    .OrderByDescending(g => g.Sum(i => inhalt[i])).Select(g => g.Key).FirstOrDefault()!);
            }
            kantengruppen.Add(gj);
            kantenbauteile.Add(bj);
        }

        var marken = new List<Raumkantenmarke>();
        foreach (var (kennung, rechteck) in oeffnungen ?? Array.Empty<(string, IReadOnlyList<double[]>)>())
        {
            (int Polygon, int Kante, double Von, double Bis, double Abstand)? beste = null;
            for (int p = 0; p < polys.Count; p++)
                for (int k = 0; k < polys[p].Count; k++)
                    if (Lage(rechteck, polys[p][k], polys[p][(k + 1) % polys[p].Count], OEFFNUNG_TOLERANZ_M) is { } l
                        && (beste is null || l.Abstand < beste.Value.Abstand))
                        beste = (p, k, l.Von, l.Bis, l.Abstand);
            if (beste is { } m) marken.Add(new Raumkantenmarke(m.Polygon, m.Kante, m.Von, m.Bis, kennung));
        }

        return new Raumkantenbild
        {
            Kantengruppen = kantengruppen,
            Kantenbauteile = kantenbauteile,
            Kantenmarken = marken,
            Bodengruppe = boden,
            Gruppen = gruppen,
            Dreiecksbauteile = bauteile,
            Dreiecksflaechen = flaechen,
            Randkanten = Randkanten(koerper),
            Art = "",
            Vermerke = ohneBeschnitt ? new[] { Koerpervermerk.OhneBeschnitt } : Array.Empty<Koerpervermerk>(),
            Quelle = Koerperquelle.Datei,
        };
    }

    /// <summary>
    /// Das Netz aus den gespeicherten Dreiecken (<c>[[[x,y,z],[x,y,z],[x,y,z]],…]</c> in m):
    /// Punkte auf 0,1 mm verschweißt, in der Reihenfolge ihres ersten Auftretens, je Dreieck die
    /// Normale aus den Kanten. Ohne Kantenbild fallen entartete Dreiecke weg; mit Kantenbild
    /// bleiben sie, damit die Gruppen je Dreieck zugeordnet bleiben. Dreiecke ohne drei Punkte
    /// fallen immer weg. <c>null</c> bei leerem oder unlesbarem Text.
    /// </summary>
    internal static Dateikoerper? Netz(string? dreieckeJson, Raumkantenbild? kanten, bool vereinfacht)
    {
        if (string.IsNullOrWhiteSpace(dreieckeJson)) return null;
        var dreiecke = new List<double[][]>();
        try
        {
            using var d = JsonDocument.Parse(dreieckeJson);
            foreach (var t in d.RootElement.EnumerateArray())
                dreiecke.Add(t.EnumerateArray().Select(p => p.EnumerateArray().Select(x => x.GetDouble()).ToArray()).ToArray());
        }
        catch (Exception ex) when (ex is JsonException or InvalidOperationException or FormatException) { return null; }

        var punkte = new List<double[]>();
        var index = new Dictionary<(long, long, long), int>();
        var liste = new List<int[]>();
        var normalen = new List<double[]?>();
        foreach (var t in dreiecke)
        {
            if (t.Length != 3 || t.Any(p => p.Length < 3)) continue;
            var roh = Kreuz(t[0], t[1], t[2]);
            if (kanten is null && Betrag(roh) <= 1e-12) continue;
            liste.Add(t.Select(p => Punktindex(p, punkte, index)).ToArray());
            normalen.Add(Einheit(roh));
        }
        return new Dateikoerper { PunkteM = punkte, Dreiecke = liste, Normalen = normalen, Vereinfacht = vereinfacht };
    }

    /// <summary>Die Randkanten (Kanten, die genau ein Dreieck nutzt) als Paare von Indizes der auf
    /// 0,1 mm verschweißten Punkte, wie <see cref="Netz"/> sie vergibt.</summary>
    internal static IReadOnlyList<int[]> Randkanten(Dateikoerper k)
    {
        var punkte = new List<double[]>();
        var index = new Dictionary<(long, long, long), int>();
        var richtung = new List<(int A, int B)>();
        var zahl = new Dictionary<(int, int), int>();
        foreach (var d in k.Dreiecke)
        {
            var t = d.Select(p => Punktindex(k.PunkteM[p], punkte, index)).ToArray();
            for (int e = 0; e < 3; e++)
            {
                int a = t[e], b = t[(e + 1) % 3];
                if (a == b) continue;
                var u = (Math.Min(a, b), Math.Max(a, b));
                zahl[u] = zahl.TryGetValue(u, out int z) ? z + 1 : 1;
                richtung.Add((a, b));
            }
        }
        return richtung.Where(r => zahl[(Math.Min(r.A, r.B), Math.Max(r.A, r.B))] == 1).Select(r => new[] { r.A, r.B }).ToList();
    }

    /// <summary>Lage von Punkten zu einer Kante a–b im Grundriss: der Anteil Von–Bis der Kante, den
    /// ihre Projektion überdeckt, und der größte Abstand von der Linie; <c>null</c>, wenn ein
    /// Punkt weiter als <paramref name="toleranz"/> entfernt ist oder nichts von der Kante überdeckt wird.</summary>
    internal static (double Von, double Bis, double Abstand)? Lage(IEnumerable<double[]> punkte, double[] a, double[] b, double toleranz)
    {
        double dx = b[0] - a[0], dy = b[1] - a[1], l2 = dx * dx + dy * dy;
        if (l2 <= 1e-12) return null;
        double von = double.MaxValue, bis = double.MinValue, abstand = 0;
        foreach (var p in punkte)
        {
            double px = p[0] - a[0], py = p[1] - a[1];
            double t = (px * dx + py * dy) / l2;
            double ab = Math.Abs(px * dy - py * dx) / Math.Sqrt(l2);
            if (ab > toleranz) return null;
            von = Math.Min(von, t); bis = Math.Max(bis, t); abstand = Math.Max(abstand, ab);
        }
        von = Math.Max(0, von); bis = Math.Min(1, bis);
        return bis - von > 1e-9 ? (Math.Round(von, 6), Math.Round(bis, 6), abstand) : null;
    }

    private static int Punktindex(double[] p, List<double[]> punkte, Dictionary<(long, long, long), int> index)
    {
        var key = ((long)Math.Round(p[0] * 10000d), (long)Math.Round(p[1] * 10000d), (long)Math.Round(p[2] * 10000d));
        if (!index.TryGetValue(key, out int i)) { index[key] = i = punkte.Count; punkte.Add(p); }
        return i;
    }

    private static double[] Kreuz(IReadOnlyList<double[]> punkte, int[] d) => Kreuz(punkte[d[0]], punkte[d[1]], punkte[d[2]]);

    private static double[] Kreuz(double[] a, double[] b, double[] c)
    {
        double ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2];
        double vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
        return new[] { uy * vz - uz * vy, uz * vx - ux * vz, ux * vy - uy * vx };
    }

    private static double Betrag(double[] v) => Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);

    private static double[]? Einheit(double[]? v)
    {
        if (v is null || v.Length < 3) return null;
        double b = Betrag(v);
        return b <= 1e-12 ? null : new[] { v[0] / b, v[1] / b, v[2] / b };
    }
}
