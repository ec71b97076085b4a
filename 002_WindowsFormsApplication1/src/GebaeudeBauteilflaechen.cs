/*
 * Builds the surface rows and room-body rows for one building. The outer Bilden checks the index,
 * supplies floor plans and turns any exception into an empty set. The inner Bilden first indexes
 * rooms and surface groups. It then passes each component and each of its openings to
 * Bauteilflaechen, which appends rows and records their identifiers in the shared gesehen and
 * mitFlaeche sets. Next it adds rows from body triangles for surface groups that are still
 * uncovered. Last, it emits one body row per room body; its edge data refers to surface rows by
 * identifier, so every surface row must exist before this step.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using static WindowsFormsApplication1.Flaechenluecken;
using static WindowsFormsApplication1.Kantenregel;

namespace WindowsFormsApplication1;

/// <summary>Envelope surfaces per building. Surface rows come from the boundaries of the
/// components and their openings and, for surface groups without such a row, from the
/// triangles of the room bodies. Each room body also yields a body row with its triangles and,
/// when floor plans are given, its edge data.</summary>
internal static class GebaeudeBauteilflaechen
{
    /// <summary>Number of decimal places in the stored coordinates.</summary>
    internal const int STELLEN = 4;

    /// <summary>The surface set of the building at <paramref name="index"/>;
    /// <see cref="Bauteilflaechensatz.Leer"/> when the index is invalid or the derivation fails.</summary>
    internal static Bauteilflaechensatz Bilden(GebaeudeAbbild abbild, int index,
        IReadOnlyList<Raumgrundriss>? grundrisse = null)
    {
        // An index outside 0..Count-1 yields the empty set before any work is done.
        if (abbild is null || index < 0 || index >= abbild.Gebaeude.Count) return Bauteilflaechensatz.Leer;
        // When no floor plans are passed, they are derived from the same building, so the inner
        // call always receives a non-null list and computes edge data. A missing north angle
        // counts as 0 degrees.
        try { return Bilden(abbild.Gebaeude[index], abbild.NordwinkelWirksamGrad ?? 0d, grundrisse ?? GebaeudeRaumgrundrisse.Bilden(abbild, index)); }
        catch (Exception) { return Bauteilflaechensatz.Leer; }
    }

    internal static Bauteilflaechensatz Bilden(AbbildGebaeude g, double drehungGrad,
        IReadOnlyList<Raumgrundriss>? grundrisse = null)
    {
        if (g is null) return Bauteilflaechensatz.Leer;
        // Rooms with an empty identifier are skipped, and for duplicate identifiers the first room
        // wins.
        var raeume = new Dictionary<string, AbbildRaum>(StringComparer.Ordinal);
        foreach (var r in g.Raeume)
            if (!string.IsNullOrEmpty(r.Kennung)) raeume.TryAdd(r.Kennung, r);
        // Groups are keyed by component and room, with a missing room stored as "", and also by
        // component alone. For each key the first surface group row wins.
        var gruppeJeBauteilRaum = new Dictionary<(string Bauteil, string Raum), Flaechengruppe>();
        var gruppeJeBauteil = new Dictionary<string, Flaechengruppe>(StringComparer.Ordinal);
        foreach (var fz in g.Flaechengruppen ?? Array.Empty<Flaechengruppenzeile>())
            if (fz.Bauteilkennung is { } bk)
            { gruppeJeBauteilRaum.TryAdd((bk, fz.Raumkennung ?? ""), fz.Gruppe); gruppeJeBauteil.TryAdd(bk, fz.Gruppe); }
        var flaechen = new List<Bauteilflaechenzeile>();
        // gesehen holds every emitted row identifier, so each identifier yields at most one row
        // across component and body rows. mitFlaeche holds the components that received at least
        // one component row.
        var gesehen = new HashSet<string>(StringComparer.Ordinal);
        var mitFlaeche = new HashSet<string>(StringComparer.Ordinal);
        foreach (var b in g.Bauteile)
        {
            // Components pass no parent. Openings pass their component, which supplies the R7
            // group fallback and a room fallback.
            Bauteilflaechen(b, null, drehungGrad, raeume, gruppeJeBauteilRaum, gruppeJeBauteil, flaechen, gesehen, mitFlaeche);
            foreach (var fa in b.Oeffnungen) Bauteilflaechen(fa, b, drehungGrad, raeume, gruppeJeBauteilRaum, gruppeJeBauteil, flaechen, gesehen, mitFlaeche);
        }

        // Surface groups of a room body without a component surface row → rows from the body's triangles.
        var familien = g.Flaechengruppen ?? Array.Empty<Flaechengruppenzeile>();
        // Maps a surface group's index to the identifier of the body-derived row made from it. The
        // edge step reads this map for groups without a component.
        var auspraegungAnFamilie = new Dictionary<int, string>();
        // Holds components and their openings by identifier; here it is used only for names and
        // type names.
        var boundingBoxJeBauteil = BauteileJeKennung(g);
        for (var i = 0; i < familien.Count; i++)
        {
            var fz = familien[i];
            // Skips groups with no room, with a room that is not in the map, or with a room that
            // has no body.
            if (fz.Raumkennung is not { } raum || !raeume.TryGetValue(raum, out var r) || r.Koerper is not { } koerper) continue;
            // A group with a component is skipped once that component has a component row. A group
            // without a component is skipped only when it is R0.
            if (fz.Bauteilkennung is { } bkz ? mitFlaeche.Contains(bkz) : fz.Gruppe == Flaechengruppe.R0) continue;
            // When Luecke returns null, no row is made for this group.
            if (Flaechenluecken.Luecke(fz.Raumkennung, koerper, fz.Dreiecksindizes, fz.Gruppe, drehungGrad) is not { } zeile) continue;
            // The identifier is the room identifier plus "#" and the group's index, shortened. For
            // example, room "R1" at index 3 gives "R1#3" before shortening.
            var qkr = Quellkennung.Kuerzen(fz.Raumkennung + "#" + i.ToString(CultureInfo.InvariantCulture));
            if (!gesehen.Add(qkr)) continue;
            auspraegungAnFamilie[i] = qkr;
            // Projects the triangles to their outline ring. The negated einRing flag is passed
            // into the row below.
            var projektion = Umriss(koerper, fz.Dreiecksindizes, out var einRing);
            var normale = Mittelnormale(koerper, fz.Dreiecksindizes);
            // Bauteilart is filled only when the group has no component. The source tag is
            // "KOERPER".
            flaechen.Add(new Bauteilflaechenzeile(qkr, fz.Bauteilkennung, Quellkennung.Kuerzen(fz.Raumkennung), null, r.GeschossName ?? r.GeschossKennung,
                PunkteJson(projektion), PunktJson(normale), Neigung(zeile.NeigungGrad), Azimut(zeile.AzimutGrad),
                zeile.FlaecheM2, fz.Gruppe.ToString(), fz.Bauteilkennung is null ? zeile.Bauteilart : null, !einRing, "KOERPER", null)
            {
                Flaechenname = fz.Bauteilkennung is { } bkn && boundingBoxJeBauteil.TryGetValue(bkn, out var bt_B) ? NameOderNull(bt_B.Name) : null,
                Typname = fz.Bauteilkennung is { } bkt && boundingBoxJeBauteil.TryGetValue(bkt, out var b_Q) ? NameOderNull(b_Q.Typname) : null
            });
        }

        // Room bodies → body rows with their triangles and, when floor plans are given, their edges.
        var raumkoerper = new List<Raumkoerperzeile>();
        var koerperGesehen = new HashSet<string>(StringComparer.Ordinal);
        var grundrissAnRaum = new Dictionary<string, Raumgrundriss>(StringComparer.Ordinal);
        // Floor plans are keyed by their Quellkennung; null entries and empty keys are skipped,
        // and the first plan per key wins.
        foreach (var grund in grundrisse ?? Array.Empty<Raumgrundriss>()) if (grund is not null && !string.IsNullOrEmpty(grund.Quellkennung)) grundrissAnRaum.TryAdd(grund.Quellkennung, grund);
        var oeffnungen = Oeffnungen(g);
        foreach (var r in g.Raeume)
        {
            var qkr = Quellkennung.Kuerzen(r.Kennung ?? "");
            // Skips rooms whose shortened identifier is empty, rooms with no body or zero
            // triangles, and shortened identifiers that have already been used.
            if (qkr.Length == 0 || r.Koerper is not { DreieckZahl: not 0 } koerper || !koerperGesehen.Add(qkr)) continue;
            string? kantenJson = null;
            if (grundrisse is not null)
            {
                var familienZumRaum = new List<Flaechengruppenzeile>();
                var flecheJeZeile = new Dictionary<Flaechengruppenzeile, string>(ReferenceEqualityComparer.Instance);
                for (var i = 0; i < familien.Count; i++)
                {
                    var fz = familien[i];
                    if (!string.Equals(fz.Raumkennung, r.Kennung, StringComparison.Ordinal)) continue;
                    familienZumRaum.Add(fz);
                    // A group without a component maps to its body-derived row, or to null when
                    // none was made. A group with a component maps through Flaechenkennung, which
                    // may also return null.
                    flecheJeZeile[fz] = fz.Bauteilkennung is null
                        ? (auspraegungAnFamilie.TryGetValue(i, out var auspr) ? auspr : null)
                        : Flaechenkennung(flaechen, fz.Bauteilkennung, qkr)!;
                }
                // The polygons come from the room's floor plan, looked up by shortened room
                // identifier, or from null when there is none. The delegate resolves each group
                // row by reference to the surface identifier found above.
                kantenJson = Kantenregel.Bilden(koerper, familienZumRaum, Kantenregel.Polygone(grundrissAnRaum.TryGetValue(qkr, out var grund) ? grund : null), false, oeffnungen,
                    z => flecheJeZeile.TryGetValue(z, out var k) ? k : null)!.Json();
            }
            raumkoerper.Add(new Raumkoerperzeile(qkr, DreieckeJson(koerper), koerper.Vereinfacht) { KantenJson = kantenJson });
        }
        return new Bauteilflaechensatz(raumkoerper, flaechen);
    }

    /// <summary>
    /// Prefers a row that matches both component and shortened room identifier. Otherwise it takes
    /// the first row of the component, and otherwise returns null.
    /// </summary>
    private static string? Flaechenkennung(List<Bauteilflaechenzeile> flaechen, string bauteil, string raum)
        => flaechen.FirstOrDefault(f => f.Bauteilkennung == bauteil && f.Raumkennung == raum)?.Quellkennung
           ?? flaechen.FirstOrDefault(f => f.Bauteilkennung == bauteil)?.Quellkennung;

    /// <summary>The openings of the building: each R7 surface group without a room whose
    /// component has a body contributes that body's points.</summary>
    internal static IReadOnlyList<(string Bauteilkennung, IReadOnlyList<double[]> RechteckM)> Oeffnungen(AbbildGebaeude g)
    {
        // Only groups with no room, with group R7, and whose component or opening has a body
        // contribute; each contributes that body's points.
        var bauteile = BauteileJeKennung(g);
        var liste = new List<(string, IReadOnlyList<double[]>)>();
        foreach (var z in g.Flaechengruppen ?? Array.Empty<Flaechengruppenzeile>())
            if (z.Raumkennung is null && z.Bauteilkennung is { } b && z.Gruppe == Flaechengruppe.R7
                && bauteile.TryGetValue(b, out var k) && k.Koerper is not null)
                liste.Add((b, k.Koerper.PunkteM));
        return liste;
    }

    /// <summary>
    /// Includes openings as well as components. On a duplicate identifier the first entry wins.
    /// </summary>
    private static Dictionary<string, AbbildBauteil> BauteileJeKennung(AbbildGebaeude g)
    {
        var d = new Dictionary<string, AbbildBauteil>(StringComparer.Ordinal);
        foreach (var b in g.Bauteile)
        {
            if (b.Kennung is not null) d.TryAdd(b.Kennung, b);
            foreach (var o in b.Oeffnungen) if (o.Kennung is not null) d.TryAdd(o.Kennung, o);
        }
        return d;
    }

    /// <summary>The trimmed name when it carries text, else <c>null</c>.</summary>
    internal static string? NameOderNull(string? s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

    /// <summary>Adds one surface row per boundary ring of the component (at least three points);
    /// without such a boundary, one row from the component's own ring. The first row per
    /// identifier wins.</summary>
    private static void Bauteilflaechen(AbbildBauteil b, AbbildBauteil? eltern, double drehungGrad,
        IReadOnlyDictionary<string, AbbildRaum> raeume,
        IReadOnlyDictionary<(string Bauteil, string Raum), Flaechengruppe> gruppeJeBauteilRaum,
        IReadOnlyDictionary<string, Flaechengruppe> gruppeJeBauteil,
        List<Bauteilflaechenzeile> flaechen, HashSet<string> gesehen, HashSet<string> mitFlaeche)
    {
        // A component without a non-empty identifier adds nothing.
        if (b?.Kennung is not { Length: > 0 } qk) return;
        var kandidaten = new List<(string Quelle, string? Raum, IReadOnlyList<double[]> Ring, double[]? Normale, double? F, bool Exakt)>();
        // j counts every boundary, including those skipped for too few points, so a generated
        // identifier keeps the boundary's position. For example, the second boundary of "W1"
        // without its own identifier becomes "W1#2".
        var j = 0;
        foreach (var gr in b.Grenzen)
        {
            j++;
            if (gr.RandpunkteM is not { Count: >= 3 } ring) continue;
            kandidaten.Add((string.IsNullOrEmpty(gr.Kennung) ? qk + "#" + j.ToString(CultureInfo.InvariantCulture) : gr.Kennung,
                gr.RaumKennung, ring, gr.Normale, gr.FlaecheM2, true));
        }
        // Used only when no boundary qualified. The room is the first non-empty neighbour
        // identifier, then the first boundary room, then the parent's first neighbour. The row is
        // marked not exact.
        if (kandidaten.Count == 0 && b.RandpunkteM is { Count: >= 3 } rand)
            kandidaten.Add((b.Kennung, b.Nachbarn.Select(x => x.Kennung).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? b.Grenzen.Select(x => x.RaumKennung).FirstOrDefault(x => !string.IsNullOrEmpty(x))
                // Eine Öffnung ohne eigenen Raum liegt im Raum ihrer Fläche.
                ?? eltern?.Nachbarn.Select(x => x.Kennung).FirstOrDefault(x => !string.IsNullOrEmpty(x)), rand, null, b.BruttoflaecheM2, false));
        foreach (var (typ_Quelle, raumkennung, ring, normaleRoh, bare, exakt) in kandidaten)
        {
            var qk2 = Quellkennung.Kuerzen(typ_Quelle);
            // A row whose shortened identifier is already taken is dropped and does not mark the
            // component in mitFlaeche.
            if (!gesehen.Add(qk2)) continue;
            var normale = Newell(ring);
            // Prefers the supplied normal, then the Newell normal of the ring, then straight up.
            var normaleNorm = Einheit(normaleRoh) ?? Einheit(normale) ?? new double[] { 0, 0, 1 };
            // the component's own values apply only to its own ring, else derived from the normal
            var neigung = !exakt && b.NeigungGrad is { } z ? z : Flaechenluecken.Neigung(normaleNorm);
            var azimut = !exakt && b.AzimutGrad is { } a ? a : Flaechenluecken.Azimut(normaleNorm, drehungGrad);
            // Area order: the boundary's given area, then the component's gross area for its own
            // ring, then half the Newell length. For example, a unit square ring gives a Newell
            // vector of (0,0,2) and an area of 1.
            var flaeche = bare ?? (exakt ? null : b.BruttoflaecheM2) ?? 0.5 * Betrag(normale);
            // group: by component and room, then by component, openings R7, else by classification
            var gruppe = raumkennung is not null && gruppeJeBauteilRaum.TryGetValue((b.Kennung, raumkennung), out var g) ? g
                : gruppeJeBauteil.TryGetValue(b.Kennung, out g) ? g
                : eltern is not null ? Flaechengruppe.R7
                : Mengengruppe(b).GetValueOrDefault();
            // The storey comes from the room (name, then identifier) and falls back to the
            // component's storey.
            var raum = raumkennung is not null && raeume.TryGetValue(raumkennung, out var r) ? r : null;
            // The area is rounded to 6 places and clamped to zero or above. The source tag is
            // "DATEI".
            flaechen.Add(new Bauteilflaechenzeile(
                qk2, b.Kennung, raumkennung is null ? null : Quellkennung.Kuerzen(raumkennung), eltern?.Kennung,
                raum?.GeschossName ?? raum?.GeschossKennung ?? b.GeschossKennung,
                PunkteJson(ring), PunktJson(normaleNorm), Neigung(neigung), Azimut(azimut),
                Math.Max(0d, Math.Round(flaeche, 6)), gruppe.ToString(), null, false, "DATEI", null)
            { Flaechenname = NameOderNull(b.Name), Typname = NameOderNull(b.Typname), UWert = b.UWertWm2K, GWert = b.GWert });
            // This marks the component as covered, so the body-triangle pass skips its surface
            // groups.
            mitFlaeche.Add(b.Kennung);
        }
    }

    /// <summary>
    /// NaN becomes 90. Other values are clamped to 0..180 and rounded to 6 places.
    /// </summary>
    internal static double Neigung(double grad) => double.IsNaN(grad) ? 90d : Math.Round(Math.Max(0d, Math.Min(180d, grad)), 6);

    /// <summary>
    /// Null, NaN or infinite values become 0. Other values are normalised into [0,360). For
    /// example, -30 gives 330, 720 gives 0, and 359.9999999 rounds to 360 and so becomes 0.
    /// </summary>
    internal static double Azimut(double? grad)
    {
        if (grad is not { } gr || double.IsNaN(gr) || double.IsInfinity(gr)) return 0d;
        var a = Math.Round(gr % 360d, 6);
        if (a < 0d) a += 360d;
        return a >= 360d ? 0d : a;
    }

    /// <summary>
    /// Newell's method sums over the closing edge too. The vector's length is twice the area of a
    /// planar ring, and its direction follows the winding.
    /// </summary>
    private static double[] Newell(IReadOnlyList<double[]> ring)
    {
        var n = new double[3];
        for (var i = 0; i < ring.Count; i++)
        {
            var p = ring[i]; var q = ring[(i + 1) % ring.Count];
            n[0] += (p[1] - q[1]) * (p[2] + q[2]);
            n[1] += (p[2] - q[2]) * (p[0] + q[0]);
            n[2] += (p[0] - q[0]) * (p[1] + q[1]);
        }
        return n;
    }

    private static double Betrag(double[]? v) => v is null ? 0d : Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);

    /// <summary>
    /// Returns null for a null vector, fewer than three components, or a length of 1e-12 or less.
    /// </summary>
    private static double[]? Einheit(double[]? v)
    {
        var b = Betrag(v);
        return v is null || v.Length < 3 || b <= 1e-12 ? null : new[] { v[0] / b, v[1] / b, v[2] / b };
    }

    /// <summary>
    /// Area-weighted sum of stored triangle normals. It skips indices without a normal and
    /// zero-area triangles, and falls back to straight up when the sum vanishes.
    /// </summary>
    private static double[] Mittelnormale(Dateikoerper k, IReadOnlyList<int> dreiecke)
    {
        var n = new double[3];
        foreach (var i in dreiecke)
        {
            var f = Flaechenluecken.Dreiecksflaeche(k, i);
            var dn = i >= 0 && i < k.Normalen.Count ? k.Normalen[i] : null;
            if (f <= 0d || dn is null) continue;
            n[0] += dn[0] * f; n[1] += dn[1] * f; n[2] += dn[2] * f;
        }
        return Einheit(n) ?? new double[] { 0, 0, 1 };
    }

    /// <summary>Boundary ring of the included triangles: the edges used exactly once in the mesh
    /// welded at 0.1 mm, followed from the first boundary point.</summary>
    /// <returns>The ring (≥3 points) in model metres; all welded points when no ring is found.</returns>
    internal static IReadOnlyList<double[]> Umriss(Dateikoerper k, IReadOnlyList<int> dreiecke, out bool einRing)
    {
        einRing = false;
        var punkte = new List<double[]>();
        var schluessel = new Dictionary<(long, long, long), int>();
        // Welds points by rounding coordinates times 10000. Points that round to the same key
        // share the index of the first point seen.
        int Punkt(int p)
        {
            var xyz = k.PunkteM[p];
            var key = ((long)Math.Round(xyz[0] * 10000d), (long)Math.Round(xyz[1] * 10000d), (long)Math.Round(xyz[2] * 10000d));
            if (!schluessel.TryGetValue(key, out var i)) { schluessel[key] = i = punkte.Count; punkte.Add(xyz); }
            return i;
        }
        var kanten = new Dictionary<(int, int), int>();
        var richtung = new List<(int A, int B)>();
        foreach (var i in dreiecke)
        {
            if (i < 0 || i >= k.Dreiecke.Count) continue;
            var d = k.Dreiecke[i];
            var t = new[] { Punkt(d[0]), Punkt(d[1]), Punkt(d[2]) };
            for (var e = 0; e < 3; e++)
            {
                var a = t[e]; var b = t[(e + 1) % 3];
                // Edges that collapse to a single point after welding are ignored.
                if (a == b) continue;
                var una = (Math.Min(a, b), Math.Max(a, b));
                kanten[una] = kanten.TryGetValue(una, out var n) ? n + 1 : 1;
                richtung.Add((a, b));
            }
        }
        var nahe = new Dictionary<int, int>();
        var rand = 0;
        // A boundary edge occurs exactly once. nahe keeps the first outgoing boundary edge per
        // start point.
        foreach (var (a, b) in richtung)
            if (kanten[(Math.Min(a, b), Math.Max(a, b))] == 1) { rand++; nahe.TryAdd(a, b); }
        // With fewer than three boundary edges there is no ring, so all welded points are
        // returned.
        if (rand < 3 || nahe.Count == 0) return punkte; // degenerate: all points
        var ring = new List<double[]>();
        var start = nahe.Keys.First();
        var cur = start;
        var vorbei = new HashSet<int>();
        // Follows successors until a point repeats or has no successor.
        while (vorbei.Add(cur) && nahe.TryGetValue(cur, out var weiter)) { ring.Add(punkte[cur]); cur = weiter; }
        // True only for one closed loop that uses every boundary edge. Holes or several loops
        // leave it false.
        einRing = cur == start && ring.Count == rand && ring.Count >= 3;
        return ring.Count >= 3 ? ring : punkte;
    }

    /// <summary>
    /// NaN and infinity print as 0. Values are rounded to STELLEN places and printed invariantly
    /// without trailing zeros.
    /// </summary>
    private static string Zahl(double x) => Math.Round(double.IsNaN(x) || double.IsInfinity(x) ? 0d : x, STELLEN).ToString("0.####", CultureInfo.InvariantCulture);

    internal static string PunktJson(double[] p) => "[" + Zahl(p[0]) + "," + Zahl(p[1]) + "," + Zahl(p[2]) + "]";

    /// <summary>
    /// A null list gives "[]".
    /// </summary>
    internal static string PunkteJson(IReadOnlyList<double[]> punkte) => "[" + string.Join(",", (punkte ?? Array.Empty<double[]>()).Select(PunktJson)) + "]";

    /// <summary>Bare JSON array of the triangles [[x,y,z],[x,y,z],[x,y,z]] in model metres.</summary>
    internal static string DreieckeJson(Dateikoerper k)
    {
        // Every triangle is written out, including degenerate ones, as three points each.
        var sb = new StringBuilder("[");
        for (var i = 0; i < k.Dreiecke.Count; i++)
        {
            var d = k.Dreiecke[i];
            if (i > 0) sb.Append(',');
            sb.Append('[').Append(PunktJson(k.PunkteM[d[0]])).Append(',').Append(PunktJson(k.PunkteM[d[1]])).Append(',').Append(PunktJson(k.PunkteM[d[2]])).Append(']');
        }
        return sb.Append(']').ToString();
    }
}

/// <summary>A surface gap of a building with its identifier and an optional zone.</summary>
internal sealed record GebaeudeFlaechenluecke(string Flaechenkennung, Flaechenluecke Luecke, int? Zone)
{
    /// <summary>Key from the room and the gap's triangle indices.</summary>
    internal string Merkschluessel => Luecke.Raumkennung + "|" + string.Join(",", Luecke.Dreiecke);

    internal string? Gegenflaeche { get; init; }
    internal bool Gegenseite { get; init; }
}
