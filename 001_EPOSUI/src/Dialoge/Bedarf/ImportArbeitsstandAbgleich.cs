using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Überträgt die Eingaben des früheren Arbeitsstandes auf einen neu aus dem
/// Indexsatz aufgebauten Stand. Der IFC-Ursprung bestimmt die Geometrie; was
/// der Benutzer in einem bestehenden Zone-JSON erfasst hat, soll aber nicht
/// verlorengehen, sobald die Geometrie aktualisiert wird. Ein neu angelegtes
/// Modell hat keinen Arbeitsstand und gewinnt wie bisher unverändert.
///
/// Abgeglichen wird über die Quellkennung, mit Rückfall auf Bezeichner und
/// Bauteilart. Übernommen werden nur Eigenschaften des gleichen Typs, die sich
/// gegenüber den neu erzeugten Voreinstellungen tatsächlich geändert haben; die
/// geometrische Identität bleibt dem Neuaufbau vorbehalten.
/// </summary>
public static class ImportArbeitsstandAbgleich
{
    /// <summary>
    /// These properties are never copied, so a carried-over edit cannot overwrite identities,
    /// template links or neighbour links that the rebuild has just assigned.
    /// </summary>
    private static readonly HashSet<string> NIE = new(StringComparer.Ordinal)
    {
        "Id",
        "VorlageId",
        "IdNachbarzone",
    };

    /// <summary>
    /// Ordnet Zonen am berechneten Raum zu. Berücksichtigt werden nur Paare
    /// mit gemeinsamer Raumfläche; bevorzugt wird der gleiche Zonenname,
    /// danach die größte gemeinsame Raumfläche und die Zahl gemeinsamer Räume.
    /// Den physikalischen Identitäten wird dadurch nicht
    /// vertraut: ein Umstellen oder Löschen von Zonen darf Arbeitsstände
    /// nicht auf einen anderen Ort umhängen.
    /// </summary>
    public static List<(ZoneDaten Basis, ZoneDaten Neu)> Zuordnung(
        IReadOnlyList<ZoneDaten> basis, IReadOnlyList<ZoneDaten> neu,
        IReadOnlyList<ZonenRaumsumme.Raumwert> raeumeBasis,
        IReadOnlyList<ZonenRaumsumme.Raumwert> raeumeNeu)
    {
        // Raum der neuen Zonen
        var raumNeu = new Dictionary<string, int>(StringComparer.Ordinal);
        foreach (var r in raeumeNeu ?? [])
        {
            // A room listed twice keeps the last zone id. Rows without a room or zone id cannot
            // prove any overlap.
            if (r?.Raum is not null && r.IdZone is { } i) raumNeu[r.Raum] = i;
        }

        // gemeinsame Raumfläche je Zonenpaar
        var gemeinsam = new Dictionary<(int, int), (double Flaeche, int n)>();
        // Sums each base room's area into its (base zone, new zone) pair. Negative areas count as
        // zero but still raise the room count. Two rooms of 12 and 8 m² in the same pair give (20,
        // 2).
        foreach (var r in raeumeBasis ?? [])
        {
            if (r?.Raum is null || r.IdZone is not { } i) continue;
            if (raumNeu.TryGetValue(r.Raum, out var j))
                gemeinsam[(i, j)] = gemeinsam.GetValueOrDefault((i, j)) with
                {
                    Flaeche = gemeinsam.GetValueOrDefault((i, j)).Flaeche + Math.Max(0, r.FlaecheM2),
                    n = gemeinsam.GetValueOrDefault((i, j)).n + 1,
                };
        }

        var vergebenBasis = new HashSet<ZoneDaten>(ReferenceEqualityComparer.Instance);
        var vergebenNeu   = new HashSet<ZoneDaten>(ReferenceEqualityComparer.Instance);
        // Only pairs that share at least one room are candidates. The order ranks an equal name
        // first, then the larger shared area, then more shared rooms.
        var paare = basis
            .SelectMany(b => neu, (b, n) => new
            {
                Basis = b,
                Neu   = n,
                Anteil = gemeinsam.TryGetValue((b.Id, n.Id), out var k) ? k : (
                    Flaeche: 0.0, n: 0),
            })
            .Where(p => p.Anteil.n > 0)
            .OrderByDescending(p => string.Equals(
                p.Basis.Bezeichner, p.Neu.Bezeichner, StringComparison.Ordinal))
            .ThenByDescending(p => p.Anteil.Flaeche)
            .ThenByDescending(p => p.Anteil.n)
            .ToList();

        var paarwerte = new List<(ZoneDaten Basis, ZoneDaten Neu)>();
        // Greedy one-to-one assignment in ranked order. Once either side is taken, every
        // lower-ranked pair that involves it is dropped.
        foreach (var p in paare)
        {
            if (vergebenBasis.Contains(p.Basis) || vergebenNeu.Contains(p.Neu)) continue;
            vergebenBasis.Add(p.Basis);
            vergebenNeu.Add(p.Neu);
            paarwerte.Add((p.Basis, p.Neu));
        }

        // Gleicher Zonenname bleibt erlaubt: richtig, wenn sich kein Raum
        // nachweisen lässt; die gemeinsame Raumfläche gewinnt immer.
        foreach (var b in basis.Where(b => !vergebenBasis.Contains(b)))
        {
            // The name fallback only picks new zones that share no room with any base zone. A zone
            // that is provably elsewhere can therefore never be claimed by name.
            var n = neu.FirstOrDefault(n => !vergebenNeu.Contains(n)
                && string.Equals(n.Bezeichner, b.Bezeichner, StringComparison.Ordinal)
                && !gemeinsam.Keys.Any(k => k.Item2 == n.Id));
            if (n is null) continue;
            vergebenNeu.Add(n);
            paarwerte.Add((b, n));
        }

        return paarwerte;
    }

    public static List<ZoneDaten> Uebertragen(
        IReadOnlyList<ZoneDaten> basis, IReadOnlyList<ZoneDaten> aktuell,
        IReadOnlyList<ZoneDaten> neu,
        IReadOnlyList<ZonenRaumsumme.Raumwert> raeumeBasis = null,
        IReadOnlyList<ZonenRaumsumme.Raumwert> raeumeNeu = null)
    {
        // The result always consists of copies, so the caller's new list is never changed. With no
        // base or no current state, the fresh defaults stand unchanged.
        var ergebnis = (neu ?? Array.Empty<ZoneDaten>()).Select(z => z.Kopie()).ToList();
        if (basis is null || aktuell is null) return ergebnis;

        // Zone: Arbeitsstand deckt alles außer IFC-Identitäten ab.
        // Geometrie bleibt aus IFC.
        foreach (var (b, n) in Zuordnung(basis, ergebnis, raeumeBasis, raeumeNeu))
        {
            // A base zone the user has since deleted from the current state passes nothing on.
            var x = aktuell.FirstOrDefault(x => x.Id == b.Id);
            if (x is null) continue;
            Felder(b, x, n);
            // The conditioning object is taken whole, but only once it has a version above zero.
            // An untouched default never replaces the rebuilt one.
            if (x.Konditionierung is { Fassung: > 0 }) n.Konditionierung = x.Konditionierung;
        }

        // Bauteil: nach Quellkennung zuordnen, Fallback Bezeichner+Art
        var bauteile = ergebnis.SelectMany(z => z.Bauteile).ToList();
        var vergeben = new HashSet<BauteilDaten>(ReferenceEqualityComparer.Instance);
        // Each new part is used at most once, so duplicate names or keys are matched in list order
        // rather than all mapped onto the first hit.
        foreach (var b in basis.SelectMany(z => z.Bauteile))
        {
            var x = aktuell.SelectMany(z => z.Bauteile).FirstOrDefault(x => x.Id == b.Id);
            if (x is null) continue;
            var n = bauteile.FirstOrDefault(x => !vergeben.Contains(x) && Gleich(x, b));
            if (n is null) continue;
            vergeben.Add(n);
            Felder(b, x, n);
        }
        return ergebnis;
    }

    private static bool Gleich(BauteilDaten x, BauteilDaten b)
    {
        // Without a source key, the match falls back to name and part type, and only against parts
        // that also lack a key. A part with a key never matches by name.
        if (string.IsNullOrEmpty(b.Quellkennung))
            return string.IsNullOrEmpty(x.Quellkennung)
                && string.Equals(x.Bezeichner, b.Bezeichner, StringComparison.Ordinal)
                && string.Equals(x.Bauteilart, b.Bauteilart, StringComparison.Ordinal);
        return string.Equals(x.Quellkennung, b.Quellkennung, StringComparison.Ordinal);
    }

    private static void Felder<T>(T basis, T aktuell, T ziel) where T : class
    {
        foreach (var p in typeof(T).GetProperties(
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
        {
            // Indexers and read-only or write-only properties cannot be compared and copied as
            // values.
            if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
            if (NIE.Contains(p.Name)) continue;
            var typ = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            // Only scalar values are copied. Nested objects and collections belong to the rebuilt
            // geometry.
            if (!typ.IsPrimitive && !typ.IsEnum && typ != typeof(string) && typ != typeof(decimal))
                continue;
            var wert = p.GetValue(basis);
            var neu  = p.GetValue(aktuell);
            // Only a user change carries over: the current value wins where it differs from the
            // earlier base. Otherwise the new default stays.
            if (!Equals(wert, neu)) p.SetValue(ziel, neu);
        }
    }
}
