/*
 * Builds surface gaps, which are parts of the building envelope that have no component, from two
 * sources. The first source is room triangle meshes grouped by surface group: Bilden and Luecke
 * sum the triangle areas and area-weight the normals, then derive tilt, azimuth, component kind
 * and boundary condition from the group. The second source is stored component-surface rows whose
 * polygon and normal arrive as JSON text: AusGespeichert pairs opposite faces lying in the same
 * plane, consumes both faces of a pair, and subtracts child areas from their parent. Verfeinern
 * copies room key, triangles and room name from file gaps into stored gaps that share a source
 * key. The remaining helpers parse numbers out of JSON with a regex and build per-component
 * lookups of names and storeys.
 */
using System.Globalization;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1;

/// <summary>
/// Flächenlücken und deren Bildung aus der Geometrie. Eine
/// Flächenlücke ist eine Teilfläche der Gebäudehülle <i>ohne</i> zugehöriges Bauteil.
/// </summary>
internal static class Flaechenluecken
{
    /// <summary>Kleinste berichtete Fläche in m².</summary>
    internal const double FLAECHE_MIN_M2 = 0.01;

    /// <summary>Neigung in Grad, ab der die Ebene nach unten weist (Boden).</summary>
    internal const double NEIGUNG_BODEN_GRAD = 135.0;

    /// <summary>
    /// Neigung in Grad, bis zu der die Ebene einer Dachseite entspricht; darüber liegt die
    /// Seitenwand.
    /// </summary>
    internal const double NEIGUNG_DACH_GRAD = 45.0;

    /// <summary>Abstand in Meter, unter dem zwei Bauteilflächen in derselben Ebene Paar heißen.</summary>
    internal const double PAAR_TOLERANZ_M = 0.01;
    /// <summary>
    /// Tilt tolerance in degrees: AusGespeichert treats tilts up to 0.001 or from 179.999 as
    /// horizontal and gives them no azimuth.
    /// </summary>
    private const double WAAGERECHT_GRAD = 0.001;

    /// <summary>Fläche eines Dreiecks des Körpers in m²; 0, wenn es das Dreieck nicht gibt.</summary>
    internal static double Dreiecksflaeche(Dateikoerper k, int t)
    {
        // A null body or an out-of-range index yields 0, and Luecke then skips that triangle
        // through its f <= 0 check.
        if (k == null || t < 0 || t >= k.Dreiecke.Count) return 0;
        var ecken = k.Dreiecke[t];
        var p0 = k.PunkteM[ecken[0]];
        var p1 = k.PunkteM[ecken[1]];
        var p2 = k.PunkteM[ecken[2]];
        // Half the length of the cross product of two edges is the triangle area; for example
        // (0,0,0), (1,0,0), (0,1,0) gives the cross product (0,0,1) and an area of 0.5.
        var x = Kreuz(Minus(p1, p0), Minus(p2, p0));
        return 0.5 * Math.Sqrt(x[0] * x[0] + x[1] * x[1] + x[2] * x[2]);
    }

    /// <summary>Neigung der Normale gegen die Senkrechte in Grad; 90 bei einer Normale ohne Länge.</summary>
    internal static double Neigung(double[] n)
    {
        var l = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
        if (l <= 1e-12) return 90;
        // The z component over the length is the cosine of the angle from straight up, and the
        // clamp keeps Acos defined when rounding pushes it past ±1. Normals (0,0,1), (1,0,0) and
        // (0,0,-1) give 0, 90 and 180 degrees.
        return Math.Round(Math.Acos(Math.Max(-1, Math.Min(1, n[2] / l))) * 180 / Math.PI, 6);
    }

    /// <summary>Himmelsrichtung der Normale; <c>null</c>, wenn die Normale senkrecht steht.</summary>
    internal static double? Azimut(double[] n, double drehungGrad)
    {
        // With almost no horizontal component the plane faces straight up or down, so it has no
        // compass direction.
        if (Math.Sqrt(n[0] * n[0] + n[1] * n[1]) <= 1e-6) return null;
        return Math.Round(IfcPlatzierung.Azimut(n[0], n[1], drehungGrad), 6);
    }

    /// <summary>Benachbarter Bereich an der Fläche: Außenluft, Erdreich oder unbeheizter Raum.</summary>
    internal static string Randbedingung(Flaechengruppe g) => g switch
    {
        Flaechengruppe.R1 or Flaechengruppe.R5 or Flaechengruppe.R7 => "AUSSENLUFT",
        Flaechengruppe.R3 => "ERDREICH",
        Flaechengruppe.R2 or Flaechengruppe.R4 or Flaechengruppe.R6 => "UNBEHEIZT",
        _ => null,
    };

    /// <summary>Art des Bauteils, das die Fläche nach Lage und Gruppe benötigt.</summary>
    internal static string Bauteilart(Flaechengruppe g, double neigungGrad)
    {
        if (g == Flaechengruppe.R7) return "FENSTER";
        // An R0 row has no envelope side yet, so its kind comes from the tilt alone.
        if (g == Flaechengruppe.R0) return ArtInnen(neigungGrad, null); // noch keine Hülle zugeordnet
        // The checks run in order: R7 first, then floor tilts from 135, roof tilts up to 45, and
        // walls otherwise. For example, R3 at 180 gives BODENPLATTE, R5 at 30 gives DACH, R4 at 30
        // gives DECKE, and R2 at 90 gives INNENWAND.
        if (neigungGrad >= NEIGUNG_BODEN_GRAD)
            return g == Flaechengruppe.R3 ? "BODENPLATTE" : "DECKE";
        if (neigungGrad <= NEIGUNG_DACH_GRAD)
            return g == Flaechengruppe.R5 || g == Flaechengruppe.R1 ? "DACH" : "DECKE";
        return g == Flaechengruppe.R2 ? "INNENWAND" : "AUSSENWAND";
    }

    /// <summary>
    /// Art einer Fläche ohne Hülle: die vermutete Art, wenn sie <c>INNENWAND</c> oder
    /// <c>DECKE</c> ist, sonst nach der Neigung.
    /// </summary>
    internal static string ArtInnen(double neigungGrad, string artVermutet)
        => artVermutet == "INNENWAND" || artVermutet == "DECKE" ? artVermutet
           : FehlendeBauteileCtrl.NeigungsklasseVon(neigungGrad) == Neigungsklasse.Wand
               ? "INNENWAND" : "DECKE";

    /// <summary>
    /// Bildet die Flächenlücken eines Gebäudes aus den Flächengruppen der Räume, die keinem
    /// Bauteil zugeordnet sind.
    /// </summary>
    internal static IReadOnlyList<Flaechenluecke> Bilden(AbbildGebaeude g, double drehungGrad)
    {
        var luecken = new List<Flaechenluecke>();
        // A null building or a missing group list yields an empty list.
        if (g?.Flaechengruppen == null) return luecken;
        // Rooms are looked up by key with ordinal comparison, and when keys repeat the first room
        // is kept.
        var raeume = g.Raeume
            .GroupBy(r => r.Kennung, StringComparer.Ordinal)
            .ToDictionary(x => x.Key, x => x.First(), StringComparer.Ordinal);
        for (int i = 0; i < g.Flaechengruppen.Count; i++)
        {
            var zeile = g.Flaechengruppen[i];
            // Rows without a room, rows already assigned to a component, and interior R0 rows
            // produce no gap.
            if (zeile.Raumkennung == null || zeile.Bauteilkennung != null || zeile.Gruppe == Flaechengruppe.R0) continue;
            // A room without a body has no triangles to measure.
            if (!raeume.TryGetValue(zeile.Raumkennung, out var raum) || raum.Koerper == null) continue;
            var luecke = Luecke(zeile.Raumkennung, raum.Koerper, zeile.Dreiecksindizes, zeile.Gruppe, drehungGrad);
            if (luecke == null) continue;
            // The source key is the room key, "#" and the row index, shortened by
            // Quellkennung.Kuerzen; room "A" in row 3 starts as "A#3". The storey takes the name
            // and falls back to the storey key.
            luecken.Add(luecke with
            {
                Quellkennung = Quellkennung.Kuerzen(zeile.Raumkennung + "#" + i.ToString(CultureInfo.InvariantCulture)),
                Geschoss = string.IsNullOrWhiteSpace(raum.GeschossName) ? raum.GeschossKennung : raum.GeschossName,
                Raumname = string.IsNullOrWhiteSpace(raum.Name) ? null : raum.Name,
            });
        }
        return luecken;
    }

    /// <summary>
    /// Eine Flächenlücke aus den Dreiecken eines Körpers; <c>null</c>, wenn die Fläche unter
    /// <see cref="FLAECHE_MIN_M2"/> liegt. Die Normale ist das flächengewichtete Mittel.
    /// </summary>
    internal static Flaechenluecke Luecke(string raum, Dateikoerper k, IReadOnlyList<int> dreiecke, Flaechengruppe gruppe, double drehungGrad)
    {
        double flaeche = 0;
        var normale = new double[3];
        // The area and an area-weighted normal sum accumulate together, so larger triangles steer
        // the direction more.
        foreach (int t in dreiecke)
        {
            double f = Dreiecksflaeche(k, t);
            if (f <= 0) continue;
            flaeche += f;
            // A triangle without a stored normal still adds to the area but not to the direction.
            var n = t < k.Normalen.Count ? k.Normalen[t] : null;
            if (n == null) continue;
            normale[0] += n[0] * f;
            normale[1] += n[1] * f;
            normale[2] += n[2] * f;
        }
        // The unrounded area is compared with the minimum, and only the value stored in the result
        // is rounded.
        if (flaeche < FLAECHE_MIN_M2) return null;
        // The summed normal is not normalised, because Neigung divides by its length. Two 1 m²
        // triangles with normals (0,0,1) and (1,0,0) sum to (1,0,1), which gives 45 degrees.
        double neigung = Neigung(normale);
        return new Flaechenluecke(raum, gruppe, dreiecke.ToList(), Math.Round(flaeche, 6), neigung,
            Azimut(normale, drehungGrad), Bauteilart(gruppe, neigung), Randbedingung(gruppe));
    }

    private static double[] Minus(double[] a, double[] b)
        => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };

    private static double[] Kreuz(double[] a, double[] b)
        => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };

    /// <summary>
    /// Übernimmt Raum, Dreiecke und einen fehlenden Raumnamen aus der Lücke der Datei mit
    /// derselben Quellkennung.
    /// </summary>
    internal static IReadOnlyList<Flaechenluecke> Verfeinern(IReadOnlyList<Flaechenluecke> gespeichert, IReadOnlyList<Flaechenluecke> datei)
    {
        // Without stored gaps the file list is returned, or an empty one; without file gaps the
        // stored list comes back unchanged.
        if (gespeichert == null || gespeichert.Count == 0) return datei ?? System.Array.Empty<Flaechenluecke>();
        if (datei == null || datei.Count == 0) return gespeichert;
        var jeKennung = new Dictionary<string, Flaechenluecke>(StringComparer.Ordinal);
        foreach (var f in datei)
        {
            if (string.IsNullOrEmpty(f?.Quellkennung)) continue;
            // When source keys repeat, the first file gap read is kept.
            jeKennung.TryAdd(f.Quellkennung, f); // die zuerst gelesene gilt
        }
        // Order and count of the stored list are kept, and stored gaps without a matching key pass
        // through unchanged. A stored room name that is not blank wins over the file's.
        return gespeichert.Select(g => g.Quellkennung != null && jeKennung.TryGetValue(g.Quellkennung, out var d)
            ? g with { Raumkennung = d.Raumkennung, Dreiecke = d.Dreiecke,
                       Raumname = string.IsNullOrWhiteSpace(g.Raumname) ? d.Raumname : g.Raumname }
            : g).ToList();
    }

    /// <summary>Flächenlücken eines Gebäudes aus den gespeicherten Bauteilflächen.</summary>
    internal static IReadOnlyList<Flaechenluecke> AusGespeichert(int idGebaeude)
    {
        // A non-positive building id returns an empty list without reading anything.
        if (idGebaeude <= 0) return Array.Empty<Flaechenluecke>();
        try
        {
            var zeilen = GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(idGebaeude);
            if (zeilen.Count == 0) return Array.Empty<Flaechenluecke>();
            return AusGespeichert(zeilen, Raumnamen(idGebaeude));
        }
        catch (Exception)
        {
            // Any exception while reading or building turns into an empty list.
            return Array.Empty<Flaechenluecke>();
        }
    }

    /// <summary>Die Raumnamen eines Gebäudes je Raumgrundriss.</summary>
    internal static IReadOnlyDictionary<int, string> Raumnamen(int idGebaeude)
    {
        var namen = new Dictionary<int, string>();
        try
        {
            // Rooms whose ID is null are skipped, and a repeated ID keeps the last name.
            foreach (var r in new GebaeudeImportCtrl().LesenRaumgrundrisse(idGebaeude))
                if (r?.ID is int id) namen[id] = r.Raumname;
        }
        catch (Exception)
        {
        }
        // If reading fails part way, the names collected so far are still returned.
        return namen;
    }

    /// <summary>
    /// Flächenlücken aus gespeicherten Bauteilflächen ohne Bauteil. Zwei Zeilen, die ein Paar
    /// bilden, ergeben eine Lücke; hat der Partner ein Bauteil, entfällt die Zeile. Die Fläche
    /// der Kindflächen (Fenster) wird von ihrer Elternfläche abgezogen.
    /// </summary>
    internal static IReadOnlyList<Flaechenluecke> AusGespeichert(
        IReadOnlyList<Bauteilflaechenzeile> zeilen,
        IReadOnlyDictionary<int, string> raumnamen = null)
    {
        var ausgang = new List<Flaechenluecke>();
        if (zeilen == null || zeilen.Count == 0) return ausgang;

        // Child areas are summed per parent id, with negative areas counted as 0. A 20 m² parent
        // with windows of 2 and 1.5 m² keeps 16.5 m².
        var kinderJeEltern = zeilen
            .Where(z => z.IdElternflaeche is int)
            .GroupBy(z => z.IdElternflaeche.Value)
            .ToDictionary(g => g.Key, g => g.Sum(z => Math.Max(0, z.FlaecheM2)));
        // Geometry is parsed once per row and looked up by ID; ToDictionary throws if two rows
        // share an ID.
        var geometrie = zeilen.ToDictionary(z => z.ID, z => (Punkte(z.PolygonJson), Normale(z.NormaleJson)));
        var verbraucht = new HashSet<int>();

        // Ascending ID order makes pairing repeatable: the lower-ID row leads, and its partner is
        // consumed with it.
        foreach (var z in zeilen.OrderBy(x => x.ID))
        {
            if (z.IdBauteil.HasValue || verbraucht.Contains(z.ID)) continue;
            // The group name is parsed case-sensitively; a null or unknown group skips the row
            // without consuming it.
            if (!Enum.TryParse(z.Randgruppe ?? "", false, out Flaechengruppe gruppe)) continue;
            bool innen = gruppe == Flaechengruppe.R0;

            // The partner search runs over all rows, including rows that belong to a component.
            var partner = zeilen.FirstOrDefault(o => o.ID != z.ID && !verbraucht.Contains(o.ID) && IstPaar(z, o, geometrie));
            if (partner != null && partner.IdBauteil.HasValue)
            {
                // Die Gegenseite gehört zu einem Bauteil: keine Lücke.
                verbraucht.Add(z.ID);
                // The row is consumed, so the opposite side can no longer use it as a partner.
                continue;
            }
            // Dropping the partner leaves it unconsumed, so an interior twin in the same zone
            // later forms its own gap.
            if (partner != null && innen && partner.IdZone == z.IdZone) partner = null;

            var idFlaechen = new List<int> { z.ID };
            int? nachbarzone = null;
            if (partner != null)
            {
                verbraucht.Add(partner.ID);
                idFlaechen.Add(partner.ID);
                // Only a partner in another zone sets the neighbour zone, and then the boundary
                // condition becomes "ZONE".
                if (partner.IdZone != z.IdZone) nachbarzone = partner.IdZone;
            }
            verbraucht.Add(z.ID);

            // Only this row's own children are subtracted; the partner's children are not.
            double flaeche = Math.Max(0, z.FlaecheM2 - (kinderJeEltern.TryGetValue(z.ID, out var kinder) ? kinder : 0));
            // Rows that fall below the minimum are still marked consumed.
            if (flaeche < FLAECHE_MIN_M2) continue;

            double neigung = GebaeudeBauteilflaechen.Neigung(z.NeigungGrad);
            bool waagerecht = neigung <= WAAGERECHT_GRAD || neigung >= 179.999;
            string randbedingung = nachbarzone.HasValue ? "ZONE" : Randbedingung(gruppe);
            string art = innen ? ArtInnen(neigung, z.ArtVermutet) : ArtGespeichert(z, gruppe, neigung);
            string raumname = z.IdRaumgrundriss is int idRaum && raumnamen != null && raumnamen.TryGetValue(idRaum, out var name)
                ? name : null;

            // Stored rows carry polygons rather than mesh indices, so the triangle list is empty.
            // Names, U value and g value fall back to the partner's where this row has none.
            ausgang.Add(new Flaechenluecke(
                z.Raumkennung ?? "",
                gruppe,
                Array.Empty<int>(),
                Math.Round(flaeche, 6),
                neigung,
                waagerecht ? null : GebaeudeBauteilflaechen.Azimut(z.AzimutGrad),
                art,
                randbedingung)
            {
                Quellkennung = z.Quellkennung,
                IdFlaechen = idFlaechen,
                IdZone = z.IdZone,
                IdNachbarzone = nachbarzone,
                Geschoss = z.Geschoss,
                IdRaumgrundriss = z.IdRaumgrundriss,
                Raumname = raumname,
                Gespeichert = true,
                Flaechenname = z.Flaechenname ?? partner?.Flaechenname,
                Typname = z.Typname ?? partner?.Typname,
                UWert = z.UWert ?? partner?.UWert,
                GWert = z.GWert ?? partner?.GWert,
            });
        }
        return ausgang;
    }

    /// <summary>
    /// Art einer gespeicherten Fläche: die vermutete Art, wenn vorhanden; Kindflächen und R7 sind
    /// Fenster; sonst nach der Neigungsklasse und der Gruppe.
    /// </summary>
    internal static string ArtGespeichert(Bauteilflaechenzeile z, Flaechengruppe g, double neigungGrad)
    {
        // A guessed kind takes precedence even over child surfaces and R7.
        if (!string.IsNullOrWhiteSpace(z.ArtVermutet)) return z.ArtVermutet;
        if (z.IdElternflaeche.HasValue || g == Flaechengruppe.R7) return "FENSTER";
        bool dach = g == Flaechengruppe.R1 || g == Flaechengruppe.R5;
        // Upward and roof tilts give DACH only for R1 or R5, downward tilts give BODENPLATTE only
        // for R3, and every other tilt gives a wall.
        return FehlendeBauteileCtrl.NeigungsklasseVon(neigungGrad) switch
        {
            Neigungsklasse.Oben or Neigungsklasse.Dach => dach ? "DACH" : "DECKE",
            Neigungsklasse.Unten => g == Flaechengruppe.R3 ? "BODENPLATTE" : "DECKE",
            _ => g == Flaechengruppe.R2 ? "INNENWAND" : "AUSSENWAND",
        };
    }

    /// <summary>
    /// Paarerkennung: zwei Flächen liegen in derselben Ebene (gegensätzliche Normalen, gleicher
    /// Flächeninhalt, jeder Eckpunkt der einen hat einen Partner in der anderen).
    /// </summary>
    internal static IReadOnlyList<(string A, string B)> Paare(IReadOnlyList<Bauteilflaechenzeile> zeilen)
    {
        var paare = new List<(string, string)>();
        // Fewer than two rows cannot form a pair.
        if (zeilen == null || zeilen.Count < 2) return paare;
        var geo = zeilen.Select(z => (Z: z, P: Punkte(z.PolygonJson), N: Normale(z.NormaleJson))).ToList();
        var vergeben = new HashSet<int>();
        for (int i = 0; i < geo.Count; i++)
        {
            // Rows without a source key are never paired.
            if (vergeben.Contains(i) || string.IsNullOrEmpty(geo[i].Z.Quellkennung)) continue;
            for (int j = i + 1; j < geo.Count; j++)
            {
                if (vergeben.Contains(j) || string.IsNullOrEmpty(geo[j].Z.Quellkennung)) continue;
                // Pairing is greedy: the first matching later row is taken and the inner loop
                // stops, so each row appears in at most one pair.
                if (IstPaar(geo[i].Z.FlaecheM2, geo[i].P, geo[i].N, geo[j].Z.FlaecheM2, geo[j].P, geo[j].N))
                {
                    vergeben.Add(i);
                    vergeben.Add(j);
                    paare.Add((geo[i].Z.Quellkennung, geo[j].Z.Quellkennung));
                    break;
                }
            }
        }
        return paare;
    }

    private static bool IstPaar(Bauteilflaechenzeile a, Bauteilflaechenzeile b, IReadOnlyDictionary<int, (IReadOnlyList<double[]> P, double[] N)> geo)
    {
        var (pa, na) = geo[a.ID];
        var (pb, nb) = geo[b.ID];
        return IstPaar(a.FlaecheM2, pa, na, b.FlaecheM2, pb, nb);
    }

    private static bool IstPaar(double fa, IReadOnlyList<double[]> pa, double[] na, double fb, IReadOnlyList<double[]> pb, double[] nb)
    {
        // Areas may differ by the larger of 0.01 m² and 1% of the larger area. For 20 and 20.15 m²
        // the tolerance is 0.2, so the check passes; for 0.5 and 0.52 m² it is 0.01, so it fails.
        if (Math.Abs(fa - fb) > Math.Max(PAAR_TOLERANZ_M, PAAR_TOLERANZ_M * Math.Max(fa, fb))) return false;
        // Both polygons need the same vertex count, at least three, and both need a normal.
        if (na == null || nb == null || pa.Count < 3 || pa.Count != pb.Count) return false;
        var l1 = Math.Sqrt(na[0] * na[0] + na[1] * na[1] + na[2] * na[2]);
        var l2 = Math.Sqrt(nb[0] * nb[0] + nb[1] * nb[1] + nb[2] * nb[2]);
        if (l1 <= 1e-12 || l2 <= 1e-12) return false;
        var cos = (na[0] * nb[0] + na[1] * nb[1] + na[2] * nb[2]) / (l1 * l2);
        // A cosine of at most -0.99 means the normals point nearly opposite, roughly 172 degrees
        // apart or more.
        if (cos > -0.99) return false;
        // Squared distances are compared with the squared 1 cm tolerance, which avoids a square
        // root per vertex pair.
        const double toleranzQuadratMeter = PAAR_TOLERANZ_M * PAAR_TOLERANZ_M;
        return pa.All(p => pb.Any(q =>
            (p[0] - q[0]) * (p[0] - q[0]) + (p[1] - q[1]) * (p[1] - q[1]) + (p[2] - q[2]) * (p[2] - q[2]) <= toleranzQuadratMeter));
    }

    internal static IReadOnlyList<double[]> Punkte(string json)
    {
        var liste = Zahlen(json);
        var erg = new List<double[]>(liste.Length / 3);
        // Numbers are grouped in threes, and one or two leftover numbers are dropped;
        // "[[0,0,0],[1,0,0]]" gives two points.
        for (int i = 0; i + 2 < liste.Length; i += 3) erg.Add(new[] { liste[i], liste[i + 1], liste[i + 2] });
        return erg;
    }

    private static double[] Normale(string json)
    {
        var liste = Zahlen(json);
        // The first three numbers form the normal; with fewer than three there is none.
        if (liste.Length < 3) return null;
        return new[] { liste[0], liste[1], liste[2] };
    }

    /// <summary>
    /// The pattern pulls signed decimals with an optional exponent, such as "-1.5e-3", out of the
    /// text and ignores the JSON structure around them.
    /// </summary>
    private static readonly Regex ZAHL = new Regex(@"-?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?",
        RegexOptions.CultureInvariant);

    /// <summary>
    /// Parsing with the invariant culture reads the point as the decimal separator whatever the
    /// machine's locale.
    /// </summary>
    private static double[] Zahlen(string json)
        => string.IsNullOrEmpty(json)
            ? Array.Empty<double>()
            : ZAHL.Matches(json).Select(m => double.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();

    internal static IReadOnlyDictionary<int, (string Typname, string Flaechenname)> DateinamenJeBauteil(IEnumerable<Bauteilflaechenzeile> zeilen)
    {
        var erg = new Dictionary<int, (string, string)>();
        foreach (var z in zeilen ?? Enumerable.Empty<Bauteilflaechenzeile>())
        {
            // Rows without a component, and rows where both names are blank, are skipped; for each
            // component the first qualifying row wins.
            if (z.IdBauteil is not int id) continue;
            if (string.IsNullOrWhiteSpace(z.Typname) && string.IsNullOrWhiteSpace(z.Flaechenname)) continue;
            erg.TryAdd(id, (z.Typname, z.Flaechenname));
        }
        return erg;
    }

    /// <summary>Geschossname eines Bauteils nur, wenn der Eintrag das Attribut Geschoss geliefert hat.</summary>
    internal static IReadOnlyDictionary<int, string> GeschosseJeBauteil(IEnumerable<Bauteilflaechenzeile> zeilen)
    {
        var erg = new Dictionary<int, string>();
        foreach (var z in zeilen ?? Enumerable.Empty<Bauteilflaechenzeile>())
        {
            if (z.IdBauteil is not int id) continue;
            // For each component the first non-blank storey wins, and components with no storey
            // have no entry.
            if (!string.IsNullOrWhiteSpace(z.Geschoss)) erg.TryAdd(id, z.Geschoss);
        }
        return erg;
    }
}
